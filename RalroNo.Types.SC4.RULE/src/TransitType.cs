/*
 * Lists four transit kinds numbered one to four; zero matches no member.
 */
using System.Runtime.CompilerServices;
using RalroNo.DBPF;

namespace RalroNo.Types.SC4
{
    public enum TransitType
    {
        Road = 1,
        Sim = 2,
        Train = 3,
        Subway = 4
    }
}
