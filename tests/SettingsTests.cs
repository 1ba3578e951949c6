/*
 * Checks the settings, user agent, purchase code, update, exit and tray features. Some tests run
 * in-process through the shared UI thread; others run the player as a separate mono process driven
 * through X11. In-process tests open dialogs from menu items, fill their controls by reflection,
 * and read back settings.ini or the static settings dictionary. Out-of-process tests note the
 * existing windows, start the child with Child, find its new windows by exact title through
 * xdotool, send keys, clicks or a close message, then wait for the child to exit. File dialogs are
 * answered through Ui.OnDialog, and service lists are polled from the test thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Un4seen.Bass;
using Xunit;

namespace RadioBox.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Main is the player's window title, matched exactly when looking for its window and
        /// compared to tell when a station has changed it.
        /// </summary>
        const string Thames = "http://radio.example:8000/thames", Main = "RadioBox 0.83";
        /// <summary>
        /// Tree path of the playlist that Own writes, under the person and unsorted labels.
        /// </summary>
        static readonly string Mine = Lng("lblPerson") + "\\" + Lng("lblUnsorted") + "\\Mine";

        /// <summary>
        /// Reads the copy in App.Bin rather than the current folder, because it also feeds the
        /// static Mine, which is set before any test folder exists.
        /// </summary>
        static string Lng(string key) =>
            File.ReadAllLines(Path.Combine(App.Bin, "language", "en.lng")).First(l => l.StartsWith(key + "=")).Substring(key.Length + 1);

        /// <summary>
        /// Adds playlist/Mine.m3u holding one entry, the Thames stream, which the tree shows at the
        /// Mine path.
        /// </summary>
        static void Own(string dir)
        {
            Directory.CreateDirectory(Path.Combine(dir, "playlist"));
            File.WriteAllText(Path.Combine(dir, "playlist", "Mine.m3u"), "#EXTM3U\n" + Thames + "\n");
        }

        static Dictionary<string, string> Settings() => Ui.Get<Dictionary<string, string>>(typeof(netradio), "einstellungen");

        static T Field<T>(object form, string name) => Ui.Get<T>(form, name);

        static IEnumerable<TreeNode> All(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

        /// <summary>
        /// Matches the node's full path, joined with backslashes by TreeView's default separator.
        /// </summary>
        static void Select(netradio p, string path) =>
            Ui.Run(() => { var t = Field<TreeView>(p, "RadioBaum"); t.SelectedNode = All(t.Nodes).First(n => n.FullPath == path); });

        // Waits on the test thread: the player's async WebClient calls finish on the UI thread, so a service read there would deadlock.
        static bool ServiceHas(string list, string text)
        {
            // Polls up to 100 times, 200 ms apart, for about 20 s in all.
            for (int i = 0; i < 100; i++, Thread.Sleep(200)) if (App.Http(App.Service + list).Contains(text)) return true;
            return false;
        }

        static bool Playing() => Bass.BASS_ChannelIsActive(Ui.Get<int>(typeof(netradio), "stream")) == BASSActive.BASS_ACTIVE_PLAYING;

        // Answers Mono's file dialogs (a CommonDialog+DialogForm) through the dialog's own controls.
        static Func<Form, bool> FileDialog(Action<object> answer) => f =>
        {
            if (f.GetType().Name != "DialogForm") return false;
            // The owner field holds the dialog component whose controls the answer uses; forms of
            // other types are left for later ticks.
            answer(Ui.Get(f, "owner"));
            return true;
        };

        static Func<Form, bool> SaveAs(string file) => FileDialog(d =>
        {
            // Typing the full path into the name box and pressing the dialog's own save button
            // closes the modal dialog.
            Field<ComboBox>(d, "fileNameComboBox").Text = file;
            Field<Button>(d, "openSaveButton").PerformClick();
        });

        [Fact]
        public void ShowUrl_OwnStationSavesM3u_OnlineStationWantsAPaidCode_BuyOpensThePaymentPage()
        {
            // The log is deleted first so only a URL logged during this test can satisfy the final
            // wait.
            var log = Environment.GetEnvironmentVariable("BROWSER_LOG") ?? "/tmp/radiobox-browser.log";
            File.Delete(log);
            // Before the start, writes the Mine playlist and a favourites file with one encrypted
            // 'name|url|group' line.
            var p = App.Start("set-showurl", null, dir => { Own(dir); File.WriteAllText(Path.Combine(dir, "fav.rb"), App.Encrypt("Fav One|" + Thames + "|fav\\int") + "\n"); });
            var text = Field<TextBox>(p, "metaText");
            Select(p, Mine);
            // The label and the menu item must each put the URL into the text box; the box is
            // emptied before each, so the second check cannot pass on the first one's result.
            foreach (var item in new[] { "urlshowLabel", "menuUrlshow" })
            {
                Ui.Run(() => text.Text = "");
                Ui.Click(p, item);
                Assert.Equal(Thames, Ui.Run(() => text.Text));
            }
            var file = Path.GetFullPath("saved.m3u");
            // The save dialog opened by btnAdd is answered with this path; the M3U gets an EXTINF
            // line naming the station.
            Ui.OnDialog = SaveAs(file);
            Ui.Run(() => Field<Button>(p, "btnAdd").PerformClick());
            Assert.Equal(new[] { "#EXTM3U", "#EXTINF:-1,Mine", Thames }, File.ReadAllLines(file));

            // For a favourite, showing the URL asks for a code instead; an unregistered code
            // brings msgPW and the prompt stays.
            Select(p, Lng("lblFav") + "\\Fav One");
            Ui.Click(p, "urlshowLabel");
            Assert.Equal("Code:", Field<Label>(p, "lblText").Text);
            Ui.Run(() => { text.Text = "TEST-" + Guid.NewGuid().ToString("N") + "-L2"; Field<Button>(p, "btnExit").PerformClick(); });
            Assert.Contains(Lng("msgPW"), Ui.Messages);
            Assert.Equal("Code:", Field<Label>(p, "lblText").Text);

            // Both presses use btnPublic, the second with 20 selected in lstBuy; after it, the
            // payment page address ending in 20 must appear in the log.
            Ui.Run(() => Field<Button>(p, "btnPublic").PerformClick());
            Ui.Run(() => { Field<ListBox>(p, "lstBuy").SelectedItem = "20"; Field<Button>(p, "btnPublic").PerformClick(); });
            Assert.True(Ui.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("http://www.paypal.me/EXAMPLE_ACCOUNT/20")));
        }

        static Form OpenSettings(netradio p)
        {
            // Opens the dialog from the menu and returns the form held in the frmSet field.
            Ui.Click(p, "menuSet");
            return Ui.Get<Form>(p, "frmSet");
        }

        // Gives the selected function Control+F (not global), which function 7 already has.
        static void ClashingKey(Form s) => Ui.Run(() =>
        {
            Field<CheckBox>(s, "chkGBL").Checked = false;
            Field<CheckBox>(s, "chkCtrl").Checked = true;
            // Calls the key box's KeyDown handler with F while the Control box is checked, as if
            // Control+F were pressed.
            Ui.Call(s, "txtKey_KeyDown", Field<TextBox>(s, "txtKey"), new KeyEventArgs(Keys.F));
        });

        [Fact]
        public void SettingsDialog_SavesEveryChoiceToSettingsIniAndTheNextStartReadsThem()
        {
            // A sound device name that does not exist is replaced by Default when the dialog
            // saves.
            var p = App.Start("set-settingsdialog", s => s["sound"] = "Gone card");
            var folder = Directory.CreateDirectory(Path.GetFullPath("saved records")).FullName;
            var s = OpenSettings(p);
            Ui.OnDialog = FileDialog(d => { Ui.Set(d, "SelectedPath", folder); Field<Button>(d, "okButton").PerformClick(); });
            Ui.Run(() => { var b = Field<Button>(s, "btnSavepath"); Field<TabControl>(s, "tbSettings").SelectedTab = (TabPage)b.Parent; b.PerformClick(); });
            Ui.Run(() =>
            {
                Field<ListBox>(s, "lstVolume").Text = "80";
                Field<ListBox>(s, "lstBitrate").Text = "64";
                Field<CheckBox>(s, "chkSort").Checked = false;
                // These four boxes show up below as the load, last, tracks and tray entries.
                foreach (var c in new[] { "chkSound", "chkLast", "chkTracks", "chkTray" }) Field<CheckBox>(s, c).Checked = true;
            });
            ClashingKey(s);
            // Yes to the key clash question moves Control+F to this function and clears function
            // 7, which is then stored as 000000.
            Ui.Answers.Enqueue(DialogResult.Yes);
            Ui.Run(() => Field<Button>(s, "btnOk").PerformClick());
            Assert.Contains(Lng("msgKey"), Ui.Messages);
            Assert.True(Ui.Run(() => !s.Visible && p.Visible));

            // sound has fallen back to Default, and savepath is the folder chosen in the folder
            // dialog.
            var expected = new Dictionary<string, string>
            {
                ["vol"] = "80", ["bitrate"] = "64", ["sound"] = "Default", ["savepath"] = folder, ["sort"] = "no", ["load"] = "yes",
                ["last"] = "yes", ["tracks"] = "yes", ["tray"] = "yes", ["1"] = "0010070", ["7"] = "000000",
            };
            var file = App.ReadSettings();
            foreach (var kv in expected) Assert.Equal(kv.Value, file[kv.Key]);
            // A restart must read back the same values, and its key table shows entry 1 as
            // Control+F.
            App.Open();
            foreach (var kv in expected) Assert.Equal(kv.Value, Settings()[kv.Key]);
            Assert.Equal("Control+F", Ui.Get<Dictionary<string, string>>(typeof(netradio), "tasten")["1"]);
        }

        [Fact]
        public void SettingsReset_WritesTheDefaultsAndRestartsTheProgram()
        {
            // The real program runs as a child so its restart can be seen; vol is changed so the
            // reset to defaults shows.
            var dir = App.Folder("set-reset");
            var settings = App.DefaultSettings(dir);
            settings["vol"] = "30";
            App.WriteSettings(settings);
            // Marker in the working folder, used to find the restarted process through its /proc
            // cwd.
            File.WriteAllText("reset.mark", "");
            // Windows with these titles that exist already are excluded when waiting for the new
            // ones.
            var old = Windows("RadioBox-settings").Concat(Windows("&Reset")).ToList();
            var (child, main) = Child();
            // F10 opens the settings window; the window named &Reset is then clicked 3 pixels in
            // from its corner.
            Key(main, "F10");
            NewWindow("RadioBox-settings", old);
            Xdo("mousemove --window " + NewWindow("&Reset", old) + " 3 3 click 1");
            Assert.True(child.WaitForExit(20000));
            // The restarted player is any other process whose working directory holds reset.mark
            // and whose command line names RadioBox.exe. It is killed before the assertion, so a
            // failure leaves nothing running.
            var restarted = Process.GetProcesses().Where(x => x.Id != child.Id && File.Exists("/proc/" + x.Id + "/cwd/reset.mark")
                && File.ReadAllText("/proc/" + x.Id + "/cmdline").Contains("RadioBox.exe")).ToList();
            restarted.ForEach(x => x.Kill());
            Assert.Single(restarted);
            var file = App.ReadSettings();
            // The reset writes the program's own defaults, which differ from the test defaults in
            // mute, load, last, tracks and mailbox.
            foreach (var kv in new[] { ("vol", "50"), ("mute", "yes"), ("load", "yes"), ("last", "yes"), ("tracks", "yes"), ("mailbox", "yes"), ("1", "1010083"), ("22", "00000113") })
                Assert.Equal(kv.Item2, file[kv.Item1]);
        }

        [Fact]
        public void UserAgentDialog_ChosenAgentGoesWithStreamRequests_AddedAgentIsReportedToTheService()
        {
            var p = App.Start("set-useragent");
            // A unique agent name, so the service check cannot match one from an earlier run.
            var added = "RadioBoxTest/" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Ui.Click(p, "menuUseragent");
            var a = Ui.Get<Form>(p, "frmUseragent");
            Ui.Run(() =>
            {
                Field<CheckBox>(a, "chkUseragent").Checked = true;
                Field<TextBox>(a, "txtUseragent").Text = added;
                Field<Button>(a, "btnAdd").PerformClick();
                // Chooses a listed agent, not the added one, as the agent to use.
                Field<ListBox>(a, "lstUseragent").Text = "WinampMPEG/5.66";
                Field<Button>(a, "btnOk").PerformClick();
            });
            Assert.True(Ui.Run(() => !a.Visible && p.Visible));
            Assert.Equal("WinampMPEG/5.66", Settings()["useragent"]);
            Assert.True(ServiceHas("ualist", added));

            // Port 0 takes a free port; the one-shot accept reads the first 4096 bytes at most of
            // the player's request.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var request = listener.AcceptTcpClientAsync().ContinueWith(t =>
            {
                using (var c = t.Result) { var b = new byte[4096]; return Encoding.ASCII.GetString(b, 0, c.GetStream().Read(b, 0, b.Length)); }
            });
            Ui.Click(p, "urlopenLabel");
            // Opening the address makes the player connect to the listener; request.Result then
            // waits for the read to finish.
            Ui.Run(() => { Field<TextBox>(p, "metaText").Text = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/s"; Field<Button>(p, "btnExit").PerformClick(); });
            listener.Stop();
            Assert.Contains("User-Agent: WinampMPEG/5.66\r\n", request.Result);
        }

        [Fact]
        public void Update_NewerVersionOnTheServiceIsOfferedAtStartAndSavedAsZip()
        {
            // A fresh folder with default settings, read by the child process rather than an
            // in-process player.
            App.Folder("set-update");
            App.WriteSettings(App.DefaultSettings(Directory.GetCurrentDirectory()));
            var zip = Path.GetFullPath("new version.zip");
            var old = Windows("Update");
            // Answering y keeps the question window open, so it is added to old and the next new
            // Update window found is the save dialog.
            var (child, box) = Child("y");
            old.Add(box);
            // Selects the file name field's text, which the typed path then replaces.
            Key(NewWindow("Update", old), "ctrl+a");
            Xdo("type '" + zip + "'");
            Xdo("key Return");
            Assert.True(child.WaitForExit(20000));
            // The saved archive must hold the readme path and the newer version text, both found
            // as plain text in the zip bytes.
            Assert.Contains("RadioBox/readme.txt", File.ReadAllText(zip));
            Assert.Contains("RadioBox 0.84 (en)", File.ReadAllText(zip));
        }

        [Fact]
        public void Exit_ByMenuAltF4OrWindowClose_KeepsTheLastStationAndEnds()
        {
            // Each way gets its own folder where danube is the stored station and the Mine
            // playlist exists.
            foreach (var way in new[] { "menu", "alt+F4", "close" })
            {
                var dir = App.Folder("set-exit-" + way);
                var settings = App.DefaultSettings(dir);
                settings["radio"] = "http://radio.example:8000/danube";
                App.WriteSettings(settings);
                Own(dir);
                var (child, main) = Child();
                // Alt+F opens the file menu, and x picks its exit entry.
                if (way == "menu") { Key(main, "alt+f"); Thread.Sleep(500); Xdo("key x"); }
                else if (way == "close") CloseWindow(main);
                else
                {
                    // With the tree's keys a station is played; the loop waits up to 10 s for the
                    // title to change from Main before Alt+F4.
                    Key(main, "Right Down Return");
                    for (int i = 0; i < 50 && Xdo("getwindowname " + main).Trim() == Main; i++) Thread.Sleep(200);
                    Xdo("key alt+F4");
                }
                Assert.True(child.WaitForExit(20000), way);
                // Only the way that played a station stores it, as Thames; the other two leave the
                // stored danube cleared to empty.
                Assert.Equal(way == "alt+F4" ? Thames : "", App.ReadSettings()["radio"]);
            }
        }

        [Fact]
        public void Tray_TrayYesStartsInTheTray_DoubleClickAndOpenShow_TrayMenuStopAboutSettings()
        {
            // Own is passed as prepare, so the playlist exists before the player starts.
            var p = App.Start("set-tray", x => x["tray"] = "yes", Own);
            // shown means visible in a normal window state; inTray means hidden with the notify
            // icon visible.
            Func<bool> shown = () => p.Visible && p.WindowState == FormWindowState.Normal;
            Func<bool> inTray = () => !p.Visible && Field<NotifyIcon>(p, "trayIcon").Visible;
            Assert.True(Ui.WaitFor(inTray, 5));
            Ui.Run(() => Ui.Call(p, "trayIcon_DoubleClick", null, EventArgs.Empty));
            Assert.True(Ui.WaitFor(shown, 5));

            Select(p, Mine);
            Ui.Run(() => Ui.Call(p, "RadioBaum_Click", null, EventArgs.Empty));
            Assert.True(Ui.Run(Playing));
            Ui.Click(p, "mnuStop");
            Assert.False(Ui.Run(Playing));

            Ui.Click(p, "mnuAbout");
            // The about form has no field on the player, so it is found among the open forms by
            // name, taking the newest.
            var about = Ui.Run(() => Application.OpenForms.Cast<Form>().Last(f => f.Name == "about"));
            Assert.Contains(netradio.titel, Ui.Run(() => string.Join(" ", about.Controls.Cast<Control>().Select(c => c.Text))));
            Ui.Run(() => about.Close());
            Assert.True(Ui.WaitFor(shown, 5));

            Ui.Click(p, "mnuSet");
            var s = Ui.Get<Form>(p, "frmSet");
            // Settings opened from the tray menu hide the player; Cancel shows it again.
            Assert.True(Ui.Run(() => s.Visible && !p.Visible));
            Ui.Run(() => Field<Button>(s, "btnCancel").PerformClick());
            Assert.True(Ui.WaitFor(shown, 5));

            // Restarting in the same folder with tray yes hides the player again, and the tray
            // menu's Open shows it.
            p = App.Open();
            Assert.True(Ui.WaitFor(inTray, 5));
            Ui.Click(p, "mnuOpen");
            Assert.True(Ui.WaitFor(shown, 5));
        }

        [Fact]
        public void PurchaseCode_PaidCodeShowsTheUrlAndCountsIt_UsedUpCodeOffersToBuy()
        {
            // A unique code, which the service's test endpoint registers as paid.
            var code = "TEST-" + Guid.NewGuid().ToString("N") + "-L1";
            App.Http("http://radio-service.example/_test/paid?code=" + code);
            var p = App.Start("set-purchase", null, dir => File.WriteAllLines(Path.Combine(dir, "fav.rb"),
                new[] { "Fav One|" + Thames, "Fav Two|http://radio.example:8000/danube" }.Select(l => App.Encrypt(l + "|fav\\int"))));
            // Selects a favourite, asks for its URL, enters the code, and returns the prompt label
            // and the text box joined by a space.
            Func<string, string> ask = station =>
            {
                Select(p, Lng("lblFav") + "\\" + station);
                Ui.Click(p, "menuUrlshow");
                Ui.Run(() => { Field<TextBox>(p, "metaText").Text = code; Field<Button>(p, "btnExit").PerformClick(); });
                return Ui.Run(() => Field<Label>(p, "lblText").Text + " " + Field<TextBox>(p, "metaText").Text);
            };
            Ui.Messages.Clear();
            // The paid code shows the address with a count of 0, and the service then lists that
            // address under the code.
            Assert.Equal("URL (0): " + Thames, ask("Fav One"));
            Assert.True(ServiceHas("pp/" + code + "/" + code, Thames));
            Assert.Empty(Ui.Messages);
            // For the second station the same code brings msgBuy, which No declines; it must be
            // the only message.
            Ui.Answers.Enqueue(DialogResult.No);
            ask("Fav Two");
            Assert.Equal(new[] { Lng("msgBuy") }, Ui.Messages);
        }

        [Fact]
        public void SettingsDialog_CancelWritesNothing_ClashAnsweredNoKeepsBothKeys_DirectRecordingIsBitrateZero()
        {
            var p = App.Start("set-settingsrules");
            // The comparison is byte for byte, so even rewriting the same values would fail.
            var before = File.ReadAllText("settings.ini");
            var s = OpenSettings(p);
            Ui.Run(() => { Field<ListBox>(s, "lstVolume").Text = "90"; Field<Button>(s, "btnCancel").PerformClick(); });
            Assert.Equal(before, File.ReadAllText("settings.ini"));

            s = OpenSettings(p);
            ClashingKey(s);
            // Bitrate index 0 is direct recording: it is stored as 0 and sets netradio.direct.
            Ui.Run(() => Field<ListBox>(s, "lstBitrate").SelectedIndex = 0);
            // No to the clash keeps both functions' keys unchanged, and vol stays 50 since this
            // dialog never changed it.
            Ui.Answers.Enqueue(DialogResult.No);
            Ui.Run(() => Field<Button>(s, "btnOk").PerformClick());
            var file = App.ReadSettings();
            Assert.Equal(new[] { "50", "1010083", "0010070", "0" }, new[] { file["vol"], file["1"], file["7"], file["bitrate"] });
            Assert.True(netradio.direct);

            // the same keys made global clash with the local entry too: Yes moves them over
            s = OpenSettings(p);
            ClashingKey(s);
            // With the global box checked, Control+F also clashes with function 7's local entry.
            Ui.Run(() => Field<CheckBox>(s, "chkGBL").Checked = true);
            Ui.Answers.Enqueue(DialogResult.Yes);
            Ui.Run(() => Field<Button>(s, "btnOk").PerformClick());
            file = App.ReadSettings();
            // Yes gives function 1 the global form of Control+F and clears function 7.
            Assert.Equal(new[] { "1010070", "000000" }, new[] { file["1"], file["7"] });
        }

        [Fact]
        public void UpdateCheck_OffersOnlyANewerVersion_DecliningKeepsThePlayer()
        {
            var p = App.Start("set-updatecheck");
            // The newer version from the service is offered at startup, answered OK by default,
            // and stored in the settings as version.
            Assert.Equal(new[] { Lng("msgUpd") + " 0.84?" }, Ui.Messages);
            Assert.Equal("0.84", Settings()["version"]);
            Assert.True(Ui.Run(() => p.Visible));
            try
            {
                // With the title claiming the same version, a fresh check adds no message; finally
                // restores the static title, which outlives this test.
                netradio.titel = "RadioBox 0.84";
                Ui.Run(() => Ui.Call(p, "Update_Test"));
                Assert.Single(Ui.Messages);
            }
            finally { netradio.titel = Main; }
        }

        static string Xdo(string args)
        {
            // Runs xdotool with the arguments and returns its standard output once it has exited.
            var x = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true });
            var output = x.StandardOutput.ReadToEnd();
            x.WaitForExit();
            return output;
        }

        /// <summary>
        /// Lists visible windows whose whole title matches the name, as ids one per line; empty
        /// lines are dropped.
        /// </summary>
        static List<string> Windows(string name) =>
            Xdo("search --onlyvisible --name '^" + name + "$'").Split('\n').Where(w => w.Length > 0).ToList();

        static string NewWindow(string name, ICollection<string> old)
        {
            // Polls up to 150 times, 200 ms apart (about 30 s), for a window with the name that is
            // not in old.
            for (int i = 0; i < 150; i++, Thread.Sleep(200))
            {
                var w = Windows(name).FirstOrDefault(x => !old.Contains(x));
                if (w != null) return w;
            }
            throw new TimeoutException(name);
        }

        static void Key(string window, string keys)
        {
            // --sync waits until the window has focus, and the pause lets it settle before the
            // keys go out.
            Xdo("windowfocus --sync " + window);
            Thread.Sleep(300);
            Xdo("key " + keys);
        }

        // The player as its own process in the current folder, the update question answered; returns it and its window (the question's on "y").
        static (Process, string) Child(string update = "n")
        {
            // Windows already open with the main or update title are noted first, so stale ones
            // are not taken for the child's.
            var old = Windows(Main).Concat(Windows(Lng("lblUpd"))).ToList();
            var child = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(App.Bin, "RadioBox.exe") + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Directory.GetCurrentDirectory() });
            // The child asks about an update at start, and the question must be answered before
            // its main window appears.
            var box = NewWindow(Lng("lblUpd"), old);
            Key(box, update);
            // With n the main window is awaited and returned; with y the question window is
            // returned.
            return (child, update == "n" ? NewWindow(Main, old) : box);
        }

        /// <summary>
        /// Xlib entry points used by CloseWindow to send a client message to a window.
        /// </summary>
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern long XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr display, long window, bool propagate, long mask, long[] e);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

        // What a window manager's close button sends: a WM_DELETE_WINDOW client message.
        static void CloseWindow(string window)
        {
            // A null name opens the display named by the DISPLAY environment variable.
            var d = XOpenDisplay(IntPtr.Zero);
            var e = new long[24];
            // The window id printed by xdotool is decimal; it serves as both the event's window
            // and its destination, and both atoms are looked up by name.
            e[0] = 33; e[4] = long.Parse(window); e[5] = XInternAtom(d, "WM_PROTOCOLS", false); e[6] = 32; e[7] = XInternAtom(d, "WM_DELETE_WINDOW", false);
            // With event mask 0 the X server delivers the event to the client that created the
            // window, which here is the player.
            XSendEvent(d, e[4], false, 0, e);
            XCloseDisplay(d);
        }
    }
}
