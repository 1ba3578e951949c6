/*
 * Final wizard step. On load it replaces its captions with strings from wizard.Translations. On
 * Finish it combines its three check boxes with values earlier steps left in wizard.setini,
 * optionally creates shortcuts, writes the whole settings.ini and then shows the netradio player
 * form. Cancel instead frees BASS and ends the process. btnBack has no handler here and only
 * carries DialogResult.Cancel; because it is internal, the form that opened this one can attach
 * its own Click handler to it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Un4seen.Bass;

namespace RadioBox
{
    public partial class sort : Form
    {
        public sort()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Overwrites the designer's English captions with translated strings. Each key is read
        /// through the indexer, so wizard.Translations must already hold btnBack, btnCancel,
        /// btnFinish, lblSort, lblSound and lblLast when this form loads.
        /// </summary>
        private void sort_Load(object sender, EventArgs e)
        {
            btnBack.Text = wizard.Translations["btnBack"];
            btnCancel.Text = wizard.Translations["btnCancel"];
            btnFinish.Text = wizard.Translations["btnFinish"];
            chkSort.Text = wizard.Translations["lblSort"];
            chkSound.Text = wizard.Translations["lblSound"];
            chkLast.Text = wizard.Translations["lblLast"];
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            // Every flag starts as "no" and only becomes "yes" through a checked box or an exact
            // "yes" in wizard.setini, so each flag line in the file always ends in one of those
            // two words.
            string sort = "no";
            string sound = "no";
            string tray = "no";
            string autostart = "no";
            string desk = "no";
            if (chkSort.Checked == true)
            {
                sort = "yes";
            }
            if (chkSound.Checked == true)
            {
                sound = "yes";
            }
            // String.Equals here is an ordinal, case-sensitive comparison, so a stored value such
            // as "Yes" or " yes" does not match and the file gets tray=no.
            if (wizard.setini["tray"].Equals("yes"))
            {
                tray = "yes";
            }
            if (wizard.setini["autostart"].Equals("yes"))
            {
                autostart = "yes";
            }
            if (wizard.setini["desk"].Equals("yes"))
            {
                desk = "yes";
            }
            // Shortcuts are created before settings.ini is written. For autostart the target
            // folder is the Startup special folder, and for desk it is the Desktop folder. Both
            // calls pass Application.ExecutablePath as the first argument and
            // Application.StartupPath as the third.
            if (autostart.Equals("yes")==true)
            {
                RadioBox.autostart.createVerknuepfung(Application.ExecutablePath, System.Environment.GetFolderPath(Environment.SpecialFolder.Startup), Application.StartupPath);
            }
            if (desk.Equals("yes") == true)
            {
                RadioBox.autostart.createVerknuepfung(Application.ExecutablePath, System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Application.StartupPath);
            }
            // The relative file name resolves against the current working directory, and this
            // StreamWriter constructor replaces an existing file instead of appending to it. Every
            // line, including the section headers in braces, goes through crypt.EncryptMessage
            // with the same "ohne" argument, so whatever reads the file must undo that line by
            // line.
            StreamWriter stmWriter0 = new StreamWriter("settings.ini");
            stmWriter0.WriteLine(crypt.EncryptMessage("{Language}", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("lang=" + wizard.setini["lang"], "ohne"));

            stmWriter0.WriteLine(crypt.EncryptMessage("rbversion=" + Application.ProductVersion, "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("{Volume}", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("vol=" + wizard.setini["vol"], "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("mute=yes", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("{Radio}", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("useragent=" + wizard.setini["useragent"], "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("{Soundcards}", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("sound=" + wizard.setini["sound"], "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("{Sort}", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("sort=" + sort, "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("{Loading}", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("load=" + sound, "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("tray=" + tray, "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("autostart=" + autostart, "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("desk=" + desk, "ohne"));
            // chkLast is checked in the designer, so last=yes is written unless the user clears
            // it. radio= is written with an empty value.
            string last = "no";
            if (chkLast.Checked == true)
            {
                last = "yes";
            }
            stmWriter0.WriteLine(crypt.EncryptMessage("last=" + last, "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("radio=", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("{Records}", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("savepath=" + wizard.setini["savepath"], "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("tracks=" + wizard.setini["tracks"], "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("bitrate=" + wizard.setini["bit"], "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("bittime=" + wizard.setini["bit"], "ohne"));
            // In the Records section, title, url, start and end are always written empty.
            stmWriter0.WriteLine(crypt.EncryptMessage("title=", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("url=", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("start=", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("end=", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("{Messagebox}", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("mutebox=yes", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("sendbox=yes", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("mailbox=yes", "ohne"));
            // The Hotkeys section is written from fixed numbered literals; no control on this form
            // changes them.
            stmWriter0.WriteLine(crypt.EncryptMessage("{Hotkeys}", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("1=1010083", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("2=1010080", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("3=1110083", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("4=1010038", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("5=1010040", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("6=1110070", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("7=0010070", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("8=0010082", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("9=0110082", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("10=0000046", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("11=0010073", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("12=00000121", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("13=0010078", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("14=01000121", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("15=00000112", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("16=01000112", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("17=00000123", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("18=00000114", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("19=00000116", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("20=0010085", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("21=00000115", "ohne"));
            stmWriter0.WriteLine(crypt.EncryptMessage("22=00000113", "ohne"));
            // Close flushes the buffered lines to disk. Only after that are the wizard flag, BASS
            // and the player form touched.
            stmWriter0.Close();
            // Marks the wizard as finished and frees BASS before a new netradio form is created
            // and shown. This form is only hidden, not closed or disposed.
            wizard.wizardDone = true;
            Bass.BASS_Free();
            this.Visible = false;
            netradio frmPlayer = new netradio();
            frmPlayer.Show();
        }

        /// <summary>
        /// Frees BASS, closes the form, then calls both Application.Exit and Environment.Exit(0),
        /// so the process ends with exit code 0 whatever other wizard forms are still open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Bass.BASS_Free();
            Close();
            System.Windows.Forms.Application.Exit();
            System.Environment.Exit(0);
        }
        /// <summary>
        /// Sets the accessible name and description of both the panel and chkSort from the
        /// translations. It then replaces chkSort's caption with the longer msgSort text and moves
        /// focus to that box.
        /// </summary>
        private void Sort_City()
        {
            pnlSort.AccessibleName = wizard.Translations["lblSort"];
            pnlSort.AccessibleDescription = wizard.Translations["msgSort"];
            chkSort.AccessibleName = wizard.Translations["lblSort"];
            chkSort.AccessibleDescription = wizard.Translations["msgSort"];
            chkSort.Text = wizard.Translations["msgSort"];
            chkSort.Focus();
        }
    }
}
