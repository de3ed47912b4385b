using System;
using System.IO;

using RalroNo.DBPF;
using RalroNo.Support;
using RalroNo.Support.Collections;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// Object Model of the Header portion of a Haggle (.hit) file.
    /// </summary>
    public class HITHeader
    {
        #region Attributes

        private UInt32 m_TypeHandler;
        private int    m_NumSections;
        private UInt32 m_SectionOffset;

        #endregion

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public HITHeader()
        {
            m_TypeHandler   = (UInt32)0;
            m_NumSections   = 0;
            m_SectionOffset = (UInt32)0;
        }

        #region Accessors

        /// <summary>
        /// Get/Set the Type Handler associated with this Header.
        /// </summary>
        public UInt32 TypeHandler
        {
            get { return m_TypeHandler; }
            set { m_TypeHandler = value; }
        }
        /// <summary>
        /// Get/Set the total Number of Sections in this Header.
        /// </summary>
        public int NumSections
        {
            get { return m_NumSections; }
            set { m_NumSections = value; }
        }
        /// <summary>
        /// Get/Set the offset (in bytes) to where the Sections begin.
        /// </summary>
        public UInt32 SectionOffset
        {
            get { return m_SectionOffset; }
            set { m_SectionOffset = value; }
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
            // The tag is read as a little-endian 32-bit value and must equal exactly this
            // constant; any other value aborts the load before the section fields are read.
            if ((m_TypeHandler = br.ReadUInt32()) != 0x21544948)
                throw new DBPFException("Invalid TypeHandler detected.");
            // Only a single section is supported, so any count other than one, including zero or a
            // negative value, is rejected.
            if ((m_NumSections = br.ReadInt32()) != 1)
                throw new DBPFException("Unknown format. More than 1 Section specified.");
            // A section offset other than 8 is rejected, so a successful load always leaves this
            // field at 8.
            if ((m_SectionOffset = br.ReadUInt32()) != 8) // Normally this is always written as 8, but we test to be sure.
                throw new DBPFException("Unexpected Section Offset detected.");
        }

        /// <summary>
        /// Save method used by the associated HIT model.
        /// </summary>
        /// <param name="bw">
        /// Valid <see cref="System.IO.BinaryWriter"/> object.
        /// </param>
        internal void Save(BinaryWriter bw)
        {
            // Fields are written in the same order and widths that Load reads them, so a loaded
            // header saves back unchanged; Save itself validates nothing.
            bw.Write(m_TypeHandler);
            bw.Write(m_NumSections);
            bw.Write(m_SectionOffset);
        }
    }
}
