/*
 * Holds an editor position, size and comment text for a tree node and maps them to an
 * "editorValues" element. Save writes five "int" children keyed x, y, width, height and
 * wantComment. Load reads them back by position through their inner text, so both methods must
 * keep the same child order.
 */
using System;
using System.Xml;

namespace RalroNo.Types.TS2
{
	public class WTREEEditorValues
	{
		#region Attributes
		private int		m_X;
		private int		m_Y;
		private int		m_Width;
		private int		m_Height;
		private string	m_Comment;
		#endregion
		#region Constructors
		public WTREEEditorValues()
		{
			m_X		= 0x00000000;
			m_Y		= 0x00000000;
			m_Width	= 0x00000000;
			m_Height= 0x00000000;
			m_Comment = "";
		}
		#endregion
		#region Accessors
		public int X { get { return m_X; } set{ m_X = value; } }
		public int Y { get { return m_Y; } set{ m_Y = value; } }
		public int Width { get { return m_Width; } set{ m_Width = value; } }
		public int Height { get { return m_Height; } set{ m_Height = value; } }
		public string Comment { get { return m_Comment; }set{ m_Comment = value; } }
		#endregion
		#region Internal methods
		/// <summary>
		/// Children 0 to 3 must hold integer text, or int.Parse throws. Child 4 is taken as text as
		/// it stands, so an empty element gives an empty comment.
		/// </summary>
		internal void Load( XmlNode baseNode )
		{
			XmlNodeList tags = baseNode.ChildNodes;
			m_X = int.Parse( tags[0].InnerText );
			m_Y = int.Parse( tags[1].InnerText );
			m_Width = int.Parse( tags[2].InnerText );
			m_Height = int.Parse( tags[3].InnerText );
			m_Comment = tags[4].InnerText;
		}

		/// <summary>
		/// Appends one "editorValues" element to baseNode. The comment text goes into an element
		/// named "int", like the numbers; Load does not check element names.
		/// </summary>
		internal void Save( ref XmlNode baseNode )
		{
			XmlDocument doc = baseNode.OwnerDocument;
			XmlElement node = doc.CreateElement( "editorValues" );

			// xpos
			XmlElement anyelem = doc.CreateElement( "int" );
			XmlAttribute anyattrib = doc.CreateAttribute( "key" );
			anyattrib.Value = "x";
			anyelem.Attributes.Append( anyattrib );
			anyelem.InnerText = this.m_X.ToString();
			node.AppendChild( anyelem );

			// ypos
			anyelem = doc.CreateElement( "int" );
			anyattrib = doc.CreateAttribute( "key" );
			anyattrib.Value = "y";
			anyelem.Attributes.Append( anyattrib );
			anyelem.InnerText = this.m_Y.ToString();
			node.AppendChild( anyelem );

			// width
			anyelem = doc.CreateElement( "int" );
			anyattrib = doc.CreateAttribute( "key" );
			anyattrib.Value = "width";
			anyelem.Attributes.Append( anyattrib );
			anyelem.InnerText = this.m_Width.ToString();
			node.AppendChild( anyelem );

			// height
			anyelem = doc.CreateElement( "int" );
			anyattrib = doc.CreateAttribute( "key" );
			anyattrib.Value = "height";
			anyelem.Attributes.Append( anyattrib );
			anyelem.InnerText = this.m_Height.ToString();
			node.AppendChild( anyelem );

			// comment
			anyelem = doc.CreateElement( "int" );
			anyattrib = doc.CreateAttribute( "key" );
			anyattrib.Value = "wantComment";
			anyelem.Attributes.Append( anyattrib );
			// A null or empty comment leaves the element with no text. Load then reads it back as
			// "", so a null comment comes back as an empty string.
			if( this.m_Comment != null && this.m_Comment != String.Empty )
				anyelem.InnerText = this.m_Comment;
			node.AppendChild( anyelem );

			baseNode.AppendChild( node );
		}
		#endregion
	}
}
