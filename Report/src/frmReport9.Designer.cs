namespace Report
{
    partial class frmReport9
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
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblRnUvz = new System.Windows.Forms.Label();
            this.cmbRnUvz = new System.Windows.Forms.ComboBox();
            this.lblOblUvz = new System.Windows.Forms.Label();
            this.cmbOblUvz = new System.Windows.Forms.ComboBox();
            this.cmbCare = new System.Windows.Forms.ComboBox();
            this.lblCare = new System.Windows.Forms.Label();
            this.chkChildAll = new System.Windows.Forms.CheckBox();
            this.lblTitlePar = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.prgBar = new System.Windows.Forms.ProgressBar();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblRnUvz);
            this.pnlMain.Controls.Add(this.cmbRnUvz);
            this.pnlMain.Controls.Add(this.lblOblUvz);
            this.pnlMain.Controls.Add(this.cmbOblUvz);
            this.pnlMain.Controls.Add(this.cmbCare);
            this.pnlMain.Controls.Add(this.lblCare);
            this.pnlMain.Controls.Add(this.chkChildAll);
            this.pnlMain.Controls.Add(this.lblTitlePar);
            this.pnlMain.Controls.Add(this.lblTitle);
            this.pnlMain.Controls.Add(this.prgBar);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(376, 345);
            this.pnlMain.TabIndex = 0;
            // 
            // lblRnUvz
            // 
            this.lblRnUvz.AutoSize = true;
            this.lblRnUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblRnUvz.Location = new System.Drawing.Point(15, 222);
            this.lblRnUvz.Name = "lblRnUvz";
            this.lblRnUvz.Size = new System.Drawing.Size(119, 16);
            this.lblRnUvz.TabIndex = 21;
            this.lblRnUvz.Text = "Район учреждения";
            // 
            // cmbRnUvz
            // 
            this.cmbRnUvz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRnUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmbRnUvz.FormattingEnabled = true;
            this.cmbRnUvz.Location = new System.Drawing.Point(18, 241);
            this.cmbRnUvz.Name = "cmbRnUvz";
            this.cmbRnUvz.Size = new System.Drawing.Size(343, 24);
            this.cmbRnUvz.TabIndex = 20;
            // 
            // lblOblUvz
            // 
            this.lblOblUvz.AutoSize = true;
            this.lblOblUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblOblUvz.Location = new System.Drawing.Point(15, 168);
            this.lblOblUvz.Name = "lblOblUvz";
            this.lblOblUvz.Size = new System.Drawing.Size(133, 16);
            this.lblOblUvz.TabIndex = 19;
            this.lblOblUvz.Text = "Область учреждения";
            // 
            // cmbOblUvz
            // 
            this.cmbOblUvz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOblUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmbOblUvz.FormattingEnabled = true;
            this.cmbOblUvz.ItemHeight = 16;
            this.cmbOblUvz.Location = new System.Drawing.Point(18, 186);
            this.cmbOblUvz.Name = "cmbOblUvz";
            this.cmbOblUvz.Size = new System.Drawing.Size(242, 24);
            this.cmbOblUvz.TabIndex = 18;
            this.cmbOblUvz.SelectedIndexChanged += new System.EventHandler(this.cmbOblUvz_SelectedIndexChanged);
            // 
            // cmbCare
            // 
            this.cmbCare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCare.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmbCare.FormattingEnabled = true;
            this.cmbCare.Location = new System.Drawing.Point(18, 132);
            this.cmbCare.Name = "cmbCare";
            this.cmbCare.Size = new System.Drawing.Size(243, 24);
            this.cmbCare.TabIndex = 17;
            // 
            // lblCare
            // 
            this.lblCare.AutoSize = true;
            this.lblCare.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblCare.Location = new System.Drawing.Point(15, 113);
            this.lblCare.Name = "lblCare";
            this.lblCare.Size = new System.Drawing.Size(168, 16);
            this.lblCare.TabIndex = 16;
            this.lblCare.Text = "Форма устройства ребенка";
            // 
            // chkChildAll
            // 
            this.chkChildAll.AutoSize = true;
            this.chkChildAll.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkChildAll.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkChildAll.Location = new System.Drawing.Point(18, 84);
            this.chkChildAll.Name = "chkChildAll";
            this.chkChildAll.Size = new System.Drawing.Size(78, 20);
            this.chkChildAll.TabIndex = 10;
            this.chkChildAll.Text = "Все дети";
            this.chkChildAll.UseVisualStyleBackColor = true;
            this.chkChildAll.CheckedChanged += new System.EventHandler(this.chkChildAll_CheckedChanged);
            // 
            // lblTitlePar
            // 
            this.lblTitlePar.AutoSize = true;
            this.lblTitlePar.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblTitlePar.Location = new System.Drawing.Point(32, 45);
            this.lblTitlePar.Name = "lblTitlePar";
            this.lblTitlePar.Size = new System.Drawing.Size(316, 16);
            this.lblTitlePar.TabIndex = 8;
            this.lblTitlePar.Text = "(по выбранной области или по выбранному району)";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblTitle.Location = new System.Drawing.Point(49, 9);
            this.lblTitle.MaximumSize = new System.Drawing.Size(300, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(279, 32);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "Сведения о биологических родителях детей с особенностями психофизического разви" +
                "тия ";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // prgBar
            // 
            this.prgBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.prgBar.Location = new System.Drawing.Point(18, 281);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(343, 20);
            this.prgBar.Step = 1;
            this.prgBar.TabIndex = 6;
            this.prgBar.Value = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnPrint);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 307);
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
            // frmReport9
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 345);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReport9";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Отчет 9";
            this.Load += new System.EventHandler(this.frmReport9_Load);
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
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblTitlePar;
        private System.Windows.Forms.CheckBox chkChildAll;
        private System.Windows.Forms.ComboBox cmbCare;
        private System.Windows.Forms.Label lblCare;
        private System.Windows.Forms.Label lblOblUvz;
        private System.Windows.Forms.ComboBox cmbOblUvz;
        private System.Windows.Forms.Label lblRnUvz;
        private System.Windows.Forms.ComboBox cmbRnUvz;
    }
}
