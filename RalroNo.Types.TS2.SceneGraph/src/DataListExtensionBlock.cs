/*
 * Reads and writes a tree of typed, named values. The block holds a nested extension block and one
 * root DLExtension in Root[0]. Each DLExtension has a type code byte and a name, then a value
 * whose form the code decides: uint, float, 3 or 4 floats in an ArrayList, string, a counted list
 * of child DLExtensions, or a length-prefixed byte array. Code 7 recurses, so nesting depth
 * follows the data. Save walks the same shapes, casting Value back to the type Load stores for
 * that code.
 */
using System;
using System.IO;
using System.Collections;

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// Summary description for DataListExtensionBlock.
	/// </summary>
	public class DataListExtensionBlock : RCOLBlock, IRCOLBlock
	{
		byte			m_typeCode;
		string			m_varname;
		ArrayList		m_root;	
		ExtensionBlock	m_cExt;

		public byte TypeCode
		{
			get { return m_typeCode; }
			set { m_typeCode = value; }
		}

		public string VarName
		{
			get { return m_varname; }
			set { m_varname = value; }
		}

		public ArrayList Root
		{
			get { return m_root; }
			set { m_root = value; }
		}

		public ExtensionBlock cExtension
		{
			get { return m_cExt; }
		}

		public DataListExtensionBlock () : base (0x6A836D56)
		{
			// Capacity 1: Load appends the single root entry and Save reads only index 0.
			m_root = new ArrayList(1);
			m_cExt = new ExtensionBlock();
		}

		public override void Load(BinaryReader br)
		{
			base.Load(br);
			m_cExt.Load(br);
			DLExtension dle = new DLExtension();
			dle.Load(br);
			m_root.Add(dle);
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			m_cExt.Save(bw);
			// Save needs at least one entry in Root and expects it to be a DLExtension; entries
			// after index 0 are not written.
			DLExtension dle = (DLExtension) m_root[0];
			dle.Save(bw);
		}
	}

	/// <summary>
	/// Summary description for DLExtension.
	/// </summary>
	public class DLExtension
	{
		byte		m_typeCode;
		string		m_name;
		object		m_value;

		public DLExtension()
		{
		}

		public byte TypeCode
		{
			get { return m_typeCode; }
			set { m_typeCode = value; }
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public object Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		public void Load(BinaryReader br)
		{
			m_typeCode = br.ReadByte();
			m_name = br.ReadString();
			// For type codes not listed here, such as 0x01 or 0x04, nothing is read after the name
			// and Value is left as it was.
			switch(m_typeCode)
			{
				case 0x02:		// UINT32
				{
					uint val = br.ReadUInt32();
					m_value = val;
					break;
				}
				case 0x03:		// Single
				{
					float val = br.ReadSingle();
					m_value = val;
					break;
				}
				case 0x05:		// Vector 3
				{
					// The components are stored as boxed floats in an ArrayList, which Save
					// unboxes with (float) casts.
					ArrayList v3 = new ArrayList(3);
					v3.Add(br.ReadSingle());
					v3.Add(br.ReadSingle());
					v3.Add(br.ReadSingle());
					m_value = v3;
					break;
				}
				case 0x06:		// String
				{
					string val = br.ReadString();
					m_value = val;
					break;
				}
				case 0x07:		// Data List Extensions
				{
					// A negative count makes the ArrayList constructor throw
					// ArgumentOutOfRangeException before any child is read.
					int count = br.ReadInt32();
					ArrayList dlEx = new ArrayList(count);
					for(int i=0; i<count; i++)
					{
						DLExtension dle = new DLExtension();
						dle.Load(br);
						dlEx.Add(dle);
					}
					m_value = dlEx;
					break;
				}
				case 0x08:		// Vector 4
				{
					ArrayList v4 = new ArrayList(4);
					v4.Add(br.ReadSingle());
					v4.Add(br.ReadSingle());
					v4.Add(br.ReadSingle());
					v4.Add(br.ReadSingle());
					m_value = v4;
					break;
				}
				case 0x09:		// Raw Stream
				{
					// The length is a signed 32-bit prefix, matching bytes.Length in Save.
					// ReadBytes can return fewer bytes than asked if the stream ends.
					int count = br.ReadInt32();
					byte[] bytes = br.ReadBytes(count);
					m_value = bytes;
					break;
				}
			}
		}

		public void Save(BinaryWriter bw)
		{
			bw.Write(m_typeCode);
			bw.Write(m_name);
			// Each cast must match what Load stores for that code. For example, code 2 needs a
			// boxed uint, and a boxed int would throw InvalidCastException on unboxing.
			switch(m_typeCode)
			{
				case 0x02:		// UINT32
					bw.Write((uint) m_value);
					break;
				case 0x03:		// Single
					bw.Write((float) m_value);
					break;
				case 0x05:		// Vector 3
					// Writes exactly three elements. Extra list entries are ignored, and a shorter
					// list throws ArgumentOutOfRangeException.
					for(int i=0; i<3; i++)
						bw.Write((float) ((ArrayList) m_value)[i]);
					break;
				case 0x06:		// String
					bw.Write((string) m_value);
					break;
				case 0x07:		// Data List Extensions
				{
					ArrayList dlEx = (ArrayList) m_value;
					int count = dlEx.Count;
					bw.Write(count);
					for(int i=0; i<count; i++)
					{
						DLExtension dle = (DLExtension) dlEx[i];
						dle.Save(bw);
					}
					break;
				}
				case 0x08:		// Vector 4
					for(int i=0; i<4; i++)
						bw.Write((float) ((ArrayList) m_value)[i]);
					break;
				case 0x09:		// Raw Stream
					byte[]	bytes = (byte[]) m_value;
					bw.Write(bytes.Length);
					bw.Write(bytes);
					break;
			}
		}
	}
}
