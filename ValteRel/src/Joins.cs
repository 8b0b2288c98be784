using System.Collections;

namespace ValteRel
{
	/// <summary>
	/// Joins collection contains relationships between the data objects being tracked. A
	/// Join might exist between two tables or two views, for example.
	/// </summary>
	public  class Joins : SQCollection
	{
		public Joins(object joins) : base(joins)
		{}

		/// <summary>
		/// Adds a new Join object to the collection and created a Join object with the
		/// specified name.
		/// </summary>
		/// <param name="itemName">Name of the item to create.</param>
		/// <returns>A new Join object.</returns>
		public new Join AddItem( string itemName )
		{
			// Wrapped without a null or DBNull check.
			return new Join( base.AddItem( itemName ) );
		}

		/// <summary>
		/// Returns a Join object from the collection using the Join name as an index.
		/// </summary>
		/// <Item>
		/// <key>Object name</key>
		/// <data>Object - a Join object or Null</data>
		/// </Item>
		/// NOTE: When passing a string, the Item name string is case sensitve (ie, only
		/// a field named CUSTOMER_ID will be returned if you specifiy CUSTOMER_ID while a
		/// call to a Item named customer_id or Customer_ID) would fail. If you are not sure of
		/// name of the item you are looking for, consider using the numeric ID of the item
		/// as a better way to get at the item you're retrieving.
		///
		/// /// <param name="itemName">Named of the Join object to reference.</param>
		/// <returns>Join of the requested itemName or null.
		/// </returns>
		public new Join Item( string itemName )
		{
			object result = base.Item(itemName);

			// A miss comes back as null or DBNull; both give null.
			if ( result != null && result != System.DBNull.Value )
			{
				return new Join(result);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a Join object from the collection using the index passed in.
		/// </summary>
		/// <Item>
		/// <key>Object index</key>
		/// <data>Object - a Join object or Null</data>
		/// </Item>
		/// <param name="index">Positive integer from zero to Count-1</param>
		/// <returns>Join of the requested index or null.
		/// </returns>
		public new Join Item( int index )
		{

			object obj = base.Item(index);

			if ( obj != null && obj != System.DBNull.Value )
			{
				return new Join(obj);
			}
			else
			{
				return null;
			}

		}

		/// <summary>
		/// Indexer. Returns a specific Join object  by index. To be used like an array.
		/// </summary>
		/// <param name="index">Index of the Join to return (positive integer from zero to Count-1).</param>
		/// <returns>Join of the requested index or null.
		/// </returns>
		[System.Runtime.CompilerServices.IndexerName("Array")]
		public Join this[ int index ]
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
		/// Wraps the enumerator of the underlying collection.
		/// </summary>
		public override System.Collections.IEnumerator GetEnumerator()
		{
			// Items are fetched by index on each step, so a changing Count changes how far the
			// loop goes.
			for ( int i = 0 ; i < this.Count ; i++ )
			{
				yield return this.Item( i );
			}
		}
	}
}
