// Stand-in for SQL Server (see Program.cs): the TDS wire format - packets, the request reader,
// the token writer, and the encoding of parameter values coming in and column values going out.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Reads and writes whole TDS messages, packet by packet (header: type, status, length, spid, id, window).</summary>
sealed class TdsPackets(Stream stream)
{
    public int PacketSize = 4096;
    byte packetId;

    /// <summary>One message: the first packet's type and status and the joined payloads; null at end of stream.</summary>
    public (byte Type, byte Status, byte[] Data)? Read()
    {
        var data = new MemoryStream();
        var header = new byte[8];
        byte type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            if (!ReadExact(header)) return null;
            int length = header[2] << 8 | header[3];
            var body = new byte[Math.Max(0, length - 8)];
            if (!ReadExact(body)) return null;
            data.Write(body);
            if (first) { type = header[0]; status = header[1]; }
            if ((header[1] & 0x01) != 0) return (type, status, data.ToArray());
        }
    }

    bool ReadExact(byte[] buffer)
    {
        for (int done = 0; done < buffer.Length;)
        {
            int n = stream.Read(buffer, done, buffer.Length - done);
            if (n <= 0) return false;
            done += n;
        }
        return true;
    }

    /// <summary>Sends a message cut into packets of the negotiated size; the last one carries EOM.</summary>
    public void Write(byte type, byte[] data)
    {
        int chunk = PacketSize - 8, offset = 0;
        var packet = new byte[PacketSize];
        do
        {
            int n = Math.Min(chunk, data.Length - offset);
            bool last = offset + n >= data.Length;
            packet[0] = type; packet[1] = (byte)(last ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)(n + 8));
            // Every packet header carries the same fixed SPID and a window byte of 0. SQL Server
            // puts the session's own SPID there.
            packet[4] = 0; packet[5] = 0x34; packet[6] = ++packetId; packet[7] = 0;
            Array.Copy(data, offset, packet, 8, n);
            stream.Write(packet, 0, n + 8);
            offset += n;
        } while (offset < data.Length);
        stream.Flush();
    }
}

/// <summary>Sequential little-endian reader over a request payload.</summary>
sealed class TdsReader(byte[] data)
{
    public int Pos;
    public bool AtEnd => Pos >= data.Length;
    public byte Peek() => data[Pos];
    public byte Byte() => data[Pos++];
    public ushort UShort() { var v = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(Pos)); Pos += 2; return v; }
    public int Int() { var v = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(Pos)); Pos += 4; return v; }
    public uint UInt() => (uint)Int();
    public long Long() { var v = BinaryPrimitives.ReadInt64LittleEndian(data.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Bytes(int n) { var v = data.AsSpan(Pos, n).ToArray(); Pos += n; return v; }
    public string Unicode(int chars) { var v = Encoding.Unicode.GetString(data, Pos, chars * 2); Pos += chars * 2; return v; }
    public string BVarchar() => Unicode(Byte());
    public string Rest() => Encoding.Unicode.GetString(data, Pos, data.Length - Pos);

    /// <summary>ALL_HEADERS (transaction descriptor, outstanding requests...): not needed, skipped.</summary>
    public void SkipAllHeaders()
    {
        if (data.Length - Pos < 4) return;
        int total = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(Pos));
        if (total >= 4 && Pos + total <= data.Length) Pos += total;
    }

    static readonly Encoding Ansi = Encoding.GetEncoding(1252);
    static readonly DateTime Base1900 = new(1900, 1, 1), Base0001 = new(1, 1, 1);

    /// <summary>
    /// Reads one RPC parameter value (TYPE_INFO then the value). NULL comes back as null. SqlClient sends the nullable
    /// forms: INTN, BITN, FLTN, MONEYN, DATETIMEN, NUMERICN/DECIMALN, DATEN, DATETIME2N, NVARCHAR/VARCHAR (PLP for max).
    /// </summary>
    public object Value()
    {
        byte type = Byte();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:         // INTN BITN FLTN MONEYN DATETIMEN
            {
                Byte(); int len = Byte();
                if (len == 0) return null;
                return type switch
                {
                    0x26 => len switch { 1 => (long)Byte(), 2 => (long)(short)UShort(), 4 => (long)Int(), _ => Long() },
                    0x68 => Byte() != 0,
                    0x6D => len == 4 ? BitConverter.Int32BitsToSingle(Int()) : BitConverter.Int64BitsToDouble(Long()),
                    0x6E => Money(len),
                    _ => len == 4 ? SmallDateTime() : DateTime8(),
                };
            }
            case 0x6A: case 0x6C:                                           // DECIMALN NUMERICN
            {
                Byte(); Byte(); int scale = Byte(); int len = Byte();
                if (len == 0) return null;
                bool positive = Byte() == 1;
                var mag = new BigInteger(Bytes(len - 1), isUnsigned: true);
                var value = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                return positive ? value : -value;
            }
            case 0x28:                                                      // DATEN
            {
                int len = Byte();
                return len == 0 ? null : Base0001.AddDays(UInt24());
            }
            case 0x2A:                                                      // DATETIME2N
            {
                int scale = Byte(); int len = Byte();
                if (len == 0) return null;
                long units = 0;
                for (int i = 0; i < len - 3; i++) units |= (long)Byte() << (8 * i);
                return Base0001.AddDays(UInt24()) + TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
            }
            case 0xE7: case 0xA7:                                           // NVARCHAR VARCHAR
            {
                int max = UShort();
                Bytes(5);                                                   // collation
                byte[] bytes;
                if (max == 0xFFFF) bytes = Plp();
                else { int len = UShort(); bytes = len == 0xFFFF ? null : Bytes(len); }
                if (bytes == null) return null;
                return type == 0xE7 ? Encoding.Unicode.GetString(bytes) : Ansi.GetString(bytes);
            }
            // SQL Server accepts more parameter types than these, such as varbinary and
            // uniqueidentifier. This stub throws for any type not listed.
            default: throw new NotSupportedException($"parameter type 0x{type:X2} is not supported by the stand-in");
        }
    }

    int UInt24() { int v = data[Pos] | data[Pos + 1] << 8 | data[Pos + 2] << 16; Pos += 3; return v; }
    decimal Money(int len) => len == 4 ? Int() / 10000m : ((long)Int() << 32 | UInt()) / 10000m;
    DateTime DateTime8() { int days = Int(); uint ticks = UInt(); return Base1900.AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0)); }
    DateTime SmallDateTime() { int days = UShort(); int minutes = UShort(); return Base1900.AddDays(days).AddMinutes(minutes); }

    byte[] Plp()
    {
        if ((ulong)Long() == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int len; (len = Int()) != 0;) ms.Write(Bytes(len));
        return ms.ToArray();
    }
}

/// <summary>Builds a reply (a token stream) in memory; Finish() makes sure it ends with a final DONE.</summary>
sealed class TokenWriter
{
    public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    public const ushort More = 0x01, Error = 0x02, Count = 0x10, Attn = 0x20;
    public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5, CmdExec = 0xE0;
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];   // SQL_Latin1_General_CP1_CI_AS

    readonly MemoryStream ms = new();
    int lastDone = -1;                                                        // offset of the last DONE's status

    public void Byte(byte v) => ms.WriteByte(v);
    public void Bytes(byte[] v) => ms.Write(v);
    public void UShort(ushort v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, v); ms.Write(b); }
    public void Int(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); ms.Write(b); }
    public void Long(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); ms.Write(b); }
    public void Unicode(string s) => ms.Write(Encoding.Unicode.GetBytes(s));
    public void BVarchar(string s) { s ??= ""; if (s.Length > 255) s = s[..255]; Byte((byte)s.Length); Unicode(s); }
    public void UsVarchar(string s) { s ??= ""; if (s.Length > 65535) s = s[..65535]; UShort((ushort)s.Length); Unicode(s); }

    public void DoneToken(byte token, ushort status, ushort curCmd, long rows)
    {
        Byte(token); lastDone = (int)ms.Position; UShort((ushort)(status | More)); UShort(curCmd); Long(rows);
    }

    public void ErrorToken(string message, string procName = "", int number = 50000, byte severity = 16)
    {
        var body = new TokenWriter();
        body.Int(number); body.Byte(1); body.Byte(severity); body.UsVarchar(message);
        // The server name is always SQLSTANDIN and the line number always 1. SQL Server reports
        // its own server name and the line where the error occurred.
        body.BVarchar("SQLSTANDIN"); body.BVarchar(procName); body.Int(1);
        var bytes = body.ToArray();
        Byte(0xAA); UShort((ushort)bytes.Length); Bytes(bytes);
    }

    public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        Byte(0xE3); UShort((ushort)(1 + 1 + newValue.Length + 1 + oldValue.Length));
        Byte(type); Byte((byte)newValue.Length); Bytes(newValue); Byte((byte)oldValue.Length); Bytes(oldValue);
    }

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        Byte(0xE3); UShort((ushort)(3 + 2 * newValue.Length + 2 * oldValue.Length));
        Byte(type); BVarchar(newValue); BVarchar(oldValue);
    }

    public void ReturnStatus(int value) { Byte(0x79); Int(value); }

    /// <summary>Ends the reply: the last DONE loses its MORE bit (a final DONE is added when the reply does not end with one).</summary>
    public byte[] Finish()
    {
        if (lastDone < 0 || lastDone + 12 != ms.Length) DoneToken(Done, 0, 0, 0);
        ms.GetBuffer()[lastDone] &= unchecked((byte)~More);
        return ms.ToArray();
    }

    public byte[] ToArray() => ms.ToArray();
}

/// <summary>One result set read off PostgreSQL, and how each column goes out as a TDS type.</summary>
sealed class ResultSet
{
    enum Kind { Bit, Int, BigInt, Decimal, Float, DateTime, NVarChar, NVarCharMax, VarBinaryMax }

    public readonly string[] Names;
    public readonly List<object[]> Rows = [];
    readonly Type[] types;

    public ResultSet(string[] names, Type[] fieldTypes) { Names = names; types = fieldTypes; }

    static readonly DateTime Base1900 = new(1900, 1, 1);

    Kind KindOf(int c, out int scale)
    {
        scale = 0;
        var t = types[c];
        if (t == typeof(bool)) return Kind.Bit;
        if (t == typeof(short) || t == typeof(int) || t == typeof(byte) || t == typeof(sbyte) || t == typeof(ushort)) return Kind.Int;
        if (t == typeof(long) || t == typeof(uint) || t == typeof(ulong))
            return Rows.All(r => r[c] == null || Convert.ToDecimal(r[c]) is >= int.MinValue and <= int.MaxValue) ? Kind.Int : Kind.BigInt;
        if (t == typeof(decimal)) { scale = Rows.Select(r => r[c] is decimal d ? d.Scale : 0).DefaultIfEmpty(0).Max(); return Kind.Decimal; }
        if (t == typeof(float) || t == typeof(double)) return Kind.Float;
        if (t == typeof(DateTime) || t == typeof(DateOnly)) return Kind.DateTime;
        if (t == typeof(byte[])) return Kind.VarBinaryMax;
        return Rows.Any(r => r[c] is string s && s.Length > 4000) ? Kind.NVarCharMax : Kind.NVarChar;
    }

    /// <summary>Turns what Npgsql hands back into the value kept for the row (strings for what TDS gets as text).</summary>
    public static object Normalize(object v) => v switch
    {
        null or DBNull => null,
        DateTime { Kind: DateTimeKind.Utc } utc => utc.ToLocalTime(),      // timestamptz: SQL Server's times are local
        bool or short or int or long or byte or sbyte or ushort or uint or ulong or decimal or float or double or DateTime or byte[] or string => v,
        DateOnly d => d.ToDateTime(TimeOnly.MinValue),
        TimeSpan ts => ts.ToString("c"),
        Array a => string.Join(",", a.Cast<object>().Select(x => Convert.ToString(x, System.Globalization.CultureInfo.InvariantCulture))),
        _ => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture),
    };

    /// <summary>COLMETADATA then one ROW per row.</summary>
    public void Write(TokenWriter w)
    {
        int n = Names.Length;
        var kinds = new Kind[n]; var scales = new int[n];
        for (int c = 0; c < n; c++) kinds[c] = KindOf(c, out scales[c]);
        w.Byte(0x81); w.UShort((ushort)n);
        for (int c = 0; c < n; c++)
        {
            w.Int(0); w.UShort(0x0009);                                    // user type; flags: nullable, updatable unknown
            switch (kinds[c])
            {
                case Kind.Bit: w.Byte(0x68); w.Byte(1); break;
                // Integer columns narrower than int go out as 4-byte INTN, and so do bigint
                // columns whose values all fit in int. SQL Server keeps each column's declared
                // width.
                case Kind.Int: w.Byte(0x26); w.Byte(4); break;
                case Kind.BigInt: w.Byte(0x26); w.Byte(8); break;
                case Kind.Decimal: w.Byte(0x6A); w.Byte(17); w.Byte(38); w.Byte((byte)scales[c]); break;
                case Kind.Float: w.Byte(0x6D); w.Byte(8); break;
                // Date columns go out as DATETIME too, where SQL Server would send a date type for
                // them.
                case Kind.DateTime: w.Byte(0x6F); w.Byte(8); break;
                case Kind.NVarChar: w.Byte(0xE7); w.UShort(8000); w.Bytes(TokenWriter.Collation); break;
                case Kind.NVarCharMax: w.Byte(0xE7); w.UShort(0xFFFF); w.Bytes(TokenWriter.Collation); break;
                case Kind.VarBinaryMax: w.Byte(0xA5); w.UShort(0xFFFF); break;
            }
            w.BVarchar(Names[c]);
        }
        foreach (var row in Rows)
        {
            w.Byte(0xD1);
            for (int c = 0; c < n; c++) WriteValue(w, kinds[c], scales[c], row[c]);
        }
    }

    static void WriteValue(TokenWriter w, Kind kind, int scale, object v)
    {
        bool isNull = v == null;
        switch (kind)
        {
            case Kind.Bit: if (isNull) w.Byte(0); else { w.Byte(1); w.Byte((byte)(Convert.ToBoolean(v) ? 1 : 0)); } break;
            case Kind.Int: if (isNull) w.Byte(0); else { w.Byte(4); w.Int(Convert.ToInt32(v)); } break;
            case Kind.BigInt: if (isNull) w.Byte(0); else { w.Byte(8); w.Long(Convert.ToInt64(v)); } break;
            case Kind.Float: if (isNull) w.Byte(0); else { w.Byte(8); w.Long(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v))); } break;
            case Kind.Decimal:
                if (isNull) { w.Byte(0); break; }
                var d = (decimal)v;
                var bits = decimal.GetBits(d);
                var mag = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
                mag *= BigInteger.Pow(10, scale - d.Scale);
                var bytes = new byte[16];
                mag.TryWriteBytes(bytes, out _, isUnsigned: true);
                w.Byte(17); w.Byte((byte)(d < 0 ? 0 : 1)); w.Bytes(bytes);
                break;
            case Kind.DateTime:
                if (isNull) { w.Byte(0); break; }
                var t = (DateTime)v;
                if (t < new DateTime(1753, 1, 1)) t = new DateTime(1753, 1, 1);     // DATETIME's range starts there
                int days = (t.Date - Base1900).Days;
                long ticks = Math.Min(25919999, (long)Math.Round((t - t.Date).TotalMilliseconds * 0.3));
                w.Byte(8); w.Int(days); w.Int((int)ticks);
                break;
            case Kind.NVarChar:
                if (isNull) { w.UShort(0xFFFF); break; }
                var s = (string)v;
                w.UShort((ushort)(s.Length * 2)); w.Unicode(s);
                break;
            case Kind.NVarCharMax:
            case Kind.VarBinaryMax:
                if (isNull) { w.Long(-1); break; }
                var data = v as byte[] ?? System.Text.Encoding.Unicode.GetBytes((string)v);
                w.Long(data.Length);
                if (data.Length > 0) { w.Int(data.Length); w.Bytes(data); }
                w.Int(0);
                break;
        }
    }
}
