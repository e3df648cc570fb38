// Stand-in for SQL Server (see Program.cs): the SQL text side - splitting a batch into statements,
// the few T-SQL rewrites compat.sql cannot define, and parameter values written as literals.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

static class Sql
{
    /// <summary>Pieces of SQL text: code, or something whose inside must not be touched (strings, quoted names, comments, $$ bodies).</summary>
    record struct Piece(int Start, int Length, bool Code, bool Comment);

    static List<Piece> Scan(string s)
    {
        var pieces = new List<Piece>();
        int code = 0, i = 0;
        void Add(int start, int end, bool isCode, bool comment) { if (end > start) pieces.Add(new Piece(start, end - start, isCode, comment)); }
        while (i < s.Length)
        {
            char c = s[i];
            int end = -1; bool comment = false;
            if (c == '\'' || c == '"')
            {
                end = i + 1;
                while (end < s.Length && !(s[end] == c && (end + 1 >= s.Length || s[end + 1] != c))) end += s[end] == c ? 2 : 1;
                end = Math.Min(end + 1, s.Length);
            }
            else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-')
            {
                end = s.IndexOf('\n', i); end = end < 0 ? s.Length : end; comment = true;
            }
            else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
            {
                int depth = 0; end = i;
                do
                {
                    if (s.AsSpan(end).StartsWith("/*")) { depth++; end += 2; }
                    else if (s.AsSpan(end).StartsWith("*/")) { depth--; end += 2; }
                    else end++;
                } while (depth > 0 && end < s.Length);
                comment = true;
            }
            else if (c == '$' && (i == 0 || !(char.IsLetterOrDigit(s[i - 1]) || s[i - 1] == '_'))
                     && Regex.Match(s[i..], @"^\$([A-Za-z_][A-Za-z_0-9]*)?\$") is { Success: true } tag)
            {
                int close = s.IndexOf(tag.Value, i + tag.Length, StringComparison.Ordinal);
                end = close < 0 ? s.Length : close + tag.Length;
            }
            if (end < 0) { i++; continue; }
            Add(code, i, true, false); Add(i, end, false, comment);
            i = code = end;
        }
        Add(code, s.Length, true, false);
        return pieces;
    }

    /// <summary>Splits text into statements at top-level semicolons; each with its first line number. Comment-only parts are dropped.</summary>
    public static List<(string Text, int Line)> Split(string s)
    {
        var result = new List<(string, int)>();
        int start = 0; bool content = false;
        void Flush(int end)
        {
            if (content)
            {
                var text = s[start..end];
                int lead = text.Length - text.TrimStart().Length;
                result.Add((text.Trim(), 1 + s.AsSpan(0, start + lead).Count('\n')));
            }
            start = end + 1; content = false;
        }
        foreach (var p in Scan(s))
        {
            if (!p.Code) { content |= !p.Comment; continue; }
            for (int i = p.Start; i < p.Start + p.Length; i++)
            {
                if (s[i] == ';') Flush(i);
                else if (!char.IsWhiteSpace(s[i])) content = true;
            }
        }
        Flush(s.Length);
        return result;
    }

    const RegexOptions IC = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

    static readonly Regex DbPrefix = new(@"\b(?:\w+\.)?dbo\.", IC);
    static readonly Regex TableDdl = new(@"^\s*(?:CREATE|ALTER)\s+TABLE\b", IC);
    static readonly Regex DdlVarchar = new(@"\bn?varchar\s*\(\s*(?:\d+|max)\s*\)", IC);
    static readonly Regex DdlDatetime = new(@"\bdatetime\b", IC);
    static readonly Regex ConvertCall = new(@"\bCONVERT\s*\(", IC);
    static readonly Regex ConvertToText = new(@"^n?(?:var)?char\s*(?:\(\s*(?:\d+|max)\s*\))?$", IC);
    static readonly Regex ParamRef = new(@"(?<![\w@])@(\w+)", IC);
    /// <summary>CONVERT(VARCHAR(n), date, style) styles that occur in the program's SQL, as to_char patterns.</summary>
    static readonly Dictionary<string, string> DateStyles = new() { ["102"] = "YYYY.MM.DD" };

    /// <summary>
    /// One T-SQL statement made ready for PostgreSQL: the database.dbo. prefix removed, CONVERT(VARCHAR(n), x, 102)
    /// as to_char(x, 'YYYY.MM.DD'), varchar(n)/datetime column types of CREATE/ALTER TABLE as citext/timestamp,
    /// and @name parameters replaced by literals. Strings, quoted names and comments are left as they are.
    /// </summary>
    public static string ToPostgres(string stmt, IReadOnlyDictionary<string, object> parameters)
    {
        var saved = new List<string>();
        var masked = new StringBuilder();
        foreach (var p in Scan(stmt))
        {
            if (p.Code) masked.Append(stmt, p.Start, p.Length);
            else { masked.Append('\u0001').Append(saved.Count).Append('\u0001'); saved.Add(stmt.Substring(p.Start, p.Length)); }
        }
        string s = DbPrefix.Replace(masked.ToString(), "");
        s = RewriteConvert(s);
        if (TableDdl.IsMatch(s)) s = DdlDatetime.Replace(DdlVarchar.Replace(s, "citext"), "timestamp");
        if (parameters != null)
            s = ParamRef.Replace(s, m =>
            {
                if (!parameters.TryGetValue(m.Groups[1].Value.ToLowerInvariant(), out var v)) return m.Value;
                saved.Add(Literal(v, quoteNumbers: false));
                return "\u0001" + (saved.Count - 1) + "\u0001";
            });
        return Regex.Replace(s, "\u0001(\\d+)\u0001", m => saved[int.Parse(m.Groups[1].Value)]);
    }

    static string RewriteConvert(string s)
    {
        for (int from = 0; ConvertCall.Match(s, from) is { Success: true } m;)
        {
            var args = new List<string>();
            int depth = 0, argStart = m.Index + m.Length, i = argStart;
            for (; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                else if (s[i] == ')' && depth-- == 0) break;
                else if (s[i] == ',' && depth == 0) { args.Add(s[argStart..i]); argStart = i + 1; }
            }
            if (i >= s.Length) break;
            args.Add(s[argStart..i]);
            if (args.Count == 3 && ConvertToText.IsMatch(args[0].Trim()) && DateStyles.TryGetValue(args[2].Trim(), out var pattern))
            {
                string replacement = $"to_char({RewriteConvert(args[1].Trim())}, '{pattern}')";
                s = s[..m.Index] + replacement + s[(i + 1)..];
                from = m.Index + replacement.Length;
            }
            else from = m.Index + m.Length;
        }
        return s;
    }

    /// <summary>
    /// A value as a SQL literal: NULL, a quoted string (PostgreSQL infers its type from where it stands, as SQL Server
    /// converts implicitly), dates as 'yyyy-MM-dd HH:mm:ss.fff', numbers bare unless quoteNumbers.
    /// </summary>
    public static string Literal(object v, bool quoteNumbers)
    {
        static string Quote(string s) => "'" + s.Replace("'", "''").Replace("\0", "") + "'";
        var inv = CultureInfo.InvariantCulture;
        switch (v)
        {
            case null: return "NULL";
            case string s: return Quote(s);
            case bool b: return b ? "'1'" : "'0'";
            case DateTime d: return Quote(d.ToString("yyyy-MM-dd HH:mm:ss.fff", inv));
            case long or decimal or double or float:
                string n = Convert.ToString(v, inv);
                return quoteNumbers ? Quote(n) : n.StartsWith('-') ? "(" + n + ")" : n;
            default: return Quote(Convert.ToString(v, inv));
        }
    }
}
