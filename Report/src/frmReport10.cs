/*
 * Builds and exports a report of child counts for one region, either one row per district of that
 * region or one row per institution of a chosen district. On load the form seeds the date, hides
 * the progress bar and hands both combo boxes to a CmbManager before selecting the first region.
 * Printing first checks the date and region. It then counts the rows the query will return to size
 * the progress bar and registers ProgressBarOn with Manager before the fetch. The filled Report10
 * goes to PrintReport10, whose Excel export runs on a worker thread that the handler waits on
 * before announcing completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Report.Core;
using Report.Print;
using Report.Entities;

namespace Report
{
    public class frmReport10 : Form
    {
        #region Конструктор

        /// <summary>
        /// _cmb is created before InitializeComponent wires the event handlers, because
        /// cmbOblUvz_SelectedIndexChanged dereferences it.
        /// </summary>
        public frmReport10()
        {
            _cmb = new CmbManager();

            InitializeComponent();
        }

        #endregion

        #region Переменные

        /// <summary>
        /// Shared by the form's handlers: Load gives it both combo boxes, and every region change
        /// hands it the district box again.
        /// </summary>
        private CmbManager _cmb;

        List<paramItems> parameters;
        /// <summary>
        /// Holds the most recently fetched report; header fields are set on it after the fetch, and
        /// it is then handed to PrintReport10.
        /// </summary>
        Report10 report10;

        #endregion

        #region Обработчики событий

        private void frmReport10_Load(object sender, EventArgs e)
        {
            // Defaults the as-of date to a fixed day and month of the current year. For example,
            // in 2024 the text becomes 15.09.2024, which fills the 00/00/0000 mask.
            this.txtDateK.Text = "15.09." + DateTime.Now.Year;
            
            this.prgBar.Visible = false;

            // Both combos must be assigned before SelectedIndex is set. Setting it raises
            // SelectedIndexChanged, whose handler uses _cmb, and index 0 needs cmbOblUvz to hold
            // at least one item by this point.
            _cmb.cmbOblUvz = this.cmbOblUvz;
            _cmb.cmbRnUvz = this.cmbRnUvz;

            this.cmbOblUvz.SelectedIndex = 0;
        }

        /// <summary>
        /// Resets the bar to its start and disables Print, so a second run cannot start until
        /// prgBarStop re-enables it. DoEvents repaints the now-visible bar before the blocking
        /// fetch begins.
        /// </summary>
        private void prgBarRun()
        {
            this.prgBar.Minimum = 1;
            this.prgBar.Value = 1;
            this.prgBar.Step = 1;

            this.btnPrint.Enabled = false;
            this.prgBar.Visible = true;

            Manager.Instance.RegPrgBar(new Manager.ProgressBar(ProgressBarOn));
            Application.DoEvents();
        }

        private void prgBarStop()
        {
            this.prgBar.Visible = false;
            Application.DoEvents();
            this.btnPrint.Enabled = true;
        }

        /// <summary>
        /// Reached through the delegate registered in prgBarRun. DoEvents keeps the form repainting
        /// while the fetch holds the UI thread, and PerformStep advances by Step (1) without going
        /// past Maximum.
        /// </summary>
        private void ProgressBarOn()
        {
            Application.DoEvents();

            this.prgBar.PerformStep();
        }

        /// <summary>
        /// Clears the district selection so its SelectedValue becomes null, which makes
        /// btnPrint_Click build the per-district report for the whole region.
        /// </summary>
        private void ClearCmb()
        {
            this.cmbRnUvz.SelectedIndex = -1;
            this.cmbRnUvz.SelectedIndex = -1;   // Mono: the first -1 lands on item 0
        }

        /// <summary>
        /// Accepts any text Convert.ToDateTime parses under the current culture. An unfilled mask
        /// fails to parse, so the method warns and returns false, and the print handler then does
        /// nothing.
        /// </summary>
        private bool ControlDate(string value)
        {
            try
            {
                Convert.ToDateTime(value);
            }
            catch
            {
                MessageBox.Show("Некорректное значение даты.", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }

        /// <summary>
        /// A null SelectedValue means no region is chosen. The warning names the region field
        /// because this check is only applied to cmbOblUvz.
        /// </summary>
        private bool CheckField(object value)
        {
            if (value == null)
            {
                MessageBox.Show("Вы не выбрали область учреждения.", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Checking the box clears and hides the district picker, so the report covers every
        /// district of the region. Unchecking only shows the picker again; no district is selected
        /// until the user picks one.
        /// </summary>
        private void chkChildAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkChildAll.Checked)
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

        #endregion

        #region Комбо боксы

        /// <summary>
        /// Runs on every region change, including the SelectedIndex = 0 set in Load.
        /// </summary>
        private void cmbOblUvz_SelectedIndexChanged(object sender, EventArgs e)
        {
            _cmb.cmbRnUvz = cmbRnUvz;
        }

        #endregion

        #region Кнопки

        private void btnPrint_Click(object sender, EventArgs e)
        {
            string subKart = "";
            string sqlCount = "";

            string sqlSelect = "";
            string sqlFrom = "";
            string sqlOrder = "";
            string path;

            // && short-circuits, so when the date is invalid the region check is skipped and only
            // one warning appears.
            if ((ControlDate(this.txtDateK.Text)) &&
                (CheckField(this.cmbOblUvz.SelectedValue)))
            {
                prgBarRun();

                parameters = new List<paramItems>();
                parameters.Add(new paramItems("@Date", txtDateK.Text));

                // A district value selects the per-institution query. For example, region 3 with
                // district 5 yields uvz rows with KOBL=3 and KRAJON=5. int.Parse throws if either
                // selected value is not integer text.
                if (cmbRnUvz.SelectedValue != null)
                {
                    sqlCount = "SELECT Count (uvz.NNP) FROM tbl_UVZNAME AS uvz " +
                        "WHERE (uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") " +
                        "And (uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ")";

                    // Each subquery matches cards to the current institution by region, district
                    // and institution number, so every count is per institution. Both branches
                    // produce the same column names in the same order, so one report fetch serves
                    // either query.
                    sqlSelect = "SELECT uvz.NAME as RegionUvz, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + subKart +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP) AS ChildAll, " +

                        // Детей в семействиных формах
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + subKart +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                        " AND (k.IdCARE=1)) AS ChildFamily, " +

                        // Детей в полных семействиных формах
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + subKart +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                        " AND (k.IdCARE=1)  AND (k.IdFAMILY_TYP=1)) AS ChildFamilyFull, " +

                        "(SELECT Count(tf.FAMILY) FROM tbl_KART AS k INNER JOIN tbl_FAMILY AS tf ON k.NUM=tf.NUM WHERE " + subKart +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                        " AND (k.IdCARE=1)  AND (k.IdFAMILY_TYP=1)  AND (tf.FAMILY=1)) AS ChildFamilyFullLarge, " +

                        "(SELECT Count(tf.FAMILY) FROM tbl_KART AS k INNER JOIN tbl_FAMILY AS tf ON k.NUM=tf.NUM WHERE " + subKart +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                        " AND (k.IdCARE=1)  AND (k.IdFAMILY_TYP=1)  AND (tf.FAMILY=2)) AS ChildFamilyFullNeed, " +

                        // Детей в неполных семействиных формах
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + subKart +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                        " AND (k.IdCARE=1)  AND (k.IdFAMILY_TYP=2)) AS ChildFamilyNotFull, " +

                        "(SELECT Count(tf.FAMILY) FROM tbl_KART AS k INNER JOIN tbl_FAMILY AS tf ON k.NUM=tf.NUM WHERE " + subKart +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                        " AND (k.IdCARE=1)  AND (k.IdFAMILY_TYP=2)  AND (tf.FAMILY=1)) AS ChildFamilyNotFullLarge, " +

                        "(SELECT Count(tf.FAMILY) FROM tbl_KART AS k INNER JOIN tbl_FAMILY AS tf ON k.NUM=tf.NUM WHERE " + subKart +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                        " AND (k.IdCARE=1)  AND (k.IdFAMILY_TYP=2)  AND (tf.FAMILY=2)) AS ChildFamilyNotFullNeed, " +

                        // Детей в приемных семействах
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + subKart +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                        " AND (k.IdCARE=2)) AS ChildPrivatOpeka, " +

                        // Детей под опекой
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + subKart +
                        " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                        " AND (k.IdCARE=3)) AS ChildStateOpeka ";

                    sqlFrom = "FROM tbl_UVZNAME AS uvz WHERE (uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) +
                        ") And (uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ") ";

                    sqlOrder = "ORDER BY uvz.NAME";
                }
                else
                {
                    // Rows with KRN 0 are excluded here and in sqlFrom alike, so the count
                    // matches the report rows.
                    sqlCount = "SELECT Count (rn.KRN) FROM SOATO AS rn " +
                        "WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " And rn.KRN<>0)";

                    // Here cards are matched on region and district only, so each row totals every
                    // institution of one district.
                    sqlSelect = "SELECT rn.NAIMENOVAN as RegionUvz, " +
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + subKart +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN) AS ChildAll, " +

                        // Детей в семейственных формах
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + subKart +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                        " AND (k.IdCARE=1)) AS ChildFamily, " +

                        // Детей в полных семействиных формах
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + subKart +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                        " AND (k.IdCARE=1)  AND (k.IdFAMILY_TYP=1)) AS ChildFamilyFull, " +

                        "(SELECT Count(tf.FAMILY) FROM tbl_KART AS k INNER JOIN tbl_FAMILY AS tf ON k.NUM=tf.NUM WHERE " + subKart +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                        " AND (k.IdCARE=1)  AND (k.IdFAMILY_TYP=1)  AND (tf.FAMILY=1)) AS ChildFamilyFullLarge, " +

                        "(SELECT Count(tf.FAMILY) FROM tbl_KART AS k INNER JOIN tbl_FAMILY AS tf ON k.NUM=tf.NUM WHERE " + subKart +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                        " AND (k.IdCARE=1)  AND (k.IdFAMILY_TYP=1)  AND (tf.FAMILY=2)) AS ChildFamilyFullNeed, " +

                        // Детей в неполных семействиных формах
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + subKart +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                        " AND (k.IdCARE=1)  AND (k.IdFAMILY_TYP=2)) AS ChildFamilyNotFull, " +

                        "(SELECT Count(tf.FAMILY) FROM tbl_KART AS k INNER JOIN tbl_FAMILY AS tf ON k.NUM=tf.NUM WHERE " + subKart +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                        " AND (k.IdCARE=1)  AND (k.IdFAMILY_TYP=2)  AND (tf.FAMILY=1)) AS ChildFamilyNotFullLarge, " +

                        "(SELECT Count(tf.FAMILY) FROM tbl_KART AS k INNER JOIN tbl_FAMILY AS tf ON k.NUM=tf.NUM WHERE " + subKart +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                        " AND (k.IdCARE=1)  AND (k.IdFAMILY_TYP=2)  AND (tf.FAMILY=2)) AS ChildFamilyNotFullNeed, " +

                        // Детей в приемных семействах
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + subKart +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                        " AND (k.IdCARE=2)) AS ChildPrivatOpeka, " +

                        // Детей под опекой
                        "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + subKart +
                        " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                        " AND (k.IdCARE=3)) AS ChildStateOpeka ";

                    sqlFrom = "FROM SOATO AS rn WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) +
                        " And rn.KRN<>0) ";

                    // Rows sort by district code first; the name only orders rows that share a
                    // code.
                    sqlOrder = "ORDER BY rn.OB, rn.KRN, rn.NAIMENOVAN";
                }

                // The count uses the same region/district filter as sqlFrom, so the bar's
                // Maximum equals the number of report rows. Keep sqlCount and sqlFrom in
                // step when either filter changes.
                prgBar.Maximum = ManagerQuery.Instance.Select(sqlCount);

                // The select list, the FROM/WHERE clause and the ORDER BY are concatenated. The
                // trailing spaces in the first two pieces keep the clauses apart.
                report10 = Manager.Instance.GetReport10(parameters, sqlSelect + sqlFrom + sqlOrder);

                report10.DateK = this.txtDateK.Text;
                // Header names come from the selected cmbItems, or stay empty. RnUvz is therefore
                // empty when no district is selected.
                report10.OblUvz = (this.cmbOblUvz.SelectedItem != null) ? ((cmbItems)this.cmbOblUvz.SelectedItem).Name : "";
                report10.RnUvz = (this.cmbRnUvz.SelectedItem != null) ? ((cmbItems)this.cmbRnUvz.SelectedItem).Name : "";

                prgBarStop();
                Application.DoEvents();

                // The wait cursor covers the export, which blocks this thread through the Join
                // below.
                Cursor = Cursors.WaitCursor;

                // The template workbook is read from a fixed subfolder of the current user's
                // application-data folder.
                path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ZalreNix\\ReportForm\\ТАБЛ_10.xlt";

                PrintReport10 print = new PrintReport10(path, report10);

                // The export runs on its own thread, but Join blocks this handler until it ends.
                // The completion message below therefore appears only after the export returns.
                System.Threading.Thread exportDataThread = new Thread(new ThreadStart(print.ExportToExcel));
                exportDataThread.Start();
                exportDataThread.Join();

                Cursor = Cursors.Default;

                // Activate brings this form forward so the completion message shows over it.
                Activate();
                MessageBox.Show("Экспорт данных в Excel завершен.");
            }
        }

        #endregion

        #region Windows Form Designer generated code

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

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container along with the form; components stays null unless the
        /// designer adds container-owned components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The txtDateK mask supplies the text ControlDate parses, and btnCancel's
        /// DialogResult closes the form when it is shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new Panel();
            this.chkChildAll = new CheckBox();
            this.lblTitlePar = new Label();
            this.lblRnUvz = new Label();
            this.cmbRnUvz = new ComboBox();
            this.lblOblUvz = new Label();
            this.cmbOblUvz = new ComboBox();
            this.lblTitle = new Label();
            this.prgBar = new ProgressBar();
            this.lblFormatDateK = new Label();
            this.lblDateK = new Label();
            this.txtDateK = new MaskedTextBox();
            this.pnlBottom = new Panel();
            this.btnCancel = new Button();
            this.btnPrint = new Button();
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
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(376, 321);
            this.pnlMain.TabIndex = 0;
            // 
            // chkChildAll
            // 
            this.chkChildAll.AutoSize = true;
            this.chkChildAll.CheckAlign = ContentAlignment.MiddleRight;
            this.chkChildAll.Font = new Font("Tahoma", 9.75F);
            this.chkChildAll.Location = new Point(234, 166);
            this.chkChildAll.Name = "chkChildAll";
            this.chkChildAll.Size = new Size(124, 20);
            this.chkChildAll.TabIndex = 26;
            this.chkChildAll.Text = "По всей области";
            this.chkChildAll.UseVisualStyleBackColor = true;
            this.chkChildAll.CheckedChanged += new EventHandler(this.chkChildAll_CheckedChanged);
            // 
            // lblTitlePar
            // 
            this.lblTitlePar.AutoSize = true;
            this.lblTitlePar.Font = new Font("Tahoma", 9.75F, FontStyle.Italic);
            this.lblTitlePar.Location = new Point(64, 57);
            this.lblTitlePar.MaximumSize = new Size(240, 0);
            this.lblTitlePar.Name = "lblTitlePar";
            this.lblTitlePar.Size = new Size(231, 32);
            this.lblTitlePar.TabIndex = 25;
            this.lblTitlePar.Text = "(по районам выбранной области или по учреждениям выбранного района)";
            this.lblTitlePar.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblRnUvz
            // 
            this.lblRnUvz.AutoSize = true;
            this.lblRnUvz.Font = new Font("Tahoma", 9.75F);
            this.lblRnUvz.Location = new Point(12, 198);
            this.lblRnUvz.Name = "lblRnUvz";
            this.lblRnUvz.Size = new Size(119, 16);
            this.lblRnUvz.TabIndex = 24;
            this.lblRnUvz.Text = "Район учреждения";
            // 
            // cmbRnUvz
            // 
            this.cmbRnUvz.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRnUvz.Font = new Font("Tahoma", 9.75F);
            this.cmbRnUvz.FormattingEnabled = true;
            this.cmbRnUvz.Location = new Point(15, 217);
            this.cmbRnUvz.Name = "cmbRnUvz";
            this.cmbRnUvz.Size = new Size(343, 24);
            this.cmbRnUvz.TabIndex = 23;
            // 
            // lblOblUvz
            // 
            this.lblOblUvz.AutoSize = true;
            this.lblOblUvz.Font = new Font("Tahoma", 9.75F);
            this.lblOblUvz.Location = new Point(12, 146);
            this.lblOblUvz.Name = "lblOblUvz";
            this.lblOblUvz.Size = new Size(133, 16);
            this.lblOblUvz.TabIndex = 22;
            this.lblOblUvz.Text = "Область учреждения";
            // 
            // cmbOblUvz
            // 
            this.cmbOblUvz.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOblUvz.Font = new Font("Tahoma", 9.75F);
            this.cmbOblUvz.FormattingEnabled = true;
            this.cmbOblUvz.ItemHeight = 16;
            this.cmbOblUvz.Location = new Point(15, 164);
            this.cmbOblUvz.Name = "cmbOblUvz";
            this.cmbOblUvz.Size = new Size(213, 24);
            this.cmbOblUvz.TabIndex = 21;
            this.cmbOblUvz.SelectedIndexChanged += new EventHandler(this.cmbOblUvz_SelectedIndexChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 9.75F);
            this.lblTitle.Location = new Point(40, 9);
            this.lblTitle.MaximumSize = new Size(330, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(292, 48);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Распределение  детей  с особенностями психофизического развития по формам опеки и характеристикам биологической семьи";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // prgBar
            // 
            this.prgBar.Cursor = Cursors.Default;
            this.prgBar.Location = new Point(15, 261);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new Size(343, 20);
            this.prgBar.Step = 1;
            this.prgBar.TabIndex = 6;
            this.prgBar.Value = 1;
            // 
            // lblFormatDateK
            // 
            this.lblFormatDateK.AutoSize = true;
            this.lblFormatDateK.ForeColor = Color.Red;
            this.lblFormatDateK.Location = new Point(246, 111);
            this.lblFormatDateK.Name = "lblFormatDateK";
            this.lblFormatDateK.Size = new Size(67, 13);
            this.lblFormatDateK.TabIndex = 5;
            this.lblFormatDateK.Text = "(дд.мм.гггг)";
            // 
            // lblDateK
            // 
            this.lblDateK.AutoSize = true;
            this.lblDateK.Font = new Font("Tahoma", 9.75F);
            this.lblDateK.Location = new Point(40, 109);
            this.lblDateK.Name = "lblDateK";
            this.lblDateK.Size = new Size(113, 16);
            this.lblDateK.TabIndex = 3;
            this.lblDateK.Text = "По состоянию на:";
            // 
            // txtDateK
            // 
            this.txtDateK.Font = new Font("Tahoma", 9.75F);
            this.txtDateK.Location = new Point(155, 106);
            this.txtDateK.Mask = "00/00/0000";
            this.txtDateK.Name = "txtDateK";
            this.txtDateK.Size = new Size(85, 23);
            this.txtDateK.TabIndex = 4;
            this.txtDateK.ValidatingType = typeof(DateTime);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnPrint);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 283);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(376, 38);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("Tahoma", 8F);
            this.btnCancel.Location = new Point(301, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(60, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new Font("Tahoma", 8F);
            this.btnPrint.Location = new Point(235, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(60, 25);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "Печать";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // frmReport10
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(376, 321);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReport10";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Отчет 10";
            this.Load += new EventHandler(this.frmReport10_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
