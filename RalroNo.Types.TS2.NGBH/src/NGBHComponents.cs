using System;
using System.Collections;

namespace RalroNo.Types.TS2
{

    #region NGBHGroupCollection
    /// <summary>
    /// Provides a strongly-typed collection of NGBHGroup objects.
    /// </summary>
    public class NGBHGroupCollection : CollectionBase, ICloneable
    {
        #region Events
        internal event EventHandler CountChanged;
        internal event EventHandler ItemChanged;
        #endregion Events

        #region Methods
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NGBHGroupCollection() : base() { }

        /// <summary>
        /// Gets or sets an NGBHGroup at a specified index.
        /// </summary>
        /// <param name="index">A zero-based index.</param>
        /// <returns>An NGBHGroup.</returns>
        public NGBHGroup this[int index]
        {
            get { return List[index] as NGBHGroup; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Adds a new item to the collection.
        /// </summary>
        public int Add(NGBHGroup item)
        {
            int result = base.List.Add(item);
            OnCountChanged();
            return result;
        }

        /// <summary>
        /// Checks whether the collection contains a certain item.
        /// </summary>
        public bool Contains(NGBHGroup item)
        {
            return base.List.Contains(item);
        }

        /// <summary>
        /// Gets the index of a specified objece in the collection.
        /// </summary>
        public int IndexOf(NGBHGroup item)
        {
            return base.List.IndexOf(item);
        }

        /// <summary>
        /// Inserts a new item in the collection.
        /// </summary>
        public void Insert(int index, NGBHGroup item)
        {
            base.List.Insert(index, item);
            OnCountChanged();
        }

        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        public void Remove(NGBHGroup item)
        {
            base.List.Remove(item);
            OnCountChanged();
        }

		public void TrimToSize()
		{
			base.InnerList.Capacity = base.InnerList.Count;
		}

        void OnCountChanged()
        {
            if (this.CountChanged != null)
                CountChanged(this, null);
        }

        void OnItemChanged()
        {
            if (this.ItemChanged != null)
                ItemChanged(this, null);
        }

        /// <summary>
        /// Creates a copy of the current object.
        /// </summary>
        public object Clone()
        {
            NGBHGroupCollection col = new NGBHGroupCollection();
            for (int i = 0; i < this.Count; i++)
                col.Add(this[i]);
            return col;
        }
        #endregion Methods

    }
    #endregion NGBHGroupCollection

    #region NGBHItemCollection
    /// <summary>
    /// Provides a strongly-typed collection of NGBHItem objects.
    /// </summary>
    public class NGBHItemCollection : CollectionBase, ICloneable
    {
        #region Events
        internal event EventHandler CountChanged;
        internal event EventHandler ItemChanged;
        #endregion Events

        #region Methods
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NGBHItemCollection() : base() { }

        /// <summary>
        /// Gets or sets an NGBHItem at a specified index.
        /// </summary>
        /// <param name="index">A zero-based index.</param>
        /// <returns>An NGBHItem.</returns>
        public NGBHItem this[int index]
        {
            get { return List[index] as NGBHItem; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Adds a new item to the collection.
        /// </summary>
        public int Add(NGBHItem item)
        {
            int result = base.List.Add(item);
            OnCountChanged();
            return result;
        }

        /// <summary>
        /// Checks whether the collection contains a certain item.
        /// </summary>
        public bool Contains(NGBHItem item)
        {
            return base.List.Contains(item);
        }

        /// <summary>
        /// Gets the index of a specified objece in the collection.
        /// </summary>
        public int IndexOf(NGBHItem item)
        {
            return base.List.IndexOf(item);
        }

        /// <summary>
        /// Inserts a new item in the collection.
        /// </summary>
        public void Insert(int index, NGBHItem item)
        {
            base.List.Insert(index, item);
            OnCountChanged();
        }

        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        public void Remove(NGBHItem item)
        {
            base.List.Remove(item);
            OnCountChanged();
        }

		public void TrimToSize()
		{
			base.InnerList.Capacity = base.InnerList.Count;
		}

        void OnCountChanged()
        {
            if (this.CountChanged != null)
                CountChanged(this, null);
        }

        void OnItemChanged()
        {
            if (this.ItemChanged != null)
                ItemChanged(this, null);
        }

        /// <summary>
        /// Creates a copy of the current object.
        /// </summary>
        public object Clone()
        {
            NGBHItemCollection col = new NGBHItemCollection();
            for (int i = 0; i < this.Count; i++)
                col.Add(this[i]);
            return col;
        }
        #endregion Methods

    }
    #endregion NGBHItemCollection

    #region NGBHPropEntryCollection
    /// <summary>
    /// Provides a strongly-typed collection of NGBHPropEntry objects.
    /// </summary>
    public class NGBHPropEntryCollection : CollectionBase, ICloneable
    {
        #region Events
        internal event EventHandler CountChanged;
        internal event EventHandler ItemChanged;
        #endregion Events

        #region Methods
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NGBHPropEntryCollection() : base() { }

        /// <summary>
        /// Gets or sets an NGBHPropEntry at a specified index.
        /// </summary>
        /// <param name="index">A zero-based index.</param>
        /// <returns>An NGBHPropEntry.</returns>
        public NGBHPropEntry this[int index]
        {
            get { return List[index] as NGBHPropEntry; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Adds a new item to the collection.
        /// </summary>
        public int Add(NGBHPropEntry item)
        {
            int result = base.List.Add(item);
            OnCountChanged();
            return result;
        }

        /// <summary>
        /// Checks whether the collection contains a certain item.
        /// </summary>
        public bool Contains(NGBHPropEntry item)
        {
            return base.List.Contains(item);
        }

        /// <summary>
        /// Gets the index of a specified objece in the collection.
        /// </summary>
        public int IndexOf(NGBHPropEntry item)
        {
            return base.List.IndexOf(item);
        }

        /// <summary>
        /// Inserts a new item in the collection.
        /// </summary>
        public void Insert(int index, NGBHPropEntry item)
        {
            base.List.Insert(index, item);
            OnCountChanged();
        }

        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        public void Remove(NGBHPropEntry item)
        {
            base.List.Remove(item);
            OnCountChanged();
        }

		public void TrimToSize()
		{
			base.InnerList.Capacity = base.InnerList.Count;
		}

        void OnCountChanged()
        {
            if (this.CountChanged != null)
                CountChanged(this, null);
        }

        void OnItemChanged()
        {
            if (this.ItemChanged != null)
                ItemChanged(this, null);
        }

        /// <summary>
        /// Creates a copy of the current object.
        /// </summary>
        public object Clone()
        {
            NGBHPropEntryCollection col = new NGBHPropEntryCollection();
            for (int i = 0; i < this.Count; i++)
                col.Add(this[i]);
            return col;
        }
        #endregion Methods

    }
    #endregion NGBHPropEntryCollection
}
