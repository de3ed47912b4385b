using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;

using RalroNo.DBPF.IO;
using RalroNo.Types.Global;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// Builds the fixed list of aspirations from two packages: names and descriptions come from the
	/// object package, icons from the UI package.
	/// </summary>
	public class AspObject
	{
		private AspirationCollection m_Aspirations;
		internal DatFile m_objPkg;
		internal DatFile m_uiPkg;

		public AspObject()
		{
		}

        public AspirationCollection Aspirations
        {
            get { return m_Aspirations; }
        }

		/// <summary>
		/// The packages are kept on this instance because each Aspiration reads them during its own
		/// constructor, so they must be assigned before any entry is created. Calling Load again
		/// replaces the collection.
		/// </summary>
		public void Load(ref DatFile objPack, ref DatFile uiPack)
		{
			m_objPkg = objPack;
			m_uiPkg = uiPack;
			m_Aspirations = new AspirationCollection();

			// With all three ids zero the constructor skips Load, so this placeholder always
			// exists at index 0 with the hard-coded name and description.
			Aspiration aspiration = new Aspiration(this, 0, 0, 0);
			aspiration.Name = "Unknown";
			aspiration.Description = "Unknown Aspiration";
			m_Aspirations.Add(aspiration);

			// Each entry passes a GUID, a group used to find its string table, and the instance id
			// of its icon. If a lookup finds nothing, the entry keeps an empty name, an empty
			// description or a null Thumb.
			aspiration = new Aspiration(this, 1821570291, 2134944093, 2871010705);
			m_Aspirations.Add(aspiration);

			aspiration = new Aspiration(this, 1284699397, 2132115038, 2871010657);
			m_Aspirations.Add(aspiration);

			aspiration = new Aspiration(this, 1284699264, 2144019086, 2871010678);
			m_Aspirations.Add(aspiration);

			aspiration = new Aspiration(this, 2358441148, 2143792661, 2871010694);
			m_Aspirations.Add(aspiration);

			aspiration = new Aspiration(this, 1821570255, 2133194023, 2871010689);
			m_Aspirations.Add(aspiration);

			aspiration = new Aspiration(this, 2895066833, 2134604100, 2871010662);
			m_Aspirations.Add(aspiration);
		}
	}

    /// <summary>
    /// A growable array of Aspiration. Only the first m_count slots hold entries; the rest up to
    /// m_size are spare capacity.
    /// </summary>
    public class AspirationCollection : IList, ICloneable
    {
        private Aspiration[] m_list;
        private int m_count = 0;
        private int m_size = 0;

        public AspirationCollection() 
        {
            m_list = new Aspiration[10];
            m_size = 10;
            m_count = 0;
        }

        #region IList Members

        public bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public int Count
        {
            get
            {
                return m_count;
            }
        }

        public int Capacity
        {
            get
            {
                return m_size;
            }

            // Assignments are ignored, so capacity only changes through Expand, Collapse or
            // TrimToSize.
            set
            {
                // Beta allocation, do nothing.
            }
        }

        public bool IsReadOnly
        {
            get
            {
                /*
                * Returns whether the AspirationCollection is read only or not.
                * In this case, nope!
                */
                return false;
            }
        }                

        public object SyncRoot
        {
            get
            {
                /*
                * Custom type-safe non-boxed version 
                * of getting a synchronous root.
                */
                return this;
            }
        }

        /// <summary>
        /// The untyped setter casts to Aspiration, so a value of another type throws
        /// InvalidCastException. Unlike the typed indexer, it does not raise ItemChanged.
        /// </summary>
        object IList.this[int index]
        {
            get
            {
                /*
                * We should check for the correct range of the requested index,
                * not crash and burn and send back garbage to the calling method
                * without telling it what went wrong.
                */
                if (index < 0 || index >= m_count)
                    throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

                return m_list[index];
            }

            set
            {
                /*
                * We should check for the correct range of the requested index,
                * not crash and burn and send back garbage to the calling method
                * without telling it what went wrong.
                */
                if (index < 0 || index >= m_count)
                    throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

                // Set the new value... FAST!
                m_list[index] = (Aspiration)value;
            }
        }

        public Aspiration this[int index]
        {
            get
            {
                /*
                * We should check for the correct range of the requested index,
                * not crash and burn and send back garbage to the calling method
                * without telling it what went wrong.
                */
                if (index < 0 || index >= m_count)
                    throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

                return m_list[index];
            }

            set
            {
                /*
                * We should check for the correct range of the requested index,
                * not crash and burn and send back garbage to the calling method
                * without telling it what went wrong.
                */
                if (index < 0 || index >= m_count)
                    throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

                // Set the new value... FAST!
                m_list[index] = value;
                // ItemChanged fires only after the slot has been written, so handlers see the new
                // value.
                OnItemChanged();
            }
        }

        public IEnumerator GetEnumerator()
        {
            /*
            * A custom type-safe enumerator that allows enumerating our
            * list of Aspirations, without boxing.
            */
            return new EntryEnumerator(this);
        }

        /// <summary>
        /// The object-typed IList members do nothing and return -1, false or nothing. Callers that
        /// go through IList cannot add, find or remove entries; they must use the typed overloads.
        /// </summary>
        int IList.Add(object item)
        {
            /*
            * We don't support IList.Add(), because we only deal with type-safe
            * Aspiration objects! Retreat!
            */
            return -1;
        }

        bool IList.Contains(object item)
        {
            /*
            * We don't support IList.Contains(), because we only deal with type-safe
            * Aspiration objects! Retreat!
            */
            return false;
        }

        int IList.IndexOf(object item)
        {
            /*
            * We don't support IList.IndexOf(), because we only deal with type-safe
            * Aspiration objects! Retreat!
            */
            return -1;
        }

        void IList.Remove(object item)
        {
            /*
            * We don't support IList.Remove(), because we only deal with type-safe
            * Aspiration objects! Retreat!
            */
        }

        void IList.Insert(int index, object item)
        {
            /*
            * We don't support IList.Insert(), because we only deal with type-safe
            * Aspiration objects! Retreat!
            */
        }

        #endregion

        /*
        * ICollection interface Members
        */

        public void CopyTo(Array array, int index)
        {
            throw new NotSupportedException("This feature is not supported on AspirationCollection instances.");
        }

        /*
        * Custom Members
        */

        public int Add(Aspiration item)
        {
            // Doubles the capacity when full. After TrimToSize on an empty list the size is 0, and
            // Expand then grows it to one slot.
            if (m_count == m_size)
                Expand();

            m_list[m_count] = item;
            m_count++;

            /*
            * Notify the OnCountChanged function that the
            * list has changed.
            */
            OnCountChanged();
            // Returns the new count, not the index of the added item; for example, the first Add
            // returns 1.
            return m_count;
        }

        public bool Contains(Aspiration item)
        {
            /*
            * In true .NET fashion, we iterate through all the element
            * entries in the array.  Please note, this will be VERY
            * inneficient on large lists.  A much better implementation
            * of a collection would do away with the array as the primary
            * collection storage device and use a linked-list.
            */
            for (int i = 0; i < m_count; i++)
            {
                // Calls Equals on the argument, so a null item throws NullReferenceException even
                // when the list holds nulls.
                if (item.Equals(m_list[i]))
                    return true;
            }
            return false;
        }

        public int IndexOf(Aspiration item)
        {
            // Searches only the used slots, so stale spare slots never match. Returns -1 when the
            // item is absent.
            return Array.IndexOf(m_list, item, 0, m_count);
        }        

        public void Remove(Aspiration item)
        {
            // When the item is absent IndexOf gives -1, which RemoveAt rejects with
            // ArgumentOutOfRangeException.
            RemoveAt(IndexOf(item));
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || index >= m_count)
                throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

            // Builds a fresh array rather than shifting in place, so the slot after the last entry
            // is left empty. Removing index 2 of 5 copies slots 0-1, then slots 3-4 into 2-3.
            Aspiration[] temp = new Aspiration[m_size];
            Array.Copy(m_list, 0, temp, 0, index);
            Array.Copy(m_list, index + 1, temp, index, m_count - index - 1);
            m_list = temp;
            m_count--;

            /*
            * Notify the OnCountChanged function that the
            * list has changed.
            */
            OnCountChanged();
        }

        public void Insert(int index, Aspiration item)
        {
            // index may be from 0 to Count; an index equal to Count appends.
            if (index < 0 || index > m_count)
                throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

            if (m_count == m_size)
                Expand();
            
            Aspiration[] temp = new Aspiration[m_size];
            Array.Copy(m_list, 0, temp, 0, index);

            temp[index] = item;
            // Shifts slots index..m_count-1 up by one. For index 1 with count 3, old slots 1-2
            // move to 2-3.
            Array.Copy(m_list, index, temp, index + 1, m_count - index);
            m_list = temp;

            m_count++;

            /*
            * Notify the OnCountChanged function that the
            * list has changed.
            */
            OnCountChanged();
        }        

        /// <summary>
        /// Keeps the current capacity and drops every reference by allocating an empty array.
        /// </summary>
        public void Clear()
        {
            /*
            * Speedily clear the list by throwing away the reference
            * to our old one, and create a new one.
            */
            m_list = new Aspiration[m_size];
            m_count = 0;

            /*
            * Notify the OnCountChanged function that the
            * list has changed.
            */
            OnCountChanged();
        }        

        public void TrimToSize()
        {
            Collapse();
        }

        internal event EventHandler CountChanged;
        internal event EventHandler ItemChanged;

        private void OnCountChanged()
        {
            if (CountChanged != null)
                CountChanged(this, null);
        }

        private void OnItemChanged()
        {
            if (ItemChanged != null)
                ItemChanged(this, null);
        }

        /// <summary>
        /// Doubles capacity, for example 10 to 20 to 40, copying only the used slots.
        /// </summary>
        private void Expand()
        {
            m_size = Math.Max(m_size * 2, 1);

            Aspiration[] temp = new Aspiration[m_size];
            Array.Copy(m_list, 0, temp, 0, m_count);
            m_list = temp;
        }

        /// <summary>
        /// Shrinks capacity to exactly the count; the next Add then expands again.
        /// </summary>
        private void Collapse()
        {
            m_size = m_count;

            Aspiration[] temp = new Aspiration[m_size];
            Array.Copy(m_list, 0, temp, 0, m_count);
            m_list = temp;
        }

        #region ICloneable Members

        /// <summary>
        /// The new array is separate, but the Aspiration objects are shared with the source. Event
        /// subscribers are not carried over.
        /// </summary>
        public object Clone()
        {
            /*
            * Return a new instance of the AspirationCollection class, with a new entry collection
            * that contains a copy of the current entry collection, and other current states.
            */
            AspirationCollection newdata = new AspirationCollection();
            newdata.m_count = this.m_count;
            newdata.m_size = this.m_size;

            // Copy it again to a new collection because otherwise we get a shallow copy.
            newdata.m_list = new Aspiration[this.m_size];

            // Copy the array over
            Array.Copy(this.m_list, 0, newdata.m_list, 0, m_count);

            return newdata;
        }

        #endregion

        /*
        * The Enumerator for the AspirationCollection object.
        */
        private class EntryEnumerator : IEnumerator
        {
            private AspirationCollection currentEntry;
            private int index;
            private int count;

            internal EntryEnumerator(AspirationCollection currentEntry)
            {
                this.currentEntry = currentEntry;
                this.count = currentEntry.m_count;
                this.index = -1;
            }

            #region IEnumerator Members

            public bool MoveNext()
            {
                // Detects only changes in count; replacing an item through the indexer during
                // enumeration goes unnoticed.
                if (count != currentEntry.m_count)
                    throw new System.InvalidOperationException("collection count has changed");

                index++;
                if (index < currentEntry.m_count) return true;
                return false;
            }

            public void Reset()
            {
                if (count != currentEntry.m_count)
                    throw new System.InvalidOperationException("collection count has changed");

                index = -1;
            }

            public object Current
            {
                get
                {
                    if (index == -1)
                        throw new System.InvalidOperationException("invalid index");

                    // Reading Current after MoveNext has returned false hits the indexer's range
                    // check and throws ArgumentOutOfRangeException.
                    return currentEntry[index];
                }
            }

        #endregion
        }
    }

	public class Aspiration
	{
		private AspObject m_owner;
		private uint m_guid;
		private uint m_group;
		private uint m_icoIID;
		private string m_name;
		private string m_desc;
		private Bitmap m_bmp;

		internal Aspiration(AspObject owner, uint guid, uint group, uint icoIID)
		{
			m_owner = owner;
			m_guid = guid;
			m_group = group;
			m_icoIID = icoIID;
			m_name = "";
			m_desc = "";
			m_bmp = null;
			// A zero in any of the three ids skips the package lookups; that is how the
			// placeholder stays unloaded. The constructor relies on the owner's packages already
			// being set.
			if (guid != 0 && group != 0 && icoIID != 0) Load();
		}

		public uint GUID
		{
			get
			{
				return m_guid;
			}
			set
			{
				m_guid = value;
			}
		}

		public uint GroupID
		{
			get
			{
				return m_group;
			}
			set
			{
				m_group = value;
			}
		}

		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}

		public string Description
		{
			get
			{
				return m_desc;
			}
			set
			{
				m_desc = value;
			}
		}

		public Bitmap Thumb
		{
			get
			{
				return m_bmp;
			}
			set
			{
				m_bmp = value;
			}
		}

		private void Load()
		{
			DatFindFileCriteria fCriteria = DatFindFileCriteria.Empty;

			fCriteria.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID;
			// The string table for an aspiration is found by its group plus this fixed type and
			// instance; the GUID is not used in either lookup.
			fCriteria.TypeID = 0x43545353;
			fCriteria.GroupID = m_group;
			fCriteria.InstanceID = 0x000007d0;

			DatIndexEntry item = m_owner.m_objPkg.FindFirst(fCriteria);
			if (item != DatIndexEntry.Empty) 
			{
				DatSubFile subFile = m_owner.m_objPkg.Files[item.SubFileID];
				subFile.Load();
				STRT stblFile = (STRT) subFile.FileObject;
				// Reads language slot 1: item 0 is the name and item 1 is the description. A table
				// lacking these throws out of the constructor.
				m_name = stblFile.Languages[1].Items[0].Text;
				m_desc = stblFile.Languages[1].Items[1].Text;
				// The sub-file is unloaded once the strings are copied, so only the strings stay
				// in memory.
				subFile.Unload();
			}

			fCriteria = DatFindFileCriteria.Empty;

			fCriteria.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID;
			fCriteria.TypeID = 0x856DDBAC;
			// Icons are looked up under a fixed type and group, by the per-aspiration instance id.
			fCriteria.GroupID = 0x499DB772;
			fCriteria.InstanceID = m_icoIID;

			item = m_owner.m_uiPkg.FindFirst(fCriteria);
			if (item != DatIndexEntry.Empty) 
			{
				DatSubFile subFile = m_owner.m_uiPkg.Files[item.SubFileID];
				subFile.Load();
				ImageWrapper imageFile = (ImageWrapper) subFile.FileObject;
				Bitmap bmp = new Bitmap(imageFile.WrappedImage);
				// Scales the icon to 32x32 regardless of its source size or aspect ratio.
				m_bmp = (Bitmap) bmp.GetThumbnailImage(32, 32, null, IntPtr.Zero);
				subFile.Unload();
			}
		}
	}
}
