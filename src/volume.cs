/*
 * Wizard step that offers volumes from 10 to 100 in steps of ten, stores the chosen value in
 * wizard.setini["vol"] and opens the soundcards step. While that step is open this form stays
 * hidden, and it reappears when that step's Back button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Un4seen.Bass;

namespace RadioBox
{
    public partial class volume : Form
    {
        public volume()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Reassigned on every Next or Return, so it refers only to the most recently opened
        /// soundcards form.
        /// </summary>
        private soundcards frmSoundcards;
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Bass.BASS_Free();
            Close();
            Application.Exit();
            System.Environment.Exit(0);
        }
        private void Select_Volume()
        {
            pnlVolume.AccessibleName = wizard.Translations["lblVol"];
            pnlVolume.AccessibleDescription = wizard.Translations["msgVol"];
            lstVolume.AccessibleName = wizard.Translations["lblVol"];
            lstVolume.AccessibleDescription = wizard.Translations["msgVol"];
            // The list is cleared first, then filled with the ten values 10, 20 … 100 and set to
            // its first item, so Next without a choice stores "10".
            lstVolume.Items.Clear();
            for (int x=10; x <= 100; x += 10)
                lstVolume.Items.Add(x);
            lstVolume.SelectedIndex = 0;
            lblVolume.Text = wizard.Translations["lblVol"];
            lstVolume.Focus();
        }

        private void volume_Load(object sender, EventArgs e)
        {
            btnBack.Text = wizard.Translations["btnBack"];
            btnCancel.Text = wizard.Translations["btnCancel"];
            btnNext.Text = wizard.Translations["btnNext"];
            Select_Volume();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            save_volume();
        }
        private void save_volume()
        {
            // Removing the key first keeps Add from meeting an existing "vol" entry when Next is
            // pressed again after returning from the soundcards step. lstVolume.Text is the
            // selected item's text, for example "50".
            wizard.setini.Remove("vol");
            wizard.setini.Add("vol", lstVolume.Text);
            this.Visible = false;
            frmSoundcards = new soundcards();
            // soundcards.btnBack is internal, so this form can attach a handler to it. Clicking it
            // shows this form again and refocuses the list.
            frmSoundcards.btnBack.Click += new System.EventHandler(this.soundcards_btnBack);
            frmSoundcards.Show();
        }

        /// <summary>
        /// Only hides this form. Showing the previous step is left to any handler attached to this
        /// internal button from outside.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }
        void soundcards_btnBack(object sender, System.EventArgs e)
        {
            this.Visible = true;
            lstVolume.Focus();
        }

        private void lstVolume_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Return in the list does the same as clicking Next.
            if(e.KeyCode == Keys.Return) save_volume();
        }
    }
}
