/*
 * Names two stop sides, numbered from one, so a default zero value matches neither.
 */
using System.Runtime.CompilerServices;
using RalroNo.DBPF;

namespace RalroNo.Types.SC4
{
    public enum StopType
    {
        RightHand = 1,
        LeftHand = 2
    }
}
