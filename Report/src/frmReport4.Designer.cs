namespace Report
{
    partial class frmReport4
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
            this.pnlMain = new System.Windows.Forms.Panel();
            this.cmbSex = new System.Windows.Forms.ComboBox();
            this.lblSex = new System.Windows.Forms.Label();
            this.chkChildAll = new System.Windows.Forms.CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.prgBar = new System.Windows.Forms.ProgressBar();
            this.lblFormatDateK = new System.Windows.Forms.Label();
            this.lblDateK = new System.Windows.Forms.Label();
            this.txtDateK = new System.Windows.Forms.MaskedTextBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.cmbSex);
            this.pnlMain.Controls.Add(this.lblSex);
            this.pnlMain.Controls.Add(this.chkChildAll);
            this.pnlMain.Controls.Add(this.lblTitle);
            this.pnlMain.Controls.Add(this.prgBar);
            this.pnlMain.Controls.Add(this.lblFormatDateK);
            this.pnlMain.Controls.Add(this.lblDateK);
            this.pnlMain.Controls.Add(this.txtDateK);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(376, 200);
            this.pnlMain.TabIndex = 0;
            // 
            // cmbSex
            // 
            this.cmbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSex.FormattingEnabled = true;
            this.cmbSex.Items.AddRange(new object[] {
            "М",
            "Ж"});
            this.cmbSex.Location = new System.Drawing.Point(247, 95);
            this.cmbSex.Name = "cmbSex";
            this.cmbSex.Size = new System.Drawing.Size(48, 21);
            this.cmbSex.TabIndex = 20;
            // 
            // lblSex
            // 
            this.lblSex.AutoSize = true;
            this.lblSex.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblSex.Location = new System.Drawing.Point(158, 97);
            this.lblSex.Name = "lblSex";
            this.lblSex.Size = new System.Drawing.Size(83, 16);
            this.lblSex.TabIndex = 19;
            this.lblSex.Text = "Укажите пол";
            // 
            // chkChildAll
            // 
            this.chkChildAll.AutoSize = true;
            this.chkChildAll.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkChildAll.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkChildAll.Location = new System.Drawing.Point(40, 96);
            this.chkChildAll.Name = "chkChildAll";
            this.chkChildAll.Size = new System.Drawing.Size(78, 20);
            this.chkChildAll.TabIndex = 18;
            this.chkChildAll.Text = "Все дети";
            this.chkChildAll.UseVisualStyleBackColor = true;
            this.chkChildAll.CheckedChanged += new System.EventHandler(this.chkChildAll_CheckedChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblTitle.Location = new System.Drawing.Point(18, 9);
            this.lblTitle.MaximumSize = new System.Drawing.Size(350, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(343, 32);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Охват специальными формами обучения детей дошкольного возраста (до 6-ти лет) в разрезе областей";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // prgBar
            // 
            this.prgBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.prgBar.Location = new System.Drawing.Point(18, 141);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(343, 20);
            this.prgBar.Step = 1;
            this.prgBar.TabIndex = 6;
            this.prgBar.Value = 1;
            // 
            // lblFormatDateK
            // 
            this.lblFormatDateK.AutoSize = true;
            this.lblFormatDateK.ForeColor = System.Drawing.Color.Red;
            this.lblFormatDateK.Location = new System.Drawing.Point(247, 63);
            this.lblFormatDateK.Name = "lblFormatDateK";
            this.lblFormatDateK.Size = new System.Drawing.Size(67, 13);
            this.lblFormatDateK.TabIndex = 5;
            this.lblFormatDateK.Text = "(дд.мм.гггг)";
            // 
            // lblDateK
            // 
            this.lblDateK.AutoSize = true;
            this.lblDateK.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblDateK.Location = new System.Drawing.Point(41, 61);
            this.lblDateK.Name = "lblDateK";
            this.lblDateK.Size = new System.Drawing.Size(113, 16);
            this.lblDateK.TabIndex = 3;
            this.lblDateK.Text = "По состоянию на:";
            // 
            // txtDateK
            // 
            this.txtDateK.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.txtDateK.Location = new System.Drawing.Point(156, 58);
            this.txtDateK.Mask = "00/00/0000";
            this.txtDateK.Name = "txtDateK";
            this.txtDateK.Size = new System.Drawing.Size(85, 23);
            this.txtDateK.TabIndex = 4;
            this.txtDateK.ValidatingType = typeof(System.DateTime);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnPrint);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 162);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(376, 38);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnCancel.Location = new System.Drawing.Point(301, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnPrint.Location = new System.Drawing.Point(235, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(60, 25);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "Печать";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // frmReport4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 200);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReport4";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Отчет 4";
            this.Load += new System.EventHandler(this.frmReport4_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar prgBar;
        private System.Windows.Forms.Label lblFormatDateK;
        private System.Windows.Forms.Label lblDateK;
        private System.Windows.Forms.MaskedTextBox txtDateK;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblSex;
        private System.Windows.Forms.CheckBox chkChildAll;
        private System.Windows.Forms.ComboBox cmbSex;
    }
}
