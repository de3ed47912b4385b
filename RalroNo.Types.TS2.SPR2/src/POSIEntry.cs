/*
 * Keeps one fixed-layout record of dimensions, signed offsets, a display code, two single-byte
 * values, a block type and a name, with plain get and set access to each field. Load and Save move
 * the fields through a binary stream in the same order and widths, so a record written by Save
 * reads back correctly only while both methods stay in step.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	public class POSIEntry 
	{
		private UInt16		m_Width;
		private UInt16		m_Height;
		private Int16		m_Left;
		private Int16		m_Top;
		private UInt16		m_DisplayCode;
		private Byte		m_OnTrue;
		private Byte		m_OnFalse;
		private Byte		m_BlockType;
		private string      m_Name;

		/// <summary>
		/// Name starts non-null because Save hands it straight to BinaryWriter.Write, which throws
		/// on a null string.
		/// </summary>
		public POSIEntry()
		{
			m_Width = 0;
            m_Height = 0;
            m_Left = 0;
            m_Top = 0;
            m_DisplayCode = 0;
            m_OnTrue = 0;
            m_OnFalse = 0;
            m_BlockType = 0;
            m_Name = "";
		}
		public UInt16 Width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}
		public UInt16 Height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}
		public Int16 Left
		{
			get { return m_Left; }
			set { m_Left = value; }
		}
		public Int16 Top
		{
			get { return m_Top; }
			set { m_Top = value; }
		}
		public UInt16 DisplayCode
		{
			get { return m_DisplayCode; }
			set { m_DisplayCode = value; }
		}
		public Byte OnTrue
		{
			get { return m_OnTrue; }
			set { m_OnTrue = value; }
		}
		public Byte OnFalse
		{
			get { return m_OnFalse; }
			set { m_OnFalse = value; }
		}
		public Byte BlockType
		{
			get { return m_BlockType; }
			set { m_BlockType = value; }
		}
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}
		/// <summary>
		/// Reads thirteen bytes of fixed fields, then a string whose length comes from the 7-bit
		/// encoded prefix that BinaryReader.ReadString expects.
		/// </summary>
		internal void Load( BinaryReader br )
		{
			m_Width = br.ReadUInt16();
			m_Height = br.ReadUInt16();
			m_Left = br.ReadInt16();
			m_Top = br.ReadInt16();
			m_DisplayCode = br.ReadUInt16();
			m_OnTrue = br.ReadByte();
			m_OnFalse = br.ReadByte();
			m_BlockType = br.ReadByte();
			m_Name = br.ReadString();
		}

		/// <summary>
		/// Mirrors Load field for field, and Write(string) emits the same length prefix that
		/// ReadString consumes.
		/// </summary>
		internal void Save( BinaryWriter bw )
		{
			bw.Write( this.m_Width );
			bw.Write( this.m_Height );
			bw.Write( this.m_Left );
			bw.Write( this.m_Top );
			bw.Write( this.m_DisplayCode );
			bw.Write( this.m_OnTrue );
			bw.Write( this.m_OnFalse );
			bw.Write( this.m_BlockType );
			bw.Write( this.m_Name );
		}

	}
}
