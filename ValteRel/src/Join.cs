using System.Reflection;

namespace ValteRel
{
	/// <summary>
	/// Add a Join between tables.
	/// </summary>
	public class Join : SQItem
	{
		public Join(  object join ) : base ( join )
		{}

		/// <summary>
		/// Child expression used in the SQL Select statement as a predicate. This can
		/// be updated to reference named fields in the ChildTable as required.
		/// </summary>
		public string ChildExpression
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "ChildExpression" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "ChildExpression", value );
			}
		}

		/// <summary>
		/// Name of the Table in a Uniquely identified Join that represents the
		/// other side of the relationship. This field is used in conjunction with
		/// ChildExpression to handle the ON portion of the UNIQUE JOIN clause.
		/// </summary>
		public string ChildTable
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "ChildTable" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "ChildTable", value );
			}
		}

		/// <summary>
		/// JoinExpression (used inside a Unique Join or a Table Pair join) is the
		/// predicate used during the query to determine how to link two tables
		/// or two views together.
		/// </summary>
		public string JoinExpression
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "JoinExpression" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "JoinExpression", value );
			}
		}

		/// <summary>
		/// Share this with other factories to add aliases and make sure that the names
		/// don't collide in there.
		/// </summary>
		public string JoinName
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "JoinName" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "JoinName", value );
			}
		}

		/// <summary>
		/// JoinType determines the WHERE or JOIN clause to produce.
		/// Valid settings:
		/// 0 - Where
		/// 1 - Join
		/// 2 - Unique Join
		/// </summary>
		public int JoinType
		{
			get
			{
				return ( int ) ReflectionService.GetProperty( _comItem, "JoinType" );
			}
			set
			{
				// Any int is passed through; the 0/1/2 range is not checked here.
				ReflectionService.SetProperty( _comItem, "JoinType", value );
			}
		}

		/// <summary>
		/// This is the expression that represents the Parent portion of the relationship.
		/// </summary>
		public string ParentExpression
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "ParentExpression" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "ParentExpression", value );
			}
		}

		/// <summary>
		/// Name of the Table in a Uniquely identified Join that represents any other end of the
		/// relationship (all but the ChildTable). This is used in conjunction with the
		/// ParentExpression to handle the other end of a ON portion of a UNIQUE JOIN clause.
		/// </summary>
		public string ParentTable
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "ParentTable" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "ParentTable", value );
			}
		}

		/// <summary>
		/// Returns the name of this Join.
		/// </summary>
		public override string ToString()
		{
			// Returns whatever the COM JoinName holds, possibly null.
			return JoinName;
		}

		/// <summary>
		/// 'The version of the underlying schema element at the time the query was saved. Used to check for consistency errors.'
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

		/// <summary>
		/// 'Used to point to a graphical display user interface position of something in a grid or list.'
		/// </summary>
		public int Weight
		{
			get
			{
				return ( int ) ReflectionService.GetProperty( _comItem, "Weight" );
			}
			set
			{
				// Passed through unchecked; the meaning of the number is left to the COM side.
				ReflectionService.SetProperty( _comItem, "Weight", value );
			}
		}
	}
}
