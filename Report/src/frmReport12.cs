/*
 * A report form lets the user pick a date, sex or "all children", a region and optionally a
 * district, plus diagnoses from a checkable tree, and exports counts of children by school class
 * to an Excel template. On Print, btnPrint_Click validates the inputs and builds the diagnosis
 * filter from the checked tree nodes. It then builds one SQL statement whose rows are either the
 * institutions of the chosen district or the districts of the chosen region. Manager.Instance runs
 * that statement into a Report12, with ProgressBarOn registered as its progress callback, and
 * PrintReport12 writes the result to the template on a separate thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using Report.Core;
using Report.Entities;
using Report.Print;

namespace Report
{
    public partial class frmReport12 : Form
    {
        /// <summary>
        /// Gets the diagnosis tree control in frmReport12_Load; nothing else in this form reads it.
        /// </summary>
        ChkManager _chk;
        /// <summary>
        /// Receives the region and district combo boxes in frmReport12_Load, and the district box
        /// again each time the region selection changes.
        /// </summary>
        CmbManager _cmb;
        List<paramItems> parameters;
        /// <summary>
        /// Holds the last report built by a Print click; it is passed to PrintReport12 for export.
        /// </summary>
        Report12 report12;

        /// <summary>
        /// The managers exist before InitializeComponent, but the controls are handed to them only
        /// in frmReport12_Load, after the designer has created them.
        /// </summary>
        public frmReport12()
        {
            _chk = new ChkManager();
            _cmb = new CmbManager();

            InitializeComponent();
        }

        private void frmReport12_Load(object sender, EventArgs e)
        {
            _chk.chkTreeDia = chkTreeDia;

            // Fills the date mask with day 15 of month 09 of the current year, the default "as of"
            // date.
            txtDateK.Text = "15.09." + DateTime.Now.Year.ToString();
            prgBar.Visible = false;

            //заполнение ComboBox
            _cmb.cmbOblUvz = cmbOblUvz;
            _cmb.cmbRnUvz = cmbRnUvz;

            // Setting the region index after _cmb.cmbOblUvz is assigned needs at least one item in
            // the list, or WinForms throws ArgumentOutOfRangeException. Because the index moves
            // off -1, SelectedIndexChanged fires and hands the district box to _cmb.
            cmbSex.SelectedIndex = 0;
            cmbOblUvz.SelectedIndex = 0;            
        }
        
        /// <summary>
        /// Clears only the direct children of the node; grandchildren keep their state. Each child
        /// set to false raises AfterCheck again, which re-enters chkTreeDia_AfterCheck for that
        /// child.
        /// </summary>
        private void UncheckChildNodes(TreeNode node)
        
        {
            if (node.Nodes.Count == 0) return;
            foreach (TreeNode childNode in node.Nodes)
            {
                if (childNode.Checked) childNode.Checked = false;
            }
        }

        /// <summary>
        /// Resets the bar to its minimum and disables Print so a second click cannot start another
        /// build. It then registers ProgressBarOn with Manager.Instance, so each invocation of that
        /// callback steps the bar by one.
        /// </summary>
        private void prgBarRun()
        {
            prgBar.Minimum = 1;
            prgBar.Value = 1;
            prgBar.Step = 1;

            btnPrint.Enabled = false;
            prgBar.Visible = true;

            Manager.Instance.RegPrgBar(ProgressBarOn);
            // Pumps pending messages so the now-visible bar and the disabled button are painted
            // before the long query work starts.
            Application.DoEvents();            
        }

        /// <summary>
        /// Every exit from btnPrint_Click after prgBarRun goes through here, so Print is enabled
        /// again, including the early returns on missing diagnoses.
        /// </summary>
        private void prgBarStop()
        {
            prgBar.Visible = false;
            Application.DoEvents();
            btnPrint.Enabled = true;
        }

        #region другие методы
        /// <summary>
        /// Progress callback: it processes pending UI messages first so the form stays responsive,
        /// then advances the bar by Step (1).
        /// </summary>
        private void ProgressBarOn()
        {
            Application.DoEvents();
            prgBar.PerformStep();
        }

        /// <summary>
        /// Leaving sex unselected makes cmbSex.SelectedItem null, so btnPrint_Click adds no k.Sex
        /// condition and stores an empty Sex. Leaving the district unselected makes SelectedValue
        /// null, which switches the query to rows per district of the whole region.
        /// </summary>
        private void ClearCmb()
        {
            cmbSex.SelectedIndex = -1;
            cmbRnUvz.SelectedIndex = -1;
            cmbRnUvz.SelectedIndex = -1;   // Mono: the first -1 lands on item 0
        }

        /// <summary>
        /// Restores the first sex entry when "all children" is cleared, so a sex filter applies
        /// again; the district stays unselected.
        /// </summary>
        private void SetCmb()
        {
            cmbSex.SelectedIndex = 0;
        }

        /// <summary>
        /// Parses with the current culture. Any failure, such as a half-filled mask or an
        /// impossible day, shows a warning and returns false, which stops the Print checks.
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
        /// A null SelectedValue means no region is selected; the caller uses the value later with
        /// int.Parse in the SQL text, so it must not be null.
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

        /// <summary>
        /// Receives the number of top-level tree nodes, not the number of checked ones, so it
        /// rejects only an empty tree; an empty checked selection is caught later in
        /// btnPrint_Click.
        /// </summary>
        private bool CheckDiagnoz(int value)
        {
            if (value == 0)
            {
                MessageBox.Show("Вы не выбрали диагноз.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
                return true;
        }
        #endregion

        #region события элементов формы (главная форма)
        //при снятии выбора развернутого узла снимается выбор всех дочерних узлов
        //и узел сворачивается, иначе узел разворачивается
        private void chkTreeDia_AfterCheck(object sender, TreeViewEventArgs e)
        {
            //expand
            if (e.Node.IsExpanded)
            {
                // Unchecking an expanded node clears its direct children and collapses it.
                // Checking a node, or any change to a collapsed node, expands it so its
                // subdiagnoses become visible.
                if (!e.Node.Checked) 
                { 
                    UncheckChildNodes(e.Node);
                    e.Node.Collapse(); 
                }
                else e.Node.Expand();
            }
            else
                e.Node.Expand();
        }

        //checkbox все дети
        private void chkChildAll_CheckedChanged(object sender, EventArgs e)
        {
            // "All children" hides the sex choice and clears both sex and district through
            // ClearCmb; unchecking it restores the first sex entry and shows the controls again.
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

        //событие после выбора значения области учреждения
        private void cmbOblUvz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Gives the district box to _cmb again after each region change; the form itself does
            // not load districts.
            _cmb.cmbRnUvz = cmbRnUvz;
        }

        //кнопка Печать
        private void btnPrint_Click(object sender, EventArgs e)
        {
            #region проверки
            //флаг для проверки наличия диагноза
            bool flag = false;

            // The && chain stops at the first failing check, so only one warning is shown per
            // click.
            if (ControlDate(txtDateK.Text) &&
                CheckField(cmbOblUvz.SelectedValue) &&
                CheckDiagnoz(chkTreeDia.Nodes.Count))
            #endregion
            {
                prgBarRun();

                parameters = new List<paramItems>();

                parameters.Add(new paramItems("@Date", txtDateK.Text));

                // Every selected diagnosis adds its own tbl_DIA alias to this FROM list, joined to
                // the card k by NUM.
                string from_tables = "tbl_KART AS k";
                string select_diag = "";

                string sqlCount = "";

                string select = "";

                ArrayList listDiag = new ArrayList();
                Report12Diagnoz diag;

                // Numbers the tbl_DIA aliases td1, td2, …, and is increased once per alias, so
                // alias names never repeat within one query.
                int num = 1;

                // The opening bracket is closed by "1=1)" after the loop. That closing term
                // absorbs the trailing " AND " of the last diagnosis term and also gives a fixed
                // string to compare when nothing was chosen.
                select_diag += "(";
                //списки Диагнозов и подДиагнозов
                foreach (TreeNode parentNode in chkTreeDia.Nodes)
                {
                    if (parentNode.Checked)
                    {
                        // A checked diagnosis with subdiagnoses contributes one term per checked
                        // child. For example, parent Name 3 with children 1 and 4 checked gives
                        // td1 with DIA=3 and idSubDIA=1, and td2 with DIA=3 and idSubDIA=4.
                        // Because the terms are ANDed, a card must match every chosen item.
                        if (parentNode.Nodes.Count != 0)
                        {
                            foreach (TreeNode childNode in parentNode.Nodes)
                            {
                                if (childNode.Checked)
                                {
                                    diag = new Report12Diagnoz();

                                    from_tables += ", tbl_DIA AS td" + num.ToString();
                                    // Node Name values go through int.Parse, so a non-numeric name
                                    // throws FormatException here instead of reaching the SQL
                                    // text.
                                    select_diag += "(k.NUM=td" + num.ToString() + ".NUM and td" + num.ToString() +
                                                    ".DIA=" + int.Parse(parentNode.Name) +
                                                    " and td" + num.ToString() +
                                                    ".idSubDIA=" + int.Parse(childNode.Name) + ") AND ";
                                    num++;

                                    flag = true;

                                    diag.Dia = parentNode.Text;
                                    diag.SubDia = childNode.Text;
                                    listDiag.Add(diag);
                                }
                            }

                            // flag is still false only if this checked parent had children but
                            // none of them was checked. The build then stops with a warning that
                            // names this parent.
                            if (!flag)
                            {
                                prgBarStop();
                                MessageBox.Show("Вы не выбрали детализированный перечень диагнозов для " + parentNode.Text + ".", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        else
                        {
                            // A checked diagnosis with no subnodes matches on DIA alone, and its
                            // Report12Diagnoz keeps SubDia null, which changes how it is printed
                            // below.
                            diag = new Report12Diagnoz();

                            from_tables += ", tbl_DIA AS td" + num.ToString();
                            select_diag += "(k.NUM=td" + num.ToString() + ".NUM and td" + num.ToString() +
                                           ".DIA=" + int.Parse(parentNode.Name) + ") AND ";
                            num++;

                            diag.Dia = parentNode.Text;
                            listDiag.Add(diag);
                        }
                    }

                    // Reset after each top-level node so one parent's checked children do not
                    // satisfy the check for the next parent.
                    flag = false;
                }

                select_diag += "1=1) AND ";


                // The filter still equals "(1=1) AND " only when no top-level node was checked.
                if (select_diag == "(1=1) AND ")
                {
                    prgBarStop();
                    MessageBox.Show("Вы не выбрали диагноз!", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    //все дети или нет
                    if (cmbSex.SelectedItem != null)
                    {
                        // The selected item is the literal "М" or "Ж" from the designer list. Like
                        // the diagnosis terms, it ends with " AND " so the correlation conditions
                        // can follow directly.
                        select_diag += "k.Sex='" + cmbSex.SelectedItem.ToString() + "' AND ";
                    }

                    // With a district selected, the rows are the institutions in tbl_UVZNAME for
                    // that region and district. Each subquery counts cards whose region, district
                    // and NUVZ match the institution row.
                    if (cmbRnUvz.SelectedValue != null)
                    {
                        // Counts the rows the main query will return; this count sizes the
                        // progress bar.
                        sqlCount = "SELECT Count (uvz.NNP) " +
                                   "FROM tbl_UVZNAME AS uvz " +
                                   "WHERE (uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") And (uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ")";

                        // ChildAll counts classes 1 to 12 together, and ChildClass1…ChildClass12
                        // count each class separately. All thirteen columns share the same FROM
                        // list and diagnosis and sex filter.
                        select = "SELECT uvz.NAME as RegionUvz, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                                 " AND (k.CLASS>=1)  AND (k.CLASS<=12)) AS ChildAll, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                                 " AND (k.CLASS=1))  AS ChildClass1, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                                 " AND (k.CLASS=2))  AS ChildClass2, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                                 " AND (k.CLASS=3))  AS ChildClass3, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                                 " AND (k.CLASS=4))  AS ChildClass4, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                                 " AND (k.CLASS=5))  AS ChildClass5, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                                 " AND (k.CLASS=6))  AS ChildClass6, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                                 " AND (k.CLASS=7))  AS ChildClass7, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                                 " AND (k.CLASS=8))  AS ChildClass8, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                                 " AND (k.CLASS=9))  AS ChildClass9, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                                 " AND (k.CLASS=10))  AS ChildClass10, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                                 " AND (k.CLASS=11))  AS ChildClass11, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=uvz.KOBL And k.IdRAJON_UVZ=uvz.KRAJON And k.NUVZ=uvz.NNP" +
                                 " AND (k.CLASS=12))  AS ChildClass12 " +

                                 "FROM tbl_UVZNAME AS uvz " +
                                 "WHERE (uvz.KOBL=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + ") And (uvz.KRAJON=" + int.Parse(cmbRnUvz.SelectedValue.ToString()) + ") " +
                                 "ORDER BY uvz.NAME";
                    }
                    else
                    {
                        // Without a district, the rows are the SOATO entries of the chosen region
                        // with KRN<>0, which leaves out KRN 0. Cards are matched by region and
                        // district only, with no institution condition.
                        sqlCount = "SELECT Count (rn.KRN) " +
                                   "FROM SOATO AS rn " +
                                   "WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " And rn.KRN<>0)";

                        // Same thirteen count columns as the institution branch, but correlated on
                        // rn.OB and rn.KRN and labelled with the district name.
                        select = "SELECT rn.NAIMENOVAN as RegionUvz, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                                 " AND (k.CLASS>=1)  AND (k.CLASS<=12)) AS ChildAll, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                                 " AND (k.CLASS=1))  AS ChildClass1, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                                 " AND (k.CLASS=2))  AS ChildClass2, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                                 " AND (k.CLASS=3))  AS ChildClass3, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                                 " AND (k.CLASS=4))  AS ChildClass4, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                                 " AND (k.CLASS=5))  AS ChildClass5, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                                 " AND (k.CLASS=6))  AS ChildClass6, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                                 " AND (k.CLASS=7))  AS ChildClass7, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                                 " AND (k.CLASS=8))  AS ChildClass8, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                                 " AND (k.CLASS=9))  AS ChildClass9, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                                 " AND (k.CLASS=10))  AS ChildClass10, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                                 " AND (k.CLASS=11))  AS ChildClass11, " +

                                 "(SELECT Count (k.NUM) " +
                                 "FROM " + from_tables + " WHERE " + select_diag +
                                 " k.IdOBL_UVZ=rn.OB And k.IdRAJON_UVZ=rn.KRN" +
                                 " AND (k.CLASS=12))  AS ChildClass12 " +

                                 "FROM SOATO AS rn " +
                                 "WHERE (rn.OB=" + int.Parse(cmbOblUvz.SelectedValue.ToString()) + " And rn.KRN<>0) " +
                                 "ORDER BY rn.OB, rn.KRN, rn.NAIMENOVAN";
                    }

                    // The bar starts at Minimum 1 and moves by 1 per step, so adding 1 lets one
                    // step per row fill it exactly. For example, 5 rows give Maximum 6. It is set
                    // before GetReport12 runs, so any steps taken there use this range.
                    prgBar.Maximum = ManagerQuery.Instance.Select(sqlCount) + 1;

                    #region формируем класс для печати
                    // Builds the report data from the query text and the @Date parameter; the
                    // header fields below are filled in afterwards on the returned object.
                    report12 = Manager.Instance.GetReport12(this.parameters, select);

                    report12.DateK = txtDateK.Text;
                    // An empty Sex means "all children", because ClearCmb left sex unselected.
                    report12.Sex = (cmbSex.SelectedItem != null) ? cmbSex.SelectedItem.ToString() : "";
                    // The casts require the combo items to be cmbItems; Name supplies the
                    // displayed region and district names, or empty when none is selected.
                    report12.OblUvz = (cmbOblUvz.SelectedItem != null) ? ((cmbItems)cmbOblUvz.SelectedItem).Name : "";
                    report12.RnUvz = (cmbRnUvz.SelectedItem != null) ? ((cmbItems)cmbRnUvz.SelectedItem).Name : "";

                    // Counts down so that every entry except the last ends with "; " and a line
                    // break, and the last ends with a plain ";". For example, two diagnoses give
                    // "A, a1; \r \nB;".
                    int countDiag = listDiag.Count;

                    foreach (Report12Diagnoz diag1 in listDiag)
                    {
                        if (countDiag > 1)
                            report12.Diagnoz += (diag1.SubDia != null) ? (diag1.Dia + ", " + diag1.SubDia + "; \r \n") : (diag1.Dia + "; \r \n");
                        else
                            report12.Diagnoz += (diag1.SubDia != null) ? (diag1.Dia + ", " + diag1.SubDia + ";") : (diag1.Dia + ";");

                        countDiag--;
                    }

                    prgBarStop();

                    Application.DoEvents();
                    this.Cursor = Cursors.WaitCursor;

                    // The Excel template is read from a fixed subfolder of the current user's
                    // application-data folder.
                    string template_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ZalreNix\ReportForm\ТАБЛ_12.xlt";
                    PrintReport12 pr = new PrintReport12(template_path, report12);
                    // The export runs on its own thread, but Join blocks this handler until it
                    // ends. The wait cursor therefore stays up for the whole export, and the
                    // completion message appears only after it finishes.
                    Thread t = new Thread(new ThreadStart(pr.ExportToExcel));
                    t.Start();
                    t.Join();
                    this.Cursor = Cursors.Default;
                    // Brings this form to the front again after the export.
                    Activate();
                    #endregion

                    MessageBox.Show("Экспорт данных в Excel завершен.");
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container, if any, before the base Form releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
