using System.Reflection;

namespace ValteRel
{
	/// <summary>
	/// Fields define the output columns that are requested from the result set of a database query.
	/// </summary>
	public class Field : SQItem
	{
		public Field(  object field ) : base ( field )
		{}

		/// <summary>
		/// The alias for the field.
		/// </summary>
		public string Alias
		{
			get
			{
				// Read-only; the alias is set on the COM side.
				return ( string ) ReflectionService.GetProperty( _comItem, "Alias" );
			}
		}

		/// <summary>
		/// Specifies whether InfoMaker will look up the values of the field in a table when
		/// displaying the field.  Values for the field are either returned from a query embedded
		/// in the value method or listed in a drop-down list on demand.
		/// </summary>
		public bool AllowValues
		{
			get
			{
				return ( bool ) ReflectionService.GetProperty( _comItem, "AllowValues" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "AllowValues", value );
			}
		}

		/// <summary>
		/// Property indicating whether this field is an equation created by the design environment that is not
		/// written into the query statement.
		/// </summary>
		public bool Calculated
		{
			get
			{
				return ( bool ) ReflectionService.GetProperty( _comItem, "Calculated" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Calculated", value );
			}
		}

		/// <summary>
		/// A text string giving a more descriptive label for the field than that supplied by its name.  Some data source providers will return the
		/// value of Caption when requesting the column metadata.
		/// </summary>
		public string Caption
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Caption" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Caption", value );
			}
		}

		/// <summary>
		/// Developer comment about this item.
		/// </summary>
		public string Comment
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Comment" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Comment", value );
			}
		}

		/// <summary>
		/// The number of decimal places for a numeric field.
		/// </summary>
		public int Decimals
		{
			get
			{
				// Unboxed to int, so a COM value of another numeric type throws.
				return ( int ) ReflectionService.GetProperty( _comItem, "Decimals" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Decimals", value );
			}
		}

		/// <summary>
		/// Property indicating whether this field was input only, exactly as specified, from a set indicated by a comma-separated list of values with no quoting.
		/// This property is considered obsolete, as Criteria and Sort Descending are now specified at the FilterCondition and Sort level respectively.
		/// </summary>
		public bool Exact
		{
			get
			{
				return ( bool ) ReflectionService.GetProperty( _comItem, "Exact" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Exact", value );
			}
		}

		/// <summary>
		/// Specifies an expression used to calculate a field.
		/// </summary>
		public string Expression
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Expression" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Expression", value );
			}
		}

		/// <summary>
		/// Indicates whether the column is marked as a favorite.
		/// </summary>
		public bool Favorite
		{
			get
			{
				return ( bool ) ReflectionService.GetProperty( _comItem, "Favorite" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Favorite", value );
			}
		}

		/// <summary>
		/// Indicates the list of database columns specified by a table pages Answer pattern.
		/// </summary>
		public string FieldList
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "FieldList" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "FieldList", value );
			}
		}

		/// <summary>
		/// Property indicating the name of this field as defined by its source.
		/// </summary>
		public string FieldName
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "FieldName" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "FieldName", value );
			}
		}

		/// <summary>
		/// Indicates whether this column can be used in the entry generation form.
		/// </summary>
		public bool Filterable
		{
			get
			{
				return ( bool ) ReflectionService.GetProperty( _comItem, "Filterable" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Filterable", value );
			}
		}

		/// <summary>
		/// The format mask used to display the field value.
		/// </summary>
		public string Format
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Format" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Format", value );
			}
		}

		/// <summary>
		/// The heading that will be used for the field in Microsoft Excel generated output.
		/// </summary>
		public string Heading
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Heading" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Heading", value );
			}
		}

		/// <summary>
		/// The length of the field.
		/// </summary>
		public int Length
		{
			get
			{
				return ( int ) ReflectionService.GetProperty( _comItem, "Length" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Length", value );
			}
		}

		/// <summary>
		/// Indicates the position of the field in the left to right order of SELECT clause.
		/// </summary>
		public int Order
		{
			get
			{
				// Read-only here; the position is decided on the COM side.
				return ( int ) ReflectionService.GetProperty( _comItem, "Order" );
			}
		}

		/// <summary>
		/// Can be used to specify values of an argument in the field collection after a blank comma in the column list that are required by a provider.
		/// Normally this will store the SQL Data type information that Visual Foxpro requires to Create Tables With.
		/// </summary>
		public string Other
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Other" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Other", value );
			}
		}

		/// <summary>
		/// Property indicating the length to be used when the field is shown. This will override the Length only when it reports out because the selected DataSource reports a decimal length instead of the number of bytes.
		/// </summary>
		public int OutputLength
		{
			get
			{
				return ( int ) ReflectionService.GetProperty( _comItem, "OutputLength" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "OutputLength", value );
			}
		}

		/// <summary>
		/// The output data type of the field expected by the report and entry forms. The valid values are:
		/// B, C, D, G, I, L, M, N, Q, T, V, W, Y
		/// </summary>
		public string OutputType
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "OutputType" );
			}
			set
			{
				// Single-letter codes only; "c" and " C " are accepted, null throws
				// NullReferenceException.
				switch ( value.ToUpper().Trim() )
				{
					 case "W":
		            case "C":
		            case "Y":
		            case "D":
		            case "T":
		            case "B":
		            case "G":
		            case "I":
		            case "L":
		            case "M":
		            case "N":
		            case "V":
		            case "Q":
		            	// Only trimmed; the original case goes to the COM object.
		            	ReflectionService.SetProperty( _comItem, "OutputType", value.Trim() );
		            	break;
		            default:
		            	// The message lists the same thirteen codes as the case labels above.
		            	throw new System.ArgumentException( string.Format( "OutputType must be one of: {0}" , "W,C,Y,D,T,B,G,I,L,M,N,V,Q" ) );
				}
			}
		}

		/// <summary>
		/// The InfoMaker picture mask used to display the contents of the text field. This is different from Format which is a VFP format, not a PB format.
		/// </summary>
		public string Picture
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Picture" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Picture", value );
			}
		}

		/// <summary>
		/// Indicates whether the column should be available for inclusion in a finished report.
		/// </summary>
		public bool Reportable
		{
			get
			{
				return ( bool ) ReflectionService.GetProperty( _comItem, "Reportable" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Reportable", value );
			}
		}

		/// <summary>
		/// Indicates whether the column is only visible to certain specified users.
		/// </summary>
		public string Roles
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Roles" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Roles", value );
			}
		}

		/// <summary>
		/// Indicates whether this column can show up as an ORDER BY clause component.. Previously this would determine whether something would get sort identifiers automatically.
		/// </summary>
		public bool Sortable
		{
			get
			{
				return ( bool ) ReflectionService.GetProperty( _comItem, "Sortable" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Sortable", value );
			}
		}

		/// <summary>
		/// Used to signify that a call to GetNativeExpression was required. This is an indicator that an expression in a SQ query is being used as an output column. In some cases (VFP), this can cause a giant mess unless it is dealt with quickly. So this turned into the SQExpression flag.
		/// </summary>
		public bool SQExpression
		{
			get
			{
				return ( bool ) ReflectionService.GetProperty( _comItem, "SQExpression" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "SQExpression", value );
			}
		}

		/// <summary>
		/// Returns the FieldName
		/// </summary>
		public override string ToString()
		{
			// Returns whatever the COM getter gives, which may be null.
			return FieldName;
		}

		/// <summary>
		/// This property is considered obsolete. The property OutputType should now be used. However if this property and OutputType are both set at once, the OutputType value will take priority.
		/// </summary>
		public string Type
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Type" );
			}
			set
			{
				// Uses the same thirteen codes as OutputType, so the two stay interchangeable as
				// far as this check goes.
				switch ( value.ToUpper().Trim() )
				{
					 case "W":
		            case "C":
		            case "Y":
		            case "D":
		            case "T":
		            case "B":
		            case "G":
		            case "I":
		            case "L":
		            case "M":
		            case "N":
		            case "V":
		            case "Q":
		            	// Writes "Type" only; OutputType is not touched here.
		            	ReflectionService.SetProperty( _comItem, "Type", value.Trim() );
		            	break;
		            default:
		            	throw new System.ArgumentException( string.Format( "Type must be one of: {0}" , "W,C,Y,D,T,B,G,I,L,M,N,V,Q" ) );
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
		/// Contains a SQL select statement embedded in a Lookup Field.
		/// </summary>
		public string ValuesMethod
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "ValuesMethod" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "ValuesMethod", value );
			}
		}

		/// <summary>
		/// The version of the underlying schema at the time the query was saved. Used to check for consistency errors.
		/// </summary>
		public string Version
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Version" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "Version", value );
			}
		}
	}
}
