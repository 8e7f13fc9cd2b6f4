// Part of the SQL Server stand-in (see Program.cs): the T-SQL it runs. Each statement is turned into
// SQLite SQL ([names], N'..', dbo. and db.. prefixes, CONVERT, ISNULL, LEN, GETDATE, TOP, COLLATE,
// IDENTITY); IF/ELSE, BEGIN..END, DECLARE, SET @x, EXEC, RETURN and transactions run here. Stored
// procedures are kept as their text in each database's __procs table and run the same way.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

/// <summary>
/// Each batch is cut into tokens by Lex and grouped into statements and IF/BEGIN blocks by Parse,
/// One and Extent. Run handles control flow, variables, transactions and procedure calls itself,
/// and passes everything else through Translate to Query, which sends any rows to the client
/// through Send. Any exception raised inside Request is turned by Map into a numbered SqlError
/// before it reaches the client. One SQLite connection for the current database is shared by all
/// nested calls, together with the transaction count, NOCOUNT flag, last row count and the running
/// batch text in src. src must hold the text that is running, because CREATE PROCEDURE stores its
/// statement by slicing src from the first token's position. Call swaps src, NOCOUNT and the
/// nesting depth around each kept procedure and restores them even when the body fails.
/// </summary>
class SqlError : Exception
{
    public int Number;
    public SqlError(int number, string message) : base(message) { Number = number; }
}

/// <summary>A T-SQL token. K: w word, q [quoted] name, s string, n number, v @variable, p punctuation.</summary>
class Tok
{
    public char K;
    public string T;
    public int Pos;
    public bool Is(string p) { return K == 'p' && T == p; }
    public bool IsWord(string w) { return K == 'w' && T.Equals(w, StringComparison.OrdinalIgnoreCase); }
}

class Stmt { public char Kind; public List<Tok> T; public Stmt Then, Else; public List<Stmt> Block; }

class Var { public string Type; public object Value; }

class Ctx
{
    public Dictionary<string, Var> Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
    public bool InProc;
    public int? Return;
}

partial class Engine
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly HashSet<string> Starters = new HashSet<string> { "select", "insert", "update", "delete", "set", "declare", "if", "else",
        "begin", "end", "exec", "execute", "return", "commit", "rollback", "create", "alter", "drop", "use", "print", "while", "truncate", "save", "goto" };
    readonly Session s;
    readonly string folder;
    SqliteConnection conn;
    string loginDb, src;
    public string Db;
    bool noCount;
    int tranCount, depth;
    long rowCount, tranId;

    public Engine(Session session, string folder) { s = session; this.folder = folder; }

    public Ctx NewCtx(bool inProc) { return new Ctx { InProc = inProc }; }

    public void Login(string db) { Use(db, false); loginDb = Db; }

    /// <summary>A pooled connection is handed to a new user: end its transaction and settings.</summary>
    public void Reset()
    {
        if (tranCount > 0) ExecSql("ROLLBACK");
        tranCount = 0;
        noCount = false;
        if (Db != loginDb) Use(loginDb, false);
    }

    public void Close() { conn?.Dispose(); }

    public static string DateText(DateTime d) { return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv); }

    /// <summary>Runs one request; an error ends it and reaches the client as an ERROR token.</summary>
    public void Request(bool rpc, Action a)
    {
        int status = 0;
        try { a(); }
        catch (Exception e)
        {
            s.Error(Map(e));
            status = 2;
        }
        s.Done(rpc ? (byte)0xFE : (byte)0xFD, status, 0);
    }

    public static SqlError Map(Exception e)
    {
        if (e is SqlError se) return se;
        string m = e.Message;
        if (e is SqliteException x)
        {
            m = m.Replace("SQLite Error " + x.SqliteErrorCode + ": ", "").Trim('\'', '.', ' ');
            if (m.StartsWith("no such table: ")) return new SqlError(208, "Invalid object name '" + m.Substring(15) + "'.");
            if (m.StartsWith("no such column: ")) return new SqlError(207, "Invalid column name '" + m.Substring(16) + "'.");
            if (m.EndsWith("already exists")) return new SqlError(2714, "There is already an object named '" + m.Split(' ')[1].Trim('"') + "' in the database.");
            // A failed CHECK constraint also lands on 2627 here, while SQL Server reports CHECK
            // conflicts as 547. The message is SQLite's own text, not SQL Server's wording.
            if (m.Contains("constraint failed")) return new SqlError(m.StartsWith("FOREIGN") ? 547 : m.StartsWith("NOT NULL") ? 515 : 2627, m);
        }
        if (e is FormatException || e is InvalidCastException || e is OverflowException) return new SqlError(245, "Conversion failed: " + m);
        return new SqlError(50000, m);
    }

    string FileOf(string db)
    {
        return Directory.GetFiles(folder, "*.db").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), db, StringComparison.OrdinalIgnoreCase));
    }

    void Use(string db, bool announce)
    {
        string file = FileOf(db);
        if (file == null)
            throw announce ? new SqlError(911, "Database '" + db + "' does not exist. Make sure that the name is entered correctly.")
                : new SqlError(4060, "Cannot open database \"" + db + "\" requested by the login. The login failed.");
        var c = new SqliteConnection("Data Source=" + file + ";Pooling=False;Default Timeout=30");
        c.Open();
        using (var cmd = c.CreateCommand())
        {
            cmd.CommandText = "PRAGMA foreign_keys = ON; PRAGMA journal_mode = WAL; " +
                "CREATE TABLE IF NOT EXISTS __procs (name TEXT PRIMARY KEY COLLATE NOCASE, text TEXT); " +
                "CREATE TEMP VIEW sysobjects AS SELECT lower(name) AS id, name, CASE type WHEN 'view' THEN 'V' ELSE 'U' END AS xtype, " +
                "CASE type WHEN 'view' THEN 'V' ELSE 'U' END AS type FROM sqlite_master WHERE type IN ('table', 'view') " +
                "AND name NOT LIKE 'sqlite%' AND name <> '__procs' UNION ALL SELECT lower(name), name, 'P', 'P' FROM __procs";
            cmd.ExecuteNonQuery();
        }
        // OBJECT_ID here gives the lower-cased object name as text, where SQL Server gives an int
        // object id. Callers can only test it for null or pass it on to OBJECTPROPERTY.
        c.CreateFunction("object_id", (string n) => n == null ? null : Scalar(c, "SELECT id FROM sysobjects WHERE id = lower(@0)", LastName(n)));
        c.CreateFunction("objectproperty", (string id, string p) => Scalar(c, "SELECT xtype FROM sysobjects WHERE id = @0", id) is string x
            ? (object)((p.ToLowerInvariant() == "isusertable" || p.ToLowerInvariant() == "istable") && x == "U" || p.ToLowerInvariant() == "isprocedure" && x == "P"
                || p.ToLowerInvariant() == "isview" && x == "V" ? 1L : 0L) : null);
        conn?.Dispose();
        conn = c;
        string old = Db;
        Db = Path.GetFileNameWithoutExtension(file);
        if (announce)
        {
            s.EnvChange(1, Db, old);
            s.Message(0xAB, 5701, 0, "Changed database context to '" + Db + "'.");
        }
    }

    static object Scalar(SqliteConnection c, string sql, params object[] args)
    {
        using (var cmd = c.CreateCommand())
        {
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@" + i, args[i] ?? DBNull.Value);
            object v = cmd.ExecuteScalar();
            return v is DBNull ? null : v;
        }
    }

    object ScalarSql(string sql, params object[] args) { return Scalar(conn, sql, args); }

    int ExecSql(string sql, params object[] args)
    {
        using (var cmd = conn.CreateCommand())
        {
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@" + i, args[i] ?? DBNull.Value);
            return cmd.ExecuteNonQuery();
        }
    }

    public void Tran(string kind)
    {
        if (kind == "begin")
        {
            if (tranCount++ > 0) return;
            ExecSql("BEGIN");
            s.EnvBytes(8, BitConverter.GetBytes(++tranId), new byte[0]);
            return;
        }
        if (tranCount == 0)
            throw new SqlError(kind == "commit" ? 3902 : 3903, "The " + kind.ToUpperInvariant() + " TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (kind == "commit" && --tranCount > 0) return;
        tranCount = 0;
        ExecSql(kind == "commit" ? "COMMIT" : "ROLLBACK");
        s.EnvBytes((byte)(kind == "commit" ? 9 : 10), new byte[0], BitConverter.GetBytes(tranId));
    }

    // ---- tokens and statements ----

    static List<Tok> Lex(string s)
    {
        var l = new List<Tok>();
        for (int i = 0; i < s.Length;)
        {
            char c = s[i], d = i + 1 < s.Length ? s[i + 1] : '\0';
            int st = i;
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && d == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
            if (c == '/' && d == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? s.Length : e + 2; continue; }
            var t = new Tok { Pos = st };
            if (c == '\'' || (c == 'N' || c == 'n') && d == '\'') { t.K = 's'; t.T = Quoted(s, ref i, c == '\'' ? i : ++i, '\''); }
            else if (c == '[') { t.K = 'q'; t.T = Quoted(s, ref i, i, ']'); }
            else if (c == '"') { t.K = 'q'; t.T = Quoted(s, ref i, i, '"'); }
            else if (c == '@' || c == '_' || c == '#' || char.IsLetter(c))
            {
                while (++i < s.Length && (char.IsLetterOrDigit(s[i]) || "_@#$".IndexOf(s[i]) >= 0)) { }
                t.K = c == '@' ? 'v' : 'w';
            }
            else if (char.IsDigit(c) || c == '.' && char.IsDigit(d))
            {
                while (++i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) { }
                t.K = 'n';
            }
            else
            {
                i += (c == '<' || c == '>' || c == '!') && (d == '=' || d == '>') ? 2 : 1;
                t.K = 'p';
            }
            t.T = t.T ?? s.Substring(st, i - st);
            l.Add(t);
        }
        return l;
    }

    static string Quoted(string s, ref int i, int open, char close)
    {
        var sb = new StringBuilder();
        for (i = open + 1; i < s.Length; i++)
        {
            if (s[i] != close) sb.Append(s[i]);
            else if (i + 1 < s.Length && s[i + 1] == close) sb.Append(s[i++]);
            else { i++; return sb.ToString(); }
        }
        throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
    }

    static string Word(List<Tok> t, int i) { return i >= 0 && i < t.Count && t[i].K == 'w' ? t[i].T.ToLowerInvariant() : null; }

    static SqlError Syntax(List<Tok> t, int i) { return new SqlError(102, "Incorrect syntax near '" + (i < t.Count ? t[i].T : "the end of the batch") + "'."); }

    static int Match(List<Tok> t, int i)
    {
        for (int d = 0; i < t.Count; i++)
            if (t[i].Is("(")) d++;
            else if (t[i].Is(")") && --d == 0) return i;
        throw Syntax(t, i);
    }

    /// <summary>Splits t[a..b) at the commas outside parentheses.</summary>
    static List<List<Tok>> Split(List<Tok> t, int a, int b)
    {
        var l = new List<List<Tok>>();
        if (a >= b) return l;
        var cur = new List<Tok>();
        l.Add(cur);
        for (int i = a, d = 0; i < b; i++)
        {
            if (t[i].Is("(")) d++;
            else if (t[i].Is(")")) d--;
            if (d == 0 && t[i].Is(",")) l.Add(cur = new List<Tok>());
            else cur.Add(t[i]);
        }
        return l;
    }

    /// <summary>Reads a name such as db.dbo.[t] or db..t and gives its last part.</summary>
    static string Name(List<Tok> t, ref int i)
    {
        if (i >= t.Count || t[i].K != 'w' && t[i].K != 'q') throw Syntax(t, i);
        string n = t[i++].T;
        while (i < t.Count && t[i].Is("."))
            if (++i < t.Count && (t[i].K == 'w' || t[i].K == 'q')) n = t[i++].T;
        return n;
    }

    static string LastName(string n) { int i = 0; return Name(Lex(n), ref i); }

    /// <summary>Type names as written: nvarchar(50), decimal(18,2); (max) becomes (0), which SQLite takes.</summary>
    static string Text(List<Tok> t, int a, int b)
    {
        var sb = new StringBuilder();
        for (int i = a; i < b; i++)
            sb.Append(i > a && t[i].K != 'p' && t[i - 1].K != 'p' ? " " : "").Append(Word(t, i) == "max" ? "0" : t[i].T);
        return sb.ToString();
    }

    static string Quote(string n) { return "\"" + n.Replace("\"", "\"\"") + "\""; }

    static List<Stmt> Parse(List<Tok> t, int i)
    {
        var l = new List<Stmt>();
        while (i < t.Count)
            if (t[i].Is(";")) i++;
            else l.Add(One(t, ref i));
        return l;
    }

    static Stmt One(List<Tok> t, ref int i)
    {
        while (i < t.Count && t[i].Is(";")) i++;
        string w = Word(t, i);
        if (w == null || w == "end" || w == "else") throw Syntax(t, i);
        if (w == "if")
        {
            int a = ++i;
            i = Extent(t, i, w);
            var st = new Stmt { Kind = 'i', T = t.GetRange(a, i - a), Then = One(t, ref i) };
            if (Word(t, i) == "else") { i++; st.Else = One(t, ref i); }
            return st;
        }
        if (w == "begin" && Word(t, i + 1) != "tran" && Word(t, i + 1) != "transaction")
        {
            var b = new Stmt { Kind = 'b', Block = new List<Stmt>() };
            for (i++; Word(t, i) != "end";)
                if (i >= t.Count) throw Syntax(t, i);
                else if (t[i].Is(";")) i++;
                else b.Block.Add(One(t, ref i));
            i++;
            return b;
        }
        int start = i;
        i = Extent(t, i + 1, w);
        return new Stmt { Kind = 's', T = t.GetRange(start, i - start) };
    }

    /// <summary>Where the statement (or IF condition) that starts before t[j] ends: at the next
    /// statement keyword outside parentheses and CASE, INSERT..SELECT and UPDATE..SET aside.</summary>
    static int Extent(List<Tok> t, int j, string kw)
    {
        string w2 = Word(t, j);
        if ((kw == "create" || kw == "alter") && (w2 == "procedure" || w2 == "proc" || w2 == "view")) return t.Count;
        bool sel = false, set = false;
        for (int d = 0, cases = 0; j < t.Count; j++)
        {
            if (t[j].Is("(")) d++;
            else if (t[j].Is(")")) d--;
            else if (d == 0 && t[j].Is(";")) return j;
            string w = d == 0 ? Word(t, j) : null, prev = Word(t, j - 1);
            if (w == null) continue;
            if (w == "case") cases++;
            else if (w == "end" && cases > 0) cases--;
            else if (w == "values") sel = true;
            else if (cases == 0 && Starters.Contains(w))
            {
                if (w == "select" && (kw == "insert" && !sel || prev == "union" || prev == "all" || prev == "except" || prev == "intersect")) sel = true;
                else if (w == "set" && kw == "update" && !set) set = true;
                else if ((w == "delete" || w == "update" || w == "set") && (prev == "on" || prev == "delete" || prev == "update")) { }
                else return j;
            }
        }
        return j;
    }

    // ---- running ----

    public void RunText(string sql, Ctx c)
    {
        string old = src;
        src = sql;
        try
        {
            foreach (Stmt st in Parse(Lex(sql), 0))
                if (Run(st, c)) break;
        }
        finally { src = old; }
    }

    /// <summary>Runs one statement; true once RETURN has run.</summary>
    bool Run(Stmt st, Ctx c)
    {
        if (st.Kind == 'b') return st.Block.Any(x => Run(x, c));
        if (st.Kind == 'i') return Truth(st.T, c) ? Run(st.Then, c) : st.Else != null && Run(st.Else, c);
        List<Tok> t = st.T;
        string w = Word(t, 0), w2 = Word(t, 1);
        var used = new List<string>();
        switch (w)
        {
            case "set":
                if (t.Count > 2 && t[1].K == 'v' && t[2].Is("=")) Assign(c, t[1].T, Eval(t, 3, t.Count, c));
                else if (w2 == "nocount") noCount = Word(t, 2) == "on";
                return false; // other SET options change nothing here
            case "declare":
                foreach (List<Tok> d in Split(t, 1, t.Count))
                {
                    int eq = d.FindIndex(x => x.Is("="));
                    if (d.Count < 2 || d[0].K != 'v') throw Syntax(d, 0);
                    c.Vars[d[0].T] = new Var { Type = Text(d, 1, eq < 0 ? d.Count : eq) };
                    if (eq > 0) Assign(c, d[0].T, Eval(d, eq + 1, d.Count, c));
                }
                return false;
            // PRINT is dropped here; SQL Server sends its text to the client as an informational
            // message.
            case "print": return false;
            case "use": { int i = 1; Use(Name(t, ref i), true); return false; }
            // Any transaction or savepoint name after the keyword is not read. ROLLBACK TRAN with
            // a savepoint name therefore rolls back the whole transaction here, while SQL Server
            // rolls back only to the savepoint.
            case "begin": case "commit": case "rollback": Tran(w); return false;
            case "return": c.Return = t.Count > 1 ? Convert.ToInt32(Eval(t, 1, t.Count, c)) : 0; return true;
            case "exec": case "execute": Exec(t, c); return false;
            case "create": case "alter": case "drop":
                if (w2 == "procedure" || w2 == "proc") { Procedure(t, w); return false; }
                if (w2 == "database") { Database(t, w); return false; }
                if (w == "create" && w2 == "table") { Query(CreateTable(t, c, used), used, c, false); return false; }
                break;
            case "truncate": Query("DELETE FROM " + Translate(t, 2, t.Count, c, used), used, c, false); return false;
            case "select": case "insert": case "update": case "delete": break;
            // WHILE, GOTO, SAVE TRAN and any other statement not matched above fail here with 156,
            // although SQL Server runs them. Starters still lists them, so they end the statement
            // before them.
            default: throw new SqlError(156, "Incorrect syntax near the keyword '" + t[0].T + "': this SQL Server stand-in does not run it.");
        }
        Query(Translate(t, 0, t.Count, c, used), used, c, w == "select" || w == "insert" || w == "update" || w == "delete");
        return false;
    }

    SqliteCommand Command(string sql, List<string> used, Ctx c)
    {
        var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        foreach (string v in used.Distinct())
        {
            if (!c.Vars.TryGetValue(v, out Var x)) throw new SqlError(137, "Must declare the scalar variable \"" + v + "\".");
            cmd.Parameters.AddWithValue(v, x.Value ?? DBNull.Value);
        }
        return cmd;
    }

    void Query(string sql, List<string> used, Ctx c, bool counted)
    {
        using (SqliteCommand cmd = Command(sql, used, c))
        using (SqliteDataReader r = cmd.ExecuteReader())
        {
            // rowCount changes only here, so @@ROWCOUNT keeps the last query's count across SET @x
            // and DECLARE. SQL Server sets it to 1 after SET @x = value and to 0 after DECLARE.
            rowCount = r.FieldCount > 0 ? Send(r) : Math.Max(r.RecordsAffected, 0);
            if (counted) s.Done(c.InProc ? (byte)0xFF : (byte)0xFD, (noCount ? 0 : 0x10) | 1, rowCount, r.FieldCount > 0 ? 0xC1 : 0xC3);
        }
    }

    long Send(SqliteDataReader r)
    {
        int n = r.FieldCount;
        var names = new string[n];
        var decl = new string[n];
        for (int i = 0; i < n; i++)
        {
            names[i] = r.GetName(i);
            // SQLite names an unnamed expression by its text; SQL Server leaves it unnamed.
            if (names[i] == "" || char.IsDigit(names[i][0]) || names[i].Any(ch => !char.IsLetterOrDigit(ch) && "_ $#".IndexOf(ch) < 0)) names[i] = "";
            decl[i] = r.GetDataTypeName(i).ToLowerInvariant();
        }
        var rows = new List<object[]>();
        while (r.Read())
        {
            var v = new object[n];
            for (int i = 0; i < n; i++) v[i] = r.IsDBNull(i) ? null : r.GetValue(i);
            rows.Add(v);
        }
        var types = new ColType[n];
        for (int i = 0; i < n; i++) types[i] = TypeOf(decl[i], rows.Select(x => x[i]).Where(x => x != null).ToList());
        long mark = s.Mark;
        try { s.Result(names, types, rows); }
        catch { s.Mark = mark; throw; }
        return rows.Count;
    }

    /// <summary>The client type of a result column: from its declared type, or for an expression from its values.</summary>
    static ColType TypeOf(string decl, List<object> values)
    {
        switch (decl)
        {
            case "int": return ColType.Int;
            case "bigint": return ColType.BigInt;
            case "smallint": return ColType.SmallInt;
            case "tinyint": return ColType.TinyInt;
            case "bit": return ColType.Bit;
            case "float": case "real": return ColType.Float;
            case "money": case "smallmoney": return ColType.Money;
            case "decimal": case "numeric":
                return new ColType(0x6A, 17, 38, (byte)values.Select(v => decimal.GetBits(Convert.ToDecimal(v, Inv))[3] >> 16 & 0xFF).DefaultIfEmpty(0).Max());
            case "datetime": case "smalldatetime": case "date": case "datetime2": return ColType.DateTime;
            case "binary": case "varbinary": case "image": case "timestamp": return ColType.VarBinary;
            case "integer": case "blob":
                object first = values.FirstOrDefault();
                if (first is long || first == null && decl == "integer")
                    return values.All(v => v is long l && l >= int.MinValue && l <= int.MaxValue) ? ColType.Int : ColType.BigInt;
                return first is double ? ColType.Float : first is byte[] ? ColType.VarBinary : ColType.NVarChar;
        }
        return ColType.NVarChar;
    }

    object Eval(List<Tok> t, int a, int b, Ctx c)
    {
        var used = new List<string>();
        using (SqliteCommand cmd = Command("SELECT " + Translate(t, a, b, c, used), used, c))
        {
            object v = cmd.ExecuteScalar();
            return v is DBNull ? null : v;
        }
    }

    bool Truth(List<Tok> t, Ctx c)
    {
        var cond = new List<Tok> { new Tok { K = 'w', T = "CASE" }, new Tok { K = 'w', T = "WHEN" } };
        cond.AddRange(t);
        cond.AddRange(new[] { new Tok { K = 'w', T = "THEN" }, new Tok { K = 'n', T = "1" }, new Tok { K = 'w', T = "ELSE" }, new Tok { K = 'n', T = "0" }, new Tok { K = 'w', T = "END" } });
        return Convert.ToInt64(Eval(cond, 0, cond.Count, c)) == 1;
    }

    static void Assign(Ctx c, string name, object value)
    {
        if (!c.Vars.TryGetValue(name, out Var v)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");
        v.Value = Coerce(v.Type, value);
    }

    /// <summary>A value put in a variable takes the variable's declared type.</summary>
    static object Coerce(string type, object v)
    {
        if (v == null || type == null) return v;
        string b = type.Split('(')[0].Trim().ToLowerInvariant();
        // Text values are not cut to the declared length here. SQL Server truncates a varchar(5)
        // variable to 5 characters when it is assigned.
        if (b.Contains("char") || b.EndsWith("text")) return v is double d ? d.ToString("R", Inv) : Convert.ToString(v, Inv);
        if (b.EndsWith("int") || b == "bit") return v is string s ? long.Parse(s.Trim(), Inv) : Convert.ToInt64(v, Inv);
        // decimal, numeric and money values become double here, so they lose the exact scale SQL
        // Server keeps. For example, 0.1 + 0.2 stored in a decimal variable is not exactly 0.3.
        if (b == "float" || b == "real" || b == "decimal" || b == "numeric" || b.EndsWith("money")) return Convert.ToDouble(v, Inv);
        return v;
    }

    /// <summary>Turns t[a..b) into SQLite SQL; the @variables it uses are added to used.</summary>
    string Translate(List<Tok> t, int a, int b, Ctx c, List<string> used)
    {
        var sb = new StringBuilder();
        string limit = null, o;
        for (int i = a; i < b; i++)
        {
            Tok k = t[i];
            string w = Word(t, i), next = i + 1 < b ? t[i + 1].T : "";
            // GETDATE becomes SQLite text to the second, without SQL Server's milliseconds. LEN
            // becomes length, which counts trailing spaces, unlike SQL Server's LEN.
            // SCOPE_IDENTITY and @@IDENTITY both become last_insert_rowid(), which is the
            // connection's last inserted rowid, whatever the scope or table.
            if (w == "getdate" && next == "(") { o = "datetime('now', 'localtime')"; i += 2; }
            else if (w == "scope_identity" && next == "(") { o = "last_insert_rowid()"; i += 2; }
            else if (w == "isnull") o = "ifnull";
            else if (w == "len") o = "length";
            else if (w == "convert" && next == "(")
            {
                int e = Match(t, i + 1);
                List<List<Tok>> p = Split(t, i + 2, e);
                if (p.Count < 2) throw Syntax(t, i);
                // Only the type and the value are read; a third style argument is dropped, so
                // CONVERT with a date or number style gives no formatted text here, unlike SQL
                // Server.
                o = "CAST(" + Translate(p[1], 0, p[1].Count, c, used) + " AS " + Text(p[0], 0, p[0].Count) + ")";
                i = e;
            }
            else if (w == "top") { limit = next == "(" ? t[i + 2].T : next; i += next == "(" ? 3 : 1; continue; }
            else if (w == "collate") o = "COLLATE " + (++i < b && t[i].T.ToUpperInvariant().Contains("_CI") ? "NOCASE" : "BINARY");
            else if (w == "clustered" || w == "nonclustered" || w == "rowguidcol") continue;
            else if ((w == "on" || w == "textimage_on") && next.Equals("primary", StringComparison.OrdinalIgnoreCase) && Word(t, i + 2) != "key") { i++; continue; }
            else if (w == "with" && next == "(") { i = Match(t, i + 1); continue; } // table hints and index options
            else if (k.K == 'w' || k.K == 'q')
            {
                // db.dbo.t, db..t and dbo.t lose their database and owner; t.column stays
                var parts = new List<Tok> { k };
                while (i + 1 < b && t[i + 1].Is("."))
                {
                    i++;
                    parts.Add(i + 1 < b && (t[i + 1].K == 'w' || t[i + 1].K == 'q' || t[i + 1].Is("*")) ? t[++i] : null);
                }
                if (parts.Count >= 3 && (parts[1] == null || parts[1].T.Equals("dbo", StringComparison.OrdinalIgnoreCase))) parts.RemoveRange(0, 2);
                else if (parts.Count >= 2 && parts[0].T.Equals("dbo", StringComparison.OrdinalIgnoreCase)) parts.RemoveAt(0);
                o = string.Join(".", parts.Select(p => p == null ? "" : p.K == 'q' ? Quote(p.T) : p.T));
            }
            else if (k.K == 'v')
            {
                string v = k.T.ToLowerInvariant();
                if (v == "@@error") o = "0"; // a failed statement ends the batch, so a later @@ERROR is 0
                else if (v == "@@rowcount") o = rowCount.ToString(Inv);
                else if (v == "@@identity") o = "last_insert_rowid()";
                else if (v == "@@trancount") o = tranCount.ToString(Inv);
                else if (v.StartsWith("@@")) throw new SqlError(50000, "This SQL Server stand-in has no " + k.T + ".");
                else { used.Add(v); o = v; }
            }
            else if (k.K == 's') o = "'" + k.T.Replace("'", "''") + "'";
            else if (k.Is("+") && (i > a && t[i - 1].K == 's' || i + 1 < b && t[i + 1].K == 's')) o = "||";
            else o = k.T;
            if (sb.Length > 0) sb.Append(' ');
            sb.Append(o);
        }
        if (limit != null) sb.Append(" LIMIT ").Append(limit);
        return sb.ToString();
    }

    /// <summary>CREATE TABLE with its column types kept as written; an IDENTITY column must be the
    /// one-column primary key and becomes INTEGER PRIMARY KEY AUTOINCREMENT.</summary>
    string CreateTable(List<Tok> t, Ctx c, List<string> used)
    {
        int i = 2;
        string name = Name(t, ref i);
        if (i >= t.Count || !t[i].Is("(")) throw Syntax(t, i);
        List<List<Tok>> items = Split(t, i + 1, Match(t, i));
        List<Tok> identity = null, pk = null;
        Func<List<Tok>, bool> isConstraint = it => new[] { "constraint", "primary", "foreign", "unique", "check" }.Contains(Word(it, 0));
        foreach (List<Tok> it in items)
        {
            if (it.Count < 2) throw Syntax(it, 0);
            if (isConstraint(it)) { if (it.Any(x => x.IsWord("primary"))) pk = it; continue; }
            int id = it.FindIndex(x => x.IsWord("identity"));
            if (id < 0) continue;
            identity = it;
            it.RemoveRange(id, id + 1 < it.Count && it[id + 1].Is("(") ? Match(it, id + 1) - id + 1 : 1);
        }
        if (identity != null)
        {
            Func<List<Tok>, int> key = it => it.FindIndex(x => x.IsWord("key"));
            if (key(identity) < 0 && pk != null)
            {
                int open = pk.FindIndex(x => x.Is("("));
                List<List<Tok>> cols = open < 0 ? null : Split(pk, open + 1, Match(pk, open));
                if (cols != null && cols.Count == 1 && cols[0][0].T.Equals(identity[0].T, StringComparison.OrdinalIgnoreCase))
                {
                    items.Remove(pk);
                    identity.AddRange(pk.Take(open));
                }
            }
            if (key(identity) < 0) throw new SqlError(50000, "This SQL Server stand-in keeps IDENTITY only on a one-column primary key.");
            identity.Insert(key(identity) + 1, new Tok { K = 'w', T = "AUTOINCREMENT" });
        }
        var sql = new List<string>();
        foreach (List<Tok> it in items)
        {
            if (isConstraint(it)) { sql.Add(Translate(it, 0, it.Count, c, used)); continue; }
            int k = 2;
            string type = it == identity ? "INTEGER" : it[1].T;
            if (k < it.Count && it[k].Is("("))
            {
                int e = Match(it, k);
                if (it != identity) type += Text(it, k, e + 1);
                k = e + 1;
            }
            // text compares without case, as under SQL Server's default collation
            if ((type.ToLowerInvariant().Contains("char") || type.ToLowerInvariant().Contains("text")) && !it.Any(x => x.IsWord("collate")))
                type += " COLLATE NOCASE";
            sql.Add(Quote(it[0].T) + " " + type + " " + Translate(it, k, it.Count, c, used));
        }
        return "CREATE TABLE " + Quote(name) + " (" + string.Join(", ", sql) + ")";
    }

    void Procedure(List<Tok> t, string w)
    {
        if (w == "drop")
        {
            foreach (List<Tok> p in Split(t, 2, t.Count))
            {
                int i = 0;
                string n = Name(p, ref i);
                if (ExecSql("DELETE FROM __procs WHERE name = @0", n) == 0)
                    throw new SqlError(3701, "Cannot drop the procedure '" + n + "', because it does not exist or you do not have permission.");
            }
            return;
        }
        int k = 2;
        string name = Name(t, ref k), text = src.Substring(t[0].Pos);
        Body(Lex(text), out _);
        object kind = ScalarSql("SELECT xtype FROM sysobjects WHERE id = lower(@0)", name);
        if (w == "create" && kind != null) throw new SqlError(2714, "There is already an object named '" + name + "' in the database.");
        if (w == "alter" && !"P".Equals(kind)) throw new SqlError(208, "Invalid object name '" + name + "'.");
        ExecSql("INSERT OR REPLACE INTO __procs VALUES (@0, @1)", name, text);
    }

    /// <summary>A kept procedure's statements; ps gets its parameter declarations.</summary>
    static List<Stmt> Body(List<Tok> t, out List<List<Tok>> ps)
    {
        int i = 2;
        Name(t, ref i);
        int at = i;
        for (int d = 0; at < t.Count && !(d == 0 && Word(t, at) == "as"); at++)
            d += t[at].Is("(") ? 1 : t[at].Is(")") ? -1 : 0;
        if (at == t.Count) throw Syntax(t, at);
        int a = i, b = at;
        if (a < b && t[a].Is("(") && Match(t, a) == b - 1) { a++; b--; }
        ps = Split(t, a, b);
        return Parse(t, at + 1);
    }

    void Database(List<Tok> t, string w)
    {
        int i = 2;
        string n = Name(t, ref i), file = FileOf(n);
        if (w == "create")
        {
            if (file != null) throw new SqlError(1801, "Database '" + n + "' already exists. Choose a different database name.");
            if (n.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || n.StartsWith(".")) throw new SqlError(50000, "Invalid database name '" + n + "'.");
            File.WriteAllBytes(Path.Combine(folder, n + ".db"), new byte[0]);
        }
        else if (w == "drop")
        {
            if (file == null) throw new SqlError(3701, "Cannot drop the database '" + n + "', because it does not exist or you do not have permission.");
            if (n.Equals(Db, StringComparison.OrdinalIgnoreCase)) throw new SqlError(3702, "Cannot drop database \"" + n + "\" because it is currently in use.");
            foreach (string f in new[] { file, file + "-wal", file + "-shm" }) File.Delete(f);
        }
        else throw new SqlError(50000, "This SQL Server stand-in does not alter databases.");
    }

    /// <summary>EXEC [@status =] name [@p =] value [OUTPUT], ...</summary>
    void Exec(List<Tok> t, Ctx c)
    {
        int i = 1;
        string status = null;
        if (i + 1 < t.Count && t[i].K == 'v' && t[i + 1].Is("=")) { status = t[i].T; i += 2; }
        string name = Name(t, ref i);
        var args = new List<Arg>();
        var outVars = new List<string>();
        foreach (List<Tok> p in Split(t, i, t.Count))
        {
            var a = new Arg();
            int b = 0, e = p.Count;
            if (e > 2 && p[0].K == 'v' && p[1].Is("=")) { a.Name = p[0].T; b = 2; }
            if (Word(p, e - 1) == "output" || Word(p, e - 1) == "out") { a.Output = true; e--; }
            // a bare name is a string, as in exec sp_pkeys Orders
            a.Value = e == b + 1 && (p[b].K == 'q' || p[b].K == 'w' && Word(p, b) != "null") ? p[b].T : Eval(p, b, e, c);
            outVars.Add(a.Output && p[b].K == 'v' ? p[b].T : null);
            args.Add(a);
        }
        int result = Call(name, args, c);
        for (int k = 0; k < args.Count; k++)
            if (outVars[k] != null) Assign(c, outVars[k], args[k].Value);
        if (status != null) Assign(c, status, (long)result);
    }

    /// <summary>Runs sp_executesql, a catalog procedure or a kept procedure; gives its return status
    /// and leaves output values in args.</summary>
    public int Call(string name, List<Arg> args, Ctx caller)
    {
        name = LastName(name);
        string low = name.ToLowerInvariant();
        if (low == "sp_executesql")
        {
            var x = new Ctx { InProc = true };
            // The second argument, the parameter declaration list, is not read. Each variable gets
            // no declared type, so assigned values are not converted, where SQL Server checks them
            // against the declared types.
            foreach (Arg a in args.Skip(2)) x.Vars[a.Name] = new Var { Value = a.Value };
            RunText(args.Count > 0 ? Convert.ToString(args[0].Value, Inv) : "", x);
            foreach (Arg a in args.Skip(2)) a.Value = x.Vars[a.Name].Value;
            return 0;
        }
        if (CatalogParams.TryGetValue(low, out string[] names))
        {
            var d = new Dictionary<string, object>();
            for (int k = 0; k < args.Count; k++) d[args[k].Name?.TrimStart('@').ToLowerInvariant() ?? (k < names.Length ? names[k] : "")] = args[k].Value;
            Catalog(low, d);
            return 0;
        }
        string text = ScalarSql("SELECT text FROM __procs WHERE name = @0", name) as string;
        if (text == null) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
        List<Stmt> body = Body(Lex(text), out List<List<Tok>> ps);
        var c = new Ctx { InProc = true };
        var bound = new Arg[ps.Count];
        int pos = 0;
        foreach (Arg a in args)
        {
            int k = a.Name == null ? pos++ : ps.FindIndex(p => p[0].T.Equals(a.Name, StringComparison.OrdinalIgnoreCase));
            if (k < 0 || k >= ps.Count)
                throw new SqlError(8144, a.Name == null ? "Procedure or function " + name + " has too many arguments specified." : a.Name + " is not a parameter for procedure " + name + ".");
            bound[k] = a;
        }
        for (int k = 0; k < ps.Count; k++)
        {
            List<Tok> p = ps[k];
            int e = p.Count, eq = p.FindIndex(x => x.Is("="));
            while (Word(p, e - 1) == "output" || Word(p, e - 1) == "out" || Word(p, e - 1) == "readonly") e--;
            if (p.Count < 2 || p[0].K != 'v') throw Syntax(p, 0);
            string type = Text(p, 1, eq < 0 ? e : eq);
            if (bound[k] == null && eq < 0)
                throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '" + p[0].T + "', which was not supplied.");
            c.Vars[p[0].T] = new Var { Type = type, Value = Coerce(type, bound[k] != null ? bound[k].Value : Eval(p, eq + 1, e, c)) };
        }
        bool savedNoCount = noCount;
        string savedSrc = src;
        src = text;
        try
        {
            if (++depth > 32) throw new SqlError(217, "Maximum stored procedure nesting level exceeded (limit 32).");
            foreach (Stmt st in body)
                if (Run(st, c)) break;
        }
        finally { depth--; noCount = savedNoCount; src = savedSrc; }
        for (int k = 0; k < ps.Count; k++)
            if (bound[k] != null && bound[k].Output) bound[k].Value = c.Vars[ps[k][0].T].Value;
        return c.Return ?? 0;
    }
}
