using System;
using System.IO;
using RalroNo.Support.Collections;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// Object Model of a single Section Entry within a Haggle (.hit) file.
    /// </summary>
    public class HITEntry
    {
        #region Attributes

        private ByteList m_instructions;

        #endregion

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public HITEntry()
        {
            m_instructions = new ByteList();
        }

        #region Accessors

        /// <summary>
        /// Get/Set the Instructions for this Entry.
        /// </summary>
        public ByteList Instructions
        {
            get { return m_instructions; }
            set { m_instructions = value; }
        }

        #endregion

        /// <summary>
        /// Load method used by the associated HIT model.
        /// </summary>
        /// <param name="br">
        /// Valid <see cref="System.IO.BinaryReader"/> object.
        /// </param>
        internal void Load(BinaryReader br)
        {
            byte tmp;
            // A do-while always reads at least one byte, and the terminating 0x08 or 0x0C is
            // itself kept as the last instruction. Reading past the end of the stream without
            // finding either byte throws.
            do
            {
                tmp = br.ReadByte();
                // Bytes are appended, so calling Load twice on the same entry accumulates both
                // runs.
                m_instructions.Add(tmp);
            } while ((tmp != 0x08) && (tmp != 0x0C));
        }

        /// <summary>
        /// Save method used by the associated HIT model.
        /// </summary>
        /// <param name="bw">
        /// Valid <see cref="System.IO.BinaryWriter"/> object.
        /// </param>
        internal void Save(BinaryWriter bw)
        {
            // Bytes are written as stored with no terminator added, so the list must already end
            // with its end marker to load back.
            for (int i = 0; i < m_instructions.Count; i++)
                bw.Write(m_instructions[i]);
        }
    }
}
