using System.Reflection;

namespace ValteRel
{
	/// <summary>
	/// The definition of a condition that comprises the selection criteria for the query.
	/// </summary>
	public class FilterCondition : SQItem
	{
		public FilterCondition(  object filterCondition ) : base ( filterCondition )
		{}

		/// <summary>
		/// Specifies if you want to be prompted for the value at run time.
		/// </summary>
		public bool AskAtRunTime
		{
			get
			{
				return ( bool ) ReflectionService.GetProperty( _comItem, "AskAtRunTime" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "AskAtRunTime", value );
			}
		}

		/// <summary>
		/// Specifies whether the expression should be treated case sensitively.
		/// </summary>
		public bool CaseSensitive
		{
			get
			{
				return ( bool ) ReflectionService.GetProperty( _comItem, "CaseSensitive" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "CaseSensitive", value );
			}
		}

		/// <summary>
		/// The physical condition as it appears after the WHERE predicate in the generated SQL.
		/// </summary>
		public string Condition
		{
			get
			{
				// Read-only; the text is produced by the COM object.
				return ( string ) ReflectionService.GetProperty( _comItem, "Condition" );
			}
		}

		/// <summary>
		/// The connection point into the previous FilterCondition. Valid entries are AND or OR.
		/// </summary>
		public string Connection
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Connection" );
			}
			set
			{
				// Not validated here, unlike Operator and ValueType.
				ReflectionService.SetProperty( _comItem, "Connection", value );
			}
		}

		/// <summary>
		/// The display written to the query file, which is a human readable version of the condition.
		/// </summary>
		public string Display
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Display" );
			}
		}

		/// <summary>
		/// Specifies the Field name of the FilterCondition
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
		/// Obtain a ref to the Field object in the dataEngine (SFQD.Fields.Item( Me.FieldName ))
		/// </summary>
		/// <credits>Obtain a ref to the Field object in the dataEngine</credits>
		/// <param name="dataEngine">
		/// Instance of a DataEngine.
		/// If you call this before the underlying DataEngine exists in COM,
		/// this is a reference that you need to pass.
		/// </param>
		public Field GetFieldObject( DataEngine dataEngine )
		{
			// Name lookup is case sensitive and returns null when no Field matches.
			return dataEngine.Fields.Item(this.FieldName);
		}

		public bool IncludeInDisplay
		{
			get
			{
				return ( bool ) ReflectionService.GetProperty( _comItem, "IncludeInDisplay" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "IncludeInDisplay", value );
			}
		}

		/// <summary>
		/// Specifies a criteria comparator namely:
		/// 'EQUALS',
		/// 'NOT EQUALS','IS NOT EQUAL',
		/// 'BEGINS WITH','NOT BEGINS WITH','DOES NOT BEGIN WITH',
		/// 'CONTAINS',
		/// 'NOT CONTAINS','DOES NOT CONTAIN',
		/// 'GREATER THAN','IS GREATER THAN',
		/// 'GREATER THAN OR EQUAL','IS GREATER THAN OR EQUAL',
		/// 'LESS THAN','IS LESS THAN',
		/// 'LESS THAN OR EQUAL','IS LESS THAN OR EQUAL',
		/// 'BETWEEN','IS BETWEEN',
		/// 'NOT BETWEEN','IS NOT BETWEEN','NOT IS BETWEEN',
		/// 'IS ONE OF',
		/// 'IS NOT ONE OF','NOT IS ONE OF',
		/// 'IS KNOWN',
		/// 'IS UNKNOWN',
		/// 'IS BLANK',
		/// 'NOT IS BLANK'.'IS NOT BLANK',
		/// 'IS YES',
		/// 'IS NO'
		/// </summary>
		public string Operator
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "Operator" );
			}
			set
			{
				// A null value throws NullReferenceException; the comparison ignores case and
				// surrounding spaces.
				switch ( value.ToUpper().Trim() )
				{
					 case "EQUALS":
					 case "NOT EQUALS":
					 case "IS NOT EQUAL":
					 case "BEGINS WITH":
					 case "NOT BEGINS WITH":
					 case "DOES NOT BEGIN WITH":
					 case "CONTAINS":
					 case "NOT CONTAINS":
					 case "DOES NOT CONTAIN":
					 case "GREATER THAN":
					 case "IS GREATER THAN":
					 case "GREATER THAN OR EQUAL":
					 case "IS GREATER THAN OR EQUAL":
					 case "LESS THAN":
					 case "IS LESS THAN":
					 case "LESS THAN OR EQUAL":
					 case "IS LESS THAN OR EQUAL":
					 case "BETWEEN":
					 case "IS BETWEEN":
					 case "NOT BETWEEN":
					 case "IS NOT BETWEEN":
					 case "NOT IS BETWEEN":
					 case "IS ONE OF":
					 case "IS NOT ONE OF":
					 case "NOT IS ONE OF":
					 case "IS KNOWN":
					 case "IS UNKNOWN":
					 case "IS BLANK":
					 case "NOT IS BLANK":
					 case "IS NOT BLANK":
					 case "IS YES":
					 case "IS NO":
		            	// Only the trimmed value is written, with its casing unchanged.
		            	ReflectionService.SetProperty( _comItem, "Operator", value.Trim() );
		            	break;
		           default:
		            	// The message omits some accepted synonyms such as "IS NOT EQUAL" and
		            	// "DOES NOT CONTAIN", so it is not the full list.
		            	throw new System.ArgumentException( string.Format( "Operator must be one of: {0}" , "EQUALS,NOT EQUALS,BEGINS WITH,NOT BEGINS WITH,CONTAINS,NOT CONTAINS,GREATER THAN,GREATER THAN OR EQUAL,LESS THAN,LESS THAN OR EQUAL,BETWEEN,IS BETWEEN,NOT BETWEEN,IS NOT BETWEEN,NOT IS BETWEEN,IS ONE OF,NOT IS ONE OF,IS NOT ONE OF,IS KNOWN,IS UNKNOWN,IS BLANK,NOT IS BLANK,IS NOT BLANK,IS YES,IS NO" ) );
				}
			}
		}

		/// <summary>
		/// Returns the value of condition as it appears in the statement.
		/// </summary>
		public override string ToString()
		{
			return Condition;
		}

		/// <summary>
		/// Returns the collection of Values defined for this FilterCondition.
		/// </summary>
		public SQCollection Values
		{
			get
			{
				// A new wrapper is made on each access around the COM Values object.
				return new SQCollection( ReflectionService.GetProperty( _comItem, "Values" ) );
			}
		}

		/// <summary>
		/// Specifies the data type for the right side of the criteria. Valid entries are
		/// 'VALUE','FIELD','EXPRESSION'
		/// </summary>
		public string ValueType
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "ValueType" );
			}
			set
			{
				// Same normalisation as Operator; blank is rejected.
				switch ( value.ToUpper().Trim() )
				{

					case "VALUE":
		            case "FIELD":
		            case "EXPRESSION":
		            	ReflectionService.SetProperty( _comItem, "ValueType", value.Trim() );
		            	break;
		            default:
		            	throw new System.ArgumentException( string.Format( "ValueType must be one of: {0}" , "VALUE,FIELD,EXPRESSION" ) );
				}
			}
		}
	}
}
