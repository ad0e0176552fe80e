// Stands in for a Microsoft SQL Server instance: a TDS 7.4 front that logs in to PostgreSQL with
// the client's SQL Server login and runs its batches and sp_executesql calls there.
// Port: first argument, else SQLSERVER_FRONT_PORT, else 1433 (on 127.0.0.1). PostgreSQL: PGHOST, PGPORT.
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;

namespace SqlServerFront;

static class Program
{
    static void Main(string[] args)
    {
        string setting = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SQLSERVER_FRONT_PORT");
        int port = int.TryParse(setting, out var p) ? p : 1433;
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server front listening on 127.0.0.1:{port}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>One client connection: pre-login, login, then requests until the client closes.</summary>
sealed class Session
{
    readonly TcpClient client;
    readonly NetworkStream net;
    int packetSize = 4096;
    Backend backend;

    public Session(TcpClient client)
    {
        this.client = client;
        net = client.GetStream();
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var body = Packets.Read(net, out byte type, out byte status);
                if (body == null) break;
                var t = new Tokens();
                if ((status & 0x18) != 0) t.EnvResetAck();
                switch (type)
                {
                    case Packets.PreLogin: Send(PreLoginReply()); continue;
                    case Packets.Login7:
                        if (!Login(body, t)) { Send(t); return; }
                        break;
                    case Packets.SqlBatch: Batch(body, t); break;
                    case Packets.Rpc: Rpc(body, t); break;
                    case Packets.Attention: t.DoneToken(Tokens.Done, Tokens.Attn, 0); break;
                    default:
                        // Other request types, such as bulk load and transaction manager requests,
                        // are rejected here, though SQL Server accepts them.
                        t.Error(40000, 16, $"Request type {type} is not supported by this server.");
                        t.DoneToken(Tokens.Done, Tokens.Failed, 0);
                        break;
                }
                Send(t);
            }
        }
        catch (IOException) { }
        catch (Exception ex) { Console.Error.WriteLine(ex); }
        finally
        {
            backend?.Dispose();
            client.Dispose();
        }
    }

    void Send(Tokens t) => Send(t.ToArray());

    void Send(byte[] data) => Packets.Write(net, data, packetSize);

    /// <summary>VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off).</summary>
    static byte[] PreLoginReply()
    {
        // ENCRYPTION answers "not supported" and MARS is off, so clients that require encryption
        // or MARS cannot connect, unlike with SQL Server, which can encrypt with TLS and offers
        // MARS.
        var options = new (byte Token, byte[] Data)[]
        {
            (0, new byte[] { 15, 0, 0, 0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 })
        };
        var reply = new List<byte>();
        int offset = options.Length * 5 + 1;
        foreach (var (token, data) in options)
        {
            reply.AddRange(new[] { token, (byte)(offset >> 8), (byte)offset, (byte)0, (byte)data.Length });
            offset += data.Length;
        }
        reply.Add(0xFF);
        foreach (var (_, data) in options) reply.AddRange(data);
        return reply.ToArray();
    }

    /// <summary>LOGIN7: SQL Server authentication only; the login is PostgreSQL's.</summary>
    bool Login(byte[] b, Tokens t)
    {
        string Field(int at) => Encoding.Unicode.GetString(b, BitConverter.ToUInt16(b, at), BitConverter.ToUInt16(b, at + 2) * 2);
        string user = Field(40), database = Field(68);
        var secret = new byte[BitConverter.ToUInt16(b, 46) * 2];
        Array.Copy(b, BitConverter.ToUInt16(b, 44), secret, 0, secret.Length);
        for (int i = 0; i < secret.Length; i++)
        {
            int x = secret[i] ^ 0xA5;
            secret[i] = (byte)((x << 4) | (x >> 4));
        }
        string password = Encoding.Unicode.GetString(secret);
        bool integrated = (b[25] & 0x80) != 0;

        if (integrated || user.Length == 0)
        {
            t.Error(18452, 14, "Login failed. The login is from an untrusted domain and cannot be used with Integrated authentication.");
            t.DoneToken(Tokens.Done, Tokens.Failed, 0);
            return false;
        }
        if (database.Length == 0) database = user;
        try
        {
            backend = new Backend(user, password, database);
        }
        catch (Exception ex)
        {
            // 18456 rather than 4060 for an unknown database: SqlClient retries 4060 for seconds.
            string reason = ex is PostgresException pg && pg.SqlState == "3D000"
                ? $"Cannot open database \"{database}\" requested by the login. The login failed."
                : $"Login failed for user '{user}'. {(ex as PostgresException)?.MessageText ?? ex.Message}";
            t.Error(18456, 14, reason);
            t.DoneToken(Tokens.Done, Tokens.Failed, 0);
            return false;
        }

        int size = BitConverter.ToInt32(b, 8);
        size = size < 512 || size > 32767 ? 4096 : size;
        t.EnvChange(1, database, "master");
        t.EnvCollation();
        t.EnvChange(4, size.ToString(), packetSize.ToString());
        // The LOGINACK names PostgreSQL and the backend's version, where SQL Server reports its
        // own product name and version.
        t.LoginAck("PostgreSQL", backend.Version.Major, Math.Max(backend.Version.Minor, 0));
        t.DoneToken(Tokens.Done, 0, 0);
        packetSize = size;
        return true;
    }

    void Batch(byte[] body, Tokens t)
    {
        var r = new Reader(body);
        r.SkipHeaders();
        string sql = r.Unicode(body.Length - r.Pos);
        backend.Run(t, sql, null, false);
    }

    /// <summary>RPC: sp_executesql (by name or id 10), and the front's own sp_depends and xp_msver.</summary>
    void Rpc(byte[] body, Tokens t)
    {
        try
        {
            var r = new Reader(body);
            r.SkipHeaders();
            int nameLength = r.UShort();
            // SQL Server accepts several system procedures by number, but only number 10
            // (sp_executesql) is known here; any other number becomes "?" and is reported as not
            // found.
            string proc = nameLength == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "?") : r.Unicode(nameLength * 2);
            r.UShort();
            var names = new List<string>();
            var values = new List<object>();
            while (!r.AtEnd && r.Peek < 0x80)
            {
                names.Add(r.Unicode(r.Byte() * 2).TrimStart('@'));
                r.Byte();
                values.Add(r.Value());
            }
            switch (proc.Substring(proc.LastIndexOf('.') + 1).ToLowerInvariant())
            {
                case "sp_executesql":
                    var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 2; i < names.Count; i++) parameters[names[i]] = values[i];
                    backend.Run(t, (string)values[0], parameters, true);
                    break;
                case "sp_depends":
                    backend.Depends(t, (string)values[0], true);
                    break;
                case "xp_msver":
                    backend.MsVer(t, true);
                    break;
                default:
                    // Any other procedure fails with error 2812, even one that SQL Server would
                    // run from the database.
                    throw new NotSupportedException($"Could not find stored procedure '{proc}'.");
            }
        }
        catch (Exception ex)
        {
            t.Error(2812, 16, ex.Message);
            t.DoneToken(Tokens.DoneProc, Tokens.Failed, 0);
        }
    }
}
