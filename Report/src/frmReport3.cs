/*
 * Builds one report on the distribution of disabled children by age group per region as of a date
 * the user enters, with an optional sex filter. The print handler checks the date and starts the
 * progress bar. It runs one aggregate query through Manager, which returns a Report3. It copies
 * the date and sex into that Report3 and hands it to PrintReport3, which fills an Excel template.
 * ProgressBarOn is registered with Manager as the step callback, so the bar's Maximum must be set
 * before the query runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using System.Threading;

using Report.Core;
using Report.Entities;
using Report.Print;

namespace Report
{
    public partial class frmReport3 : Form
    {
        private List<paramItems> parameters;
        private Report3 report3;

        #region Конструктор

        public frmReport3()
        {
            InitializeComponent();
        }

        private void frmReport3_Load(object sender, EventArgs e)
        {
            // The default is 15 September of the current year. For example, "15.09.2024" fills the
            // 00/00/0000 mask.
            txtDateK.Text = "15.09." + System.DateTime.Now.Year;
            SetCmb();

            prgBar.Visible = false;
        }

        #endregion

        /// <summary>
        /// Устанавливает ProgressBar
        /// </summary>
        private void prgBarRun()
        {
            // Resets the bar to its start value. The caller sets Maximum afterwards, in
            // btnPrint_Click.
            prgBar.Minimum = 1;
            prgBar.Value = 1;
            prgBar.Step = 1;
            btnPrint.Enabled = false;
            prgBar.Visible = true;
            Manager.Instance.RegPrgBar(ProgressBarOn);

            // Lets the form repaint the disabled button and the visible bar before the blocking
            // query starts.
            Application.DoEvents();
        }

        /// <summary>
        /// Останавливает ProgressBar
        /// </summary>
        private void prgBarStop()
        {
            prgBar.Visible = false;

            Application.DoEvents();
            btnPrint.Enabled = true;
        }

        /// <summary>
        /// Включает ProgressBar
        /// </summary>
        private void ProgressBarOn()
        {
            Application.DoEvents();
            // Each callback from Manager advances the bar by one step.
            prgBar.PerformStep();
        }

        private void ClearCmb()
        {
            // With index -1, SelectedItem becomes null, so btnPrint_Click adds no sex condition
            // and stores an empty Sex.
            cmbSex.SelectedIndex = -1;
        }

        private void SetCmb()
        {
            cmbSex.SelectedIndex = 0;
        }

        private bool ControlDate(string value)
        {
            try
            {
                // Parsing follows the current culture. Any exception shows the warning and returns
                // false, which stops the print.
                System.Convert.ToDateTime(value);
            }
            catch
            {
                MessageBox.Show("Некорректное значение даты.",
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private void chkChildInvAll_CheckedChanged(object sender, EventArgs e)
        {
            // "All children" clears and hides the sex selector, so the query counts both sexes.
            if (chkChildInvAll.Checked)
            {
                ClearCmb();
                this.lblSex.Visible = false;
                this.cmbSex.Visible = false;
            }
            else
            {
                SetCmb();
                this.lblSex.Visible = true;
                this.cmbSex.Visible = true;
            }
        }

        /// <summary>
        /// Печать
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            string sex = "";
            string path;
            PrintReport3 pr3;
            Thread t;

            //Проверка на формат даты
            if (!ControlDate(this.txtDateK.Text))
                return;

            prgBarRun();
            // The count uses the same SOATO filter as the report's FROM clause, so Maximum equals
            // the number of region rows.
            prgBar.Maximum = ManagerQuery.Instance.Select("SELECT Count (obl.OB) FROM SOATO AS obl WHERE " +
                " (obl.KRN=0) and (obl.OB<40)");

            parameters = new List<paramItems>();
            parameters.Add(new paramItems("@Date", this.txtDateK.Text));

            if (this.cmbSex.SelectedItem != null)
            {
                // The trailing " AND " lets this fragment be placed in front of each subquery's
                // own conditions. The value can only be one of the two fixed drop-down items.
                sex = "k.Sex='" + this.cmbSex.SelectedItem.ToString() + "' AND ";
            }
            // Each subquery counts cards with IdINV<>0 for the region, in a birth-date band
            // measured back from @Date. The lower bound is exclusive and the upper bound
            // inclusive. For example, with @Date 15.09.2024, Year3 counts births after 15.09.2020
            // and on or before 15.09.2021, while Year18 counts births on or before 15.09.2006.
            this.report3 = Manager.Instance.GetReport3(parameters, "SELECT obl.NAIMENOVAN as OblUvz,"
                + " (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE "+ sex +
                " k.IdOBL_UVZ=obl.OB AND k.IdINV<>0) AS ChildInvAll,"
                + " (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE "+ sex +
                " k.IdOBL_UVZ=obl.OB AND k.IdINV<>0 And ((k.DATE_BORN)>DateAdd('yyyy',-3,[@Date]))) AS Year02,"
                + " (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE "+ sex +
                " k.IdOBL_UVZ=obl.OB AND k.IdINV<>0 And ((k.DATE_BORN)<=DateAdd('yyyy',-3,[@Date])"
                + ") AND ((k.DATE_BORN)>DateAdd('yyyy',-4,[@Date]))) AS Year3,"
                + " (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE "+ sex +
                " k.IdOBL_UVZ=obl.OB AND k.IdINV<>0 And ((k.DATE_BORN)<=DateAdd('yyyy',-4,[@Date])"
                + ") AND ((k.DATE_BORN)>DateAdd('yyyy',-6,[@Date]))) AS Year45,"
                + " (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE "+ sex +
                " k.IdOBL_UVZ=obl.OB AND k.IdINV<>0 And ((k.DATE_BORN)<=DateAdd('yyyy',-6,[@Date])"
                + ") AND ((k.DATE_BORN)>DateAdd('yyyy',-7,[@Date]))) AS Year6,"
                + " (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE "+ sex +
                " k.IdOBL_UVZ=obl.OB AND k.IdINV<>0 And ((k.DATE_BORN)<=DateAdd('yyyy',-7,[@Date])"
                + ") AND ((k.DATE_BORN)>DateAdd('yyyy',-9,[@Date]))) AS Year78,"
                + " (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE "+ sex +
                " k.IdOBL_UVZ=obl.OB AND k.IdINV<>0 And ((k.DATE_BORN)<=DateAdd('yyyy',-9,[@Date])"
                + ") AND ((k.DATE_BORN)>DateAdd('yyyy',-18,[@Date]))) AS Year917,"
                + " (SELECT Count(k.NUM) FROM tbl_KART AS k WHERE "+ sex +
                " k.IdOBL_UVZ=obl.OB AND k.IdINV<>0 And ((k.DATE_BORN)<=DateAdd('yyyy',-18,[@Date])"
                + ")) AS Year18 FROM SOATO AS obl WHERE (obl.KRN=0) and (obl.OB<40)");

            this.report3.DateK = this.txtDateK.Text;
            this.report3.Sex = (this.cmbSex.SelectedItem != null) ? this.cmbSex.SelectedItem.ToString() : "";
            prgBarStop();

            Application.DoEvents();

            this.Cursor = Cursors.WaitCursor;

            // The Excel template is read from a folder under the user's roaming application data.
            path = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
                + @"\ZalreNix\ReportForm\ТАБЛ_3.xlt";

            pr3 = new PrintReport3(path, this.report3);
            // Join blocks this handler until ExportToExcel returns, so the cursor reset and the
            // completion message come only after the export ends.
            t = new Thread(pr3.ExportToExcel);
            t.Start();
            t.Join();

            this.Cursor = Cursors.Default;
            this.Activate();
            MessageBox.Show("Экспорт данных в Excel завершен.");
        }
    }
}
