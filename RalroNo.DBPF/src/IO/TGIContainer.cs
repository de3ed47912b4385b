/*
 * Defines a cursor over a TGICollection and a value type holding four uint identifiers (type,
 * group, instance, resource) plus an optional parent dat file. The struct converts those
 * identifiers to and from a four-character type code, a 16-byte Guid, a text file of hex lines and
 * hex strings, and can generate new identifiers from a random value and elapsed seconds. Equality,
 * inequality and hashing all use the four identifiers and ignore the parent dat. The enumerator
 * snapshots the collection's count when created and throws if that count later changes.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.IO;

namespace RalroNo.DBPF.IO
{
	//****
	// TGI Entry enumerator
	//****
	public class TGIEnumerator:IEnumerator
	{
		private TGICollection m_col;
		private int m_cur;
		/// <summary>
		/// Count captured at construction; MoveNext and Reset compare it with the live count to
		/// detect items being added or removed mid-walk.
		/// </summary>
		private int m_count;

			// Constructor
		internal TGIEnumerator(TGICollection col)
		{
			m_col=col;
			// Starting at -1 puts the cursor before the first item, so the first MoveNext lands on
			// index 0.
			m_cur=-1;
			if(col!=null) m_count=col.Count;
			else m_count=0;

		}//*** TGIEnumerator()
		
		//****
		// Reset()
		public void Reset()
		{
			if(m_col.Count!=m_count) throw new InvalidOperationException();
			m_cur=-1;
		}//*** Reset()

		//****
		// Current
		//****
		public Object Current
		{
			get
			{
				// Current is valid only after a MoveNext that returned true; before the first move
				// or past the end it throws.
				if(m_cur<0 || m_cur>= m_count) throw new InvalidOperationException();
				return m_col[m_cur];
			}
		}//*** Current

		//****
		// MoveNext
		//****
		public bool MoveNext()
		{
			if(m_col.Count!=m_count) throw new InvalidOperationException();
			m_cur++;
			// With three items, MoveNext returns true at cursor 0, 1 and 2 and false on reaching
			// 3, leaving the cursor past the end.
			if(m_cur>=m_count) return false;
			else return true;
		}//*** MoveNext
	}//*** TGIEnumerator
	
	//****
	// TGI Entry structure
	//****
	public struct TGIEntry
	{
		//****
		// Internal declarations of TGI elements
		//****
		public uint TypeID, GroupID, InstanceID, ResourceID;
		internal DatFile ParentDat;
		
		//* Returns Local group id for shortcut purposes
		public uint LocalGroupID
		{
			get
			{
				// A GroupID of 0xFFFFFFFF is resolved to the parent dat's local group; with no
				// parent the raw value comes back.
				if(ParentDat != null && GroupID == uint.MaxValue)
					return ParentDat.LocalGroupID;
				else
					return GroupID;
			}//*** Local ID
		}//*** LocalGroupID
		
		//****
		// TypeCode -- return displayable string
		//****
		public string TypeCode
		{
			get
			{
				byte[] d		= BitConverter.GetBytes(TypeID);
				byte[] f		= new byte[4];
				
				// Copies the BitConverter bytes in reverse, so on a little-endian machine the most
				// significant byte becomes the first character: 0x41424344 reads as "ABCD".
				for(int s=0,j=3; s < 4 && j >= 0; s++, j--)
					f[s]=d[j];
				
				return System.Text.Encoding.ASCII.GetString(f);
			}//*** get
			set
			{
				string s		= value;
				// Codes are forced to exactly four characters: longer ones are cut, shorter ones
				// padded with underscores, so "AB" becomes "AB__".
				if(s.Length > 4)
					s			= s.Substring(0,4);
				else if(s.Length < 4)
					s			= s.PadRight(4,'_');
				byte[] b		= Encoding.ASCII.GetBytes(s);
				// Reversing mirrors the getter, so four ASCII characters survive a set-then-get
				// round trip.
				Array.Reverse(b);
				TypeID			= BitConverter.ToUInt32(b,0);
			}//*** set
		}//*** TypeCode
		
		//****
		// Conversion to TGIAsGuid
		//****
		public Guid TGIAsGuid
		{
			get
			{
				// Each identifier fills four bytes in the order Type, Group, Instance, Resource,
				// using BitConverter's machine byte order.
				byte[] t		= new byte[16];
				byte[] d		= BitConverter.GetBytes(TypeID);
				Array.Copy(d,0,t,0,4);
				d				= BitConverter.GetBytes(GroupID);
				Array.Copy(d,0,t,4,4);
				d				= BitConverter.GetBytes(InstanceID);
				Array.Copy(d,0,t,8,4);
				d				= BitConverter.GetBytes(ResourceID);
				Array.Copy(d,0,t,12,4);
				//*** Convert to GUID
				Guid g			= new Guid(t);
				//*** Return GUID
				return g;
			}//*** get
		}//*** TGIAsGuid
		
		public void Save(string path)
		{
			// Writes four lines of eight-digit uppercase hex, replacing any existing file.
			StreamWriter sw	= new StreamWriter(path, false, Encoding.ASCII);
			sw.WriteLine(TypeID.ToString("X8"));
			sw.WriteLine(GroupID.ToString("X8"));
			sw.WriteLine(InstanceID.ToString("X8"));
			// A zero ResourceID is written as a blank line; FromFile reads that as empty and
			// leaves ResourceID at zero.
			if(ResourceID != 0x00000000)
				sw.WriteLine(ResourceID.ToString("X8"));
			else
				sw.WriteLine();
			sw.Close();
		}//*** Save()
		
		//****
		// Empty TGIEntry helper
		//****
		public static TGIEntry Empty
		{
			get
			{
				TGIEntry t			= new TGIEntry();
				t.TypeID			= 0x00000000;
				t.GroupID			= 0x00000000;
				t.InstanceID		= 0x00000000;
				t.ResourceID		= 0x00000000;
				return t;
			}
		}//*** GetEmpty()
		
		public static TGIEntry Create(uint tid, uint gid, uint iid, uint rid)
		{
			TGIEntry t		= new TGIEntry();
			t.TypeID		= tid;
			t.GroupID		= gid;
			t.InstanceID	= iid;
			t.ResourceID	= rid;
			return t;
		}//*** Create()
		
		//****
		// FromFile() static
		//****
		public static TGIEntry FromFile(string filename)
		{
			// Starting from Empty and swallowing every exception means a bad file yields zeros for
			// the failing field and those after it, while fields parsed earlier keep their values.
			TGIEntry t			= Empty;
			try
			{
				//*** Open from file
				StreamReader sr	= new StreamReader(filename);
				string _typeid	= sr.ReadLine();
				string _groupid	= sr.ReadLine();
				string _instid	= sr.ReadLine();
				// A missing fourth line gives null, which is treated as empty so ResourceID stays
				// zero.
				string _resid	= sr.ReadLine();	// may or may not exist
				sr.Close();
				//*** Parse into entry
				_typeid			= _typeid.ToUpper();
				_groupid		= _groupid.ToUpper();
				_instid			= _instid.ToUpper();
				_resid			= (_resid == null) ? string.Empty : _resid.ToUpper();
				// Only the second character is checked: "0x1A" uppercased to "0X1A" is stripped to
				// "1A". HexNumber parsing accepts no prefix, hence the stripping.
				if(_typeid.Length > 1 && _typeid[1]=='X')
					_typeid		= _typeid.Substring(2, _typeid.Length-2);
				if(_groupid.Length > 1 && _groupid[1]=='X')
					_groupid	= _groupid.Substring(2, _groupid.Length-2);
				if(_instid.Length > 1 && _instid[1]=='X')
					_instid		= _instid.Substring(2, _instid.Length-2);
				if(_resid.Length > 1 && _resid[1]=='X')
					_resid		= _resid.Substring(2, _resid.Length-2);

				t.TypeID		= UInt32.Parse(_typeid, NumberStyles.HexNumber);
				t.GroupID		= UInt32.Parse(_groupid, NumberStyles.HexNumber);
				t.InstanceID	= UInt32.Parse(_instid, NumberStyles.HexNumber);
				if(_resid.Length > 0)
					t.ResourceID	= UInt32.Parse(_resid, NumberStyles.HexNumber);
			}
			catch {}
			return t;
		}//*** FromFile()
		
		//****
		// FromStrings static
		//****
		public static TGIEntry FromStrings(string typeID, string groupID, string instanceID, string resourceID)
		{
			TGIEntry t					= Empty;
			// Unlike FromFile, a null argument or bad hex throws straight to the caller.
			typeID						= typeID.ToUpper().Trim();
			groupID						= groupID.ToUpper().Trim();
			instanceID					= instanceID.ToUpper().Trim();
			resourceID					= resourceID.ToUpper().Trim();
			if(typeID.Length > 1)
				if(typeID[1]=='X' || typeID[1]=='x')
					typeID				= typeID.Substring(2, typeID.Length-2);
			if(groupID.Length > 1)
				if(groupID[1]=='X' || groupID[1]=='x')
					groupID				= groupID.Substring(2, groupID.Length-2);
			if(instanceID.Length > 1)
				if(instanceID[1]=='X' || instanceID[1]=='x')
					instanceID			= instanceID.Substring(2, instanceID.Length-2);
			if(resourceID.Length > 1)
				if(resourceID[1]=='X' || resourceID[1]=='x')
					resourceID			= resourceID.Substring(2, resourceID.Length-2);
			// Empty strings leave their field zero, so four empty arguments give the same entry as
			// Empty.
			if(typeID.Length > 0)
				t.TypeID				= UInt32.Parse(typeID, NumberStyles.HexNumber);
			if(groupID.Length > 0)
				t.GroupID				= UInt32.Parse(groupID, NumberStyles.HexNumber);
			if(instanceID.Length > 0)
				t.InstanceID			= UInt32.Parse(instanceID, NumberStyles.HexNumber);
			if(resourceID.Length > 0)
				t.ResourceID			= UInt32.Parse(resourceID, NumberStyles.HexNumber);

			return t;
		}//*** FromStrings()

		//****
		// Generate unique GUID
		//****
		// Uses number of seconds since 2/2/1997 as "low" portion and a random value as "high" portion
		//****
		public static uint GenerateGUID()
		{
			return GenerateGUID(GUIDGenMethod.Maxis);
		}//*** GenerateGUIDNumber()

		/// <summary>
		/// One shared Random instance serves every call.
		/// </summary>
		private static Random m_rand = new Random();

		public static uint GenerateGUID(GUIDGenMethod method)
		{
			switch(method)
			{
				//*** Safe method
				case GUIDGenMethod.Maxis:
					//*** Generate key
					Random r		= m_rand;

					//*** Counter
					long g			= 0;
					
					//*** Get current datetime and 2/2/1997
					DateTime f		= new DateTime(1997,2,2,0,0,0);
					DateTime t		= DateTime.Now;
					TimeSpan ts;
					
					// Moved time to lower word, since otherwise there is too much chaff in the hash
					ts				= t.Subtract(f);
					
					//*** Create high word
					long cn			= 0;
					// A value 0 to 7 times 31, shifted 29 bits; the uint cast keeps only bits 29
					// to 31, which end up as (n*31)&7, so n=1 sets them to 7 and n=2 to 6.
					cn				= (long)r.Next() % 8;
					cn				*= 31;
					cn				= cn << 29;
					
					//*** Create low word
					long ln			= 0;
					// Whole seconds since the fixed date, masked to 29 bits, so the low part wraps
					// roughly every 17 years.
					ln				= (long)ts.TotalSeconds;
					//*** Mask off high word lower bits
					ln				&= 0x1FFFFFFF;

					//*** Assign low word
					g				= cn | ln;

					// Return result
					return (uint)g;
				// These methods and any other value all fall back to the first path through the
				// parameterless overload.
				case GUIDGenMethod.RalroNo:
					return GenerateGUID();
				case GUIDGenMethod.Rooted:
					return GenerateGUID();
				//*** Default to first method
				default:
					return GenerateGUID();
			}//*** Switch method
		}//*** GenerateGUIDNumber
		
		//****
		// Alias methods
		//****
		public static bool operator==(TGIEntry a, TGIEntry b)
		{
			// ParentDat plays no part in equality; two entries from different dats with the same
			// four identifiers are equal.
			if(a.TypeID==b.TypeID && a.GroupID==b.GroupID && a.InstanceID==b.InstanceID && a.ResourceID==b.ResourceID)
				return true;
			else 
				return false;
		}//*** == operator

		public static bool operator!=(TGIEntry a, TGIEntry b)
		{
			if(a.TypeID==b.TypeID && a.GroupID==b.GroupID && a.InstanceID==b.InstanceID && a.ResourceID==b.ResourceID)
				return false;
			else 
				return true;
		}//*** != operator

		/// <summary>
		/// ResourceID is left out; ToString(true) includes it.
		/// </summary>
		public override string ToString()
		{
			string r	= "0x" + TypeID.ToString("X8") + ", 0x" +
											GroupID.ToString("X8") + ", 0x" +
											InstanceID.ToString("X8");
			return r;
		}//*** ToString()

		public string ToString(bool IncludeRes)
		{
			if(IncludeRes)
			{
				string r	= "0x" + TypeID.ToString("X8") + ", 0x" +
											GroupID.ToString("X8") + ", 0x" +
											InstanceID.ToString("X8") + ", 0x" + 
											ResourceID.ToString("X8");
				return r;
			}//*** Incl Res
			else
			{
				return ToString();
			}//*** Not incl Res				
		}//*** ToString()

		public override bool Equals(object obj)
		{
			// A null argument throws here, since GetType is called on it; a boxed TGIEntry
			// compares by the four identifiers.
			if(obj.GetType() == typeof(TGIEntry))
			{
				TGIEntry a = (TGIEntry)obj;
				return this == a;
			}//*** Same
			else
			{
				return base.Equals(obj);
			}//*** Not
		}//*** Equals()

		public override int GetHashCode()
		{
			// XORs the same four fields that equality compares, so equal entries always hash
			// alike.
			return TypeID.GetHashCode() ^ GroupID.GetHashCode() ^ InstanceID.GetHashCode() ^ ResourceID.GetHashCode();
		}//*** GetHashCode

		//****
		// Enumerations
		//****
		public enum GUIDGenMethod
		{
			Maxis, RalroNo, Rooted
		}//*** GUIDGenMethods
	}//*** TGIEntry
}///*** TGIContainer.cs
