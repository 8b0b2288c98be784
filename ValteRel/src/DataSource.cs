using System.Reflection;

namespace ValteRel
{
	/// <summary>
	/// Specifies the OLE DB, ODBC, ADO, and Web Service DataSources for a query.
	/// </summary>
	public class DataSource : SQItem
	{
		public DataSource(  object datasource ) : base ( datasource )
		{}

		/// <summary>
		/// Performs the connection (only for VFP,ODBC,ADO,WS datasources)
		/// </summary>
		public bool Connect()
		{
			// The cast assumes the COM method returns a boolean; any other result type throws
			// InvalidCastException.
			return ( bool ) ReflectionService.CallMethod( _comItem, "Connect", null );
		}

		/// <summary>
		/// Database name is used to specify a database if the Datasource is an ODBC Datasource or ADO Datasource to a server database (i.e. SQL Server, Oracle, etc.).
		/// </summary>
		/// <credits>Used to specify a database if the Datasource is an ODBC
		/// or ADO DataSource to a server database (i.e. SQL Server, Oracle,
		/// etc.).</credits>
		public string Database
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Database" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Database", value );
			}
		}

		/// <summary>
		/// The location of the data set the query will execute against.
		/// </summary>
		/// <credits>The location of the data set the query will execute against.</credits>
		public string Datasource
		{
			get
			{
				// The wrapper property is named Datasource but reads the COM property
				// "DataSource"; the names differ only in case.
				return ( string ) ReflectionService.GetProperty( _comItem, "DataSource" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "DataSource", value );
			}
		}

		/// <summary>
		/// Developer comment about this item
		/// </summary>
		public string Description
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Description" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Description", value );
			}
		}

		/// <summary>
		/// Performs the disconnection (only for ODBC and ADO datasources)
		/// </summary>
		public bool Disconnect()
		{
			// Like Connect, the result is unboxed straight to bool, so a null or non-boolean
			// return throws.
			return ( bool ) ReflectionService.CallMethod( _comItem, "Disconnect", null );
		}

		/// <summary>
		/// Returns the Datasource.
		/// </summary>
		public override string ToString()
		{
			// ToString goes through the COM getter, so it can return null when no data source is
			// set.
			return Datasource;
		}

		/// <summary>
		/// Specifies the type of datasource. Valid types are VFP,ODBC,ADO,WEBSERVICE,SQLXML,TEXT and blank.
		/// </summary>
		public string Type
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Type" );
			}
			set
			{
				// Same allowed list as DataSources.AddItem; a null value throws
				// NullReferenceException before validation.
				switch ( value.ToUpper().Trim() )
				{
					 case "VFP":
		            case "ODBC":
		            case "ADO":
		            case "WEBSERVICE":
		            case "SQLXML":
		            case "TEXT":
		            case "":
		            	// The trimmed value keeps its casing; only the comparison is
		            	// case-insensitive.
		            	ReflectionService.SetProperty( _comItem, "Type", value.Trim() );
		            	break;
		            default:
		            	throw new System.ArgumentException( string.Format( "Type must be one of: {0} or blank" , "VFP,ODBC,ADO,WEBSERVICE,SQLXML,TEXT" ) );
				}
			}
		}

		/// <summary>
		/// Optional Hook for extensibility
		/// </summary>
		public string UserDefined
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "UserDefined" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "UserDefined", value );
			}
		}

		/// <summary>
		/// Obtain or specify the handle of an ADO or ODBC connection so it can be shared within Query Designer.
		/// </summary>
		public int ConnectionHandle
		{
			get
			{
				// The handle is unboxed to int, so a COM value of another numeric type throws
				// InvalidCastException.
				return ( int ) ReflectionService.GetProperty( _comItem, "ConnectionHandle" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "ConnectionHandle", value );
			}
		}

		/// <summary>
		/// Specifies a connection string for connecting over an ADO or ODBC to a legacy OLE DB provider or an ODBC driver.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "ConnectionString" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "ConnectionString", value );
			}
		}

		/// <summary>
		/// A certified ODBC driver to connect to.
		/// </summary>
		public string Driver
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Driver" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Driver", value );
			}
		}

		/// <summary>
		/// The DSN to connect to if DataSource is an ODBC Datasource.
		/// </summary>
		public string DSN
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "DSN" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "DSN", value );
			}
		}

		/// <summary>
		/// Used to specify other keywords for connections specified as ODBC or ADO DataSources.
		/// </summary>
		public string OtherConnectInfo
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "OtherConnectInfo" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "OtherConnectInfo", value );
			}
		}

		/// <summary>
		/// Used to specify a password for a database when making an ODBC or ADO connection.
		/// </summary>
		public string Password
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Password" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Password", value );
			}
		}

		/// <summary>
		/// Used to specify a server connection when making an ODBC or ADO connection.
		/// </summary>
		public string Server
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Server" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Server", value );
			}
		}

		/// <summary>
		/// Indicates whether a connection is shared by multiple queries within Query Designer.
		/// </summary>
		public bool Shared
		{
			// Read-only here; no setter is exposed.
			get
			{
				return ( bool ) ReflectionService.GetProperty( _comItem, "Shared" );
			}
		}

		/// <summary>
		/// Specifier is used to specify a one-time Microsoft Access .mdb file for an ODBC based DataSource; to specify a Visual FoxPro table, view, local view or remote view as a Datasource; to specify an ADO connection using the OLEDB to ODBC bridge with a certified ODBC driver.
		/// </summary>
		public string Specifier
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Specifier" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Specifier", value );
			}
		}

		/// <summary>
		/// The username required to connect to a legacy OLE DB provider or an ODBC driver.
		/// </summary>
		public string UserName
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "UserName" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "UserName", value );
			}
		}

		/// <summary>
		/// Passed through without range checks; whatever the COM object accepts is stored.
		/// </summary>
		public int CommandTimeout
		{
			get
			{
				// Unboxed to int, so the COM property must return an int.
				return ( int ) ReflectionService.GetProperty( _comItem, "CommandTimeout" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "CommandTimeout", value );
			}
		}

		public int ConnectionTimeout
		{
			get
			{
				return ( int ) ReflectionService.GetProperty( _comItem, "ConnectionTimeout" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "ConnectionTimeout", value );
			}
		}

		public string Method
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Method" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Method", value );
			}
		}

		/// <summary>
		/// Stored as given; no URL format check is made here.
		/// </summary>
		public string WSDLURL
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "WSDLURL" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "WSDLURL", value );
			}
		}

		public string BaseURL
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "BaseURL" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "BaseURL", value );
			}
		}

		public bool UseTemplate
		{
			get
			{
				// Unboxed to bool, so a null from the COM side throws.
				return ( bool ) ReflectionService.GetProperty( _comItem, "UseTemplate" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "UseTemplate", value );
			}
		}
	}
}
