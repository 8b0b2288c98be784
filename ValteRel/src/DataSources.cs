using System.Collections;

namespace ValteRel
{
	/// <summary>
	/// Collection of DataSource objects specifying the OLE DB, ODBC, ADO, and Web Service DataSources.
	/// </summary>
	public  class DataSources : SQCollection
	{
		public DataSources(object datasources) : base(datasources)
		{}

		/// <summary>
		/// Adds a new data source to the collection.
		/// </summary>
		/// <param name="Type">The type of the data source.</param>
		/// <param name="ItemName">The unique name of the data source.</param>
		/// <remarks>
		/// Will throw an exception if the ItemName already exists.
		/// </remarks>
		/// <returns>A new DataSource object.</returns>
		public DataSource AddItem( string Type , string ItemName )
		{
			// The check upper-cases and trims, so "odbc " passes; a null Type throws
			// NullReferenceException before the check.
			switch ( Type.ToUpper().Trim() )
			{
			 case "VFP":
			 case "ODBC":
			 case "ADO":
			 case "WEBSERVICE":
			 case "SQLXML":
			 case "TEXT":
			 case "":
				// Only the trimmed value is passed, with its original casing kept, so the COM
				// object sees "odbc" rather than "ODBC".
				return new DataSource( ReflectionService.CallMethod( _comItem, "AddItem", new object[] { Type.Trim() , ItemName } ) );
			 default:
				// Blank is accepted by the "" case above, so an all-whitespace Type also reaches
				// AddItem.
				throw new System.ArgumentException( string.Format( "Parameter 'type' must be one of: {0} or blank" , "VFP,ODBC,ADO,WEBSERVICE,SQLXML,TEXT") );
			}
		}

		/// <summary>
		/// Returns a specific DataSource object.
		/// </summary>
		/// <param name="itemName">Name of the datasource.</param>
		/// <returns>DataSource of the requested itemName or null.
		/// </returns>
		public new DataSource Item( string itemName )
		{
			object result = base.Item(itemName);

			// The COM side can report a missing item as DBNull as well as null; both map to null
			// here.
			if ( result != null && result != System.DBNull.Value )
			{
				return new DataSource(result);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a specific DataSource object by index.
		/// </summary>
		/// <credits>Returns a specific DataSource object by index.</credits>
		/// <param name="index">Index of the datasource
		/// (positive integer from zero to Count-1).</param>
		/// <returns>DataSource of the requested index or null.
		/// </returns>
		public new DataSource Item( int index )
		{
			object obj = base.Item(index);

			if ( obj != null && obj != System.DBNull.Value )
			{
				return new DataSource(obj);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Indexer. Returns a specific DataSource object  by index. To be used like an array.
		/// </summary>
		/// <param name="index">Index of the item to return (positive integer from zero to Count-1).</param>
		/// <returns>DataSource of the requested index or null.
		/// </returns>
		[System.Runtime.CompilerServices.IndexerName("Array")]
		public DataSource this[ int index ]
		{
	    	get
			{
				// Bounds are checked before the COM call, so out-of-range indexes throw here
				// instead of returning null like Item(int).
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
			// Count is re-read on every pass, so items added or removed during enumeration change
			// how far it goes.
			for ( int i = 0 ; i < this.Count ; i++ )
			{
				yield return this.Item( i );
			}
		}
	}
}
