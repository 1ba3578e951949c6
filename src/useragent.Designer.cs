namespace RadioBox
{
    partial class useragent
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.lblUseragent = new System.Windows.Forms.Label();
            this.pnlUseragent = new System.Windows.Forms.Panel();
            this.lstUseragent = new System.Windows.Forms.ListBox();
            this.chkUseragent = new System.Windows.Forms.CheckBox();
            this.lblUA = new System.Windows.Forms.Label();
            this.txtUseragent = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.pnlUseragent.SuspendLayout();
            this.SuspendLayout();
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
            // lblUseragent
            // 
            this.lblUseragent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUseragent.Location = new System.Drawing.Point(12, 30);
            this.lblUseragent.Name = "lblUseragent";
            this.lblUseragent.Size = new System.Drawing.Size(120, 23);
            this.lblUseragent.TabIndex = 2;
            this.lblUseragent.Text = "Useragent:";
            // 
            // pnlUseragent
            // 
            this.pnlUseragent.BackColor = System.Drawing.Color.DarkGray;
            this.pnlUseragent.Controls.Add(this.lstUseragent);
            this.pnlUseragent.Location = new System.Drawing.Point(15, 59);
            this.pnlUseragent.Name = "pnlUseragent";
            this.pnlUseragent.Size = new System.Drawing.Size(84, 199);
            this.pnlUseragent.TabIndex = 0;
            // 
            // lstUseragent
            // 
            this.lstUseragent.BackColor = System.Drawing.Color.White;
            this.lstUseragent.FormattingEnabled = true;
            this.lstUseragent.Location = new System.Drawing.Point(8, 12);
            this.lstUseragent.Name = "lstUseragent";
            this.lstUseragent.Size = new System.Drawing.Size(68, 173);
            this.lstUseragent.Sorted = true;
            this.lstUseragent.TabIndex = 3;
            this.lstUseragent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstUseragent_KeyDown);
            // 
            // chkUseragent
            // 
            this.chkUseragent.AutoSize = true;
            this.chkUseragent.Location = new System.Drawing.Point(17, 8);
            this.chkUseragent.Name = "chkUseragent";
            this.chkUseragent.Size = new System.Drawing.Size(148, 17);
            this.chkUseragent.TabIndex = 0;
            this.chkUseragent.Text = "Auf einzelne Tracks teilen";
            this.chkUseragent.UseVisualStyleBackColor = true;
            this.chkUseragent.CheckedChanged += new System.EventHandler(this.chkUseragent_CheckedChanged);
            // 
            // lblUA
            // 
            this.lblUA.AutoSize = true;
            this.lblUA.Location = new System.Drawing.Point(103, 35);
            this.lblUA.Name = "lblUA";
            this.lblUA.Size = new System.Drawing.Size(35, 13);
            this.lblUA.TabIndex = 4;
            this.lblUA.Text = "label1";
            // 
            // txtUseragent
            // 
            this.txtUseragent.Location = new System.Drawing.Point(106, 58);
            this.txtUseragent.Name = "txtUseragent";
            this.txtUseragent.Size = new System.Drawing.Size(174, 20);
            this.txtUseragent.TabIndex = 5;
            this.txtUseragent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUseragent_KeyDown);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(106, 95);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "button1";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // useragent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 383);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtUseragent);
            this.Controls.Add(this.lblUA);
            this.Controls.Add(this.chkUseragent);
            this.Controls.Add(this.pnlUseragent);
            this.Controls.Add(this.lblUseragent);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Name = "useragent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RadioBox-Wizard";
            this.Load += new System.EventHandler(this.useragent_Load);
            this.pnlUseragent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        //-----externe Deklaration-----
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        internal System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Label lblUseragent;
        private System.Windows.Forms.Panel pnlUseragent;
        private System.Windows.Forms.ListBox lstUseragent;
        private System.Windows.Forms.CheckBox chkUseragent;
        private System.Windows.Forms.Label lblUA;
        private System.Windows.Forms.TextBox txtUseragent;
        private System.Windows.Forms.Button btnAdd;

    }
}
