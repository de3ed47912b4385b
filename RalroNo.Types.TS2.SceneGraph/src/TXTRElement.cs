/*
 * Value type holding a bitmap visible only inside the assembly, next to a public data object and a
 * byte tag.
 */
#region Name Spaces

using System;
using System.Drawing;

#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
    public struct TXTRElement
    {
        internal Bitmap Image;
        public Object Data;
        public Byte DataType;
    }
}
