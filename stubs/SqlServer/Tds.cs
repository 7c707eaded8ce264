// Stand-in for SQL Server, used only to run and test PMIS on this machine (no registry serves SQL Server).
// This half is a small TDS 7.4 server speaking just what Mono's System.Data.SqlClient sends; Sql.cs runs the SQL.
// Usage: dotnet SqlServer.dll <port> <database-file> [<schema.sql>]  (prints "listening" once ready)
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

static class Program
{
    static int Main(string[] a)
    {
        if (a.Length < 2) { Console.Error.WriteLine("usage: SqlServer <port> <database-file> [<schema.sql>]"); return 2; }
        bool fresh = !File.Exists(a[1]) || new FileInfo(a[1]).Length == 0;
        var db = new Db(a[1]);
        if (fresh && a.Length > 2)
        {
            string err = db.LoadScript(File.ReadAllText(a[2]));
            if (err != null) { Console.Error.WriteLine(err); File.Delete(a[1]); return 1; }
        }
        var l = new TcpListener(IPAddress.Loopback, int.Parse(a[0]));
        l.Start();
        Console.WriteLine("listening");
        while (true)
        {
            var c = l.AcceptTcpClient();
            new Thread(() => new Conn(c, db).Serve()) { IsBackground = true }.Start();
        }
    }
}

// Little-endian token writer.
sealed class W
{
    public readonly MemoryStream M = new();
    public W B(params byte[] b) { M.Write(b); return this; }
    public W U16(int v) => B((byte)v, (byte)(v >> 8));
    public W I32(int v) => B(BitConverter.GetBytes(v));
    public W I64(long v) => B(BitConverter.GetBytes(v));
    public W BStr(string s) => B((byte)s.Length).B(Encoding.Unicode.GetBytes(s));
    public W UStr(string s) => U16(s.Length).B(Encoding.Unicode.GetBytes(s));
    public W Done(byte token, int status, int cmd, long count) => B(token).U16(status).U16(cmd).I64(count);
    public W Env(byte type, byte[] nv, byte[] ov) => B(0xE3).U16(1 + nv.Length + ov.Length).B(type).B(nv).B(ov);
    public static byte[] BV(string s) => new W().BStr(s).M.ToArray();
}

sealed class Conn(TcpClient client, Db db)
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    readonly Stream s = client.GetStream();
    readonly Session ses = new();
    int size = 4096;
    byte packetId;

    public void Serve()
    {
        client.NoDelay = true;
        try
        {
            using (client)
                while (Read() is var (type, msg) && msg != null)
                    Send(type switch
                    {
                        0x12 => PreLogin(),
                        0x10 => Login(msg),
                        0x01 => Batch(Encoding.Unicode.GetString(msg, Headers(msg), msg.Length - Headers(msg)), new(), false),
                        0x03 => Rpc(msg),
                        0x0E => Tran(msg),
                        _ => new W().Done(0xFD, 0x20, 0, 0).M.ToArray(), // attention (cancel): acknowledge
                    });
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
    }

    // One message: packets up to the one with the end-of-message bit (status & 1).
    (byte, byte[]) Read()
    {
        var msg = new MemoryStream();
        byte type = 0;
        var h = new byte[8];
        while (true)
        {
            if (!Fill(h)) return (0, null);
            type = h[0];
            var p = new byte[(h[2] << 8 | h[3]) - 8];
            if (!Fill(p)) return (0, null);
            msg.Write(p);
            if ((h[1] & 0x18) != 0) ses.NoCount = false; // a pooled connection reused: reset its session
            if ((h[1] & 1) != 0) return (type, msg.ToArray());
        }
    }

    bool Fill(byte[] b)
    {
        for (int n = 0, r; n < b.Length; n += r)
            if ((r = s.Read(b, n, b.Length - n)) == 0) return false;
        return true;
    }

    void Send(byte[] data)
    {
        int max = size - 8, off = 0;
        do
        {
            int n = Math.Min(max, data.Length - off);
            bool last = off + n == data.Length;
            s.Write([0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0x34, packetId++, 0, .. data.AsSpan(off, n)]);
            off += n;
        } while (off < data.Length);
        s.Flush();
    }

    static int Headers(byte[] m) => m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0; // ALL_HEADERS length

    static byte[] PreLogin()
    {
        // VERSION, ENCRYPTION = NOT_SUP (nothing is encrypted), INSTOPT, THREADID, MARS off
        byte[] data = [16, 0, 7, 0xD0, 0, 0, 2, 0, 0];
        var w = new W();
        int off = 5 * 5 + 1;
        foreach (var (tok, len) in new[] { (0, 6), (1, 1), (2, 1), (3, 0), (4, 1) })
        {
            w.B((byte)tok, (byte)(off >> 8), (byte)off, 0, (byte)len);
            off += len;
        }
        return w.B(0xFF).B(data).M.ToArray();
    }

    /// <summary>
    /// Any user name and password are accepted, and the database named in the login is echoed back
    /// unchecked; SQL Server authenticates the login and refuses a database that does not exist.
    /// </summary>
    byte[] Login(byte[] m)
    {
        int ps = BitConverter.ToInt32(m, 8), ib = BitConverter.ToUInt16(m, 68), cch = BitConverter.ToUInt16(m, 70);
        string dbn = cch > 0 ? Encoding.Unicode.GetString(m, ib, cch * 2) : "master";
        int newSize = ps is >= 512 and <= 32767 ? ps : 4096;
        var name = W.BV("Microsoft SQL Server");
        var w = new W()
            .Env(1, W.BV(dbn), W.BV("master"))
            .Env(7, [5, .. Collation], [0])
            .Env(4, W.BV(newSize.ToString()), W.BV(size.ToString()))
            .B(0xAD).U16(1 + 4 + name.Length + 4).B(1, 0x74, 0, 0, 4).B(name).B(16, 0, 7, 0xD0)
            .Done(0xFD, 0, 0, 0);
        var r = w.M.ToArray();
        size = newSize;
        return r;
    }

    // Transaction manager requests: acknowledged, not kept (statements are committed as they run).
    static byte[] Tran(byte[] m)
    {
        int type = BitConverter.ToUInt16(m, Headers(m));
        byte[] id = [1, 0, 0, 0, 0, 0, 0, 0], none = [0];
        var w = new W();
        if (type == 5) w.Env(8, [8, .. id], none);
        else if (type is 7 or 8) w.Env((byte)(type == 7 ? 9 : 10), none, [8, .. id]);
        return w.Done(0xFD, 0, 0, 0).M.ToArray();
    }

    byte[] Rpc(byte[] m)
    {
        int p = Headers(m), nl = BitConverter.ToUInt16(m, p);
        p += 2;
        string proc;
        if (nl == 0xFFFF) { proc = BitConverter.ToUInt16(m, p) == 10 ? "sp_executesql" : "#" + BitConverter.ToUInt16(m, p); p += 2; }
        else { proc = Encoding.Unicode.GetString(m, p, nl * 2); p += nl * 2; }
        p += 2; // option flags
        var args = new List<(string, object)>();
        while (p < m.Length && m[p] is not (0x80 or 0xFF or 0xFE))
        {
            string name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2);
            p += 1 + m[p] * 2 + 1;
            args.Add((name, Value(m, ref p)));
        }
        if (proc.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase))
            return new W().B(0x79).I32(0).Done(0xFE, 0, 0xE0, 0).M.ToArray();
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || args.Count == 0 || args[0].Item2 is not string sql)
            return Reply([], $"Could not find stored procedure '{proc}'.", 2812, true);
        var prm = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (var (n, v) in args.Skip(2)) prm[n.StartsWith('@') ? n : "@" + n] = v;
        return Batch(sql, prm, true);
    }

    byte[] Batch(string sql, Dictionary<string, object> prm, bool rpc)
    {
        var rs = db.Run(sql, prm, ses, out string err, out int no);
        return Reply(rs, err, no, rpc);
    }

    // Parameter value with its TYPE_INFO (as SqlClient writes them in an RPC request).
    static object Value(byte[] m, ref int p)
    {
        byte t = m[p++];
        int len;
        byte[] Take(int n, ref int q) { var b = m[q..(q + n)]; q += n; return b; }
        switch (t)
        {
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // (n)(var)char, (var)binary
            {
                int max = BitConverter.ToUInt16(m, p);
                p += 2 + (t is 0xA5 or 0xAD ? 0 : 5);
                byte[] b;
                if (max == 0xFFFF) b = Plp(m, ref p);
                else { len = BitConverter.ToUInt16(m, p); p += 2; b = len == 0xFFFF ? null : Take(len, ref p); }
                if (b == null || t is 0xA5 or 0xAD) return b;
                return t is 0xE7 or 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
            }
            case 0x63: case 0x23: case 0x22: // ntext, text, image
            {
                p += 4 + (t == 0x22 ? 0 : 5);
                len = BitConverter.ToInt32(m, p);
                p += 4;
                if (len == -1) return null;
                var b = Take(len, ref p);
                return t == 0x22 ? b : t == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
            }
            case 0x6A: case 0x6C: // decimal, numeric
            {
                int scale = m[p + 2];
                p += 3;
                len = m[p++];
                if (len == 0) return null;
                var b = Take(len, ref p);
                var mag = new BigInteger(b.AsSpan(1), isUnsigned: true);
                return (decimal)(b[0] == 1 ? mag : -mag) / (decimal)BigInteger.Pow(10, scale);
            }
            case 0x28: case 0x29: case 0x2A: case 0x2B: // date, time, datetime2, datetimeoffset
            {
                int scale = t == 0x28 ? 0 : m[p++];
                len = m[p++];
                if (len == 0) return null;
                var b = Take(len, ref p);
                int tl = t == 0x28 ? 0 : t == 0x2B ? len - 5 : t == 0x2A ? len - 3 : len;
                long time = 0;
                for (int i = tl - 1; i >= 0; i--) time = time << 8 | b[i];
                var ts = TimeSpan.FromTicks(time * (long)Math.Pow(10, 7 - scale));
                if (t == 0x29) return ts;
                var d = new DateTime(1, 1, 1).AddDays(b[tl] | b[tl + 1] << 8 | b[tl + 2] << 16) + ts;
                return t == 0x2B ? d.AddMinutes(BitConverter.ToInt16(b, tl + 3)) : d;
            }
            default: // INTN, BITN, FLTN, MONEYN, DATETIMN, GUID (and their fixed-size forms)
            {
                int fixedLen = t switch { 0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3A or 0x3B or 0x7A => 4, 0x7F or 0x3C or 0x3D or 0x3E => 8, _ => 0 };
                if (fixedLen == 0) { p++; len = m[p++]; }
                else len = fixedLen;
                if (len == 0) return null;
                var b = Take(len, ref p);
                return t switch
                {
                    0x26 or 0x30 or 0x34 or 0x38 or 0x7F => len switch { 1 => (long)b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) },
                    0x68 or 0x32 => b[0] != 0,
                    0x6D or 0x3B or 0x3E => len == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
                    0x6E or 0x3C or 0x7A => (len == 4 ? BitConverter.ToInt32(b) : (long)BitConverter.ToInt32(b) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m,
                    0x6F or 0x3A or 0x3D => len == 4
                        ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))
                        : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * 1e7 / 300)),
                    0x24 => new Guid(b),
                    _ => throw new NotSupportedException($"parameter type 0x{t:X2}"),
                };
            }
        }
    }

    static byte[] Plp(byte[] m, ref int p)
    {
        ulong total = BitConverter.ToUInt64(m, p);
        p += 8;
        if (total == ulong.MaxValue) return null;
        var b = new MemoryStream();
        for (int n; (n = BitConverter.ToInt32(m, p)) != 0; p += n) { p += 4; b.Write(m, p, n); }
        p += 4;
        return b.ToArray();
    }

    // ---- results ----

    byte[] Reply(List<Result> rs, string err, int errNo, bool rpc)
    {
        var w = new W();
        foreach (var r in rs)
        {
            if (r.Cols != null)
            {
                var plp = r.Cols.Select((c, i) => c.Kind is 'N' or 'X' && r.Rows.Any(x => x[i] is string str && str.Length > 4000 || x[i] is byte[] b && b.Length > 8000)).ToArray();
                w.B(0x81).U16(r.Cols.Count);
                for (int i = 0; i < r.Cols.Count; i++)
                {
                    var c = r.Cols[i];
                    w.I32(0).U16(1); // user type, flags: nullable
                    switch (c.Kind)
                    {
                        case 'N': w.B(0xE7).U16(plp[i] ? 0xFFFF : 8000).B(Collation); break;
                        case 'X': w.B(0xA5).U16(plp[i] ? 0xFFFF : 8000); break;
                        case 'D': w.B(0x6A, 17, 38, (byte)c.Scale); break;
                        case 'B': w.B(0x68, 1); break;
                        case 'F': w.B(0x6D, 8); break;
                        case 'T': w.B(0x6F, 8); break;
                        default: w.B(0x26, IntLen(c.Kind)); break;
                    }
                    w.BStr(c.Name);
                }
                foreach (var row in r.Rows)
                {
                    w.B(0xD1);
                    for (int i = 0; i < row.Length; i++) Cell(w, r.Cols[i], row[i], plp[i]);
                }
            }
            w.Done((byte)(rpc ? 0xFF : 0xFD), 0x01 | (r.Count >= 0 && !ses.NoCount ? 0x10 : 0), r.Cmd, Math.Max(0, r.Count));
        }
        if (err != null)
        {
            const string server = "PMIS";
            w.B(0xAA).U16(4 + 1 + 1 + 2 + err.Length * 2 + 1 + server.Length * 2 + 1 + 4)
             .I32(errNo).B(1, 16).UStr(err).BStr(server).BStr("").I32(1);
        }
        if (rpc) w.B(0x79).I32(0);
        return w.Done((byte)(rpc ? 0xFE : 0xFD), err != null ? 0x02 : 0, rpc ? 0xE0 : 0, 0).M.ToArray();
    }

    static byte IntLen(char k) => k switch { 'L' => 8, 'S' => 2, 'Y' => 1, _ => 4 };

    static void Cell(W w, Col c, object v, bool plp)
    {
        if (c.Kind is 'N' or 'X')
        {
            var b = v == null ? null : v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
            if (!plp) { if (b == null) w.U16(0xFFFF); else w.U16(b.Length).B(b); }
            else if (b == null) w.I64(-1);
            else { w.I64(b.Length); if (b.Length > 0) w.I32(b.Length).B(b); w.I32(0); }
            return;
        }
        if (v == null) { w.B(0); return; }
        switch (c.Kind)
        {
            case 'D':
            {
                decimal d = Math.Round((decimal)v, c.Scale);
                var mag = BigInteger.Parse(Math.Abs(d).ToString("F" + c.Scale, System.Globalization.CultureInfo.InvariantCulture).Replace(".", ""));
                var bytes = new byte[16];
                mag.TryWriteBytes(bytes, out _, isUnsigned: true);
                w.B(17, (byte)(d < 0 ? 0 : 1)).B(bytes);
                break;
            }
            case 'B': w.B(1, (byte)((bool)v ? 1 : 0)); break;
            case 'F': w.B(8).B(BitConverter.GetBytes((double)v)); break;
            case 'T':
            {
                var d = (DateTime)v;
                var t300 = (uint)Math.Min(25919999, Math.Round(d.TimeOfDay.Ticks * 300 / 1e7));
                w.B(8).I32((d.Date - new DateTime(1900, 1, 1)).Days).B(BitConverter.GetBytes(t300));
                break;
            }
            default:
                long l = (long)v;
                byte n = IntLen(c.Kind);
                w.B(n).B(BitConverter.GetBytes(l)[..n]);
                break;
        }
    }
}
