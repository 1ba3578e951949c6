namespace RadioBox
{
    partial class bitrate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblVolume = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.lblBitrate = new System.Windows.Forms.Label();
            this.pnlBitrate = new System.Windows.Forms.Panel();
            this.lstBitrate = new System.Windows.Forms.ListBox();
            this.chkTracks = new System.Windows.Forms.CheckBox();
            this.lblSavepath = new System.Windows.Forms.Label();
            this.txtSavepath = new System.Windows.Forms.TextBox();
            this.btnSavepath = new System.Windows.Forms.Button();
            this.pnlBitrate.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblVolume
            // 
            this.lblVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVolume.Location = new System.Drawing.Point(86, -33);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(120, 23);
            this.lblVolume.TabIndex = 6;
            this.lblVolume.Text = "Volume:";
            this.lblVolume.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(17, 323);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(17, 264);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 8;
            this.btnNext.Text = "&Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnBack.Location = new System.Drawing.Point(17, 294);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 7;
            this.btnBack.Text = "&Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblBitrate
            // 
            this.lblBitrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBitrate.Location = new System.Drawing.Point(12, 30);
            this.lblBitrate.Name = "lblBitrate";
            this.lblBitrate.Size = new System.Drawing.Size(120, 23);
            this.lblBitrate.TabIndex = 2;
            this.lblBitrate.Text = "Bitrate";
            // 
            // pnlBitrate
            // 
            this.pnlBitrate.BackColor = System.Drawing.Color.DarkGray;
            this.pnlBitrate.Controls.Add(this.lstBitrate);
            this.pnlBitrate.Location = new System.Drawing.Point(16, 59);
            this.pnlBitrate.Name = "pnlBitrate";
            this.pnlBitrate.Size = new System.Drawing.Size(84, 199);
            this.pnlBitrate.TabIndex = 0;
            // 
            // lstBitrate
            // 
            this.lstBitrate.BackColor = System.Drawing.Color.White;
            this.lstBitrate.FormattingEnabled = true;
            this.lstBitrate.Location = new System.Drawing.Point(8, 12);
            this.lstBitrate.Name = "lstBitrate";
            this.lstBitrate.Size = new System.Drawing.Size(68, 173);
            this.lstBitrate.TabIndex = 3;
            this.lstBitrate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBitrate_KeyDown);
            // 
            // chkTracks
            // 
            this.chkTracks.AutoSize = true;
            this.chkTracks.Checked = true;
            this.chkTracks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTracks.Location = new System.Drawing.Point(17, 8);
            this.chkTracks.Name = "chkTracks";
            this.chkTracks.Size = new System.Drawing.Size(148, 17);
            this.chkTracks.TabIndex = 1;
            this.chkTracks.Text = "Auf einzelne Tracks teilen";
            this.chkTracks.UseVisualStyleBackColor = true;
            this.chkTracks.CheckedChanged += new System.EventHandler(this.chkTracks_CheckedChanged);
            // 
            // lblSavepath
            // 
            this.lblSavepath.AutoSize = true;
            this.lblSavepath.Location = new System.Drawing.Point(103, 35);
            this.lblSavepath.Name = "lblSavepath";
            this.lblSavepath.Size = new System.Drawing.Size(35, 13);
            this.lblSavepath.TabIndex = 4;
            this.lblSavepath.Text = "label1";
            // 
            // txtSavepath
            // 
            this.txtSavepath.Location = new System.Drawing.Point(106, 59);
            this.txtSavepath.Name = "txtSavepath";
            this.txtSavepath.ReadOnly = true;
            this.txtSavepath.Size = new System.Drawing.Size(174, 20);
            this.txtSavepath.TabIndex = 5;
            this.txtSavepath.Text = "textbox1";
            // 
            // btnSavepath
            // 
            this.btnSavepath.Location = new System.Drawing.Point(106, 95);
            this.btnSavepath.Name = "btnSavepath";
            this.btnSavepath.Size = new System.Drawing.Size(75, 23);
            this.btnSavepath.TabIndex = 6;
            this.btnSavepath.Text = "button1";
            this.btnSavepath.UseVisualStyleBackColor = true;
            this.btnSavepath.Click += new System.EventHandler(this.btnSavepath_Click);
            // 
            // bitrate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 383);
            this.Controls.Add(this.btnSavepath);
            this.Controls.Add(this.txtSavepath);
            this.Controls.Add(this.lblSavepath);
            this.Controls.Add(this.chkTracks);
            this.Controls.Add(this.pnlBitrate);
            this.Controls.Add(this.lblBitrate);
            this.Controls.Add(this.lblVolume);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Name = "bitrate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RadioBox-Wizard";
            this.Load += new System.EventHandler(this.bitrate_Load);
            this.pnlBitrate.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        //-----externe Deklaration-----
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        internal System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Label lblBitrate;
        private System.Windows.Forms.Panel pnlBitrate;
        private System.Windows.Forms.ListBox lstBitrate;
        private System.Windows.Forms.CheckBox chkTracks;
        private System.Windows.Forms.Label lblSavepath;
        private System.Windows.Forms.TextBox txtSavepath;
        private System.Windows.Forms.Button btnSavepath;

    }
}
