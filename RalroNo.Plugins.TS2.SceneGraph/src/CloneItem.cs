/*
 * Pairs one resource's source package, subfile and index entry with its current name and GUID and
 * the replacement name and IDs.
 */
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2.SceneGraph;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2.SceneGraph
{
    class CloneItem
    {
        public DatFile SourceDat;
        public DatSubFile SubFile;
        public DatIndexEntry IndexEntry;
        public string Name;
        public uint GUID;
        public string NewName;
        public uint NewGUID;
        public uint NewIID;
        public uint NewRID;
        public bool IsSecondary;
        public int TileX;
        public int TileY;

        /// <summary>
        /// Names, IDs and tile coordinates stay null or zero until assigned; IsSecondary starts
        /// false.
        /// </summary>
        public CloneItem(DatFile dat, DatSubFile sub, DatIndexEntry entry)
        {
            SourceDat = dat;
            SubFile = sub;
            IndexEntry = entry;
            IsSecondary = false;
        }
    }
}
