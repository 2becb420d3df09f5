// Stand-in for Microsoft SQL Server: a small TDS server written from this program's callers (SqlConnector, DatabaseManager) and the public TDS protocol description; not the vendor's product.
// Usage: mono SqlServerStandIn.exe <port> <dataFolder> <user> <password>   (binds 127.0.0.1 only; SQL authentication; no encryption)
// Data folder: <dataFolder>/<database>/<owner>.<table>.csv, or <dataFolder>/<database>/<table>.csv for owner dbo (owner = text before the first dot).
//   First CSV line = column names. A column whose non-empty values all parse as int is int (empty = NULL), else nvarchar(4000).
// Statements answered (one batch may hold several, split on ';' and before each SET): SET <option> ...; USE <db>;
//   SELECT [TOP n] * | col, ... FROM [[db].][owner].table [WHERE col = or <> 'text'|number [AND ...]] [ORDER BY col [ASC|DESC], ...]
//   over the CSV tables and the views sys.databases / master..sysdatabases (name, database_id) and
//   INFORMATION_SCHEMA.TABLES (TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE). SET FMTONLY ON gives column metadata only.
//   Anything else gets a TDS error token.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

static class Program
{
    public static string Root, User, Password;

    static int Main(string[] args)
    {
        if (args.Length != 4) { Console.Error.WriteLine("usage: mono SqlServerStandIn.exe <port> <dataFolder> <user> <password>"); return 2; }
        Root = Path.GetFullPath(args[1]); User = args[2]; Password = args[3];
        if (!Directory.Exists(Root)) { Console.Error.WriteLine("no such folder: " + Root); return 2; }
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}

class SqlFail : Exception
{
    public int Number;
    public SqlFail(int number, string message) : base(message) { Number = number; }
}

class Tbl
{
    public string[] Cols;
    public bool[] Int;
    public List<object[]> Rows = new List<object[]>();
}

class Session
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    const string Id = @"(?:\[(?:[^\]]|\]\])*\]|[\w#@$]+)";
    static readonly RegexOptions RO = RegexOptions.IgnoreCase | RegexOptions.Singleline;
    static readonly Regex SelectRx = new Regex(@"^SELECT\s+(?:TOP\s+\(?(\d+)\)?\s+)?(.+?)\s+FROM\s+(" + Id + @"?(?:\s*\.\s*" + Id + @"?){0,2})(?:\s+WHERE\s+(.+?))?(?:\s+ORDER\s+BY\s+(.+?))?$", RO);
    static readonly Regex CondRx = new Regex(@"^(" + Id + @")\s*(=|<>|!=)\s*(N?'(?:[^']|'')*'|-?\d+)$", RO);

    readonly TcpClient client;
    readonly NetworkStream net;
    readonly MemoryStream o = new MemoryStream();
    bool tds72 = true, fmtOnly;
    int packetSize = 4096;
    byte packetId;
    string db = "master", loginDb = "master";

    public Session(TcpClient c) { client = c; net = c.GetStream(); }

    public void Run()
    {
        try
        {
            while (true)
            {
                var msg = ReadMessage(out int type, out int status);
                if (msg == null) break;
                // Only FMTONLY and the current database are reset on a reset-connection request,
                // while SQL Server resets all session state, such as other SET options and
                // temporary tables.
                if ((status & 0x08) != 0) { fmtOnly = false; Tok(0xE3, () => { o.WriteByte(18); o.WriteByte(0); o.WriteByte(0); }); if (db != loginDb) EnvChange(1, loginDb, db); db = loginDb; }
                if (type == 0x12) PreLogin();
                else if (type == 0x10) { if (!Login(msg)) break; }
                else if (type == 0x01) Batch(msg);
                else if (type == 0x06) Done(0x20, 0);
                else { Message(0xAA, 16, 40000, "Only SQL batches are supported by this stand-in."); Done(0x02, 0); }
                Send();
            }
        }
        catch (Exception) { }
        finally { client.Close(); }
    }

    byte[] ReadMessage(out int type, out int status)
    {
        var msg = new MemoryStream();
        type = status = 0;
        while (true)
        {
            var h = ReadN(8);
            if (h == null) return null;
            type = h[0]; status |= h[1];
            var body = ReadN((h[2] << 8 | h[3]) - 8);
            if (body == null) return null;
            msg.Write(body, 0, body.Length);
            if ((h[1] & 1) != 0) return msg.ToArray();
        }
    }

    byte[] ReadN(int n)
    {
        var b = new byte[n];
        for (int r = 0, k; r < n; r += k)
            if ((k = net.Read(b, r, n - r)) <= 0) return null;
        return b;
    }

    void Send()
    {
        if (o.Length == 0) return;
        var data = o.ToArray();
        o.SetLength(0);
        int pos = 0;
        do
        {
            int n = Math.Min(packetSize - 8, data.Length - pos);
            var p = new byte[n + 8];
            p[0] = 0x04; p[1] = (byte)(pos + n == data.Length ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[5] = 51; p[6] = ++packetId;
            Buffer.BlockCopy(data, pos, p, 8, n);
            net.Write(p, 0, p.Length);
            pos += n;
        } while (pos < data.Length);
    }

    // ---- token writing ----
    void U16(int v) { o.WriteByte((byte)v); o.WriteByte((byte)(v >> 8)); }
    void U32(long v) { U16((int)(v & 0xFFFF)); U16((int)((v >> 16) & 0xFFFF)); }
    void Uni(string s) { var b = Encoding.Unicode.GetBytes(s); o.Write(b, 0, b.Length); }
    void BVar(string s) { o.WriteByte((byte)s.Length); Uni(s); }

    void Tok(byte token, Action body)
    {
        o.WriteByte(token);
        long at = o.Position;
        U16(0);
        body();
        long end = o.Position;
        o.Position = at; U16((int)(end - at - 2)); o.Position = end;
    }

    void EnvChange(byte type, string newValue, string oldValue) => Tok(0xE3, () => { o.WriteByte(type); BVar(newValue); BVar(oldValue); });

    void Message(byte token, byte cls, int number, string text) => Tok(token, () =>
    {
        U32(number); o.WriteByte(1); o.WriteByte(cls);
        U16(text.Length); Uni(text); BVar("SQLSTANDIN"); BVar("");
        if (tds72) U32(1); else U16(1);
    });

    void Done(int status, long rows)
    {
        o.WriteByte(0xFD); U16(status); U16(0xC1);
        U32(rows);
        if (tds72) U32(rows >> 32);
    }

    // ---- login ----
    void PreLogin()
    {
        // options: VERSION (6 bytes), ENCRYPTION = 2 (not supported), INSTOPT = 0, MARS = 0; table = 4 * 5 + terminator
        byte[] table = { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF };
        o.Write(table, 0, table.Length);
        byte[] values = { 11, 0, 0x08, 0x34, 0, 0, 2, 0, 0 };
        o.Write(values, 0, values.Length);
    }

    bool Login(byte[] m)
    {
        Func<int, int> off = at => m[at] | m[at + 1] << 8;
        Func<int, string> str = at => Encoding.Unicode.GetString(m, off(at), off(at + 2) * 2);
        uint version = BitConverter.ToUInt32(m, 4);
        tds72 = version >= 0x72000000;
        var pwd = new byte[off(46) * 2];
        for (int i = 0; i < pwd.Length; i++) { int x = m[off(44) + i] ^ 0xA5; pwd[i] = (byte)((x << 4 | x >> 4) & 0xFF); }
        string user = str(40), database = str(68);
        // Only the one user and password given on the command line are accepted; SQL Server checks
        // its own logins and also offers Windows authentication.
        if (user != Program.User || Encoding.Unicode.GetString(pwd) != Program.Password)
        {
            Message(0xAA, 14, 18456, "Login failed for user '" + user + "'.");
            Done(0x02, 0);
            Send();
            return false;
        }
        if (database.Length == 0) database = "master";
        if (!DatabaseExists(database))
        {
            Message(0xAA, 11, 4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
            Done(0x02, 0);
            Send();
            return false;
        }
        db = loginDb = DatabaseName(database);
        int size = Math.Max(512, Math.Min(32767, BitConverter.ToInt32(m, 8)));
        EnvChange(1, db, "master");
        Message(0xAB, 0, 5701, "Changed database context to '" + db + "'.");
        Tok(0xE3, () => { o.WriteByte(7); o.WriteByte(5); o.Write(Collation, 0, 5); o.WriteByte(0); });
        EnvChange(2, "us_english", "");
        Tok(0xAD, () =>
        {
            o.WriteByte(1);
            o.WriteByte((byte)(version >> 24)); o.WriteByte((byte)(version >> 16)); o.WriteByte((byte)(version >> 8)); o.WriteByte((byte)version);
            BVar("Microsoft SQL Server"); o.WriteByte(11); o.WriteByte(0); o.WriteByte(0x08); o.WriteByte(0x34);
        });
        EnvChange(4, size.ToString(), packetSize.ToString());
        Done(0, 0);
        Send();
        packetSize = size;
        return true;
    }

    // ---- batches ----
    void Batch(byte[] m)
    {
        int skip = tds72 ? BitConverter.ToInt32(m, 0) : 0;
        string sql = Encoding.Unicode.GetString(m, skip, m.Length - skip);
        try
        {
            foreach (var st in Split(sql)) Exec(st);
            Done(0, 0);
        }
        catch (Exception f)
        {
            fmtOnly = false;
            Message(0xAA, 16, (f as SqlFail)?.Number ?? 50000, f.Message);
            Done(0x02, 0);
        }
    }

    static IEnumerable<string> Split(string sql)
    {
        var sb = new StringBuilder();
        char quote = '\0';
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (quote == '\0' && i > 0 && char.IsWhiteSpace(sql[i - 1]) && sb.ToString().Trim().Length > 0 && i + 3 < sql.Length
                && string.Compare(sql, i, "SET", 0, 3, StringComparison.OrdinalIgnoreCase) == 0 && char.IsWhiteSpace(sql[i + 3]))
            { yield return sb.ToString().Trim(); sb.Clear(); }
            if (quote != '\0') { if (c == quote) quote = '\0'; }
            else if (c == '\'') quote = '\'';
            else if (c == '[') quote = ']';
            else if (c == ';') { if (sb.ToString().Trim().Length > 0) yield return sb.ToString().Trim(); sb.Clear(); continue; }
            sb.Append(c);
        }
        if (sb.ToString().Trim().Length > 0) yield return sb.ToString().Trim();
    }

    void Exec(string st)
    {
        Match m;
        if ((m = Regex.Match(st, @"^SET\s+(\w+)\s+(.*)$", RO)).Success)
        {
            // Every SET option other than FMTONLY is accepted and ignored, while SQL Server
            // applies it or rejects an unknown one.
            if (m.Groups[1].Value.Equals("FMTONLY", StringComparison.OrdinalIgnoreCase)) fmtOnly = m.Groups[2].Value.Trim().Equals("ON", StringComparison.OrdinalIgnoreCase);
        }
        else if ((m = Regex.Match(st, @"^USE\s+(" + Id + ")$", RO)).Success)
        {
            string name = Unquote(m.Groups[1].Value);
            if (!DatabaseExists(name)) throw new SqlFail(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            string old = db;
            db = DatabaseName(name);
            EnvChange(1, db, old);
            Message(0xAB, 0, 5701, "Changed database context to '" + db + "'.");
        }
        else if ((m = SelectRx.Match(st)).Success) Select(m);
        else throw new SqlFail(102, "Incorrect syntax: this stand-in does not answer '" + st + "'.");
    }

    void Select(Match m)
    {
        var t = Source(m.Groups[3].Value);
        int[] cols = m.Groups[2].Value.Trim() == "*" ? Enumerable.Range(0, t.Cols.Length).ToArray()
            : m.Groups[2].Value.Split(',').Select(c => Column(t, c.Trim())).ToArray();
        IEnumerable<object[]> rows = t.Rows;
        if (m.Groups[4].Success)
            foreach (var cond in Regex.Split(m.Groups[4].Value.Trim(), @"\s+AND\s+", RO))
            {
                var c = CondRx.Match(cond.Trim());
                if (!c.Success) throw new SqlFail(102, "Incorrect syntax near '" + cond + "'.");
                int i = Column(t, c.Groups[1].Value);
                string lit = c.Groups[3].Value;
                string value = lit.EndsWith("'") ? lit.Substring(lit.IndexOf('\'') + 1, lit.Length - lit.IndexOf('\'') - 2).Replace("''", "'") : lit;
                bool equal = c.Groups[2].Value == "=";
                // Values are compared as text, ignoring case, so on an int column '05' does not
                // match a stored 5, where SQL Server converts the literal and matches; NULL fails
                // both = and <>, as in SQL Server.
                rows = rows.Where(r => r[i] != null && string.Equals(r[i].ToString(), value, StringComparison.OrdinalIgnoreCase) == equal).ToList();
            }
        if (m.Groups[5].Success)
        {
            IOrderedEnumerable<object[]> sorted = null;
            foreach (var part in m.Groups[5].Value.Split(','))
            {
                var p = Regex.Match(part.Trim(), @"^(" + Id + @")(?:\s+(ASC|DESC))?$", RO);
                if (!p.Success) throw new SqlFail(102, "Incorrect syntax near '" + part + "'.");
                int i = Column(t, p.Groups[1].Value);
                bool desc = p.Groups[2].Value.Equals("DESC", StringComparison.OrdinalIgnoreCase);
                Func<object[], object> key = r => r[i];
                IComparer<object> cmp = Comparer<object>.Create(CompareValues);
                sorted = sorted == null ? (desc ? rows.OrderByDescending(key, cmp) : rows.OrderBy(key, cmp))
                    : (desc ? sorted.ThenByDescending(key, cmp) : sorted.ThenBy(key, cmp));
            }
            rows = sorted;
        }
        if (m.Groups[1].Success) rows = rows.Take(int.Parse(m.Groups[1].Value));

        o.WriteByte(0x81); U16(cols.Length);
        foreach (int i in cols)
        {
            if (tds72) U32(0); else U16(0);
            U16(0x0009);
            if (t.Int[i]) { o.WriteByte(0x26); o.WriteByte(4); }
            else { o.WriteByte(0xE7); U16(8000); o.Write(Collation, 0, 5); }
            BVar(t.Cols[i]);
        }
        long count = 0;
        if (!fmtOnly)
            foreach (var r in rows)
            {
                o.WriteByte(0xD1);
                foreach (int i in cols)
                {
                    if (t.Int[i]) { if (r[i] == null) o.WriteByte(0); else { o.WriteByte(4); U32((int)r[i]); } }
                    else if (r[i] == null) U16(0xFFFF);
                    else { string s = (string)r[i]; if (s.Length > 4000) s = s.Substring(0, 4000); U16(s.Length * 2); Uni(s); }
                }
                count++;
            }
        Done(0x11, count);
    }

    static int CompareValues(object a, object b)
    {
        if (a == null || b == null) return (a == null ? 0 : 1) - (b == null ? 0 : 1);
        if (a is int x && b is int y) return x.CompareTo(y);
        // Text sorts by ordinal comparison ignoring case, not by the column collation as in SQL
        // Server; NULL sorts before any value, as it does there.
        return string.Compare(a.ToString(), b.ToString(), StringComparison.OrdinalIgnoreCase);
    }

    static int Column(Tbl t, string name)
    {
        name = Unquote(name);
        int i = Array.FindIndex(t.Cols, c => c.Equals(name, StringComparison.OrdinalIgnoreCase));
        if (i < 0) throw new SqlFail(207, "Invalid column name '" + name + "'.");
        return i;
    }

    static string Unquote(string id) => id.StartsWith("[") ? id.Substring(1, id.Length - 2).Replace("]]", "]") : id;

    // ---- data ----
    static string[] Databases() => Directory.GetDirectories(Program.Root).Select(Path.GetFileName).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray();
    static bool DatabaseExists(string name) => name.Equals("master", StringComparison.OrdinalIgnoreCase) || Databases().Any(d => d.Equals(name, StringComparison.OrdinalIgnoreCase));
    static string DatabaseName(string name) => Databases().FirstOrDefault(d => d.Equals(name, StringComparison.OrdinalIgnoreCase)) ?? "master";

    static IEnumerable<string[]> Tables(string database)
    {
        string dir = Path.Combine(Program.Root, database);
        if (!Directory.Exists(dir)) yield break;
        foreach (var f in Directory.GetFiles(dir, "*.csv").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
        {
            string n = Path.GetFileNameWithoutExtension(f);
            int dot = n.IndexOf('.');
            yield return dot < 0 ? new[] { "dbo", n, f } : new[] { n.Substring(0, dot), n.Substring(dot + 1), f };
        }
    }

    Tbl Source(string source)
    {
        var parts = new List<string>();
        foreach (Match p in Regex.Matches(source, Id + @"?\s*(?:\.|$)", RO))
            if (p.Length > 0) parts.Add(Unquote(p.Value.TrimEnd('.', ' ').Trim()));
        string table = parts[parts.Count - 1];
        string owner = parts.Count > 1 ? parts[parts.Count - 2] : "";
        string database = parts.Count > 2 && parts[parts.Count - 3].Length > 0 ? parts[parts.Count - 3] : db;
        Func<string, string, bool> eq = (a, b) => a.Equals(b, StringComparison.OrdinalIgnoreCase);
        var t = new Tbl();
        if (eq(owner, "sys") && eq(table, "databases") || eq(table, "sysdatabases"))
        {
            t.Cols = new[] { "name", "database_id" }; t.Int = new[] { false, true };
            // master gets id 1 and the data folders get ids from 5 up; SQL Server also lists
            // tempdb, model and msdb, which this stub leaves out.
            t.Rows.Add(new object[] { "master", 1 });
            int id = 5;
            foreach (var d in Databases()) t.Rows.Add(new object[] { d, id++ });
            return t;
        }
        if (!DatabaseExists(database)) throw new SqlFail(911, "Database '" + database + "' does not exist. Make sure that the name is entered correctly.");
        database = DatabaseName(database);
        if (eq(owner, "INFORMATION_SCHEMA") && eq(table, "TABLES"))
        {
            t.Cols = new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }; t.Int = new bool[4];
            // Only CSV tables appear, always as BASE TABLE; SQL Server lists views here too.
            foreach (var e in Tables(database)) t.Rows.Add(new object[] { database, e[0], e[1], "BASE TABLE" });
            return t;
        }
        if (owner.Length == 0) owner = "dbo";
        var file = Tables(database).FirstOrDefault(e => eq(e[0], owner) && eq(e[1], table));
        if (file == null) throw new SqlFail(208, "Invalid object name '" + source.Trim() + "'.");
        var lines = ReadCsv(file[2]);
        if (lines.Count == 0) throw new SqlFail(208, "Invalid object name '" + source.Trim() + "' (empty CSV file).");
        t.Cols = lines[0];
        t.Int = new bool[t.Cols.Length];
        var data = lines.Skip(1).Where(l => !(l.Length == 1 && l[0].Length == 0)).ToList();
        for (int i = 0; i < t.Cols.Length; i++)
        {
            var values = data.Select(l => i < l.Length ? l[i] : "").Where(v => v.Length > 0).ToList();
            t.Int[i] = values.Count > 0 && values.All(v => int.TryParse(v, out _));
        }
        foreach (var l in data)
            t.Rows.Add(Enumerable.Range(0, t.Cols.Length).Select(i =>
            {
                string v = i < l.Length ? l[i] : "";
                return t.Int[i] ? (v.Length == 0 ? null : (object)int.Parse(v)) : v;
            }).ToArray());
        return t;
    }

    static List<string[]> ReadCsv(string path)
    {
        var rows = new List<string[]>();
        var fields = new List<string>();
        var sb = new StringBuilder();
        bool quoted = false;
        string text = File.ReadAllText(path);
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (quoted) { if (c != '"') sb.Append(c); else if (i + 1 < text.Length && text[i + 1] == '"') { sb.Append('"'); i++; } else quoted = false; }
            else if (c == '"') quoted = true;
            else if (c == ',') { fields.Add(sb.ToString()); sb.Clear(); }
            else if (c == '\r' || c == '\n')
            {
                if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                fields.Add(sb.ToString()); sb.Clear(); rows.Add(fields.ToArray()); fields.Clear();
            }
            else sb.Append(c);
        }
        if (sb.Length > 0 || fields.Count > 0) { fields.Add(sb.ToString()); rows.Add(fields.ToArray()); }
        return rows;
    }
}
