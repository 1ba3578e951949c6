namespace RadioBox
{
    partial class netradio
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(netradio));
            this.RadioBaum = new System.Windows.Forms.TreeView();
            this.radioTreeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.closeLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.urlopenLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.urlshowLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.stopLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.rectimestopLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.playLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.recLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.timerecLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.noworkurlLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.noworkurlmailLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.favoritesLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.favrenameLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.favpublicLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.infoLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.infosoundLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.searchLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.agentLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.setLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.trayLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.helpLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.exitLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.statusTimer = new System.Windows.Forms.Timer(this.components);
            this.recTime = new System.Windows.Forms.Timer(this.components);
            this.kontextMnu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRectimestop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUseragent = new System.Windows.Forms.ToolStripComboBox();
            this.mnuSet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuUrlopen = new System.Windows.Forms.MenuItem();
            this.menuOpen = new System.Windows.Forms.MenuItem();
            this.menuClose = new System.Windows.Forms.MenuItem();
            this.menuPublic = new System.Windows.Forms.MenuItem();
            this.menuShare = new System.Windows.Forms.MenuItem();
            this.menuTray = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.menuEdit = new System.Windows.Forms.MenuItem();
            this.menuSearch = new System.Windows.Forms.MenuItem();
            this.menuDelete = new System.Windows.Forms.MenuItem();
            this.menuNoworkurl = new System.Windows.Forms.MenuItem();
            this.menuInfo = new System.Windows.Forms.MenuItem();
            this.menuUrlshow = new System.Windows.Forms.MenuItem();
            this.menuTools = new System.Windows.Forms.MenuItem();
            this.menuPlay = new System.Windows.Forms.MenuItem();
            this.menuStop = new System.Windows.Forms.MenuItem();
            this.menuRec = new System.Windows.Forms.MenuItem();
            this.menuTimerec = new System.Windows.Forms.MenuItem();
            this.menuRectimestop = new System.Windows.Forms.MenuItem();
            this.menuVolmin = new System.Windows.Forms.MenuItem();
            this.menuVolmax = new System.Windows.Forms.MenuItem();
            this.menuPause = new System.Windows.Forms.MenuItem();
            this.menuFavorites = new System.Windows.Forms.MenuItem();
            this.menuAdd = new System.Windows.Forms.MenuItem();
            this.menuFavrename = new System.Windows.Forms.MenuItem();
            this.menuFavpublic = new System.Windows.Forms.MenuItem();
            this.menuExtra = new System.Windows.Forms.MenuItem();
            this.menuSet = new System.Windows.Forms.MenuItem();
            this.menuUseragent = new System.Windows.Forms.MenuItem();
            this.menuMutebox = new System.Windows.Forms.MenuItem();
            this.menuSendbox = new System.Windows.Forms.MenuItem();
            this.menuReset = new System.Windows.Forms.MenuItem();
            this.menuHelp = new System.Windows.Forms.MenuItem();
            this.menuHelpme = new System.Windows.Forms.MenuItem();
            this.menuHotkeys = new System.Windows.Forms.MenuItem();
            this.menuPay = new System.Windows.Forms.MenuItem();
            this.menuAbout = new System.Windows.Forms.MenuItem();
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.metaText = new System.Windows.Forms.TextBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.saveFile = new System.Windows.Forms.SaveFileDialog();
            this.lblText = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPublic = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstBuy = new System.Windows.Forms.ListBox();
            this.radioTreeMenu.SuspendLayout();
            this.kontextMnu.SuspendLayout();
            this.SuspendLayout();
            // 
            // RadioBaum
            // 
            this.RadioBaum.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RadioBaum.BackColor = System.Drawing.Color.White;
            this.RadioBaum.ContextMenuStrip = this.radioTreeMenu;
            this.RadioBaum.ItemHeight = 18;
            this.RadioBaum.Location = new System.Drawing.Point(12, 28);
            this.RadioBaum.Name = "RadioBaum";
            this.RadioBaum.Size = new System.Drawing.Size(334, 225);
            this.RadioBaum.TabIndex = 0;
            this.RadioBaum.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.RadioBaum_AfterSelect);
            this.RadioBaum.Click += new System.EventHandler(this.RadioBaum_Click);
            this.RadioBaum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RadioBaum_KeyDown);
            this.RadioBaum.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RadioBaum_KeyUp);
            // 
            // radioTreeMenu
            // 
            this.radioTreeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openLabel,
            this.closeLabel,
            this.urlopenLabel,
            this.urlshowLabel,
            this.stopLabel,
            this.rectimestopLabel,
            this.playLabel,
            this.recLabel,
            this.timerecLabel,
            this.noworkurlLabel,
            this.noworkurlmailLabel,
            this.favoritesLabel,
            this.favrenameLabel,
            this.favpublicLabel,
            this.deleteLabel,
            this.infoLabel,
            this.infosoundLabel,
            this.searchLabel,
            this.agentLabel,
            this.setLabel,
            this.aboutLabel,
            this.trayLabel,
            this.helpLabel,
            this.exitLabel});
            this.radioTreeMenu.Name = "rbMnu";
            this.radioTreeMenu.Size = new System.Drawing.Size(236, 532);
            // 
            // openLabel
            // 
            this.openLabel.Name = "openLabel";
            this.openLabel.Size = new System.Drawing.Size(235, 22);
            this.openLabel.Text = "toolStripMenuItem1";
            this.openLabel.Click += new System.EventHandler(this.openLabel_Click);
            // 
            // closeLabel
            // 
            this.closeLabel.Name = "closeLabel";
            this.closeLabel.Size = new System.Drawing.Size(235, 22);
            this.closeLabel.Text = "toolStripMenuItem7";
            this.closeLabel.Click += new System.EventHandler(this.closeLabel_Click);
            // 
            // urlopenLabel
            // 
            this.urlopenLabel.Name = "urlopenLabel";
            this.urlopenLabel.Size = new System.Drawing.Size(235, 22);
            this.urlopenLabel.Text = "toolStripMenuItem1";
            this.urlopenLabel.Click += new System.EventHandler(this.urlopenLabel_Click);
            // 
            // urlshowLabel
            // 
            this.urlshowLabel.Name = "urlshowLabel";
            this.urlshowLabel.Size = new System.Drawing.Size(235, 22);
            this.urlshowLabel.Text = "toolStripMenuItem1";
            this.urlshowLabel.Click += new System.EventHandler(this.menuUrlshow_Click);
            // 
            // stopLabel
            // 
            this.stopLabel.Name = "stopLabel";
            this.stopLabel.Size = new System.Drawing.Size(235, 22);
            this.stopLabel.Text = "toolStripMenuItem2";
            this.stopLabel.Click += new System.EventHandler(this.stopLabel_Click);
            // 
            // rectimestopLabel
            // 
            this.rectimestopLabel.Name = "rectimestopLabel";
            this.rectimestopLabel.Size = new System.Drawing.Size(235, 22);
            this.rectimestopLabel.Text = "toolStripMenuItem3";
            this.rectimestopLabel.Click += new System.EventHandler(this.rectimestopLabel_Click);
            // 
            // playLabel
            // 
            this.playLabel.Name = "playLabel";
            this.playLabel.Size = new System.Drawing.Size(235, 22);
            this.playLabel.Text = "toolStripMenuItem4";
            this.playLabel.Click += new System.EventHandler(this.playLabel_Click);
            // 
            // recLabel
            // 
            this.recLabel.Name = "recLabel";
            this.recLabel.Size = new System.Drawing.Size(235, 22);
            this.recLabel.Text = "toolStripMenuItem5";
            this.recLabel.Click += new System.EventHandler(this.recLabel_Click);
            // 
            // timerecLabel
            // 
            this.timerecLabel.Name = "timerecLabel";
            this.timerecLabel.Size = new System.Drawing.Size(235, 22);
            this.timerecLabel.Text = "toolStripMenuItem6";
            this.timerecLabel.Click += new System.EventHandler(this.timerecLabel_Click);
            // 
            // noworkurlLabel
            // 
            this.noworkurlLabel.Name = "noworkurlLabel";
            this.noworkurlLabel.Size = new System.Drawing.Size(235, 22);
            this.noworkurlLabel.Text = "toolStripMenuItem8";
            this.noworkurlLabel.Click += new System.EventHandler(this.noworkurlLabel_Click);
            // 
            // noworkurlmailLabel
            // 
            this.noworkurlmailLabel.Name = "noworkurlmailLabel";
            this.noworkurlmailLabel.Size = new System.Drawing.Size(235, 22);
            this.noworkurlmailLabel.Text = "toolStripMenuItem1";
            this.noworkurlmailLabel.Visible = false;
            this.noworkurlmailLabel.Click += new System.EventHandler(this.noworkurlmailLabel_Click);
            // 
            // favoritesLabel
            // 
            this.favoritesLabel.Name = "favoritesLabel";
            this.favoritesLabel.Size = new System.Drawing.Size(235, 22);
            this.favoritesLabel.Text = "toolStripMenuItem9";
            this.favoritesLabel.Click += new System.EventHandler(this.favoritesLabel_Click);
            // 
            // favrenameLabel
            // 
            this.favrenameLabel.Name = "favrenameLabel";
            this.favrenameLabel.Size = new System.Drawing.Size(235, 22);
            this.favrenameLabel.Text = "Rename";
            this.favrenameLabel.Click += new System.EventHandler(this.favrenameLabel_Click);
            // 
            // favpublicLabel
            // 
            this.favpublicLabel.Name = "favpublicLabel";
            this.favpublicLabel.Size = new System.Drawing.Size(235, 22);
            this.favpublicLabel.Text = "Favorites public";
            this.favpublicLabel.Click += new System.EventHandler(this.favpublicLabel_Click);
            // 
            // deleteLabel
            // 
            this.deleteLabel.Name = "deleteLabel";
            this.deleteLabel.Size = new System.Drawing.Size(235, 22);
            this.deleteLabel.Text = "toolStripMenuItem10";
            this.deleteLabel.Click += new System.EventHandler(this.deleteLabel_Click);
            // 
            // infoLabel
            // 
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(235, 22);
            this.infoLabel.Text = "toolStripMenuItem11";
            this.infoLabel.Click += new System.EventHandler(this.infoLabel_Click);
            // 
            // infosoundLabel
            // 
            this.infosoundLabel.Name = "infosoundLabel";
            this.infosoundLabel.Size = new System.Drawing.Size(235, 22);
            this.infosoundLabel.Text = "toolStripMenuItem2";
            this.infosoundLabel.Visible = false;
            this.infosoundLabel.Click += new System.EventHandler(this.infosoundLabel_Click);
            // 
            // searchLabel
            // 
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new System.Drawing.Size(235, 22);
            this.searchLabel.Text = "&Search";
            this.searchLabel.Click += new System.EventHandler(this.searchLabel_Click);
            // 
            // agentLabel
            // 
            this.agentLabel.Name = "agentLabel";
            this.agentLabel.Size = new System.Drawing.Size(235, 22);
            this.agentLabel.Text = "toolStripMenuItem1UserAgent";
            this.agentLabel.Click += new System.EventHandler(this.agentLabel_Click);
            // 
            // setLabel
            // 
            this.setLabel.Name = "setLabel";
            this.setLabel.Size = new System.Drawing.Size(235, 22);
            this.setLabel.Text = "toolStripMenuItem13";
            this.setLabel.Click += new System.EventHandler(this.setLabel_Click);
            // 
            // aboutLabel
            // 
            this.aboutLabel.Name = "aboutLabel";
            this.aboutLabel.Size = new System.Drawing.Size(235, 22);
            this.aboutLabel.Text = "toolStripMenuItem12";
            this.aboutLabel.Click += new System.EventHandler(this.aboutLabel_Click);
            // 
            // trayLabel
            // 
            this.trayLabel.Name = "trayLabel";
            this.trayLabel.Size = new System.Drawing.Size(235, 22);
            this.trayLabel.Text = "in tray minimize";
            this.trayLabel.Click += new System.EventHandler(this.trayLabel_Click);
            // 
            // helpLabel
            // 
            this.helpLabel.Name = "helpLabel";
            this.helpLabel.Size = new System.Drawing.Size(235, 22);
            this.helpLabel.Text = "&Help";
            this.helpLabel.Click += new System.EventHandler(this.helpLabel_Click);
            // 
            // exitLabel
            // 
            this.exitLabel.Name = "exitLabel";
            this.exitLabel.Size = new System.Drawing.Size(235, 22);
            this.exitLabel.Text = "toolStripMenuItem14";
            this.exitLabel.Click += new System.EventHandler(this.exitLabel_Click);
            // 
            // statusTimer
            // 
            this.statusTimer.Tick += new System.EventHandler(this.ru101_Tick);
            // 
            // recTime
            // 
            this.recTime.Interval = 1000;
            this.recTime.Tick += new System.EventHandler(this.recTime_Tick);
            // 
            // kontextMnu
            // 
            this.kontextMnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpen,
            this.mnuStop,
            this.mnuRectimestop,
            this.mnuUseragent,
            this.mnuSet,
            this.mnuAbout,
            this.mnuHelp,
            this.mnuExit});
            this.kontextMnu.Name = "kontextMnu";
            this.kontextMnu.Size = new System.Drawing.Size(182, 185);
            // 
            // mnuOpen
            // 
            this.mnuOpen.MergeIndex = 0;
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Size = new System.Drawing.Size(181, 22);
            this.mnuOpen.Text = "toolStripMenuItem1";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuStop
            // 
            this.mnuStop.MergeIndex = 1;
            this.mnuStop.Name = "mnuStop";
            this.mnuStop.Size = new System.Drawing.Size(181, 22);
            this.mnuStop.Text = "toolStripMenuItem2";
            this.mnuStop.Click += new System.EventHandler(this.mnuStop_Click);
            // 
            // mnuRectimestop
            // 
            this.mnuRectimestop.MergeIndex = 2;
            this.mnuRectimestop.Name = "mnuRectimestop";
            this.mnuRectimestop.Size = new System.Drawing.Size(181, 22);
            this.mnuRectimestop.Text = "toolStripMenuItem4";
            this.mnuRectimestop.Click += new System.EventHandler(this.mnuRectimestop_Click);
            // 
            // mnuUseragent
            // 
            this.mnuUseragent.Name = "mnuUseragent";
            this.mnuUseragent.Size = new System.Drawing.Size(121, 23);
            this.mnuUseragent.Text = "UserAgent";
            // 
            // mnuSet
            // 
            this.mnuSet.MergeIndex = 4;
            this.mnuSet.Name = "mnuSet";
            this.mnuSet.Size = new System.Drawing.Size(181, 22);
            this.mnuSet.Text = "Settings";
            this.mnuSet.Click += new System.EventHandler(this.mnuSet_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.MergeIndex = 3;
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(181, 22);
            this.mnuAbout.Text = "toolStripMenuItem3";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(181, 22);
            this.mnuHelp.Text = "&Help";
            this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.MergeIndex = 5;
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(181, 22);
            this.mnuExit.Text = "toolStripMenuItem6";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuTools,
            this.menuFavorites,
            this.menuExtra,
            this.menuHelp});
            // 
            // menuFile
            // 
            this.menuFile.Index = 0;
            this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuUrlopen,
            this.menuOpen,
            this.menuClose,
            this.menuPublic,
            this.menuShare,
            this.menuTray,
            this.menuExit});
            this.menuFile.Text = "&File";
            // 
            // menuUrlopen
            // 
            this.menuUrlopen.Index = 0;
            this.menuUrlopen.Text = "&Open URL";
            this.menuUrlopen.Click += new System.EventHandler(this.urlopenLabel_Click);
            // 
            // menuOpen
            // 
            this.menuOpen.Index = 1;
            this.menuOpen.Text = "&Open";
            this.menuOpen.Click += new System.EventHandler(this.openLabel_Click);
            // 
            // menuClose
            // 
            this.menuClose.Index = 2;
            this.menuClose.Text = "&Close";
            this.menuClose.Click += new System.EventHandler(this.closeLabel_Click);
            // 
            // menuPublic
            // 
            this.menuPublic.Index = 3;
            this.menuPublic.Text = "&Public";
            this.menuPublic.Click += new System.EventHandler(this.btnPublic_Click);
            // 
            // menuShare
            // 
            this.menuShare.Index = 4;
            this.menuShare.Text = "&Share";
            this.menuShare.Click += new System.EventHandler(this.Share_Click);
            // 
            // menuTray
            // 
            this.menuTray.Index = 5;
            this.menuTray.Text = "In &Tray minimize";
            this.menuTray.Click += new System.EventHandler(this.trayLabel_Click);
            // 
            // menuExit
            // 
            this.menuExit.Index = 6;
            this.menuExit.Text = "&Exit";
            this.menuExit.Click += new System.EventHandler(this.exitLabel_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.Index = 1;
            this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuSearch,
            this.menuDelete,
            this.menuNoworkurl,
            this.menuInfo,
            this.menuUrlshow});
            this.menuEdit.Text = "&Edit";
            // 
            // menuSearch
            // 
            this.menuSearch.Index = 0;
            this.menuSearch.Text = "&Search";
            this.menuSearch.Click += new System.EventHandler(this.searchLabel_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.Index = 1;
            this.menuDelete.Text = "&delete";
            this.menuDelete.Click += new System.EventHandler(this.deleteLabel_Click);
            // 
            // menuNoworkurl
            // 
            this.menuNoworkurl.Index = 2;
            this.menuNoworkurl.Text = "&No working URL";
            this.menuNoworkurl.Click += new System.EventHandler(this.noworkurlLabel_Click);
            // 
            // menuInfo
            // 
            this.menuInfo.Index = 3;
            this.menuInfo.Text = "Station &info";
            this.menuInfo.Click += new System.EventHandler(this.infoLabel_Click);
            // 
            // menuUrlshow
            // 
            this.menuUrlshow.Index = 4;
            this.menuUrlshow.Text = "URL &show";
            this.menuUrlshow.Click += new System.EventHandler(this.menuUrlshow_Click);
            // 
            // menuTools
            // 
            this.menuTools.Index = 2;
            this.menuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuPlay,
            this.menuStop,
            this.menuRec,
            this.menuTimerec,
            this.menuRectimestop,
            this.menuVolmin,
            this.menuVolmax,
            this.menuPause});
            this.menuTools.Text = "&Tools";
            // 
            // menuPlay
            // 
            this.menuPlay.Index = 0;
            this.menuPlay.Text = "&play";
            this.menuPlay.Click += new System.EventHandler(this.playLabel_Click);
            // 
            // menuStop
            // 
            this.menuStop.Index = 1;
            this.menuStop.Text = "&stop";
            this.menuStop.Click += new System.EventHandler(this.stopLabel_Click);
            // 
            // menuRec
            // 
            this.menuRec.Index = 2;
            this.menuRec.Text = "&record";
            this.menuRec.Click += new System.EventHandler(this.recLabel_Click);
            // 
            // menuTimerec
            // 
            this.menuTimerec.Index = 3;
            this.menuTimerec.Text = "Record on &Time";
            this.menuTimerec.Click += new System.EventHandler(this.timerecLabel_Click);
            // 
            // menuRectimestop
            // 
            this.menuRectimestop.Index = 4;
            this.menuRectimestop.Text = "&stop of reocord on time";
            this.menuRectimestop.Click += new System.EventHandler(this.rectimestopLabel_Click);
            // 
            // menuVolmin
            // 
            this.menuVolmin.Index = 5;
            this.menuVolmin.Text = "volume minimize";
            this.menuVolmin.Click += new System.EventHandler(this.VolumeDown_Click);
            // 
            // menuVolmax
            // 
            this.menuVolmax.Index = 6;
            this.menuVolmax.Text = "volume maximize";
            this.menuVolmax.Click += new System.EventHandler(this.VolumeUp_Click);
            // 
            // menuPause
            // 
            this.menuPause.Index = 7;
            this.menuPause.Text = "&Mute";
            this.menuPause.Click += new System.EventHandler(this.Pause_Click);
            // 
            // menuFavorites
            // 
            this.menuFavorites.Index = 3;
            this.menuFavorites.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuAdd,
            this.menuFavrename,
            this.menuFavpublic});
            this.menuFavorites.Text = "&Favorites";
            // 
            // menuAdd
            // 
            this.menuAdd.Index = 0;
            this.menuAdd.Text = "&Add";
            this.menuAdd.Click += new System.EventHandler(this.favoritesLabel_Click);
            // 
            // menuFavrename
            // 
            this.menuFavrename.Index = 1;
            this.menuFavrename.Text = "&Rename";
            this.menuFavrename.Click += new System.EventHandler(this.favrenameLabel_Click);
            // 
            // menuFavpublic
            // 
            this.menuFavpublic.Index = 2;
            this.menuFavpublic.Text = "&Public";
            this.menuFavpublic.Click += new System.EventHandler(this.favpublicLabel_Click);
            // 
            // menuExtra
            // 
            this.menuExtra.Index = 4;
            this.menuExtra.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuSet,
            this.menuUseragent,
            this.menuMutebox,
            this.menuSendbox,
            this.menuReset});
            this.menuExtra.Text = "&Extra";
            // 
            // menuSet
            // 
            this.menuSet.Index = 0;
            this.menuSet.Text = "&Settings";
            this.menuSet.Click += new System.EventHandler(this.setLabel_Click);
            // 
            // menuUseragent
            // 
            this.menuUseragent.Index = 1;
            this.menuUseragent.Text = "&User Agent change";
            this.menuUseragent.Click += new System.EventHandler(this.agentLabel_Click);
            // 
            // menuMutebox
            // 
            this.menuMutebox.Index = 2;
            this.menuMutebox.Text = "&MuteBox show";
            this.menuMutebox.Click += new System.EventHandler(this.menuMutebox_Click);
            // 
            // menuSendbox
            // 
            this.menuSendbox.Index = 3;
            this.menuSendbox.Text = "&SendBox show";
            this.menuSendbox.Click += new System.EventHandler(this.menuSendbox_Click);
            // 
            // menuReset
            // 
            this.menuReset.Index = 4;
            this.menuReset.Text = "&Reset";
            this.menuReset.Click += new System.EventHandler(this.menuReset_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.Index = 5;
            this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuHelpme,
            this.menuHotkeys,
            this.menuPay,
            this.menuAbout});
            this.menuHelp.Text = "&Help";
            // 
            // menuHelpme
            // 
            this.menuHelpme.Index = 0;
            this.menuHelpme.Text = "Help &Online";
            this.menuHelpme.Click += new System.EventHandler(this.helpLabel_Click);
            // 
            // menuHotkeys
            // 
            this.menuHotkeys.Index = 1;
            this.menuHotkeys.Text = "&Hotkeys";
            this.menuHotkeys.Click += new System.EventHandler(this.helphotkeys_Click);
            // 
            // menuPay
            // 
            this.menuPay.Index = 2;
            this.menuPay.Text = "&Donate";
            this.menuPay.Click += new System.EventHandler(this.paypal_Click);
            // 
            // menuAbout
            // 
            this.menuAbout.Index = 3;
            this.menuAbout.Text = "&About";
            this.menuAbout.Click += new System.EventHandler(this.aboutLabel_Click);
            // 
            // trayIcon
            // 
            this.trayIcon.ContextMenuStrip = this.kontextMnu;
            this.trayIcon.Text = "RadioBox";
            this.trayIcon.Visible = true;
            this.trayIcon.DoubleClick += new System.EventHandler(this.trayIcon_DoubleClick);
            // 
            // metaText
            // 
            this.metaText.BackColor = System.Drawing.Color.White;
            this.metaText.Location = new System.Drawing.Point(12, 36);
            this.metaText.Multiline = true;
            this.metaText.Name = "metaText";
            this.metaText.ReadOnly = true;
            this.metaText.Size = new System.Drawing.Size(326, 252);
            this.metaText.TabIndex = 3;
            this.metaText.Text = "textfeld";
            this.metaText.Visible = false;
            this.metaText.TextChanged += new System.EventHandler(this.metaText_TextChanged);
            this.metaText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.metaText_KeyDown);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(263, 399);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 4;
            this.btnExit.TabStop = false;
            this.btnExit.Text = "&Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new System.Drawing.Point(12, 9);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(49, 13);
            this.lblText.TabIndex = 1;
            this.lblText.Text = "opisanie:";
            this.lblText.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 398);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPublic
            // 
            this.btnPublic.Location = new System.Drawing.Point(93, 398);
            this.btnPublic.Name = "btnPublic";
            this.btnPublic.Size = new System.Drawing.Size(75, 23);
            this.btnPublic.TabIndex = 6;
            this.btnPublic.Text = "&Public";
            this.btnPublic.UseVisualStyleBackColor = true;
            this.btnPublic.Visible = false;
            this.btnPublic.Click += new System.EventHandler(this.btnPublic_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(174, 398);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "&Favourites";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstBuy
            // 
            this.lstBuy.FormattingEnabled = true;
            this.lstBuy.Items.AddRange(new object[] {
            "5",
            "10",
            "15",
            "20",
            "25",
            "30",
            "35",
            "40",
            "45",
            "50",
            "60",
            "70",
            "80",
            "90",
            "100",
            "150",
            "200"});
            this.lstBuy.Location = new System.Drawing.Point(12, 36);
            this.lstBuy.Name = "lstBuy";
            this.lstBuy.Size = new System.Drawing.Size(68, 173);
            this.lstBuy.TabIndex = 8;
            this.lstBuy.Visible = false;
            // 
            // netradio
            // 
            this.AccessibleDescription = "Internetradio";
            this.AccessibleName = "RadioBox";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(358, 299);
            this.Controls.Add(this.lstBuy);
            this.Controls.Add(this.metaText);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.RadioBaum);
            this.Controls.Add(this.btnPublic);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu;
            this.Name = "netradio";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RadioBox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.netradio_FormClosing);
            this.Load += new System.EventHandler(this.netradio_Load);
            this.Resize += new System.EventHandler(this.netradio_Resize);
            this.radioTreeMenu.ResumeLayout(false);
            this.kontextMnu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
