/*
 * Reads and writes a binary city-view record held as raw bytes by the Unknown base class. Each
 * Load overload sets suppressLoadEvent, lets the base load the bytes, runs Decode to parse them
 * into fields, clears the flag and then calls OnLoaded. Each Save overload first runs Encode to
 * rebuild rawData from those fields, unless newRawData is set, and then lets the base write the
 * bytes. Decode and Encode walk the same field order, and every byte after the neighbor-connection
 * count is kept as one opaque chunk and written back unchanged. The smaller classes hold the
 * parsed pieces and parse connection and exemplar records from a BinaryReader.
 */
using System;
using System.IO;
using System.Text;
using RalroNo.Support;
using RalroNo.Support.Collections;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.SC4
{
	/// <summary>
	/// SimCity City View resource / file.
	/// </summary>
	public class RGVW : Unknown, ILoadable, ISavable, IRawData, IFileStats, IDisposable, ICloneable
	{
		/// <summary>
		/// Read from and written as the first two little-endian uint16 values of the record.
		/// </summary>
		private ushort m_verMaj = 0, m_verMin = 0;
		private RGVWCityInfo m_cityInfo;
		private RGVWUnknowns1 m_unks1;
		private RGVWUnknowns2 m_unks2;
		private RGVWGroupPopulationCollection m_pops1, m_pops2, m_pops3;
		private UIntList m_unkList;
		/// <summary>
		/// Holds every byte that follows the neighbor-connection count. It stays null until Decode
		/// runs.
		/// </summary>
		private byte[] m_unkChunk;

		public RGVWConnectionCollection m_neighborConnectionList;
		
		/// <summary>
		/// Creates every container up front so that Decode can add to them and Encode can read them
		/// without null checks. m_unkChunk is not created here, which is why Encode tests it for
		/// null.
		/// </summary>
		public RGVW() // ctor
		{
			m_cityInfo = new RGVWCityInfo();
			m_unks1 = new RGVWUnknowns1();
			m_unks2 = new RGVWUnknowns2();
			m_pops1 = new RGVWGroupPopulationCollection();
			m_pops2 = new RGVWGroupPopulationCollection();
			m_pops3 = new RGVWGroupPopulationCollection();
			m_unkList = new UIntList();
			m_neighborConnectionList = new RGVWConnectionCollection();
		}

		/// <summary>
		/// Implementation of an ILoadable event.
		/// </summary>
		/// <param name="filename">A <see langword="string" /> holding a filename.</param>
		public override void Load(string filename)
		{
			this.suppressLoadEvent = true;
			// The base load fills rawData, and Decode parses it before OnLoaded runs, so handlers
			// see decoded fields.
			base.Load(filename);
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		/// <summary>
		/// Implementation of an ILoadable event.
		/// </summary>
		/// <param name="data">A <see langword="byte[]" /> holding raw, uncompressed data.</param>
		public override void Load(byte[] data)
		{
			this.suppressLoadEvent = true;
			base.Load(data);
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		/// <summary>
		/// Implementation of an ILoadable event.
		/// </summary>
		/// <param name="stream">A <see cref="Stream"/> object holding raw, uncompressed data.</param>
		public override void Load(Stream stream, uint size)
		{
			this.suppressLoadEvent = true;
			base.Load(stream, size);
			this.Decode();
			this.suppressLoadEvent = false;
			base.OnLoaded();
		}

		/// <summary>
		/// Implementation of an ISavable event.
		/// </summary>
		/// <param name="filename">The <see cref="String"/> holding the path and filename where to save.</param>
		public override void Save(string filename)
		{
			// Encode rebuilds rawData from the fields first, so edits made through the properties
			// reach the saved bytes; bytes set by hand through RawData are written as they are.
			if (!this.newRawData)
				this.Encode();
			base.Save (filename);
		}

		/// <summary>
		/// Implementation of an ISavable event.
		/// </summary>
		/// <returns>The <see cref="byte[]"/> with the uncompressed data.</returns>
		public override byte[] Save()
		{
			if (!this.newRawData)
				this.Encode();
			return base.Save ();
		}

		/// <summary>
		/// Implementation of an ISavable event.
		/// </summary>
		/// <param name="stream">The <see cref="Stream"/> where to save to.</param>
		public override void Save(Stream stream)
		{
			if (!this.newRawData)
				this.Encode();
			base.Save (stream);
		}

		public override byte[] RawData
		{
			get { return base.RawData; }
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

		public bool IsCompressed
		{
			get { return base.IsCompressed; }
			set { base.IsCompressed = value; }
		}

		public bool IsDirty
		{
			get { return base.IsDirty; }
			set { base.IsDirty = value; }
		}
		
		public void Dispose()
		{
			this.Dispose (true);
			GC.SuppressFinalize(this);
		}

		protected void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}
		
		/// <summary>
		/// Copies the version numbers and gives the copy its own RGVWCityInfo from
		/// RGVWCityInfo.Clone, so editing the copy's city info leaves this instance's unchanged.
		/// </summary>
		public new object Clone()
		{
			RGVW t = (RGVW)base.Clone ();
			t.m_verMaj = this.m_verMaj;
			t.m_verMin = this.m_verMin;
			t.m_cityInfo = (RGVWCityInfo)this.m_cityInfo.Clone ();
			return t;
		}

		public ushort VersionMajor { get { return this.m_verMaj; } }
		public ushort VersionMinor { get { return this.m_verMin; } }
		public RGVWCityInfo CityInfo { get { return this.m_cityInfo; } }
		public RGVWUnknowns1 Unknowns1 { get { return this.m_unks1; } }
		public RGVWUnknowns2 Unknowns2 { get { return this.m_unks2; } }
		/// <summary>
		/// The getters return the live collections, so items added or changed through them are
		/// written by the next Encode.
		/// </summary>
		public RGVWGroupPopulationCollection Populations1 { get { return this.m_pops1; } }
		public RGVWGroupPopulationCollection Populations2 { get { return this.m_pops2; } }
		public RGVWGroupPopulationCollection Populations3 { get { return this.m_pops3; } }
		public UIntList UnknownList { get { return this.m_unkList; } }
		public byte[] UnknownChunk { get { return this.m_unkChunk; } }

		/// <summary>
		/// Parses rawData with BinaryReader, which reads little-endian values, in a fixed order.
		/// Four bytes of version plus seven uint32 city values plus eight uint32 unknowns give a
		/// fixed 64-byte prefix. After that come four length-prefixed ASCII strings, each followed
		/// by a uint32 code, then six more unknowns, then counted lists.
		/// </summary>
		protected void Decode()
		{
			// The stream is created over rawData with writable set to false, so decoding cannot
			// alter the stored bytes.
			MemoryStream ms = new MemoryStream(rawData, false);
			BinaryReader br = new BinaryReader(ms);
			this.m_verMaj = br.ReadUInt16(); this.m_verMin = br.ReadUInt16(); // Version
			this.m_cityInfo.TileXLoc = br.ReadUInt32(); this.m_cityInfo.TileYLoc = br.ReadUInt32(); // City Tile Location
			this.m_cityInfo.CitySizeX = br.ReadUInt32(); this.m_cityInfo.CitySizeY = br.ReadUInt32(); // City Tile Size
			this.m_cityInfo.PopulationRes = br.ReadUInt32(); this.m_cityInfo.PopulationCom = br.ReadUInt32(); this.m_cityInfo.PopulationInd = br.ReadUInt32(); // City Population
			this.m_unks1.Unk1 = br.ReadUInt32(); this.m_unks1.Unk2 = br.ReadUInt32(); this.m_unks1.Unk3 = br.ReadUInt32(); // Unknown 1, 2 & 3
			this.m_unks1.Unk4 = br.ReadUInt32(); this.m_unks1.Unk5 = br.ReadUInt32(); this.m_unks1.Unk6 = br.ReadUInt32(); // Unknown 4, 5 & 6
			this.m_unks1.Unk7 = br.ReadUInt32(); this.m_unks1.Unk8 = br.ReadUInt32(); // Unknown 7 & 8
			// Each string is an int32 byte count followed by that many ASCII bytes. For example,
			// the name "Oak" is stored as 03 00 00 00 followed by three bytes, and then the
			// four-byte UnkCityCode.
			int len = br.ReadInt32(); byte[] b = br.ReadBytes(len); this.m_cityInfo.CityName = Encoding.ASCII.GetString(b); // City Name
			this.m_cityInfo.UnkCityCode = br.ReadUInt32();

			len = br.ReadInt32(); b = br.ReadBytes(len); this.m_cityInfo.MayorName = Encoding.ASCII.GetString(b); // Mayor Name
			this.m_cityInfo.UnkMayorCode = br.ReadUInt32();
			
			len = br.ReadInt32(); b = br.ReadBytes(len); this.m_cityInfo.UnusedCityName = Encoding.ASCII.GetString(b);
			this.m_cityInfo.UnkUnusedCityCode = br.ReadUInt32();
			len = br.ReadInt32(); b = br.ReadBytes(len); this.m_cityInfo.UnusedMayorName = Encoding.ASCII.GetString(b);
			this.m_cityInfo.UnkUnusedMayorCode = br.ReadUInt32();

			this.m_unks2.Unk1 = br.ReadUInt32(); this.m_unks2.Unk2 = br.ReadUInt32(); this.m_unks2.Unk3 = br.ReadUInt32(); // Unknown 1, 2 & 3
			this.m_unks2.Unk4 = br.ReadUInt32(); this.m_unks2.Unk5 = br.ReadUInt32(); this.m_unks2.Unk6 = br.ReadUInt32(); // Unknown 4, 5 & 6

			// Each of the three population lists is an int32 count followed by that many 8-byte
			// pairs of GroupID and Population. A count of 2 therefore takes 4 + 16 = 20 bytes.
			len = br.ReadInt32();
			for (int i = 0; i < len; i++) this.m_pops1.Add(new RGVWGroupPopulation(br.ReadUInt32(), br.ReadUInt32()));
			len = br.ReadInt32();
			for (int i = 0; i < len; i++) this.m_pops2.Add(new RGVWGroupPopulation(br.ReadUInt32(), br.ReadUInt32()));
			len = br.ReadInt32();
			for (int i = 0; i < len; i++) this.m_pops3.Add(new RGVWGroupPopulation(br.ReadUInt32(), br.ReadUInt32()));

			len = br.ReadInt32();
			for (int i = 0; i < len; i++) this.m_unkList.Add(br.ReadUInt32());

			// This count is stored in the city info and written back by Encode. The bytes that
			// follow it are captured whole below.
			this.m_cityInfo.NeighborConnections = br.ReadUInt32();
			for (int i = 0; i < this.m_cityInfo.NeighborConnections; i++)
			{
			}

			// Whatever is left between the current position and the end of the stream becomes the
			// chunk. If nothing is left, it is an empty array.
			m_unkChunk = new byte[br.BaseStream.Length - br.BaseStream.Position];
			br.Read(m_unkChunk, 0, m_unkChunk.Length);
		}

		/// <summary>
		/// Writes the fields in exactly the order Decode reads them, so a decoded record encodes
		/// back to the same layout. The 64 passed to MemoryStream is only an initial capacity,
		/// matching the fixed prefix, and the stream grows as needed.
		/// </summary>
		protected void Encode()
		{
			MemoryStream outStream = new MemoryStream(64);
			BinaryWriter output = new BinaryWriter(outStream);
			
			output.Write(m_verMaj); output.Write(m_verMin);
			output.Write(m_cityInfo.TileXLoc); output.Write(m_cityInfo.TileYLoc);
			output.Write(m_cityInfo.CitySizeX); output.Write(m_cityInfo.CitySizeY);
			output.Write(m_cityInfo.PopulationRes); output.Write(m_cityInfo.PopulationCom); output.Write(m_cityInfo.PopulationInd);
			output.Write(m_unks1.Unk1); output.Write(m_unks1.Unk2); output.Write(m_unks1.Unk3);
			output.Write(m_unks1.Unk4); output.Write(m_unks1.Unk5); output.Write(m_unks1.Unk6);
			output.Write(m_unks1.Unk7); output.Write(m_unks1.Unk8);

			// Each string is written as a uint32 length taken from the string's Length, then its
			// ASCII bytes, then its code. The string must not be null here, which the RGVWCityInfo
			// constructor's defaults ensure.
			output.Write((uint)m_cityInfo.CityName.Length); output.Write(Encoding.ASCII.GetBytes(m_cityInfo.CityName)); output.Write(m_cityInfo.UnkCityCode);
			output.Write((uint)m_cityInfo.MayorName.Length); output.Write(Encoding.ASCII.GetBytes(m_cityInfo.MayorName)); output.Write(m_cityInfo.UnkMayorCode);
			output.Write((uint)m_cityInfo.UnusedCityName.Length); output.Write(Encoding.ASCII.GetBytes(m_cityInfo.UnusedCityName)); output.Write(m_cityInfo.UnkUnusedCityCode);
			output.Write((uint)m_cityInfo.UnusedMayorName.Length); output.Write(Encoding.ASCII.GetBytes(m_cityInfo.UnusedMayorName)); output.Write(m_cityInfo.UnkUnusedMayorCode);

			output.Write(m_unks2.Unk1); output.Write(m_unks2.Unk2); output.Write(m_unks2.Unk3);
			output.Write(m_unks2.Unk4); output.Write(m_unks2.Unk5); output.Write(m_unks2.Unk6);

			// Count is an int, so BinaryWriter writes four bytes, matching the ReadInt32 that
			// Decode uses for these counts.
			output.Write(m_pops1.Count);
			for (int i = 0; i < m_pops1.Count; i++) { output.Write(m_pops1[i].GroupID); output.Write(m_pops1[i].Population); }
			output.Write(m_pops2.Count);
			for (int i = 0; i < m_pops2.Count; i++) { output.Write(m_pops2[i].GroupID); output.Write(m_pops2[i].Population); }
			output.Write(m_pops3.Count);
			for (int i = 0; i < m_pops3.Count; i++) { output.Write(m_pops3[i].GroupID); output.Write(m_pops3[i].Population); }

			output.Write(m_unkList.Count);
			for (int i = 0; i < m_unkList.Count; i++) output.Write(m_unkList[i]);

			output.Write(m_cityInfo.NeighborConnections);
			// The connections and any trailing data were kept whole in the chunk by Decode.
			if (m_unkChunk != null) output.Write(m_unkChunk);
			// The finished bytes replace rawData, which the base Save then writes.
			rawData = outStream.ToArray();
		}
	}

	/// <summary>
	/// Holds the city's position, size, populations and names parsed by RGVW.Decode.
	/// </summary>
	public class RGVWCityInfo : ICloneable
	{
		public uint TileXLoc, TileYLoc;
		public uint CitySizeX, CitySizeY;
		public uint PopulationRes, PopulationCom, PopulationInd;
		public string CityName, MayorName;
		public string UnusedCityName, UnusedMayorName;
		public uint UnkCityCode, UnkMayorCode;
		public uint UnkUnusedCityCode, UnkUnusedMayorCode;
		public uint NeighborConnections;
		
		public RGVWCityInfo()
		{
			this.TileXLoc = this.TileYLoc = 0;
			this.CitySizeX = this.CitySizeY = 0;
			this.PopulationRes = this.PopulationCom = this.PopulationInd = 0;
			// The names default to non-null strings, so Encode can take Length on a record that
			// was never loaded.
			this.CityName = "Unknown"; this.MayorName = "Unknown";
			this.UnkCityCode = this.UnkMayorCode = 0;
			this.UnusedCityName = this.UnusedMayorName = "";
			this.UnkUnusedCityCode = this.UnkUnusedMayorCode = 0;
			this.NeighborConnections = 0;
		}
		
		#region ICloneable Members
		/// <summary>
		/// Builds a new instance and copies every field. Strings are immutable, so sharing them
		/// between the two instances is harmless.
		/// </summary>
		public object Clone()
		{
			RGVWCityInfo c = new RGVWCityInfo();
			c.TileXLoc = this.TileXLoc; c.TileYLoc = this.TileYLoc;
			c.CitySizeX = this.CitySizeX; c.CitySizeY = this.CitySizeY;
			c.PopulationRes = this.PopulationRes; c.PopulationCom = this.PopulationCom; c.PopulationInd = this.PopulationInd;
			c.CityName = this.CityName; c.MayorName = this.MayorName;
			c.UnusedCityName = this.UnusedCityName; c.UnusedMayorName = this.UnusedMayorName;
			c.UnkCityCode = this.UnkCityCode; c.UnkMayorCode = this.UnkMayorCode;
			c.UnkUnusedCityCode = this.UnkUnusedCityCode; c.UnkUnusedMayorCode = this.UnkUnusedMayorCode;
			c.NeighborConnections = this.NeighborConnections;
			return c;
		}
		#endregion
	}
	
	public class RGVWUnknowns1
	{
		public uint Unk1, Unk2, Unk3, Unk4, Unk5, Unk6, Unk7, Unk8;

		public RGVWUnknowns1() { this.Unk1 = this.Unk2 = this.Unk3 = this.Unk4 = this.Unk5 = this.Unk6 = this.Unk7 = this.Unk8 = 0; }
	}

	public class RGVWUnknowns2
	{
		public uint Unk1, Unk2, Unk3, Unk4, Unk5, Unk6;

		public RGVWUnknowns2() { this.Unk1 = this.Unk2 = this.Unk3 = this.Unk4 = this.Unk5 = this.Unk6 = 0; }
	}

	/// <summary>
	/// A typed wrapper over CollectionBase. Add returns the index of the new item, and the indexer
	/// returns null through "as" if a stored item is not an RGVWGroupPopulation.
	/// </summary>
	public class RGVWGroupPopulationCollection : System.Collections.CollectionBase
	{
		public RGVWGroupPopulation this[int index] { get { return this.List[index] as RGVWGroupPopulation; } set { this.List[index] = value; } }
		public int Add(RGVWGroupPopulation item) { return this.List.Add(item); }
		public void Remove(RGVWGroupPopulation item) { this.List.Remove(item); }
		public int IndexOf(RGVWGroupPopulation item) { return this.List.IndexOf(item); }
		public bool Contains(RGVWGroupPopulation item) { return this.List.Contains(item); }
	}

	public class RGVWGroupPopulation
	{
		public uint GroupID, Population;

		public RGVWGroupPopulation() { this.GroupID = this.Population = 0; }
		public RGVWGroupPopulation(uint groupID, uint population) { this.GroupID = groupID; this.Population = population; }
	}

	/// <summary>
	/// One neighbor-connection record. Its fixed part is 29 bytes: a 2-byte version, five uint32
	/// values, a uint16, a byte and an int32 exemplar count. Those exemplars follow it.
	/// </summary>
	public class RGVWConnection
	{
		public ushort Version;
		public uint NetworkType;
		public uint ConnX, ConnY;
		public uint DestTileX, DestTileY;
		public ushort Unknown1;
		public byte Unknown2;
		public int ExemplarCount;
		public RGVWExemplarCollection Exemplars;
		
		public RGVWConnection()
		{
			this.Version = 0;
			this.NetworkType = 0;
			this.ConnX = this.ConnY = 0;
			this.DestTileX = this.DestTileY = 0;
			this.Unknown1 = 0; this.Unknown2 = 0;
			this.ExemplarCount = 0;
			this.Exemplars = new RGVWExemplarCollection();
		}
		
		/// <summary>
		/// Reads the fixed part in declaration order, then reads ExemplarCount exemplar records one
		/// after another from the same reader. A count of zero or less reads none.
		/// </summary>
		public static RGVWConnection Load(BinaryReader br)
		{
			RGVWConnection c = new RGVWConnection();
			
			c.Version = br.ReadUInt16();
			c.NetworkType = br.ReadUInt32();
			c.ConnX = br.ReadUInt32();
			c.ConnY = br.ReadUInt32();
			c.DestTileX = br.ReadUInt32();
			c.DestTileY = br.ReadUInt32();
			c.Unknown1 = br.ReadUInt16();
			c.Unknown2 = br.ReadByte();
			c.ExemplarCount = br.ReadInt32();
			for (int i = 0; i < c.ExemplarCount; i++) c.Exemplars.Add(RGVWExemplar.Load(br));
			
			return c;
		}
	}
	
	public class RGVWConnectionCollection : System.Collections.CollectionBase
	{
		public RGVWConnection this[int index] { get { return this.List[index] as RGVWConnection; } set { this.List[index] = value; } }
		public int Add(RGVWConnection item) { return this.List.Add(item); }
		public void Remove(RGVWConnection item) { this.List.Remove(item); }
		public int IndexOf(RGVWConnection item) { return this.List.IndexOf(item); }
		public bool Contains(RGVWConnection item) { return this.List.Contains(item); }
	}

	/// <summary>
	/// A 16-byte header made of three uint32 IDs, a type byte, a uint16 and a byte, followed by its
	/// values.
	/// </summary>
	public class RGVWExemplar
	{
		public TGIEntry ParentCohort;
		public byte DataType; // uint16, uint32 or real32
		public ushort Rep1;
		public byte Rep2;
		public object[] data;

		public RGVWExemplar() { data = new object[0]; }
		
		/// <summary>
		/// The value count comes from Rep1 when it is non-zero, otherwise from Rep2 when that is
		/// non-zero, and otherwise it is 1. For example, Rep1 = 0 and Rep2 = 4 gives four values.
		/// Type 0x02 reads uint16 values, 0x03 reads uint32 values and 0x09 reads float values. Any
		/// other type reads nothing and leaves every slot null.
		/// </summary>
		public static RGVWExemplar Load(BinaryReader br)
		{
			RGVWExemplar temp = new RGVWExemplar();
			
			// Three uint32 values are read from the stream. The fourth argument, 0u, is supplied
			// here and is neither read from nor written to the stream.
			temp.ParentCohort = TGIEntry.Create(br.ReadUInt32(), br.ReadUInt32(), br.ReadUInt32(), 0u);
			temp.DataType = br.ReadByte();
			temp.Rep1 = br.ReadUInt16();
			temp.Rep2 = br.ReadByte();

			int Count = 0;
			if (temp.Rep1 > 0)
				Count = temp.Rep1;
			else if (temp.Rep2 > 0)
				Count = temp.Rep2;
			else
				Count = 1;

			temp.data = new object[Count];
			for (int i = 0; i < Count; i++)
			{
				if (temp.DataType == 0x02)
					temp.data[i] = br.ReadUInt16();
				else if (temp.DataType == 0x03)
					temp.data[i] = br.ReadUInt32();
				else if (temp.DataType == 0x09)
					temp.data[i] = br.ReadSingle();
			}

			return temp;
		}
		
		/// <summary>
		/// Writes the header and then one value per slot in data. The casts unbox, so each element
		/// must be boxed as exactly ushort, uint or float to match DataType, or the cast throws.
		/// For any other type, no values are written.
		/// </summary>
		public static void Save(BinaryWriter bw, RGVWExemplar temp)
		{
			bw.Write(temp.ParentCohort.TypeID);
			bw.Write(temp.ParentCohort.GroupID);
			bw.Write(temp.ParentCohort.InstanceID);
			bw.Write(temp.DataType);
			bw.Write(temp.Rep1);
			bw.Write(temp.Rep2);

			for (int i = 0; i < temp.data.Length; i++)
			{
				if (temp.DataType == 0x02)
					bw.Write((ushort)temp.data[i]);
				else if (temp.DataType == 0x03)
					bw.Write((uint)temp.data[i]);
				else if (temp.DataType == 0x09)
					bw.Write((float)temp.data[i]);
			}
		}
	}
	
	/// <summary>
	/// The same typed CollectionBase wrapper, for the exemplars owned by a connection.
	/// </summary>
	public class RGVWExemplarCollection : System.Collections.CollectionBase
	{
		public RGVWExemplar this[int index] { get { return this.List[index] as RGVWExemplar; } set { this.List[index] = value; } }
		public int Add(RGVWExemplar item) { return this.List.Add(item); }
		public void Remove(RGVWExemplar item) { this.List.Remove(item); }
		public int IndexOf(RGVWExemplar item) { return this.List.IndexOf(item); }
		public bool Contains(RGVWExemplar item) { return this.List.Contains(item); }
	}
}
