/*
 * Drives the program's windows end to end: tests open the setup wizard, the about box, the
 * settings dialog and the check-box question boxes, press buttons and set check boxes by control
 * name, then check the settings file, the shortcut files on disk and the player's state. Small
 * helpers wrap control lookup and clicks. Asked installs a dialog handler that answers question
 * boxes and records them, while Station and Play pick and start a station under Topcharts. One
 * test instead launches the program as its own mono process and steers its windows with xdotool
 * keystrokes, polling through SpinWait. Desktop must run before shortcuts are written so the tests
 * know which folder to probe.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Un4seen.Bass;
using Xunit;

namespace RadioBox.Tests
{
    public class WindowTests
    {
        static T Get<T>(object o, string name) => Ui.Run(() => Ui.Get<T>(o, name));
        static void Press(object form, string button) => Ui.Run(() => Ui.Get<Button>(form, button).PerformClick());
        static void Check(object form, string box, bool on = true) => Ui.Run(() => Ui.Get<CheckBox>(form, box).Checked = on);

        /// <summary>
        /// Points the process-wide XDG_DESKTOP_DIR variable at dir/Desktop and returns that path
        /// for later file checks; the variable stays set for any later test in the same process.
        /// </summary>
        static string Desktop(string dir)
        {
            var d = Path.Combine(dir, "Desktop");
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", d);
            return d;
        }

        static string Lnk(string folder) => Path.Combine(folder, "RadioBox.lnk");
        static string Startup => Environment.GetFolderPath(Environment.SpecialFolder.Startup);

        /// <summary>
        /// Replaces Ui.OnDialog. Forms other than frmMessageBoxWithCheckBox get false and are left
        /// alone. For a question box it records the title, sets chkOption to tick, and clicks
        /// btnYes for Yes or btnNo for any other answer. The returned list fills as boxes appear,
        /// so callers count questions after their clicks.
        /// </summary>
        static List<string> Asked(DialogResult answer, bool tick)
        {
            var asked = new List<string>();
            Ui.OnDialog = f =>
            {
                if (!(f is frmMessageBoxWithCheckBox)) return false;
                asked.Add(f.Text);
                Ui.Get<CheckBox>(f, "chkOption").Checked = tick;
                Ui.Get<Button>(f, answer == DialogResult.Yes ? "btnYes" : "btnNo").PerformClick();
                return true;
            };
            return asked;
        }

        /// <summary>
        /// Takes top-level child n modulo the count (n=1 with five charts gives the second), then
        /// follows first children down to a leaf, selects it and returns it. First throws without a
        /// Topcharts node, and an empty Topcharts makes the modulo divide by zero.
        /// </summary>
        static TreeNode Station(netradio p, int n) => Ui.Run(() =>
        {
            var t = Ui.Get<TreeView>(p, "RadioBaum");
            var top = t.Nodes.Cast<TreeNode>().First(x => x.Text == "Topcharts");
            var node = top.Nodes[n % top.Nodes.Count];
            while (node.Nodes.Count > 0) node = node.Nodes[0];
            return t.SelectedNode = node;
        });

        static void Play(netradio p)
        {
            Station(p, 0);
            Ui.Run(() => Ui.Call(p, "RadioBaum_Click", Ui.Get(p, "RadioBaum"), EventArgs.Empty));
            // Passes only once the channel handle held in the player's stream field reports
            // playing, so later steps can rely on sound running.
            Assert.True(Ui.WaitFor(() => Bass.BASS_ChannelIsActive(Ui.Get<int>(p, "stream")) == BASSActive.BASS_ACTIVE_PLAYING));
        }

        static void SetShortcuts(netradio p, bool on)
        {
            Ui.Click(p, "menuSet");
            var f = Get<Form>(p, "frmSet");
            Check(f, "chkDesktop", on);
            Check(f, "chkSystem", on);
            Press(f, "btnOk");
        }

        /// <summary>
        /// ISO-8859-1 maps every byte to exactly one char, so raw byte runs can be searched as
        /// substrings with string Contains.
        /// </summary>
        static string Latin(byte[] b) => Encoding.GetEncoding("ISO-8859-1").GetString(b);

        [Fact]
        public void Wizard_WalksEveryPageAndFinishWritesSettingsAndOpensThePlayer()
        {
            var dir = App.Folder("wizard");
            var desk = Desktop(dir);
            // Existing players are collected first so the player the wizard opens at the end can
            // be told apart by Except(old).
            var old = Ui.Run(() => Application.OpenForms.OfType<netradio>().ToList());
            var w = Ui.Run(() =>
            {
                old.ForEach(f => f.Hide());
                // Bass is freed and netradio's static initializer rerun so the wizard starts from
                // fresh static state. The old setini entries are cleared so only this run's
                // answers get written.
                Bass.BASS_Free();
                typeof(netradio).TypeInitializer.Invoke(null, null);
                wizard.setini.Clear();
                var x = new wizard(); x.Show(); return x;
            });
            try
            {
                Press(w, "btnNext");
                var vol = Get<volume>(w, "frmVolume");
                Ui.Run(() => Ui.Get<ListBox>(vol, "lstVolume").Text = "70");
                Press(vol, "btnNext");
                // Going back from the sound card page must return to the volume page with the
                // chosen 70 still selected.
                Press(Get<soundcards>(vol, "frmSoundcards"), "btnBack");
                Assert.True(Ui.Run(() => vol.Visible && !Ui.Get<Form>(vol, "frmSoundcards").Visible && Ui.Get<ListBox>(vol, "lstVolume").Text == "70"));
                Press(vol, "btnNext");
                var cards = Get<soundcards>(vol, "frmSoundcards");
                Press(cards, "btnNext");
                var bit = Get<bitrate>(cards, "frmBitrate");
                Ui.Run(() => { Ui.Get<ListBox>(bit, "lstBitrate").Text = "128"; Ui.Get<TextBox>(bit, "txtSavepath").Text = Path.Combine(dir, "rec"); });
                Check(bit, "chkTracks", false);
                Press(bit, "btnNext");
                var ua = Get<useragent>(bit, "frmUseragent");
                Check(ua, "chkUseragent");
                // The user agent is read from the list rather than fixed, because the test only
                // checks that whatever was shown gets saved.
                var agent = Get<ListBox>(ua, "lstUseragent").Text;
                Press(ua, "btnNext");
                var sc = Get<shortcut>(ua, "frmShortcut");
                Check(sc, "chkSystem");
                Check(sc, "chkDesktop");
                Press(sc, "btnNext");
                // Same back-navigation check one level deeper: the shortcut page must reappear
                // with chkDesktop still ticked.
                Press(Get<sort>(sc, "frmSort"), "btnBack");
                Assert.True(Ui.Run(() => sc.Visible && !Ui.Get<Form>(sc, "frmSort").Visible && Ui.Get<CheckBox>(sc, "chkDesktop").Checked));
                Press(sc, "btnNext");
                var so = Get<sort>(sc, "frmSort");
                Assert.Equal(wizard.Translations["btnFinish"], Get<Button>(so, "btnFinish").Text);
                Check(so, "chkSound", false);
                Press(so, "btnFinish");

                // The raw file must not contain the literal text vol= even though the parsed
                // settings below map vol to 70.
                Assert.DoesNotContain("vol=", File.ReadAllText("settings.ini"));
                var s = App.ReadSettings();
                // Every key written must be one of the default keys.
                Assert.Subset(new HashSet<string>(s.Keys), new HashSet<string>(App.DefaultSettings(dir).Keys));
                var keys = new[] { "lang", "vol", "sound", "bitrate", "bittime", "tracks", "savepath", "useragent", "tray", "autostart", "desk", "sort", "load", "last" };
                // Values line up with keys by position, e.g. savepath is dir/rec from the bitrate
                // page and desk and autostart are yes from the two shortcut boxes.
                Assert.Equal(new[] { "en", "70", "Default", "128", "128", "no", Path.Combine(dir, "rec"), agent, "no", "yes", "yes", "yes", "no", "yes" }, keys.Select(k => s[k]));
                Assert.True(File.Exists(Lnk(desk)) && File.Exists(Lnk(Startup)));
                // Single fails unless finishing opened exactly one new player.
                var player = Ui.Run(() => Application.OpenForms.OfType<netradio>().Except(old).Single());
                Assert.True(Ui.Run(() => player.Visible));
                Assert.Equal("70", Ui.Get<Dictionary<string, string>>(typeof(netradio), "einstellungen")["vol"]);
            }
            finally
            {
                Ui.Run(() =>
                {
                    // ToList materialises the matches before any Dispose, because closing forms
                    // changes OpenForms while it would still be enumerated.
                    foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "RadioBox-Wizard" || f is netradio && !old.Contains(f)).ToList())
                    {
                        if (f is netradio) Ui.Set(f, "appExit", false);
                        f.Hide(); f.Dispose();
                    }
                });
            }
        }

        [Fact]
        public void Wizard_CancelEndsTheProgramWithoutSettings()
        {
            var dir = App.Folder("wizard-cancel");
            // The program runs with its working directory and HOME both set to the fresh folder,
            // so the missing settings.ini check below looks in a folder nothing else wrote to.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(App.Bin, "RadioBox.exe") + "\"") { WorkingDirectory = dir, UseShellExecute = false };
            psi.EnvironmentVariables["HOME"] = dir;
            using (var prog = Process.Start(psi))
            {
                try
                {
                    // With --sync the search waits until the first wizard window is visible. Its
                    // id is kept to spot when a different page replaces it.
                    var first = Xdo("search --sync --onlyvisible --name RadioBox-Wizard");
                    Xdo("key --window " + first + " Return");
                    string page = null;
                    // Return advances the wizard. Polling until a visible window with the same
                    // name but another non-empty id shows the next page is up before Escape is
                    // sent.
                    Assert.True(SpinWait(() => (page = Xdo("search --onlyvisible --name RadioBox-Wizard")) != first && page != ""));
                    Assert.False(prog.HasExited);
                    Xdo("key --window " + page + " Escape");
                    // Escape on that page must end the process with code 0 within twenty seconds
                    // and leave no settings file.
                    Assert.True(prog.WaitForExit(20000));
                    Assert.Equal(0, prog.ExitCode);
                    Assert.False(File.Exists(Path.Combine(dir, "settings.ini")));
                }
                finally { if (!prog.HasExited) prog.Kill(); }
            }
        }

        static string Xdo(string args)
        {
            // timeout caps each xdotool call at 30 seconds. The first output line, trimmed, is the
            // first window id, or an empty string when nothing matched.
            using (var p = Process.Start(new ProcessStartInfo("timeout", "30 xdotool " + args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                return p.StandardOutput.ReadToEnd().Split('\n')[0].Trim();
            }
        }

        static bool SpinWait(Func<bool> ok)
        {
            // Up to 100 checks with a 200 ms sleep after each failed one, so it gives up after
            // about twenty seconds.
            for (int i = 0; i < 100; i++, System.Threading.Thread.Sleep(200)) if (ok()) return true;
            return false;
        }

        [Fact]
        public void About_OpensFromHelpAndTrayMenuAndClosesBackToThePlayer()
        {
            var p = App.Start("about");
            foreach (var item in new[] { "menuAbout", "mnuAbout" })
            {
                // The player is hidden first, so the visibility check after closing shows that the
                // about box brings it back, for both the help and tray menu items.
                Ui.Run(() => p.Hide());
                Ui.Click(p, item);
                var a = Ui.Run(() => Application.OpenForms.OfType<about>().Single());
                Assert.Equal(netradio.titel, Get<Label>(a, "lblTitel").Text);
                Press(a, "btnClose");
                Assert.True(Ui.Run(() => p.Visible && !Application.OpenForms.OfType<about>().Any()));
            }
        }

        [Fact]
        public void QuestionBox_TickStopsTheMuteQuestionAndSavesTheAnswer()
        {
            var p = App.Start("mutebox", s => s["mutebox"] = "yes");
            // The mute question is only asked while sound plays, so a station is started first.
            Play(p);
            var asked = Asked(DialogResult.Yes, true);
            Ui.Click(p, "menuSet");
            // Yes with the tick asks once, checks menuPause and saves mute as yes and mutebox as
            // no. A second menuSet then must not ask again.
            Assert.Single(asked);
            Assert.True(Get<MenuItem>(p, "menuPause").Checked);
            var s = App.ReadSettings();
            Assert.Equal(("no", "yes"), (s["mutebox"], s["mute"]));
            Press(Get<Form>(p, "frmSet"), "btnCancel");
            Ui.Click(p, "menuSet");
            Assert.Single(asked);
        }

        [Fact]
        public void QuestionBox_TickStopsTheSendQuestionAndSavesMailbox()
        {
            var p = App.Start("sendbox", s => s["sendbox"] = "yes");
            // Answering Yes with the tick must save sendbox no and mailbox yes, and leave the
            // metaText box named mail.
            var asked = Asked(DialogResult.Yes, true);
            Station(p, 0);
            Ui.Click(p, "noworkurlLabel");
            Assert.Single(asked);
            var s = App.ReadSettings();
            Assert.Equal(("no", "yes"), (s["sendbox"], s["mailbox"]));
            Assert.Equal("mail", Get<TextBox>(p, "metaText").Name);
        }

        [Fact]
        public void Shortcut_SettingsWritesShellLinksAndRemovesThemWhenCleared()
        {
            var p = App.Start("shortcut");
            // Desktop resolves to the current directory's Desktop folder, where the desktop link
            // is expected next to the startup link.
            var links = new[] { Lnk(Desktop(Directory.GetCurrentDirectory())), Lnk(Startup) };
            SetShortcuts(p, true);
            foreach (var l in links)
            {
                var b = File.ReadAllBytes(l);
                // Each link must start with this fixed 20-byte header, contain the executable path
                // in the default encoding with a closing NUL, and contain the startup folder in
                // UTF-16.
                Assert.Equal(new byte[] { 0x4C, 0, 0, 0, 1, 0x14, 2, 0, 0, 0, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46 }, b.Take(20));
                Assert.Contains(Latin(Encoding.Default.GetBytes(Application.ExecutablePath + "\0")), Latin(b));
                Assert.Contains(Latin(Encoding.Unicode.GetBytes(Application.StartupPath)), Latin(b));
            }
            Assert.Equal(("yes", "yes"), (App.ReadSettings()["desk"], App.ReadSettings()["autostart"]));
            SetShortcuts(p, false);
            // Clearing both boxes must delete both link files and save desk and autostart as no.
            Assert.DoesNotContain(links, File.Exists);
            Assert.Equal(("no", "no"), (App.ReadSettings()["desk"], App.ReadSettings()["autostart"]));
        }

        [Fact]
        public void QuestionBox_OnlyWhileSoundPlays_AndAsksAgainWithoutTick()
        {
            var p = App.Start("mutebox-rules", s => s["mutebox"] = "yes");
            var asked = Asked(DialogResult.No, false);
            // Before anything plays, opening hotkeys must not ask the mute question.
            Ui.Click(p, "menuHotkeys");
            Assert.Empty(asked);
            Play(p);
            Ui.Click(p, "menuHotkeys");
            Ui.Click(p, "menuHotkeys");
            // Without the tick, each of the two clicks asks again. No leaves pause off, so the
            // settings keep mutebox yes and mute no.
            Assert.Equal(2, asked.Count);
            Assert.False(Get<MenuItem>(p, "menuPause").Checked);
            var s = App.ReadSettings();
            Assert.Equal(("yes", "no"), (s["mutebox"], s["mute"]));
        }

        [Fact]
        public void SendQuestion_NoWithTickMailsTheReportAndAsksNoMore()
        {
            var p = App.Start("sendbox-no", s => s["sendbox"] = "yes");
            var asked = Asked(DialogResult.No, true);
            // Counts outbox pieces first. Skip(before - 1) later starts at the last earlier piece,
            // so text appended onto that line is still searched.
            var before = App.Http(App.Service + "outbox.txt").Split('\n').Length;
            var first = Station(p, 0).Text;
            Ui.Click(p, "noworkurlLabel");
            Station(p, 1);
            Ui.Click(p, "noworkurlLabel");
            // No with the tick asks only for the first report. The second report from another
            // station goes without a question, and both sendbox and mailbox become no.
            Assert.Single(asked);
            Assert.Equal(("no", "no"), (App.ReadSettings()["sendbox"], App.ReadSettings()["mailbox"]));
            var mails = App.Http(App.Service + "outbox.txt").Split('\n').Skip(before - 1).ToList();
            Assert.Contains(mails, m => m.Contains(first));
            Assert.NotEqual("mail", Get<TextBox>(p, "metaText").Name);
        }
    }
}
