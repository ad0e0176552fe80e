// Stands in for Microsoft.SqlServer.Management.Smo.Database (SMO): a PostgreSQL database read
// from its catalog; an option PostgreSQL lacks holds the value that is true of PostgreSQL.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Smo
{
  public class Database : NamedObject
  {
    // PostgreSQL's own schemas, as a 0/1 column of a query over pg_namespace n.
    internal const string IsSystem =
      "(n.nspname IN ('pg_catalog', 'information_schema') OR n.nspname LIKE 'pg\\_%')::int";

    private DataRow options;

    internal Database(Server parent, string name)
    {
      Parent = parent;
      Name = name;
      Tables = Load(
        "SELECT c.oid, c.relname, " + IsSystem + ", obj_description(c.oid, 'pg_class') " +
        "FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace " +
        "WHERE c.relkind IN ('r', 'p') AND c.relpersistence <> 't' ORDER BY 3, n.nspname, c.relname",
        r => new Table(Connection, r));
      Views = Load(
        "SELECT c.relname, n.nspname, " + IsSystem + ", obj_description(c.oid, 'pg_class') " +
        "FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace " +
        "WHERE c.relkind IN ('v', 'm') ORDER BY 3, n.nspname, c.relname",
        r => new View(r));
      StoredProcedures = Load(Routines, r => new StoredProcedure(Connection, r), "p");
      UserDefinedFunctions = Load(Routines, r => new UserDefinedFunction(Connection, r), "f");
      Users = Load(
        "SELECT r.rolname, CASE WHEN EXISTS (SELECT 1 FROM pg_namespace WHERE nspname = r.rolname) " +
        "THEN r.rolname ELSE 'public' END FROM pg_roles r " +
        "WHERE r.rolcanlogin AND has_database_privilege(r.oid, @p0, 'CONNECT') ORDER BY 1",
        r => new User(Connection, r), Name);
      // Roles lists every non-login role of the whole server, the same list for each database,
      // whereas SMO's Roles holds only the roles defined in that one database.
      Roles = Load("SELECT rolname FROM pg_roles WHERE NOT rolcanlogin ORDER BY 1",
        r => new DatabaseRole { Name = ServerConnection.Text(r, 0) });
    }

    private ServerConnection Connection
    {
      get { return Parent.ConnectionContext; }
    }

    // Procedures or functions, by pg_proc.prokind.
    private const string Routines =
      "SELECT p.oid, p.proname, " + IsSystem + " FROM pg_proc p " +
      "JOIN pg_namespace n ON n.oid = p.pronamespace WHERE p.prokind::text = @p0 " +
      "ORDER BY 3, n.nspname, p.proname";

    private SmoCollection<T> Load<T>(string sql, Func<DataRow, T> make, params object[] values)
      where T : NamedObject
    {
      return new SmoCollection<T>(() => Connection.Query(sql, values).Rows.Cast<DataRow>().Select(make).ToList());
    }

    public Server Parent { get; private set; }

    public SmoCollection<Table> Tables { get; private set; }

    public SmoCollection<View> Views { get; private set; }

    public SmoCollection<StoredProcedure> StoredProcedures { get; private set; }

    public SmoCollection<UserDefinedFunction> UserDefinedFunctions { get; private set; }

    public SmoCollection<User> Users { get; private set; }

    public SmoCollection<DatabaseRole> Roles { get; private set; }

    /// <summary>
    /// The batch runs on the server's shared connection, in whatever database that connection is
    /// on, whereas SMO's ExecuteWithResults runs it in the context of this database.
    /// </summary>
    public DataSet ExecuteWithResults(string sqlCommand)
    {
      return Connection.QuerySet(sqlCommand);
    }

    /// <summary>
    /// The database's settings, read once: collation, owner, tablespace, then 0/1 flags.
    /// </summary>
    private DataRow Options
    {
      get
      {
        if (options == null)
          options = Connection.Query(
            "SELECT d.datcollate, pg_get_userbyid(d.datdba), " +
            "coalesce(nullif(current_setting('default_tablespace'), ''), t.spcname), " +
            "(current_setting('transform_null_equals') = 'off')::int, " +
            "(current_setting('autovacuum') = 'on')::int, " +
            "('a' <> 'A')::int, " +
            "(current_setting('ssl') = 'on')::int, " +
            "EXISTS (SELECT 1 FROM pg_stat_replication)::int " +
            "FROM pg_database d JOIN pg_tablespace t ON t.oid = d.dattablespace WHERE d.datname = @p0",
            Name).Rows[0];
        return options;
      }
    }

    public string Collation { get { return ServerConnection.Text(Options, 0); } }

    public string Owner { get { return ServerConnection.Text(Options, 1); } }

    public string DefaultFileGroup { get { return ServerConnection.Text(Options, 2); } }

    // NULL = NULL is unknown unless transform_null_equals is on.
    public bool AnsiNullsEnabled { get { return ServerConnection.Flag(Options, 3); } }

    // Autovacuum analyzes tables in the background.
    public bool AutoUpdateStatisticsEnabled { get { return ServerConnection.Flag(Options, 4); } }

    /// <summary>
    /// This reads the same autovacuum flag as AutoUpdateStatisticsEnabled, so both always agree
    /// here, whereas in SMO asynchronous statistics update is a separate database option.
    /// </summary>
    public bool AutoUpdateStatisticsAsync { get { return ServerConnection.Flag(Options, 4); } }

    public bool CaseSensitive { get { return ServerConnection.Flag(Options, 5); } }

    public bool EncryptionEnabled { get { return ServerConnection.Flag(Options, 6); } }

    public bool IsMirroringEnabled { get { return ServerConnection.Flag(Options, 7); } }

    // PostgreSQL keeps trailing blanks, raises errors on truncation, overflow and division by
    // zero, closes cursors without HOLD on commit, quotes identifiers with double quotes,
    // fires triggers recursively and has full text search built in.
    public bool AnsiPaddingEnabled { get { return true; } }

    public bool AnsiWarningsEnabled { get { return true; } }

    public bool ArithmeticAbortEnabled { get { return true; } }

    public bool CloseCursorsOnCommitEnabled { get { return true; } }

    public bool QuotedIdentifiersEnabled { get { return true; } }

    public bool RecursiveTriggersEnabled { get { return true; } }

    public bool IsFullTextEnabled { get { return true; } }

    // PostgreSQL has none of these.
    public bool AutoClose { get { return false; } }

    public bool AutoShrink { get { return false; } }

    public bool ChangeTrackingEnabled { get { return false; } }

    public bool IsMailHost { get { return false; } }

    public bool Trustworthy { get { return false; } }

    // PostgreSQL records neither date.
    public DateTime CreateDate { get { return DateTime.MinValue; } }

    public DateTime LastBackupDate { get { return DateTime.MinValue; } }
  }
}
