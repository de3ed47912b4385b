/*
 * Bundles a skin subfile with its source package and a name, so a list entry can show which
 * package each skin came from.
 */
using RalroNo.DBPF.IO;

namespace RalroNo.Plugins.TS2 {
    struct SkinItem {
        public DatSubFile Skin;
        public DatFile Package;
        public string Name;

        public SkinItem(DatSubFile skin, DatFile package, string name) {
            this.Skin = skin;
            this.Package = package;
            this.Name = name;
        }

        public override string ToString() {
            // Gives text such as the package path, a colon and space, then the name.
            return this.Package.Path + ": " + this.Name;
        }
    }
}
