// Stands in for the SMO object classes MainForm reads (Table, Column, ForeignKey, Index, View,
// StoredProcedure, UserDefinedFunction, User, DatabaseRole, ExtendedProperty) over PostgreSQL.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Smo
{
  public enum LoginType { WindowsUser, WindowsGroup, SqlLogin, Certificate, AsymmetricKey }

  public enum UserType { SqlLogin, Certificate, AsymmetricKey, NoLogin, External }

  public class ExtendedProperty : NamedObject
  {
    public object Value { get; internal set; }

    /// <summary>
    /// A PostgreSQL comment under the given property name; none without a comment.
    /// </summary>
    internal static SmoCollection<ExtendedProperty> Comment(string name, string comment)
    {
      List<ExtendedProperty> list = new List<ExtendedProperty>();
      if (comment != null)
        list.Add(new ExtendedProperty { Name = name, Value = comment });
      return new SmoCollection<ExtendedProperty>(() => list);
    }
  }

  public class Table : NamedObject
  {
    internal Table(ServerConnection con, DataRow row)
    {
      string oid = ServerConnection.Text(row, 0);
      Name = ServerConnection.Text(row, 1);
      IsSystemObject = ServerConnection.Flag(row, 2);
      ExtendedProperties = ExtendedProperty.Comment("Description", ServerConnection.Text(row, 3));
      Columns = new SmoCollection<Column>(() => con.Query(
        "SELECT a.attname, (a.attidentity IN ('a', 'd'))::int, " +
        "EXISTS (SELECT 1 FROM pg_constraint k WHERE k.conrelid = a.attrelid AND k.contype = 'p' AND a.attnum = ANY (k.conkey))::int, " +
        "EXISTS (SELECT 1 FROM pg_constraint k WHERE k.conrelid = a.attrelid AND k.contype = 'f' AND a.attnum = ANY (k.conkey))::int, " +
        "format_type(a.atttypid, NULL), " +
        "CASE a.atttypid WHEN 21 THEN 16 WHEN 23 THEN 32 WHEN 20 THEN 64 WHEN 700 THEN 24 WHEN 701 THEN 53 " +
        "WHEN 1700 THEN greatest((a.atttypmod - 4) >> 16, 0) ELSE 0 END, " +
        "CASE WHEN a.atttypid IN (1042, 1043) AND a.atttypmod > 0 THEN a.atttypmod - 4 ELSE t.typlen END, " +
        "(NOT a.attnotnull)::int, pg_get_expr(d.adbin, d.adrelid), col_description(a.attrelid, a.attnum) " +
        "FROM pg_attribute a JOIN pg_type t ON t.oid = a.atttypid " +
        "LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum " +
        "WHERE a.attrelid = CAST(@p0 AS oid) AND a.attnum > 0 AND NOT a.attisdropped ORDER BY a.attnum",
        oid).Rows.Cast<DataRow>().Select(r => new Column(r)).ToList());
      ForeignKeys = new SmoCollection<ForeignKey>(() => con.Query(
        "SELECT k.conname, r.relname, i.relname, a.attname FROM pg_constraint k " +
        "JOIN pg_class r ON r.oid = k.confrelid JOIN pg_class i ON i.oid = k.conindid " +
        "CROSS JOIN unnest(k.conkey) WITH ORDINALITY x(attnum, n) " +
        "JOIN pg_attribute a ON a.attrelid = k.conrelid AND a.attnum = x.attnum " +
        "WHERE k.conrelid = CAST(@p0 AS oid) AND k.contype = 'f' ORDER BY k.conname, x.n",
        oid).Rows.Cast<DataRow>().GroupBy(r => ServerConnection.Text(r, 0))
        .Select(g => new ForeignKey(g.ToList())).ToList());
      Indexes = new SmoCollection<Index>(() => con.Query(
        "SELECT c.relname, coalesce(a.attname, pg_get_indexdef(i.indexrelid, x.n::int, true)) " +
        "FROM pg_index i JOIN pg_class c ON c.oid = i.indexrelid " +
        "CROSS JOIN unnest(i.indkey) WITH ORDINALITY x(attnum, n) " +
        "LEFT JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = x.attnum " +
        "WHERE i.indrelid = CAST(@p0 AS oid) ORDER BY c.relname, x.n",
        oid).Rows.Cast<DataRow>().GroupBy(r => ServerConnection.Text(r, 0))
        .Select(g => new Index(g.ToList())).ToList());
    }

    public bool IsSystemObject { get; private set; }

    public SmoCollection<Column> Columns { get; private set; }

    public SmoCollection<ForeignKey> ForeignKeys { get; private set; }

    public SmoCollection<Index> Indexes { get; private set; }

    public SmoCollection<ExtendedProperty> ExtendedProperties { get; private set; }
  }

  public class DataType
  {
    public string Name { get; internal set; }

    public int NumericPrecision { get; internal set; }

    public int MaximumLength { get; internal set; }

    public override string ToString()
    {
      return Name;
    }
  }

  public class Column : NamedObject
  {
    internal Column(DataRow row)
    {
      Name = ServerConnection.Text(row, 0);
      Identity = ServerConnection.Flag(row, 1);
      InPrimaryKey = ServerConnection.Flag(row, 2);
      IsForeignKey = ServerConnection.Flag(row, 3);
      DataType = new DataType
      {
        Name = ServerConnection.Text(row, 4),
        NumericPrecision = (int)ServerConnection.Number(row, 5),
        MaximumLength = (int)ServerConnection.Number(row, 6)
      };
      Nullable = ServerConnection.Flag(row, 7);
      // Default holds the column's default expression as text, or "" when there is none, whereas
      // SMO's Column.Default is the name of a default object bound to the column.
      Default = ServerConnection.Text(row, 8) ?? "";
      ExtendedProperties = ExtendedProperty.Comment("MS_Description", ServerConnection.Text(row, 9));
    }

    public bool Identity { get; private set; }

    public bool InPrimaryKey { get; private set; }

    public bool IsForeignKey { get; private set; }

    public DataType DataType { get; private set; }

    public bool Nullable { get; private set; }

    public string Default { get; private set; }

    public SmoCollection<ExtendedProperty> ExtendedProperties { get; private set; }
  }

  /// <summary>
  /// Only the column's name is kept here; SMO's ForeignKeyColumn also carries ReferencedColumn,
  /// which this stub lacks.
  /// </summary>
  public class ForeignKeyColumn : NamedObject
  {
  }

  public class ForeignKey : NamedObject
  {
    // One row per column: constraint, referenced table, referenced key's index, column.
    internal ForeignKey(List<DataRow> rows)
    {
      Name = ServerConnection.Text(rows[0], 0);
      ReferencedTable = ServerConnection.Text(rows[0], 1);
      ReferencedKey = ServerConnection.Text(rows[0], 2);
      List<ForeignKeyColumn> columns = rows.Select(r => new ForeignKeyColumn { Name = ServerConnection.Text(r, 3) }).ToList();
      Columns = new SmoCollection<ForeignKeyColumn>(() => columns);
    }

    public SmoCollection<ForeignKeyColumn> Columns { get; private set; }

    public string ReferencedTable { get; private set; }

    public string ReferencedKey { get; private set; }
  }

  public class IndexedColumn : NamedObject
  {
  }

  /// <summary>
  /// An index here has only its name and its columns; SMO's Index also exposes properties such as
  /// IsUnique, IsClustered and IndexKeyType, which this stub does not have.
  /// </summary>
  public class Index : NamedObject
  {
    // One row per column: index, column.
    internal Index(List<DataRow> rows)
    {
      Name = ServerConnection.Text(rows[0], 0);
      List<IndexedColumn> columns = rows.Select(r => new IndexedColumn { Name = ServerConnection.Text(r, 1) }).ToList();
      IndexedColumns = new SmoCollection<IndexedColumn>(() => columns);
    }

    public SmoCollection<IndexedColumn> IndexedColumns { get; private set; }
  }

  public class View : NamedObject
  {
    internal View(DataRow row)
    {
      Name = ServerConnection.Text(row, 0);
      Schema = ServerConnection.Text(row, 1);
      IsSystemObject = ServerConnection.Flag(row, 2);
      ExtendedProperties = ExtendedProperty.Comment("Description", ServerConnection.Text(row, 3));
    }

    public string Schema { get; private set; }

    public bool IsSystemObject { get; private set; }

    public SmoCollection<ExtendedProperty> ExtendedProperties { get; private set; }
  }

  /// <summary>
  /// A pg_proc entry; its header and body are read when first asked for.
  /// </summary>
  public abstract class Routine : NamedObject
  {
    private readonly ServerConnection con;
    private readonly string oid;
    private DataRow source;

    internal Routine(ServerConnection con, DataRow row)
    {
      this.con = con;
      oid = ServerConnection.Text(row, 0);
      Name = ServerConnection.Text(row, 1);
      IsSystemObject = ServerConnection.Flag(row, 2);
    }

    public bool IsSystemObject { get; private set; }

    // Qualified name, arguments, result (null for a procedure), language, body.
    private DataRow Source
    {
      get
      {
        if (source == null)
          source = con.Query(
            "SELECT quote_ident(n.nspname) || '.' || quote_ident(p.proname), pg_get_function_arguments(p.oid), " +
            "CASE WHEN p.prokind = 'f' THEN pg_get_function_result(p.oid) END, l.lanname, p.prosrc " +
            "FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace JOIN pg_language l ON l.oid = p.prolang " +
            "WHERE p.oid = CAST(@p0 AS oid)", oid).Rows[0];
        return source;
      }
    }

    /// <summary>
    /// The CREATE statement up to and including AS, without the body.
    /// </summary>
    public string ScriptHeader(bool forAlter)
    {
      string result = ServerConnection.Text(Source, 2);
      // With forAlter true this writes CREATE OR REPLACE, whereas SMO's ScriptHeader writes an
      // ALTER statement for that case.
      return (forAlter ? "CREATE OR REPLACE " : "CREATE ") + (result == null ? "PROCEDURE " : "FUNCTION ")
        + ServerConnection.Text(Source, 0) + "(" + ServerConnection.Text(Source, 1) + ")\n"
        + (result == null ? "" : " RETURNS " + result + "\n")
        + " LANGUAGE " + ServerConnection.Text(Source, 3) + "\nAS\n";
    }

    public string TextBody
    {
      get { return ServerConnection.Text(Source, 4); }
    }
  }

  public class StoredProcedure : Routine
  {
    internal StoredProcedure(ServerConnection con, DataRow row) : base(con, row) { }
  }

  public class UserDefinedFunction : Routine
  {
    internal UserDefinedFunction(ServerConnection con, DataRow row) : base(con, row) { }
  }

  public class User : NamedObject
  {
    private readonly ServerConnection con;

    internal User(ServerConnection con, DataRow row)
    {
      this.con = con;
      Name = ServerConnection.Text(row, 0);
      DefaultSchema = ServerConnection.Text(row, 1);
    }

    // Only login roles with CONNECT on the database are users.
    public bool HasDBAccess { get { return true; } }

    public string DefaultSchema { get; private set; }

    public string Login { get { return Name; } }

    /// <summary>
    /// LoginType and UserType always give SqlLogin here, and Login is just the role's own name,
    /// whereas SMO reports the user's actual login and kind.
    /// </summary>
    public LoginType LoginType { get { return LoginType.SqlLogin; } }

    public UserType UserType { get { return UserType.SqlLogin; } }

    public bool IsMember(string role)
    {
      return ServerConnection.Flag(con.Query("SELECT pg_has_role(@p0, @p1, 'MEMBER')::int", Name, role).Rows[0], 0);
    }
  }

  public class DatabaseRole : NamedObject
  {
  }
}
