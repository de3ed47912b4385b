/*
 * Groups an object definition with its source package, a thumbnail bitmap and a TGI entry, storing
 * each constructor argument unchanged.
 */
using RalroNo.Types.TS2;
using RalroNo.DBPF.IO;
using System.Drawing;

namespace RalroNo.Plugins.TS2.SceneGraph
{
    class ObjectItem
    {
        public DatFile SourceDat;
        public OBJD ObjectData;
        public Bitmap Thumb;
        public TGIEntry TGIR;

        public ObjectItem(DatFile dat, OBJD objd, Bitmap img, TGIEntry tgir)
        {
            SourceDat = dat;
            ObjectData = objd;
            Thumb = img;
            TGIR = tgir;
        }
    }
}
