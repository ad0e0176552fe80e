// Stands in for Microsoft.SqlServer.Management.Common.ServerConnection (SMO): wraps the
// caller's SqlConnection and runs the stand-in's catalog queries through it.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace Microsoft.SqlServer.Management.Common
{
  public class ServerConnection
  {
    public ServerConnection(SqlConnection sqlConnection)
    {
      SqlConnectionObject = sqlConnection;
    }

    public SqlConnection SqlConnectionObject { get; private set; }

    internal void Open()
    {
      if (SqlConnectionObject.State != ConnectionState.Open)
        SqlConnectionObject.Open();
    }

    /// <summary>
    /// Runs a query whose values are passed as @p0, @p1, ... parameters.
    /// </summary>
    internal DataTable Query(string sql, params object[] values)
    {
      Open();
      using (SqlCommand cmd = new SqlCommand(sql, SqlConnectionObject))
      {
        for (int i = 0; i < values.Length; i++)
          cmd.Parameters.AddWithValue("@p" + i, values[i]);
        DataTable table = new DataTable();
        using (SqlDataReader reader = cmd.ExecuteReader())
          table.Load(reader);
        return table;
      }
    }

    internal DataSet QuerySet(string sql)
    {
      Open();
      DataSet ds = new DataSet();
      using (SqlCommand cmd = new SqlCommand(sql, SqlConnectionObject))
        new SqlDataAdapter(cmd).Fill(ds);
      return ds;
    }

    // Every value comes back as text, so these read a row's fields by their text form.
    internal static string Text(DataRow row, int column)
    {
      return row.IsNull(column) ? null : row[column].ToString();
    }

    internal static long Number(DataRow row, int column)
    {
      string s = Text(row, column);
      return s == null ? 0 : (long)decimal.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    internal static bool Flag(DataRow row, int column)
    {
      return Number(row, column) != 0;
    }
  }
}
