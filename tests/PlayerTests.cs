/*
 * Drives the player window through the shared UI thread to check playback, volume, station info,
 * recording, timed recording, the ru101 token and URL entry against the test streams and service.
 * Each test starts the player in its own folder with App.Start, selects tree nodes, and calls the
 * form's private handlers or menu items directly. It then polls with Ui.WaitFor, because streams
 * connect and titles change asynchronously. Expected texts come from the copied en.lng and
 * expected songs from the service's streams list, so the assertions follow whatever those hold.
 * Recording checks find the save folder in the player's in-memory settings and inspect the written
 * MP3 bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Un4seen.Bass;
using Xunit;

namespace RadioBox.Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// Reads from the current folder, which App.Folder filled with a copy of the language
        /// files; the value is everything after the key= prefix.
        /// </summary>
        static string Lng(string key) => File.ReadAllLines(Path.Combine("language", "en.lng")).First(l => l.StartsWith(key + "=")).Substring(key.Length + 1);
        /// <summary>
        /// The service's streams list has one '|'-separated line per stream, starting with its
        /// address. The fields after the third are the songs it plays, each written as artist -
        /// title.
        /// </summary>
        static string[] Songs(string url) => App.Http(App.Service + "streams").Split('\n').First(l => l.StartsWith(url)).Trim().Split('|').Skip(3).ToArray();
        /// <summary>
        /// Returns the text after the first ' - ', so 'A - B - C' gives 'B - C'.
        /// </summary>
        static string Title(string song) => song.Substring(song.IndexOf(" - ") + 3);
        static TreeView Tree(netradio p) => Ui.Get<TreeView>(p, "RadioBaum");
        /// <summary>
        /// Flattens a tree depth first, each node before its children.
        /// </summary>
        static IEnumerable<TreeNode> All(TreeNodeCollection c) => c.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        /// <summary>
        /// Reads the player's static stream handle on every call, since each new stream replaces
        /// it.
        /// </summary>
        static bool Playing => Bass.BASS_ChannelIsActive(Ui.Get<int>(typeof(netradio), "stream")) == BASSActive.BASS_ACTIVE_PLAYING;
        static string Text(netradio p) => Ui.Run(() => p.Text);
        static Dictionary<string, string> SettingsInMemory => Ui.Get<Dictionary<string, string>>(typeof(netradio), "einstellungen");
        /// <summary>
        /// Sorted by name, so the numbered recordings come in order; a missing folder counts as no
        /// files.
        /// </summary>
        static string[] Files() => Directory.Exists(SettingsInMemory["savepath"]) ? Directory.GetFiles(SettingsInMemory["savepath"]).OrderBy(f => f).ToArray() : new string[0];

        /// <summary>
        /// Picks the root by exact text, then the first leaf anywhere below it whose text starts
        /// with the name, so a station name prefix is enough.
        /// </summary>
        static void Select(netradio p, string root, string name) => Ui.Run(() =>
            Tree(p).SelectedNode = All(Tree(p).Nodes.Cast<TreeNode>().First(n => n.Text == root).Nodes).First(n => n.Nodes.Count == 0 && n.Text.StartsWith(name)));

        /// <summary>
        /// Calls the tree's KeyDown handler directly instead of sending keystrokes, so window focus
        /// does not matter.
        /// </summary>
        static void Key(netradio p, Keys k) => Ui.Run(() => Ui.Call(p, "RadioBaum_KeyDown", Tree(p), new KeyEventArgs(k)));

        // Selects a station, clicks it and waits until the window title shows the station and a song of it
        static void Play(netradio p, string root, string name, string url)
        {
            Select(p, root, name);
            Ui.Run(() => Ui.Call(p, "RadioBaum_Click", Tree(p), EventArgs.Empty));
            var songs = Songs(url);
            // Passes only when the stream plays, the title starts with the station name, and the
            // title ends with a space plus the title of one of the station's listed songs. The
            // current window title is the failure message.
            Assert.True(Ui.WaitFor(() => Playing && p.Text.StartsWith(name) && songs.Any(s => p.Text.EndsWith(" " + Title(s)))), Text(p));
        }

        static void OpenUrl(netradio p, string url)
        {
            // The menu shows the metaText box for entry, and Return in that box submits the
            // address.
            Ui.Click(p, "menuUrlopen");
            var box = Ui.Get<TextBox>(p, "metaText");
            Ui.Run(() => { box.Text = url; Ui.Call(p, "metaText_KeyDown", box, new KeyEventArgs(Keys.Return)); });
        }

        /// <summary>
        /// start is inserted as a regex and station is escaped. After the station come three
        /// dot-joined two-digit groups, then two-digit hours and minutes each followed by its
        /// language label, and finally .mp3.
        /// </summary>
        static string NamePattern(string start, string station) =>
            "^" + start + Regex.Escape(station) + @" \d\d\.\d\d\.\d\d \d\d " + Lng("lblHours") + @" \d\d " + Lng("lblMin") + @"\.mp3$";

        /// <summary>
        /// Sets the first digit of each named key entry to 0, the form the settings dialog writes
        /// when its global box is unchecked (compare file["1"] in SettingsTests with chkGBL off and
        /// on).
        /// </summary>
        static void Local(Dictionary<string, string> s, params string[] keys) { foreach (var k in keys) s[k] = "0" + s[k].Substring(1); }

        [Fact]
        public void Play_FromTreeByClickEnterAndMenu_AndTypedUrl_TitleFollowsSong_StopEnds()
        {
            var p = App.Start("player-play");
            Play(p, "Topcharts", "Bavaria Beats", "stream.example:8000/bavaria");
            var first = Text(p);
            // A second, different title from the same station proves the window title follows song
            // changes.
            Assert.True(Ui.WaitFor(() => p.Text != first && p.Text.StartsWith("Bavaria Beats ")), "title does not follow the stream");
            // While a stream plays, only Stop is offered in the menu.
            Assert.True(Ui.Run(() => Ui.Get<MenuItem>(p, "menuStop").Visible && !Ui.Get<MenuItem>(p, "menuPlay").Visible));

            Ui.Click(p, "menuStop");
            Assert.False(Playing);
            // Stopping restores the program's plain window title.
            Assert.Equal(netradio.titel, Text(p));
            Assert.True(Ui.Run(() => !Ui.Get<MenuItem>(p, "menuStop").Visible && Ui.Get<MenuItem>(p, "menuPlay").Visible));

            Select(p, "Topcharts", "Harbour Radio");
            Key(p, Keys.Enter);
            // Enter on the selected station starts it, as a click does.
            Assert.True(Ui.WaitFor(() => Playing && p.Text.StartsWith("Harbour Radio ")), Text(p));

            Ui.Click(p, "menuStop");
            Select(p, "Topcharts", "Thames FM");
            // With nothing playing, menuPlay starts the station selected in the tree.
            Ui.Click(p, "menuPlay");
            Assert.True(Ui.WaitFor(() => Playing && p.Text.StartsWith("Thames FM ")), Text(p));

            OpenUrl(p, "http://radio.example:8000/danube");
            // The typed address must play with a title starting with Danube Waltz, and no
            // msgNoStream box may have appeared.
            Assert.True(Ui.WaitFor(() => Playing && p.Text.StartsWith("Danube Waltz ")), Text(p));
            Assert.DoesNotContain(Lng("msgNoStream"), Ui.Messages);
            // a title sent as UTF-8 with umlauts is shown as sent
            OpenUrl(p, "http://stream.example:8000/alm");
            Assert.True(Ui.WaitFor(() => p.Text == "Alm Radio Käse und Brot", 10), Text(p));
            Ui.Click(p, "menuStop");
            Assert.False(Playing);
        }

        [Fact]
        public void Volume_UpAndDownByMenuAndKeys_MuteAndBack()
        {
            // Key entries 2, 4 and 5 are made local before the start, since the control-key steps
            // below go through the tree's KeyDown handler.
            var p = App.Start("player-volume", s => Local(s, "2", "4", "5"));
            Play(p, "Topcharts", "Bavaria Beats", "stream.example:8000/bavaria");
            // Reads BASS's volume attribute of the current stream; v stays -1 if the read fails.
            Func<float> vol = () => { float v = -1; Bass.BASS_ChannelGetAttribute(Ui.Get<int>(typeof(netradio), "stream"), BASSAttribute.BASS_ATTRIB_VOL, ref v); return v; };
            // vol 50 in the settings gives 0.5. Each menu or key step moves it by 0.1, so the
            // trace runs 0.5, 0.6, 0.7, 0.6, 0.5.
            Assert.Equal(0.5, vol(), 3);
            Ui.Click(p, "menuVolmax");
            Assert.Equal(0.6, vol(), 3);
            Key(p, Keys.Control | Keys.Up);
            Assert.Equal(0.7, vol(), 3);
            Ui.Click(p, "menuVolmin");
            Assert.Equal(0.6, vol(), 3);
            Key(p, Keys.Control | Keys.Down);
            Assert.Equal(0.5, vol(), 3);

            // Pause sets the volume to 0 and checks the menu item; Control+P brings back 0.5 and
            // unchecks it, and the stream keeps playing throughout.
            Ui.Click(p, "menuPause");
            Assert.Equal(0, vol(), 3);
            Assert.True(Ui.Get<MenuItem>(p, "menuPause").Checked);
            Key(p, Keys.Control | Keys.P);
            Assert.Equal(0.5, vol(), 3);
            Assert.False(Ui.Get<MenuItem>(p, "menuPause").Checked);
            Assert.True(Playing);
        }

        [Fact]
        public void StationInfo_ShowsStationArtistTitleBitrateGenre()
        {
            var p = App.Start("player-info");
            Play(p, "Topcharts", "Danube Waltz", "radio.example:8000/danube");
            Ui.Click(p, "menuInfo");
            // menuInfo writes CRLF-separated lines into metaText: album/radio, then artist and
            // title of one listed song, then bitrate and genre last.
            var text = Ui.Get<TextBox>(p, "metaText").Text;
            Assert.StartsWith(Lng("lblAlbum") + "/" + Lng("lblRadio") + ": Danube Waltz\r\n", text);
            Assert.Contains(Songs("radio.example:8000/danube"), s => text.Contains("\r\n" + Lng("lblArtist") + ": " + s.Substring(0, s.IndexOf(" - ")) + "\r\n" + Lng("lblTitle") + ": " + Title(s) + "\r\n"));
            Assert.EndsWith("\r\n" + Lng("lblBit") + ": 128 Kbps\r\n" + Lng("lblGenre") + ": Classical", text);
            // The info box takes the tree's place in the window.
            Assert.True(Ui.Run(() => Ui.Get<TextBox>(p, "metaText").Visible && !Tree(p).Visible));
        }

        [Fact]
        public void RecordNow_EncodedWithTracksAndDirect_FilesNamedInSaveFolder_StopEnds()
        {
            // bitrate 64 re-encodes the recording at 64 kbps, and tracks yes starts a new file on
            // each new title, so two files appear once the title changes after recording begins.
            var p = App.Start("player-record", s => { s["bitrate"] = "64"; s["tracks"] = "yes"; });
            var songs = Songs("stream.example:8000/bavaria");
            Play(p, "Topcharts", "Bavaria Beats", "stream.example:8000/bavaria");
            Ui.Click(p, "menuRec");
            Assert.True(Ui.WaitFor(() => Files().Length == 2, 15), "no new file on the next title");
            // The second file gets a second to grow before stopping, so both files have content to
            // check.
            Thread.Sleep(1000);
            Ui.Click(p, "menuStop");
            Assert.False(Ui.Get<bool>(p, "Rec"));
            var files = Files();
            var sizes = files.Select(f => new FileInfo(f).Length).ToArray();
            for (int i = 0; i < 2; i++)
            {
                // File i+1 is named with its number, one of the listed songs, the station's full
                // tree name and the time stamp.
                Assert.Matches(NamePattern(i + 1 + @"\. (" + string.Join("|", songs.Select(Regex.Escape)) + ") ", "Bavaria Beats (Munich - Bavaria, Germany)"), Path.GetFileName(files[i]));
                var head = File.ReadAllBytes(files[i]).Take(3).ToArray();
                // Bit 8 of the second byte chooses the first table, and the top four bits of the
                // third byte index it. With bit 8 set and 0x50 as the third byte, index 5 gives
                // 64; with bit 8 clear, index 8 gives 64. An index beyond the chosen table throws.
                int kbps = ((head[1] & 8) != 0 ? new[] { 0, 32, 40, 48, 56, 64, 80 } : new[] { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80 })[head[2] >> 4];
                // Each file must be over 1000 bytes, start with the 0xFF sync byte and yield 64.
                Assert.True(sizes[i] > 1000 && head[0] == 0xFF && kbps == 64, "not a 64 kbps MP3 from lame: " + files[i]);
            }
            // After stopping, the sizes must stay the same for 1.5 s, so nothing is still writing
            // to the files.
            Thread.Sleep(1500);
            Assert.Equal(sizes, Files().Select(f => new FileInfo(f).Length));

            // direct (bitrate=0), tracks off, started by the record key while nothing plays
            p = App.Start("player-direct", s => s["bitrate"] = "0");
            Select(p, "Topcharts", "Thames FM");
            // Control+R with a station selected but not playing starts both playback and
            // recording.
            Key(p, Keys.Control | Keys.R);
            Assert.True(Ui.WaitFor(() => Playing && Ui.Get<bool>(p, "Rec")));
            // Six seconds of stream data is enough for the size check below.
            Thread.Sleep(6000);
            Ui.Click(p, "menuStop");
            var file = Assert.Single(Files());
            // With tracks off there is only file 1, and the song part of its name may be absent.
            Assert.Matches(NamePattern(@"1\. (.+ )?", "Thames FM (London - England, United Kingdom)"), Path.GetFileName(file));
            var data = File.ReadAllBytes(file);
            // The first spot within the first 417 bytes holding these three header bytes marks
            // where the stream's frames begin.
            int at = Enumerable.Range(0, 417).First(i => data[i] == 0xFF && data[i + 1] == 0xFB && data[i + 2] == 0x90);
            Assert.True(data.Length > 50000, data.Length.ToString());
            // From there, every 417 bytes must hold the same four header bytes, so the file is the
            // stream's fixed-size frames written as received.
            for (int i = at; i + 417 <= data.Length; i += 417)
                Assert.True(data[i] == 0xFF && data[i + 1] == 0xFB && data[i + 2] == 0x90 && data[i + 3] == 0x44, "not the stream's frames at " + i);
        }

        [Fact]
        public void TimedRecording_DialogStoresDailySchedule_CountsDown_StartsAndStopsOnTime_CancelAndPastStartClear()
        {
            var p = App.Start("player-timed");
            Select(p, "Topcharts", "Thames FM");
            // Opens the timed recording dialog for the selected station; the player window is
            // hidden while the dialog is open.
            Ui.Click(p, "menuTimerec");
            var f = Ui.Get<Form>(p, "frmShiftTime");
            Assert.False(Ui.Run(() => p.Visible));
            // Two minutes ahead puts the start beyond the 20-second lead, so the schedule gets
            // armed.
            var start = DateTime.Now.AddMinutes(2);
            Ui.Run(() =>
            {
                Ui.Get<DateTimePicker>(f, "dtpStart").Value = start;
                Ui.Get<DateTimePicker>(f, "dtpEnd").Value = start.AddMinutes(5);
                // With repeat checked, start and end are stored as the msgRepeat text followed by
                // only the time of day.
                Ui.Get<CheckBox>(f, "chkRepeat").Checked = true;
                Ui.Get<TextBox>(f, "txtTitle").Text = "Night show";
                Ui.Get<Button>(f, "btnOk").PerformClick();
            });
            // The dialog stores the title typed in, the selected station's URL, and the repeat
            // forms of start and end.
            var s = App.ReadSettings();
            Assert.Equal(new[] { "Night show", "http://radio.example:8000/thames", Lng("msgRepeat") + start.ToString(" HH:mm"), Lng("msgRepeat") + start.AddMinutes(5).ToString(" HH:mm") },
                         new[] { s["title"], s["url"], s["start"], s["end"] });
            Assert.True(Ui.Run(() => p.Visible));
            // the countdown runs to 20 s before the start
            var due = DateTime.ParseExact(start.ToString("dd.MM.yyyy HH:mm"), "dd.MM.yyyy HH:mm", null).AddSeconds(-20);
            // The last eight characters of the title are the hh:mm:ss left. They must lie within 2
            // s of the time remaining until due, and the check is retried for up to 5 s.
            Assert.True(Ui.WaitFor(() => p.Text.StartsWith(Lng("msgRecStartTime") + ": ")
                && Math.Abs((TimeSpan.Parse(p.Text.Substring(p.Text.Length - 8)) - (due - DateTime.Now)).TotalSeconds) < 2, 5), Text(p));

            // Cancelling clears the four schedule entries both in settings.ini and in memory.
            Ui.Click(p, "menuRectimestop");
            s = App.ReadSettings();
            Assert.All(new[] { "title", "url", "start", "end" }, k => Assert.True(s[k] == "" && SettingsInMemory[k] == "", k));
            // After a timer tick the title has returned to the program name and the flag is off.
            Thread.Sleep(1500);
            Assert.Equal(netradio.titel, Text(p));
            Assert.False(netradio.isTimedRecording);

            // a schedule stored with seconds (the readers take them) less than 20 s ahead is kept, starts on the
            // first tick after its second even when no tick fell on it, and stops 20 s after its end
            var at = DateTime.Now.AddSeconds(8);
            // Dropping the milliseconds matches the stored seconds precision, so at equals the
            // stored start exactly.
            at = at.AddMilliseconds(-at.Millisecond);
            p = App.Start("player-timed2", x =>
            {
                x["title"] = "Timed"; x["url"] = "http://radio.example:8000/thames";
                x["start"] = at.ToString("dd.MM.yyyy HH:mm:ss"); x["end"] = at.AddSeconds(1).ToString("dd.MM.yyyy HH:mm:ss");
            });
            // Eight seconds ahead lies inside the 20 s lead, yet the schedule is kept and armed at
            // startup.
            Assert.True(netradio.isTimedRecording);
            var timer = Ui.Get<System.Windows.Forms.Timer>(p, "recTime");
            // The timer is stopped and the test sleeps until 1.5 s past the start second, so no
            // tick falls on that second; the single manual tick must still start recording.
            Ui.Run(() => timer.Stop());
            Thread.Sleep(at.AddMilliseconds(1500) - DateTime.Now);
            Ui.Run(() => { Ui.Call(p, "recTime_Tick", timer, EventArgs.Empty); timer.Start(); });
            Assert.True(Ui.Get<bool>(p, "Rec"), "not started");
            // While recording, the title counts down to the end, which is under a minute away.
            Assert.True(Ui.WaitFor(() => p.Text.StartsWith(Lng("msgRecEndTime") + ": 00:00:")), Text(p));
            Assert.True(Ui.WaitFor(() => !Ui.Get<bool>(p, "Rec") && !netradio.isTimedRecording, 30), "not stopped");
            // The end is at+1 s and stopping comes 20 s after the end, so about 21 s after at; up
            // to 3 s more allows for the tick spacing.
            Assert.InRange((DateTime.Now - at).TotalSeconds, 21, 24);
            Assert.Equal(netradio.titel, Text(p));
            var file = Assert.Single(Files());
            Assert.Matches(NamePattern(@"1\. (.+ )?", "Timed"), Path.GetFileName(file));
            Assert.True(new FileInfo(file).Length > 50000);

            // the start now lies in the past: the next start clears it
            p = App.Open();
            // Reopening in the same folder, with the start now in the past, clears it in memory
            // and leaves nothing armed.
            Assert.Equal("", SettingsInMemory["start"]);
            Assert.False(netradio.isTimedRecording);
        }

        [Fact]
        public void Ru101Station_PlaysAndRecordsWithTheDaysToken_TimerRenewsIt()
        {
            var p = App.Start("player-ru101");
            // The service's current token; the player must fetch the same value when it plays this
            // station.
            var token = App.Http(App.Service + "token").Trim();
            Play(p, Lng("lblCommon"), "Radio 101 Retro", "eu7.101.ru:8000/c15");
            Assert.Equal(token, Ui.Get<string>(typeof(netradio), "token"));
            // statusTimer is running while this station plays.
            Assert.True(Ui.Run(() => Ui.Get<System.Windows.Forms.Timer>(p, "statusTimer").Enabled));
            Ui.Click(p, "menuRec");
            Thread.Sleep(2000);
            Ui.Click(p, "menuStop");
            var file = Assert.Single(Files());
            Assert.Contains("Radio 101 Retro", file);
            Assert.True(new FileInfo(file).Length > 10000);
            Assert.DoesNotContain(Lng("msgNoStream"), Ui.Messages);

            // Clearing the token and firing the tick by hand shows that the tick fetches the token
            // again. The tick also sets the timer's interval to between 1 s and one day plus one
            // second.
            Ui.Set(typeof(netradio), "token", "");
            Ui.Run(() => Ui.Call(p, "ru101_Tick", p, EventArgs.Empty));
            Assert.Equal(token, Ui.Get<string>(typeof(netradio), "token"));
            Assert.InRange(Ui.Get<System.Windows.Forms.Timer>(p, "statusTimer").Interval, 1000, 86401000);
        }

        [Fact]
        public void OpenUrl_EmptySchemelessAndUnansweredUrls_GetTheirMessages_PlayerStaysStopped()
        {
            var p = App.Start("player-urls");
            // Startup messages are cleared, so only the three URL answers are compared, in order:
            // empty field, address without a scheme, and a server that does not answer.
            Ui.Messages.Clear();
            OpenUrl(p, "");
            OpenUrl(p, "radio.example:8000/thames");
            OpenUrl(p, "http://stream.example:8001/none");
            Assert.Equal(new[] { Lng("msgEmptyField"), Lng("msgURLFormat"), Lng("msgNoStream") }, Ui.Messages);
            Assert.False(Playing);
            Assert.Equal(netradio.titel, Text(p));
        }

        [Fact]
        public void TimedDialog_StartNotAheadIsStoredButNotArmed_EndBeforeStartIsNextDay()
        {
            var p = App.Start("player-timedrules");
            Select(p, "Topcharts", "Harbour Radio");
            Ui.Click(p, "menuTimerec");
            var f = Ui.Get<Form>(p, "frmShiftTime");
            // now is not ahead of the clock, so the start is stored but not armed. An end one
            // minute before the start is stored one day later.
            var now = DateTime.Now;
            Ui.Run(() =>
            {
                Ui.Get<DateTimePicker>(f, "dtpStart").Value = now;
                Ui.Get<DateTimePicker>(f, "dtpEnd").Value = now.AddMinutes(-1);
                Ui.Get<Button>(f, "btnOk").PerformClick();
            });
            var s = App.ReadSettings();
            // Without repeat, both entries are full dates to the minute, and the title defaults to
            // the station's full tree name.
            Assert.Equal(now.ToString("dd.MM.yyyy HH:mm"), s["start"]);
            Assert.Equal(now.AddMinutes(-1).AddDays(1).ToString("dd.MM.yyyy HH:mm"), s["end"]);
            Assert.Equal("Harbour Radio (Hamburg, Germany)", s["title"]);
            Thread.Sleep(1500);
            Assert.False(netradio.isTimedRecording);
            Assert.Equal(netradio.titel, Text(p));
            // The stop-timed-recording menu stays hidden because nothing was armed.
            Assert.True(Ui.Run(() => p.Visible && !Ui.Get<MenuItem>(p, "menuRectimestop").Visible));

            // a schedule for tomorrow does not start today at its time of day (20 s lead taken)
            var at = DateTime.Now.AddDays(1).AddSeconds(23);
            p = App.Start("player-timedday", x =>
            {
                x["title"] = "Tomorrow"; x["url"] = "http://radio.example:8000/thames";
                x["start"] = at.ToString("dd.MM.yyyy HH:mm:ss"); x["end"] = at.AddMinutes(1).ToString("dd.MM.yyyy HH:mm:ss");
            });
            // The start is tomorrow, 23 s past the current time of day. Comparing only the time of
            // day, the 20 s lead would fall about 3 s from now, which the 5 s wait covers; the
            // schedule must be armed without recording.
            Thread.Sleep(5000);
            Assert.True(netradio.isTimedRecording);
            Assert.False(Ui.Get<bool>(p, "Rec"));
        }
    }
}
