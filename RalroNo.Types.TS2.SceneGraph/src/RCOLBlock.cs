using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
    /// <summary>
    /// Abstract super-class that defines all RCOL items
    /// ie: Rendering Control Object List landmarks
    /// </summary>
    public abstract class RCOLBlock : IRCOLBlock
    {
        #region Fields

        /// <summary>
        /// The Name of the block as read from the RCOL
        /// </summary>
        protected string m_name;

        /// <summary>
        /// The ID of the Block as read from the RCOL
        /// </summary>
        protected uint m_blockID;

        /// <summary>
        /// The Version of the Block as read from the RCOL
        /// </summary>
        protected uint m_version;

        /// <summary>
        /// used in load functions to indicate a problem with parsing 
        /// </summary>
        public bool problem;
        #endregion

        #region Properties
        /// <summary>
        /// The Name of the block
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// The Block type ID
        /// </summary>
        public uint BlockID
        {
            get
            {
                return m_blockID;
            }
        }

        /// <summary>
        /// The Version of the Block
        /// </summary>
        public uint Version
        {
            get
            {
                return m_version;
            }
            set
            {
                m_version = value;
            }
        }
        #endregion

        #region Methods and Functions

        /// <summary>
        /// Primary Constructor to be called from subclasses
        /// </summary>
        /// <param name="blockID">The Type of the Block</param>
        public RCOLBlock(uint blockID)
        {
            // The name starts empty rather than null, so Save can write it before anything has
            // been loaded.
            m_name = string.Empty;
            m_blockID = blockID;
        }

        /// <summary>
        /// Loads the file from an already established file system handler - used by sub-classes.
        /// </summary>
        /// <param name="br">The filesystem handler (Binary Reader)</param>
        public virtual void Load(BinaryReader br)
        {            
            // Reads the name as a length-prefixed string in BinaryWriter's format: a 7-bit encoded
            // byte length, then the UTF-8 bytes. Save writes it back the same way, so the two stay
            // symmetric.
            m_name = br.ReadString();
            // The block ID read here replaces the one given to the constructor. A file's own ID is
            // therefore kept when it is saved again.
            m_blockID = br.ReadUInt32();
            m_version = br.ReadUInt32();
        }

        /// <summary>
        /// Saves the file to an already established file system handler
        /// </summary>
        /// <param name="bw">The filesystem handler (Binary Writer)</param>
        public virtual void Save(BinaryWriter bw)
        {
            // Fields are written in the same order Load reads them: name, block ID, version.
            // Changing the order in one method means changing it in the other.
            bw.Write(m_name);
            bw.Write(m_blockID);
            bw.Write(m_version);
        }
        #endregion

    }   
}
