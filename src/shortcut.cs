/*
 * Wizard step where three checkboxes become "yes"/"no" entries in wizard.setini for tray,
 * autostart and desktop; Next hides this form and opens a new sort step whose Back button brings
 * this form back, while Cancel frees BASS and ends the process.
 */
using System;
using System.Windows.Forms;
using Un4seen.Bass;

namespace RadioBox
{
    public partial class shortcut : Form
    {
        private sort frmSort;
        public shortcut()
        {
            InitializeComponent();
        }

        private void shortcut_Load(object sender, EventArgs e)
        {
            btnBack.Text = wizard.Translations["btnBack"];
            btnCancel.Text = wizard.Translations["btnCancel"];
            btnNext.Text = wizard.Translations["btnNext"];
            chkTray.Text = wizard.Translations["lblTray"];
            chkSystem.Text = wizard.Translations["lblSystem"];
            chkDesktop.Text = wizard.Translations["lblDesk"];
            chkTray.Focus();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            //-----speichern und zu nächstem Fenster-----
            wizard.setini["tray"] = chkTray.Checked ? "yes" : "no";
            wizard.setini["autostart"] = chkSystem.Checked ? "yes" : "no";
            wizard.setini["desk"] = chkDesktop.Checked ? "yes" : "no";
            Visible = false;
            // Every Next builds a fresh sort form and attaches this handler to its Back button, so
            // no earlier sort instance is reused.
            frmSort = new sort();
            frmSort.btnBack.Click += new EventHandler(sort_btnBack);
            frmSort.Show();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Visible = false;
        }

        private void sort_btnBack(object sender, EventArgs e)
        {
            //-----sort versteckt sich bei Zurück nicht selbst-----
            frmSort.Visible = false;
            Visible = true;
            chkTray.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            //-----Bass freigeben-----
            Bass.BASS_Free();
            Close();
            // Environment.Exit after Application.Exit ends the process even if other wizard forms
            // are still open.
            Application.Exit();
            Environment.Exit(0);
        }
    }
}
