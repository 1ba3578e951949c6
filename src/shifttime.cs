/*
 * Dialog that schedules a recording of one stream: the constructor takes a title, link and index
 * and presets start one minute ahead and end one hour later; Load swaps in captions from
 * netradio.sprache; OK derives start and end strings and writes five key/value pairs both to
 * netradio.einstellungen and through Write_Settings, then hides the form.
 */
using System;
using System.Windows.Forms;

namespace RadioBox
{
    public partial class shifttime : Form
    {
        private string url;
        private int pos;

        public shifttime(string titel, string link, int index)
        {
            InitializeComponent();
            txtTitle.Text = titel;
            url = link;
            pos = index;
            // Beginn in einer Minute, Ende eine Stunde danach
            dtpStart.Value = DateTime.Now.AddMinutes(1);
            dtpEnd.Value = dtpStart.Value.AddHours(1);
        }

        private void shifttime_Load(object sender, EventArgs e)
        {
            // The menu caption carries an ampersand mnemonic, which is removed for the title bar.
            Text = netradio.sprache["mnuRecTime"].Replace("&", "");
            lblStart.Text = netradio.sprache["msgRecStartTime"] + ":";
            lblEnd.Text = netradio.sprache["msgRecEndTime"] + ":";
            lblTitle.Text = netradio.sprache["lblTitle"] + ":";
            chkRepeat.Text = netradio.sprache["msgRepeat"];
            btnOk.Text = netradio.sprache["btnApply"];
            btnCancel.Text = netradio.sprache["btnCancel"];
            // Accessible names copy the label texts, so they must follow the caption assignments
            // above.
            dtpStart.AccessibleName = lblStart.Text;
            dtpEnd.AccessibleName = lblEnd.Text;
            txtTitle.AccessibleName = lblTitle.Text;
            dtpStart.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Ein Ende vor dem Beginn liegt am nächsten Tag; täglich steht die Wiederholung statt des Datums
            DateTime start = dtpStart.Value, ende = start.Date + dtpEnd.Value.TimeOfDay;
            // Example: start 23:30 with end 00:30 gives same-day 00:30, which is not after start,
            // so it moves to the next day; an end equal to start yields 24 hours.
            if (ende <= start) ende = ende.AddDays(1);
            string[,] werte = { { "title", txtTitle.Text.Trim() }, { "url", url },
                { "start", (chkRepeat.Checked ? netradio.sprache["msgRepeat"] : start.ToString("dd.MM.yyyy")) + start.ToString(" HH:mm") },
                { "end", (chkRepeat.Checked ? netradio.sprache["msgRepeat"] : ende.ToString("dd.MM.yyyy")) + ende.ToString(" HH:mm") },
                { "pos", pos.ToString() } };
            for (int i = 0; i < werte.GetLength(0); i++)
            {
                netradio.einstellungen[werte[i, 0]] = werte[i, 1];
                netradio.Write_Settings(werte[i, 0] + "=", werte[i, 1]);
            }
            Visible = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
