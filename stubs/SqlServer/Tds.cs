// Stands in for SQL Server's side of the TDS 7.4 wire protocol (MS-TDS): the packets and the
// response tokens (LOGINACK, ENVCHANGE, COLMETADATA, ROW, ERROR, DONE) that SqlClient reads.
using System.Net.Sockets;
using System.Text;

namespace SqlServerFront;

/// <summary>A TDS message read from or written to the client, split into packets.</summary>
static class Packets
{
    public const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;

    /// <summary>Reads one whole message; null when the client has gone. Status is the first packet's.</summary>
    public static byte[] Read(NetworkStream net, out byte type, out byte status)
    {
        var body = new MemoryStream();
        var header = new byte[8];
        type = 0;
        status = 0;
        bool first = true;
        while (true)
        {
            if (!Fill(net, header)) return null;
            if (first) { type = header[0]; status = header[1]; first = false; }
            var data = new byte[((header[2] << 8) | header[3]) - 8];
            if (!Fill(net, data)) return null;
            body.Write(data);
            if ((header[1] & 0x01) != 0) return body.ToArray();
        }
    }

    static bool Fill(NetworkStream net, byte[] buffer)
    {
        for (int done = 0; done < buffer.Length;)
        {
            int n = net.Read(buffer, done, buffer.Length - done);
            if (n == 0) return false;
            done += n;
        }
        return true;
    }

    public static void Write(NetworkStream net, byte[] data, int packetSize)
    {
        int chunk = packetSize - 8, id = 1, at = 0;
        do
        {
            int n = Math.Min(chunk, data.Length - at);
            var packet = new byte[n + 8];
            packet[0] = Reply;
            packet[1] = (byte)(at + n == data.Length ? 0x01 : 0x00);
            packet[2] = (byte)((n + 8) >> 8);
            packet[3] = (byte)(n + 8);
            // Every packet carries the same SPID, whereas SQL Server gives each session its own.
            packet[5] = 0x35;
            packet[6] = (byte)id++;
            Array.Copy(data, at, packet, 8, n);
            net.Write(packet);
            at += n;
        } while (at < data.Length);
    }
}

/// <summary>Builds the token stream of one response.</summary>
sealed class Tokens
{
    public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    public const ushort More = 0x01, Failed = 0x02, Count = 0x10, Attn = 0x20;

    // Latin1_General, case-insensitive (LCID 0x0409, sort id 52).
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    readonly MemoryStream buffer = new MemoryStream();
    readonly BinaryWriter w;

    public Tokens() { w = new BinaryWriter(buffer, Encoding.Unicode); }

    public byte[] ToArray() => buffer.ToArray();

    void BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    /// <summary>Writes a token whose body starts with its own USHORT length.</summary>
    void Sized(byte token, Action<BinaryWriter> body)
    {
        var part = new MemoryStream();
        body(new BinaryWriter(part));
        w.Write(token);
        w.Write((ushort)part.Length);
        w.Write(part.ToArray());
    }

    public void EnvChange(byte type, string newValue, string oldValue) => Sized(0xE3, b =>
    {
        b.Write(type);
        foreach (var s in new[] { newValue, oldValue }) { b.Write((byte)s.Length); b.Write(Encoding.Unicode.GetBytes(s)); }
    });

    public void EnvCollation() => Sized(0xE3, b => { b.Write((byte)7); b.Write((byte)5); b.Write(Collation); b.Write((byte)0); });

    public void EnvResetAck() => Sized(0xE3, b => { b.Write((byte)18); b.Write((byte)0); b.Write((byte)0); });

    public void LoginAck(string program, int major, int minor) => Sized(0xAD, b =>
    {
        b.Write((byte)1);
        b.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        b.Write((byte)program.Length);
        b.Write(Encoding.Unicode.GetBytes(program));
        b.Write(new byte[] { (byte)major, (byte)minor, 0, 0 });
    });

    public void Error(int number, byte severity, string message) => Sized(0xAA, b =>
    {
        b.Write(number);
        b.Write((byte)1);
        b.Write(severity);
        b.Write((ushort)message.Length);
        b.Write(Encoding.Unicode.GetBytes(message));
        b.Write((byte)0);
        b.Write((byte)0);
        // The line number is always 1 and the server and procedure names are empty, unlike SQL
        // Server, which reports where the error arose.
        b.Write(1);
    });

    public void DoneToken(byte token, ushort status, long rows, bool select = false)
    {
        w.Write(token);
        w.Write(status);
        w.Write((ushort)(select ? 0xC1 : 0));
        w.Write(rows);
    }

    public void ReturnStatus(int value) { w.Write((byte)0x79); w.Write(value); }

    /// <summary>Every column is NVARCHAR(MAX), nullable.</summary>
    public void ColMetadata(IList<string> names)
    {
        // PostgreSQL's column types are not kept, whereas SQL Server sends each column's own type,
        // so clients get every value, numbers and dates included, as a string.
        w.Write((byte)0x81);
        w.Write((ushort)names.Count);
        foreach (var name in names)
        {
            w.Write(0u);
            w.Write((ushort)0x0001);
            w.Write((byte)0xE7);
            w.Write((ushort)0xFFFF);
            w.Write(Collation);
            BVarChar(name.Length > 255 ? name.Substring(0, 255) : name);
        }
    }

    /// <summary>A row of NVARCHAR(MAX) values, each sent whole as one PLP chunk.</summary>
    public void Row(IList<string> values)
    {
        w.Write((byte)0xD1);
        foreach (var value in values)
        {
            if (value == null) { w.Write(ulong.MaxValue); continue; }
            var bytes = Encoding.Unicode.GetBytes(value);
            w.Write((ulong)bytes.Length);
            if (bytes.Length > 0) { w.Write((uint)bytes.Length); w.Write(bytes); }
            w.Write(0u);
        }
    }
}

/// <summary>Reads the values of a request body (LOGIN7, SQLBatch, RPC).</summary>
sealed class Reader
{
    readonly byte[] b;
    public int Pos;

    public Reader(byte[] body, int pos = 0) { b = body; Pos = pos; }

    public bool AtEnd => Pos >= b.Length;
    public byte Peek => b[Pos];
    public byte Byte() => b[Pos++];
    public ushort UShort() { Pos += 2; return BitConverter.ToUInt16(b, Pos - 2); }
    public int Int() { Pos += 4; return BitConverter.ToInt32(b, Pos - 4); }
    public long Long() { Pos += 8; return BitConverter.ToInt64(b, Pos - 8); }
    public string Unicode(int bytes) { Pos += bytes; return Encoding.Unicode.GetString(b, Pos - bytes, bytes); }
    public string Ansi(int bytes) { Pos += bytes; return Encoding.Latin1.GetString(b, Pos - bytes, bytes); }

    /// <summary>Skips the ALL_HEADERS block that starts SQLBatch and RPC requests.</summary>
    public void SkipHeaders() => Pos = BitConverter.ToInt32(b, 0);

    /// <summary>Reads a parameter's TYPE_INFO and value: the types SqlClient sends for ints, bits and strings.</summary>
    public object Value()
    {
        byte type = Byte();
        switch (type)
        {
            case 0x26: // INTN
                Byte();
                int len = Byte();
                return len switch { 0 => null, 1 => (object)(short)Byte(), 2 => (short)UShort(), 4 => Int(), _ => Long() };
            case 0x68: // BITN
                Byte();
                return Byte() == 0 ? null : Byte() != 0;
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: // NVARCHAR, NCHAR, VARCHAR, CHAR
                bool wide = type == 0xE7 || type == 0xEF;
                ushort max = UShort();
                Pos += 5;
                if (max == 0xFFFF) return Plp(wide);
                int n = UShort();
                return n == 0xFFFF ? null : wide ? Unicode(n) : Ansi(n);
            case 0x63: case 0x23: // NTEXT, TEXT
                Int();
                Pos += 5;
                int size = Int();
                return size == -1 ? null : type == 0x63 ? Unicode(size) : Ansi(size);
            default:
                // SQL Server accepts other parameter types, such as decimal, date and time, binary
                // and GUID, but here they throw, and Rpc reports the message as error 2812.
                throw new NotSupportedException($"Parameter type 0x{type:X2} is not supported by this server.");
        }
    }

    string Plp(bool wide)
    {
        if (Long() == -1) return null;
        var text = new StringBuilder();
        for (int n = Int(); n != 0; n = Int()) text.Append(wide ? Unicode(n) : Ansi(n));
        return text.ToString();
    }
}
