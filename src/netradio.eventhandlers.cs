/*
 * Drives the radio form's hotkey setup, help screens and a single shared input panel. The metaText
 * box works as a mode-driven dialog: its Name ("urlopen", "favadd", "rename", "pass", "urlshow",
 * "mail", "record") tells text_feld how to label and fill the panel and tells text_enter what to
 * do when the entry is confirmed, while text_escape resets everything. The search state in
 * search.pos and removedNodes decides whether a station row comes from the tree selection or from
 * the search window, and which of the two windows is shown afterwards. The file also stores
 * favorites in fav.rb, reports broken stations by mail, exports unknown stations to radio.rb,
 * repairs meta titles and shuts the program down.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;
using System.Net;
using System.Diagnostics;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;
using static RadioBox.crypt;

namespace RadioBox
{
	public partial class netradio : System.Windows.Forms.Form
	{
        /// <summary>
        /// Reads the settings entries "1" to "22". In each, the first five characters are digit
        /// flags for global, Shift, Control, Win and Alt, and the rest is the key code. For
        /// example, "110065" means global and Shift with key 65, which registers with MOD_SHIFT and
        /// shows "Shift+A". Each entry needs at least six characters, because Convert.ToInt32
        /// throws on an empty or non-digit part.
        /// </summary>
        private void Reg_Key()
        {
            // The range is 1 to 22 inclusive, and the hotkey id for each entry is HotkeyID plus
            // its index, which all_Close uses later to unregister it.
            for (int index = 1; index < 23; index++)
            {
                int modifiers = 0;
                string modifierText = string.Empty;
                iGBL = Convert.ToInt32(einstellungen[index.ToString()].Substring(0, 1));
                iSHIFT = Convert.ToInt32(einstellungen[index.ToString()].Substring(1, 1));
                iCTRL = Convert.ToInt32(einstellungen[index.ToString()].Substring(2, 1));
                iWIN = Convert.ToInt32(einstellungen[index.ToString()].Substring(3, 1));
                iALT = Convert.ToInt32(einstellungen[index.ToString()].Substring(4, 1));
                iKey = Convert.ToInt32(einstellungen[index.ToString()].Substring(5));
                // Each flag adds its own modifier constant. The text is built in the order Alt,
                // Shift, Control, so Alt and Control together read "Alt+Control+".
                if (iALT == 1)
                {
                    modifiers += MOD_ALT;
                    modifierText += "Alt+";
                }
                if (iSHIFT == 1)
                {
                    modifiers += MOD_SHIFT;
                    modifierText += "Shift+";
                }
                if (iCTRL == 1)
                {
                    modifiers += MOD_CONTROL;
                    modifierText += "Control+";
                }
                // Win adds its modifier to the registration, but this step leaves the displayed
                // text unchanged.
                if (iWIN == 1)
                {
                    modifiers += MOD_WIN;
                    modifierText = modifierText ?? "";
                }
                // Only entries with the global flag become system-wide hotkeys. Every entry is
                // still recorded below.
                if (iGBL == 1)
                    RegisterHotKey(this.Handle, HotkeyID + index, modifiers, iKey);
                // The display text in tasten is read by Help_Hotkeys, and HotkeyStates keeps the
                // global flag per entry. Its count also sets how many ids all_Close unregisters.
                tasten.Add(index.ToString(), modifierText + (Keys)iKey);
                HotkeyStates.Add(index.ToString(), iGBL);
            }
        }

        // Datei oder Adresse im Standardprogramm öffnen; Mono unter Linux öffnet sie nur über xdg-open.
        // Opens a file or address in its default program; Mono on Linux opens them only through xdg-open.
        internal static ProcessStartInfo ShellStart(string path)
        {
            // Wrapping the path in quotes makes a path with spaces reach xdg-open as a single
            // argument.
            return Environment.OSVersion.Platform == PlatformID.Unix ? new ProcessStartInfo("xdg-open", "\"" + path + "\"") : new ProcessStartInfo(path);
        }
        private void helpLabel_Click(object sender, EventArgs e)
        {
            // The manual is chosen by the language setting: "de" opens Manual/readme_de.htm,
            // relative to the working directory.
            Process.Start(ShellStart(Path.Combine("Manual", "readme_" + einstellungen["lang"] + ".htm")));
        }
        private void mnuHelp_Click(object sender, EventArgs e)
        {
            Process.Start(ShellStart(Path.Combine("Manual", "readme_" + einstellungen["lang"] + ".htm")));
        }
        private void helphotkeys_Click(object sender, EventArgs e)
        {
            Help_Hotkeys();
        }

        /// <summary>
        /// Lists each action's caption from sprache, with "&amp;" accelerator marks removed, next
        /// to its key text from tasten. Enter and Shift+Escape are fixed texts. The list is shown
        /// read-only in metaText in place of the station tree.
        /// </summary>
        private void Help_Hotkeys()
        {
            metaText.Clear();
            lblText.Text = sprache["mnuHotkeys"].Replace("&", "") + ":";
            lblText.Visible = true;
            metaText.Text = sprache["mnuHotkeys"].Replace("&", "") + ":";
            metaText.Text += "\r\n" + sprache["mnuPlay"].Replace("&", "") + " Enter";
            metaText.Text += "\r\n" + sprache["mnuStop"].Replace("&", "") + " " + tasten["1"];
            metaText.Text += "\r\n" + sprache["mnuRecTimeStop"].Replace("&", "") + " " + tasten["3"];
            metaText.Text += "\r\n" + sprache["mnuPause"].Replace("&", "") + " " + tasten["2"] + "/Media";
            metaText.Text += "\r\n" + sprache["mnuVolUp"].Replace("&", "") + " " + tasten["4"];
            metaText.Text += "\r\n" + sprache["mnuVolDown"].Replace("&", "") + " " + tasten["5"];
            metaText.Text += "\r\n" + sprache["mnuFront"].Replace("&", "") + " " + tasten["6"];
            metaText.Text += "\r\n" + sprache["mnuAdd"].Replace("&", "") + " " + tasten["7"];
            metaText.Text += "\r\n" + sprache["mnuURLOpen"].Replace("&", "") + " " + tasten["20"];
            metaText.Text += "\r\n" + sprache["mnuRec"].Replace("&", "") + " " + tasten["8"];
            metaText.Text += "\r\n" + sprache["mnuRecTime"].Replace("&", "") + " " + tasten["9"];
            metaText.Text += "\r\n" + sprache["mnuInfo"].Replace("&", "") + " " + tasten["11"];
            metaText.Text += "\r\n" + sprache["mnuNoWorkURL"].Replace("&", "") + " " + tasten["13"];
            metaText.Text += "\r\n" + sprache["lblDel"].Replace("&", "") + " " + tasten["10"];
            metaText.Text += "\r\n" + sprache["mnuHelp"].Replace("&", "") + " " + tasten["15"];
            metaText.Text += "\r\n" + sprache["mnuHotkeys"].Replace("&", "") + " " + tasten["16"];
            metaText.Text += "\r\n" + sprache["mnuRename"].Replace("&", "") + " " + tasten["22"];
            metaText.Text += "\r\n" + sprache["mnuSearch"].Replace("&", "") + " " + tasten["18"];
            metaText.Text += "\r\n" + sprache["mnuURLShow"].Replace("&", "") + " " + tasten["21"];
            metaText.Text += "\r\n" + (sprache["mnuUseragent"].Replace("&", "") + " " + tasten["19"]);
            metaText.Text += "\r\n" + sprache["mnuSet"].Replace("&", "") + " " + tasten["12"];
            metaText.Text += "\r\n" + sprache["btnReset"].Replace("&", "") + " " + tasten["14"];
            metaText.Text += "\r\n" + sprache["mnuLinks"].Replace("&", "") + " " + tasten["17"];
            metaText.Text += "\r\n" + sprache["mnuKill"].Replace("&", "") + " Shift+Escape";
            
            btnCancel.Visible = true;
            RadioBaum.Visible = false;
            metaText.Visible = true;
            // Puts the caret inside the text so a screen reader starts reading the list.
            metaText.SelectionStart = 1;
            metaText.Focus();
            msgShow(sprache["msgSound"]);
            
            // A search result is active when search.pos minus removedNodes is zero or more. The
            // search window is then hidden so this list stays in front.
            if (!(search.pos - removedNodes < 0)) frmSearch.Visible = false;
        }

        /// <summary>
        /// Picks one of three paths. First, in urlopen mode with a URL containing "://" while the
        /// button reads "Add", it switches to favadd so the panel asks for a title. Second, when
        /// the button has been relabelled to the file caption by the urlshow mode, it saves the URL
        /// as a playlist. In every other case it confirms the entry through text_enter.
        /// </summary>
        void btnAdd_Click(object sender, EventArgs e)
        {
            if (metaText.Name.Equals("urlopen") && metaText.Text.Trim().Length != 0 && metaText.Text.Contains("://") &&
                btnAdd.Text.Equals(sprache["mnuAdd"]))
            {
                // text_feld copies the URL into einstellungen["urlopen"] before clearing the box
                // for the title, so the URL survives until favoriten_hinzufugen reads it.
                metaText.Name = "favadd";
                text_feld();
            }
            else
                if (btnAdd.Text.Equals(sprache["lblFile"]) && metaText.Text.Trim().Contains("://"))
            {
                if (metaText.Text.Contains("://") == false)
                    text_enter();
                else
                {
                    saveFile.FileName = RadioBaum.SelectedNode.Text + ".m3u";
                    saveFile.Filter = "m3u|*.m3u";
                    saveFile.Title = sprache["lblFile"];
                    if (saveFile.ShowDialog() == DialogResult.OK)
                    {
                        // Writes a three-line M3U file: the header, an EXTINF line with duration
                        // -1 and the node title, then the URL. An existing file of the same name
                        // is overwritten.
                        StreamWriter datei = new StreamWriter(saveFile.FileName);
                        datei.WriteLine("#EXTM3U");
                        datei.WriteLine("#EXTINF:-1," + RadioBaum.SelectedNode.Text);
                        datei.WriteLine(metaText.Text.Trim());
                        datei.Close();
                        System.Media.SystemSounds.Asterisk.Play();
                    }
                }
            }
            else
                text_enter();
        }

        /// <summary>
        /// Relabels the buttons and fills the shared panel according to metaText.Name, then shows
        /// it in place of the tree. clearText stays true unless a mode prefills the box, and in
        /// that case the text is kept when the common tail runs.
        /// </summary>
        void text_feld()
        {
            bool clearText = true;
            msgShow(sprache["msgSound"]);

            if (metaText.Name.Equals("favadd"))
            {
                // Keeps the URL typed in urlopen mode, because the box is emptied below for the
                // title entry.
                einstellungen["urlopen"] = metaText.Text.Trim();
                metaText.AccessibleName = sprache["lblTitle"] + ":";
                lblText.Text = sprache["mnuAdd"].Replace("&", "") + ":";
                btnExit.Text = sprache["mnuExit"];
                btnExit.TabStop = false;
                btnAdd.Visible = true;
                btnPublic.Visible = false;
            }
            else if (metaText.Name.Equals("pass"))
            {
                lblText.Text = sprache["lblPW"];
                metaText.AccessibleName = sprache["lblPW"];
                btnExit.Text = sprache["lblDel"];
                btnExit.TabStop = true;
                // Prefills the stored password. Any exception while reading it leaves clearText
                // true, so the box is simply emptied.
                try
                {
                    metaText.Clear();
                    metaText.Text = einstellungen["pass"];
                    clearText = false;
                }
                catch { }
            }
            else
                    if (metaText.Name.Equals("rename"))
            {
                metaText.AccessibleName = sprache["lblTitle"] + ":";
                lblText.Text = sprache["lblTitle"] + ":";
                btnExit.Text = sprache["btnRename"];
                btnExit.TabStop = true;
                btnAdd.Visible = false;
                btnPublic.Visible = false;
                // Starts with the current node title so the user edits it instead of retyping it.
                metaText.Text = RadioBaum.SelectedNode.Text;
                clearText = false;
            }
            else
                if (metaText.Name.Equals("urlopen"))
            {
                metaText.AccessibleName = "URL:";
                lblText.Text = "URL:";
                btnExit.Text = sprache["mnuURLOpen"];
                btnExit.TabStop = true;
                btnAdd.Visible = true;
                btnPublic.Visible = true;
                // Leaving favorites mode here means a URL opened from this panel is not treated as
                // a favorite.
                favoritesMode = false;
            }
            else
                        if (metaText.Name.Equals("urlshow"))
            {
                string link = String.Empty;

                // A search.pos of -1 means no search result is active, so the row comes from the
                // tree selection. Otherwise it comes from the search index shifted by
                // removedNodes.
                if (search.pos == -1)
                    link = station[IndexOfSender(1), 1].Trim();
                else
                    link = station[search.pos - removedNodes, 1].Trim();

                // Local files (a path containing ":\" or a rooted path) and links listed in
                // gekauft show their URL directly and switch the mode to urlopen. Every other link
                // asks for a code first.
                if (station[IndexOfSender(1), 2].Contains(":\\") || Path.IsPathRooted(station[IndexOfSender(1), 2]) || gekauft.Contains(link))
                {
                    metaText.AccessibleName = "URL:"; 
                    lblText.Text = "URL:";
                    btnExit.Text = sprache["mnuURLOpen"];
                    metaText.Name = "urlopen";
                    metaText.Clear();
                    metaText.Text = station[IndexOfSender(1), 1];
                    clearText = false;
                }
                else
                {
                    metaText.AccessibleName = "Code:";
                    lblText.Text = "Code:";
                    // The doubled ampersand makes WinForms show a literal "&" instead of an
                    // accelerator mark.
                    btnExit.Text = sprache["mnuURLShow"] + " && " + sprache["lblClipboard"];
                    try
                    {
                        metaText.Clear();
                        metaText.Text = einstellungen["code"];
                        clearText = false;
                    }
                    catch { }
                }
                btnExit.TabStop = true;
                btnAdd.Visible = true;
                btnAdd.Text = sprache["lblFile"];
                btnPublic.Visible = true;
                btnPublic.Text = sprache["lblBuy"];
            }

            // This common tail runs for every mode. It makes the box a single-line, editable field
            // in front of the form and hides the tree.
            metaText.Multiline = false;
            if (clearText)
                metaText.Clear();
            metaText.ReadOnly = false;
            metaText.BringToFront();
            metaText.Show();

            metaText.Text = metaText.Text.Trim();
            metaText.SelectionStart = 0;
            metaText.Focus();
            lblText.Visible = true;
            btnCancel.Visible = true;
            RadioBaum.Visible = false;
            metaText.Visible = true;
        }

        /// <summary>
        /// Adds a favorite titled with the box text and pointing at the URL kept in
        /// einstellungen["urlopen"]. A title that is already present shows a message and returns
        /// false, and text_enter then reopens the panel. On success it creates the node, the
        /// station row and the fav.rb line, and selects the new node.
        /// </summary>
        private bool favoriten_hinzufugen()
        {
            string url = einstellungen["urlopen"];
            string title = metaText.Text.Trim();

            if (favoriten.ContainsKey(title) == false)
            {
                Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\add.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false);
                // Inserts the favorites group at the top unless a node with that caption is
                // already the first or the last node.
                if (RadioBaum.Nodes[0].Text.Equals(sprache["lblFav"]) == false && 
                    RadioBaum.Nodes[RadioBaum.Nodes.Count - 1].Text.Equals(sprache["lblFav"]) == false)
                    RadioBaum.Nodes.Insert(0, sprache["lblFav"]);

                favoriten.Add(title, title);
                RadioBaum.Nodes[0].Nodes.Add(title);
                // The new node is also appended to tree, which is kept alongside the node tree.
                tree.Add(RadioBaum.Nodes[0].Nodes[RadioBaum.Nodes[0].Nodes.Count - 1]);

                // stationInsert supplies the row index. The row gets the group path, the URL and a
                // "fav\" prefixed source.
                int newIndex = stationInsert();
                station[newIndex, 0] = sprache["lblFav"] + "\\" + title;
                station[newIndex, 1] = url;
                station[newIndex, 2] = "fav\\" + url;
                // Opens fav.rb in append mode, so each favorite adds one encrypted line and
                // earlier ones are kept.
                StreamWriter Datei = new StreamWriter("fav.rb", true);
                Datei.WriteLine(EncryptMessage(title + '|' + url + '|' + "fav\\" + station[StationIndex, 2], "ohne"));
                Datei.Close();
                RadioBaum.SelectedNode = RadioBaum.Nodes[0].Nodes[RadioBaum.Nodes[0].GetNodeCount(false) - 1];

                // In record mode, recording of the current Link starts once the favorite has been
                // saved.
                if (metaText.Name.Equals("record"))
                    RecordStart(Link);
                return true;
            }
            else
            {
                MessageBox.Show(sprache["msgFavname"], "Info");
                return false;
            }
        }

        /// <summary>
        /// Validates the entry first. Empty or malformed input shows a message and reopens the same
        /// mode through text_feld. Otherwise it hides the panel, restores the tree and the button
        /// captions, and acts on the mode. Modes that return early keep metaText.Name, so a failed
        /// password or code check can reopen its own mode.
        /// </summary>
        private void text_enter()
        {
            // A URL must be non-empty and contain "://". For example, "example.org/stream" is
            // rejected with the format message.
            if (metaText.Name.Equals("urlopen") && (metaText.Text.Trim().Length == 0 || !metaText.Text.Contains("://")))
            {
                if (metaText.Text.Trim().Length == 0)
                    MessageBox.Show(sprache["msgEmptyField"], "Error");
                else
                    MessageBox.Show(sprache["msgURLFormat"], "Error");
                metaText.Name = "urlopen";
                text_feld();
            }
            else if ((metaText.Name.Equals("record") || metaText.Name.Equals("favadd") || metaText.Name.Equals("rename")) && metaText.Text.Trim().Length == 0)
            {
                MessageBox.Show(sprache["msgEmptyField"], "Error");
                text_feld();
            }
            else
                if (metaText.Name.Equals("pass") && metaText.Text.Trim().Length == 0)
            {
                MessageBox.Show(sprache["msgEmptyField"], "Error");
                text_feld();
            }
            else
                if (metaText.Name.Equals("urlshow") && metaText.Text.Trim().Length == 0)
            {
                MessageBox.Show(sprache["msgEmptyField"], "Error");
                text_feld();
            }
            else
            {
                metaText.Visible = false;
                metaText.AccessibleName = "";
                btnExit.Text = sprache["mnuExit"];
                btnExit.TabStop = false;
                btnCancel.Visible = false;
                btnAdd.Visible = false;
                btnAdd.Text = sprache["mnuAdd"];
                btnPublic.Visible = false;
                btnPublic.Text = sprache["btnPublic"];
                RadioBaum.TabStop = true;
                RadioBaum.Visible = true;
                RadioBaum.Focus();

                if (search.pos == -1)
                {
                    if (metaText.Name.Equals("mail"))
                    {
                        // --- MAIL
                        StringBuilder sb = new StringBuilder();
                        // The mail body holds the station's tree path on the first line and the
                        // user's message below it.
                        sb.AppendLine(station[IndexOfSender(1), 0]);
                        sb.AppendLine(metaText.Text);
                        Mail_Send("radiobox", "radiobox", "radiobox",
                            "SMS " + sprache["mnuNoWorkURL"].Replace("&", ""),
                            sb.ToString(), false);
                        Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\thank.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false);
                    }
                    else
                        if (metaText.Name.Equals("urlopen"))
                    {
                        // Link is set before playback so later recording and favorite steps use
                        // the same address.
                        Link = metaText.Text.Trim();
                        PlayStart(metaText.Text.Trim());
                    }
                    else
                            if (metaText.Name.Equals("favadd") || metaText.Name.Equals("record"))
                    {
                        // A duplicate title returns false. The panel is then reopened with Name
                        // still "favadd", and the final reset is skipped.
                        if (favoriten_hinzufugen() == false)
                        {
                            text_feld();
                            return;
                        }
                    }
                    else
                            if (metaText.Name.Equals("pass"))
                    {
                        kennwort_pruefen(metaText.Text.Trim());
                        return;
                    }
                    else
                                if (metaText.Name.Equals("rename"))
                    {
                        rename();
                        return;
                    }
                    else
                                    if (metaText.Name.Equals("urlshow"))
                    {
                        code_pruefen(metaText.Text.Trim());
                        return;
                    }
                }
                else
                {
                    if (search.pos != -1)
                    {
                        // When confirming from a search result, the search window is brought back
                        // and the main form is hidden.
                        frmSearch.Visible = true;
                        Visible = false;
                    }

                    if (metaText.Name.Equals("mail"))
                    {
                        // --- MAIL
                        Mail_Send("radiobox", "radiobox", "radiobox",
                            "SMS " + sprache["mnuNoWorkURL"].Replace("&", ""),
                            station[search.pos - removedNodes, 0] + "\r\n" + metaText.Text, false);
                        Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\thank.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false);
                    }
                    else
                        if (metaText.Name.Equals("urlopen"))
                    {
                        Link = metaText.Text.Trim();
                        PlayStart(metaText.Text.Trim());
                    }
                    else
                            if (metaText.Name.Equals("favadd"))
                    {
                        if (favoriten_hinzufugen() == false)
                        {
                            text_feld();
                            return;
                        }
                    }
                    else
                            if (metaText.Name.Equals("pass"))
                    {
                        kennwort_pruefen(metaText.Text.Trim());
                        return;
                    }
                    else
                                if (metaText.Name.Equals("rename"))
                    {
                        rename();
                        // After renaming, the search list shows the new node title.
                        frmSearch.lstSearchResult.Text = RadioBaum.SelectedNode.Text;
                        return;
                    }
                    else
                                    if (metaText.Name.Equals("urlshow"))
                    {
                        code_pruefen(metaText.Text.Trim());
                        return;
                    }
                }

                // Clearing the mode stops a later Enter or Escape from being treated as the
                // previous mode.
                metaText.Name = "";
                metaText.Clear();
            }
        }

        /// <summary>
        /// Downloads the password list from the service as one entry per line, trimmed, with blank
        /// lines skipped. A failed download shows the server message and returns without reopening
        /// the panel. A password not on the list shows an error and reopens the panel, which is
        /// still in "pass" mode.
        /// </summary>
        private void kennwort_pruefen(string pw)
        {
            string antwort = string.Empty;
            List<string> kennwoerter = new List<string>();
            try
            {
                antwort = httpDownload(URL + ServicePath + "kw");
                foreach (string zeile in antwort.Split('\n'))
                {
                    if (zeile.Trim().Length != 0 && !kennwoerter.Contains(zeile))
                        kennwoerter.Add(zeile.Trim());
                }
            }
            catch
            {
                MessageBox.Show(sprache["msgServer"], sprache["lblInet"]);
                return;
            }

            if (!IsPasswordValid(kennwoerter, pw))
            {
                MessageBox.Show(sprache["msgPW"], "Error");
                text_feld();
            }
        }

        /// <summary>
        /// A password matches only when the list holds it framed by bars: "abc" matches the line
        /// "|abc|". On a match it stores the password, decides admin, and runs the action chosen by
        /// einstellungen["admin"]. It returns true for any match, even when that action fails, and
        /// false only when the password is not on the list.
        /// </summary>
        private bool IsPasswordValid(List<string> pwd, string kw)
        {
            if (pwd.Contains("|" + kw + "|"))
            {
                try
                {
                    einstellungen["pass"] = kw;
                    // Admin rights come from the prefix "Admin" or from the one fixed literal
                    // checked here.
                    if (kw.StartsWith("Admin") || kw.Equals("ADMIN_PASSWORD_PLACEHOLDER"))
                        admin = true;
                    else
                        admin = false;

                    // For admins, the settings "unchecked", "common" and "move" open maske, and
                    // "commondel" and "topdel" delete the file.
                    if (admin && (einstellungen["admin"].Equals("unchecked") ||
                        einstellungen["admin"].Equals("common") ||
                        einstellungen["admin"].Equals("move")))
                    {
                        maske();
                        return true;
                    }

                    if (admin && (einstellungen["admin"].Equals("commondel") ||
                        einstellungen["admin"].Equals("topdel")))
                    {
                        deleteFile();
                        return true;
                    }

                    // Non-admins, and admins with any other setting, delete the link on the server
                    // and then remove it from the tree. A failure in either step shows the server
                    // message.
                    try
                    {
                        link_auf_server_loeschen("uncheckedel", kw);
                        radiobaum_delete();
                        return true;
                    }
                    catch { MessageBox.Show(sprache["msgServer"], sprache["lblInet"]); }
                }
                catch
                {
                    MessageBox.Show(sprache["msgServer"], sprache["lblInet"]);
                }
                return true;
            }
            else
                return false;
        }

        void urlopenLabel_Click(object sender, EventArgs e)
        {
            metaText.Name = "urlopen";
            text_feld();
        }

        private void noworkurlmailLabel_Click(object sender, EventArgs e)
        {
            noworkurl();
        }

        private void infosoundLabel_Click(object sender, EventArgs e)
        {
            ReadMetaTags();
        }

        /// <summary>
        /// Reports the current station as not working, but only when its source column is "int",
        /// "charts" or "check". The value is then upper-cased, so a second report for the same row
        /// does nothing. With mailbox set to "yes" it opens a 140-character message panel that
        /// text_enter sends. Otherwise it mails right away.
        /// </summary>
        private void noworkurl()
        {
            int p = search.pos - removedNodes;
            // A search.pos of -1 means the row comes from the tree. Otherwise the search window is
            // hidden so the main form can show feedback.
            if (search.pos == -1)
                p = IndexOfSender(1);
            else
            {
                p = search.pos - removedNodes;
                frmSearch.Visible = false;
                Visible = true;
            }

            if (station[p, 2].Equals("int") || 
                station[p, 2].Equals("charts") || 
                station[p, 2].Equals("check"))
            {
                Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\info.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false);
                msgShow(sprache["msgSound"]);
                msgShow(sprache["msgMail"]);

                if (station[p, 2].Equals("int"))
                    station[p, 2] = "INT";
                else
                    if (station[p, 2].Equals("charts"))
                    station[p, 2] = "CHARTS";
                else
                    station[p, 2] = "CHECK";

                // "mail" mode sets Multiline and a 140-character limit, which text_feld resets to
                // a single line on the next use.
                if (einstellungen["mailbox"].Equals("yes"))
                {
                    metaText.Multiline = true;
                    metaText.Clear();
                    metaText.AccessibleName = sprache["lblMsg"] + " (140):";
                    metaText.Name = "mail";
                    metaText.MaxLength = 140;
                    metaText.ReadOnly = false;
                    metaText.BringToFront();
                    metaText.Show();

                    metaText.Text = metaText.Text.Trim();
                    metaText.SelectionStart = 1;
                    metaText.Focus();

                    btnExit.Text = sprache["lblSend"];
                    btnExit.TabStop = true;
                    btnCancel.Text = sprache["btnCancel"];
                    btnCancel.Visible = true;
                    RadioBaum.Visible = false;
                    metaText.Visible = true;
                }
                else
                {
                    // Before sending directly, the search window is restored if a search is
                    // active, matching what text_enter does after a mail entry.
                    if (search.pos != -1)
                    {
                        frmSearch.Visible = true;
                        Visible = false;
                    }

                    // --- MAIL
                    Mail_Send("radiobox", "radiobox", "radiobox",
                        sprache["mnuNoWorkURL"].Replace("&", ""),
                        station[p, 0].Trim(), false);
                    Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\thank.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false);
                }
            }
        }

        /// <summary>
        /// The search window's version of the report. It acts only on rows whose source is "int",
        /// marks them "INT", and uses the mail flag to choose between the message panel and sending
        /// right away.
        /// </summary>
        private void noworkurl_search(bool mail)
        {
            if (station[search.pos - removedNodes, 2].Equals("int"))
            {
                Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\info.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false);

                station[search.pos - removedNodes, 2] = "INT";

                if (mail)
                {
                    frmSearch.Visible = false;

                    metaText.Multiline = true;
                    metaText.Clear();
                    metaText.AccessibleName = sprache["lblMsg"] + " (140):";
                    metaText.Name = "mail";
                    metaText.MaxLength = 140;
                    metaText.ReadOnly = false;
                    metaText.BringToFront();
                    metaText.Show();

                    metaText.Text = metaText.Text.Trim();
                    metaText.SelectionStart = 1;

                    btnExit.Text = sprache["lblSend"];
                    btnExit.TabStop = true;
                    btnCancel.Text = sprache["btnCancel"];
                    btnCancel.Visible = true;
                    RadioBaum.Visible = false;
                    metaText.Visible = true;
                    metaText.Focus();
                }
                else
                    Mail_Send("radiobox", "radiobox", "radiobox",
                        sprache["mnuNoWorkURL"].Replace("&", ""),
                        station[search.pos - removedNodes, 0], false);
            }
        }

        /// <summary>
        /// Counts down the characters left for screen readers: 100 typed characters give "(40):".
        /// </summary>
        void metaText_TextChanged(object sender, EventArgs e)
        {
            if (metaText.Name.Equals("mail"))
                metaText.AccessibleName = sprache["lblMsg"] + " (" + (140 - metaText.Text.Length) + "):";
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            text_escape();
        }

        /// <summary>
        /// Cancels any mode. It hides the panel, restores the tree and the default captions,
        /// returns to the search window if a search is active, and clears the mode. If the mute
        /// flag is set, volume_mute runs.
        /// </summary>
        void text_escape()
        {
            metaText.Visible = false;
            metaText.Clear();
            lblText.Visible = false;
            RadioBaum.Visible = true;
            RadioBaum.Focus();

            if (search.pos != -1)
            {
                Visible = false;
                frmSearch.Visible = true;
            }

            metaText.Name = "";
            metaText.AccessibleName = "";
            btnExit.Text = sprache["mnuExit"];
            btnExit.TabStop = false;
            btnCancel.Visible = false;
            btnAdd.Visible = false;
            btnAdd.Text = sprache["mnuAdd"];
            btnPublic.Visible = false;
            btnPublic.Text = sprache["btnPublic"];
            lstBuy.Visible = false;

            if (mute)
                volume_mute();
        }

        /// <summary>
        /// Cleans a stream title. First it removes "000", apostrophes and semicolons. If the quoted
        /// part of the first META tag, or the name itself, has any character above 255, tagInfo is
        /// reloaded from the META tags and the cleaned name is returned. Otherwise every character
        /// above 122 is shifted by 848 unless the UI language is "ru": 192 becomes 1040, 123
        /// becomes 971, and "z" (122) is kept. Time texts are then stripped.
        /// </summary>
        private string ConvertToUTF8(string name)
        {
            string ergebnis = string.Empty;
            IntPtr tags = Bass.BASS_ChannelGetTags(stream, BASSTag.BASS_TAG_META);
            string sprachcode = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            name = name.Replace("000", "").Replace("'", "").Replace(";", "");

            try
            {
                // Takes the text between the first two single quotes. If there is no second quote,
                // Substring gets length -1 and throws, the catch swallows it, and the name check
                // below still runs.
                string titel = Bass.BASS_ChannelGetTagsMETA(stream)[0];
                titel = titel.Substring(titel.IndexOf("'") + 1);
                titel = titel.Substring(0, titel.IndexOf("'"));
                foreach (char zeichen in titel)
                {
                    if (zeichen > 255)
                    {
                        tagInfo.tagType = BASSTag.BASS_TAG_META;
                        tagInfo.UpdateFromMETA(tags, true, false);
                        return name;
                    }
                }
            }
            catch { }

            foreach (char zeichen in name)
            {
                int code = zeichen;
                if (code > 255)
                {
                    tagInfo.tagType = BASSTag.BASS_TAG_META;
                    tagInfo.UpdateFromMETA(tags, true, false);
                    return name;
                }
                // The language code is the two-letter code of the current culture, read once
                // above.
                if (code > 122 && sprachcode != "ru")
                    ergebnis += (char)(code + 848);
                else
                    ergebnis += zeichen.ToString();
            }
            // Only the shifted path removes "00:00" and "- 0:00". The early returns above keep
            // those texts.
            return ergebnis.Replace("00:00", "").Replace("- 0:00", "");
        }
        
        // --- Download
        private void DownloadStatusChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            metaText.Clear();
            RadioBaum.Visible = false;
            Show();
            metaText.Multiline = false;
            metaText.Text = sprache["lblUpd"] + ": " + e.ProgressPercentage;
            metaText.Visible = true;
            metaText.SelectionStart = 1;
            metaText.Focus();
        }
        /// <summary>
        /// The program ends through programm_Beenden whether or not the download reported an error.
        /// </summary>
        private void DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                programm_Beenden();
            }
            programm_Beenden();
        }

        /// <summary>
        /// Runs only when radio.rb does not exist. It loads the addresses already reported from
        /// plugins/radio.dat into radiodb. Then, for each station below IndexOfSender(0), it picks
        /// those whose address after "://" is neither filtered nor known, and which are not mp3,
        /// "int" or "fav\int". It writes a numbered name and URL to radio.rb and the address to
        /// radio.dat, so the same station is skipped next time.
        /// </summary>
        private void radio_rb(string betreff)
        {
            int Zählen = 0;
            string radio = string.Empty;
            if (!File.Exists("radio.rb"))
            {
                if (File.Exists(Path.Combine("plugins", "radio.dat")))
                {
                    StreamReader Lesen = new StreamReader(Path.Combine("plugins", "radio.dat"));
                    while (Lesen.EndOfStream == false)
                    {
                        radio = DecryptMessage(Lesen.ReadLine(), kennwort);
                        if (radio != null && radio != string.Empty && radiodb.ContainsKey(radio) == false)
                            radiodb.Add(radio, radio);
                    }
                    Lesen.Close();
                }
                for (int i = 0; i < IndexOfSender(0); i++)
                    if (filter.ContainsKey(station[i, 1].Trim().Substring(station[i, 1].Trim().IndexOf("://") + 3)) == false &&
                        radiodb.ContainsKey(station[i, 1].Trim().Substring(station[i, 1].Trim().IndexOf("://") + 3)) == false &&
                        station[i, 2].Trim().EndsWith(".mp3") == false &&
                        !station[i, 2].Trim().Equals("int") && !station[i, 2].Trim().EndsWith("fav\\int"))
                    {
                        Zählen++;
                        // Both files are opened in append mode and closed for each station, so
                        // rows from earlier stations stay on disk even if a later row fails.
                        StreamWriter Datei = new StreamWriter("radio.rb", true);
                        Datei.WriteLine(EncryptMessage(Zählen + ". " + station[i, 0], kennwort));
                        Datei.WriteLine(EncryptMessage(station[i, 1], kennwort));
                        Datei.Close();
                        StreamWriter radioDat = new StreamWriter(Path.Combine("plugins", "radio.dat"), true);
                        radioDat.WriteLine(EncryptMessage(station[i, 1].Substring(station[i, 1].IndexOf("://") + 3), kennwort));
                        radioDat.Close();
                    }
            }
            // A mail is sent only when at least one station was exported, and its subject carries
            // the count, for example "betreff = 3".
            if (Zählen != 0)
                Mail_Send(betreff + " = " + Zählen, betreff + " = " + Zählen, true);
        }

        /// <summary>
        /// Unregisters the ids HotkeyID+1 to HotkeyID+Count that Reg_Key may have used, plus
        /// HotkeyID+100. It then stops and frees BASS and its plugins, and hides the tray icon so
        /// the icon is gone before the process ends. If setdel is set, it starts a fresh
        /// RadioBox.exe from the startup folder before Environment.Exit ends this one.
        /// </summary>
        private void all_Close()
        {
            for (int i = 1; i <= HotkeyStates.Count; i++)
                UnregisterHotKey(Handle, HotkeyID + i);
            UnregisterHotKey(Handle, HotkeyID + 100);
            Bass.BASS_Stop();
            Bass.BASS_Free();
            Bass.BASS_PluginFree(0);
            trayIcon.Visible = false;
            trayIcon = null;

            if (setdel)
                Process.Start(Path.Combine(Application.StartupPath, "RadioBox.exe"));
            Environment.Exit(0);
        }

    }
}
