/*
 * Part of the main radio form: it fills menu and label captions from the sprache, tasten and
 * einstellungen dictionaries, and turns tray, context-menu, label and button clicks into calls to
 * the playback, recording and favourites methods. It also runs a scheduled recording through the
 * recTime timer and refreshes a token on statusTimer. It creates the search and settings windows
 * and routes their events back here. Shared state includes stream, Link, StationIndex, search.pos
 * with its removedNodes offset, startDat, endDat and isTimedRecording. shifttime_VisibleChanged
 * must fill startDat and endDat and start recTime before recTime_Tick can act, and Search_press
 * must create frmSearch before any cm handler or lstSearchResult_KeyDown touches it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;
using Message = System.Windows.Forms.Message;

namespace RadioBox
{
    partial class netradio : Form
    {
        /// <summary>
        /// Sets every caption from the language table and appends the hotkey text held in tasten
        /// under a numeric key. The MergeIndex values 0 to 5 fix the order of the mnu items. The
        /// stop and timed-stop items are only hidden here, never shown; shifttime_VisibleChanged
        /// shows the timed-stop items when a recording is scheduled.
        /// </summary>
        void menuLabel()
        {
            mnuOpen.MergeIndex = 0; btnExit.Text = sprache["mnuExit"];
            btnAdd.Text = sprache["mnuAdd"]; btnCancel.Text = sprache["btnCancel"];
            btnPublic.Text = sprache["btnPublic"];
            // The stop items stay visible only while the BASS channel in stream reports playing.
            if (Bass.BASS_ChannelIsActive(stream) != BASSActive.BASS_ACTIVE_PLAYING)
            {
                mnuStop.Visible = false; menuStop.Visible = false;
            }
            mnuStop.MergeIndex = 1;
            if (!isTimedRecording)
            {
                mnuRectimestop.Visible = false;
                menuRectimestop.Visible = false;
            }
            mnuRectimestop.MergeIndex = 2;  
            mnuAbout.MergeIndex = 3;
            mnuSet.MergeIndex = 4;
            mnuExit.MergeIndex = 5;

            mnuOpen.Text = sprache["mnuOpen"];
            mnuStop.Text = sprache["mnuStop"] + " " + tasten["1"];
            // Built from the scheduled start and title plus the stop hotkey, in the form "start -
            // title (stop text key)"; shifttime_VisibleChanged writes the same text when it
            // schedules a recording.
            mnuRectimestop.Text = einstellungen["start"] + " - " + einstellungen["title"] + " (" + sprache["mnuRecTimeStop"] + " " + tasten["3"] + ")";
            mnuAbout.Text = sprache["mnuAbout"];
            mnuSet.Text = sprache["mnuSet"];
            mnuExit.Text = sprache["mnuExit"] + " Alt+F4";

            menuFile.Text = sprache["mnuFile"];
            openLabel.Text = sprache["mnuOpen"]; menuOpen.Text = sprache["mnuOpen"];
            urlopenLabel.Text = sprache["mnuURLOpen"] + " " + tasten["20"];
            menuUrlopen.Text = sprache["mnuURLOpen"];

            menuEdit.Text = sprache["mnuEdit"];

            menuOpen.Text = sprache["mnuOpen"];
            menuTools.Text = sprache["mnuTools"];
            menuPause.Text = sprache["mnuPause"];
            menuVolmin.Text = sprache["mnuVolDown"] + " -10 " + tasten["5"];
            menuVolmax.Text = sprache["mnuVolUp"] + " +10 " + tasten["4"];
            menuExtra.Text = sprache["mnuExtra"];
            menuMutebox.Text = sprache["mnuMutebox"];
            menuSendbox.Text = sprache["mnuSendbox"];
            menuReset.Text = sprache["btnReset"] + tasten["14"];

            urlshowLabel.Text = sprache["mnuURLShow"] + " " + tasten["21"];
            menuUrlshow.Text = sprache["mnuURLShow"] + " " + tasten["21"];
            agentLabel.Text = sprache["mnuUseragent"] + " " + tasten["19"];
            menuUseragent.Text = sprache["mnuUseragent"] + " " + tasten["19"];
            trayLabel.Text = sprache["mnuTray"];
            menuTray.Text = sprache["mnuTray"];
            menuPublic.Text = sprache["btnPublic"];
            menuShare.Text = sprache["mnuLinks"] + " " + tasten["17"];

            stopLabel.Text = sprache["mnuStop"] + " " + tasten["1"];
            menuStop.Text = sprache["mnuStop"] + " " + tasten["1"];
            rectimestopLabel.Text = einstellungen["start"] + " - " + einstellungen["title"] + " (" + sprache["mnuRecTimeStop"] + " " + tasten["3"] + ")";
            // Unlike mnuRectimestop and rectimestopLabel, this item gets only the stop text and
            // key, without start and title.
            menuRectimestop.Text = sprache["mnuRecTimeStop"] + " " + tasten["3"];
            playLabel.Text = sprache["mnuPlay"] + " Enter";
            menuPlay.Text = sprache["mnuPlay"] + " Enter";
            recLabel.Text = sprache["mnuRec"] + " " + tasten["8"];
            menuRec.Text = sprache["mnuRec"] + " " + tasten["8"];
            timerecLabel.Text = sprache["mnuRecTime"] + " " + tasten["9"];
            menuTimerec.Text = sprache["mnuRecTime"] + " " + tasten["9"];

            favoritesLabel.Text = sprache["mnuAdd"] + " " + tasten["7"];
            menuFavorites.Text = sprache["lblFav"];
            menuAdd.Text = sprache["mnuAdd"] + " " + tasten["7"];
            favrenameLabel.Text = sprache["btnRename"] + " " + tasten["22"];
            menuFavrename.Text = sprache["btnRename"] + " " + tasten["22"];
            favpublicLabel.Text = sprache["btnPublic"] + " " + tasten["7"];
            menuFavpublic.Text = sprache["btnPublic"] + " " + tasten["7"];
            deleteLabel.Text = sprache["lblDel"] + " " + tasten["10"];
            menuDelete.Text = sprache["lblDel"] + " " + tasten["10"];

            infoLabel.Text = sprache["mnuInfo"] + " " + tasten["11"];
            menuInfo.Text = sprache["mnuInfo"] + " " + tasten["11"];
            setLabel.Text = sprache["mnuSet"] + " " + tasten["12"];
            menuSet.Text = sprache["mnuSet"] + " " + tasten["12"];
            noworkurlLabel.Text = sprache["mnuNoWorkURL"] + " " + tasten["13"];
            menuNoworkurl.Text = sprache["mnuNoWorkURL"] + " " + tasten["13"];
            aboutLabel.Text = sprache["mnuAbout"];
            menuAbout.Text = sprache["mnuAbout"];
            closeLabel.Text = sprache["mnuClose"];
            menuClose.Text = sprache["mnuClose"];

            searchLabel.Text = sprache["mnuSearch"] + " " + tasten["18"];
            menuSearch.Text = sprache["mnuSearch"] + " " + tasten["18"];
            exitLabel.Text = sprache["mnuExit"] + " Alt+F4";
            menuExit.Text = sprache["mnuExit"] + " Alt+F4";
            mnuHelp.Text = sprache["mnuHelp"] + " " + tasten["15"];
            helpLabel.Text = sprache["mnuHelp"] + " " + tasten["15"];
            menuHelp.Text = sprache["mnuHelp"];
            menuHelpme.Text = sprache["mnuHelp"] + " " + tasten["15"];
            menuHotkeys.Text = sprache["mnuHotkeys"] + " " + tasten["16"];
            menuPay.Text = sprache["lblBuy"];
        }

        /// <summary>
        /// recTime_Tick runs once a second, because shifttime_VisibleChanged sets that interval.
        /// Each tick does one of three things: it starts playback and recording at the scheduled
        /// start, it stops everything after the end, or it writes a countdown into the window
        /// title.
        /// </summary>
        void recTime_Tick(object sender, EventArgs e)
        {
            String zeit = String.Empty;
            String tage = String.Empty;

            // The start matches on the first tick at or after the start date and time, once: the
            // tick before it still lay before the start. The end must also still lie in the future.
            if (Convert.ToDateTime(startDat) <= DateTime.Now && Convert.ToDateTime(startDat) > recTimeTick && Convert.ToDateTime(endDat) > DateTime.Now)
            {
                // The current stream is stopped before the scheduled station is selected and
                // played.
                PlayStop();
                // A search.pos of -1 means the schedule was not set from the search window, so the
                // node comes from Index_ermitteln with recDatei. Otherwise the node is taken from
                // the tree position stored in einstellungen["pos"].
                if (search.pos == -1) RadioBaum.SelectedNode = Index_ermitteln(recDatei, 3);
                else RadioBaum.SelectedNode = tree[Convert.ToInt32(einstellungen["pos"])];
                Link = einstellungen["url"];

                // For links on this host, a fresh token from tok_Write is appended as the tok
                // query parameter while verbindung is true. Without it, every 'c' character in the
                // link is replaced by 'm'.
                if (Link.StartsWith("http://eu7.101.ru") && verbindung)
                {
                    tok_Write();
                    Link = Link + "?tok=" + token;
                }
                else if (Link.StartsWith("http://eu7.101.ru") && !verbindung) Link = Link.Replace('c', 'm');

                // recZeitname is set before PlayStart and RecordStart run, so both see the
                // scheduled title.
                recZeitname = einstellungen["title"];
                PlayStart(Link);
                RecordStart(Link);
            }
            else if (Convert.ToDateTime(Convert.ToDateTime(endDat).ToString("dd.MM.yyyy HH:mm:ss")) <
                Convert.ToDateTime(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")))
            {
                // Both times are cut to whole seconds before the comparison, so the fraction is
                // dropped. This branch fires on the first tick after endDat, which already
                // includes the 20 s added in shifttime_VisibleChanged. It stops playback, restores
                // the saved title and stops the timer, so no further ticks occur.
                PlayStop();
                isTimedRecording = false; this.Text = titel;
                recTime.Stop();
            }
            recTimeTick = DateTime.Now;

            // TimeSpan.ToString yields "d.hh:mm:ss.fffffff" when the span holds days and
            // "hh:mm:ss.fffffff" otherwise, and "%d" yields just the day count. When days are
            // present, the text after the first "." is parsed as a time of day. Example: 1 day 2 h
            // 3 min 4.5 s gives "1.02:03:04.5000000", tage "1" and zeit "02:03:04.5000000", shown
            // as "1 Days 02:03:04".
            if (Convert.ToDateTime(startDat) > DateTime.Now)
            {
                zeit = Convert.ToDateTime(startDat).Subtract(DateTime.Now).ToString();
                tage = Convert.ToDateTime(startDat).Subtract(DateTime.Now).ToString("%d");
                if (!tage.Equals("0"))
                {
                    zeit = zeit.Substring(zeit.IndexOf(".") + 1);
                    this.Text = sprache["msgRecStartTime"] + ": " + tage + " Days " + DateTime.Parse(zeit).ToString("HH:mm:ss");
                }
                else this.Text = sprache["msgRecStartTime"] + ": " + DateTime.Parse(zeit).ToString("HH:mm:ss");
            }
            else if (Convert.ToDateTime(endDat) > DateTime.Now && Rec)
            {
                // The time left until the end is shown only while Rec is set, reduced to HH:mm:ss
                // through the same parse.
                zeit = Convert.ToDateTime(endDat).Subtract(DateTime.Now).ToString();
                this.Text = sprache["msgRecEndTime"] + ": " + DateTime.Parse(zeit).ToString("HH:mm:ss");
            }
        }

        /// <summary>
        /// Fetches a new token through tok_Write, then re-arms statusTimer to fire at 00:00:01 on
        /// the day after ruTime. Example: a ruTime of 22:00:00 gives 7201 s and an interval of
        /// 7,201,000 ms. The largest possible span, 86,401 s, still fits in an Int32 once it is
        /// turned into milliseconds.
        /// </summary>
        void ru101_Tick(object sender, EventArgs e)
        {
            tok_Write();
            statusTimer.Stop();
            Int32 sek = (Int32)(Convert.ToDateTime(ruTime.AddDays(1).ToString("dd.MM.yyy 00:00:01")) - ruTime).TotalSeconds;
            statusTimer.Interval = sek * 1000; statusTimer.Start();
        }

        /// <summary>
        /// netradio_Resize hides the form on minimise, so Visible must be set again as well as the
        /// window state. SetForegroundWindowEx and Activate then bring the window to the front.
        /// </summary>
        void trayIcon_DoubleClick(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
                Activate();
            }
            this.Visible = true; RadioBaum.Focus();
            SetForegroundWindowEx(this); Activate();
        }

        /// <summary>
        /// Same restore as the tray double-click, without SetForegroundWindowEx and without
        /// focusing the tree.
        /// </summary>
        void mnuOpen_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
                Activate();
            }
            this.Visible = true; 
            this.Focus();
        }

        void mnuStop_Click(object sender, EventArgs e)
        {
            PlayStop();
        }

        /// <summary>
        /// Closing the About window is routed to about_FormClosing, which shows the main form
        /// again.
        /// </summary>
        void mnuAbout_Click(object sender, EventArgs e)
        {
            about frmAbout = new about();
            frmAbout.FormClosing += new FormClosingEventHandler(about_FormClosing);
            frmAbout.Show();
        }

        void mnuSet_Click(object sender, EventArgs e)
        {
            Set_Change();
        }

        void mnuExit_Click(object sender, EventArgs e)
        {
            programm_Beenden();
        }

        /// <summary>
        /// Minimising hides the form and shows the tray icon instead; trayIcon_DoubleClick and
        /// mnuOpen_Click reverse this.
        /// </summary>
        void netradio_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Visible = false; trayIcon.Visible = true;
            }
        }

        /// <summary>
        /// Needs a selected node. If that node has no children, FirstNode is null and the selection
        /// is cleared.
        /// </summary>
        void openLabel_Click(object sender, EventArgs e)
        {
            RadioBaum.SelectedNode = RadioBaum.SelectedNode.FirstNode;
        }

        void stopLabel_Click(object sender, EventArgs e)
        {
            PlayStop();
        }

        void aboutLabel_Click(object sender, EventArgs e)
        {
            about frmAbout = new about();
            frmAbout.FormClosing += new FormClosingEventHandler(about_FormClosing);
            frmAbout.Show();
        }

        /// <summary>
        /// Calls volume_mute when mute is set, as shifttime_Closing and the search window handlers
        /// also do on return.
        /// </summary>
        void about_FormClosing(Object sender, FormClosingEventArgs e)
        {
            this.Visible = true;
            RadioBaum.Focus();
            if (mute) volume_mute();
        }

        void exitLabel_Click(object sender, EventArgs e)
        {
            programm_Beenden();
        }

        void infoLabel_Click(object sender, EventArgs e)
        {
            ReadMetaTags();
        }

        void playLabel_Click(object sender, EventArgs e)
        {
            PlayStart(Link);
        }

        /// <summary>
        /// Records from column 1 of the station table at StationIndex, the same column search_play
        /// uses as the stream link.
        /// </summary>
        void recLabel_Click(object sender, EventArgs e)
        {
            RecordStart(station[StationIndex, 1]);
        }

        void timerecLabel_Click(object sender, EventArgs e)
        {
            recTimePress();
        }

        void favoritesLabel_Click(object sender, EventArgs e)
        {
            favAdd();
        }

        void deleteLabel_Click(object sender, EventArgs e)
        {
            deleteFile();
        }

        /// <summary>
        /// Cancels the scheduled recording through RecTimeStop, then restores and shows the window
        /// the same way the tray handlers do.
        /// </summary>
        void mnuRectimestop_Click(object sender, EventArgs e)
        {
            RecTimeStop();
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
                Activate();
            }
            this.Visible = true; this.Focus();
        }

        void rectimestopLabel_Click(object sender, EventArgs e)
        {
            RecTimeStop();
        }

        /// <summary>
        /// Needs a selected node that has a parent. After the collapse, the close entries are
        /// hidden and the open entries shown.
        /// </summary>
        void closeLabel_Click(object sender, EventArgs e)
        {
            RadioBaum.SelectedNode.Parent.Collapse();
            closeLabel.Visible = false; menuClose.Visible = false;
            openLabel.Visible = true; menuOpen.Visible = true;
        }

        void noworkurlLabel_Click(object sender, EventArgs e)
        {
            noworkurl();
        }

        void setLabel_Click(object sender, EventArgs e)
        {
            Set_Change();
        }

        void shifttime_Closing(Object sender, FormClosingEventArgs e)
        {
            this.Visible = true;
            if (mute) volume_mute();
        }

        /// <summary>
        /// Runs when the time-shift dialog changes visibility. When a start is stored, the
        /// msgRepeat text in the start and end values is replaced by today's date, so a repeating
        /// entry is scheduled for today. The end is moved 20 s later. Only a start that still lies
        /// in the future plays the time sound, shows the stop entries, hides the timed-record
        /// entries and starts recTime. The view then returns to the main form or to the search
        /// window.
        /// </summary>
        void shifttime_VisibleChanged(object sender, System.EventArgs e)
        {
            if (!einstellungen["start"].Equals(String.Empty))
            {
                startDat = einstellungen["start"].Replace(sprache["msgRepeat"], DateTime.Now.ToString("dd.MM.yyyy"));
                endDat = einstellungen["end"].Replace(sprache["msgRepeat"], DateTime.Now.ToString("dd.MM.yyyy"));
                // Example: an end of 20:00:00 becomes 20:00:20. The value is written with the
                // current culture's ToString, and Convert.ToDateTime reads it back with the same
                // culture.
                endDat = Convert.ToDateTime(endDat).AddSeconds(20).ToString();
                // If the start is more than 20 s ahead, it is pulled 20 s earlier, with its date.
                if (Convert.ToDateTime(startDat).AddSeconds(-20) > DateTime.Now)
                    startDat = Convert.ToDateTime(startDat).AddSeconds(-20).ToString();

                if (Convert.ToDateTime(startDat) > DateTime.Now)
                {
                    // BASS_STREAM_AUTOFREE lets BASS free this sound stream when it ends, so no
                    // handle is kept for it.
                    Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\time.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false);
                    isTimedRecording = true;
                    mnuRectimestop.Visible = true;
                    menuRectimestop.Visible = true;
                    mnuRectimestop.Text = einstellungen["start"] + " - " + einstellungen["title"] + " (" + sprache["mnuRecTimeStop"] + " " + tasten["3"] + ")";
                    rectimestopLabel.Text = einstellungen["start"] + " - " + einstellungen["title"] + " (" + sprache["mnuRecTimeStop"] + " " + tasten["3"] + ")";
                    frmSearch.cmRectimestop.Text = einstellungen["start"] + " - " + einstellungen["title"] + " (" + sprache["mnuRecTimeStop"] + " " + tasten["3"] + ")";
                    timerecLabel.Visible = false;
                    menuTimerec.Visible = false;
                    frmSearch.cmRectime.Visible = false;
                    recTime.Interval = 1000; recTime.Start();
                }
            }

            // A search.pos of -1 means no search result is in use, so the main window returns;
            // otherwise the search window is shown again.
            if (search.pos == -1)
            {
                this.Visible = true;
                if (mute) volume_mute();
            }
            else frmSearch.Visible = true;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the first test matches Escape alone or Alt+F4.
        /// Enter is handled only for the listed metaText.Name modes. The record hotkey in urlopen
        /// mode, with a URL containing "://", runs text_feld under the name favadd and then leaves
        /// the name as record for the next Enter.
        /// </summary>
        void metaText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.Alt && e.KeyCode == Keys.F4)
            {
                e.SuppressKeyPress = true; text_escape();
            }
            else if (e.KeyCode == Keys.Return && (metaText.Name.Equals("mail") ||
                metaText.Name.Equals("urlopen") || metaText.Name.Equals("favadd") ||
                metaText.Name.Equals("pass") || metaText.Name.Equals("urlshow") ||
                metaText.Name.Equals("record") || metaText.Name.Equals("rename")))
            {
                e.SuppressKeyPress = true;
                text_enter();
            }
            else if (e.KeyData == (Keys)new KeysConverter().ConvertFrom(tasten["8"]) &&
                metaText.Name.Equals("urlopen") && metaText.Text.Contains("://"))
            {
                e.SuppressKeyPress = true;
                metaText.Name = "favadd";
                text_feld(); metaText.Name = "record";
            }
        }

        /// <summary>
        /// A new Settings window is created on each call. The main form is hidden only after Show,
        /// and settings_VisibleChanged does the reload when the main form is hidden.
        /// </summary>
        void Set_Change()
        {
            frmSet = new Settings();
            frmSet.VisibleChanged += new System.EventHandler(settings_VisibleChanged);
            frmSet.Show();
            msgShow(sprache["msgSound"]); this.Visible = false;
        }

        /// <summary>
        /// The reload block runs only while the main form is hidden. It picks the device, records
        /// whether playback was running, restarts BASS, reapplies the volume and runs the reset or
        /// close steps that setdel and nStart request. The main form is made visible at the end in
        /// every case.
        /// </summary>
        void settings_VisibleChanged(object sender, System.EventArgs e)
        {
            Boolean start = false;
            if (!this.Visible)
            {
                BASS_DEVICEINFO info = new BASS_DEVICEINFO();
                // Device indices are tried from 1 upwards, skipping BASS device 0, the no-sound
                // device, until BASS_GetDeviceInfo returns false. If no name matches the stored
                // setting, sound keeps its previous value.
                for (Int32 a = 1; Bass.BASS_GetDeviceInfo(a, info); a++)
                {
                    if (einstellungen["sound"].Trim().Equals(info.ToString().Trim()))
                    {
                        sound = a; break;
                    }
                }

                // Playback state must be read before BASS_Free, because the restart at the end
                // depends on it.
                if (Bass.BASS_ChannelIsActive(stream) == BASSActive.BASS_ACTIVE_PLAYING) start = true;

                //bass.net Class & Bass freigeben
                Bass.BASS_Free();
                // A handle of 0 frees all loaded plugins before Bass_Load loads BASS again.
                Bass.BASS_PluginFree(0);
                Bass_Load();

                // The stored volume from 0 to 100 is divided as a float into the range 0.0 to 1.0;
                // for example, 75 gives 0.75.
                savedVolume = Convert.ToInt32(einstellungen["vol"]) / 100f;
                Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, savedVolume);

                if (setdel) settings_default();
                if (nStart)
                {
                    setdel = true; all_Close();
                }
            }

            // Restarts the current Link only when a stream was playing before the reload.
            if (start) PlayStart(Link);
            this.Visible = true;
        }

        /// <summary>
        /// When volume is above 0, the selection follows the search position. Both paths reset
        /// search.pos to -1, and the zero-volume path also calls volume_mute if mute is set.
        /// </summary>
        void search_FormClosing(Object sender, FormClosingEventArgs e)
        {
            float volume = 0;
            Bass.BASS_ChannelGetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, ref volume);

            try
            {
                if (volume > 0)
                {
                    // Search positions are offset by removedNodes from tree indices. An index outside the
                    // range is caught below, where the position is reset and the mute undone.
                    RadioBaum.SelectedNode = tree[search.pos - removedNodes];
                    // The reset to -1 tells shifttime_VisibleChanged and recTime_Tick that no
                    // search position is in use.
                    search.pos = -1;
                }
                else
                {
                    search.pos = -1;
                    if (mute) volume_mute();
                }
            }
            catch
            {
                search.pos = -1;
                if (mute) volume_mute();
            }

            this.Visible = true;
        }

        /// <summary>
        /// When the search window is hidden and the adjusted position is not negative, the matching
        /// tree node is selected. Example: a pos of -1 gives a negative index, so the else branch
        /// only reassigns the current selection. Both branches focus the tree and show the main
        /// form.
        /// </summary>
        void search_VisibleChanged(object sender, System.EventArgs e)
        {
            if (!frmSearch.Visible && search.pos - removedNodes >= 0)
            {
                RadioBaum.SelectedNode = tree[search.pos - removedNodes];
                RadioBaum.Focus();
                this.Visible = true;
            }
            else
            {
                RadioBaum.SelectedNode = RadioBaum.SelectedNode;
                RadioBaum.Focus();
                this.Visible = true;
            }
        }

        /// <summary>
        /// Enter plays the selected result. Every other key is compared, in order, with hotkeys
        /// converted from tasten, and the first match wins. Most actions need HotkeyStates for that
        /// key to be 0.
        /// </summary>
        void lstSearchResult_KeyDown(object sender, KeyEventArgs e)
        {
            // One KeysConverter turns each stored hotkey string into a Keys value for comparison
            // with e.KeyData.
            KeysConverter kc = new KeysConverter();

            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                search_play();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["1"]) && HotkeyStates["1"] == 0) PlayStop();
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["0"]) || e.KeyData == (Keys)kc.ConvertFrom(tasten["2"]) && HotkeyStates["2"] == 0)
            {
                // Because && binds tighter than ||, the tasten["0"] key mutes whatever its
                // HotkeyStates entry is, while tasten["2"] mutes only when its state is 0.
                volume_mute();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["3"]) && HotkeyStates["3"] == 0) RecTimeStop();
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["4"]) && HotkeyStates["4"] == 0) PlayVolume(1);
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["5"]) && HotkeyStates["5"] == 0) PlayVolume(0);
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["6"]) && HotkeyStates["6"] == 0)
            {
                // Same restore-and-foreground sequence as trayIcon_DoubleClick.
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                    Activate();
                }
                this.Visible = true;
                RadioBaum.Focus();
                SetForegroundWindowEx(this); Activate();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["8"]) && HotkeyStates["8"] == 0)
            {
                e.SuppressKeyPress = true;
                RecordStart(Link);
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["9"]) && HotkeyStates["9"] == 0)
            {
                e.SuppressKeyPress = true;
                recTimePress();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["11"]) && HotkeyStates["11"] == 0)
            {
                e.SuppressKeyPress = true;
                // The search window is hidden first, the metadata box is opened only while the
                // stream is playing, and then the main form is shown.
                frmSearch.Visible = false;

                //Zeige Infobox für Metatags
                if (Bass.BASS_ChannelIsActive(stream) == BASSActive.BASS_ACTIVE_PLAYING) ReadMetaTags();
                this.Visible = true;
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["12"]) && HotkeyStates["12"] == 0)
            {
                e.SuppressKeyPress = true;
                Set_Change();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["10"]) && HotkeyStates["10"] == 0)
            {
                e.SuppressKeyPress = true;
                frmSearch.Visible = false;

                // The node comes from the same pos minus removedNodes offset. Paths under the
                // common branch or Topcharts set an admin mode and open the password field, while
                // any other path is deleted at once through deleteFile.
                if (tree[search.pos - removedNodes].FullPath.StartsWith(sprache["lblCommon"]))
                {
                    einstellungen["admin"] = "commondel";
                    metaText.Name = "pass"; text_feld();
                }
                else if (tree[search.pos - removedNodes].FullPath.StartsWith("Topcharts"))
                {
                    einstellungen["admin"] = "topdel";
                    metaText.Name = "pass"; text_feld();
                }
                else deleteFile();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["7"]) && HotkeyStates["7"] == 0)
            {
                e.SuppressKeyPress = true;
                favAdd();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["13"]) && HotkeyStates["13"] == 0)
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

                // Something must be there to share: at least one subdirectory of basePath, or one
                // file ending in .asx, .m3u, .wax, .pls, .ram or .txt. EndsWith here is
                // case-sensitive, so ".M3U" does not count.
                if (Directory.GetDirectories(basePath).Length == 0 &&
                    Directory.GetFiles(basePath).Where(s => s.EndsWith(".asx") || s.EndsWith(".m3u") || s.EndsWith(".wax") ||
                        s.EndsWith(".pls") || s.EndsWith(".ram") || s.EndsWith(".txt")).ToArray().Length == 0)
                    MessageBox.Show(sprache["msgPlaylist"], "Playlist");
                else
                {
                    // The relative name resolves against the current working directory.
                    if (File.Exists("radio.rb")) File.Delete("radio.rb");
                    // A looping wait sound of its own plays while radio_rb runs, then is freed;
                    // the radio stream is not touched.
                    int load = Bass.BASS_StreamCreateFile("sounds\\load.mp3", 0, 0, BASSFlag.BASS_SAMPLE_LOOP);
                    Bass.BASS_ChannelPlay(load, false); radio_rb("Проверено");
                    Bass.BASS_StreamFree(load);
                    // The thank sound uses BASS_STREAM_AUTOFREE and plays only after radio_rb has
                    // returned and the wait sound has been freed.
                    Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\thank.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false);
                }
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["20"]) && HotkeyStates["20"] == 0)
            {
                e.SuppressKeyPress = true;
                metaText.Name = "urlopen"; text_feld();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["21"]) && HotkeyStates["21"] == 0)
            {
                e.SuppressKeyPress = true;
                frmSearch.Visible = false; this.Visible = true;
                URL_Anzeige();
            }
            else if (e.KeyData == (Keys)kc.ConvertFrom(tasten["22"]) && HotkeyStates["22"] == 0)
            {
                e.SuppressKeyPress = true;
                frmSearch.Visible = false;
                metaText.Name = "pass";

                // The text after the last "(" of the selected result decides the mode; for
                // example, "Name (X)" yields "X)". Without any "(", LastIndexOf returns -1, so the
                // whole text is tested.
                if (frmSearch.lstSearchResult.Text.Substring(frmSearch.lstSearchResult.Text.LastIndexOf("(") + 1).StartsWith(sprache["lblUnchecked"]))
                    einstellungen["admin"] = "unchecked";
                else if (RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblFav"]))
                {
                    // Favourites are renamed rather than admin-edited, and the current node text
                    // is stored so the rename can refer to it.
                    metaText.Name = "rename";
                    einstellungen["rename"] = RadioBaum.SelectedNode.Text;
                }
                else einstellungen["admin"] = "common";
                frmSearch.Visible = false;
                text_feld();
                // The caption chosen here is what btnExit_Click tests later to send the entry
                // through text_enter.
                btnExit.Text = !RadioBaum.SelectedNode.FullPath.StartsWith(sprache["lblFav"]) ? sprache["btnNext"] + " " + sprache["lblAdmin"] : sprache["btnRename"];
            }
        }

        void cmdPlay_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A new search window is created on each call, and its list keys and context-menu items
        /// are wired to the handlers in this class. cmInfosound shares cmInfo's behaviour. The main
        /// form is hidden only after Show, so this hiding has the last word over any showing that
        /// search_VisibleChanged does as the window appears.
        /// </summary>
        void Search_press()
        {
            frmSearch = new search();
            frmSearch.VisibleChanged += new System.EventHandler(search_VisibleChanged);
            frmSearch.FormClosing += new FormClosingEventHandler(search_FormClosing);
            frmSearch.lstSearchResult.KeyDown += new System.Windows.Forms.KeyEventHandler(lstSearchResult_KeyDown);
            frmSearch.cmPlay.Click += new System.EventHandler(cmPlay_Click);
            frmSearch.cmURLOpen.Click += new System.EventHandler(cmURLOpen_Click);
            frmSearch.cmURLShow.Click += new System.EventHandler(cmURLShow_Click);
            frmSearch.cmStop.Click += new System.EventHandler(cmStop_Click);
            frmSearch.cmInfo.Click += new System.EventHandler(cmInfo_Click);
            frmSearch.cmInfosound.Click += new System.EventHandler(cmInfosound_Click);
            frmSearch.cmRec.Click += new System.EventHandler(cmRec_Click);
            frmSearch.cmRectime.Click += new System.EventHandler(cmRectime_Click);
            frmSearch.cmRectimestop.Click += new System.EventHandler(cmRectimestop_Click);
            frmSearch.cmNowork.Click += new System.EventHandler(cmNowork_Click);
            frmSearch.cmAdd.Click += new System.EventHandler(cmAdd_Click);
            frmSearch.cmDel.Click += new System.EventHandler(cmDel_Click);
            RadioBaum.SelectedNode = RadioBaum.SelectedNode;
            
            frmSearch.Show();
            msgShow(sprache["msgSound"]); this.Visible = false;
        }

        private void searchLabel_Click(object sender, EventArgs e)
        {
            Search_press();
        }

        /// <summary>
        /// A result equal to msgNoFound is ignored. Otherwise the position is shifted into a
        /// station index, for example pos 12 with removedNodes 2 gives StationIndex 10, and column
        /// 1 of that row becomes Link.
        /// </summary>
        void search_play()
        {
            if (!frmSearch.lstSearchResult.Text.Equals(sprache["msgNoFound"]))
            {
                // Converts the search position to the station index with the same removedNodes offset used
                // for the tree.
                StationIndex = search.pos - removedNodes;
                PlayStop();
                Link = station[StationIndex, 1];
                PlayStart(Link);
            }
        }

        /// <summary>
        /// The URL is entered in the metaText field, where metaText_KeyDown submits it with Enter
        /// in urlopen mode.
        /// </summary>
        void cmURLOpen_Click(object sender, System.EventArgs e)
        {
            frmSearch.Visible = false;
            metaText.Name = "urlopen"; text_feld();
        }

        void cmURLShow_Click(object sender, System.EventArgs e)
        {
            frmSearch.Visible = false;
            URL_Anzeige();
        }

        void cmPlay_Click(object sender, System.EventArgs e)
        {
            search_play();
        }

        void cmStop_Click(object sender, System.EventArgs e)
        {
            PlayStop();
        }

        void cmInfo_Click(object sender, System.EventArgs e)
        {
            frmSearch.Visible = false;
            ReadMetaTags(); this.Visible = true;
        }

        void cmInfosound_Click(object sender, System.EventArgs e)
        {
            frmSearch.Visible = false;
            ReadMetaTags(); this.Visible = true;
        }

        void cmRec_Click(object sender, System.EventArgs e)
        {
            RecordStart(Link);
        }

        void cmRectime_Click(object sender, System.EventArgs e)
        {
            recTimePress();
        }

        void cmRectimestop_Click(object sender, System.EventArgs e)
        {
            RecTimeStop();
        }

        void cmNowork_Click(object sender, System.EventArgs e)
        {
            noworkurl();
        }

        /// <summary>
        /// Calls noworkurl_search with true, whereas cmNowork_Click goes through noworkurl.
        /// </summary>
        void cmNoworkmail_Click(object sender, System.EventArgs e)
        {
            noworkurl_search(true);
        }

        void cmAdd_Click(object sender, System.EventArgs e)
        {
            favAdd();
        }

        void cmDel_Click(object sender, System.EventArgs e)
        {
            deleteFile();
        }

        /// <summary>
        /// The button's current caption decides the action. The send, open-URL, delete and
        /// clipboard captions all submit through text_enter, and the open-URL caption stops
        /// playback first. The next-admin and rename captions set in lstSearchResult_KeyDown also
        /// submit. Any other caption ends the program.
        /// </summary>
        void btnExit_Click(object sender, System.EventArgs e)
        {
            if (btnExit.Text.Equals(sprache["lblSend"]) || btnExit.Text.Equals(sprache["mnuURLOpen"]) ||
                btnExit.Text.Equals(sprache["lblDel"]) ||
                btnExit.Text.Contains(sprache["lblClipboard"]))
            {
                Boolean clip = false;

                if (btnExit.Text.Contains(sprache["mnuURLOpen"])) PlayStop();
                if (btnExit.Text.Contains(sprache["lblClipboard"])) clip = true;

                text_enter();
                // The text is read after text_enter returns and is copied only if it contains
                // "://". Passing true keeps the copy on the clipboard after the program exits.
                if (clip && metaText.Text.Contains("://")) Clipboard.SetDataObject(metaText.Text.Trim(), true);
            }
            else if (btnExit.Text.Equals(sprache["btnNext"] + " " + sprache["lblAdmin"]) || btnExit.Text.Equals(sprache["btnRename"]))
                text_enter();
            else programm_Beenden();
        }
    }
}
