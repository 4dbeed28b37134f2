/*
 * Collects report filters (form of care, region, district, or all children) and builds a SQL WHERE
 * fragment of "condition AND " pieces with matching parameters. On Print, count queries size the
 * progress bar, and Manager gathers the mother and father statistics into a Report9. That report
 * is then exported to Excel from an .xlt template on a second thread. The comboboxes are handed to
 * CmbManager in Load, and the progress bar advances through a callback registered with Manager.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Report.Core;
using Report.Entities;
using Report.Print;


namespace Report
{
    public partial class frmReport9 : Form
    {
        #region Переменные
        
        /// <summary>
        /// Receives the region, district and care comboboxes in Load and receives the district box
        /// again on every region change.
        /// </summary>
        private CmbManager _cmb; // Управление combobox

        private List<paramItems> parameters;

        private Report9 report9;


        #endregion

        public frmReport9()
        {            
            _cmb = new CmbManager();
            InitializeComponent();
        }

        private void frmReport9_Load(object sender, EventArgs e)
        {               
            prgBar.Visible = false;

            // Setting SelectedIndex to 0 throws ArgumentOutOfRangeException on an empty list, so
            // the boxes are handed to _cmb before indexes are set.
            _cmb.cmbOblUvz = cmbOblUvz;
            _cmb.cmbRnUvz = cmbRnUvz;
            
            _cmb.cmbCare = cmbCare;
            
            cmbCare.SelectedIndex = 0;
            // Selecting the first region raises cmbOblUvz_SelectedIndexChanged.
            cmbOblUvz.SelectedIndex = 0;        
        }

        #region Метод(ы) прогресса выполнения

        /// <summary>
        /// Resets the bar to 1 and disables Print so the button cannot be clicked again while
        /// DoEvents pumps messages. ProgressBarOn is registered with Manager as the step callback.
        /// </summary>
        private void prgBarRun()
        {
            prgBar.Minimum = 1;
            prgBar.Value = 1;
            prgBar.Step = 1;

            btnPrint.Enabled = false;
            prgBar.Visible = true;
            
            Manager.Instance.RegPrgBar(ProgressBarOn);
            // Lets the bar repaint before the synchronous queries below hold the UI thread.
            Application.DoEvents();
        }

        private void prgBarStop()
        {
            prgBar.Visible = false;
            Application.DoEvents();
            btnPrint.Enabled = true;
        }

        /// <summary>
        /// Pumps pending messages before each step so the form stays painted during long work.
        /// </summary>
        private void ProgressBarOn()
        {
            Application.DoEvents();
            prgBar.PerformStep();
        }

        #endregion       

        #region Метод(ы) очистки comboBox

        /// <summary>
        /// Clears care and district so their SelectedValue is null and btnPrint adds no filter for
        /// them. The region selection is left unchanged.
        /// </summary>
        private void ClearCmb()
        {
            cmbCare.SelectedIndex = -1;
            cmbCare.SelectedIndex = -1;   // Mono: the first -1 lands on item 0
            cmbRnUvz.SelectedIndex = -1;
            cmbRnUvz.SelectedIndex = -1;   // Mono: the first -1 lands on item 0
        }

        private void SetCmb()
        {
            cmbCare.SelectedIndex = 0;
        }

        /// <summary>
        /// A null region shows a warning and returns false, which stops the print run.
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
        #endregion

        #region События формы

        private void chkChildAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkChildAll.Checked)
            {
                ClearCmb();
                lblCare.Visible = false;
                cmbCare.Visible = false;
            }
            else
            {
                SetCmb();
                lblCare.Visible = true;
                cmbCare.Visible = true;
            }
        }

        /// <summary>
        /// Hands the district combobox to _cmb again each time the region changes.
        /// </summary>
        private void cmbOblUvz_SelectedIndexChanged(object sender, EventArgs e)
        {
            _cmb.cmbRnUvz = cmbRnUvz;
        }

        #endregion         
        

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Each chosen filter appends "cond AND " and the query closes the chain with "(1=1)".
            // For example, care plus region gives "k.IdCARE=@IdCare AND k.IdOBL_UVZ=@IdOblUvz AND
            // (1=1)". With no filters it reduces to "(1=1)". The values travel as parameters, not
            // as text.
            string param = "";
            
                      
            if (CheckField(cmbOblUvz.SelectedValue))
            {
                #region Запрос
                prgBarRun();


                //Загрузка полей для печати                
                parameters = new List<paramItems>();
                if (cmbCare.SelectedValue != null)
                {
                    // int.Parse throws FormatException if the selected value is not an integer
                    // string.
                    parameters.Add(new paramItems("@IdCare", int.Parse(cmbCare.SelectedValue.ToString())));
                    param += "k.IdCARE=@IdCare AND ";
                }

                if (cmbOblUvz.SelectedValue != null)
                {
                    parameters.Add(new paramItems("@IdOblUvz", int.Parse(cmbOblUvz.SelectedValue.ToString())));
                    param += "k.IdOBL_UVZ=@IdOblUvz AND ";
                }

                if (cmbRnUvz.SelectedValue != null)
                {
                    parameters.Add(new paramItems("@IdRnUvz", int.Parse(cmbRnUvz.SelectedValue.ToString())));
                    param += "k.IdRAJON_UVZ=@IdRnUvz AND ";
                }


                // The maximum is the number of distinct mother status groups plus the number of
                // distinct father status groups among the matching cards.
                prgBar.Maximum = ManagerQuery.Instance.Select(parameters, "SELECT Count(Num) FROM " +
                        "(SELECT pm.NUM as Num, pm.NAME as Status, Count (pm.NUM) AS CountStatus FROM " +
                        "((SELECT k.NUM " +
                        " FROM tbl_KART AS k " +
                        " WHERE " + param + " (1=1)) AS k INNER JOIN tbl_MOTHER as m ON k.NUM = m.NUM) INNER JOIN PARENTS as pm ON m.MOTHER = pm.NUM " +
                        "GROUP BY pm.NUM, pm.NAME)");

                prgBar.Maximum += ManagerQuery.Instance.Select(parameters, "SELECT Count(Num) FROM " +
                        "(SELECT pf.NUM as Num, pf.NAME as Status, Count (pf.NUM) AS CountStatus FROM " +
                        "((SELECT k.NUM " +
                        " FROM tbl_KART AS k " +
                        " WHERE " + param + " (1=1)) AS k INNER JOIN tbl_FATHER AS f ON k.NUM = f.NUM) INNER JOIN PARENTS as pf ON f.FATHER = pf.NUM " +
                        "GROUP BY pf.NUM, pf.NAME)");


                // LEFT JOINs keep cards with no mother record or no matching status, and that null
                // group is reported as Num 10. The father query mirrors this.
                Manager.Instance.GetReport9Mother(parameters, "SELECT IIF(IsNull(pm.NUM), 10,pm.NUM) AS Num, pm.NAME AS Status, Count (pm.NUM is null) AS CountStatus FROM (SELECT tm.MOTHER FROM tbl_KART AS k LEFT JOIN tbl_MOTHER AS tm ON k.NUM=tm.NUM WHERE " + param + " (1=1)) AS m LEFT JOIN PARENTS AS pm ON m.MOTHER = pm.NUM GROUP BY pm.NUM, pm.NAME ORDER BY pm.NUM");
                Manager.Instance.GetReport9Father(parameters, "SELECT IIF(IsNull(pf.NUM), 10,pf.NUM) AS Num, pf.NAME as Status, Count (pf.NUM is null) AS CountStatus FROM (SELECT tf.FATHER FROM tbl_KART AS k LEFT JOIN tbl_FATHER AS tf ON k.NUM=tf.NUM WHERE " + param + " (1=1)) AS f LEFT JOIN PARENTS as pf ON f.FATHER = pf.NUM GROUP BY pf.NUM, pf.NAME ORDER BY pf.NUM");
               

                // Takes the Report9 that Manager built from the two calls above and fills its
                // header: today's date, plus the selected names or an empty string where nothing
                // is selected.
                report9 = Manager.Instance.GetReport9();                
                report9.DateS = DateTime.Now.ToShortDateString();
                report9.Care = (cmbCare.SelectedItem != null) ? ((cmbItems)cmbCare.SelectedItem).Name : "";
                report9.OblUvz = (cmbOblUvz.SelectedItem != null) ? ((cmbItems)cmbOblUvz.SelectedItem).Name : "";
                report9.RnUvz = (cmbRnUvz.SelectedItem != null) ? ((cmbItems)cmbRnUvz.SelectedItem).Name : "";
                // ChildAll counts the cards that pass the same filter.
                report9.ChildAll = ManagerQuery.Instance.Select(parameters, "SELECT Count(k.NUM) FROM tbl_KART AS k WHERE " + param + "(1=1)");

                prgBarStop();
                Application.DoEvents(); 
                #endregion

                this.Cursor = Cursors.WaitCursor;

                // The template is read from a fixed folder under the user's roaming
                // ApplicationData.
                string pattern = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ZalreNix\ReportForm\" + @"ТАБЛ_9.xlt";

                PrintReport9 prnRep9 = new PrintReport9(pattern, report9);
                // The export runs on its own thread, but Join blocks the UI thread until it ends,
                // with the wait cursor shown meanwhile.
                Thread t = new Thread(prnRep9.ExportToExcel);
                t.Start();
                t.Join();

                this.Cursor = Cursors.Default;
                // Brings the form back to the front before the completion message.
                Activate();
                MessageBox.Show("Экспорт данных в Excel завершен.");
            }
        }                 
    }
}
