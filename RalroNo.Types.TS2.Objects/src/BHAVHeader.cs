using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents a BHAV header structure.
	/// </summary>
	public class BHAVHeader
	{	
		#region Data members

		/// <summary>
		/// Instruction signature.
		/// </summary>
		/// <remarks>
		/// Valid values:
		/// 32768 (0x8000)
		/// 32769 (0x8001)
		/// 32770 (0x8002)
		/// 32771 (0x8003)
		/// 32772 (0x8004)
		/// 32773 (0x8005)
		/// 32774 (0x8006)
		/// 32775 (0x8007)
		/// 
		/// Any other value will crash The Sims 2.  Only 16-bit values can be used.
		/// </remarks>
		UInt16 m_Sig;
		/// <summary>
		/// Instruction count.
		/// </summary>
		UInt16 m_Cnt;
		/// <summary>
		/// Instruction type.
		/// Valid values:
		/// 0 - Either / Any
		/// 1 - Automatic
		/// 2 - Manual
		/// </summary>
		Byte   m_Type;
		/// <summary>
		/// Number of arguments to pass to the function call.
		/// </summary>
		Byte   m_Args;
		/// <summary>
		/// Local variable count.
		/// </summary>
		Byte   m_Locals;
		/// <summary>
		/// Instruction flags.
		/// </summary>
		Byte   m_Flag;
		/// <summary>
		/// Instruction revision number.
		/// </summary>
		Int32  m_Revision;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="BHAVHeader"/> class.
		/// </summary>
		public BHAVHeader()
		{
			// Sig 0 is not among the signatures BHAVInstruction.Load and Save accept, so it must
			// be set before instruction data is read or written.
			m_Sig       = 0;
			m_Cnt       = 0;
			m_Type      = 0;
			m_Args      = 0;
			m_Locals    = 0;
			m_Flag      = 0;
			m_Revision  = 0;
		}


		#region Accessor methods

			/// <summary>
			/// Get or set the BHAV header signature for the object.  This determines
			/// what type of instructions should be loaded from a resource.
			/// </summary>
            /// <remarks>
            /// Valid values:
            ///   32768 (0x8000)
            ///   32769 (0x8001)
            ///   32770 (0x8002)
            ///   32771 (0x8003)
            ///   32772 (0x8004)
            ///   32773 (0x8005)
            ///   32774 (0x8006)
            ///   32775 (0x8007)
            /// 
            /// Any other value will crash The Sims 2.  Only 16-bit values can be used.
            /// </remarks>
		public UInt16 Sig
		{
			get { return m_Sig; }
			// Sig selects the per-instruction record size on both load and save.
			set { m_Sig = value; }
		}

            /// <summary>
            /// Get or set the instruction count for the BHAV.
            /// </summary>
            /// <remarks>
            /// Be aware that changing this value may not result in the expected behavior.  
            /// The integrity of the BHAV instructions must be maintained from an external routine.
            /// </remarks>
		public UInt16 Cnt
		{
			get { return m_Cnt; }
			// BHAV overwrites this with the instruction count whenever Add, Insert or Remove runs
			// on its collection.
			set { m_Cnt = value; }
		}

            /// <summary>
            /// Get or set the instruction type for the BHAV.
            /// </summary>
            /// <remarks>
            /// 0 = Anywhere (Manual or Balloon)
            /// 1 = Manual (Click)
            /// 2 = Balloon (Semi-Hover)
            /// </remarks>
		public Byte Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

            /// <summary>
            /// Get or set the argument count for the BHAV.  This determines the
            /// pipo count of local function parameters that are inherited
            /// during a function call.
            /// </summary>
		public Byte Args
		{
			get { return m_Args; }
			set { m_Args = value; }
		}

            /// <summary>
            /// Get or set the local variable count for the BHACV.  This determines
            /// the number of local variable slots are reserved during execution.
            /// </summary>
		public Byte Locals
		{
			get { return m_Locals; }
			set { m_Locals = value; }
		}

            /// <summary>
            /// Get or set the flag settings for the BHAV object.
            /// </summary>
            /// <remarks>
            /// The known values for the flag are:
            /// 0x00  = Init value
            /// 0x01  = (Key 0, Bit 0) If set hides the interaction as a quick-action
            /// 0x02  = (Key 0, Bit 1) If set gives the interaction a private flag, i.e. is visible only to the owner
            /// 0x04  = (Key 0, Bit 2) If set allows the interaction to be executed when an actor is busy
            /// 0x08  = (Key 0, Bit 3) Unknown
            /// 0x10  = (Key 0, Bit 4) If set marks you as in call - used for commands which require a phone
            /// 0x20  = (Key 1, Bit 0) If set makes a special check - needs to be true for the action to be performed
            /// 0x40  = (Key 1, Bit 1) If set unselects the autonomy button used by the action
            /// 0x80  = (Key 1, Bit 2) If set the user is prompted to select a subject to use the action on
            /// </remarks>
		public Byte Flag
		{
			get { return m_Flag; }
			set { m_Flag = value; }
		}

            /// <summary>
            /// Get or set the revision identifier for the BHAV object.
            /// </summary>
		public Int32 Revision
		{
			get { return m_Revision; }
			set { m_Revision = value; }
		}

		#endregion

			/// <summary>
			/// De-serializes a BHAV header object from a binary reader stream.
			/// </summary>
			/// <param name="br">
			/// The binary reader containing header data.
			/// </param>
		internal void Load(BinaryReader br)
		{
			// The header is a fixed 12 bytes, little-endian: Sig and Cnt at 2 bytes each, then
			// Type, Args, Locals and Flag at 1 byte each, then a 4-byte Revision. Save writes the
			// same order, and the instructions start right after.
			m_Sig       = br.ReadUInt16();
			m_Cnt       = br.ReadUInt16();
			m_Type      = br.ReadByte();
			m_Args      = br.ReadByte();
			m_Locals    = br.ReadByte();
			m_Flag      = br.ReadByte();
			m_Revision  = br.ReadInt32();
		}

			/// <summary>
			/// Serializes a BHAV header object into a binary writer stream.
			/// </summary>
			/// <param name="bw">
			/// The binary writer containing the initalized byte buffer to receive the header.
			/// </param>
		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Sig);
			bw.Write(m_Cnt);
			bw.Write(m_Type);
			bw.Write(m_Args);
			bw.Write(m_Locals);
			bw.Write(m_Flag);
			bw.Write(m_Revision);
		}
	}
}
