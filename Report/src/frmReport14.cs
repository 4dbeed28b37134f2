/*
 * Collects filters for report 14 and produces it: a cut-off date, sex, institution region and
 * district, or the "all children" checkbox in place of those combos. The checkbox and the three
 * combos exclude each other. Ticking the box clears every combo, and picking any sex or region
 * unticks it. On print, the date is checked and the chosen filters are joined into one WHERE
 * prefix shared by four count queries run through Manager. A progress bar sized from the diagnosis
 * counts is stepped through a callback registered with Manager. The resulting Report14 goes to
 * PrintReport14, which runs on a separate thread that the UI thread waits for.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Report.Core;
using Report.Entities;
using Report.Print;
using System.Threading;

namespace Report
{
    public partial class frmReport14: Form
    {
        /// <summary>
        /// Helper that receives the region and district combos on load and again on each region
        /// change.
        /// </summary>
        private CmbManager _cmb;
        /// <summary>
        /// Filled only by the last query in btnPrint_Click; the header fields are then set on it
        /// before export.
        /// </summary>
        private Report14 report14;
        private List<paramItems> parameters;

        public frmReport14()
        {
            // _cmb is created before InitializeComponent, so it exists before any designer-wired
            // handler can run.
            _cmb = new CmbManager();
            InitializeComponent();
        }

        /// <summary>
        /// The order matters here: the combos go to _cmb first, and only then are indexes selected.
        /// Each selection fires its handler, which unticks chkChildAll.
        /// </summary>
        private void frmReport14_Load(object sender, EventArgs e)
        {
            // Defaults the date to the 15th of September of the current year, e.g. "15.09." plus
            // the year, fitted into the 00/00/0000 mask.
            txtDateK.Text = "15.09." + DateTime.Now.Year.ToString();
            prgBar.Visible = false;
            _cmb.cmbOblUvz = cmbOblUvz;
            _cmb.cmbRnUvz = cmbRnUvz;
            cmbSex.SelectedIndex = 0;
            // Setting index 0 throws ArgumentOutOfRangeException if cmbOblUvz has no items by now.
            // The list is expected to be filled once the combo is handed to _cmb.
            cmbOblUvz.SelectedIndex = 0;
        }

        /// <summary>
        /// Запуск свойств прогрессбар
        /// </summary>
        private void prgBarRun()
        {
            // Minimum and Value are reset to 1 on each run so a second print starts from an empty
            // bar. Maximum is set later by the caller.
            prgBar.Minimum = 1;
            prgBar.Value = 1;
            prgBar.Step = 1;
            // Print stays disabled while the queries run, so a second click cannot start an
            // overlapping run. prgBarStop re-enables it.
            btnPrint.Enabled = false;
            prgBar.Visible = true;
            //регистрация и запуск прогрессбара в запросах
            Manager.Instance.RegPrgBar(ProgressBarOn);
            //предупреждающе на показ формы приостановится и пройдет обработка сообщений
            Application.DoEvents();
        }

        /// <summary>
        /// Остановка свойств прогрессбар
        /// </summary>
        private void prgBarStop()
        {
            // Hides the bar and lets the hide repaint before Print is enabled again.
            prgBar.Visible = false;
            Application.DoEvents();
            btnPrint.Enabled = true;
        }

        /// <summary>
        /// Делегат для присвоения вызова increment
        /// </summary>
        private void ProgressBarOn()
        {
            // Pumps pending messages before each step so the bar repaints during long-running
            // queries on the UI thread. PerformStep never moves Value past Maximum.
            Application.DoEvents();
            prgBar.PerformStep();
        }

        /// <summary>
        /// Resets every filter to "nothing selected", which btnPrint_Click reads as "no filter" for
        /// sex, region and district.
        /// </summary>
        private void ClearCmb()
        {
            // This fires cmbSex_SelectedIndexChanged, whose guard ignores -1, so chkChildAll stays
            // ticked.
            cmbSex.SelectedIndex = -1;
            cmbOblUvz.SelectedIndexChanged -= cmbOblUvz_SelectedIndexChanged;   // Mono: the first -1 lands on item 0, which would untick chkChildAll
            cmbOblUvz.SelectedIndex = -1;
            cmbOblUvz.SelectedIndexChanged += cmbOblUvz_SelectedIndexChanged;
            // The second -1, with the handler attached again, leaves the region truly empty. The
            // handler skips the untick for -1 but still hands cmbRnUvz to _cmb.
            cmbOblUvz.SelectedIndex = -1;
            // The district is cleared last, after the region change has gone through its handler.
            cmbRnUvz.SelectedIndex = -1;
        }

        /// <summary>
        /// Restores the load-time defaults of the first sex and the first region. Each assignment
        /// fires its handler and unticks chkChildAll.
        /// </summary>
        private void SetCmb()
        {
            cmbSex.SelectedIndex = 0;
            cmbOblUvz.SelectedIndex = 0;
        }

        /// <summary>
        /// Проверка правильности даты
        ///  </summary>         
        private bool ControlDate(string value)
        {
            // Any exception from the conversion is treated as an invalid date, e.g. "31.02.2024",
            // and no query runs. Parsing follows the current culture.
            try
            {
                Convert.ToDateTime(value);
            }
            catch
            {
                // The warning is shown here, so callers only need to check the returned flag.
                MessageBox.Show("Некорректное значение даты.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        #region События

        /// <summary>
        /// Only ticking acts. Unticking by hand leaves the combos empty, which still means no
        /// filter.
        /// </summary>
        private void chkChildAll_CheckedChanged(object sender, EventArgs e)
        {
            if(chkChildAll.Checked)
            {
                ClearCmb();
            }
            
        }

        /// <summary>
        /// Choosing a sex is a narrower filter than "all children", so the box is cleared. The -1
        /// set by ClearCmb is excluded to avoid undoing the tick.
        /// </summary>
        private void cmbSex_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSex.SelectedIndex != -1)
                chkChildAll.Checked = false;
        }

        private void cmbOblUvz_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbOblUvz.SelectedIndex != -1)
                chkChildAll.Checked = false;

            // Runs on every region change, including a clear to -1, so _cmb sees the district
            // combo each time the region moves.
            _cmb.cmbRnUvz = cmbRnUvz;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Each clause added below ends in " AND ", so the prefix can sit directly before the
            // fixed conditions in every query. An empty string means the whole republic.
            string where = "";

            //Проверяем правильность даты
            if (ControlDate(txtDateK.Text) == true)
            {
                // The bar is started before Maximum is known, and Maximum is assigned a few lines
                // later.
                prgBarRun();

                parameters = new List<paramItems>();
                // The date text is passed as typed, in the format accepted by ControlDate.
                parameters.Add(new paramItems("@Date", txtDateK.Text));

                // Example with sex Ж, region 3 and district 12: where becomes "k.Sex='Ж' AND
                // k.IdOBL_UVZ=3 AND k.IdRAJON_UVZ=12 AND ".
                if (cmbSex.SelectedItem != null)
                {
                    where = where + "k.Sex='" + cmbSex.SelectedItem.ToString() + "' AND ";
                }
                // int.Parse means the combo value must be integer text. Otherwise a
                // FormatException leaves this handler with the bar still shown.
                if (cmbOblUvz.SelectedValue != null)
                {
                    where = where + "k.IdOBL_UVZ=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " AND ";
                }
                if (cmbRnUvz.SelectedValue != null)
                {
                    where = where + "k.IdRAJON_UVZ=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + " AND ";
                }

                // Maximum is the number of top-level diagnoses (idSubDIA=0) plus the number of
                // sub-diagnoses, plus 2.
                prgBar.Maximum = ManagerQuery.Instance.Select("SELECT Count(dia.NAME) FROM DIAGNOZ AS dia WHERE (dia.idSubDIA=0)");
                // Example: 10 top-level and 25 sub-diagnoses give 10 + 25 + 2 = 37.
                prgBar.Maximum += ManagerQuery.Instance.Select("SELECT Count(dia.NAME) FROM DIAGNOZ AS dia WHERE (dia.idSubDIA<>0)") + 2;

                #region Заполнение датасета
                // One row per top-level diagnosis in NUM order. ChildAll counts children in
                // classes 1–12 with that diagnosis, and ChildClass1..12 split that count by class.
                // Every subquery repeats the same where prefix.
                Manager.Instance.GetReport14DiagnozTotal(parameters,
                    "SELECT dia.NUM as Num, dia.NAME as Diagnoz, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND  (k.CLASS>=1)  AND (k.CLASS<=12)) AS ChildAll," +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.CLASS=1)) AS ChildClass1, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.CLASS=2)) AS ChildClass2, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.CLASS=3)) AS ChildClass3, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.CLASS=4)) AS ChildClass4, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.CLASS=5)) AS ChildClass5, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.CLASS=6)) AS ChildClass6, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.CLASS=7)) AS ChildClass7, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.CLASS=8)) AS ChildClass8, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.CLASS=9)) AS ChildClass9, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.CLASS=10)) AS ChildClass10, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.CLASS=11)) AS ChildClass11, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (k.CLASS=12)) AS ChildClass12 " +
                    "FROM DIAGNOZ AS dia WHERE (dia.idSubDIA=0) ORDER BY dia.NUM"
                    );

                // Children with a nonzero IdINV: the outer count covers classes 1–12 and the
                // subqueries give one column per class. The result of this call is not captured in
                // this method.
                Manager.Instance.GetReport14Inv(parameters,
                    "SELECT Count(k.NUM) AS InvChildAll, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + " (k.IdINV<>0) AND (k.CLASS=1)) AS ChildClass1, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + " (k.IdINV<>0) AND (k.CLASS=2)) AS ChildClass2, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + " (k.IdINV<>0) AND (k.CLASS=3)) AS ChildClass3, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + " (k.IdINV<>0) AND (k.CLASS=4)) AS ChildClass4," +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + " (k.IdINV<>0) AND (k.CLASS=5)) AS ChildClass5, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + " (k.IdINV<>0) AND (k.CLASS=6)) AS ChildClass6, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + " (k.IdINV<>0) AND (k.CLASS=7)) AS ChildClass7, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + " (k.IdINV<>0) AND (k.CLASS=8)) AS ChildClass8, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + " (k.IdINV<>0) AND (k.CLASS=9)) AS ChildClass9, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + " (k.IdINV<>0) AND (k.CLASS=10)) AS ChildClass10, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + " (k.IdINV<>0) AND (k.CLASS=11)) AS ChildClass11, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + " (k.IdINV<>0) AND (k.CLASS=12)) AS ChildClass12 " +
                    "FROM tbl_KART AS k WHERE " + where + " k.IdINV<>0 AND (k.CLASS>=1) AND (k.CLASS<=12)"
                    );

                // The same per-class layout as the previous query, but over all children with no
                // IdINV condition. It serves as the overall totals row.
                Manager.Instance.GetReport14Child(parameters, 
                    "SELECT Count(k.NUM) AS ChildAll, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.CLASS=1)) AS ChildClass1, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.CLASS=2)) AS ChildClass2, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.CLASS=3)) AS ChildClass3, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.CLASS=4)) AS ChildClass4," +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.CLASS=5)) AS ChildClass5, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.CLASS=6)) AS ChildClass6, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.CLASS=7)) AS ChildClass7, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.CLASS=8)) AS ChildClass8, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.CLASS=9)) AS ChildClass9, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.CLASS=10)) AS ChildClass10, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.CLASS=11)) AS ChildClass11, " +
                    "(Select Count(k.NUM) from  tbl_KART AS k where  " + where + "  (k.CLASS=12)) AS ChildClass12 " +
                    "FROM tbl_KART AS k WHERE " + where + "  (k.CLASS>=1) AND (k.CLASS<=12)"
                    );

                // Sub-diagnosis rows ordered by idSubDIA, matched on both the diagnosis and the
                // sub-diagnosis. The query refers to @num, which is not among the parameters built
                // here. Only this call's result is kept.
                report14 = Manager.Instance.GetReport14(parameters,
                    "SELECT dia.idSubDIA as Num, dia.NAME as SubDiagnoz, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.CLASS>=1) AND (k.CLASS<=12)) AS ChildAll, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.CLASS=1)) AS ChildClass1, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.CLASS=2)) AS ChildClass2, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.CLASS=3)) AS ChildClass3, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.CLASS=4)) AS ChildClass4, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.CLASS=5)) AS ChildClass5, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.CLASS=6)) AS ChildClass6, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.CLASS=7)) AS ChildClass7, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.CLASS=8)) AS ChildClass8, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.CLASS=9)) AS ChildClass9, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.CLASS=10)) AS ChildClass10, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.CLASS=11)) AS ChildClass11, " +
                        "(SELECT Count (k.NUM) FROM tbl_KART AS k, tbl_DIA AS td " +
                        "WHERE " + where + " k.NUM=td.NUM AND (td.DIA=dia.NUM) AND (td.idSubDIA=dia.idSubDIA) AND (k.CLASS=12)) AS ChildClass12 " +
                    "FROM DIAGNOZ AS dia WHERE (dia.NUM=@num) AND (dia.idSubDIA<>0) ORDER BY dia.idSubDIA"
                    );

                // The header fields echo the filters. Unused filters become empty text, except the
                // region, which falls back to "Республика".
                report14.DateK = txtDateK.Text;
                report14.Sex = (cmbSex.SelectedItem != null) ? cmbSex.SelectedItem.ToString() : "";
                // The cast to cmbItems assumes the region and district combos hold cmbItems
                // objects, whose Name is the display text.
                report14.OblUvz = (cmbOblUvz.SelectedItem != null) ? ((cmbItems)cmbOblUvz.SelectedItem).Name : "Республика";
                report14.RnUvz = (cmbRnUvz.SelectedItem != null) ? ((cmbItems)cmbRnUvz.SelectedItem).Name : "";
                #endregion

                prgBarStop();
                Application.DoEvents();

                // The wait cursor covers the export, during which the UI thread is blocked in
                // Join.
                this.Cursor = Cursors.WaitCursor;

                #region Print Excel
                // The template is read from a fixed subfolder of the user's roaming
                // ApplicationData folder.
                string templatePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ZalreNix\ReportForm\ТАБЛ_14.xlt";

                PrintReport14 printer = new PrintReport14(templatePath, report14);
                // The export runs on a fresh thread. Join makes the call synchronous, so the form
                // receives no messages until it finishes.
                Thread t = new Thread(printer.ExportToExcel);
                t.Start();
                t.Join();
                #endregion

                this.Cursor = Cursors.Default;
                // Brings this form back to the front after the export before the completion
                // message is shown.
                Activate();
                MessageBox.Show("Экспорт данных в Excel завершен.");
            }
        }

        #endregion

    }
}
