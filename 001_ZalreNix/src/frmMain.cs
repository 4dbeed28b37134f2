using System;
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
            mnuMain.Items.Add(mnuData);
            ToolStripMenuItem mnuReports = new ToolStripMenuItem("Отчёты");
            Func<Form>[] reports = {
                () => new Report.frmReport1(), () => new Report.frmReport2(), () => new Report.frmReport3(), () => new Report.frmReport4(),
                () => new Report.frmReport5(), () => new Report.frmReport6(), () => new Report.frmReport7(), () => new Report.frmReport8(),
                () => new Report.frmReport9(), () => new Report.frmReport10(), () => new Report.frmReport11(), () => new Report.frmReport12(),
                () => new Report.frmReport13(), () => new Report.frmReport14(), () => new Report.frmReport15(), () => new Report.frmReport16() };
            for (int i = 0; i < reports.Length; i++)
            {
                Func<Form> report = reports[i];
                mnuReports.DropDownItems.Add("Отчет " + (i + 1), null, delegate { report().ShowDialog(); });
            }
            mnuMain.Items.Add(mnuReports);
            stsMain = new StatusStrip();
            lblDb = new ToolStripStatusLabel();
            stsMain.Items.Add(lblDb);
            Controls.Add(stsMain);
            Controls.Add(mnuMain);
            MainMenuStrip = mnuMain;

            lblDb.Text = Core.Manager.Instance.DbOpen();
            Report.ReportConnect.SetConnect(Core.Manager.Instance.GetConnectionString());
        }

        private void mnuExport_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            frmExport frm = new frmExport();
            frm.CursorDefault += new EventHandler(CursorDefaultOn);
            frm.ShowDialog();
        }

        private void CursorDefaultOn(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }
    }
}
