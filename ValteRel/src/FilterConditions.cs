using System.Collections;

namespace ValteRel
{
	/// <summary>
	/// A collection containing each of the criteria applied to the columns.
	/// </summary>
	public  class FilterConditions : SQCollection
	{
		public FilterConditions(object filterConditions) : base(filterConditions)
		{}

		/// <summary>
		/// Adds a new FilterCondition object to the collection and created a FilterCondition object with the
		/// specified blank name.
		/// </summary>
		/// <returns>A new FilterCondition object.</returns>
		public FilterCondition AddItem()
		{
			// Calls the COM AddItem with no arguments, not with an empty name.
			return new FilterCondition( ReflectionService.CallMethod( _comItem, "AddItem", null ) );
		}

		/// <summary>
		/// Adds a new FilterCondition object to the collection and created a FilterCondition object with the
		/// specified name.
		/// </summary>
		/// <returns>A new FilterCondition object.</returns>
		/// <param name="itemName">Name of the item to create.</param>
		public new FilterCondition AddItem( string itemName )
		{
			// The COM result is wrapped as-is, without the null checks Item uses.
			return new FilterCondition( base.AddItem( itemName ) );
		}

		/// <summary>
		/// Returns a FilterCondition object from the collection using the FilterCondition name as an index.
		/// </summary>
		/// <Item>
		/// <key>Object name</key>
		/// <data>Object - a FilterCondition object or Null</data>
		/// </Item>
		/// NOTE: When passing a string, the Item name string is case sensitve (ie, only
		/// a field named CUSTOMER_ID will be returned if you specifiy CUSTOMER_ID while a
		/// call to a Item named customer_id or Customer_ID) would fail. If you are not sure of
		/// name of the item you are looking for, consider using the numeric ID of the item
		/// as a better way to get at the item you're retrieving.
		///
		/// /// <param name="itemName">Named of the FilterCondition object to reference.</param>
		/// <returns>FilterCondition of the requested itemName or null.
		/// </returns>
		public new FilterCondition Item( string itemName )
		{
			object result = base.Item(itemName);

			// A missing name comes back as null or DBNull; both give null.
			if ( result != null && result != System.DBNull.Value )
			{
				return new FilterCondition(result);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a FilterCondition object from the collection using the index passed in.
		/// </summary>
		/// <Item>
		/// <key>Object index</key>
		/// <data>Object - a FilterCondition object or Null</data>
		/// </Item>
		/// <param name="index">Positive integer from zero to Count-1</param>
		/// <returns>FilterCondition of the requested index or null.
		/// </returns>
		public new FilterCondition Item( int index )
		{
			object result = base.Item(index);

			if ( result != null && result != System.DBNull.Value )
			{
				return new FilterCondition(result);
			}
			else
			{
				return null;
			}

		}

		/// <summary>
		/// Indexer. Returns a specific FilterCondition object  by index. To be used like an array.
		/// </summary>
		/// <param name="index">Index of the FilterCondition to return (positive integer from zero to Count-1).</param>
		/// <returns>FilterCondition of the requested index or null.
		/// </returns>
		[System.Runtime.CompilerServices.IndexerName("Array")]
		public FilterCondition this[ int index ]
		{
	    	get
			{
				// Throws for out-of-range indexes, where Item(int) would return null.
				if ( index < 0 || index >= Count )
				{
					throw new System.ArgumentOutOfRangeException();
				}
				return this.Item( index ) ;
			}
		}

		/// <summary>
		/// A new filtered view is made on each access; it reads the live collection when
		/// enumerated, not when created.
		/// </summary>
		public AskAtRuntimeEnumerator AskAtRuntimeOnly
		{
			get
			{
				return new AskAtRuntimeEnumerator( this );
			}
		}

		/// <summary>
		/// Wraps the enumerator of the underlying collection.
		/// </summary>
		public override System.Collections.IEnumerator GetEnumerator()
		{
			for ( int i = 0 ; i < this.Count ; i++ )
			{
				yield return this.Item( i );
			}
		}

		public class AskAtRuntimeEnumerator : System.Collections.IEnumerable
		{
			private FilterConditions _collection;
			public AskAtRuntimeEnumerator( FilterConditions collection )
			{
		        _collection = collection;
		    }

		    public System.Collections.IEnumerator GetEnumerator()
		    {
				// Count and each AskAtRunTime flag are read during iteration, so changes made
				// mid-loop are seen.
				for ( int i = 0 ; i < _collection.Count ; i++ )
				{
					// Item(i) can return null, and AskAtRunTime would then throw
					// NullReferenceException.
					FilterCondition currentCondition = _collection.Item(i);
					if ( currentCondition.AskAtRunTime )
					{
						yield return currentCondition;
					}
				}
		    }
	    }
	}
}
