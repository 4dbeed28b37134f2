/*
 * Builds report 11 and exports it to an Excel template. Load sets a default date, hands both combo
 * boxes to _cmb and selects the first region. The Print click checks the date and region, then
 * builds a count query and a main query. Each main-query row counts cards in tbl_KART by locality
 * and transport, either per institution of the chosen district or per district of the region. The
 * count sets the progress bar maximum, Manager.GetReport11 runs the main query while stepping the
 * bar through the registered ProgressBarOn callback, and PrintReport11 then fills the template on
 * a worker thread that the click waits for.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Report.Core;
using Report.Entities;
using Report.Print;

namespace Report
{

    /// <summary>
    /// Form for report 11: children counted by urban/rural residence and mobility-aid need, as of a
    /// date, per district of a region or per institution of a district, exported to an Excel
    /// template.
    /// </summary>
    public class frmReport11 : Form
    {
        #region Designer

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires four handlers: Load, the whole-region check box, the region combo and the Print
        /// button. The date box uses mask 00/00/0000 with DateTime as its validating type. The
        /// Cancel button carries DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.chkChildAll = new System.Windows.Forms.CheckBox();
            this.lblTitlePar = new System.Windows.Forms.Label();
            this.lblRnUvz = new System.Windows.Forms.Label();
            this.cmbRnUvz = new System.Windows.Forms.ComboBox();
            this.lblOblUvz = new System.Windows.Forms.Label();
            this.cmbOblUvz = new System.Windows.Forms.ComboBox();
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
            this.pnlMain.Controls.Add(this.chkChildAll);
            this.pnlMain.Controls.Add(this.lblTitlePar);
            this.pnlMain.Controls.Add(this.lblRnUvz);
            this.pnlMain.Controls.Add(this.cmbRnUvz);
            this.pnlMain.Controls.Add(this.lblOblUvz);
            this.pnlMain.Controls.Add(this.cmbOblUvz);
            this.pnlMain.Controls.Add(this.lblTitle);
            this.pnlMain.Controls.Add(this.prgBar);
            this.pnlMain.Controls.Add(this.lblFormatDateK);
            this.pnlMain.Controls.Add(this.lblDateK);
            this.pnlMain.Controls.Add(this.txtDateK);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(376, 339);
            this.pnlMain.TabIndex = 0;
            // 
            // chkChildAll
            // 
            this.chkChildAll.AutoSize = true;
            this.chkChildAll.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkChildAll.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkChildAll.Location = new System.Drawing.Point(234, 182);
            this.chkChildAll.Name = "chkChildAll";
            this.chkChildAll.Size = new System.Drawing.Size(124, 20);
            this.chkChildAll.TabIndex = 26;
            this.chkChildAll.Text = "По всей области";
            this.chkChildAll.UseVisualStyleBackColor = true;
            this.chkChildAll.CheckedChanged += new System.EventHandler(this.chkChildAll_CheckedChanged);
            // 
            // lblTitlePar
            // 
            this.lblTitlePar.AutoSize = true;
            this.lblTitlePar.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Italic);
            this.lblTitlePar.Location = new System.Drawing.Point(64, 73);
            this.lblTitlePar.MaximumSize = new System.Drawing.Size(240, 0);
            this.lblTitlePar.Name = "lblTitlePar";
            this.lblTitlePar.Size = new System.Drawing.Size(231, 32);
            this.lblTitlePar.TabIndex = 25;
            this.lblTitlePar.Text = "(по районам выбранной области или по учреждениям выбранного района)";
            this.lblTitlePar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRnUvz
            // 
            this.lblRnUvz.AutoSize = true;
            this.lblRnUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblRnUvz.Location = new System.Drawing.Point(12, 214);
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
            this.cmbRnUvz.Location = new System.Drawing.Point(15, 233);
            this.cmbRnUvz.Name = "cmbRnUvz";
            this.cmbRnUvz.Size = new System.Drawing.Size(343, 24);
            this.cmbRnUvz.TabIndex = 23;
            // 
            // lblOblUvz
            // 
            this.lblOblUvz.AutoSize = true;
            this.lblOblUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblOblUvz.Location = new System.Drawing.Point(12, 162);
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
            this.cmbOblUvz.Location = new System.Drawing.Point(15, 180);
            this.cmbOblUvz.Name = "cmbOblUvz";
            this.cmbOblUvz.Size = new System.Drawing.Size(213, 24);
            this.cmbOblUvz.TabIndex = 21;
            this.cmbOblUvz.SelectedIndexChanged += new System.EventHandler(this.cmbOblUvz_SelectedIndexChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblTitle.Location = new System.Drawing.Point(40, 9);
            this.lblTitle.MaximumSize = new System.Drawing.Size(330, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(295, 64);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Распределение  детей  с  особенностями психофизического развития по местности проживания и потребности во вспомогательных средствах передвижения";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // prgBar
            // 
            this.prgBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.prgBar.Location = new System.Drawing.Point(15, 277);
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
            this.lblFormatDateK.Location = new System.Drawing.Point(246, 127);
            this.lblFormatDateK.Name = "lblFormatDateK";
            this.lblFormatDateK.Size = new System.Drawing.Size(67, 13);
            this.lblFormatDateK.TabIndex = 5;
            this.lblFormatDateK.Text = "(дд.мм.гггг)";
            // 
            // lblDateK
            // 
            this.lblDateK.AutoSize = true;
            this.lblDateK.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblDateK.Location = new System.Drawing.Point(40, 125);
            this.lblDateK.Name = "lblDateK";
            this.lblDateK.Size = new System.Drawing.Size(113, 16);
            this.lblDateK.TabIndex = 3;
            this.lblDateK.Text = "По состоянию на:";
            // 
            // txtDateK
            // 
            this.txtDateK.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.txtDateK.Location = new System.Drawing.Point(155, 122);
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
            this.pnlBottom.Location = new System.Drawing.Point(0, 301);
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
            // frmReport11
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 339);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReport11";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Отчет 11";
            this.Load += new System.EventHandler(this.frmReport11_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Fields

        private Panel pnlMain;
        private Panel pnlBottom;
        private Button btnPrint;
        private Button btnCancel;
        private ProgressBar prgBar;
        private Label lblFormatDateK;
        private Label lblDateK;
        private MaskedTextBox txtDateK;
        private Label lblTitle;
        private Label lblOblUvz;
        private ComboBox cmbOblUvz;
        private Label lblRnUvz;
        private ComboBox cmbRnUvz;
        private Label lblTitlePar;
        private CheckBox chkChildAll;

        /// <summary>
        /// Created in the constructor. Load gives it both combo boxes before the first region is
        /// selected.
        /// </summary>
        private CmbManager _cmb;
        private List<paramItems> parameters;
        /// <summary>
        /// Holds the result of the last run, filled by GetReport11 and read by PrintReport11.
        /// </summary>
        private Report11 report11;
        #endregion

        public frmReport11()
        {
            _cmb = new CmbManager();
            InitializeComponent();
        }

        private void frmReport11_Load(object sender, EventArgs e)
        {
            // Default as-of date is 15 September of the current year.
            txtDateK.Text = "15.09." + DateTime.Now.Year.ToString();

            // Stays hidden until prgBarRun shows it for a report run.
            prgBar.Visible = false;

            // Both combos are assigned before the region selection below, so the
            // SelectedIndexChanged handler it raises already finds _cmb set up.
            _cmb.cmbOblUvz = cmbOblUvz;
            _cmb.cmbRnUvz = cmbRnUvz;

            // Selecting the first region raises SelectedIndexChanged. This throws
            // ArgumentOutOfRangeException if the region list is empty.
            cmbOblUvz.SelectedIndex = 0;
        }

        private void prgBarRun()
        {
            // Resets the bar on each run so a second report starts from the beginning.
            prgBar.Minimum = 1;
            prgBar.Value = 1;
            prgBar.Step = 1;
            // Print is disabled for the run, so a second report cannot start from a click handled
            // during DoEvents.
            btnPrint.Enabled = false;
            prgBar.Visible = true;
            // Registers ProgressBarOn with Manager so that GetReport11 can advance this bar while
            // it works.
            Manager.Instance.RegPrgBar(new Manager.ProgressBar(ProgressBarOn));
            // Lets the bar and the disabled button paint before the blocking query starts.
            Application.DoEvents();
        }

        private void prgBarStop()
        {
            prgBar.Visible = false;
            Application.DoEvents();
            // Print is re-enabled only after the bar is hidden and the screen repainted.
            btnPrint.Enabled = true;
        }

        /// <summary>
        /// DoEvents keeps the form repainting while the long query runs on the UI thread.
        /// </summary>
        private void ProgressBarOn()
        {
            Application.DoEvents();
            // Each call adds Step (1) to Value. ProgressBar clamps at Maximum, so extra calls past
            // the row count leave the bar full.
            prgBar.PerformStep();
        }

        private void ClearCmb()
        {
            // A null SelectedValue makes btnPrint_Click build the whole-region query.
            cmbRnUvz.SelectedIndex = -1;
            cmbRnUvz.SelectedIndex = -1;   // Mono: the first -1 lands on item 0
        }

        /// <summary>
        /// Any text Convert.ToDateTime cannot parse shows a warning and stops the report.
        /// </summary>
        private bool ControlDate(string value)
        {
            try
            {
                // Parsing uses the current culture, so the accepted day and month order follows
                // system settings. A partly filled mask fails here and returns false.
                Convert.ToDateTime(value);
            }
            catch
            {
                MessageBox.Show("Некорректное значение даты.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only null is rejected, so any selected region passes.
        /// </summary>
        private bool CheckField(object value)
        {
            // Checked before any query is built, because int.Parse on the region value would
            // otherwise fail on null.
            if (value == null)
            {
                MessageBox.Show("Вы не выбрали область учреждения.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private void chkChildAll_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box clears the district so SelectedValue becomes null and the query
            // switches to whole-region mode. Unchecking only shows the district combo again with
            // nothing selected, so the report stays in whole-region mode until a district is
            // picked.
            if (chkChildAll.Checked)
            {
                ClearCmb();
                lblRnUvz.Visible = false;
                cmbRnUvz.Visible = false;
            }
            else
            {
                lblRnUvz.Visible = true;
                cmbRnUvz.Visible = true;
            }
        }

        private void cmbOblUvz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every region change, including the one Load raises, and passes the district
            // combo to _cmb again.
            _cmb.cmbRnUvz = cmbRnUvz;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // SQLWhere is pasted in front of the first condition of every subquery. It stays
            // empty here, so any text put in it must end with a connector such as "And ".
            string SQLWhere = "";
            string SQLParamSelect = "";
            string SQLScoreSelect = "";




            //Выбор параметров
            if (ControlDate(txtDateK.Text) && CheckField(cmbOblUvz.SelectedValue))
            {
                prgBarRun();

                parameters = new List<paramItems>();
                // The date goes in as the raw masked text, not as a parsed DateTime.
                parameters.Add(new paramItems("@Date", txtDateK.Text));



                // A selected district gives one row per institution of that district. No district
                // (or "whole region" checked) gives one row per district of the region.
                if (cmbRnUvz.SelectedValue != null)
                {
                    // The count uses the same filter as the main query below, so the progress bar
                    // range matches the number of rows returned.
                    SQLScoreSelect = "SELECT Count (uvz.NNP) FROM tbl_UVZNAME AS uvz WHERE (uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") And (uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ")";

                    // Each column is a correlated count over tbl_KART matched on region, district
                    // and institution number. City columns use IdLOCALITY=1 and village columns
                    // use 2, each split by IdTRANSPORT 1 or 2. ChildAll has no locality filter.
                    // For example, an institution with three cards at locality 1 (two with
                    // transport 1, one with 2) and one card at locality 2 gives ChildAll 4,
                    // ChildCity 3, ChildCityTransport 2, ChildCityNotTransport 1 and ChildVillage
                    // 1.
                    SQLParamSelect = "" +
                    "SELECT uvz.NAME as RegionUvz, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + SQLWhere + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP) AS ChildAll, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + SQLWhere + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP  AND (k.IdLOCALITY=1)) AS ChildCity, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + SQLWhere + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP  AND (k.IdLOCALITY=1)  AND (k.IdTRANSPORT=1)) AS ChildCityTransport, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + SQLWhere + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP  AND (k.IdLOCALITY=1)  AND (k.IdTRANSPORT=2)) AS ChildCityNotTransport, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + SQLWhere + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP  AND (k.IdLOCALITY=2)) AS ChildVillage, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + SQLWhere + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP  AND (k.IdLOCALITY=2)  AND (k.IdTRANSPORT=1)) AS ChildVillageTransport, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + SQLWhere + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP  AND (k.IdLOCALITY=2)  AND (k.IdTRANSPORT=2)) AS ChildVillageNotTransport " +
                    "FROM tbl_UVZNAME AS uvz WHERE (uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") And (uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ") " +
                    "ORDER BY uvz.NAME";
                }
                else
                {
                    // Rows with KRN 0 are left out both here and in the main query, so the count
                    // and the row list stay equal.
                    SQLScoreSelect = "SELECT Count (rn.KRN) FROM SOATO AS rn WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " And rn.KRN<>0)";

                    // Has the same seven columns as the institution query, keyed only by region
                    // (OB) and district (KRN). Rows come out in district-code order within the
                    // region.
                    SQLParamSelect = "" +
                    " SELECT rn.NAIMENOVAN as RegionUvz, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + SQLWhere + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN) AS ChildAll, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + SQLWhere + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN  AND (k.IdLOCALITY=1)) AS ChildCity, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + SQLWhere + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN  AND (k.IdLOCALITY=1)  AND (k.IdTRANSPORT=1)) AS ChildCityTransport, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + SQLWhere + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN  AND (k.IdLOCALITY=1)  AND (k.IdTRANSPORT=2)) AS ChildCityNotTransport, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + SQLWhere + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN  AND (k.IdLOCALITY=2)) AS ChildVillage, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + SQLWhere + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN  AND (k.IdLOCALITY=2)  AND (k.IdTRANSPORT=1)) AS ChildVillageTransport, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + SQLWhere + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN  AND (k.IdLOCALITY=2)  AND (k.IdTRANSPORT=2)) AS ChildVillageNotTransport " +
                    "FROM SOATO AS rn WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " And rn.KRN<>0) " +
                    "ORDER BY rn.OB, rn.KRN, rn.NAIMENOVAN";
                }

                // Must be set before GetReport11 runs, since the registered ProgressBarOn callback
                // steps toward this maximum.
                prgBar.Maximum = ManagerQuery.Instance.Select(SQLScoreSelect);
                // Runs the main query. The ProgressBarOn callback registered in prgBarRun steps
                // the bar while it works.
                report11 = Manager.Instance.GetReport11(parameters, SQLParamSelect);
                // Stores the typed text, so the report shows the date exactly as it was entered.
                report11.DateK = txtDateK.Text;
                // Names fall back to an empty string when nothing is selected. In whole-region
                // mode RnUvz is always empty.
                report11.OblUvz = (cmbOblUvz.SelectedItem != null ? ((cmbItems)cmbOblUvz.SelectedItem).Name : "");
                report11.RnUvz = (cmbRnUvz.SelectedItem != null ? ((cmbItems)cmbRnUvz.SelectedItem).Name : "");
                // The bar is stopped before the export begins. While Join blocks, the re-enabled
                // Print button cannot be clicked.
                prgBarStop();

                Application.DoEvents();
                // The wait cursor covers the whole Excel export, because Join below keeps this
                // thread busy until it ends.
                Cursor = Cursors.WaitCursor;
                // The template is read from the user's roaming AppData folder.
                string pathExcel = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ZalreNix\\ReportForm\\ТАБЛ_11.xlt";
                // The exporter gets the template path and the finished report data.
                PrintReport11 printReport11 = new PrintReport11(pathExcel, report11);
                // Join blocks the UI thread until the export finishes, so the cursor reset and the
                // message come only after Excel is filled.
                System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ThreadStart(printReport11.ExportToExcel));
                th.Start();
                th.Join();
                // Reached only after the export thread has ended, so the cursor resets once Excel
                // is filled.
                Cursor = Cursors.Default;
                
                //Делает окно активным, даже если другие программы открыты поверх
                Activate();

                // Shown after every run that passed validation, once the export thread has
                // returned.
                MessageBox.Show("Экспорт данных в Excel завершен.");
            }
        }
    }
}
