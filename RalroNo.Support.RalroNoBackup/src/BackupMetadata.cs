using System;

namespace RalroNo.Support
{
	/// <summary>
	/// Stores information about a backup creation.
	/// </summary>
	public class BackupMetadata
	{
		/// <summary>
		/// Stores metadata about the backup.
		/// </summary>
		private MetadataPropertyList m_list;

		/// <summary>
		/// The name of the program used to create the backup.
		/// </summary>
		private string m_creator;

		/// <summary>
		/// The time and date the backup was created.
		/// </summary>
		private DateTime m_createDate;

		/// <summary>
		/// Initializes an instance of <see cref="BackupMetadata"/>.
		/// </summary>
		public BackupMetadata()
		{ m_list = new MetadataPropertyList(); }

		/// <summary>
		/// Gets the collection of metadata properties.
		/// </summary>
		public MetadataPropertyList Properties
		{ get { return m_list; } }

		/// <summary>
		/// Gets or sets the creator.
		/// </summary>
		public string Creator
		{ set { m_creator = value; } get { return m_creator; } }

		/// <summary>
		/// Gets or sets the creation date.
		/// </summary>
		public DateTime CreateDate
		{ set { m_createDate = value; } get { return m_createDate; } }
	}
}
