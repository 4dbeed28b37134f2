/*
 * Builds report 6 in a dialog: it takes a reference date, an optional sex, a region and an
 * optional district, then runs a count query and a main query and exports the result to an Excel
 * template. The load handler gives _cmb the two location combo boxes and sets the defaults. The
 * "Все дети" checkbox turns the sex filter off, and clearing the district switches the report to
 * one row per district. On print, the form validates the input, shows the progress bar and
 * registers its step callback with Manager.Instance, sizes the bar from the count query, fetches
 * the data, fills the header fields and runs the export on a joined thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Report.Core;
using Report.Print;
using System.Threading;
using System.Collections.Generic;
using Report.Entities;


namespace Report
{
	/// <summary>
	/// Dialog for report 6. It counts children by type of schooling at the centre, grouped by
	/// institution for the selected district or by district for the selected region, and exports
	/// the table to an Excel template.
	/// </summary>
	public class frmReport6 : System.Windows.Forms.Form
	{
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
        /// <summary>
        /// The selected region's value is passed through int.Parse and put straight into both
        /// queries, so every item must carry a numeric value.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbOblUvz;
        private System.Windows.Forms.Label lblRnUvz;
        /// <summary>
        /// Whether this box has a selected value decides the report mode: with a value there is one
        /// row per institution, and when it is null there is one row per district.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbRnUvz;
        private System.Windows.Forms.Label lblTitlePar;

        #region variables
        /// <summary>
        /// Created in the constructor and given both location combo boxes in the load handler, so
        /// it holds references to this form's controls.
        /// </summary>
        private CmbManager _cmb;
        /// <summary>
        /// Replaced with a new list on every print, so nothing carries over between runs.
        /// </summary>
        private List<paramItems> parameters;
        /// <summary>
        /// Holds the most recently built report, and is overwritten on each print before it is
        /// handed to the exporter.
        /// </summary>
        private Report6 report6;
        #endregion variables

        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmReport6()
		{
			_cmb = new CmbManager();
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
				if( disposing )
				{
					if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
            this.pnlMain.Size = new System.Drawing.Size(376, 327);
            this.pnlMain.TabIndex = 0;
            // 
            // lblTitlePar
            // 
            this.lblTitlePar.AutoSize = true;
            this.lblTitlePar.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Italic);
            this.lblTitlePar.Location = new System.Drawing.Point(64, 25);
            this.lblTitlePar.MaximumSize = new System.Drawing.Size(240, 0);
            this.lblTitlePar.Name = "lblTitlePar";
            this.lblTitlePar.Size = new System.Drawing.Size(231, 32);
            this.lblTitlePar.TabIndex = 26;
            this.lblTitlePar.Text = "(по районам выбранной области или по учреждениям выбранного района)";
            this.lblTitlePar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRnUvz
            // 
            this.lblRnUvz.AutoSize = true;
            this.lblRnUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblRnUvz.Location = new System.Drawing.Point(14, 203);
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
            this.cmbRnUvz.Location = new System.Drawing.Point(17, 222);
            this.cmbRnUvz.Name = "cmbRnUvz";
            this.cmbRnUvz.Size = new System.Drawing.Size(343, 24);
            this.cmbRnUvz.TabIndex = 23;
            // 
            // lblOblUvz
            // 
            this.lblOblUvz.AutoSize = true;
            this.lblOblUvz.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblOblUvz.Location = new System.Drawing.Point(14, 151);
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
            this.cmbOblUvz.Location = new System.Drawing.Point(17, 169);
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
            this.cmbSex.Location = new System.Drawing.Point(246, 116);
            this.cmbSex.Name = "cmbSex";
            this.cmbSex.Size = new System.Drawing.Size(48, 21);
            this.cmbSex.TabIndex = 20;
            // 
            // lblSex
            // 
            this.lblSex.AutoSize = true;
            this.lblSex.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblSex.Location = new System.Drawing.Point(157, 118);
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
            this.chkChildAll.Location = new System.Drawing.Point(39, 117);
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
            this.lblTitle.Location = new System.Drawing.Point(39, 9);
            this.lblTitle.MaximumSize = new System.Drawing.Size(330, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(294, 16);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Организация обучения детей с ОПФР в ЦКРОиР ";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // prgBar
            // 
            this.prgBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.prgBar.Location = new System.Drawing.Point(17, 266);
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
            this.lblFormatDateK.Location = new System.Drawing.Point(246, 84);
            this.lblFormatDateK.Name = "lblFormatDateK";
            this.lblFormatDateK.Size = new System.Drawing.Size(67, 13);
            this.lblFormatDateK.TabIndex = 5;
            this.lblFormatDateK.Text = "(дд.мм.гггг)";
            // 
            // lblDateK
            // 
            this.lblDateK.AutoSize = true;
            this.lblDateK.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblDateK.Location = new System.Drawing.Point(40, 82);
            this.lblDateK.Name = "lblDateK";
            this.lblDateK.Size = new System.Drawing.Size(113, 16);
            this.lblDateK.TabIndex = 3;
            this.lblDateK.Text = "По состоянию на:";
            // 
            // txtDateK
            // 
            this.txtDateK.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.txtDateK.Location = new System.Drawing.Point(155, 79);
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
            this.pnlBottom.Location = new System.Drawing.Point(0, 289);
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
            // frmReport6
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 327);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReport6";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Отчет 6";
            this.Load += new System.EventHandler(this.frmReport6_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region methods
        private void frmReport6_Load(object sender, EventArgs e)
        {
            // The default reference date is 15 September of the current year.
            txtDateK.Text = "15.09." + DateTime.Now.Year.ToString();
            // The bar stays hidden until prgBarRun shows it during a print.
            prgBar.Visible = false;

            _cmb.cmbOblUvz = cmbOblUvz;
            _cmb.cmbRnUvz = cmbRnUvz;

            // Index 0 is "М", so by default the report is filtered to that sex until the user
            // picks another or checks "Все дети".
            cmbSex.SelectedIndex = 0;
            // _cmb must already hold both combo boxes here, because setting the index raises
            // cmbOblUvz_SelectedIndexChanged, which uses _cmb.
            cmbOblUvz.SelectedIndex = 0;
        }

        /// <summary>
        /// Disabling the print button here blocks a second click while the queries run on the UI
        /// thread.
        /// </summary>
        private void prgBarRun()
        {
            // The bar is reset on every run, so a second print starts from the beginning.
            this.prgBar.Minimum = 1;
            this.prgBar.Value = 1;
            this.prgBar.Step = 1;
            this.btnPrint.Enabled = false;
            this.prgBar.Visible = true;
            // ProgressBarOn is registered on every print, before GetReport6 runs the main query.
            Manager.Instance.RegPrgBar(new Manager.ProgressBar(ProgressBarOn));

            // This lets the newly shown bar and the disabled button repaint before the blocking
            // work starts.
            Application.DoEvents();
        }

        /// <summary>
        /// The button is enabled only after DoEvents. Any clicks still pending are processed while
        /// it is disabled, so they raise no Click.
        /// </summary>
        private void prgBarStop()
        {
            this.prgBar.Visible = false;

            Application.DoEvents();
            this.btnPrint.Enabled = true;
        }

        private void ProgressBarOn()
        {
            // DoEvents runs before each step so the bar repaints while the report is still being
            // built on the UI thread.
            Application.DoEvents();
            // PerformStep adds Step (1) to Value and stops at Maximum, so extra steps do not
            // overflow the bar.
            prgBar.PerformStep();
        }

        private void ClearCmb()
        {
            // Clearing the district here also switches the report to per-district mode. Unchecking
            // the box does not bring the district back.
            cmbSex.SelectedIndex = -1;
            // Setting SelectedIndex to -1 on cmbSex makes its SelectedItem null, so btnPrint_Click
            // builds no sex condition.
            cmbRnUvz.SelectedIndex = -1;
            cmbRnUvz.SelectedIndex = -1;   // Mono: the first -1 lands on item 0
        }

        private void SetCmb()
        {
            // This restores only the sex selection and leaves the district cleared.
            cmbSex.SelectedIndex = 0;
        }

        /// <summary>
        /// Convert.ToDateTime parses with the current culture. The parsed value is thrown away,
        /// because only whether the parse succeeds matters.
        /// </summary>
        private bool ControlDate(string value)
        {
            try
            {
                // For example, "31.02.2025" fails here under a day-month-year culture and the
                // message is shown. A valid date passes and its value is not used.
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

        private bool CheckField(object value)
        {
            // Only null is rejected. The message names the region, so this check is meant for
            // cmbOblUvz.SelectedValue.
            if (value == null)
            {
                MessageBox.Show("Вы не выбрали область учреждения.", "Внимание!", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return false;
            }
            else
                return true;
        }
        #endregion methods

        #region events

        private void chkChildAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkChildAll.Checked)
            {
                // The boxes are cleared before the sex controls are hidden, so a hidden box never
                // keeps a selection that would still filter the query.
                ClearCmb();

                lblSex.Visible = false;
                cmbSex.Visible = false;
            }
            else
            {
                // Unchecking selects "М" again and does not restore the previous sex choice.
                SetCmb();

                lblSex.Visible = true;
                cmbSex.Visible = true;
            }
        }
        private void cmbOblUvz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This reassignment is the form's only response to a change of region.
            _cmb.cmbRnUvz = cmbRnUvz;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // These start empty. whereSex stays "" when there is no sex filter, and the SQL
            // strings are filled by exactly one branch below.
            String whereSex = "";
            String sql = "";
            String sqlCount = "";
            // The && means the date is checked first, and only its message appears when it is
            // invalid. A null SelectedValue means no region is selected.
            if (ControlDate(txtDateK.Text) && CheckField(cmbOblUvz.SelectedValue))
            {
                // The bar is shown before the queries are built and run, so it stays visible
                // through the count and the data load.
                prgBarRun();

                #region parameters
                parameters = new List<paramItems>();
                // The date goes in as the text typed in the box, not as the parsed DateTime.
                parameters.Add(new paramItems("@Date", txtDateK.Text));
                #endregion parameters

                #region sql
                if (cmbSex.SelectedItem != null)
                {
                    // The filter ends in " AND " so it can be put in front of the location
                    // conditions. It stays empty when no sex is selected, which is the case after
                    // "Все дети" clears the box.
                    whereSex = "k.Sex='" + cmbSex.SelectedItem.ToString() + "' AND ";
                }

                // After "Все дети" or a cleared district, SelectedValue is null and the else
                // branch builds the per-district report.
                if (cmbRnUvz.SelectedValue != null)
                {
                    // In both branches LearnAll counts codes 1 to 7 and leaves out 8. For example,
                    // a child with code 8 is added to ChildAll and ConsultCKRO but not to
                    // LearnAll, and a child with any other code is added to ChildAll only.
                    // LearnAll therefore equals the sum of the seven single-code columns.
                    sqlCount = "SELECT Count (uvz.NNP) FROM tbl_UVZNAME AS uvz WHERE (uvz.KOBL="
                        + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") And (uvz.KRAJON="
                        + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ")";

                    // A district is selected, so the report has one row per institution of that
                    // region and district. Every column is a correlated count that uses the same
                    // sex and location filter as ChildAll.
                    sql = "SELECT uvz.NAME as RegionUvz, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " +
                            whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP) AS ChildAll, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                            " AND ((k.IdLEARN_CKRO=4) OR (k.IdLEARN_CKRO=5) OR (k.IdLEARN_CKRO=6) OR (k.IdLEARN_CKRO=7)" +
                            " OR (k.IdLEARN_CKRO=3) OR (k.IdLEARN_CKRO=2) OR (k.IdLEARN_CKRO=1))) AS LearnAll, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                            " AND (k.IdLEARN_CKRO=3)) AS BeginHelpCKRO, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                            " AND (k.IdLEARN_CKRO=4)) AS DoshkCKRO, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                            " AND (k.IdLEARN_CKRO=1)) AS DoshkHome, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                            " AND (k.IdLEARN_CKRO=5)) AS SpecCKRO, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                            " AND (k.IdLEARN_CKRO=2)) AS SpecHome, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                            " AND (k.IdLEARN_CKRO=6)) AS CorrectCKRO, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                            " AND (k.IdLEARN_CKRO=7)) AS IndividCKRO, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                            " AND (k.IdLEARN_CKRO=8)) AS ConsultCKRO " +
                        "FROM tbl_UVZNAME AS uvz WHERE (uvz.KOBL="
                         + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") And (uvz.KRAJON="
                         + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ") ORDER BY uvz.NAME";
                }
                else
                {
                    // No district is selected, so the report has one row per district of the
                    // region. Rows with KRN 0 are left out of both the count and the report.
                    sqlCount = "SELECT Count (rn.KRN) FROM SOATO AS rn" +
                        " WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString())
                        + " And rn.KRN<>0)";

                    // Rows are ordered by district code first, with the name only breaking ties.
                    sql = "SELECT rn.NAIMENOVAN as RegionUvz, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " +
                            whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN) AS ChildAll, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                            " AND ((k.IdLEARN_CKRO=4) OR (k.IdLEARN_CKRO=5) OR (k.IdLEARN_CKRO=6) OR (k.IdLEARN_CKRO=7)" +
                            " OR (k.IdLEARN_CKRO=3) OR (k.IdLEARN_CKRO=2) OR (k.IdLEARN_CKRO=1))) AS LearnAll, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                            " AND (k.IdLEARN_CKRO=3)) AS BeginHelpCKRO, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                            " AND (k.IdLEARN_CKRO=4)) AS DoshkCKRO, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                            " AND (k.IdLEARN_CKRO=1)) AS DoshkHome, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                            " AND (k.IdLEARN_CKRO=5)) AS SpecCKRO, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                            " AND (k.IdLEARN_CKRO=2)) AS SpecHome, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                            " AND (k.IdLEARN_CKRO=6)) AS CorrectCKRO, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                            " AND (k.IdLEARN_CKRO=7)) AS IndividCKRO, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " +
                            whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                            " AND (k.IdLEARN_CKRO=8)) AS ConsultCKRO " +
                        "FROM SOATO AS rn WHERE (rn.OB="
                         + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " And rn.KRN<>0) ORDER BY rn.OB, rn.KRN, rn.NAIMENOVAN";
                }
                #endregion sql

                // sqlCount uses the same FROM and WHERE as the main query, so Maximum equals the
                // number of report rows. With Minimum 1, a region with 12 districts gives a range
                // of 1 to 12.
                prgBar.Maximum = ManagerQuery.Instance.Select(sqlCount);

                // GetReport6 runs after Maximum is set, so the steps from the registered callback
                // fill a bar whose range already matches the row count.
                report6 = Manager.Instance.GetReport6(parameters, sql);
                // The raw date text is stored, not the parsed value, so the header shows it as
                // typed.
                report6.DateK = txtDateK.Text;
                // When nothing is selected these header fields get an empty string instead of
                // null.
                report6.Sex = cmbSex.SelectedItem != null
                    ? cmbSex.SelectedItem.ToString() : "";
                // The selected items are cast to cmbItems, so the combo boxes must be filled with
                // that type or the cast throws.
                report6.OblUvz = cmbOblUvz.SelectedItem != null
                    ? ((cmbItems)cmbOblUvz.SelectedItem).Name : "";
                // In per-district mode no district is selected, so RnUvz ends up as "".
                report6.RnUvz = cmbRnUvz.SelectedItem != null
                    ? ((cmbItems)cmbRnUvz.SelectedItem).Name : "";

                // The bar is hidden once the data is loaded. During the export only the wait
                // cursor shows progress.
                prgBarStop();
                // This lets the bar's hiding and the re-enabled button repaint before the cursor
                // changes.
                Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;

                // The template is found relative to the application folder, so the "template"
                // folder must sit next to the executable.
                String path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"template\ТАБЛ_6.xlt");

                // The exporter gets both the template path and the finished report6, so report6
                // must be fully populated before this line.
                PrintReport6 printReport = new PrintReport6(path, report6);
                // The export runs on its own thread, but Join blocks the UI thread until it
                // returns, so the dialog stays unresponsive and shows the wait cursor for the
                // whole export.
                Thread thread = new Thread(printReport.ExportToExcel);
                thread.Start();
                thread.Join();

                // The cursor is restored only after Join returns, which means the worker thread
                // has finished.
                this.Cursor = Cursors.Default;
                // This brings the dialog back to the front after the export, so the completion
                // message appears over it.
                Activate();
                // The message is shown once the export thread has returned, and the dialog stays
                // open for another print.
                MessageBox.Show("Экспорт данных в Excel завершен.");
            }
        }

        #endregion events
    }
}
