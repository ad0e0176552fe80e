// Stands in for SQL Server's query engine: runs the client's SQL on PostgreSQL (one connection per
// TDS session) and answers sp_depends and xp_msver itself, from PostgreSQL's catalog and the machine.
// Every value goes back as NVARCHAR in PostgreSQL's text form; booleans as "True"/"False".
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerFront;

sealed class Backend : IDisposable
{
    static readonly Regex DependsCall = new Regex(@"^\s*(?:exec(?:ute)?\s+)?(?:dbo\.)?sp_depends\s+(?:@objname\s*=\s*)?N?'((?:[^']|'')*)'\s*;?\s*$", RegexOptions.IgnoreCase);
    static readonly Regex MsVerCall = new Regex(@"^\s*(?:exec(?:ute)?\s+)?(?:master\.dbo\.|dbo\.)?xp_msver\s*;?\s*$", RegexOptions.IgnoreCase);

    readonly NpgsqlConnection conn;
    readonly string database;

    public Backend(string user, string password, string database)
    {
        var cs = new NpgsqlConnectionStringBuilder
        {
            Host = Environment.GetEnvironmentVariable("PGHOST") ?? "127.0.0.1",
            Port = int.TryParse(Environment.GetEnvironmentVariable("PGPORT"), out var port) ? port : 5432,
            Username = user,
            Password = password,
            Database = database,
            ApplicationName = "SqlServerFront",
            // Each TDS session has its own PostgreSQL connection, closed when the session ends.
            Pooling = false,
        };
        this.database = database;
        conn = new NpgsqlConnection(cs.ConnectionString);
        conn.Open();
    }

    public Version Version => conn.PostgreSqlVersion;

    public void Dispose() => conn.Dispose();

    /// <summary>
    /// Runs a batch (parameters null) or an sp_executesql statement whose @name markers Npgsql turns
    /// into positional parameters ($1, $2, ...), minding literals and casts.
    /// </summary>
    public void Run(Tokens t, string sql, Dictionary<string, object> parameters, bool proc)
    {
        if (parameters == null)
        {
            var depends = DependsCall.Match(sql);
            if (depends.Success) { Depends(t, depends.Groups[1].Value.Replace("''", "'"), proc); return; }
            if (MsVerCall.IsMatch(sql)) { MsVer(t, proc); return; }
        }
        using var cmd = new NpgsqlCommand(sql, conn);
        foreach (var (name, value) in parameters ?? new Dictionary<string, object>())
        {
            var p = new NpgsqlParameter(name, value ?? DBNull.Value);
            p.NpgsqlDbType = value switch
            {
                int => NpgsqlDbType.Integer,
                long => NpgsqlDbType.Bigint,
                short => NpgsqlDbType.Smallint,
                bool => NpgsqlDbType.Boolean,
                _ => NpgsqlDbType.Unknown, // strings and NULL: PostgreSQL infers the type (text by default)
            };
            cmd.Parameters.Add(p);
        }
        Emit(t, cmd, proc);
    }

    /// <summary>Writes one result set per statement that returns rows, then the closing DONE.</summary>
    void Emit(Tokens t, NpgsqlCommand cmd, bool proc)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(cmd.CommandText)) { End(t, proc, 0, -1); return; }
            cmd.AllResultTypesAreUnknown = true;
            using var reader = cmd.ExecuteReader();
            do
            {
                if (reader.FieldCount == 0) continue;
                var names = new string[reader.FieldCount];
                var flags = new bool[names.Length];
                for (int i = 0; i < names.Length; i++)
                {
                    names[i] = reader.GetName(i);
                    flags[i] = reader.GetDataTypeName(i) == "boolean";
                }
                t.ColMetadata(names);
                long rows = 0;
                var values = new string[names.Length];
                while (reader.Read())
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = reader.IsDBNull(i) ? null : reader.GetString(i);
                        if (flags[i] && values[i] != null) values[i] = values[i] == "t" ? "True" : "False";
                    }
                    t.Row(values);
                    rows++;
                }
                t.DoneToken(proc ? Tokens.DoneInProc : Tokens.Done, Tokens.More | Tokens.Count, rows, true);
            } while (reader.NextResult());
            reader.Close();
            End(t, proc, 0, reader.RecordsAffected);
        }
        catch (PostgresException ex)
        {
            // Every PostgreSQL error goes back as number 50000 with severity 16 and only the
            // message text, whereas SQL Server sends each error's own number and severity.
            Fail(t, proc, 50000, ex.MessageText);
        }
    }

    void End(Tokens t, bool proc, ushort status, long rows)
    {
        if (rows >= 0) status |= Tokens.Count;
        if (proc) t.ReturnStatus((status & Tokens.Failed) != 0 ? -6 : 0);
        t.DoneToken(proc ? Tokens.DoneProc : Tokens.Done, status, Math.Max(rows, 0));
    }

    void Fail(Tokens t, bool proc, int number, string message)
    {
        t.Error(number, 16, message);
        End(t, proc, Tokens.Failed, -1);
    }

    /// <summary>sp_depends '[schema.]name': one row for each table or view that the view reads.</summary>
    public void Depends(Tokens t, string objectName, bool proc)
    {
        int dot = objectName.IndexOf('.');
        using var find = new NpgsqlCommand(
            "SELECT c.oid FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace " +
            "WHERE n.nspname = coalesce($1, current_schema()) AND c.relname = $2", conn);
        find.Parameters.Add(new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Text, Value = dot < 0 ? DBNull.Value : objectName.Substring(0, dot) });
        find.Parameters.Add(new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Text, Value = objectName.Substring(dot + 1) });
        var oid = find.ExecuteScalar();
        if (oid == null)
        {
            Fail(t, proc, 15009, $"The object '{objectName}' does not exist in database '{database}' or is invalid for this operation.");
            return;
        }
        // The result has only name and type, one row per object the view reads; SQL Server's
        // sp_depends also returns updated, selected and column, and lists the objects that depend
        // on the given one.
        using var cmd = new NpgsqlCommand(
            "SELECT DISTINCT c.relname AS name, CASE WHEN c.relkind IN ('v', 'm') THEN 'view' ELSE 'user table' END AS type " +
            "FROM pg_rewrite w JOIN pg_depend d ON d.classid = 'pg_rewrite'::regclass AND d.objid = w.oid " +
            "JOIN pg_class c ON c.oid = d.refobjid WHERE w.ev_class = $1 AND c.oid <> $1 ORDER BY 1", conn);
        cmd.Parameters.Add(new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Oid, Value = oid });
        Emit(t, cmd, proc);
    }

    /// <summary>xp_msver: the product and the machine it runs on, read when asked.</summary>
    public void MsVer(Tokens t, bool proc)
    {
        var memory = File.ReadAllLines("/proc/meminfo")
            .Select(line => line.Split(':'))
            .ToDictionary(part => part[0], part => long.Parse(part[1].Trim().Split(' ')[0]));
        long totalKb = memory["MemTotal"], usedKb = totalKb - memory["MemAvailable"];
        string os = Kernel("ostype") ?? RuntimeInformation.OSDescription;
        string arch = Kernel("arch") ?? RuntimeInformation.OSArchitecture.ToString();
        int cpus = Environment.ProcessorCount;
        var rows = new (int Index, string Name, long? Internal, string Character)[]
        {
            (1, "ProductName", null, "PostgreSQL"),
            (2, "ProductVersion", (Version.Major << 16) | Math.Max(Version.Minor, 0), Version.ToString()),
            (4, "Platform", null, $"{os} {arch}"),
            (15, "WindowsVersion", null, $"{os} {Kernel("osrelease")} {Kernel("version")}".Trim()),
            (16, "ProcessorCount", cpus, cpus.ToString()),
            (19, "PhysicalMemory", totalKb / 1024, $"{totalKb / 1024} ({totalKb * 1024})"),
            (21, "ServerName", null, Environment.MachineName),
            (22, "PhysicalMemoryInUseKB", usedKb, usedKb.ToString()),
        };
        // Only these eight rows are sent, whereas SQL Server's xp_msver returns many more;
        // Platform and WindowsVersion describe the kernel read from /proc/sys/kernel, or the
        // runtime's OS description when those files are absent.
        t.ColMetadata(new[] { "Index", "Name", "Internal_Value", "Character_Value" });
        foreach (var row in rows)
            t.Row(new[] { row.Index.ToString(), row.Name, row.Internal?.ToString(), row.Character });
        t.DoneToken(proc ? Tokens.DoneInProc : Tokens.Done, Tokens.More | Tokens.Count, rows.Length, true);
        End(t, proc, 0, -1);
    }

    static string Kernel(string name)
    {
        string path = "/proc/sys/kernel/" + name;
        return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
    }
}
