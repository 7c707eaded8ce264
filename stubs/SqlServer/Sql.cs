// Stand-in for SQL Server, used only to run and test PMIS on this machine (no registry serves SQL Server).
// This half turns the T-SQL that PMIS sends into SQLite's dialect and runs it with Microsoft.Data.Sqlite.
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

// A result column. Kind: I int, L bigint, S smallint, Y tinyint, B bit, D decimal, F float, T datetime,
// N nvarchar, X varbinary. Values in Result.Rows are already of the matching .NET type (or null).
sealed record Col(string Name, char Kind, int Scale);
sealed class Result { public List<Col> Cols; public List<object[]> Rows; public long Count = -1; public byte Cmd; }
sealed class Session { public bool NoCount; }
sealed class SqlError(string message, int number) : Exception(message) { public int Number = number; }

sealed class Db
{
    const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly StringComparer Ci = StringComparer.OrdinalIgnoreCase;
    static readonly HashSet<string> Starts = new(Ci) { "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "CREATE",
        "DROP", "ALTER", "SET", "EXEC", "EXECUTE", "TRUNCATE", "WITH", "PRINT", "USE", "BEGIN", "COMMIT", "ROLLBACK", "IF" };
    static readonly HashSet<string> NotAlias = new(Ci) { "ON", "WHERE", "JOIN", "LEFT", "RIGHT", "INNER", "OUTER", "FULL",
        "CROSS", "ORDER", "GROUP", "HAVING", "LIMIT", "UNION", "EXCEPT", "INTERSECT", "SET", "VALUES", "SELECT", "AS" };
    static readonly HashSet<string> Keywords = new(NotAlias.Concat(["FROM", "CASE", "WHEN", "THEN", "ELSE", "END", "AND", "OR", "NOT",
        "NULL", "IS", "IN", "LIKE", "BETWEEN", "DISTINCT", "BY", "ASC", "DESC", "EXISTS", "ALL", "ANY"]), Ci);
    static int tmp;
    readonly SqliteConnection con;
    Dictionary<string, Dictionary<string, string>> schema;   // table -> column -> declared type

    public Db(string file)
    {
        con = new SqliteConnection("Data Source=" + file);
        con.Open();
        Raw("PRAGMA synchronous=OFF");
    }

    void Raw(string sql) { using var c = con.CreateCommand(); c.CommandText = sql; c.ExecuteNonQuery(); }

    // Runs a GO-separated T-SQL script (the schema) in one transaction; returns an error text or null.
    public string LoadScript(string text)
    {
        lock (con)
        {
            Raw("BEGIN");
            foreach (var part in Regex.Split(text, @"^\s*GO\s*;?\s*$", I | RegexOptions.Multiline))
            {
                if (part.Trim() == "") continue;
                Run(part, new(), new Session(), out string err, out _);
                if (err != null) { Raw("ROLLBACK"); return "schema: " + err + "\n" + part.Trim(); }
            }
            Raw("COMMIT");
            return null;
        }
    }

    // Runs one batch; each statement gives a Result (a row set or a count). Stops at the first error.
    public List<Result> Run(string sql, Dictionary<string, object> prm, Session ses, out string err, out int errNo)
    {
        var res = new List<Result>();
        err = null; errNo = 0;
        var lits = new List<string>();
        // Literals become \u0001n\u0002 so that nothing below touches them; comments go.
        string s = Regex.Replace(sql, @"--[^\n]*|/\*[\s\S]*?\*/|(?:\bN)?'(?:[^']|'')*'", m =>
        {
            if (m.Value[0] is '-' or '/') return " ";
            lits.Add(m.Value[0] == '\'' ? m.Value : m.Value[1..]);
            return "\u0001" + (lits.Count - 1) + "\u0002";
        });
        s = Regex.Replace(s, @"\[([^\]]*)\]", "\"$1\"");
        s = Regex.Replace(s, @"(?:""dbo""|\bdbo)\s*\.\s*", "", I);
        s = Regex.Replace(s, @"\bWITH\s*\(\s*(?:NOLOCK|\w+\s*=)[^)]*\)", "", I);
        var vars = new Dictionary<string, object>(prm, Ci);
        var tabs = new Dictionary<string, string>(Ci); // table variable -> temp table
        lock (con)
        {
            try
            {
                foreach (var st in Split(s))
                {
                    var r = Exec(Regex.Replace(st, @"@\w+", m => tabs.TryGetValue(m.Value, out var t) ? t : m.Value), lits, vars, tabs, ses);
                    if (r != null) res.Add(r);
                }
            }
            catch (SqlError e) { err = e.Message; errNo = e.Number; }
            catch (SqliteException e)
            {
                err = Regex.Replace(e.Message, @"^SQLite Error \d+: '(.*)'\.$", "$1", RegexOptions.Singleline);
                // Only unique, primary-key, not-null and missing-table errors get their SQL Server
                // numbers; every other SQLite error reports 50000, where SQL Server gives each
                // error its own number.
                errNo = e.SqliteExtendedErrorCode switch { 2067 or 1555 => 2627, 1299 => 515, _ => err.Contains("no such table") ? 208 : 50000 };
            }
            catch (Exception e) { err = e.Message; errNo = 50000; }
            finally
            {
                foreach (var t in tabs.Values) Raw("DROP TABLE IF EXISTS temp." + t);
                if (tabs.Count > 0) schema = null;
            }
        }
        return res;
    }

    // Splits a batch into statements: at ';' or at a statement keyword outside parentheses, keeping
    // INSERT ... SELECT, UPDATE ... SET, ... UNION SELECT and WITH ... SELECT together.
    static List<string> Split(string s)
    {
        var list = new List<string>();
        int depth = 0, start = 0;
        string kind = null, prev = null;
        bool part = false;
        void Add(int end) { var t = s[start..end].Trim(); if (t != "") list.Add(t); }
        foreach (Match m in Regex.Matches(s, @"""[^""]*""|[();]|[@#]*[A-Za-z_]\w*"))
        {
            string t = m.Value;
            if (t == "(") depth++;
            else if (t == ")") depth--;
            else if (t == ";") { if (depth == 0) { Add(m.Index); start = m.Index + 1; kind = null; } }
            else if (depth == 0 && t[0] is not ('"' or '@' or '#'))
            {
                string u = t.ToUpperInvariant();
                if (Starts.Contains(u))
                {
                    bool cont = kind != null && (prev == "ON" ||
                        u == "SELECT" && (prev is "UNION" or "ALL" or "EXCEPT" or "INTERSECT" || kind is "INSERT" or "WITH" && !part || kind == "CREATE" && prev == "AS") ||
                        u == "SET" && kind == "UPDATE" && !part);
                    if (cont) part = true;
                    else { if (kind != null) { Add(m.Index); start = m.Index; } kind = u; part = false; }
                }
                else if (u == "VALUES" && kind == "INSERT") part = true;
                prev = u;
            }
        }
        Add(s.Length);
        return list;
    }

    Result Exec(string st, List<string> lits, Dictionary<string, object> vars, Dictionary<string, string> tabs, Session ses)
    {
        string kw = Regex.Match(st, @"^\w+").Value.ToUpperInvariant();
        Match m;
        switch (kw)
        {
            case "DECLARE":
                if ((m = Regex.Match(st, @"^DECLARE\s+(@\w+)\s+(?:AS\s+)?TABLE\s*(\(.*\))\s*$", I | RegexOptions.Singleline)).Success)
                {
                    string t = "tv_" + Interlocked.Increment(ref tmp);
                    tabs[m.Groups[1].Value] = t;
                    Query("CREATE TEMP TABLE " + t + m.Groups[2].Value, lits, vars);
                    return null;
                }
                if ((m = Regex.Match(st, @"^DECLARE\s+(@\w+)\s+(?:AS\s+)?\w+(?:\s*\([^)]*\))?\s*(?:=\s*(.+))?$", I | RegexOptions.Singleline)).Success)
                {
                    vars[m.Groups[1].Value] = m.Groups[2].Success ? Scalar(m.Groups[2].Value, lits, vars) : null;
                    return null;
                }
                throw new SqlError("Unsupported DECLARE: " + Restore(st, lits), 156);
            case "SET":
                if ((m = Regex.Match(st, @"^SET\s+(@\w+)\s*=\s*(.+)$", I | RegexOptions.Singleline)).Success)
                    vars[m.Groups[1].Value] = Scalar(m.Groups[2].Value, lits, vars);
                else if ((m = Regex.Match(st, @"^SET\s+NOCOUNT\s+(ON|OFF)", I)).Success)
                    ses.NoCount = m.Groups[1].Value.ToUpperInvariant() == "ON";
                return null; // other SET options mean nothing here
            // Transaction statements do nothing here, so a ROLLBACK keeps the batch's earlier
            // changes, unlike SQL Server; PRINT sends no message and USE switches no database.
            case "USE": case "PRINT": case "BEGIN": case "COMMIT": case "ROLLBACK":
                return null;
            // SQL Server creates the database and enforces added foreign keys and checks; here
            // both statements pass without effect.
            case "CREATE" when Regex.IsMatch(st, @"^CREATE\s+DATABASE", I):
            case "ALTER" when Regex.IsMatch(st, @"\bCONSTRAINT\b", I): // defaults, foreign keys, checks: not kept
                return null;
        }
        return Query(st, lits, vars);
    }

    object Scalar(string expr, List<string> lits, Dictionary<string, object> vars)
    {
        var r = Query("SELECT " + expr, lits, vars);
        return r.Rows?.Count > 0 ? r.Rows[0][0] : null;
    }

    static string Restore(string s, List<string> lits) =>
        Regex.Replace(s, "\u0001(\\d+)\u0002", m => lits[int.Parse(m.Groups[1].Value)]);

    Result Query(string st, List<string> lits, Dictionary<string, object> vars)
    {
        string kw = Regex.Match(st, @"^\w+").Value.ToUpperInvariant();
        var al = Aliases(st);
        string q = Translate(st, kw, al, vars);
        using var cmd = con.CreateCommand();
        foreach (Match m in Regex.Matches(q, @"(?<![@\w])@\w+"))
            if (!cmd.Parameters.Contains(m.Value))
            {
                if (!vars.TryGetValue(m.Value, out var v)) throw new SqlError($"Must declare the scalar variable \"{m.Value}\".", 137);
                cmd.Parameters.AddWithValue(m.Value, Bind(v));
            }
        cmd.CommandText = Restore(q, lits);
        var r = new Result { Cmd = kw switch { "SELECT" => 0xC1, "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 } };
        if (kw is "CREATE" or "DROP" or "ALTER") schema = null;
        using var rd = cmd.ExecuteReader();
        if (rd.FieldCount == 0) { if (r.Cmd != 0) r.Count = rd.RecordsAffected; return r; }
        int n = rd.FieldCount;
        var meta = rd.GetSchemaTable();
        r.Rows = new();
        while (rd.Read()) { var a = new object[n]; rd.GetValues(a); r.Rows.Add(a); }
        r.Count = r.Rows.Count;
        r.Cmd = 0xC1;
        var items = SelectItems(q);
        r.Cols = new();
        for (int i = 0; i < n; i++)
        {
            string bt = meta.Rows[i]["BaseTableName"] as string, bc = meta.Rows[i]["BaseColumnName"] as string;
            string decl = bt != null && bc != null ? Lookup(bt, bc, null).FirstOrDefault() : ItemType(Item(items, i, n), al);
            var (k, sc) = Kind(decl);
            if (k == '?' || bt == null && !Fits(k, r.Rows, i)) (k, sc) = ByValue(r.Rows, i);
            foreach (var row in r.Rows) row[i] = Conv(k, row[i]);
            string name = rd.GetName(i);
            // Column names that are not plain identifiers come back empty, while SQL Server
            // returns an alias containing spaces as given.
            r.Cols.Add(new Col(Regex.IsMatch(name, @"^[\p{L}_][\p{L}\p{N}_]*$") ? name : "", k, sc));
        }
        return r;
    }

    static object Bind(object v) => v switch
    {
        null or DBNull => DBNull.Value,
        bool b => b ? 1L : 0L,
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv),
        decimal d => d.ToString(Inv),
        Guid or TimeSpan or DateTimeOffset => v.ToString(),
        _ => v,
    };

    // ---- T-SQL -> SQLite ----

    string Translate(string s, string kw, Dictionary<string, string> al, Dictionary<string, object> vars)
    {
        s = Regex.Replace(s, @"\(\s*MAX\s*\)", "", I);
        s = Regex.Replace(s, @"^INSERT\s+(?!INTO\b)", "INSERT INTO ", I);
        s = Func(s, "CONVERT", a => $"CAST({a[1]} AS {a[0]})");
        s = Func(s, "RIGHT", a => $"substr({a[0]}, -({a[1]}))");
        s = Func(s, "LEFT", a => $"substr({a[0]}, 1, {a[1]})");
        s = Func(s, "CHARINDEX", a => $"instr({a[1]}, {a[0]})");
        // The table argument is ignored: this gives the connection's last inserted row id, while
        // SQL Server's IDENT_CURRENT gives the named table's last identity from any session.
        s = Func(s, "IDENT_CURRENT", a => "last_insert_rowid()");
        s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", I);
        // SQLite's length counts trailing spaces, which SQL Server's LEN leaves out.
        s = Regex.Replace(s, @"\bLEN\s*\(", "length(", I);
        s = Regex.Replace(s, @"\bSUBSTRING\s*\(", "substr(", I);
        s = Regex.Replace(s, @"\b(?:GETDATE|SYSDATETIME|CURRENT_TIMESTAMP)\b(?:\s*\(\s*\))?", "datetime('now','localtime')", I);
        s = Regex.Replace(s, @"\bGETUTCDATE\s*\(\s*\)", "datetime('now')", I);
        s = Regex.Replace(s, @"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", "last_insert_rowid()", I);
        // changes() counts rows changed by the last INSERT, UPDATE or DELETE, so after a SELECT it
        // does not give the selected row count as SQL Server's @@ROWCOUNT does.
        s = Regex.Replace(s, @"@@ROWCOUNT\b", "changes()", I);
        // Gives 32 lowercase hex digits with no hyphens, unlike the hyphenated text form of SQL
        // Server's uniqueidentifier.
        s = Regex.Replace(s, @"\bNEWID\s*\(\s*\)", "lower(hex(randomblob(16)))", I);
        // SELECT [DISTINCT] TOP n / TOP (n) -> LIMIT n at the end of that SELECT
        Match m;
        while ((m = Regex.Match(s, @"\bSELECT(\s+DISTINCT)?\s+TOP\s*(?:\(\s*([^()]+?)\s*\)|(\d+))(\s+PERCENT)?", I)).Success)
        {
            int end = m.Index + m.Length, depth = 0;
            for (; end < s.Length; end++)
            {
                if (s[end] == '(') depth++;
                else if (s[end] == ')' && depth-- == 0) break;
                else if (depth == 0 && Regex.IsMatch(s.Substring(end, Math.Min(10, s.Length - end)), @"^\b(UNION|EXCEPT|INTERSECT)\b", I)) break;
            }
            string n = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
            s = s[..m.Index] + "SELECT" + m.Groups[1].Value + s[(m.Index + m.Length)..end].TrimEnd() +
                (m.Groups[4].Success ? " " : " LIMIT " + n + " ") + s[end..];
        }
        if (kw == "CREATE") s = Ddl(s);
        if (s.Contains('+'))
            s = Regex.Replace(s, @"\+", x => TextSide(s, x.Index - 1, -1, al, vars) || TextSide(s, x.Index + 1, 1, al, vars) ? "||" : "+");
        return s;
    }

    // Rewrites every call name(args) with f(args), inner calls included.
    static string Func(string s, string name, Func<List<string>, string> f)
    {
        var re = new Regex(@"\b" + name + @"\s*\(", I);
        for (Match m = re.Match(s); m.Success; m = re.Match(s, m.Index + 1))
        {
            int open = m.Index + m.Length - 1, close = Close(s, open);
            s = s[..m.Index] + f(Args(s[(open + 1)..close])) + s[(close + 1)..];
        }
        return s;
    }

    static int Close(string s, int open)
    {
        for (int i = open, d = 0; i < s.Length; i++)
            if (s[i] == '(') d++;
            else if (s[i] == ')' && --d == 0) return i;
        throw new SqlError("Incorrect syntax: missing ')'.", 102);
    }

    static List<string> Args(string s)
    {
        var a = new List<string>();
        int d = 0, st = 0;
        for (int i = 0; i < s.Length; i++)
            if (s[i] == '(') d++;
            else if (s[i] == ')') d--;
            else if (s[i] == ',' && d == 0) { a.Add(s[st..i].Trim()); st = i + 1; }
        a.Add(s[st..].Trim());
        return a;
    }

    // CREATE TABLE: IDENTITY primary keys become INTEGER PRIMARY KEY AUTOINCREMENT, text columns compare
    // case-insensitively (COLLATE NOCASE, as SQL Server's default collation), SQL Server-only options go.
    string Ddl(string s)
    {
        // Named collations are removed and text columns then get NOCASE, which folds only ASCII
        // letters, whereas SQL Server keeps each column's named collation.
        s = Regex.Replace(s, @"\bCOLLATE\s+\w+|\b(?:NON)?CLUSTERED\b|\b(?:TEXTIMAGE_)?ON\s+""PRIMARY""", "", I);
        s = Regex.Replace(s, @"(""[^""]+""|\w+)\s+""(\w+)""", "$1 $2"); // [col] [nvarchar](50): the type unquoted
        if (!Regex.IsMatch(s, @"^CREATE\s+(?:TEMP\s+)?TABLE\b", I)) return s;
        // the declared type stays in a comment, which SQLite keeps in sqlite_master.sql (read by Schema)
        s = Regex.Replace(s, @"(""?)(\w+)\1\s+(\w+)\s+IDENTITY\s*(?:\(\s*\d+\s*,\s*\d+\s*\))?([^,]*?)\bPRIMARY\s+KEY\b",
            "\"$2\" INTEGER /*$3*/$4PRIMARY KEY AUTOINCREMENT", I);
        if (Regex.IsMatch(s, @"\bIDENTITY\b", I))
            throw new SqlError("Stand-in: declare an IDENTITY column inline as INT IDENTITY(1,1) PRIMARY KEY.", 50000);
        return Regex.Replace(s, @"(""[^""]*""|\w+)\s+(N?VARCHAR|N?CHAR|N?TEXT|SYSNAME|UNIQUEIDENTIFIER)\b(\s*\(\s*\d+\s*\))?", "$1 $2$3 COLLATE NOCASE", I);
    }

    // Is the operand of '+' next to position i (going in direction dir) a string? Then '+' means '||'.
    bool TextSide(string s, int i, int dir, Dictionary<string, string> al, Dictionary<string, object> vars)
    {
        while (i >= 0 && i < s.Length && char.IsWhiteSpace(s[i])) i += dir;
        if (i < 0 || i >= s.Length) return false;
        if (s[i] == (dir < 0 ? '\u0002' : '\u0001')) return true;
        const string re = @"(?:""?(\w+)""?\s*\.\s*)?""?(@{0,2}\w+)""?";
        Match m;
        if (dir < 0)
        {
            if (s[i] == ')')
            {
                int o = i, d = 0;
                for (; o >= 0; o--) if (s[o] == ')') d++; else if (s[o] == '(' && --d == 0) break;
                if (o < 0) return false;
                m = Regex.Match(s[..o], @"(\w+)\s*$");
                return m.Success && TextFunc(m.Groups[1].Value, s[o..(i + 1)]);
            }
            m = Regex.Match(s[..(i + 1)], re + "$", RegexOptions.RightToLeft);
        }
        else
        {
            m = Regex.Match(s[i..], "^" + re + @"(\s*\()?");
            if (m.Groups[3].Success)
            {
                int o = i + m.Length - 1;
                return TextFunc(m.Groups[2].Value, s[o..(Close(s, o) + 1)]);
            }
        }
        if (!m.Success) return false;
        string name = m.Groups[2].Value;
        if (name.StartsWith('@')) return vars.TryGetValue(name, out var v) && v is string or char;
        var d2 = Lookup(m.Groups[1].Success ? m.Groups[1].Value : null, name, al);
        return d2.Count > 0 && d2.All(t => Kind(t).k == 'N');
    }

    static bool TextFunc(string name, string call) => name.ToLowerInvariant() switch
    {
        "substr" or "upper" or "lower" or "ltrim" or "rtrim" or "trim" or "replace" or "char" or "printf" or "format" => true,
        "cast" => Regex.IsMatch(call, @"\bAS\s+N?(VAR)?CHAR|\bAS\s+N?TEXT", I),
        "ifnull" or "coalesce" => call.Contains('\u0001'),
        _ => false,
    };

    // ---- result column types ----

    Dictionary<string, Dictionary<string, string>> Schema()
    {
        if (schema != null) return schema;
        var sc = new Dictionary<string, Dictionary<string, string>>(Ci);
        var names = new List<(string, string)>();
        using var c = con.CreateCommand();
        c.CommandText = "SELECT name, sql FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite%' UNION ALL SELECT name, sql FROM sqlite_temp_master WHERE type='table'";
        using (var r = c.ExecuteReader()) while (r.Read()) names.Add((r.GetString(0), r.IsDBNull(1) ? "" : r.GetString(1)));
        foreach (var (t, sql) in names)
        {
            var cols = sc[t] = new(Ci);
            c.CommandText = $"PRAGMA table_info(\"{t}\")";
            using (var r = c.ExecuteReader()) while (r.Read()) cols[r.GetString(1)] = r.GetString(2);
            foreach (Match m in Regex.Matches(sql, @"""(\w+)"" INTEGER /\*(\w+)\*/")) cols[m.Groups[1].Value] = m.Groups[2].Value;
        }
        return schema = sc;
    }

    // Declared types of a column: qualified (alias or table), or among the statement's tables, or anywhere.
    List<string> Lookup(string qual, string col, Dictionary<string, string> al)
    {
        var sc = Schema();
        IEnumerable<string> tables = qual != null ? [al != null && al.TryGetValue(qual, out var t) ? t : qual] : al?.Values.Distinct() ?? [];
        foreach (var tb in tables)
            if (sc.TryGetValue(tb, out var cols) && cols.TryGetValue(col, out var d)) return [d];
        return sc.Values.Select(c => c.TryGetValue(col, out var d) ? d : null).Where(d => d != null).ToList();
    }

    static Dictionary<string, string> Aliases(string st)
    {
        var al = new Dictionary<string, string>(Ci);
        foreach (Match m in Regex.Matches(st, @"\b(?:FROM|JOIN|UPDATE|INTO)\s+""?(\w+)""?(?:\s+(?:AS\s+)?""?(\w+)""?)?", I))
        {
            al[m.Groups[1].Value] = m.Groups[1].Value;
            if (m.Groups[2].Success && !NotAlias.Contains(m.Groups[2].Value)) al[m.Groups[2].Value] = m.Groups[1].Value;
        }
        return al;
    }

    // The select list of the statement's outer SELECT, split at top-level commas.
    static List<string> SelectItems(string s)
    {
        var m = Regex.Match(s, @"^SELECT\s+(?:DISTINCT\s+)?", I);
        if (!m.Success) return null;
        int d = 0, st = m.Length;
        var items = new List<string>();
        for (int i = st; i <= s.Length; i++)
        {
            if (i < s.Length && s[i] == '(') d++;
            else if (i < s.Length && s[i] == ')') d--;
            else if (d == 0 && (i == s.Length || s[i] == ',' || Regex.IsMatch(s.Substring(i, Math.Min(6, s.Length - i)), @"^\bFROM\b", I)))
            {
                items.Add(s[st..i].Trim());
                if (i == s.Length || s[i] != ',') break;
                st = i + 1;
            }
        }
        return items;
    }

    static string Item(List<string> items, int i, int n)
    {
        if (items == null) return null;
        if (items.Count == n) return items[i];
        int star = items.FindIndex(x => x == "*" || x.EndsWith(".*"));
        if (star < 0) return null;
        return i < star ? items[i] : i >= n - (items.Count - 1 - star) ? items[i - n + items.Count] : null;
    }

    // Type of an expression column: COUNT is int, CAST gives its type, otherwise a DECIMAL (then FLOAT,
    // then any) column that the expression names, as SQL Server would give decimal for ISNULL(dec, 0).
    string ItemType(string it, Dictionary<string, string> al)
    {
        if (it == null) return null;
        if (Regex.IsMatch(it, @"^COUNT\s*\(", I)) return "INT";
        if (it.StartsWith("datetime('now'")) return "DATETIME";
        if (Regex.IsMatch(it, @"^(""?\w+""?\s*\.\s*)?""?\w+""?(\s+(AS\s+)?""?\w+""?)?$", I)) return null; // a subquery's column
        var m = Regex.Match(it, @"^CAST\s*\(.*\bAS\s+(\w+(?:\s*\(\s*\d+\s*(?:,\s*\d+\s*)?\))?)\s*\)", I | RegexOptions.Singleline);
        if (m.Success) return m.Groups[1].Value;
        if (Regex.IsMatch(it, @"^\(\s*SELECT\b", I)) // scalar subquery: the type of its own first item
            return SelectItems(it[1..Close(it, 0)].Trim()) is [var first, ..] ? ItemType(first, al) : null;
        var found = new List<string>();
        foreach (Match x in Regex.Matches(it, @"(?:""?(\w+)""?\s*\.\s*)?""?([A-Za-z_]\w*)""?(?!\s*\()"))
            if (x.Groups[1].Success || !al.ContainsKey(x.Value) && !Keywords.Contains(x.Value))
                found.AddRange(Lookup(x.Groups[1].Success ? x.Groups[1].Value : null, x.Groups[2].Value, al).Take(1));
        var dec = found.Where(t => Kind(t).k == 'D').ToList();
        if (dec.Count > 0) return $"DECIMAL(38,{dec.Max(t => Kind(t).s)})";
        return found.FirstOrDefault(t => Kind(t).k == 'F') ?? found.FirstOrDefault();
    }

    static (char k, int s) Kind(string t)
    {
        if (t == null) return ('?', 0);
        t = t.ToUpperInvariant();
        if (Regex.IsMatch(t, "CHAR|TEXT|CLOB|UNIQUE|SYSNAME|XML")) return ('N', 0);
        if (Regex.IsMatch(t, "BINARY|IMAGE|BLOB")) return ('X', 0);
        if (Regex.IsMatch(t, "DATE|TIME")) return ('T', 0);
        if (t.Contains("BIGINT")) return ('L', 0);
        if (t.Contains("SMALLINT")) return ('S', 0);
        if (t.Contains("TINYINT")) return ('Y', 0);
        if (t.Contains("INT")) return ('I', 0);
        if (t.Contains("BIT")) return ('B', 0);
        if (t.Contains("MONEY")) return ('D', 4);
        if (Regex.IsMatch(t, "DEC|NUMERIC")) { var m = Regex.Match(t, @",\s*(\d+)"); return ('D', m.Success ? int.Parse(m.Groups[1].Value) : 0); }
        if (Regex.IsMatch(t, "FLOA|REAL|DOUB")) return ('F', 0);
        return ('?', 0);
    }

    static bool Fits(char k, List<object[]> rows, int i) => rows.All(r => r[i] is DBNull || k switch
    {
        'N' => true,
        'X' => r[i] is byte[],
        'T' => r[i] is string s && DateTime.TryParse(s, Inv, DateTimeStyles.None, out _),
        'D' or 'F' => r[i] is long or double,
        _ => r[i] is long,
    });

    static (char, int) ByValue(List<object[]> rows, int i)
    {
        var v = rows.Select(r => r[i]).Where(x => x is not DBNull).ToList();
        if (v.Count == 0) return ('N', 0);
        if (v.All(x => x is long)) return (v.All(x => (long)x is >= int.MinValue and <= int.MaxValue) ? 'I' : 'L', 0);
        if (v.All(x => x is long or double)) return ('F', 0);
        return (v.All(x => x is byte[]) ? 'X' : 'N', 0);
    }

    static object Conv(char k, object v)
    {
        if (v is DBNull or null) return null;
        try
        {
            string s = v as string;
            double dv = v switch { long l => l, double d => d, _ => double.TryParse(s ?? "", NumberStyles.Float, Inv, out var d) ? d : 0 };
            switch (k)
            {
                case 'I': case 'L': case 'S': case 'Y':
                    return v is long l ? l : s != null && long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var p) ? p : (long)Math.Round(dv);
                case 'B': return s != null && bool.TryParse(s, out var b) ? b : dv != 0;
                case 'F': return dv;
                case 'D':
                    return v is long l2 ? l2 : v is double d2 ? (decimal)d2 : decimal.TryParse(s, NumberStyles.Float, Inv, out var m) ? m : 0m;
                case 'T':
                    return s != null && DateTime.TryParse(s, Inv, DateTimeStyles.None, out var t) ? t : null;
                case 'X': return v as byte[] ?? System.Text.Encoding.UTF8.GetBytes(Convert.ToString(v, Inv));
                default:
                    return v switch { byte[] a => Convert.ToHexString(a), double d => d.ToString("R", Inv), _ => Convert.ToString(v, Inv) };
            }
        }
        catch (OverflowException) { return null; }
    }
}
