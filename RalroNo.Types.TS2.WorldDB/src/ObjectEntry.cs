/*
 * Reads and writes one object entry, whose layout depends on which section of ObjectBlock it sits
 * in. Every entry has a length-prefixed name and ends with seven Singles (28 bytes). Entries of
 * the first section also carry, between those, an optional UInt32 name type and a counted list of
 * ObjectItem records in their inner form, without a UInt32. Save must get the same version and
 * isFirst flag as Load, or the written bytes will not match the read layout.
 */
using System.IO;

namespace RalroNo.Types.TS2.WorldDB
{
	public class ObjectEntry
	{
		string				m_Name;
		uint				m_NameType;
		/// <summary>
		/// NumItems can be set freely, but Save replaces it with Items.Count before writing.
		/// </summary>
		int					m_NumItems;
		ObjectItemCollection m_Items;
		float				m_FUnk1;
		float				m_FUnk2;
		float				m_FUnk3;
		float				m_FUnk4;
		float				m_FUnk5;
		float				m_FUnk6;
		float				m_FUnk7;

		public ObjectEntry()
		{
			m_Name				= "";
			m_NameType			= 0;
			m_NumItems			= 0;
			m_Items				= new ObjectItemCollection();
			m_FUnk1				= 0;
			m_FUnk2				= 0;
			m_FUnk3				= 0;
			m_FUnk4				= 0;
			m_FUnk5				= 0;
			m_FUnk6				= 0;
			m_FUnk7				= 0;
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public uint NameType
		{
			get { return m_NameType; }
			set { m_NameType = value; }
		}

		public int NumItems
		{
			get { return m_NumItems; }
			set { m_NumItems = value; }
		}

		public ObjectItemCollection Items
		{
			get { return m_Items; }
		}

		#region Undocumented Properties
		public float FUnk1
		{
			get { return m_FUnk1; }
			set { m_FUnk1 = value; }
		}

		public float FUnk2
		{
			get { return m_FUnk2; }
			set { m_FUnk2 = value; }
		}

		public float FUnk3
		{
			get { return m_FUnk3; }
			set { m_FUnk3 = value; }
		}

		public float FUnk4
		{
			get { return m_FUnk4; }
			set { m_FUnk4 = value; }
		}

		public float FUnk5
		{
			get { return m_FUnk5; }
			set { m_FUnk5 = value; }
		}

		public float FUnk6
		{
			get { return m_FUnk6; }
			set { m_FUnk6 = value; }
		}

		public float FUnk7
		{
			get { return m_FUnk7; }
			set { m_FUnk7 = value; }
		}
		#endregion

		#region Basic IoTypeHandler Methods
		// Actual Load/Save code
		internal void Load(BinaryReader br, uint version, bool isFirst)
		{
			// name
			m_Name = br.ReadString();

			// The name type is present only when version is exactly 0x11, so 0x10 or 0x12 skip it.
			// Example: with isFirst false the name is followed directly by the seven floats; with
			// isFirst true, version 0x11 and two items, the order is name, UInt32 name type, Int32
			// 2, two pairs of strings, then the floats.
			if (isFirst)
			{
				// name type flag
				if (version == 0x00000011)
					m_NameType = br.ReadUInt32();

				// sub-items
				int count = m_NumItems = br.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					ObjectItem oi = new ObjectItem();
					oi.Load (br, true);
					m_Items.Add (oi);
				}
			}

			// various getup
			m_FUnk1 = br.ReadSingle();
			m_FUnk2 = br.ReadSingle();
			m_FUnk3 = br.ReadSingle();
			m_FUnk4 = br.ReadSingle();
			m_FUnk5 = br.ReadSingle();
			m_FUnk6 = br.ReadSingle();
			m_FUnk7 = br.ReadSingle();
		}

		internal void Save(BinaryWriter bw, uint version, bool isFirst)
		{
			// name
			bw.Write(m_Name);

			if (isFirst)
			{
				// name type flag
				if (version == 0x00000011)
					bw.Write(m_NameType);

				// check and update
				m_Items.TrimToSize();
				m_NumItems = m_Items.Count;
				bw.Write(m_NumItems);

				// sub-items
				for (int i = 0; i < m_Items.Count; i++)
				{
					ObjectItem oi = m_Items[i];
					oi.Save(bw, true);
				}
			}

			// various getup
			bw.Write(m_FUnk1);
			bw.Write(m_FUnk2);
			bw.Write(m_FUnk3);
			bw.Write(m_FUnk4);
			bw.Write(m_FUnk5);
			bw.Write(m_FUnk6);
			bw.Write(m_FUnk7);
		}
#endregion
	}
}
