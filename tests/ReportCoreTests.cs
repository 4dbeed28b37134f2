using System;
using System.IO;
using Report.Core;
using Report.Entities;
using Report.Print;
using Xunit;

namespace ZalreNix.Tests
{
    public class ReportCoreTests
    {
        [Fact]
        public void CountOfAQueryWithNoRowIsZero()
        {
            // Select returns the count it reads, and a query that yields no row must give 0.
            using (TestDb db = new TestDb())
                Assert.Equal(0, ManagerQuery.Instance.Select("SELECT k.NUM FROM tbl_KART AS k WHERE k.NUM=1"));
        }

        /// <summary>
        /// The count query runs while the reader is between rows. The reader must still yield row 2
        /// afterwards, so Select must not close or reuse it.
        /// </summary>
        [Fact]
        public void AQueryWhileRowsAreReadLeavesTheReaderOpen()
        {
            using (TestDb db = new TestDb())
            {
                db.AddCard(1, "Первый", "01.02.2012");
                db.AddCard(2, "Второй", "01.02.2012");
                var reader = Report.Dal.DataGateWay.Instance.OleDbExecuteReader("SELECT k.NUM FROM tbl_KART AS k ORDER BY k.NUM", null);
                Assert.True(reader.Read());
                Assert.Equal(2, ManagerQuery.Instance.Select("SELECT Count(k.NUM) FROM tbl_KART AS k"));
                Assert.True(reader.Read());
                Assert.Equal("2", reader[0].ToString());
                reader.Close();
            }
        }

        /// <summary>
        /// Each report is new and never filled. The export must throw out to the caller rather than
        /// end quietly.
        /// </summary>
        [Fact]
        public void AFailedFillReachesTheCaller()
        {
            using (TestDb db = new TestDb())
            {
                string folder = Path.Combine(db.Folder, "ZalreNix", "ReportForm");
                Assert.ThrowsAny<Exception>(() => new PrintReport2(Path.Combine(folder, "ТАБЛ_2.xlt"), new Report2()).ExportToExcel());
                Assert.ThrowsAny<Exception>(() => new PrintReport5(Path.Combine(folder, "ТАБЛ_5.xlt"), new Report5()).ExportToExcel());
                Assert.ThrowsAny<Exception>(() => new PrintReport8(Path.Combine(folder, "ТАБЛ_8.xlt"), new Report8()).ExportToExcel());
                Assert.ThrowsAny<Exception>(() => new PrintReport13(Path.Combine(folder, "ТАБЛ_13.xlt"), new Report13()).ExportToExcel());
                Assert.ThrowsAny<Exception>(() => new PrintReport14(Path.Combine(folder, "ТАБЛ_14.xlt"), new Report14()).ExportToExcel());
            }
        }
    }
}
