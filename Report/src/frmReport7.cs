using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using Report.Entities;
using Report.Core;
using Report.Print;

namespace Report
{
    public partial class frmReport7 : Form
    {
        #region var members

        //учавствующих в фильтрации запроса над базой данных
        List<paramItems> parameters;

        // Отчет7
        private Entities.Report7 report7;
        #endregion

        #region var props

        #endregion

        #region var event

        #endregion
        public frmReport7()
        {
            InitializeComponent();
        }

        private void frmReport7_Load(object sender, EventArgs e)
        {
            // The reference date defaults to 15.09 of the current year.
            this.txtDateK.Text = "15.09." + DateTime.Now.Year;
            // The first sex is selected at load, so while "all children" is unchecked a sex filter
            // is always applied.
            SetCmb();

            prgBar.Visible = false;
        }

        #region member

        private void prgBarRun()
        {
            // The bar is reset on every run, so a second print starts from the beginning and each
            // callback advances it by one.
            prgBar.Minimum = 1;
            prgBar.Value = 1;
            prgBar.Step = 1;

            btnPrint.Enabled = false;
            prgBar.Visible = true;
            // ProgressBarOn is handed to Manager as the step callback. DoEvents lets the bar
            // appear before the long query blocks the UI thread.
            Manager.Instance.RegPrgBar(ProgressBarOn);
            System.Windows.Forms.Application.DoEvents();
        }

        private void prgBarStop()
        {
            prgBar.Visible = false;
            System.Windows.Forms.Application.DoEvents();
            btnPrint.Enabled = true;
        }

        private void ProgressBarOn()
        {
            // The query runs on the UI thread, so messages are pumped here to keep the form
            // repainting between steps.
            System.Windows.Forms.Application.DoEvents();
            prgBar.PerformStep();
        }

        private void ClearCmb()
        {
            // Combobox "Пол"
            cmbSex.SelectedIndex = -1;
        }
        private void SetCmb()
        {
            // Combobox "Пол"
            cmbSex.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns true only when the text converts to a DateTime under the current culture.
        /// Otherwise it warns the user and returns false.
        /// </summary>
        private bool ControlDate(String value)
        {
            try
            {
                Convert.ToDateTime(value);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Некорректное значение даты.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }
        #endregion

        #region event

        #endregion

        /// <summary>
        /// Checking hides the sex choice and clears it so no filter is added. Unchecking reselects
        /// the first item.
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
            string sex = "";
            // An invalid date stops the run before the bar or the database is touched.
            if (!ControlDate(txtDateK.Text))
            {
                return;
            }

            prgBarRun();

            // Запрос для ProgressBar, который высчитывает максимум шагов для обработки
            prgBar.Maximum = ManagerQuery.Instance.Select(
            "SELECT Count (obl.OB) " +
            "FROM SOATO AS obl " +
            "WHERE  (obl.KRN=0) and (obl.OB<40)");

            //запрос по таблицам выполняется с указанными параметрами
            parameters = new List<paramItems>();
            // Every subquery counts a child as six or older when DATE_BORN is on or before this
            // date minus six years.
            parameters.Add(new paramItems("@Date", txtDateK.Text));

            // SelectedItem is null only after "all children" is checked, because that clears the
            // selection to index -1.
            if (cmbSex.SelectedItem != null)
            {
                // The fragment ends with "AND " because it is placed before the first condition of
                // every subquery. When no sex is selected it stays empty, and each WHERE then
                // begins with the region match.
                sex += "k.Sex='" + cmbSex.SelectedItem.ToString() + "' AND ";
            }

            // Each subquery is tied to the current region row by k.IdOBL_UVZ=obl.OB. The outer
            // FROM and WHERE match the count query above, so prgBar.Maximum equals the number of
            // rows returned here.
            report7 = Manager.Instance.GetReport7(parameters,
            "SELECT obl.NAIMENOVAN AS OblUvz, " +

            // Всего детей независимо от вида специального обучения (без ограничения по возрасту).
            "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + sex + " k.IdOBL_UVZ=obl.OB) AS ChildAll, " +

            // Всего детей независимо от вида специального обучения (от 6 лет).
            "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + sex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date]))) AS ChildYear6All, " +

            // из них инвалиды (от 6 лет).
            "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + sex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND k.IdINV<>0) AS Year6Inv, " +

            // из них, обычных классах, в том числе в школах для обучения по специальной програме детей с НФР, имеющих задержку психических функций (от 6 лет).
            "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + sex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND (k.IdLEARN_UVZ<>5 AND k.IdLEARN_UVZ<>6 AND k.IdLEARN_UVZ<>7) AND (tu.TUVZ=3)) AS Year6UsualClass, " +

            // из них, специальных классах (для обучения по специальной програме детей с НФР, имеющих ЗПФ) (от 6 лет);
            "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + sex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND k.IdLEARN_UVZ=5) AS Year6SpecClass, " +

            // из них, специальных классах для обучения детей с НФР, имеющих интеллектуальное недоразвитие (от 6 лет).
            "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + sex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND k.IdLEARN_UVZ=6) AS Year6IntClass, " +

            // из них, специальных школах (специальных/коррекционных), в том числе ВШ и СШ (от 6 лет).
            "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + sex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
            " AND (((tu.TUVZ=2) AND (tu.idVid=4)) OR ((tu.TUVZ=2) AND (tu.idVid=5)) OR ((tu.TUVZ=2) AND (tu.idVid=6)) OR ((tu.TUVZ=2) AND (tu.idVid=7)))) AS Year6SpecSchool, " +

            // из них, получающие образование в лицеях/колледжах и вузах (в том числе поступившие в 2013 году) на Обычных курсах (от 6 лет).
            "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + sex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
            " AND ((tu.TUVZ=8) OR (tu.TUVZ=9) OR (tu.TUVZ=10))) AS Year6PtuzSsuzVuz, " +

            // в том числе, на дому (от 6 лет);
            "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + sex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND ((k.IdLEARN_UVZ=3) OR (k.IdLEARN_UVZ=7) OR (k.IdLEARN_UVZ=8) OR (k.IdLEARN_CKRO=1) OR (k.IdLEARN_CKRO=2))) AS Year6Dom, " +

            // из них, по надомному обучению.
            "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + sex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date]))" +
            " AND (((tu.TUVZ=5) AND (tu.idVid=2)) OR ((tu.TUVZ=15) AND (tu.idVid=1))  OR ((tu.TUVZ=16) AND (tu.idVid=1)))) AS Year6DetDom, " +

            // из них, в том числе, с использованием дистанционного обучения;
            "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + sex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND ((k.IdLEARN_UVZ=4) OR (k.IdLEARN_UVZ=9))) AS Year6Kpp, " +

            // из них, Костанайский центр лечебной и трудовой адаптации (от 6 лет).
            "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + sex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
            " AND ((tu.TUVZ=2) AND (tu.idVid=8))) AS Year6CKRO, " +

            // из них, не посещают учебные заведения по [уважительным] и [неуважительным] причинам (от 6 лет).
            "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + sex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
            " AND (((tu.TUVZ=17) AND (tu.idVid=1)) OR ((tu.TUVZ=17) AND (tu.idVid=2)))) AS Year6NoLearn, " +

            // из них, в общеобразовательных учреждениях (от 6 лет).
            "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + sex + " k.IdOBL_UVZ=obl.OB AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
            " AND ((tu.TUVZ=1) OR ((tu.TUVZ=2) AND (tu.idVid=2)))) AS Year6Ddu " +

            "FROM SOATO AS obl " +
            "WHERE (obl.KRN=0) and (obl.OB<40)");

            report7.DateK = txtDateK.Text;
            // An empty Sex marks a report covering all children.
            report7.Sex = cmbSex.SelectedItem != null ? cmbSex.SelectedItem.ToString() : "";

            prgBarStop();

            Application.DoEvents();

            this.Cursor = Cursors.WaitCursor;
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\ZalreNix\ReportForm\ТАБЛ_7.xlt";
            PrintReport7 print = new PrintReport7(path, this.report7);
            // Join blocks the UI thread until the export ends, so the completion message appears
            // only after Excel is filled.
            Thread newthr = new Thread(print.ExportToExcel);
            newthr.Start();
            newthr.Join();

            this.Cursor = Cursors.Default;
            // Activate brings the form back to the front after the export.
            this.Activate();
            MessageBox.Show("Экспорт данных в Excel завершен.");
        }
    }
}
