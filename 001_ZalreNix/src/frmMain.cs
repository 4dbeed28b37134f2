using System;
using System.Windows.Forms;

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
            mnuMain.Items.Add(mnuData);
            mnuMain.Items.Add("Поиск", null, mnuSearch_Click);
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

        private void mnuSearch_Click(object sender, EventArgs e)
        {
            new Search.MainForm().Show();
        }

        private void CursorDefaultOn(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }
    }
}
