/*
 * Checks the main window's database status label, read right after the form is built, once against
 * a fresh test database and once after its file is removed.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZalreNix.Tests
{
    public class StartTests
    {
        static string DbState(frmMain main)
        {
            return Ui.Get<ToolStripStatusLabel>(main, "lblDb").Text;
        }

        [Fact]
        public void MainWindowSaysDatabaseConnected()
        {
            using (new TestDb())
            using (frmMain main = new frmMain())
                Assert.Equal("База данных подключена!", DbState(main));
        }

        [Fact]
        public void MainWindowSaysDatabaseMissing()
        {
            using (TestDb db = new TestDb())
            {
                // The program still points at this path, so only the missing file differs from the
                // first test.
                File.Delete(db.DbPath);
                using (frmMain main = new frmMain())
                    Assert.Equal("База данных не найдена или не может быть открыта!", DbState(main));
            }
        }
    }
}
