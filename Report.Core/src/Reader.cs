/*
 * Turns the current row of an OleDbDataReader into one of the report row objects from
 * Report.Entities, one static method per row type. Each method creates a new entity, copies the
 * text columns as strings and converts each count column with the same rule: if its text is empty
 * (which includes a database NULL) it becomes 0, otherwise int.Parse reads it. The caller runs the
 * query, moves the reader onto a row with Read() and then calls the matching method once for that
 * row; these methods never advance, reset or close the reader. tblReport9Parent is the one
 * exception, building its object from two plain arguments with no reader at all.
 */
using System.Data.OleDb;

using Report.Entities;

namespace Report.Core
{
    /// <summary>
    /// Has no access modifier, so as a top-level class it is internal and only callable inside this
    /// assembly; it holds no fields or state, so its static methods can be called in any order and
    /// from any number of loops.
    /// </summary>
    class Reader
    {
        /// <summary>
        /// Reads one row whose column aliases must include OblUvz, ChildAll and the seven Year*
        /// columns; a name not present in the result set makes the reader's indexer throw, so
        /// renaming a query alias means changing the string here too.
        /// </summary>
        public static Report1Data tblReport1Data(OleDbDataReader reader)
        {
            // A fresh entity is built for each call, so a caller collecting rows into a list gets
            // independent objects rather than one reused instance.
            Report1Data data = new Report1Data();
            // Text columns are copied with ToString only; a NULL becomes DBNull.Value, whose text
            // is "", so this field ends up empty rather than null.
            data.OblUvz = reader["OblUvz"].ToString();
            // Count pattern used for every numeric field in this class: the column is read and
            // turned to text twice, once for the empty test and once for parsing. For example "42"
            // gives 42, NULL gives "" and then 0, " 7" gives 7 because int.Parse accepts
            // surrounding white space, while "  " alone is not "" and makes int.Parse throw
            // FormatException, as does "3.5" or any non-integer text; a value beyond Int32 range
            // throws OverflowException.
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            // The Year columns are copied one to one with no check that they add up to ChildAll; a
            // negative value such as "-3" parses to -3 and is kept as is.
            data.Year02 = reader["Year02"].ToString() != "" ? int.Parse(reader["Year02"].ToString()) : 0;
            data.Year3 = reader["Year3"].ToString() != "" ? int.Parse(reader["Year3"].ToString()) : 0;
            data.Year45 = reader["Year45"].ToString() != "" ? int.Parse(reader["Year45"].ToString()) : 0;
            data.Year6 = reader["Year6"].ToString() != "" ? int.Parse(reader["Year6"].ToString()) : 0;
            data.Year78 = reader["Year78"].ToString() != "" ? int.Parse(reader["Year78"].ToString()) : 0;
            data.Year917 = reader["Year917"].ToString() != "" ? int.Parse(reader["Year917"].ToString()) : 0;
            data.Year18 = reader["Year18"].ToString() != "" ? int.Parse(reader["Year18"].ToString()) : 0;
            // On any exception above the method stops and no partly filled object is returned to
            // the caller.
            return data;
        }

        /// <summary>
        /// Same columns and conversion as tblReport1Data except that the leading text column is
        /// RegionUvz instead of OblUvz, so the query feeding it must alias that name.
        /// </summary>
        public static Report2Data tblReport2Data(OleDbDataReader reader)
        {
            Report2Data data = new Report2Data();
            // RegionUvz is the only text field here; every other field below goes through the
            // empty-means-zero parse.
            data.RegionUvz = reader["RegionUvz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            data.Year02 = reader["Year02"].ToString() != "" ? int.Parse(reader["Year02"].ToString()) : 0;
            data.Year3 = reader["Year3"].ToString() != "" ? int.Parse(reader["Year3"].ToString()) : 0;
            data.Year45 = reader["Year45"].ToString() != "" ? int.Parse(reader["Year45"].ToString()) : 0;
            data.Year6 = reader["Year6"].ToString() != "" ? int.Parse(reader["Year6"].ToString()) : 0;
            data.Year78 = reader["Year78"].ToString() != "" ? int.Parse(reader["Year78"].ToString()) : 0;
            data.Year917 = reader["Year917"].ToString() != "" ? int.Parse(reader["Year917"].ToString()) : 0;
            data.Year18 = reader["Year18"].ToString() != "" ? int.Parse(reader["Year18"].ToString()) : 0;
            return data;
        }
       
        /// <summary>
        /// Same shape as tblReport1Data, keyed by OblUvz, but the total is read from ChildInvAll
        /// rather than ChildAll, so a query built for report 1 cannot be reused here without
        /// renaming that alias.
        /// </summary>
        public static Report3Data tblReport3Data(OleDbDataReader reader)
        {
            Report3Data data = new Report3Data();
            data.OblUvz = reader["OblUvz"].ToString();
            // An empty or NULL ChildInvAll becomes 0, just like the Year columns after it.
            data.ChildInvAll = reader["ChildInvAll"].ToString() != "" ? int.Parse(reader["ChildInvAll"].ToString()) : 0;
            data.Year02 = reader["Year02"].ToString() != "" ? int.Parse(reader["Year02"].ToString()) : 0;
            data.Year3 = reader["Year3"].ToString() != "" ? int.Parse(reader["Year3"].ToString()) : 0;
            data.Year45 = reader["Year45"].ToString() != "" ? int.Parse(reader["Year45"].ToString()) : 0;
            data.Year6 = reader["Year6"].ToString() != "" ? int.Parse(reader["Year6"].ToString()) : 0;
            data.Year78 = reader["Year78"].ToString() != "" ? int.Parse(reader["Year78"].ToString()) : 0;
            data.Year917 = reader["Year917"].ToString() != "" ? int.Parse(reader["Year917"].ToString()) : 0;
            data.Year18 = reader["Year18"].ToString() != "" ? int.Parse(reader["Year18"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Reads OblUvz plus thirteen count columns: ChildAll, ChildYear06All and eleven Year06*
        /// columns; all thirteen must be present in the result set or the first missing one throws.
        /// </summary>
        public static Report4Data tblReport4Data(OleDbDataReader reader)
        {
            Report4Data data = new Report4Data();
            // Text key copied as is; a NULL here yields an empty string, so callers grouping or
            // labelling rows by it may see a blank entry.
            data.OblUvz = reader["OblUvz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            // ChildYear06All and the Year06* breakdown are taken separately from the query;
            // nothing here derives or compares one from the others.
            data.ChildYear06All = reader["ChildYear06All"].ToString() != "" ? int.Parse(reader["ChildYear06All"].ToString()) : 0;
            data.Year06Inv = reader["Year06Inv"].ToString() != "" ? int.Parse(reader["Year06Inv"].ToString()) : 0;
            data.Year06GrDu = reader["Year06GrDu"].ToString() != "" ? int.Parse(reader["Year06GrDu"].ToString()) : 0;
            data.Year06SpecGrDu = reader["Year06SpecGrDu"].ToString() != "" ? int.Parse(reader["Year06SpecGrDu"].ToString()) : 0;
            data.Year06IntGrDu = reader["Year06IntGrDu"].ToString() != "" ? int.Parse(reader["Year06IntGrDu"].ToString()) : 0;
            data.Year06SpecDu = reader["Year06SpecDu"].ToString() != "" ? int.Parse(reader["Year06SpecDu"].ToString()) : 0;
            data.Year06DetDom = reader["Year06DetDom"].ToString() != "" ? int.Parse(reader["Year06DetDom"].ToString()) : 0;
            data.Year06Kpp = reader["Year06Kpp"].ToString() != "" ? int.Parse(reader["Year06Kpp"].ToString()) : 0;
            data.Year06CKRO = reader["Year06CKRO"].ToString() != "" ? int.Parse(reader["Year06CKRO"].ToString()) : 0;
            data.Year06Dom = reader["Year06Dom"].ToString() != "" ? int.Parse(reader["Year06Dom"].ToString()) : 0;
            data.Year06NoLearn = reader["Year06NoLearn"].ToString() != "" ? int.Parse(reader["Year06NoLearn"].ToString()) : 0;
            data.Year06School = reader["Year06School"].ToString() != "" ? int.Parse(reader["Year06School"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Same columns and conversion as tblReport4Data, with RegionUvz as the text key instead of
        /// OblUvz.
        /// </summary>
        public static Report5Data tblReport5Data(OleDbDataReader reader)
        {
            Report5Data data = new Report5Data();
            data.RegionUvz = reader["RegionUvz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            data.ChildYear06All = reader["ChildYear06All"].ToString() != "" ? int.Parse(reader["ChildYear06All"].ToString()) : 0;
            data.Year06Inv = reader["Year06Inv"].ToString() != "" ? int.Parse(reader["Year06Inv"].ToString()) : 0;
            data.Year06GrDu = reader["Year06GrDu"].ToString() != "" ? int.Parse(reader["Year06GrDu"].ToString()) : 0;
            data.Year06SpecGrDu = reader["Year06SpecGrDu"].ToString() != "" ? int.Parse(reader["Year06SpecGrDu"].ToString()) : 0;
            data.Year06IntGrDu = reader["Year06IntGrDu"].ToString() != "" ? int.Parse(reader["Year06IntGrDu"].ToString()) : 0;
            data.Year06SpecDu = reader["Year06SpecDu"].ToString() != "" ? int.Parse(reader["Year06SpecDu"].ToString()) : 0;
            data.Year06DetDom = reader["Year06DetDom"].ToString() != "" ? int.Parse(reader["Year06DetDom"].ToString()) : 0;
            data.Year06Kpp = reader["Year06Kpp"].ToString() != "" ? int.Parse(reader["Year06Kpp"].ToString()) : 0;
            data.Year06CKRO = reader["Year06CKRO"].ToString() != "" ? int.Parse(reader["Year06CKRO"].ToString()) : 0;
            data.Year06Dom = reader["Year06Dom"].ToString() != "" ? int.Parse(reader["Year06Dom"].ToString()) : 0;
            data.Year06NoLearn = reader["Year06NoLearn"].ToString() != "" ? int.Parse(reader["Year06NoLearn"].ToString()) : 0;
            data.Year06School = reader["Year06School"].ToString() != "" ? int.Parse(reader["Year06School"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Reads RegionUvz and ten count columns, from ChildAll through ConsultCKRO; there is no
        /// Year* field in this row type, so the query must supply exactly these aliases.
        /// </summary>
        public static Report6Data tblReport6Data(OleDbDataReader reader)
        {
            Report6Data data = new Report6Data();
            data.RegionUvz = reader["RegionUvz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            // LearnAll and the CKRO and Home counts that follow are independent values; a NULL in
            // any of them becomes 0 rather than marking the field as missing, so a missing value
            // and a real zero look the same afterwards.
            data.LearnAll = reader["LearnAll"].ToString() != "" ? int.Parse(reader["LearnAll"].ToString()) : 0;
            data.BeginHelpCKRO = reader["BeginHelpCKRO"].ToString() != "" ? int.Parse(reader["BeginHelpCKRO"].ToString()) : 0;
            data.DoshkCKRO = reader["DoshkCKRO"].ToString() != "" ? int.Parse(reader["DoshkCKRO"].ToString()) : 0;
            data.DoshkHome = reader["DoshkHome"].ToString() != "" ? int.Parse(reader["DoshkHome"].ToString()) : 0;
            data.SpecCKRO = reader["SpecCKRO"].ToString() != "" ? int.Parse(reader["SpecCKRO"].ToString()) : 0;
            data.SpecHome = reader["SpecHome"].ToString() != "" ? int.Parse(reader["SpecHome"].ToString()) : 0;
            data.CorrectCKRO = reader["CorrectCKRO"].ToString() != "" ? int.Parse(reader["CorrectCKRO"].ToString()) : 0;
            data.IndividCKRO = reader["IndividCKRO"].ToString() != "" ? int.Parse(reader["IndividCKRO"].ToString()) : 0;
            data.ConsultCKRO = reader["ConsultCKRO"].ToString() != "" ? int.Parse(reader["ConsultCKRO"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Reads OblUvz, ChildAll, ChildYear6All and twelve Year6* columns; note the aliases use
        /// Year6 with no zero, unlike the Year06 columns of tblReport4Data, so the two queries are
        /// not interchangeable.
        /// </summary>
        public static Report7Data tblReport7Data(OleDbDataReader reader)
        {
            Report7Data data = new Report7Data();
            data.OblUvz = reader["OblUvz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            // Each of these counts is parsed on its own; a malformed value in any one column
            // throws and discards the whole row.
            data.ChildYear6All = reader["ChildYear6All"].ToString() != "" ? int.Parse(reader["ChildYear6All"].ToString()) : 0;
            data.Year6Inv = reader["Year6Inv"].ToString() != "" ? int.Parse(reader["Year6Inv"].ToString()) : 0;
            data.Year6UsualClass = reader["Year6UsualClass"].ToString() != "" ? int.Parse(reader["Year6UsualClass"].ToString()) : 0;
            data.Year6SpecClass = reader["Year6SpecClass"].ToString() != "" ? int.Parse(reader["Year6SpecClass"].ToString()) : 0;
            data.Year6IntClass = reader["Year6IntClass"].ToString() != "" ? int.Parse(reader["Year6IntClass"].ToString()) : 0;
            data.Year6SpecSchool = reader["Year6SpecSchool"].ToString() != "" ? int.Parse(reader["Year6SpecSchool"].ToString()) : 0;
            data.Year6PtuzSsuzVuz = reader["Year6PtuzSsuzVuz"].ToString() != "" ? int.Parse(reader["Year6PtuzSsuzVuz"].ToString()) : 0;
            data.Year6Dom = reader["Year6Dom"].ToString() != "" ? int.Parse(reader["Year6Dom"].ToString()) : 0;
            data.Year6DetDom = reader["Year6DetDom"].ToString() != "" ? int.Parse(reader["Year6DetDom"].ToString()) : 0;
            data.Year6Kpp = reader["Year6Kpp"].ToString() != "" ? int.Parse(reader["Year6Kpp"].ToString()) : 0;
            data.Year6CKRO = reader["Year6CKRO"].ToString() != "" ? int.Parse(reader["Year6CKRO"].ToString()) : 0;
            data.Year6NoLearn = reader["Year6NoLearn"].ToString() != "" ? int.Parse(reader["Year6NoLearn"].ToString()) : 0;
            data.Year6Ddu = reader["Year6Ddu"].ToString() != "" ? int.Parse(reader["Year6Ddu"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Same columns and conversion as tblReport7Data, with RegionUvz as the text key instead of
        /// OblUvz.
        /// </summary>
        public static Report8Data tblReport8Data(OleDbDataReader reader)
        {
            Report8Data data = new Report8Data();
            data.RegionUvz = reader["RegionUvz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            data.ChildYear6All = reader["ChildYear6All"].ToString() != "" ? int.Parse(reader["ChildYear6All"].ToString()) : 0;
            data.Year6Inv = reader["Year6Inv"].ToString() != "" ? int.Parse(reader["Year6Inv"].ToString()) : 0;
            data.Year6UsualClass = reader["Year6UsualClass"].ToString() != "" ? int.Parse(reader["Year6UsualClass"].ToString()) : 0;
            data.Year6SpecClass = reader["Year6SpecClass"].ToString() != "" ? int.Parse(reader["Year6SpecClass"].ToString()) : 0;
            data.Year6IntClass = reader["Year6IntClass"].ToString() != "" ? int.Parse(reader["Year6IntClass"].ToString()) : 0;
            data.Year6SpecSchool = reader["Year6SpecSchool"].ToString() != "" ? int.Parse(reader["Year6SpecSchool"].ToString()) : 0;
            data.Year6PtuzSsuzVuz = reader["Year6PtuzSsuzVuz"].ToString() != "" ? int.Parse(reader["Year6PtuzSsuzVuz"].ToString()) : 0;
            data.Year6Dom = reader["Year6Dom"].ToString() != "" ? int.Parse(reader["Year6Dom"].ToString()) : 0;
            data.Year6DetDom = reader["Year6DetDom"].ToString() != "" ? int.Parse(reader["Year6DetDom"].ToString()) : 0;
            data.Year6Kpp = reader["Year6Kpp"].ToString() != "" ? int.Parse(reader["Year6Kpp"].ToString()) : 0;
            data.Year6CKRO = reader["Year6CKRO"].ToString() != "" ? int.Parse(reader["Year6CKRO"].ToString()) : 0;
            data.Year6NoLearn = reader["Year6NoLearn"].ToString() != "" ? int.Parse(reader["Year6NoLearn"].ToString()) : 0;
            data.Year6Ddu = reader["Year6Ddu"].ToString() != "" ? int.Parse(reader["Year6Ddu"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Builds the object from its arguments alone and touches no reader, so it can be called
        /// before or after any row is read; id and name are stored as given, with no check for
        /// null, empty or duplicate values.
        /// </summary>
        public static Report9Parent tblReport9Parent(int id, string name)
        {
            Report9Parent parent = new Report9Parent();
            // Id and Name are the only two fields set; anything else on the object keeps its
            // default value.
            parent.Id = id;
            parent.Name = name;
            return parent;
        }

        /// <summary>
        /// Reads a three-column row: Num, Status and CountStatus; Num and CountStatus use the
        /// empty-means-zero parse and Status is copied as text.
        /// </summary>
        public static Report9Data tblReport9Data(OleDbDataReader reader)
        {
            Report9Data data = new Report9Data();
            // A NULL or empty Num becomes 0, so rows with no number all share Num 0 and cannot be
            // told apart by that field.
            data.Num = reader["Num"].ToString() != "" ? int.Parse(reader["Num"].ToString()) : 0;
            data.Status = reader["Status"].ToString();
            data.CountStatus = reader["CountStatus"].ToString() != "" ? int.Parse(reader["CountStatus"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Reads RegionUvz and ten count columns from ChildAll through ChildStateOpeka; the Full
        /// and NotFull counts and their Large and Need splits are each read directly, not computed
        /// from one another.
        /// </summary>
        public static Report10Data tblReport10Data(OleDbDataReader reader)
        {
            Report10Data data = new Report10Data();
            data.RegionUvz = reader["RegionUvz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            data.ChildFamily = reader["ChildFamily"].ToString() != "" ? int.Parse(reader["ChildFamily"].ToString()) : 0;
            data.ChildFamilyFull = reader["ChildFamilyFull"].ToString() != "" ? int.Parse(reader["ChildFamilyFull"].ToString()) : 0;
            data.ChildFamilyFullLarge = reader["ChildFamilyFullLarge"].ToString() != "" ? int.Parse(reader["ChildFamilyFullLarge"].ToString()) : 0;
            data.ChildFamilyFullNeed = reader["ChildFamilyFullNeed"].ToString() != "" ? int.Parse(reader["ChildFamilyFullNeed"].ToString()) : 0;
            data.ChildFamilyNotFull = reader["ChildFamilyNotFull"].ToString() != "" ? int.Parse(reader["ChildFamilyNotFull"].ToString()) : 0;
            data.ChildFamilyNotFullLarge = reader["ChildFamilyNotFullLarge"].ToString() != "" ? int.Parse(reader["ChildFamilyNotFullLarge"].ToString()) : 0;
            data.ChildFamilyNotFullNeed = reader["ChildFamilyNotFullNeed"].ToString() != "" ? int.Parse(reader["ChildFamilyNotFullNeed"].ToString()) : 0;
            data.ChildPrivatOpeka = reader["ChildPrivatOpeka"].ToString() != "" ? int.Parse(reader["ChildPrivatOpeka"].ToString()) : 0;
            data.ChildStateOpeka = reader["ChildStateOpeka"].ToString() != "" ? int.Parse(reader["ChildStateOpeka"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Reads RegionUvz and seven counts: ChildAll, then City and Village totals each followed
        /// by Transport and NotTransport counts; no check is made that the parts match the totals.
        /// </summary>
        public static Report11Data tblReport11Data(OleDbDataReader reader)
        {
            Report11Data data = new Report11Data();
            data.RegionUvz = reader["RegionUvz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            data.ChildCity = reader["ChildCity"].ToString() != "" ? int.Parse(reader["ChildCity"].ToString()) : 0;
            data.ChildCityTransport = reader["ChildCityTransport"].ToString() != "" ? int.Parse(reader["ChildCityTransport"].ToString()) : 0;
            data.ChildCityNotTransport = reader["ChildCityNotTransport"].ToString() != "" ? int.Parse(reader["ChildCityNotTransport"].ToString()) : 0;
            data.ChildVillage = reader["ChildVillage"].ToString() != "" ? int.Parse(reader["ChildVillage"].ToString()) : 0;
            data.ChildVillageTransport = reader["ChildVillageTransport"].ToString() != "" ? int.Parse(reader["ChildVillageTransport"].ToString()) : 0;
            data.ChildVillageNotTransport = reader["ChildVillageNotTransport"].ToString() != "" ? int.Parse(reader["ChildVillageNotTransport"].ToString()) : 0;
            return data;
        }
        
        /// <summary>
        /// Reads RegionUvz, ChildAll and twelve columns ChildClass1 to ChildClass12; all twelve
        /// must exist in the result set, even for a query that has no data for some of them, or the
        /// indexer throws.
        /// </summary>
        public static Report12Data tblReport12Data(OleDbDataReader reader)
        {
            Report12Data data = new Report12Data();
            data.RegionUvz = reader["RegionUvz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            data.ChildClass1 = reader["ChildClass1"].ToString() != "" ? int.Parse(reader["ChildClass1"].ToString()) : 0;
            data.ChildClass2 = reader["ChildClass2"].ToString() != "" ? int.Parse(reader["ChildClass2"].ToString()) : 0;
            data.ChildClass3 = reader["ChildClass3"].ToString() != "" ? int.Parse(reader["ChildClass3"].ToString()) : 0;
            data.ChildClass4 = reader["ChildClass4"].ToString() != "" ? int.Parse(reader["ChildClass4"].ToString()) : 0;
            data.ChildClass5 = reader["ChildClass5"].ToString() != "" ? int.Parse(reader["ChildClass5"].ToString()) : 0;
            data.ChildClass6 = reader["ChildClass6"].ToString() != "" ? int.Parse(reader["ChildClass6"].ToString()) : 0;
            data.ChildClass7 = reader["ChildClass7"].ToString() != "" ? int.Parse(reader["ChildClass7"].ToString()) : 0;
            data.ChildClass8 = reader["ChildClass8"].ToString() != "" ? int.Parse(reader["ChildClass8"].ToString()) : 0;
            data.ChildClass9 = reader["ChildClass9"].ToString() != "" ? int.Parse(reader["ChildClass9"].ToString()) : 0;
            data.ChildClass10 = reader["ChildClass10"].ToString() != "" ? int.Parse(reader["ChildClass10"].ToString()) : 0;
            data.ChildClass11 = reader["ChildClass11"].ToString() != "" ? int.Parse(reader["ChildClass11"].ToString()) : 0;
            data.ChildClass12 = reader["ChildClass12"].ToString() != "" ? int.Parse(reader["ChildClass12"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Reads exactly the same column names as tblReport12Data and fills Report13Data the same
        /// way, so one query shape can feed either method.
        /// </summary>
        public static Report13Data tblReport13Data(OleDbDataReader reader)
        {
            Report13Data data = new Report13Data();
            data.RegionUvz = reader["RegionUvz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            data.ChildClass1 = reader["ChildClass1"].ToString() != "" ? int.Parse(reader["ChildClass1"].ToString()) : 0;
            data.ChildClass2 = reader["ChildClass2"].ToString() != "" ? int.Parse(reader["ChildClass2"].ToString()) : 0;
            data.ChildClass3 = reader["ChildClass3"].ToString() != "" ? int.Parse(reader["ChildClass3"].ToString()) : 0;
            data.ChildClass4 = reader["ChildClass4"].ToString() != "" ? int.Parse(reader["ChildClass4"].ToString()) : 0;
            data.ChildClass5 = reader["ChildClass5"].ToString() != "" ? int.Parse(reader["ChildClass5"].ToString()) : 0;
            data.ChildClass6 = reader["ChildClass6"].ToString() != "" ? int.Parse(reader["ChildClass6"].ToString()) : 0;
            data.ChildClass7 = reader["ChildClass7"].ToString() != "" ? int.Parse(reader["ChildClass7"].ToString()) : 0;
            data.ChildClass8 = reader["ChildClass8"].ToString() != "" ? int.Parse(reader["ChildClass8"].ToString()) : 0;
            data.ChildClass9 = reader["ChildClass9"].ToString() != "" ? int.Parse(reader["ChildClass9"].ToString()) : 0;
            data.ChildClass10 = reader["ChildClass10"].ToString() != "" ? int.Parse(reader["ChildClass10"].ToString()) : 0;
            data.ChildClass11 = reader["ChildClass11"].ToString() != "" ? int.Parse(reader["ChildClass11"].ToString()) : 0;
            data.ChildClass12 = reader["ChildClass12"].ToString() != "" ? int.Parse(reader["ChildClass12"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Reads Num, the text column Diagnoz, ChildAll and ChildClass1 to ChildClass12, giving one
        /// total row per diagnosis.
        /// </summary>
        public static Report14DiagnozTotal tblReport14DiagnozTotal(OleDbDataReader reader)
        {
            Report14DiagnozTotal data = new Report14DiagnozTotal();
            // Num is parsed like any count, so a NULL yields 0 rather than an error.
            data.Num = reader["Num"].ToString() != "" ? int.Parse(reader["Num"].ToString()) : 0;
            data.Diagnoz = reader["Diagnoz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            data.ChildClass1 = reader["ChildClass1"].ToString() != "" ? int.Parse(reader["ChildClass1"].ToString()) : 0;
            data.ChildClass2 = reader["ChildClass2"].ToString() != "" ? int.Parse(reader["ChildClass2"].ToString()) : 0;
            data.ChildClass3 = reader["ChildClass3"].ToString() != "" ? int.Parse(reader["ChildClass3"].ToString()) : 0;
            data.ChildClass4 = reader["ChildClass4"].ToString() != "" ? int.Parse(reader["ChildClass4"].ToString()) : 0;
            data.ChildClass5 = reader["ChildClass5"].ToString() != "" ? int.Parse(reader["ChildClass5"].ToString()) : 0;
            data.ChildClass6 = reader["ChildClass6"].ToString() != "" ? int.Parse(reader["ChildClass6"].ToString()) : 0;
            data.ChildClass7 = reader["ChildClass7"].ToString() != "" ? int.Parse(reader["ChildClass7"].ToString()) : 0;
            data.ChildClass8 = reader["ChildClass8"].ToString() != "" ? int.Parse(reader["ChildClass8"].ToString()) : 0;
            data.ChildClass9 = reader["ChildClass9"].ToString() != "" ? int.Parse(reader["ChildClass9"].ToString()) : 0;
            data.ChildClass10 = reader["ChildClass10"].ToString() != "" ? int.Parse(reader["ChildClass10"].ToString()) : 0;
            data.ChildClass11 = reader["ChildClass11"].ToString() != "" ? int.Parse(reader["ChildClass11"].ToString()) : 0;
            data.ChildClass12 = reader["ChildClass12"].ToString() != "" ? int.Parse(reader["ChildClass12"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Same columns as tblReport14DiagnozTotal except that the text column is SubDiagnoz
        /// instead of Diagnoz; the reader only fills the row, so placing detail rows under their
        /// total is left to the caller.
        /// </summary>
        public static Report14DiagnozDetail tblReport14DiagnozDetail(OleDbDataReader reader)
        {
            Report14DiagnozDetail data = new Report14DiagnozDetail();
            data.Num = reader["Num"].ToString() != "" ? int.Parse(reader["Num"].ToString()) : 0;
            data.SubDiagnoz = reader["SubDiagnoz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            data.ChildClass1 = reader["ChildClass1"].ToString() != "" ? int.Parse(reader["ChildClass1"].ToString()) : 0;
            data.ChildClass2 = reader["ChildClass2"].ToString() != "" ? int.Parse(reader["ChildClass2"].ToString()) : 0;
            data.ChildClass3 = reader["ChildClass3"].ToString() != "" ? int.Parse(reader["ChildClass3"].ToString()) : 0;
            data.ChildClass4 = reader["ChildClass4"].ToString() != "" ? int.Parse(reader["ChildClass4"].ToString()) : 0;
            data.ChildClass5 = reader["ChildClass5"].ToString() != "" ? int.Parse(reader["ChildClass5"].ToString()) : 0;
            data.ChildClass6 = reader["ChildClass6"].ToString() != "" ? int.Parse(reader["ChildClass6"].ToString()) : 0;
            data.ChildClass7 = reader["ChildClass7"].ToString() != "" ? int.Parse(reader["ChildClass7"].ToString()) : 0;
            data.ChildClass8 = reader["ChildClass8"].ToString() != "" ? int.Parse(reader["ChildClass8"].ToString()) : 0;
            data.ChildClass9 = reader["ChildClass9"].ToString() != "" ? int.Parse(reader["ChildClass9"].ToString()) : 0;
            data.ChildClass10 = reader["ChildClass10"].ToString() != "" ? int.Parse(reader["ChildClass10"].ToString()) : 0;
            data.ChildClass11 = reader["ChildClass11"].ToString() != "" ? int.Parse(reader["ChildClass11"].ToString()) : 0;
            data.ChildClass12 = reader["ChildClass12"].ToString() != "" ? int.Parse(reader["ChildClass12"].ToString()) : 0;
            return data;
        }
        
        /// <summary>
        /// Reads Num, the text column Diagnoz, ChildAll, the ChildMen and ChildFem counts, then the
        /// seven Year* columns also used by tblReport1Data.
        /// </summary>
        public static Report15DiagnozTotal tblReport15DiagnozTotal(OleDbDataReader reader)
        {
            Report15DiagnozTotal data = new Report15DiagnozTotal();
            data.Num = reader["Num"].ToString() != "" ? int.Parse(reader["Num"].ToString()) : 0;
            data.Diagnoz = reader["Diagnoz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            // ChildMen and ChildFem are read separately from ChildAll; no sum is formed or
            // compared here.
            data.ChildMen = reader["ChildMen"].ToString() != "" ? int.Parse(reader["ChildMen"].ToString()) : 0;
            data.ChildFem = reader["ChildFem"].ToString() != "" ? int.Parse(reader["ChildFem"].ToString()) : 0;
            data.Year02 = reader["Year02"].ToString() != "" ? int.Parse(reader["Year02"].ToString()) : 0;
            data.Year3 = reader["Year3"].ToString() != "" ? int.Parse(reader["Year3"].ToString()) : 0;
            data.Year45 = reader["Year45"].ToString() != "" ? int.Parse(reader["Year45"].ToString()) : 0;
            data.Year6 = reader["Year6"].ToString() != "" ? int.Parse(reader["Year6"].ToString()) : 0;
            data.Year78 = reader["Year78"].ToString() != "" ? int.Parse(reader["Year78"].ToString()) : 0;
            data.Year917 = reader["Year917"].ToString() != "" ? int.Parse(reader["Year917"].ToString()) : 0;
            data.Year18 = reader["Year18"].ToString() != "" ? int.Parse(reader["Year18"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Same columns as tblReport15DiagnozTotal except that the text column is SubDiagnoz
        /// instead of Diagnoz.
        /// </summary>
        public static Report15DiagnozDetail tblReport15DiagnozDetail(OleDbDataReader reader)
        {
            Report15DiagnozDetail data = new Report15DiagnozDetail();
            data.Num = reader["Num"].ToString() != "" ? int.Parse(reader["Num"].ToString()) : 0;
            data.SubDiagnoz = reader["SubDiagnoz"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            data.ChildMen = reader["ChildMen"].ToString() != "" ? int.Parse(reader["ChildMen"].ToString()) : 0;
            data.ChildFem = reader["ChildFem"].ToString() != "" ? int.Parse(reader["ChildFem"].ToString()) : 0;
            data.Year02 = reader["Year02"].ToString() != "" ? int.Parse(reader["Year02"].ToString()) : 0;
            data.Year3 = reader["Year3"].ToString() != "" ? int.Parse(reader["Year3"].ToString()) : 0;
            data.Year45 = reader["Year45"].ToString() != "" ? int.Parse(reader["Year45"].ToString()) : 0;
            data.Year6 = reader["Year6"].ToString() != "" ? int.Parse(reader["Year6"].ToString()) : 0;
            data.Year78 = reader["Year78"].ToString() != "" ? int.Parse(reader["Year78"].ToString()) : 0;
            data.Year917 = reader["Year917"].ToString() != "" ? int.Parse(reader["Year917"].ToString()) : 0;
            data.Year18 = reader["Year18"].ToString() != "" ? int.Parse(reader["Year18"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Reads Num, the text column Tip, ChildAll, ChildMen, ChildFem and the seven Year*
        /// columns, using the same conversion as the Report15 rows.
        /// </summary>
        public static Report16Tip tblReport16Tip(OleDbDataReader reader)
        {
            Report16Tip data = new Report16Tip();
            data.Num = reader["Num"].ToString() != "" ? int.Parse(reader["Num"].ToString()) : 0;
            // Tip is the row's label; a NULL here gives an empty string, not null.
            data.Tip = reader["Tip"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            data.ChildMen = reader["ChildMen"].ToString() != "" ? int.Parse(reader["ChildMen"].ToString()) : 0;
            data.ChildFem = reader["ChildFem"].ToString() != "" ? int.Parse(reader["ChildFem"].ToString()) : 0;
            data.Year02 = reader["Year02"].ToString() != "" ? int.Parse(reader["Year02"].ToString()) : 0;
            data.Year3 = reader["Year3"].ToString() != "" ? int.Parse(reader["Year3"].ToString()) : 0;
            data.Year45 = reader["Year45"].ToString() != "" ? int.Parse(reader["Year45"].ToString()) : 0;
            data.Year6 = reader["Year6"].ToString() != "" ? int.Parse(reader["Year6"].ToString()) : 0;
            data.Year78 = reader["Year78"].ToString() != "" ? int.Parse(reader["Year78"].ToString()) : 0;
            data.Year917 = reader["Year917"].ToString() != "" ? int.Parse(reader["Year917"].ToString()) : 0;
            data.Year18 = reader["Year18"].ToString() != "" ? int.Parse(reader["Year18"].ToString()) : 0;
            return data;
        }

        /// <summary>
        /// Same columns as tblReport16Tip except that the text column is Vid instead of Tip; it is
        /// the last of the row readers and follows the same empty-means-zero rule for every count.
        /// </summary>
        public static Report16Vid tblReport16Vid(OleDbDataReader reader)
        {
            Report16Vid data = new Report16Vid();
            data.Num = reader["Num"].ToString() != "" ? int.Parse(reader["Num"].ToString()) : 0;
            data.Vid = reader["Vid"].ToString();
            data.ChildAll = reader["ChildAll"].ToString() != "" ? int.Parse(reader["ChildAll"].ToString()) : 0;
            data.ChildMen = reader["ChildMen"].ToString() != "" ? int.Parse(reader["ChildMen"].ToString()) : 0;
            data.ChildFem = reader["ChildFem"].ToString() != "" ? int.Parse(reader["ChildFem"].ToString()) : 0;
            data.Year02 = reader["Year02"].ToString() != "" ? int.Parse(reader["Year02"].ToString()) : 0;
            data.Year3 = reader["Year3"].ToString() != "" ? int.Parse(reader["Year3"].ToString()) : 0;
            data.Year45 = reader["Year45"].ToString() != "" ? int.Parse(reader["Year45"].ToString()) : 0;
            data.Year6 = reader["Year6"].ToString() != "" ? int.Parse(reader["Year6"].ToString()) : 0;
            data.Year78 = reader["Year78"].ToString() != "" ? int.Parse(reader["Year78"].ToString()) : 0;
            data.Year917 = reader["Year917"].ToString() != "" ? int.Parse(reader["Year917"].ToString()) : 0;
            data.Year18 = reader["Year18"].ToString() != "" ? int.Parse(reader["Year18"].ToString()) : 0;
            // Year18 is the last column read; once it is parsed the object is complete and is
            // returned with the reader still on the same row.
            return data;
        }

    }
}
