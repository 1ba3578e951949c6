/*
 * Searches the station tree in netradio.tree by text and lists each hit with the names of its
 * ancestor nodes. Each result row has a matching tree index in treeIndexes, and selecting,
 * clicking or choosing Play turns it into pos, the tree index plus netradio.removedNodes. On each
 * selection change the context menu is reset for the current playback and timed-recording state
 * and for the kind of station selected. F3 clears the search, and closing the form clears the list
 * and keeps pos only while a stream is playing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;

namespace RadioBox
{
    /// <summary>
    /// Search dialog over netradio.tree; every result row maps to a tree index kept in treeIndexes.
    /// </summary>
    public class search : Form
    {
        /// <summary>
        /// Static, so the chosen position outlives this form; -1 means nothing chosen.
        /// </summary>
        internal static int pos = -1;
        private Label lblSearch;
        private TextBox txtSearch;
        private Button btnSearch;
        internal ListBox lstSearchResult;
        private Button btnCancel;
        private ContextMenuStrip cMenu;
        internal ToolStripMenuItem cmPlay;
        internal ToolStripMenuItem cmStop;
        internal ToolStripMenuItem cmRec;
        internal ToolStripMenuItem cmRectime;
        internal ToolStripMenuItem cmInfo;
        private ToolStripMenuItem cmClose;
        internal ToolStripMenuItem cmNowork;
        internal ToolStripMenuItem cmAdd;
        internal ToolStripMenuItem cmDel;
        internal ToolStripMenuItem cmRectimestop;
        internal ToolStripMenuItem cmInfosound;
        internal ToolStripMenuItem cmNoworkmail;
        internal ToolStripMenuItem cmURLOpen;
        internal ToolStripMenuItem cmURLShow;
        internal List<int> treeIndexes = new List<int>();
        private IContainer components = null;

        public search()
        {
            InitializeComponent();
        }

        //##### Beenden ######
        //###################
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        //##### Suchen ######
        //###################
        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search_Start();
        }

        /// <summary>
        /// Matching is a case-insensitive substring test on the node's own text or its parent's, so
        /// searching a region name lists every station directly under it.
        /// </summary>
        private void Search_Start()
        {
            lstSearchResult.Items.Clear();
            treeIndexes.Clear();
            for (int i = 0; i < netradio.tree.Count; i++)
            {
                if (netradio.tree[i].Text.ToLower().Contains(txtSearch.Text.ToLower()) || netradio.tree[i].Parent.Text.ToLower().Contains(txtSearch.Text.ToLower()))
                //  Suche
                //  Titel (Bundesland, Landkreis, Stadt)
                //  Level 4            3        2
                {
                    try
                    {
                        // The label adds the ancestor names from the root down; a level 2 node
                        // "Radio X" under "A" and then "B" becomes "Radio X (A, B)".
                        if (netradio.tree[i].Level == 4)
                            lstSearchResult.Items.Add(netradio.tree[i].Text + " (" +
                                netradio.tree[i].Parent.Parent.Parent.Parent.Text + ", " + netradio.tree[i].Parent.Parent.Parent.Text + ", " +
                                netradio.tree[i].Parent.Parent.Text + ", " + netradio.tree[i].Parent.Text + ")");
                        else if (netradio.tree[i].Level == 3)
                            lstSearchResult.Items.Add(netradio.tree[i].Text + " (" +
                                netradio.tree[i].Parent.Parent.Parent.Text + ", " + netradio.tree[i].Parent.Parent.Text + ", " +
                                netradio.tree[i].Parent.Text + ")");
                        else if (netradio.tree[i].Level == 2)
                            lstSearchResult.Items.Add(netradio.tree[i].Text + " (" +
                                netradio.tree[i].Parent.Parent.Text + ", " + netradio.tree[i].Parent.Text + ")");
                        else
                        {
                            // For levels 0 and 1 the parent goes inside an existing bracket:
                            // "Radio X (FM)" under "A" becomes "Radio X (FM, A)"; every ")" is
                            // replaced, not only the last.
                            if (netradio.tree[i].Text.Contains(")"))
                                lstSearchResult.Items.Add((netradio.tree[i].Text.Replace(")", ", ") + netradio.tree[i].Parent.Text + ")"));
                            else
                                lstSearchResult.Items.Add((netradio.tree[i].Text + " (" + netradio.tree[i].Parent.Text + ")"));
                        }
                        // treeIndexes maps each list row back to its tree index, so it must get an
                        // entry exactly when a row is added; if building the label throws, the
                        // catch skips both and the two stay aligned.
                        treeIndexes.Add(i);
                    }
                    catch { }
                }
            }
            if(lstSearchResult.Items.Count == 0)
            {
                // With no hit the list holds a single placeholder row with no treeIndexes entry, so
                // the handlers compare the row text against msgNoFound before indexing treeIndexes.
                lstSearchResult.Items.Add(netradio.sprache["msgNoFound"]);
                // Disabling the menu keeps station actions off the placeholder row.
                lstSearchResult.ContextMenuStrip.Enabled = false;
            }
            else
                lstSearchResult.ContextMenuStrip.Enabled = true;

            // The list was just cleared, so this selection is a change and raises
            // SelectedIndexChanged, which sets pos and the menu for the first row.
            lstSearchResult.SelectedIndex = 0;
            lstSearchResult.Focus();
        }
        //##### Auslesen des Knoten je nachdem die Suchliste angeklickt wird ######
        //#########################################################################
        private void lstSearchResult_Click(object sender, EventArgs e)
        {
            // pos adds netradio.removedNodes to the tree index: with treeIndexes [5, 12], the
            // second row selected and removedNodes 3, pos becomes 15.
            if (!lstSearchResult.Text.Equals(netradio.sprache["msgNoFound"]) && lstSearchResult.SelectedIndex >= 0)
                pos = treeIndexes[lstSearchResult.SelectedIndex] + netradio.removedNodes;
        }

        private void lstSearchResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            BASSActive status = Bass.BASS_ChannelIsActive(netradio.stream);
            // A playing stream offers Stop, Info and Record instead of Play.
            if (status == BASSActive.BASS_ACTIVE_PLAYING)
            {
                cmStop.Visible = true;
                cmPlay.Visible = false;
                cmInfo.Visible = true;
                cmRec.Visible = true;
            }
            else
            {
                cmStop.Visible = false;
                cmPlay.Visible = true;
                cmInfo.Visible = false;
                cmRec.Visible = false;
            }

            // During a timed recording the start item is hidden and its stop item appears only
            // while nothing plays; otherwise only the start item shows.
            if (netradio.isTimedRecording)
            {
                cmRectime.Visible = false;
                if (status != BASSActive.BASS_ACTIVE_PLAYING)
                    cmRectimestop.Visible = true;
            }
            else
            {
                cmRectimestop.Visible = false;
                cmRectime.Visible = true;
            }
            cmAdd.Visible = true;
            cmNowork.Visible = true;
            cmDel.Visible = true;

            // A negative index would make the treeIndexes lookup below throw, so the first row is
            // forced while the list has one.
            if (lstSearchResult.SelectedIndex < 0 && lstSearchResult.Items.Count != 0) lstSearchResult.SelectedIndex = 0;

            // A row that is being removed may still be selected after its treeIndexes entry is gone.
            if (lstSearchResult.SelectedIndex >= 0 && lstSearchResult.SelectedIndex < treeIndexes.Count && !lstSearchResult.Text.Equals(netradio.sprache["msgNoFound"]))
            {
                pos = treeIndexes[lstSearchResult.SelectedIndex] + netradio.removedNodes;

                // Subtracting removedNodes gives back the tree index, which is used as the row in
                // netradio.station; a station whose third column is "int" offers the no-working
                // item instead of Delete.
                if (netradio.station[pos - netradio.removedNodes, 2].Equals("int"))
                {
                    cmDel.Visible = false;
                    cmNowork.Visible = true;
                }
                else
                {
                    cmDel.Visible = true;
                    cmNowork.Visible = false;
                }
            }

        }
        //##### Fenster Searchfenster mit den einstellungen ######
        //########################################################
        private void search_Load(object sender, EventArgs e)
        {
            // menuLabel runs first so the menu texts are in the current language, and the menu
            // stays off until a search has results.
            menuLabel();
            lstSearchResult.ContextMenuStrip.Enabled = false;

            lstSearchResult.Items.Clear();
            btnCancel.Text = netradio.sprache["mnuClose"];
            btnSearch.Text = netradio.sprache["btnSearch"];
            lblSearch.Text = netradio.sprache["btnSearch"];
            lstSearchResult.AccessibleName = netradio.sprache["lblResult"];
            lstSearchResult.AccessibleDescription = netradio.sprache["lblResult"];
            txtSearch.AccessibleName = netradio.sprache["msgSearch"];
            txtSearch.AccessibleDescription = netradio.sprache["msgSearch"];
        }

        private void lstSearchResult_KeyDown(object sender, KeyEventArgs e)
        {
            // F3 starts a new search: list and text are emptied and focus goes back to the text
            // box; treeIndexes keeps its old entries until the next search clears it.
            if (e.KeyCode == Keys.F3)
            {
                lstSearchResult.Items.Clear();
                txtSearch.Clear();
                txtSearch.Focus();
            }
            else if (e.Alt)
            {
                // Any key held with Alt opens the context menu, and suppressing the key press
                // keeps it from also reaching the list as a character.
                e.SuppressKeyPress = true;
                cMenu.Show();
            }
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the search without the button.
            if (e.KeyCode == Keys.Enter)
                Search_Start();
            else if (e.KeyCode == Keys.F3)
            {
                lstSearchResult.Items.Clear();
                txtSearch.Clear();
                txtSearch.Focus();
            }
        }
        //##### Beim Fensterschliessen wird die StationListe gelöscht ######
        //#################################################################
        private void search_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Bass.BASS_ChannelIsActive(netradio.stream) != BASSActive.BASS_ACTIVE_PLAYING)
                pos = -1;
            lstSearchResult.Items.Clear();
        }
        //##### Sprache ändern ######
        //###########################
        private void menuLabel()
        {
            // Items that depend on playback or on the selected station stay hidden until a row is
            // selected.
            cmStop.Visible = false;
            cmRec.Visible = false;
            cmInfo.Visible = false;
            cmNowork.Visible = false;

            if (netradio.isTimedRecording == false)
                cmRectimestop.Visible = false;

            cmStop.Text = netradio.sprache["mnuStop"];
            // The stop item names the scheduled recording: a start of S, title T, text X and key K
            // give "S - T (X K)".
            cmRectimestop.Text = netradio.einstellungen["start"] + " - " + netradio.einstellungen["title"] + " (" + netradio.sprache["mnuRecTimeStop"] + " " + netradio.tasten["3"] + ")"; 
            cmPlay.Text = netradio.sprache["mnuPlay"];
            cmURLOpen.Text = netradio.sprache["mnuURLOpen"];
            cmURLShow.Text = netradio.sprache["mnuURLShow"];
            cmRec.Text = netradio.sprache["mnuRec"];
            cmRectime.Text = netradio.sprache["mnuRecTime"];
            cmAdd.Text = netradio.sprache["mnuAdd"];
            cmDel.Text = netradio.sprache["lblDel"];
            cmInfo.Text = netradio.sprache["mnuInfo"];
            cmNowork.Text = netradio.sprache["mnuNoWorkURL"];
            cmClose.Text = netradio.sprache["mnuClose"];
        }
        private void cmPlay_Click(object sender, EventArgs e)
        {
            // Within this form Play only sets pos, by the same rule as a click.
            if (!lstSearchResult.Text.Equals(netradio.sprache["msgNoFound"]) && lstSearchResult.SelectedIndex >= 0)
                pos = treeIndexes[lstSearchResult.SelectedIndex] + netradio.removedNodes;
        }
        private void cmClose_Click(object sender, EventArgs e)
        {
            Close();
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
        /// components is created here so disposing the form also disposes cMenu. btnSearch carries
        /// a Cancel DialogResult, which closes the form when it is shown as a dialog; btnCancel is
        /// the CancelButton, so Escape closes it too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblSearch = new Label();
            this.txtSearch = new TextBox();
            this.btnSearch = new Button();
            this.lstSearchResult = new ListBox();
            this.cMenu = new ContextMenuStrip(this.components);
            this.cmURLOpen = new ToolStripMenuItem();
            this.cmURLShow = new ToolStripMenuItem();
            this.cmPlay = new ToolStripMenuItem();
            this.cmStop = new ToolStripMenuItem();
            this.cmRec = new ToolStripMenuItem();
            this.cmRectime = new ToolStripMenuItem();
            this.cmRectimestop = new ToolStripMenuItem();
            this.cmAdd = new ToolStripMenuItem();
            this.cmDel = new ToolStripMenuItem();
            this.cmInfo = new ToolStripMenuItem();
            this.cmInfosound = new ToolStripMenuItem();
            this.cmNowork = new ToolStripMenuItem();
            this.cmNoworkmail = new ToolStripMenuItem();
            this.cmClose = new ToolStripMenuItem();
            this.btnCancel = new Button();
            this.cMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new Point(0, 9);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new Size(42, 13);
            this.lblSearch.TabIndex = 0;
            this.lblSearch.Text = "search:";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new Point(3, 25);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(287, 20);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.DialogResult = DialogResult.Cancel;
            this.btnSearch.Location = new Point(2, 235);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(75, 23);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "&Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // lstSearchResult
            // 
            this.lstSearchResult.ContextMenuStrip = this.cMenu;
            this.lstSearchResult.FormattingEnabled = true;
            this.lstSearchResult.Location = new Point(3, 51);
            this.lstSearchResult.Name = "lstSearchResult";
            this.lstSearchResult.Size = new Size(287, 173);
            this.lstSearchResult.TabIndex = 2;
            this.lstSearchResult.Click += new EventHandler(this.lstSearchResult_Click);
            this.lstSearchResult.SelectedIndexChanged += new EventHandler(this.lstSearchResult_SelectedIndexChanged);
            this.lstSearchResult.KeyDown += new KeyEventHandler(this.lstSearchResult_KeyDown);
            // 
            // cMenu
            // 
            this.cMenu.Items.AddRange(new ToolStripItem[] {
            this.cmURLOpen,
            this.cmURLShow,
            this.cmPlay,
            this.cmStop,
            this.cmRec,
            this.cmRectime,
            this.cmRectimestop,
            this.cmAdd,
            this.cmDel,
            this.cmInfo,
            this.cmInfosound,
            this.cmNowork,
            this.cmNoworkmail,
            this.cmClose});
            this.cMenu.Name = "cMenu";
            this.cMenu.Size = new Size(180, 334);
            this.cMenu.Text = "RadioBox";
            // 
            // cmURLOpen
            // 
            this.cmURLOpen.Name = "cmURLOpen";
            this.cmURLOpen.Size = new Size(179, 22);
            this.cmURLOpen.Text = "toolStripMenuItem1";
            // 
            // cmURLShow
            // 
            this.cmURLShow.Name = "cmURLShow";
            this.cmURLShow.Size = new Size(179, 22);
            this.cmURLShow.Text = "&URL Show";
            // 
            // cmPlay
            // 
            this.cmPlay.Name = "cmPlay";
            this.cmPlay.Size = new Size(179, 22);
            this.cmPlay.Text = "&Play";
            this.cmPlay.Click += new EventHandler(this.cmPlay_Click);
            // 
            // cmStop
            // 
            this.cmStop.Name = "cmStop";
            this.cmStop.Size = new Size(179, 22);
            this.cmStop.Text = "&Stop";
            // 
            // cmRec
            // 
            this.cmRec.Name = "cmRec";
            this.cmRec.Size = new Size(179, 22);
            this.cmRec.Text = "&Record";
            // 
            // cmRectime
            // 
            this.cmRectime.Name = "cmRectime";
            this.cmRectime.Size = new Size(179, 22);
            this.cmRectime.Text = "&TimShift";
            // 
            // cmRectimestop
            // 
            this.cmRectimestop.Name = "cmRectimestop";
            this.cmRectimestop.Size = new Size(179, 22);
            this.cmRectimestop.Text = "&Rectimestop";
            // 
            // cmAdd
            // 
            this.cmAdd.Name = "cmAdd";
            this.cmAdd.Size = new Size(179, 22);
            this.cmAdd.Text = "&Add Favorites";
            // 
            // cmDel
            // 
            this.cmDel.Name = "cmDel";
            this.cmDel.Size = new Size(179, 22);
            this.cmDel.Text = "&Delete";
            // 
            // cmInfo
            // 
            this.cmInfo.Name = "cmInfo";
            this.cmInfo.Size = new Size(179, 22);
            this.cmInfo.Text = "&Info";
            // 
            // cmInfosound
            // 
            this.cmInfosound.Name = "cmInfosound";
            this.cmInfosound.Size = new Size(179, 22);
            this.cmInfosound.Text = "sound";
            this.cmInfosound.Visible = false;
            // 
            // cmNowork
            // 
            this.cmNowork.Name = "cmNowork";
            this.cmNowork.Size = new Size(179, 22);
            this.cmNowork.Text = "&No Working";
            // 
            // cmNoworkmail
            // 
            this.cmNoworkmail.Name = "cmNoworkmail";
            this.cmNoworkmail.Size = new Size(179, 22);
            this.cmNoworkmail.Text = "Mail";
            this.cmNoworkmail.Visible = false;
            // 
            // cmClose
            // 
            this.cmClose.Name = "cmClose";
            this.cmClose.Size = new Size(179, 22);
            this.cmClose.Text = "&Close";
            this.cmClose.Click += new EventHandler(this.cmClose_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(89, 235);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // search
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(292, 261);
            this.Controls.Add(this.lstSearchResult);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.btnSearch);
            this.Name = "search";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Radiobox-Search";
            this.FormClosing += new FormClosingEventHandler(this.search_FormClosing);
            this.Load += new EventHandler(this.search_Load);
            this.cMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
