/*
 * Lets the user choose the user agent that BASS sends on network streams, from a list downloaded
 * from the service plus the user's own entries. Loading sets the localized texts and sets the
 * check box from the saved setting. Checking the box makes checkbox() fill the list through
 * agents() and then add the entries in uAgent. Saving writes the choice to netradio.einstellungen,
 * hands BASS an unmanaged copy of it, and reports new entries to the service. uAgent, allList and
 * existsUA persist across saves because OK only hides the form.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Un4seen.Bass;
using System.IO;
using System.Net;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
using System.ComponentModel;

namespace RadioBox
{
    public class agent : Form
    {
        private Button btnCancel;
        private Button btnOk;
        internal Button btnApply;
        private Label lblUseragent;
        public Assembly _Assembly = Assembly.GetExecutingAssembly();
        private Panel pnlUseragent;
        private ListBox lstUseragent;
        /// <summary>
        /// Base address of the service; agents() appends "ualist" and senden() appends
        /// "useragent.php".
        /// </summary>
        private string url = netradio.URL + netradio.ServicePath;
        /// <summary>
        /// User-added agents keyed by their trimmed text; only the keys are used to fill the list
        /// and to report, the value is a counter label such as "useragent0".
        /// </summary>
        private Dictionary<string, string> uAgent = new Dictionary<string, string>();
        private CheckBox chkUseragent;
        private Label lblUA;
        private TextBox txtUseragent;
        private Button btnAdd;
        /// <summary>
        /// Agents already reported by save_useragent, so a later save does not send them again.
        /// </summary>
        private List<string> allList = new List<string>();
        /// <summary>
        /// Lower-cased entries of the downloaded list, hidden ones included, used to refuse user
        /// entries that duplicate them.
        /// </summary>
        private List<string> existsUA = new List<string>();
        private IContainer components = null;

        public agent()
        {
            InitializeComponent();
        }

        private void agent_Load(object sender, EventArgs e)
        {
            btnApply.Text = netradio.sprache["btnApply"];
            btnCancel.Text = netradio.sprache["btnCancel"];
            btnOk.Text = "OK";
            btnAdd.Text = netradio.sprache["btnAdd"];
            Select_useragent();
        }
        //##### Mit Escape oder Klick auf Beenden das Fenster beenden ######
        //#################################################################
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Bass.BASS_Free();
            Close();
        }
        //##### Die Einstellung des Programms übernehmen und Fenster beenden ######
        //#########################################################################
        private void btnOK_Click(object sender, EventArgs e)
        {
            save_useragent();
            this.Visible = false;
        }

        /// <summary>
        /// Reports agents without waiting for a reply: the keys of uAgent, one per line, go
        /// URL-escaped to useragent.php and as the message of a sendmail.php request; keys A and B
        /// give the text "A\r\nB\r\n". Errors while building the requests are swallowed, so a
        /// failed report never reaches the user.
        /// </summary>
        private void senden()
        {
            try
            {
                WebClient c = new WebClient();
                c.Encoding = Encoding.UTF8;
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> s in uAgent)
                    sb.AppendLine(s.Key);
                c.DownloadStringAsync(new Uri(url + "useragent.php?go=" + Uri.EscapeDataString(sb.ToString())));

                WebClient mail = new WebClient();
                mail.Encoding = Encoding.UTF8;
                mail.DownloadStringAsync(new Uri(netradio.URL + "sendmail.php?from=radiobox&to=support&bf=" + netradio.titel + ": User Agent&msg=" + Uri.EscapeDataString(sb.ToString())));
            }
            catch { }
        }

        private void save_useragent()
        {
            Dictionary<string, string> newUA = new Dictionary<string, string>();
            // With the box cleared the stored value is the literal "off", which Select_useragent
            // and checkbox() test for.
            if (chkUseragent.Checked)
                netradio.einstellungen["useragent"] = lstUseragent.Text;
            else
                netradio.einstellungen["useragent"] = "off";

            // BASS keeps the pointer, so the unmanaged ANSI copy must stay alive as long as it is
            // the configured agent; the one it replaces is freed.
            IntPtr alt = netradio._myUserAgentPtr;
            netradio._myUserAgentPtr = Marshal.StringToHGlobalAnsi(netradio.einstellungen["useragent"]);
            Bass.BASS_SetConfigPtr(BASSConfig.BASS_CONFIG_NET_AGENT, netradio._myUserAgentPtr);
            if (alt != IntPtr.Zero) Marshal.FreeHGlobal(alt);

            // Keeps only agents not yet in allList, records them there and makes them the whole of
            // uAgent before sending; with uAgent {A, B} and A already reported, only B is sent and
            // uAgent becomes {B}.
            if (uAgent.Count > 0)
            {
                foreach (KeyValuePair<string, string> s in uAgent)
                {
                    if (!allList.Contains(s.Key))
                    {
                        newUA.Add(s.Key, s.Value);
                        allList.Add(s.Key);
                    }
                }

                uAgent = newUA;
                senden();
            }
        }
        //##### Einstellungen aufbauen ######
        //###################################
        private void Select_useragent()
        {
            pnlUseragent.AccessibleName = netradio.sprache["lblUseragent"];
            pnlUseragent.AccessibleDescription = netradio.sprache["msgUseragent"];
            lblUseragent.Text = netradio.sprache["lblUseragent"];
            lstUseragent.AccessibleName = netradio.sprache["lblUseragent"];
            lstUseragent.AccessibleDescription = netradio.sprache["msgUseragent"];
            chkUseragent.AccessibleName = netradio.sprache["lblUseAgent"];
            chkUseragent.AccessibleDescription = netradio.sprache["lblUseAgent"];
            lstUseragent.Items.Clear();

            lblUA.Text = netradio.sprache["lblUseragent"];
            txtUseragent.AccessibleName = netradio.sprache["lblUseragent"];
            txtUseragent.SelectionStart = 1;

            // Changing Checked raises CheckedChanged, whose handler runs checkbox() to enable the
            // controls and fill the list; assigning the value it already has raises nothing.
            if (netradio.einstellungen["useragent"].Equals("off"))
                chkUseragent.Checked = false;
            else
                chkUseragent.Checked = true;
        }
        //##### Buttondeklarierung  ######
        //################################
        private void btnApply_Click(object sender, EventArgs e)
        {
            save_useragent();
        }
        private void useragent_btnBack(object sender, EventArgs e)
        {
            this.Visible = true;
            chkUseragent.Focus();
        }

        private void lstUseragent_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                save_useragent();
            else if (e.KeyCode == Keys.Delete)
            {
                // Only agents the user added can be deleted; an entry from the downloaded list is
                // not in uAgent, so the key is ignored.
                string ua = lstUseragent.Text;
                if (!uAgent.ContainsKey(ua))
                    return;
                int i = lstUseragent.SelectedIndex;
                lstUseragent.Items.Remove(ua);
                uAgent.Remove(ua);
                // Keeps the cursor near the removed row: removing row 3 selects row 2, removing
                // row 0 selects the new first row.
                if (i > 0)
                    lstUseragent.SelectedIndex = i - 1;
                else
                    lstUseragent.SelectedIndex = 0;
            }
            
        }

        private void chkUseragent_CheckedChanged(object sender, EventArgs e)
        {
            checkbox();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            add_useragent();
        }

        private void add_useragent()
        {
            if (txtUseragent.Text.Trim().Length == 0)
                txtUseragent.Focus();
            else
            {
                // Duplicates of the downloaded list are checked ignoring case, duplicates of own
                // entries with exact case; either way the typed agent is selected below.
                if (!existsUA.Contains(txtUseragent.Text.ToLower().Trim()) && !uAgent.ContainsKey(txtUseragent.Text.Trim()))
                {
                    lstUseragent.Items.Add(txtUseragent.Text.Trim());
                    uAgent.Add(txtUseragent.Text.Trim(), "useragent" + uAgent.Count);
                }
                // Assigning Text selects the list item with that text.
                lstUseragent.Text = txtUseragent.Text.Trim();
                txtUseragent.Clear();
                lstUseragent.Focus();
            }
        }

        private void checkbox()
        {
            if (chkUseragent.Checked)
            {
                lstUseragent.Enabled = true;
                txtUseragent.Enabled = true;
                btnAdd.Enabled = true;
                // The list is rebuilt on every check because agents() adds the downloaded entries
                // again each time; lstUseragent is sorted, so own entries mix in alphabetically.
                lstUseragent.Items.Clear();
                agents();
                foreach (string own in uAgent.Keys) lstUseragent.Items.Add(own);
                if (!netradio.einstellungen["useragent"].Equals("off"))
                    lstUseragent.Text = netradio.einstellungen["useragent"];
                else
                    lstUseragent.SelectedIndex = 0;
                lstUseragent.Focus();
            }
            else
            {
                lstUseragent.Enabled = false;
                txtUseragent.Enabled = false;
                btnAdd.Enabled = false;
                chkUseragent.Focus();
            }
        }

        private void agents()
        {
            StreamReader sr;
            HttpWebResponse response = null;
            try
            {
                // Synchronous request for the agent list; any failure, an error status included,
                // falls back to the list embedded in the assembly.
                HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(url + "ualist");
                response = (HttpWebResponse)myRequest.GetResponse();
                sr = new StreamReader(response.GetResponseStream());
            }
            catch
            {
                sr = new StreamReader(_Assembly.GetManifestResourceStream("RadioBox.useragentslist.txt"));
            }

            string line = string.Empty;
            while (!sr.EndOfStream)
            {
                line = sr.ReadLine().Trim();
                if (line.Length == 0)
                    continue;
                else
                {
                    // A line starting with "|" is not shown but still goes into existsUA without
                    // the marker, so the user cannot add it; "|Foo" leaves "Foo" out of the list
                    // and adds "foo" to existsUA.
                    if(!line.StartsWith("|"))
                        lstUseragent.Items.Add(line);
                    else
                        line = line.Remove(0, 1);

                    existsUA.Add(line.ToLower().Trim());
                }

            }
            // Closing the reader also closes its stream; the response is only open when the
            // download succeeded.
            sr.Close();
            if (response != null)
                response.Close();
        }

        private void txtUseragent_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                add_useragent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the placeholder texts are replaced in agent_Load. btnCancel is the
        /// CancelButton, so Escape runs btnCancel_Click, and btnApply carries a Cancel
        /// DialogResult, which closes the form when it is shown as a dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.btnApply = new Button();
            this.lblUseragent = new Label();
            this.pnlUseragent = new Panel();
            this.lstUseragent = new ListBox();
            this.chkUseragent = new CheckBox();
            this.lblUA = new Label();
            this.txtUseragent = new TextBox();
            this.btnAdd = new Button();
            this.pnlUseragent.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(17, 323);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(17, 264);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "&Next";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnApply
            // 
            this.btnApply.DialogResult = DialogResult.Cancel;
            this.btnApply.Location = new Point(17, 294);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 23);
            this.btnApply.TabIndex = 7;
            this.btnApply.Text = "&Back";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // lblUseragent
            // 
            this.lblUseragent.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblUseragent.Location = new Point(12, 30);
            this.lblUseragent.Name = "lblUseragent";
            this.lblUseragent.Size = new Size(120, 23);
            this.lblUseragent.TabIndex = 2;
            this.lblUseragent.Text = "Useragent:";
            // 
            // pnlUseragent
            // 
            this.pnlUseragent.BackColor = Color.DarkGray;
            this.pnlUseragent.Controls.Add(this.lstUseragent);
            this.pnlUseragent.Location = new Point(15, 59);
            this.pnlUseragent.Name = "pnlUseragent";
            this.pnlUseragent.Size = new Size(84, 199);
            this.pnlUseragent.TabIndex = 0;
            // 
            // lstUseragent
            // 
            this.lstUseragent.BackColor = Color.White;
            this.lstUseragent.FormattingEnabled = true;
            this.lstUseragent.Location = new Point(8, 12);
            this.lstUseragent.Name = "lstUseragent";
            this.lstUseragent.Size = new Size(68, 173);
            this.lstUseragent.Sorted = true;
            this.lstUseragent.TabIndex = 3;
            this.lstUseragent.KeyDown += new KeyEventHandler(this.lstUseragent_KeyDown);
            // 
            // chkUseragent
            // 
            this.chkUseragent.AutoSize = true;
            this.chkUseragent.Location = new Point(17, 8);
            this.chkUseragent.Name = "chkUseragent";
            this.chkUseragent.Size = new Size(15, 14);
            this.chkUseragent.TabIndex = 0;
            this.chkUseragent.UseVisualStyleBackColor = true;
            this.chkUseragent.CheckedChanged += new EventHandler(this.chkUseragent_CheckedChanged);
            // 
            // lblUA
            // 
            this.lblUA.AutoSize = true;
            this.lblUA.Location = new Point(103, 35);
            this.lblUA.Name = "lblUA";
            this.lblUA.Size = new Size(35, 13);
            this.lblUA.TabIndex = 4;
            this.lblUA.Text = "label1";
            // 
            // txtUseragent
            // 
            this.txtUseragent.Location = new Point(106, 58);
            this.txtUseragent.Name = "txtUseragent";
            this.txtUseragent.Size = new Size(174, 20);
            this.txtUseragent.TabIndex = 5;
            this.txtUseragent.KeyDown += new KeyEventHandler(this.txtUseragent_KeyDown);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(106, 95);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "button1";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // agent
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(292, 383);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtUseragent);
            this.Controls.Add(this.lblUA);
            this.Controls.Add(this.chkUseragent);
            this.Controls.Add(this.pnlUseragent);
            this.Controls.Add(this.lblUseragent);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnApply);
            this.Name = "agent";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "User Agent";
            this.Load += new EventHandler(this.agent_Load);
            this.pnlUseragent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
