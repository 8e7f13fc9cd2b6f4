// Part of the SQL Server stand-in (see Program.cs): the catalog procedures the callers use
// (sp_databases, sp_tables, sp_columns, sp_pkeys, sp_primary_keys_rowset, sp_fkeys), answered from
// SQLite's schema with SQL Server's result columns in SQL Server's order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

partial class Engine
{
    static readonly Dictionary<string, string[]> CatalogParams = new Dictionary<string, string[]>
    {
        ["sp_databases"] = new string[0],
        ["sp_tables"] = new[] { "table_name", "table_owner", "table_qualifier", "table_type" },
        ["sp_columns"] = new[] { "table_name", "table_owner", "table_qualifier", "column_name" },
        ["sp_pkeys"] = new[] { "table_name", "table_owner", "table_qualifier" },
        ["sp_primary_keys_rowset"] = new[] { "table_name", "table_schema" },
        ["sp_fkeys"] = new[] { "pktable_name", "pktable_owner", "pktable_qualifier", "fktable_name", "fktable_owner", "fktable_qualifier" },
    };

    // type → ODBC DATA_TYPE, PRECISION, LENGTH, SCALE, RADIX; PRECISION 0 means sized by (n), -1 none
    static readonly Dictionary<string, int[]> Odbc = new Dictionary<string, int[]>
    {
        ["int"] = new[] { 4, 10, 4, 0, 10 }, ["bigint"] = new[] { -5, 19, 8, 0, 10 }, ["smallint"] = new[] { 5, 5, 2, 0, 10 },
        ["tinyint"] = new[] { -6, 3, 1, 0, 10 }, ["bit"] = new[] { -7, 1, 1, 0, -1 }, ["float"] = new[] { 6, 15, 8, -1, 10 },
        ["real"] = new[] { 7, 7, 4, -1, 10 }, ["money"] = new[] { 3, 19, 21, 4, 10 }, ["smallmoney"] = new[] { 3, 10, 12, 4, 10 },
        ["decimal"] = new[] { 3, 18, 20, 0, 10 }, ["numeric"] = new[] { 2, 18, 20, 0, 10 },
        ["datetime"] = new[] { 11, 23, 16, 3, -1 }, ["smalldatetime"] = new[] { 11, 16, 16, 0, -1 },
        ["char"] = new[] { 1, 0, 0, -1, -1 }, ["varchar"] = new[] { 12, 0, 0, -1, -1 }, ["nchar"] = new[] { -8, 0, 0, -1, -1 },
        ["nvarchar"] = new[] { -9, 0, 0, -1, -1 }, ["binary"] = new[] { -2, 0, 0, -1, -1 }, ["varbinary"] = new[] { -3, 0, 0, -1, -1 },
        ["text"] = new[] { -1, int.MaxValue, int.MaxValue, -1, -1 }, ["ntext"] = new[] { -10, 1073741823, 2147483646, -1, -1 },
        ["image"] = new[] { -4, int.MaxValue, int.MaxValue, -1, -1 }, ["uniqueidentifier"] = new[] { -11, 36, 16, -1, -1 },
        ["timestamp"] = new[] { -2, 8, 8, -1, -1 },
    };

    void Catalog(string proc, Dictionary<string, object> a)
    {
        var rows = new List<object[]>();
        Func<string, object> arg = n => a.TryGetValue(n, out object v) ? v : null;
        switch (proc)
        {
            case "sp_databases":
                foreach (string f in Directory.GetFiles(folder, "*.db").OrderBy(f => f))
                    rows.Add(new object[] { Path.GetFileNameWithoutExtension(f), new FileInfo(f).Length / 1024, null });
                Rows("DATABASE_NAME,DATABASE_SIZE:i,REMARKS", rows);
                break;
            case "sp_tables":
                string types = (arg("table_type") as string)?.ToUpperInvariant();
                // table_owner and table_qualifier are ignored and every table is reported under
                // owner dbo of the current database, whereas SQL Server's sp_tables filters on
                // them; SQLite's own tables are left out, so no SYSTEM TABLE rows appear.
                foreach (string[] t in Tables(arg("table_name"), true))
                    if (types == null || types == t[1] || types.Contains("'" + t[1] + "'"))
                        rows.Add(new object[] { Db, "dbo", t[0], t[1], null });
                Rows("TABLE_QUALIFIER,TABLE_OWNER,TABLE_NAME,TABLE_TYPE,REMARKS", rows);
                break;
            case "sp_columns":
                // column_name is ignored, so every column of each matching table comes back, where
                // SQL Server's sp_columns narrows the result to the columns whose names match.
                foreach (string[] t in Tables(arg("table_name"), true)) Columns(t[0], rows);
                Rows("TABLE_QUALIFIER,TABLE_OWNER,TABLE_NAME,COLUMN_NAME,DATA_TYPE:h,TYPE_NAME,PRECISION:i,LENGTH:i,SCALE:h,RADIX:h,NULLABLE:h," +
                    "REMARKS,COLUMN_DEF,SQL_DATA_TYPE:h,SQL_DATETIME_SUB:h,CHAR_OCTET_LENGTH:i,ORDINAL_POSITION:i,IS_NULLABLE,SS_DATA_TYPE:t", rows);
                break;
            case "sp_pkeys":
            case "sp_primary_keys_rowset":
                foreach (string[] t in Tables(arg("table_name") ?? "", false))
                {
                    List<string> cols = PrimaryKey(t[0]);
                    string pk = Keys(t[0], null);
                    for (int k = 0; k < cols.Count; k++)
                        rows.Add(proc == "sp_pkeys" ? new object[] { Db, "dbo", t[0], cols[k], k + 1, pk } : new object[] { Db, "dbo", t[0], cols[k], null, null, k + 1, pk });
                }
                Rows(proc == "sp_pkeys" ? "TABLE_QUALIFIER,TABLE_OWNER,TABLE_NAME,COLUMN_NAME,KEY_SEQ:h,PK_NAME"
                    : "TABLE_CATALOG,TABLE_SCHEMA,TABLE_NAME,COLUMN_NAME,COLUMN_GUID,COLUMN_PROPID:i,ORDINAL:i,PK_NAME", rows);
                break;
            case "sp_fkeys":
                string pkTable = arg("pktable_name") as string;
                foreach (string[] t in Tables(arg("fktable_name"), false))
                {
                    var fks = new List<(string Name, List<string> From, string To, List<string> ToCols)>();
                    Keys(t[0], fks);
                    // UPDATE_RULE and DELETE_RULE are always 1 whatever ON UPDATE or ON DELETE
                    // clause the CREATE TABLE text carries, whereas SQL Server's sp_fkeys reports
                    // 0 for a cascading key.
                    foreach (var fk in fks.Where(f => pkTable == null || f.To.Equals(pkTable, StringComparison.OrdinalIgnoreCase)))
                        for (int k = 0; k < fk.From.Count && k < fk.ToCols.Count; k++)
                            rows.Add(new object[] { Db, "dbo", fk.To, fk.ToCols[k], Db, "dbo", t[0], fk.From[k], k + 1, 1, 1, fk.Name, Keys(fk.To, null), 7 });
                }
                Rows("PKTABLE_QUALIFIER,PKTABLE_OWNER,PKTABLE_NAME,PKCOLUMN_NAME,FKTABLE_QUALIFIER,FKTABLE_OWNER,FKTABLE_NAME,FKCOLUMN_NAME," +
                    "KEY_SEQ:h,UPDATE_RULE:h,DELETE_RULE:h,FK_NAME,PK_NAME,DEFERRABILITY:h", rows);
                break;
        }
    }

    void Rows(string spec, List<object[]> rows)
    {
        string[] cols = spec.Split(',');
        s.Result(cols.Select(x => x.Split(':')[0]).ToArray(), cols.Select(x => x.EndsWith(":i") ? ColType.Int
            : x.EndsWith(":h") ? ColType.SmallInt : x.EndsWith(":t") ? ColType.TinyInt : ColType.NVarChar).ToArray(), rows);
        s.Done(0xFF, 0x11, rows.Count);
    }

    /// <summary>Tables (and views) whose name is like the pattern: name and TABLE or VIEW.</summary>
    List<string[]> Tables(object pattern, bool views)
    {
        var l = new List<string[]>();
        using (var cmd = conn.CreateCommand())
        {
            cmd.CommandText = "SELECT name, upper(type) FROM sqlite_master WHERE type IN ('table', @1) AND name NOT LIKE 'sqlite%' " +
                "AND name <> '__procs' AND name LIKE @0 ORDER BY type, name";
            cmd.Parameters.AddWithValue("@0", pattern ?? "%");
            cmd.Parameters.AddWithValue("@1", views ? "view" : "table");
            using (var r = cmd.ExecuteReader())
                while (r.Read()) l.Add(new[] { r.GetString(0), r.GetString(1) });
        }
        return l;
    }

    List<object[]> TableInfo(string table)
    {
        var l = new List<object[]>();
        using (var cmd = conn.CreateCommand())
        {
            cmd.CommandText = "PRAGMA table_info(" + Quote(table) + ")";
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                {
                    var v = new object[r.FieldCount];
                    r.GetValues(v);
                    l.Add(v.Select(x => x is DBNull ? null : x).ToArray());
                }
        }
        return l;
    }

    List<string> PrimaryKey(string table)
    {
        return TableInfo(table).Where(c => (long)c[5] > 0).OrderBy(c => (long)c[5]).Select(c => (string)c[1]).ToList();
    }

    void Columns(string table, List<object[]> rows)
    {
        bool auto = (ScalarSql("SELECT sql FROM sqlite_master WHERE name = @0", table) as string ?? "").Contains("AUTOINCREMENT");
        foreach (object[] col in TableInfo(table))
        {
            string decl = ((string)col[2]).ToLowerInvariant(), b = decl.Split('(')[0].Trim();
            bool identity = auto && (long)col[5] == 1 && decl == "integer";
            if (identity) b = "int";
            int[] o = Odbc.TryGetValue(b, out int[] x) ? x : Odbc["nvarchar"];
            string[] size = decl.Contains("(") ? decl.Split('(', ')')[1].Split(',') : new string[0];
            int prec = o[1], len = o[2], scale = o[3];
            if (prec == 0) { prec = size.Length == 0 ? 1 : int.TryParse(size[0], out int n) ? n : 0; len = b.StartsWith("n") ? prec * 2 : prec; }
            if (b == "decimal" || b == "numeric")
            {
                prec = size.Length > 0 ? int.Parse(size[0]) : 18;
                len = prec + 2;
                scale = size.Length > 1 ? int.Parse(size[1]) : 0;
            }
            bool nullable = (long)col[3] == 0 && (long)col[5] == 0, dt = b.EndsWith("datetime"), chars = o[1] == 0 || o[2] == int.MaxValue || b == "ntext";
            // SS_DATA_TYPE is always null here, where SQL Server fills in a type code for each
            // column.
            rows.Add(new object[] { Db, "dbo", table, col[1], o[0], identity ? "int identity" : b, prec, len, scale < 0 ? null : (object)scale,
                o[4] < 0 ? null : (object)o[4], nullable ? 1 : 0, null, col[4], dt ? 9 : o[0], dt ? (object)3 : null,
                chars ? (object)len : null, (long)col[0] + 1, nullable ? "YES" : "NO", null });
        }
    }

    /// <summary>The primary key's name and, when fks is given, the foreign keys, read back from the
    /// table's CREATE TABLE text; unnamed ones get PK_table and FK_table_pktable.</summary>
    string Keys(string table, List<(string, List<string>, string, List<string>)> fks)
    {
        string pk = "PK_" + table;
        string sql = ScalarSql("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @0 COLLATE NOCASE", table) as string;
        if (sql == null) return pk;
        List<Tok> t = Lex(sql);
        int i = 2;
        Name(t, ref i);
        foreach (List<Tok> it in Split(t, i + 1, Match(t, i)))
            for (int j = 0; j < it.Count; j++)
            {
                string w = Word(it, j), named = j >= 2 && Word(it, j - 2) == "constraint" ? it[j - 1].T : null;
                if (w == "primary" && named != null) pk = named;
                if (w != "references" || fks == null) continue;
                Func<int, List<string>> cols = k => Split(it, k + 1, Match(it, k)).Select(p => p[0].T).ToList();
                bool tableLevel = Word(it, 0) == "constraint" || Word(it, 0) == "foreign";
                int k2 = j + 1;
                string to = Name(it, ref k2);
                fks.Add((tableLevel && Word(it, 0) == "constraint" ? it[1].T : named ?? "FK_" + table + "_" + to,
                    tableLevel ? cols(it.FindIndex(x => x.Is("("))) : new List<string> { it[0].T },
                    to, k2 < it.Count && it[k2].Is("(") ? cols(k2) : PrimaryKey(to)));
            }
        return pk;
    }
}
