// Stand-in for Microsoft Excel (Microsoft.Office.Interop.Excel): workbooks in memory; each workbook's
// cells are written as tab-separated text to the template's path with extension .txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
    public enum XlHAlign { xlHAlignLeft = -4131, xlHAlignRight = -4152 }
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlBorderWeight { xlThin = 2, xlMedium = -4138 }
    public enum XlBordersIndex { xlEdgeBottom = 9, xlEdgeRight = 10 }

    public class ApplicationClass
    {
        public bool Visible { get; set; }
        public bool ShowStartupDialog { get; set; }
        public XlReferenceStyle ReferenceStyle { get; set; } = XlReferenceStyle.xlA1;
        public Workbooks Workbooks { get; } = new Workbooks();
    }

    public class Workbooks
    {
        public Workbook Add(object template)
        {
            string path = ((string)template).Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(path))
                throw new FileNotFoundException("Файл не найден: " + path, path);
            // Excel writes nothing on Add, but here the .txt beside the template is created at
            // once, replacing any file of that name, and is rewritten on every later change.
            return new Workbook(Path.ChangeExtension(path, ".txt"));
        }
    }

    public class Workbook
    {
        private readonly string file;
        private readonly Worksheet sheet;

        internal Workbook(string file)
        {
            this.file = file;
            sheet = new Worksheet(this);
            Worksheets = new Sheets(sheet);
            Save();
            Console.Error.WriteLine("Excel stand-in: workbook text in " + file);
        }

        public Sheets Worksheets { get; }

        internal void Save()
        {
            StringBuilder text = new StringBuilder();
            int rows = sheet.Values.Keys.Select(k => k.Row).DefaultIfEmpty(0).Max();
            for (int r = 1; r <= rows; r++)
            {
                int cols = sheet.Values.Keys.Where(k => k.Row == r).Select(k => k.Col).DefaultIfEmpty(0).Max();
                // A line break inside a cell stays in its row's line, written as \r and \n.
                for (int c = 1; c <= cols; c++)
                    text.Append(c > 1 ? "\t" : "").Append(Convert.ToString(new Range(sheet, r, c, r, c).Text).Replace("\r", "\\r").Replace("\n", "\\n"));
                text.Append('\n');
            }
            File.WriteAllText(file, text.ToString());
        }
    }

    public class Sheets
    {
        private readonly Worksheet[] sheets;

        internal Sheets(params Worksheet[] sheets)
        {
            this.sheets = sheets;
        }

        public Worksheet this[object index]
        {
            // Only a number works here, because a sheet name throws FormatException; Excel finds
            // the sheet by its name.
            get { return sheets[Convert.ToInt32(index) - 1]; }
        }
    }

    public class Worksheet
    {
        internal const int MaxRow = 1048576, MaxCol = 16384;
        internal readonly Workbook Book;
        internal readonly Dictionary<(int Row, int Col), object> Values = new Dictionary<(int Row, int Col), object>();
        internal readonly Dictionary<int, double> Heights = new Dictionary<int, double>();
        internal readonly Dictionary<int, double> Widths = new Dictionary<int, double>();
        private readonly ChartObjects charts = new ChartObjects();

        internal Worksheet(Workbook book)
        {
            Book = book;
            Cells = new Range(this, 1, 1, MaxRow, MaxCol);
        }

        public Range Cells { get; }

        // worksheet.Range[a, b]: Range gives the sheet itself, whose indexer spans the two cells.
        public Worksheet Range
        {
            get { return this; }
        }

        public Range this[object cell1, object cell2]
        {
            get { return get_Range(cell1, cell2); }
        }

        public Range get_Range(object cell1, object cell2)
        {
            // Both corners must be Range objects here, and an address text such as "A1" throws
            // InvalidCastException, while Excel accepts it.
            Range a = (Range)cell1, b = (Range)cell2;
            return new Range(this, Math.Min(a.R1, b.R1), Math.Min(a.C1, b.C1), Math.Max(a.R2, b.R2), Math.Max(a.C2, b.C2));
        }

        public object ChartObjects(object index)
        {
            // The index is ignored and the chart list itself comes back, whereas Excel gives the
            // single chart object that the index names.
            return charts;
        }
    }

    public class Range
    {
        internal readonly int R1, C1, R2, C2;
        private readonly Worksheet sheet;

        internal Range(Worksheet sheet, int r1, int c1, int r2, int c2)
        {
            this.sheet = sheet;
            R1 = r1;
            C1 = c1;
            R2 = r2;
            C2 = c2;
        }

        public object this[object row, object col]
        {
            get
            {
                int r = R1 + Convert.ToInt32(row) - 1, c = C1 + Convert.ToInt32(col) - 1;
                return new Range(sheet, r, c, r, c);
            }
            set { ((Range)this[row, col]).Value2 = value; }
        }

        public object Value2
        {
            get
            {
                object v;
                sheet.Values.TryGetValue((R1, C1), out v);
                return v is DateTime ? ((DateTime)v).ToOADate() : v;
            }
            set
            {
                // A leading apostrophe marks text and is not part of the value.
                string s = value as string;
                if (s != null && s.StartsWith("'"))
                    value = s.Substring(1);
                for (int r = R1; r <= R2; r++)
                    for (int c = C1; c <= C2; c++)
                        if (value == null || value as string == "")
                            sheet.Values.Remove((r, c));
                        else
                            sheet.Values[(r, c)] = value;
                sheet.Book.Save();
            }
        }

        public object Text
        {
            get
            {
                object v;
                sheet.Values.TryGetValue((R1, C1), out v);
                // No number format applies here: a date without a time shows as the culture's
                // short date and anything else as Convert.ToString gives it, unlike Excel, which
                // shows the cell as it is formatted.
                if (v is DateTime && ((DateTime)v).TimeOfDay == TimeSpan.Zero)
                    return ((DateTime)v).ToShortDateString();
                return Convert.ToString(v);
            }
        }

        public int Row
        {
            get { return R1; }
        }

        /// <summary>
        /// Formatting is only held on this Range object, unlike Excel: nothing writes it to the
        /// text file or shares it with another Range over the same cells.
        /// </summary>
        public Font Font { get; } = new Font();
        public Borders Borders { get; } = new Borders();
        public object HorizontalAlignment { get; set; }
        public object WrapText { get; set; }
        public object MergeCells { get; set; }

        public object RowHeight
        {
            get
            {
                double h;
                return sheet.Heights.TryGetValue(R1, out h) ? h : 15.0;
            }
            set
            {
                for (int r = R1; r <= R2; r++)
                    sheet.Heights[r] = Convert.ToDouble(value);
            }
        }

        public object ColumnWidth
        {
            get
            {
                double w;
                return sheet.Widths.TryGetValue(C1, out w) ? w : 8.43;
            }
            set
            {
                for (int c = C1; c <= C2; c++)
                    sheet.Widths[c] = Convert.ToDouble(value);
            }
        }

        public Range EntireRow
        {
            get { return new Range(sheet, R1, 1, R2, Worksheet.MaxCol); }
        }

        public Range EntireColumn
        {
            get { return new Range(sheet, 1, C1, Worksheet.MaxRow, C2); }
        }

        // Rows go back to the standard height (no fonts to measure); columns fit their longest text.
        public object AutoFit()
        {
            if (R2 < Worksheet.MaxRow)
                for (int r = R1; r <= R2; r++)
                    sheet.Heights.Remove(r);
            else
                for (int c = C1; c <= C2; c++)
                {
                    int[] lengths = sheet.Values.Keys.Where(k => k.Col == c).Select(k => ((string)new Range(sheet, k.Row, c, k.Row, c).Text).Length).ToArray();
                    if (lengths.Length > 0)
                        sheet.Widths[c] = lengths.Max();
                }
            return true;
        }

        public object Clear()
        {
            foreach (var k in sheet.Values.Keys.Where(k => k.Row >= R1 && k.Row <= R2 && k.Col >= C1 && k.Col <= C2).ToList())
                sheet.Values.Remove(k);
            sheet.Book.Save();
            return true;
        }
    }

    public class Font
    {
        public object Bold { get; set; }
        public object Size { get; set; }
        public object Name { get; set; }
        public object ColorIndex { get; set; }
    }

    public class Border
    {
        public object LineStyle { get; set; }
        public object Weight { get; set; }
    }

    public class Borders : Border
    {
        private readonly Dictionary<XlBordersIndex, Border> edges = new Dictionary<XlBordersIndex, Border>();

        public Border this[XlBordersIndex index]
        {
            get
            {
                if (!edges.ContainsKey(index))
                    edges[index] = new Border();
                return edges[index];
            }
        }
    }

    // A workbook made from a template here has no charts, so the sheet's chart list stays empty.
    public class ChartObjects
    {
        private readonly List<ChartObject> items = new List<ChartObject>();

        public int Count
        {
            get { return items.Count; }
        }

        public object Item(object index)
        {
            return items[Convert.ToInt32(index) - 1];
        }
    }

    public class ChartObject
    {
        public Chart Chart { get; set; }
        public double Top { get; set; }
        public Range BottomRightCell { get; set; }
    }

    public class Chart
    {
        private readonly SeriesCollection series = new SeriesCollection();

        public object SeriesCollection(object index)
        {
            return series;
        }
    }

    public class SeriesCollection
    {
        private readonly List<Series> items = new List<Series>();

        public Series Item(object index)
        {
            return items[Convert.ToInt32(index) - 1];
        }
    }

    public class Series
    {
        public object XValues { get; set; }
        public object Values { get; set; }
    }
}
