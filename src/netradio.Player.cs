/*
 * Playback and recording control of the netradio form, built on BASS. PlayStart always stops the
 * previous stream first, opens a file or URL stream, registers a metadata sync and starts playing;
 * PlayStop closes any recording and frees the stream. Recording state (Rec, fileStream, the LAME
 * encoder, recFile) is shared between UI handlers and BASS callback threads and is guarded by
 * recLock. RecordStart begins an immediate recording, recTimePress opens the timed-recording form,
 * and RecTimeStop clears the timed-recording settings.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Un4seen.Bass;

namespace RadioBox
{
    public partial class netradio : Form
    {
        /// <summary>
        /// Tag reader of the current stream; Rec_Titel uses it to name recordings.
        /// </summary>
        private metatags meta;
        /// <summary>
        /// Serializes recording state between the BASS download callback and handlers on the UI
        /// thread.
        /// </summary>
        private readonly object recLock = new object();

        // Sender abspielen
        public bool PlayStart(string link)
        {
            // Stopping first also ends any running recording, because PlayStop closes it.
            PlayStop();
            string url = link;
            // Links of this host need a token query: the token is fetched and appended only when
            // the link has none yet, and statusTimer is started.
            if (link.StartsWith("http://eu7.101.ru") && !link.Contains("?tok="))
            {
                tok_Write(); url = link + "?tok=" + token;
                statusTimer.Start();
            }
            // Stored in a field so the delegate stays referenced while native code calls it; a
            // delegate that is only held locally could be collected during playback.
            myDownloadProc = new DOWNLOADPROC(MyDownload);
            // Rooted paths such as "C:\x.mp3" open as local files using link. Everything else
            // opens as a URL stream using url, which may carry the token, with the download
            // callback attached.
            stream = Path.IsPathRooted(link) ? Bass.BASS_StreamCreateFile(link, 0, 0, BASSFlag.BASS_DEFAULT)
                                             : Bass.BASS_StreamCreateURL(url, 0, BASSFlag.BASS_DEFAULT, myDownloadProc, IntPtr.Zero);
            // A handle of 0 means BASS could not open the stream; the user is told and the caller
            // gets false.
            if (stream == 0)
            {
                MessageBox.Show(sprache["msgNoStream"], "Error");
                return false;
            }
            // The remembered volume is applied to each new stream, so changing the station keeps
            // the level.
            Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, savedVolume);
            // Titel folgt dem Track; mit Tracks beginnt eine laufende Aufnahme je Titel eine neue Datei
            metatags tags = meta = new metatags(stream);
            // Runs on a BASS thread. It compares artist plus title before and after MetaSync, and
            // only on a change while recording per track does it hand the file switch to the UI
            // thread with BeginInvoke.
            mySync = new SYNCPROC(delegate (int h, int c, int d, IntPtr u)
            {
                string alt = tags.interpret + tags.title;
                tags.MetaSync(h, c, d, u);
                if (Rec && Tracks && !alt.Equals(tags.interpret + tags.title)) BeginInvoke(new Action(delegate
                {
                    // Rec is tested again under the lock, because recording may have stopped
                    // between the sync and this queued call.
                    lock (recLock) if (Rec) { Rec_Close(); recTitle = Rec_Titel(); create_recfile(); }
                }));
            });
            // mySync is a field for the same reason as myDownloadProc.
            Bass.BASS_ChannelSetSync(stream, BASSSync.BASS_SYNC_META, 0, mySync, IntPtr.Zero);
            // The current tags are read once by hand, because the sync only fires when new
            // metadata arrives.
            tags.MetaSync(0, stream, 0, IntPtr.Zero);
            Bass.BASS_ChannelPlay(stream, false);
            Menu_Refresh();
            // Link and playingLink hold the link without the token; RecordStart compares against
            // playingLink.
            Link = playingLink = link;
            return true;
        }

        // Direktmitschnitt: die geladenen Daten in die Datei schreiben
        private void MyDownload(IntPtr buffer, int length, IntPtr user)
        {
            // Runs on the BASS download thread; data is written only in direct recording mode with
            // an open file and is otherwise dropped.
            lock (recLock)
            {
                if (!Rec || !direct || fileStream == null) return;
                // A null buffer marks the end of the download: the file is flushed but stays open.
                if (buffer == IntPtr.Zero) { fileStream.Flush(); return; }
                // The copy buffer grows only when a larger block arrives and is reused otherwise.
                if (data == null || data.Length < length) data = new byte[length];
                Marshal.Copy(buffer, data, 0, length);
                fileStream.Write(data, 0, length);
            }
        }

        public void PlayStop()
        {
            // Recording is closed and Rec cleared under the lock before the stream is stopped and
            // freed.
            lock (recLock) { Rec_Close(); Rec = false; }
            Bass.BASS_ChannelStop(stream);
            Bass.BASS_StreamFree(stream);
            // Resets the caption to the program title, dropping any track text.
            Text = titel;
            Menu_Refresh();
        }

        private void Rec_Close()
        {
            // Each resource is released and set to null, so a repeated call finds nothing to
            // close.
            if (_EncoderLAME != null) { _EncoderLAME.Stop(); _EncoderLAME = null; }
            if (fileStream != null) { fileStream.Close(); fileStream = null; }
            recFile = String.Empty;
        }

        // Aktueller Track, sonst der Sendername
        private string Rec_Titel()
        {
            // With a non-blank title the name is "Artist - Title", or just the title when the
            // artist is empty.
            if (meta != null && meta.title.Trim().Length != 0) return (meta.interpret.Length != 0 ? meta.interpret + " - " : "") + meta.title;
            // Fallback is the last path segment of the station at ResumeIndex, e.g.
            // "Germany\Berlin\Radio X" gives "Radio X".
            return station[ResumeIndex, 0].Substring(station[ResumeIndex, 0].LastIndexOf("\\") + 1);
        }

        // Menüs wie bei der Auswahl eines Senders
        private void Menu_Refresh()
        {
            // Calls the selection handler directly with null event args to rebuild the menus;
            // nothing happens when no node is selected.
            if (RadioBaum.SelectedNode != null) RadioBaum_AfterSelect(RadioBaum, null);
        }

        public void PlayVolume(int up)
        {
            // Any value other than 1 lowers the volume.
            if (up == 1) VolumeUp_Click(null, null);
            else VolumeDown_Click(null, null);
        }

        public void RadioList_Key(KeyEventArgs e, int n)
        {
            // Only Enter acts: the station for position n is looked up with IndexOfSender and
            // restarted from its stored address.
            if (e.KeyCode == Keys.Enter) { StationIndex = IndexOfSender(n); PlayStop(); Link = station[StationIndex, 1]; PlayStart(Link); }
        }

        public void RecordStart(string link)
        {
            // A new stream is started only when nothing is playing or a different link is asked
            // for; if that start fails, no recording begins.
            if ((Bass.BASS_ChannelIsActive(stream) != BASSActive.BASS_ACTIVE_PLAYING || !link.Equals(playingLink)) && !PlayStart(link)) return;
            // Without an active search the selected station is used; otherwise the search position
            // minus removedNodes.
            ResumeIndex = search.pos == -1 ? IndexOfSender(1) : search.pos - removedNodes;
            // Convert.ToInt32 throws on a non-numeric bitrate setting.
            bitrate = Convert.ToInt32(einstellungen["bitrate"]);
            lock (recLock)
            {
                // Title, flag and file are set inside one lock, so the download callback and the
                // track sync never see them half-updated.
                recTitle = Rec_Titel();
                Rec = true;
                create_recfile();
            }
        }

        // Zeitaufnahme für den ausgewählten Sender
        public void recTimePress()
        {
            // Station choice follows the same rule as in RecordStart; recDatei holds the node so
            // its index in tree can be passed to the timer form.
            int i = search.pos == -1 ? IndexOfSender(1) : search.pos - removedNodes;
            recDatei = search.pos == -1 ? RadioBaum.SelectedNode : tree[i];
            if (search.pos != -1) frmSearch.Visible = false;
            // The timer form gets the station's last path segment, its address and the node's
            // index in tree.
            frmShiftTime = new shifttime(station[i, 0].Substring(station[i, 0].LastIndexOf("\\") + 1), station[i, 1], tree.IndexOf(recDatei));
            frmShiftTime.VisibleChanged += new EventHandler(shifttime_VisibleChanged);
            frmShiftTime.FormClosing += new FormClosingEventHandler(shifttime_Closing);
            frmShiftTime.Show();
            // The sound question is asked, and then the main window is hidden while the timer form
            // is open.
            msgShow(sprache["msgSound"]); Visible = false;
        }

        public void RecTimeStop()
        {
            // Playback stops only for a timed recording that is running and whose start time has
            // passed; Convert.ToDateTime throws if startDat cannot be parsed.
            if (isTimedRecording && Rec && Convert.ToDateTime(startDat) <= DateTime.Now) PlayStop();
            // Both the in-memory and the stored values of the four timed-recording keys are
            // emptied.
            foreach (string key in new string[] { "title", "url", "start", "end" })
            {
                einstellungen[key] = "";
                Write_Settings(key + "=", "");
            }
            isTimedRecording = false;
            recTime.Stop();
            Text = titel;
            // Tags are read again only while a stream is still playing.
            if (meta != null && Bass.BASS_ChannelIsActive(stream) == BASSActive.BASS_ACTIVE_PLAYING) meta.Tags_Reading();
            mnuRectimestop.Visible = false; menuRectimestop.Visible = false;
            Menu_Refresh();
        }

        // Token des Tages für eu7.101.ru
        public void tok_Write()
        {
            // On any failure the previous token stays in place.
            try { token = httpDownload(URL + ServicePath + "token").Trim(); } catch { }
        }
    }
}
