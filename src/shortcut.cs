using System;
using System.Windows.Forms;
using Un4seen.Bass;

namespace RadioBox
{
    public partial class shortcut : Form
    {
        private sort frm8;
        public shortcut()
        {
            InitializeComponent();
        }

        private void shortcut_Load(object sender, EventArgs e)
        {
            btnBack.Text = wizard.spr["btnBack"];
            btnCancel.Text = wizard.spr["btnCancel"];
            btnNext.Text = wizard.spr["btnNext"];
            chkTray.Text = wizard.spr["lblTray"];
            chkSystem.Text = wizard.spr["lblSystem"];
            chkDesktop.Text = wizard.spr["lblDesk"];
            chkTray.Focus();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            //-----speichern und zu nächstem Fenster-----
            wizard.setini["tray"] = chkTray.Checked ? "yes" : "no";
            wizard.setini["autostart"] = chkSystem.Checked ? "yes" : "no";
            wizard.setini["desk"] = chkDesktop.Checked ? "yes" : "no";
            Visible = false;
            frm8 = new sort();
            frm8.btnBack.Click += new EventHandler(sort_btnBack);
            frm8.Show();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Visible = false;
        }

        private void sort_btnBack(object sender, EventArgs e)
        {
            //-----sort versteckt sich bei Zurück nicht selbst-----
            frm8.Visible = false;
            Visible = true;
            chkTray.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            //-----Bass freigeben-----
            Bass.BASS_Free();
            Close();
            Application.Exit();
            Environment.Exit(0);
        }
    }
}
