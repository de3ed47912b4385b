using System;
using System.Collections;

namespace RalroNo.DBPF.IO
{
	/// <summary>
	/// Specifies a file ID to be used in file type definitions.
	/// </summary>

	public struct FileID
	{
		/// <summary>
		/// The data included or excluded.
		/// </summary>
		public byte[] id;
		/// <summary>
		/// Whether this ID should be excluded (true) or included (false)
		/// </summary>
		public bool exclude;
		/// <summary>
		/// The starting position in the file at which the data should be compared.
		/// </summary>
		public int start;
		/// <summary>
		/// The length of the data to be compared.
		/// </summary>
		public int len;

		/// <summary>
		/// This FileID would mean that no data should be included or excluded.
		/// </summary>
		
		public static FileID Empty
		{
			get
			{
				FileID fid;
				fid.id = new byte[0];
				fid.start = 0;
				fid.len = 0;
				// Empty carries exclude set to true, unlike Any. The parser starts from Empty and
				// does not change exclude, so parsed IDs keep exclude true.
				fid.exclude = true;
				return fid;
			}
		}

		/// <summary>
		/// This FileID is rendered useless.
		/// </summary>

		public static FileID Any
		{
			get
			{
				FileID fid;
				fid.id = new byte[0];
				// A start and len of -1 distinguish Any from Empty and from parsed IDs.
				fid.start = -1;
				fid.len = -1;
				fid.exclude = false;
				
				return fid;
			}
		}

		public override bool Equals(object obj)
		{
			Type t = obj.GetType();
			if( t == typeof( FileID ) )
			{
				FileID f = (FileID) obj;
				return this == f;
			}
			else
				return base.Equals (obj);
		}

		public bool CompareToBytes( byte[] data )
		{
			// Only an exact length match can succeed; start and len are not used here.
			if( data.Length == this.id.Length )
			{
				for( int i = 0; i < data.Length; ++i )
					if( data[ i ] != this.id[ i ] ) return false;
				return true;
			}
			else
				return false;
		}

		public override int GetHashCode()
		{
			// The hash uses the array reference, so two FileIDs that are equal under == but hold
			// distinct arrays may hash differently.
			return id.GetHashCode() ^ start.GetHashCode() ^ len.GetHashCode() ^ exclude.GetHashCode();
		}
		public static bool operator ==( FileID a, FileID b )
		{
			if( a.exclude == b.exclude && a.len == b.len && a.start == b.start )
			{
				// == compares the id bytes, not the array references.
				if( a.id == null && b.id == null ) return true;
				if( a.id != null && b.id != null && a.id.Length == b.id.Length )
				{
					for( int i = 0; i < a.id.Length; ++i )
						if( a.id[i] != b.id[i] ) return false;
					return true;
				}
			}
			return false;
		}
		public static bool operator !=( FileID a, FileID b )
		{
			if( a.exclude == b.exclude && a.len == b.len && a.start == b.start )
			{
				if( a.id == null && b.id == null ) return false;
				if( a.id != null && b.id != null && a.id.Length == b.id.Length )
				{
					for( int i = 0; i < a.id.Length; ++i )
						if( a.id[i] != b.id[i] ) return true;
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// The DataMapping is a collection of <see cref="FileID" />'s used in <see cref="DatFileType" /> definitions.
	/// </summary>
	/// <seealso cref="DatFileType" />
	/// <seealso cref="FileID" />

	public class DataMapping : CollectionBase
	{
		/// <summary>
		/// Adds a <see cref="FileID">FileID</see> to the collection.
		/// </summary>
		/// <param name="fileID">The file ID to be added.</param>
		/// <returns>The file ID's index.</returns>

		public int Add( FileID fileID )
		{
			return List.Add( fileID );
		}

		/// <summary>
		/// Removes a <see cref="FileID">FileID</see> from the collection.
		/// </summary>
		/// <param name="fileID">The file ID to be removed.</param>

		public void Remove( FileID fileID )
		{
			List.Remove( fileID );
		}
	}
}
