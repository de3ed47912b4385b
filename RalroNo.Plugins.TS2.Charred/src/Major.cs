/*
 * Builds one college major from the owner's object package, using this major's group ID to find
 * each resource. The constructor sets empty defaults and runs Load only when both IDs are nonzero.
 * Load does six lookups in a fixed order: name and description strings, a thumbnail image, a
 * string list that creates one Semester per pair of items, and then three constant tables. Those
 * tables fill the start hour, end hour and grading value of each Semester by position. The
 * Semesters must already exist before the table passes run, because those passes write into
 * m_classes by index.
 */
using System;
using System.Drawing;
using RalroNo.Types.TS2;
using RalroNo.Types.Global;
using RalroNo.DBPF.IO;

namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// Functions similarly to a Semester object, having no real functionality of its own.
	/// Use the SemesterCollection class to automatically load in Semesters for a college.
	/// </summary>
	public class Major
	{
		/// <summary>
		/// The owner's m_objPkg is the package that every lookup in Load searches.
		/// </summary>
		private SchoolObject m_owner;
		private uint m_guid;
		private uint m_group;
		private string m_name;
		private string m_desc;
		private Bitmap m_bmp;
		/// <summary>
		/// Created in the constructor even when Load is skipped, so Classes never returns null.
		/// </summary>
		private SemesterCollection m_classes;

		internal Major(SchoolObject owner, uint guid, uint group)
		{
			m_owner = owner;
			m_guid = guid;
			m_group = group;

			m_name = "";
			m_desc = "";
			m_bmp = null;

			m_classes = new SemesterCollection();

			// If either ID is zero, the name and description stay empty, the thumbnail stays null
			// and there are no classes.
			if(guid != 0 && group != 0) Load();
		}

		///<summary>The unencoded GUID of the Major.</summary>
		public uint GUID
		{
			get{ return m_guid; }
			set{ m_guid = value; }
		}
		/// <summary>The group ID of the Major.</summary>
		public uint GroupID
		{
			get{ return m_group; }
			set{ m_group = value; }
		}
		/// <summary>The name of the Major.</summary>
		public string Name
		{
			get{ return m_name; }
			set{ m_name = value; }
		}
		/// <summary>The HTML description of the Major.</summary>
		public string Description
		{
			get{ return m_desc; }
			set{ m_desc = value; }
		}
		/// <summary>The thumbnail image of the Major.</summary>
		public Bitmap Thumb
		{
			get{ return m_bmp; }
			set{ m_bmp = value; }
		}
		/// <summary>The classes in the Major..</summary>
		public SemesterCollection Classes
		{
			get{ return m_classes; }
		}

		private void Load()
		{
			DatFindFileCriteria desiredClass;
			DatIndexEntry index;
			DatSubFile file;
		
			// CTSS
			desiredClass = DatFindFileCriteria.Empty;
			desiredClass.TGIMethod = (
				TGIMethodFlags.TypeID | 
				TGIMethodFlags.GroupID | 
				TGIMethodFlags.InstanceID
				);
			desiredClass.TypeID = (uint)0x43545353;
			desiredClass.GroupID = m_group;
			desiredClass.InstanceID = 0x7d0;

			// Only the first matching entry is used; if nothing matches, the name and description
			// keep their empty defaults.
			index = m_owner.m_objPkg.FindFirst(desiredClass);
			if(index != DatIndexEntry.Empty)
			{
				file = m_owner.m_objPkg.Files[index.SubFileID];
				file.Load();
				STRT str = (STRT)file.FileObject;
				// In language index 1, the first item is the name and the second is the
				// description.
				m_name = str.Languages[1].Items[0].Text;
				m_desc = str.Languages[1].Items[1].Text;
				file.Unload();
			}

			// IMG#
			desiredClass = DatFindFileCriteria.Empty;
			desiredClass.TGIMethod = (
				TGIMethodFlags.TypeID | 
				TGIMethodFlags.GroupID | 
				TGIMethodFlags.InstanceID
				);
			desiredClass.TypeID = 0x856DDBAC;
			desiredClass.GroupID = m_group;
			desiredClass.InstanceID = 1;

			index = m_owner.m_objPkg.FindFirst(desiredClass);
			if(index != DatIndexEntry.Empty)
			{
				file = m_owner.m_objPkg.Files[index.SubFileID];
				file.Load();
				ImageWrapper img = (ImageWrapper)file.FileObject;
				Bitmap bmp = new Bitmap(img.WrappedImage);
				// The thumbnail is scaled to exactly 32x32 whatever the source size.
				m_bmp = (Bitmap)bmp.GetThumbnailImage(32, 32, null, IntPtr.Zero);
				file.Unload();
			}

			// STR# <- IFF
			desiredClass = DatFindFileCriteria.Empty;
			desiredClass.TGIMethod = (
				TGIMethodFlags.TypeID | 
				TGIMethodFlags.GroupID | 
				TGIMethodFlags.InstanceID
				);
			desiredClass.TypeID = (uint)0x53545223;
			desiredClass.GroupID = m_group;
			desiredClass.InstanceID = 0x93;

			index = m_owner.m_objPkg.FindFirst(desiredClass);
			if(index != DatIndexEntry.Empty)
			{
				file = m_owner.m_objPkg.Files[index.SubFileID];
				file.Load();
				STRT str = (STRT)file.FileObject;
				// Stepping by 2 reads only the even-numbered items; for example, 6 items create
				// classes from items 0, 2 and 4, giving 3 Semesters.
				for(int i=0; i<str.Languages[1].Items.Count; i+=2)
				{
					Semester s = Semester.Blank;
					s.ClassName = str.Languages[1].Items[i].Text;
					m_classes.Add(s);
				}
				file.Unload();
			}

			// BCON[0]
			desiredClass = DatFindFileCriteria.Empty;
			desiredClass.TGIMethod = (
				TGIMethodFlags.TypeID | 
				TGIMethodFlags.GroupID | 
				TGIMethodFlags.InstanceID
				);
			desiredClass.TypeID = (uint)0x42434F4E;
			desiredClass.GroupID = m_group;
			desiredClass.InstanceID = 0x1002;

			index = m_owner.m_objPkg.FindFirst(desiredClass);
			if(index != DatIndexEntry.Empty)
			{
				file = m_owner.m_objPkg.Files[index.SubFileID];
				file.Load();
				BCON con = (BCON)file.FileObject;
				for(int i=0; i<con.Entries.Count; i++)
					m_classes[i].StartHour = con.Entries[i].Value;
				file.Unload();
			}

			// BCON[1]
			desiredClass = DatFindFileCriteria.Empty;
			desiredClass.TGIMethod = (
				TGIMethodFlags.TypeID | 
				TGIMethodFlags.GroupID | 
				TGIMethodFlags.InstanceID
				);
			desiredClass.TypeID = (uint)0x42434F4E;
			desiredClass.GroupID = m_group;
			desiredClass.InstanceID = 0x1003;

			index = m_owner.m_objPkg.FindFirst(desiredClass);
			if(index != DatIndexEntry.Empty)
			{
				file = m_owner.m_objPkg.Files[index.SubFileID];
				file.Load();
				BCON con = (BCON)file.FileObject;
				for(int i=0; i<con.Entries.Count; i++)
				{
					int tmp = con.Entries[i].Value;
					// EndHour is stored as StartHour plus this entry, so this pass must come after
					// the start-hour pass; for example, start 120 and entry 60 give EndHour 180.
					tmp += m_classes[i].StartHour;
					m_classes[i].EndHour = tmp;
				}
				file.Unload();
			}

			// BCON[2]
			desiredClass = DatFindFileCriteria.Empty;
			desiredClass.TGIMethod = (
				TGIMethodFlags.TypeID | 
				TGIMethodFlags.GroupID | 
				TGIMethodFlags.InstanceID
				);
			desiredClass.TypeID = (uint)0x42434F4E;
			desiredClass.GroupID = m_group;
			desiredClass.InstanceID = 0x1019;

			index = m_owner.m_objPkg.FindFirst(desiredClass);
			if(index != DatIndexEntry.Empty)
			{
				file = m_owner.m_objPkg.Files[index.SubFileID];
				file.Load();
				BCON con = (BCON)file.FileObject;
				for(int i=0; i<con.Entries.Count; i++)
					m_classes[i].GradingTC = con.Entries[i].Value;
				file.Unload();
			}
		}
	}
}
