/*
 * Reads and writes exemplar resources. Each load path hands the raw bytes to the base class and
 * then runs Decode, which checks the eight-byte ASCII header and, for the binary forms, reads a
 * parent cohort TGI and a counted list of properties. ExemplarProperty handles the binary layout
 * of each property, looks up display names, and converts between the boxed Values and
 * comma-separated text. Save calls Encode first, which rebuilds the bytes from the parent cohort
 * and the property list, so edits to Properties reach the output only through Save. Text-form
 * exemplars are only classified, not parsed, and their bytes are kept as loaded.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;

using RalroNo.Support;
using RalroNo.Support.XML;

namespace RalroNo.Types.SC4
{
	/// <summary>
	/// Holds the fields decoded from a binary exemplar. Name and ExemplarType are read-only and are
	/// filled only while Decode scans properties with keys 0x0020 and 0x0010.
	/// </summary>
	public class Exemplar : Unknown, ILoadable, ICloneable, IDisposable
	{
		/// <summary>
		/// m_isBinary decides whether Encode rebuilds rawData, and m_isCohort selects the C header
		/// rather than the E header.
		/// </summary>
		private bool							m_isCohort,
												m_isBinary;
		private TGIEntry						m_parentCohort;
		private int								m_propCount;
		private ExemplarPropertyCollection		m_properties;
		private string							m_name;
		private uint							m_type;

		public	Exemplar() : base()
		{
			this.m_properties	= new ExemplarPropertyCollection();
			this.m_isCohort		= false;
			this.m_isBinary		= true;
			// Stays TGIEntry.Empty until a binary header supplies the parent cohort; Encode writes
			// its type, group and instance IDs whatever value it holds.
			this.m_parentCohort	= TGIEntry.Empty;
			this.m_propCount	= 0;
			// These defaults remain for text exemplars and whenever no property with key 0x0020 or
			// 0x0010 is decoded.
			this.m_name			= "Unknown";
			this.m_type			= 0;
		}

		public bool IsCohort
		{
			get { return this.m_isCohort; }
			set { this.m_isCohort = value; }
		}

		public bool IsBinary
		{
			get { return this.m_isBinary; }
			set { this.m_isBinary = value; }
		}

		public TGIEntry ParentCohort
		{
			get { return this.m_parentCohort; }
			set { this.m_parentCohort = value; }
		}

		/// <summary>
		/// The property has only a getter, so the collection object is fixed, but callers add and
		/// remove properties on it directly and Encode writes whatever it holds.
		/// </summary>
		public ExemplarPropertyCollection Properties
		{
			get { return this.m_properties; }
		}

		public string Name
		{
			get { return this.m_name; }
		}

		public uint ExemplarType
		{
			get { return this.m_type; }
		}

		#region ILoadable Members

		/// <summary>
		/// Used to load the template from a file into the class
		/// </summary>
		/// <param name="filename">The file to open (and load).</param>
		public override void Load(string filename)
		{
			// The flag is held while the base reads the bytes and Decode runs, and OnLoaded is
			// called last, so the load notification comes after the properties are filled.
			this.suppressLoadEvent	= true;
			base.Load (filename);
			this.Decode();
			this.suppressLoadEvent	= false;
			base.OnLoaded();
		}

		/// <summary>
		/// Used to load the object from a byte array that is the object's raw data.
		/// </summary>
		/// <param name="data">A byte array containing the file's raw data.</param>
		public override void Load(byte[] data)
		{
			this.suppressLoadEvent	= true;
			base.Load (data);
			this.Decode();
			this.suppressLoadEvent	= false;
			base.OnLoaded();
		}

		/// <summary>
		/// Opens a stream to be used to load the template data from.
		/// </summary>
		/// <param name="stream">The stream from which to load the data from</param>
		/// <param name="size">The size of the data to load from the stream</param>
		public override void Load(Stream stream, uint size)
		{
			this.suppressLoadEvent	= true;
			base.Load (stream, size);
			this.Decode();
			this.suppressLoadEvent	= false;
			base.OnLoaded();
		}

		/// <summary>
		/// Save the raw data of the object to a file.
		/// </summary>
		/// <param name="filename">The file to save to.</param>
		public override void Save(string filename)
		{
			// When newRawData is set, Encode is skipped so the bytes already held are saved
			// unchanged.
			if (!this.newRawData)
				this.Encode();
			base.Save (filename);
		}

		/// <summary>
		/// Save the raw data of the object to a byte array.
		/// </summary>
		/// <returns>The bytes array containing the raw data.</returns>
		public override byte[] Save()
		{
			if (!this.newRawData)
				this.Encode();
			return base.Save ();
		}

		/// <summary>
		/// Save the raw data to a stream object of some sort.
		/// </summary>
		/// <param name="stream">The stream into which to save the object.</param>
		public override void Save(Stream stream)
		{
			if (!this.newRawData)
				this.Encode();
			base.Save (stream);
		}

		/// <summary>
		/// Get or set the raw, byte data for this object.
		/// </summary>
		public override byte[] RawData
		{
			// The getter reads the rawData field directly, while the setter goes through the base
			// property.
			get { return rawData; }
			set { base.RawData = value; }
		}

		public override bool IsNew
		{
			get { return base.IsNew; }
			set { base.IsNew = value; }
		}

		public override bool IsLoaded
		{
			get { return base.IsLoaded; }
		}

		public override bool IsCompressed
		{
			get { return base.IsCompressed; }
			set { base.IsCompressed = value; }
		}

		public override bool IsDirty
		{
			get { return base.IsDirty; }
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Used to clone the object
		/// </summary>
		/// <returns>An object containing a clone of the existing object.</returns>
		public new object Clone()
		{
			// The cast throws InvalidCastException if the base returns anything other than an
			// Exemplar.
			return (Exemplar)base.Clone();
		}

		#endregion

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#endregion

		#region Decode/Encode Members

		private void Decode()
		{
			BinaryReader	br	= new BinaryReader( new MemoryStream( this.rawData ) );

			// The first eight bytes name the format: E or C marks a plain exemplar or a cohort,
			// and B or T marks binary or text. A header that matches none of these leaves every
			// field unchanged and throws nothing.
			byte[]	typ			= br.ReadBytes(8);
			string	type		= Encoding.ASCII.GetString(typ);

			if( type == "EQZB1###" || type == "CQZB1###" )
			{
				this.m_isBinary = true;

				// Only the C header sets the cohort flag.
				if( type == "CQZB1###" )
					this.m_isCohort = true;

				uint	tid			= br.ReadUInt32();
				uint	gid			= br.ReadUInt32();
				uint	iid			= br.ReadUInt32();

				// Only type, group and instance come from the file; the fourth argument is passed
				// as 0.
				this.m_parentCohort	= TGIEntry.Create( tid, gid, iid, 0 );

				// count is a signed 32-bit value, so zero or a negative count reads no properties.
				int		count		= br.ReadInt32();

				for( int i = 0 ; i < count ; ++i )
				{
					// Each property reads its own header and payload and leaves the reader at the
					// next property, so properties must be read in file order.
					ExemplarProperty	prop	= ExemplarProperty.Load( br, true );
					this.m_properties.Add( prop );

					// Key 0x0020 supplies Name from the string value. Key 0x0010 supplies
					// ExemplarType by unboxing Values[0], which succeeds only when that property
					// was stored as UInt32 with at least one value.
					if( prop.Key == 0x0020 )
						this.m_name		= prop.StringValue;
					else if( prop.Key == 0x0010 )
						this.m_type		= (uint)prop.Values[0];
				}
			}
			else if( type == "EQZT1###" || type == "CQZT1###" || type == "EQZT####" || type == "CQZT####" )
			{
				// Text exemplars are only classified: no properties, name or type are read, and
				// Encode leaves their rawData alone.
				this.m_isBinary		= false;

				if( type == "CQZT1###" )
					this.m_isCohort	= true;
			}
		}

		/// <summary>
		/// Writes the same layout Decode reads: an eight-byte header, the three parent cohort IDs
		/// as UInt32, the property count as Int32, then the binary form of each property.
		/// </summary>
		private void Encode()
		{
			MemoryStream	ms		= new MemoryStream();
			BinaryWriter	bw		= new BinaryWriter(ms);

			// Only the binary form is rebuilt; otherwise the raw data is kept as loaded.
			if( this.m_isBinary )
			{
				string	type		= "EQZB1###";

				if( this.m_isCohort )
					type	= "CQZB1###";

				// ASCII gives one byte per character, so the header is always eight bytes, which
				// matches ReadBytes(8) in Decode.
				byte[]	typ			= Encoding.ASCII.GetBytes( type );

				bw.Write( typ );
				bw.Write( this.m_parentCohort.TypeID );
				bw.Write( this.m_parentCohort.GroupID );
				bw.Write( this.m_parentCohort.InstanceID );

				// Count is an int, so BinaryWriter writes four bytes, which matches the ReadInt32
				// in Decode.
				bw.Write( this.m_properties.Count );

				for( int i = 0 ; i < this.m_properties.Count ; ++i )
				{
					ExemplarProperty.Save( bw, true, this.m_properties[i] );
				}

				this.rawData	= ms.ToArray();
			}
		}

		#endregion
	}

	/// <summary>
	/// One exemplar property. Key and DataType identify it, and its value lives in StringValue for
	/// strings or in Values as boxed numbers or bools for every other type. KeyType 0 marks the
	/// single-value binary form; any other KeyType marks a counted list.
	/// </summary>
	public class ExemplarProperty : ICloneable
	{
		public string						Description;
		public string						Name;
		public uint							Key;
		public ushort						KeyType;
		public ExemplarPropDataTypes		DataType;
		public uint							Reps;
		public string						StringValue;
		public byte							Flags;
		public ArrayList					Values;

		/// <summary>
		/// Used to get or set the Full Value for this ExemplarProperty.
		/// </summary>
		public string FullValue
		{
			// Joins Values with commas: SInt32, SInt64 and Float32 in decimal, UInt32 as 0x plus
			// eight hex digits, UInt8 as two hex digits without a prefix, and Bool as True or
			// False. For example, UInt32 values 1 and 255 give "0x00000001,0x000000FF". Each
			// foreach unboxes to the listed type, so a value boxed as another type throws
			// InvalidCastException.
			get
			{
				string	val		= "";
				int		i		= 0;

				// A DataType outside these cases yields an empty string.
				switch( this.DataType )
				{
					case	ExemplarPropDataTypes.String:
					{
						return this.StringValue;
					}
					case	ExemplarPropDataTypes.SInt32:
					{
						foreach( int el in this.Values )
						{
							if( i > 0 ) val	+= ",";
							val				+= el.ToString();
							i++;
						}
						break;
					}
					case	ExemplarPropDataTypes.UInt32:
					{
						foreach( uint el in this.Values )
						{
							if( i > 0 ) val	+= ",";
							val				+= "0x" + el.ToString("X8");
							i++;
						}
						break;
					}
					case	ExemplarPropDataTypes.SInt64:
					{
						foreach( long el in this.Values )
						{
							if( i > 0 ) val	+= ",";
							val				+= el.ToString();
							i++;
						}
						break;
					}
					case	ExemplarPropDataTypes.UInt8:
					{
						foreach( byte el in this.Values )
						{
							if( i > 0 ) val	+= ",";
							val				+= el.ToString("X2");
							i++;
						}
						break;
					}
					case	ExemplarPropDataTypes.Float32:
					{
						foreach( float el in this.Values )
						{
							if( i > 0 ) val	+= ",";
							val				+= el.ToString();
							i++;
						}
						break;
					}
					case	ExemplarPropDataTypes.Bool:
					{
						foreach( bool el in this.Values )
						{
							if( i > 0 ) val	+= ",";
							val				+= (el == true) ? "True" : "False";
							i++;
						}
						break;
					}
				}

				return val;
			}
			set
			{
				// Values is emptied before parsing, so an exception partway through leaves only
				// the items parsed up to that point.
				this.Values.Clear();

				// The whole text is split on commas; empty text gives one empty item, which every
				// numeric parser rejects with FormatException.
				string[]	vals	= value.Split(',');

				switch( this.DataType )
				{
					case	ExemplarPropDataTypes.SInt32:
					{
						foreach( string val in vals )
							this.Values.Add( Int32.Parse(val) );
						break;
					}
					case	ExemplarPropDataTypes.UInt32:
					{
						foreach( string val in vals )
						{
							string	s	= val.Trim();
							// A 0x or 0X prefix is stripped and the rest is read as hex, so the
							// getter's own output parses back: "0x000000FF" gives 255. Without a
							// prefix the item is read as decimal.
							if( s.StartsWith("0x") || s.StartsWith("0X") )
								this.Values.Add( UInt32.Parse(s.Substring(2), NumberStyles.HexNumber) );
							else
								this.Values.Add( UInt32.Parse(val) );
						}
						break;
					}
					case	ExemplarPropDataTypes.SInt64:
					{
						foreach( string val in vals )
							this.Values.Add( Int64.Parse(val) );
						break;
					}
					case	ExemplarPropDataTypes.UInt8:
					{
						// UInt8 items are always read as hex without a prefix, matching the
						// getter: "FF" gives 255 and "10" gives 16.
						foreach( string val in vals )
							this.Values.Add( Byte.Parse(val, NumberStyles.HexNumber) );
						break;
					}
					case	ExemplarPropDataTypes.Float32:
					{
						foreach( string val in vals )
							this.Values.Add( Single.Parse(val) );
						break;
					}
					case	ExemplarPropDataTypes.String:
					{
						// For strings the text is stored whole, commas included, and Values stays
						// empty.
						this.StringValue		= value;
						break;
					}
					case	ExemplarPropDataTypes.Bool:
					{
						foreach( string val in vals )
						{
							// Any item other than true, ignoring case and surrounding spaces, is
							// stored as false.
							if( val.Trim().ToLower() == "true" )
								this.Values.Add( true );
							else
								this.Values.Add( false );
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns the values stored in this property (if there are multiple values)
		/// as an array of strings, with each value as a separate string.
		/// </summary>
		public string[] FormattedValues
		{
			// Uses the same formatting as FullValue, with one array slot per value. For String it
			// returns a one-element array holding StringValue whatever Values holds; for any
			// unlisted type it returns an array of nulls sized to Values.
			get
			{
				string[]	formatted	= new string[this.Values.Count];
				int			i			= 0;

				switch( this.DataType )
				{
					case	ExemplarPropDataTypes.String:
					{
						return new string[1]{ this.StringValue };
					}
					case	ExemplarPropDataTypes.SInt32:
					{
						foreach( int el in this.Values )
						{
							formatted[i]	= el.ToString();
							i++;
						}
						break;
					}
					case	ExemplarPropDataTypes.UInt32:
					{
						foreach( uint el in this.Values )
						{
							formatted[i]	= "0x" + el.ToString("X8");
							i++;
						}
						break;
					}
					case	ExemplarPropDataTypes.SInt64:
					{
						foreach( long el in this.Values )
						{
							formatted[i]	= el.ToString();
							i++;
						}
						break;
					}
					case	ExemplarPropDataTypes.UInt8:
					{
						foreach( byte el in this.Values )
						{
							formatted[i]	= el.ToString("X2");
							i++;
						}
						break;
					}
					case	ExemplarPropDataTypes.Float32:
					{
						foreach( float el in this.Values )
						{
							formatted[i]	= el.ToString();
							i++;
						}
						break;
					}
					case	ExemplarPropDataTypes.Bool:
					{
						foreach( bool el in this.Values )
						{
							formatted[i]	= (el == true) ? "True" : "False";
							i++;
						}
						break;
					}
				}

				return formatted;
			}
		}

		/// <summary>
		/// Name and KeyType are not set here, so Name stays null and KeyType stays 0, the
		/// single-value form, until Load or a caller sets them.
		/// </summary>
		public ExemplarProperty()
		{
			this.Description			= "Unknown";
			this.Key					= 0;
			this.DataType				= 0;
			this.Reps					= 0;
			this.StringValue			= string.Empty;
			this.Flags					= 0;
			this.Values					= new ArrayList();
		}

		/// <summary>
		/// Reads one property at the reader's position: Key as UInt32, DataType as UInt16 and
		/// KeyType as UInt16, then the payload. When binary is false it reads nothing and returns
		/// null.
		/// </summary>
		public static ExemplarProperty Load( BinaryReader br, bool binary )
		{
			if( binary )
			{
				ExemplarProperty	prop			= new ExemplarProperty();
				prop.Key					= br.ReadUInt32();
				prop.DataType				= (ExemplarPropDataTypes)br.ReadUInt16();
				prop.KeyType				= br.ReadUInt16();
			
				switch( prop.DataType )
				{
					case ExemplarPropDataTypes.String:
					{
						prop.Reps			= br.ReadByte();
						// The string layout is a Reps byte, an Int32 byte length, then that many
						// ASCII bytes. The length is checked against the bytes left, so a bad
						// length throws DBPFException instead of causing a short read.
						int		length		= br.ReadInt32();
						if( length < 0 || length > br.BaseStream.Length - br.BaseStream.Position )
							throw new DBPFException("Invalid string length.");
						prop.StringValue	= Encoding.ASCII.GetString( br.ReadBytes( length ) );
						break;
					}
					case ExemplarPropDataTypes.Bool:
					{
						// Every numeric and bool case has two layouts. KeyType 0 gives a Reps byte
						// followed by exactly one value; otherwise a Flags byte, a UInt32 count in
						// Reps, then that many values. For example, a UInt32 list of three takes 1
						// + 4 + 12 bytes after the header.
						if( prop.KeyType == 0x0000 )
						{
							prop.Reps		= br.ReadByte();
							prop.Values.Add( br.ReadBoolean() );
						}
						else
						{
							prop.Flags		= br.ReadByte();
							prop.Reps		= br.ReadUInt32();
                            
							for( int i = 0 ; i < prop.Reps ; ++i )
								prop.Values.Add( br.ReadBoolean() );
						}
						break;
					}
					case ExemplarPropDataTypes.Float32:
					{
						if( prop.KeyType == 0x0000 )
						{
							prop.Reps		= br.ReadByte();
							prop.Values.Add( br.ReadSingle() );
						}
						else
						{
							prop.Flags		= br.ReadByte();
							prop.Reps		= br.ReadUInt32();
                            
							for( int i = 0 ; i < prop.Reps ; ++i )
								prop.Values.Add( br.ReadSingle() );
						}
						break;
					}
					case ExemplarPropDataTypes.SInt64:
					{
						if( prop.KeyType == 0x0000 )
						{
							prop.Reps		= br.ReadByte();
							prop.Values.Add( br.ReadInt64() );
						}
						else
						{
							prop.Flags		= br.ReadByte();
							prop.Reps		= br.ReadUInt32();
                            
							for( int i = 0 ; i < prop.Reps ; ++i )
								prop.Values.Add( br.ReadInt64() );
						}
						break;
					}
					case ExemplarPropDataTypes.SInt32:
					{
						if( prop.KeyType == 0x0000 )
						{
							prop.Reps		= br.ReadByte();
							prop.Values.Add( br.ReadInt32() );
						}
						else
						{
							prop.Flags		= br.ReadByte();
							prop.Reps		= br.ReadUInt32();
                            
							for( int i = 0 ; i < prop.Reps ; ++i )
								prop.Values.Add( br.ReadInt32() );
						}
						break;
					}
					case ExemplarPropDataTypes.UInt32:
					{
						if( prop.KeyType == 0x0000 )
						{
							prop.Reps		= br.ReadByte();
							prop.Values.Add( br.ReadUInt32() );
						}
						else
						{
							prop.Flags		= br.ReadByte();
							prop.Reps		= br.ReadUInt32();
                            
							for( int i = 0 ; i < prop.Reps ; ++i )
								prop.Values.Add( br.ReadUInt32() );
						}
						break;
					}
					case ExemplarPropDataTypes.UInt8:
					{
						if( prop.KeyType == 0x0000 )
						{
							prop.Reps		= br.ReadByte();
							prop.Values.Add( br.ReadByte() );
						}
						else
						{
							prop.Flags		= br.ReadByte();
							prop.Reps		= br.ReadUInt32();
                            
							for( int i = 0 ; i < prop.Reps ; ++i )
								prop.Values.Add( br.ReadByte() );
						}
						break;
					}
				}

				// The display name and description come from the shared property dictionary, keyed
				// by Key cast to int; a null entry gives Unknown for both.
				object		pdesc		= ExemplarProps.Instance.PropertyDictionary[(int)prop.Key];

				if( pdesc != null )
				{
					ExemplarPropInfo	info	= (ExemplarPropInfo)pdesc;

					prop.Name			= info.name;
					prop.Description	= info.desc;
				}
				else
				{
					prop.Name			= "Unknown";
					prop.Description	= "Unknown";
				}

				return prop;
			}
			else
				return null;
		}

		/// <summary>
		/// Writes the exact layout Load reads; when binary is false it writes nothing.
		/// </summary>
		public static void Save( BinaryWriter bw, bool binary, ExemplarProperty prop )
		{
			if( binary )
			{
				bw.Write( prop.Key );
				bw.Write( (ushort)prop.DataType );
				bw.Write( prop.KeyType );

				switch( prop.DataType )
				{
					case ExemplarPropDataTypes.String:
					{
						bw.Write( (byte)prop.Reps );
						// Length counts characters, and Encoding.ASCII writes one byte per
						// character, so the Int32 count matches the bytes that follow and the
						// ReadInt32 in Load.
						bw.Write( prop.StringValue.Length );
						bw.Write( Encoding.ASCII.GetBytes( prop.StringValue ) );
						break;
					}
					case ExemplarPropDataTypes.Bool:
					{
						if( prop.KeyType == 0x0000 )
						{
							// The single-value form writes Reps as one byte and only Values[0],
							// ignoring any further values.
							bw.Write( (byte)prop.Reps );
							bw.Write( (bool)prop.Values[0] );
						}
						else
						{
							bw.Write( prop.Flags );
							// Reps is a uint, so the list count takes four bytes. The loop runs
							// Reps times rather than Values.Count times, so Reps must equal
							// Values.Count: a larger Reps throws ArgumentOutOfRangeException, and
							// a smaller one writes only the first Reps values.
							bw.Write( prop.Reps );
                            
							for( int i = 0 ; i < prop.Reps ; ++i )
								bw.Write( (bool)prop.Values[i] );
						}
						break;
					}
					case ExemplarPropDataTypes.Float32:
					{
						if( prop.KeyType == 0x0000 )
						{
							bw.Write( (byte)prop.Reps );
							// Each cast unboxes, so every value must be boxed as exactly the type
							// of its DataType; for example, a boxed double under Float32 throws
							// InvalidCastException.
							bw.Write( (float)prop.Values[0] );
						}
						else
						{
							bw.Write( prop.Flags );
							bw.Write( prop.Reps );
                            
							for( int i = 0 ; i < prop.Reps ; ++i )
								bw.Write( (float)prop.Values[i] );
						}
						break;
					}
					case ExemplarPropDataTypes.SInt64:
					{
						if( prop.KeyType == 0x0000 )
						{
							bw.Write( (byte)prop.Reps );
							bw.Write( (Int64)prop.Values[0] );
						}
						else
						{
							bw.Write( prop.Flags );
							bw.Write( prop.Reps );
                            
							for( int i = 0 ; i < prop.Reps ; ++i )
								bw.Write( (Int64)prop.Values[i] );
						}
						break;
					}
					case ExemplarPropDataTypes.SInt32:
					{
						if( prop.KeyType == 0x0000 )
						{
							bw.Write( (byte)prop.Reps );
							bw.Write( (Int32)prop.Values[0] );
						}
						else
						{
							bw.Write( prop.Flags );
							bw.Write( prop.Reps );
                            
							for( int i = 0 ; i < prop.Reps ; ++i )
								bw.Write( (Int32)prop.Values[i] );
						}
						break;
					}
					case ExemplarPropDataTypes.UInt32:
					{
						if( prop.KeyType		== 0x0000 )
						{
							bw.Write( (byte)prop.Reps );
							bw.Write( (uint)prop.Values[0] );
						}
						else
						{
							bw.Write( prop.Flags );
							bw.Write( prop.Reps );
                            
							for( int i = 0 ; i < prop.Reps ; ++i )
								bw.Write( (uint)prop.Values[i] );
						}
						break;
					}
					case ExemplarPropDataTypes.UInt8:
					{
						if( prop.KeyType == 0x0000 )
						{
							bw.Write( (byte)prop.Reps );
							bw.Write( (byte)prop.Values[0] );
						}
						else
						{
							bw.Write( prop.Flags );
							bw.Write( prop.Reps );
                            
							for( int i = 0 ; i < prop.Reps ; ++i )
								bw.Write( (byte)prop.Values[i] );
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Builds Description:0xKEY:type:Reps: with the key as eight hex digits. For example, a
		/// UInt32 property with Description Unknown, Key 0x10 and Reps 1 gives
		/// "Unknown:0x00000010:UInt32:1:".
		/// </summary>
		public override string ToString()
		{
			string	dataType	= "Unknown";
			string	valString	= "";

			switch( DataType )
			{
				case ExemplarPropDataTypes.Float32:
					dataType	= "Float32";
					break;
				case ExemplarPropDataTypes.SInt32:
					dataType	= "SInt32";
					break;
				case ExemplarPropDataTypes.UInt32:
					dataType	= "UInt32";
					break;
				case ExemplarPropDataTypes.String:
					dataType	= "String";
					break;
				case ExemplarPropDataTypes.Bool:
					dataType	= "Bool";
					break;
				case ExemplarPropDataTypes.UInt8:
					dataType	= "UInt8";
					break;
				case ExemplarPropDataTypes.SInt64:
					dataType	= "SInt64";
					break;
			}

			return this.Description + ":0x" + this.Key.ToString("X8") + ":" + dataType + ":" + this.Reps.ToString() + ":" + valString;
		}

		/// <summary>
		/// Copies every field. Values gets a new ArrayList holding the same boxed elements, so
		/// adding or removing values on the clone leaves the source list unchanged.
		/// </summary>
		public object Clone()
		{
			ExemplarProperty	clone	= new ExemplarProperty();
			clone.Description			= this.Description;
			clone.Name					= this.Name;
			clone.Key					= this.Key;
			clone.KeyType				= this.KeyType;
			clone.DataType				= this.DataType;
			clone.Reps					= this.Reps;
			clone.StringValue			= this.StringValue;
			clone.Flags					= this.Flags;
			clone.Values				= (ArrayList)this.Values.Clone();
			return clone;
		}
	}
}
