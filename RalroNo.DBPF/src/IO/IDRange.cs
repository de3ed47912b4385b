using System;
using System.Collections;

namespace RalroNo.DBPF.IO
{
	/// <summary>
	/// Defines a range of possible ID's. ID's are _inclusive_.
	/// </summary>
	public struct IDRange :	IComparable
	{
		/// <summary>
		/// The start of the range - inclusive.
		/// </summary>
		public uint start;
		/// <summary>
		/// The end of the range - inclusive.
		/// </summary>
		public uint end;

		/// <summary>
		/// Creates a new range of ID's.
		/// </summary>
		/// <param name="start">The start of the range - inclusive.</param>
		/// <param name="end">The end of the range - inclusive.</param>

		public IDRange( uint start, uint end )
		{
			this.start = start;
			this.end = end;
		}

		/// <summary>
		/// Indicates whether this range is comprised of only 1 ID.
		/// </summary>
		
		public bool IsSingle
		{
			get { return this.start == this.end; }
		}

		/// <summary>
		/// Checks if an ID is within this range.
		/// </summary>
		/// <param name="id">The ID to be checked.</param>
		/// <returns>True if the given ID is contained within this range.</returns>

		public bool Contains( uint id )
		{
			return ( id >= this.start && id <= this.end );
		}

		/// <summary>
		/// Checks if an ID range is within this range.
		/// </summary>
		/// <param name="idr">The range to be checked.</param>
		/// <returns>True if the given range is contained within this range.</returns>

		public bool Contains( IDRange idr )
		{
			// Both ends are inclusive, so a range contains itself and a single ID at either edge.
			return ( idr.start >= this.start && idr.end <= this.end );
		}

		/// <summary>
		/// Checks if an ID range intersects (overlaps) this range.
		/// </summary>
		/// <param name="idr">The range to be checked.</param>
		/// <returns>True if the given range overlaps this range.</returns>

		public bool Intersects( IDRange idr )
		{
			// The last term catches a given range that wraps this one entirely, which the two end
			// checks miss.
			if( Contains( idr ) ) return true;
			return (
				idr.start >= this.start && idr.start <= this.end	||
				idr.end >= this.start && idr.end <= this.end		|| 
				idr.start < this.start && idr.end > this.end
				);
		}
		/// <summary>
		/// Provides an empty (0-0) range.
		/// </summary>

		public static IDRange Empty
		{
			// Empty is the range holding only ID 0, not a range with no IDs.
			get { return new IDRange( 0, 0 ); }
		}
		/// <summary>
		/// Provides a full (0 - 2^32-1) range.
		/// </summary>

		public static IDRange Full
		{
			get { return new IDRange( 0, 0xffffffff ); }
		}
		public override int GetHashCode()
		{
			// XOR of the ends, so every single-ID range hashes to 0.
			return (int) (this.start ^ this.end);
		}
		public override bool Equals(object obj)
		{
			// A null obj throws here instead of returning false.
			if( obj.GetType() == typeof( IDRange ) )
			{
				IDRange idr = (IDRange) obj;
				return idr == this;
			}
			else
				return false;
		}
		/// <summary>
		/// Full is placed above every other range and Empty below it; otherwise a is less only when
		/// it ends before b starts. Overlapping ranges are neither less nor greater.
		/// </summary>
		public static bool operator <( IDRange a, IDRange b )
		{
			if( a != IDRange.Full && b == IDRange.Full ) return true;
			if( a != IDRange.Empty && b == IDRange.Empty ) return false;
			if( a.start < b.start && a.end < b.start ) return true;
			return false;
		}
		public static bool operator >( IDRange a, IDRange b )
		{
			if( a != IDRange.Empty && b == IDRange.Empty ) return true;
			if( a != IDRange.Full && b == IDRange.Full ) return false;
			if( a.end > b.end && a.start > b.end ) return true;
			return false;
		}
		public static bool operator ==( IDRange a, IDRange b )
		{
			return a.start == b.start && a.end == b.end;
		}
		public static bool operator !=( IDRange a, IDRange b )
		{
			return a.start != b.start || a.end != b.end;
		}
		/// <summary>
		/// The order is reversed: a range with higher IDs compares as less, and Full comes before
		/// any other range. Overlapping or non-IDRange values compare as 0, i.e. equal.
		/// </summary>
		public int CompareTo(object obj)
		{
			if( obj.GetType() == typeof( IDRange ) )
			{
				IDRange idr = (IDRange) obj;

				if( idr == IDRange.Full && this != IDRange.Full ) return 1;
				if( idr == IDRange.Empty && this != IDRange.Empty ) return -1;
				if( idr < this ) return -1;
				if( idr > this ) return 1;
			}
			return 0;
		}
	}

	/// <summary>
	/// TGI Mapping is part of file type definitions.
	/// </summary>
	/// <seealso cref="DatFileType" />

	public struct TGIMapping
	{
		/// <summary>
		/// Type range
		/// </summary>
		public IDRange tidRange;
		/// <summary>
		/// Group range
		/// </summary>
		public IDRange gidRange;
		/// <summary>
		/// Instance range
		/// </summary>
		public IDRange iidRange;
		/// <summary>
		/// Resource range
		/// </summary>
		public IDRange ridRange;

		/// <summary>
		/// This mapping would not include anything.
		/// </summary>

		public static TGIMapping Empty
		{
			get
			{
				// Each field is assigned before return, as C# needs for a struct declared without
				// new.
				TGIMapping map;
				map.tidRange = IDRange.Empty;
				map.gidRange = IDRange.Empty;
				map.iidRange = IDRange.Empty;
				map.ridRange = IDRange.Empty;
				return map;
			}
		}
		public override int GetHashCode()
		{
			return this.tidRange.GetHashCode() ^ this.gidRange.GetHashCode() ^ this.iidRange.GetHashCode() ^ this.ridRange.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			if( obj.GetType() == typeof( TGIMapping) )
			{
				TGIMapping tgim = (TGIMapping)obj;
				return tgim == this;
			}
			else
				return false;
		}
		public static bool operator == ( TGIMapping a, TGIMapping b )
		{
			return a.tidRange == b.tidRange && a.gidRange == b.gidRange && a.iidRange == b.iidRange && a.ridRange == b.ridRange;
		}
		public static bool operator != ( TGIMapping a, TGIMapping b )
		{
			return a.tidRange != b.tidRange || a.gidRange != b.gidRange || a.iidRange != b.iidRange || a.ridRange != b.ridRange;
		}
	}

	/// <summary>
	/// This is a collection of <see cref="TGIMapping" />s.
	/// </summary>
	
	public class TGIMappingSet : CollectionBase
	{
		/// <value>
		/// Provides access to the contents of the collection through an index.
		/// </value>
		public TGIMapping this[ int index ]
		{
			get { return ( TGIMapping ) List[index]; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a mapping to the collection.
		/// </summary>
		/// <param name="map">The mapping to add to the collection.</param>

		public int Add( TGIMapping map )
		{
			return List.Add( map );
		}
		/// <summary>
		/// Removes a mapping from the collection.
		/// </summary>
		/// <param name="map">The mapping to remove from the collection.</param>

		public void Remove( TGIMapping map )
		{
			List.Remove( map );
		}
	}
}
