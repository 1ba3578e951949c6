namespace RadioBox
{
    partial class wizard
    {
        private System.Windows.Forms.Panel pnlLanguage;
        private System.Windows.Forms.ListBox lstLanguage;
        private System.Windows.Forms.Label lblLanguage;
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
            this.pnlLanguage = new System.Windows.Forms.Panel();
            this.lstLanguage = new System.Windows.Forms.ListBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLanguage
            // 
            this.pnlLanguage.BackColor = System.Drawing.Color.DarkGray;
            this.pnlLanguage.Controls.Add(this.lstLanguage);
            this.pnlLanguage.Controls.Add(this.lblLanguage);
            this.pnlLanguage.Location = new System.Drawing.Point(19, 35);
            this.pnlLanguage.Name = "pnlLanguage";
            this.pnlLanguage.Size = new System.Drawing.Size(84, 202);
            this.pnlLanguage.TabIndex = 1;
            // 
            // lstLanguage
            // 
            this.lstLanguage.BackColor = System.Drawing.Color.White;
            this.lstLanguage.FormattingEnabled = true;
            this.lstLanguage.Location = new System.Drawing.Point(7, 26);
            this.lstLanguage.Name = "lstLanguage";
            this.lstLanguage.Size = new System.Drawing.Size(68, 160);
            this.lstLanguage.Sorted = true;
            this.lstLanguage.TabIndex = 1;
            this.lstLanguage.SelectedIndexChanged += new System.EventHandler(this.lstLanguage_SelectedIndexChanged);
            this.lstLanguage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstLanguage_KeyDown);
            // 
            // lblLanguage
            // 
            this.lblLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanguage.Location = new System.Drawing.Point(3, 0);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(120, 23);
            this.lblLanguage.TabIndex = 0;
            this.lblLanguage.Text = "Language:";
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(19, 257);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 2;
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
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // wizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(123, 374);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.pnlLanguage);
            this.Name = "wizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RadioBox-Wizard";
            this.Load += new System.EventHandler(this.wizard_Load);
            this.pnlLanguage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
