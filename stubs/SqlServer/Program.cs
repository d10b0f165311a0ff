// Stands in for Microsoft SQL Server: listens on 127.0.0.1,PORT for SqlClient (TDS 7.4, SQL authentication, no
// encryption) and hands each statement on to MariaDB, rewriting the T-SQL that UtilNET sends.
// Usage: SqlServer PORT "MariaDB connection string without user" (the login's user and password are MariaDB's).
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;
using SqlServer;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine("SQL Server stand-in on 127.0.0.1," + args[0]);
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => new Sesion(client, args.Length > 1 ? args[1] : "Server=localhost").Run()) { IsBackground = true }.Start();
}

namespace SqlServer
{
    class Sesion
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        readonly TcpClient tc; readonly NetworkStream ns; readonly string maria;
        MySqlConnection my; int pk = 4096; bool fmtOnly, browse;

        public Sesion(TcpClient c, string mariaDb) { tc = c; ns = c.GetStream(); maria = mariaDb; }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var (type, status, d) = Read();
                    // A connection reset clears only these two flags; the MariaDB session, with
                    // its variables and temporary tables, stays as it was, where SQL Server resets
                    // the whole session state.
                    if ((status & 8) != 0) fmtOnly = browse = false; // reset of a pooled connection
                    var o = new TdsOut();
                    switch (type)
                    {
                        case 0x12: PreLogin(o); break;
                        case 0x10: if (!Login(d, o)) { Send(o); return; } break;
                        case 0x01: int h = BitConverter.ToInt32(d, 0); Finish(o, Exec(Encoding.Unicode.GetString(d, h, d.Length - h), null, o, false), false); break;
                        case 0x03: Rpc(d, o); break;
                        // Requests are read one at a time, so an attention arrives only after the
                        // request it was meant to cancel has finished; it is just acknowledged,
                        // where SQL Server stops the running request.
                        case 0x06: o.Done(0xFD, 0x20, 0); break;
                        // Any other request type gets this error, including the
                        // transaction-manager requests SqlClient sends for BeginTransaction, which
                        // SQL Server serves.
                        default: o.Error(40000, 16, "Request type " + type + " is not supported."); o.Done(0xFD, 2, 0); break;
                    }
                    Send(o);
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally { my?.Dispose(); tc.Close(); }
        }

        (int, int, byte[]) Read()
        {
            var ms = new MemoryStream(); int type = -1, st = 0;
            while (true)
            {
                var h = ReadN(8);
                if (type < 0) { type = h[0]; st = h[1]; }
                ms.Write(ReadN((h[2] << 8 | h[3]) - 8));
                if ((h[1] & 1) != 0) return (type, st, ms.ToArray());
            }
        }

        byte[] ReadN(int n)
        {
            var b = new byte[n];
            for (int p = 0, k; p < n; p += k)
                if ((k = ns.Read(b, p, n - p)) <= 0) throw new IOException("closed");
            return b;
        }

        void Send(TdsOut o)
        {
            var b = o.B.ToArray(); int off = 0; byte id = 1;
            do
            {
                int n = Math.Min(pk - 8, b.Length - off); bool last = off + n >= b.Length;
                ns.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
                ns.Write(b, off, n); off += n;
            } while (off < b.Length);
        }

        static void PreLogin(TdsOut o)
        {
            // VERSION 12.0.2000, ENCRYPTION = not supported, INSTOPT = matches, MARS = off
            o.Bytes(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 12, 0, 7, 0xD0, 0, 0, 2, 0, 0 });
        }

        bool Login(byte[] d, TdsOut o)
        {
            string S(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
            uint ver = BitConverter.ToUInt32(d, 4);
            pk = Math.Clamp(BitConverter.ToInt32(d, 8), 512, 32767);
            var pw = new byte[BitConverter.ToUInt16(d, 46) * 2];
            for (int i = 0, p = BitConverter.ToUInt16(d, 44); i < pw.Length; i++)
            {
                int b = d[p + i] ^ 0xA5;
                pw[i] = (byte)(b << 4 | b >> 4);
            }
            string user = S(40), db = S(68);
            if (db.Length == 0) db = "master";
            // Only master maps to no default database. A login naming tempdb, model or msdb, which
            // SQL Server always has, fails here as an unknown database.
            var cs = new MySqlConnectionStringBuilder(maria)
            {
                UserID = user, Password = Encoding.Unicode.GetString(pw), AllowUserVariables = true,
                GuidFormat = MySqlGuidFormat.None, NoBackslashEscapes = true, Database = db.Equals("master", StringComparison.OrdinalIgnoreCase) ? "" : db,
            };
            try
            {
                my = new MySqlConnection(cs.ConnectionString);
                my.Open();
                new MySqlCommand("SET SESSION sql_mode='MSSQL,NO_BACKSLASH_ESCAPES'", my).ExecuteNonQuery();
            }
            catch (MySqlException e)
            {
                if (e.Number == 1049) o.Error(4060, 11, $"Cannot open database \"{db}\" requested by the login. The login failed.");
                else o.Error(18456, 14, $"Login failed for user '{user}'.");
                o.Done(0xFD, 2, 0);
                return false;
            }
            o.Env(1, db, "master"); o.EnvCollation(); o.Env(2, "us_english", ""); o.Env(4, pk.ToString(), "4096");
            o.LoginAck(ver); o.Done(0xFD, 0, 0);
            return true;
        }

        void Rpc(byte[] d, TdsOut o)
        {
            var r = new TdsIn(d, BitConverter.ToInt32(d, 0));
            int n = r.U16();
            string proc = n == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : Encoding.Unicode.GetString(r.Take(n * 2));
            r.U16();
            var vals = new List<(string Name, object Val)>();
            while (r.More) { string name = r.BVar(); r.U8(); vals.Add((name, r.Value())); }
            bool ok = false;
            // Only sp_executesql can be called, by name or by procedure ID 10; any other name gets
            // error 2812, where SQL Server runs any stored procedure.
            if (proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
                ok = Exec(vals[0].Val.ToString(), vals.Skip(2).ToDictionary(v => v.Name, v => v.Val), o, true);
            else { o.Error(2812, 16, $"Could not find stored procedure '{proc}'."); }
            Finish(o, ok, true);
        }

        static void Finish(TdsOut o, bool ok, bool proc)
        {
            if (proc) { o.U8(0x79); o.U32(0); }
            o.Done(proc ? 0xFE : 0xFD, ok ? 0 : 2, 0);
        }

        /// <summary>Runs each statement of a batch; stops at the first error, which goes back as an ERROR token.</summary>
        bool Exec(string sql, Dictionary<string, object> ps, TdsOut o, bool proc)
        {
            int done = proc ? 0xFF : 0xFD;
            foreach (var part in Split(sql))
            {
                string s;
                try { s = Rewrite(part.Trim(), ps); }
                catch (Exception e) { o.Error(50000, 16, e.Message); return false; }
                // While FMTONLY is on, statements other than SELECT are skipped. A SELECT is still
                // run on MariaDB, with its rows left unread, where SQL Server returns the metadata
                // without executing anything.
                if (s == null || fmtOnly && !Regex.IsMatch(s, @"^\(?\s*SELECT\b", I)) continue;
                try
                {
                    using var c = new MySqlCommand(s, my) { CommandTimeout = 0 };
                    if (ps != null) foreach (var p in ps) c.Parameters.AddWithValue(p.Key, p.Value);
                    using var r = c.ExecuteReader();
                    bool rows = false;
                    do
                    {
                        if (r.FieldCount == 0) continue;
                        rows = true;
                        var cols = Columns(r, out var tables);
                        o.ColMetadata(cols, tables, browse);
                        long k = 0;
                        while (!fmtOnly && r.Read())
                        {
                            o.U8(0xD1);
                            for (int i = 0; i < cols.Count; i++) o.Value(cols[i], r.GetValue(i));
                            k++;
                        }
                        o.Done(done, 0x11, k);
                    } while (r.NextResult());
                    if (!rows)
                    {
                        bool dml = Regex.IsMatch(s, @"^(INSERT|UPDATE|DELETE)\b", I);
                        o.Done(done, dml ? 0x11 : 1, dml ? r.RecordsAffected : 0);
                    }
                }
                catch (MySqlException e)
                {
                    // Only these MariaDB error numbers get a SQL Server number, and the rest
                    // become 50000; every message keeps MariaDB's text rather than SQL Server's.
                    o.Error(e.Number switch { 1146 => 208, 1054 => 207, 1049 => 911, 1007 => 1801, 1008 => 3701, 1050 => 2714, 1062 => 2627, 1064 => 102, _ => 50000 }, 16, e.Message);
                    return false;
                }
            }
            return true;
        }

        static List<Col> Columns(MySqlDataReader r, out List<string> tables)
        {
            tables = new List<string>();
            var cols = new List<Col>();
            foreach (MySqlDbColumn c in r.GetColumnSchema())
            {
                bool expr = string.IsNullOrEmpty(c.BaseTableName);
                int size = c.ColumnSize ?? 0;
                (byte type, int len) = c.ProviderType switch
                {
                    MySqlDbType.Bool or MySqlDbType.Bit => ((byte)0x68, 1),
                    MySqlDbType.Int64 or MySqlDbType.UInt32 or MySqlDbType.UInt64 => ((byte)0x26, expr ? 4 : 8),
                    MySqlDbType.Byte or MySqlDbType.UByte or MySqlDbType.Int16 or MySqlDbType.UInt16 or MySqlDbType.Int24
                        or MySqlDbType.UInt24 or MySqlDbType.Int32 or MySqlDbType.Year => ((byte)0x26, 4),
                    MySqlDbType.Float => ((byte)0x6D, 4),
                    MySqlDbType.Double => ((byte)0x6D, 8),
                    MySqlDbType.Decimal or MySqlDbType.NewDecimal => ((byte)0x6A, 17),
                    MySqlDbType.DateTime or MySqlDbType.Date or MySqlDbType.Timestamp or MySqlDbType.Newdate => ((byte)0x6F, 8),
                    MySqlDbType.Blob or MySqlDbType.TinyBlob or MySqlDbType.MediumBlob or MySqlDbType.LongBlob or MySqlDbType.Binary
                        or MySqlDbType.VarBinary => ((byte)0xA5, size is > 0 and <= 8000 ? size : 0xFFFF),
                    _ => ((byte)0xE7, size <= 4000 ? Math.Max(size, 1) * 2 : 0xFFFF),
                };
                int t = 0;
                if (!expr)
                {
                    t = tables.IndexOf(c.BaseTableName) + 1;
                    if (t == 0) { tables.Add(c.BaseTableName); t = tables.Count; }
                }
                cols.Add(new Col(c.ColumnName, type, len, (byte)Math.Min(c.NumericPrecision ?? 18, 38), (byte)(c.NumericScale ?? 0),
                    c.AllowDBNull ?? true, c.IsAutoIncrement == true, expr, t, c.BaseColumnName ?? c.ColumnName, c.IsKey == true));
            }
            return cols;
        }

        /// <summary>Splits a batch at semicolons outside literals and quoted names; the SET options SqlClient wraps
        /// around a command become statements of their own.</summary>
        static List<string> Split(string sql)
        {
            sql = Regex.Replace(sql, @"\bSET\s+(FMTONLY|NO_BROWSETABLE)\s+(ON|OFF)\b\s*;?", ";$0;", I);
            var list = new List<string>(); var sb = new StringBuilder();
            Scan(sql, code => { var p = code.Split(';'); for (int i = 0; i < p.Length; i++) { if (i > 0) { list.Add(sb.ToString()); sb.Clear(); } sb.Append(p[i]); } },
                quoted => sb.Append(quoted));
            list.Add(sb.ToString());
            return list.Where(s => s.Trim().Length > 0).ToList();
        }

        /// <summary>Hands the parts of s outside '..', "..", [..] and `..` to code, and those inside to quoted.</summary>
        static void Scan(string s, Action<string> code, Action<string> quoted)
        {
            int st = 0, i = 0;
            while (i < s.Length)
            {
                char end = s[i] switch { '\'' => '\'', '"' => '"', '[' => ']', '`' => '`', _ => '\0' };
                if (end == '\0') { i++; continue; }
                code(s[st..i]);
                int j = i + 1;
                while (j < s.Length && (s[j] != end || j + 1 < s.Length && s[j + 1] == end && ++j > 0)) j++;
                j = Math.Min(j + 1, s.Length);
                quoted(s[i..j]);
                st = i = j;
            }
            code(s[st..]);
        }

        const string Dbs = "(SELECT 'master' AS name UNION ALL SELECT 'tempdb' UNION ALL SELECT 'model' UNION ALL SELECT 'msdb' UNION ALL SELECT SCHEMA_NAME FROM information_schema.SCHEMATA WHERE SCHEMA_NAME NOT IN ('mysql','information_schema','performance_schema','sys')) AS sysdatabases";
        const string Tables = "(SELECT TABLE_SCHEMA AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, TABLE_NAME, IF(TABLE_TYPE='VIEW','VIEW','BASE TABLE') AS TABLE_TYPE FROM information_schema.TABLES WHERE TABLE_SCHEMA=DATABASE()) AS [TABLES]";
        const string Columns_ = "(SELECT TABLE_SCHEMA AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION, COLUMN_DEFAULT, IS_NULLABLE, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, CHARACTER_OCTET_LENGTH, NUMERIC_PRECISION, 10 AS NUMERIC_PRECISION_RADIX, NUMERIC_SCALE, DATETIME_PRECISION, NULL AS CHARACTER_SET_CATALOG, NULL AS CHARACTER_SET_SCHEMA, CHARACTER_SET_NAME, NULL AS COLLATION_CATALOG FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE()) AS [COLUMNS]";
        static readonly Dictionary<string, string> Sys = new(StringComparer.OrdinalIgnoreCase)
        {   // the catalog views of the index query (object_id: the table's name, index_id and column_id: the names)
            ["indexes"] = "SELECT DISTINCT TABLE_NAME AS object_id, INDEX_NAME AS index_id, INDEX_NAME AS name FROM information_schema.STATISTICS WHERE TABLE_SCHEMA=DATABASE()",
            ["index_columns"] = "SELECT TABLE_NAME AS object_id, INDEX_NAME AS index_id, COLUMN_NAME AS column_id, SEQ_IN_INDEX AS key_ordinal FROM information_schema.STATISTICS WHERE TABLE_SCHEMA=DATABASE()",
            ["columns"] = "SELECT TABLE_NAME AS object_id, COLUMN_NAME AS column_id, COLUMN_NAME AS name FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE()",
        };
        const string SpaceUsed = "SELECT DATABASE() AS database_name, CONCAT(ROUND(IFNULL(SUM(DATA_LENGTH+INDEX_LENGTH),0)/1048576,2),' MB') AS database_size, CONCAT(ROUND(IFNULL(SUM(DATA_FREE),0)/1048576,2),' MB') AS [unallocated space] FROM information_schema.TABLES WHERE TABLE_SCHEMA=DATABASE()";

        /// <summary>T-SQL to MariaDB (MSSQL mode); null for a statement that has nothing to do here.</summary>
        string Rewrite(string s, Dictionary<string, object> ps)
        {
            Match m;
            // Any other SET option given as ON or OFF, NOCOUNT or XACT_ABORT for instance, is also
            // dropped here without effect, where SQL Server applies it.
            if ((m = Regex.Match(s, @"^SET\s+(\w+)\s+(ON|OFF)$", I)).Success)
            {
                bool on = m.Groups[2].Value.Equals("ON", StringComparison.OrdinalIgnoreCase);
                if (m.Groups[1].Value.Equals("FMTONLY", StringComparison.OrdinalIgnoreCase)) fmtOnly = on;
                if (m.Groups[1].Value.Equals("NO_BROWSETABLE", StringComparison.OrdinalIgnoreCase)) browse = on;
                return null;
            }
            if (Regex.IsMatch(s, @"^ALTER\s+DATABASE\b", I)) return null; // user modes: MariaDB drops a database in use anyway
            if ((m = Regex.Match(s, @"^CREATE\s+DATABASE\s+(\[[^\]]+\]|\S+)", I)).Success) return "CREATE DATABASE " + m.Groups[1].Value;
            // One result set comes back here, where SQL Server's sp_spaceused for a database
            // returns a second one with reserved, data, index and unused sizes.
            if (Regex.IsMatch(s, @"^EXEC(UTE)?\s+sp_spaceused\b", I)) return SpaceUsed;
            if ((m = Regex.Match(s, @"^EXEC(UTE)?\s+(master\.dbo\.)?xp_create_subdir\s+(@\w+)", I)).Success)
            {
                Directory.CreateDirectory(ps[m.Groups[3].Value].ToString());
                return null;
            }
            if ((m = Regex.Match(s, @"^EXEC(UTE)?\s+(sys\.)?sp_columns_managed\s+(N?'[^']*'|NULL|@\w+)\s*,\s*(N?'[^']*'|NULL|@\w+)\s*,\s*(N?'[^']*'|NULL|@\w+)\s*,\s*(N?'[^']*'|NULL|@\w+)", I)).Success)
            {   // what GetSchema("Columns") sends: catalog, owner, table, column
                var w = new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "COLUMN_NAME" }.Select((c, i) =>
                {
                    string v = m.Groups[i + 3].Value.StartsWith("N'") ? m.Groups[i + 3].Value[1..] : m.Groups[i + 3].Value;
                    return $"({c} = {v} OR {v} IS NULL)";
                });
                return "SELECT * FROM " + Columns_ + " WHERE " + string.Join(" AND ", w) + " ORDER BY TABLE_NAME, ORDINAL_POSITION";
            }
            // Only a TOP n at the very start of the statement becomes LIMIT; TOP (n), TOP ...
            // PERCENT or a TOP inside a subquery reach MariaDB unchanged.
            if ((m = Regex.Match(s, @"^SELECT\s+(DISTINCT\s+)?TOP\s+(\d+)\s+", I)).Success)
                s = "SELECT " + m.Groups[1].Value + s[m.Length..] + " LIMIT " + m.Groups[2].Value;
            if (Regex.IsMatch(s, @"^SELECT\b", I)) // select items alias = CASE ... END
                s = Regex.Replace(s, @"(\bSELECT\s+|,\s*)(\w+)\s*=\s*(CASE\b(?:'[^']*'|[^'])*?\bEND\b)", "$1$3 AS $2", I);
            if ((m = Regex.Match(s, @"^(SELECT\s.+?\s)FULL\s+(OUTER\s+)?JOIN\s(.+?)(\sORDER\s+BY\s(.+))?$", I)).Success)
            {   // MariaDB has no FULL JOIN: the rows of the LEFT JOIN and of the RIGHT JOIN; the ORDER BY of a UNION names result columns
                string o = m.Groups[4].Success ? " ORDER BY " + Regex.Replace(m.Groups[5].Value, @"(\[[^\]]+\]|\w+)\.", "") : "";
                s = m.Groups[1].Value + "LEFT JOIN " + m.Groups[3].Value + " UNION " + m.Groups[1].Value + "RIGHT JOIN " + m.Groups[3].Value + o;
            }
            bool ddl = Regex.IsMatch(s, @"^(CREATE|ALTER)\s+TABLE\b", I);
            s = Regex.Replace(s, @"\[dbo\]\.", "", I);
            var sb = new StringBuilder();
            Scan(s, c =>
            {
                c = Regex.Replace(c, @"(\bmaster\.(dbo)?\.)?\bsysdatabases\b", Dbs, I);
                c = Regex.Replace(c, @"\bINFORMATION_SCHEMA\.(TABLES|COLUMNS)\b", x => x.Groups[1].Value.ToUpper() == "TABLES" ? Tables : Columns_, I);
                c = Regex.Replace(c, @"\bsys\.(indexes|index_columns|columns)\b(\s+(AS\s+)?(?!(WHERE|JOIN|INNER|LEFT|ON|ORDER|GROUP)\b)(\w+))?",
                    x => "(" + Sys[x.Groups[1].Value] + ") AS " + (x.Groups[5].Success ? x.Groups[5].Value : x.Groups[1].Value), I);
                // OBJECT_ID(x) becomes just (x), the name itself. That matches the object_id
                // columns of the views in Sys, which hold table names where SQL Server has
                // numbers.
                c = Regex.Replace(c, @"\bOBJECT_ID\s*\(", "(", I);
                c = Regex.Replace(c, @"(?<![\w.])dbo\.", "", I);
                c = Regex.Replace(c, @"\bGETDATE\s*\(\s*\)", "NOW(3)", I);
                if (ddl)
                {
                    c = Regex.Replace(c, @"\bIDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", "AUTO_INCREMENT", I);
                    c = Regex.Replace(c, @"\bBIT\b", "TINYINT(1)", I);
                    c = Regex.Replace(c, @"\bFLOAT\b", "DOUBLE", I);
                    c = Regex.Replace(c, @"\bIMAGE\b", "LONGBLOB", I);
                    c = Regex.Replace(c, @"\bDATETIME\b", "DATETIME(3)", I);
                    c = Regex.Replace(c, @"\bN?VARCHAR\s*\(\s*(\d{4,}|MAX)\s*\)", "TEXT", I);
                }
                sb.Append(c);
            }, q => sb.Append(q));
            s = sb.ToString();
            if (ddl) s = Regex.Replace(s, @"^(ALTER\s+TABLE\s+(\[[^\]]+\]|\S+)\s+ADD)\s+(.+)$", "$1 ($3)", I);
            return s;
        }
    }
}
