/*
 * Collects report parameters for children per school class (date, optional sex, region and
 * optional district), builds two SQL strings, fills a Report13 object through Manager and exports
 * it to Excel from a template. The count query sets the progress bar's maximum before the main
 * query runs, and ProgressBarOn is registered with Manager as the step callback. _cmb is given the
 * region and district combo boxes on Load, and both are read again when Print is clicked. The
 * export runs on a separate thread, but Print waits for it to finish before reporting completion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Report.Entities;
using Report.Core;
using System.Threading;
using Report.Print;

namespace Report
{
    public partial class frmReport13 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created in the constructor before InitializeComponent, so it already exists when Load
        /// assigns the combo boxes to it.
        /// </summary>
        CmbManager _cmb;
        List<paramItems> parameters;
        Report13 report13;

        /// <summary>
        /// _cmb must exist before Load runs, because Load uses it before any region is selected.
        /// </summary>
        public frmReport13()
        {
            _cmb = new CmbManager();
            InitializeComponent();
        }

        private void frmReport13_Load(System.Object sender, System.EventArgs e)
        {
            // Defaults the date to 15 September of the current year, e.g. "15.09.2024".
            txtDateK.Text = "15.09." + DateTime.Now.Year.ToString();
            prgBar.Visible = false;
            _cmb.cmbOblUvz = cmbOblUvz;
            _cmb.cmbRnUvz = cmbRnUvz;
            cmbSex.SelectedIndex = 0;
            // This runs after both combo boxes are assigned to _cmb, so SelectedIndexChanged fires
            // with _cmb already wired. Index 0 needs at least one region item here, otherwise the
            // setter throws ArgumentOutOfRangeException.
            cmbOblUvz.SelectedIndex = 0;
        }

        /// <summary>
        /// Resets the bar to 1 with a step of 1 and disables Print so it cannot be clicked twice
        /// while the report is built.
        /// </summary>
        private void prgBarRun()
        {
            prgBar.Minimum = 1;
            prgBar.Value = 1;
            prgBar.Step = 1;
            btnPrint.Enabled = false;
            prgBar.Visible = true;
            // Hands ProgressBarOn to Manager as a delegate; each call of it advances the bar by
            // one step.
            Manager.Instance.RegPrgBar(new Core.Manager.ProgressBar(ProgressBarOn));
            Application.DoEvents();
        }

        /// <summary>
        /// DoEvents lets the hidden bar repaint before Print is enabled again.
        /// </summary>
        private void prgBarStop()
        {
            prgBar.Visible = false;
            Application.DoEvents();
            btnPrint.Enabled = true;
        }

        /// <summary>
        /// Pumps pending window messages before stepping, so the form keeps repainting while the
        /// work runs on the UI thread.
        /// </summary>
        private void ProgressBarOn()
        {
            Application.DoEvents();
            prgBar.PerformStep();
        }

        private void ClearCmb()
        {           
            cmbSex.SelectedIndex = -1;
            cmbRnUvz.SelectedIndex = -1;
            cmbRnUvz.SelectedIndex = -1;   // Mono: the first -1 lands on item 0
        }

        /// <summary>
        /// Only sex is restored, to index 0 ("М"); the district cleared by ClearCmb stays empty.
        /// </summary>
        private void SetCmb()
        {
            cmbSex.SelectedIndex = 0;           
        }

        /// <summary>
        /// Parses with the current culture and discards the result; any parse failure shows a
        /// warning and returns false.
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

        /// <summary>
        /// A null region value means no region is selected, and the report cannot be built without
        /// one.
        /// </summary>
        private bool CheckField(object value)
        {
            if (value == null)
            {
                MessageBox.Show("Вы не выбрали область учреждения.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private void chkChildAll_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (chkChildAll.Checked == true)
            {
                // With sex cleared, cmbSex.SelectedItem is null at print time, so no sex filter is
                // added. Clearing the district also switches the report to the per-district
                // branch.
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

        private void cmbOblUvz_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            _cmb.cmbRnUvz = cmbRnUvz;
        }

        private void btnPrint_Click(System.Object sender, System.EventArgs e)
        {
            // All three strings start empty; whereSex stays empty when no sex is chosen.
            string whereSex = "", sqlStr = "", sqlCount = "";

            // The && short-circuits, so a bad date shows its warning alone and the region is not
            // checked.
            if (ControlDate(txtDateK.Text) && CheckField(cmbOblUvz.SelectedValue))
            {
                //Запускаем ProgressBar
                prgBarRun();

                //Создаем список параметров
                parameters = new List<paramItems>();
                parameters.Add(new paramItems("@Date", txtDateK.Text));
                if (cmbSex.SelectedItem != null)
                {
                    // Produces a prefix such as "k.Sex='Ж' AND ", placed before the other
                    // conditions in every count subquery.
                    whereSex += "k.Sex='" + cmbSex.SelectedItem.ToString() + "' AND ";
                }
                // A selected district gives one row per institution in that district. Without one,
                // the report has one row per district of the region.
                if (cmbRnUvz.SelectedValue != null)
                {
                    // The count query uses the same WHERE as the main query, so the bar's maximum
                    // equals the number of rows. int.Parse throws FormatException if a selected
                    // value is not an integer.
                    sqlCount = "SELECT Count (uvz.NNP) FROM tbl_UVZNAME AS uvz WHERE (uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") And (uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ")";
                    sqlStr = "SELECT uvz.NAME as RegionUvz, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.CLASS>=1)  AND (k.CLASS<=12)) AS ChildAll, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.CLASS=1))  AS ChildClass1, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.CLASS=2))  AS ChildClass2, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.CLASS=3))  AS ChildClass3, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.CLASS=4))  AS ChildClass4, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.CLASS=5))  AS ChildClass5, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.CLASS=6))  AS ChildClass6, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.CLASS=7))  AS ChildClass7, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.CLASS=8))  AS ChildClass8, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.CLASS=9))  AS ChildClass9, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.CLASS=10))  AS ChildClass10, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.CLASS=11))  AS ChildClass11, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.CLASS=12))  AS ChildClass12  FROM tbl_UVZNAME AS uvz WHERE (uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") And (uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ") ORDER BY uvz.NAME";
                }
                else
                {
                    // Districts with KRN 0 are skipped in both queries. Each row counts classes 1
                    // to 12 as ChildAll, then one column per class.
                    sqlCount = "SELECT Count (rn.KRN) FROM SOATO AS rn WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " And rn.KRN<>0)";
                    sqlStr = "SELECT rn.NAIMENOVAN as RegionUvz, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.CLASS>=1)  AND (k.CLASS<=12)) AS ChildAll, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.CLASS=1))  AS ChildClass1, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.CLASS=2))  AS ChildClass2, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.CLASS=3))  AS ChildClass3, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.CLASS=4))  AS ChildClass4, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.CLASS=5))  AS ChildClass5, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.CLASS=6))  AS ChildClass6, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.CLASS=7))  AS ChildClass7, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.CLASS=8))  AS ChildClass8, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.CLASS=9))  AS ChildClass9, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.CLASS=10))  AS ChildClass10, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.CLASS=11))  AS ChildClass11, (SELECT Count (k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN AND (k.CLASS=12))  AS ChildClass12  FROM SOATO AS rn WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " And rn.KRN<>0) ORDER BY rn.OB, rn.KRN, rn.NAIMENOVAN";
                }
                // With Minimum 1 and a count of, say, 25, the bar covers 1 to 25 steps.
                prgBar.Maximum = ManagerQuery.Instance.Select(sqlCount);

                // ProgressBarOn has been registered, so Manager can step the bar while it builds
                // the report.
                report13 = Manager.Instance.GetReport13(parameters, sqlStr);

                report13.DateK = txtDateK.Text;
                // Empty strings mark an unset sex, district or region for the printed report.
                report13.Sex = cmbSex.SelectedItem != null ? cmbSex.SelectedItem.ToString() : "";
                report13.OblUvz = cmbOblUvz.SelectedItem != null ? ((cmbItems)cmbOblUvz.SelectedItem).Name : "";
                report13.RnUvz = cmbRnUvz.SelectedItem != null ? ((cmbItems)cmbRnUvz.SelectedItem).Name : "";

                //Останавливаем ProgressBar
                prgBarStop();
                Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;

                // Path of the Excel template under the current user's application data folder.
                string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ZalreNix\ReportForm\ТАБЛ_13.xlt";

                PrintReport13 printReport13 = new PrintReport13(path, report13);

                Thread thread = new Thread(printReport13.ExportToExcel);
                thread.Start();
                // Join blocks the UI thread until ExportToExcel returns, so the completion message
                // appears only after the export finishes.
                thread.Join();

                this.Cursor = Cursors.Default;
                // Brings the form back to the front after the export.
                Activate();
                MessageBox.Show("Экспорт данных в Excel завершен.");
            }
        }

    }
}
