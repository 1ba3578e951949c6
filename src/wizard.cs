/*
 * First wizard page: it offers the language files found in the language folder and loads the
 * chosen one into the static Translations that all later pages read. It records the choice in
 * setini, initializes BASS on the default device and opens the volume page. Pages are hidden
 * rather than closed, and each one shows itself again when the next page's Back button fires.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Un4seen.Bass;

namespace RadioBox
{
    public partial class wizard : Form
    {
        //-----Sprache der Wizard-Seiten-----
        public static Dictionary<string, string> Translations = new Dictionary<string, string>();
        //-----gesammelte Werte für settings.ini (sort schreibt sie)-----
        public static Dictionary<string, string> setini = new Dictionary<string, string>();
        public static bool wizardDone = false;
        private volume frmVolume;

        public wizard()
        {
            InitializeComponent();
        }

        private void wizard_Load(object sender, EventArgs e)
        {
            //-----Sprachdateien auflisten, Systemsprache oder Englisch vorwählen-----
            foreach (string s in Directory.GetFiles("language", "*.lng"))
                lstLanguage.Items.Add(Path.GetFileNameWithoutExtension(s));
            // FindStringExact ignores case; e.g. a German system picks "de" if de.lng exists, else
            // "en", else the first entry of the alphabetically sorted list. Setting SelectedIndex
            // here fires lstLanguage_SelectedIndexChanged, so Translations are loaded before the
            // form is shown.
            int i = lstLanguage.FindStringExact(System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
            if (i < 0) i = lstLanguage.FindStringExact("en");
            lstLanguage.SelectedIndex = i < 0 ? 0 : i;
            lstLanguage.Focus();
        }

        private void lstLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            //-----Sprachdatei lesen (msg, lbl, mnu, btn) wie Read_LngFile-----
            Translations.Clear();
            // Clearing first lets a new language replace the old one, since Add throws on a key
            // already present; a key repeated within one file also makes Add throw.
            StreamReader sr1 = new StreamReader(Path.Combine("language", lstLanguage.Text + ".lng"));
            while (!sr1.EndOfStream)
            {
                string zeile = sr1.ReadLine();
                // Only msg, lbl, mnu and btn lines are kept, split at the first '='; e.g.
                // "btnNext=Weiter" gives key btnNext and value Weiter.
                if (zeile.StartsWith("msg") || zeile.StartsWith("lbl") || zeile.StartsWith("mnu") || zeile.StartsWith("btn")) Translations.Add(zeile.Substring(0, zeile.IndexOf("=")), zeile.Substring(zeile.IndexOf("=") + 1));
            }
            sr1.Close();
            lblLanguage.Text = Translations["lblLang"];
            pnlLanguage.AccessibleName = Translations["lblLang"];
            lstLanguage.AccessibleName = Translations["lblLang"];
            btnCancel.Text = Translations["btnCancel"];
            btnNext.Text = Translations["btnNext"];
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            save_language();
        }

        private void save_language()
        {
            setini["lang"] = lstLanguage.Text;
            //-----Bass initialisieren (Standardgerät) wie Bass_Load-----
            Bass.BASS_Init(-1, 44100, 0, IntPtr.Zero);
            Visible = false;
            //-----öffnen des nächsten Fensters-----
            frmVolume = new volume();
            frmVolume.btnBack.Click += new EventHandler(volume_btnBack);
            frmVolume.Show();
        }

        private void volume_btnBack(object sender, EventArgs e)
        {
            Visible = true;
            lstLanguage.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            //-----Bass freigeben-----
            Bass.BASS_Free();
            Close();
            Application.Exit();
            Environment.Exit(0);
        }

        private void lstLanguage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) save_language();
        }
    }
}
