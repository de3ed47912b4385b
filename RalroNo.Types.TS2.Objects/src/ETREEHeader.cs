using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents the header structure in chart data.
	/// </summary>
	public class ETREEHeader
	{
		#region Data members

		/// <summary>
		/// Subclass signature.
		/// </summary>
		UInt32 m_Subclass;
		/// <summary>
		/// Class handler.
		/// </summary>
		UInt32 m_ClassHandler;
		/// <summary>
		/// Type handler.
		/// </summary>
		UInt32 m_TypeHandler;
		/// <summary>
		/// Chart's X in screen.
		/// </summary>
		UInt32 m_Left;
		/// <summary>
		/// Chart's Y in screen.
		/// </summary>
		UInt32 m_Top;
		/// <summary>
		/// Chart's width dimension in pixels.
		/// </summary>
		UInt32 m_ChartWidth;
		/// <summary>
		/// Chart's height dimension in pixels.
		/// </summary>
		UInt32 m_ChartHeight;
		/// <summary>
		/// Node count.
		/// </summary>
		Int32 m_NumNodes;
		/// <summary>
		/// Chart GUID.
		/// </summary>
		UInt32 m_GUID;

		#endregion

			/// <summary>
			/// Initializes a new instance of the <see cref="ETREEHeader"/> class.
			/// </summary>
		public ETREEHeader()
		{

			// A default header has TypeHandler 0, which ETREE.Encode refuses, so a new chart needs
			// TypeHandler set before it can be saved.
			m_Subclass		= 0;
			m_ClassHandler	= 0;
			m_TypeHandler	= 0;
			m_Left			= 0;
			m_Top			= 0;
			m_ChartWidth	= 0;
			m_ChartHeight	= 0;
			m_NumNodes		= 0;
			m_GUID			= 0;
		}


		#region Accessor methods

            /// <summary>
            /// Get or set the subclass signature.
            /// </summary>
		public UInt32 Subclass
		{
			get { return m_Subclass; }
			set { m_Subclass = value; }
		}

            /// <summary>
            /// Get or set the class handler signature.
            /// </summary>
		public UInt32 ClassHandler
		{
			get { return m_ClassHandler; }
			set { m_ClassHandler = value; }
		}

            /// <summary>
            /// Get or set the type handler signature.
            /// </summary>
		public UInt32 TypeHandler
		{
			get { return m_TypeHandler; }
			set { m_TypeHandler = value; }
		}

            /// <summary>
            /// Get or set the positional coordinates of the chart's upper left corner.
            /// </summary>
		public UInt32 Left
		{
			get { return m_Left; }
			set { m_Left = value; }
		}

		/// <summary>
		/// The y coordinate of the upper left corner, paired with Left.
		/// </summary>
		public UInt32 Top
		{
			get { return m_Top; }
			set { m_Top = value; }
		}

            /// <summary>
            /// Get or set the dimensions of the chart display area.
            /// </summary>
		public UInt32 ChartWidth
		{
			get { return m_ChartWidth; }
			set { m_ChartWidth = value; }
		}

		/// <summary>
		/// The height of the display area, paired with ChartWidth.
		/// </summary>
		public UInt32 ChartHeight
		{
			get { return m_ChartHeight; }
			set { m_ChartHeight = value; }
		}

            /// <summary>
            /// Get or set the node count value for this header.
            /// </summary>
		public int NumNodes
		{
			get { return m_NumNodes; }
			// Signed, unlike the other fields. ETREE.Decode reads no nodes when the stored value
			// is zero or negative.
			set { m_NumNodes = value; }
		}

            /// <summary>
            /// Get or set the NOID identifier for this header.
            /// </summary>
		public UInt32 GUID
		{
			get { return m_GUID; }
			set { m_GUID = value; }
		}

		#endregion

			/// <summary>
			/// De-serializes a header object from a binary reader stream.
			/// </summary>
			/// <param name="br">
			/// The binary reader containing header data.
			/// </param>
		internal void Load(BinaryReader br)
		{
			// Nine consecutive 4-byte little-endian fields make 36 bytes in all. Save writes the
			// same order, and the nodes follow directly.
			m_Subclass		= br.ReadUInt32();
			m_ClassHandler	= br.ReadUInt32();
			m_TypeHandler	= br.ReadUInt32();
			m_Left			= br.ReadUInt32();
			m_Top			= br.ReadUInt32();
			m_ChartWidth	= br.ReadUInt32();
			m_ChartHeight	= br.ReadUInt32();
			m_NumNodes		= br.ReadInt32();
			m_GUID			= br.ReadUInt32();
		}

			/// <summary>
			/// Serializes a header object into a binary writer stream.
			/// </summary>
			/// <param name="bw">
			/// The binary writer containing the initalized byte buffer to receive the header.
			/// </param>
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Subclass);
			bw.Write(m_ClassHandler);
			bw.Write(m_TypeHandler);
			bw.Write(m_Left);
			bw.Write(m_Top);
			bw.Write(m_ChartWidth);
			bw.Write(m_ChartHeight);
			bw.Write(m_NumNodes);
			bw.Write(m_GUID);
		}
	}
}
