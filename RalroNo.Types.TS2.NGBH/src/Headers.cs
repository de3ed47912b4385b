using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// TS2 Text String Header
    /// </summary>
    public class LSCPHeader
    {
        /// <summary>
        /// Type Handler ID
        /// </summary>
        uint m_TypeHandler;
        /// <summary>
        /// Class Handler ID
        /// </summary>
        uint m_ClassHandler;
        /// <summary>
        /// Height of the Image in px
        /// </summary>
        int m_ImageHeight;
        /// <summary>
        /// Width of the Image in px
        /// </summary>
        int m_ImageWidth;
        /// <summary>
        /// Undocumented Float Value
        /// </summary>
        float m_FUnk;
        /// <summary>
        /// Lenght of Text String
        /// </summary>
        int m_StrLength;
        /// <summary>
        /// Terrain Information as Text String
        /// </summary>
        string m_TerrainInfo;

        /// <summary>
        /// Creates a new Instance of LSCPHeader
        /// </summary>
        public LSCPHeader()
        {
            this.m_TypeHandler = 0x00000000;
            this.m_ClassHandler = 0x00000000;
            this.m_ImageHeight = 0;
            this.m_ImageWidth = 0;
            this.m_FUnk = 0;
            this.m_StrLength = 0;
            this.m_TerrainInfo = "";
        }

        /// <summary>
        /// Type Handler ID
        /// </summary>
        public uint TypeHandler { get { return m_TypeHandler; } set { m_TypeHandler = value; } }
        /// <summary>
        /// Class Handler ID
        /// </summary>
        public uint ClassHandler { get { return m_ClassHandler; } set { m_ClassHandler = value; } }
        /// <summary>
        /// Height of the Image in px
        /// </summary>
        public int ImageHeight { get { return m_ImageHeight; } set { m_ImageHeight = value; } }
        /// <summary>
        /// Width of the Image in px
        /// </summary>
        public int ImageWidth { get { return m_ImageWidth; } set { m_ImageWidth = value; } }
        /// <summary>
        /// Undocumented Float Value
        /// </summary>
        public float FUnk { get { return m_FUnk; } set { m_FUnk = value; } }
        /// <summary>
        /// Lenght of Text String
        /// </summary>
        public int StrLength { get { return m_StrLength; } set { m_StrLength = value; } }
        /// <summary>
        /// Terrain Information as Text String
        /// </summary>
        public string TerrainInfo { get { return m_TerrainInfo; } set { m_TerrainInfo = value; } }

        /// <summary>
        /// Loads the Chunk from Stream
        /// </summary>
        /// <param name="br">BinaryReader to Load Chunk from</param>
        internal void Load(System.IO.BinaryReader br)
        {
            // Fields are read in the exact order Save writes them. Any change here must be
            // mirrored in Save, or a loaded file will not round-trip.
            m_TypeHandler = br.ReadUInt32();
            m_ClassHandler = br.ReadUInt32();
            m_ImageHeight = br.ReadInt32();
            m_ImageWidth = br.ReadInt32();
            m_FUnk = br.ReadSingle();
            m_StrLength = br.ReadInt32();
            // The string is appended to m_TerrainInfo rather than assigned, so Load expects a
            // freshly constructed header. ReadChar decodes using the reader's encoding, while Save
            // writes plain ASCII bytes. A zero or negative count reads no characters.
            for (int i = 0; i < m_StrLength; i++)
                m_TerrainInfo += br.ReadChar();
        }
        /// <summary>
        /// Save the Chunk to Stream
        /// </summary>
        /// <param name="bw">BinaryWriter to Save Chunk to</param>
        internal void Save(System.IO.BinaryWriter bw)
        {
            // The layout matches Load: two handler IDs, the image height and width, the float,
            // then the length-prefixed text.
            bw.Write(m_TypeHandler);
            bw.Write(m_ClassHandler);
            bw.Write(m_ImageHeight);
            bw.Write(m_ImageWidth);
            bw.Write(m_FUnk);
            // The stored length is always recomputed from the text, so any value set through
            // StrLength is overwritten here. ASCII gives one byte per character, so a 12-character
            // string writes a prefix of 12 followed by 12 bytes. Characters outside ASCII are
            // encoded as '?' but still count as one byte.
            m_StrLength = m_TerrainInfo.Length;
            bw.Write(m_StrLength);
            // An empty string writes only the zero length prefix and no text bytes.
            if (m_StrLength > 0)
                bw.Write(ASCIIEncoding.ASCII.GetBytes(m_TerrainInfo));
        }
    }
    
    /// <summary>
    /// TS2 Neighborhood Data Header
    /// </summary>
    public class NGBHHeader
    {
        /// <summary>
        /// Type Handler ID
        /// </summary>
        uint m_TypeHandler;
        /// <summary>
        /// Class Handler ID
        /// </summary>
        uint m_ClassHandler;
        /// <summary>
        /// Subclass ID ?
        /// </summary>
        uint m_Subclass;
        /// <summary>
        /// Height of the Image in px
        /// </summary>
        int m_ImageHeight;
        /// <summary>
        /// Width of the Image in px
        /// </summary>
        int m_ImageWidth;
        /// <summary>
        /// Lenght of Text String
        /// </summary>
        int m_StrLength;
        /// <summary>
        /// Terrain Information as Text String
        /// </summary>
        string m_TerrainInfo;

        /// <summary>
        /// Creates a new Instance of NGBHHeader
        /// </summary>
        public NGBHHeader()
        {
            m_TypeHandler = 0x00000000;
            m_ClassHandler = 0x00000000;
            m_Subclass = 0x00000000;
            m_ImageHeight = 0;
            m_ImageWidth = 0;
            m_StrLength = 0;
            m_TerrainInfo = "";
        }

        /// <summary>
        /// Type Handler ID
        /// </summary>
        public uint TypeHandler { get { return m_TypeHandler; } set { m_TypeHandler = value; } }
        /// <summary>
        /// Class Handler ID
        /// </summary>
        public uint ClassHandler { get { return m_ClassHandler; } set { m_ClassHandler = value; } }
        /// <summary>
        /// Subclass ID
        /// </summary>
        public uint Subclass { get { return m_Subclass; } set { m_Subclass = value; } }
        /// <summary>
        /// Height of the Image in px
        /// </summary>
        public int ImageHeight { get { return m_ImageHeight; } set { m_ImageHeight = value; } }
        /// <summary>
        /// Width of the Image in px
        /// </summary>
        public int ImageWidth { get { return m_ImageWidth; } set { m_ImageWidth = value; } }
        /// <summary>
        /// Lenght of Text String
        /// </summary>
        public int StrLength { get { return m_StrLength; } set { m_StrLength = value; } }
        /// <summary>
        /// Terrain Information as Text String
        /// </summary>
        public string TerrainInfo { get { return m_TerrainInfo; } set { m_TerrainInfo = value; } }

        /// <summary>
        /// Loads the Chunk from Stream
        /// </summary>
        /// <param name="br">BinaryReader to Load Chunk from</param>
        internal void Load(System.IO.BinaryReader br)
        {
            // Unlike LSCPHeader, this header has a third ID after the class handler and no float
            // before the string length. Read order must match Save exactly.
            m_TypeHandler = br.ReadUInt32();
            m_ClassHandler = br.ReadUInt32();
            m_Subclass = br.ReadUInt32();
            m_ImageHeight = br.ReadInt32();
            m_ImageWidth = br.ReadInt32();
            m_StrLength = br.ReadInt32();
            // The text is appended to whatever m_TerrainInfo already holds, so call this only on a
            // new instance. A zero or negative length reads no text.
            for (int i = 0; i < m_StrLength; i++)
                m_TerrainInfo += br.ReadChar();
        }
        /// <summary>
        /// Save the Chunk to Stream
        /// </summary>
        /// <param name="bw">BinaryWriter to Save Chunk to</param>
        internal void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(m_TypeHandler);
            bw.Write(m_ClassHandler);
            bw.Write(m_Subclass);
            bw.Write(m_ImageHeight);
            bw.Write(m_ImageWidth);
            // The length is taken from the current text, not from StrLength, so edits to
            // TerrainInfo are saved with a matching prefix.
            m_StrLength = m_TerrainInfo.Length;
            bw.Write(m_StrLength);
            if (m_StrLength > 0)
                bw.Write(ASCIIEncoding.ASCII.GetBytes(m_TerrainInfo));
        }
    }

    /// <summary>
    /// TS2 NGBH Data Block
    /// </summary>
    public class NGBHBlock
    {
        /// <summary>
        /// Number of Groups in this Block
        /// </summary>
        int m_GroupCnt;
        /// <summary>
        /// List of Groups in this Block
        /// </summary>
        NGBHGroupCollection m_Groups;

        /// <summary>
        /// Creates a new Instance of NGBHBlock
        /// </summary>
        public NGBHBlock()
        {
            m_GroupCnt = 0;
            m_Groups = new NGBHGroupCollection();
        }

        /// <summary>
        /// Number of Groups in this Block
        /// </summary>
        public int GroupCnt { get { return m_GroupCnt; } set { m_GroupCnt = value; } }
        /// <summary>
        /// List of Groups in this Block
        /// </summary>
        public NGBHGroupCollection Groups { get { return m_Groups; } }

        /// <summary>
        /// Loads the NGBH Block from Stream
        /// </summary>
        /// <param name="br">BinaryReader to Load from</param>
        /// <param name="ver">Version of the currently Loaded File</param>
        internal void Load(System.IO.BinaryReader br, uint ver)
        {
            // Every group receives the file version, so the groups and their items read and later
            // write the same version-dependent layout.
            m_GroupCnt = br.ReadInt32();
            // Groups are added to the existing collection without clearing it, so Load is meant
            // for a new block. A count of zero or less loads no groups.
            for (int i = 0; i < m_GroupCnt; i++)
            {
                NGBHGroup grp = new NGBHGroup(ver);
                grp.Load(br);
                m_Groups.Add(grp);
            }
        }
        /// <summary>
        /// Saves the NGBH Block to Stream
        /// </summary>
        /// <param name="bw">BinaryWriter to Save to</param>
        internal void Save(System.IO.BinaryWriter bw)
        {
            // The count written is always the current collection size, so adding or removing
            // groups needs no manual update of GroupCnt.
            m_GroupCnt = m_Groups.Count;
            bw.Write(m_GroupCnt);
            // TrimToSize only reduces spare capacity. It changes neither Count nor the bytes
            // written.
            m_Groups.TrimToSize();
            for (int i = 0; i < m_Groups.Count; i++)
                m_Groups[i].Save(bw);
        }
    }
    /// <summary>
    /// TS2 NGBH Data Group
    /// </summary>
    public class NGBHGroup
    {
        /// <summary>
        /// Instance Identifier of this Group
        /// </summary>
        uint m_InstanceID;
        /// <summary>
        /// EP Identifier of this Group
        /// </summary>
        uint m_EPID;
        /// <summary>
        /// Number of Items in First List
        /// </summary>
        int m_ItemCntA;
        /// <summary>
        /// List of Items
        /// </summary>
        NGBHItemCollection m_ItemsA;
        /// <summary>
        /// Number of Items in Second List
        /// </summary>
        int m_ItemCntB;
        /// <summary>
        /// List of Items
        /// </summary>
        NGBHItemCollection m_ItemsB;
        /// <summary>
        /// Private Version of the Currently Loaded File
        /// </summary>
        uint m_version;

        /// <summary>
        /// Creates a new Instance of NGBHGroup
        /// </summary>
        /// <param name="ver">Version of the currently Loaded File</param>
        public NGBHGroup(uint ver)
        {
            // The version is kept so that Save writes the same layout that Load read, including
            // whether EPID is present.
            m_version = ver;
            m_InstanceID = 0x00000000;
            m_EPID = 0x00000000;
            m_ItemCntA = 0;
            m_ItemsA = new NGBHItemCollection();
            m_ItemCntB = 0;
            m_ItemsB = new NGBHItemCollection();
        }

        /// <summary>
        /// Instance Identifier of this Group
        /// </summary>
        public uint InstanceID { get { return m_InstanceID; } set { m_InstanceID = value; } }
        /// <summary>
        /// EP Identifier of this Group
        /// </summary>
        public uint EPID { get { return m_EPID; } set { m_EPID = value; } }
        /// <summary>
        /// Number of Items in First List
        /// </summary>
        public int ItemCntA { get { return m_ItemCntA; } set { m_ItemCntA = value; } }
        /// <summary>
        /// List of Items
        /// </summary>
        public NGBHItemCollection ItemsA { get { return m_ItemsA; } }
        /// <summary>
        /// Number of Items in Second List
        /// </summary>
        public int ItemCntB { get { return m_ItemCntB; } set { m_ItemCntB = value; } }
        /// <summary>
        /// List of Items
        /// </summary>
        public NGBHItemCollection ItemsB { get { return m_ItemsB; } }

        /// <summary>
        /// Load the NGBHGroup Block from Stream
        /// </summary>
        /// <param name="br">BinaryReader to Load from</param>
        internal void Load(System.IO.BinaryReader br)
        {
            m_InstanceID = br.ReadUInt32();
            // Files with a version below 190 have no EPID field. For them EPID stays zero and is
            // neither read nor written.
            if (m_version >= 190)
                m_EPID = br.ReadUInt32();
            m_ItemCntA = br.ReadInt32();
            // Both lists are read as a count followed by that many items, list A first and then
            // list B. Save must keep this order.
            for (int i = 0; i < m_ItemCntA; i++)
            {
                // Each item gets this group's version, because the item layout also depends on the
                // version.
                NGBHItem itms = new NGBHItem(m_version);
                itms.Load(br);
                m_ItemsA.Add(itms);
            }
            m_ItemCntB = br.ReadInt32();
            for (int i = 0; i < m_ItemCntB; i++)
            {
                NGBHItem itms = new NGBHItem(m_version);
                itms.Load(br);
                m_ItemsB.Add(itms);
            }
        }
        /// <summary>
        /// Save the NGBHGroup Block to Stream
        /// </summary>
        /// <param name="bw">BinaryWriter to Save to</param>
        internal void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(m_InstanceID);
            // This must use the same version test as Load, or the saved bytes will shift relative
            // to the loaded layout.
            if (m_version >= 190)
                bw.Write(m_EPID);
            // Counts are refreshed from the lists just before writing, so values set through
            // ItemCntA or ItemCntB are ignored on save.
            m_ItemCntA = m_ItemsA.Count;
            bw.Write(m_ItemCntA);
            m_ItemsA.TrimToSize();
            for (int i = 0; i < m_ItemsA.Count; i++)
                m_ItemsA[i].Save(bw);

            // The second list is written after the whole first list, matching the read order in
            // Load.
            m_ItemCntB = m_ItemsB.Count;
            bw.Write(m_ItemCntB);
            m_ItemsB.TrimToSize();
            for (int i = 0; i < m_ItemsB.Count; i++)
                m_ItemsB[i].Save(bw);
        }
    }

    /// <summary>
    /// TS2 NGBH Data Group Item
    /// </summary>
    public class NGBHItem
    {
        /// <summary>
        /// ID of the Item
        /// </summary>
        uint m_TokenID;
        /// <summary>
        /// Flags of the Item
        /// </summary>
        ushort m_Flags;
        /// <summary>
        /// Undocumented Value
        /// </summary>
        uint m_Unk;
        /// <summary>
        /// Number of Property Entries
        /// </summary>
        int m_PropCnt;
        /// <summary>
        /// List of Property Entries
        /// </summary>
        NGBHPropEntryCollection m_PropEntries;
        /// <summary>
        /// Private Version of the Currently Loaded File
        /// </summary>
        uint m_version;

        /// <summary>
        /// Creates a new Instance of NGBHItem
        /// </summary>
        public NGBHItem()
        {
            // This constructor leaves m_version at zero, so such an item reads and writes no Unk
            // field. Use the versioned constructor for items placed in files of version 190 or
            // later.
            m_TokenID = 0x00000000;
            m_Flags = 0x0000;
            m_Unk = 0x00000000;
            m_PropCnt = 0;
            m_PropEntries = new NGBHPropEntryCollection();
        }
        /// <summary>
        /// Creates a new Instance of NGBHItem with Specific Version information
        /// </summary>
        /// <param name="ver">Version of the Currently Loaded File</param>
        public NGBHItem(uint ver)
        {
            // The version decides whether the Unk field after Flags is present in the stream.
            m_version = ver;
            m_TokenID = 0x00000000;
            m_Flags = 0x0000;
            m_Unk = 0x00000000;
            m_PropCnt = 0;
            m_PropEntries = new NGBHPropEntryCollection();
        }

        /// <summary>
        /// ID of the Item
        /// </summary>
        public uint TokenID { get { return m_TokenID; } set { m_TokenID = value; } }
        /// <summary>
        /// Flags of the Item
        /// </summary>
        public ushort Flags { get { return m_Flags; } set { m_Flags = value; } }
        /// <summary>
        /// Undocumented Value
        /// </summary>
        public uint Unk { get { return m_Unk; } set { m_Unk = value; } }
        /// <summary>
        /// Number of Property Entries
        /// </summary>
        public int PropCnt { get { return m_PropCnt; } set { m_PropCnt = value; } }
        /// <summary>
        /// List of Property Entries
        /// </summary>
        public NGBHPropEntryCollection PropEntries { get { return m_PropEntries; } }

        /// <summary>
        /// Load the NGBHItem Block from Stream
        /// </summary>
        /// <param name="br">BinaryReader to Load from</param>
        internal void Load(System.IO.BinaryReader br)
        {
            m_TokenID = br.ReadUInt32();
            // Flags is a 16-bit field, so the next field starts two bytes later, not four.
            m_Flags = br.ReadUInt16();
            // Only versions of 190 or later carry this 32-bit value between Flags and the property
            // count.
            if (m_version >= 190)
                m_Unk = br.ReadUInt32();
            m_PropCnt = br.ReadInt32();
            // Property entries are appended to the existing collection. A count of zero or less
            // reads none.
            for (int i = 0; i < m_PropCnt; i++)
            {
                NGBHPropEntry p = new NGBHPropEntry();
                p.Load(br);
                m_PropEntries.Add(p);
            }
        }
        /// <summary>
        /// Save the NGBHItem Block to Stream
        /// </summary>
        /// <param name="bw">BinaryWriter to Save to</param>
        internal void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(m_TokenID);
            bw.Write(m_Flags);
            // This must match the version test in Load so that the item's size stays consistent
            // with its layout.
            if (m_version >= 190)
                bw.Write(m_Unk);
            // The property count always comes from the collection, so setting PropCnt has no
            // effect on the output.
            m_PropCnt = m_PropEntries.Count;
            bw.Write(m_PropCnt);
            m_PropEntries.TrimToSize();
            for (int i = 0; i < m_PropEntries.Count; i++)
                m_PropEntries[i].Save(bw);
        }
    }

    /// <summary>
    /// TS2 NGBH Data Group Item Property Entry
    /// </summary>
    public class NGBHPropEntry
    {
        /// <summary>
        /// Undocumented Property Header
        /// </summary>
        ushort m_Property;

        /// <summary>
        /// Creates a new Instance of NGBHPropEntry
        /// </summary>
        public NGBHPropEntry()
        {
            m_Property = 0x00;
        }

        /// <summary>
        /// Undocumented Property Header
        /// </summary>
        public ushort Property { get { return m_Property; } set { m_Property = value; } }

        /// <summary>
        /// Load the NGBHPropEntry Block from Stream
        /// </summary>
        /// <param name="br">BinaryReader to Load from</param>
        internal void Load(System.IO.BinaryReader br)
        {
            // Each property entry is exactly one 16-bit value, so an item with 3 properties
            // carries 6 bytes of entries after its count.
            m_Property = br.ReadUInt16();
        }
        /// <summary>
        /// Save the NGBHPropEntry Block to Stream
        /// </summary>
        /// <param name="bw">BinaryWriter to Save to</param>
        internal void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(m_Property);
        }
    }
}
