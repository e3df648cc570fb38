// Stand-in for Microsoft.Office.Interop.Excel (Excel automation through COM), in plain form: only the
// members the program uses. Workbooks, sheets and cells live in memory. SaveAs writes each sheet to
// the file as tab-separated text: a line "[SheetName]", then one line per row (rows and columns 1 to
// the last used), cells separated by tabs, with \ tab CR LF and a leading [ escaped by a backslash.
// Open reads that format back (cell values come back as strings). Formats, formulas, styles and the
// clipboard (PasteSpecial) are not rebuilt. These are plain objects, not COM objects:
// Marshal.ReleaseComObject throws ArgumentException on them (as it does on any non-COM object).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal = -4143 }

    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }

    public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }

    /// <summary>Base of Application; holds the members (a member cannot be named like its own class).</summary>
    public abstract class _Application
    {
        private readonly Workbooks workbooks;

        internal _Application() { workbooks = new Workbooks((Application)this); }

        public Application Application { get { return (Application)this; } }

        public Workbooks Workbooks { get { return workbooks; } }

        /// <summary>Closes every open workbook without saving.</summary>
        public void Quit() { workbooks.CloseAll(); }
    }

    public class Application : _Application
    {
        public Application() { }
    }

    public class ApplicationClass : Application
    {
        public ApplicationClass() { }
    }

    public class Workbooks : IEnumerable
    {
        private readonly Application app;
        private readonly List<Workbook> open = new List<Workbook>();
        private int created;

        internal Workbooks(Application app) { this.app = app; }

        public int Count { get { return open.Count; } }

        public IEnumerator GetEnumerator() { return open.GetEnumerator(); }

        /// <summary>A new workbook with one empty sheet "Sheet1"; a file name as Template copies that file's sheets.</summary>
        public Workbook Add([Optional] object Template)
        {
            Workbook wb = new Workbook(app, "Book" + (++created));
            string file = Template as string;
            if (file != null) TextWorkbook.Read(wb, file);
            else wb.Sheets.AddNamed("Sheet1", 0);
            open.Add(wb);
            return wb;
        }

        public Workbook Open(string Filename, [Optional] object UpdateLinks, [Optional] object ReadOnly, [Optional] object Format,
            [Optional] object Password, [Optional] object WriteResPassword, [Optional] object IgnoreReadOnlyRecommended,
            [Optional] object Origin, [Optional] object Delimiter, [Optional] object Editable, [Optional] object Notify,
            [Optional] object Converter, [Optional] object AddToMru, [Optional] object Local, [Optional] object CorruptLoad)
        {
            string full = Path.GetFullPath(Filename);
            Workbook wb = new Workbook(app, Path.GetFileName(full));
            TextWorkbook.Read(wb, full);
            wb.FullName = full;
            open.Add(wb);
            return wb;
        }

        internal void Remove(Workbook wb) { open.Remove(wb); }

        internal void CloseAll() { open.Clear(); }
    }

    public class Workbook
    {
        private readonly Application app;
        private readonly Sheets sheets;

        internal Workbook(Application app, string name)
        {
            this.app = app;
            Name = name;
            sheets = new Sheets(this);
        }

        public Application Application { get { return app; } }

        public string Name { get; private set; }

        /// <summary>Path of the file it was opened from or last saved to; null for a new workbook.</summary>
        public string FullName { get; internal set; }

        public Sheets Worksheets { get { return sheets; } }

        public Sheets Sheets { get { return sheets; } }

        public object ActiveSheet { get { return sheets.Active; } }

        public void SaveAs([Optional] object Filename, [Optional] object FileFormat, [Optional] object Password,
            [Optional] object WriteResPassword, [Optional] object ReadOnlyRecommended, [Optional] object CreateBackup,
            [Optional] object AccessMode, [Optional] object ConflictResolution, [Optional] object AddToMru,
            [Optional] object TextCodepage, [Optional] object TextVisualLayout, [Optional] object Local)
        {
            string file = Filename as string;
            if (string.IsNullOrEmpty(file)) throw new ArgumentException("SaveAs needs a file name.", "Filename");
            string full = Path.GetFullPath(file);
            TextWorkbook.Write(this, full);
            FullName = full;
            Name = Path.GetFileName(full);
        }

        public void Save()
        {
            if (FullName == null) throw new COMException("The workbook '" + Name + "' has never been saved: use SaveAs.");
            TextWorkbook.Write(this, FullName);
        }

        /// <summary>SaveChanges true saves (to Filename when given, else to FullName) before closing.</summary>
        public void Close([Optional] object SaveChanges, [Optional] object Filename, [Optional] object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                if (Filename is string) SaveAs(Filename);
                else Save();
            }
            app.Workbooks.Remove(this);
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook workbook;
        private readonly List<Worksheet> list = new List<Worksheet>();
        private int created;

        internal Sheets(Workbook workbook) { this.workbook = workbook; }

        internal Worksheet Active { get; private set; }

        internal List<Worksheet> List { get { return list; } }

        public int Count { get { return list.Count; } }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }

        /// <summary>Index: 1-based position or sheet name.</summary>
        public object get_Item(object Index)
        {
            string name = Index as string;
            if (name != null)
            {
                foreach (Worksheet ws in list)
                    if (string.Equals(ws.Name, name, StringComparison.OrdinalIgnoreCase)) return ws;
                throw BadIndex();
            }
            int i;
            try { i = Convert.ToInt32(Index, CultureInfo.InvariantCulture); }
            catch (Exception) { throw BadIndex(); }
            if (i < 1 || i > list.Count) throw BadIndex();
            return list[i - 1];
        }

        [IndexerName("_Default")]
        public object this[object Index] { get { return get_Item(Index); } }

        /// <summary>Adds Count (default 1) new sheets before Before, after After, or else before the active sheet; the last one added becomes active and is returned.</summary>
        public object Add([Optional] object Before, [Optional] object After, [Optional] object Count, [Optional] object Type)
        {
            int n = IsMissing(Count) ? 1 : Convert.ToInt32(Count, CultureInfo.InvariantCulture);
            int at;
            if (!IsMissing(Before)) at = IndexOf(Before);
            else if (!IsMissing(After)) at = IndexOf(After) + 1;
            else at = Active == null ? 0 : list.IndexOf(Active);
            Worksheet added = null;
            for (int k = 0; k < n; k++)
            {
                string name;
                do { name = "Sheet" + (++created); } while (Find(name) != null);
                added = AddNamed(name, at);
            }
            return added;
        }

        internal Worksheet AddNamed(string name, int at)
        {
            Worksheet ws = new Worksheet(this, name);
            list.Insert(at, ws);
            if (name.StartsWith("Sheet", StringComparison.Ordinal))
            {
                int number;
                if (int.TryParse(name.Substring(5), out number) && number > created) created = number;
            }
            Active = ws;
            return ws;
        }

        internal void Remove(Worksheet ws)
        {
            int i = list.IndexOf(ws);
            if (i < 0) throw new COMException("The sheet '" + ws.Name + "' has been deleted.");
            if (list.Count == 1) throw new COMException("A workbook must contain at least one visible worksheet.");
            list.RemoveAt(i);
            if (Active == ws) Active = list[Math.Min(i, list.Count - 1)];
        }

        internal Worksheet Find(string name)
        {
            foreach (Worksheet ws in list)
                if (string.Equals(ws.Name, name, StringComparison.OrdinalIgnoreCase)) return ws;
            return null;
        }

        internal void ActivateFirst() { Active = list.Count == 0 ? null : list[0]; }

        private int IndexOf(object sheet)
        {
            int i = list.IndexOf(sheet as Worksheet);
            if (i < 0) throw new COMException("Before/After is not a sheet of this workbook.");
            return i;
        }

        internal static bool IsMissing(object o) { return o == null || o is Missing; }

        internal static COMException BadIndex() { return new COMException("Invalid index.", unchecked((int)0x8002000B)); }
    }

    public class Worksheet
    {
        private readonly Sheets sheets;
        private readonly Dictionary<long, object> cells = new Dictionary<long, object>();
        private string name;

        internal Worksheet(Sheets sheets, string name)
        {
            this.sheets = sheets;
            this.name = name;
        }

        /// <summary>Refuses an empty name, one over 31 characters, one with : \ / ? * [ ] and one another sheet already has.</summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (string.IsNullOrEmpty(value) || value.Length > 31 || value.IndexOfAny(new[] { ':', '\\', '/', '?', '*', '[', ']' }) >= 0)
                    throw new COMException("'" + value + "' is not a valid sheet name.");
                Worksheet other = sheets.Find(value);
                if (other != null && other != this)
                    throw new COMException("That name is already taken: '" + value + "'.");
                name = value;
            }
        }

        /// <summary>All cells of the sheet; Cells[row, col] (1-based) is a one-cell Range, and assigning it sets that cell's value.</summary>
        public Range Cells { get { return new Range(this, 1, 1, true); } }

        public void Delete() { sheets.Remove(this); }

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
            if (row < 1 || col < 1) throw Sheets.BadIndex();
            if (value == null || value is DBNull) cells.Remove(Key(row, col));
            else cells[Key(row, col)] = value;
        }

        internal void ClearAll() { cells.Clear(); }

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

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row, col;
        private readonly bool wholeSheet;

        internal Range(Worksheet sheet, int row, int col, bool wholeSheet)
        {
            this.sheet = sheet;
            this.row = row;
            this.col = col;
            this.wholeSheet = wholeSheet;
        }

        /// <summary>The cell RowIndex, ColumnIndex (1-based, relative to this range); set stores the value (a Range gives its value).</summary>
        [IndexerName("_Default")]
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(sheet, row + ToInt(RowIndex) - 1, col + ToInt(ColumnIndex) - 1, false); }
            set
            {
                Range r = value as Range;
                sheet.SetCell(row + ToInt(RowIndex) - 1, col + ToInt(ColumnIndex) - 1, r != null ? r.Value2 : value);
            }
        }

        /// <summary>The value of a one-cell range (null when empty).</summary>
        public object Value2
        {
            get { OneCell(); return sheet.GetCell(row, col); }
            set { OneCell(); sheet.SetCell(row, col, value); }
        }

        public void Clear()
        {
            if (wholeSheet) sheet.ClearAll();
            else sheet.SetCell(row, col, null);
        }

        private void OneCell()
        {
            if (wholeSheet) throw new NotSupportedException("Value2 of a whole sheet is not rebuilt; use Cells[row, col].");
        }

        private static int ToInt(object o)
        {
            try { return Convert.ToInt32(o, CultureInfo.InvariantCulture); }
            catch (Exception) { throw Sheets.BadIndex(); }
        }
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
            wb.Sheets.ActivateFirst();
        }

        private static bool IsHeader(string line)
        {
            return line.Length >= 3 && line[0] == '[' && line[line.Length - 1] == ']';
        }

        private static string Text(object v)
        {
            if (v == null || v is DBNull) return "";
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
