/*
 * Builds the main window in code: a data menu with export, three data-check screens, two imports
 * and compaction, a menu of sixteen report forms, a search item, and a status strip with the
 * database label and a hidden progress bar. The constructor opens the database through
 * Core.Manager and passes its connection string to Report before any menu item can run. Both
 * imports go through RunWithBar, which ties the strip's bar to the manager's progress events only
 * while the job runs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ZalreNix.Entities;

namespace ZalreNix
{
    /// <summary>
    /// Главное окно: меню открывает экраны и команды модулей
    /// </summary>
    public class frmMain : Form
    {
        private MenuStrip mnuMain;
        private StatusStrip stsMain;
        private ToolStripStatusLabel lblDb;
        private ToolStripProgressBar prgBar;
        private OpenFileDialog dlgOpen = new OpenFileDialog();
        /// <summary>
        /// Replaced on each RunWithBar call and handed to the running job; ProgressBarMaxOn reads
        /// its ProgressBarMax.
        /// </summary>
        private PrgBar _prgBar;

        public frmMain()
        {
            Text = "ZalreNix";
            Width = 800;
            Height = 500;
            mnuMain = new MenuStrip();
            ToolStripMenuItem mnuData = new ToolStripMenuItem("Данные");
            mnuData.DropDownItems.Add("Экспорт данных", null, mnuExport_Click);
            ToolStripMenuItem mnuError = new ToolStripMenuItem("Контроль данных");
            mnuError.DropDownItems.Add("Дубли", null, delegate { new frmError(ErrorMode.Double).ShowDialog(); });
            mnuError.DropDownItems.Add("Полнота заполнения", null, delegate { new frmError(ErrorMode.Fill).ShowDialog(); });
            mnuError.DropDownItems.Add("Ошибки заполнения", null, delegate { new frmError(ErrorMode.Data).ShowDialog(); });
            mnuData.DropDownItems.Add(mnuError);
            mnuData.DropDownItems.Add("Импорт из XML", null, mnuImportXml_Click);
            mnuData.DropDownItems.Add("Импорт из dBase", null, mnuImportDbf_Click);
            mnuData.DropDownItems.Add("Сжатие базы данных", null, mnuCompact_Click);
            mnuMain.Items.Add(mnuData);
            ToolStripMenuItem mnuReports = new ToolStripMenuItem("Отчёты");
            Func<Form>[] reports = {
                () => new Report.frmReport1(), () => new Report.frmReport2(), () => new Report.frmReport3(), () => new Report.frmReport4(),
                () => new Report.frmReport5(), () => new Report.frmReport6(), () => new Report.frmReport7(), () => new Report.frmReport8(),
                () => new Report.frmReport9(), () => new Report.frmReport10(), () => new Report.frmReport11(), () => new Report.frmReport12(),
                () => new Report.frmReport13(), () => new Report.frmReport14(), () => new Report.frmReport15(), () => new Report.frmReport16() };
            for (int i = 0; i < reports.Length; i++)
            {
                // Copied into a loop-local variable so each delegate keeps its own factory;
                // capturing i would leave every item with the final i of 16, past the array's end.
                // "Отчет 9" thus builds a new frmReport9 per click.
                Func<Form> report = reports[i];
                mnuReports.DropDownItems.Add("Отчет " + (i + 1), null, delegate { report().ShowDialog(); });
            }
            mnuMain.Items.Add(mnuReports);
            mnuMain.Items.Add("Поиск", null, mnuSearch_Click);
            stsMain = new StatusStrip();
            lblDb = new ToolStripStatusLabel();
            stsMain.Items.Add(lblDb);
            prgBar = new ToolStripProgressBar();
            prgBar.Step = 1;
            prgBar.Visible = false;
            stsMain.Items.Add(prgBar);
            Controls.Add(stsMain);
            Controls.Add(mnuMain);
            MainMenuStrip = mnuMain;

            lblDb.Text = Core.Manager.Instance.DbOpen();
            Report.ReportConnect.SetConnect(Core.Manager.Instance.GetConnectionString());
        }

        private void mnuExport_Click(object sender, EventArgs e)
        {
            // The wait cursor set here goes back to default only when the export form raises
            // CursorDefault.
            Cursor = Cursors.WaitCursor;
            frmExport frm = new frmExport();
            frm.CursorDefault += new EventHandler(CursorDefaultOn);
            frm.ShowDialog();
        }

        private void mnuImportXml_Click(object sender, EventArgs e)
        {
            dlgOpen.Filter = "XML (*.xml)|*.xml";
            if (dlgOpen.ShowDialog() == DialogResult.OK)
                ImportXml(dlgOpen.FileName);
        }

        private void ImportXml(string path)
        {
            string text = RunWithBar(() => Core.Manager.Instance.InsertXmlKART(path, _prgBar).ToString());
            MessageBox.Show(text, "Импорт из XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void mnuImportDbf_Click(object sender, EventArgs e)
        {
            dlgOpen.Filter = "dBase III (KART.DBF, UVZNAME.DBF)|KART.DBF;UVZNAME.DBF";
            if (dlgOpen.ShowDialog() == DialogResult.OK)
                ImportDbf(dlgOpen.FileName);
        }

        /// <summary>
        /// The file's name is the table's: KART.DBF gives the cards, UVZNAME.DBF the institutions.
        /// </summary>
        private void ImportDbf(string path)
        {
            // The upper-cased name picks the table: "kart.dbf" gives "KART"; any name other than
            // KART is loaded by InsertUVZNAME.
            string table = Path.GetFileNameWithoutExtension(path).ToUpperInvariant();
            // The file is imported first, UpdateObl then runs on that table name, and only after
            // both are the rows inserted under the progress bar.
            Core.Manager.Instance.ImportDbf(Path.GetFileName(path), Path.GetDirectoryName(path));
            Core.Manager.Instance.UpdateObl(table);
            string text = RunWithBar(() => table == "KART" ? Core.Manager.Instance.InsertKART(_prgBar) : Core.Manager.Instance.InsertUVZNAME(_prgBar));
            MessageBox.Show(text, "Импорт из dBase", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void mnuCompact_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Runs on the UI thread, so the window does not repaint until compaction ends; the
            // wait cursor marks that time.
            Core.ServiceDB.CompactAccessDB();
            Cursor = Cursors.Default;
            MessageBox.Show("Сжатие базы данных выполнено.", "Сжатие базы данных", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Runs job with the status strip's bar following the manager's progress events.
        /// </summary>
        private string RunWithBar(Func<string> job)
        {
            _prgBar = new PrgBar();
            prgBar.Value = 0;
            prgBar.Visible = true;
            // Attached only for this run and removed in finally, even if job throws; left on the
            // shared Manager.Instance, each later import would add another handler and step the
            // bar more than once per event.
            Core.Manager.Instance.ProgressBarMax += ProgressBarMaxOn;
            Core.Manager.Instance.ProgressBar += ProgressBarOn;
            try
            {
                return job();
            }
            finally
            {
                Core.Manager.Instance.ProgressBarMax -= ProgressBarMaxOn;
                Core.Manager.Instance.ProgressBar -= ProgressBarOn;
                prgBar.Visible = false;
            }
        }

        private void ProgressBarMaxOn(object sender, EventArgs e)
        {
            // The maximum comes from the PrgBar handed to the job, so it is right only if the job
            // sets ProgressBarMax there before raising this event.
            prgBar.Maximum = _prgBar.ProgressBarMax;
        }

        private void ProgressBarOn(object sender, EventArgs e)
        {
            // The job runs on the UI thread, so messages are pumped here to let the strip repaint.
            Application.DoEvents();
            // PerformStep adds Step (1) and stops at Maximum: with Maximum 200, 200 events fill
            // the bar and extra ones leave it full.
            prgBar.PerformStep();
        }

        private void mnuSearch_Click(object sender, EventArgs e)
        {
            // Show rather than ShowDialog: the search window is modeless, the main window stays
            // usable, and each click opens another.
            new Search.MainForm().Show();
        }

        private void CursorDefaultOn(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }
    }
}
