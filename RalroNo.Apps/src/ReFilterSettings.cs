/*
 * Holds one set of filter criteria: group and entry name lists, pairs of type, group, instance and
 * resource numbers, and on/off flags, plus an Empty value and field-by-field equality operators.
 * != runs the same test as == with its result reversed.
 */
using System.Collections;

namespace RalroNo.Apps
{
    public struct ReFilterSettings
    {
        public bool BaseBinary;
        /// <summary>
        /// ArrayList has no element type, so callers decide what goes in it.
        /// default(ReFilterSettings) leaves both lists null, while Empty allocates them.
        /// </summary>
        public ArrayList GroupNames;
        public ArrayList EntryNames;
        public uint TypeID1;
        public uint TypeID2;
        public uint GroupID1;
        public uint GroupID2;
        public uint InstanceID1;
        public uint InstanceID2;
        public uint ResourceID1;
        public uint ResourceID2;
        /// <summary>
        /// Every flag starts false, both in default and in Empty.
        /// </summary>
        public bool UseGroupEntryNames, UseTIDs, UseGIDs, UseIIDs, UseRIDs, TIDRange, GIDRange, IIDRange, RIDRange;
        public static ReFilterSettings Empty
        {
            // Each call allocates new lists, so Empty == Empty is false, because == compares the
            // lists by reference.
            get { return new ReFilterSettings { GroupNames = new ArrayList(), EntryNames = new ArrayList() }; }
        }

        public static bool operator ==(ReFilterSettings a, ReFilterSettings b)
        {
            // GroupNames and EntryNames are compared by reference, not by contents. Two settings
            // with separate lists holding the same names are unequal.
            if (a.GroupNames == b.GroupNames && a.EntryNames == b.EntryNames &&
                a.TypeID1 == b.TypeID1 && a.TypeID2 == b.TypeID2 &&
                a.GroupID1 == b.GroupID1 && a.GroupID2 == b.GroupID2 &&
                a.InstanceID1 == b.InstanceID1 && a.InstanceID2 == b.InstanceID2 &&
                a.ResourceID1 == b.ResourceID1 && a.ResourceID2 == b.ResourceID2 &&
                a.BaseBinary == b.BaseBinary && a.UseGroupEntryNames == b.UseGroupEntryNames &&
                a.TIDRange == b.TIDRange && a.GIDRange == b.GIDRange && a.IIDRange == b.IIDRange && a.RIDRange == b.RIDRange &&
                a.UseTIDs == b.UseTIDs && a.UseGIDs == b.UseGIDs && a.UseIIDs == b.UseIIDs && a.UseRIDs == b.UseRIDs)
                return true;
            else
                return false;
        }
        public static bool operator !=(ReFilterSettings a, ReFilterSettings b)
        {
            // Repeats the field test of == with the results swapped, so a field added to one
            // operator must be added to the other.
            if (a.GroupNames == b.GroupNames && a.EntryNames == b.EntryNames &&
                a.TypeID1 == b.TypeID1 && a.TypeID2 == b.TypeID2 &&
                a.GroupID1 == b.GroupID1 && a.GroupID2 == b.GroupID2 &&
                a.InstanceID1 == b.InstanceID1 && a.InstanceID2 == b.InstanceID2 &&
                a.ResourceID1 == b.ResourceID1 && a.ResourceID2 == b.ResourceID2 &&
                a.BaseBinary == b.BaseBinary && a.UseGroupEntryNames == b.UseGroupEntryNames &&
                a.TIDRange == b.TIDRange && a.GIDRange == b.GIDRange && a.IIDRange == b.IIDRange && a.RIDRange == b.RIDRange &&
                a.UseTIDs == b.UseTIDs && a.UseGIDs == b.UseGIDs && a.UseIIDs == b.UseIIDs && a.UseRIDs == b.UseRIDs)
                return false;
            else
                return true;
        }
    }

}
