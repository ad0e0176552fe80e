/*
 * Holds one saved profile for the SQL Server documentation wizard: server, database, credentials,
 * connection options, the Word output path and template, and a set of boolean flags named after
 * database object kinds. The Name, SqlServer, Database, UserID and Password properties pass values
 * through Manager.Encrypt on set and Manager.Decrypt on get. The private fields therefore only
 * hold the encrypted form, while callers see plain text. Every other value is stored exactly as
 * given.
 */
using System;
using syraVo.Common;

namespace syraVo.Windows.GUI.Wizard.SqlSrvDoc
{
	/// <summary>
	/// Field-based runtime serialization copies the private fields, so on that path the five string
	/// fields are written in their encrypted form and are decrypted only when read back through the
	/// properties.
	/// </summary>
	[Serializable]
	public class Profile
	{
		private string _Name;
		public string Name {
			// Each read decrypts again and nothing caches the plain value, so repeated reads
			// repeat the work.
			get { return syraVo.Common.Functions.Manager.Decrypt(_Name); }
			set { _Name = syraVo.Common.Functions.Manager.Encrypt(value); }
		}
		
		private string _SqlServer;
		public string SqlServer {
			get { return syraVo.Common.Functions.Manager.Decrypt(_SqlServer); }
			set { _SqlServer = syraVo.Common.Functions.Manager.Encrypt(value); }
		}
		
		private string _Database;
		public string Database {
			get { return syraVo.Common.Functions.Manager.Decrypt(_Database); }
			set { _Database = syraVo.Common.Functions.Manager.Encrypt(value); }
		}
		
		private bool _IntegratedSecurity;
		public bool IntegratedSecurity {
			get { return _IntegratedSecurity; }
			set { _IntegratedSecurity = value; }
		}
		
		private bool _UsingSSL;
		public bool UsingSSL {
			get { return _UsingSSL; }
			set { _UsingSSL = value; }
		}
		
		/// <summary>
		/// Stored unchecked; a new Profile starts with 0 here and false for every bool until set.
		/// </summary>
		private int _TimeOut;
		public int TimeOut {
			get { return _TimeOut; }
			set { _TimeOut = value; }
		}
		
		private int _PacketSize;
		public int PacketSize {
			get { return _PacketSize; }
			set { _PacketSize = value; }
		}
		
		private bool _Pooling;
		public bool Pooling {
			get { return _Pooling; }
			set { _Pooling = value; }
		}
		
		private string _UserID;
		public string UserID {
			get { return syraVo.Common.Functions.Manager.Decrypt(_UserID); }
			set { _UserID = syraVo.Common.Functions.Manager.Encrypt(value); }
		}
		
		private string _Password;
		public string Password {
			get { return syraVo.Common.Functions.Manager.Decrypt(_Password); }
			set { _Password = syraVo.Common.Functions.Manager.Encrypt(value); }
		}
		
		/// <summary>
		/// Kept unencrypted, unlike the connection strings above.
		/// </summary>
		private string _SaveWordDocPath;
		public string SaveWordDocPath {
			get { return _SaveWordDocPath; }
			set { _SaveWordDocPath = value; }
		}
		
		private string _WordDocTemplateName;
		public string WordDocTemplateName {
			get { return _WordDocTemplateName; }
			set { _WordDocTemplateName = value; }
		}
		
		private bool _IsInternalWordTemplate;
		public bool IsInternalWordTemplate {
			get { return _IsInternalWordTemplate; }
			set { _IsInternalWordTemplate = value; }
		}
		
		private bool _DbObjectsStats;
		public bool DbObjectsStats {
			get { return _DbObjectsStats; }
			set { _DbObjectsStats = value; }
		}
		
		private bool _DbObjectsTables;
		public bool DbObjectsTables {
			get { return _DbObjectsTables; }
			set { _DbObjectsTables = value; }
		}
		
		private bool _DbObjectsViews;
		public bool DbObjectsViews {
			get { return _DbObjectsViews; }
			set { _DbObjectsViews = value; }
		}
		
		private bool _DbObjectSPs;
		public bool DbObjectSPs {
			get { return _DbObjectSPs; }
			set { _DbObjectSPs = value; }
		}
		
		private bool _DbObjectsUFDs;
		public bool DbObjectsUFDs {
			get { return _DbObjectsUFDs; }
			set { _DbObjectsUFDs = value; }
		}
		
		private bool _DbObjectsUsers;
		public bool DbObjectsUsers {
			get { return _DbObjectsUsers; }
			set { _DbObjectsUsers = value; }
		}
	}
}
