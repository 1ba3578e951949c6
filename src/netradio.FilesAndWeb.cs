/*
 * Network, settings and playlist-loading helpers of the main netradio form. httpDownload returns
 * server text that Update_Test and the token code build on, while Mail_Send fires a request to the
 * server's mail script without waiting for it. Write_Settings rewrites one encrypted line of
 * settings.ini and is used at shutdown to remember the playing station. GetDirectories walks a
 * folder tree recursively and hands each folder's playlist files to DateinamenAdd. For each
 * playlist it can parse, DateinamenAdd appends a node, a row in the shared station array and an
 * entry in tree, then advances StationIndex.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Un4seen.Bass;
using static RadioBox.crypt;

namespace RadioBox
{
    public partial class netradio : Form
    {
        // Antwort des Servers als Text; Fehler gehen an den Aufrufer
        private string httpDownload(string url)
        {
            // Exceptions from DownloadString are not caught here; Update_Test and tok_Write wrap
            // their calls in try/catch.
            WebClient wc = new WebClient();
            wc.Encoding = Encoding.UTF8;
            // The setting value "off" sends no User-Agent header at all; any other value is sent
            // verbatim.
            if (!_myUserAgent.Equals("off")) wc.Headers[HttpRequestHeader.UserAgent] = _myUserAgent;
            return wc.DownloadString(url);
        }

        // Mail über sendmail.php des Servers, mit liste die Zeilen von radio.rb dazu
        private void Mail_Send(string from, string to, string name, string betreff, string text, bool liste)
        {
            // With liste set, the full text of radio.rb is appended to the mail body when that
            // file exists.
            if (liste && File.Exists("radio.rb")) text += "\r\n" + File.ReadAllText("radio.rb");
            try
            {
                WebClient mail = new WebClient();
                mail.Encoding = Encoding.UTF8;
                // DownloadStringAsync returns at once and its result is never read, so sending
                // does not block the UI; '&' in subject and body is swapped for a placeholder word
                // before escaping so it cannot split the query.
                mail.DownloadStringAsync(new Uri(URL + "sendmail.php?from=" + from + "&to=" + to + "&bf=" + Uri.EscapeDataString(betreff.Replace("&", "AMPERSAND"))
                                    + "&msg=" + Uri.EscapeDataString(text.Replace("&", "AMPERSAND"))));
            }
            catch { }
        }

        /// <summary>
        /// Overload that fills sender, recipient and name with the fixed value used throughout the
        /// form.
        /// </summary>
        private void Mail_Send(string betreff, string text, bool liste)
        {
            Mail_Send("radiobox", "radiobox", "radiobox", betreff, text, liste);
        }

        // Eine Zeile der settings.ini (key wie "vol=") neu schreiben, jede Zeile verschlüsselt
        public static void Write_Settings(string key, string value)
        {
            // settings.ini must already exist, because ReadAllLines throws otherwise.
            List<string> zeilen = File.ReadAllLines("settings.ini").ToList();
            // Every line is decrypted before the prefix test, and the first match is replaced.
            // Keys include their '=' so that key "1=" does not match a stored "10=..." line.
            int i = zeilen.FindIndex(z => DecryptMessage(z, "ohne").StartsWith(key));
            // A key that is not found is appended at the end of the file, not under its section
            // header.
            if (i < 0) zeilen.Add(EncryptMessage(key + value, "ohne")); else zeilen[i] = EncryptMessage(key + value, "ohne");
            File.WriteAllLines("settings.ini", zeilen);
        }

        // Letzten Sender merken und beenden
        private void programm_Beenden()
        {
            // Link is stored only while the stream is not stopped; a stopped stream writes an
            // empty radio= value, which clears the saved station.
            Write_Settings("radio=", Bass.BASS_ChannelIsActive(stream) == BASSActive.BASS_ACTIVE_STOPPED ? "" : Link);
            all_Close();
        }

        private void netradio_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved only when appExit is set; other ways of closing skip
            // programm_Beenden.
            if (appExit) programm_Beenden();
        }

        // Neue Version auf dem Server?
        private void Update_Test()
        {
            try
            {
                // The server text is kept in einstellungen["version"] and is also shown in the
                // prompt.
                einstellungen["version"] = httpDownload(URL + ServicePath + "version").Trim();
                // Compares the first number found in the server text (e.g. "1.25" out of "v1.25
                // beta") with the last space-separated word of titel. Both are parsed with the
                // invariant culture so '.' is the decimal separator; any parse or network failure
                // ends in the empty catch, and then no prompt appears.
                if (double.Parse(Regex.Match(einstellungen["version"], @"\d+(\.\d+)?").Value, CultureInfo.InvariantCulture)
                    > double.Parse(titel.Substring(titel.LastIndexOf(' ') + 1), CultureInfo.InvariantCulture)
                    && MessageBox.Show(sprache["msgUpd"] + " " + einstellungen["version"] + "?", sprache["lblUpd"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Progress and completion handlers are attached before Save_Update starts the
                    // download.
                    WebClient wc = new WebClient();
                    wc.DownloadProgressChanged += DownloadStatusChanged;
                    wc.DownloadFileCompleted += DownloadCompleted;
                    Save_Update(wc);
                }
            }
            catch { }
        }

        // Unterordner als Knoten, Playlists eines Ordners mit Unterordnern unter "Unsorted"
        private void GetDirectories(DirectoryInfo[] dirs, TreeNode node, string[] files, DirectoryInfo di)
        {
            // Subfolders are ordered by name ignoring case, e.g. "jazz" before "Rock", so the tree
            // order does not depend on the file system.
            Array.Sort(dirs, (a, b) => string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));
            // Depth first: each subfolder becomes a child node and is processed with its own
            // subfolders and its playlist files. The extension test is case-sensitive, so a ".M3U"
            // file is not picked up.
            foreach (DirectoryInfo d in dirs)
                GetDirectories(d.GetDirectories(), node.Nodes.Add(d.Name), Directory.GetFiles(d.FullName).Where(s => s.EndsWith(".asx") || s.EndsWith(".m3u") ||
                               s.EndsWith(".wax") || s.EndsWith(".pls") || s.EndsWith(".ram") || s.EndsWith(".txt")).ToArray(), d);
            // When a folder also has subfolders, its own files go under an extra localized
            // "Unsorted" child so they do not mix with folder nodes; a leaf folder holds them
            // directly.
            if (files.Length != 0) DateinamenAdd(files, dirs.Length == 0 ? node : node.Nodes.Add(sprache["lblUnsorted"]));
        }

        // Jede Playlist wird ein Sender: Name der Datei, Stream-URL aus der Datei
        private void DateinamenAdd(string[] files, TreeNode node)
        {
            // Playlists are added in case-insensitive file-name order.
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            string ordner = node.Text;
            // Builds the folder path by walking up to the root, e.g. nodes Lists > Pop > Unsorted
            // give "Lists\Pop\Unsorted".
            for (TreeNode n = node.Parent; n != null; n = n.Parent) ordner = n.Text + "\\" + ordner;
            foreach (string datei in files)
            {
                Match m = Regex.Match(File.ReadAllText(datei), datei.EndsWith(".asx") || datei.EndsWith(".wax") ? "(?i)<ref[^>]*?href\\s*=\\s*[\"']?([^\"'\\s>]+)"
                                                                                                                  : "(?im)^\\s*(?:File\\d+\\s*=\\s*)?([a-z]+://\\S+)");
                // A file without a recognizable stream address gets neither a node nor a station
                // row.
                if (!m.Success) continue;
                TreeNode sender = node.Nodes.Add(Path.GetFileNameWithoutExtension(datei));
                // Column 0 is the display path with the Unsorted segment cut out, e.g.
                // "Lists\Pop\Unsorted\Radio1" becomes "Lists\Pop\Radio1". Column 1 is the stream
                // address and column 2 the playlist's full path.
                station[StationIndex, 0] = (ordner + "\\" + sender.Text).Replace(sprache["lblUnsorted"] + "\\", "");
                station[StationIndex, 1] = m.Groups[1].Value;
                station[StationIndex, 2] = Path.GetFullPath(datei);
                // Only the first station whose address equals the saved radio setting becomes
                // startSender.
                if (einstellungen["radio"].Trim().Equals(station[StationIndex, 1]) && startSender == null) startSender = sender;
                // recDatei follows the url setting, and a later matching station replaces an
                // earlier one.
                if (einstellungen["url"].Equals(station[StationIndex, 1])) recDatei = sender;
                // Node and station row are added together, so rows added here keep tree index and
                // StationIndex in step.
                tree.Add(sender); StationIndex++;
            }
        }
    }
}
