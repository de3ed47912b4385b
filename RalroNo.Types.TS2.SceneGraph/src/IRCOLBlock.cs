/*
 * Contract for blocks that load themselves from a BinaryReader and save themselves to a
 * BinaryWriter.
 */
using System.IO;

namespace RalroNo.Types.TS2.SceneGraph
{
    public interface IRCOLBlock
    {
        void Load(System.IO.BinaryReader br);
        void Save(System.IO.BinaryWriter bw);
    }
}
