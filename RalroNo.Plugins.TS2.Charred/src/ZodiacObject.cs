using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;

using RalroNo.DBPF.IO;
using RalroNo.Types.Global;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// Builds the star-sign list: a placeholder, then twelve signs parsed from one string table in
	/// the live package, with icons from the UI package.
	/// </summary>
	public class ZodiacObject
	{
		private ZodiacCollection m_Zodiacs;
		internal DatFile m_livePkg;
		internal DatFile m_uiPkg;

		public ZodiacObject()
		{
		}

        public ZodiacCollection Signs
        {
            get { return m_Zodiacs; }
        }

		public void Load(ref DatFile livePack, ref DatFile uiPack)
		{
			m_livePkg = livePack;
			m_uiPkg = uiPack;
			m_Zodiacs = new ZodiacCollection();

			// The placeholder sits at index 0, so the parsed signs occupy indices 1-12.
			Zodiac zodiac = new Zodiac();
			zodiac.Name = "Unknown";
			zodiac.Description = "Unknown Zodiac";
			m_Zodiacs.Add(zodiac);

			DatFindFileCriteria fCriteria = DatFindFileCriteria.Empty;

			fCriteria.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID;
			fCriteria.TypeID = 0x53545223;
			fCriteria.GroupID = 0xFFFFFFFF;
			fCriteria.InstanceID = 0x090;

			DatIndexEntry item = m_livePkg.FindFirst(fCriteria);
			// If the table is missing, only the placeholder is added.
			if (item != DatIndexEntry.Empty) 
			{
				DatSubFile subFile = m_livePkg.Files[item.SubFileID];
				subFile.Load();
				STRT skilltunings = (STRT) subFile.FileObject;
				// Exactly twelve items are read; a table with fewer throws
				// ArgumentOutOfRangeException.
				for (int i = 0; i < 12; i++)
				{
					zodiac = new Zodiac();
					// Each item has the form name|description|rest, and fields are split on the
					// first two '|'. A missing '|' makes IndexOf return -1, and Substring then
					// throws.
					string tmp = skilltunings.Languages[1].Items[i].Text;
					zodiac.Name = tmp.Substring(0, tmp.IndexOf("|"));
					tmp = tmp.Substring(tmp.IndexOf("|") + 1);
					zodiac.Description = tmp.Substring(0, tmp.IndexOf("|"));
					tmp = tmp.Substring(tmp.IndexOf("|") + 1);
					// Takes 8 characters from offset 2 of the third field, so that field must be
					// at least 10 characters long; the first two characters are skipped.
					tmp = tmp.Substring(2, 8);
					uint icoIID;
					// Parses the 8 characters as hex; anything else throws FormatException, which
					// aborts the rest of the load.
					icoIID = UInt32.Parse(tmp, NumberStyles.HexNumber);

					fCriteria = DatFindFileCriteria.Empty;

					fCriteria.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID;
					fCriteria.TypeID = 0x856DDBAC;
					fCriteria.GroupID = 0x499DB772;
					fCriteria.InstanceID = icoIID;

					item = m_uiPkg.FindFirst(fCriteria);

					if (item != DatIndexEntry.Empty) 
					{
						DatSubFile subFile1 = m_uiPkg.Files[item.SubFileID];
						subFile1.Load();
						ImageWrapper imageFile = (ImageWrapper) subFile1.FileObject;
						Bitmap bmp = new Bitmap(imageFile.WrappedImage);
						// Scales the icon to 32x32 regardless of its source size. A sign with no
						// matching icon keeps a null Thumb but is still added.
						zodiac.Thumb = (Bitmap) bmp.GetThumbnailImage(32, 32, null, IntPtr.Zero);
						subFile1.Unload();
					}

					m_Zodiacs.Add(zodiac);
				}
				// The string table stays loaded across all twelve icon lookups and is unloaded
				// only once every sign has been read. An exception inside the loop skips this
				// call.
				subFile.Unload();
			}
		}
	}

    /// <summary>
    /// A growable array of Zodiac. Only the first m_count slots hold entries; the rest up to m_size
    /// are spare capacity.
    /// </summary>
    public class ZodiacCollection : IList, ICloneable
    {
        private Zodiac[] m_list;
        private int m_count = 0;
        private int m_size = 0;

        public ZodiacCollection() 
        {
            m_list = new Zodiac[10];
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
                * Returns whether the ZodiacCollection is read only or not.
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
        /// The untyped setter casts to Zodiac and does not raise ItemChanged, unlike the typed
        /// indexer.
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
                m_list[index] = (Zodiac)value;
            }
        }

        public Zodiac this[int index]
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
                OnItemChanged();
            }
        }

        public IEnumerator GetEnumerator()
        {
            /*
            * A custom type-safe enumerator that allows enumerating our
            * list of Zodiacs, without boxing.
            */
            return new EntryEnumerator(this);
        }

        /// <summary>
        /// The object-typed IList members do nothing; callers must use the typed overloads.
        /// </summary>
        int IList.Add(object item)
        {
            /*
            * We don't support IList.Add(), because we only deal with type-safe
            * Zodiac objects! Retreat!
            */
            return -1;
        }

        bool IList.Contains(object item)
        {
            /*
            * We don't support IList.Contains(), because we only deal with type-safe
            * Zodiac objects! Retreat!
            */
            return false;
        }

        int IList.IndexOf(object item)
        {
            /*
            * We don't support IList.IndexOf(), because we only deal with type-safe
            * Zodiac objects! Retreat!
            */
            return -1;
        }

        void IList.Remove(object item)
        {
            /*
            * We don't support IList.Remove(), because we only deal with type-safe
            * Zodiac objects! Retreat!
            */
        }

        void IList.Insert(int index, object item)
        {
            /*
            * We don't support IList.Insert(), because we only deal with type-safe
            * Zodiac objects! Retreat!
            */
        }

        #endregion

        /*
        * ICollection interface Members
        */

        public void CopyTo(Array array, int index)
        {
            throw new NotSupportedException("This feature is not supported on ZodiacCollection instances.");
        }

        /*
        * Custom Members
        */

        public int Add(Zodiac item)
        {
            // Doubles when full. After TrimToSize on an empty list the capacity is 0, and Expand
            // then grows it to one slot.
            if (m_count == m_size)
                Expand();

            m_list[m_count] = item;
            m_count++;

            /*
            * Notify the OnCountChanged function that the
            * list has changed.
            */
            OnCountChanged();
            // Returns the new count, not the index of the added item.
            return m_count;
        }

        public bool Contains(Zodiac item)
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
                // A null argument throws NullReferenceException.
                if (item.Equals(m_list[i]))
                    return true;
            }
            return false;
        }

        public int IndexOf(Zodiac item)
        {
            return Array.IndexOf(m_list, item, 0, m_count);
        }        

        public void Remove(Zodiac item)
        {
            // An absent item gives -1, which RemoveAt rejects.
            RemoveAt(IndexOf(item));
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || index >= m_count)
                throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

            Zodiac[] temp = new Zodiac[m_size];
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

        public void Insert(int index, Zodiac item)
        {
            // index may be from 0 to Count; an index equal to Count appends.
            if (index < 0 || index > m_count)
                throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

            if (m_count == m_size)
                Expand();
            
            Zodiac[] temp = new Zodiac[m_size];
            Array.Copy(m_list, 0, temp, 0, index);

            temp[index] = item;
            Array.Copy(m_list, index, temp, index + 1, m_count - index);
            m_list = temp;

            m_count++;

            /*
            * Notify the OnCountChanged function that the
            * list has changed.
            */
            OnCountChanged();
        }        

        public void Clear()
        {
            /*
            * Speedily clear the list by throwing away the reference
            * to our old one, and create a new one.
            */
            m_list = new Zodiac[m_size];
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

        private void Expand()
        {
            // Doubles capacity, for example 10 to 20.
            m_size = Math.Max(m_size * 2, 1);

            Zodiac[] temp = new Zodiac[m_size];
            Array.Copy(m_list, 0, temp, 0, m_count);
            m_list = temp;
        }

        private void Collapse()
        {
            // Shrinks capacity to exactly the count.
            m_size = m_count;

            Zodiac[] temp = new Zodiac[m_size];
            Array.Copy(m_list, 0, temp, 0, m_count);
            m_list = temp;
        }

        #region ICloneable Members

        /// <summary>
        /// The Zodiac objects are shared with the source, and event subscribers are not copied.
        /// </summary>
        public object Clone()
        {
            /*
            * Return a new instance of the ZodiacCollection class, with a new entry collection
            * that contains a copy of the current entry collection, and other current states.
            */
            ZodiacCollection newdata = new ZodiacCollection();
            newdata.m_count = this.m_count;
            newdata.m_size = this.m_size;

            // Copy it again to a new collection because otherwise we get a shallow copy.
            newdata.m_list = new Zodiac[this.m_size];

            // Copy the array over
            Array.Copy(this.m_list, 0, newdata.m_list, 0, m_count);

            return newdata;
        }

        #endregion

        /*
        * The Enumerator for the ZodiacCollection object.
        */
        private class EntryEnumerator : IEnumerator
        {
            private ZodiacCollection currentEntry;
            private int index;
            private int count;

            internal EntryEnumerator(ZodiacCollection currentEntry)
            {
                this.currentEntry = currentEntry;
                this.count = currentEntry.m_count;
                this.index = -1;
            }

            #region IEnumerator Members

            public bool MoveNext()
            {
                // Detects only count changes, not items replaced through the indexer.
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

	public class Zodiac
	{
		private string m_name;
		private string m_desc;
		private Bitmap m_bmp;

		internal Zodiac()
		{
			m_name = "";
			m_desc = "";
			m_bmp = null;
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
	}
}
