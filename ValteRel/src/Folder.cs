using System.Reflection;

namespace ValteRel
{
	/// <summary>
	/// Used to provide the Repository sense of a user storing elements in
	/// a folder (like "business unit 1" or "purchasing ") and categorising those elements
	/// based on that principle.
	/// </summary>
	public class Folder
	{
		/// <summary>
		/// Folder keeps its own COM reference instead of deriving from SQItem, and it exposes only
		/// getters.
		/// </summary>
		private object _folder;
		public Folder( object  folder )
		{
			_folder = folder;
		}

		/// <summary>
		/// Specifies the date that this Folder was created.
		/// </summary>
		public System.DateTime CreatedAt
		{
			get
			{
				// Unboxed to DateTime; a null or DBNull value throws.
				return ( System.DateTime ) ReflectionService.GetProperty( _folder, "CreatedAt" );
			}
		}

		/// <summary>
		/// Specifies the user that created this Folder.
		/// </summary>
		public string CreatedBy
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _folder, "CreatedBy" );
			}
		}

		/// <summary>
		/// Name of the Folder. Entry on collections for this object.
		/// </summary>
		public string FolderName
		{
			get
			{
				return ( string ) ReflectionService.GetProperty( _folder, "FolderName" );
			}
		}

		/// <summary>
		/// Specifies if this Item has children that are not Folders.
		/// </summary>
		public bool HasChildren
		{
			get
			{
				return ( bool ) ReflectionService.GetProperty( _folder, "HasChildren" );
			}
		}

		/// <summary>
		/// Specifies if this Item has children that are Folders.
		/// </summary>
		public bool HasFolders
		{
			get
			{
				return ( bool ) ReflectionService.GetProperty( _folder, "HasFolders" );
			}
		}

		/// <summary>
		/// Specifies if this Item has a parent. Folders are normally stored in the
		/// parent's FolderID. If a ParentID is zero, this is the top level element,
		/// every other child folder will have a parent.
		/// </summary>
		public bool HasParent
		{
			get
			{
				// Reads ParentID through COM on every call; nothing is cached.
				return !( ParentID == 0 );
			}
		}

		/// <summary>
		/// ID for this Folder. Used when signaling what parent something should have.
		/// </summary>
		public int ID
		{
			get
			{
				return ( int ) ReflectionService.GetProperty( _folder, "ID" );
			}
		}

		/// <summary>
		/// Refers to the parent's FolderID used for linking child items in the tree.
		/// If there is a zero here, this is a top level tree item, any Folder defined
		/// in the tree will have a parent.
		/// </summary>
		public int ParentID
		{
			get
			{
				return ( int ) ReflectionService.GetProperty( _folder, "ParentID" );
			}
		}

		/// <summary>
		/// Returns the Name of this Folder.
		/// </summary>
		public override string ToString()
		{
			// Can return null if the COM FolderName is null.
			return FolderName;
		}
	}
}
