using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

using Un4seen.Bass;
using Un4seen.Bass.Misc;
using Un4seen.Bass.AddOn.Tags;
using Microsoft.Win32;

namespace RadioBox
{
    public partial class netradio : Form
    {
        [DllImport("User32.dll")]private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("User32.dll")]public static extern int AttachThreadInput(IntPtr idAttach, IntPtr idAttachTo, bool fAttach);

        [DllImport("User32.dll")]public static extern IntPtr GetForegroundWindow();

        [DllImport("User32.dll")]public static extern IntPtr GetWindowThreadProcessId(IntPtr hwnd, IntPtr lpdwProcessId);

        /// <summary>
        /// Brings the given form to the front even when another thread or process owns the
        /// foreground window. Accessing Handle creates the window if it does not exist yet.
        /// </summary>
        public static void SetForegroundWindowEx(Form window)
        {

            IntPtr handle = window.Handle;
            IntPtr foreThread = GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero);
            IntPtr appThread = GetWindowThreadProcessId(handle, IntPtr.Zero);
                                
            // TopMost is set before the focus call and taken off again afterwards, so the window
            // comes to the front once and does not stay above all others.
            window.TopMost = true;
            // When both windows share a thread, no input attach is needed.
            if (foreThread == appThread)
            {
                SetForegroundWindow(handle);
            }
            else
            {
                // Windows may refuse SetForegroundWindow to a thread that does not own the
                // foreground input. Attaching this window's thread to the foreground thread's
                // input queue for the duration of the call lets the switch go through; the queues
                // are detached again right after.
                AttachThreadInput(appThread, foreThread, true);
                SetForegroundWindow(handle);
                AttachThreadInput(appThread, foreThread, false);
            }
            window.TopMost = false;
 
        }

        
        public const int MOD_ALT = 0x0001, MOD_WIN = 0x0008, MOD_CONTROL = 0x0002, MOD_SHIFT = 0x0004, WM_HOTKEY = 0x0312;

        #region HotKey
        // declaration of fuctions in User32.dll used for hotkeys / Funktionen
        [DllImport("user32.dll", SetLastError = true)]public static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);
        [DllImport("user32.dll")]public static extern bool UnregisterHotKey(IntPtr hWnd, int id);
        [DllImport("kernel32", SetLastError = true)]public static extern short GlobalAddAtom(string lpString);
        [DllImport("kernel32", SetLastError = true)]public static extern short GlobalDeleteAtom(short nAtom);
        // Property to get or set the system-wide unique identifier for a hotkey
        // System-weiter eindeutiger Bezeichner für Hotkeys

        public static short HotkeyID
        {
            get { return hotkeyValue; }
            private set { hotkeyValue = value; }
        }
        #endregion

        #region variable
        private TreeNode rootNode, recDatei, startSender;
        private shifttime frmShiftTime;
        private Dictionary<string, string> translator = new Dictionary<string, string>();
        private SortedList<string, string> sortierung = new SortedList<string, string>();
        private SortedList<string, string> filter = new SortedList<string, string>();
        private SortedList<string, string> radiodb = new SortedList<string, string>();
        private SortedList<string, string> favoriten = new SortedList<string, string>();
        private List<string> gekauft = new List<string>();

        private Settings frmSet;
        private maske frmMaske;
        private agent frmUseragent;
        private string kennwort = "PLACEHOLDER_PASSWORD";

        private search frmSearch = new search();

        private string[] parts = null;

        /// <summary>
        /// Standardeinstellung für Sender-Liste - Speicherort für empfangene temporäre Playlists
        /// Default for station list - Location for recieved temporary playlists
        /// </summary>
        private string basePath = "playlist";

        /// <summary>
        /// Lautstärke der Soundkarte
        /// Soundcard volume
        /// </summary>
        private float savedVolume = 0;

        /// <summary>
        /// Datum + Zeit für Recorder-Timing
        /// Date + time for recorder timing
        /// </summary>
        private string recFile = String.Empty;
        private List<string> recFiles = new List<string>();
        /// <summary>
        /// Dateiname für Recorder-Timing
        /// File name for recorder timing
        /// </summary>
        private string recTitle = String.Empty;
        private string recZeitname = "";
        private string startDat = String.Empty;
        private string endDat = String.Empty;
        private DateTime recTimeTick = DateTime.MinValue;
        private string streamPause = String.Empty;
        private Un4seen.Bass.Misc.EncoderLAME _EncoderLAME = null;
        private Un4seen.Bass.DOWNLOADPROC myDownloadProc;
        private Un4seen.Bass.RECORDPROC myRecProc = null;
        private byte[] data;
        private Un4seen.Bass.SYNCPROC mySync = null;
        public static Un4seen.Bass.AddOn.Tags.TAG_INFO tagInfo = new TAG_INFO();
        private int StationIndex = 0, ResumeIndex = 0, sound = -1, bitrate = 128;

        public static int iGBL;
        private bool appExit = true, Tracks = true, sort = false, searchSite = false, mute = true, mp3 = false, Rec = false, syncMeta = false;

        /// <summary>
        /// Windows-user information
        /// </summary>
        public static int iSHIFT = 1, iCTRL = 1, iWIN = 1, iALT = 1, iKey = 0;
        public static string idx;
        private static short hotkeyValue = 0;
        private string atomName;
        public static System.IntPtr windowHandle;
        /// <summary>
        /// Agent
        /// </summary>
        public static IntPtr _myUserAgentPtr = IntPtr.Zero;
        /// <summary>
        /// Update-Timer
        /// </summary>
        private DateTime test101ru = ruTime;

        private string fileExtension = "mp3";
        System.IO.FileStream fileStream = null;
        #endregion

        #region controls
        private TreeView RadioBaum;
        private System.Windows.Forms.Timer statusTimer;
        private System.Windows.Forms.Timer recTime;
        private ContextMenuStrip kontextMnu;
        private ToolStripMenuItem mnuOpen;
        private ToolStripMenuItem mnuStop;
        private ToolStripMenuItem mnuAbout;
        private ToolStripMenuItem mnuRectimestop;
        private ToolStripMenuItem mnuSet;
        private ToolStripMenuItem mnuExit;
        private NotifyIcon trayIcon;
        private ContextMenuStrip radioTreeMenu;
        private ToolStripMenuItem openLabel;
        private ToolStripMenuItem stopLabel;
        private ToolStripMenuItem rectimestopLabel;
        private ToolStripMenuItem playLabel;
        private ToolStripMenuItem recLabel;
        private ToolStripMenuItem timerecLabel;
        private ToolStripMenuItem closeLabel;
        private ToolStripMenuItem noworkurlLabel;
        private ToolStripMenuItem favoritesLabel;
        private ToolStripMenuItem deleteLabel;
        private ToolStripMenuItem infoLabel;
        private ToolStripMenuItem aboutLabel;
        private ToolStripMenuItem setLabel;
        private ToolStripMenuItem exitLabel;
        private TextBox metaText;
        private ToolStripMenuItem searchLabel;
        private Button btnExit;
        private ToolStripMenuItem helpLabel;
        private ToolStripMenuItem mnuHelp;
        private SaveFileDialog saveFile;
        private ToolStripMenuItem noworkurlmailLabel;
        private ToolStripMenuItem infosoundLabel;
        private ToolStripMenuItem urlopenLabel;
        private Label lblText;
        private Button btnCancel;
        private Button btnPublic;
        private Button btnAdd;
        private ListBox lstBuy;
        private ToolStripMenuItem urlshowLabel;
        private ToolStripComboBox mnuUseragent;
        private ToolStripMenuItem agentLabel;
        private ToolStripMenuItem favrenameLabel;
        private ToolStripMenuItem favpublicLabel;
        private ToolStripMenuItem trayLabel;
        private MainMenu mainMenu;
        private MenuItem menuFile;
        private MenuItem menuUrlopen;
        private MenuItem menuOpen;
        private MenuItem menuClose;
        private MenuItem menuPublic;
        private MenuItem menuShare;
        private MenuItem menuTray;
        private MenuItem menuExit;
        private MenuItem menuEdit;
        private MenuItem menuSearch;
        private MenuItem menuDelete;
        private MenuItem menuNoworkurl;
        private MenuItem menuVolmin;
        private MenuItem menuVolmax;
        private MenuItem menuPause;
        private MenuItem menuInfo;
        private MenuItem menuUrlshow;
        private MenuItem menuTools;
        private MenuItem menuPlay;
        private MenuItem menuStop;
        private MenuItem menuRec;
        private MenuItem menuTimerec;
        private MenuItem menuRectimestop;
        private MenuItem menuFavorites;
        private MenuItem menuAdd;
        private MenuItem menuFavrename;
        private MenuItem menuFavpublic;
        private MenuItem menuExtra;
        private MenuItem menuSet;
        private MenuItem menuUseragent;
        private MenuItem menuMutebox;
        private MenuItem menuSendbox;
        private MenuItem menuReset;
        private MenuItem menuHelp;
        private MenuItem menuHelpme;
        private MenuItem menuHotkeys;
        private MenuItem menuPay;
        private MenuItem menuAbout;
        #endregion

        /// <summary>
        /// Standard Konstruktor
        /// Standard constructor
        /// </summary>
        public netradio()
        {
            // GUI initialisieren
            InitializeComponent();
            this.Text = titel;
            this.trayIcon.Icon = Properties.Resources.radiobox;

            // gibt es das ausgewählte Verzeichnis?
            // if the selected directory exists?
            if (!Directory.Exists(basePath))
            {
                Directory.CreateDirectory(basePath);
            }

            //Alle Unterverzeichnisse (direkte Unterordner) abrufen und als einen String REturn-Typ-Array zurückgeben
            //Get all subdirectories (direct subfolders) and return as an array
            String[] dirs = Directory.GetDirectories(basePath);

            // netradio.Load.cs --> Funktion Settings_Load -> Einstellungen aus Datei laden
            Settings_Load();
            // A saved bitrate of "0" selects direct mode; any other value, including an empty one,
            // leaves direct off. A missing "bitrate" key throws here.
            if(einstellungen["bitrate"].Equals("0")) {direct = true;} else { direct = false; }

            BASS_DEVICEINFO info = new BASS_DEVICEINFO();

            // BASS device 0 is the no-sound device, so the search starts at 1 and stops at the
            // first index BASS_GetDeviceInfo rejects. If no name matches, sound keeps -1.
            for (int a = 1; Bass.BASS_GetDeviceInfo(a, info); a++)
            {
                // Falls die gespeicherte Soundkarte vorhanden ist.
                // If the saved soundcard exists
                if (einstellungen["sound"].Trim().Equals(info.ToString().Trim()))
                {
                    sound = a; // setze die gespeicherte Audiohardware // Sets the saved audio hardware
                    break; // Wenn Soundkarte existiert, Schleife beenden!! //If soundcard exists, exit loop
                }
            }

            // User-Agent laden!!
            _myUserAgent = einstellungen["useragent"];

            // Funktion, damit BASS-Streams funktionieren. [ netradio.Load.cs --> Funktion Bass_Load() ]
            // Function to make BASS streams work [ netradio.Load.cs --> Funktion Bass_Load() ]
            Bass_Load();

            // setze bei Programmstart die gespeicherte Lautstärke
            // Sets the last volume
            if (!einstellungen["vol"].Equals(""))
                savedVolume = Convert.ToInt32(einstellungen["vol"]) / 100f;

            //der Stream "load.mp3" wird als Streaminhadle geladen
            //Load the stream "load.mp3" as stream handle
            stream = Bass.BASS_StreamCreateFile(@"sounds\load.mp3", 0, 0, BASSFlag.BASS_SAMPLE_LOOP);

            // setze den Lautstärkepegel des Streams
            // Set the stream volume level
            Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, savedVolume);
            // falls die Einstellung auf 'yes' steht, wird der Sound 'load.mp3' wiedergegeben
            // If the setting is 'yes', "load.mp3" will play
            if (einstellungen["load"].Equals("yes"))
                Bass.BASS_ChannelPlay(stream, false);

            // ist wie -> Sprache nach System -> Spracheinstellung
            // same as ->Language by system -> Languagesetting
            System_Language(); // Sprache automatisch einbeziehen //Include language automatically

            // Sprachdatei: Strings im Datenbank-Objekt übernehmen
            // Language file: Data in database object
            Read_LngFile(); // netradio.Load.cs

            //-------------Timer-Start----------//
            //-------------Timer-Start----------//
            if (!einstellungen["start"].Equals(String.Empty))
            {
                // Zeitvariablen
                // Zeit-Programmstart / Zeit-Programmende
                //// Zeit-Sendung Start / Zeit-Sendung Ende
                // time variables
                // Time program start / Time program end
                //// Time broadcast start / Time mission end

                startDat = einstellungen["start"].Replace(sprache["msgRepeat"], DateTime.Now.ToString("dd.MM.yyyy"));
                endDat = einstellungen["end"].Replace(sprache["msgRepeat"], DateTime.Now.ToString("dd.MM.yyyy"));


                //Start - (-20 Sek) --> LÄUFT DER SENDER NACH 20 SEKUNDEN?// AND Ende + 20 --> LÄUFT DIE AUFNAHME NOCH?
                //Start - (-20 sec) --> IS THE RADIO STATION RUNNING AFTER 20 SEC? // AND end + 20 --> IS THE RECORDING STILL CONTINUING?
                endDat = (Convert.ToDateTime(endDat).AddSeconds(+20)).ToString();
                // The 20-second lead is subtracted only when the shifted start still lies ahead,
                // so a start that is less than 20 seconds away keeps its saved value.
                if (Convert.ToDateTime(startDat).AddSeconds(-20) > DateTime.Now)
                {
                    startDat = (Convert.ToDateTime(startDat).AddSeconds(-20)).ToString();
                }

                // Startzeit liegt in der Vergangenheit -> Einstellungen der Zeitaufnahme werden zurückgesetzt.
                // Start time lies in the past -> the timed recording settings are reset.
                if (Convert.ToDateTime(startDat) < DateTime.Now)
                {
                    einstellungen["title"] = "";
                    einstellungen["url"] = "";
                    einstellungen["start"] = "";
                    einstellungen["end"] = "";
                }
                else
                {
                    // The time.mp3 cue gets its own stream, so the load sound held in stream is
                    // not replaced.
                    Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile(@"sounds\time.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false);
                    isTimedRecording = true;
                    recZeitname = einstellungen["title"];
                    mnuRectimestop.Visible = true;
                    menuRectimestop.Visible = true;
                    timerecLabel.Visible = false;
                    menuTimerec.Visible = false;
                    // The recorder timer ticks once per second while a timed recording is pending.
                    recTime.Interval = 1000; recTime.Start();
                }
            }
            //-------------Timer-Ende----------//
            //-------------Timer-Ende----------//

            // Boolesche Einstellungen übernehmen: alles außer "no" gilt als true
            // Take over boolean settings: anything but "no" counts as true
            this.sort = einstellungen["sort"].Equals("no") ? false : true;
            mute = einstellungen["mute"].Equals("no") ? false : true;
            Tracks = einstellungen["tracks"].Equals("no") ? false : true;

            // Verbindung zum Server prüfen
            // Check connection to server
            Inet_Server_Connect();

            // falls eine Verbindung besteht, prüfe Update-Verfügbarkeit
            // If you have a connection, check to update availability
            if (verbindung)
            {
                Update_Test();
            }
            RadioBaum.Focus();
        }

    }
}
