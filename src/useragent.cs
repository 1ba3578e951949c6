/*
 * Third wizard step. It lets the user pick a custom user agent string, or leave it "off", and
 * stores the choice in wizard.setini["useragent"]. Ticking the checkbox loads the known agents
 * from the service's ualist, or from an embedded list when the request fails, and adds any agents
 * the user typed in. Typed agents are kept in uAgent and checked against existsUA to avoid
 * duplicates. On Next they are sent to the service before the shortcut form opens. Back hides this
 * form, and the shortcut form's Back brings it back through shortcut_btnBack.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace RadioBox
{
    public partial class useragent : Form
    {
        private shortcut frmShortcut;
        public System.Reflection.Assembly _Assembly = System.Reflection.Assembly.GetExecutingAssembly();
        /// <summary>
        /// Base address for ualist and useragent.php, read once when the form is created.
        /// </summary>
        private string url = netradio.URL + netradio.ServicePath;
        /// <summary>
        /// Agents typed in by the user, keyed by their trimmed text. The value is "useragent" plus
        /// the count at the time of adding, e.g. "useragent0" for the first.
        /// </summary>
        private Dictionary<string, string> uAgent = new Dictionary<string, string>();
        /// <summary>
        /// Agents already handed to senden, so going back and pressing Next again sends only new
        /// ones.
        /// </summary>
        private List<string> allList = new List<string>();
        /// <summary>
        /// Lower-cased entries from every ualist load, hidden ones included, used to refuse typed
        /// agents that are already known.
        /// </summary>
        private List<string> existsUA = new List<string>();

        public useragent()
        {
            InitializeComponent();
        }

        private void useragent_Load(object sender, EventArgs e)
        {
            //-----Button-Beschriftung anpassen-----
            btnBack.Text = wizard.Translations["btnBack"];
            btnCancel.Text = wizard.Translations["btnCancel"];
            btnNext.Text = wizard.Translations["btnNext"];
            btnAdd.Text = wizard.Translations["btnAdd"];

            // checkbox reads setini["useragent"] through the indexer, which throws
            // KeyNotFoundException unless this default exists.
            if (!wizard.setini.ContainsKey("useragent")) wizard.setini.Add("useragent", "off");
            checkbox();
            Select_useragent();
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
            save_useragent();
        }

        private void senden()
        {
            //-----sendet Daten an Entwickler-----
            try
            {
                WebClient wUA = new WebClient();
                wUA.Encoding = Encoding.UTF8;
                StringBuilder sList = new StringBuilder();
                foreach (KeyValuePair<string, string> s in uAgent)
                    sList.AppendLine(s.Key);
                // The go parameter carries the agent names, one per line, escaped into a single
                // query value.
                wUA.DownloadStringAsync(new Uri(this.url + "useragent.php?go=" + Uri.EscapeDataString(sList.ToString())));
                WebClient wClient = new WebClient();
                wClient.Encoding = Encoding.UTF8;
                // Both requests start and return at once, and their results are never read. The
                // empty catch only covers errors raised while starting them.
                wClient.DownloadStringAsync(new Uri(netradio.URL + "sendmail.php?from=radiobox&to=support" + "&bf=" + netradio.titel + ": User Agent" + "&msg=" + Uri.EscapeDataString(sList.ToString())));
            }
            catch
            {
            }
        }

        private void save_useragent()
        {
            Dictionary<string, string> newUA = new Dictionary<string, string>();
            if (chkUseragent.Checked)
                wizard.setini["useragent"] = lstUseragent.Text;
            else wizard.setini["useragent"] = "off";

            // Runs only when the user typed agents. Example: adding A and B and pressing Next
            // sends A and B and puts them in allList; after Back, adding C and pressing Next again
            // leaves only C in newUA. uAgent is then replaced, so it keeps just the entries sent
            // this time.
            if (uAgent.Count > 0)
            {
                //-----doppelte UA entfernen-----
                foreach (KeyValuePair<string, string> o in uAgent)
                {
                    if (!allList.Contains(o.Key))
                    {
                        newUA.Add(o.Key, o.Value);
                        allList.Add(o.Key);
                    }
                }
                uAgent = newUA;
                senden();
            }

            Visible = false;
            //-----öffnen des nächsten Fensters-----
            frmShortcut = new shortcut();
            // Each Next builds a new shortcut form and hooks its internal btnBack so that this
            // form reappears when the user steps back.
            frmShortcut.btnBack.Click += new EventHandler(shortcut_btnBack);
            frmShortcut.Show();
        }

        private void Select_useragent()
        {
            //-----Text via Spracheauswahl anpassen-----
            pnlUseragent.AccessibleName = wizard.Translations["lblUseragent"];
            pnlUseragent.AccessibleDescription = wizard.Translations["msgUseragent"];

            lblUseragent.Text = wizard.Translations["lblUseragent"];
            lstUseragent.AccessibleName = wizard.Translations["lblUseragent"];
            lstUseragent.AccessibleDescription = wizard.Translations["msgUseragent"];

            chkUseragent.AccessibleName = wizard.Translations["lblUseAgent"];
            chkUseragent.AccessibleDescription = wizard.Translations["lblUseAgent"];
            lstUseragent.Items.Clear();

            lblUA.Text = wizard.Translations["lblUseragent"];
            txtUseragent.AccessibleName = wizard.Translations["lblUseragent"];
            txtUseragent.SelectionStart = 0;

            chkUseragent.Focus();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            //-----wieder zu vorherigem Fenster zurück-----
            Visible = false;
        }

        private void shortcut_btnBack(object sender, EventArgs e)
        {
            Visible = true;
            chkUseragent.Focus();
        }

        private void lstUseragent_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves on like Next. Delete removes only agents the user typed, since entries
            // loaded from ualist are not keys of uAgent.
            if (e.KeyCode == Keys.Return)
                save_useragent();
            else if (e.KeyCode == Keys.Delete)
            {
                //-----entfernt den Eintrag aus der Liste-----
                string text = lstUseragent.Text; if (!uAgent.ContainsKey(text)) return; int index = lstUseragent.SelectedIndex;
                lstUseragent.Items.Remove(text);
                uAgent.Remove(text);
                // After removal the selection moves to the item above, or to the first item when
                // the top one was deleted.
                if (index > 0) lstUseragent.SelectedIndex = index - 1; else lstUseragent.SelectedIndex = 0;
            }
        }

        private void chkUseragent_CheckedChanged(object sender, EventArgs e)
        {
            //-----Ist diese Box angehakt, dann sind einzelne UA möglich-----
            checkbox();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            add_useragent();
        }

        private void add_useragent()
        {
            // Blank input only returns focus to the text box.
            if (txtUseragent.Text.Trim().Length == 0) txtUseragent.Focus();
            else
            {
                //-----Doppelte UA in Liste verhindern-----
                if (!existsUA.Contains(txtUseragent.Text.ToLower().Trim()) && !uAgent.ContainsKey(txtUseragent.Text.Trim()))
                {
                    // The check above compares against known agents case-insensitively but against
                    // typed ones exactly, so a known agent typed in any letter case is not added
                    // again.
                    lstUseragent.Items.Add(txtUseragent.Text.Trim());
                    uAgent.Add(txtUseragent.Text.Trim(), "useragent" + uAgent.Count);
                }
                // Whether it is new or already present, the entry is then selected and the text
                // box cleared.
                lstUseragent.Text = txtUseragent.Text.Trim();
                txtUseragent.Clear();
                lstUseragent.Focus();
            }
        }

        private void checkbox()
        {
            // Checking the box rebuilds the list each time: known agents from agents() first, then
            // typed ones from uAgent. Unchecking only disables the controls and keeps the items.
            if (chkUseragent.Checked)
            {
                lstUseragent.Enabled = true;
                txtUseragent.Enabled = true;
                btnAdd.Enabled = true;
                lstUseragent.Items.Clear();
                agents();
                foreach (string own in uAgent.Keys) lstUseragent.Items.Add(own);
                // "off" selects the first row of the sorted list; a saved agent is selected by its
                // text.
                if (wizard.setini["useragent"].Equals("off")) lstUseragent.SelectedIndex = 0; else lstUseragent.Text = wizard.setini["useragent"];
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
            System.Net.HttpWebResponse webResponse = null;
            try
            {
                //-----Orginalliste vom Server holen-----
                System.Net.HttpWebRequest webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(this.url + "ualist");
                // Any failure of the request, such as a network error or an error status, falls to
                // the catch, and the embedded list is read instead.
                webResponse = (System.Net.HttpWebResponse)webRequest.GetResponse();
                sr = new StreamReader(webResponse.GetResponseStream());
            }
            catch
            {
                //-----Liste aus dem intern Resource holen-----
                sr = new StreamReader(_Assembly.GetManifestResourceStream("RadioBox.useragentslist.txt"));
            }
            string line = string.Empty;
            while (!sr.EndOfStream)
            {
                line = sr.ReadLine().Trim();
                // Blank lines are skipped.
                if (line.Length == 0) { }
                else
                {
                    // A line starting with | is hidden from the list but still recorded without
                    // the bar; for example, "|Agent X" adds only "agent x" to existsUA. Every
                    // other line is both shown and recorded.
                    if (!line.StartsWith("|")) lstUseragent.Items.Add(line);
                    else line = line.Remove(0, 1);
                    existsUA.Add(line.ToLower().Trim());
                }
            }
            sr.Close();
            // The response is closed only when the server answered; with the embedded list,
            // webResponse stays null.
            if (webResponse != null) webResponse.Close();
        }

        private void txtUseragent_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                add_useragent();
        }
    }
}
