// Stand-in for Microsoft.Office.Interop.Excel (Excel automation through COM), in plain form: only the
// members the program uses. Workbooks, sheets and cells live in memory. SaveAs writes each sheet to
// the file as tab-separated text: a line "[SheetName]", then one line per row (rows and columns 1 to
// the last used), cells separated by tabs, with \ tab CR LF and a leading [ escaped by a backslash.
// Open reads that format back (cell values come back as strings). Formats, formulas, styles and the
// clipboard (PasteSpecial) are not rebuilt. These are plain objects, not COM objects:
// Marshal.ReleaseComObject throws ArgumentException on them (as it does on any non-COM object).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal = -4143 }

    public enum XlSaveAsAccessMode { xlExclusive = 3 }

    public enum XlPlatform { xlWindows = 2 }

    /// <summary>Base of Application; holds the members (a member cannot be named like its own class).</summary>
    public abstract class _Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Application Application { get { return (Application)this; } }

        public Workbooks Workbooks { get { return workbooks; } }

        /// <summary>Ends Excel; here there is nothing to end (unsaved workbooks are simply dropped).</summary>
        public void Quit() { }
    }

    public class Application : _Application
    {
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        internal Workbooks() { }

        /// <summary>A new workbook with one empty sheet "Sheet1".</summary>
        public Workbook Add([Optional] object Template)
        {
            Workbook wb = new Workbook();
            wb.Sheets.Add();
            return wb;
        }

        public Workbook Open(string Filename, [Optional] object UpdateLinks, [Optional] object ReadOnly, [Optional] object Format,
            [Optional] object Password, [Optional] object WriteResPassword, [Optional] object IgnoreReadOnlyRecommended,
            [Optional] object Origin, [Optional] object Delimiter, [Optional] object Editable, [Optional] object Notify,
            [Optional] object Converter, [Optional] object AddToMru, [Optional] object Local, [Optional] object CorruptLoad)
        {
            Workbook wb = new Workbook();
            wb.FullName = Path.GetFullPath(Filename);
            TextWorkbook.Read(wb, wb.FullName);
            return wb;
        }
    }

    public class Workbook
    {
        private readonly Sheets sheets = new Sheets();

        internal Workbook() { }

        /// <summary>Path of the file it was opened from or last saved to.</summary>
        internal string FullName { get; set; }

        public Sheets Worksheets { get { return sheets; } }

        public Sheets Sheets { get { return sheets; } }

        public object ActiveSheet { get { return sheets.Active; } }

        public void SaveAs([Optional] object Filename, [Optional] object FileFormat, [Optional] object Password,
            [Optional] object WriteResPassword, [Optional] object ReadOnlyRecommended, [Optional] object CreateBackup,
            [Optional] object AccessMode, [Optional] object ConflictResolution, [Optional] object AddToMru,
            [Optional] object TextCodepage, [Optional] object TextVisualLayout, [Optional] object Local)
        {
            FullName = Path.GetFullPath((string)Filename);
            Save();
        }

        public void Save() { TextWorkbook.Write(this, FullName); }

        /// <summary>SaveChanges true saves the workbook to its file before closing.</summary>
        public void Close([Optional] object SaveChanges, [Optional] object Filename, [Optional] object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges) Save();
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> list = new List<Worksheet>();

        internal Sheets() { }

        internal Worksheet Active { get; private set; }

        internal List<Worksheet> List { get { return list; } }

        public int Count { get { return list.Count; } }

        /// <summary>Index: 1-based position.</summary>
        public object get_Item(object Index) { return list[Convert.ToInt32(Index, CultureInfo.InvariantCulture) - 1]; }

        [IndexerName("_Default")]
        public object this[object Index] { get { return get_Item(Index); } }

        /// <summary>Adds a new sheet before the active one and makes it active (Before, After, Count and Type are not rebuilt).</summary>
        public object Add([Optional] object Before, [Optional] object After, [Optional] object Count, [Optional] object Type)
        {
            return AddNamed("Sheet" + (list.Count + 1), Active == null ? 0 : list.IndexOf(Active));
        }

        internal Worksheet AddNamed(string name, int at)
        {
            Worksheet ws = new Worksheet(this, name);
            list.Insert(at, ws);
            Active = ws;
            return ws;
        }
    }

    public class Worksheet
    {
        private readonly Sheets sheets;
        private readonly Dictionary<long, object> cells = new Dictionary<long, object>();

        internal Worksheet(Sheets sheets, string name)
        {
            this.sheets = sheets;
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>All cells of the sheet; Cells[row, col] (1-based) is a one-cell Range, and assigning it sets that cell's value.</summary>
        public Range Cells { get { return new Range(this, 0, 0); } }

        public void Delete() { sheets.List.Remove(this); }

        /// <summary>Pastes the clipboard in Excel; here it does nothing.</summary>
        public void PasteSpecial([Optional] object Format, [Optional] object Link, [Optional] object DisplayAsIcon,
            [Optional] object IconFileName, [Optional] object IconIndex, [Optional] object IconLabel, [Optional] object NoHTMLFormatting) { }

        internal object GetCell(int row, int col)
        {
            object v;
            return cells.TryGetValue(Key(row, col), out v) ? v : null;
        }

        internal void SetCell(int row, int col, object value)
        {
            if (value == null || value is DBNull) cells.Remove(Key(row, col));
            else cells[Key(row, col)] = value;
        }

        internal void UsedSize(out int rows, out int cols)
        {
            rows = 0; cols = 0;
            foreach (long k in cells.Keys)
            {
                rows = Math.Max(rows, (int)(k >> 32));
                cols = Math.Max(cols, (int)(k & 0xFFFFFFFF));
            }
        }

        private static long Key(int row, int col) { return ((long)row << 32) | (uint)col; }
    }

    /// <summary>A sheet's cells (Worksheet.Cells) or one cell of them.</summary>
    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row, col;

        internal Range(Worksheet sheet, int row, int col)
        {
            this.sheet = sheet;
            this.row = row;
            this.col = col;
        }

        /// <summary>The cell RowIndex, ColumnIndex (1-based) of the sheet; set stores the value.</summary>
        [IndexerName("_Default")]
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(sheet, ToInt(RowIndex), ToInt(ColumnIndex)); }
            set { sheet.SetCell(ToInt(RowIndex), ToInt(ColumnIndex), value); }
        }

        /// <summary>Empties the cell.</summary>
        public void Clear() { sheet.SetCell(row, col, null); }

        private static int ToInt(object o) { return Convert.ToInt32(o, CultureInfo.InvariantCulture); }
    }

    internal static class TextWorkbook
    {
        public static void Write(Workbook wb, string file)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Worksheet ws in wb.Sheets.List)
            {
                sb.Append('[').Append(ws.Name).Append("]\n");
                int rows, cols;
                ws.UsedSize(out rows, out cols);
                for (int r = 1; r <= rows; r++)
                {
                    for (int c = 1; c <= cols; c++)
                    {
                        if (c > 1) sb.Append('\t');
                        string text = Escape(Text(ws.GetCell(r, c)));
                        if (c == 1 && text.StartsWith("[", StringComparison.Ordinal)) sb.Append('\\');
                        sb.Append(text);
                    }
                    sb.Append('\n');
                }
            }
            File.WriteAllText(file, sb.ToString(), new UTF8Encoding(false));
        }

        public static void Read(Workbook wb, string file)
        {
            string[] lines = File.ReadAllText(file, Encoding.UTF8).Split('\n');
            int count = lines.Length;
            if (count > 0 && lines[count - 1].Length == 0) count--;
            if (count == 0 || !IsHeader(lines[0]))
                throw new COMException("'" + file + "' is not a workbook written by this Excel stand-in (first line must be [SheetName]).");
            Worksheet ws = null;
            int row = 0;
            for (int i = 0; i < count; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (IsHeader(line))
                {
                    ws = wb.Sheets.AddNamed(line.Substring(1, line.Length - 2), wb.Sheets.Count);
                    row = 0;
                    continue;
                }
                row++;
                string[] parts = line.Split('\t');
                for (int c = 0; c < parts.Length; c++)
                    if (parts[c].Length > 0) ws.SetCell(row, c + 1, Unescape(parts[c]));
            }
        }

        private static bool IsHeader(string line)
        {
            return line.Length >= 3 && line[0] == '[' && line[line.Length - 1] == ']';
        }

        private static string Text(object v)
        {
            if (v == null) return "";
            if (v is DateTime)
            {
                DateTime d = (DateTime)v;
                return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string s)
        {
            if (s.IndexOf('\\') < 0) return s;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i == s.Length - 1) { sb.Append(s[i]); continue; }
                char n = s[++i];
                sb.Append(n == 't' ? '\t' : n == 'r' ? '\r' : n == 'n' ? '\n' : n);
            }
            return sb.ToString();
        }
    }
}
