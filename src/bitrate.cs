/*
 * Second wizard step. It collects the recording bitrate, whether recordings are split into single
 * tracks, and the save folder, and writes them into wizard.setini under "bit", "tracks" and
 * "savepath". All visible texts come from wizard.Translations and are set on Load before the list
 * is built. Next, or Enter in the list, saves the values, hides this form and opens a new
 * useragent form whose Back button is wired to bring this one back. Cancel frees BASS and ends the
 * whole process.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RadioBox
{
    public partial class bitrate : Form
    {
        /// <summary>
        /// Holds "yes" or "no" as set by chkTracks_CheckedChanged. It starts empty and changes only
        /// when the box is toggled, because the designer sets Checked before the handler is
        /// attached.
        /// </summary>
        private string tracks = string.Empty;
        private useragent frmUseragent;
        public bitrate()
        {
            InitializeComponent();
        }

        private void bitrate_Load(object sender, EventArgs e)
        {
            //-----Button-Beschriftung anpassen-----
            btnBack.Text = wizard.Translations["btnBack"];
            btnCancel.Text = wizard.Translations["btnCancel"];
            btnNext.Text = wizard.Translations["btnNext"];
            // The leading & makes the first letter of the translated label the button's keyboard
            // mnemonic.
            btnSavepath.Text = "&" + wizard.Translations["lblSavepath"] + " " + wizard.Translations["lblChange"];
            Select_Bitrate();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            //-----Bass freigeben-----
            Un4seen.Bass.Bass.BASS_Free();
            Close();
            Application.Exit();
            Environment.Exit(0);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            //-----speichern und zu nächstem Fenster-----
            save_bitrate();
        }

        private void save_bitrate()
        {
            // Index 0 is the direct-recording entry and is stored as "0"; any other row stores its
            // number as text, e.g. "128".
            if (lstBitrate.SelectedIndex == 0) wizard.setini["bit"] = "0"; else wizard.setini["bit"] = lstBitrate.Text;
            if (chkTracks.Checked) wizard.setini["tracks"] = "yes"; else wizard.setini["tracks"] = "no";
            try { wizard.setini["savepath"] = txtSavepath.Text.Trim(); }
            catch { wizard.setini.Add("savepath", txtSavepath.Text.Trim()); }
            Visible = false;
            //-----öffnen des nächsten Fensters-----
            frmUseragent = new useragent();
            // A new useragent form is created on every save. Subscribing to its internal btnBack
            // lets this hidden form reappear when the user goes back, next to that form's own
            // handler, which hides it.
            frmUseragent.btnBack.Click += new EventHandler(useragent_btnBack);
            frmUseragent.Show();
        }

        private void Select_Bitrate()
        {
            //-----Text via Spracheauswahl anpassen-----
            pnlBitrate.AccessibleName = wizard.Translations["lblBit"];
            pnlBitrate.AccessibleDescription = wizard.Translations["msgBit"];

            lblBitrate.Text = wizard.Translations["lblBit"];
            lstBitrate.AccessibleName = wizard.Translations["lblBit"];
            lstBitrate.AccessibleDescription = wizard.Translations["msgBit"];

            chkTracks.AccessibleName = wizard.Translations["lblTracks"];
            chkTracks.AccessibleDescription = wizard.Translations["lblTracks"];
            lstBitrate.Items.Clear();
            // The translated menu text loses its & marker so the list shows plain text. This entry
            // must stay first, because save_bitrate treats index 0 specially.
            lstBitrate.Items.Add(wizard.Translations["mnuDirectrec"].Replace("&", ""));

            lblSavepath.Text = wizard.Translations["lblSavepath"];
            txtSavepath.AccessibleName = wizard.Translations["lblSavepath"];
            txtSavepath.Text = System.IO.Path.Combine(Application.StartupPath, "records");
            txtSavepath.SelectionStart = 1;

            //-----Liste mit Bitrate füllen (auch alte Sender gehen frei Haus)-----
            for (int i = 32; i <= 320; i += 16) lstBitrate.Items.Add(i);
            // The loop above adds 32, 48 … 320 in steps of 16, which gives 19 rows after the
            // direct-recording entry; selecting index 0 makes direct recording the default.
            lstBitrate.SelectedIndex = 0;
            txtSavepath.Focus();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            //-----wieder zu vorherigem Fenster zurück-----
            Visible = false;
        }

        /// <summary>
        /// Runs when the useragent form's Back is clicked: that form hides itself, and this one
        /// becomes visible again with focus on the checkbox.
        /// </summary>
        private void useragent_btnBack(object sender, EventArgs e)
        {
            Visible = true;
            chkTracks.Focus();
        }

        private void lstBitrate_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the list saves and moves on exactly like Next.
            if (e.KeyCode == Keys.Return)
                save_bitrate();
        }

        private void chkTracks_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTracks.Checked) tracks = "yes"; else tracks = "no";
        }

        private void Folder_Browser()
        {
            //-----Je nachdem ob es records gibt -> oder eben ohne-----
            string aPath = Application.StartupPath;
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = wizard.Translations["lblSavepath"];
            // The dialog starts in the records subfolder of the startup folder when a "records"
            // directory is found relative to the current directory; otherwise it starts in the
            // startup folder itself.
            if (System.IO.Directory.Exists("records")) aPath = System.IO.Path.Combine(aPath, "records");
            fbd.SelectedPath = aPath;
            // On OK the chosen folder goes to setini and the text box. On cancel the text box's
            // current value is written instead, so savepath is set either way.
            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                wizard.setini["savepath"] = fbd.SelectedPath;
                txtSavepath.Clear();
                txtSavepath.Text = fbd.SelectedPath;
            }
            else wizard.setini["savepath"] = txtSavepath.Text.Trim();
        }

        private void btnSavepath_Click(object sender, EventArgs e)
        {
            Folder_Browser();
        }
    }
}
