// Stands in for Microsoft SQL Server: the TDS 7.4 wire format (tokens and typed values) that SqlClient reads and sends.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServer;

/// <summary>A result column as described in COLMETADATA (Type is the TDS type; Len its max length in bytes, 0xFFFF for MAX).</summary>
record Col(string Name, byte Type, int Len, byte Prec, byte Scale, bool Nullable, bool Identity, bool Expr, int Table, string Base, bool Key);

class TdsOut
{
    public readonly MemoryStream B = new();
    static readonly byte[] Coll = { 9, 4, 0xD0, 0, 0x34 }; // Latin1_General CI_AS, code page 1252
    static readonly DateTime D1900 = new(1900, 1, 1);

    public void U8(long v) => B.WriteByte((byte)v);
    public void U16(long v) { U8(v); U8(v >> 8); }
    public void U32(long v) { U16(v); U16(v >> 16); }
    public void U64(ulong v) { U32((long)(v & 0xFFFFFFFF)); U32((long)(v >> 32)); }
    public void Bytes(byte[] b) => B.Write(b);
    public void BVar(string s) { U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public void Env(int type, string nv, string ov) { U8(0xE3); U16(3 + 2 * (nv.Length + ov.Length)); U8(type); BVar(nv); BVar(ov); }
    public void EnvCollation() { U8(0xE3); U16(8); U8(7); U8(5); Bytes(Coll); U8(0); }
    /// <summary>
    /// CurCmd is always written as 0 here, whereas SQL Server puts the code of the statement that
    /// finished into a DONE token.
    /// </summary>
    public void Done(int token, int status, long count) { U8(token); U16(status); U16(0); U64((ulong)count); }

    public void LoginAck(uint tdsVersion)
    {
        const string prog = "Microsoft SQL Server";
        U8(0xAD); U16(10 + prog.Length * 2); U8(1);
        U8(tdsVersion >> 24); U8(tdsVersion >> 16); U8(tdsVersion >> 8); U8(tdsVersion);
        // The program version after the name is the same fixed value on every login, whereas SQL
        // Server reports its own build.
        BVar(prog); U8(12); U8(0); U8(0x07); U8(0xD0);
    }

    public void Error(int number, int cls, string msg)
    {
        U8(0xAA); U16(15 + msg.Length * 2); U32(number); U8(1); U8(cls);
        // State is always 1, the server and procedure names are always empty and the line number
        // is always 1, whereas SQL Server sends the error's real state, its server name and the
        // line in the batch.
        U16(msg.Length); Bytes(Encoding.Unicode.GetBytes(msg)); U8(0); U8(0); U32(1);
    }

    public void ColMetadata(List<Col> cols, List<string> tables, bool browse)
    {
        U8(0x81); U16(cols.Count);
        foreach (var c in cols)
        {
            U32(0);
            U16((c.Nullable ? 1 : 0) | (c.Expr || c.Identity ? 0 : 8) | (c.Identity ? 0x10 : 0));
            U8(c.Type);
            // A decimal column always takes the 17-byte length whatever its precision, whereas SQL
            // Server uses 5, 9, 13 or 17 bytes by precision; Value likewise writes every decimal
            // in 17 bytes.
            if (c.Type == 0x6A) { U8(17); U8(c.Prec); U8(c.Scale); }
            else if (c.Type == 0xE7) { U16(c.Len); Bytes(Coll); }
            else if (c.Type == 0xA5) U16(c.Len);
            else U8(c.Len);
            BVar(c.Name);
        }
        if (!browse) return;
        U8(0xA4); U16(tables.Sum(t => 3 + 2 * t.Length));
        foreach (var t in tables) { U8(1); U16(t.Length); Bytes(Encoding.Unicode.GetBytes(t)); }
        U8(0xA5); U16(cols.Sum(c => c.Base != c.Name && !c.Expr ? 4 + 2 * c.Base.Length : 3));
        for (int i = 0; i < cols.Count; i++)
        {
            var c = cols[i]; bool diff = c.Base != c.Name && !c.Expr;
            U8(i + 1); U8(c.Table); U8((c.Expr ? 4 : 0) | (c.Key ? 8 : 0) | (diff ? 0x20 : 0));
            if (diff) BVar(c.Base);
        }
    }

    public void Value(Col c, object v)
    {
        void L(int n) { if (c.Nullable) U8(n); }
        bool nul = v == null || v is DBNull;
        if (nul && c.Type != 0xE7 && c.Type != 0xA5) { U8(0); return; }
        switch (c.Type)
        {
            // SqlClient reads a non-nullable INTN/BITN/FLTN/DATETIMN column as its fixed-length type: no length byte.
            case 0x26: L(c.Len); if (c.Len == 8) U64((ulong)Convert.ToInt64(v)); else U32(Convert.ToInt32(v)); return;
            case 0x68: L(1); U8(Convert.ToBoolean(v) ? 1 : 0); return;
            case 0x6D: L(c.Len); Bytes(c.Len == 4 ? BitConverter.GetBytes(Convert.ToSingle(v)) : BitConverter.GetBytes(Convert.ToDouble(v))); return;
            case 0x6F:
                var d = (DateTime)v; int days = (d.Date - D1900).Days;
                long t = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                if (t >= 25920000) { days++; t = 0; }
                L(8); U32(days); U32(t); return;
            case 0x6A:
                decimal m = Convert.ToDecimal(v);
                var u = BigInteger.Parse(Math.Abs(m).ToString("F" + c.Scale, CultureInfo.InvariantCulture).Replace(".", ""));
                var mag = new byte[16]; u.ToByteArray(true).CopyTo(mag, 0);
                U8(17); U8(m >= 0 ? 1 : 0); Bytes(mag); return;
        }
        byte[] b = nul ? null : v as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
        if (c.Len != 0xFFFF) { if (b == null) U16(0xFFFF); else { U16(b.Length); Bytes(b); } }
        else if (b == null) U64(ulong.MaxValue);
        else { U64((ulong)b.Length); if (b.Length > 0) { U32(b.Length); Bytes(b); } U32(0); }
    }
}

class TdsIn
{
    readonly byte[] d; public int P;
    static readonly Encoding Ansi = Encoding.GetEncoding(1252);
    public TdsIn(byte[] data, int pos) { d = data; P = pos; }
    public bool More => P < d.Length;
    public int U8() => d[P++];
    public int U16() { P += 2; return d[P - 2] | d[P - 1] << 8; }
    public int I32() { P += 4; return BitConverter.ToInt32(d, P - 4); }
    public byte[] Take(int n) { P += n; return d.AsSpan(P - n, n).ToArray(); }
    public string BVar() => Encoding.Unicode.GetString(Take(U8() * 2));
    public string USVar() => Encoding.Unicode.GetString(Take(U16() * 2));

    /// <summary>Reads a TYPE_INFO and the value after it, as an RPC parameter carries them.</summary>
    public object Value()
    {
        int t = U8(), n;
        switch (t)
        {
            case 0x30: return Fixed(0x26, Take(1));
            case 0x34: return Fixed(0x26, Take(2));
            case 0x38: return Fixed(0x26, Take(4));
            case 0x7F: return Fixed(0x26, Take(8));
            case 0x32: return Fixed(0x68, Take(1));
            case 0x3B: return Fixed(0x6D, Take(4));
            case 0x3E: return Fixed(0x6D, Take(8));
            case 0x3D: return Fixed(0x6F, Take(8));
            case 0x3A: return Fixed(0x6F, Take(4));
            case 0x3C: return Fixed(0x6E, Take(8));
            case 0x7A: return Fixed(0x6E, Take(4));
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                U8(); n = U8(); return n == 0 ? DBNull.Value : Fixed(t, Take(n));
            case 0x6A: case 0x6C:
                U8(); U8(); int scale = U8(); n = U8();
                if (n == 0) return DBNull.Value;
                var b = Take(n); var m = (decimal)new BigInteger(b.AsSpan(1), true) / (decimal)Math.Pow(10, scale);
                return b[0] == 1 ? m : -m;
            case 0x28: n = U8(); return n == 0 ? DBNull.Value : Date(Take(3));
            case 0x29: case 0x2A: case 0x2B:
                int sc = U8(); n = U8();
                if (n == 0) return DBNull.Value;
                int tl = t == 0x29 ? n : t == 0x2A ? n - 3 : n - 5;
                var tb = new byte[8]; Take(tl).CopyTo(tb, 0);
                var ticks = (long)(BitConverter.ToInt64(tb) * Math.Pow(10, 7 - sc));
                if (t == 0x29) return new TimeSpan(ticks);
                var dt = Date(Take(3)).AddTicks(ticks);
                if (t == 0x2B) { Take(2); return new DateTimeOffset(dt, TimeSpan.Zero); }
                return dt;
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                int max = U16();
                if (t != 0xA5 && t != 0xAD) Take(5);
                byte[] v;
                if (max == 0xFFFF) v = Plp();
                else { n = U16(); v = n == 0xFFFF ? null : Take(n); }
                return Text(t, v);
            case 0x63: case 0x23: case 0x22:
                I32();
                if (t != 0x22) Take(5);
                n = I32();
                return Text(t, n < 0 ? null : Take(n));
        }
        throw new NotSupportedException("TDS type 0x" + t.ToString("X2"));
    }

    byte[] Plp()
    {
        P += 8;
        if (BitConverter.ToUInt64(d, P - 8) == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = I32()) > 0;) ms.Write(Take(n));
        return ms.ToArray();
    }

    static object Text(int t, byte[] v) =>
        v == null ? DBNull.Value : t is 0xE7 or 0xEF or 0x63 ? Encoding.Unicode.GetString(v) : t is 0xA7 or 0xAF or 0x23 ? Ansi.GetString(v) : v;

    static DateTime Date(byte[] b) => new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16);

    static object Fixed(int t, byte[] b)
    {
        switch (t)
        {
            case 0x26: return b.Length switch { 1 => (object)b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
            case 0x68: return b[0] != 0;
            case 0x6D: return b.Length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case 0x6E: return (b.Length == 4 ? BitConverter.ToInt32(b) : (long)BitConverter.ToInt32(b) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;
            case 0x24: return new Guid(b);
        }
        var d1900 = new DateTime(1900, 1, 1);
        if (b.Length == 4) return d1900.AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2));
        // Whole milliseconds, so that a value read back and sent again compares equal to the stored one.
        return d1900.AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
    }
}
