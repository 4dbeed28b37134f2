/*
 * Data classes for the search screens: sqlItems holds one condition both as codes and as display
 * text, sqlQuery the query text in parts and whole, ViewItem a saved condition row as nine plain
 * strings, and DataSearch one result row. PrgBar and cmbItems reuse the ZalreNix types unchanged
 * under this namespace.
 */
namespace Search.Entities
{
    /// <summary>
    /// Adds nothing to the base type; it only lets Search code name it in its own namespace.
    /// </summary>
    public class PrgBar : ZalreNix.Entities.PrgBar
    {
    }

    public class cmbItems : ZalreNix.Entities.cmbItems
    {
        /// <summary>
        /// Value and Name go to the base constructor unchanged; Value is a string, so numeric ids
        /// arrive as text.
        /// </summary>
        public cmbItems(string Value, string Name) : base(Value, Name)
        {
        }
    }

    /// <summary>
    /// Одна строка условия поиска
    /// </summary>
    public class sqlItems
    {
        /// <summary>
        /// Each pair keeps the code a query needs next to the text the user saw:
        /// FieldName/FieldText, OperationId/OperationText, ValueId/ValueText.
        /// </summary>
        public string FieldName { get; set; }
        public string FieldText { get; set; }
        public string Table { get; set; }
        public string TableSprav { get; set; }
        public string OperationId { get; set; }
        public string OperationText { get; set; }
        public string ValueId { get; set; }
        public string ValueText { get; set; }
    }

    public class sqlQuery
    {
        /// <summary>
        /// Nothing here keeps Query in step with Select, From and Where; whoever fills the object
        /// sets each one.
        /// </summary>
        public string Select { get; set; }
        public string From { get; set; }
        public string Where { get; set; }
        public string Query { get; set; }
    }

    /// <summary>
    /// Строка списка условий (колонки ListView) сохраненного запроса
    /// </summary>
    public class ViewItem
    {
        public string Item0 { get; set; }
        public string Item1 { get; set; }
        public string Item2 { get; set; }
        public string Item3 { get; set; }
        public string Item4 { get; set; }
        public string Item5 { get; set; }
        public string Item6 { get; set; }
        public string Item7 { get; set; }
        public string Item8 { get; set; }
    }

    /// <summary>
    /// Строка результата поиска; свойства названы как колонки запроса и таблицы результата
    /// </summary>
    public class DataSearch
    {
        /// <summary>
        /// Only NUM is numeric; dates are text, so a sort through Comparer.Default compares them as
        /// strings and puts "10.01.2020" before "15.06.2015".
        /// </summary>
        public int NUM { get; set; }
        public string FIO { get; set; }
        public string DATE_BORN { get; set; }
        public string SEX { get; set; }
        public string OBL_BORN { get; set; }
        public string RAJON_BORN { get; set; }
        public string NP_BORN { get; set; }
        public string LOCALITY { get; set; }
        public string PHONE_BORN { get; set; }
        public string CARE { get; set; }
        public string FAMILY_TYP { get; set; }
        public string FAMILY { get; set; }
        public string FioM { get; set; }
        public string FioF { get; set; }
        public string MOTHER { get; set; }
        public string FATHER { get; set; }
        public string OBL_UVZ { get; set; }
        public string RAJON_UVZ { get; set; }
        public string NameUVZ { get; set; }
        public string AddressUVZ { get; set; }
        public string TUVZ { get; set; }
        public string VUVZ { get; set; }
        public string CLASS { get; set; }
        public string KURS { get; set; }
        public string LSTCKRO { get; set; }
        public string LSTUVZ { get; set; }
        public string TRANSPORT { get; set; }
        public string TEX_SREDSTVA { get; set; }
        public string INVALIDN { get; set; }
        public string DIA { get; set; }
        public string SubDIA { get; set; }
        public string DATE_U { get; set; }
        public string DATE_ReU { get; set; }
        public string DATE_INB { get; set; }
        public string DATE_RED { get; set; }
        public string Life { get; set; }
        public string NED { get; set; }
        public string OSH { get; set; }
    }
}
