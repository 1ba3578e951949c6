/*
 * Implements the settings window's logic on top of the shared netradio state. On load it
 * translates every caption through netradio.sprache and fills the lists, check boxes and hotkey
 * function list from netradio.einstellungen. Save_Settings copies the controls back and passes
 * each value to netradio.Write_Settings as a "key=" prefix plus value; it creates or deletes the
 * desktop and startup shortcuts only when those flags change. Each hotkey is stored under the keys
 * "1" to "22" as five 0/1 flags (global, Shift, Ctrl, Win, Alt) followed by the decimal key code.
 * The check box handlers and txtKey_KeyDown write edits straight into the netradio.i* fields, and
 * Keys_Save and Hotkeys_Change later compare these with the stored string and register the hotkey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using Un4seen.Bass;

namespace RadioBox
{
    public partial class Settings : Form
    {        
        /// <summary>
        /// Holds the key text "Up" or "Down" that chkAlt_CheckedChanged removes from txtKey when
        /// Alt is checked, so it can be put back when Alt is unchecked again.
        /// </summary>
        string hiddenKey;

        public Settings()
        {
            InitializeComponent();
        }

        private void pageCommon_Click(object sender, EventArgs e)
        {


        }

        private void Settings_Load(object sender, EventArgs e)
        {
            // Captions come from netradio.sprache by key, so every key used here must exist in the
            // loaded language table.
            lblFunction.Text = netradio.sprache["lblFunction"];
            lblBitrate.Text = netradio.sprache["lblBit"];
            lblLanguage.Text = netradio.sprache["lblLang"];
            lblSoundcards.Text = netradio.sprache["lblCards"];
            lblVolume.Text = netradio.sprache["lblVol"];
            lblSavepath.Text = netradio.sprache["lblSavepath"];

            btnApply.Text = netradio.sprache["btnApply"];
            btnCancel.Text = netradio.sprache["btnCancel"];
            btnReset.Text = netradio.sprache["btnReset"];
            // The leading "&" makes the first letter of the button text its mnemonic.
            btnSavepath.Text = "&" + netradio.sprache["lblSavepath"] + " " + netradio.sprache["lblChange"];
            
            chkSort.Text = netradio.sprache["lblSort"];
            chkSound.Text = netradio.sprache["lblSound"];
            chkLast.Text = netradio.sprache["lblLast"];
            chkTracks.Text = netradio.sprache["lblTracks"];
            chkDesktop.Text = netradio.sprache["lblDesk"];
            chkSystem.Text = netradio.sprache["lblSystem"];
            chkTray.Text = netradio.sprache["lblTray"];

            // Shows the stored path only; the value written back by Save_Settings is
            // netradio.einstellungen["savepath"], which only Folder_Browser changes, not edits
            // typed into this box.
            txtSavepath.Text = netradio.einstellungen["savepath"];
            txtSavepath.AccessibleName = netradio.sprache["lblSavepath"];
            txtSavepath.AccessibleDescription = netradio.sprache["lblSavepath"];

            pageAdvance.Text = netradio.sprache["lblAdvance"];
            pageCommon.Text = netradio.sprache["lblCommon"];
            pageHotkeys.Text = netradio.sprache["mnuHotkeys"];

            lstBitrate.AccessibleName = netradio.sprache["lblBit"];
            lstBitrate.AccessibleDescription = netradio.sprache["msgBit"];
            lstLanguage.AccessibleName = netradio.sprache["lblLang"];
            lstLanguage.AccessibleDescription = netradio.sprache["lblLang"];
            lstSoundcards.AccessibleName = netradio.sprache["lblCards"];
            lstSoundcards.AccessibleDescription = netradio.sprache["msgCards"];
            lstVolume.AccessibleName = netradio.sprache["lblVol"];
            lstVolume.AccessibleDescription = netradio.sprache["msgVol"];

            Select_Language();

            // Each flag is checked only for the exact stored text "yes"; any other value,
            // including "no", leaves the box unchecked.
            if (netradio.einstellungen["load"].Equals("yes")) chkSound.Checked = true;
            else chkSound.Checked = false;

            if (netradio.einstellungen["last"].Equals("yes")) chkLast.Checked = true;
            else chkLast.Checked = false;

            if (netradio.einstellungen["tracks"].Equals("yes")) chkTracks.Checked = true;
            else chkTracks.Checked = false;            

            if (netradio.einstellungen["sort"].Equals("yes")) chkSort.Checked = true;
            else chkSort.Checked = false;

            if (netradio.einstellungen["autostart"].Equals("yes")) chkSystem.Checked = true;
            else chkSystem.Checked = false;

            if (netradio.einstellungen["tray"].Equals("yes")) chkTray.Checked = true;
            else chkTray.Checked = false;

            if (netradio.einstellungen["desk"].Equals("yes")) chkDesktop.Checked = true;
            else chkDesktop.Checked = false;

            // Function_Load runs last: selecting its first item fires
            // lstFunction_SelectedIndexChanged, which reads hotkey entry "1" from einstellungen
            // and sets the hotkey controls.
            Select_Soundcards();
            Select_Volume();
            Select_Bitrate();
            Function_Load();
        }
        /// <summary>
        /// Nyelvi állományok betöltése
        /// </summary>
        private void Select_Language()
        {
            // Lists every *.lng file in the "language" folder, relative to the current working
            // directory, by file name without extension, e.g. "language\English.lng" becomes
            // "English".
            foreach (string s in Directory.GetFiles("language", "*.lng"))
                lstLanguage.Items.Add(Path.GetFileNameWithoutExtension(s));

            // Setting Text selects the list item that matches the stored language name; with no
            // match, nothing is selected.
            lstLanguage.Text = netradio.einstellungen["lang"]; // Language
            lstLanguage.Focus();
        }
        /// <summary>
        /// Hangkártyák felsorolása
        /// </summary>
        private void Select_Soundcards()
        {
            int defaultIndex = -1;
            bool savedFound = false;

            // Turns on the BASS "Default" device entry so it appears in the enumeration below.
            Un4seen.Bass.Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_DEV_DEFAULT, true); //Enable the "Default" device
            BASS_DEVICEINFO info = new BASS_DEVICEINFO();
            // Enumeration starts at device 1 and stops at the first index BASS_GetDeviceInfo
            // rejects, so BASS device i ends up at list position i - 1.
            for (int i = 1; Un4seen.Bass.Bass.BASS_GetDeviceInfo(i, info); i++)
            {
                lstSoundcards.Items.Add(info.ToString());
                // The stored name is trimmed before comparison, so trailing spaces in the settings
                // value still match the device text.
                if (netradio.einstellungen["sound"].Trim().Equals(info.ToString())) savedFound = true;                
                if (info.IsDefault) defaultIndex = i;
            }
            // Prefers the stored device; otherwise selects the default device, e.g. if device 2 is
            // the default, list position 1 is selected.
            if (savedFound) lstSoundcards.Text = netradio.einstellungen["sound"].Trim();
            else lstSoundcards.SelectedIndex = defaultIndex - 1;

            lstSoundcards.Focus();
        }
        /// <summary>
        /// Hangerő lista sorolása
        /// </summary>
        private void Select_Volume()
        {
            // Adds the ten steps 10, 20, ..., 100; a stored "vol" value that is not one of these
            // leaves nothing selected.
            for (int a = 10; a <= 100; a += 10)
                lstVolume.Items.Add(a);

            lstVolume.Text = netradio.einstellungen["vol"];
        }
        /// <summary>
        /// Bitráta felsorolása
        /// </summary>
        private void Select_Bitrate()
        {
            // Position 0 is the direct-recording entry, with the menu mnemonic "&" removed;
            // Save_Settings stores it as bitrate "0".
            lstBitrate.Items.Add(netradio.sprache["mnuDirectrec"].Replace("&", "")); //Direktmitschnitt  
            // Adds the 19 rates 32, 48, ..., 320, so e.g. a stored "128" selects position (128 -
            // 32) / 16 + 1 = 7.
            for (int z = 32; z <= 320; z += 16) lstBitrate.Items.Add(z);

            if (netradio.einstellungen["bitrate"].Equals("0")) lstBitrate.SelectedIndex = 0;
            else lstBitrate.Text = netradio.einstellungen["bitrate"];
        }
        /// <summary>
        /// Beállítások elvetése
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Hides without saving; changes already made to the netradio.i* hotkey fields by the
            // check box handlers are not rolled back here.
            this.Visible = false;
        }
        /// <summary>
        /// Beállítások mentése
        /// </summary>
        private void Save_Settings()
        {
            #region Opties Write
            // Acts only when the box differs from the stored flag, so the shortcut is created or
            // deleted once per change and never again on later saves.
            if (chkDesktop.Checked && netradio.einstellungen["desk"].Equals("no"))
            {
                netradio.einstellungen["desk"] = "yes";
                RadioBox.autostart.createVerknuepfung(Application.ExecutablePath, Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Application.StartupPath);
                netradio.Write_Settings("desk=", "yes");
            }
            else if (!chkDesktop.Checked && netradio.einstellungen["desk"].Equals("yes"))
            {
                netradio.einstellungen["desk"] = "no";
                // Removes the "RadioBox.lnk" shortcut from the desktop folder.
                File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "RadioBox.lnk"));
                netradio.Write_Settings("desk=", "no");
            }
            if (chkSystem.Checked && netradio.einstellungen["autostart"].Equals("no"))
            {
                netradio.einstellungen["autostart"] = "yes";
                RadioBox.autostart.createVerknuepfung(Application.ExecutablePath, Environment.GetFolderPath(Environment.SpecialFolder.Startup), Application.StartupPath);
                netradio.Write_Settings("autostart=", "yes");
            }
            else if (!chkSystem.Checked && netradio.einstellungen["autostart"].Equals("yes"))
            {
                netradio.einstellungen["autostart"] = "no";
                File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "RadioBox.lnk"));
                netradio.Write_Settings("autostart=", "no");
            }
            // The tray flag has no side effect here, so it is written on every save, whether or
            // not it changed.
            if (chkTray.Checked)
            {
                netradio.einstellungen["tray"] = "yes";
                netradio.Write_Settings("tray=", "yes");
            }
            else
            {
                netradio.einstellungen["tray"] = "no";
                netradio.Write_Settings("tray=", "no");
            }
            // This writes the language to the settings store without updating
            // einstellungen["lang"], so the comparison at the end of this method still sees the
            // old value and can detect a change.
            netradio.Write_Settings("lang=", lstLanguage.Text); //Language
            // Volume is replaced with Remove plus Add rather than the indexer; the result is the
            // same entry holding the list text, e.g. "50".
            netradio.einstellungen.Remove("vol"); //Volume
            netradio.einstellungen.Add("vol", lstVolume.Text);
            netradio.Write_Settings("vol=", lstVolume.Text);
            netradio.einstellungen["sound"] = lstSoundcards.Text; //Soundcard
            netradio.Write_Settings("sound=", lstSoundcards.Text);
            // Writes out the path last chosen in Folder_Browser, which already updated the
            // dictionary.
            netradio.Write_Settings("savepath=", netradio.einstellungen["savepath"]);

            //Sort by city, sound of start, last station
            string chk = chkSort.Checked ? "yes" : "no";
            netradio.Write_Settings("sort=", chk);  //sort by city
            netradio.einstellungen["sort"] = chk;

            chk = chkSound.Checked ? "yes" : "no";          
            netradio.Write_Settings("load=", chk);  //Sound of start
            netradio.einstellungen["load"] = chk;

            chk = chkLast.Checked ? "yes" : "no";
            netradio.Write_Settings("last=", chk);  //Last station
            netradio.einstellungen["last"] = chk;

        
            // Position 0 is the direct-recording entry, stored as "0"; netradio.direct mirrors
            // that choice for the rest of the program.
            if (lstBitrate.SelectedIndex == 0) // bitrate 
            {
                netradio.einstellungen["bitrate"] = "0";
                netradio.direct = true;
                netradio.Write_Settings("bitrate=", "0");
            }
            else
            {
                netradio.einstellungen["bitrate"] = lstBitrate.Text;
                netradio.direct = false;
                netradio.Write_Settings("bitrate=", lstBitrate.Text);
            }

            if (chkTracks.Checked)  // split into tracks
            {
                netradio.Write_Settings("tracks=", "yes");
                netradio.einstellungen["tracks"] = "yes";
            }
            else
            {
                netradio.Write_Settings("tracks=", "no");
                netradio.einstellungen["tracks"] = "no";
            }
            #endregion Options Write

            // Only a real language change asks the question; the default button is No, and Yes
            // sets netradio.nStart for code elsewhere to act on.
            if (!netradio.einstellungen["lang"].Equals(lstLanguage.Text)) // language
            {
                netradio.einstellungen["lang"] = lstLanguage.Text;
                netradio.Write_Settings("lang=", lstLanguage.Text);
                DialogResult result = MessageBox.Show(netradio.sprache["msgLangChange"], netradio.sprache["lblLang"], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes) netradio.nStart = true;
            }           
        }
        /// <summary>
        /// Elfogadás
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The hotkeys are saved only if the current netradio.i* fields differ from the stored
            // string for the selected function netradio.idx. For example, stored "010065" versus
            // fields giving "011065" means Ctrl was added, so Keys_Save runs.
            Save_Settings();

            if (!netradio.einstellungen[netradio.idx].Equals(netradio.iGBL.ToString() + netradio.iSHIFT.ToString() + netradio.iCTRL.ToString() + netradio.iWIN.ToString() + netradio.iALT.ToString() + netradio.iKey.ToString()))
                Keys_Save();

            this.Visible = false;
        }
        //Elfogadás
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Same as Ok but the window stays open.
            Save_Settings();

            if (!netradio.einstellungen[netradio.idx].Equals(netradio.iGBL.ToString() + netradio.iSHIFT.ToString() + netradio.iCTRL.ToString() + netradio.iWIN.ToString() + netradio.iALT.ToString() + netradio.iKey.ToString()))
                Keys_Save();
        }
        /// <summary>
        /// Hangkártyák listábán mentés és kilépés
        /// </summary>
        private void lstSoundcards_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in this list saves the general options and hides the window; unlike Ok, it
            // does not check or save the hotkeys.
            if (e.KeyCode == Keys.Return)
            {
                Save_Settings();
                this.Visible = false;
            }
        }
        /// <summary>
        /// Hanglista-listábán mentés és kilépés
        /// </summary>        
        private void lstVolume_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Save_Settings();
                this.Visible = false;
            }
        }
        /// <summary>
        /// Nyelvi listában mentés és kilépés
        /// </summary>
        private void lstLanguage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Save_Settings();
                this.Visible = false;
            }
        }
        /// <summary>
        /// Bitratában mentés és kilépés
        /// </summary>        
        private void lstBitrate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Save_Settings();
                this.Visible = false;
            }
        }
        /// <summary>
        /// Ablak elrejtése bezáráskor
        /// </summary>
        private void Settings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only hides the window; the FormClosing event is not cancelled here.
            this.Visible = false;
        }

        private void lblFunction_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Hotkeys feltöltés
        /// </summary>
        private void Function_Load()
        {
            // Items are added in a fixed order, and position p maps to hotkey settings key p + 1,
            // so Stop is "1" and Rename is "22". Reordering these lines changes which stored
            // hotkey each entry reads and writes.
            lstFunction.Items.Add(netradio.sprache["mnuStop"].Replace("&", "")); //Stop
            lstFunction.Items.Add(netradio.sprache["mnuPause"].Replace("&", ""));  //Pause
            lstFunction.Items.Add(netradio.sprache["mnuRecTimeStop"].Replace("&", "")); //Scheduled end of recording
            lstFunction.Items.Add(netradio.sprache["mnuVolUp"].Replace("&", ""));    //Volume +
            lstFunction.Items.Add(netradio.sprache["mnuVolDown"].Replace("&", ""));     //Volume -
            lstFunction.Items.Add(netradio.sprache["mnuFront"].Replace("&", ""));    //Favorites
            lstFunction.Items.Add(netradio.sprache["mnuAdd"].Replace("&", ""));    //Add stream
            lstFunction.Items.Add(netradio.sprache["mnuRec"].Replace("&", "")); //Start Recording
            lstFunction.Items.Add(netradio.sprache["mnuRecTime"].Replace("&", ""));  //Scheduled recording
            lstFunction.Items.Add(netradio.sprache["lblDel"].Replace("&", ""));   //Delete
            lstFunction.Items.Add(netradio.sprache["mnuInfo"].Replace("&", ""));  //Infos
            lstFunction.Items.Add(netradio.sprache["mnuSet"].Replace("&", ""));   //Options
            lstFunction.Items.Add(netradio.sprache["mnuNoWorkURL"].Replace("&", "")); //Broken station list
            lstFunction.Items.Add(netradio.sprache["btnReset"].Replace("&", ""));   //Reset
            lstFunction.Items.Add(netradio.sprache["mnuHelp"].Replace("&", "")); //Help
            lstFunction.Items.Add(netradio.sprache["mnuHotkeys"].Replace("&", "")); //Shortcuts
            lstFunction.Items.Add(netradio.sprache["mnuLinks"].Replace("&", "")); //Associates
            lstFunction.Items.Add(netradio.sprache["mnuSearch"].Replace("&", "")); //Search
            lstFunction.Items.Add(netradio.sprache["mnuUseragent"].Replace("&", "")); //UserAgent
            lstFunction.Items.Add(netradio.sprache["mnuURLOpen"].Replace("&", "")); //Website open
            lstFunction.Items.Add(netradio.sprache["mnuURLShow"].Replace("&", "")); //View Website
            lstFunction.Items.Add(netradio.sprache["mnuRename"].Replace("&", ""));   //Rename

            // Selecting the first item fires lstFunction_SelectedIndexChanged, which loads that
            // function's hotkey into the controls.
            if (lstFunction.Items.Count != 0) lstFunction.SelectedIndex = 0;
        }

        #region Hotkeys Options        
        /// <summary>
        /// Hotkeys normál és global list checkbox.
        /// </summary>
        private void lstFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets netradio.idx, the key that Keys_Save, Hotkeys_Change and the Ok/Apply
            // comparison use for the current function.
            netradio.idx = Convert.ToString(lstFunction.SelectedIndex + 1);
            // Decodes the stored string by position. For example, "010065" gives global 0, Shift
            // 1, Ctrl 0, Win 0, Alt 0 and key code 65 (Keys.A). The string must have at least six
            // characters, and its first five must be digits.
            netradio.iGBL = Convert.ToInt32(netradio.einstellungen[netradio.idx].Substring(0, 1));
            netradio.iSHIFT = Convert.ToInt32(netradio.einstellungen[netradio.idx].Substring(1, 1));
            netradio.iCTRL = Convert.ToInt32(netradio.einstellungen[netradio.idx].Substring(2, 1));
            netradio.iWIN = Convert.ToInt32(netradio.einstellungen[netradio.idx].Substring(3, 1));
            netradio.iALT = Convert.ToInt32(netradio.einstellungen[netradio.idx].Substring(4, 1));
            netradio.iKey = Convert.ToInt32(netradio.einstellungen[netradio.idx].Substring(5));

            // Win is disabled while the hotkey is global.
            if (netradio.iGBL == 1) chkWin.Enabled = false;
            else chkWin.Enabled = true;

            KeysConverter kc = new KeysConverter();
            // Setting Checked fires the CheckedChanged handlers, which write the same values back
            // into the netradio.i* fields.
            if (netradio.iGBL == 1) chkGBL.Checked = true;
            else chkGBL.Checked = false;

            if (netradio.iSHIFT == 1) chkShift.Checked = true;
            else chkShift.Checked = false;

            if (netradio.iCTRL == 1) chkCtrl.Checked = true;
            else chkCtrl.Checked = false;

            if (netradio.iWIN == 1) chkWin.Checked = true;
            else chkWin.Checked = false;

            if (netradio.iALT == 1) chkAlt.Checked = true;
            else chkAlt.Checked = false;

            txtKey.Clear();
            // The key text is set after the Alt box, so a stored Up or Down key is not cleared by
            // chkAlt_CheckedChanged during loading.
            txtKey.Text = kc.ConvertToString(netradio.iKey);
        }
        /// <summary>
        /// KeyDown event,betöltés a listboxból. Variable: netradio.iGBL,netradio.iSHIFT,netradio.iCTRL,netradio.iWIN,netradio.iALT,netradio.iKey
        /// </summary>

        private void txtKey_KeyDown(object sender, KeyEventArgs e)
        {
            // Suppressing the key press keeps the text box from inserting the typed character, so
            // only the key name set below is shown.
            KeyPreview = true;
            e.SuppressKeyPress = true;
            e.Handled = true;

            // When Alt is checked, Up and Down are rejected, matching chkAlt_CheckedChanged, which
            // clears those keys.
            bool upAllowed = (chkAlt.Checked && e.KeyCode == Keys.Up) ? false : true;
            bool downAllowed = (chkAlt.Checked && e.KeyCode == Keys.Down) ? false : true;

            // Alt+F4 still closes the window, even though every other key is captured here.
            if (e.KeyData == (Keys.F4 | Keys.Alt)) 
                this.Close();         
            else if (e.KeyCode != Keys.Apps && e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.Menu && e.KeyCode != Keys.LWin && e.KeyCode != Keys.RWin && e.KeyData != (Keys.F4 | Keys.Alt)
                && upAllowed != false && downAllowed != false)
            {
                txtKey.Clear();
                Keys[] digitKeys = { Keys.D0, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9 };
                // Digit keys are shown without their "D" prefix, e.g. Keys.D5 shows as "5"; other
                // keys show their enum name.
                if (digitKeys.Contains(e.KeyCode)) txtKey.Text = e.KeyCode.ToString().Replace("D", "");
                else txtKey.Text = e.KeyCode.ToString();

                // Only the key code is stored; modifiers come from the check boxes.
                netradio.iKey = (int)e.KeyCode;
            }
        }
        /// <summary>
        /// Módosított hotkeysok mentése/írása INI-be     
        /// </summary>
        private void Keys_Save()
        {
            bool clashFound = false;
            string clashKey = string.Empty;
            // The flags are rebuilt from the check boxes, so the saved combination matches what is
            // shown, even if the fields were changed elsewhere.
            if (chkGBL.Checked) netradio.iGBL = 1;
            else netradio.iGBL = 0;

            if (chkAlt.Checked) netradio.iALT = 1;
            else netradio.iALT = 0;

            if (chkCtrl.Checked) netradio.iCTRL = 1;
            else netradio.iCTRL = 0;

            if (chkShift.Checked) netradio.iSHIFT = 1;
            else netradio.iSHIFT = 0;

            if (chkWin.Checked) netradio.iWIN = 1;
            else netradio.iWIN = 0;

            // The combination without the global flag, e.g. Ctrl+A gives "00100" + "65" =
            // "0010065"; the global flag is added back as "0" or "1" when searching for clashes.
            string skey = netradio.iSHIFT.ToString() + netradio.iCTRL.ToString() + netradio.iWIN.ToString() + netradio.iALT.ToString() + netradio.iKey.ToString();
            string storedKeys = netradio.einstellungen[(lstFunction.SelectedIndex + 1).ToString()]; //Selecting current item
            // The stored value minus its global digit. If it equals skey, only the global flag
            // changed, which is never a clash.
            storedKeys = storedKeys.Substring(1);
            // Saves at once if the combination is unchanged apart from the global flag, or if no
            // entry holds it under either global flag.
            if (storedKeys.Equals(skey)  //lista gombjai szerint
                || (!netradio.einstellungen.ContainsValue("0" + skey) && !netradio.einstellungen.ContainsValue("1" + skey)))
                Hotkeys_Change();
            else
            {
                string name = lstFunction.Text;
                // Plays "sounds\warn.mp3" through BASS as an audible warning; the stream is
                // auto-freed when it ends.
                Un4seen.Bass.Bass.BASS_ChannelPlay(Un4seen.Bass.Bass.BASS_StreamCreateFile("sounds\\warn.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false); //Warning sound for a duplicate
                DialogResult result = MessageBox.Show(netradio.sprache["msgKey"], "Hotkeys", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    foreach (KeyValuePair<string, string> kvp in netradio.einstellungen)
                    {
                        // This matches entries with either global flag, as the clash check above
                        // does. If several match, the last one found is the one cleared.
                        if ((kvp.Value == "0" + skey || kvp.Value == "1" + skey) && kvp.Key != netradio.idx)
                        {
                            clashFound = true;
                            clashKey = kvp.Key;
                        }
                    }

                }
                // clashFound stays false if the user answered No, so nothing is saved in that
                // case.
                if (clashFound)
                {
                    // "000000" clears the other function's hotkey: all flags off and key code 0.
                    netradio.einstellungen[clashKey] = "000000";
                    netradio.Write_Settings(clashKey + "=", "000000");

                    Hotkeys_Change();
                    // The other function's system hotkey id is HotkeyID plus its settings key, the
                    // same scheme Hotkeys_Change uses.
                    netradio.UnregisterHotKey(netradio.windowHandle, netradio.HotkeyID + int.Parse(clashKey));
                }
                // Jumping to the last item and then back by name changes the selection, so
                // lstFunction_SelectedIndexChanged reloads the controls from the stored values.
                lstFunction.SelectedIndex = lstFunction.Items.Count - 1;
                lstFunction.Text = name;
                lstFunction.Focus();
            }
        }
        /// <summary>
        /// Módosított Hotkeys mentése
        /// </summary>
        private void Hotkeys_Change()
        {
            // Encodes the fields in the same order that lstFunction_SelectedIndexChanged decodes
            // them: global, Shift, Ctrl, Win, Alt, key code.
            netradio.einstellungen[netradio.idx] = netradio.iGBL.ToString() + netradio.iSHIFT.ToString() + netradio.iCTRL.ToString() + netradio.iWIN.ToString() + netradio.iALT.ToString() + netradio.iKey.ToString();
            netradio.Write_Settings(netradio.idx + "=", netradio.iGBL.ToString() + netradio.iSHIFT.ToString() + netradio.iCTRL.ToString() + netradio.iWIN.ToString() + netradio.iALT.ToString() + netradio.iKey.ToString());  //INI updating

            // Adds up the netradio.MOD_* values for each active modifier; txt builds the display
            // prefix in the order Alt, Shift, Control.
            int modifiers = 0x0;
            string txt = string.Empty;  //For mergeing

            if (netradio.iALT == 1)  //alt
            {
                modifiers = modifiers + netradio.MOD_ALT;
                txt += "Alt+";
            }

            if (netradio.iSHIFT == 1)  //shift
            {
                modifiers = modifiers + netradio.MOD_SHIFT;
                txt += "Shift+";
            }

            if (netradio.iCTRL == 1)  //ctrl
            {
                modifiers = modifiers + netradio.MOD_CONTROL;
                txt += "Control+";
            }

            if (netradio.iWIN == 1)  //win
            {
                modifiers = modifiers + netradio.MOD_WIN;
                // Win adds nothing to the display text, so a Win+A hotkey is shown simply as "A".
                txt += "";
            }
            // A global hotkey is first unregistered and then registered again under id HotkeyID +
            // idx, e.g. idx "3" gives HotkeyID + 3. A non-global hotkey is only unregistered.
            if (netradio.iGBL == 1)
            {
                netradio.UnregisterHotKey(netradio.windowHandle, netradio.HotkeyID + Convert.ToInt32(netradio.idx));
                netradio.RegisterHotKey(netradio.windowHandle, netradio.HotkeyID + Convert.ToInt32(netradio.idx), modifiers, netradio.iKey); //Changing RegisterHotkey
            }
            else netradio.UnregisterHotKey(netradio.windowHandle, netradio.HotkeyID + Convert.ToInt32(netradio.idx));            
            
            // Mirrors the result into the per-function tables under the selected item's key. For
            // example, Alt+Ctrl with key 65 gives tasten "Alt+Control+A", and HotkeyStates holds
            // the global flag.
            netradio.einstellungen[(lstFunction.SelectedIndex + 1).ToString()] = netradio.iGBL.ToString() + netradio.iSHIFT.ToString() + netradio.iCTRL.ToString() + netradio.iWIN.ToString() + netradio.iALT.ToString() + netradio.iKey.ToString();
            netradio.tasten[(lstFunction.SelectedIndex + 1).ToString()] = txt + (Keys)netradio.iKey;
            netradio.HotkeyStates[(lstFunction.SelectedIndex + 1).ToString()] = netradio.iGBL;
        }
        /// <summary>
        /// Alt checkbox checked
        /// </summary>
        private void chkAlt_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps netradio.iALT in step with the box while the user edits, so Ok and Apply can
            // detect the change.
            if (chkAlt.Checked)  //Alt
            {
                netradio.iALT = 1;
                // Because Alt+Up and Alt+Down are not allowed, checking Alt hides those keys and
                // keeps them in hiddenKey.
                if (txtKey.Text.Equals("Up") || txtKey.Text.Equals("Down"))
                {
                    hiddenKey = txtKey.Text;
                    txtKey.Clear();
                }
            }
            else
            {
                netradio.iALT = 0;
                // Restores the key hidden when Alt was checked, but only if no other key was typed
                // in the meantime.
                if (txtKey.Text == string.Empty) txtKey.Text = hiddenKey; //Alt kikapcsolásakor visszatölti az előző billentyűt
            }
        }
        /// <summary>
        /// CTRL checkbox checked     
        /// </summary>
        private void chkCtrl_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCtrl.Checked)  //ctrl
                netradio.iCTRL = 1;
            else netradio.iCTRL = 0;
        }
        /// <summary>
        /// SHIFT checkbox checked
        /// </summary>
        private void chkShift_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShift.Checked)  //shift
                netradio.iSHIFT = 1;
            else netradio.iSHIFT = 0;
        }
        /// <summary>
        /// Windows key checkbox checked
        /// </summary>
        private void chkWin_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWin.Checked)  //winkey
                netradio.iWIN = 1;
            else netradio.iWIN = 0;
        }

        private void pageHotkeys_Click(object sender, EventArgs e)
        {
        }

        private void txtKey_TextChanged(object sender, EventArgs e)
        {
        }

        private void chkGBL_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps netradio.iGBL in step with the box. Unlike a change of selection, this does
            // not enable or disable the Win box.
            if (chkGBL.Checked) netradio.iGBL = 1;
            else netradio.iGBL = 0;
        }
        #endregion Hotkeys Options
        /// <summary>
        /// Reset
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Only sets netradio.setdel and hides the window; the reset itself is left to code
            // that reads that flag.
            netradio.setdel = true;
            this.Visible = false;
        }
        /// <summary>
        /// Folder Tallozó
        /// </summary>
        private void Folder_Browser()
        {
            // The dialog opens at the current save path and shows the translated "lblSavepath"
            // text as its description.
            var fbd = new FolderBrowserDialog();
            fbd.Description = netradio.sprache["lblSavepath"];
            fbd.SelectedPath = netradio.einstellungen["savepath"];
            if(fbd.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen folder updates the dictionary at once; it is written to the settings
                // store on the next Save_Settings.
                netradio.einstellungen["savepath"] = fbd.SelectedPath;
                txtSavepath.Clear();
                txtSavepath.Text = netradio.einstellungen["savepath"];

            }
            else netradio.einstellungen["savepath"] = fbd.SelectedPath;
        }

        /// <summary>
        /// Opens the folder picker; the displayed path updates only when a folder is confirmed with
        /// OK.
        /// </summary>
        private void btnSavepath_Click(object sender, EventArgs e)
        {
            //Folder Tallozó            
            Folder_Browser();
        }
    }
}
