/*
 * Builds a regional statistics report from a reference date and an optional sex filter, then
 * exports it to a template file. On Print, the date is checked and the progress bar is sized to
 * the number of matching regions. A single query, with one correlated count per column, is then
 * passed with the @Date parameter to Manager.Instance.GetReport4. The date and sex are stored on
 * the result, which PrintReport4 writes out on a worker thread. The UI thread waits for that
 * thread. The sex combo's selection is the filter: an empty selection means both sexes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Report.Core;
using Report.Print;
using Report.Entities;

namespace Report
{
    public partial class frmReport4 : Form
    {
        private List<paramItems> parameters;
        /// <summary>
        /// Result of the most recent print, filled by the manager and then given the date and sex
        /// before export.
        /// </summary>
        private Report4 report4;

        public frmReport4()
        {
            InitializeComponent();
        }

        private void frmReport4_Load(object sender, EventArgs e)
        {
            // Defaults the date to September 15 of the current year, in the day.month.year order
            // shown by the format hint.
            txtDateK.Text = "15.09." + DateTime.Now.Year.ToString();
            // Sex filtering starts on, because the first item is selected and "all children" is
            // unchecked.
            SetCmb();

            prgBar.Visible = false;
        }

        #region Services

        /// <summary>
        /// Resets the bar to 1 and disables Print so a click handled during DoEvents cannot start a
        /// second run. It also registers ProgressBarOn so the manager can advance the bar while the
        /// query runs.
        /// </summary>
        private void prgBarRun()
        {
            prgBar.Minimum = 1;
            prgBar.Value = 1;
            prgBar.Step = 1;
            btnPrint.Enabled = false;
            prgBar.Visible = true;

            Manager.Instance.RegPrgBar(new Manager.ProgressBar(ProgressBarOn));
            Application.DoEvents();
        }

        /// <summary>
        /// Undoes prgBarRun. It hides the bar, repaints, then re-enables Print.
        /// </summary>
        private void prgBarStop()
        {
            prgBar.Visible = false;
            Application.DoEvents();
            btnPrint.Enabled = true;
        }

        /// <summary>
        /// DoEvents comes before the step so pending repaints and input are handled between manager
        /// callbacks.
        /// </summary>
        private void ProgressBarOn()
        {
            Application.DoEvents();
            prgBar.PerformStep();
        }
        /// <summary>
        /// SelectedIndex -1 makes SelectedItem null, which btnPrint reads as "no sex filter", so
        /// report4.Sex becomes an empty string.
        /// </summary>
        private void ClearCmb()
        {
            cmbSex.SelectedIndex = -1;
        }
        private void SetCmb()
        {
            cmbSex.SelectedIndex = 0;
        }
        /// <summary>
        /// Only checks that Convert.ToDateTime, using the current culture, can parse the text. For
        /// example, day 31 in month 02 throws, shows the warning and returns false.
        /// </summary>
        private bool ControlDate(string value)
        {
            try
            {
                Convert.ToDateTime(value);
            }
            catch { MessageBox.Show("Некорректное значение даты.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); return false; }

            return true;
        }
        #endregion
        /// <summary>
        /// Checking "all children" clears and hides the sex choice so both sexes are counted.
        /// Unchecking restores the first item and shows it again.
        /// </summary>
        private void chkChildAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkChildAll.Checked)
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
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            string whereSex = "";

            // If the date does not parse, nothing else runs: no count query, no report and no
            // export.
            if (ControlDate(txtDateK.Text))
            {
                #region Constructor Report 4

                prgBarRun();
                // Uses the same region filter as the main query's FROM clause, so the bar's range
                // matches the number of report rows.
                prgBar.Maximum = ManagerQuery.Instance.Select("SELECT Count (obl.OB) FROM "+ Util.NSoato +" AS obl WHERE  (obl.KRN=0) and (obl.OB<40)");

                parameters = new List<paramItems>();
                // The raw date text is bound here and read as [@Date] inside every age-limited
                // subquery.
                parameters.Add(new paramItems("@Date", txtDateK.Text));

                // whereSex ends in " AND " so it can sit in front of each subquery's region condition;
                // it stays empty when no sex is selected.
                if (cmbSex.SelectedItem != null) { whereSex += "k.Sex='" + cmbSex.SelectedItem.ToString() + "' AND "; }

                // Returns one row per region, and each column counts tbl_KART cards with
                // k.IdOBL_UVZ equal to that region's OB. The age columns keep cards born after
                // @Date minus six years. For a date of 15.09 in year Y, that means born after
                // 15.09 of year Y-6. Columns that join tbl_TUVZ count matching tbl_TUVZ rows, so a
                // card with two matching rows adds 2. ChildAll has no age limit. whereSex is
                // prefixed to each WHERE, so an empty whereSex leaves only the region condition.
                report4 = Manager.Instance.GetReport4(parameters, "SELECT "
                                        + "obl.NAIMENOVAN AS OblUvz, "
                    #region Все дети
                                        + "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=obl.OB) AS ChildAll, "
                    #endregion
                    #region Все дети до 6 лет
                                        + "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))) AS ChildYear06All, "
                    #endregion
                    #region до 6 лет Инвалиды
                                        + "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND k.IdINV<>0) AS Year06Inv, "
                    #endregion
                    #region до 6 лет групповые дошкольные
                                        + "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=obl.OB AND ((k.IdLEARN_UVZ<>1) And (k.IdLEARN_UVZ<>2) And (k.IdLEARN_UVZ<>3)) AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND (tu.TUVZ=1)) AS Year06GrDu, "
                    #endregion
                    #region до 6 лет Специальные, группы, в них
                                        + "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND k.IdLEARN_UVZ=1) AS Year06SpecGrDu, "
                    #endregion
                    #region до 6 лет Интегрированные, группы, в них
                                        + "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND k.IdLEARN_UVZ=2) AS Year06IntGrDu, "
                    #endregion
                    #region до 6 лет Специальные дошкольные
                                        + "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND ((tu.TUVZ=2) AND (tu.idVid=2))) AS Year06SpecDu, "
                    #endregion
                    #region до 6 лет Детские дома
                                        + "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND (((tu.TUVZ=5) AND (tu.idVid=2)) OR ((tu.TUVZ=15) AND (tu.idVid=1))  OR ((tu.TUVZ=16) AND (tu.idVid=1)))) AS Year06DetDom, "
                    #endregion
                    #region до 6 лет Клинико-педагогическая помощь (в центрах коррекции развития)
                                        + "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND ((k.IdLEARN_UVZ=4) OR (k.IdLEARN_UVZ=9))) AS Year06Kpp, "
                    #endregion
                    #region до 6 лет Специальные дошкольные (ЦКРО)
                                        + "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND ((tu.TUVZ=2) AND (tu.idVid=8))) AS Year06CKRO, "
                    #endregion
                    #region до 6 лет Обучаемые на дому (по месту проживания) всего 
                                        + "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND ((k.IdLEARN_UVZ=3) OR (k.IdLEARN_UVZ=7) OR (k.IdLEARN_UVZ=8) OR (k.IdLEARN_CKRO=1) OR (k.IdLEARN_CKRO=2))) AS Year06Dom, "
                    #endregion
                    #region до 6 лет не посещают занятия
                                        + "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND (((tu.TUVZ=17) AND (tu.idVid=1)) OR ((tu.TUVZ=17) AND (tu.idVid=2)))) AS Year06NoLearn, "
                    #endregion
                    #region до 6 лет посещающие специальные школы
                                        + "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND ((tu.TUVZ=3) OR ((tu.TUVZ=2) AND (tu.idVid=4)) OR ((tu.TUVZ=2) AND (tu.idVid=5)) OR ((tu.TUVZ=2) AND (tu.idVid=6)) OR ((tu.TUVZ=2) AND (tu.idVid=7)))) AS Year06School "
                    #endregion
                                        + "FROM "+ Util.NSoato +" AS obl WHERE (obl.KRN=0) and (obl.OB<40)");
                
                // The print step reads these to label the output. Sex is empty when no sex was
                // selected.
                report4.DateK = txtDateK.Text;
                report4.Sex = (cmbSex.SelectedItem != null ? cmbSex.SelectedItem.ToString() : "");

                // The bar is hidden before export, which reports no progress of its own.
                prgBarStop();
                Application.DoEvents();

                #endregion

                this.Cursor = Cursors.WaitCursor;

                // The template is read from the user's application-data folder, so it must exist
                // there before printing.
                string filename = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ZalreNix\ReportForm\ТАБЛ_4.xlt";
                PrintReport4 print = new PrintReport4(filename, report4);
                // Join blocks the UI thread until the export finishes, so the form does not
                // repaint during it and the completion message appears only afterwards.
                Thread Export = new Thread(new ThreadStart(print.ExportToExcel));
                Export.Start(); Export.Join();

                this.Cursor = Cursors.Default;

                // Brings the form back to the front so the completion message appears over it.
                this.Activate();
                MessageBox.Show("Экспорт данных в Excel завершен.");
            }
        }
    }
}
