namespace RadioBox
{
    partial class Settings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tbSettings = new System.Windows.Forms.TabControl();
            this.pageCommon = new System.Windows.Forms.TabPage();
            this.chkTray = new System.Windows.Forms.CheckBox();
            this.chkSystem = new System.Windows.Forms.CheckBox();
            this.chkDesktop = new System.Windows.Forms.CheckBox();
            this.chkLast = new System.Windows.Forms.CheckBox();
            this.chkSound = new System.Windows.Forms.CheckBox();
            this.chkSort = new System.Windows.Forms.CheckBox();
            this.lstLanguage = new System.Windows.Forms.ListBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.pageAdvance = new System.Windows.Forms.TabPage();
            this.lblSavepath = new System.Windows.Forms.Label();
            this.txtSavepath = new System.Windows.Forms.TextBox();
            this.btnSavepath = new System.Windows.Forms.Button();
            this.chkTracks = new System.Windows.Forms.CheckBox();
            this.lstBitrate = new System.Windows.Forms.ListBox();
            this.lblBitrate = new System.Windows.Forms.Label();
            this.lstVolume = new System.Windows.Forms.ListBox();
            this.lblVolume = new System.Windows.Forms.Label();
            this.lstSoundcards = new System.Windows.Forms.ListBox();
            this.lblSoundcards = new System.Windows.Forms.Label();
            this.pageHotkeys = new System.Windows.Forms.TabPage();
            this.chkGBL = new System.Windows.Forms.CheckBox();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.chkAlt = new System.Windows.Forms.CheckBox();
            this.chkWin = new System.Windows.Forms.CheckBox();
            this.chkCtrl = new System.Windows.Forms.CheckBox();
            this.chkShift = new System.Windows.Forms.CheckBox();
            this.lstFunction = new System.Windows.Forms.ListBox();
            this.lblFunction = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.tbSettings.SuspendLayout();
            this.pageCommon.SuspendLayout();
            this.pageAdvance.SuspendLayout();
            this.pageHotkeys.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbSettings
            // 
            this.tbSettings.Controls.Add(this.pageCommon);
            this.tbSettings.Controls.Add(this.pageAdvance);
            this.tbSettings.Controls.Add(this.pageHotkeys);
            this.tbSettings.Location = new System.Drawing.Point(1, 22);
            this.tbSettings.Name = "tbSettings";
            this.tbSettings.SelectedIndex = 0;
            this.tbSettings.Size = new System.Drawing.Size(449, 271);
            this.tbSettings.TabIndex = 0;
            // 
            // pageCommon
            // 
            this.pageCommon.Controls.Add(this.chkTray);
            this.pageCommon.Controls.Add(this.chkSystem);
            this.pageCommon.Controls.Add(this.chkDesktop);
            this.pageCommon.Controls.Add(this.chkLast);
            this.pageCommon.Controls.Add(this.chkSound);
            this.pageCommon.Controls.Add(this.chkSort);
            this.pageCommon.Controls.Add(this.lstLanguage);
            this.pageCommon.Controls.Add(this.lblLanguage);
            this.pageCommon.Location = new System.Drawing.Point(4, 22);
            this.pageCommon.Name = "pageCommon";
            this.pageCommon.Padding = new System.Windows.Forms.Padding(3);
            this.pageCommon.Size = new System.Drawing.Size(441, 245);
            this.pageCommon.TabIndex = 0;
            this.pageCommon.Text = "&Common";
            this.pageCommon.UseVisualStyleBackColor = true;
            this.pageCommon.Click += new System.EventHandler(this.pageCommon_Click);
            // 
            // chkTray
            // 
            this.chkTray.AutoSize = true;
            this.chkTray.Location = new System.Drawing.Point(11, 152);
            this.chkTray.Name = "chkTray";
            this.chkTray.Size = new System.Drawing.Size(107, 17);
            this.chkTray.TabIndex = 4;
            this.chkTray.Text = "in Tray Minimized";
            this.chkTray.UseVisualStyleBackColor = true;
            // 
            // chkSystem
            // 
            this.chkSystem.AutoSize = true;
            this.chkSystem.Location = new System.Drawing.Point(11, 106);
            this.chkSystem.Name = "chkSystem";
            this.chkSystem.Size = new System.Drawing.Size(70, 17);
            this.chkSystem.TabIndex = 2;
            this.chkSystem.Text = "Windows";
            this.chkSystem.UseVisualStyleBackColor = true;
            // 
            // chkDesktop
            // 
            this.chkDesktop.AutoSize = true;
            this.chkDesktop.Location = new System.Drawing.Point(11, 129);
            this.chkDesktop.Name = "chkDesktop";
            this.chkDesktop.Size = new System.Drawing.Size(66, 17);
            this.chkDesktop.TabIndex = 3;
            this.chkDesktop.Text = "Desktop";
            this.chkDesktop.UseVisualStyleBackColor = true;
            // 
            // chkLast
            // 
            this.chkLast.AutoSize = true;
            this.chkLast.Location = new System.Drawing.Point(11, 221);
            this.chkLast.Name = "chkLast";
            this.chkLast.Size = new System.Drawing.Size(86, 17);
            this.chkLast.TabIndex = 7;
            this.chkLast.Text = "Radiosender";
            this.chkLast.UseVisualStyleBackColor = true;
            // 
            // chkSound
            // 
            this.chkSound.AutoSize = true;
            this.chkSound.Location = new System.Drawing.Point(11, 198);
            this.chkSound.Name = "chkSound";
            this.chkSound.Size = new System.Drawing.Size(94, 17);
            this.chkSound.TabIndex = 6;
            this.chkSound.Text = "&Sound of Start";
            this.chkSound.UseVisualStyleBackColor = true;
            // 
            // chkSort
            // 
            this.chkSort.AutoSize = true;
            this.chkSort.Location = new System.Drawing.Point(11, 175);
            this.chkSort.Name = "chkSort";
            this.chkSort.Size = new System.Drawing.Size(79, 17);
            this.chkSort.TabIndex = 5;
            this.chkSort.Text = "Sort by &City";
            this.chkSort.UseVisualStyleBackColor = true;
            // 
            // lstLanguage
            // 
            this.lstLanguage.FormattingEnabled = true;
            this.lstLanguage.Location = new System.Drawing.Point(9, 31);
            this.lstLanguage.Name = "lstLanguage";
            this.lstLanguage.Size = new System.Drawing.Size(123, 69);
            this.lstLanguage.TabIndex = 1;
            this.lstLanguage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstLanguage_KeyDown);
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(6, 14);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(58, 13);
            this.lblLanguage.TabIndex = 0;
            this.lblLanguage.Text = "Language:";
            // 
            // pageAdvance
            // 
            this.pageAdvance.Controls.Add(this.lblSavepath);
            this.pageAdvance.Controls.Add(this.txtSavepath);
            this.pageAdvance.Controls.Add(this.btnSavepath);
            this.pageAdvance.Controls.Add(this.chkTracks);
            this.pageAdvance.Controls.Add(this.lstBitrate);
            this.pageAdvance.Controls.Add(this.lblBitrate);
            this.pageAdvance.Controls.Add(this.lstVolume);
            this.pageAdvance.Controls.Add(this.lblVolume);
            this.pageAdvance.Controls.Add(this.lstSoundcards);
            this.pageAdvance.Controls.Add(this.lblSoundcards);
            this.pageAdvance.Location = new System.Drawing.Point(4, 22);
            this.pageAdvance.Name = "pageAdvance";
            this.pageAdvance.Padding = new System.Windows.Forms.Padding(3);
            this.pageAdvance.Size = new System.Drawing.Size(441, 245);
            this.pageAdvance.TabIndex = 1;
            this.pageAdvance.Text = "&Andvance";
            this.pageAdvance.UseVisualStyleBackColor = true;
            // 
            // lblSavepath
            // 
            this.lblSavepath.AutoSize = true;
            this.lblSavepath.Location = new System.Drawing.Point(188, 143);
            this.lblSavepath.Name = "lblSavepath";
            this.lblSavepath.Size = new System.Drawing.Size(35, 13);
            this.lblSavepath.TabIndex = 13;
            this.lblSavepath.Text = "label1";
            // 
            // txtSavepath
            // 
            this.txtSavepath.Location = new System.Drawing.Point(191, 160);
            this.txtSavepath.Name = "txtSavepath";
            this.txtSavepath.Size = new System.Drawing.Size(193, 20);
            this.txtSavepath.TabIndex = 14;
            this.txtSavepath.Text = "textbox1";
            // 
            // btnSavepath
            // 
            this.btnSavepath.Location = new System.Drawing.Point(191, 186);
            this.btnSavepath.Name = "btnSavepath";
            this.btnSavepath.Size = new System.Drawing.Size(75, 23);
            this.btnSavepath.TabIndex = 15;
            this.btnSavepath.Text = "button1";
            this.btnSavepath.UseVisualStyleBackColor = true;
            this.btnSavepath.Click += new System.EventHandler(this.btnSavepath_Click);
            // 
            // chkTracks
            // 
            this.chkTracks.AutoSize = true;
            this.chkTracks.Location = new System.Drawing.Point(9, 88);
            this.chkTracks.Name = "chkTracks";
            this.chkTracks.Size = new System.Drawing.Size(148, 17);
            this.chkTracks.TabIndex = 5;
            this.chkTracks.Text = "Auf einzelne Tracks teilen";
            this.chkTracks.UseVisualStyleBackColor = true;
            // 
            // lstBitrate
            // 
            this.lstBitrate.FormattingEnabled = true;
            this.lstBitrate.Location = new System.Drawing.Point(191, 88);
            this.lstBitrate.Name = "lstBitrate";
            this.lstBitrate.Size = new System.Drawing.Size(89, 43);
            this.lstBitrate.TabIndex = 4;
            this.lstBitrate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBitrate_KeyDown);
            // 
            // lblBitrate
            // 
            this.lblBitrate.AutoSize = true;
            this.lblBitrate.Location = new System.Drawing.Point(188, 72);
            this.lblBitrate.Name = "lblBitrate";
            this.lblBitrate.Size = new System.Drawing.Size(40, 13);
            this.lblBitrate.TabIndex = 1;
            this.lblBitrate.Text = "Bitrate:";
            // 
            // lstVolume
            // 
            this.lstVolume.FormattingEnabled = true;
            this.lstVolume.Location = new System.Drawing.Point(191, 19);
            this.lstVolume.Name = "lstVolume";
            this.lstVolume.Size = new System.Drawing.Size(91, 30);
            this.lstVolume.TabIndex = 3;
            this.lstVolume.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstVolume_KeyDown);
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.Location = new System.Drawing.Point(188, 3);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(45, 13);
            this.lblVolume.TabIndex = 2;
            this.lblVolume.Text = "Volume:";
            // 
            // lstSoundcards
            // 
            this.lstSoundcards.FormattingEnabled = true;
            this.lstSoundcards.Location = new System.Drawing.Point(9, 19);
            this.lstSoundcards.Name = "lstSoundcards";
            this.lstSoundcards.Size = new System.Drawing.Size(114, 30);
            this.lstSoundcards.TabIndex = 1;
            this.lstSoundcards.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstSoundcards_KeyDown);
            // 
            // lblSoundcards
            // 
            this.lblSoundcards.AutoSize = true;
            this.lblSoundcards.Location = new System.Drawing.Point(6, 3);
            this.lblSoundcards.Name = "lblSoundcards";
            this.lblSoundcards.Size = new System.Drawing.Size(64, 13);
            this.lblSoundcards.TabIndex = 0;
            this.lblSoundcards.Text = "Soundcards";
            // 
            // pageHotkeys
            // 
            this.pageHotkeys.Controls.Add(this.chkGBL);
            this.pageHotkeys.Controls.Add(this.txtKey);
            this.pageHotkeys.Controls.Add(this.chkAlt);
            this.pageHotkeys.Controls.Add(this.chkWin);
            this.pageHotkeys.Controls.Add(this.chkCtrl);
            this.pageHotkeys.Controls.Add(this.chkShift);
            this.pageHotkeys.Controls.Add(this.lstFunction);
            this.pageHotkeys.Controls.Add(this.lblFunction);
            this.pageHotkeys.Location = new System.Drawing.Point(4, 22);
            this.pageHotkeys.Name = "pageHotkeys";
            this.pageHotkeys.Padding = new System.Windows.Forms.Padding(3);
            this.pageHotkeys.Size = new System.Drawing.Size(441, 245);
            this.pageHotkeys.TabIndex = 2;
            this.pageHotkeys.Text = "Hotkeys";
            this.pageHotkeys.UseVisualStyleBackColor = true;
            this.pageHotkeys.Click += new System.EventHandler(this.pageHotkeys_Click);
            // 
            // chkGBL
            // 
            this.chkGBL.AutoSize = true;
            this.chkGBL.Location = new System.Drawing.Point(385, 25);
            this.chkGBL.Name = "chkGBL";
            this.chkGBL.Size = new System.Drawing.Size(56, 17);
            this.chkGBL.TabIndex = 8;
            this.chkGBL.Text = "Global";
            this.chkGBL.UseVisualStyleBackColor = true;
            this.chkGBL.CheckedChanged += new System.EventHandler(this.chkGBL_CheckedChanged);
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(305, 26);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(77, 20);
            this.txtKey.TabIndex = 6;
            this.txtKey.Text = "Pagedown";
            this.txtKey.TextChanged += new System.EventHandler(this.txtKey_TextChanged);
            this.txtKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKey_KeyDown);
            // 
            // chkAlt
            // 
            this.chkAlt.AutoSize = true;
            this.chkAlt.Location = new System.Drawing.Point(254, 79);
            this.chkAlt.Name = "chkAlt";
            this.chkAlt.Size = new System.Drawing.Size(38, 17);
            this.chkAlt.TabIndex = 5;
            this.chkAlt.Text = "&Alt";
            this.chkAlt.UseVisualStyleBackColor = true;
            this.chkAlt.CheckedChanged += new System.EventHandler(this.chkAlt_CheckedChanged);
            // 
            // chkWin
            // 
            this.chkWin.AutoSize = true;
            this.chkWin.Location = new System.Drawing.Point(254, 98);
            this.chkWin.Name = "chkWin";
            this.chkWin.Size = new System.Drawing.Size(48, 17);
            this.chkWin.TabIndex = 4;
            this.chkWin.Text = "WIN";
            this.chkWin.UseVisualStyleBackColor = true;
            this.chkWin.CheckedChanged += new System.EventHandler(this.chkWin_CheckedChanged);
            // 
            // chkCtrl
            // 
            this.chkCtrl.AutoSize = true;
            this.chkCtrl.Location = new System.Drawing.Point(254, 52);
            this.chkCtrl.Name = "chkCtrl";
            this.chkCtrl.Size = new System.Drawing.Size(54, 17);
            this.chkCtrl.TabIndex = 3;
            this.chkCtrl.Text = "&CTRL";
            this.chkCtrl.UseVisualStyleBackColor = true;
            this.chkCtrl.CheckedChanged += new System.EventHandler(this.chkCtrl_CheckedChanged);
            // 
            // chkShift
            // 
            this.chkShift.AutoSize = true;
            this.chkShift.Location = new System.Drawing.Point(254, 29);
            this.chkShift.Name = "chkShift";
            this.chkShift.Size = new System.Drawing.Size(47, 17);
            this.chkShift.TabIndex = 2;
            this.chkShift.Text = "&Shift";
            this.chkShift.UseVisualStyleBackColor = true;
            this.chkShift.CheckedChanged += new System.EventHandler(this.chkShift_CheckedChanged);
            // 
            // lstFunction
            // 
            this.lstFunction.FormattingEnabled = true;
            this.lstFunction.Location = new System.Drawing.Point(9, 30);
            this.lstFunction.Name = "lstFunction";
            this.lstFunction.Size = new System.Drawing.Size(239, 186);
            this.lstFunction.TabIndex = 1;
            this.lstFunction.SelectedIndexChanged += new System.EventHandler(this.lstFunction_SelectedIndexChanged);
            // 
            // lblFunction
            // 
            this.lblFunction.AutoSize = true;
            this.lblFunction.Location = new System.Drawing.Point(6, 14);
            this.lblFunction.Name = "lblFunction";
            this.lblFunction.Size = new System.Drawing.Size(48, 13);
            this.lblFunction.TabIndex = 0;
            this.lblFunction.Text = "Function";
            this.lblFunction.Click += new System.EventHandler(this.lblFunction_Click);
            // 
            // btnApply
            // 
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnApply.Location = new System.Drawing.Point(80, 301);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Location = new System.Drawing.Point(-1, 299);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(242, 299);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(161, 299);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 9;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 334);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.tbSettings);
            this.Name = "Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RadioBox-settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Settings_FormClosing);
            this.Load += new System.EventHandler(this.Settings_Load);
            this.tbSettings.ResumeLayout(false);
            this.pageCommon.ResumeLayout(false);
            this.pageCommon.PerformLayout();
            this.pageAdvance.ResumeLayout(false);
            this.pageAdvance.PerformLayout();
            this.pageHotkeys.ResumeLayout(false);
            this.pageHotkeys.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tbSettings;
        private System.Windows.Forms.TabPage pageCommon;
        private System.Windows.Forms.TabPage pageAdvance;
        private System.Windows.Forms.CheckBox chkSound;
        private System.Windows.Forms.CheckBox chkSort;
        private System.Windows.Forms.ListBox lstLanguage;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ListBox lstBitrate;
        private System.Windows.Forms.Label lblBitrate;
        private System.Windows.Forms.ListBox lstVolume;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.ListBox lstSoundcards;
        private System.Windows.Forms.Label lblSoundcards;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabPage pageHotkeys;
        private System.Windows.Forms.Label lblFunction;
        private System.Windows.Forms.ListBox lstFunction;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.CheckBox chkAlt;
        private System.Windows.Forms.CheckBox chkWin;
        private System.Windows.Forms.CheckBox chkCtrl;
        private System.Windows.Forms.CheckBox chkShift;
        private System.Windows.Forms.CheckBox chkGBL;
        private System.Windows.Forms.CheckBox chkTracks;
        private System.Windows.Forms.CheckBox chkLast;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.CheckBox chkTray;
        private System.Windows.Forms.CheckBox chkDesktop;
        private System.Windows.Forms.CheckBox chkSystem;
        private System.Windows.Forms.Label lblSavepath;
        private System.Windows.Forms.TextBox txtSavepath;
        private System.Windows.Forms.Button btnSavepath;
    }
}
