// SQL Server stand-in. SQL Server cannot run on these machines, so this small program answers the
// TDS protocol on port 1433 for the project's unchanged SqlConnection code (BelleTix's DAL,
// dboperation and the wizard, the Studio's mssql driver, SPGenerator). It keeps each database as
// one SQLite file in the data folder named on its command line (master always exists), runs the
// T-SQL those callers send (Engine.cs) and the catalog procedures they call (Catalog.cs).
// No encryption, logins, permissions or optimiser: any user and password are let in.
//   dotnet run --project stubs/SqlServer -- <data folder>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// Main creates the data folder and an empty master database file if either is missing, listens on
/// port 1433 for both IPv4 and IPv6, and serves each accepted connection on its own background
/// thread through a Session, which hands the SQL work to an Engine.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        string folder = Path.GetFullPath(args.Length > 0 ? args[0] : "data");
        Directory.CreateDirectory(folder);
        if (!File.Exists(Path.Combine(folder, "master.db")))
            File.WriteAllBytes(Path.Combine(folder, "master.db"), new byte[0]);
        var listener = new TcpListener(IPAddress.IPv6Any, 1433);
        listener.Server.DualMode = true;
        listener.Start();
        Console.WriteLine("SQL Server stand-in on port 1433, data in " + folder);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(client, folder).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>A column or parameter type as sent to the client: TDS type byte, size, precision, scale.</summary>
struct ColType
{
    public byte Tds, Size, Prec, Scale;
    public ColType(byte tds, byte size, byte prec = 0, byte scale = 0) { Tds = tds; Size = size; Prec = prec; Scale = scale; }
    public static readonly ColType NVarChar = new ColType(0xE7, 0), VarBinary = new ColType(0xA5, 0),
        Int = new ColType(0x26, 4), BigInt = new ColType(0x26, 8), SmallInt = new ColType(0x26, 2), TinyInt = new ColType(0x26, 1),
        Bit = new ColType(0x68, 1), Float = new ColType(0x6D, 8), DateTime = new ColType(0x6F, 8), Money = new ColType(0x6A, 17, 19, 4);
}

class Arg { public string Name; public object Value; public bool Output; public ColType Type; }

/// <summary>One client connection: reads TDS messages and writes the reply tokens.</summary>
class Session
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    readonly NetworkStream net;
    readonly Engine engine;
    readonly MemoryStream buf = new MemoryStream();
    readonly BinaryWriter w;
    int packetSize = 4096;

    public Session(TcpClient client, string folder)
    {
        net = client.GetStream();
        w = new BinaryWriter(buf);
        engine = new Engine(this, folder);
    }

    public void Run()
    {
        try
        {
            byte[] m;
            byte status;
            for (byte type; (type = Read(out status, out m)) != 0; Send())
            {
                if ((status & 0x08) != 0) engine.Reset();
                int p = type == 1 || type == 3 || type == 14 ? BitConverter.ToInt32(m, 0) : 0; // ALL_HEADERS
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: Login(m); break;
                    case 0x01: engine.Request(false, () => engine.RunText(Encoding.Unicode.GetString(m, p, m.Length - p), engine.NewCtx(false))); break;
                    case 0x03: Rpc(m, p); break;
                    case 0x0E: Transaction(m, p); break;
                    case 0x06: Done(0xFD, 0x20, 0); break;
                }
            }
        }
        catch (Exception e) when (!(e is IOException || e is SocketException)) { Console.WriteLine("Connection dropped: " + e); }
        catch (Exception) { }
        finally { engine.Close(); net.Close(); }
    }

    byte Read(out byte status, out byte[] data)
    {
        var ms = new MemoryStream();
        byte[] h = new byte[8];
        byte type = 0;
        status = 0;
        data = null;
        do
        {
            if (!Fill(h)) return 0;
            if (ms.Length == 0) { type = h[0]; status = h[1]; }
            byte[] p = new byte[(h[2] << 8 | h[3]) - 8];
            if (!Fill(p)) return 0;
            ms.Write(p, 0, p.Length);
        } while ((h[1] & 1) == 0);
        data = ms.ToArray();
        return type;
    }

    bool Fill(byte[] b)
    {
        for (int n = 0, r; n < b.Length; n += r)
            if ((r = net.Read(b, n, b.Length - n)) == 0) return false;
        return true;
    }

    void Send()
    {
        byte[] d = buf.ToArray();
        buf.SetLength(0);
        int pos = 0, max = packetSize - 8;
        byte id = 1;
        do
        {
            int n = Math.Min(max, d.Length - pos);
            bool last = pos + n == d.Length;
            net.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 }, 0, 8);
            net.Write(d, pos, n);
            pos += n;
        } while (pos < d.Length);
    }

    void PreLogin()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, MARS (off)
        byte[][] data = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
        byte[] ids = { 0, 1, 2, 4 };
        int off = ids.Length * 5 + 1;
        for (int i = 0; i < ids.Length; i++)
        {
            w.Write(ids[i]);
            BE(off); BE(data[i].Length);
            off += data[i].Length;
        }
        w.Write((byte)0xFF);
        foreach (byte[] d in data) w.Write(d);
    }

    void BE(int v) { w.Write((byte)(v >> 8)); w.Write((byte)v); }

    void Login(byte[] m)
    {
        byte[] version = { m[7], m[6], m[5], m[4] };
        int size = BitConverter.ToInt32(m, 8);
        string db = Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, 68), BitConverter.ToUInt16(m, 70) * 2);
        try { engine.Login(db == "" ? "master" : db); }
        catch (Exception e) { Error(Engine.Map(e)); Done(0xFD, 2, 0); return; }
        EnvChange(1, engine.Db, "master");
        EnvBytes(7, Collation, new byte[0]);
        if (size > 512) packetSize = size;
        EnvChange(4, packetSize.ToString(Inv), "4096");
        string prog = "SQL Server stand-in";
        w.Write((byte)0xAD);
        w.Write((ushort)(10 + prog.Length * 2));
        w.Write((byte)1);
        w.Write(version);
        BVar(prog);
        // The server version sent here is fixed at 11.0, whereas SQL Server reports its own build.
        w.Write(new byte[] { 11, 0, 0, 0 });
        Done(0xFD, 0, 0);
    }

    void Rpc(byte[] m, int p)
    {
        engine.Request(true, () =>
        {
            var r = new TdsReader(m, p);
            int len = r.U16();
            // Of the numbered procedure ids, this stub recognises only 10 (sp_executesql), and any
            // other becomes "?"; SQL Server also answers the other numbered ids, such as
            // sp_prepare and sp_execute.
            string name = len == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Str(len);
            r.U16();
            var args = new List<Arg>();
            while (r.Pos < m.Length && m[r.Pos] != 0x80 && m[r.Pos] != 0xFF)
            {
                var a = new Arg { Name = r.Str(r.U8()) };
                if (a.Name == "") a.Name = null;
                a.Output = (r.U8() & 1) != 0;
                a.Value = r.Value(out a.Type);
                args.Add(a);
            }
            int status = engine.Call(name, args, engine.NewCtx(true));
            w.Write((byte)0x79);
            w.Write(status);
            for (int i = 0; i < args.Count; i++)
                if (args[i].Output) ReturnValue(i, args[i]);
        });
    }

    void Transaction(byte[] m, int p)
    {
        int type = BitConverter.ToUInt16(m, p);
        int flags = type == 5 ? 0 : m[p + 3 + m[p + 2] * 2];
        engine.Request(false, () =>
        {
            if (type == 5) engine.Tran("begin");
            else if (type == 7) engine.Tran("commit");
            else if (type == 8) engine.Tran("rollback");
            else throw new SqlError(50000, "This SQL Server stand-in runs no save points or distributed transactions.");
            if ((flags & 1) != 0) engine.Tran("begin");
        });
    }

    void BVar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    void UsVar(string s) { w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(byte type, string now, string old)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(3 + 2 * (now.Length + old.Length)));
        w.Write(type);
        BVar(now); BVar(old);
    }

    public void EnvBytes(byte type, byte[] now, byte[] old)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(3 + now.Length + old.Length));
        w.Write(type);
        w.Write((byte)now.Length); w.Write(now);
        w.Write((byte)old.Length); w.Write(old);
    }

    public void Error(SqlError e) { Message(0xAA, e.Number, 16, e.Message); }

    public void Message(byte token, int number, byte cls, string text)
    {
        w.Write(token);
        w.Write((ushort)(4 + 1 + 1 + 2 + text.Length * 2 + 1 + 1 + 4));
        w.Write(number);
        w.Write((byte)1);
        w.Write(cls);
        UsVar(text);
        BVar(""); BVar("");
        w.Write(1);
    }

    /// <summary>A DONE token; SqlClient counts rows only when command is not 0xC1 (SELECT).</summary>
    public void Done(byte token, int status, long count, int command = 0xC1)
    {
        w.Write(token);
        w.Write((ushort)status);
        w.Write((ushort)command);
        w.Write(count);
    }

    public long Mark { get { return buf.Length; } set { buf.SetLength(value); } }

    public void Result(string[] names, ColType[] types, List<object[]> rows)
    {
        w.Write((byte)0x81);
        w.Write((ushort)names.Length);
        for (int i = 0; i < names.Length; i++)
        {
            // Every column goes out with user type 0 and the nullable flag set, whereas SQL Server
            // marks NOT NULL columns as not nullable.
            w.Write(0);
            w.Write((ushort)1); // nullable
            TypeInfo(types[i]);
            BVar(names[i]);
        }
        foreach (object[] row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < row.Length; i++) Value(types[i], row[i]);
        }
    }

    void ReturnValue(int ordinal, Arg a)
    {
        w.Write((byte)0xAC);
        w.Write((ushort)ordinal);
        BVar(a.Name ?? "");
        w.Write((byte)1);
        w.Write(0);
        w.Write((ushort)1);
        TypeInfo(a.Type);
        Value(a.Type, a.Value);
    }

    void TypeInfo(ColType t)
    {
        w.Write(t.Tds);
        if (t.Tds == 0xE7 || t.Tds == 0xA5)
        {
            w.Write((ushort)0xFFFF);
            if (t.Tds == 0xE7) w.Write(Collation);
            return;
        }
        w.Write(t.Size);
        if (t.Tds == 0x6A) { w.Write(t.Prec); w.Write(t.Scale); }
    }

    void Value(ColType t, object v)
    {
        if (t.Tds == 0xE7 || t.Tds == 0xA5)
        {
            if (v == null) { w.Write(ulong.MaxValue); return; }
            byte[] b = v as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(v, Inv));
            w.Write((ulong)b.Length);
            if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
            w.Write(0);
            return;
        }
        if (v == null) { w.Write((byte)0); return; }
        w.Write(t.Size);
        switch (t.Tds)
        {
            case 0x26:
                long n = v is string s ? long.Parse(s, Inv) : Convert.ToInt64(v, Inv);
                if (t.Size == 1) w.Write(checked((byte)n));
                else if (t.Size == 2) w.Write(checked((short)n));
                else if (t.Size == 4) w.Write(checked((int)n));
                else w.Write(n);
                break;
            case 0x68: w.Write((byte)(Convert.ToDouble(v, Inv) != 0 ? 1 : 0)); break;
            case 0x6D: w.Write(Convert.ToDouble(v, Inv)); break;
            case 0x6A:
                decimal d = Math.Round(Convert.ToDecimal(v, Inv), t.Scale);
                int[] bits = decimal.GetBits(decimal.Truncate(Math.Abs(d) * (decimal)Math.Pow(10, t.Scale)));
                w.Write((byte)(d < 0 ? 0 : 1));
                w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                break;
            case 0x6F:
                DateTime dt = DateTime.Parse(Convert.ToString(v, Inv), Inv);
                w.Write((int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays);
                w.Write((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3));
                break;
        }
    }
}

/// <summary>Reads RPC parameter values; they become SQLite values (long, double, string, byte[] or null).</summary>
class TdsReader
{
    readonly byte[] m;
    public int Pos;
    public TdsReader(byte[] m, int pos) { this.m = m; Pos = pos; }
    public int U8() { return m[Pos++]; }
    public int U16() { Pos += 2; return BitConverter.ToUInt16(m, Pos - 2); }
    public string Str(int chars) { Pos += chars * 2; return Encoding.Unicode.GetString(m, Pos - chars * 2, chars * 2); }
    byte[] Bytes(int n) { Pos += n; return m.AsSpan(Pos - n, n).ToArray(); }

    public object Value(out ColType t)
    {
        byte tds = m[Pos++];
        int fixedSize = tds switch { 0x30 => 1, 0x32 => 1, 0x34 => 2, 0x38 => 4, 0x7F => 8, 0x3B => 4, 0x3E => 8, 0x3D => 8, 0x3C => 8, 0x7A => 4, 0x3A => 4, 0x1F => 0, _ => -1 };
        byte kind = tds switch { 0x30 or 0x34 or 0x38 or 0x7F => 0x26, 0x32 => 0x68, 0x3B or 0x3E => 0x6D, 0x3D or 0x3A => 0x6F, 0x3C or 0x7A => 0x6E, _ => tds };
        int size = fixedSize, prec = 0, scale = 0, n;
        if (fixedSize >= 0) n = fixedSize;
        else if (tds == 0xE7 || tds == 0xA7 || tds == 0xEF || tds == 0xAF || tds == 0xA5 || tds == 0xAD)
        {
            size = U16();
            if (tds != 0xA5 && tds != 0xAD) Pos += 5;
            t = tds == 0xA5 || tds == 0xAD ? ColType.VarBinary : ColType.NVarChar;
            byte[] b;
            if (size == 0xFFFF)
            {
                ulong total = BitConverter.ToUInt64(m, Pos);
                Pos += 8;
                if (total == ulong.MaxValue) return null;
                var ms = new MemoryStream();
                for (int c; (c = BitConverter.ToInt32(m, Pos)) != 0; Pos += c) { Pos += 4; ms.Write(m, Pos, c); }
                Pos += 4;
                b = ms.ToArray();
            }
            else
            {
                n = U16();
                if (n == 0xFFFF) return null;
                b = Bytes(n);
            }
            return t.Tds == 0xA5 ? b : tds == 0xE7 || tds == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
        }
        else if (tds == 0x63 || tds == 0x23 || tds == 0x22)
        {
            Pos += 4;
            if (tds != 0x22) Pos += 5;
            t = tds == 0x22 ? ColType.VarBinary : ColType.NVarChar;
            n = BitConverter.ToInt32(m, Pos);
            Pos += 4;
            if (n < 0) return null;
            byte[] b = Bytes(n);
            return tds == 0x22 ? b : tds == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
        }
        else
        {
            if (tds == 0x2A) scale = U8();
            else if (tds != 0x28) size = U8();
            if (tds == 0x6A || tds == 0x6C) { prec = U8(); scale = U8(); }
            n = U8();
        }
        t = kind switch
        {
            0x26 => new ColType(0x26, (byte)size), 0x68 => ColType.Bit, 0x6D => ColType.Float,
            0x6E => ColType.Money, 0x6A or 0x6C => new ColType(0x6A, 17, (byte)prec, (byte)scale),
            0x6F or 0x28 or 0x2A => ColType.DateTime, _ => ColType.NVarChar
        };
        if (n == 0) return null;
        byte[] v = Bytes(n);
        switch (kind)
        {
            case 0x26: return n == 1 ? v[0] : n == 2 ? BitConverter.ToInt16(v) : n == 4 ? BitConverter.ToInt32(v) : BitConverter.ToInt64(v);
            case 0x68: return v[0] != 0 ? 1L : 0L;
            case 0x6D: return n == 4 ? BitConverter.ToSingle(v) : BitConverter.ToDouble(v);
            case 0x6E: return (double)(n == 4 ? BitConverter.ToInt32(v) : (long)BitConverter.ToInt32(v) << 32 | BitConverter.ToUInt32(v, 4)) / 10000;
            case 0x6A: case 0x6C:
                var d = new decimal(BitConverter.ToInt32(v, 1), n > 5 ? BitConverter.ToInt32(v, 5) : 0, n > 9 ? BitConverter.ToInt32(v, 9) : 0, v[0] == 0, (byte)scale);
                return (double)d;
            case 0x6F:
                DateTime dt = n == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v)).AddMinutes(BitConverter.ToUInt16(v, 2))
                    : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(v, 4) / 0.3));
                return Engine.DateText(dt);
            case 0x28: case 0x2A:
                long ticks = 0;
                for (int i = n - 4; i >= 0 && kind == 0x2A; i--) ticks = ticks << 8 | v[i];
                int days = v[n - 3] | v[n - 2] << 8 | v[n - 1] << 16;
                return Engine.DateText(new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks * (long)Math.Pow(10, 7 - scale)));
            case 0x24: return new Guid(v).ToString();
        }
        throw new SqlError(50000, "This SQL Server stand-in takes no parameters of TDS type 0x" + tds.ToString("X2") + ".");
    }
}
