/*
 * Reads and writes a property-set record, a short header followed by named, typed values that
 * BPSET decodes into Property objects kept in a PropertyCollection. Load runs the base load and
 * then Decode, which walks the raw bytes and fills the collection. Save runs Encode first to
 * rebuild the raw bytes from the collection, unless newRawData is set. Property takes its type
 * code from the CLR type of its value, and both Property and PropertyCollection report edits to
 * the owning BasePSET through SetDirty.
 */
using System;
using System.IO;
using System.Text;

using RalroNo;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{

	public abstract class BasePSET : Unknown
	{
		/// <summary>
		/// Built with this instance as parent, so items added through it get their parent set and
		/// report later changes back through SetDirty.
		/// </summary>
		protected PropertyCollection m_properties;

		public BasePSET()
		{
			m_properties = new PropertyCollection(this);
		}

		internal void SetDirty() { isDirty = true; }
		public PropertyCollection Properties { get { return m_properties; } }
	}


	public class BPSET : BasePSET, ILoadable, ISavable, IRawData, ICloneable, IDisposable
	{
		private ushort m_unk1;

		public BPSET()
		{
		}

		public ushort Unknown1 { get { return m_unk1; } set { m_unk1 = value; } }

		#region ILoadable

		public override void Load(string filename)
		{
			// The flag is set before base.Load, and OnLoaded is called only after Decode, so code
			// reached through OnLoaded sees the properties already filled.
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			OnLoaded();
		}

		#endregion
 
		#region ISavable

		/// <summary>
		/// When newRawData is set, Encode is skipped and the raw bytes go out as they are instead
		/// of being rebuilt from the properties.
		/// </summary>
		public override void Save(string filename) { if (!newRawData) Encode(); base.Save(filename); }
		public override byte[] Save() { if (!newRawData) Encode(); return base.Save(); }
		public override void Save(Stream stream) { if (!newRawData) Encode(); base.Save(stream); }

		#endregion
 
		#region IRawData

		public override byte[] RawData
		{
			get
			{
				return base.RawData;
			}
			set
			{
				base.RawData = value;
			}
		}
		
		#endregion
 
		#region ICloneable
 
		public object Clone() { return null; }

		#endregion
	
		#region IDisposable Members
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
			}
			
			base.Dispose(disposing);
		}
		
		#endregion

		/// <summary>
		/// Layout, little-endian through BinaryReader: a uint32 signature that is read but not
		/// checked, a uint16 kept in m_unk1, and a uint32 block count. Each block then holds a
		/// uint32 type code, an int32 name length, the ASCII name bytes and a payload chosen by the
		/// code. An Int32 property "a" with value 5 takes 4 + 4 + 1 + 4 = 13 bytes.
		/// </summary>
		private void Decode()
		{
			MemoryStream ms = new MemoryStream(rawData, false);
			BinaryReader br = new BinaryReader(ms);

			uint sig = br.ReadUInt32();
			m_unk1 = br.ReadUInt16();
			uint numBlocks = br.ReadUInt32();
			for (int i = 0; i < numBlocks; i++)
			{
				uint groupId = br.ReadUInt32();
				int nameLength = br.ReadInt32();
				byte[] nameData = br.ReadBytes(nameLength);
				string name = Encoding.ASCII.GetString(nameData);
				object data = null;
				switch (groupId)
				{
					case 0xeb61e4f7:
						data = br.ReadUInt32();
						break;

					case 0x0b8bea18:
						int strLen = br.ReadInt32();
						byte[] strData = br.ReadBytes(strLen);
						string str = Encoding.ASCII.GetString(strData);
						data = str;
						break;

					case 0xabc78708:
						float val = br.ReadSingle();
						data = val;
						break;

					case 0xcba908e1:
						byte bn = br.ReadByte();
						bool bval = false;
						// Any nonzero byte counts as true, and Encode writes true as 0x01, so a
						// stored 0x02 comes back as 0x01 after a save.
						if (bn != 0x00) bval = true;
						data = bval;
						break;

					case 0x0c264712:
						int ival = br.ReadInt32();
						data = ival;
						break;

					default:
						// Payload size depends on the code, so after an unknown code the reader
						// cannot find the next block. Decoding stops and reports the code in hex
						// along with the property name.
						throw new InvalidDataException("Unknown property type code 0x" + groupId.ToString("X8") + " for property '" + name + "'.");
				}

				// construct/add property object
				Property prop = new Property(name, data, this);
				m_properties.Add(prop);
			}
		}
		/// <summary>
		/// Writes the layout Decode reads. The name length is the char count, which equals the byte
		/// count because Encoding.ASCII emits one byte per char.
		/// </summary>
		private void Encode()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			bw.Write(0xcbe750e0);	// signature
			bw.Write(m_unk1);
			bw.Write((uint)m_properties.Count);

			foreach (Property prop in m_properties)
			{
				bw.Write(prop.DataType);
				bw.Write((uint)prop.Name.Length);
				bw.Write(System.Text.Encoding.ASCII.GetBytes(prop.Name));
				switch (prop.DataType)
				{
					case 0x0b8bea18:	// String
						string str = (string)prop.Data;
						bw.Write((uint)str.Length);
						bw.Write(System.Text.Encoding.ASCII.GetBytes(str));
						break;

					case 0xabc78708:	// Float32
						bw.Write((float)prop.Data);
						break;

					case 0xcba908e1:	// Boolean
						byte bn = 0x00;
						if ((bool)prop.Data)
							bn = 0x01;
						bw.Write(bn);
						break;

					case 0x0c264712:	// Int32
						bw.Write((int)prop.Data);
						break;

					case 0xeb61e4f7:	// UInt32
						bw.Write((uint)prop.Data);
						break;
				}
			}

			rawData = ms.ToArray();
		}

	}


	public class PropertyCollection : System.Collections.CollectionBase
	{
		private BasePSET m_parent;

		public PropertyCollection() { }
		public Property this[int index] { get { return List[index] as Property; } set { List[index] = value; } }
		public Property this[string name] { get { return Find(name); } }
		internal PropertyCollection(BasePSET parent) { m_parent = parent; }

		/// <summary>
		/// The item is pointed at this collection's parent, so later Name or Data changes on it
		/// dirty the same record.
		/// </summary>
		public int Add(Property item) { DirtyUp(); item.parent = m_parent; return List.Add(item); }
		public void Remove(Property item) { DirtyUp(); List.Remove(item); }
		public int IndexOf(Property item) { DirtyUp(); return List.IndexOf(item); }
		public bool Contains(Property item) { DirtyUp(); return List.Contains(item); }
		public bool Contains(string name) { return Find(name) != null; }

		/// <summary>
		/// Linear search with ordinal, case-sensitive equality. When names repeat, the first match
		/// wins, and null is returned when nothing matches.
		/// </summary>
		public Property Find(string name)
		{
			foreach (Property prop in List)
				if (prop.Name == name) return prop;
			return null;
		}

		private void DirtyUp() { if (m_parent != null) m_parent.SetDirty(); }
	}

	/// <summary>
	/// Holds one named value. The type code is never set directly; it follows the CLR type of
	/// whatever Data receives.
	/// </summary>
	public class Property
	{
		internal BasePSET parent;
		public uint m_dataType;
		public string m_name;
		public object m_data;

		public Property() { }
		public Property(string name, object data)
		{
			Name = name;
			Data = data;
		}
		internal Property(string name, object data, BasePSET basePrnt)
		{
			parent = basePrnt;
			Name = name;
			Data = data;
		}

		public uint DataType { get { return m_dataType; } }
		public string DataTypeName
		{
			get
			{
				switch (m_dataType)
				{
					case 0x0b8bea18: return "String";
					case 0xabc78708: return "Float32";
					case 0xcba908e1: return "Boolean";
					case 0x0c264712: return "Int32";
					case 0xeb61e4f7: return "UInt32";
				}
				// A code outside the five known ones is shown in eight hex digits, so 0x12 gives
				// "Unknown (00000012)".
				return "Unknown (" + m_dataType.ToString("X8") + ")";
			}
		}
		public string Name { get { return m_name; } set { m_name = value; DirtyUp(); } }
		public object Data
		{
			get { return m_data; }
			set
			{
				m_data = value;
				// A null value throws here from GetType. A value of any other type leaves
				// m_dataType as it was, which is 0 for a new Property.
				Type t = m_data.GetType();
				switch (t.Name)
				{
					case "UInt32": m_dataType = 0xeb61e4f7; break;
					case "String": m_dataType = 0x0b8bea18; break;
					case "Single": m_dataType = 0xabc78708; break;
					case "Boolean": m_dataType = 0xcba908e1; break;
					case "Int32": m_dataType = 0x0c264712; break;
				}
				DirtyUp();
			}
		}

		private void DirtyUp() { if (parent != null) parent.SetDirty(); }
	}
}
