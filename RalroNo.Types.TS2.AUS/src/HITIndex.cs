using System;
using System.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// Object Model of a single Index within a Haggle (.hit) file.
    /// </summary>
    public class HITIndex
    {
        #region Attributes

        private UInt32 m_guid;
        private UInt32 m_offset;

        #endregion

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public HITIndex()
        {
            m_guid   = (UInt32)0;
            m_offset = (UInt32)0;
        }

        #region Accessors

        /// <summary>
        /// Get/Set the GUID of the Section referenced by this Index.
        /// </summary>
        public UInt32 GUID
        {
            get { return m_guid; }
            set { m_guid = value; }
        }
        /// <summary>
        /// Get/Set the Offset to the Section referenced by this Index.
        /// </summary>
        public UInt32 Offset
        {
            get { return m_offset; }
            set { m_offset = value; }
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
            // Each index is exactly eight bytes, the id followed by the offset; swapping these two
            // reads would mismatch every entry.
            m_guid   = br.ReadUInt32();
            m_offset = br.ReadUInt32();
        }

        /// <summary>
        /// Save method used by the associated HIT model.
        /// </summary>
        /// <param name="bw">
        /// Valid <see cref="System.IO.BinaryWriter"/> object.
        /// </param>
        internal void Save(BinaryWriter bw)
        {
            // The write order must mirror Load, id then offset, so that saved indexes read back
            // with the same pairing.
            bw.Write(m_guid);
            bw.Write(m_offset);
        }
    }
}
