using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents a node in the chart.
	/// </summary>
	public class ETREENode
	{	
		#region Data members

		/// <summary>
		/// Block type.
		/// </summary>
		UInt32 m_BlockType;
		/// <summary>
		/// Block width.
		/// </summary>
		UInt16 m_Width;
		/// <summary>
		/// Block height.
		/// </summary>
		UInt16 m_Height;
		/// <summary>
		/// Block X position in chart.
		/// </summary>
		UInt16 m_XPos;
		/// <summary>
		/// Block Y position in chart.
		/// </summary>
		UInt16 m_YPos;
		/// <summary>
		/// Visibility code.  The value determines which nodes
		/// are visible in display mode, and which nodes
		/// are visible from an accellerator key combination.
		/// </summary>
		UInt16 m_DisplayCode;
		/// <summary>
		/// Index position for a true (positive) response.
		/// </summary>
		UInt32 m_TrueRef;
		/// <summary>
		/// Index position for a false (negative) response.
		/// </summary>
		UInt32 m_FalseRef;
		/// <summary>
		/// Node name.
		/// </summary>
		String m_Name;
		/// <summary>
		/// Reserved
		/// </summary>
		UInt32 m_Reserved;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ETREENode"/> class.
		/// </summary>
		public ETREENode()
		{
			m_BlockType   = 0;
			m_Width       = 0;
			m_Height      = 0;
			m_XPos        = 0;
			m_YPos        = 0;
			m_DisplayCode = 0;
			m_TrueRef     = 0;
			m_FalseRef    = 0;
			// Empty rather than null, because BinaryWriter.Write(string) throws
			// ArgumentNullException on null.
			m_Name        = "";
			m_Reserved    = 0;
		}


		#region Accessor methods

            /// <summary>
            /// Get or set the block type for the node.
            /// </summary>
		public UInt32 BlockType
		{
			get { return m_BlockType; }
			set { m_BlockType = value; }
		}

            /// <summary>
            /// Get or set the on-screen width dimension, in pixels, of the node.
            /// </summary>
		public UInt16 Width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}

            /// <summary>
            /// Get or set the on-screen height dimension, in pixels, of the node.
            /// </summary>
		public UInt16 Height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}

            /// <summary>
            /// Get or set the x-axis positional value for the node.
            /// </summary>
		public UInt16 XPos
		{
			get { return m_XPos; }
			set { m_XPos = value; }
		}

            /// <summary>
            /// Get or set the y-axis position value for the node.
            /// </summary>
		public UInt16 YPos
		{
			get { return m_YPos; }
			set { m_YPos = value; }
		}

            /// <summary>
            /// Get or set the display visibility code for the node.
            /// </summary>
            /// <remarks>
            /// The visibility bitfield indicates when the node should be
            /// visible onscreen.  Valid values:
            /// bit 0 - 0  : always visible
            ///         1  : visible only from scope expansion
            /// bit 1 - 0  : if bit 0 : this node shows in full chart display mode
            ///         0  : if !bit 0 : can collapse
            ///         1  : if bit 0 : available from scope expansion only when local roots
            ///         1  : !bit 0 : cannot collapse
            /// bit 2 - 0  : if bit 1 : available from closed sub-tree local root
            ///         0  : else : if bit 1 : available from open sub-tree local root
            ///         1  : else : cannot collapse or expand
            /// bit 3 - 0  : !bit 1 : not independent from opening / closing
            ///         1  : !bit 1 : independent from opening / closing
            /// bit 4 - 0  : ?
            ///         1  : ?
            /// bit 5 - 0  : node rendered every mode ?
            ///         1  : node rendered in moapan color only ?
            /// bit 6 - 1  : if bit 0 : blocks of this type are found only in Mode (Semi-Global)
            /// bit 7 - 1  : if !bit 0 : node is rendered in moapan color only
            /// </remarks>
		public UInt16 DisplayCode
		{
			get { return m_DisplayCode; }
			set { m_DisplayCode = value; }
		}

            /// <summary>
            /// Get or set the index position within the ETREE
            /// where the true response is found.
            /// </summary>
		public UInt32 TrueRef
		{
			get { return m_TrueRef; }
			set { m_TrueRef = value; }
		}

            /// <summary>
            /// Get or set the index position within the ETREE
            /// where the false response is found.
            /// </summary>
		public UInt32 FalseRef
		{
			get { return m_FalseRef; }
			set { m_FalseRef = value; }
		}

            /// <summary>
            /// Get or set the name containing this node.
            /// </summary>
		public String Name
		{
			get { return m_Name; }
			// A null name is accepted here but makes Save throw ArgumentNullException.
			set { m_Name = value; }
		}

            /// <summary>
            /// Get or set the reserved DWORD.
            /// </summary>
		public UInt32 Reserved
		{
			get { return m_Reserved; }
			set { m_Reserved = value; }
		}

		#endregion

			/// <summary>
			/// De-serializes a node object from a binary reader stream.
			/// </summary>
			/// <param name="br">
			/// The binary reader containing node data.
			/// </param>
		internal void Load(BinaryReader br)
		{
			// The fixed fields take 22 bytes before the name (4 + 5 × 2 + 4 + 4) and 4 after it,
			// so each node's size depends on its name.
			m_BlockType   = br.ReadUInt32();
			m_Width       = br.ReadUInt16();
			m_Height      = br.ReadUInt16();
			m_XPos        = br.ReadUInt16();
			m_YPos        = br.ReadUInt16();
			m_DisplayCode = br.ReadUInt16();
			m_TrueRef     = br.ReadUInt32();
			m_FalseRef    = br.ReadUInt32();
			// ReadString reads a 7-bit encoded length prefix, then that many UTF-8 bytes. The name
			// "Root" takes 1 + 4 = 5 bytes, which makes the node 31 bytes.
			m_Name        = br.ReadString();
			m_Reserved    = br.ReadUInt32();
		}

			/// <summary>
			/// Serializes a node object into a binary writer stream.
			/// </summary>
			/// <param name="bw">
			/// The binary writer containing the initalized byte buffer to receive the node.
			/// </param>
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_BlockType);
			bw.Write(m_Width);
			bw.Write(m_Height);
			bw.Write(m_XPos);
			bw.Write(m_YPos);
			bw.Write(m_DisplayCode);
			bw.Write(m_TrueRef);
			bw.Write(m_FalseRef);
			// Write(string) writes the matching length prefix, so Load and Save round-trip. A name
			// of 128 or more encoded bytes needs a 2-byte prefix.
			bw.Write(m_Name);
			bw.Write(m_Reserved);
		}
	}
}
