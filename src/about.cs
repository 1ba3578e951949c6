/*
 * About dialog whose Load handler replaces the designer texts with localized captions from
 * netradio's shared sprache table, the program title and the application's product version.
 */
using System;
using System.Windows.Forms;

namespace RadioBox
{
    public partial class about : Form
    {
        public about()
        {
            InitializeComponent();
        }

        private void about_Load(object sender, EventArgs e)
        {
            // Menu captions carry '&' access-key markers, which are removed so the window title
            // shows plain text.
            Text = netradio.sprache["mnuAbout"].Replace("&", "");
            lblTitel.Text = netradio.titel;
            lblVersion.Text = "Version " + Application.ProductVersion;
            btnClose.Text = netradio.sprache["mnuClose"];
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
