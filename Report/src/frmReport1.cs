/*
 * A form that collects a report date and an optional sex filter, counts children per region in age
 * bands, and exports the counts to an Excel template. btnPrint_Click checks the date, builds the
 * count query with the date as the @Date parameter, and gets the result from
 * Manager.Instance.GetReport1. It then copies the chosen date and sex onto that result and passes
 * it with the template path to PrintReport1. The progress bar advances on the Manager singleton's
 * prg event only while ProgressBarOn is subscribed, between prgBarRun and prgBarStop. The
 * parameters and report1 fields are rebuilt on every print.
 */
namespace Report
{
    using Report.Core;
    using Report.Entities;
    using Report.Print;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class frmReport1 : Form
    {
        private CheckBox chkChildAll;
        private IContainer components = null;
        private ComboBox cmbSex;
        private Button btnCancel;
        private Button btnPrint;
        private ProgressBar prgBar;
        private Label lblFormatDateK;
        private Label lblDateK;
        private MaskedTextBox txtDateK;
        private Label lblTitlePar;
        private Label lblTitle;
        private Label lblSex;
        private Panel pnlBottom;
        private Panel pnlMain;
        private List<paramItems> parameters;
        /// <summary>
        /// The result of the last print, which PrintReport1 receives.
        /// </summary>
        private Report1 report1;

        public frmReport1()
        {
            this.InitializeComponent();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            string sex = "";
            // If the date does not parse, ControlDate has already warned the user and the click
            // does nothing more.
            if (this.ControlDate(this.txtDateK.Text))
            {
                // Runs before the count and the query, so the bar restarts at 1 and the button is
                // disabled before work begins.
                this.prgBarRun();
                // The WHERE clause matches the report query's, so the maximum equals the number of
                // region rows the report produces.
                this.prgBar.Maximum = ManagerQuery.Instance.Select("SELECT Count (obl.OB) FROM SOATO AS obl WHERE  (obl.KRN=0) and (obl.OB<40)");
                this.parameters = new List<paramItems>();
                this.parameters.Add(new paramItems("@Date", this.txtDateK.Text));
                // No selection means no sex filter, so all children are counted.
                if (this.cmbSex.SelectedItem != null)
                {
                    // The fragment ends in "AND " so it can sit directly before the region
                    // condition in every subquery.
                    sex = sex + "k.Sex='" + this.cmbSex.SelectedItem.ToString() + "' AND ";
                }
                // Each column counts children per region by birth date relative to @Date. The
                // bands meet without gaps or overlap: for @Date 15.09.2024, Year02 is born after
                // 15.09.2021 and Year3 is born on or before 15.09.2021 but after 15.09.2020.
                // ChildAll ignores the date.
                this.report1 = Manager.Instance.GetReport1(this.parameters, "SELECT obl.NAIMENOVAN as OblUvz, (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + sex + " k.IdOBL_UVZ=obl.OB) AS ChildAll, (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + sex + " k.IdOBL_UVZ=obl.OB And ((k.DATE_BORN)>DateAdd('yyyy',-3,[@Date]))) AS Year02, (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + sex + " k.IdOBL_UVZ=obl.OB And ((k.DATE_BORN)<=DateAdd('yyyy',-3,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-4,[@Date]))) AS Year3, (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + sex + " k.IdOBL_UVZ=obl.OB And ((k.DATE_BORN)<=DateAdd('yyyy',-4,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-6,[@Date]))) AS Year45, (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + sex + " k.IdOBL_UVZ=obl.OB And ((k.DATE_BORN)<=DateAdd('yyyy',-6,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-7,[@Date]))) AS Year6, (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + sex + " k.IdOBL_UVZ=obl.OB And ((k.DATE_BORN)<=DateAdd('yyyy',-7,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-9,[@Date]))) AS Year78, (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + sex + " k.IdOBL_UVZ=obl.OB And ((k.DATE_BORN)<=DateAdd('yyyy',-9,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-18,[@Date]))) AS Year917, (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + sex + " k.IdOBL_UVZ=obl.OB And ((k.DATE_BORN)<=DateAdd('yyyy',-18,[@Date]))) AS Year18 FROM SOATO AS obl WHERE (obl.KRN=0) and (obl.OB<40)");
                // DateK and Sex are copied onto the result for the export. Sex is empty when no
                // filter was applied.
                this.report1.DateK = this.txtDateK.Text;
                this.report1.Sex = (this.cmbSex.SelectedItem != null) ? this.cmbSex.SelectedItem.ToString() : "";
                this.prgBarStop();
                // Lets the form handle pending messages, such as repainting after the bar is
                // hidden, before the wait cursor is set.
                Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;
                // The template is looked up under the user's roaming application data folder.
                string path = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ZalreNix\ReportForm\ТАБЛ_1.xlt";
                PrintReport1 print = new PrintReport1(path, this.report1);
                Thread thread = new Thread(print.ExportToExcel);
                thread.Start();
                // Join blocks this thread until the export ends, so the cursor reset and message
                // come after the workbook is filled.
                thread.Join();
                this.Cursor = Cursors.Default;
                // Brings this form back to the front after the export before the completion
                // message appears.
                this.Activate();
                MessageBox.Show("Экспорт данных в Excel завершен.");
            }
        }

        private void chkChildAll_CheckedChanged(object sender, EventArgs e)
        {
            // Checking "all children" clears the selection to drop the sex filter. Unchecking
            // selects the first item, "М".
            if (this.chkChildAll.Checked)
            {
                this.ClearCmb();
                // Hiding the combo box keeps the user from picking a sex again while "all
                // children" is checked.
                this.lblSex.Visible = false;
                this.cmbSex.Visible = false;
            }
            else
            {
                this.SetCmb();
                this.lblSex.Visible = true;
                this.cmbSex.Visible = true;
            }
        }

        private void ClearCmb()
        {
            // An index of -1 leaves SelectedItem null, which is how btnPrint_Click decides to omit
            // the sex condition.
            this.cmbSex.SelectedIndex = -1;
        }

        /// <summary>
        /// Accepts any text Convert.ToDateTime parses under the current culture. Shows a warning
        /// and returns false otherwise.
        /// </summary>
        private bool ControlDate(string value)
        {
            try
            {
                // The parsed value is discarded. Only whether the text parses matters.
                Convert.ToDateTime(value);
            }
            catch
            {
                MessageBox.Show("Некорректное значение даты.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.cmbSex = new System.Windows.Forms.ComboBox();
            this.lblSex = new System.Windows.Forms.Label();
            this.chkChildAll = new System.Windows.Forms.CheckBox();
            this.lblTitlePar = new System.Windows.Forms.Label();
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
            this.pnlMain.Controls.Add(this.lblTitlePar);
            this.pnlMain.Controls.Add(this.lblTitle);
            this.pnlMain.Controls.Add(this.prgBar);
            this.pnlMain.Controls.Add(this.lblFormatDateK);
            this.pnlMain.Controls.Add(this.lblDateK);
            this.pnlMain.Controls.Add(this.txtDateK);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(376, 221);
            this.pnlMain.TabIndex = 0;
            // 
            // cmbSex
            // 
            this.cmbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSex.FormattingEnabled = true;
            this.cmbSex.Items.AddRange(new object[] {
            "М",
            "Ж"});
            this.cmbSex.Location = new System.Drawing.Point(245, 115);
            this.cmbSex.Name = "cmbSex";
            this.cmbSex.Size = new System.Drawing.Size(48, 21);
            this.cmbSex.TabIndex = 20;
            // 
            // lblSex
            // 
            this.lblSex.AutoSize = true;
            this.lblSex.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblSex.Location = new System.Drawing.Point(156, 117);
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
            this.chkChildAll.Location = new System.Drawing.Point(38, 116);
            this.chkChildAll.Name = "chkChildAll";
            this.chkChildAll.Size = new System.Drawing.Size(78, 20);
            this.chkChildAll.TabIndex = 18;
            this.chkChildAll.Text = "Все дети";
            this.chkChildAll.UseVisualStyleBackColor = true;
            this.chkChildAll.CheckedChanged += new System.EventHandler(this.chkChildAll_CheckedChanged);
            // 
            // lblTitlePar
            // 
            this.lblTitlePar.AutoSize = true;
            this.lblTitlePar.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblTitlePar.Location = new System.Drawing.Point(112, 41);
            this.lblTitlePar.Name = "lblTitlePar";
            this.lblTitlePar.Size = new System.Drawing.Size(141, 16);
            this.lblTitlePar.TabIndex = 10;
            this.lblTitlePar.Text = "(по всей базе данных)";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblTitle.Location = new System.Drawing.Point(51, 9);
            this.lblTitle.MaximumSize = new System.Drawing.Size(300, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(280, 32);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Распределение детей  с ОПФР по возрастным группам в разрезе областей";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // prgBar
            // 
            this.prgBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.prgBar.Location = new System.Drawing.Point(16, 161);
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
            this.lblFormatDateK.Location = new System.Drawing.Point(245, 83);
            this.lblFormatDateK.Name = "lblFormatDateK";
            this.lblFormatDateK.Size = new System.Drawing.Size(67, 13);
            this.lblFormatDateK.TabIndex = 5;
            this.lblFormatDateK.Text = "(дд.мм.гггг)";
            // 
            // lblDateK
            // 
            this.lblDateK.AutoSize = true;
            this.lblDateK.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblDateK.Location = new System.Drawing.Point(39, 81);
            this.lblDateK.Name = "lblDateK";
            this.lblDateK.Size = new System.Drawing.Size(113, 16);
            this.lblDateK.TabIndex = 3;
            this.lblDateK.Text = "По состоянию на:";
            // 
            // txtDateK
            // 
            this.txtDateK.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.txtDateK.Location = new System.Drawing.Point(154, 78);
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
            this.pnlBottom.Location = new System.Drawing.Point(0, 183);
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
            // frmReport1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 221);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReport1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Отчет 1";
            this.Load += new System.EventHandler(this.frmReport1_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void prgBarRun()
        {
            // Minimum and Value are reset on every run. The caller sets Maximum afterwards from
            // the region count.
            this.prgBar.Minimum = 1;
            this.prgBar.Value = 1;
            this.prgBar.Step = 1;
            this.btnPrint.Enabled = false;
            this.prgBar.Visible = true;
            // Each call adds one handler. prgBarStop removes it, so the two must stay paired.
            Manager.Instance.prg += new Manager.ProgressBar(this.ProgressBarOn);
            System.Windows.Forms.Application.DoEvents();
        }

        private void prgBarStop()
        {
            // A new delegate instance still removes the handler, because delegates compare by
            // target and method. Skipping this would add another handler on every print.
            Manager.Instance.prg -= new Manager.ProgressBar(this.ProgressBarOn);
            this.prgBar.Visible = false;
            System.Windows.Forms.Application.DoEvents();
            // The button is enabled last, so it cannot be clicked again before the bar is hidden.
            this.btnPrint.Enabled = true;
        }

        private void ProgressBarOn()
        {
            // Processes pending window messages so the bar can repaint between steps.
            System.Windows.Forms.Application.DoEvents();
            // Adds Step, which is 1, to Value. The ProgressBar control stops Value at Maximum.
            this.prgBar.PerformStep();
        }

        private void SetCmb()
        {
            // Index 0 is "М", the first item added to the combo box in InitializeComponent.
            this.cmbSex.SelectedIndex = 0;
        }

        private void frmReport1_Load(object sender, EventArgs e)
        {
            // The default report date is 15 September of the current year.
            this.txtDateK.Text = "15.09."+DateTime.Now.Year;
            // The form opens with "М" selected and "all children" unchecked, so the sex filter is
            // active by default.
            this.SetCmb();
            // The bar stays hidden until prgBarRun shows it.
            this.prgBar.Visible = false;
        }
    }
}
