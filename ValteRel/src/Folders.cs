using System.Collections;

namespace ValteRel
{
	/// <summary>
	/// A collection of folders in a query.
	/// </summary>
	public  class Folders : SQCollection
	{
		public Folders(object folders) : base(folders)
		{}

		/// <summary>
		/// Returns a Folder object from the collection using the Folder name as an index.
		/// </summary>
		/// <Item>
		/// <key>Object name</key>
		/// <data>Object - a Folder object or Null</data>
		/// </Item>
		/// NOTE: When passing a string, the Item name string is case sensitve (ie, only
		/// a field named CUSTOMER_ID will be returned if you specifiy CUSTOMER_ID while a
		/// call to a Item named customer_id or Customer_ID) would fail. If you are not sure of
		/// name of the item you are looking for, consider using the numeric ID of the item
		/// as a better way to get at the item you're retrieving.
		///
		/// /// <param name="itemName">Named of the Folder object to reference.</param>
		/// <returns>Folder of the requested itemName or null.
		/// </returns>
		public new Folder Item( string itemName )
		{
			object result = base.Item(itemName);

			// A miss returns null whether the COM side gives null or DBNull.
			if ( result != null && result != System.DBNull.Value )
			{
				return new Folder(result);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a Folder object from the collection using the index passed in.
		/// </summary>
		/// <Item>
		/// <key>Object index</key>
		/// <data>Object - a Folder object or Null</data>
		/// </Item>
		/// <param name="index">Positive integer from zero to Count-1</param>
		/// <returns>Folder of the requested index or null.
		/// </returns>
		public new Folder Item( int index )
		{

			object obj = base.Item(index);

			if ( obj != null && obj != System.DBNull.Value )
			{
				return new Folder(obj);
			}
			else
			{
				return null;
			}

		}

		/// <summary>
		/// Indexer. Returns a specific Folder object  by index. To be used like an array.
		/// </summary>
		/// <param name="index">Index of the Folder to return (positive integer from zero to Count-1).</param>
		/// <returns>Folder of the requested index or null.
		/// </returns>
		[System.Runtime.CompilerServices.IndexerName("Array")]
		public Folder this[ int index ]
		{
	    	get
			{
				// Out-of-range indexes throw here instead of returning null.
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
			// Count is re-read every step, so the loop follows changes to the collection.
			for ( int i = 0 ; i < this.Count ; i++ )
			{
				yield return this.Item( i );
			}
		}
	}
}
