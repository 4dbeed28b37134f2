// Stand-in for the Microsoft Jet/ACE engine behind System.Data.OleDb: turns the project's Jet SQL
// into SQLite's and adds Jet's functions that SQLite lacks. Dates are text 'yyyy-MM-dd HH:mm:ss'.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        private const string DateForm = "yyyy-MM-dd HH:mm:ss";
        private const string Operand = @"(?:[\w.\[\]]+|§\d+§)";

        /// <summary>
        /// Returns SQLite's SQL, with the parameters renamed @p0, @p1… in order of first
        /// appearance; count is their number.
        /// </summary>
        internal static string Translate(string sql, out int count)
        {
            // String literals are set aside so that nothing inside them is rewritten.
            List<string> literals = new List<string>();
            Func<string, string> keep = text => { literals.Add(text); return "§" + (literals.Count - 1) + "§"; };
            string s = Regex.Replace(sql, "'(?:[^']|'')*'", m => keep(m.Value));
            // #m/d/yyyy# date literals.
            s = Regex.Replace(s, @"#(\d+)/(\d+)/(\d+)#", m => keep("'" + DateText(new DateTime(
                int.Parse(m.Groups[3].Value), int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value))) + "'"));

            List<string> names = new List<string>();
            s = Regex.Replace(s, @"\[@(\w+)\]|@(\w+)|\?", m =>
            {
                string name = m.Value == "?" ? null : (m.Groups[1].Value + m.Groups[2].Value).ToLowerInvariant();
                int i = name != null ? names.IndexOf(name) : -1;
                if (i < 0)
                {
                    i = names.Count;
                    names.Add(name);
                }
                return "@p" + i;
            });
            count = names.Count;

            // & joins text with Null as empty; + next to a text literal joins too.
            s = Regex.Replace(s, Operand + @"(?=\s*&)|(?<=&\s*)" + Operand, "ifnull($0, '')").Replace("&", "||");
            s = Regex.Replace(s, @"\+(?=\s*§)|(?<=§\d+§\s*)\+", "||");
            s = Regex.Replace(s, @"\bIsNull\s*\(", "JetIsNull(", RegexOptions.IgnoreCase);
            // SQLite takes no table name before a column that UPDATE ... SET assigns.
            Match update = Regex.Match(s, @"^\s*UPDATE\s+(\w+)\s", RegexOptions.IgnoreCase);
            if (update.Success)
                s = Regex.Replace(s, @"(?<=(\bSET|,)\s*)" + update.Groups[1].Value + @"\.(?=\w+\s*=)", "", RegexOptions.IgnoreCase);
            return Regex.Replace(s, @"§(\d+)§", m => literals[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>
        /// A parameter value as SQLite gets it: a date, or text in the culture's date form, becomes
        /// the stored date text.
        /// </summary>
        internal static object ToSqlite(object value)
        {
            if (value == null)
                return DBNull.Value;
            return DateText(value is DateTime ? (DateTime)value : ToDate(value)) ?? value;
        }

        /// <summary>
        /// The parameters that INSERT ... (columns) VALUES (...) puts into columns not declared as
        /// dates: Jet stores their text as given.
        /// </summary>
        internal static bool[] KeptAsText(SqliteCommand command, int count)
        {
            bool[] kept = new bool[count];
            Match insert = Regex.Match(command.CommandText, @"^\s*INSERT\s+INTO\s+(\w+)\s*\(([^)]*)\)\s*VALUES\s*\(([^)]*)\)\s*$", RegexOptions.IgnoreCase);
            if (!insert.Success)
                return kept;
            string[] values = insert.Groups[3].Value.Split(',');
            using (SqliteCommand cmd = new SqliteCommand("SELECT " + insert.Groups[2].Value + " FROM " + insert.Groups[1].Value + " LIMIT 0", command.Connection, command.Transaction))
            using (SqliteDataReader reader = cmd.ExecuteReader())
                for (int i = 0; i < values.Length && values.Length == reader.FieldCount; i++)
                {
                    Match p = Regex.Match(values[i], @"^\s*@p(\d+)\s*$");
                    if (p.Success && reader.GetDataTypeName(i).IndexOf("DATE", StringComparison.OrdinalIgnoreCase) < 0)
                        kept[int.Parse(p.Groups[1].Value)] = true;
                }
            return kept;
        }

        internal static void RegisterFunctions()
        {
            foreach (Type type in typeof(JetSql).GetNestedTypes(BindingFlags.NonPublic))
                SqliteFunction.RegisterFunction(type);
        }

        private static DateTime? ToDate(object value)
        {
            string culture = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // The culture's form with a two-digit year too, read as the culture reads it (31.12.20).
            string[] forms = { DateForm, "yyyy-MM-dd", culture, culture.Replace("yyyy", "yy") };
            DateTime date;
            if (value is string && DateTime.TryParseExact((string)value, forms, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return null;
        }

        private static object DateText(DateTime? date)
        {
            return date != null ? date.Value.ToString(DateForm, CultureInfo.InvariantCulture) : null;
        }

        [SqliteFunction(Name = "Date", Arguments = 0)]
        private class DateFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return DateText(DateTime.Today);
            }
        }

        [SqliteFunction(Name = "DateAdd", Arguments = 3)]
        private class DateAddFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (!"yyyy".Equals(args[0] as string, StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("DateAdd: unsupported interval " + args[0]);
                DateTime? date = ToDate(args[2]);
                return DateText(date != null ? date.Value.AddYears(Convert.ToInt32(args[1])) : date);
            }
        }

        /// <summary>
        /// Format of a date gives the stored date text, so that it compares with date columns as
        /// Jet compares it.
        /// </summary>
        [SqliteFunction(Name = "Format", Arguments = 2)]
        private class FormatFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return DateText(ToDate(args[0])) ?? Convert.ToString(args[0], CultureInfo.InvariantCulture);
            }
        }

        [SqliteFunction(Name = "Switch", Arguments = -1)]
        private class SwitchFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                for (int i = 0; i + 1 < args.Length; i += 2)
                {
                    if (!(args[i] is DBNull) && Convert.ToDouble(args[i]) != 0)
                        return args[i + 1];
                }
                return null;
            }
        }

        [SqliteFunction(Name = "JetIsNull", Arguments = 1)]
        private class IsNullFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return args[0] is DBNull ? 1L : 0L;
            }
        }

        [SqliteFunction(Name = "Len", Arguments = 1)]
        private class LenFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return args[0] is DBNull ? null : (object)(long)Convert.ToString(args[0], CultureInfo.InvariantCulture).Length;
            }
        }

        /// <summary>
        /// NOCASE, the collation of the schema's text columns: =, IN, GROUP BY, DISTINCT and ORDER BY
        /// ignore case in every alphabet, as Jet's do (SQLite's own NOCASE folds Latin letters only).
        /// </summary>
        [SqliteFunction(Name = "NOCASE", FuncType = FunctionType.Collation)]
        private class NoCaseCollation : SqliteFunction
        {
            public override int Compare(string param1, string param2)
            {
                return string.Compare(param1, param2, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        /// <summary>
        /// x LIKE p with % and _, ignoring case in every alphabet as Jet does.
        /// </summary>
        [SqliteFunction(Name = "like", Arguments = 2)]
        private class LikeFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] is DBNull || args[1] is DBNull)
                    return null;
                string pattern = "^" + Regex.Escape(Convert.ToString(args[0])).Replace("%", ".*").Replace("_", ".") + "$";
                return Regex.IsMatch(Convert.ToString(args[1]), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline) ? 1L : 0L;
            }
        }
    }
}
