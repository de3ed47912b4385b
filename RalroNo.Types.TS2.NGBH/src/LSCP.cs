using System;
using System.IO;

using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
public class LSCP : Unknown, IDisposable, ICloneable, IFileStats, IRawData, ILoadable, ISavable
{
    LSCPHeader m_lscpHeader;
    LSCP2DArrFloat m_lscpFloatArray;
    LSCP2DArrByte m_lscpByteArray;

    public LSCP()
	{
        m_lscpHeader = new LSCPHeader();
        m_lscpFloatArray = new LSCP2DArrFloat();
        m_lscpByteArray = new LSCP2DArrByte();
    }


	#region Acessors
        public LSCPHeader Header
        {
            get { return m_lscpHeader; }
            set { m_lscpHeader = value; isDirty = true; }
        }

        public LSCP2DArrFloat FloatArray
        {
            get { return m_lscpFloatArray; }
            set { m_lscpFloatArray = value; isDirty = true; }
        }

        public LSCP2DArrByte ByteArray
        {
            get { return m_lscpByteArray; }
            set { m_lscpByteArray = value; isDirty = true; }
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
        LSCP clone = (LSCP)base.Clone();
        clone.m_lscpHeader = m_lscpHeader;
        clone.m_lscpFloatArray = m_lscpFloatArray;
        clone.m_lscpByteArray = m_lscpByteArray;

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
        set { isDirty = value; }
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
            IsDirty = true;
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
        if ((rawData != null) && (rawData.Length >= 16))
        {
            BinaryReader br = new BinaryReader(new MemoryStream(rawData));

            m_lscpHeader.Load(br);
            m_lscpFloatArray.Load(br);
            m_lscpByteArray.Load(br);
        }

        IsDirty = false;
    }

    /// <summary>
    /// Writes the LSCP data to a byte array.
    /// </summary>
    private void Encode()
    {
        // Test for missing header
        if (m_lscpHeader.TypeHandler != 0xABCB5DA4) throw new NullReferenceException("No valid header detected.");

        // initialize memory and writer objects
        MemoryStream ms = new MemoryStream();

        BinaryWriter bw = new BinaryWriter(ms);

        // Write LSCP data to the stream
        m_lscpHeader.Save(bw);
        m_lscpFloatArray.Save(bw);
        m_lscpByteArray.Save(bw);

        rawData = ms.ToArray();

    }

    #endregion

    #endregion

    }


public class LSCP2DArrFloat
{

      private uint m_TypeHandler;
      private uint m_ClassHandler;
      private Int32 m_StrLength;
      private string m_Name;
      private Int32 m_X;
      private Int32 m_Y;
      private float[,] m_Items;

      public LSCP2DArrFloat()
      {
        m_TypeHandler = 0;
        m_ClassHandler = 0;
        m_StrLength = 0;
        m_Name = "";
        m_X = 0;
        m_Y = 0;
        m_Items = new float[0, 0];
      }

      #region Accessors

      public uint TypeHandler
      {
          get { return m_TypeHandler; }
          set { m_TypeHandler = value; }
      }

      public uint ClassHandler
      {
          get { return m_ClassHandler; }
          set { m_ClassHandler = value; }
      }

      public Int32 StrLength
      {
          get { return m_StrLength; }
          set { m_StrLength = value; }
      }

      public String Name
      {
          get { return m_Name; }
          set { m_Name = value; }
      }

      public Int32 X
      {
          get { return m_X; }
          set { m_X = value; }
      }

      public Int32 Y
      {
          get { return m_Y; }
          set { m_Y = value; }
      }

      public float[,] Items
      {
          get { return m_Items; }
          set { m_Items = value; }
      }

      #endregion

      internal void Load(BinaryReader br)
      {
            this.TypeHandler = br.ReadUInt32();
            this.ClassHandler = br.ReadUInt32();

            this.StrLength = br.ReadInt32();
            for (int i = 0; i < this.StrLength; i++)
                this.Name += br.ReadChar();
            this.X = br.ReadInt32();
            this.Y = br.ReadInt32();
            if ((long)this.X * this.Y * sizeof(float) > br.BaseStream.Length - br.BaseStream.Position)
                throw new EndOfStreamException();
            this.Items = new float[this.X, this.Y];
            for (int i = 0; i < this.X; i++)
                for (int j = 0; j < this.Y; j++)
                    this.Items[i, j] = br.ReadSingle();
        }


        internal void Save(BinaryWriter bw)
        {
            bw.Write(this.TypeHandler);
            bw.Write(this.ClassHandler);
            this.StrLength = this.Name.Length;
            bw.Write(this.StrLength);
            if (this.StrLength > 0)
                bw.Write(this.Name.ToCharArray());
            bw.Write(this.X);
            bw.Write(this.Y);
            for (int i = 0; i < this.X; i++)
                for (int j = 0; j < this.Y; j++)
                    bw.Write(this.Items[i, j]);
        }


}



public class LSCP2DArrByte
{

      private uint m_TypeHandler;
      private uint m_ClassHandler;
      private Int32 m_StrLength;
      private string m_Name;
      private Int32 m_X;
      private Int32 m_Y;
      private byte[,] m_Items;

      public LSCP2DArrByte()
      {
        m_TypeHandler = 0;
        m_ClassHandler = 0;
        m_StrLength = 0;
        m_Name = "";
        m_X = 0;
        m_Y = 0;
        m_Items = new byte[0, 0];
      }

      #region Accessors

      public uint TypeHandler
      {
          get { return m_TypeHandler; }
          set { m_TypeHandler = value; }
      }

      public uint ClassHandler
      {
          get { return m_ClassHandler; }
          set { m_ClassHandler = value; }
      }

      public Int32 StrLength
      {
          get { return m_StrLength; }
          set { m_StrLength = value; }
      }

      public String Name
      {
          get { return m_Name; }
          set { m_Name = value; }
      }

      public Int32 X
      {
          get { return m_X; }
          set { m_X = value; }
      }

      public Int32 Y
      {
          get { return m_Y; }
          set { m_Y = value; }
      }

      public byte[,] Items
      {
          get { return m_Items; }
          set { m_Items = value; }
      }

      #endregion

      internal void Load(BinaryReader br)
      {
            this.TypeHandler = br.ReadUInt32();
            this.ClassHandler = br.ReadUInt32();

            this.StrLength = br.ReadInt32();
            for (int i = 0; i < this.StrLength; i++)
                this.Name += br.ReadChar();
            this.X = br.ReadInt32();
            this.Y = br.ReadInt32();
            if ((long)this.X * this.Y > br.BaseStream.Length - br.BaseStream.Position)
                throw new EndOfStreamException();
            this.Items = new byte[this.X, this.Y];
            for (int i = 0; i < this.X; i++)
                for (int j = 0; j < this.Y; j++)
                    this.Items[i, j] = br.ReadByte();
        }


        internal void Save(BinaryWriter bw)
        {
            bw.Write(this.TypeHandler);
            bw.Write(this.ClassHandler);
            this.StrLength = this.Name.Length;
            bw.Write(this.StrLength);
            if (this.StrLength > 0)
                bw.Write(this.Name.ToCharArray());
            bw.Write(this.X);
            bw.Write(this.Y);
            for (int i = 0; i < this.X; i++)
                for (int j = 0; j < this.Y; j++)
                    bw.Write(this.Items[i, j]);
        }


}



}
