/*
 * Holds a name and a 32-bit offset and moves them through a binary stream: an Int32 length, then
 * the name through the FX string helpers, then the Int32 offset.
 */
using System.IO;
using System.Text;

namespace RalroNo.Types.TS2
{
	public struct DirectoryEntry
	{
		#region Member Variables
		private string name;
		private int offset;
		#endregion
		#region Properties

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public int Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}

		public static DirectoryEntry Blank
		{
			get
			{
				DirectoryEntry d = new DirectoryEntry();
				d.name = "";
				// Blank sets an offset of -1, not the 0 that a plain new DirectoryEntry() would
				// hold.
				d.offset = -1;
				return d;
			}
		}
		#endregion

		#region Constructors / Destructors		
		#endregion

		#region Public Methods
		#endregion

		#region Private Methods
		#endregion

		#region Import Export Methods

		internal void Load(System.IO.BinaryReader br)
		{
			int le = br.ReadInt32();
			name = FX.GetString(br, le);
			offset = br.ReadInt32();
		}

		internal void Save(System.IO.BinaryWriter bw)
		{
			// Load reads this Int32 back and passes it to FX.GetString, so the count written here
			// and the helpers must agree.
			bw.Write(name.Length);
			FX.PutString(bw, name);
			bw.Write(offset);
		}
		#endregion
	}
}
