/*
 * Collects report filters (a cut-off date, a sex or all children, an institution region and
 * district), turns them into one SQL filter fragment, and runs three queries through the report
 * manager that count children by sex and age band for each row of TIPUVZ. Load sets default
 * filters and assigns the two location combo boxes to the CmbManager. The checkbox and the sex
 * combo box keep each other consistent. Print checks the date, sizes and shows a progress bar,
 * runs the queries, stamps header fields on the returned Report16, then exports it to an Excel
 * template on a second thread that is joined before the completion message.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ReportEntity = Report.Entities;
using ReportManager = Report.Core.Manager;
using DBManager = Report.Core.ManagerQuery;
using ReportPrint = Report.Print;

namespace Report
{
    public partial class frmReport16 : Form
    {
        /// <summary>
        /// Created before InitializeComponent. Its combo box properties are assigned in
        /// frmReport16_Load and the district box again on every region change.
        /// </summary>
        private CmbManager _cmb;

        public frmReport16()
        {
            _cmb = new CmbManager();
            InitializeComponent();
        }

        #region Параметры

        private List<ReportEntity.paramItems> parameters;

        #endregion

        /// <summary>
        /// Replaced on each print by the result of GetReport16; the filter captions are written
        /// onto it before export.
        /// </summary>
        private ReportEntity.Report16 report16;

        private void frmReport16_Load(object sender, System.EventArgs e)
        {
            #region Установка "фильтров по умолчанию"
            // The default cut-off is a fixed day and month in the current year, typed into the
            // mask as text.
            txtDateK.Text = "15.09." + System.DateTime.Now.Year.ToString();
            
            prgBar.Visible = false;

            _cmb.cmbOblUvz = cmbOblUvz;
            _cmb.cmbRnUvz = cmbRnUvz;

            // The combo boxes are handed to _cmb before the region index is set, so the region
            // handler fired here already finds _cmb wired.
            cmbSex.SelectedIndex = 0;
            cmbOblUvz.SelectedIndex = 0;
            #endregion
        }

        #region Методы управления курсором и ProgressBar

        /// <summary>
        /// Print is disabled so the button cannot start a second run while the synchronous queries
        /// block the UI thread. ProgressBarOn is registered with the manager as the per-step
        /// callback. DoEvents repaints the now visible bar before that blocking work begins.
        /// </summary>
        private void prgBarRun()
        {
            prgBar.Minimum = 1;
            prgBar.Value = 1;
            prgBar.Step = 1;
            btnPrint.Enabled = false;
            prgBar.Visible = true;
            Core.Manager.Instance.RegPrgBar(ProgressBarOn);
            Application.DoEvents();
        }

        /// <summary>
        /// Print is re-enabled here, after the queries and before the export. The export still
        /// blocks the UI thread through Join.
        /// </summary>
        private void prgBarStop()
        {
            prgBar.Visible = false;
            Application.DoEvents();
            btnPrint.Enabled = true;
        }

        /// <summary>
        /// DoEvents pumps pending messages so the form repaints between steps. PerformStep then
        /// adds Step (1) and stops at Maximum.
        /// </summary>
        private void ProgressBarOn()
        {
            Application.DoEvents();
            this.prgBar.PerformStep();
        }

        /// <summary>
        /// With every index at -1, SelectedItem and SelectedValue are null, so btnPrint_Click adds
        /// no sex, region or district condition. The report then covers all children.
        /// </summary>
        private void ClearCmb()
        {
            cmbSex.SelectedIndex = -1;
            cmbOblUvz.SelectedIndex = -1;
            cmbOblUvz.SelectedIndex = -1;   // Mono: the first -1 lands on item 0
            cmbRnUvz.SelectedIndex = -1;
        }

        /// <summary>
        /// Restores only sex and region to their first items. The district box is left to the
        /// region change handler.
        /// </summary>
        private void SetCmb()
        {
            cmbSex.SelectedIndex = 0;
            cmbOblUvz.SelectedIndex = 0;
        }

        #endregion

        /// <summary>
        /// Convert.ToDateTime parses with the current culture. Any exception, for example from an
        /// incomplete mask or day 31 in February, shows a warning and yields false.
        /// </summary>
        private bool ControlDate(string value)
        {
            try
            {
                Convert.ToDateTime(value);
            }
            catch
            {
                MessageBox.Show("Некорректное значение даты.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        #region Обработка выбранных параметров

        /// <summary>
        /// Checking the box clears every filter and hides the sex selector. Unchecking restores the
        /// defaults; SetCmb fires cmbSex_SelectedIndexChanged, but Checked is already false, so
        /// this handler does not run again.
        /// </summary>
        private void chkChildAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkChildAll.Checked == true)
            {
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
            chkChildAll.Focus();
        }

        private void cmbSex_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The -1 set by ClearCmb is ignored, so clearing the filters does not uncheck the box
            // that triggered the clearing.
            if (cmbSex.SelectedIndex != -1)
                chkChildAll.Checked = false;
        }

        private void cmbOblUvz_SelectedIndexChanged(object sender, EventArgs e)
        {
            _cmb.cmbRnUvz = cmbRnUvz;
            cmbRnUvz.Focus();
        }

        #endregion

        #region Печать TABL_16
        /// <summary>
        /// Each condition in where ends in " AND " so it can be prefixed to the following
        /// predicates. For sex Ж, region 3 and district 12 it becomes "k.Sex='Ж' AND k.IdOBL_UVZ=3
        /// AND k.IdRAJON_UVZ=12 AND ". With all filters cleared it stays empty.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            #region Определение переменной значений where
            
            string where = "";

            #endregion

            #region Валидация входных параметров
            // Validation runs before prgBarRun, so a bad date returns with Print still enabled.
            if (!ControlDate(txtDateK.Text))
            {
                return;
            }
            #endregion

            #region Запуск Progress Bar

            this.prgBarRun();

            #endregion

            parameters = new List<ReportEntity.paramItems>();

            parameters.Add(new ReportEntity.paramItems("@Date", txtDateK.Text));

            #region Обработка входных параметров

            // Region and district values must parse as integers, or int.Parse throws before any
            // query runs.
            if(cmbSex.SelectedItem!=null)
            {
                where += "k.Sex='" + cmbSex.SelectedItem.ToString() + "' AND ";
            }
            if (cmbOblUvz.SelectedValue != null)
            {
                where += "k.IdOBL_UVZ=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " AND ";
            }
            if (cmbRnUvz.SelectedValue != null)
            {
                where += "k.IdRAJON_UVZ=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + " AND ";
            }
            #endregion

                #region Обработка запроса - определение максимального значения для Progress Bar
                // The maximum is the number of types with idVid=0, plus those with idVid<>0, plus
                // one. For 5 and 8 types it is 14, giving 13 steps from the starting value of 1.
                prgBar.Maximum = DBManager.Instance.Select("SELECT Count(tu.NAME) FROM TIPUVZ AS tu WHERE (tu.idVid=0)");

                prgBar.Maximum += DBManager.Instance.Select("SELECT Count(tu.NAME) FROM TIPUVZ AS tu WHERE (tu.idVid<>0)");

                prgBar.Maximum++;
                #endregion

                #region Передача данных для таблицы 

                // One row per shown type with idVid=0, ordered by NUM, counting children linked
                // through tbl_TUVZ. Age bands compare DATE_BORN with @Date shifted back by whole
                // years. A child born exactly 3 years before @Date fails "> -3" and lands in
                // Year3. Bands run under 3, 3, 4–5, 6, 7–8, 9–17 and 18 and over. If a sex filter
                // is set, the opposite-sex column is 0 because both predicates apply.
                ReportManager.Instance.GetReport16Tip(parameters, "SELECT tu.NUM as Num, tu.NAME as Tip, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM)) AS ChildAll, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND (k.Sex='М')) AS ChildMen, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND (k.Sex='Ж')) AS ChildFem, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND ((k.DATE_BORN)>DateAdd('yyyy',-3,[@Date]))) AS Year02, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND ((k.DATE_BORN)<=DateAdd('yyyy',-3,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-4,[@Date]))) AS Year3, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND ((k.DATE_BORN)<=DateAdd('yyyy',-4,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-6,[@Date]))) AS Year45, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND ((k.DATE_BORN)<=DateAdd('yyyy',-6,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-7,[@Date]))) AS Year6, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND ((k.DATE_BORN)<=DateAdd('yyyy',-7,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-9,[@Date]))) AS Year78, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND ((k.DATE_BORN)<=DateAdd('yyyy',-9,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-18,[@Date]))) AS Year917, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND ((k.DATE_BORN)<=DateAdd('yyyy',-18,[@Date]))) AS Year18 FROM TIPUVZ AS tu WHERE (tu.idVid=0) and (tu.isShow=true) ORDER BY tu.NUM");
                #endregion

                #region Данные для таблицы за все время по возрасту

                // These totals read tbl_KART alone, without the tbl_TUVZ join, so each child is
                // counted once however many types it is linked to. The trailing "1=1" closes the
                // last " AND " of where, or stands alone when where is empty.
                ReportManager.Instance.GetReport16Child(parameters, "SELECT Count(k.NUM) AS ChildAll, " +
                "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.Sex='М')) AS ChildMen, " +
                "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.Sex='Ж')) AS ChildFem, " +
                "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  ((k.DATE_BORN)>DateAdd('yyyy',-3,[@Date]))) AS ChildYear02, " +
                "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  ((k.DATE_BORN)<=DateAdd('yyyy',-3,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-4,[@Date]))) AS ChildYear3, " +
                "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  ((k.DATE_BORN)<=DateAdd('yyyy',-4,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-6,[@Date]))) AS ChildYear45, " +
                "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  ((k.DATE_BORN)<=DateAdd('yyyy',-6,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-7,[@Date]))) AS ChildYear6, " +
                "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  ((k.DATE_BORN)<=DateAdd('yyyy',-7,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-9,[@Date]))) AS ChildYear78, " +
                "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  ((k.DATE_BORN)<=DateAdd('yyyy',-9,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-18,[@Date]))) AS ChildYear917, " +
                "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  ((k.DATE_BORN)<=DateAdd('yyyy',-18,[@Date]))) AS ChildYear18 FROM tbl_KART AS k WHERE " + where + "1=1");
                #endregion

                #region Передача данных для таблицы
                // `parameters` carries only @Date; GetReport16 adds @num for each type in turn. Of
                // the three calls, only this one returns the object whose header fields are set below.
                report16 = ReportManager.Instance.GetReport16(parameters, "SELECT tu.idVid as Num, tu.NAME as Vid, " +
                " (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND (tt.idVid=tu.idVid)) AS ChildAll, " +
                "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND (tt.idVid=tu.idVid) AND (k.Sex='М')) AS ChildMen, " +
                "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND (tt.idVid=tu.idVid) AND (k.Sex='Ж')) AS ChildFem, " +
                "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND (tt.idVid=tu.idVid) AND ((k.DATE_BORN)>DateAdd('yyyy',-3,[@Date]))) AS Year02, " +
                "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND (tt.idVid=tu.idVid) AND ((k.DATE_BORN)<=DateAdd('yyyy',-3,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-4,[@Date]))) AS Year3, " +
                "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND (tt.idVid=tu.idVid) AND ((k.DATE_BORN)<=DateAdd('yyyy',-4,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-6,[@Date]))) AS Year45, " +
                "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND (tt.idVid=tu.idVid) AND ((k.DATE_BORN)<=DateAdd('yyyy',-6,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-7,[@Date]))) AS Year6, " +
                "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND (tt.idVid=tu.idVid) AND ((k.DATE_BORN)<=DateAdd('yyyy',-7,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-9,[@Date]))) AS Year78, " +
                "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND (tt.idVid=tu.idVid) AND ((k.DATE_BORN)<=DateAdd('yyyy',-9,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-18,[@Date]))) AS Year917, " +
                "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_TUVZ AS tt WHERE " + where + " k.NUM=tt.NUM AND (tt.TUVZ=tu.NUM) AND (tt.idVid=tu.idVid) AND ((k.DATE_BORN)<=DateAdd('yyyy',-18,[@Date]))) AS Year18 " +
                "FROM TIPUVZ AS tu WHERE (tu.NUM=@num) AND (tu.idVid<>0) and (tu.isShow=true) ORDER BY tu.idVid");
                #endregion

                // Captions come from the controls as shown; cleared selections become empty
                // strings. Region and district items are cast to cmbItems to read Name.
                report16.DateK = txtDateK.Text;
                report16.Sex = cmbSex.SelectedItem != null ? cmbSex.SelectedItem.ToString() : "";
                report16.OblUvz = cmbOblUvz.SelectedItem != null ? ((ReportEntity.cmbItems)cmbOblUvz.SelectedItem).Name : "";
                report16.RnUvz = cmbRnUvz.SelectedItem != null ? ((ReportEntity.cmbItems)cmbRnUvz.SelectedItem).Name : "";

                prgBarStop();

                Application.DoEvents();

                // The wait cursor is set after the bar is hidden and stays for the whole export.
                this.Cursor = Cursors.WaitCursor;

                #region Печать в Excel
                // The template is read from the user's roaming application data folder.
                string xlf = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ZalreNix\ReportForm\ТАБЛ_16.xlt";

                ReportPrint.PrintReport16 pr = new ReportPrint.PrintReport16(xlf, report16);
                // Join blocks the UI thread until ExportToExcel returns, so the completion message
                // appears only after the export finishes.
                Thread t = new System.Threading.Thread(pr.ExportToExcel);
                t.Start();
                t.Join();

                #endregion

                this.Cursor = Cursors.Default;
                // Activate makes this form the active window, which MessageBox.Show without an
                // owner uses as its owner.
                this.Activate();
                MessageBox.Show("Экспорт данных в Excel завершен.");
            
        }
        #endregion

    }
}
