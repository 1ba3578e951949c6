/*
 * Checks the player's first screen and its settings file against the English language file. Each
 * fact starts the program in a folder of its own. It then compares the station tree, the menus,
 * the window title, the settings file and the opened manual with texts read from language/en.lng.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RadioBox.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Maps each key=value line to its text, splitting at the first equals sign so later ones
        /// stay in the value; lines without one are skipped, and a repeated key would make
        /// ToDictionary throw.
        /// </summary>
        static Dictionary<string, string> Lng() =>
            File.ReadAllLines(Path.Combine("language", "en.lng")).Where(l => l.Contains("="))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));

        static List<string> Roots(netradio p) =>
            Ui.Run(() => Ui.Get<TreeView>(p, "RadioBaum").Nodes.Cast<TreeNode>().Select(n => n.Text).ToList());

        [Fact]
        public void Start_ShowsStationTreeAndMenusInLanguageTexts()
        {
            var p = App.Start("start");
            var lng = Lng();
            var roots = Roots(p);
            Assert.Contains("Topcharts", roots);
            Assert.Contains(lng["lblCommon"], roots);
            Assert.Contains(lng["lblUnchecked"], roots);
            Assert.Same(Ui.Get(p, "mainMenu"), Ui.Run(() => p.Menu));
            Assert.Equal(lng["mnuFile"], Ui.Get<MenuItem>(p, "menuFile").Text);
            Assert.StartsWith(lng["mnuPlay"], Ui.Get<ToolStripMenuItem>(p, "playLabel").Text);
            Assert.Equal(netradio.titel, Ui.Run(() => p.Text));
        }

        [Fact]
        public void Settings_AreWrittenEncryptedAndReadOnTheNextStart()
        {
            App.Start("settings", s => s["vol"] = "30");
            // Write_Settings is called by reflection; afterwards no plain line of settings.ini may
            // mention vol, so the value 70 is readable only through App.ReadSettings.
            Ui.Run(() => Ui.Call(typeof(netradio), "Write_Settings", "vol=", "70"));
            Assert.DoesNotContain(File.ReadAllLines("settings.ini"), l => l.Contains("vol"));
            Assert.Equal("70", App.ReadSettings()["vol"]);
            Assert.Equal("en", App.ReadSettings()["lang"]);
            // After App.Open restarts the program, the static einstellungen must hold 70, not the
            // 30 set at start.
            App.Open();
            Assert.Equal("70", Ui.Get<Dictionary<string, string>>(typeof(netradio), "einstellungen")["vol"]);
        }

        [Fact]
        public void Help_OpensTheManualAndListsEveryHotKey()
        {
            // The log is deleted first so only this run's opening can satisfy the wait.
            var log = Environment.GetEnvironmentVariable("BROWSER_LOG") ?? "/tmp/radiobox-browser.log";
            File.Delete(log);
            var p = App.Start("help");
            Ui.Click(p, "menuHelpme");
            Assert.True(Ui.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains(Path.Combine("Manual", "readme_en.htm"))));

            Ui.Click(p, "menuHotkeys");
            var text = Ui.Get<TextBox>(p, "metaText").Text;
            var lng = Lng();
            var keys = Ui.Get<Dictionary<string, string>>(typeof(netradio), "tasten");
            // The hotkey text must show each menu text without its & marks, a space, then the key
            // stored in tasten.
            foreach (var (function, key) in new[] { ("mnuStop", "1"), ("mnuVolUp", "4"), ("mnuRec", "8"), ("mnuSearch", "18"), ("btnReset", "14") })
                Assert.Contains(lng[function].Replace("&", "") + " " + keys[key], text);
        }
    }
}
