/*
 * Holds the form's shared state: program title, service address parts, settings and language
 * tables, station lists, playback handles and mode flags. Every field is static, so all code in
 * the partial class, and any netradio instance, reads and writes the same values.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;

namespace RadioBox
{
    public partial class netradio : Form
    {
        #region Variablen
        public static string titel = "RadioBox 0.83";
        public static string _myUserAgent = string.Empty;
        public static string URL = "http://radio-service.example/";
        public static string ServicePath = "myprogs/radiobox/";
        /// <summary>
        /// Evaluated on each read rather than copied, so assigning ServicePath later also changes
        /// _url.
        /// </summary>
        private static string _url => ServicePath;

        // Radio AST TIME START
        // Русское региональное время
        private static TimeZoneInfo ruTimeZone = TimeZoneInfo.FindSystemTimeZoneById("Russian Standard Time"); // Russian Standard Time

        // Текущая дата
        private static DateTime ruTime = TimeZoneInfo.ConvertTime(DateTime.Now, ruTimeZone);
        // Radio AST TIME END

        internal static Dictionary<string, string> einstellungen = new Dictionary<string, string>();
        internal static Dictionary<string, string> sprache = new Dictionary<string, string>();
        /// <summary>
        /// These SortedLists keep keys ordered; Add throws on a duplicate key, while the indexer
        /// overwrites it.
        /// </summary>
        public static SortedList<string, string> CityCountry = new SortedList<string, string>();
        public static SortedList<string, string> CityCountryUnchecked = new SortedList<string, string>();
        public static SortedList<string, string> CityCountryCharts = new SortedList<string, string>();
        private static string Link = string.Empty;
        private static string playingLink = string.Empty;
        internal static string token = string.Empty;
        /// <summary>
        /// Fixed at 80000 rows of three columns and allocated when the type initialises; an index
        /// of 80000 or above throws.
        /// </summary>
        internal static string[,] station = new string[80000, 3];
        public static int removedNodes = 0;
        /// <summary>
        /// Both start at 0, which Bass stream-creation calls return on failure, so 0 means no
        /// playable stream.
        /// </summary>
        internal static int stream = 0;
        internal static int stream2 = 0;
        public static bool admin = false;
        public static bool favoritesMode = false;
        public static bool verbindung = true;
        public static bool nStart = false;
        public static bool isTimedRecording = false;
        public static bool setdel = false;
        public static bool direct = false;
        internal static List<TreeNode> tree = new List<TreeNode>();
        public static Dictionary<string, int> HotkeyStates = new Dictionary<string, int>();
        public static Dictionary<string, string> tasten = new Dictionary<string, string>();
        #endregion
    }
}
