/*
 * Builds report objects from OLE DB query results through one shared Manager instance. Each
 * GetReportN method converts the caller's parameter list with ObjParam and runs the caller's SQL
 * through DataGateWay. It maps every row into a list with a Reader helper, and for several reports
 * it also adds selected columns into Itogo totals while reading. Reports 9, 14, 15 and 16 are
 * built over several calls that keep partial results in private fields, so their helper methods
 * must run in a fixed order before the final GetReport9, GetReport14, GetReport15 or GetReport16
 * call. After each row is read, a progress callback or event fires if one is attached.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using Report.Dal;
using Report.Entities;

namespace Report.Core
{
    /// <summary>
    /// Callers reach the single object through Instance because the constructor is private. Between
    /// calls, this object also holds the partial results of the multi-step reports.
    /// </summary>
    public class Manager
    {
        /// <summary>
        /// Stays null until Instance is first read, and from then on holds the one Manager.
        /// </summary>
        private static Manager instance = null;

        /// <summary>
        /// Every query method uses this one field. Each call reassigns it, then closes and disposes
        /// it after the last row.
        /// </summary>
        private OleDbDataReader reader;
        /// <summary>
        /// Set by RegPrgBar. Every report method except GetReport1 calls it once per row read, and
        /// skips it while it is null.
        /// </summary>
        private ProgressBar prgBar = null;
        /// <summary>
        /// GetReport9Mother fills slot 0 and GetReport9Father fills slot 1. GetReport9 then hands
        /// the list to a Report9.
        /// </summary>
        private List<Report9Parent> listReport9Parent;
        /// <summary>
        /// Holds the top-level Report14 rows loaded by GetReport14DiagnozTotal. GetReport14 later
        /// runs one detail query per entry and attaches the results to it.
        /// </summary>
        private List<Report14DiagnozTotal> listReport14DiagnozTotal;
        /// <summary>
        /// Created by GetReport14Inv. GetReport14Child and GetReport14 write into this object, so
        /// Inv must run before either of them.
        /// </summary>
        private Report14 report14;
        /// <summary>
        /// Holds the top-level Report15 rows from GetReport15DiagnozTotal. GetReport15 attaches one
        /// detail list to each entry.
        /// </summary>
        private List<Report15DiagnozTotal> listReport15DiagnozTotal;
        /// <summary>
        /// Created by GetReport15Inv. GetReport15Child and GetReport15 fill it afterwards, so Inv
        /// must come first.
        /// </summary>
        private Report15 report15;
        /// <summary>
        /// Holds the rows loaded by GetReport16Tip. GetReport16 attaches a Report16Vid list to each
        /// one, keyed by its Num.
        /// </summary>
        private List<Report16Tip> listReport16Tip;
        /// <summary>
        /// Unlike reports 14 and 15, this object is created by GetReport16Child, so that call must
        /// precede GetReport16.
        /// </summary>
        private Report16 report16;
        /// <summary>
        /// Signature shared by the registered callback and the prg event. It carries no count, so a
        /// listener only learns that one more row was read.
        /// </summary>
        public delegate void ProgressBar();
        /// <summary>
        /// Only GetReport1 raises this event, once per row. Every other method uses the callback
        /// registered through RegPrgBar instead.
        /// </summary>
        public event ProgressBar prg;
        public static Manager Instance
        {
            get
            {
                // The instance is created lazily on first read. Later reads return the same
                // object, and with it the same saved partial report state.
                if (instance == null)
                {
                    instance = new Manager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Being private forces all access through Instance.
        /// </summary>
        private Manager()
        {
        }

        /// <summary>
        /// Stores the string on DataGateWay's shared instance, which every query method here goes
        /// through.
        /// </summary>
        public void SetConnectionString(string conn)
        {
            DataGateWay.Instance.ConnectionString = conn;
        }

        /// <summary>
        /// Replaces any callback registered earlier. Passing null turns off progress calls in the
        /// methods that check prgBar.
        /// </summary>
        public void RegPrgBar(ProgressBar _prgBar)
        {
            prgBar = _prgBar;
        }

        /// <summary>
        /// Runs the query and collects one Report1Data per row, in reader order. If the query
        /// returns no rows, the report gets an empty list rather than null.
        /// </summary>
        public Report1 GetReport1(List<paramItems> parameters, string query)
        {
            Report1 report1 = new Report1();
            List<Report1Data> listReport1Data = new List<Report1Data>();
            ObjParam param = new ObjParam(parameters);
            // setParameters turns the caller's paramItems into the parameter form that
            // OleDbExecuteReader takes along with the query text.
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                listReport1Data.Add(Reader.tblReport1Data(reader));
                // Progress here goes through the prg event, not the callback set by RegPrgBar.
                if (prg != null) prg();
            }
            // Close and Dispose release the reader before the result is returned. This point is
            // reached only if the loop finishes without an exception.
            reader.Close();
            reader.Dispose();
            report1.ListReport1Data = listReport1Data;
            return report1;
        }

        /// <summary>
        /// Reads one Report2Data per row and, in the same pass, adds each age-band column into the
        /// matching Itogo total of the report.
        /// </summary>
        public Report2 GetReport2(List<paramItems> parameters, string query)
        {
            // Always the position of the row just added (Count - 1), so each total below reads the
            // item built from the current row.
            int index = 0;
            Report2 report2 = new Report2();
            List<Report2Data> listReport2Data = new List<Report2Data>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                listReport2Data.Add(Reader.tblReport2Data(reader));
                // These are running sums. For example, rows with ChildAll 3 and 5 leave
                // ItogoChildAll at 8. With no rows, every total keeps the value a new Report2
                // starts with.
                report2.ItogoChildAll += listReport2Data[index].ChildAll;
                report2.ItogoYear02 += listReport2Data[index].Year02;
                report2.ItogoYear3 += listReport2Data[index].Year3;
                report2.ItogoYear45 += listReport2Data[index].Year45;
                report2.ItogoYear6 += listReport2Data[index].Year6;
                report2.ItogoYear78 += listReport2Data[index].Year78;
                report2.ItogoYear917 += listReport2Data[index].Year917;
                report2.ItogoYear18 += listReport2Data[index].Year18;
                // Fires after the totals for this row are updated.
                if (prgBar != null) prgBar();
                index++;
            }
            reader.Close();
            reader.Dispose();
            // The list is attached only once every row has been read and the reader released.
            report2.listReport2Data = listReport2Data;
            return report2;
        }

        /// <summary>
        /// A plain row-to-list report with no totals. Each row becomes one Report3Data in reader
        /// order.
        /// </summary>
        public Report3 GetReport3(List<paramItems> parameters, string query)
        {
            Report3 report3 = new Report3();
            List<Report3Data> listReport3Data = new List<Report3Data>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                listReport3Data.Add(Reader.tblReport3Data(reader));
                if (prgBar != null) prgBar();
            }
            reader.Close();
            reader.Dispose();
            report3.listReport3Data = listReport3Data;
            return report3;
        }

        /// <summary>
        /// Same pattern as GetReport3: each row becomes one Report4Data, with no totals computed.
        /// </summary>
        public Report4 GetReport4(List<paramItems> parameters, string query)
        {
            Report4 report4 = new Report4();
            List<Report4Data> listReport4Data = new List<Report4Data>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                listReport4Data.Add(Reader.tblReport4Data(reader));
                if (prgBar != null) prgBar();
            }
            reader.Close();
            reader.Dispose();
            report4.listReport4Data = listReport4Data;
            return report4;
        }

        /// <summary>
        /// Collects Report5Data rows and adds each listed column into the matching Itogo field of
        /// the report.
        /// </summary>
        public Report5 GetReport5(List<paramItems> parameters, string query)
        {
            // Tracks the last added item, so the reads below always hit the current row.
            int index = 0;
            Report5 report5 = new Report5();
            List<Report5Data> listReport5Data = new List<Report5Data>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                listReport5Data.Add(Reader.tblReport5Data(reader));
                // For example, two rows with Year06Inv 1 and 4 give ItogoYear06Inv 5.
                report5.ItogoChildAll += listReport5Data[index].ChildAll;
                report5.ItogoChildYear06All += listReport5Data[index].ChildYear06All;
                report5.ItogoYear06Inv += listReport5Data[index].Year06Inv;
                report5.ItogoYear06GrDu += listReport5Data[index].Year06GrDu;
                report5.ItogoYear06SpecGrDu += listReport5Data[index].Year06SpecGrDu;
                report5.ItogoYear06IntGrDu += listReport5Data[index].Year06IntGrDu;
                report5.ItogoYear06SpecDu += listReport5Data[index].Year06SpecDu;
                report5.ItogoYear06DetDom += listReport5Data[index].Year06DetDom;
                report5.ItogoYear06Kpp += listReport5Data[index].Year06Kpp;
                report5.ItogoYear06CKRO += listReport5Data[index].Year06CKRO;
                report5.ItogoYear06Dom += listReport5Data[index].Year06Dom;
                report5.ItogoYear06NoLearn += listReport5Data[index].Year06NoLearn;
                report5.ItogoYear06School += listReport5Data[index].Year06School;
                if (prgBar != null) prgBar();
                index++;
            }
            reader.Close();
            reader.Dispose();
            report5.listReport5Data = listReport5Data;
            return report5;
        }

        /// <summary>
        /// Collects Report6Data rows while summing the learning and help columns into Report6's
        /// Itogo fields.
        /// </summary>
        public Report6 GetReport6(List<paramItems> parameters, string query)
        {
            int index = 0;
            Report6 report6 = new Report6();
            List<Report6Data> listReport6Data = new List<Report6Data>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                // The item is added first, so index points at it for the sums below.
                listReport6Data.Add(Reader.tblReport6Data(reader));
                report6.ItogoChildAll += listReport6Data[index].ChildAll;
                report6.ItogoLearnAll += listReport6Data[index].LearnAll;
                report6.ItogoBeginHelpCKRO += listReport6Data[index].BeginHelpCKRO;
                report6.ItogoDoshkCKRO += listReport6Data[index].DoshkCKRO;
                report6.ItogoDoshkHome += listReport6Data[index].DoshkHome;
                report6.ItogoSpecCKRO += listReport6Data[index].SpecCKRO;
                report6.ItogoSpecHome += listReport6Data[index].SpecHome;
                report6.ItogoCorrectCKRO += listReport6Data[index].CorrectCKRO;
                report6.ItogoIndividCKRO += listReport6Data[index].IndividCKRO;
                report6.ItogoConsultCKRO += listReport6Data[index].ConsultCKRO;
                if (prgBar != null) prgBar();
                index++;
            }
            reader.Close();
            reader.Dispose();
            report6.listReport6Data = listReport6Data;
            return report6;
        }

        /// <summary>
        /// A plain list report: one Report7Data per row, no totals.
        /// </summary>
        public Report7 GetReport7(List<paramItems> parameters, string query)
        {
            Report7 report7 = new Report7();
            List<Report7Data> listReport7Data = new List<Report7Data>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                listReport7Data.Add(Reader.tblReport7Data(reader));
                if (prgBar != null) prgBar();
            }
            reader.Close();
            reader.Dispose();
            report7.listReport7Data = listReport7Data;
            return report7;
        }

        /// <summary>
        /// Collects Report8Data rows and sums each listed column into Report8's Itogo fields while
        /// reading.
        /// </summary>
        public Report8 GetReport8(List<paramItems> parameters, string query)
        {
            int index = 0;
            Report8 report8 = new Report8();
            List<Report8Data> listReport8Data = new List<Report8Data>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                // index is only incremented at the end of the loop body, so here it equals the
                // position of this new item.
                listReport8Data.Add(Reader.tblReport8Data(reader));
                report8.ItogoChildAll += listReport8Data[index].ChildAll;
                report8.ItogoChildYear6All += listReport8Data[index].ChildYear6All;
                report8.ItogoYear6Inv += listReport8Data[index].Year6Inv;
                report8.ItogoYear6UsualClass += listReport8Data[index].Year6UsualClass;
                report8.ItogoYear6SpecClass += listReport8Data[index].Year6SpecClass;
                report8.ItogoYear6IntClass += listReport8Data[index].Year6IntClass;
                report8.ItogoYear6SpecSchool += listReport8Data[index].Year6SpecSchool;
                report8.ItogoYear6PtuzSsuzVuz += listReport8Data[index].Year6PtuzSsuzVuz;
                report8.ItogoYear6Dom += listReport8Data[index].Year6Dom;
                report8.ItogoYear6DetDom += listReport8Data[index].Year6DetDom;
                report8.ItogoYear6Kpp += listReport8Data[index].Year6Kpp;
                report8.ItogoYear6CKRO += listReport8Data[index].Year6CKRO;
                report8.ItogoYear6NoLearn += listReport8Data[index].Year6NoLearn;
                report8.ItogoYear6Ddu += listReport8Data[index].Year6Ddu;
                if (prgBar != null) prgBar();
                index++;
            }
            reader.Close();
            reader.Dispose();
            report8.listReport8Data = listReport8Data;
            return report8;
        }

        /// <summary>
        /// First step of Report9. It starts a fresh parent list whose single entry, with id 1 and
        /// the title passed here, receives every row of this query.
        /// </summary>
        public void GetReport9Mother(List<paramItems> parameters, string query)
        {
            // Replacing the list discards parents left from an earlier run, so this entry always
            // sits at index 0.
            listReport9Parent = new List<Report9Parent>();
            List<Report9Data> listReport9Data = new List<Report9Data>();
            listReport9Parent.Add(Reader.tblReport9Parent(1, "Мать"));
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                listReport9Data.Add(Reader.tblReport9Data(reader));
                if (prgBar != null) prgBar();
            }
            reader.Close();
            reader.Dispose();
            // Slot 0 is the entry added above. The rows are attached only after the reader is
            // released.
            listReport9Parent[0].listReport9Data = listReport9Data;
        }

        /// <summary>
        /// Must run after GetReport9Mother and before GetReport9. It appends the second parent
        /// entry, with id 2, and fills slot 1, which relies on the list holding exactly the
        /// mother's entry at that moment.
        /// </summary>
        public void GetReport9Father(List<paramItems> parameters, string query)
        {
            List<Report9Data> listReport9Data = new List<Report9Data>();
            // Add makes this entry index 1 only when the list already has one item.
            listReport9Parent.Add(Reader.tblReport9Parent(2, "Отец"));
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                listReport9Data.Add(Reader.tblReport9Data(reader));
                if (prgBar != null) prgBar();
            }
            reader.Close();
            reader.Dispose();
            listReport9Parent[1].listReport9Data = listReport9Data;
        }

        /// <summary>
        /// Final step of Report9. It returns a report carrying both parent entries built by the two
        /// previous calls.
        /// </summary>
        public Report9 GetReport9()
        {
            Report9 report9 = new Report9();
            report9.listReport9Parent = listReport9Parent;
            // The report keeps the old list, and the field gets a new empty one. Later runs
            // therefore never change a report that was already returned.
            listReport9Parent = new List<Report9Parent>();
            return report9;
        }

        /// <summary>
        /// Collects Report10Data rows while summing each family and guardianship column into
        /// Report10's Itogo fields.
        /// </summary>
        public Report10 GetReport10(List<paramItems> parameters, string query)
        {
            int index = 0;
            Report10 report10 = new Report10();
            List<Report10Data> listReport10Data = new List<Report10Data>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                listReport10Data.Add(Reader.tblReport10Data(reader));
                // For example, rows with ChildFamily 2, 0 and 6 give ItogoChildFamily 8.
                report10.ItogoChildAll += listReport10Data[index].ChildAll;
                report10.ItogoChildFamily += listReport10Data[index].ChildFamily;
                report10.ItogoChildFamilyFull += listReport10Data[index].ChildFamilyFull;
                report10.ItogoChildFamilyFullLarge += listReport10Data[index].ChildFamilyFullLarge;
                report10.ItogoChildFamilyFullNeed += listReport10Data[index].ChildFamilyFullNeed;
                report10.ItogoChildFamilyNotFull += listReport10Data[index].ChildFamilyNotFull;
                report10.ItogoChildFamilyNotFullLarge += listReport10Data[index].ChildFamilyNotFullLarge;
                report10.ItogoChildFamilyNotFullNeed += listReport10Data[index].ChildFamilyNotFullNeed;
                report10.ItogoChildPrivatOpeka += listReport10Data[index].ChildPrivatOpeka;
                report10.ItogoChildStateOpeka += listReport10Data[index].ChildStateOpeka;
                if (prgBar != null) prgBar();
                index++;
            }
            reader.Close();
            reader.Dispose();
            report10.listReport10Data = listReport10Data;
            return report10;
        }

        /// <summary>
        /// Collects Report11Data rows and adds the city and village columns into Report11's Itogo
        /// totals.
        /// </summary>
        public Report11 GetReport11(List<paramItems> parameters, string query)
        {
            int index = 0;
            Report11 report11 = new Report11();
            List<Report11Data> listReport11Data = new List<Report11Data>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                listReport11Data.Add(Reader.tblReport11Data(reader));
                // Each total reads the item just added, located by index.
                report11.ItogoChildAll += listReport11Data[index].ChildAll;
                report11.ItogoChildCity += listReport11Data[index].ChildCity;
                report11.ItogoChildCityTransport += listReport11Data[index].ChildCityTransport;
                report11.ItogoChildCityNotTransport += listReport11Data[index].ChildCityNotTransport;
                report11.ItogoChildVillage += listReport11Data[index].ChildVillage;
                report11.ItogoChildVillageTransport += listReport11Data[index].ChildVillageTransport;
                report11.ItogoChildVillageNotTransport += listReport11Data[index].ChildVillageNotTransport;
                if (prgBar != null) prgBar();
                index++;
            }
            reader.Close();
            reader.Dispose();
            report11.listReport11Data = listReport11Data;
            return report11;
        }

        /// <summary>
        /// Collects Report12Data rows and sums ChildAll and the twelve ChildClass columns into
        /// Report12.
        /// </summary>
        public Report12 GetReport12(List<paramItems> parameters, string query)
        {
            int index = 0;
            Report12 report12 = new Report12();
            List<Report12Data> listReport12Data = new List<Report12Data>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                // Adding the item before summing keeps index equal to its position.
                listReport12Data.Add(Reader.tblReport12Data(reader));
                report12.ItogoChildAll += listReport12Data[index].ChildAll;
                report12.ItogoChildClass1 += listReport12Data[index].ChildClass1;
                report12.ItogoChildClass2 += listReport12Data[index].ChildClass2;
                report12.ItogoChildClass3 += listReport12Data[index].ChildClass3;
                report12.ItogoChildClass4 += listReport12Data[index].ChildClass4;
                report12.ItogoChildClass5 += listReport12Data[index].ChildClass5;
                report12.ItogoChildClass6 += listReport12Data[index].ChildClass6;
                report12.ItogoChildClass7 += listReport12Data[index].ChildClass7;
                report12.ItogoChildClass8 += listReport12Data[index].ChildClass8;
                report12.ItogoChildClass9 += listReport12Data[index].ChildClass9;
                report12.ItogoChildClass10 += listReport12Data[index].ChildClass10;
                report12.ItogoChildClass11 += listReport12Data[index].ChildClass11;
                report12.ItogoChildClass12 += listReport12Data[index].ChildClass12;
                if (prgBar != null) prgBar();
                index++;
            }
            reader.Close();
            reader.Dispose();
            report12.listReport12Data = listReport12Data;
            return report12;
        }

        /// <summary>
        /// Same shape as GetReport12, but it uses the Report13 row mapper and totals.
        /// </summary>
        public Report13 GetReport13(List<paramItems> parameters, string query)
        {
            int index = 0;
            Report13 report13 = new Report13();
            List<Report13Data> listReport13Data = new List<Report13Data>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                // As in the other summing methods, index is the position of this item until the
                // increment at the loop end.
                listReport13Data.Add(Reader.tblReport13Data(reader));
                report13.ItogoChildAll += listReport13Data[index].ChildAll;
                report13.ItogoChildClass1 += listReport13Data[index].ChildClass1;
                report13.ItogoChildClass2 += listReport13Data[index].ChildClass2;
                report13.ItogoChildClass3 += listReport13Data[index].ChildClass3;
                report13.ItogoChildClass4 += listReport13Data[index].ChildClass4;
                report13.ItogoChildClass5 += listReport13Data[index].ChildClass5;
                report13.ItogoChildClass6 += listReport13Data[index].ChildClass6;
                report13.ItogoChildClass7 += listReport13Data[index].ChildClass7;
                report13.ItogoChildClass8 += listReport13Data[index].ChildClass8;
                report13.ItogoChildClass9 += listReport13Data[index].ChildClass9;
                report13.ItogoChildClass10 += listReport13Data[index].ChildClass10;
                report13.ItogoChildClass11 += listReport13Data[index].ChildClass11;
                report13.ItogoChildClass12 += listReport13Data[index].ChildClass12;
                if (prgBar != null) prgBar();
                index++;
            }
            reader.Close();
            reader.Dispose();
            report13.listReport13Data = listReport13Data;
            return report13;
        }

        public void GetReport14DiagnozTotal(List<paramItems> parameters, string query)
        {
            // A new list each time, so rows from an earlier Report14 run are not carried over.
            listReport14DiagnozTotal = new List<Report14DiagnozTotal>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                listReport14DiagnozTotal.Add(Reader.tblReport14DiagnozTotal(reader));
                if (prgBar != null) prgBar();
            }
            reader.Close();
            reader.Dispose();
        }

        /// <summary>
        /// Creates the Report14 that the following steps fill in, then copies the Inv counts from
        /// this query. Every row overwrites the same fields: with several rows the last one wins,
        /// and with none the fields keep their initial values.
        /// </summary>
        public void GetReport14Inv(List<paramItems> parameters, string query)
        {
            report14 = new Report14();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {

                // An empty string (which is what DBNull gives from ToString) becomes 0; other text
                // goes to int.Parse, which throws if it is not an integer. For example, "12" gives
                // 12 and DBNull gives 0. The class counts come from columns named ChildClass1 to
                // ChildClass12 but land in the InvChildClass fields.
                report14.InvChildAll = reader["InvChildAll"].ToString() != "" ? int.Parse(reader["InvChildAll"].ToString()) : 0;
                report14.InvChildClass1 = reader["ChildClass1"].ToString() != "" ? int.Parse(reader["ChildClass1"].ToString()) : 0;
                report14.InvChildClass2 = reader["ChildClass2"].ToString() != "" ? int.Parse(reader["ChildClass2"].ToString()) : 0;
                report14.InvChildClass3 = reader["ChildClass3"].ToString() != "" ? int.Parse(reader["ChildClass3"].ToString()) : 0;
                report14.InvChildClass4 = reader["ChildClass4"].ToString() != "" ? int.Parse(reader["ChildClass4"].ToString()) : 0;
                report14.InvChildClass5 = reader["ChildClass5"].ToString() != "" ? int.Parse(reader["ChildClass5"].ToString()) : 0;
                report14.InvChildClass6 = reader["ChildClass6"].ToString() != "" ? int.Parse(reader["ChildClass6"].ToString()) : 0;
                report14.InvChildClass7 = reader["ChildClass7"].ToString() != "" ? int.Parse(reader["ChildClass7"].ToString()) : 0;
                report14.InvChildClass8 = reader["ChildClass8"].ToString() != "" ? int.Parse(reader["ChildClass8"].ToString()) : 0;
                report14.InvChildClass9 = reader["ChildClass9"].ToString() != "" ? int.Parse(reader["ChildClass9"].ToString()) : 0;
                report14.InvChildClass10 = reader["ChildClass10"].ToString() != "" ? int.Parse(reader["ChildClass10"].ToString()) : 0;
                report14.InvChildClass11 = reader["ChildClass11"].ToString() != "" ? int.Parse(reader["ChildClass11"].ToString()) : 0;
                report14.InvChildClass12 = reader["ChildClass12"].ToString() != "" ? int.Parse(reader["ChildClass12"].ToString()) : 0;

                // Fires once per row even though each row overwrites the previous values.
                if (prgBar != null) prgBar();
            }
            reader.Close();
            reader.Dispose();
        }

        /// <summary>
        /// Writes the Itogo totals into the Report14 created by GetReport14Inv, so it must run
        /// after that call. As there, the last row read wins.
        /// </summary>
        public void GetReport14Child(List<paramItems> parameters, string query)
        {
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                // The same empty-to-zero rule applies: a DBNull column gives 0, and non-numeric
                // text makes int.Parse throw.
                report14.ItogoChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
                report14.ItogoChildClass1 = reader["ChildClass1"].ToString() != "" ? int.Parse(reader["ChildClass1"].ToString()) : 0;
                report14.ItogoChildClass2 = reader["ChildClass2"].ToString() != "" ? int.Parse(reader["ChildClass2"].ToString()) : 0;
                report14.ItogoChildClass3 = reader["ChildClass3"].ToString() != "" ? int.Parse(reader["ChildClass3"].ToString()) : 0;
                report14.ItogoChildClass4 = reader["ChildClass4"].ToString() != "" ? int.Parse(reader["ChildClass4"].ToString()) : 0;
                report14.ItogoChildClass5 = reader["ChildClass5"].ToString() != "" ? int.Parse(reader["ChildClass5"].ToString()) : 0;
                report14.ItogoChildClass6 = reader["ChildClass6"].ToString() != "" ? int.Parse(reader["ChildClass6"].ToString()) : 0;
                report14.ItogoChildClass7 = reader["ChildClass7"].ToString() != "" ? int.Parse(reader["ChildClass7"].ToString()) : 0;
                report14.ItogoChildClass8 = reader["ChildClass8"].ToString() != "" ? int.Parse(reader["ChildClass8"].ToString()) : 0;
                report14.ItogoChildClass9 = reader["ChildClass9"].ToString() != "" ? int.Parse(reader["ChildClass9"].ToString()) : 0;
                report14.ItogoChildClass10 = reader["ChildClass10"].ToString() != "" ? int.Parse(reader["ChildClass10"].ToString()) : 0;
                report14.ItogoChildClass11 = reader["ChildClass11"].ToString() != "" ? int.Parse(reader["ChildClass11"].ToString()) : 0;
                report14.ItogoChildClass12 = reader["ChildClass12"].ToString() != "" ? int.Parse(reader["ChildClass12"].ToString()) : 0;

                if (prgBar != null) prgBar();
            }
            reader.Close();
            reader.Dispose();
        }

        public Report14 GetReport14(List<paramItems> parameters, string query)
        {
            // This clears the caller's own list, so the detail query receives only @num, and the
            // caller's list is left empty when the method returns.
            parameters.Clear();
            int index = 0;
            List<Report14DiagnozDetail> listReport14DiagnozDetail = new List<Report14DiagnozDetail>();
            foreach (Report14DiagnozTotal row in listReport14DiagnozTotal)
            {
                // @num is added for this row and removed after the query, so at most one @num is
                // in the list. For example, rows with Num 3 and 7 run the query twice: first with
                // @num = 3, then with @num = 7.
                parameters.Add(new paramItems("@num", row.Num));
                ObjParam param = new ObjParam(parameters);
                reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
                while (reader.Read())
                {
                    listReport14DiagnozDetail.Add(Reader.tblReport14DiagnozDetail(reader));
                    if (prgBar != null) prgBar();
                }
                reader.Close();
                reader.Dispose();
                // index follows the foreach position, so the details land on the row whose Num was
                // sent.
                listReport14DiagnozTotal[index].listReport14DiagnozDetail = listReport14DiagnozDetail;
                // A new list for the next row, so the top-level rows never share one detail list.
                listReport14DiagnozDetail = new List<Report14DiagnozDetail>();
                // Removes the @num added above, leaving the list as it was before this row.
                parameters.RemoveAt(parameters.Count-1);
                index++;
            }
            // The report receives the same list object whose entries now hold their details.
            report14.listReport14DiagnozTotal = listReport14DiagnozTotal;
            return report14;
        }

        /// <summary>
        /// Step one of Report15. It loads the top-level rows whose Num values key the detail
        /// queries run by GetReport15.
        /// </summary>
        public void GetReport15DiagnozTotal(List<paramItems> parameters, string query)
        {
            listReport15DiagnozTotal = new List<Report15DiagnozTotal>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                listReport15DiagnozTotal.Add(Reader.tblReport15DiagnozTotal(reader));
                if (prgBar != null) prgBar();
            }
            reader.Close();
            reader.Dispose();
        }

        /// <summary>
        /// Creates the Report15 used by the later steps and copies the Inv counts into it. With
        /// several rows the last one wins; with no rows the fields keep their initial values.
        /// </summary>
        public void GetReport15Inv(List<paramItems> parameters, string query)
        {
            report15 = new Report15();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                // Column names match the field names here. An empty or DBNull value gives 0, and
                // non-numeric text throws in int.Parse.
                report15.InvChildAll = reader["InvChildAll"].ToString() != "" ? int.Parse(reader["InvChildAll"].ToString()) : 0;
                report15.InvChildMen = reader["InvChildMen"].ToString() != "" ? int.Parse(reader["InvChildMen"].ToString()) : 0;
                report15.InvChildFem = reader["InvChildFem"].ToString() != "" ? int.Parse(reader["InvChildFem"].ToString()) : 0;
                report15.InvYear02 = reader["InvYear02"].ToString() != "" ? int.Parse(reader["InvYear02"].ToString()) : 0;
                report15.InvYear3 = reader["InvYear3"].ToString() != "" ? int.Parse(reader["InvYear3"].ToString()) : 0;
                report15.InvYear45 = reader["InvYear45"].ToString() != "" ? int.Parse(reader["InvYear45"].ToString()) : 0;
                report15.InvYear6 = reader["InvYear6"].ToString() != "" ? int.Parse(reader["InvYear6"].ToString()) : 0;
                report15.InvYear78 = reader["InvYear78"].ToString() != "" ? int.Parse(reader["InvYear78"].ToString()) : 0;
                report15.InvYear917 = reader["InvYear917"].ToString() != "" ? int.Parse(reader["InvYear917"].ToString()) : 0;
                report15.InvYear18 = reader["InvYear18"].ToString() != "" ? int.Parse(reader["InvYear18"].ToString()) : 0;
                
                if (prgBar != null) prgBar();
            }
            reader.Close();
            reader.Dispose();
        }

        /// <summary>
        /// Fills the Itogo totals of the Report15 made by GetReport15Inv, so it must run after that
        /// call. The last row read wins.
        /// </summary>
        public void GetReport15Child(List<paramItems> parameters, string query)
        {
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                report15.ItogoChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
                report15.ItogoChildMen = reader["ChildMen"].ToString() != "" ? int.Parse(reader["ChildMen"].ToString()) : 0;
                report15.ItogoChildFem = reader["ChildFem"].ToString() != "" ? int.Parse(reader["ChildFem"].ToString()) : 0;
                // The age-band columns are read as ChildYearNN and stored in the matching
                // ItogoYearNN fields.
                report15.ItogoYear02 = reader["ChildYear02"].ToString() != "" ? int.Parse(reader["ChildYear02"].ToString()) : 0;
                report15.ItogoYear3 = reader["ChildYear3"].ToString() != "" ? int.Parse(reader["ChildYear3"].ToString()) : 0;
                report15.ItogoYear45 = reader["ChildYear45"].ToString() != "" ? int.Parse(reader["ChildYear45"].ToString()) : 0;
                report15.ItogoYear6 = reader["ChildYear6"].ToString() != "" ? int.Parse(reader["ChildYear6"].ToString()) : 0;
                report15.ItogoYear78 = reader["ChildYear78"].ToString() != "" ? int.Parse(reader["ChildYear78"].ToString()) : 0;
                report15.ItogoYear917 = reader["ChildYear917"].ToString() != "" ? int.Parse(reader["ChildYear917"].ToString()) : 0;
                report15.ItogoYear18 = reader["ChildYear18"].ToString() != "" ? int.Parse(reader["ChildYear18"].ToString()) : 0;

                if (prgBar != null) prgBar();
            }
            reader.Close();
            reader.Dispose();
        }

        public Report15 GetReport15(List<paramItems> parameters, string query)
        {
            int index = 0;
            List<Report15DiagnozDetail> listReport15DiagnozDetail = new List<Report15DiagnozDetail>();
            foreach (Report15DiagnozTotal row in listReport15DiagnozTotal)
            {
                // For example, a caller list [@a] with a row Num of 7 gives [@a, @num=7] for this
                // query, and then [@a] again after the removal below.
                parameters.Add(new paramItems("@num", row.Num));
                ObjParam param = new ObjParam(parameters);
                reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
                while (reader.Read())
                {
                    listReport15DiagnozDetail.Add(Reader.tblReport15DiagnozDetail(reader));
                    if (prgBar != null) prgBar();
                }
                reader.Close();
                reader.Dispose();
                // The detail list is attached to the entry at the current foreach position, which
                // supplied this @num.
                listReport15DiagnozTotal[index].listReport15DiagnozDetail = listReport15DiagnozDetail;
                listReport15DiagnozDetail = new List<Report15DiagnozDetail>();
                // Removing the last item drops the @num just added, so the next row starts from
                // the caller's original list.
                parameters.RemoveAt(parameters.Count - 1);
                index++;
            }
            // Returns the object created in GetReport15Inv, now with its detail rows attached.
            report15.listReport15DiagnozTotal = listReport15DiagnozTotal;
            return report15;
        }

        /// <summary>
        /// Step one of Report16. It loads the Report16Tip rows, whose Num values key GetReport16's
        /// per-row query.
        /// </summary>
        public void GetReport16Tip(List<paramItems> parameters, string query)
        {
            listReport16Tip = new List<Report16Tip>();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                listReport16Tip.Add(Reader.tblReport16Tip(reader));
                if (prgBar != null) prgBar();
            }
            reader.Close();
            reader.Dispose();
        }

        /// <summary>
        /// Creates the Report16 and fills its Itogo totals from this query, so it must run before
        /// GetReport16. With several rows the last one wins.
        /// </summary>
        public void GetReport16Child(List<paramItems> parameters, string query)
        {
            report16 = new Report16();
            ObjParam param = new ObjParam(parameters);
            reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
            while (reader.Read())
            {
                // An empty or DBNull column becomes 0, and any other text must parse as an
                // integer.
                report16.ItogoChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
                report16.ItogoChildMen = reader["ChildMen"].ToString() != "" ? int.Parse(reader["ChildMen"].ToString()) : 0;
                report16.ItogoChildFem = reader["ChildFem"].ToString() != "" ? int.Parse(reader["ChildFem"].ToString()) : 0;
                report16.ItogoYear02 = reader["ChildYear02"].ToString() != "" ? int.Parse(reader["ChildYear02"].ToString()) : 0;
                report16.ItogoYear3 = reader["ChildYear3"].ToString() != "" ? int.Parse(reader["ChildYear3"].ToString()) : 0;
                report16.ItogoYear45 = reader["ChildYear45"].ToString() != "" ? int.Parse(reader["ChildYear45"].ToString()) : 0;
                report16.ItogoYear6 = reader["ChildYear6"].ToString() != "" ? int.Parse(reader["ChildYear6"].ToString()) : 0;
                report16.ItogoYear78 = reader["ChildYear78"].ToString() != "" ? int.Parse(reader["ChildYear78"].ToString()) : 0;
                report16.ItogoYear917 = reader["ChildYear917"].ToString() != "" ? int.Parse(reader["ChildYear917"].ToString()) : 0;
                report16.ItogoYear18 = reader["ChildYear18"].ToString() != "" ? int.Parse(reader["ChildYear18"].ToString()) : 0;

                if (prgBar != null) prgBar();
            }
            reader.Close();
            reader.Dispose();
        }

        public Report16 GetReport16(List<paramItems> parameters, string query)
        {
            int index = 0;
            List<Report16Vid> listReport16Vid = new List<Report16Vid>();
            foreach (Report16Tip row in listReport16Tip)
            {
                // Appended after the caller's parameters and removed after the query, as in
                // GetReport15.
                parameters.Add(new paramItems("@num", row.Num));
                ObjParam param = new ObjParam(parameters);
                reader = DataGateWay.Instance.OleDbExecuteReader(query, param.setParameters());
                while (reader.Read())
                {
                    listReport16Vid.Add(Reader.tblReport16Vid(reader));
                    if (prgBar != null) prgBar();
                }
                reader.Close();
                reader.Dispose();
                // Attached by position; a new list is made right after, so the Tip rows do not
                // share one list.
                listReport16Tip[index].listReport16Vid = listReport16Vid;
                listReport16Vid = new List<Report16Vid>();
                parameters.RemoveAt(parameters.Count - 1);
                index++;
            }
            // The report receives the Tip list, with each entry now holding its own Vid rows.
            report16.listReport16Tip = listReport16Tip;
            return report16;
        }
    }
}
