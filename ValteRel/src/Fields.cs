using System.Collections;
using System.Reflection;

namespace ValteRel
{
	/// <summary>
	/// Collection of Field objects specifies the Fields of tables
	/// included in a query or the calculated fields created in
	/// an InfoMaker query.
	/// </summary>
	public  class Fields : SQCollection
	{
		public Fields(object fields) : base(fields)
		{}

		/// <summary>
		/// Adds a new Field object to the collection and created a Field object with the
		/// specified name.
		/// </summary>
		/// <param name="itemName">Name of the item to create.</param>
		/// <returns>A new Field object.</returns>
		public new Field AddItem( string itemName )
		{
			// The base AddItem result is wrapped without a null or DBNull check, unlike Item.
			return new Field( base.AddItem( itemName ) );
		}

		/// <summary>
		/// Adds a clone of the specified Field object to the collection and creates a Field object with the
		/// specified name.
		/// </summary>
		/// <param name="Item">The Field object to clone.</param>
		/// <returns>A new Field object.</returns>
		public Field AddItem( Field Item )
		{
			// The clone is added under the source Field's own FieldName, so the new entry has the
			// same name as the one cloned.
			return new Field( ReflectionService.CallMethod( _comItem, "AddItem", new object[] { Item.UnderlyingItem , Item.FieldName } ) );
		}

		/// <summary>
		/// Specifies a filter used when displaying Field objects.
		/// </summary>
		public string AliasFilter
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _comItem, "AliasFilter" );
			}
			set
			{
				ReflectionService.SetProperty( _comItem, "AliasFilter", value );
			}
		}

		/// <summary>
		/// Returns a Field object from the collection using the Field name as an index.
		/// </summary>
		/// <key>Object name</key>
		/// <data>Object - a Field object or Null</data>
		/// NOTE: When passing a string, the Item name string is case sensitve (ie, only
		/// a field named CUSTOMER_ID will be returned if you specifiy CUSTOMER_ID while a
		/// call to a Item named customer_id or Customer_ID) would fail. If you are not sure of
		/// name of the item you are looking for, consider using the numeric ID of the item
		/// as a better way to get at the item you're retrieving.
		///
		/// /// <param name="itemName">Named of the Field object to reference.</param>
		/// <returns>Field of the requested itemName or null.
		/// </returns>
		public new Field Item( string itemName )
		{
			object result = base.Item(itemName);

			// Both null and DBNull from the COM lookup are treated as not found.
			if ( result != null && result != System.DBNull.Value )
			{
				return new Field(result);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a Field object from the collection using the index passed in.
		/// </summary>
		/// <key>Object index</key>
		/// <data>Object - a Field object or Null</data>
		/// <param name="index">Positive integer from zero to Count-1</param>
		/// <returns>Field of the requested index or null.
		/// </returns>
		public new Field Item( int index )
		{

			object obj = base.Item(index);

			if ( obj != null && obj != System.DBNull.Value )
			{
				return new Field(obj);
			}
			else
			{
				return null;
			}

		}

		/// <summary>
		/// Indexer. Returns a specific Field object  by index. To be used like an array.
		/// </summary>
		/// <param name="index">Index of the Field to return (positive integer from zero to Count-1).</param>
		/// <returns>Field of the requested index or null.
		/// </returns>
		[System.Runtime.CompilerServices.IndexerName("Array")]
		public Field this[ int index ]
		{
	    	get
			{
				// Out-of-range indexes throw here, while Item(int) would return null for the same
				// index.
				if ( index < 0 || index >= Count )
				{
					throw new System.ArgumentOutOfRangeException();
				}
				return this.Item( index ) ;
			}
		}

		/// <summary>
		/// Wraps the enumerator of the underlying collection.
		/// </summary>
		public override System.Collections.IEnumerator GetEnumerator()
		{
			// Each step calls Item(i), so a slot returning null or DBNull yields a null element.
			for ( int i = 0 ; i < this.Count ; i++ )
			{
				yield return this.Item( i );
			}
		}
	}
}
