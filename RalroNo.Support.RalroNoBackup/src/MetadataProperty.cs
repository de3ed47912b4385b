namespace RalroNo.Support
{
	/// <summary>
	/// Holds the metadata data.
	/// </summary>
	public class MetadataProperty
	{
		/// <summary>
		/// Initializes an instance of <see cref="MetadataProperty"/>.
		/// </summary>
		/// <param name="name">The property name.</param>
		/// <param name="comment">Comments associated with the property.</param>
		public MetadataProperty(string name, string comment)
		{ m_name = name; m_comment = comment; }

		/// <summary>
		/// Stores the property name.
		/// </summary>
		private string m_name;

		/// <summary>
		/// Stores comments associated with the property.
		/// </summary>
		private string m_comment;

		
		/// <summary>
		/// Gets or sets the property name.
		/// </summary>
		public string Name
		{ get { return m_name; } set { m_name = value; } }

		/// <summary>
		/// Gets or sets the property comments.
		/// </summary>
		public string Comment
		{ get { return m_comment; } set { m_comment = value; } }
	}
}
