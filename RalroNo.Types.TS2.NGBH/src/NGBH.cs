using System;
using System.IO;

using RalroNo.DBPF.IO;

//namespace Neighborhood docs
///<summary>
///	This namespaces holds all data classes.
///</summary>
namespace RalroNo.Types.TS2
{
	/// <summary>
	///	A structure that represents a Sims 2 file type
	///</summary>
	public class NGBH : Unknown, IDisposable, ICloneable, IFileStats, IRawData, ILoadable, ISavable
	{
		#region Attributes
        NGBHHeader m_ngbhHeader;
        uint m_ngbhHasDowntown;
        Int32 m_ngbhHasUni;
        NGBHItem m_ngbhUniItem;
        NGBHBlock m_ngbhBlockLot;
        NGBHBlock m_ngbhBlockFamily;
        NGBHBlock m_ngbhBlockSim;
        byte m_ngbhUnkByte;
        uint m_ngbhUnkUInt;
        byte[] m_ngbhUnk1;
        uint m_ngbhUnk2;

		#endregion Attributes

        public NGBH()
		{
            m_ngbhHeader = new NGBHHeader();
            m_ngbhHasDowntown = 0;
            m_ngbhHasUni = 0;
            m_ngbhUniItem = new NGBHItem();
            m_ngbhBlockLot = new NGBHBlock();
            m_ngbhBlockFamily = new NGBHBlock();
            m_ngbhBlockSim = new NGBHBlock();
            m_ngbhUnkByte = 0;
            m_ngbhUnkUInt = 0;
		}

		#region Acessors
        public NGBHHeader Header
        {
            get { return m_ngbhHeader; }
            set { m_ngbhHeader = value; isDirty = true; }
        }

        public uint HasDowntown
        {
            get { return m_ngbhHasDowntown; }
            set { m_ngbhHasDowntown = value; isDirty = true; }
        }

        public Int32 HasUni
        {
            get { return m_ngbhHasUni; }
            set { m_ngbhHasUni = value; isDirty = true; }
        }

        public NGBHItem UniItem
        {
            get { return m_ngbhUniItem; }
            set { m_ngbhUniItem = value; isDirty = true; }
        }

        public NGBHBlock Lots
        {
            get { return m_ngbhBlockLot; }
            set { m_ngbhBlockLot = value; isDirty = true; }
        }

        public NGBHBlock Families
        {
            get { return m_ngbhBlockFamily; }
            set { m_ngbhBlockFamily = value; isDirty = true; }
        }

        public NGBHBlock Sims
        {
            get { return m_ngbhBlockSim; }
            set { m_ngbhBlockSim = value; isDirty = true; }
        }

        #endregion


		#region IDisposable Members

		public new void Dispose() {
			// CleanUp code we did not create.
			// Remember we are not deallocating resources here,
			// but rather telling other code that they should be deallocated.

			Dispose(true);
			GC.SuppressFinalize(this);
		}

		// Dispose the resources used by this Structure
		// bool disposing is true if called from System.IDisposable.Dispose method
		// false if called by finalize.
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{

				// We are disposing and not finalizing

			}

			// call the Dispose() in the parent Unknown
			// this must be done if disposing or not so that
			// the rawData is flushed on garbage collection
			base.Dispose(disposing); 
		}
		#endregion

		#region ICloneable Members

        public new object Clone()
        {
            NGBH clone = (NGBH)base.Clone();

            clone.m_ngbhHeader = m_ngbhHeader;
            clone.m_ngbhHasDowntown = m_ngbhHasDowntown;
            clone.m_ngbhHasUni = m_ngbhHasUni;
            clone.m_ngbhUniItem = m_ngbhUniItem;
            clone.m_ngbhBlockLot = m_ngbhBlockLot;
            clone.m_ngbhBlockFamily = m_ngbhBlockFamily;
            clone.m_ngbhBlockSim = m_ngbhBlockSim;
            clone.m_ngbhUnkByte = m_ngbhUnkByte;
            clone.m_ngbhUnkUInt = m_ngbhUnkUInt;
            clone.m_ngbhUnk1 = m_ngbhUnk1;
            clone.m_ngbhUnk2 = m_ngbhUnk2;

            return (object)clone;
		}

		#endregion

		#region IDataResource Members

		/// <summary>
		/// Indicates whether the resource has been saved since the fields were last modified.
		/// </summary>
        public new bool IsDirty
		{
			get { return isDirty; }
            set { base.IsDirty = value; }
		}

		/// <summary>
		/// Indicates whether the fields in the resource have been populated yet or not.
		/// </summary>
        public new bool IsLoaded
		{
			get { return isLoaded; }
		}

		/// <summary>
		/// Indicates whether the resource is new and has never been loaded from a package or not.
		/// </summary>
        public new bool IsNew
		{
			get { return !isLoaded; }
			set { isLoaded = !value; }
		}

		#region ICompressable Members

		/// <summary>
		/// Indicates whether the resource is compressed or not.
		/// </summary>
        public new bool IsCompressed
		{
			get 
			{
				return isCompressed;
			}
			set 
			{
				isCompressed = value;
			}
		}

		#endregion

		#endregion

		#region IRawData Members

		public override byte[] RawData 
		{
			get 
			{
				return rawData;
			}
			set 
			{
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}

		#endregion

		#region ILoadable Members
		///<summary>
		/// Reads and decodes the supplied file
		///</summary>
		///<param name="filename">The full path and name of the file to read</param>
		public override void Load(String filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;

			base.OnLoaded();
		}

		/// <summary>
		/// Decodes the supplied byte array
		/// </summary>
		/// <param name="data">byte array of file contents</param>
		public override void Load(byte[] data) 
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;

			base.OnLoaded();
					
		}

		/// <summary>
		/// Decodes the data from the stream as a specified data type
		/// </summary>
		/// <param name="stream">The Stream containing the data to process</param>
		/// <param name="size">the number of bytes to read from the stream</param>
		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;

			base.OnLoaded();
			
		}
	#endregion

    #region ISavable Members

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
        base.OnSaved();
        return data;
    }

    public override void Save(Stream stream)
    {
        if (!newRawData)
            Encode();
        base.Save(stream);
    }

    #region Coding Routines
    private void Decode()
    {
        if ((rawData != null) && (rawData.Length >= 64))
        {
            BinaryReader br = new BinaryReader(new MemoryStream(rawData));

            m_ngbhHeader.Load(br);
            if (m_ngbhHeader.ClassHandler < 0xBE)
            {
                byte[] Unk1;
                Unk1 = new byte[36];
                Unk1 = br.ReadBytes(36);
                m_ngbhUnk1 = Unk1;
            }
            else
            {
                byte[] Unk1;
                Unk1 = new byte[32];
                Unk1 = br.ReadBytes(32);
                m_ngbhUnk1 = Unk1;
                m_ngbhHasDowntown = br.ReadUInt32();
                uint Unk2 = br.ReadUInt32();
                m_ngbhUnk2 = Unk2;
            }
            m_ngbhHasUni = br.ReadInt32();
            if (m_ngbhHasUni == 1)
            {
                m_ngbhUniItem = new NGBHItem(m_ngbhHeader.ClassHandler);
                m_ngbhUniItem.Load(br);
            }
            m_ngbhBlockLot.Load(br, m_ngbhHeader.ClassHandler);
            m_ngbhBlockFamily.Load(br, m_ngbhHeader.ClassHandler);
            m_ngbhBlockSim.Load(br, m_ngbhHeader.ClassHandler);
            if (br.BaseStream.Position < br.BaseStream.Length)
                m_ngbhUnkByte = br.ReadByte();
            if (m_ngbhHeader.ClassHandler >= 0xBE)
                m_ngbhUnkUInt = br.ReadUInt32();
        }
    
        isDirty = false;
    }

    /// <summary>
    /// Writes the NGBH data to a byte array.
    /// </summary>
    private void Encode()
    {
        // Test for missing header
        if (m_ngbhHeader.TypeHandler != 0x4E474248) 
            throw new NullReferenceException("No valid header detected.");

        // initialize memory and writer objects
        MemoryStream ms = new MemoryStream();

        BinaryWriter bw = new BinaryWriter(ms);

        // Write NGBH data to the stream
        m_ngbhHeader.Save(bw);
        if (m_ngbhHeader.ClassHandler < 0xBE)
        {
            byte[] Unk1;
            Unk1 = new byte[36];
            if (m_ngbhUnk1 != null)
                Array.Copy(m_ngbhUnk1, Unk1, Math.Min(m_ngbhUnk1.Length, Unk1.Length));
            bw.Write(Unk1);
        }
        else
        {
            byte[] Unk1;
            Unk1 = new byte[32];
            if (m_ngbhUnk1 != null)
                Array.Copy(m_ngbhUnk1, Unk1, Math.Min(m_ngbhUnk1.Length, Unk1.Length));
            bw.Write(Unk1);
            bw.Write(m_ngbhHasDowntown);
            uint Unk2 = m_ngbhUnk2;
            bw.Write(Unk2);
        }
        bw.Write(m_ngbhHasUni);
        if (m_ngbhHasUni == 1)
            m_ngbhUniItem.Save(bw);
        m_ngbhBlockLot.Save(bw);
        m_ngbhBlockFamily.Save(bw);
        m_ngbhBlockSim.Save(bw);
        bw.Write(m_ngbhUnkByte);
        if (m_ngbhHeader.ClassHandler >= 0xBE)
            bw.Write(m_ngbhUnkUInt);

        rawData = ms.ToArray();
    }
    #endregion

    #endregion

	}
}
