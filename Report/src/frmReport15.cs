/*
 * Builds report 15, a count of children by diagnosis, sex and age group, and exports it to an
 * Excel template. The user picks a cut-off date and, optionally, a sex, region and district, or
 * ticks "All children" to clear every filter. The tick box and the combo boxes undo each other
 * through their handlers. On Print, the filters become one SQL condition prefix that is spliced
 * into four query sets run through Manager. Manager advances the progress bar through a registered
 * callback, and the returned Report15 is handed to PrintReport15 on a worker thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Report.Core;
using Report.Print;
using Report.Entities;

namespace Report
{
    public partial class frmReport15 : Form
    {
        #region Переменная
        /// <summary>
        /// Holds the region and district combo boxes; they are assigned in Load and the district
        /// box is reassigned each time the region selection changes.
        /// </summary>
        private CmbManager _cmb;

        private List<paramItems> parameters;
        /// <summary>
        /// Result of the sub-diagnosis query, filled afterwards with the header fields that the
        /// export reads.
        /// </summary>
        private Report15 report15;
        #endregion

        #region Конструктор
        public frmReport15()
        {
            // Created before InitializeComponent wires the handlers, so _cmb is never null when
            // cmbOblUvz_SelectedIndexChanged runs.
            _cmb = new CmbManager();
            InitializeComponent();
        }
        #endregion

        #region Метод
        /// <summary>
        /// Callback given to Manager: it pumps pending window messages so the bar repaints during
        /// long queries, then advances one step.
        /// </summary>
        private void ProgressBarOn()
        {
            System.Windows.Forms.Application.DoEvents();
            prgBar.PerformStep();
        }
        #endregion

        #region Событие Форма
        private void frmReport15_Load(object sender, EventArgs e)
        {
            // Day and month are fixed; only the year follows the clock.
            txtDateK.Text = @"15.09." + DateTime.Now.Year;

            prgBar.Visible = false;

            // Must happen before the SelectedIndex assignments below, because setting the region
            // index fires a handler that uses _cmb.
            _cmb.cmbOblUvz = cmbOblUvz;
            _cmb.cmbRnUvz = cmbRnUvz;

            // Index 0 needs at least one item in each box; cmbSex has two from the designer. Each
            // assignment fires its handler and unticks chkChildAll, so the form opens filtered by
            // the first sex and region.
            this.cmbSex.SelectedIndex = 0;
            this.cmbOblUvz.SelectedIndex = 0;
        }
        #endregion

        #region Метод
        /// <summary>
        /// Disables Print first, because the DoEvents calls during the run could otherwise let a
        /// second click start another report.
        /// </summary>
        private void prgBarRun()
        {
            prgBar.Minimum = 1;
            prgBar.Value = 1;
            prgBar.Step = 1;
            btnPrint.Enabled = false;
            prgBar.Visible = true;

            // From here on, each ProgressBarOn call made by Manager moves the bar one step.
            Manager.Instance.RegPrgBar(ProgressBarOn);
            // Shows the bar before the blocking queries start.
            System.Windows.Forms.Application.DoEvents();
        }

        private void prgBarStop()
        {
            prgBar.Visible = false;
            System.Windows.Forms.Application.DoEvents();
            btnPrint.Enabled = true;
        }

        /// <summary>
        /// Sets every filter to -1 so that Print builds no sex, region or district condition.
        /// cmbSex goes first; its handler ignores -1, so the box stays ticked.
        /// </summary>
        private void ClearCmb()
        {
            cmbSex.SelectedIndex = -1;
            cmbOblUvz.SelectedIndexChanged -= cmbOblUvz_SelectedIndexChanged;   // Mono: the first -1 lands on item 0, which would untick chkChildAll
            cmbOblUvz.SelectedIndex = -1;
            cmbOblUvz.SelectedIndexChanged += cmbOblUvz_SelectedIndexChanged;
            // Second assignment, with the handler attached again; at -1 it leaves the tick alone
            // and only reassigns the district box to _cmb.
            cmbOblUvz.SelectedIndex = -1;
            // Cleared last, after the region handler has run.
            cmbRnUvz.SelectedIndex = -1;
        }

        /// <summary>
        /// Restores the first sex and region; both assignments untick chkChildAll through their
        /// handlers.
        /// </summary>
        private void SetCmb()
        {
            cmbSex.SelectedIndex = 0;
            cmbOblUvz.SelectedIndex = 0;
        }
        #endregion

        #region Проверка даты
        private bool ControlDate(string value)
        {
            try
            {
                Convert.ToDateTime(value);
            }
            catch
            {
                MessageBox.Show(@"Некорректное значение даты.", @"Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        #endregion

        #region События
        private void chkChildAll_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking clears all filters so the report covers every card. Unticking changes
            // nothing; filters come back only when a combo value is picked.
            if (chkChildAll.Checked)
            {
                ClearCmb();
            }
            else
            {
            }
        }

        private void cmbSex_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a sex means a filtered report, so the "All children" tick is removed. Index
            // -1, set by ClearCmb, is skipped to avoid undoing the tick.
            if (cmbSex.SelectedIndex != -1)
                chkChildAll.Checked = false;

        }

        private void cmbOblUvz_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbOblUvz.SelectedIndex != -1)
                chkChildAll.Checked = false;

            // Runs for every change, including -1, so the district box is reassigned to _cmb
            // whenever the region changes.
            _cmb.cmbRnUvz = cmbRnUvz;
        }
        #endregion

        // событие - кнопка "Печать"
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Each condition ends in " AND " so the prefix can be placed directly before the fixed
            // conditions of every query. With sex Ж and region id 3 it becomes "k.Sex='Ж' AND
            // k.IdOBL_UVZ=3 AND ". With no filters it stays empty.
            string strSqlWhere = "";
            
            // проверяем правильность ввода даты
            if (ControlDate(txtDateK.Text))
            {
                // Started after the date check, so an invalid date leaves Print enabled and the
                // bar hidden.
                prgBarRun();

                parameters = new List<paramItems>();

                parameters.Add(new paramItems("@Date", txtDateK.Text));

                // SelectedItem is null at index -1, so no sex condition is added.
                if (cmbSex.SelectedItem != null)
                {
                    strSqlWhere += "k.Sex='" + cmbSex.SelectedItem + "' AND ";
                }

                // int.Parse throws if the selected value is not an integer.
                if (cmbOblUvz.SelectedValue != null)
                {
                    strSqlWhere += "k.IdOBL_UVZ=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " AND ";
                }

                if (cmbRnUvz.SelectedValue != null)
                {
                    strSqlWhere += "k.IdRAJON_UVZ=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + " AND ";
                }
                
                // The maximum is the number of top-level diagnoses plus the number of
                // sub-diagnoses, plus 2. For 20 and 50 rows it is 72, counted from the Minimum of
                // 1 set in prgBarRun.
                prgBar.Maximum = ManagerQuery.Instance.Select(@"SELECT Count(dia.NAME) FROM DIAGNOZ AS dia WHERE (dia.idSubDIA=0)");
                prgBar.Maximum += ManagerQuery.Instance.Select(@"SELECT Count(dia.NAME) FROM DIAGNOZ AS dia WHERE (dia.idSubDIA<>0)") + 2;
                
                #region Запросы БД - отчет 15
                // Returns one row per top-level diagnosis (idSubDIA=0) with counts by sex and by
                // age on @Date. The age bands are disjoint: born after @Date minus 3 years is 0-2,
                // then (-4,-3] years is 3, (-6,-4] is 4-5, (-7,-6] is 6, (-9,-7] is 7-8, (-18,-9]
                // is 9-17, and on or before -18 is 18+. A child born exactly 3 years before @Date
                // lands in Year3. With sex М chosen, ChildFem is always 0, because both sex
                // conditions apply.
                Manager.Instance.GetReport15DiagnozTotal(parameters,
                    @"SELECT dia.NUM as Num, dia.NAME as Diagnoz, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM)) AS ChildAll, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.Sex='М')) AS ChildMen, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.Sex='Ж')) AS ChildFem, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND ((k.DATE_BORN)>DateAdd('yyyy',-3,[@Date]))) AS Year02, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND ((k.DATE_BORN)<=DateAdd('yyyy',-3,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-4,[@Date]))) AS Year3, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND ((k.DATE_BORN)<=DateAdd('yyyy',-4,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-6,[@Date]))) AS Year45, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND ((k.DATE_BORN)<=DateAdd('yyyy',-6,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-7,[@Date]))) AS Year6, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND ((k.DATE_BORN)<=DateAdd('yyyy',-7,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-9,[@Date]))) AS Year78, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND ((k.DATE_BORN)<=DateAdd('yyyy',-9,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-18,[@Date]))) AS Year917, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND ((k.DATE_BORN)<=DateAdd('yyyy',-18,[@Date]))) AS Year18 FROM DIAGNOZ AS dia WHERE (dia.idSubDIA=0) ORDER BY dia.NUM");

                // Same sex and age split, limited to cards with IdINV<>0. The outer WHERE repeats
                // the filter prefix, so InvChildAll counts the same set.
                Manager.Instance.GetReport15Inv(parameters,
                    @"SELECT Count(k.NUM) AS InvChildAll, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @" (k.IdINV<>0) AND (k.Sex='М')) AS InvChildMen, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @" (k.IdINV<>0) AND (k.Sex='Ж')) AS InvChildFem, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @" (k.IdINV<>0) AND ((k.DATE_BORN)>DateAdd('yyyy',-3,[@Date]))) AS InvYear02, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @" (k.IdINV<>0) AND ((k.DATE_BORN)<=DateAdd('yyyy',-3,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-4,[@Date]))) AS InvYear3, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @" (k.IdINV<>0) AND ((k.DATE_BORN)<=DateAdd('yyyy',-4,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-6,[@Date]))) AS InvYear45, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @" (k.IdINV<>0) AND ((k.DATE_BORN)<=DateAdd('yyyy',-6,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-7,[@Date]))) AS InvYear6, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @" (k.IdINV<>0) AND ((k.DATE_BORN)<=DateAdd('yyyy',-7,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-9,[@Date]))) AS InvYear78, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @" (k.IdINV<>0) AND ((k.DATE_BORN)<=DateAdd('yyyy',-9,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-18,[@Date]))) AS InvYear917, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @" (k.IdINV<>0) AND ((k.DATE_BORN)<=DateAdd('yyyy',-18,[@Date]))) AS InvYear18 FROM tbl_KART AS k WHERE " + strSqlWhere +
                    @" k.IdINV<>0");

                // Totals over all filtered cards. The trailing 1=1 closes the prefix's final AND
                // and keeps the WHERE valid when the prefix is empty.
                Manager.Instance.GetReport15Child(parameters,
                    @"SELECT Count(k.NUM) AS ChildAll, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @"  (k.Sex='М')) AS ChildMen, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @"  (k.Sex='Ж')) AS ChildFem, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @"  ((k.DATE_BORN)>DateAdd('yyyy',-3,[@Date]))) AS ChildYear02, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @"  ((k.DATE_BORN)<=DateAdd('yyyy',-3,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-4,[@Date]))) AS ChildYear3, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @"  ((k.DATE_BORN)<=DateAdd('yyyy',-4,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-6,[@Date]))) AS ChildYear45, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @"  ((k.DATE_BORN)<=DateAdd('yyyy',-6,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-7,[@Date]))) AS ChildYear6, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @"  ((k.DATE_BORN)<=DateAdd('yyyy',-7,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-9,[@Date]))) AS ChildYear78, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @"  ((k.DATE_BORN)<=DateAdd('yyyy',-9,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-18,[@Date]))) AS ChildYear917, (Select Count(k.NUM) from  tbl_KART AS k where  " + strSqlWhere +
                    @"  ((k.DATE_BORN)<=DateAdd('yyyy',-18,[@Date]))) AS ChildYear18 FROM tbl_KART AS k WHERE " + strSqlWhere + @"1=1");

                // Sub-diagnosis rows (idSubDIA<>0) of the diagnosis bound to @num, ordered by sub
                // id. Each count also matches td.idSubDIA. Only this call's result is kept here.
                report15 = Manager.Instance.GetReport15(parameters,
                    @"SELECT dia.idSubDIA as Num, dia.NAME as SubDiagnoz, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA)) AS ChildAll, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere + 
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.Sex='М')) AS ChildMen, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.Sex='Ж')) AS ChildFem, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND ((k.DATE_BORN)>DateAdd('yyyy',-3,[@Date]))) AS Year02, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND ((k.DATE_BORN)<=DateAdd('yyyy',-3,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-4,[@Date]))) AS Year3, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND ((k.DATE_BORN)<=DateAdd('yyyy',-4,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-6,[@Date]))) AS Year45, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND ((k.DATE_BORN)<=DateAdd('yyyy',-6,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-7,[@Date]))) AS Year6, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND ((k.DATE_BORN)<=DateAdd('yyyy',-7,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-9,[@Date]))) AS Year78, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND ((k.DATE_BORN)<=DateAdd('yyyy',-9,[@Date])) AND ((k.DATE_BORN)>DateAdd('yyyy',-18,[@Date]))) AS Year917, (SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td WHERE " + strSqlWhere +
                    @" k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND ((k.DATE_BORN)<=DateAdd('yyyy',-18,[@Date]))) AS Year18 FROM DIAGNOZ AS dia WHERE (dia.NUM=@num) AND (dia.idSubDIA<>0) ORDER BY dia.idSubDIA");
                
                report15.DateK = txtDateK.Text;
                // Header values for the export. Each is an empty string when its box has no
                // selection, as after "All children".
                report15.Sex = cmbSex.SelectedItem != null ? cmbSex.SelectedItem.ToString() : "";
                
                report15.OblUvz = cmbOblUvz.SelectedItem != null ? ((cmbItems)cmbOblUvz.SelectedItem).Name : "";
                report15.RnUvz = cmbRnUvz.SelectedItem != null ? ((cmbItems)cmbRnUvz.SelectedItem).Name : "";
                #endregion

                #region Export to Excel
                // The bar is hidden before the export because Manager no longer steps it.
                prgBarStop();
                Application.DoEvents();
                Cursor = Cursors.WaitCursor;
                
                // The Excel template is read from a fixed subfolder of the user's roaming
                // application data folder.
                var pathRpt = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\ZalreNix\ReportForm\ТАБЛ_15.xlt";
                PrintReport15 print = new PrintReport15(pathRpt, report15);
                // Join blocks the UI thread until the export finishes, so the form does not
                // repaint meanwhile, and the message below appears only after Excel is done.
                Thread newThread = new Thread(print.ExportToExcel);
                newThread.Start();
                newThread.Join();

                Cursor = Cursors.Default;
                // Brings the form back to the front after Excel has taken focus, so the message
                // box shows over it.
                Activate();
                MessageBox.Show(@"Экспорт данных в Excel завершен.");
                #endregion
            }
        }
    }
}
