/* --------------------------------------------------------------------
 * Здесь описаны все функции, которые запускаются во время загрузки
 * программы netRadio.NET.
 * --------------------------------------------------------------------*/

using System; using System.IO; using System.Collections.Generic;
using System.Drawing; using System.Windows.Forms; using System.Net;
using System.Runtime.InteropServices; using System.Threading; using System.Linq;
using Un4seen.Bass;
using static RadioBox.crypt;
 
namespace RadioBox {
    public partial class netradio : Form {
        // Beim Erstellen des Programms ausgeführter Code
        private void netradio_Load(object sender, EventArgs e) {
            // Admin-Kennwort
            einstellungen.Add("admin", "");
            
            // Favoriten
            if (File.Exists("fav.rb")) {
                // The favourites file is read in one piece. Each line is one encrypted entry,
                // decrypted below with DecryptMessage and the argument "ohne".
                StreamReader sr = new StreamReader("fav.rb");
                string line = sr.ReadToEnd();
                // An empty favourites file is closed and deleted. No favourites node is built
                // then, so tree stays empty for the checks further down.
                if (line == string.Empty) { sr.Close(); File.Delete("fav.rb"); }
                else {
                    // rootNode is reused as the current working node by every section of this
                    // method. Here it holds the favourites node, whose label comes from the
                    // language table.
                    rootNode = new TreeNode(sprache["lblFav"]); rootNode.Expand();
                    parts = line.Split('\n');
                    // Each non-empty line is decrypted and added to sortierung with itself as both
                    // key and value. The loop below therefore walks the entries in that
                    // collection's key order rather than file order.
                    for (int i = 0; i < parts.Length; i++) if (parts[i] != string.Empty) { parts[i] = DecryptMessage(parts[i], "ohne"); sortierung.Add(parts[i], parts[i]); }
                    for (int i = 0; i < sortierung.Count; i++) {
                        // A decrypted entry has the form name|url|third field. The name becomes
                        // the node text, the trimmed URL goes to column 1 and the third field to
                        // column 2, which AfterSelect later tests for markers such as a "fav\\"
                        // prefix.
                        string[] split = sortierung.Values[i].Split('|');
                        // favoriten records each name once. A repeated name is skipped here but
                        // still gets its own node below.
                        if (!favoriten.ContainsKey(split[0])) favoriten.Add(split[0], split[0]);
                        rootNode.Nodes.Add(split[0]);
                        // Node i matches entry i because this loop alone fills the freshly created
                        // rootNode. The null test keeps the first favourite whose URL equals the
                        // saved "radio" setting, and that node is selected later when the last
                        // station is resumed.
                        if (einstellungen["radio"].Trim().Equals(split[1].Trim()) && startSender == null) startSender = rootNode.Nodes[i];
                        // Unlike startSender, recDatei is overwritten on every match, so it ends
                        // on the last favourite whose URL equals the "url" setting.
                        if (einstellungen["url"].Equals(split[1].Trim())) recDatei = rootNode.Nodes[i];
                        // station is a shared table with one row per playable node: column 0 is
                        // the display path, column 1 the stream link, column 2 a marker or path.
                        // StationIndex counts the filled rows and keeps growing through the
                        // recordings section. tree keeps the favourite nodes for the start-up
                        // selection.
                        tree.Add(rootNode.Nodes[i]); station[StationIndex, 0] = sprache["lblFav"] + "\\" + split[0]; station[StationIndex, 1] = split[1].Trim(); station[StationIndex, 2] = split[2];  StationIndex++;
                    }
                    // This reader is disposed only here. The empty-file branch above closed it
                    // earlier.
                    sr.Dispose();
                    RadioBaum.Nodes.Add(rootNode); Controls.Add(RadioBaum);
                }
            }
            // Eingene Radiostationen
            int foldercount = Directory.GetDirectories(basePath).Length;
            // Playlists are recognised by six extensions, matched case-sensitively with EndsWith.
            // With no subfolders, no playlist in basePath, no favourites and no server connection,
            // nothing could be listed, so the user is told and the program ends.
            if ((foldercount == 0 && (Directory.GetFiles(basePath).Where(s => s.EndsWith(".asx") || s.EndsWith(".m3u") || s.EndsWith(".wax") || 
                 s.EndsWith(".pls") || s.EndsWith(".ram") || s.EndsWith(".txt")).ToArray().Length == 0) && tree.Count == 0) && !verbindung) {
                MessageBox.Show(sprache["msgPlaylist"] + " " + sprache["msgEnd"], "Playlist"); programm_Beenden();
            }
            // The personal-stations node is built only when basePath has subfolders. Each
            // subfolder becomes child i, which GetDirectories fills from that folder's subfolders
            // and its own playlist files.
            if (Directory.GetDirectories(basePath).Length != 0) {
                rootNode = new TreeNode(sprache["lblPerson"]); 
                for (int i = 0; i < foldercount; i++) {
                    DirectoryInfo di = new DirectoryInfo(Directory.GetDirectories(basePath)[i]);
                    // rootNode.Tag is overwritten on each pass, so after the loop it holds the
                    // DirectoryInfo of the last subfolder.
                    rootNode.Nodes.Add(di.Name); rootNode.Tag = di;
                    GetDirectories(di.GetDirectories(), rootNode.Nodes[i], Directory.GetFiles(Directory.GetDirectories(basePath)[i]).Where(s => s.EndsWith(".asx") || s.EndsWith(".m3u") || 
                                   s.EndsWith(".wax") || s.EndsWith(".pls") || s.EndsWith(".ram") || s.EndsWith(".txt")).ToArray(), di);
                    string[] dateien = Directory.GetFiles(Directory.GetDirectories(basePath)[i]).Where(s => s.EndsWith(".asx") || s.EndsWith(".m3u") || s.EndsWith(".wax") ||
                                       s.EndsWith(".pls") || s.EndsWith(".ram") || s.EndsWith(".txt")).ToArray();
                    // A subfolder that holds both playlist files and further subfolders adds an
                    // extra top-level "unsorted" node. That node is added before the personal node
                    // itself at the next step.
                    if (dateien.Length != 0 && Directory.GetDirectories(Directory.GetDirectories(basePath)[i]).Length != 0) RadioBaum.Nodes.Add(new TreeNode(sprache["lblUnsorted"]));                   
                }
                // Adding the personal node last makes it the final top-level node, which the
                // loose-file section below relies on.
                RadioBaum.Nodes.Add(rootNode);
            }
            // Only playlists lying directly in basePath count here. Files inside subfolders were
            // already handled by GetDirectories.
            string[] files = Directory.GetFiles(basePath).Where(s => s.EndsWith(".asx") || s.EndsWith(".m3u") || s.EndsWith(".wax") || 
                             s.EndsWith(".pls") || s.EndsWith(".ram") || s.EndsWith(".txt")).ToArray();
            if (files.Length != 0) {
                // Without subfolders, a bare personal node is created here so the loose files
                // still have a parent node.
                if (Directory.GetDirectories(basePath).Length == 0) RadioBaum.Nodes.Add(sprache["lblPerson"]);
                // The unsorted playlists are attached to the last top-level node, which is the
                // personal-stations node just added either above or in the folder branch before.
                int aktiv = RadioBaum.Nodes.Count - 1; rootNode = RadioBaum.Nodes[aktiv];
                // A new "unsorted" child is appended to the personal node and becomes rootNode.
                // DateinamenAdd then fills it from the loose playlist files.
                rootNode.Nodes.Add(sprache["lblUnsorted"]); aktiv = rootNode.Nodes.Count - 1; rootNode = rootNode.Nodes[aktiv];
                DateinamenAdd(files, rootNode);
                // When there is no server connection, the tree is placed on the form at this
                // point.
                if (!verbindung) Controls.Add(RadioBaum);
            }
            
            // Internetabfrage
            if (verbindung) {
                // Top-Hits
                string topList = string.Empty; try { topList = httpDownload(URL + ServicePath + "top").Replace("AMPERSAND", "&"); } catch { topList = string.Empty; } sortierung.Clear();
                // A failed chart download leaves an empty string, so nothing is parsed. sortierung
                // was cleared just before, so the favourites entries are gone from it either way.
                if (topList.Trim().Length != 0) {
                    parts = topList.Split('\n'); string topCountry = string.Empty, topAreal = string.Empty, topCity = string.Empty;
                    // Blank and whitespace-only lines are skipped. AMPERSAND is replaced again per
                    // line, which has no effect after the whole-text replacement above.
                    for (int i = 0; i < parts.Length; i++) if (parts[i] != null && parts[i].Trim().Length != 0) {
                        string[] splitup = parts[i].Replace("AMPERSAND", "&").Split('|');
                        // Chart lines are country|areal|city|name|url; lines with fewer than three
                        // fields throw outside the try and stop the load.
                        topCountry = splitup[0].Trim(); topAreal = splitup[1].Trim(); topCity = splitup[2].Trim();                        
                        try {
                            // Worked example: country "Germany", areal "Bavaria", city "Munich"
                            // and name "Radio X" give the key "Radio X (Munich - Bavaria,
                            // Germany)". With the unknown-area marker as areal, the key is "Radio
                            // X (Munich, Germany)".
                            string einfuegen = topAreal.Equals("яяяunknownareal") ? "" : " - " + topAreal;
                            // The display key has the form "name (city - areal, country)"; the " - areal"
                            // part is dropped when the areal is the unknown-area marker.
                            sortierung.Add(splitup[3] + " (" + topCity + einfuegen + ", " + topCountry + ")", topCountry + "|" + topAreal + "|" + topCity + "|" + splitup[3] + "|" + splitup[4]);
                            // A line with fewer than five fields, or a duplicate record, throws
                            // inside the try. The empty catch then silently skips the rest of that
                            // line.
                            CityCountryCharts.Add(topCountry + "|" + topAreal + "|" + topCity + "|" + splitup[3] + "|" + splitup[4], topCountry);
                            // filter maps the trimmed URL to the full record. There is no
                            // ContainsKey test here, so a repeated chart URL throws after the
                            // entry is already in sortierung and CityCountryCharts.
                            filter.Add(splitup[4].Trim(), topCountry + "|" + topAreal + "|" + topCity + "|" + splitup[3] + "|" + splitup[4]); 
                        }
                        catch { }
                    }
                }
                // internet_hinzufuegen builds the chart section from the current content of
                // sortierung, with the tag "charts" and false as the third argument.
                internet_hinzufuegen("Topcharts", "charts", false);
                // Internet
                string commonList = string.Empty;
                // The common list is requested in the language from the settings, with "en" as the
                // fallback when that request throws. An exception from the fallback request is not
                // caught here.
                try { commonList = httpDownload(URL + ServicePath + einstellungen["lang"]); } catch { commonList = httpDownload(URL + ServicePath + "en"); } sortierung.Clear();
                parts = commonList.Split('\n'); string country = string.Empty, areal = string.Empty, city = string.Empty;
                // Only station lines of the form name|url are used: a line with more than two
                // fields is skipped by the continue.
                for (int i = 0; i < parts.Length; i++) if (parts[i] != null && parts[i].Length != 0) {
                    // A line without '|' starts a new country, "||" starts an areal, and a single
                    // leading '|' starts a city; later station lines inherit the most recent
                    // three values.
                    if (!parts[i].Contains("|")) country = parts[i].Trim(); else
                    if (parts[i].StartsWith("||")) areal = parts[i].Replace("|", "").Trim(); else if (parts[i].StartsWith("|")) city = parts[i].Replace("|", "").Trim();
                    else if (parts[i].Contains("|")) { string[] split = parts[i].Split('|'); if (split.Length > 2) continue;
                        // The sort flag picks the key form. Without sort, the key is the display
                        // text "name (city - areal, country)". With sort, it is the path
                        // country|areal|city|name|url, and filter stores the raw line instead of
                        // four fields.
                        try { if (!sort) {  
                            string einfuegen = areal.Equals("яяяunknownareal") ? "" : " - " + areal;
                            sortierung.Add(split[0] + " (" + city + einfuegen + ", " + country + ")", country + "|" + areal + "|" + city + "|" + split[0] + "|" + split[1]);
                            // CityCountry is keyed by four fields without the URL. The same name
                            // twice in one city throws here, and the catch then also skips the
                            // filter entry.
                            CityCountry.Add(country + "|" + areal + "|" + city + "|" + split[0], country);
                            // The first URL stored in filter wins, so entries that came from the
                            // charts keep their record.
                            if (!filter.ContainsKey(split[1].Trim())) filter.Add(split[1].Trim(), country + "|" + areal + "|" + city + "|" + split[0]); }
                            else { sortierung.Add(country + "|" + areal + "|" + city + "|" + split[0] + "|" + split[1], country + "|" + areal + "|" + city + "|" + split[0] + "|" + split[1]);
                                CityCountry.Add(country + "|" + areal + "|" + city + "|" + split[0], country); if (!filter.ContainsKey(split[1].Trim())) filter.Add(split[1].Trim(), parts[i]); }
                        } catch { }                            
                    }
                }
                // With a "version" setting ending in "p", radio.rb is deleted once it is older
                // than seven days. For example, written ten days ago, AddDays(7) gives three days
                // ago, which is earlier than now. radio_rb is then called, and any exception from
                // this block is ignored.
                try {
                    if (einstellungen["version"].EndsWith("p")) {
                        if (File.Exists("radio.rb")) if (File.GetLastWriteTime("radio.rb").AddDays(7) < DateTime.Now) File.Delete("radio.rb");
                        radio_rb("Список радиостанций"); 
                    }
                } catch { }
                // Clearing sortierung after the common section starts the unchecked list empty, so
                // it does not carry the common entries.
                internet_hinzufuegen(sprache["lblCommon"], "int", sort); sortierung.Clear();
                // Check
                string uncheckedList = string.Empty; try { uncheckedList = httpDownload(URL + ServicePath + "unchecked"); } catch { uncheckedList= string.Empty; } sortierung.Clear();
                // A list of at most one non-space character is treated as empty.
                if (uncheckedList.Trim().Length > 1) {
                    parts = uncheckedList.Split('\n'); string uncheckedCountry = string.Empty, uncheckedAreal = string.Empty, uncheckedCity = string.Empty;
                    for (int i = 0; i < parts.Length; i++) if (parts[i] != null && parts[i].Trim().Length != 0) {
                        string[] splitup = parts[i].Replace("AMPERSAND", "&").Split('|');
                        // Unchecked lines use the same five-field chart layout. Fewer than three
                        // fields throws outside the try.
                        uncheckedCountry = splitup[0].Trim(); uncheckedAreal = splitup[1].Trim(); uncheckedCity = splitup[2].Trim();
                        // The same sort switch as for the common list applies. Without sort, the
                        // key is the display text. With sort, it is the full path, and
                        // CityCountryUnchecked is keyed by all five fields in both cases.
                        try { if (!sort) { 
                            string einfuegen = uncheckedAreal.Equals("яяяunknownareal") ? "" : " - " + uncheckedAreal;
                            sortierung.Add(splitup[3] + " (" + uncheckedCity + einfuegen + ", " + uncheckedCountry + ")", uncheckedCountry + "|" + uncheckedAreal + "|" + uncheckedCity + "|" + splitup[3] + "|" + splitup[4]);
                            CityCountryUnchecked.Add(uncheckedCountry + "|" + uncheckedAreal + "|" + uncheckedCity + "|" + splitup[3] + "|" + splitup[4], uncheckedCountry);
                            // A URL already known from the charts or the common list is not added
                            // again.
                            if (!filter.ContainsKey(splitup[4].Trim())) filter.Add(splitup[4].Trim(), uncheckedCountry + "|" + uncheckedAreal + "|" + uncheckedCity + "|" + splitup[3] + "|" + splitup[4]); }
                            else { sortierung.Add(uncheckedCountry + "|" + uncheckedAreal + "|" + uncheckedCity + "|" + splitup[3] + "|" + splitup[4], uncheckedCountry + "|" + uncheckedAreal + "|" + uncheckedCity + "|" + splitup[3] + "|" + splitup[4]);
                                CityCountryUnchecked.Add(uncheckedCountry + "|" + uncheckedAreal + "|" + uncheckedCity + "|" + splitup[3] + "|" + splitup[4], uncheckedCountry); if (!filter.ContainsKey(splitup[4].Trim())) filter.Add(splitup[4].Trim(), parts[i]); }                            
                        } catch { }
                    }
                }
                // The unchecked section is added with the "check" tag and the same sort flag.
                internet_hinzufuegen(sprache["lblUnchecked"], "check", sort);
            }

            // Aufnahmen
            if (Directory.Exists(einstellungen["savepath"])) {
                // Every file in the recordings folder is listed, whatever its extension.
                string[] aufnahmen = Directory.GetFiles(einstellungen["savepath"]);
                if (aufnahmen.Length != 0) {
                    rootNode = new TreeNode(sprache["lblRec"]);
                    for (int i = 0; i < aufnahmen.Length; i++) {
                        // The node text drops the extension, so two recordings that differ only by
                        // extension show the same name.
                        string song = Path.GetFileNameWithoutExtension(aufnahmen[i]); rootNode.Nodes.Add(song);
                        song = Path.GetFullPath(aufnahmen[i]);
                        // Column 2 holds the full path, so AfterSelect can recognise ".mp3"
                        // recordings and hide the recording actions for them.
                        station[StationIndex, 0] = sprache["lblRec"] + "\\"  + Path.GetFileNameWithoutExtension(aufnahmen[i]); station[StationIndex, 1] = song; station[StationIndex, 2] = Path.GetFullPath(aufnahmen[i]); StationIndex++;
                    }
                    RadioBaum.Nodes.Add(rootNode); Controls.Add(RadioBaum);
                }
            }

            // Setting SelectedNode raises AfterSelect, so the menus are first arranged for the
            // first top-level node.
            if (RadioBaum.Nodes[0] != null) RadioBaum.SelectedNode = RadioBaum.Nodes[0];

            // Nothing plays yet, so the stop and info items are hidden and any open channel is
            // stopped.
            stopLabel.Visible = false; mnuStop.Visible = false; menuStop.Visible = false; infoLabel.Visible = false; menuInfo.Visible = false;
            Bass.BASS_ChannelStop(stream); 
            
            // With no saved station and "load" set to yes, the start sound plays.
            // BASS_STREAM_AUTOFREE releases that stream when it ends.
            if (einstellungen["radio"].Trim().Length == 0 && einstellungen["load"].Equals("yes")) Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\start.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false);
            else {
                try {
                    // The last station is resumed only when a favourite matched the saved URL and
                    // "last" is yes. StationIndex is then pointed back at the row of the selected
                    // node.
                    if (startSender != null && einstellungen["last"].Equals("yes")) {
                        Link = einstellungen["radio"]; PlayStart(Link); 
                        // Otherwise the favourites node is selected through tree[0].Parent. With
                        // no favourites this throws, and the catch falls back to the start sound.
                        RadioBaum.SelectedNode = startSender; StationIndex = IndexOfSender(1); } 
                    else { RadioBaum.SelectedNode = tree[0].Parent; if (einstellungen["load"].Equals("yes")) Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\start.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false); }
                } catch { if (einstellungen["load"].Equals("yes")) Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\start.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false); }
            }
            // Fenster sichtbar im Vordergrund oder Tray.
            if (einstellungen["tray"].Equals("no")) { BringToFront(); SetForegroundWindowEx(this); BringToFront(); SetForegroundWindowEx(this); Activate(); } else WindowState = FormWindowState.Minimized;
            
            // Hotkeys setzen.
            atomName = Thread.CurrentThread.ManagedThreadId.ToString("X8") + this.GetType().FullName;
            // The atom name joins the thread id as eight hex digits with the class name, for
            // example "00000001RadioBox.netradio". The atom value serves as the hotkey id.
            HotkeyID = GlobalAddAtom(atomName);
            // Reading Handle creates the window handle if it does not exist yet. RegisterHotKey
            // below needs that handle.
            windowHandle = this.Handle;
            // Play/Pause is registered with no modifier.
            RegisterHotKey(Handle, HotkeyID, 0, (int)Keys.MediaPlayPause);
            // Shift+Escape uses the id offset by 100 to keep it apart from play/pause.
            RegisterHotKey(Handle, HotkeyID + 100, MOD_SHIFT, (int)Keys.Escape);
            // The Play/Pause key name is stored under "0" in tasten before Reg_Key is called.
            tasten.Add("0", Keys.MediaPlayPause.ToString());
            Reg_Key();

            // menuLabel runs last, after the tree, playback and hotkeys are set up.
            menuLabel();
        }

        // Wenn ein Radiosender ausgewählt wird, und anfängt zu spielen.
        private void RadioBaum_AfterSelect(object sender, TreeViewEventArgs e) {
            // Wenn ein anderer Sender ausgewält wird, anzeigen- und invisible.
            // Play-related items are shown only while the stream is actually playing; pause or
            // stopped counts as not playing.
            if (Bass.BASS_ChannelIsActive(stream) == BASSActive.BASS_ACTIVE_PLAYING) {
                // Each block below can override the visibility set by an earlier one, so their
                // order decides the final menu state.
                stopLabel.Visible = true; mnuStop.Visible = true; menuStop.Visible = true; frmSearch.cmStop.Visible = true; menuVolmin.Visible = true; menuVolmax.Visible = true;  menuPause.Visible = true;
                playLabel.Visible = false; menuPlay.Visible = false; frmSearch.cmPlay.Visible = false; infoLabel.Visible = true; menuInfo.Visible = true; frmSearch.cmInfo.Visible = true;
                recLabel.Visible = true; menuRec.Visible = true; frmSearch.cmRec.Visible = true;
            } else {
                mnuStop.Visible = false; menuStop.Visible = false; stopLabel.Visible = false; frmSearch.cmStop.Visible = false; menuVolmin.Visible = false; menuVolmax.Visible = false;  menuPause.Visible = false;
                playLabel.Visible = true; menuPlay.Visible = true; frmSearch.cmPlay.Visible = true; infoLabel.Visible = false; menuInfo.Visible = false; frmSearch.cmInfo.Visible = false;
                recLabel.Visible = false; menuRec.Visible = false; frmSearch.cmRec.Visible = false;
            }
            // During a timed recording, only its stop item is shown, never the start item.
            if (isTimedRecording) {
                timerecLabel.Visible = false; menuTimerec.Visible = false; frmSearch.cmRectime.Visible = false;
                rectimestopLabel.Visible = true; menuRectimestop.Visible = true; frmSearch.cmRectimestop.Visible = true;
            } else {
                rectimestopLabel.Visible = false; menuRectimestop.Visible = false; frmSearch.cmRectimestop.Visible = false;
                timerecLabel.Visible = true; menuTimerec.Visible = true; frmSearch.cmRectime.Visible = true;    
            }
            // A node with children is a folder. It can be opened, but every station action is
            // hidden, including the play item the first block may have shown.
            if (RadioBaum.SelectedNode.Nodes.Count != 0) { 
                openLabel.Visible = true; menuOpen.Visible = true;
                closeLabel.Visible = false; menuClose.Visible = false;                
                playLabel.Visible = false; menuPlay.Visible = false; menuVolmin.Visible = false; menuVolmax.Visible = false;  menuPause.Visible = false; frmSearch.cmPlay.Visible = false;
                favrenameLabel.Visible = false; menuFavrename.Visible = false; favpublicLabel.Visible = false; menuFavpublic.Visible = false;
                favoritesLabel.Visible = false; menuAdd.Visible = false; frmSearch.cmAdd.Visible = false; 
                recLabel.Visible = false; menuRec.Visible = false; frmSearch.cmRec.Visible = false;
                timerecLabel.Visible = false; menuTimerec.Visible = false; frmSearch.cmRectime.Visible = false;
                deleteLabel.Visible = false; menuDelete.Visible = false; frmSearch.cmDel.Visible = false;
                menuUrlshow.Visible = false; noworkurlLabel.Visible = false; menuNoworkurl.Visible = false; frmSearch.cmNowork.Visible = false;
            } else { openLabel.Visible = false; menuOpen.Visible = false; openLabel.Visible = false;
                closeLabel.Visible = true; menuClose.Visible = true; favoritesLabel.Visible = true; menuAdd.Visible = true; frmSearch.cmAdd.Visible = true;
                noworkurlLabel.Visible = true; menuNoworkurl.Visible = true; frmSearch.cmNowork.Visible = true; deleteLabel.Visible = true; menuDelete.Visible = true;
                frmSearch.cmDel.Visible = true; menuUrlshow.Visible = true;
            }
            
            // For a leaf node, IndexOfSender(1) looks up its row in station. A result of 7777777
            // removes the node from the tree.
            if (RadioBaum.SelectedNode.GetNodeCount(false) == 0) {
                int row = IndexOfSender(1);
                if (row == 7777777 && RadioBaum.SelectedNode.GetNodeCount(false) == 0) {
                    RadioBaum.SelectedNode.Remove();
                } else {
                    // Link is set from column 1, so a later play action starts this row's stream.
                    Link = station[row, 1];
                    // A column 2 value ending in ".mp3" marks a recording, for which recording and
                    // timed recording are hidden.
                    if (station[row, 2].EndsWith(".mp3")) {
                        recLabel.Visible = false; menuRec.Visible = false; frmSearch.cmRec.Visible = false;
                        timerecLabel.Visible = false; menuTimerec.Visible = false; frmSearch.cmRectime.Visible = false;
                    }
                    // A "fav\\" prefix marks a favourite. It cannot be added again but can be
                    // renamed or published.
                    if (station[row, 2].StartsWith("fav\\")) {
                        favoritesLabel.Visible = false; menuAdd.Visible = false; frmSearch.cmAdd.Visible = false;
                        favrenameLabel.Visible = true; menuFavrename.Visible = true;
                        favpublicLabel.Visible = true; menuFavpublic.Visible = true;
                    }
                    // Rows tagged "int" (any case) or "charts" come from the server lists. They
                    // cannot be deleted but can be reported as not working; all other rows get the
                    // opposite choice.
                    if (station[row, 2].ToLower().Equals("int") || station[row, 2].Equals("charts")) { deleteLabel.Visible = false; menuDelete.Visible = false; frmSearch.cmDel.Visible = false;
                        menuUrlshow.Visible = false; noworkurlLabel.Visible = true; menuNoworkurl.Visible = true; frmSearch.cmNowork.Visible = true;
                    } else { deleteLabel.Visible = true; menuDelete.Visible = true; frmSearch.cmDel.Visible = true; menuUrlshow.Visible = true;
                        noworkurlLabel.Visible = false; menuNoworkurl.Visible = false; frmSearch.cmNowork.Visible = false;
                    }
                }
            }
        }
        
        // Wenn auf den Sendernamen geklickt wird, und stoppt oder startet den Sender.
        private void RadioBaum_Click(object sender, EventArgs e) {
            // Clicking a leaf looks up its row, stops the current stream and starts that row's
            // link. Clicks on folders do nothing here.
            if (RadioBaum.SelectedNode.GetNodeCount(false) == 0) { StationIndex = IndexOfSender(1); PlayStop(); Link = station[StationIndex, 1]; PlayStart(Link); }
        }
        // Die Werte aus der settings.ini lesen.
        private void Settings_Load() {
            // Each settings line is decrypted first. Lines starting with "{" and empty lines are
            // skipped.
            string zeile = string.Empty;
            StreamReader sr1 = new StreamReader("settings.ini");
            while (!sr1.EndOfStream) {
                zeile = sr1.ReadLine();
                zeile = DecryptMessage(zeile, "ohne");
                // The key is the text before the first "=" and the value everything after it, so
                // "lang=de" gives key "lang" and value "de". A line without "=" makes Substring
                // throw, and a repeated key makes Add throw.
                if (!zeile.StartsWith("{") && zeile != string.Empty) einstellungen.Add(zeile.Substring(0, zeile.IndexOf("=")), zeile.Substring(zeile.IndexOf("=") + 1));
            }
            sr1.Close(); sr1.Dispose();
        }
        // Bass initialisieren.   
        private void Bass_Load() {            
            // All configuration and plugin loading depends on a successful BASS_Init for the
            // chosen device at 44100 Hz.
            if (Bass.BASS_Init(sound, 44100, 0, IntPtr.Zero)) {
                // The user agent string is copied to unmanaged ANSI memory, and the pointer is
                // kept in _myUserAgentPtr.
                _myUserAgentPtr = Marshal.StringToHGlobalAnsi(_myUserAgent);
                // The network timeout is 3000 milliseconds.
                Bass.BASS_SetConfigPtr(BASSConfig.BASS_CONFIG_NET_AGENT, _myUserAgentPtr); Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_NET_TIMEOUT, 3000);
                Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_NET_PLAYLIST, 1);
                Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_AAC_MP4, true);
                Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_AC3_DYNRNG, true);
                Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_MP4_VIDEO, true);
                // Every DLL in the plugins folder is loaded as a BASS plugin. The file list is
                // fetched again on each pass.
                string[] t = Directory.GetFiles("plugins", "*.dll");
                for (int i = 0; i < t.Length; i++) Bass.BASS_PluginLoad(Directory.GetFiles("plugins", "*.dll")[i]); 
            }
        }
        // Sprache nach Ländercode wählen.
        public void System_Language() {
            // For a de-DE culture the code is "de". It is used only when no language is set, and
            // only if language\de.lng exists; otherwise "en" is chosen.
            string countryCode  =  System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            if (einstellungen["lang"] == null || einstellungen["lang"] == string.Empty) {
                string[] sprachen = Directory.GetFiles("language", "*.lng");
                for (int i = 0; i < sprachen.Length; i++) {
                    if (countryCode.Equals(Path.GetFileNameWithoutExtension(sprachen[i]))) { einstellungen["lang"] = countryCode; break; } 
                }
                if (einstellungen["lang"] == null || einstellungen["lang"] == string.Empty) einstellungen["lang"] = "en";
            }
        }
        // Sprache aus der lng.-Datei lesen.
        private void Read_LngFile() {
            string zeile = string.Empty;
            // Only lines starting with msg, lbl, mnu or btn are kept, split at the first "=". For
            // example, "btnOk=OK" gives key "btnOk". A repeated key makes Add throw.
            StreamReader sr1 = new StreamReader(Path.Combine("language", einstellungen["lang"] + ".lng"));
            while (!sr1.EndOfStream) {
                    zeile = sr1.ReadLine();
                    if ((zeile.StartsWith("msg") || zeile.StartsWith("lbl") || zeile.StartsWith("mnu") || zeile.StartsWith("btn")) && zeile != string.Empty) sprache.Add(zeile.Substring(0, zeile.IndexOf("=")), zeile.Substring(zeile.IndexOf("=") + 1));
            }
            sr1.Close();
        }
        // Ist eine Verbindung aufzubauen.
        private void Inet_Server_Connect() {
            // If the public host does not answer, or the check throws, the program ends. An
            // unreachable radio server only clears verbindung, so the load continues without the
            // internet lists.
            try { if (!IsConnectionAvailable("www.google.com")) { Bass.BASS_ChannelStop(stream); MessageBox.Show(sprache["msgInet"], sprache["lblInet"]); programm_Beenden(); } } 
              catch { Bass.BASS_ChannelStop(stream); MessageBox.Show(sprache["msgInet"], sprache["lblInet"]); programm_Beenden(); }
            try { if (!IsConnectionAvailable(URL.Substring(URL.IndexOf("://") + 3).Replace("/", ""))) { Bass.BASS_ChannelStop(stream); MessageBox.Show(sprache["msgServer"], sprache["lblInet"]); verbindung = false; } }
              catch { Bass.BASS_ChannelStop(stream); MessageBox.Show(sprache["msgServer"], sprache["lblInet"]); verbindung = false; }
        }
        // Antwotet die externe Website.
        public bool IsConnectionAvailable(string url) {
            // The result is true only when a reply arrives within 5000 milliseconds with status
            // Success. A PingException gives false, and other exceptions reach the caller.
            bool returnValue = false; System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
            try { System.Net.NetworkInformation.PingReply pingReply = ping.Send(url, 5000); returnValue = pingReply.Status == System.Net.NetworkInformation.IPStatus.Success;}
            catch (System.Net.NetworkInformation.PingException) { } ping.Dispose(); return returnValue;
        }
    } // Ende der Klasse
} // Ende des Namensraums
