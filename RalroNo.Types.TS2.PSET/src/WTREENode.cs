/*
 * Models one node of a tree stored as nested "wantNode" elements and drives the loading and saving
 * of its parts. Load hands each child of the node element to the matching part by position, then
 * recurses into the children container to build child nodes. Save asks each part to append its
 * element in the same order, then writes a "children" element holding each child's own wantNode.
 * The version string decides whether the PData part is present, which shifts every later position
 * by one.
 */
using System.Xml;

namespace RalroNo.Types.TS2
{
	public class WTREENode
	{
		#region Attributes
		private WTREEPropSet			m_PropSet;
		private WTREEEditorValues		m_Layout;
		private WTREEAdsAge				m_Age;
		private WTREEAdsAspiration		m_Aspiration;
		private WTREEAdsPersonality		m_Personality;
		private WTREEAdsPDataScore		m_PData;
		private WTREEAdsAspScore		m_AspRange;
		private WTREEAdsSocialScore		m_SocialRange;
		private WTREEAdsMoodScore		m_MoodRange;
		private WTREENodeCollection		m_Children;
		#endregion
		#region Constructors
		public WTREENode()
		{
			m_PropSet		= new WTREEPropSet();
			m_Layout		= new WTREEEditorValues();
			m_Age			= new WTREEAdsAge();
			m_Aspiration	= new WTREEAdsAspiration();
			m_Personality	= new WTREEAdsPersonality();
			m_PData			= new WTREEAdsPDataScore();
			m_AspRange		= new WTREEAdsAspScore();
			m_SocialRange	= new WTREEAdsSocialScore();
			m_MoodRange		= new WTREEAdsMoodScore();
			m_Children		= new WTREENodeCollection();
		}
		#endregion
		#region Accessors
		public WTREEPropSet PropertySet { get{ return m_PropSet; } }
		public WTREEEditorValues EditorValues { get{ return m_Layout; } }
		public WTREEAdsAge AgeAds { get{ return m_Age; } }
		public WTREEAdsAspiration AspirationAds { get{ return m_Aspiration; } }
		public WTREEAdsPersonality PersonalityAds { get{ return m_Personality; } }
		public WTREEAdsPDataScore PDataRangeAds { get{ return m_PData; } }
		public WTREEAdsAspScore AspirationRangeAds { get{ return m_AspRange; } }
		public WTREEAdsSocialScore SocialRangeAds { get{ return m_SocialRange; } }
		public WTREEAdsMoodScore MoodRangeAds { get{ return m_MoodRange; } }
		public WTREENodeCollection Children { get{ return m_Children; } }
		#endregion
		#region Internal methods
		/// <summary>
		/// version is parsed as an integer on every call and passed unchanged to child nodes;
		/// non-numeric text makes int.Parse throw. For example, with "8" the ranges sit at children
		/// 6 to 8 and child nodes at 9. With "7" PData is absent, the ranges are at 5 to 7, and
		/// child nodes are at 8.
		/// </summary>
		internal void Load( XmlNode baseNode, string version )
		{
			XmlNodeList tags = baseNode.ChildNodes;
			m_PropSet.	Load( tags[0] );
			m_Layout.	Load( tags[1] );
			m_Age.		Load( tags[2] );
			m_Aspiration.	Load( tags[3] );
			m_Personality.	Load( tags[4] );
			if( int.Parse( version ) >= 8 )
			{
				m_PData.	Load( tags[5] );
				m_AspRange.	Load( tags[6] );
				m_SocialRange.	Load( tags[7] );
				m_MoodRange.	Load( tags[8] );
				// The children container is optional on load: with no element at this index the
				// node gets no children. Each child element of the container becomes one new node
				// added to m_Children.
				if( tags.Count > 9 )
				{
					for( int i = 0; i < tags[9].ChildNodes.Count; i++ )
					{
						WTREENode n = new WTREENode();
						n.Load( tags[9].ChildNodes[i], version );
						m_Children.Add( n );
					}
				}
			}
			else
			{
				m_AspRange.	Load( tags[5] );
				m_SocialRange.	Load( tags[6] );
				m_MoodRange.	Load( tags[7] );
				if( tags.Count > 8 )
				{
					for( int i = 0; i < tags[8].ChildNodes.Count; i++ )
					{
						WTREENode n = new WTREENode();
						n.Load( tags[8].ChildNodes[i], version );
						m_Children.Add( n );
					}
				}
			}
		}


		/// <summary>
		/// The key is "root" when baseNode carries a version attribute and "node" otherwise. Child
		/// nodes are saved into a newly made "children" element with no attributes, so they always
		/// get "node".
		/// </summary>
		internal void Save( ref XmlNode baseNode, string version )
		{
			XmlDocument doc = baseNode.OwnerDocument;
			XmlElement node = doc.CreateElement( "wantNode" );

			XmlElement rootNode;
			XmlAttribute attrib = doc.CreateAttribute( "key" );
			
			rootNode = ( XmlElement ) baseNode;

			if( rootNode.HasAttribute( "version" ) ) attrib.Value = "root";
			else attrib.Value = "node";

			node.Attributes.Append( attrib );
			
			XmlNode item = node;
			m_PropSet.	Save( ref item );
			m_Layout.	Save( ref item );
			m_Age.		Save( ref item );
			m_Aspiration.	Save( ref item );
			m_Personality.	Save( ref item );
			// PData is left out below version 8, so the saved layout matches the positions Load
			// uses for that version.
			if( int.Parse( version ) >= 8 )m_PData.Save( ref item );
			m_AspRange.	Save( ref item );
			m_SocialRange.	Save( ref item );
			m_MoodRange.	Save( ref item );

			// The children element is always written, even when empty; Load accepts this, since an
			// empty container adds no nodes.
			rootNode = doc.CreateElement( "children" );

			for( int i = 0; i < m_Children.Count; i++ )
			{
				XmlNode n = rootNode;
				m_Children[i].Save( ref n, version );
			}

			node.AppendChild( rootNode );

			baseNode.AppendChild( node );
		}
		#endregion
	}
}
