namespace Report
{
    partial class frmReport13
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

        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblTitlePar = new System.Windows.Forms.Label();
            this.lblRnUvz = new System.Windows.Forms.Label();
            this.cmbRnUvz = new System.Windows.Forms.ComboBox();
            this.lblOblUvz = new System.Windows.Forms.Label();
            this.cmbOblUvz = new System.Windows.Forms.ComboBox();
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
            this.pnlMain.Controls.Add(this.lblTitlePar);
            this.pnlMain.Controls.Add(this.lblRnUvz);
            this.pnlMain.Controls.Add(this.cmbRnUvz);
            this.pnlMain.Controls.Add(this.lblOblUvz);
            this.pnlMain.Controls.Add(this.cmbOblUvz);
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
            this.pnlMain.Size = new System.Drawing.Size(368, 336);
            this.pnlMain.TabIndex = 0;
            // 
            // lblTitlePar
            // 
            this.lblTitlePar.AutoSize = true;
            this.lblTitlePar.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Italic);
            this.lblTitlePar.Location = new System.Drawing.Point(21, 25);
            this.lblTitlePar.MaximumSize = new System.Drawing.Size(350, 0);
            this.lblTitlePar.Name = "lblTitlePar";
            this.lblTitlePar.Size = new System.Drawing.Size(328, 32);
            this.lblTitlePar.TabIndex = 25;
            this.lblTitlePar.Text = "(по районам выбранной области или по учреждениям выбранного района)";
            this.lblTitlePar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRnUvz
            // 
            this.lblRnUvz.AutoSize = true;
            this.lblRnUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblRnUvz.Location = new System.Drawing.Point(21, 208);
            this.lblRnUvz.Name = "lblRnUvz";
            this.lblRnUvz.Size = new System.Drawing.Size(119, 16);
            this.lblRnUvz.TabIndex = 24;
            this.lblRnUvz.Text = "Район учреждения";
            // 
            // cmbRnUvz
            // 
            this.cmbRnUvz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRnUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmbRnUvz.FormattingEnabled = true;
            this.cmbRnUvz.Location = new System.Drawing.Point(24, 227);
            this.cmbRnUvz.Name = "cmbRnUvz";
            this.cmbRnUvz.Size = new System.Drawing.Size(306, 24);
            this.cmbRnUvz.TabIndex = 23;
            // 
            // lblOblUvz
            // 
            this.lblOblUvz.AutoSize = true;
            this.lblOblUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblOblUvz.Location = new System.Drawing.Point(21, 149);
            this.lblOblUvz.Name = "lblOblUvz";
            this.lblOblUvz.Size = new System.Drawing.Size(133, 16);
            this.lblOblUvz.TabIndex = 22;
            this.lblOblUvz.Text = "Область учреждения";
            // 
            // cmbOblUvz
            // 
            this.cmbOblUvz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOblUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmbOblUvz.FormattingEnabled = true;
            this.cmbOblUvz.ItemHeight = 16;
            this.cmbOblUvz.Location = new System.Drawing.Point(24, 168);
            this.cmbOblUvz.Name = "cmbOblUvz";
            this.cmbOblUvz.Size = new System.Drawing.Size(223, 24);
            this.cmbOblUvz.TabIndex = 21;
            this.cmbOblUvz.SelectedIndexChanged += new System.EventHandler(this.cmbOblUvz_SelectedIndexChanged);
            // 
            // cmbSex
            // 
            this.cmbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSex.FormattingEnabled = true;
            this.cmbSex.Items.AddRange(new object[] {
            "М",
            "Ж"});
            this.cmbSex.Location = new System.Drawing.Point(222, 109);
            this.cmbSex.Name = "cmbSex";
            this.cmbSex.Size = new System.Drawing.Size(48, 21);
            this.cmbSex.TabIndex = 20;
            // 
            // lblSex
            // 
            this.lblSex.AutoSize = true;
            this.lblSex.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblSex.Location = new System.Drawing.Point(133, 111);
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
            this.chkChildAll.Location = new System.Drawing.Point(24, 110);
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
            this.lblTitle.Location = new System.Drawing.Point(55, 9);
            this.lblTitle.MaximumSize = new System.Drawing.Size(350, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(243, 16);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Распределение  всех детей  по классам";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // prgBar
            // 
            this.prgBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.prgBar.Location = new System.Drawing.Point(12, 272);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(344, 20);
            this.prgBar.Step = 1;
            this.prgBar.TabIndex = 6;
            this.prgBar.Value = 1;
            // 
            // lblFormatDateK
            // 
            this.lblFormatDateK.AutoSize = true;
            this.lblFormatDateK.ForeColor = System.Drawing.Color.Red;
            this.lblFormatDateK.Location = new System.Drawing.Point(227, 75);
            this.lblFormatDateK.Name = "lblFormatDateK";
            this.lblFormatDateK.Size = new System.Drawing.Size(67, 13);
            this.lblFormatDateK.TabIndex = 5;
            this.lblFormatDateK.Text = "(дд.мм.гггг)";
            // 
            // lblDateK
            // 
            this.lblDateK.AutoSize = true;
            this.lblDateK.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblDateK.Location = new System.Drawing.Point(21, 73);
            this.lblDateK.Name = "lblDateK";
            this.lblDateK.Size = new System.Drawing.Size(113, 16);
            this.lblDateK.TabIndex = 3;
            this.lblDateK.Text = "По состоянию на:";
            // 
            // txtDateK
            // 
            this.txtDateK.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.txtDateK.Location = new System.Drawing.Point(136, 70);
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
            this.pnlBottom.Location = new System.Drawing.Point(0, 298);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(368, 38);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnCancel.Location = new System.Drawing.Point(296, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnPrint.Location = new System.Drawing.Point(230, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(60, 25);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "Печать";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // frmReport13
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 336);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReport13";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Отчет 13";
            this.Load += new System.EventHandler(this.frmReport13_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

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
        private System.Windows.Forms.Label lblOblUvz;
        private System.Windows.Forms.ComboBox cmbOblUvz;
        private System.Windows.Forms.Label lblRnUvz;
        private System.Windows.Forms.ComboBox cmbRnUvz;
        private System.Windows.Forms.Label lblTitlePar;
    }
}
