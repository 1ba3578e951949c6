using System;
using System.Windows.Forms;
using Un4seen.Bass;

namespace RadioBox
{
    public partial class soundcards : Form
    {
        private bitrate frm5;
        public soundcards()
        {
            InitializeComponent();
        }

        private void soundcards_Load(object sender, EventArgs e)
        {
            btnBack.Text = wizard.spr["btnBack"];
            btnCancel.Text = wizard.spr["btnCancel"];
            btnNext.Text = wizard.spr["btnNext"];
            Select_Soundcards();
        }

        private void Select_Soundcards()
        {
            pnlSoundcards.AccessibleName = wizard.spr["lblCards"];
            pnlSoundcards.AccessibleDescription = wizard.spr["msgCards"];
            lstSoundcards.AccessibleName = wizard.spr["lblCards"];
            lstSoundcards.AccessibleDescription = wizard.spr["msgCards"];
            lblSoundcards.Text = wizard.spr["lblCards"];
            //-----Geräte ab 1 auflisten wie Settings.Select_Soundcards, das Standardgerät vorwählen-----
            int d = 0;
            Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_DEV_DEFAULT, true);
            BASS_DEVICEINFO tmp = new BASS_DEVICEINFO();
            for (int i = 1; Bass.BASS_GetDeviceInfo(i, tmp); i++)
            {
                lstSoundcards.Items.Add(tmp.ToString());
                if (tmp.IsDefault) d = i;
            }
            lstSoundcards.SelectedIndex = d - 1;
            lstSoundcards.Focus();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            save_soundcards();
        }

        private void save_soundcards()
        {
            wizard.setini["sound"] = lstSoundcards.Text;
            Visible = false;
            //-----öffnen des nächsten Fensters-----
            frm5 = new bitrate();
            frm5.btnBack.Click += new EventHandler(bitrate_btnBack);
            frm5.Show();
        }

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
