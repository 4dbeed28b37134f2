namespace ZalreNix
{
    partial class frmExport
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
            this.chkInvalid = new System.Windows.Forms.CheckBox();
            this.btnFolder = new System.Windows.Forms.Button();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFormatTo = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.MaskedTextBox();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblFormatFrom = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.MaskedTextBox();
            this.lblDateInb = new System.Windows.Forms.Label();
            this.cmbNuvz = new System.Windows.Forms.ComboBox();
            this.lblNuvz = new System.Windows.Forms.Label();
            this.lblOblUvz = new System.Windows.Forms.Label();
            this.lblRnUvz = new System.Windows.Forms.Label();
            this.cmbRnUvz = new System.Windows.Forms.ComboBox();
            this.cmbOblUvz = new System.Windows.Forms.ComboBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.prgBar = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.chkInvalid);
            this.pnlMain.Controls.Add(this.btnFolder);
            this.pnlMain.Controls.Add(this.txtFolder);
            this.pnlMain.Controls.Add(this.lblFolder);
            this.pnlMain.Controls.Add(this.lblTo);
            this.pnlMain.Controls.Add(this.lblFormatTo);
            this.pnlMain.Controls.Add(this.txtTo);
            this.pnlMain.Controls.Add(this.lblFrom);
            this.pnlMain.Controls.Add(this.lblFormatFrom);
            this.pnlMain.Controls.Add(this.txtFrom);
            this.pnlMain.Controls.Add(this.lblDateInb);
            this.pnlMain.Controls.Add(this.cmbNuvz);
            this.pnlMain.Controls.Add(this.lblNuvz);
            this.pnlMain.Controls.Add(this.lblOblUvz);
            this.pnlMain.Controls.Add(this.lblRnUvz);
            this.pnlMain.Controls.Add(this.cmbRnUvz);
            this.pnlMain.Controls.Add(this.cmbOblUvz);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(770, 262);
            this.pnlMain.TabIndex = 0;
            // 
            // chkInvalid
            // 
            this.chkInvalid.AutoSize = true;
            this.chkInvalid.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkInvalid.Location = new System.Drawing.Point(9, 12);
            this.chkInvalid.Name = "chkInvalid";
            this.chkInvalid.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkInvalid.Size = new System.Drawing.Size(275, 20);
            this.chkInvalid.TabIndex = 1;
            this.chkInvalid.Text = "Экспорт информации о детях - инвалидах";
            this.chkInvalid.UseVisualStyleBackColor = true;
            // 
            // btnFolder
            // 
            this.btnFolder.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnFolder.Location = new System.Drawing.Point(711, 176);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(46, 23);
            this.btnFolder.TabIndex = 8;
            this.btnFolder.Text = "...";
            this.btnFolder.UseVisualStyleBackColor = true;
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // txtFolder
            // 
            this.txtFolder.AcceptsReturn = true;
            this.txtFolder.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtFolder.Location = new System.Drawing.Point(165, 176);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(538, 23);
            this.txtFolder.TabIndex = 7;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFolder.Location = new System.Drawing.Point(9, 179);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(150, 16);
            this.lblFolder.TabIndex = 7;
            this.lblFolder.Text = "Укажите папку на диске";
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTo.Location = new System.Drawing.Point(450, 139);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(24, 16);
            this.lblTo.TabIndex = 6;
            this.lblTo.Text = "по";
            // 
            // lblFormatTo
            // 
            this.lblFormatTo.AutoSize = true;
            this.lblFormatTo.ForeColor = System.Drawing.Color.Red;
            this.lblFormatTo.Location = new System.Drawing.Point(558, 141);
            this.lblFormatTo.Name = "lblFormatTo";
            this.lblFormatTo.Size = new System.Drawing.Size(67, 13);
            this.lblFormatTo.TabIndex = 6;
            this.lblFormatTo.Text = "(дд.мм.гггг)";
            // 
            // txtTo
            // 
            this.txtTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtTo.Location = new System.Drawing.Point(480, 138);
            this.txtTo.Mask = "00/00/0000";
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(77, 20);
            this.txtTo.TabIndex = 6;
            this.txtTo.ValidatingType = typeof(System.DateTime);
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblFrom.Location = new System.Drawing.Point(266, 139);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(15, 16);
            this.lblFrom.TabIndex = 5;
            this.lblFrom.Text = "с";
            // 
            // lblFormatFrom
            // 
            this.lblFormatFrom.AutoSize = true;
            this.lblFormatFrom.ForeColor = System.Drawing.Color.Red;
            this.lblFormatFrom.Location = new System.Drawing.Point(365, 141);
            this.lblFormatFrom.Name = "lblFormatFrom";
            this.lblFormatFrom.Size = new System.Drawing.Size(67, 13);
            this.lblFormatFrom.TabIndex = 5;
            this.lblFormatFrom.Text = "(дд.мм.гггг)";
            // 
            // txtFrom
            // 
            this.txtFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtFrom.Location = new System.Drawing.Point(287, 138);
            this.txtFrom.Mask = "00/00/0000";
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(77, 20);
            this.txtFrom.TabIndex = 5;
            this.txtFrom.ValidatingType = typeof(System.DateTime);
            // 
            // lblDateInb
            // 
            this.lblDateInb.AutoSize = true;
            this.lblDateInb.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblDateInb.Location = new System.Drawing.Point(9, 139);
            this.lblDateInb.Name = "lblDateInb";
            this.lblDateInb.Size = new System.Drawing.Size(243, 16);
            this.lblDateInb.TabIndex = 5;
            this.lblDateInb.Text = "Дата ввода информации в банк данных";
            this.lblDateInb.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbNuvz
            // 
            this.cmbNuvz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNuvz.FormattingEnabled = true;
            this.cmbNuvz.Location = new System.Drawing.Point(165, 98);
            this.cmbNuvz.Name = "cmbNuvz";
            this.cmbNuvz.Size = new System.Drawing.Size(592, 21);
            this.cmbNuvz.TabIndex = 4;
            // 
            // lblNuvz
            // 
            this.lblNuvz.AutoSize = true;
            this.lblNuvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblNuvz.Location = new System.Drawing.Point(9, 101);
            this.lblNuvz.Name = "lblNuvz";
            this.lblNuvz.Size = new System.Drawing.Size(140, 16);
            this.lblNuvz.TabIndex = 4;
            this.lblNuvz.Text = "Название учреждения";
            // 
            // lblOblUvz
            // 
            this.lblOblUvz.AutoSize = true;
            this.lblOblUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblOblUvz.Location = new System.Drawing.Point(9, 57);
            this.lblOblUvz.Name = "lblOblUvz";
            this.lblOblUvz.Size = new System.Drawing.Size(57, 16);
            this.lblOblUvz.TabIndex = 2;
            this.lblOblUvz.Text = "Область";
            // 
            // lblRnUvz
            // 
            this.lblRnUvz.AutoSize = true;
            this.lblRnUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblRnUvz.Location = new System.Drawing.Point(378, 57);
            this.lblRnUvz.Name = "lblRnUvz";
            this.lblRnUvz.Size = new System.Drawing.Size(43, 16);
            this.lblRnUvz.TabIndex = 3;
            this.lblRnUvz.Text = "Район";
            // 
            // cmbRnUvz
            // 
            this.cmbRnUvz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRnUvz.FormattingEnabled = true;
            this.cmbRnUvz.Location = new System.Drawing.Point(427, 54);
            this.cmbRnUvz.Name = "cmbRnUvz";
            this.cmbRnUvz.Size = new System.Drawing.Size(330, 21);
            this.cmbRnUvz.TabIndex = 3;
            this.cmbRnUvz.SelectedIndexChanged += new System.EventHandler(this.cmbRnUvz_SelectedIndexChanged);
            // 
            // cmbOblUvz
            // 
            this.cmbOblUvz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOblUvz.FormattingEnabled = true;
            this.cmbOblUvz.Location = new System.Drawing.Point(72, 54);
            this.cmbOblUvz.Name = "cmbOblUvz";
            this.cmbOblUvz.Size = new System.Drawing.Size(268, 21);
            this.cmbOblUvz.TabIndex = 2;
            this.cmbOblUvz.SelectedIndexChanged += new System.EventHandler(this.cmbOblUvz_SelectedIndexChanged);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.prgBar);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnExport);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 229);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(770, 33);
            this.pnlBottom.TabIndex = 9;
            // 
            // prgBar
            // 
            this.prgBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.prgBar.Location = new System.Drawing.Point(12, 3);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(481, 26);
            this.prgBar.Step = 1;
            this.prgBar.TabIndex = 11;
            this.prgBar.Value = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.Location = new System.Drawing.Point(631, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 26);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Закрыть";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            this.btnExport.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnExport.Location = new System.Drawing.Point(499, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(126, 26);
            this.btnExport.TabIndex = 9;
            this.btnExport.Text = "Экспортировать";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // frmExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 262);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlMain);
            this.MaximizeBox = false;
            this.Name = "frmExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Экспорт информации";
            this.Load += new System.EventHandler(this.frmExport_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cmbNuvz;
        private System.Windows.Forms.Label lblNuvz;
        private System.Windows.Forms.Label lblOblUvz;
        private System.Windows.Forms.Label lblRnUvz;
        private System.Windows.Forms.ComboBox cmbRnUvz;
        private System.Windows.Forms.ComboBox cmbOblUvz;
        private System.Windows.Forms.Label lblFormatFrom;
        private System.Windows.Forms.MaskedTextBox txtFrom;
        private System.Windows.Forms.Label lblDateInb;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFormatTo;
        private System.Windows.Forms.MaskedTextBox txtTo;
        private System.Windows.Forms.Button btnFolder;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.ProgressBar prgBar;
        private System.Windows.Forms.CheckBox chkInvalid;
    }
}
