/*
 * Base class for world-database blocks. It holds the header every block starts with: a 32-bit
 * block ID, a 32-bit version and a length-prefixed name. Derived blocks call its Load and Save
 * before handling their own fields. It also stores a TGI entry that defaults to TGIEntry.Empty.
 */
using System;
using System.IO;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2.WorldDB
{
    public abstract class WDBBlock : IWDBBlock, ITGIPassback
    {
        #region Attributes

        protected UInt32 m_blockID;
        protected UInt32 m_version;
        protected String m_name;
        private TGIEntry m_fileTGI;
        public Boolean problem;

        #endregion

        #region Constructor and Init code

        public WDBBlock()
        {
            m_blockID = 0;
            m_version = 0;
            m_name = String.Empty;
            m_fileTGI = TGIEntry.Empty;
        }

        public WDBBlock(UInt32 blockID)
        {
            m_blockID = blockID;
            m_version = 0;
            m_name = String.Empty;
            m_fileTGI = TGIEntry.Empty;
        }

        #endregion

        #region Accessor methods

        public UInt32 BlockID
        {
            get { return m_blockID; }
        }

        public UInt32 Version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        #endregion

        #region IWDBBlock Members

        public virtual void Load(BinaryReader br)
        {
            // The ID read here replaces the one given to the constructor.
            m_blockID = br.ReadUInt32();
            m_version = br.ReadUInt32();
            // BinaryReader.ReadString reads a 7-bit encoded length prefix followed by the string
            // bytes, matching BinaryWriter.Write(string) in Save.
            m_name = br.ReadString();
        }

        public virtual void Save(BinaryWriter bw)
        {
            // Writes the same three header fields in the same order Load reads them.
            bw.Write(m_blockID);
            bw.Write(m_version);
            bw.Write(m_name);
        }

        #endregion

        #region ITGIPassback Members

        public TGIEntry FileTGI
        {
            get { return m_fileTGI; }
            set { m_fileTGI = value; }
        }

        #endregion
    }
}
