/*
 * Drives the player's station tree end to end: favourites in fav.rb, own playlist files,
 * recordings, the online lists, search, deletion, reports and publishing to the station service,
 * sharing, and admin edits. Each fact starts the program on a prepared folder through App.Start,
 * or through Offline, then acts as a user would. It selects nodes, clicks labels and types into
 * metaText, and it enqueues DialogResult answers before the action that asks. Results are read
 * back from the tree, the static Link and stream fields, the decrypted files on disk and the
 * service's own pages. Those pages are polled with Until because the program's requests complete
 * on their own schedule.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Un4seen.Bass;
using Xunit;

namespace RadioBox.Tests
{
    public class StationTests
    {
        static TreeView Tree(netradio p) => Ui.Get<TreeView>(p, "RadioBaum");
        /// <summary>
        /// Flattens a node collection depth-first, each node before its children, so a FullPath
        /// search finds nodes at any depth.
        /// </summary>
        static IEnumerable<TreeNode> All(TreeNodeCollection c) => c.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        /// <summary>
        /// Null when no node has exactly this path; FullPath joins node texts with the tree's
        /// separator, which these paths give as a backslash.
        /// </summary>
        static TreeNode Node(netradio p, string path) => Ui.Run(() => All(Tree(p).Nodes).FirstOrDefault(n => n.FullPath == path));
        static Dictionary<string, string> Lng() =>
            File.ReadAllLines(Path.Combine("language", "en.lng")).Where(l => l.Contains("="))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
        /// <summary>
        /// Invokes the non-public static DecryptMessage of RadioBox.crypt by reflection, taking the
        /// password the share fact reads from kennwort.
        /// </summary>
        static string Decrypt(string line, string pw) => (string)typeof(netradio).Assembly.GetType("RadioBox.crypt").GetMethod("DecryptMessage", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { line, pw });
        static string Link => Ui.Get<string>(typeof(netradio), "Link");
        /// <summary>
        /// True only while the channel in the static stream field reports BASS_ACTIVE_PLAYING; a
        /// stalled or paused channel counts as not playing.
        /// </summary>
        static bool Playing => Bass.BASS_ChannelIsActive(Ui.Get<int>(typeof(netradio), "stream")) == BASSActive.BASS_ACTIVE_PLAYING;

        // Selects a node as the user does; AfterSelect takes the station's URL into Link.
        static string Select(netradio p, string path)
        {
            var n = Node(p, path);
            Assert.NotNull(n);
            Ui.Run(() => Tree(p).SelectedNode = n);
            return Link;
        }

        static void Write(string dir, string file, string text)
        {
            // Creates nested folders such as playlist/Rock/Deep first, since WriteAllText does not
            // create directories.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, file)));
            File.WriteAllText(Path.Combine(dir, file), text);
        }

        /// <summary>
        /// Each plain favourite line is name|url|folder, for example My Fav|…|fav\charts, written
        /// encrypted one per line.
        /// </summary>
        static void Fav(string dir, params string[] lines) => File.WriteAllLines(Path.Combine(dir, "fav.rb"), lines.Select(App.Encrypt));
        static string[] Favs() => File.ReadAllLines("fav.rb").Select(App.Decrypt).ToArray();
        // The service's data, read over a connection of its own (not the program's host name).
        static string Service(string name) => App.Http("http://127.0.0.1/myprogs/radiobox/" + name);
        /// <summary>
        /// True once a single outbox line contains every part, so parts spread over different mails
        /// never combine into a match.
        /// </summary>
        static bool Mailed(params string[] parts) => Until(() => Service("outbox.txt").Split('\n').Any(l => parts.All(l.Contains)));
        // Polls the service from the test thread (the UI thread must stay free for the program's own requests).
        static bool Until(Func<bool> condition)
        {
            // At most 100 tries 100 ms apart, about ten seconds, then one final check decides the
            // result.
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(100);
            return condition();
        }
        /// <summary>
        /// Eight hex characters of a new GUID keep the names sent to the service distinct between
        /// runs, since entries there are found by name.
        /// </summary>
        static string Id() => Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Calls the tree's KeyDown handler directly with the key instead of sending a real
        /// keystroke.
        /// </summary>
        static void Key(netradio p, Keys k) => Ui.Run(() => Ui.Call(p, "RadioBaum_KeyDown", Tree(p), new KeyEventArgs(k)));
        static void Press(object form, string button) => Ui.Run(() => Ui.Get<Button>(form, button).PerformClick());
        // Types into the player's input field and presses one of its buttons.
        static void Enter(netradio p, string text, string button = "btnExit")
        {
            Ui.Run(() => Ui.Get<TextBox>(p, "metaText").Text = text);
            Press(p, button);
        }

        // Starts the player as App.Open does, with the service's address pointing at a host that does not answer.
        static netradio Offline(string name, Action<string> prepare)
        {
            var dir = App.Folder(name);
            App.WriteSettings(App.DefaultSettings(dir));
            prepare(dir);
            Ui.Messages.Clear();
            return Ui.Run(() =>
            {
                // The form kept in App's private last field is hidden and disposed, so only the
                // new player stays open.
                var last = (Form)Ui.Get(typeof(App), "last");
                last?.Hide(); last?.Dispose();
                Bass.BASS_Free();
                // Re-running the static constructor resets netradio's static fields; URL is set
                // only afterwards, so the unreachable .invalid host is the last value written
                // before the form is built.
                typeof(netradio).TypeInitializer.Invoke(null, null);
                netradio.URL = "http://offline.invalid/";
                var p = new netradio(); p.Show();
                // Stored as last so the next start disposes this form in turn.
                Ui.Set(typeof(App), "last", p);
                return p;
            });
        }

        /// <summary>
        /// Unsorted roots are dropped from the comparison.
        /// </summary>
        static string[] Roots(netradio p) => Ui.Run(() => Tree(p).Nodes.Cast<TreeNode>().Select(n => n.Text).Where(t => t != "Unsorted").ToArray());

        [Fact]
        public void Start_ShowsFavouritesOwnStationsOnlineListsAndRecordings_AndPlaysTheLastStation()
        {
            // The settings mark a last station to replay (radio) and give url as the Isar Jazz
            // stream. The prepare step writes one favourite, playlists of every kind in nested
            // folders and an empty recording.
            var p = App.Start("st-start", s => { s["last"] = "yes"; s["radio"] = "http://radio.example:8000/thames"; s["url"] = "http://stream.example:8000/isarjazz"; }, d =>
            {
                Fav(d, "My Fav|http://stream.example:8000/harbour|fav\\charts");
                Write(d, "playlist/Alpha.m3u", "#EXTM3U\n#EXTINF:-1,Alpha\nhttp://stream.example:8000/bavaria\n");
                Write(d, "playlist/Zeta.txt", "http://stream.example:8000/rhone\n");
                Write(d, "playlist/Rock/Beta.pls", "[playlist]\nNumberOfEntries=1\nFile1=http://stream.example:8000/harbour\n");
                Write(d, "playlist/Rock/Epsilon.ram", "http://radio.example:8000/seine\n");
                Write(d, "playlist/Rock/Deep/Gamma.asx", "<asx version=\"3.0\"><entry><ref href=\"http://radio.example:8000/thames\"/></entry></asx>");
                Write(d, "playlist/Rock/Deep/Delta.wax", "<ASX><Entry><Ref HREF='http://radio.example:8000/danube'/></Entry></ASX>");
                Write(d, "records/Old Show.mp3", "");
            });
            // With last=yes, the radio setting becomes Link and plays, and the tree selects Gamma,
            // the own station with that same URL.
            Assert.Equal("http://radio.example:8000/thames", Link);
            Assert.True(Playing);
            Assert.Equal("Gamma", Ui.Run(() => Tree(p).SelectedNode.Text));
            // Files lying directly in a playlist folder appear under that folder's Unsorted node,
            // subfolders become nodes, and extensions are dropped. Each format (m3u with EXTINF,
            // plain txt and ram, pls File1=, and asx or wax refs in either case) must yield its
            // stream.
            foreach (var (path, url) in new[] {
                ("Favorites\\My Fav", "http://stream.example:8000/harbour"),
                ("My stations\\Unsorted\\Alpha", "http://stream.example:8000/bavaria"),
                ("My stations\\Unsorted\\Zeta", "http://stream.example:8000/rhone"),
                ("My stations\\Rock\\Unsorted\\Beta", "http://stream.example:8000/harbour"),
                ("My stations\\Rock\\Unsorted\\Epsilon", "http://radio.example:8000/seine"),
                ("My stations\\Rock\\Deep\\Delta", "http://radio.example:8000/danube"),
                ("My stations\\Rock\\Deep\\Gamma", "http://radio.example:8000/thames"),
                ("Topcharts\\Bavaria Beats (Munich - Bavaria, Germany)", "http://stream.example:8000/bavaria"),
                ("General\\Germany\\Bavaria\\Munich\\Isar Jazz", "http://stream.example:8000/isarjazz"),
                ("General\\Germany\\Berlin\\Spree Talk", "http://radio.example:8000/spree"),
                ("Unchecked stations\\France\\Ile-de-France\\Paris\\Seine Chanson", "http://radio.example:8000/seine") })
                Assert.Equal(url, Select(p, path));
            // A recording's Link is its full local path rather than a stream URL.
            Assert.Equal(Path.GetFullPath("records/Old Show.mp3"), Select(p, "Recordings\\Old Show"));
            // Root order is fixed: favourites and own stations first, then the online lists, with
            // recordings last.
            Assert.Equal(new[] { "Favorites", "My stations", "Topcharts", "General", "Unchecked stations", "Recordings" }, Roots(p));
            // the station of the saved timed recording stands once, in its own city
            Assert.Single(Ui.Run(() => All(Tree(p).Nodes).Where(n => n.FullPath.StartsWith("General\\Germany\\Bavaria\\Munich")).Select(n => n.FullPath).ToList()),
                          "General\\Germany\\Bavaria\\Munich\\Isar Jazz");
        }

        [Fact]
        public void Favourites_AddStationAndTypedUrl_RenameDelete_RewriteFavRb()
        {
            // Two of the three seeded favourites share one URL, so later checks show that rename
            // and delete touch only the matching name.
            var p = App.Start("st-fav", null, d => Fav(d, "My Fav|http://stream.example:8000/harbour|fav\\charts",
                "Alps Extra|http://radio.example:8000/alpine|fav\\charts", "Alpine Glow|http://radio.example:8000/alpine|fav\\charts"));
            Select(p, "General\\Germany\\Bavaria\\Munich\\Isar Jazz");
            // A list station is added under the name title (city - area, country, list) and filed
            // in fav\int.
            Ui.Click(p, "favoritesLabel");
            Assert.NotNull(Node(p, "Favorites\\Isar Jazz (Munich - Bavaria, Germany, General)"));
            Assert.Contains("Isar Jazz (Munich - Bavaria, Germany, General)|http://stream.example:8000/isarjazz|fav\\int", Favs());

            // The URL input takes two presses of btnAdd, first with the address and then with the
            // favourite's name.
            Ui.Click(p, "urlopenLabel");
            Enter(p, "http://radio.example:8000/alpine", "btnAdd");
            Enter(p, "Alps", "btnAdd");
            Assert.NotNull(Node(p, "Favorites\\Alps"));
            Assert.Contains(Favs(), l => l.StartsWith("Alps|http://radio.example:8000/alpine|fav\\"));
            // A second favourite named Alps is refused with msgFavname and leaves a single Alps
            // line; btnCancel then closes the pending input.
            Ui.Click(p, "urlopenLabel");
            Enter(p, "http://radio.example:8000/spree", "btnAdd");
            Enter(p, "Alps", "btnAdd");
            Assert.Contains(Lng()["msgFavname"], Ui.Messages);
            Assert.Single(Favs(), l => l.StartsWith("Alps|"));
            Press(p, "btnCancel");

            Select(p, "Favorites\\Alps");
            // Renaming confirms with Enter's default btnExit; only the Alps line changes, and the
            // other favourites stay word for word.
            Ui.Click(p, "favrenameLabel");
            Enter(p, "Alpine");
            Assert.NotNull(Node(p, "Favorites\\Alpine"));
            Assert.Contains(Favs(), l => l.StartsWith("Alpine|http://radio.example:8000/alpine|fav\\"));
            Assert.DoesNotContain(Favs(), l => l.StartsWith("Alps|"));
            Assert.Contains("My Fav|http://stream.example:8000/harbour|fav\\charts", Favs());
            Assert.Contains("Alps Extra|http://radio.example:8000/alpine|fav\\charts", Favs());

            Select(p, "Favorites\\Alpine");
            // Yes answers the confirmation the delete raises. Alpine Glow, with the same URL, must
            // survive: 3 seeded lines + Isar Jazz + Alps, minus the deleted Alpine, leaves 4.
            Ui.Answers.Enqueue(DialogResult.Yes);
            Ui.Click(p, "deleteLabel");
            Assert.Null(Node(p, "Favorites\\Alpine"));
            Assert.DoesNotContain(Favs(), l => l.StartsWith("Alpine|"));
            Assert.Contains("Alpine Glow|http://radio.example:8000/alpine|fav\\charts", Favs());
            Assert.Equal(4, Favs().Length);
        }

        [Fact]
        public void Search_ListsMatches_PlaysAndAddsFromResults_NoMatchShowsNotFoundRow()
        {
            // Two favourites share one URL, and three playlist names make beta, gamma and alpha
            // match one, one and two own stations.
            var p = App.Start("st-search", null, d =>
            {
                Fav(d, "My Fav|http://stream.example:8000/harbour|fav\\charts", "Other Fav|http://stream.example:8000/harbour|fav\\charts");
                Write(d, "playlist/Alpha A.m3u", "http://stream.example:8000/bavaria\n");
                Write(d, "playlist/Beta.m3u", "http://stream.example:8000/harbour\n");
                Write(d, "playlist/Gamma Alpha.m3u", "http://stream.example:8000/rhone\n");
                Write(d, "records/Old Show.mp3", "");
            });
            // A deletion from the tree first: the hits' station rows must still be their own.
            Select(p, "Favorites\\My Fav");
            Ui.Answers.Enqueue(DialogResult.Yes);
            Ui.Click(p, "deleteLabel");
            Ui.Click(p, "searchLabel");
            var s = Ui.Get<search>(p, "frmSearch");
            var list = Ui.Get<ListBox>(s, "lstSearchResult");
            Func<string, List<string>> find = text => Ui.Run(() =>
            {
                Ui.Get<TextBox>(s, "txtSearch").Text = text;
                Ui.Get<Button>(s, "btnSearch").PerformClick();
                return list.Items.Cast<string>().ToList();
            });
            // A search with no hits shows the single msgNoFound row instead of an empty list.
            Assert.Equal(new[] { Lng()["msgNoFound"] }, find("zzz-no-such-station"));
            // The last hit deleted from the results leaves an empty list; so does F3, where a click and Play do nothing.
            Assert.Single(find("beta"));
            // Deleting the only beta hit removes its playlist file and leaves the result list
            // empty.
            Ui.Answers.Enqueue(DialogResult.Yes);
            Ui.Run(() => Ui.Get<ToolStripMenuItem>(s, "cmDel").PerformClick());
            Assert.False(File.Exists("playlist/Beta.m3u"));
            Assert.Equal(0, Ui.Run(() => list.Items.Count));
            Assert.Single(find("gamma"));
            Ui.Run(() =>
            {
                Ui.Call(s, "lstSearchResult_KeyDown", list, new KeyEventArgs(Keys.F3));
                Ui.Call(s, "lstSearchResult_Click", list, EventArgs.Empty);
                Ui.Get<ToolStripMenuItem>(s, "cmPlay").PerformClick();
            });
            Assert.Equal(0, Ui.Run(() => list.Items.Count));
            // The Delete key on an own station's hit asks about that station.
            Assert.Single(find("gamma"));
            Ui.Answers.Enqueue(DialogResult.No);
            // Delete goes through the main form's handler with the search list as sender; No keeps
            // the file, and the question names the station without its extension.
            Ui.Run(() => Ui.Call(p, "lstSearchResult_KeyDown", list, new KeyEventArgs(Keys.Delete)));
            Assert.Contains(Lng()["msgDel"] + ": Gamma Alpha?", Ui.Messages);
            // The search window is opened again and s and list are fetched anew, so later calls
            // reach its current controls.
            Ui.Click(p, "searchLabel");
            s = Ui.Get<search>(p, "frmSearch");
            list = Ui.Get<ListBox>(s, "lstSearchResult");
            // A common-list hit offers the report, not the deletion.
            Assert.Single(find("london lounge"));
            // A common-list hit hides cmDel and shows cmNowork.
            Assert.True(Ui.Run(() => !Ui.Get<ToolStripMenuItem>(s, "cmDel").Available && Ui.Get<ToolStripMenuItem>(s, "cmNowork").Available));
            // A result row names a list station as title (list, country, area, city), an order
            // unlike the favourite name that cmAdd then writes.
            Assert.Equal(new[] { "Isar Jazz (General, Germany, Bavaria, Munich)" }, find("isar jazz"));
            Ui.Run(() => Ui.Get<ToolStripMenuItem>(s, "cmPlay").PerformClick());
            Assert.Equal("http://stream.example:8000/isarjazz", Link);
            Assert.True(Playing);
            Ui.Run(() => Ui.Get<ToolStripMenuItem>(s, "cmAdd").PerformClick());
            Assert.Contains("Isar Jazz (Munich - Bavaria, Germany, General)|http://stream.example:8000/isarjazz|fav\\int", Favs());

            // A deletion from the results: the hit that stays plays, and is added as itself from a new search.
            Assert.Equal(2, find("alpha").Count);
            Ui.Answers.Enqueue(DialogResult.Yes);
            Ui.Run(() => Ui.Get<ToolStripMenuItem>(s, "cmDel").PerformClick());
            Assert.False(File.Exists("playlist/Alpha A.m3u"));
            Assert.Equal(1, Ui.Run(() => list.Items.Count));
            Ui.Run(() => Ui.Get<ToolStripMenuItem>(s, "cmPlay").PerformClick());
            Assert.Equal("http://stream.example:8000/rhone", Link);
            Assert.Single(find("alpha"));
            Ui.Run(() => Ui.Get<ToolStripMenuItem>(s, "cmAdd").PerformClick());
            Assert.Contains(Favs(), l => l.StartsWith("Gamma Alpha|http://stream.example:8000/rhone|"));
            // Favourites added in the session, with a recording present, play from their own hits.
            Ui.Click(p, "urlopenLabel");
            Enter(p, "http://radio.example:8000/alpine", "btnAdd");
            Enter(p, "Zed Mine", "btnAdd");
            // Each text must give exactly one hit, the session's new favourite or the Isar Jazz
            // favourite added earlier, and Play must load that favourite's URL.
            foreach (var (text, url) in new[] { ("zed mine", "http://radio.example:8000/alpine"), ("isar jazz (munich", "http://stream.example:8000/isarjazz") })
            {
                Assert.Single(find(text));
                Ui.Run(() => Ui.Get<ToolStripMenuItem>(s, "cmPlay").PerformClick());
                Assert.Equal(url, Link);
            }
            // Playback is stopped and the search window closed, so neither is left open.
            Ui.Run(() => { Ui.Call(p, "PlayStop"); s.Close(); });
        }

        [Fact]
        public void Delete_OwnStationRemovesItsPlaylistFile_AndARecording()
        {
            var p = App.Start("st-delete", null, d =>
            {
                Write(d, "playlist/Alpha.m3u", "http://stream.example:8000/bavaria\n");
                Write(d, "records/Old Show.mp3", "");
            });
            Select(p, "My stations\\Unsorted\\Alpha");
            // No keeps the playlist file; only the Yes that follows removes both the file and its
            // node, and a recording is deleted the same way.
            Ui.Answers.Enqueue(DialogResult.No);
            Ui.Click(p, "deleteLabel");
            Assert.True(File.Exists("playlist/Alpha.m3u"));
            Ui.Answers.Enqueue(DialogResult.Yes);
            Ui.Click(p, "deleteLabel");
            Assert.False(File.Exists("playlist/Alpha.m3u"));
            Assert.Null(Node(p, "My stations\\Unsorted\\Alpha"));
            Select(p, "Recordings\\Old Show");
            Ui.Answers.Enqueue(DialogResult.Yes);
            Ui.Click(p, "deleteLabel");
            Assert.False(File.Exists("records/Old Show.mp3"));
            Assert.Null(Node(p, "Recordings\\Old Show"));
        }

        [Fact]
        public void ReportBrokenStation_WithAndWithoutMessage_MailsTheService()
        {
            var id = Id();
            // Two stations are registered in the unchecked list through the service's own page,
            // named with this run's id.
            foreach (var name in new[] { "Broken", "Silent" }) Service("unchecked.php?go=Testland|Area|City|" + name + " " + id + "|stream.example:8000/" + name + id);
            var p = App.Start("st-nowork");
            Select(p, "Unchecked stations\\Testland\\Area\\City\\Broken " + id);
            // With no mailbox setting, the report is mailed at once, and the outbox line carries
            // the bf subject field beside the station name.
            Ui.Click(p, "noworkurlLabel");
            Assert.True(Mailed("\"bf\": \"Report broken station\"", "Broken " + id));

            // Setting mailbox to yes in the static settings makes the same click ask for a
            // message, which is then mailed in the SMS report with the station name.
            Ui.Get<Dictionary<string, string>>(typeof(netradio), "einstellungen")["mailbox"] = "yes";
            Select(p, "Unchecked stations\\Testland\\Area\\City\\Silent " + id);
            Ui.Click(p, "noworkurlLabel");
            Enter(p, "silent since " + id);
            Assert.True(Mailed("SMS Report broken station", "Silent " + id, "silent since " + id));
        }

        [Fact]
        public void Publish_SendsTheStationToTheUncheckedList_EmptyFieldGetsItsMessage()
        {
            var id = Id();
            var p = App.Start("st-public");
            Ui.Click(p, "menuPublic");
            var m = Ui.Run(() => Application.OpenForms.OfType<maske>().Single());
            // lblAny as country with an empty country text is refused with the field's label
            // followed by msgEmptyField.
            Ui.Run(() => Ui.Get<ListBox>(m, "lstCountry").Text = Lng()["lblAny"]);
            Press(m, "btnSend");
            Assert.Contains(Lng()["lblCountry"] + "! " + Lng()["msgEmptyField"], Ui.Messages);
            // A new country, the first area, a free city name, a title and a URL are filled in
            // before the second send.
            Ui.Run(() =>
            {
                Ui.Get<TextBox>(m, "txtCountry").Text = "Land " + id;
                Ui.Get<ListBox>(m, "lstAreal").SelectedIndex = 0;
                Ui.Get<ListBox>(m, "lstCity").Text = Lng()["lblAny"];
                Ui.Get<TextBox>(m, "txtCity").Text = "Town";
                Ui.Get<TextBox>(m, "txtTitle").Text = "New " + id;
                Ui.Get<TextBox>(m, "txtURL").Text = "http://stream.example:8000/indie";
            });
            Press(m, "btnSend");
            // The unchecked page must gain a line ending city|title|url with the scheme stripped,
            // and a notice mail must follow.
            Assert.True(Until(() => Service("unchecked").Contains("|Town|New " + id + "|stream.example:8000/indie")));
            Assert.True(Mailed("on Server uploaded", "New " + id));
            // No answers the question raised on closing the mask; after App.Open, the station
            // appears under its new country.
            Ui.Answers.Enqueue(DialogResult.No);
            Ui.Run(() => m.Close());
            p = App.Open();
            Assert.Equal("http://stream.example:8000/indie", Select(p, "Unchecked stations\\Land " + id + "\\Town\\New " + id));
        }

        [Fact]
        public void Share_WritesRadioRbWithOwnStationsAndMailsIt_OnlyOnce()
        {
            var id = Id();
            var p = App.Start("st-share", null, d => Write(d, "playlist/Own " + id + ".m3u", "http://stream.example:8000/own" + id + "\n"));
            Ui.Click(p, "menuShare");
            // kennwort is the key radio.rb is decrypted with; decrypted, the file holds a numbered
            // path line and the stream URL for each own station.
            var kw = Ui.Get<string>(p, "kennwort");
            var lines = File.ReadAllLines("radio.rb");
            Assert.Equal(new[] { "1. My stations\\Own " + id, "http://stream.example:8000/own" + id }, lines.Select(l => Decrypt(l, kw)));
            // Outbox lines are matched on radio.rb's encrypted first line, and exactly one mail
            // must carry it.
            Func<IEnumerable<string>> mails = () => Service("outbox.txt").Split('\n').Where(l => l.Contains(lines[0]));
            Assert.True(Until(() => mails().Count() == 1));
            // A second share mails nothing new and leaves no radio.rb behind.
            Ui.Click(p, "menuShare");
            Assert.False(File.Exists("radio.rb"));
            Assert.Single(mails());

            // while a station plays, sharing and the rebuild key (tree, search list, global) keep it playing
            Select(p, "Topcharts\\Thames FM (London - England, United Kingdom)");
            // Enter on the tree plays the selected Thames FM.
            Key(p, Keys.Enter);
            Func<bool> thames = () => Playing && Link == "http://radio.example:8000/thames";
            Assert.True(thames());
            Ui.Click(p, "menuShare");
            Assert.True(thames());
            // F12 on the tree, and later on the search list, must leave Link and playback
            // untouched.
            Key(p, Keys.F12);
            Assert.True(thames());
            Ui.Click(p, "searchLabel");
            var s = Ui.Get<search>(p, "frmSearch");
            Ui.Run(() => Ui.Call(p, "lstSearchResult_KeyDown", Ui.Get(s, "lstSearchResult"), new KeyEventArgs(Keys.F12)));
            Assert.True(thames());
            Ui.Run(() => s.Close());
            // The hotkey is simulated by hand: state 1 is stored under key 17, and WM_HOTKEY is
            // sent with HotkeyID + 17 as its id.
            Ui.Get<Dictionary<string, int>>(typeof(netradio), "HotkeyStates")["17"] = 1;
            Ui.Run(() => Ui.Call(p, "WndProc", Message.Create(p.Handle, netradio.WM_HOTKEY, (IntPtr)((short)Ui.Get(p, "HotkeyID") + 17), IntPtr.Zero)));
            Assert.True(thames());
            // menuStop must actually stop the stream, so Playing can turn false.
            Ui.Click(p, "menuStop");
            Assert.False(Playing);
        }

        [Fact]
        public void Start_WithoutTheService_SaysSoAndShowsTheLocalStations()
        {
            var p = Offline("st-offline", d =>
            {
                Fav(d, "My Fav|http://stream.example:8000/harbour|fav\\charts");
                Write(d, "playlist/Alpha.m3u", "http://stream.example:8000/bavaria\n");
                Write(d, "records/Old Show.mp3", "");
            });
            // msgServer must be shown and verbindung be false, and only the local roots may
            // appear.
            Assert.Contains(Lng()["msgServer"], Ui.Messages);
            Assert.False(netradio.verbindung);
            Assert.Equal(new[] { "Favorites", "My stations", "Recordings" }, Roots(p));
            Assert.Equal("http://stream.example:8000/bavaria", Select(p, "My stations\\Unsorted\\Alpha"));
        }

        [Fact]
        public void Start_WithSortOff_ListsOnlineStationsByFullName()
        {
            // With sort=no, online stations sit directly under their list, titled with their place
            // in brackets; Spree Talk, which is also the url setting, still appears only once.
            var p = App.Start("st-unsorted", s => { s["sort"] = "no"; s["url"] = "http://radio.example:8000/spree"; });
            Assert.Single(Ui.Run(() => All(Tree(p).Nodes).Where(n => n.Text.StartsWith("Spree Talk")).ToList()));
            Assert.Equal("http://stream.example:8000/isarjazz", Select(p, "General\\Isar Jazz (Munich - Bavaria, Germany)"));
            Assert.Equal("http://radio.example:8000/spree", Select(p, "General\\Spree Talk (Berlin, Germany)"));
            Assert.Equal("http://stream.example:8000/rhone", Select(p, "Unchecked stations\\Rhone Electro (Lyon, France)"));
        }

        [Fact]
        public void AdminPassword_DeletesFromCommonListAndTopcharts_OtherPasswordsDoNot()
        {
            var id = Id();
            // Two common-list stations and one topchart entry are registered through the service
            // pages.
            foreach (var n in new[] { "Keep", "Common" }) Service("common.php?go=Adminland|Area|City|" + n + " " + id + "|stream.example:8000/" + n + id);
            Service("top.php?go=Adminland|Area|City|Top " + id + "|stream.example:8000/Top" + id);
            var p = App.Start("st-admin");
            Select(p, "General\\Adminland\\Area\\City\\Keep " + id);
            Key(p, Keys.Delete);
            // Delete asks for a password: a wrong one gives msgPW, and the second, non-admin
            // password also leaves the entry in the service's en page.
            Enter(p, "wrong");
            Assert.Contains(Lng()["msgPW"], Ui.Messages);
            Enter(p, "Listener83");
            Assert.Contains("Keep " + id + "|", Service("en"));

            Select(p, "General\\Adminland\\Area\\City\\Common " + id);
            Key(p, Keys.Delete);
            // Only the admin password, with Yes queued for the confirmation, removes the entry
            // from the service and its node from the tree; the Topcharts entry goes the same way.
            Ui.Answers.Enqueue(DialogResult.Yes);
            Enter(p, "AdminRadio83");
            Assert.DoesNotContain("Common " + id + "|", Service("en"));
            Assert.Null(Node(p, "General\\Adminland\\Area\\City\\Common " + id));

            Select(p, "Topcharts\\Top " + id + " (City - Area, Adminland)");
            Key(p, Keys.Delete);
            Ui.Answers.Enqueue(DialogResult.Yes);
            Enter(p, "AdminRadio83");
            Assert.DoesNotContain("Top " + id + "|", Service("top"));
        }

        [Fact]
        public void AdminPassword_MovesAnUncheckedStationToTheCommonList_AndEditsOneFromTheSearch()
        {
            var id = Id();
            foreach (var n in new[] { "Move", "Edit" }) Service("unchecked.php?go=Adminland|Area|City|" + n + " " + id + "|stream.example:8000/" + n + id);
            var p = App.Start("st-move");
            Func<maske> mask = () => Ui.Run(() => Application.OpenForms.OfType<maske>().Single());
            Select(p, "Unchecked stations\\Adminland\\Area\\City\\Move " + id);
            // F2 with the admin password opens the mask, and sending it with No to the next
            // question moves the entry from the unchecked list to the common list; a mail then
            // names the admin.
            Key(p, Keys.F2);
            Enter(p, "AdminRadio83");
            Ui.Answers.Enqueue(DialogResult.No);
            Press(mask(), "btnSend");
            Assert.True(Until(() => !Service("unchecked").Contains("Move " + id) && Service("en").Contains("Move " + id + "|stream.example:8000/Move" + id)));
            Assert.True(Mailed("AdminRadio83 admin on Server uploaded", "Move " + id));

            Ui.Click(p, "searchLabel");
            var s = Ui.Get<search>(p, "frmSearch");
            Ui.Run(() =>
            {
                Ui.Get<TextBox>(s, "txtSearch").Text = "Edit " + id;
                Ui.Get<Button>(s, "btnSearch").PerformClick();
                // F2 on a search hit goes through the main form's handler with the search list as
                // sender; the edited title and scheme-less URL must replace the old unchecked
                // entry.
                Ui.Call(p, "lstSearchResult_KeyDown", Ui.Get(s, "lstSearchResult"), new KeyEventArgs(Keys.F2));
            });
            Enter(p, "AdminRadio83");
            var m = mask();
            Ui.Run(() => { Ui.Get<TextBox>(m, "txtTitle").Text = "Edited " + id; Ui.Get<TextBox>(m, "txtURL").Text = "stream.example:8000/Edited" + id; });
            Ui.Answers.Enqueue(DialogResult.No);
            Press(m, "btnSend");
            Assert.True(Until(() => Service("unchecked").Contains("|Edited " + id + "|stream.example:8000/Edited" + id) && !Service("unchecked").Contains("Edit " + id)));
            Ui.Run(() => s.Close());
        }
    }
}
