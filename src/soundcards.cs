/*
 * Second wizard page: it lists the BASS output devices, preselects the default one, stores the
 * chosen device name in wizard.setini["sound"] and opens the bitrate page. Captions come from the
 * static wizard.Translations, which the language page fills beforehand, so every key read here
 * must be present or the dictionary indexer throws.
 */
using System;
using System.Windows.Forms;
using Un4seen.Bass;

namespace RadioBox
{
    public partial class soundcards : Form
    {
        private bitrate frmBitrate;
        public soundcards()
        {
            InitializeComponent();
        }

        private void soundcards_Load(object sender, EventArgs e)
        {
            btnBack.Text = wizard.Translations["btnBack"];
            btnCancel.Text = wizard.Translations["btnCancel"];
            btnNext.Text = wizard.Translations["btnNext"];
            Select_Soundcards();
        }

        private void Select_Soundcards()
        {
            pnlSoundcards.AccessibleName = wizard.Translations["lblCards"];
            pnlSoundcards.AccessibleDescription = wizard.Translations["msgCards"];
            lstSoundcards.AccessibleName = wizard.Translations["lblCards"];
            lstSoundcards.AccessibleDescription = wizard.Translations["msgCards"];
            lblSoundcards.Text = wizard.Translations["lblCards"];
            //-----Geräte ab 1 auflisten wie Settings.Select_Soundcards, das Standardgerät vorwählen-----
            int defaultIndex = 0;
            Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_DEV_DEFAULT, true);
            BASS_DEVICEINFO info = new BASS_DEVICEINFO();
            // Device 0 is skipped, so a device's list position is its number minus one; e.g.
            // devices 1 and 2 with 2 as default give items 0 and 1 and SelectedIndex 1. With no
            // default found, defaultIndex stays 0 and SelectedIndex becomes -1, which leaves
            // nothing selected.
            for (int i = 1; Bass.BASS_GetDeviceInfo(i, info); i++)
            {
                lstSoundcards.Items.Add(info.ToString());
                if (info.IsDefault) defaultIndex = i;
            }
            lstSoundcards.SelectedIndex = defaultIndex - 1;
            lstSoundcards.Focus();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            save_soundcards();
        }

        private void save_soundcards()
        {
            // Stores the device's displayed name, not its number.
            wizard.setini["sound"] = lstSoundcards.Text;
            Visible = false;
            //-----öffnen des nächsten Fensters-----
            frmBitrate = new bitrate();
            frmBitrate.btnBack.Click += new EventHandler(bitrate_btnBack);
            frmBitrate.Show();
        }

        /// <summary>
        /// Only hides this form; the page that opened it and subscribed to this button makes itself
        /// visible again, as bitrate_btnBack does for the bitrate page.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            Visible = false;
        }

        private void bitrate_btnBack(object sender, EventArgs e)
        {
            Visible = true;
            lstSoundcards.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            //-----Bass freigeben-----
            Bass.BASS_Free();
            Close();
            Application.Exit();
            Environment.Exit(0);
        }

        private void lstSoundcards_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) save_soundcards();
        }
    }
}
