/*
 * A dialog that takes a report date, an optional sex filter, a region and an optional district,
 * and builds a count of children by age band for the chosen area. Clicking Печать checks the date
 * and region, builds one of two SQL queries (one row per district of the region, or one row per
 * institution of a district), and runs a matching count query that sizes the progress bar. It then
 * fetches the report through Manager and exports it to an Excel template on a worker thread that
 * the click handler waits for. _cmb receives both combos in the Load handler, and parameters and
 * report2 are rebuilt on every print.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Report.Core;
using Report.Entities;
using Report.Print;
using System.Threading;

namespace Report
{
    public class frmReport2 : Form
    {
        private IContainer components = null;
        private Panel pnlMain;
        private Panel pnlBottom;
        private Button btnPrint;
        private Button btnCancel;
        private ProgressBar prgBar;
        private Label lblFormatDateK;
        private Label lblDateK;
        private MaskedTextBox txtDateK;
        private Label lblTitle;
        private Label lblSex;
        private CheckBox chkChildAll;
        private ComboBox cmbSex;
        private Label lblOblUvz;
        private ComboBox cmbOblUvz;
        private Label lblRnUvz;
        private ComboBox cmbRnUvz;

        private CmbManager _cmb;
        private List<paramItems> parameters;
        /// <summary>
        /// Holds the report from the last print; its DateK, Sex, OblUvz and RnUvz captions are set
        /// from the form's inputs after it is fetched.
        /// </summary>
        private Report2 report2;

        public frmReport2()
        {
            // _cmb is created before InitializeComponent wires the event handlers, so it exists
            // before frmReport2_Load uses it.
            _cmb = new CmbManager();
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control and wires the handlers for the region combo, the
        /// all-children check box, the print button, Load and Shown. Layout is suspended while
        /// properties are set and resumed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            pnlMain = new Panel();
            lblRnUvz = new Label();
            cmbRnUvz = new ComboBox();
            lblOblUvz = new Label();
            cmbOblUvz = new ComboBox();
            cmbSex = new ComboBox();
            lblSex = new Label();
            chkChildAll = new CheckBox();
            lblTitle = new Label();
            prgBar = new ProgressBar();
            lblFormatDateK = new Label();
            lblDateK = new Label();
            txtDateK = new MaskedTextBox();
            pnlBottom = new Panel();
            btnCancel = new Button();
            btnPrint = new Button();
            pnlMain.SuspendLayout();
            pnlBottom.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(lblRnUvz);
            pnlMain.Controls.Add(cmbRnUvz);
            pnlMain.Controls.Add(lblOblUvz);
            pnlMain.Controls.Add(cmbOblUvz);
            pnlMain.Controls.Add(cmbSex);
            pnlMain.Controls.Add(lblSex);
            pnlMain.Controls.Add(chkChildAll);
            pnlMain.Controls.Add(lblTitle);
            pnlMain.Controls.Add(prgBar);
            pnlMain.Controls.Add(lblFormatDateK);
            pnlMain.Controls.Add(lblDateK);
            pnlMain.Controls.Add(txtDateK);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(376, 309);
            pnlMain.TabIndex = 0;
            // 
            // lblRnUvz
            // 
            lblRnUvz.AutoSize = true;
            lblRnUvz.Font = new Font("Tahoma", 9.75f);
            lblRnUvz.Location = new Point(13, 187);
            lblRnUvz.Name = "lblRnUvz";
            lblRnUvz.Size = new Size(119, 16);
            lblRnUvz.TabIndex = 24;
            lblRnUvz.Text = "Район учреждения";
            // 
            // cmbRnUvz
            // 
            cmbRnUvz.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRnUvz.Font = new Font("Tahoma", 9.75f);
            cmbRnUvz.FormattingEnabled = true;
            cmbRnUvz.Location = new Point(16, 206);
            cmbRnUvz.Name = "cmbRnUvz";
            cmbRnUvz.Size = new Size(343, 24);
            cmbRnUvz.TabIndex = 23;
            // 
            // lblOblUvz
            // 
            lblOblUvz.AutoSize = true;
            lblOblUvz.Font = new Font("Tahoma", 9.75f);
            lblOblUvz.Location = new Point(13, 135);
            lblOblUvz.Name = "lblOblUvz";
            lblOblUvz.Size = new Size(133, 16);
            lblOblUvz.TabIndex = 22;
            lblOblUvz.Text = "Область учреждения";
            // 
            // cmbOblUvz
            // 
            cmbOblUvz.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOblUvz.Font = new Font("Tahoma", 9.75f);
            cmbOblUvz.FormattingEnabled = true;
            cmbOblUvz.ItemHeight = 16;
            cmbOblUvz.Location = new Point(16, 153);
            cmbOblUvz.Name = "cmbOblUvz";
            cmbOblUvz.Size = new Size(223, 24);
            cmbOblUvz.TabIndex = 21;
            cmbOblUvz.SelectedIndexChanged += new EventHandler(cmbOblUvz_SelectedIndexChanged);
            // 
            // cmbSex
            // 
            cmbSex.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSex.FormattingEnabled = true;
            cmbSex.Items.AddRange(new object[] {
                "М",
                "Ж"});
            cmbSex.Location = new Point(245, 100);
            cmbSex.Name = "cmbSex";
            cmbSex.Size = new Size(48, 21);
            cmbSex.TabIndex = 20;
            // 
            // lblSex
            // 
            lblSex.AutoSize = true;
            lblSex.Font = new Font("Tahoma", 9.75f);
            lblSex.Location = new Point(156, 102);
            lblSex.Name = "lblSex";
            lblSex.Size = new Size(83, 16);
            lblSex.TabIndex = 19;
            lblSex.Text = "Укажите пол";
            // 
            // chkChildAll
            // 
            chkChildAll.AutoSize = true;
            chkChildAll.CheckAlign = ContentAlignment.MiddleRight;
            chkChildAll.Font = new Font("Tahoma", 9.75f);
            chkChildAll.Location = new Point(38, 101);
            chkChildAll.Name = "chkChildAll";
            chkChildAll.Size = new Size(78, 20);
            chkChildAll.TabIndex = 18;
            chkChildAll.Text = "Все дети";
            chkChildAll.UseVisualStyleBackColor = true;
            chkChildAll.CheckedChanged += new EventHandler(chkChildAll_CheckedChanged);
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Tahoma", 9.75f);
            lblTitle.Location = new Point(24, 9);
            lblTitle.MaximumSize = new Size(330, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(327, 32);
            lblTitle.TabIndex = 9;
            lblTitle.Text = "Распределение детей с ОПФР по возрастным группам  в разрезе  районов / учреждений";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // prgBar
            // 
            prgBar.Cursor = Cursors.Default;
            prgBar.Location = new Point(16, 250);
            prgBar.Name = "prgBar";
            prgBar.Size = new Size(343, 20);
            prgBar.Step = 1;
            prgBar.TabIndex = 6;
            prgBar.Value = 1;
            // 
            // lblFormatDateK
            // 
            lblFormatDateK.AutoSize = true;
            lblFormatDateK.ForeColor = Color.Red;
            lblFormatDateK.Location = new Point(245, 68);
            lblFormatDateK.Name = "lblFormatDateK";
            lblFormatDateK.Size = new Size(67, 13);
            lblFormatDateK.TabIndex = 5;
            lblFormatDateK.Text = "(дд.мм.гггг)";
            // 
            // lblDateK
            // 
            lblDateK.AutoSize = true;
            lblDateK.Font = new Font("Tahoma", 9.75f);
            lblDateK.Location = new Point(39, 66);
            lblDateK.Name = "lblDateK";
            lblDateK.Size = new Size(113, 16);
            lblDateK.TabIndex = 3;
            lblDateK.Text = "По состоянию на:";
            // 
            // txtDateK
            // 
            txtDateK.Font = new Font("Tahoma", 9.75f);
            txtDateK.Location = new Point(154, 63);
            txtDateK.Mask = "00/00/0000";
            txtDateK.Name = "txtDateK";
            txtDateK.Size = new Size(85, 23);
            txtDateK.TabIndex = 4;
            txtDateK.ValidatingType = typeof(DateTime);
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(btnCancel);
            pnlBottom.Controls.Add(btnPrint);
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Location = new Point(0, 271);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new Size(376, 38);
            pnlBottom.TabIndex = 1;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = new Font("Tahoma", 8f);
            btnCancel.Location = new Point(301, 8);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(60, 25);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            btnPrint.Font = new Font("Tahoma", 8f);
            btnPrint.Location = new Point(235, 8);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(60, 25);
            btnPrint.TabIndex = 7;
            btnPrint.Text = "Печать";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Click += new EventHandler(btnPrint_Click);
            // 
            // frmReport2
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(376, 309);
            Controls.Add(pnlBottom);
            Controls.Add(pnlMain);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmReport2";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Отчет 2";
            Load += new EventHandler(frmReport2_Load);
            Shown += new EventHandler(frmReport2_Shown);
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            pnlBottom.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void frmReport2_Load(object sender, EventArgs e)
        {
            // The default date is 15.09 of the current year, written with dots to match the format
            // hint next to the box.
            txtDateK.Text = "15.09." + DateTime.Now.Year.ToString();
            // The bar stays hidden until a print starts.
            prgBar.Visible = false;
            // Both combos are handed to _cmb before cmbOblUvz changes index, because that change
            // fires cmbOblUvz_SelectedIndexChanged.
            _cmb.cmbOblUvz = cmbOblUvz;
            _cmb.cmbRnUvz = cmbRnUvz;
            // "М" is the default sex filter until "Все дети" is checked.
            cmbSex.SelectedIndex = 0;
            // cmbOblUvz must already contain at least one item here, or setting index 0 throws.
            cmbOblUvz.SelectedIndex = 0;
        }

        #region ProgressBarMethods

        private void prgBarRun()
        {
            // The minimum is 1 rather than 0, so the bar starts at its first position.
            prgBar.Minimum = 1;
            // Value must lie between Minimum and Maximum, so it is reset to 1 together with the
            // new minimum.
            prgBar.Value = 1;
            prgBar.Step = 1;
            // Disabling print stops a second click from re-entering btnPrint_Click while DoEvents
            // pumps messages.
            btnPrint.Enabled = false;
            prgBar.Visible = true;
            // ProgressBarOn is handed to Manager as a callback, so each call advances the bar by
            // one step.
            Manager.Instance.RegPrgBar(ProgressBarOn);
            // Lets the form repaint so the bar shows before the report queries run in the click
            // handler.
            Application.DoEvents();
        }

        private void prgBarStop()
        {
            // The bar is hidden before print is enabled again, so a new click cannot start while
            // the old bar is still shown.
            prgBar.Visible = false;
            Application.DoEvents();
            btnPrint.Enabled = true;
        }

        private void ProgressBarOn()
        {
            // Pending messages are processed before each step so the step is painted.
            Application.DoEvents();
            prgBar.PerformStep();
        }

        #endregion ProgressBarMethods

        private void ClearCmb()
        {
            // With no sex and no district selected, btnPrint_Click adds no sex filter and reports
            // by district.
            cmbSex.SelectedIndex = -1;
            cmbRnUvz.SelectedIndex = -1;
            cmbRnUvz.SelectedIndex = -1;   // Mono: the first -1 lands on item 0
        }

        private void SetCmb()
        {
            // Only the sex selection is restored; the district stays cleared.
            cmbSex.SelectedIndex = 0;
        }

        /// <summary>
        /// Convert.ToDateTime parses with the current culture, and any parse failure is reported as
        /// an invalid date.
        /// </summary>
        private bool ControlDate(string value)
        {
            // The parsed value is discarded; only whether parsing succeeds matters, and the query
            // still receives the text itself as @Date.
            try
            {
                Convert.ToDateTime(value);
            }
            catch
            {
                MessageBox.Show("Некорректное значение даты.", "Внимание!", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false after warning the user, which stops btnPrint_Click before any query is
        /// built.
        /// </summary>
        private bool CheckField(object value)
        {
            // A null SelectedValue means no region is chosen, and every query needs one.
            if (value == null)
            {
                MessageBox.Show("Вы не выбрали область учреждения.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        private void frmReport2_Shown(object sender, EventArgs e)
        {
        }

        private void chkChildAll_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box hides the sex controls and clears the district; unchecking restores
            // "М" but leaves the district empty.
            if (chkChildAll.Checked)
            {
                // Index -1 makes SelectedItem and SelectedValue null. btnPrint_Click reads null as
                // "no sex filter" and "report by district".
                ClearCmb();
                lblSex.Visible = false;
                cmbSex.Visible = false;
            }
            else
            {
                SetCmb();
                lblSex.Visible = true;
                cmbSex.Visible = true;
            }
        }

        private void cmbOblUvz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Its first run comes from frmReport2_Load setting index 0, which happens after _cmb
            // already holds both combos.
            _cmb.cmbRnUvz = cmbRnUvz;
        }

        /// <summary>
        /// Builds the report on the date in txtDateK. With no district selected there is one row
        /// per district of the chosen region; with a district selected there is one row per
        /// institution in it.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // When whereSex stays empty, each subquery's WHERE starts directly with its join
            // conditions.
            string whereSex = "";
            string sql = "";
            string sqlCount = "";
           
            // The && means the region is checked only after the date passes, so at most one
            // warning appears per click.
            if (ControlDate(txtDateK.Text) && CheckField(cmbOblUvz.SelectedValue))
            {
                // The bar is shown and print disabled before any query runs.
                prgBarRun();
                parameters = new List<paramItems>();
                // The SQL reads this value as [@Date] in every DateAdd, so all age bands use the
                // same reference date.
                parameters.Add(new paramItems("@Date", txtDateK.Text));

                // For "Ж", for example, whereSex becomes "k.Sex='Ж' AND ".
                if (cmbSex.SelectedItem != null)
                {
                    // The sex filter ends in " AND " because it is placed directly before the join
                    // conditions in every subquery. It stays empty when no sex is selected.
                    whereSex += "k.Sex='" + cmbSex.SelectedItem.ToString() + "' AND ";
                }

                // A selected district gives one row per institution (tbl_UVZNAME), filtered by
                // region and district. Otherwise there is one row per district of the region
                // (SOATO). For region 5 and district 3, the filter is uvz.KOBL=5 And uvz.KRAJON=3.
                // int.Parse throws if a SelectedValue is not numeric text.
                if (cmbRnUvz.SelectedValue != null)
                {
                    // This uses the same FROM and WHERE as sql, so it counts the rows the
                    // report will have. That count becomes the progress bar's maximum.
                    sqlCount="SELECT Count (uvz.NNP) FROM tbl_UVZNAME AS uvz WHERE (uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") And (uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ")";

                    // The seven Year* columns split birth dates into 0–2, 3, 4–5, 6, 7–8, 9–17 and
                    // 18+ years as of @Date. Each boundary is ">" on one side and "<=" on the
                    // other, so a date falls in at most one band. For @Date 15.09.2024, Year3
                    // counts births after 15.09.2020 up to and including 15.09.2021.
                    sql = "SELECT uvz.NAME as RegionUvz, (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                        whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP) AS ChildAll, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP And ((k.DATE_BORN)>DateAdd('yyyy',-3,[@Date]))) AS Year02, (SELECT Count(k.NUM) FROM " +
                        "tbl_KART AS k WHERE " + whereSex + 
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP And ((k.DATE_BORN)<=DateAdd('yyyy',-3,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-4,[@Date]))) AS Year3, (SELECT Count(k.NUM) FROM " +
                        "tbl_KART AS k WHERE " + whereSex +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP And ((k.DATE_BORN)<=DateAdd('yyyy',-4,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-6,[@Date]))) AS Year45, (SELECT Count(k.NUM) FROM " +
                        "tbl_KART AS k WHERE " + whereSex +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP And ((k.DATE_BORN)<=DateAdd('yyyy',-6,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-7,[@Date]))) AS Year6, (SELECT Count(k.NUM) FROM " +
                        "tbl_KART AS k WHERE " + whereSex +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP And ((k.DATE_BORN)<=DateAdd('yyyy',-7,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-9,[@Date]))) AS Year78, (SELECT Count(k.NUM) FROM " +
                        "tbl_KART AS k WHERE " + whereSex +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP And ((k.DATE_BORN)<=DateAdd('yyyy',-9,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-18,[@Date]))) AS Year917, (SELECT Count(k.NUM) FROM " +
                        "tbl_KART AS k WHERE " + whereSex +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP And ((k.DATE_BORN)<=DateAdd('yyyy',-18,[@Date]))) AS Year18 " +
                        "FROM tbl_UVZNAME AS uvz WHERE (uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) +
                        ") And (uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ") ORDER BY uvz.NAME";
                }
                else
                {
                    // KRN<>0 is kept here and in sql so that both queries select the same
                    // districts.
                    sqlCount = "SELECT Count (rn.KRN) FROM SOATO AS rn WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " And rn.KRN<>0)";


                    // Because rn.OB is fixed by the WHERE clause, ordering by OB, KRN and
                    // NAIMENOVAN lists districts by their code.
                    sql = "SELECT rn.NAIMENOVAN as RegionUvz, (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                        whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN) AS ChildAll, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN And ((k.DATE_BORN)>DateAdd('yyyy',-3,[@Date]))) AS Year02, (SELECT Count(k.NUM) FROM " +
                        "tbl_KART AS k WHERE " + whereSex +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN And ((k.DATE_BORN)<=DateAdd('yyyy',-3,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-4,[@Date]))) AS Year3, (SELECT Count(k.NUM) FROM " +
                        "tbl_KART AS k WHERE " + whereSex +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN And ((k.DATE_BORN)<=DateAdd('yyyy',-4,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-6,[@Date]))) AS Year45, (SELECT Count(k.NUM) FROM " +
                        "tbl_KART AS k WHERE " + whereSex +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN And ((k.DATE_BORN)<=DateAdd('yyyy',-6,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-7,[@Date]))) AS Year6, (SELECT Count(k.NUM) FROM " +
                        "tbl_KART AS k WHERE " + whereSex +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN And ((k.DATE_BORN)<=DateAdd('yyyy',-7,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-9,[@Date]))) AS Year78, (SELECT Count(k.NUM) FROM " +
                        "tbl_KART AS k WHERE " + whereSex +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN And ((k.DATE_BORN)<=DateAdd('yyyy',-9,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-18,[@Date]))) AS Year917, (SELECT Count(k.NUM) FROM " +
                        "tbl_KART AS k WHERE " + whereSex +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN And ((k.DATE_BORN)<=DateAdd('yyyy',-18,[@Date]))) AS Year18 " +
                        "FROM SOATO AS rn WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) +
                        " And rn.KRN<>0) ORDER BY rn.OB, rn.KRN, rn.NAIMENOVAN";
                }
                // PerformStep stops at Maximum, so extra steps leave the bar full.
                prgBar.Maximum = ManagerQuery.Instance.Select(sqlCount);

                // The report is built from the date parameter and the chosen query.
                report2 = Manager.Instance.GetReport2(parameters, sql);
                report2.DateK = txtDateK.Text;
                // An empty string stands for "all children" when no sex is selected.
                report2.Sex = cmbSex.SelectedItem != null ? cmbSex.SelectedItem.ToString() : "";

                // The selected item is cast to cmbItems to read its Name; an item of any other
                // type would throw InvalidCastException.
                report2.OblUvz = cmbOblUvz.SelectedItem != null ? ((cmbItems) cmbOblUvz.SelectedItem).Name : "";

                // RnUvz stays empty for the per-district report, because no district is selected
                // then.
                report2.RnUvz = cmbRnUvz.SelectedItem != null ? ((cmbItems) cmbRnUvz.SelectedItem).Name : "";

                // The bar is stopped once the data is fetched, before the Excel export starts.
                prgBarStop();
                Application.DoEvents();
                
                //печать
                Cursor = Cursors.WaitCursor;
                // The template is read from the user's roaming application data folder.
                string FileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ZalreNix\ReportForm\ТАБЛ_2.xlt";
                // PrintReport2 receives the template path and the filled report; the export reads
                // both when the thread runs.
                PrintReport2 print = new PrintReport2(FileName, report2);
                // Join blocks this handler until ExportToExcel returns, so the completion message
                // appears only after the export.
                Thread t2 = new Thread(new ThreadStart(print.ExportToExcel));
                // ExportToExcel runs on its own thread, but Join makes the click handler wait, so
                // the UI thread stays blocked until the export returns.
                t2.Start();
                t2.Join();
                
                // The cursor is restored only after Join returns, so the wait cursor covers the
                // whole export.
                Cursor = Cursors.Default;
                // Brings this form back to the front after the export, before the completion
                // message is shown.
                Activate();
                MessageBox.Show("Экспорт данных в Excel завершен.");
            }
        }
    }
}
