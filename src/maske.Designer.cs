namespace RadioBox
{
    partial class maske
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
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtAreal = new System.Windows.Forms.TextBox();
            this.lblAreal = new System.Windows.Forms.Label();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.lblURL = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lstCountry = new System.Windows.Forms.ListBox();
            this.lstAreal = new System.Windows.Forms.ListBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lstCity = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // txtCountry
            // 
            this.txtCountry.Location = new System.Drawing.Point(174, 37);
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.Size = new System.Drawing.Size(142, 20);
            this.txtCountry.TabIndex = 2;
            this.txtCountry.Visible = false;
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.Location = new System.Drawing.Point(12, 21);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(34, 13);
            this.lblCountry.TabIndex = 0;
            this.lblCountry.Text = "Land:";
            // 
            // txtAreal
            // 
            this.txtAreal.Location = new System.Drawing.Point(174, 149);
            this.txtAreal.Name = "txtAreal";
            this.txtAreal.Size = new System.Drawing.Size(145, 20);
            this.txtAreal.TabIndex = 5;
            this.txtAreal.Visible = false;
            // 
            // lblAreal
            // 
            this.lblAreal.AutoSize = true;
            this.lblAreal.Location = new System.Drawing.Point(12, 133);
            this.lblAreal.Name = "lblAreal";
            this.lblAreal.Size = new System.Drawing.Size(31, 13);
            this.lblAreal.TabIndex = 3;
            this.lblAreal.Text = "Areal";
            // 
            // txtURL
            // 
            this.txtURL.Location = new System.Drawing.Point(174, 277);
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new System.Drawing.Size(524, 20);
            this.txtURL.TabIndex = 11;
            // 
            // lblURL
            // 
            this.lblURL.AutoSize = true;
            this.lblURL.Location = new System.Drawing.Point(171, 261);
            this.lblURL.Name = "lblURL";
            this.lblURL.Size = new System.Drawing.Size(32, 13);
            this.lblURL.TabIndex = 10;
            this.lblURL.Text = "URL:";
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(12, 303);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 12;
            this.btnSend.Text = "&Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(115, 303);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(15, 277);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(142, 20);
            this.txtTitle.TabIndex = 10;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 261);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(85, 13);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "title textfeld label";
            // 
            // lstCountry
            // 
            this.lstCountry.FormattingEnabled = true;
            this.lstCountry.Location = new System.Drawing.Point(15, 37);
            this.lstCountry.Name = "lstCountry";
            this.lstCountry.Size = new System.Drawing.Size(142, 82);
            this.lstCountry.TabIndex = 1;
            this.lstCountry.SelectedIndexChanged += new System.EventHandler(this.lstCountry_SelectedIndexChanged);
            this.lstCountry.GotFocus += new System.EventHandler(this.lstCountry_GotFocus);
            // 
            // lstAreal
            // 
            this.lstAreal.FormattingEnabled = true;
            this.lstAreal.Location = new System.Drawing.Point(15, 149);
            this.lstAreal.Name = "lstAreal";
            this.lstAreal.Size = new System.Drawing.Size(142, 95);
            this.lstAreal.TabIndex = 4;
            this.lstAreal.SelectedIndexChanged += new System.EventHandler(this.lstAreal_SelectedIndexChanged);
            this.lstAreal.GotFocus += new System.EventHandler(this.lstAreal_GotFocus);
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(350, 21);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(24, 13);
            this.lblCity.TabIndex = 6;
            this.lblCity.Text = "City";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(516, 37);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(145, 20);
            this.txtCity.TabIndex = 8;
            this.txtCity.Visible = false;
            // 
            // lstCity
            // 
            this.lstCity.FormattingEnabled = true;
            this.lstCity.Location = new System.Drawing.Point(353, 37);
            this.lstCity.Name = "lstCity";
            this.lstCity.Size = new System.Drawing.Size(142, 95);
            this.lstCity.TabIndex = 7;
            this.lstCity.SelectedIndexChanged += new System.EventHandler(this.lstCity_SelectedIndexChanged);
            this.lstCity.GotFocus += new System.EventHandler(this.lstCity_GotFocus);
            // 
            // maske
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(737, 360);
            this.Controls.Add(this.lstCity);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.lstAreal);
            this.Controls.Add(this.lstCountry);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.lblURL);
            this.Controls.Add(this.txtURL);
            this.Controls.Add(this.lblAreal);
            this.Controls.Add(this.txtAreal);
            this.Controls.Add(this.lblCountry);
            this.Controls.Add(this.txtCountry);
            this.Name = "maske";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RadioBox-Playlist-Server";
            this.Load += new System.EventHandler(this.maske_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.TextBox txtCountry;
        private System.Windows.Forms.Label lblCountry;
        internal System.Windows.Forms.TextBox txtAreal;
        private System.Windows.Forms.Label lblAreal;
        internal System.Windows.Forms.TextBox txtURL;
        private System.Windows.Forms.Label lblURL;
        internal System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.ListBox lstCountry;
        internal System.Windows.Forms.ListBox lstAreal;
        private System.Windows.Forms.Label lblCity;
        internal System.Windows.Forms.TextBox txtCity;
        internal System.Windows.Forms.ListBox lstCity;
    }
}
