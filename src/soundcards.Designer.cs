namespace RadioBox
{
    partial class soundcards
    {
        private System.Windows.Forms.Panel pnlSoundcards;
        private System.Windows.Forms.ListBox lstSoundcards;
        private System.Windows.Forms.Label lblSoundcards;
        internal System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;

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
            this.pnlSoundcards = new System.Windows.Forms.Panel();
            this.lstSoundcards = new System.Windows.Forms.ListBox();
            this.lblSoundcards = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlSoundcards.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSoundcards
            // 
            this.pnlSoundcards.BackColor = System.Drawing.Color.DarkGray;
            this.pnlSoundcards.Controls.Add(this.lstSoundcards);
            this.pnlSoundcards.Controls.Add(this.lblSoundcards);
            this.pnlSoundcards.Location = new System.Drawing.Point(19, 35);
            this.pnlSoundcards.Name = "pnlSoundcards";
            this.pnlSoundcards.Size = new System.Drawing.Size(254, 202);
            this.pnlSoundcards.TabIndex = 1;
            // 
            // lstSoundcards
            // 
            this.lstSoundcards.BackColor = System.Drawing.Color.White;
            this.lstSoundcards.FormattingEnabled = true;
            this.lstSoundcards.Location = new System.Drawing.Point(7, 26);
            this.lstSoundcards.Name = "lstSoundcards";
            this.lstSoundcards.Size = new System.Drawing.Size(238, 160);
            this.lstSoundcards.TabIndex = 1;
            this.lstSoundcards.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstSoundcards_KeyDown);
            // 
            // lblSoundcards
            // 
            this.lblSoundcards.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoundcards.Location = new System.Drawing.Point(3, 0);
            this.lblSoundcards.Name = "lblSoundcards";
            this.lblSoundcards.Size = new System.Drawing.Size(120, 23);
            this.lblSoundcards.TabIndex = 0;
            this.lblSoundcards.Text = "Soundcards:";
            // 
            // btnBack
            // 
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnBack.Location = new System.Drawing.Point(19, 286);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "&Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(19, 257);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "&Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(19, 315);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // soundcards
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 374);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.pnlSoundcards);
            this.Name = "soundcards";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RadioBox-Wizard";
            this.Load += new System.EventHandler(this.soundcards_Load);
            this.pnlSoundcards.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
