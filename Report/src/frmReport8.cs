/*
 * Collects the parameters for report 8 and exports the result to an Excel template. The user picks
 * a reporting date, a sex or "all children", an oblast and optionally a district. On Print, the
 * handler checks the date and oblast, then chooses one of two SQL query pairs. With a district
 * chosen, it builds one row per institution of that district; without one, it builds one row per
 * district of the oblast. A count query sizes the progress bar, Manager.Instance.GetReport8 fills
 * a Report8, and PrintReport8 writes it to the template on a worker thread that the handler waits
 * for.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

using Report.Core;
using Report.Entities;
using Report.Print;

namespace Report
{
    public partial class frmReport8 : Form
    {
        #region ПОЛЯ И МЕТОДЫ

        #region ПОЛЯ

        /// <summary>
        /// Helper that receives cmbOblUvz and cmbRnUvz in the Load handler and again on every
        /// oblast change.
        /// </summary>
        CmbManager _cmb;

        // коллекция параметров запроса
        private List<paramItems> parameters;

        /// <summary>
        /// Result of the last Print run; replaced on each click and handed to PrintReport8.
        /// </summary>
        private Report8 report8;

        #endregion

        #region КОНСТРУКТОРЫ

        /// <summary>
        /// _cmb is created before InitializeComponent, so it already exists when the Load handler
        /// hands the combo boxes to it.
        /// </summary>
        public frmReport8()
        {
            this._cmb = new CmbManager();
            InitializeComponent();
        }

        #endregion

        #region ОБРАБОТЧИКИ СОБЫТИЙ

        /// <summary>
        /// Форма-загрузка
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmReport8_Load(object sender, EventArgs e)
        {
            // Defaults the reporting date to the 15th of September of the current year, e.g.
            // "15.09.Y" for year Y; the text goes through the "00/00/0000" mask.
            txtDateK.Text = "15.09." + DateTime.Now.Year.ToString();

            // The bar stays hidden until prgBarRun shows it for a Print run.
            this.prgBar.Visible = false;

            //инициализация комбобоксов
            this._cmb.cmbOblUvz = this.cmbOblUvz;
            this._cmb.cmbRnUvz = this.cmbRnUvz;

            // Selects "М", the first of the two fixed items, so a sex filter is applied by
            // default.
            cmbSex.SelectedIndex = 0;
            // cmbOblUvz must already hold at least one item here, or index 0 throws. Changing the
            // index also raises cmbOblUvz_SelectedIndexChanged, which hands cmbRnUvz to _cmb
            // again.
            cmbOblUvz.SelectedIndex = 0;
        }

        /// <summary>
        /// Протолкнуть ProgressBar
        /// </summary>
        private void prgBarRun()
        {
            // The bar starts at 1. btnPrint_Click sets Maximum afterwards from the count query,
            // and each step adds 1.
            this.prgBar.Minimum = 1;
            this.prgBar.Value = 1;
            this.prgBar.Step = 1;
            // The button is disabled while the queries run, so clicks picked up by the DoEvents
            // calls cannot start a second run.
            this.btnPrint.Enabled = false;
            this.prgBar.Visible = true;
            // Hands ProgressBarOn to Manager.Instance as a Manager.ProgressBar delegate; each call
            // of that delegate advances the bar by one step.
            Manager.Instance.RegPrgBar(new Manager.ProgressBar(ProgressBarOn));
            // Lets the bar and the disabled button repaint before the long queries block the UI
            // thread.
            Application.DoEvents();
        }

        /// <summary>
        /// Остановить ProgressBar
        /// </summary>
        private void prgBarStop()
        {
            // The bar is hidden and repainted first. The button is re-enabled only after DoEvents,
            // so clicks queued while it was disabled find it inactive.
            this.prgBar.Visible = false;
            Application.DoEvents();
            this.btnPrint.Enabled = true;
        }

        /// <summary>
        /// Пошаговое выполнение ProgressBar
        /// </summary>
        private void ProgressBarOn()
        {
            // Messages are pumped on every step because the queries run on the UI thread.
            // PerformStep adds Step to Value and stops at Maximum.
            Application.DoEvents();
            this.prgBar.PerformStep();
        }

        /// <summary>
        /// Сбросить комбобоксы пола и района
        /// </summary>
        private void ClearCmb()
        {
            // With index -1, SelectedItem is null, so btnPrint_Click leaves whereSex empty and
            // counts both sexes.
            this.cmbSex.SelectedIndex = -1;
            // With no district selected, SelectedValue is null and btnPrint_Click uses the
            // per-district branch for the whole oblast.
            this.cmbRnUvz.SelectedIndex = -1;
            this.cmbRnUvz.SelectedIndex = -1;   // Mono: the first -1 lands on item 0
        }

        /// <summary>
        /// Restores the first sex item after "Все дети" is unchecked. The district selection that
        /// ClearCmb removed is not restored.
        /// </summary>
        private void SetCmb()
        {
            this.cmbSex.SelectedIndex = 0;
        }

        /// <summary>
        /// Контроль ДАТЫ
        /// </summary>
        /// <param name="value">выбранное значение</param>
        /// <returns>логическое значение</returns>
        private bool ControlDate(String value)
        {
            // Convert.ToDateTime parses with the current culture. Any exception counts as an
            // invalid date, e.g. a half-filled mask such as "12.  .". The parsed value is
            // discarded, and the raw text becomes @Date.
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
        /// Only a null value fails this check; the message always speaks of the oblast, since that
        /// is the one value passed in.
        /// </summary>
        private bool CheckField(object value)
        {
            if (value == null)
            {
                MessageBox.Show("Вы не выбрали область учреждения.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
                return true;
        }

        #endregion

        #region ОБРАБОТЧИКИ СОБЫТИЙ COMBOBOX'AB

        /// <summary>
        /// Обработка события выбора флажка "Все дети"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkChildAll_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box clears sex and district, so the report counts both sexes across
            // every district of the oblast.
            if (this.chkChildAll.Checked == true)
            {
                this.ClearCmb();
                this.lblSex.Visible = false;
                this.cmbSex.Visible = false;
            }
            else
            {
                // Unchecking shows the sex selector again with its first item selected, and the
                // sex filter applies again.
                this.SetCmb();
                this.lblSex.Visible = true;
                this.cmbSex.Visible = true;
            }
        }

        /// <summary>
        /// Заполнить ComboBox районов выбранной области
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbOblUvz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every change of oblast, including the one raised by the Load handler.
            this._cmb.cmbRnUvz = this.cmbRnUvz;
        }

        #endregion

        #region ОБРАБОТЧИКИ СОБЫТИЙ BUTTON'OB

        /// <summary>
        /// Обработка события кнопки 'btnPrint => Печать'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            #region ПЕРЕМЕННЫЕ

            // Either empty or a "k.Sex='…' AND " prefix. It is spliced before the first condition
            // of every subquery in both query branches.
            String whereSex = "";
            // Count query for the progress bar. It uses the same table and WHERE as the outer
            // query of strsql, so Maximum equals the number of report rows.
            String strsqlControl = "";

            // Reused first for the sex item, then for the district value; each use picks the
            // filter and the query branch.
            object value;

            // SQL-запрос, который выдает  значения по параметрам 
            String strsql;

            // имя файла-макета неструктурированного отчета
            string sFileName;

            // печатаем этот класс
            PrintReport8 pr;

            #endregion

            #region КОНСТРУКЦИЯ

            //контроль даты
            if (!this.ControlDate(txtDateK.Text)) return;

            //контроль значений комбобокса
            if (!this.CheckField(cmbOblUvz.SelectedValue)) return;

            // прокрутим ProgressBar
            this.prgBarRun();

            #region Параметры запроса

            // список параметров для запроса
            parameters = new List<paramItems>();

            //дата расчета
            parameters.Add(new paramItems("@Date", this.txtDateK.Text));

            //пол
            value = this.cmbSex.SelectedItem;
            // With "Ж" selected, whereSex becomes "k.Sex='Ж' AND ", and every subquery then ends
            // with "… WHERE k.Sex='Ж' AND k.IdOBL_UVZ=…".
            if (value != null)
                whereSex = whereSex + "k.Sex='" + value.ToString() + "' AND ";

            //район учреждения
            value = cmbRnUvz.SelectedValue;
            // A district value selects the per-institution branch; null selects the per-district
            // branch.
            if (value != null)
            {
                // Counts the institutions in tbl_UVZNAME of the chosen oblast and district. Both
                // SelectedValues must parse as int, or int.Parse throws before any query runs.
                strsqlControl = "SELECT Count (uvz.NNP) " +
                    "FROM tbl_UVZNAME AS uvz WHERE " +
                    "(uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") " +
                    "And " +
                    "(uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ")";

                // One row per institution, ordered by name. Each column is a correlated subquery
                // on tbl_KART matched on oblast, district and institution number. Every column
                // except ChildAll keeps only children born on or before @Date minus six years. For
                // @Date 15.09.Y, a child born 15.09.(Y-6) is counted and one born 16.09.(Y-6) is
                // not. Columns counting tu.TUVZ through the join count tbl_TUVZ rows, so one child
                // can add more than one.
                strsql = "SELECT " +
                    "uvz.NAME as RegionUvz, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP) AS ChildAll, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                    " AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date]))) AS ChildYear6All, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND k.IdINV<>0) AS Year6Inv, " +

                    "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL " +
                    "And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
                    " AND (k.IdLEARN_UVZ<>5 AND k.IdLEARN_UVZ<>6 AND k.IdLEARN_UVZ<>7) " +
                    " AND (tu.TUVZ=3)) AS Year6UsualClass, " +

                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND k.IdLEARN_UVZ=5) AS Year6SpecClass, " +

                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND k.IdLEARN_UVZ=6) AS Year6IntClass, " +

                    "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL " +
                    "And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
                    " AND (((tu.TUVZ=2) AND (tu.idVid=4)) OR ((tu.TUVZ=2) AND (tu.idVid=5)) OR ((tu.TUVZ=2) AND (tu.idVid=6)) OR ((tu.TUVZ=2) AND (tu.idVid=7)))) AS Year6SpecSchool, " +

                    "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu " +
                    "ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
                    " AND ((tu.TUVZ=8) OR (tu.TUVZ=9) OR (tu.TUVZ=10))) AS Year6PtuzSsuzVuz, " +

                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND ((k.IdLEARN_UVZ=3) OR (k.IdLEARN_UVZ=7) OR (k.IdLEARN_UVZ=8) OR (k.IdLEARN_CKRO=1) OR (k.IdLEARN_CKRO=2))) AS Year6Dom, " +

                    "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu " +
                    "ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date]))" +
                    " AND (((tu.TUVZ=5) AND (tu.idVid=2)) OR ((tu.TUVZ=15) AND (tu.idVid=1)) " +
                    " OR ((tu.TUVZ=16) AND (tu.idVid=1)))) AS Year6DetDom, " +

                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND ((k.IdLEARN_UVZ=4) OR (k.IdLEARN_UVZ=9))) AS Year6Kpp, " +

                    "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu " +
                    "ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
                    " AND ((tu.TUVZ=2) AND (tu.idVid=8))) AS Year6CKRO, " +

                    "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu " +
                    "ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
                    " AND (((tu.TUVZ=17) AND (tu.idVid=1)) OR ((tu.TUVZ=17) AND (tu.idVid=2)))) AS Year6NoLearn, " +

                    " (SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu " +
                    "ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
                    " AND ((tu.TUVZ=1) OR ((tu.TUVZ=2) AND (tu.idVid=2)))) AS Year6Ddu " +

                    "FROM tbl_UVZNAME AS uvz WHERE (uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") " +
                    "And (uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ") ORDER BY uvz.NAME";
            }
            else
            {
                // Counts the districts of the oblast in SOATO. The row with KRN 0 is excluded, as
                // it is in the outer query of strsql.
                strsqlControl = "SELECT Count (rn.KRN) FROM SOATO AS rn WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " And rn.KRN<>0)";

                // Same columns as the institution branch, but each subquery is matched on oblast
                // and district only. Rows are sorted by district code before name, not by name as
                // in the institution branch.
                strsql = "SELECT " +
                    "rn.NAIMENOVAN as RegionUvz, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN) AS ChildAll, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                    " AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date]))) AS ChildYear6All, " +
                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND k.IdINV<>0) AS Year6Inv, " +

                    "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB " +
                    "And k.IdRAJON_UVZ=rn.KRN AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
                    " AND (k.IdLEARN_UVZ<>5 AND k.IdLEARN_UVZ<>6 AND k.IdLEARN_UVZ<>7) " +
                    " AND (tu.TUVZ=3)) AS Year6UsualClass, " +

                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND k.IdLEARN_UVZ=5) AS Year6SpecClass, " +

                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE  " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND k.IdLEARN_UVZ=6) AS Year6IntClass, " +

                    "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB " +
                    "And k.IdRAJON_UVZ=rn.KRN AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
                    " AND (((tu.TUVZ=2) AND (tu.idVid=4)) OR ((tu.TUVZ=2) AND (tu.idVid=5)) OR ((tu.TUVZ=2) AND (tu.idVid=6)) OR ((tu.TUVZ=2) AND (tu.idVid=7)))) AS Year6SpecSchool, " +

                    "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu " +
                    "ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
                    " AND ((tu.TUVZ=8) OR (tu.TUVZ=9) OR (tu.TUVZ=10))) AS Year6PtuzSsuzVuz, " +

                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND ((k.IdLEARN_UVZ=3) OR (k.IdLEARN_UVZ=7) OR (k.IdLEARN_UVZ=8) OR (k.IdLEARN_CKRO=1) OR (k.IdLEARN_CKRO=2))) AS Year6Dom, " +

                    "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu " +
                    "ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date]))" +
                    " AND (((tu.TUVZ=5) AND (tu.idVid=2)) OR ((tu.TUVZ=15) AND (tu.idVid=1)) " +
                    " OR ((tu.TUVZ=16) AND (tu.idVid=1)))) AS Year6DetDom, " +

                    "(SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) AND ((k.IdLEARN_UVZ=4) OR (k.IdLEARN_UVZ=9))) AS Year6Kpp, " +

                    "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu " +
                    "ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
                    " AND ((tu.TUVZ=2) AND (tu.idVid=8))) AS Year6CKRO, " +

                    "(SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu " +
                    "ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
                    " AND (((tu.TUVZ=17) AND (tu.idVid=1)) OR ((tu.TUVZ=17) AND (tu.idVid=2)))) AS Year6NoLearn, " +

                    " (SELECT Count(tu.TUVZ) FROM tbl_KART AS k INNER JOIN tbl_TUVZ AS tu " +
                    "ON k.NUM=tu.NUM WHERE " + whereSex + " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN " +
                    "AND (k.DATE_BORN<=DateAdd('yyyy',-6,[@Date])) " +
                    " AND ((tu.TUVZ=1) OR ((tu.TUVZ=2) AND (tu.idVid=2)))) AS Year6Ddu " +

                    "FROM SOATO AS rn WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " And rn.KRN<>0) ORDER BY rn.OB, rn.KRN, rn.NAIMENOVAN";
            }

            //кол-во записей для ProgressBar
            this.prgBar.Maximum = ManagerQuery.Instance.Select(strsqlControl);

            #endregion

            #region Cбор данных

            // Runs strsql with @Date bound from parameters. prgBar.Maximum must already be set,
            // since the bar's delegate was registered in prgBarRun.
            report8 = Manager.Instance.GetReport8(parameters, strsql);

            // The date text is stored as entered, in the same form it had as @Date.
            report8.DateK = this.txtDateK.Text;
            // An empty Sex means "all children"; it is empty whenever ClearCmb removed the
            // selection.
            report8.Sex = this.cmbSex.SelectedItem != null ? this.cmbSex.SelectedItem.ToString() : "";
            // Oblast and district items are cast to cmbItems, so the combo boxes must hold
            // cmbItems objects; an empty district name marks the per-district branch.
            report8.OblUvz = this.cmbOblUvz.SelectedItem != null ? ((cmbItems)this.cmbOblUvz.SelectedItem).Name : "";
            report8.RnUvz = this.cmbRnUvz.SelectedItem != null ? ((cmbItems)this.cmbRnUvz.SelectedItem).Name : "";
            #endregion

            // остановим ProgressBar
            this.prgBarStop();
            // Pumps messages once more so the hidden bar and the re-enabled button are repainted
            // before the export starts.
            Application.DoEvents();

            #endregion

            #region Генерация отчёта

            //курсор в режим ожидания
            this.Cursor = Cursors.WaitCursor;

            //файл отчета
            sFileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ZalreNix" + @"\ReportForm" + @"\ТАБЛ_8.xlt";

            //печатаем
            pr = new PrintReport8(sFileName, report8);

            //Запуск процесса
            Thread thr = new Thread(pr.ExportToExcel);
            // Join blocks this handler until ExportToExcel returns. The cursor reset and the
            // completion message therefore follow the export, and the form does not repaint
            // meanwhile.
            thr.Start(); thr.Join();

            //курсор в обычный режим
            this.Cursor = Cursors.Default;

            //обновим свойства формы
            this.Activate();

            // Shown after Join, whenever ExportToExcel returns without throwing.
            MessageBox.Show("Экспорт данных в Excel завершен.");

            #endregion
        }

        #endregion
        #endregion
    }
}
