/*
 * Reads and writes a material definition: the base header, an embedded scene-graph resource,
 * discriminator and type strings, a counted list of name/value MaterialProperty pairs, and, for
 * versions above 8, a counted list of texture name strings. PropertyCollection keeps the pairs in
 * file order and offers a lookup of a value by property name. Load appends to the existing
 * collections, so it expects a freshly constructed block.
 */
namespace RalroNo.Types.TS2.SceneGraph
{
	using System;
	using System.IO;
	using System.Collections;

	/// <summary>
	/// TXMTBlock - 0x49596978
	/// </summary>
	public class TXMTBlock : RCOLBlock, IRCOLBlock
	{
		// Fields
		private SGResourceBlock			m_sgRes;
		private string					m_matDisc;			// Material Discriminator - set as a unique key for submeshes eg: "StdMat-d", "StdMatAlph-d"
		private string					m_matType;			// Material Type - owner of the submesh eg: "cArtisticOpaquePhysicalMaterial"
		private PropertyCollection		m_props;
		private StringCollection		m_txtrs;

		// Constructor
		public TXMTBlock() : base(0x49596978)
		{
			m_sgRes = new SGResourceBlock();
			m_matDisc = string.Empty;
			m_matType = string.Empty;
			m_props = new PropertyCollection();
			m_txtrs = new StringCollection();
		}

		// Properties
		public SGResourceBlock SGRes			{ get { return m_sgRes; } set { m_sgRes = value; } }
		public string MatDisc					{ get { return m_matDisc; } set { m_matDisc = value; } }
		public string MatType					{ get { return m_matType; } set { m_matType = value; } }
		public PropertyCollection Props			{ get { return m_props; } set { m_props = value; } }
		public StringCollection Txtrs			{ get { return m_txtrs; } set { m_txtrs = value; } }
		

		// Methods 
		public override void Load(BinaryReader br) 
		{
			base.Load(br);

			m_sgRes.Load(br);
			m_matDisc = br.ReadString();
			m_matType = br.ReadString();
			

			uint count = br.ReadUInt32();

			for(uint i=0; i<count; i++)
			{
				MaterialProperty mp = new MaterialProperty();
				mp.Load(br);

				m_props.Add(mp);
			}

			// Versions 8 and below have no texture list. Save uses the same test, so anything in
			// Txtrs is not written for those versions.
			if (m_version > 0x00000008)
			{
				uint numStrings = br.ReadUInt32();
				for(uint i=0; i<numStrings; i++)
				{
					string str = br.ReadString();
					m_txtrs.Add(str);
				}
			}
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			m_sgRes.Save(bw);
			bw.Write(m_matDisc);
			bw.Write(m_matType);
			
			// The int count takes four bytes, and Load reads it back as a uint.
			bw.Write(m_props.Count);
			foreach(MaterialProperty mp in m_props)
				mp.Save(bw);

			if (m_version > 0x00000008)
			{
				bw.Write(m_txtrs.Count);
				foreach(string str in m_txtrs)
					bw.Write(str);
			}
		}
	}

	/// <summary>
	/// Summary description for PropertyCollection.
	/// </summary>
	public class PropertyCollection : System.Collections.CollectionBase
	{
		public MaterialProperty this[int index]							{ get { return List[index] as MaterialProperty; } set { List[index] = value; } }
		public int		 Add(MaterialProperty item)						{ return List.Add(item); }
		public void		 Remove(MaterialProperty item)					{ List.Remove(item); }
		public void		 Insert(int index, MaterialProperty item)		{ List.Insert(index, item); }
		public int		 IndexOf(MaterialProperty item)					{ return List.IndexOf(item); }
		public bool		 Contains(MaterialProperty item)				{ return List.Contains(item); }
		/// <summary>
		/// This is a linear scan with ordinal, case-sensitive equality that returns the value of
		/// the first match, or null if none matches. For example, with ("diffuse","a") followed by
		/// ("diffuse","b"), it returns "a".
		/// </summary>
		public string	 GetPropertyValue(string name)
		{
			foreach(MaterialProperty mp in List)
				if (mp.Name == name)
				return mp.Value;

			return null;
		}
	}

	/// <summary>
	/// Summary description for MaterialProperty.
	/// </summary>
	public class MaterialProperty
	{
		// Fields
		private string					m_name;
		private string					m_value;

		// Constructor
		public MaterialProperty()
		{
			m_name = string.Empty;
			m_value = string.Empty;
		}

		// Properties
		public string Name { get { return m_name; } set { m_name = value; } }
		public string Value { get { return m_value; } set { m_value = value; } }

		// Methods
		public void Load(BinaryReader br)
		{	
			// Each property is two length-prefixed strings, with the name first.
			m_name = br.ReadString();
			m_value = br.ReadString();
		}

		public void Save(BinaryWriter bw)
		{
			bw.Write(m_name);
			bw.Write(m_value);
		}
	}
}
