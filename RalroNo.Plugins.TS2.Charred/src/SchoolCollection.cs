/*
 * Reads school data from a loaded package. SchoolObject.Load keeps the package and builds public
 * and private Primary entries from fixed GUID and group pairs. When isEP1 is true it also fills a
 * MajorCollection with a placeholder major followed by twelve majors built from fixed pairs. Each
 * Primary with a nonzero GUID and group pulls its name, a 32 by 32 thumbnail, and child and teen
 * days and hours from subfiles in its group, reaching the package through its owner's m_objPkg
 * field. MajorCollection is a growable array list of Major objects with count and item change
 * events and an enumerator that checks the count.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Support;
using RalroNo.Types.TS2;


using RalroNo.Types.Global;

namespace RalroNo.Plugins.TS2.Charred
{
    public class SchoolObject
    {
        private Primary m_elemPublic;
        private Primary m_elemPrivate;
        private MajorCollection m_Majors;

        /// <summary>
        /// Package shared with every Primary this object creates; each Primary reads it during
        /// construction, so it must be set before any of them is built.
        /// </summary>
        internal DatFile m_objPkg;

        public SchoolObject()
        {}

        public Primary PublicSchool { get { return m_elemPublic; } }
        public Primary PrivateSchool { get { return m_elemPrivate; } }
        public MajorCollection Majors { get { return m_Majors; } }

        /// <summary>
        /// Replaces both schools on every call, but rebuilds the majors only when isEP1 is true; on
        /// a fresh object loaded with isEP1 false, Majors returns null.
        /// </summary>
        public void Load(ref DatFile objPack, bool isEP1)
        {
            // Assigned first because the Primary constructors below call Load, which finds
            // subfiles through this field.
            this.m_objPkg = objPack;
            m_elemPublic = new Primary(this, 3496446133, 2137291693);
            m_elemPrivate = new Primary(this,3431943185, 2133707718);
            if (isEP1)
            {
                Major m;
                m_Majors = new MajorCollection();

                // Placeholder entry at index 0, built with zero GUID and group, a fixed name and
                // description, and ten blank semesters named as not enrolled.
                m = new Major(this, 0, 0);
                m.Name = "Not Enrolled";
                m.Description = "Not Enrolled";
                for (int i = 0; i < 10; i++)
                {
                    Semester s = Semester.Blank;
                    s.ClassName = "Not Enrolled";
                    m.Classes.Add(s);
                }
                m_Majors.Add(m);

                // The remaining majors are each built from a fixed GUID and group pair, and their
                // positions in the collection follow the order of these lines.
                m = new Major(this, 2392309533, 2140115327);
                m_Majors.Add(m);

                m = new Major(this, 782036999, 2133658186);
                m_Majors.Add(m);

                m = new Major(this, 1318907947, 2137834588);
                m_Majors.Add(m);

                m = new Major(this, 4003262532, 2134092921);
                m_Majors.Add(m);

                m = new Major(this, 1318907981, 2140487994);
                m_Majors.Add(m);

                m = new Major(this, 782037079, 2136745050);
                m_Majors.Add(m);

                m = new Major(this, 2929520739, 2130976865);
                m_Majors.Add(m);

                m = new Major(this, 1318908013, 2135169189);
                m_Majors.Add(m);

                m = new Major(this, 782037108, 2139517748);
                m_Majors.Add(m);

                m = new Major(this, 3466391676, 2139813207);
                m_Majors.Add(m);

                m = new Major(this, 3466391685, 2132077029);
                m_Majors.Add(m);

                m = new Major(this, 4003262605, 2136532105);
                m_Majors.Add(m);
            }
        }
    }
    /// <summary>
    /// One school entry whose fields are filled from the package at construction and can then be
    /// changed through the setters.
    /// </summary>
    public class Primary
    {
        /// <summary>
        /// Owning SchoolObject, used only to reach its package in Load.
        /// </summary>
        private SchoolObject m_owner;

        private uint   m_guid;
        private uint   m_group;
        private string m_name;
        private Bitmap m_bmp;

        private short  m_childDays;
        private int    m_childHoursStart;
        private int    m_childHoursEnd;

        private short  m_teenDays;
        private int    m_teenHoursStart;
        private int    m_teenHoursEnd;

        internal Primary(SchoolObject owner, uint guid, uint group)
        {
            m_owner = owner;
            m_guid = guid;
            m_group = group;
            m_name = "";
            m_bmp = null;
            // Load runs only when both ids are nonzero; otherwise the name stays empty, the
            // thumbnail null, and all days and hours zero.
            if (guid != 0 && group != 0)
                this.Load();
        }

        // Properties
        public uint GUID
        {
            get {return m_guid;}
            set {m_guid = value;}
        }
        public uint GroupID
        {
            get {return m_group;}
            set {m_group = value;}
        }
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public Bitmap Thumb
        {
            get { return m_bmp; }
            set { m_bmp = value; }
        }
        public short ChildWorkDays
        {
            get { return m_childDays; }
            set { m_childDays = value; }
        }
        public int ChildStartHour
        {
            get { return m_childHoursStart; }
            set { m_childHoursStart = value; }
        }
        public int ChildEndHour
        {
            get { return m_childHoursEnd; }
            set { m_childHoursEnd = value; }
        }
        public short TeenWorkDays
        {
            get { return m_teenDays; }
            set { m_teenDays = value; }
        }
        public int TeenStartHour
        {
            get { return m_teenHoursStart; }
            set { m_teenHoursStart = value; }
        }
        public int TeenEndHour
        {
            get { return m_teenHoursEnd; }
            set { m_teenHoursEnd = value; }
        }

        /// <summary>
        /// Runs five independent lookups in this entry's group, each matched on type, group and
        /// instance; the GUID takes no part. A lookup that finds nothing leaves its fields as they
        /// were, and each found subfile is loaded, read and unloaded before the next lookup.
        /// </summary>
        private void Load()
        {
            DatFindFileCriteria criteria;
            DatIndexEntry result;

            /* This gets you the name */

            criteria = DatFindFileCriteria.Empty;
            criteria.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID;
            criteria.TypeID = 0x43545353;
            criteria.GroupID = m_group;
            criteria.InstanceID = 2000;

            // FindFirst gives DatIndexEntry.Empty when nothing matches, and the check below treats
            // that as not found.
            result = m_owner.m_objPkg.FindFirst(criteria);
            if (result != DatIndexEntry.Empty)
            {
                DatSubFile ff = m_owner.m_objPkg.Files[result.SubFileID];
                ff.Load();
                STRT str = (STRT)ff.FileObject;
                // Takes the first string of the language at index 1 of the STRT table.
                m_name = str.Languages[1].Items[0].Text;
                ff.Unload();
            }

            /* This gets you the thumb */

            criteria = DatFindFileCriteria.Empty;
            criteria.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID;
            criteria.TypeID = 0x856DDBAC;
            criteria.GroupID = m_group;
            criteria.InstanceID = 1;

            result = m_owner.m_objPkg.FindFirst(criteria);
            if (result != DatIndexEntry.Empty)
            {
                DatSubFile finalBMPD = m_owner.m_objPkg.Files[result.SubFileID];
                finalBMPD.Load();
                ImageWrapper bitmap = (ImageWrapper)(finalBMPD.FileObject);
                // Copies the wrapped image into a new Bitmap, then reduces it to a 32 by 32
                // thumbnail that is kept after the subfile is unloaded.
                Bitmap bitmap2 = new Bitmap(bitmap.WrappedImage);

                m_bmp = (Bitmap)bitmap2.GetThumbnailImage(32, 32, null, IntPtr.Zero);

                finalBMPD.Unload();
            }

            /* CHILD-TEEN WORK DAYS AND HOURS */

            criteria = DatFindFileCriteria.Empty;
            criteria.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID;
            criteria.TypeID = 0x42434F4E;
            criteria.GroupID = m_group;
            criteria.InstanceID = 4122;

            result = m_owner.m_objPkg.FindFirst(criteria);
            if (result != DatIndexEntry.Empty)
            {
                DatSubFile file = m_owner.m_objPkg.Files[result.SubFileID];
                file.Load();
                BCON bcon = (BCON)file.FileObject;
                // In each BCON read here, entry 0 holds the child value and entry 1 the teen
                // value.
                m_childDays = bcon.Entries[0].Value;
                m_teenDays = bcon.Entries[1].Value;
                file.Unload();
            }

            criteria = DatFindFileCriteria.Empty;
            criteria.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID;
            criteria.TypeID = 0x42434F4E;
            criteria.GroupID = m_group;
            criteria.InstanceID = 4097;

            result = m_owner.m_objPkg.FindFirst(criteria);
            if (result != DatIndexEntry.Empty)
            {
                DatSubFile file = m_owner.m_objPkg.Files[result.SubFileID];
                file.Load();
                BCON bcon = (BCON)file.FileObject;
                // The start hours must be set before the next block, which adds to them.
                m_childHoursStart = bcon.Entries[0].Value;
                m_teenHoursStart = bcon.Entries[1].Value;
                file.Unload();
            }

            criteria = DatFindFileCriteria.Empty;
            criteria.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID;
            criteria.TypeID = 0x42434F4E;
            criteria.GroupID = m_group;
            criteria.InstanceID = 4098;

            result = m_owner.m_objPkg.FindFirst(criteria);
            if (result != DatIndexEntry.Empty)
            {
                DatSubFile file = m_owner.m_objPkg.Files[result.SubFileID];
                file.Load();
                BCON bcon = (BCON)file.FileObject;
                // These entries are durations added to the start hours read just above; a start of
                // 8 and an entry of 7 give an end hour of 15. If the start lookup found nothing,
                // the start is 0 and the end equals the duration.
                m_childHoursEnd = m_childHoursStart + bcon.Entries[0].Value;
                m_teenHoursEnd = m_teenHoursStart + bcon.Entries[1].Value;
                file.Unload();
            }

        }
    }
    /// <summary>
    /// A list of simm-related data-types that is not serializable.
    /// </summary>
    public class MajorCollection : IList, ICloneable
    {
        /// <summary>
        /// Number of live Major items; bounds checks, IndexOf, Contains and the enumerator use this
        /// rather than the array length. The list starts with ten slots, doubles when full, and
        /// rebuilds its array on insert and removal.
        /// </summary>
        private int m_count = 0;
        /// <summary>
        /// Length of m_list, changed by Expand, Collapse and Clone but kept by Clear.
        /// </summary>
        private int m_size  = 0;

        private Major[] m_list;

        #region Initialization and Deinitialzation
        public MajorCollection()
        {
            m_list = new Major[10];
            m_size = 10;
            m_count = 0;
        }
        #endregion

        #region IList properties
        public bool IsFixedSize   { get { return false; } }
        public bool IsSynchronized{ get { return false; } }
        public int Count          { get { return m_count; } }
        public int Capacity       { get { return m_size; } set { } }
        public bool IsReadOnly { get { return false; } }

        public object SyncRoot { get { return this; } }
        object IList.this[int index]
        {
            get
            {
                if (index < 0 || index >= m_count)
                    throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
                else
                    return m_list[index];
            }
            // The cast throws InvalidCastException for a value that is not a Major, and this
            // setter raises no ItemChanged.
            set
            {
                if (index < 0 || index >= m_count)
                    throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
                else
                    m_list[index] = (Major)value;
            }
        }
        public Major this[int index]
        {
            get
            {
                if (index < 0 || index >= m_count)
                    throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
                else
                    return m_list[index];
            }
            set
            {
                if (index < 0 || index >= m_count)
                    throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
                else
                    m_list[index] = value;

                // Reached only after a successful store, since an out-of-range index throws first.
                OnItemChanged();
            }
        }
        #endregion

        #region IList required overrides
        public IEnumerator GetEnumerator()
        {
            return new EntryEnumerator(this);
        }

        int IList.Add(object item)             { return -1; }
        bool IList.Contains(object item)       { return false; }
        int IList.IndexOf(object item)         { return -1; }
        void IList.Remove(object item) { }
        void IList.Insert(int index, object item) { }
        #endregion

        #region IList support overrides
        /// <summary>
        /// Appends and returns the new count, one past the new item's index; adding to a full list
        /// of 10 first doubles capacity to 20, then stores at index 10 and returns 11.
        /// </summary>
        public int Add(Major item)
        {
            if (m_count == m_size)
                Expand();

            m_list[m_count] = item;
            m_count++;
            OnCountChanged();
            return m_count;
        }
        public bool Contains(Major item)
        {
            // item must not be null, since Equals is called on it.
            for (int i = 0; i < m_count; i++)
                if (item.Equals(m_list[i]))
                    return true;
            return false;
        }
        public int IndexOf(Major item)
        {
            // Limited to the first m_count slots; returns -1 when the item is absent, which Remove
            // passes on to RemoveAt, where it throws.
            return Array.IndexOf((System.Array)m_list, item, 0, m_count);
        }
        public void Remove(Major item)
        {
            RemoveAt(IndexOf(item));
        }
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= m_count)
                throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
            // The slot freed at the end stays null in the new array rather than being filled with
            // a blank item; for count 5 and index 4 the second copy has length zero.
            Major[] tempList = new Major[m_size];
            Array.Copy(m_list, 0, tempList, 0, index);
            Array.Copy(m_list, index + 1, tempList, index, m_count - index - 1);
            m_list = tempList;
            m_count--;
            OnCountChanged();
        }
        public void Insert(int index, Major item)
        {
            // The index may be from 0 to Count; an index equal to Count appends.
            if (index < 0 || index > m_count)
                throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");
            // Growing first leaves room in the rebuilt array for one more item.
            if (m_count == m_size)
                Expand();
            Major[] tempList = new Major[m_size];
            Array.Copy(m_list, 0, tempList, 0, index);
            tempList[index] = item;
            // Shifts the items from index onward up one slot; with index equal to m_count this
            // copies nothing and the call appends.
            Array.Copy(m_list, index, tempList, index + 1, m_count - index);
            m_list = tempList;
            m_count++;
            OnCountChanged();
        }
        #endregion

        //******************************************************************

        #region Collectionized functions for ease of use
        // not supported since this collection is not re-ordered
        public void CopyTo(Array array, int index)
        {
            throw new NotSupportedException("This feature is not supported on MajorCollection instances.");
        }
        public void Clear()
        {
            // Capacity is kept; only the stored references are dropped.
            m_list = new Major[m_size];
            m_count = 0;
            OnCountChanged();
        }
        public void TrimToSize()
        {
            // Sets capacity to the count; on an empty list that is 0, which Expand later lifts to
            // 1.
            Collapse();
        }
        #endregion

        //******************************************************************

        #region Event Handling
        #region Delegate declaration (for firing events)
        internal event EventHandler CountChanged;
        internal event EventHandler ItemChanged;
        #endregion

        private void OnCountChanged()
        {
            // Handlers receive null as EventArgs.
            if (CountChanged != null)
                CountChanged(this, null);
        }
        private void OnItemChanged()
        {
            if (ItemChanged != null)
                ItemChanged(this, null);
        }
        #endregion

        //******************************************************************

        #region Utility functons
        private void Expand()
        {
            // Doubles capacity; Math.Max lifts a zero capacity to 1.
            m_size = Math.Max(m_size * 2, 1);
            Major[] tempList = new Major[m_size];
            Array.Copy(m_list, 0, tempList, 0, m_count);
            m_list = tempList;
        }
        private void Collapse()
        {
            m_size = m_count;
            Major[] tempList = new Major[m_size];
            Array.Copy(m_list, 0, tempList, 0, m_count);
            m_list = tempList;
        }
        #endregion

        //******************************************************************

        private class EntryEnumerator : IEnumerator
        {
            private MajorCollection currentEntry;
            private int index;
            private int count;

            internal EntryEnumerator(MajorCollection currentEntry)
            {
                this.currentEntry = currentEntry;
                // Count at creation; any add, insert, removal or clear afterwards makes MoveNext
                // and Reset throw, while replacing an item does not.
                this.count = currentEntry.m_count;
                index = -1;
            }
            public bool MoveNext()
            {
                if (count != currentEntry.m_count)
                    throw new InvalidOperationException("collection count has changed");

                index++;

                if (index < currentEntry.m_count)
                    return true;
                else
                    return false;
            }
            public void Reset()
            {
                if (count != currentEntry.m_count)
                    throw new InvalidOperationException("collection count has changed");

                index = -1;
            }
            public object Current
            {
                get
                {
                    if( index == -1 )
                        throw new InvalidOperationException("invalid index");

                    // Uses the bounds-checked indexer, so Current throws
                    // ArgumentOutOfRangeException once MoveNext has returned false.
                    return currentEntry[index];
                }
            }

        }

        //******************************************************************

        public object Clone()
        {
            // Shallow copy that shares the same Major objects; the constructor's ten-slot array is
            // replaced at once by one matching this list's capacity, and event handlers are not
            // copied.
            MajorCollection tempCollection = new MajorCollection();
            tempCollection.m_count = m_count;
            tempCollection.m_size  = m_size;
            tempCollection.m_list = new Major[m_size];
            Array.Copy(m_list, 0, tempCollection.m_list, 0, m_count);
            return tempCollection;
        }
    }
}
