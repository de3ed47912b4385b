/*
 * Reads and writes two binary label resources, TPRP and TRCN, and a string entry, STRTItem, whose
 * byte layout depends on a format code. For each resource, a Load overload runs the base load and
 * then Decode. Decode parses a 64-byte ASCII name, a fixed header and a run of labels out of
 * rawData into fields. Each Save overload calls Encode to rebuild rawData from those fields,
 * unless RawData was assigned directly. The label collections raise CountChanged on Add, Insert
 * and Remove, and the owning resource handles it by copying the new count into its header and
 * marking itself dirty. Encode throws unless the header's TypeHandler holds the fixed value
 * checked for its type.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// One string entry. Load and Save pick the byte layout from the format code passed in, and
	/// both throw NotSupportedException for a code at or above 0xF000 that matches no case.
	/// </summary>
	public class STRTItem
	{
		/// <summary>
		/// Only the 0xFFFD and 0xFFFC layouts read and write this byte.
		/// </summary>
		byte		m_Language;
		string		m_Text;
		string		m_Comment;
		/// <summary>
		/// This and the next byte are read and written only by the 0xFFF6 layout.
		/// </summary>
		byte		m_Unused1;
		byte		m_Unused2;

		public STRTItem()
		{
			m_Language = 0;
			m_Text = "";
			m_Comment = "";
			m_Unused1 = 0;
			m_Unused2 = 0;
		}

		#region Accessors
		public byte Language
		{
			get{ return m_Language; }
			set{ m_Language = value; }
		}

		public string Text
		{
			get{ return m_Text; }
			set{ m_Text = value; }
		}

		public string Comment
		{
			get{ return m_Comment; }
			set{ m_Comment = value; }
		}

		public byte Unused1
		{
			get{ return m_Unused1; }
			set{ m_Unused1 = value; }
		}

		public byte Unused2
		{
			get{ return m_Unused2; }
			set{ m_Unused2 = value; }
		}
		#endregion

		/// <summary>
		/// Appends to the current text and comment rather than replacing them, so it expects a
		/// fresh item. Save must get the same format code for the bytes to read back the same way.
		/// </summary>
		internal void Load(BinaryReader br, ushort format)
		{
			// Any code below 0xF000 takes the short layout: one count byte, then that many
			// characters decoded by the reader's encoding, so the count is in characters, not
			// bytes.
			if( format < 0xF000 )
			{
				int Length = 0;
				Length = br.ReadByte();
				for( int i = 0; i < Length; i++ )
					m_Text = m_Text + br.ReadChar();
			}
			else
				switch( format )
				{
					case 0xFFFF:
						// The guard only checks that one byte remains. The loop reads characters
						// until it peeks a zero, and the ReadByte after it consumes that
						// terminator so the stream sits at the next item.
						if( br.BaseStream.Position + 0x1 <= br.BaseStream.Length )
						{
							while( br.PeekChar() != 0x00 )
								m_Text = m_Text + br.ReadChar();
							br.ReadByte();			//NUL
						}
						break;

					// Text and comment each end in a zero byte; the second loop starts just past
					// the first terminator.
					case 0xFFFE:
						if( br.BaseStream.Position + 0x1 <= br.BaseStream.Length )
						{
							while( br.PeekChar() != 0x00 )
								m_Text = m_Text + br.ReadChar();
							byte aa = br.ReadByte();	//NUL

							while( br.PeekChar() != 0x00 )
								m_Comment = m_Comment + br.ReadChar();
							aa = br.ReadByte();			//NUL
						}
						break;

					// Same as 0xFFFE with a language byte in front.
					case 0xFFFD:
						if( br.BaseStream.Position + 0x1 <= br.BaseStream.Length )
						{
							m_Language = br.ReadByte();

							while( br.PeekChar() != 0x00 )
								m_Text = m_Text + br.ReadChar();
							byte ab = br.ReadByte();	//NUL

							while( br.PeekChar() != 0x00 )
								m_Comment = m_Comment + br.ReadChar();
							ab = br.ReadByte();			//NUL
						}
						break;

					// Language byte, then text and comment as BinaryReader length-prefixed
					// strings, the same form BinaryWriter.Write(string) produces in Save.
					case 0xFFFC:
						if( br.BaseStream.Position + 0x1 <= br.BaseStream.Length )
						{
							m_Language = br.ReadByte();
							m_Text = br.ReadString();
							m_Comment = br.ReadString();
						}
						break;

					// The two spare bytes take the place of the language byte, which keeps
					// whatever it held before.
					case 0xFFF6:
						if( br.BaseStream.Position + 0x1 <= br.BaseStream.Length )
						{
							m_Unused1 = br.ReadByte();
							m_Unused2 = br.ReadByte();
							m_Text = br.ReadString();
							m_Comment = br.ReadString();
						}
						break;
					default:
						throw new NotSupportedException("No valid string format code detected.");
				}
		}

		/// <summary>
		/// Mirrors Load for each format code. The zero-terminated layouts skip the text bytes for a
		/// null or empty string but still write the terminator, so an empty text saves as a single
		/// 0x00.
		/// </summary>
		internal void Save(BinaryWriter bw, ushort format)
		{
			// The count byte is the text length cut to eight bits, so a 300-character text writes
			// 44; the text's UTF-8 bytes follow with no terminator.
			if( format < 0xF000 )
			{
				//Fallback format
				bw.Write((byte)m_Text.Length);
				if( m_Text != null && m_Text != String.Empty )
					bw.Write(Encoding.UTF8.GetBytes(m_Text));
			}
			else
			{
				switch( format )
				{
					case 0xFFFF:
						if( m_Text != null && m_Text != String.Empty )
							bw.Write(Encoding.UTF8.GetBytes(m_Text));		//Written as-is w/out length byte
						bw.Write((byte)0x00);
						break;

					case 0xFFFE:
						if( m_Text != null && m_Text != String.Empty )
							bw.Write(Encoding.UTF8.GetBytes(m_Text));		//Written as-is w/out length byte
						bw.Write((byte)0x00);
						if( m_Comment != null && m_Comment != String.Empty )
							bw.Write(Encoding.UTF8.GetBytes(m_Comment));	//Written as-is w/out length byte
						bw.Write((byte)0x00);
						break;

					case 0xFFFD:
						bw.Write(m_Language);
						if( m_Text != null && m_Text != String.Empty )
							bw.Write(Encoding.UTF8.GetBytes(m_Text));		//Written as-is w/out length byte
						bw.Write((byte)0x00);
						if( m_Comment != null && m_Comment != String.Empty )
							bw.Write(Encoding.UTF8.GetBytes(m_Comment));	//Written as-is w/out length byte
						bw.Write((byte)0x00);
						break;

					// These two cases write length-prefixed strings, which Load reads back with
					// ReadString.
					case 0xFFFC:
						bw.Write(m_Language);
						bw.Write(m_Text);
						bw.Write(m_Comment);
						break;

					case 0xFFF6:
						bw.Write(m_Unused1);
						bw.Write(m_Unused2);
						bw.Write(m_Text);
						bw.Write(m_Comment);
						break;
					default:
						throw new NotSupportedException("No valid string format code detected.");
				}
			}
		}
	}

	/// <summary>
	/// A decoded TPRP resource: name, header, parameter and local label lists, and trailing values.
	/// The header's two counts follow the list sizes through the CountChanged handlers and again in
	/// Encode.
	/// </summary>
	public class TPRP : Unknown, IDisposable, ICloneable, IFileTypeFilename
	{
		/// <summary>
		/// After Decode this holds all 64 characters of the name field, trailing zero padding
		/// included, so Encode then writes no extra padding.
		/// </summary>
		string				m_tprpFilename;
		
		TPRPHeader			m_tprpHeader;
		TPRPLabelCollection	m_tprpParamLabels;
		TPRPLabelCollection	m_tprpLocalLabels;
		uint				m_tprpReserved1;
		/// <summary>
		/// On disk, one byte per parameter label. It starts as a single zero byte, and Decode
		/// replaces it only when the count is above zero.
		/// </summary>
		byte[]				m_tprpParamFlags;
		uint				m_tprpDisplayCode;
		uint				m_tprpReserved2;

		/// <summary>
		/// Subscribing here makes any Add, Insert or Remove on either list update the matching
		/// header count.
		/// </summary>
		public TPRP()
		{
			m_tprpFilename = "";

			m_tprpHeader = new TPRPHeader();
			m_tprpParamLabels = new TPRPLabelCollection();
			m_tprpParamLabels.CountChanged += new EventHandler(params_CountChanged);
			m_tprpParamLabels.ItemChanged += new EventHandler(params_ItemChanged);
			m_tprpLocalLabels = new TPRPLabelCollection();
			m_tprpLocalLabels.CountChanged += new EventHandler(locals_CountChanged);
			m_tprpLocalLabels.ItemChanged += new EventHandler(locals_ItemChanged);
			m_tprpReserved1 = 0x00000000;
			m_tprpParamFlags = new byte[0x01];
			m_tprpDisplayCode = 0x00000000;
			m_tprpReserved2 = 0x00000000;
		}

		#region Accessors

		/// <summary>
		/// A new header's counts may not match the lists, but Encode resets both counts from the
		/// lists before writing.
		/// </summary>
		public TPRPHeader Header
		{
			get{ return m_tprpHeader; }
			set
			{
				m_tprpHeader = value;
				isDirty = true;
			}
		}

		/// <summary>
		/// Get-only, so the collection stays the one whose events this instance handles.
		/// </summary>
		public TPRPLabelCollection ParamLabels
		{
			get{ return m_tprpParamLabels; }
		}

		public TPRPLabelCollection LocalLabels
		{
			get{ return m_tprpLocalLabels; }
		}

		public uint Reserved1
		{
			get{ return m_tprpReserved1; }
			set
			{
				m_tprpReserved1 = value;
				isDirty = true;
			}
		}

		public byte[] ParamFlags
		{
			get{ return m_tprpParamFlags; }
			set
			{
				m_tprpParamFlags = value;
				isDirty = true;
			}
		}

		public uint DisplayCode
		{
			get{ return m_tprpDisplayCode; }
			set
			{
				m_tprpDisplayCode = value;
				isDirty = true;
			}
		}

		public uint Reserved2
		{
			get{ return m_tprpReserved2; }
			set
			{
				m_tprpReserved2 = value;
				isDirty = true;
			}
		}
		#endregion

		/// <summary>
		/// This keeps the header count equal to the list size between saves; Encode also sets
		/// it from the list size before writing the header.
		/// </summary>
		private void params_CountChanged(object sender, EventArgs e)
		{
			m_tprpHeader.NumParamLabels = m_tprpParamLabels.Count;
			isDirty = true;
		}

		/// <summary>
		/// Same as params_CountChanged, for the local label list.
		/// </summary>
		private void locals_CountChanged(object sender, EventArgs e)
		{
			m_tprpHeader.NumLocalLabels = m_tprpLocalLabels.Count;
			isDirty = true;
		}

		private void params_ItemChanged(object sender, EventArgs e)
		{ isDirty = true; }
		private void locals_ItemChanged(object sender, EventArgs e)
		{ isDirty = true; }

		/// <summary>
		/// We must override the parent's Dispose because of child objects.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// After disposal both label properties return null.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				//Dispose of here first, then call base
				m_tprpParamLabels.Clear();
				m_tprpParamLabels = null;

				m_tprpLocalLabels.Clear();
				m_tprpLocalLabels = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The clone gets a new header and new collections, but the collections hold the same
		/// TPRPLabel objects, so editing a label's text shows in both instances.
		/// </summary>
		public new object Clone()
		{
			TPRP NewClone = (TPRP)base.Clone();

			NewClone.m_tprpFilename = m_tprpFilename;
			
			// The clone shares the flags array by reference, so a change to it is seen by both.
			NewClone.m_tprpHeader = new TPRPHeader();
			NewClone.m_tprpHeader.TypeHandler = m_tprpHeader.TypeHandler;
			NewClone.m_tprpHeader.ClassHandler = m_tprpHeader.ClassHandler;
			NewClone.m_tprpHeader.Subclass = m_tprpHeader.Subclass;
			NewClone.m_tprpHeader.NumParamLabels = m_tprpHeader.NumParamLabels;
			NewClone.m_tprpHeader.NumLocalLabels = m_tprpHeader.NumLocalLabels;
			NewClone.m_tprpParamLabels = (TPRPLabelCollection)m_tprpParamLabels.Clone();
			NewClone.m_tprpParamLabels.CountChanged += new EventHandler(NewClone.params_CountChanged);
			NewClone.m_tprpLocalLabels = (TPRPLabelCollection)m_tprpLocalLabels.Clone();
			NewClone.m_tprpLocalLabels.CountChanged += new EventHandler(NewClone.locals_CountChanged);
			NewClone.m_tprpReserved1 = m_tprpReserved1;
			NewClone.m_tprpParamFlags = m_tprpParamFlags;
			NewClone.m_tprpDisplayCode = m_tprpDisplayCode;
			NewClone.m_tprpReserved2 = m_tprpReserved2;

			return NewClone;
		}

		public string Filename
		{
			get{ return m_tprpFilename; }
			set
			{
				m_tprpFilename = value;
				isDirty = true;
			}
		}

		/// <summary>
		/// Exposure of base's isDirty, because not all settings always dirty the data.
		/// </summary>
		public new bool IsDirty
		{
			get{ return isDirty; }
			set{ base.IsDirty = value;}
		}

		public new bool IsLoaded
		{ get{ return isLoaded; } }

		public new bool IsNew
		{
			get{ return !isLoaded; }
			set{ isLoaded = !value; }
		}

		public new bool IsCompressed
		{
			get{ return isCompressed; }
			set{ isCompressed = value; }
		}

		public override byte[] RawData
		{
			get{ return rawData; }
			set
			{
				// Assigning RawData does not re-run Decode; the next Save writes these bytes as
				// they are.
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}

		#region Load/Save Wrappers

		public override void Load(string filename)
		{
			// suppressLoadEvent stays true across base.Load and Decode and is cleared before
			// OnLoaded, so OnLoaded runs only after the fields are filled.
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}

		public override void Save(string filename)
		{
			// rawData is rebuilt from the fields before the base class writes it out.
			// Bytes set by hand through RawData are written as they are.
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			OnSaved();
			return data;
		}

		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}
		#endregion

		/// <summary>
		/// We decode the TPRP segments out of the rawData in this extended class.
		/// </summary>
		private void Decode()
		{
			// 96 bytes is the smallest size parsed: 64 for the name, 20 for the header's five
			// 4-byte values and 12 for Reserved1, DisplayCode and Reserved2. Null or shorter data
			// leaves every field as it was.
			if( rawData != null && rawData.Length >= 0x00000060 )
			{
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));

				byte[] filename = br.ReadBytes(0x40);
				// Zero padding becomes trailing '\0' characters in the string; nothing is trimmed.
				m_tprpFilename = Encoding.ASCII.GetString(filename);

				m_tprpHeader.Load(br);
			
				//We get these just for the for() test because we 
				//do not store the count values directly.
				int numparams = m_tprpHeader.NumParamLabels;
				// Each Add below fires params_CountChanged, which rewrites NumParamLabels with the
				// running list size, so the count read from the header must be copied first.
				// Labels are appended to whatever the list already holds.
				for( int i = 0x00; i < numparams; i++ )
				{
					TPRPLabel label = new TPRPLabel();
					label.Load(br);
					m_tprpParamLabels.Add(label);
				}
				// The parameter loop leaves this count alone, since only the parameter list's
				// handler ran.
				int numlocals = m_tprpHeader.NumLocalLabels;
				for( int i = 0x00; i < numlocals; i++ )
				{
					TPRPLabel label = new TPRPLabel();
					label.Load(br);
					m_tprpLocalLabels.Add(label);
				}

				// Reserved1, then one flag byte per parameter label; ReadBytes returns fewer bytes
				// if the data ends early.
				m_tprpReserved1 = br.ReadUInt32();
				//We only parse the appropriate data based upon the param label count
				if( numparams > 0 )
				{
					m_tprpParamFlags = new byte[numparams];
					m_tprpParamFlags = br.ReadBytes(numparams);
				}
				m_tprpDisplayCode = br.ReadUInt32();

				// isDirty is cleared after this block, undoing the dirty marks the Add handlers
				// set while the lists were filled.
				m_tprpReserved2 = br.ReadUInt32();
			}
			//else rawData is null or less than the minimum size... leave blank

			isDirty = false;
		}

		/// <summary>
		/// We encode the RawData from the TPRP segments, making rawData stale until requested.
		/// </summary>
		private void Encode()
		{
			// A new TPRP has TypeHandler 0, so saving it throws until the header gets the expected
			// value. The check runs before anything is written, so rawData stays unchanged.
			if( m_tprpHeader.TypeHandler != 0x54505250 )
				throw new NullReferenceException("No valid header detected.");

			//Protect against object being accessed but not loaded before
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
		
			// The name is written one ASCII byte per character and then zero-padded to 64 bytes; a
			// 10-character name gets 54 padding bytes. A name over 64 characters makes the padding
			// length negative, and the allocation throws.
			if( m_tprpFilename.Length != 0x00 )
				bw.Write(Encoding.ASCII.GetBytes(m_tprpFilename));

			byte[] sizepadding = new byte[0x40 - (m_tprpFilename.Length)];
			bw.Write(sizepadding);

			// The header is written before the labels, so its counts are copied from the
			// collection sizes right before it is written.
			m_tprpHeader.NumParamLabels = m_tprpParamLabels.Count;
			m_tprpHeader.NumLocalLabels = m_tprpLocalLabels.Count;
			m_tprpHeader.Save(bw);
			// TrimToSize only lowers capacity; the count and order of labels stay the same.
			m_tprpParamLabels.TrimToSize();
			for( int i = 0; i < m_tprpParamLabels.Count; i++ )
				m_tprpParamLabels[i].Save(bw);
			m_tprpLocalLabels.TrimToSize();
			for( int i = 0; i < m_tprpLocalLabels.Count; i++ )
				m_tprpLocalLabels[i].Save(bw);

			bw.Write(m_tprpReserved1);
			// The flag block is always one byte per parameter label. With 3 labels and a 1-byte
			// flag array, the stored flag is written followed by two zero bytes; flags beyond the
			// count are dropped.
			byte[] paramflags = new byte[m_tprpHeader.NumParamLabels];
			Array.Copy(m_tprpParamFlags, paramflags, Math.Min(paramflags.Length, m_tprpParamFlags.Length));
			bw.Write(paramflags);
			bw.Write(m_tprpDisplayCode);
			bw.Write(m_tprpReserved2);

			// rawData now holds the rebuilt bytes, which the base Save writes out.
			rawData = ms.ToArray();
		}
	}

	/// <summary>
	/// Typed TPRPLabel list over CollectionBase. Add, Insert and Remove raise CountChanged after
	/// the change; the indexer setter and the inherited Clear and RemoveAt do not.
	/// </summary>
	public class TPRPLabelCollection : CollectionBase, ICloneable
	{
		internal event System.EventHandler CountChanged;
		internal event System.EventHandler ItemChanged;

		public TPRPLabelCollection()
		{}

		public TPRPLabel this[int index]
		{
			get{ return List[index] as TPRPLabel; }
			set{ List[index] = value; }
		}

		public int Add(TPRPLabel item)
		{
			int index = List.Add(item);
			OnCountChanged();
			return index;
		}

		public bool Contains(TPRPLabel item)
		{ return List.Contains(item); }

		public int IndexOf(TPRPLabel item)
		{ return List.IndexOf(item); }

		public void Insert(int index, TPRPLabel item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(TPRPLabel item)
		{
			List.Remove(item);
			OnCountChanged();
		}

		/// <summary>
		/// Sets the inner list's capacity to its count to release unused slots; the contents stay
		/// the same.
		/// </summary>
		public void TrimToSize()
		{ InnerList.Capacity = InnerList.Count; }

		/// <summary>
		/// Handlers receive this collection as sender and null for the event arguments.
		/// </summary>
		private void OnCountChanged()
		{
			if( CountChanged != null )
				CountChanged(this, null);
		}

		private void OnItemChanged()
		{
			if( ItemChanged != null )
				ItemChanged(this, null);
		}

		/// <summary>
		/// The new collection holds the same TPRPLabel references in the same order. Its Add calls
		/// fire CountChanged, which has no subscriber yet at that point.
		/// </summary>
		public new object Clone()
		{
			TPRPLabelCollection c = new TPRPLabelCollection();
			for( int i = 0; i < List.Count; i++ )
				c.Add(this[i]);
			return c;
		}
	}

	/// <summary>
	/// Five 4-byte little-endian values, read and written in the same order: type, class, subclass,
	/// parameter label count and local label count, 20 bytes in all.
	/// </summary>
	public class TPRPHeader
	{
		private uint m_TypeHandler;
		private uint m_ClassHandler;
		private uint m_Subclass;
		/// <summary>
		/// Read as signed. A negative count from the data makes Decode's parameter loop run zero
		/// times and skip the flag bytes.
		/// </summary>
		private int	 m_NumParamLabels;
		private int	 m_NumLocalLabels;

		public TPRPHeader()
		{
			m_TypeHandler = 0x00000000;
			m_ClassHandler = 0x00000000;
			m_Subclass = 0x00000000;
			m_NumParamLabels = 0x00000000;
			m_NumLocalLabels = 0x00000000;
		}
		
		#region Accessors
		public uint TypeHandler
		{
			get{ return m_TypeHandler; }
			set{ m_TypeHandler = value; }
		}

		public uint ClassHandler
		{
			get{ return m_ClassHandler; }
			set{ m_ClassHandler = value; }
		}

		public uint Subclass
		{
			get{ return m_Subclass; }
			set{ m_Subclass = value; }
		}

		public int NumParamLabels
		{
			get{ return m_NumParamLabels; }
			set{ m_NumParamLabels = value; }
		}

		public int NumLocalLabels
		{
			get{ return m_NumLocalLabels; }
			set{ m_NumLocalLabels = value; }
		}
		#endregion
		
		internal void Load(BinaryReader br)
		{
			m_TypeHandler = br.ReadUInt32();
			m_ClassHandler = br.ReadUInt32();
			m_Subclass = br.ReadUInt32();
			m_NumParamLabels = br.ReadInt32();
			m_NumLocalLabels = br.ReadInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_TypeHandler);
			bw.Write(m_ClassHandler);
			bw.Write(m_Subclass);
			bw.Write(m_NumParamLabels);
			bw.Write(m_NumLocalLabels);
		}
	}

	/// <summary>
	/// One label stored as a BinaryWriter length-prefixed string; an empty label is a single 0x00
	/// byte.
	/// </summary>
	public class TPRPLabel
	{
		private string m_Label;

		public TPRPLabel()
		{ m_Label = ""; }

		#region Accessors
		public string Label
		{
			get{ return m_Label; }
			set{ m_Label = value; }
		}
		#endregion

		internal void Load(BinaryReader br)
		{ m_Label = br.ReadString(); }

		internal void Save(BinaryWriter bw)
		{ bw.Write(m_Label); }
	}

	/// <summary>
	/// Same pattern as TPRP, with a 16-byte header and a single label list, and nothing stored
	/// after the labels.
	/// </summary>
	public class TRCN : Unknown, IDisposable, ICloneable, IFileTypeFilename
	{
		string				m_trcnFilename;

		TRCNHeader			m_trcnHeader;
		TRCNLabelCollection	m_trcnLabels;

		public TRCN()
		{
			m_trcnFilename = "";

			m_trcnHeader = new TRCNHeader();
			m_trcnLabels = new TRCNLabelCollection();
			m_trcnLabels.CountChanged += new EventHandler(labels_CountChanged);
			m_trcnLabels.ItemChanged += new EventHandler(labels_ItemChanged);
		}

		#region Accessors
		public TRCNHeader Header
		{
			get{ return m_trcnHeader; }
			set
			{
				m_trcnHeader = value;
				isDirty = true;
			}
		}

		public TRCNLabelCollection Labels
		{
			get{ return m_trcnLabels; }
		}
		#endregion

		private void labels_CountChanged(object sender, EventArgs e)
		{
			m_trcnHeader.NumLabels = m_trcnLabels.Count;
			isDirty = true;
		}

		private void labels_ItemChanged(object sender, EventArgs e)
		{ isDirty = true; }


		/// <summary>
		/// We must override the parent's Dispose because of child objects.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				
				m_trcnLabels.Clear();		//Dispose here first, then call base
				m_trcnLabels = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The clone gets a new label list holding the same label objects, and the very same header
		/// object, so header changes made through either instance show in both.
		/// </summary>
		public new object Clone()
		{
			TRCN NewClone = (TRCN)base.Clone();

			NewClone.m_trcnFilename = m_trcnFilename;

			NewClone.m_trcnHeader = m_trcnHeader;
			NewClone.m_trcnLabels = (TRCNLabelCollection)m_trcnLabels.Clone();

			return NewClone;
		}

		public string Filename
		{
			get{ return m_trcnFilename; }
			set
			{
				m_trcnFilename = value;
				isDirty = true;
			}
		}

		#region IFileStats Members

		/// <summary>
		/// Exposure of base's isDirty, because not all settings always dirty the data.
		/// </summary>
		public new bool IsDirty
		{
			get{ return isDirty; }
			set{ base.IsDirty = value;}
		}

		public new bool IsLoaded
		{ get{ return isLoaded; } }

		public new bool IsNew
		{
			get{ return !isLoaded; }
			set{ isLoaded = !value; }
		}

		public new bool IsCompressed
		{
			get{ return isCompressed; }
			set{ isCompressed = value; }
		}
		#endregion

		public override byte[] RawData
		{
			get{ return rawData; }
			set
			{
				// As in TPRP, direct assignment sets newRawData, so the Save overloads skip
				// Encode.
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}


		#region Load/Save Wrappers

		public override void Load(string filename)
		{
			// Same suppressLoadEvent ordering as TPRP.Load.
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}

		public override void Save(string filename)
		{
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			OnSaved();
			return data;
		}

		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}
		#endregion

		/// <summary>
		/// We decode the TRCN segments out of the rawData in this extended class.
		/// </summary>
		private void Decode()
		{
			// 80 bytes covers the 64-byte name plus the 16-byte header; the labels follow.
			if( rawData != null && rawData.Length >= 0x00000050 )
			{
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));

				byte[] filename = br.ReadBytes(0x40);
				m_trcnFilename = Encoding.ASCII.GetString(filename);

				m_trcnHeader.Load(br);
				
				//We get these just for the for() test because we 
				//do not store the count values directly.
				int numlabels = m_trcnHeader.NumLabels;
				// numlabels is copied before the loop because each Add fires labels_CountChanged,
				// which overwrites NumLabels with the running list size.
				for( int i = 0x00; i < numlabels; i++ )
				{
					TRCNLabel label = new TRCNLabel();
					label.Load(br);
					m_trcnLabels.Add(label);
				}
			}
			//else rawData is null or less than the minimum size... leave blank

			isDirty = false;
		}

		/// <summary>
		/// We encode the RawData from the TRCN segments, making rawData stale until requested.
		/// </summary>
		private void Encode()
		{
			// Same guard as TPRP, with the TRCN value; a default header fails it.
			if( m_trcnHeader.TypeHandler != 0x5452434E )
				throw new NullReferenceException("No valid header detected.");

			//Protect against object being accessed but not loaded before
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
		
			if( m_trcnFilename.Length != 0x00 )
				bw.Write(Encoding.ASCII.GetBytes(m_trcnFilename));

			byte[] sizepadding = new byte[0x40 - (m_trcnFilename.Length)];
			bw.Write(sizepadding);

			m_trcnLabels.TrimToSize();
			// The labels follow the header, so the count must be set before the header is written.
			m_trcnHeader.NumLabels = m_trcnLabels.Count;
			m_trcnHeader.Save(bw);
			for( int i = 0; i < m_trcnLabels.Count; i++ )
				m_trcnLabels[i].Save(bw);

			rawData = ms.ToArray();
		}
	}
	
	/// <summary>
	/// Same behaviour as TPRPLabelCollection, for TRCNLabel items.
	/// </summary>
	public class TRCNLabelCollection : CollectionBase, ICloneable
	{
		internal event System.EventHandler CountChanged;
		internal event System.EventHandler ItemChanged;

		public TRCNLabelCollection()
		{}

		public TRCNLabel this[int index]
		{
			get{ return List[index] as TRCNLabel; }
			set{ List[index] = value; }
		}

		public int Add(TRCNLabel item)
		{
			int index = List.Add(item);
			OnCountChanged();
			return index;
		}

		public bool Contains(TRCNLabel item)
		{ return List.Contains(item); }

		public int IndexOf(TRCNLabel item)
		{ return List.IndexOf(item); }

		public void Insert(int index, TRCNLabel item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(TRCNLabel item)
		{
			List.Remove(item);
			OnCountChanged();
		}

		public void TrimToSize()
		{ InnerList.Capacity = InnerList.Count; }

		private void OnCountChanged()
		{
			if( CountChanged != null )
				CountChanged(this, null);
		}

		private void OnItemChanged()
		{
			if( ItemChanged != null )
				ItemChanged(this, null);
		}

		public new object Clone()
		{
			TRCNLabelCollection c = new TRCNLabelCollection();
			for( int i = 0; i < List.Count; i++ )
				c.Add(this[i]);
			return c;
		}
	}
	
	/// <summary>
	/// Four 4-byte little-endian values, 16 bytes in all: type, class, subclass and label count.
	/// </summary>
	public class TRCNHeader
	{
		private uint m_TypeHandler;
		private uint m_ClassHandler;
		private uint m_Subclass;
		private int	 m_NumLabels;

		public TRCNHeader()
		{
			m_TypeHandler = 0x00000000;
			m_ClassHandler = 0x00000000;
			m_Subclass = 0x00000000;
			m_NumLabels = 0x00000000;
		}

		#region Accessors
		public uint TypeHandler
		{
			get{ return m_TypeHandler; }
			set{ m_TypeHandler = value; }
		}

		public uint ClassHandler
		{
			get{ return m_ClassHandler; }
			set{ m_ClassHandler = value; }
		}

		public uint Subclass
		{
			get{ return m_Subclass; }
			set{ m_Subclass = value; }
		}

		public int NumLabels
		{
			get{ return m_NumLabels; }
			set{ m_NumLabels = value; }
		}
		#endregion

		internal void Load(BinaryReader br)
		{
			m_TypeHandler = br.ReadUInt32();
			m_ClassHandler = br.ReadUInt32();
			m_Subclass = br.ReadUInt32();
			m_NumLabels = br.ReadInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_TypeHandler);
			bw.Write(m_ClassHandler);
			bw.Write(m_Subclass);
			bw.Write(m_NumLabels);
		}
	}
	
	/// <summary>
	/// On disk: two uint32 values, a length-prefixed string, then Default, Min and Max as uint16,
	/// in that order. Min and Max are stored as given, with no check against Default.
	/// </summary>
	public class TRCNLabel
	{
		private uint	m_UsedFlag;
		private uint	m_LabelID;
		private string	m_Label;
		private ushort	m_Default;
		private ushort	m_Min;
		private ushort	m_Max;

		public TRCNLabel()
		{
			m_UsedFlag = 0x00000000;
			m_LabelID = 0x00000000;
			m_Label = "";
			m_Default = 0;
			m_Min = 0;
			m_Max = 0;
		}

		#region Accessors
		public uint UsedFlag
		{
			get{ return m_UsedFlag; }
			set{ m_UsedFlag = value; }
		}

		public uint LabelID
		{
			get{ return m_LabelID; }
			set{ m_LabelID = value; }
		}

		public string Label
		{
			get{ return m_Label; }
			set{ m_Label = value; }
		}

		public ushort Default
		{
			get{ return m_Default; }
			set{ m_Default = value; }
		}

		public ushort Min
		{
			get{ return m_Min; }
			set{ m_Min = value; }
		}

		public ushort Max
		{
			get{ return m_Max; }
			set{ m_Max = value; }
		}
		#endregion

		internal void Load(BinaryReader br)
		{
			m_UsedFlag = br.ReadUInt32();
			m_LabelID = br.ReadUInt32();
			m_Label = br.ReadString();
			m_Default = br.ReadUInt16();
			m_Min = br.ReadUInt16();
			m_Max = br.ReadUInt16();
		}
		
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_UsedFlag);
			bw.Write(m_LabelID);
			// A null or empty label writes a single zero byte. That is the length prefix
			// BinaryWriter writes for an empty string, so Load reads it back as an empty string.
			if( m_Label != null && m_Label.Length != 0x00 )
				bw.Write(m_Label);
			else
				bw.Write((byte)0x00);		//Write NULL in lieu of a '\0'
			bw.Write(m_Default);
			bw.Write(m_Min);
			bw.Write(m_Max);
		}
	}
}
