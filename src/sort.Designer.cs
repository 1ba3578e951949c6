namespace RadioBox
{
    partial class sort
    {
        private System.Windows.Forms.Panel pnlSort;
        private System.Windows.Forms.CheckBox chkSound;
        private System.Windows.Forms.CheckBox chkSort;
        internal System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkLast;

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
            this.pnlSort = new System.Windows.Forms.Panel();
            this.chkLast = new System.Windows.Forms.CheckBox();
            this.chkSound = new System.Windows.Forms.CheckBox();
            this.chkSort = new System.Windows.Forms.CheckBox();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlSort.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSort
            // 
            this.pnlSort.Controls.Add(this.chkLast);
            this.pnlSort.Controls.Add(this.chkSound);
            this.pnlSort.Controls.Add(this.chkSort);
            this.pnlSort.Location = new System.Drawing.Point(12, 12);
            this.pnlSort.Name = "pnlSort";
            this.pnlSort.Size = new System.Drawing.Size(282, 159);
            this.pnlSort.TabIndex = 0;
            // 
            // chkLast
            // 
            this.chkLast.AutoSize = true;
            this.chkLast.Checked = true;
            this.chkLast.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLast.Location = new System.Drawing.Point(5, 87);
            this.chkLast.Name = "chkLast";
            this.chkLast.Size = new System.Drawing.Size(86, 17);
            this.chkLast.TabIndex = 4;
            this.chkLast.Text = "Radiosender";
            this.chkLast.UseVisualStyleBackColor = true;
            // 
            // chkSound
            // 
            this.chkSound.AutoSize = true;
            this.chkSound.Checked = true;
            this.chkSound.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSound.Location = new System.Drawing.Point(3, 52);
            this.chkSound.Name = "chkSound";
            this.chkSound.Size = new System.Drawing.Size(81, 17);
            this.chkSound.TabIndex = 1;
            this.chkSound.Text = "&Startmelody";
            this.chkSound.UseVisualStyleBackColor = true;
            // 
            // chkSort
            // 
            this.chkSort.AutoSize = true;
            this.chkSort.Checked = true;
            this.chkSort.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSort.Location = new System.Drawing.Point(5, 18);
            this.chkSort.Name = "chkSort";
            this.chkSort.Size = new System.Drawing.Size(79, 17);
            this.chkSort.TabIndex = 0;
            this.chkSort.Text = "&Sort by City";
            this.chkSort.UseVisualStyleBackColor = true;
            // 
            // btnBack
            // 
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnBack.Location = new System.Drawing.Point(12, 177);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "&Back";
            this.btnBack.UseVisualStyleBackColor = true;
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(96, 177);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 2;
            this.btnFinish.Text = "&Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(179, 177);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // sort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(306, 212);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.pnlSort);
            this.Name = "sort";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RadioBox-Wizard";
            this.Load += new System.EventHandler(this.sort_Load);
            this.pnlSort.ResumeLayout(false);
            this.pnlSort.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
