/*
 * Holds the settings that choose which resources a search covers: criteria strings, a start and
 * length, group and entry name lists, and a type, group, instance and resource ID pair for each
 * kind, each with a Use flag and a Range flag. Empty builds a starting value with non-null
 * collections. The equality operators compare the scalar fields and only the sizes of the
 * collections.
 */
using System.Collections;
using System.Windows.Forms;
using RalroNo.DBPF;
using RalroNo.Services;
using RalroNo.Scripting;
using RalroNo.Plugins;
using RalroNo.Support;

namespace RalroNo.Apps {
	/// <summary>
	/// End-user settings that affect what resources are searched.
	/// </summary>
	public struct ReSearchSettings {
		public string[] Criteria;
		public int RangeStart;
		public int RangeLength;
		public bool BaseBinary;
		public ArrayList GroupNames;
		public ArrayList EntryNames;
		public uint TypeID1, TypeID2;
		public uint GroupID1, GroupID2;
		public uint InstanceID1, InstanceID2;
		public uint ResourceID1, ResourceID2;
		public bool UseGroupEntryNames;
		public bool UseTIDs;
		public bool UseGIDs;
		public bool UseIIDs;
		public bool UseRIDs;
		public bool TIDRange;
		public bool GIDRange;
		public bool IIDRange;
		public bool RIDRange;
		/// <summary>
		/// The default struct leaves Criteria, GroupNames and EntryNames null, and both operators
		/// read their Count or Length, so begin from Empty and not from new ReSearchSettings().
		/// </summary>
		public static ReSearchSettings Empty { // Defaults
			get {
				ReSearchSettings ss = new ReSearchSettings();
				ss.Criteria = new string[0];
				ss.GroupNames = new ArrayList();
				ss.EntryNames = new ArrayList();
				return ss;
			}
		}



		/// <summary>
		/// Only sizes are compared for Criteria, GroupNames and EntryNames, so Criteria {"a"} and
		/// {"b"} count as equal. Both operands need these three set to non-null values.
		/// </summary>
		public static bool operator==(ReSearchSettings a, ReSearchSettings b) {
			if (
				a.GroupNames.Count == b.GroupNames.Count &&
				a.ResourceID1 == b.ResourceID1 &&
				a.ResourceID2 == b.ResourceID2 &&
				a.UseGroupEntryNames == b.UseGroupEntryNames &&
				a.EntryNames.Count == b.EntryNames.Count &&
				a.TypeID1 == b.TypeID1 &&
				a.TypeID2 == b.TypeID2 &&
				a.GroupID1 == b.GroupID1 &&
				a.GroupID2 == b.GroupID2 &&
				a.InstanceID1 == b.InstanceID1 &&
				a.InstanceID2 == b.InstanceID2 &&
				a.TIDRange == b.TIDRange &&
				a.GIDRange == b.GIDRange &&
				a.IIDRange == b.IIDRange &&
				a.RIDRange == b.RIDRange &&
				a.UseTIDs == b.UseTIDs &&
				a.UseGIDs == b.UseGIDs &&
				a.UseIIDs == b.UseIIDs &&
				a.UseRIDs == b.UseRIDs &&
				a.Criteria.Length == b.Criteria.Length &&
				a.BaseBinary == b.BaseBinary &&
				a.RangeStart == b.RangeStart &&
				a.RangeLength == b.RangeLength
				)
				return true;
			else return false;
		}

		/// <summary>
		/// Holds the same condition as ==, with the results swapped; any field added to one
		/// operator must be added to the other, or the two would disagree.
		/// </summary>
		public static bool operator!=(ReSearchSettings a, ReSearchSettings b) {
			if (
				a.GroupNames.Count == b.GroupNames.Count &&
				a.ResourceID1 == b.ResourceID1 &&
				a.ResourceID2 == b.ResourceID2 &&
				a.UseGroupEntryNames == b.UseGroupEntryNames &&
				a.EntryNames.Count == b.EntryNames.Count &&
				a.TypeID1 == b.TypeID1 &&
				a.TypeID2 == b.TypeID2 &&
				a.GroupID1 == b.GroupID1 &&
				a.GroupID2 == b.GroupID2 &&
				a.InstanceID1 == b.InstanceID1 &&
				a.InstanceID2 == b.InstanceID2 &&
				a.TIDRange == b.TIDRange &&
				a.GIDRange == b.GIDRange &&
				a.IIDRange == b.IIDRange &&
				a.RIDRange == b.RIDRange &&
				a.UseTIDs == b.UseTIDs &&
				a.UseGIDs == b.UseGIDs &&
				a.UseIIDs == b.UseIIDs &&
				a.UseRIDs == b.UseRIDs &&
				a.Criteria.Length == b.Criteria.Length &&
				a.BaseBinary == b.BaseBinary &&
				a.RangeStart == b.RangeStart &&
				a.RangeLength == b.RangeLength
				) return false;
			else return true;
		}
	}
}
