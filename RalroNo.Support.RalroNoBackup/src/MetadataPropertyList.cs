using System.Collections;

namespace RalroNo.Support
{
	/// <summary>
	/// This class is used to store <see cref="MetadataProperty"/> for use
	/// with <see cref="BackupMetadata"/>.
	/// </summary>
	public class MetadataPropertyList : CollectionBase
	{
		/// <summary>
		/// Gets or sets the specified property.
		/// </summary>
		public MetadataProperty this[int index]
		{
			// The typed Add accepts only MetadataProperty. If anything else reaches the underlying
			// list, the as cast returns null instead of throwing.
			get	{ return List[index] as MetadataProperty; }
			// An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
			set	{ List[index] = value; }
		}

		/// <summary>
		/// Stores a new <see cref="MetadataProperty"/>.
		/// </summary>
		public int Add(MetadataProperty item)
		{ return List.Add(item); }

		/// <summary>
		/// Removes a specific <see cref="MetadataProperty"/>.
		/// </summary>
		public void Remove(MetadataProperty item)
		{ List.Remove(item); }

		/// <summary>
		/// Gets the index of the specified <see cref="MetadataProperty"/>
		/// in the list. If it is not found -1 is returned.
		/// </summary>
		public int IndexOf(MetadataProperty item)
		{ return List.IndexOf(item); }

		/// <summary>
		/// Returns true if the list contains the specified item, false if not.
		/// </summary>
		public bool Contains(MetadataProperty item)
		{ return List.Contains(item); }
	}
}
