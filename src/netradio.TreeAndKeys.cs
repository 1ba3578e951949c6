/*
 * Handles the radio form's station tree and keyboard: showing a playing stream's tags, finding the
 * station row behind a tree selection, jumping to first or last siblings, deleting stations and
 * adding favourites, and sending global hotkeys (WndProc) and local keys (RadioBaum_KeyDown) to
 * the form's actions. The shared table station has three columns per row: the tree path in column
 * 0, a value copied into favourites in column 1, and a file or source tag in column 2. Deleting
 * and adding a favourite must shift station rows, the tree list and frmSearch.treeIndexes together
 * so that tree index and row index stay equal. Actions numbered 1 to 22 each run from the global
 * hotkey HotkeyID+n when HotkeyStates[n] is 1, and from the local key tasten[n] when it is 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Security;
using Un4seen.Bass;
using System.IO.Pipes;
using System.Media;
using static RadioBox.crypt;

namespace RadioBox
{
    public partial class netradio : Form
    {
        #region Metadaten

        /// <summary>
        /// Builds a read-only text view of the current stream's tags and swaps it in for the tree.
        /// Only tags with a non-empty value (or a non-zero bit rate) contribute a line.
        /// </summary>
        private void ReadMetaTags()
        {
            // The text box is prepared and shown before the tags are read. If no tag has a value,
            // it stays shown with empty text and the tree stays visible.
            btnCancel.Visible = true;
            metaText.Multiline = true;
            metaText.Clear();
            metaText.AccessibleName = "";
            metaText.Name = "";
            metaText.BringToFront();
            metaText.Show();

            metatags tags = new metatags(stream);
                       
            // Each later tag is prefixed with CRLF. So when the album is empty, the text would
            // start with a line break; the Trim below removes it.
            metaText.Text = tags.album.Length == 0 ? "" : sprache["lblAlbum"] + "/" + sprache["lblRadio"] + ": " + tags.album;
            metaText.Text += tags.interpret.Length == 0 ? "" : "\r\n" + sprache["lblArtist"] + ": " + tags.interpret;
            metaText.Text += tags.title.Length == 0 ? "" : "\r\n" + sprache["lblTitle"] + ": " + tags.title;
            metaText.Text += tags.bit == 0 ? "" : "\r\n" + sprache["lblBit"] + ": " + Convert.ToString(tags.bit)
                            + " Kbps";
            metaText.Text += tags.genre.Length == 0 ? "" : "\r\n" + sprache["lblGenre"] + ": " + tags.genre;
            metaText.Text = metaText.Text.Trim();

            tags = null;

            // The sound message, the read-only caret and the tree swap happen only when at least
            // one tag produced text.
            if (metaText.Text.Length != 0)
            {
                msgShow(sprache["msgSound"]);

                // The caret is placed after the first character, inside the text rather than
                // before it.
                metaText.SelectionStart = 1;
                metaText.ReadOnly = true;
                metaText.Focus();

                RadioBaum.Visible = false;
                metaText.Visible = true;
            }
        }

        #endregion // Metadaten

        #region Auswählen

        /// <summary>
        /// Returns the station row whose column 0 equals the wanted value, scanning from row l
        /// upwards. With leer 0 it looks for the first row at or after StationIndex whose name is
        /// null. With any other value it uses the selected tree node's path. If no row matches, it
        /// returns 7777777. If the table has no rows or l is past the end, it returns 0.
        /// </summary>
        private int IndexOfSender(int leer)
        {           
            String wanted = string.Empty;
            int l = 0, i = 0;

            if (leer == 0)
            {
                wanted = null; l = StationIndex;
            }
            else
            {
                // The tree path joins node texts with backslashes, the same form as the names
                // stored in column 0.
                wanted = RadioBaum.SelectedNode.FullPath;

                // Outside the common and unchecked top-level branches, the unsorted folder node is
                // not part of the stored name. A path A\<unsorted>\B is therefore searched as A\B.
                if (wanted.Contains(sprache["lblUnsorted"]) && (!wanted.Split('\\')[0].Equals(sprache["lblCommon"]) && !wanted.Split('\\')[0].Equals(sprache["lblUnchecked"])))
                {
                    wanted = wanted.Replace(sprache["lblUnsorted"] + "\\", "");
                }
            }

            // The equality test comes first, so a match on the last row is returned as that row
            // and not as the not-found value.
            for (int n = l; n < station.GetLength(0); n++)
            {
                if (station[n, 0] == wanted)
                {
                    i = n; break;
                }
                else if (station[n, 0] != wanted && n == station.GetLength(0) - 1) i = 7777777;
            }

            return i;
        }

        #endregion // Auswählen

        #region RadioBaum Navigation

        /// <summary>
        /// Returns the first (wohin 0) or last (wohin 1) sibling of aNode, or for any other value
        /// the node at aNode's own index. It does this by walking from the root down to aNode's
        /// parent again by child indexes. It needs aNode.Level of at least 1: for a root node the
        /// arrays are empty and the index Level-1 is -1. The key handler checks Parent before
        /// calling.
        /// </summary>
        private TreeNode Index_ermitteln(TreeNode aNode, Int32 wohin)
        {
            // vorgänger collects the ancestors upwards, from the parent at [0] to the top-level
            // node at [Level-1]. aktuell holds the same nodes resolved downwards from
            // RadioBaum.Nodes.
            TreeNode[] vorgänger = new TreeNode[aNode.Level];
            TreeNode[] aktuell   = new TreeNode[aNode.Level];

            for (int s = 0; s < aNode.Level; s++)
            {
                if (s == 0) vorgänger[0] = aNode.Parent;
                else vorgänger[s] = vorgänger[s - 1].Parent;
            }

            // Example for a node at level 2: vorgänger[0] is its parent and vorgänger[1] its
            // grandparent. Then aktuell[0] is Nodes[grandparent.Index] and aktuell[1] is
            // aktuell[0].Nodes[parent.Index], which is the parent.
            aktuell[0] = RadioBaum.Nodes[vorgänger[aNode.Level - 1].Index];

            for (int s = 1; s < aNode.Level; s++)
                aktuell[s] = aktuell[s - 1].Nodes[vorgänger[aNode.Level - 1 - s].Index];

            if (wohin == 0) return aktuell[aNode.Level - 1].FirstNode;
            else if (wohin == 1) return aktuell[aNode.Level - 1].LastNode;
            else return aktuell[aNode.Level - 1].Nodes[aNode.Index];
        }
        #endregion //RadioBaum Navigation
               
        #region Tasten(Buttons)
        /// <summary>
        /// Asks for confirmation, then deletes the selected station by its kind, which is read from
        /// column 2. A favourite is removed from fav.rb. Server-listed entries go to
        /// link_auf_server_loeschen. Other entries have their file deleted. After any of these,
        /// radiobaum_delete takes the node out of the tree and the tables. Answering No changes
        /// nothing, but playback has already been stopped.
        /// </summary>
        private void deleteFile()
        {
            // Without an active search (pos -1), the row comes from the selected node's path.
            // Otherwise it comes from the search position.
            if (search.pos == -1) StationIndex = IndexOfSender(1);
            else
            {
                // removedNodes grows by one for every node removed from the tree view, so positions
                // recorded by the search are shifted back by that many rows.
                StationIndex = search.pos - removedNodes;
                frmSearch.Visible = false;
            }

            String file = station[StationIndex, 2];

            // Playback stops before the dialog, so the warning sound is heard and the file is no
            // longer in use when it is deleted.
            PlayStop();

            Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\warn.mp3", 0L, 0L, BASSFlag.BASS_STREAM_AUTOFREE), false);
            // The prompt names only the last path segment. Button2 makes No the default, so
            // pressing Enter does not delete.
            DialogResult result = MessageBox.Show(sprache["msgDel"] + ": " + station[StationIndex, 0].Substring(station[StationIndex, 0].LastIndexOf("\\") + 1) + "?", 
                                        sprache["lblDel"], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (result == DialogResult.Yes)
            {
                if (file.StartsWith("fav"))
                {
                    // Favourites are rewritten into fav2.rb, which then replaces fav.rb. The
                    // decrypted line whose name, with the favourites prefix added, is the selected
                    // station's name is dropped. Each line is decrypted and re-encrypted with the
                    // key "ohne".
                    using (StreamWriter sw = new StreamWriter("fav2.rb"))
                    {
                        using (StreamReader sr = new StreamReader("fav.rb"))
                        {                            
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                line = DecryptMessage(line, "ohne");
                                // Stored favourite lines have the form text|second column|file.
                                // The selected row's name is the favourites label, a backslash,
                                // then the text. Adding the same prefix and testing StartsWith
                                // name + "|" therefore matches only the line whose text is exactly
                                // this station's.
                                if (!(sprache["lblFav"] + "\\" + line).StartsWith(station[StationIndex, 0] + "|"))
                                    sw.WriteLine(EncryptMessage(line, "ohne"));
                            }
                            sr.Dispose();
                        }
                    }

                    // The replacement file is moved in only after both streams are closed by their
                    // using blocks.
                    File.Delete("fav.rb");
                    File.Move("fav2.rb", "fav.rb");

                    // favoriten is keyed by the display text, which is also the node's text, so it
                    // is removed by the node text.
                    favoriten.Remove(RadioBaum.SelectedNode.Text);                    
                }
                else
                {
                    // Entries tagged check are not deleted here: the password field is opened and
                    // the method returns before the tree is changed.
                    if (file.Equals("check"))
                    {                        
                        metaText.Name = "pass";
                        text_feld();
                        return;
                    }
                    else if (file.Equals("int"))
                        link_auf_server_loeschen("commondel", einstellungen["pass"]);
                    else if (file.Equals("charts"))
                        link_auf_server_loeschen("topdel", einstellungen["pass"]);
                    else
                    {
                        // The current stream is freed so its file handle is released before
                        // File.Delete.
                        Bass.BASS_StreamFree(stream);
                        if (!file.StartsWith("fav"))
                        {
                            File.Delete(file);
                        }
                    }
                }

                // Reached for every confirmed kind except check, including the server deletions.
                radiobaum_delete();
            }
        }

        /// <summary>
        /// Plays the delete sound and removes the station from the tree, the tree list and the
        /// station table. It works from the search list's selection when that list holds hits, and
        /// otherwise from the tree's selected node.
        /// </summary>
        private void radiobaum_delete()
        {
            Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\del.mp3", 0L, 0L, BASSFlag.BASS_STREAM_AUTOFREE), false);

            // The search window hidden by deleteFile is shown again when the delete started from a
            // search.
            if (search.pos != -1) frmSearch.Visible = true;

            if (!frmSearch.lstSearchResult.Text.Equals(sprache["msgNoFound"]) && frmSearch.lstSearchResult.Items.Count != 0)
            {
                // The treeIndexes lookup is evaluated again on the next line, so the tree node, the
                // tree list entry and the treeIndexes entry are removed in this order while the
                // selected index still points at them.
                stationRemove(frmSearch.treeIndexes[frmSearch.lstSearchResult.SelectedIndex]);
                tree[frmSearch.treeIndexes[frmSearch.lstSearchResult.SelectedIndex]].Remove();
                tree.Remove(tree[frmSearch.treeIndexes[frmSearch.lstSearchResult.SelectedIndex]]);
                frmSearch.treeIndexes.RemoveAt(frmSearch.lstSearchResult.SelectedIndex);

                frmSearch.lstSearchResult.Items.Remove(frmSearch.lstSearchResult.Text);

                // After removing a hit, the first remaining hit is selected so the list keeps a
                // selection. An empty list keeps none.
                if (frmSearch.lstSearchResult.Items.Count > 0)
                    frmSearch.lstSearchResult.SelectedIndex = 0;
            }
            else
            {
                // The station row is removed before the node leaves tree, because stationRemove
                // needs the node's index in tree. IndexOf gives -1 for a node not in tree, which
                // stationRemove ignores.
                stationRemove(tree.IndexOf(RadioBaum.SelectedNode));
                tree.Remove(RadioBaum.SelectedNode);
                // removedNodes counts only deletions made through this tree branch. deleteFile and
                // favAdd subtract it from a search position.
                removedNodes = removedNodes + 1;
                // The node is removed from the view last, while SelectedNode still refers to it.
                RadioBaum.SelectedNode.Remove();
            }
        }

        /// <summary>
        /// Removes the station row of tree index t (none for -1), so that the rows and the search's
        /// hits after it move back by one as the tree's entries do.
        /// </summary>
        private void stationRemove(int t)
        {
            // Array.Copy treats the two-dimensional table as one row-major run of elements, three
            // per row. Row t therefore starts at element t*3.
            if (t < 0) return;
            // Example with 10 rows (30 elements) and t 2: 21 elements are copied from element 9 to
            // element 6. Rows 3 to 9 move to rows 2 to 8, and row 9 keeps its old values.
            Array.Copy(station, (t + 1) * 3, station, t * 3, station.Length - (t + 1) * 3);
            // Hits pointing past the removed row move back by one to match the shifted rows. A hit
            // equal to t is left as it is.
            for (int i = 0; i < frmSearch.treeIndexes.Count; i++)
                if (frmSearch.treeIndexes[i] > t) frmSearch.treeIndexes[i]--;
        }

        /// <summary>
        /// Gives a favourite added in the session the row of its tree index, the last one. The
        /// recordings' rows, which have no tree entries, and StationIndex on them move on by one.
        /// </summary>
        private int stationInsert()
        {
            // Called right after the new node was added to tree, so l is that node's index. For
            // example, with 5 entries l is 4.
            int l = tree.Count - 1;
            // Array.Copy handles the overlapping ranges as if the source were copied first. Rows l
            // to n-2 move to l+1 to n-1, and the last row's old values are overwritten.
            Array.Copy(station, l * 3, station, (l + 1) * 3, station.Length - (l + 1) * 3);
            // StationIndex moves with its row, so it still points at the station that is being
            // copied into the favourite.
            if (StationIndex >= l) StationIndex++;
            return l;
        }
        #endregion //Tasten(Buttons)

        #region Favoriten
        /// <summary>
        /// Adds the selected station as a favourite. It builds a display text from the station's
        /// path, adds a node under the top favourites node, puts a matching row into the station
        /// table and appends the entry, encrypted, to fav.rb. When the station is already a
        /// favourite, selecting it from the favourites branch switches to favourites mode instead.
        /// </summary>
        private void favAdd()
        {
            if (search.pos == -1) StationIndex = IndexOfSender(1);
            else StationIndex = search.pos - removedNodes;

            // Rows whose file starts with fav\ are favourites already. Their names are not offered
            // again.
            if (!station[StationIndex, 2].StartsWith(@"fav\") && !favoriten.ContainsKey(station[StationIndex, 0]))
            {
                String[] segments = station[StationIndex, 0].Split('\\');                
                String text = string.Empty;

                // Names with more segments are shown as the last segment followed by the others in
                // reverse. For example, A\B\C becomes C (B, A), and A\B\C\D\E becomes E (D - C, B,
                // A). Names with one or two segments show segments[1] alone.
                if (segments.Length == 5)
                    text = segments[4] + " (" + segments[3] + " - " + segments[2] + ", " + segments[1] + ", " + segments[0] + ")";
                else if (segments.Length == 4)
                    text = segments[3] + " (" + segments[2] + ", " + segments[1] + ", " + segments[0] + ")";
                else if (segments.Length == 3)
                    text = segments[2] + " (" + segments[1] + ", " + segments[0] + ")";
                else text = segments[1];

                // Two stations with the same display text share one favourite, since favoriten and
                // fav.rb are keyed by that text.
                if (!favoriten.ContainsKey(text))
                {                    
                    Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\add.mp3", 0L, 0L, BASSFlag.BASS_STREAM_AUTOFREE), false);

                    // The favourites node is created at the top when neither the first nor the
                    // last top-level node is the favourites node. Nodes[0] then holds the new
                    // favourite.
                    if (!RadioBaum.Nodes[0].Text.Equals(sprache["lblFav"]) && !RadioBaum.Nodes[RadioBaum.Nodes.Count - 1].Text.Equals(sprache["lblFav"]))
                        RadioBaum.Nodes.Insert(0, sprache["lblFav"]);

                    favoriten.Add(text, text);
                    RadioBaum.Nodes[0].Nodes.Add(text);
                    tree.Add(RadioBaum.Nodes[0].LastNode);

                    // The row of its tree entry receives the favourite's copy of the station's
                    // name, link and file. The file gets the prefix fav\.
                    int l = stationInsert();

                    // stationInsert has already moved StationIndex past the new row when needed.
                    // The reads of station[StationIndex, …] below therefore still take the source
                    // station's values.
                    station[l, 0] = sprache["lblFav"] + @"\" + text;
                    station[l, 1] = station[StationIndex, 1];
                    station[l, 2] = @"fav\" + station[StationIndex, 2];

                    StreamWriter sw = new StreamWriter("fav.rb", true);
                    // Each favourite is appended as one line, text|second column|fav\file,
                    // encrypted with the key ohne. deleteFile reads the same form back.
                    sw.WriteLine(EncryptMessage(text + '|' + station[StationIndex, 1] + '|' + @"fav\" + station[StationIndex, 2], "ohne"));
                    sw.Close();
                }
            }
            else if (search.pos == -1 && RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblFav"]))
            {
                // This branch runs only without a search, and only when the selected node lies
                // under favourites.
                favoritesMode = true;
                this.maske();
            }
        }
        #endregion // Favoriten

        #region Hotkey

        /// <summary>
        /// Handles WM_HOTKEY messages by their id, HotkeyID plus an action number. In the if-else
        /// chain only the branch for that id runs. Every message that does not return early then
        /// goes on to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {           
            // Numbered actions run here only when HotkeyStates for that number is 1. The same
            // actions are checked in RadioBaum_KeyDown when the state is 0, so each action answers
            // either globally or locally.
            if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 1 && HotkeyStates["1"] == 1) PlayStop();            
            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 100)
            {
                // Id HotkeyID+100 asks every process named RadioBox, this one included, to close
                // its main window. After half a second, any of them still running is killed.
                Process[] radioBoxProcesses = Process.GetProcessesByName("RadioBox");
                foreach (Process p in radioBoxProcesses)
                {
                    p.CloseMainWindow();
                }
                Thread.Sleep(500);
                radioBoxProcesses = Process.GetProcessesByName("RadioBox");
                foreach (Process p in radioBoxProcesses)
                {
                    p.Kill();
                }

            }
            else if (m.Msg == WM_HOTKEY && ((int)m.WParam == HotkeyID || m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 2 && HotkeyStates["2"] == 1)) volume_mute();
            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 3 && HotkeyStates["3"] == 1) RecTimeStop();
            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 4 && HotkeyStates["4"] == 1) PlayVolume(+1);
            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 5 && HotkeyStates["5"] == 1) PlayVolume(0);
            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 6 && HotkeyStates["6"] == 1)
            {
                // A minimized window is restored before it is made visible and brought to the
                // front, so the tree can take focus.
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                    Activate();
                }
                this.Visible = true;
                SetForegroundWindowEx(this);
                RadioBaum.Focus();
            }

            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 8 && RadioBaum.SelectedNode.GetNodeCount(false) == 0 && HotkeyStates["8"] == 1) RecordStart(Link);
            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 9 && RadioBaum.SelectedNode.GetNodeCount(false) == 0 && HotkeyStates["9"] == 1) recTimePress();
            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 11 && HotkeyStates["11"] == 1)
            {
                if (Bass.BASS_ChannelIsActive(stream) == BASSActive.BASS_ACTIVE_PLAYING) ReadMetaTags();
            }
            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 12 && HotkeyStates["12"] == 1)
            {
                Set_Change();
            }

            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 10 && RadioBaum.SelectedNode.GetNodeCount(false) == 0 && HotkeyStates["10"] == 1)
            {
                // Common and Topcharts entries are removed through the password field with an
                // admin mode. All other leaves go to deleteFile, which asks for confirmation
                // itself.
                if (RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblCommon"]))
                {
                    einstellungen["admin"] = "commondel";
                    metaText.Name = "pass";
                    text_feld();
                }                    
                else if (RadioBaum.SelectedNode.FullPath.StartsWith("Topcharts"))
                {
                    einstellungen["admin"] = "topdel";
                    metaText.Name = "pass";
                    text_feld();
                }                    
                else deleteFile();
            }
            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 7 && RadioBaum.SelectedNode.GetNodeCount(false) == 0 && HotkeyStates["7"] == 1) favAdd();

            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 13 && RadioBaum.SelectedNode.GetNodeCount(false) == 0 && HotkeyStates["13"] == 1)
            {
                noworkurl();
            }

            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 14 && HotkeyStates["14"] == 1) settings_default();

            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 19 && HotkeyStates["19"] == 1)
            {
                useragent_change();
            }

            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 15 && HotkeyStates["15"] == 1) help();
            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 16 && HotkeyStates["16"] == 1) Help_Hotkeys();


            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 17 && HotkeyStates["17"] == 1)
            {
                // The list is rebuilt only if basePath has a subdirectory or at least one file
                // ending in .asx, .m3u, .wax, .pls, .ram or .txt. Otherwise a message is shown and
                // the message handling ends here.
                if (Directory.GetDirectories(basePath).Length == 0 && Directory.GetFiles(basePath).Where(s => s.EndsWith(".asx") || s.EndsWith(".m3u") || s.EndsWith(".wax")
                                                                                                || s.EndsWith(".pls") || s.EndsWith(".ram") || s.EndsWith(".txt")).ToArray().Length == 0)
                {
                    MessageBox.Show(sprache["msgPlaylist"], "Playlist");
                    return;
                }

                // radio.rb is deleted first so radio_rb writes it from scratch.
                if (File.Exists("radio.rb"))
                {
                    File.Delete("radio.rb");
                }

                // A looping sound of its own plays while radio_rb rebuilds the list, so the radio
                // stream is not touched. radio_rb runs on this thread, so the loop is freed only
                // after it returns.
                int load = Bass.BASS_StreamCreateFile("sounds\\load.mp3", 0L, 0L, BASSFlag.BASS_SAMPLE_LOOP);
                Bass.BASS_ChannelPlay(load, false);

                radio_rb("Проверено");

                Bass.BASS_StreamFree(load);
                Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\thank.mp3", 0L, 0L, BASSFlag.BASS_STREAM_AUTOFREE), false);
            }
            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 18 && HotkeyStates["18"] == 1) Search_press();

            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 20 && HotkeyStates["20"] == 1)
            {
                metaText.Name = "urlopen";
                text_feld();
            }
            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 21 && RadioBaum.SelectedNode.GetNodeCount(false) == 0 && HotkeyStates["21"] == 1)
            {
                URL_Anzeige();
            }

            else if (m.Msg == WM_HOTKEY && (int)m.WParam == HotkeyID + 22 && RadioBaum.SelectedNode.GetNodeCount(false) == 0
                    && (RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblUnchecked"])
                    || RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblCommon"])
                    || RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblFav"])) && HotkeyStates["22"] == 1)
            {               
                // Pass is the default field mode. For favourites it is changed to rename, and the
                // node's text is stored as the name to rename.
                metaText.Name = "pass";

                // Here the unchecked branch uses the admin mode unchecked. The local key for the
                // same action uses move.
                if (RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblUnchecked"]))
                    einstellungen["admin"] = "unchecked";
                else if (RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblFav"]))
                {
                    metaText.Name = "rename";
                    einstellungen["rename"] = RadioBaum.SelectedNode.Text;
                }
                else einstellungen["admin"] = "common";
                
                text_feld();

                // The exit button is labelled as a rename for favourites and as a next step to the
                // admin input for the other branches.
                btnExit.Text = !RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblFav"]) ? sprache["btnNext"] + " " + sprache["lblAdmin"] : sprache["btnRename"];
            }

            base.WndProc(ref m);
        }

        #endregion //Hotkey

        #region Maustasten

        /// <summary>
        /// Tab on a node with children selects its first child. Shift+Tab collapses the parent of
        /// the selected node.
        /// </summary>
        private void RadioBaum_KeyUp(Object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Tab && RadioBaum.SelectedNode.Nodes.Count != 0) RadioBaum.SelectedNode = RadioBaum.SelectedNode.FirstNode;
            else if (e.KeyData == (Keys.Tab | Keys.Shift) && RadioBaum.SelectedNode.Parent != null) RadioBaum.SelectedNode.Parent.Collapse();
        }

        /// <summary>
        /// Handles keys on the tree: Home and End go to the first or last sibling, Alt+F4 quits,
        /// and Enter on a leaf is passed to RadioList_Key. All other actions match the shortcut
        /// strings in tasten, converted to key data by KeysConverter, and run only when their
        /// HotkeyStates entry is 0.
        /// </summary>
        private void RadioBaum_KeyDown(Object sender, KeyEventArgs e)
        {            
            KeysConverter kc = new KeysConverter();

            if (e.KeyCode == Keys.Home && RadioBaum.SelectedNode.Parent != null)
            {
                // Handled stops the tree's own Home and End moves, which would jump to the first
                // or last visible node instead of a sibling. Top-level nodes have no parent, so
                // they keep the default behaviour.
                e.Handled = true;
                RadioBaum.SelectedNode = Index_ermitteln(RadioBaum.SelectedNode, 0);               
            }
            else if (e.KeyCode == Keys.End && RadioBaum.SelectedNode.Parent != null)
            {
                e.Handled = true;
                RadioBaum.SelectedNode = Index_ermitteln(RadioBaum.SelectedNode, 1);               
            }
            else if (e.KeyCode == Keys.F4 && e.Modifiers == Keys.Alt)
            {
                programm_Beenden();
            }
            else if (e.KeyCode == Keys.Enter && RadioBaum.SelectedNode.GetNodeCount(false) == 0)
            {
                // SuppressKeyPress keeps the key from also reaching the tree as a KeyPress, for
                // example as a letter it could match against node texts.
                e.SuppressKeyPress = true;
                RadioList_Key(e, 1);
            }

            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["1"]) && HotkeyStates["1"] == 0) PlayStop();
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["0"]) || e.KeyData == (Keys)kc.ConvertFrom(tasten["2"]) && HotkeyStates["2"] == 0) volume_mute();
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["3"]) && HotkeyStates["3"] == 0) RecTimeStop();

            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["4"]) && HotkeyStates["4"] == 0) PlayVolume(+1);
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["5"]) && HotkeyStates["5"] == 0) PlayVolume(0);

            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["6"]) && HotkeyStates["6"] == 0)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                    Activate();
                }
                this.Visible = true;
                RadioBaum.Focus();
                SetForegroundWindowEx(this);
            }

            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["8"]) && RadioBaum.SelectedNode.GetNodeCount(false) == 0 && HotkeyStates["8"] == 0)
            {
                e.SuppressKeyPress = true;
                RecordStart(Link);
            }

            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["9"]) && RadioBaum.SelectedNode.GetNodeCount(false) == 0 && HotkeyStates["9"] == 0)
            {
                e.SuppressKeyPress = true;
                recTimePress();
            }

            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["11"]) && HotkeyStates["11"] == 0)
            {
                e.SuppressKeyPress = true;
                if (Bass.BASS_ChannelIsActive(stream) == BASSActive.BASS_ACTIVE_PLAYING) ReadMetaTags();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["12"]) && HotkeyStates["12"] == 0)
            {
                e.SuppressKeyPress = true;
                Set_Change();
            }

            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["10"]) && RadioBaum.SelectedNode.GetNodeCount(false) == 0 && HotkeyStates["10"] == 0)
            {
                e.SuppressKeyPress = true;
                if (RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblCommon"]))
                {
                    einstellungen["admin"] = "commondel";
                    metaText.Name = "pass";
                    text_feld();
                }                    
                else if (RadioBaum.SelectedNode.FullPath.StartsWith("Topcharts"))
                {
                    einstellungen["admin"] = "topdel";
                    metaText.Name = "pass";
                    text_feld();
                }                    
                else deleteFile();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["7"]) && RadioBaum.SelectedNode.GetNodeCount(false) == 0 && HotkeyStates["7"] == 0)
            {
                e.SuppressKeyPress = true;
                favAdd();
            }

            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["13"]) && RadioBaum.SelectedNode.GetNodeCount(false) == 0 && HotkeyStates["13"] == 0)
            {
                e.SuppressKeyPress = true;
                noworkurl();
            }

            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["14"]) && HotkeyStates["14"] == 0)
            {
                e.SuppressKeyPress = true;
                settings_default();
            }

            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["19"]) && HotkeyStates["19"] == 0)
            {
                e.SuppressKeyPress = true;
                useragent_change();
            }

            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["15"]) && HotkeyStates["15"] == 0)
            {
                e.SuppressKeyPress = true;
                help();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["16"]) && HotkeyStates["16"] == 0)
            {
                e.SuppressKeyPress = true;
                Help_Hotkeys();
            }


            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["17"]) && HotkeyStates["17"] == 0)
            {
                e.SuppressKeyPress = true;
                // Same check and rebuild as the global hotkey 17: with no subdirectory or
                // playlist-type file in basePath, a message is shown and nothing is rebuilt.
                if (Directory.GetDirectories(basePath).Length == 0 && Directory.GetFiles(basePath).Where(s => s.EndsWith(".asx") || s.EndsWith(".m3u") || s.EndsWith(".wax")
                                                                                                || s.EndsWith(".pls") || s.EndsWith(".ram") || s.EndsWith(".txt")).ToArray().Length == 0)
                {
                    MessageBox.Show(sprache["msgPlaylist"], "Playlist");
                    return;
                }

                if (File.Exists("radio.rb"))
                {
                    File.Delete("radio.rb");
                }

                int load = Bass.BASS_StreamCreateFile("sounds\\load.mp3", 0L, 0L, BASSFlag.BASS_SAMPLE_LOOP);
                Bass.BASS_ChannelPlay(load, false);

                // radio_rb runs on the UI thread. The looping load sound keeps playing until it
                // returns, and the thank-you sound follows.
                radio_rb("Проверено");

                Bass.BASS_StreamFree(load);
                Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\thank.mp3", 0L, 0L, BASSFlag.BASS_STREAM_AUTOFREE), false);
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["18"]) && HotkeyStates["18"] == 0)
            {
                
                e.SuppressKeyPress = true;
                Search_press();
            }

            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["20"]) && HotkeyStates["20"] == 0)
            {
                e.SuppressKeyPress = true;
                metaText.Name = "urlopen";
                text_feld();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["21"]) && RadioBaum.SelectedNode.GetNodeCount(false) == 0 && HotkeyStates["21"] == 0)
            {
                e.SuppressKeyPress = true;
                URL_Anzeige();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["22"]) && RadioBaum.SelectedNode.GetNodeCount(false) == 0
                    && (RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblFav"]) || RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblUnchecked"])
                    || RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblCommon"])) && HotkeyStates["22"] == 0)
            {                    
                e.SuppressKeyPress = true;
                metaText.Name = "pass";

                // Unlike the global hotkey, the unchecked branch sets the admin mode to move here.
                if (RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblUnchecked"]))
                    einstellungen["admin"] = "move";
                else if (RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblFav"]))
                {
                    metaText.Name = "rename";
                    einstellungen["rename"] = RadioBaum.SelectedNode.Text;
                }
                else einstellungen["admin"] = "common";

                text_feld();

                // The button label follows the same rule as in WndProc: rename for favourites,
                // otherwise the admin step.
                btnExit.Text = !RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblFav"]) ? sprache["btnNext"] + " " + sprache["lblAdmin"] : sprache["btnRename"];
            }            
                                      
        }

        #endregion //Maustasten
        
    }
}
