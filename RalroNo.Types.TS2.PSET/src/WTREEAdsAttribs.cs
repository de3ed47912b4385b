/*
 * Two parallel classes each hold a weight, two flags and six boolean choices, and map them to and
 * from an "ads" XML element. Load reads the weight and flags from named attributes and reads the
 * six choices from the element's children by position. Save rebuilds the same shape: it adds a
 * fixed "key" attribute and one "bool" child per choice, in the order Load expects. Save must run
 * before MakeNode, since MakeNode creates its elements in the document that Save stores in m_doc.
 */
using System.Xml;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Holds one age-based ad entry: a weight, superZero and locked flags, and one flag per life
	/// stage. The weight defaults to 0 and every flag to false.
	/// </summary>
	public class WTREEAdsAge
	{
		#region Attributes
		private XmlDocument m_doc;	// the document Save builds, in which MakeNode creates its elements
		private int		m_Weight;
		private bool	m_SuperZero;
		private bool	m_Locked;
		private bool	m_Baby;
		private bool	m_Toddler;
		private bool	m_Child;
		private bool	m_Teen;
		private bool	m_Adult;
		private bool	m_Elder;
		#endregion
		#region Constructors
		public WTREEAdsAge()
		{
			m_Weight	= 0;
			m_SuperZero = false;
			m_Locked	= false;
			m_Baby		= false;
			m_Toddler	= false;
			m_Child		= false;
			m_Teen		= false;
			m_Adult		= false;
			m_Elder		= false;
		}
		#endregion
		#region Accessors
		public int Weight { get{ return m_Weight; } set{ m_Weight = value; } }
		public bool SuperZero { get{ return m_SuperZero; } set { m_SuperZero = value; } }
		public bool Locked { get{ return m_Locked; } set{ m_Locked = value; } }
		public bool Baby { get{ return m_Baby; } set{ m_Baby = value; } }
		public bool Toddler { get{ return m_Toddler; } set{ m_Toddler = value ; } }
		public bool Child { get{ return m_Child; } set{ m_Child = value; } }
		public bool Teen { get{ return m_Teen; } set{ m_Teen = value; } }
		public bool Adult { get{ return m_Adult; } set{ m_Adult = value; } }
		public bool Elder { get{ return m_Elder; } set{ m_Elder = value; } }
		#endregion
		#region Internal methods
		/// <summary>
		/// Expects baseNode to be an XmlElement, or the cast throws. It needs weight, superZero and
		/// locked attributes and at least six children. A missing attribute gives a null lookup and
		/// the read throws, and int.Parse or bool.Parse throw on text they cannot read.
		/// </summary>
		internal void Load( XmlNode baseNode )
		{
			XmlElement root;
			root = ( XmlElement ) baseNode;

			m_Weight = int.Parse( root.Attributes[ "weight" ].Value );
			m_SuperZero = bool.Parse( root.Attributes[ "superZero" ].Value );
			m_Locked = bool.Parse( root.Attributes[ "locked" ].Value );
			// Children are matched by position only, not by their key attribute. The order Baby,
			// Toddler, Child, Teen, Adult, Elder written by Save must be kept, because any other
			// node ahead of them would shift every flag.
			m_Baby = bool.Parse( root.ChildNodes[0].Attributes[ "value" ].Value );
			m_Toddler = bool.Parse( root.ChildNodes[1].Attributes[ "value" ].Value );
			m_Child = bool.Parse( root.ChildNodes[2].Attributes[ "value" ].Value );
			m_Teen = bool.Parse( root.ChildNodes[3].Attributes[ "value" ].Value );
			m_Adult = bool.Parse( root.ChildNodes[4].Attributes[ "value" ].Value );
			m_Elder = bool.Parse( root.ChildNodes[5].Attributes[ "value" ].Value );
		}


		/// <summary>
		/// Builds a new "ads" element in baseNode's document and appends it as baseNode's last
		/// child. Load does not read the "key" attribute back. bool.ToString writes "True" or
		/// "False", which bool.Parse reads back.
		/// </summary>
		internal void Save( ref XmlNode baseNode )
		{
			XmlDocument doc = baseNode.OwnerDocument;
			m_doc = doc;
			XmlElement node = doc.CreateElement( "ads" );

			XmlAttribute attrib = doc.CreateAttribute( "key" );
			attrib.Value = "age";
			node.Attributes.Append( attrib );

			attrib = doc.CreateAttribute( "weight" );
			attrib.Value = this.m_Weight.ToString();
			node.Attributes.Append( attrib );

			attrib = doc.CreateAttribute( "superZero" );
			attrib.Value = this.m_SuperZero.ToString();
			node.Attributes.Append( attrib );

			attrib = doc.CreateAttribute( "locked" );
			attrib.Value = this.m_Locked.ToString();
			node.Attributes.Append( attrib );

			// This order fixes the child indexes Load uses: Baby is child 0 and Elder is child 5.
			node.AppendChild( MakeNode( "Baby", this.m_Baby) );
			node.AppendChild( MakeNode( "Toddler", this.m_Toddler) );
			node.AppendChild( MakeNode( "Child", this.m_Child) );
			node.AppendChild( MakeNode( "Teen", this.m_Teen) );
			node.AppendChild( MakeNode( "Adult", this.m_Adult) );
			node.AppendChild( MakeNode( "Elder", this.m_Elder) );

			baseNode.AppendChild( node );
		}


		/// <summary>
		/// Creates a "bool" element with key and value attributes; for example, ("Teen", true)
		/// gives key="Teen" value="True". The element has no parent yet; Save appends it.
		/// </summary>
		private XmlElement MakeNode( string key, bool val )
		{
			XmlDocument doc;
			XmlElement elem;
			XmlAttribute id, attrib;

			doc = m_doc;
			elem = doc.CreateElement( "bool" );
			id = doc.CreateAttribute( "key" );
			attrib = doc.CreateAttribute( "value" );

			id.Value = key;
			attrib.Value = val.ToString();

			elem.Attributes.Append( id );
			elem.Attributes.Append( attrib );

			return elem;

		}
		#endregion
	}

	/// <summary>
	/// Same layout as WTREEAdsAge, with six aspiration flags in place of life stages and
	/// "aspiration" as the key value.
	/// </summary>
	public class WTREEAdsAspiration
	{
		#region Attributes
		private XmlDocument m_doc;	// the document Save builds, in which MakeNode creates its elements
		private int		m_Weight;
		private bool	m_SuperZero;
		private bool	m_Locked;
		private bool	m_Family;
		private bool	m_Romance;
		private bool	m_Fortune;
		private bool	m_Knowledge;
		private bool	m_Popularity;
		private bool	m_GrowUp;
		#endregion
		#region Constructors
		public WTREEAdsAspiration()
		{
			m_Weight=0;
			m_SuperZero=false;
			m_Locked=false;
			m_Family=false;
			m_Romance=false;
			m_Fortune=false;
			m_Knowledge=false;
			m_Popularity=false;
			m_GrowUp=false;
		}
		#endregion
		#region Accessors
		public int Weight {get{ return m_Weight; }set{ m_Weight = value; } }
		public bool SuperZero {get{ return m_SuperZero; }set{ m_SuperZero = value; } }
		public bool Locked {get{ return m_Locked; }set{ m_Locked = value; } }
		public bool Family {get{ return m_Family; }set{ m_Family = value; } }
		public bool Romance {get{ return m_Romance; }set{ m_Romance = value; } }
		public bool Fortune {get{ return m_Fortune; }set{ m_Fortune = value; } }
		public bool Knowledge {get{ return m_Knowledge; }set{ m_Knowledge = value; } }
		public bool Popularity {get{ return m_Popularity; }set{ m_Popularity = value; } }
		public bool GrowUp {get{ return m_GrowUp; }set{ m_GrowUp = value; } }
		#endregion
		#region Internal methods
		/// <summary>
		/// Same reading rules as WTREEAdsAge.Load: attributes by name, and flags from children 0 to
		/// 5 in the order Family, Romance, Fortune, Knowledge, Popularity, GrowUp.
		/// </summary>
		internal void Load( XmlNode baseNode )
		{
			XmlElement root;
			root = ( XmlElement ) baseNode;

			m_Weight = int.Parse( root.Attributes[ "weight" ].Value );
			m_SuperZero = bool.Parse( root.Attributes[ "superZero" ].Value );
			m_Locked = bool.Parse( root.Attributes[ "locked" ].Value );
			m_Family = bool.Parse( root.ChildNodes[0].Attributes[ "value" ].Value );
			m_Romance = bool.Parse( root.ChildNodes[1].Attributes[ "value" ].Value );
			m_Fortune = bool.Parse( root.ChildNodes[2].Attributes[ "value" ].Value );
			m_Knowledge = bool.Parse( root.ChildNodes[3].Attributes[ "value" ].Value );
			m_Popularity = bool.Parse( root.ChildNodes[4].Attributes[ "value" ].Value );
			m_GrowUp = bool.Parse( root.ChildNodes[5].Attributes[ "value" ].Value );
		}


		internal void Save( ref XmlNode baseNode )
		{
			XmlDocument doc = baseNode.OwnerDocument;
			m_doc = doc;
			XmlElement node = doc.CreateElement( "ads" );

			XmlAttribute attrib = doc.CreateAttribute( "key" );
			attrib.Value = "aspiration";
			node.Attributes.Append( attrib );
			attrib = doc.CreateAttribute( "weight" );
			attrib.Value = this.m_Weight.ToString();
			node.Attributes.Append( attrib );
			attrib = doc.CreateAttribute( "superZero" );
			attrib.Value = this.m_SuperZero.ToString();
			node.Attributes.Append( attrib );
			attrib = doc.CreateAttribute( "locked" );
			attrib.Value = this.m_Locked.ToString();
			node.Attributes.Append( attrib );

			// Must stay in the same order as the child indexes Load reads.
			node.AppendChild( MakeNode( "Family", this.m_Family) );
			node.AppendChild( MakeNode( "Romance", this.m_Romance) );
			node.AppendChild( MakeNode( "Fortune", this.m_Fortune) );
			node.AppendChild( MakeNode( "Knowledge", this.m_Knowledge) );
			node.AppendChild( MakeNode( "Popularity", this.m_Popularity) );
			node.AppendChild( MakeNode( "GrowUp", this.m_GrowUp) );

			baseNode.AppendChild( node );
		}


		private XmlElement MakeNode( string key, bool val )
		{
			XmlDocument doc;
			XmlElement elem;
			XmlAttribute id, attrib;

			doc = m_doc;
			elem = doc.CreateElement( "bool" );
			id = doc.CreateAttribute( "key" );
			attrib = doc.CreateAttribute( "value" );

			id.Value = key;
			attrib.Value = val.ToString();

			elem.Attributes.Append( id );
			elem.Attributes.Append( attrib );

			return elem;

		}
		#endregion
	}
}
