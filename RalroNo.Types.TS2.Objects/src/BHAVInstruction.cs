using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents a BHAV Instruction.
	/// </summary>
	public class BHAVInstruction
	{	
		#region Data members

		/// <summary>
		/// The opcode for this instruction.
		/// </summary>
		UInt16 m_OpCode;
		/// <summary>
		/// The position within the instruction array to jump
		/// to at the conclusion of a True instruction.
		/// </summary>
		Int16  m_GoOnTrue;
		/// <summary>
		/// The position within the instruction array to jump
		/// to at the conclusion of a False instruction.
		/// </summary>
		Int16  m_GoOnFalse;
		/// <summary>
		/// Instruction flags.
		/// </summary>
		Byte   m_Flag;
		/// <summary>
		/// Operands for the instruction. Actual
		/// size of the operands depend on the
		/// dimension of the BHAVHeader.
		/// </summary>
		Byte[] m_Operands;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="BHAVInstruction"/> class.
		/// </summary>
		public BHAVInstruction()
		{
			m_OpCode    = 0;
			m_GoOnTrue  = 0;
			m_GoOnFalse = 0;
			m_Flag      = 0;
			// A new instruction has 16 operand bytes, the size that the 0x8003 to 0x8007 records
			// write in full.
			m_Operands  = new Byte[16];
		}


		#region Accessor methods

            /// <summary>
            /// Get or set the operator code used in the instruction.
            /// </summary>
		public UInt16 OpCode
		{
			get { return m_OpCode; }
			set { m_OpCode = value; }
		}

            /// <summary>
            /// Get or set the instruction index to jump to at the
            /// termination of a True response during execution.
            /// </summary>
		public Int16 GoOnTrue
		{
			get { return m_GoOnTrue; }
			set { m_GoOnTrue = value; }
		}

            /// <summary>
            /// Get or set the instruction index to jump to at the
            /// termination of a False response during execution.
            /// </summary>
		public Int16 GoOnFalse
		{
			get { return m_GoOnFalse; }
			set { m_GoOnFalse = value; }
		}

            /// <summary>
            /// Get or set the instruction-specific flag settings
            /// for the BHAV object.
            /// </summary>
		public Byte Flag
		{
			get { return m_Flag; }
			set { m_Flag = value; }
		}

            /// <summary>
            /// Get or set the byte array containing the instruction operands
            /// for execution.
            /// </summary>
            /// <remarks>
            /// The size of the operand array, and the contents of it, are 
            /// based on the declared BHAVHeader index signature.  Accessing invalid
            /// indices of the array will cause game instability.
            /// </remarks>
		public Byte[] Operands
		{
			get { return m_Operands; }
			set { m_Operands = value; }
		}

		#endregion

			/// <summary>
			/// De-serializes a BHAV instruction object from a binary reader stream.
			/// </summary>
			/// <param name="br">
			/// The binary reader containing instruction data.
			/// </param>
			/// <param name="Sig">
			/// The signature of the BHAV header.  This determines the type
			/// of instruction the loader expects to see, and must match the
			/// header's.
			/// </param>
			/// <exception cref="System.NotSupportedException">
			/// The passed in signature is invalid, and the parser engine cannot determine
			/// the type of instruction to look for.  Execution of the loader cannot continue.
			/// </exception>
		internal void Load(BinaryReader br, UInt16 Sig)
		{
			switch (Sig)
			{
				case 32768:
				case 32769:
				case 32770:
					m_OpCode					= br.ReadUInt16();
					// The byte is read as signed, so 0xFD becomes -3. Only 0x8007 stores full
					// 16-bit targets.
					m_GoOnTrue					= br.ReadSByte();
					m_GoOnFalse					= br.ReadSByte();

					m_Operands				= new Byte[8];
					// These signatures carry 8 operand bytes, so the array holds 8. GetOp and
					// SetOp ranges past index 7 then fail inside Array.Copy.
					m_Operands				= br.ReadBytes(8);
					break;

				case 32771:
				case 32772:
					m_OpCode					= br.ReadUInt16();
					m_GoOnTrue					= br.ReadSByte();
					m_GoOnFalse					= br.ReadSByte();

					m_Operands				= br.ReadBytes(16);
					break;

				case 32773:
				case 32774:
					m_OpCode					= br.ReadUInt16();
					m_GoOnTrue					= br.ReadSByte();
					m_GoOnFalse					= br.ReadSByte();
					// From 0x8005 onward a flag byte follows the two targets.
					m_Flag					    = br.ReadByte();

					m_Operands				= br.ReadBytes(16);
					break;

				case 32775:
					m_OpCode					= br.ReadUInt16();
					// Both targets are full 16-bit values here.
					m_GoOnTrue					= br.ReadInt16();
					m_GoOnFalse					= br.ReadInt16();
					m_Flag					    = br.ReadByte();

					m_Operands				= br.ReadBytes(16);
					break;

				default:
					throw new NotSupportedException("No valid BHAVHeader signature detected.");
			}
		}

			/// <summary>
			/// Serializes a BHAV instruction object into a binary writer stream.
			/// </summary>
			/// <param name="bw">
			/// The binary writer containing the initalized byte buffer to receive the instruction.
			/// </param>
			/// <param name="Sig">
			/// The signature of the BHAV header.  This determines the type
			/// of instruction the writer expects to write.
			/// </param>
		internal void Save(BinaryWriter bw, UInt16 Sig)
		{
			// Operands loaded under 0x8000 to 0x8002 hold 8 bytes, while the later records carry
			// 16, so the rest are written as zeros.
			if (Sig >= 32771 && m_Operands.Length < 16)
				Array.Resize(ref m_Operands, 16);
			switch (Sig)
			{
				case 32768:
				case 32769:
				case 32770:
					bw.Write(m_OpCode);
					// Only the low byte is kept. -3 is written as 0xFD, but 300 becomes 0x2C and
					// reads back as 44.
					bw.Write((Byte)(m_GoOnTrue & 0xff));
					bw.Write((Byte)(m_GoOnFalse & 0xff));
					// Exactly 8 bytes are written, so the array must hold at least 8.
					bw.Write(m_Operands,0,8);
					break;

				case 32771:
				case 32772:
					bw.Write(m_OpCode);
					bw.Write((Byte)(m_GoOnTrue & 0xff));
					bw.Write((Byte)(m_GoOnFalse & 0xff));
					// The whole operand array is written, so it must hold 16 bytes for the record
					// to stay 20 bytes long.
					bw.Write(m_Operands);
					break;

				case 32773:
				case 32774:
					bw.Write(m_OpCode);
					bw.Write((Byte)(m_GoOnTrue& 0xff));
					bw.Write((Byte)(m_GoOnFalse& 0xff));
					bw.Write(m_Flag);
					bw.Write(m_Operands);
					break;

				case 32775:
					bw.Write(m_OpCode);
					bw.Write(m_GoOnTrue);
					bw.Write(m_GoOnFalse);
					bw.Write(m_Flag);
					bw.Write(m_Operands);
					break;

				default:
					throw new NotSupportedException("No valid BHAVHeader signature detected.");
			}
		}

			/// <summary>
			/// Returns a copy of the operand array from the starting
			/// position to the length specified.
			/// </summary>
			/// <param name="pos">
			/// Starting position of the copy.  Must be greater than or equal to
			/// zero, but less than 16.
			/// </param>
			/// <param name="len">
			/// The length of the copied data.  Must be 1 or greater,
			/// and must not exceed the total number of slots remaining in the array.
			/// </param>
			/// <returns>
			/// A byte array containin the requested operands.
			/// </returns>
		public byte[] GetOp (int pos, int len)
		{
			// The bound is 16, whatever the operand array's length. Position 16 with length 0
			// passes and returns an empty array, and a negative length passes but makes the
			// allocation throw OverflowException.
			if (pos < 0 || pos > 16 || (pos + len) > 16)
			{
				throw new ArgumentOutOfRangeException("pos", pos, "The requested item is outside the bounds of the instruction.");
			}

			byte[] result = new byte[len];

			System.Array.Copy(m_Operands, pos, result, 0, len);
			return result;
		}

			/// <summary>
			/// Writes the specified <c>operand</c> element to the <c>pos</c> index.
			/// </summary>
			/// <param name="pos">
			/// Starting position of the copy.  Must be greater than or equal to
			/// zero, but less than 16.
			/// </param>
			/// <param name="data">
			/// The byte array containing the operands.  Any number of bytes
			/// can be specified, but insertion will fail if <c>data.Length + pos</c>
			/// exceeds the end of the array buffer.
			/// </param>
		public void SetOp(int pos, byte[] data)
		{
			// A null data array throws NullReferenceException on data.Length. The copy writes into
			// the existing array, so anyone holding Operands sees the change.
			if (pos < 0 || pos > 16 || (pos + data.Length) > 16)
			{
				throw new ArgumentOutOfRangeException("pos", pos, "The requested item is outside the bounds of the instruction.");
			}
			System.Array.Copy(data, 0, m_Operands, pos, data.Length);
		}
	}
}
