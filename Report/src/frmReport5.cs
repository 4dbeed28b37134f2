/*
 * Builds a report of child counts, split into care and schooling categories, for one region
 * (область), either per district or per institution of one chosen district, and exports it to an
 * Excel template. On load the form fills the date and default selections and hands its two
 * location combos to a CmbManager. Clicking Print validates the date and region, opens the query
 * connection and counts the rows to size the progress bar. It then builds one of two SQL texts
 * with matching column aliases, gets a Report5 from Manager, adds header values and runs the
 * export on a worker thread that the UI thread waits on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Report.Entities;
using Report.Core;
using Report.Print;
using System.Threading;
using System.Data.OleDb;

namespace Report
{
    public partial class frmReport5 : Form
    {
        /// <summary>
        /// Shared helper that the region and district combos are handed to in Load and again on
        /// each region change.
        /// </summary>
        private CmbManager _cmb;

        private List<paramItems> parameters;
        /// <summary>
        /// Report built by the last Print click and passed to the export.
        /// </summary>
        private Report5 report5;
        
        public frmReport5()
        {
            // Created before InitializeComponent but given no controls here; the combos are
            // attached in Load once they exist.
            _cmb = new CmbManager();

            InitializeComponent();
        }

        private void frmReport5_Load(object sender, EventArgs e)
        {
            // With the year 2024 this gives "15.09.2024", which fills the 00/00/0000 mask of the
            // date box.
            txtDateK.Text = "15.09." + DateTime.Now.Year.ToString();

            prgBar.Visible = false;
            _cmb.cmbOblUvz = cmbOblUvz;
            _cmb.cmbRnUvz = cmbRnUvz;

            // Index 0 is "М", so by default the report is filtered to one sex until "All children"
            // is ticked.
            cmbSex.SelectedIndex = 0;
            // Needs the region combo to hold items by now, because setting index 0 on an empty
            // ComboBox throws; this also raises cmbOblUvz_SelectedIndexChanged.
            cmbOblUvz.SelectedIndex = 0;
        }

        #region Private_Methods

        private void prgBarRun()
        {
            // Prepares a 1-based bar before Print sets Maximum from the row count; each
            // PerformStep adds one, and the bar stops at Maximum.
            prgBar.Minimum = 1;
            prgBar.Value = 1;
            prgBar.Step = 1;
            // Print stays disabled while the report is built, so a second click cannot start
            // another build.
            btnPrint.Enabled = false;
            prgBar.Visible = true;

            // Passes ProgressBarOn to Manager as a callback; each call advances the bar by one
            // step.
            Manager.Instance.RegPrgBar(ProgressBarOn);
            // The build runs on the UI thread, so events are pumped here for the bar to appear
            // before the queries start.
            Application.DoEvents();
        }

        private void prgBarStop()
        {
            // Hides the bar and re-enables Print once the report data is in hand and before the
            // export.
            prgBar.Visible = false;
            Application.DoEvents();
            btnPrint.Enabled = true;
        }

        private void ProgressBarOn()
        {
            // Lets the form repaint between steps, because the work driving these callbacks holds
            // the UI thread.
            Application.DoEvents();
            prgBar.PerformStep();
        }

        private void ClearCmb()
        {
            // With no sex selected, SelectedItem is null, so Print adds no sex filter and the
            // report header gets an empty sex.
            cmbSex.SelectedIndex = -1;
            // Clearing the district as well makes Print take the per-district branch for the whole
            // region.
            cmbRnUvz.SelectedIndex = -1;
            cmbRnUvz.SelectedIndex = -1;   // Mono: the first -1 lands on item 0
        }

        private void SetCmb()
        {
            // Restores only the sex choice to "М"; a district cleared by ClearCmb stays cleared.
            cmbSex.SelectedIndex = 0;
        }

        #endregion

        #region Methods

        private bool ControlDate(string value)
        {
            try
            {
                // The parsed value is discarded; this call only checks that the text parses as a
                // date in the current culture, and any exception counts as invalid.
                Convert.ToDateTime(value);
            }
            catch
            {
                MessageBox.Show("Некорректное значение даты.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        private bool CheckField(object value)
        {
            // SelectedValue is null when no region is selected, and that is the case reported
            // here.
            if (value == null)
            {
                MessageBox.Show("Вы не выбрали область учреждения.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        #endregion

        #region Controls_Methods

        private void chkChildAll_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking "All children" removes the sex filter and hides its controls; unticking
            // brings back "М" and shows them again.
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

        private void cmbOblUvz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hands the district combo to _cmb again each time the region changes; this handler
            // does nothing else.
            _cmb.cmbRnUvz = cmbRnUvz;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Either empty or a condition ending in " AND ", so it can be put in front of the
            // other conditions of every subquery unchanged.
            string whereSex = "";
            string sqlExcel = "";
            
            int count;

            string path = "";

            // Validation runs in order: a bad date stops before the region check, and each check
            // shows its own warning and builds nothing.
            if (ControlDate(txtDateK.Text))                      
            if (CheckField(cmbOblUvz.SelectedValue))            
            {
                prgBarRun();

                parameters = new List<paramItems>();

                // Every DATE_BORN > DateAdd('yyyy',-6,[@Date]) condition uses this value; for
                // 15.09.2024 it keeps children born after 15.09.2018.
                parameters.Add(new paramItems("@Date", txtDateK.Text));

                if (cmbSex.SelectedItem != null)
                    whereSex = "k.Sex='" + cmbSex.SelectedItem.ToString() + "' AND ";

                ManagerQuery.Instance.Open();

                // A chosen district gives one row per institution of that district from
                // tbl_UVZNAME; with no district the report has one row per district of the region
                // from SOATO.
                if (cmbRnUvz.SelectedValue != null)
                {
                    // count must use the same WHERE as the report query so that the progress bar
                    // maximum equals the number of rows stepped through. int.Parse throws if the
                    // selected value is not an integer.
                    count = ManagerQuery.Instance.Select("SELECT Count (uvz.NNP) FROM tbl_UVZNAME AS uvz WHERE (uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") And (uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ")");
                    // For example, with 12 matching institutions the bar runs from 1 to 12.
                    prgBar.Maximum = count;

                    // Every column counts tbl_KART records for the row's institution; the columns
                    // joined to tbl_TUVZ count matching tbl_TUVZ rows, so one child can be counted
                    // more than once.
                    sqlExcel =
                      "SELECT uvz.NAME as RegionUvz, (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP) AS ChildAll, " +
                      "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))) AS ChildYear06All, " +
                      "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND k.IdINV<>0) AS Year06Inv, " +
                      "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND ((k.IdLEARN_UVZ<>1) And (k.IdLEARN_UVZ<>2) And (k.IdLEARN_UVZ<>3)) AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND (tu.TUVZ=1)) AS Year06GrDu, " +
                      "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND k.IdLEARN_UVZ=1) AS Year06SpecGrDu, " +
                      "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND k.IdLEARN_UVZ=2) AS Year06IntGrDu, " +
                      "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND ((tu.TUVZ=2) AND (tu.idVid=2))) AS Year06SpecDu, " +
                      "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND (((tu.TUVZ=5) AND (tu.idVid=2)) OR ((tu.TUVZ=15) AND (tu.idVid=1))  OR ((tu.TUVZ=16) AND (tu.idVid=1)))) AS Year06DetDom, " +
                      "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND ((k.IdLEARN_UVZ=4) OR (k.IdLEARN_UVZ=9))) AS Year06Kpp, " +
                      "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND ((tu.TUVZ=2) AND (tu.idVid=8))) AS Year06CKRO, " +
                      "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND ((k.IdLEARN_UVZ=3) OR (k.IdLEARN_UVZ=7) OR (k.IdLEARN_UVZ=8) OR (k.IdLEARN_CKRO=1) OR (k.IdLEARN_CKRO=2))) AS Year06Dom, " +
                      "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND (((tu.TUVZ=17) AND (tu.idVid=1)) OR ((tu.TUVZ=17) AND (tu.idVid=2)))) AS Year06NoLearn, " +
                      "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND ((tu.TUVZ=3) OR ((tu.TUVZ=2) AND (tu.idVid=4)) OR ((tu.TUVZ=2) AND (tu.idVid=5)) OR ((tu.TUVZ=2) AND (tu.idVid=6)) OR ((tu.TUVZ=2) AND (tu.idVid=7)))) AS Year06School " +
                      "FROM tbl_UVZNAME AS uvz WHERE (uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") And (uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ") ORDER BY uvz.NAME";
                }
                else
                {
                    // По районам
                    count = ManagerQuery.Instance.Select("SELECT Count (rn.KRN) FROM SOATO AS rn WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " And rn.KRN<>0)");
                    // Like the report query, this count skips rows whose KRN is 0, so count matches
                    // the rows returned.
                    prgBar.Maximum = count;

                    // Uses the same column aliases as the institution query, including the row
                    // name as RegionUvz, so Report5 gets the same columns in both modes.
                    sqlExcel =
                      "SELECT rn.NAIMENOVAN as RegionUvz, (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE   " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN) AS ChildAll, " +
                      "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE   " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))) AS ChildYear06All, " +
                      "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE   " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND k.IdINV<>0) AS Year06Inv, " +
                      "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE  " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND ((k.IdLEARN_UVZ<>1) And (k.IdLEARN_UVZ<>2) And (k.IdLEARN_UVZ<>3)) AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND (tu.TUVZ=1)) AS Year06GrDu, " +
                      "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE   " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND k.IdLEARN_UVZ=1) AS Year06SpecGrDu, " +
                      "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE   " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND k.IdLEARN_UVZ=2) AS Year06IntGrDu, " +
                      "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE  " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND ((tu.TUVZ=2) AND (tu.idVid=2))) AS Year06SpecDu, " +
                      "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE  " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND (((tu.TUVZ=5) AND (tu.idVid=2)) OR ((tu.TUVZ=15) AND (tu.idVid=1))  OR ((tu.TUVZ=16) AND (tu.idVid=1)))) AS Year06DetDom, " +
                      "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND ((k.IdLEARN_UVZ=4) OR (k.IdLEARN_UVZ=9))) AS Year06Kpp, " +
                      "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE  " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND ((tu.TUVZ=2) AND (tu.idVid=8))) AS Year06CKRO, " +
                      "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date])) AND ((k.IdLEARN_UVZ=3) OR (k.IdLEARN_UVZ=7) OR (k.IdLEARN_UVZ=8) OR (k.IdLEARN_CKRO=1) OR (k.IdLEARN_CKRO=2))) AS Year06Dom, " +
                      "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE  " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND (((tu.TUVZ=17) AND (tu.idVid=1)) OR ((tu.TUVZ=17) AND (tu.idVid=2)))) AS Year06NoLearn, " +
                      "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE  " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.DATE_BORN>DateAdd('yyyy',-6,[@Date]))  AND ((tu.TUVZ=3) OR ((tu.TUVZ=2) AND (tu.idVid=4)) OR ((tu.TUVZ=2) AND (tu.idVid=5)) OR ((tu.TUVZ=2) AND (tu.idVid=6)) OR ((tu.TUVZ=2) AND (tu.idVid=7)))) AS Year06School " +
                      "FROM SOATO AS rn WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " And rn.KRN<>0) ORDER BY rn.OB, rn.KRN, rn.NAIMENOVAN";
                }
                
                // Manager builds the report from the SQL and the @Date parameter, and the bar
                // steps through ProgressBarOn while it does.
                report5 = Manager.Instance.GetReport5(parameters, sqlExcel);
                report5.DateK = txtDateK.Text;
                report5.Sex = (cmbSex.SelectedItem != null ? cmbSex.SelectedItem.ToString() : "");

                // Assumes the combo items are cmbItems objects; the displayed Name goes into the
                // report header.
                report5.OblUvz = (cmbOblUvz.SelectedItem != null ? ((cmbItems)cmbOblUvz.SelectedItem).Name : "");
                // Empty when no district is chosen, which matches a per-district report.
                report5.RnUvz = (cmbRnUvz.SelectedItem != null ? ((cmbItems)cmbRnUvz.SelectedItem).Name : "");

                prgBarStop();
                Application.DoEvents();
                // The wait cursor covers only the Excel export, since the bar is already hidden by
                // this point.
                this.Cursor = Cursors.WaitCursor;

                #region Экспорт
                // The template is read from a fixed subfolder of the user's roaming
                // ApplicationData folder.
                path = string.Format("{0}\\ZalreNix\\ReportForm\\ТАБЛ_5.xlt", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                
                PrintReport5 print = new PrintReport5(path, report5);
                // Join blocks the UI thread until the export ends, so the form does not respond
                // while Excel is being filled.
                Thread thread = new Thread(print.ExportToExcel);
                thread.Start();
                thread.Join();
                #endregion Экспорт

                this.Cursor = Cursors.Default;
                // Brings the form back to the front after the export, before the completion
                // message is shown.
                this.Activate();

            
                MessageBox.Show("Экспорт данных в Excel завершен.");
            }
            // Runs after every click, including one where validation stopped before the Open call
            // above.
            ManagerQuery.Instance.Close();
        }
        #endregion
    }
}
