using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Un4seen.Bass;
using Xunit;

namespace RadioBox.Tests
{
    public class StationTests
    {
        static TreeView Tree(netradio p) => Ui.Get<TreeView>(p, "RadioBaum");
        static IEnumerable<TreeNode> All(TreeNodeCollection c) => c.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        static TreeNode Node(netradio p, string path) => Ui.Run(() => All(Tree(p).Nodes).FirstOrDefault(n => n.FullPath == path));
        static List<string> Paths(netradio p) => Ui.Run(() => All(Tree(p).Nodes).Select(n => n.FullPath).ToList());
        static string Link => Ui.Get<string>(typeof(netradio), "Link");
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
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, file)));
            File.WriteAllText(Path.Combine(dir, file), text);
        }

        static void Fav(string dir, params string[] lines) => File.WriteAllLines(Path.Combine(dir, "fav.rb"), lines.Select(App.Encrypt));

        [Fact]
        public void Start_ShowsFavouritesOwnStationsOnlineListsAndRecordings_AndPlaysTheLastStation()
        {
            var p = App.Start("st-start", s => { s["last"] = "yes"; s["radio"] = "http://radio.example:8000/thames"; }, d =>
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
            Assert.Equal("http://radio.example:8000/thames", Link);
            Assert.True(Playing);
            Assert.Equal("Gamma", Ui.Run(() => Tree(p).SelectedNode.Text));
            var paths = Paths(p);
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
            Assert.Equal(Path.GetFullPath("records/Old Show.mp3"), Select(p, "Recordings\\Old Show"));
            Assert.Equal(new[] { "Favorites", "My stations", "Topcharts", "General", "Unchecked stations", "Recordings" },
                Ui.Run(() => Tree(p).Nodes.Cast<TreeNode>().Select(n => n.Text).Where(t => t != "Unsorted").ToArray()));
        }
    }
}
