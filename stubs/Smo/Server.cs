// Stands in for Microsoft.SqlServer.Management.Smo.Server and ServerInformation (SMO): the
// server's facts come from the SQL Server stand-in's xp_msver and the connection's version.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Smo
{
  public class Server
  {
    private Dictionary<string, DataRow> msver;

    public Server(ServerConnection serverConnection)
    {
      ConnectionContext = serverConnection;
      Information = new ServerInformation(this);
      Databases = new SmoCollection<Database>(() => serverConnection
        .Query("SELECT datname FROM pg_database WHERE datallowconn AND NOT datistemplate ORDER BY datname")
        .Rows.Cast<DataRow>().Select(r => new Database(this, ServerConnection.Text(r, 0))).ToList());
    }

    public ServerConnection ConnectionContext { get; private set; }

    public SmoCollection<Database> Databases { get; private set; }

    public ServerInformation Information { get; private set; }

    /// <summary>
    /// The server as the user named it in the connection string.
    /// </summary>
    public string Name
    {
      get { return ConnectionContext.SqlConnectionObject.DataSource; }
    }

    public string NetName
    {
      get { return MsVer("ServerName", 3); }
    }

    public string ComputerNamePhysicalNetBIOS
    {
      get { return MsVer("ServerName", 3); }
    }

    public string VersionString
    {
      get
      {
        ConnectionContext.Open();
        return ConnectionContext.SqlConnectionObject.ServerVersion;
      }
    }

    public int VersionMajor
    {
      get { return int.Parse(VersionString.Split('.')[0]); }
    }

    public long PhysicalMemoryUsageInKB
    {
      get { return long.Parse(MsVer("PhysicalMemoryInUseKB", 2)); }
    }

    /// <summary>
    /// A field of the named xp_msver row: 2 is Internal_Value, 3 is Character_Value.
    /// </summary>
    internal string MsVer(string name, int column)
    {
      if (msver == null)
        msver = ConnectionContext.Query("xp_msver").Rows.Cast<DataRow>()
          .ToDictionary(r => ServerConnection.Text(r, 1));
      return ServerConnection.Text(msver[name], column);
    }
  }

  public class ServerInformation
  {
    private readonly Server server;

    internal ServerInformation(Server server)
    {
      this.server = server;
    }

    public string OSVersion
    {
      get { return server.MsVer("WindowsVersion", 3); }
    }

    public string Platform
    {
      get { return server.MsVer("Platform", 3); }
    }

    public int Processors
    {
      get { return int.Parse(server.MsVer("ProcessorCount", 2)); }
    }

    /// <summary>
    /// The machine's memory in MB.
    /// </summary>
    public int PhysicalMemory
    {
      get { return int.Parse(server.MsVer("PhysicalMemory", 2)); }
    }
  }
}
