/*
 * A WinForms dialog where the user picks or types a country, areal and city for a radio station,
 * enters a title and a stream URL, and submits the entry to a server script. On load it fills the
 * country list from pipe-separated keys, choosing the key source by the "admin" setting. Picking a
 * country fills the areal list, and picking an areal fills the city list; the localized Any entry
 * in a list shows a text box for typed entry instead. Send checks the fields in a fixed order,
 * joins them as country|areal|city|title|url into go, chooses a script by admin mode and starts an
 * asynchronous GET request. Settings, texts and key lists all come from static members of
 * netradio.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using Un4seen.Bass;

namespace RadioBox

{
    public partial class maske : Form
    {
        /// <summary>
        /// Pipe-joined record that the send handler builds and passes as the go query parameter. It
        /// is public, so it can still be read after the click.
        /// </summary>
        public string go = string.Empty;
        /// <summary>
        /// Source of station keys. Each key is a pipe-separated string whose first three fields are
        /// country, areal and city. Load may replace it with another list or merge unchecked keys
        /// into it.
        /// </summary>
        private SortedList<string, string> liste = netradio.CityCountry;
        /// <summary>
        /// Record captured at load in the same country|areal|city|title|url order as go. Admin
        /// requests use it to name the entry being replaced or deleted.
        /// </summary>
        public string oldEntry = string.Empty;

        public maske()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// txtTitle is the only entry box not cleared here, so text placed in it before loading is
        /// kept and goes into oldEntry.
        /// </summary>
        private void maske_Load(object sender, EventArgs e)
        {
            btnCancel.Text = netradio.sprache["btnCancel"];
            btnSend.Text = netradio.sprache["lblSend"];
            lblAreal.Text = netradio.sprache["lblAreal"];
            lblCity.Text = netradio.sprache["lblCity"];
            lblCountry.Text = netradio.sprache["lblCountry"];
            lblTitle.Text = netradio.sprache["lblTitle"];
            
            lstCountry.Items.Clear();
            lstAreal.Items.Clear();
            lstCity.Items.Clear();

            txtCity.Clear();
            txtCity.SelectionStart = 1;
            txtCity.AccessibleName = netradio.sprache["lblCity"];

            txtAreal.Clear();
            txtAreal.SelectionStart = 1;
            txtAreal.AccessibleName = netradio.sprache["lblAreal"];

            txtCountry.Clear();
            txtCountry.AccessibleName = netradio.sprache["lblCountry"];
            txtCountry.SelectionStart = 1;

            txtTitle.SelectionStart = 1;
            txtTitle.AccessibleName = netradio.sprache["lblTitle"] + ":";

            txtURL.Clear();
            txtURL.AccessibleName = "URL:";
            
            // The stored URL is prefilled only for ordinary submissions. In favorites or admin
            // mode the box stays empty, and the send handler builds the URL from the same setting
            // instead.
            if (!netradio.favoritesMode && !netradio.admin && !(netradio.einstellungen["urlopen"].Equals("")))
                txtURL.Text = netradio.einstellungen["urlopen"];
            txtURL.SelectionStart = 1;

            SortedList<string, string> countries = new SortedList<string, string>();

            // The "admin" setting picks the key source: "unchecked" and "topcharts" swap liste for
            // another list, "move" adds every unchecked key not already present, and any other
            // value keeps netradio.CityCountry.
            if (netradio.einstellungen["admin"].Equals("unchecked"))
            { liste = netradio.CityCountryUnchecked; }
            else if (netradio.einstellungen["admin"].Equals("topcharts"))
            { liste = netradio.CityCountryCharts; }
            else if (netradio.einstellungen["admin"].Equals("move")) 
                { foreach (KeyValuePair<string, string> lis in netradio.CityCountryUnchecked) { if (!liste.ContainsKey(lis.Key)) { liste.Add(lis.Key, lis.Value); } } }

            // The areal list shows the localized Unsorted label, but stored keys use the token
            // "яяяunknownareal". Map the label back so oldEntry matches the stored key.
            string arealKey = lstAreal.Text.Equals(netradio.sprache["lblUnsorted"]) ? "яяяunknownareal" : lstAreal.Text;
            // Built after the three lists were cleared and before they are refilled. Its last
            // field is the stored URL setting, not the URL box.
            this.oldEntry = lstCountry.Text + '|' + arealKey + '|' + lstCity.Text + '|' + txtTitle.Text + '|' + netradio.einstellungen["urlopen"];

            // Keys are pipe-separated and the first field is the country. countries keeps one country per
            // key, in sorted order.
            foreach (KeyValuePair<string, string> item in liste)
            { if (!countries.ContainsKey(item.Key.Split('|')[0])) { countries.Add(item.Key.Split('|')[0], item.Key); } }
            
            // Countries come out in the SortedList's key order.
            foreach (KeyValuePair<string, string> kl in countries)
                lstCountry.Items.Add(kl.Key);

            // Any is appended after the sorted countries, so it always ends the list.
            lstCountry.Items.Add(netradio.sprache["lblAny"]);
            countries.Clear();
            
            // When nothing is selected, index 0 is chosen; Any guarantees that index exists. The
            // selection raises SelectedIndexChanged, which fills the areal list and, through it,
            // the city list.
            if (lstCountry.Text.Length == 0)
                lstCountry.SelectedIndex = 0;

            lstCountry.Focus();
        }

        /// <summary>
        /// Checks run in a fixed order, and only the first failing one reports and moves the focus
        /// to its field. Nothing is sent until every check passes.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // Typed text is required only when the list shows Any; a chosen list entry needs no
            // text.
            if (lstCountry.Text.Equals(netradio.sprache["lblAny"]) && txtCountry.Text.Trim().Equals(""))
            { 
                MessageBox.Show(netradio.sprache["lblCountry"] + "! " + netradio.sprache["msgEmptyField"], "Error");
                txtCountry.SelectionStart = 1;
                txtCountry.Focus();
             }
            else if (lstAreal.Text.Equals(netradio.sprache["lblAny"]) && txtAreal.Text.Trim().Equals(""))
            {
                MessageBox.Show(netradio.sprache["lblAreal"] + "! " + netradio.sprache["msgEmptyField"], "Error");
                txtAreal.SelectionStart = 1;
                txtAreal.Focus();
            }
            else if (lstCity.Text.Equals(netradio.sprache["lblAny"]) && txtCity.Text.Trim().Equals(""))
            {
                MessageBox.Show(netradio.sprache["lblCity"] + "! " + netradio.sprache["msgEmptyField"], "Error");
                txtCity.SelectionStart = 1;
                txtCity.Focus();
            }         
            else if (txtTitle.Text.Trim().Equals(""))
            {
                MessageBox.Show(netradio.sprache["lblTitle"] + "! " + netradio.sprache["msgEmptyField"], "Error");
                txtTitle.SelectAll();
                txtTitle.Focus();
            }
            else if (!netradio.favoritesMode && !netradio.admin && txtURL.Text.Trim().Equals(""))
            {
                MessageBox.Show("URL" + "! " + netradio.sprache["msgEmptyField"], "Error");
                txtURL.SelectAll();
                txtURL.Focus();                
            }
            else if (!netradio.favoritesMode && !netradio.admin && !txtURL.Text.Trim().Contains("://"))
            {
                MessageBox.Show("URL! " + netradio.sprache["msgURLFormat"], "Error");
                txtURL.SelectAll();
                txtURL.Focus();
            }
            else
            {
                if (txtURL.Text.Trim().Equals("") && netradio.admin  || txtURL.Text.Trim().Equals("") && netradio.favoritesMode)
                    txtURL.Text = "http://" + netradio.einstellungen["urlopen"];

                WebClient wc = new WebClient();

                // For each place field, a nonblank text box wins over the list selection.
                if (txtCountry.Text.Trim().Length != 0)
                    go = txtCountry.Text.Trim();
                else
                    go = lstCountry.Text;

                // The localized Unsorted label is written as the unknown-areal token, so the
                // record matches the keys in liste.
                if (txtAreal.Text.Trim().Length != 0)
                    go = go + "|" + txtAreal.Text.Trim();
                else if (lstAreal.Text.Equals(netradio.sprache["lblUnsorted"]))
                    go = go + "|" + "яяяunknownareal";
                else
                    go = go + "|" + lstAreal.Text;

                if (txtCity.Text.Trim().Length != 0)
                    go = go + "|" + txtCity.Text.Trim();
                else
                    go = go + "|" + lstCity.Text;

                // von www.
                go = go + "|" + txtTitle.Text.Trim() + "|" + (txtURL.Text.Contains("://") ? txtURL.Text.Trim().Substring(txtURL.Text.Trim().IndexOf("://") + 3) : txtURL.Text.Trim());

                // unchecked.php is the default target, and the admin branches below may swap it.
                // favoritesMode is reset here, so that mode lasts for one submission.
                string script = "unchecked.php";
                netradio.favoritesMode = false;

                // In common or move admin mode, anything past the fifth pipe-separated field of go
                // is dropped. A delete request is then started without waiting for its result.
                if ((netradio.einstellungen["admin"].Equals("common") || netradio.einstellungen["admin"].Equals("move")) && netradio.admin)
                {
                    go = go.Split('|')[0] + "|" + go.Split('|')[1] + "|" + go.Split('|')[2] + "|" + go.Split('|')[3] + "|" + go.Split('|')[4];
                    script = "common.php";

                    // Move mode deletes by oldEntry; common mode deletes by the stored URL.
                    if (netradio.einstellungen["admin"].Equals("move"))
                        wc.DownloadStringAsync(new Uri(netradio.URL + netradio.ServicePath + "uncheckedel.php" + "?del=" + this.oldEntry.Trim()));
                    else
                        wc.DownloadStringAsync(new Uri(netradio.URL + netradio.ServicePath + "commondel.php" + "?del=" + netradio.einstellungen["urlopen"]));
                }
                else if (netradio.einstellungen["admin"].Equals("unchecked") && netradio.admin)
                {
                    // Old and new records are sent together, separated by an empty field. For
                    // example, "a|b|c|d|e" and "f|g|h|i|j" give "a|b|c|d|e||f|g|h|i|j".
                    go = this.oldEntry + "||" + go;
                    script = "uncheckeda.php";
                }

                // A raw "&" would end the go parameter, so it is replaced. DownloadStringAsync
                // returns before the request completes and reports network errors through its
                // completion event, so the catch sees only errors raised while starting, such as a
                // malformed Uri. The sound plays as soon as the request starts.
                try { WebClient wcSend = new WebClient();
                      wcSend.DownloadStringAsync(new Uri(netradio.URL + netradio.ServicePath + script + "?go=" + go.Replace("&", "AMPERSAND").Trim()));
                      Bass.BASS_ChannelPlay(Bass.BASS_StreamCreateFile("sounds\\thank.mp3", 0, 0, BASSFlag.BASS_STREAM_AUTOFREE), false); }
                catch
                { MessageBox.Show(netradio.sprache["msgServer"], netradio.sprache["lblInet"]); }
            }                                      
        }   
        
        /// <summary>
        /// For a real country, the areal list is rebuilt with one entry per distinct second key
        /// field of that country. The unknown-areal token is shown once under the Unsorted label,
        /// entries follow key order, and Any comes last.
        /// </summary>
        private void lstCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortedList<string, string> list = new SortedList<string, string>();
            if (!lstCountry.Text.Equals(netradio.sprache["lblAny"]))
            {
                txtCountry.Visible = false;
                lstAreal.Items.Clear();
                foreach (KeyValuePair<string, string> item in liste)
                {                    
                    if (item.Key.Split('|')[0].Equals(lstCountry.Text))
                    {
                        if (!list.ContainsKey(item.Key.Split('|')[1]))
                        {
                            if (item.Key.Split('|')[1].Equals("яяяunknownareal") && !list.ContainsKey(netradio.sprache["lblUnsorted"]))
                                list.Add(netradio.sprache["lblUnsorted"], item.Key);
                            if (!item.Key.Split('|')[1].Equals("яяяunknownareal"))
                                list.Add(item.Key.Split('|')[1], item.Key);
                        }                        
                    }
                }

                foreach (KeyValuePair<string, string> item in list)
                    lstAreal.Items.Add(item.Key);

                
                lstAreal.Items.Add(netradio.sprache["lblAny"]);
                // After the Clear above nothing is selected, so index 0 is chosen. That fires the
                // areal handler, which rebuilds the city list before the city check below runs.
                if (lstAreal.Text.Trim().Length != 0)
                    lstAreal.Text = lstAreal.Text;
                else
                    lstAreal.SelectedIndex = 0;
                if (lstCity.Text.Trim().Length != 0)
                    lstCity.Text = lstCity.Text;
                else
                    lstCity.SelectedIndex = 0;

                lstCountry.Focus();
            }
            else
            {
                // With Any as the country, the areal and city lists hold only Unsorted and Any
                // with nothing selected, and the country must be typed.
                txtCountry.Clear();
                txtCountry.SelectionStart = 1;
                lstAreal.Items.Clear();                
                lstAreal.Items.Add(netradio.sprache["lblUnsorted"]);
                lstAreal.Items.Add(netradio.sprache["lblAny"]);
                lstCity.Items.Clear();
                lstCity.Items.Add(netradio.sprache["lblUnsorted"]);
                lstCity.Items.Add(netradio.sprache["lblAny"]);
                txtCountry.Visible = true;
                txtCountry.Focus();
            }
        }

        /// <summary>
        /// Any shows an empty city box for typing; any other choice hides the box but keeps its
        /// text.
        /// </summary>
        private void lstCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstCity.Text.Equals(netradio.sprache["lblAny"]))
            {
                txtCity.Clear();
                txtCity.SelectionStart = 1;
                txtCity.Visible = true;
                txtCity.Focus();               
            }
            else
                txtCity.Visible = false;
        }        

        /// <summary>
        /// On focus, a valid selection is kept by assigning its text back; otherwise the first item
        /// is selected, which needs at least one item in the list.
        /// </summary>
        private void lstCity_GotFocus(object sender, EventArgs e)
        {
            if (lstCity.Text.Trim().Length != 0 && lstCity.Text.Equals(lstCity.SelectedItem))
                lstCity.Text = lstCity.Text;
            else
                lstCity.SelectedIndex = 0;
        }
        
        /// <summary>
        /// Unlike the other two focus handlers, this one does not compare the text with
        /// SelectedItem.
        /// </summary>
        private void lstCountry_GotFocus(object sender, EventArgs e)
        {
            if (lstCountry.Text.Trim().Length != 0)
                lstCountry.Text = lstCountry.Text;
            else
                lstCountry.SelectedIndex = 0;
        }

        /// <summary>
        /// Cities are taken from keys whose first two fields match the chosen country and areal, or
        /// whose areal is the unknown token when Unsorted is chosen. Matching keys need a third
        /// field, since it is read as the city.
        /// </summary>
        private void lstAreal_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortedList<string, string> cities = new SortedList<string, string>();
            if (!lstAreal.Text.Equals(netradio.sprache["lblAny"]))
            {
                txtAreal.Visible = false;
                lstCity.Items.Clear();
                foreach (KeyValuePair<string, string> item in liste)
                {
                    if (item.Key.Split('|')[0] + '|' + item.Key.Split('|')[1] == lstCountry.Text + '|' + lstAreal.Text
                    || item.Key.Split('|')[0] + '|' + item.Key.Split('|')[1] == lstCountry.Text + '|' + "яяяunknownareal" && lstAreal.Text.Equals(netradio.sprache["lblUnsorted"]))
                    {
                        if (!cities.ContainsKey(item.Key.Split('|')[2]))
                        {
                            if (!cities.ContainsKey(item.Key.Split('|')[2]))
                                cities.Add(item.Key.Split('|')[2], item.Key);
                        }
                    }
                }
                // Unsorted is always offered and sorted among the city names, while Any is
                // appended last.
                if (!cities.ContainsKey(netradio.sprache["lblUnsorted"]))
                    cities.Add(netradio.sprache["lblUnsorted"], netradio.sprache["lblUnsorted"]);

                foreach (KeyValuePair<string, string> item in cities)
                    lstCity.Items.Add(item.Key);

                lstCity.Items.Add(netradio.sprache["lblAny"]);
                lstAreal.Focus();
            }
            else
            {
                // With Any as the areal, the areal is typed and the city list keeps its current
                // entries.
                txtAreal.Clear();
                txtAreal.SelectionStart = 1;
                txtAreal.Visible = true;
                txtAreal.Focus();                
            }
        }

        /// <summary>
        /// Same focus rule as the city list.
        /// </summary>
        private void lstAreal_GotFocus(object sender, EventArgs e)
        {
            if (lstAreal.Text.Trim().Length != 0 && lstAreal.Text.Equals(lstAreal.SelectedItem))
                lstAreal.Text = lstAreal.Text;
            else
                lstAreal.SelectedIndex = 0;
        }
    }
}
