/*
 * Keeps CareerTrack references in an array that grows by doubling, with m_count items in use out
 * of m_size slots. Add, Insert, RemoveAt and Clear change the count and raise CountChanged.
 * Setting an item through the typed indexer raises ItemChanged, while the IList indexer setter
 * raises nothing. The non-generic IList add, search, remove and insert members do nothing, so
 * items enter only through the typed methods. The nested enumerator reads through the typed
 * indexer and throws once the count changes.
 */
using System;
using System.Collections;



namespace RalroNo.Plugins.TS2.Charred
{
  public class CareerTrackCollection : IList, ICloneable
  {
    /// <summary>
    /// Only the first m_count slots hold items; both indexers reject any index at or beyond
    /// m_count, even when the array is longer.
    /// </summary>
    private CareerTrack[] m_list;
    private int m_count = 0;
    private int m_size = 0;

    public CareerTrackCollection()
    {
      m_list = new CareerTrack[10];
      m_size = 10;
      m_count = 0;
    }

    public bool IsFixedSize
    {
      get { return false; }
    } 

    public bool IsSynchronized
    {
      get { return false; }
    }

    public int Count
    {
      get { return m_count; }
    }

    public int Capacity
    {
      get { return m_size; }
      // The setter ignores its value; capacity changes only through Expand and TrimToSize.
      set { }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public object SyncRoot
    {
      get { return this; }
    }
 
    object IList.this[int index]
    {
      get
      {
        if (index < 0 || index >= m_count)
          throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");               

        return m_list[index];
      }
      set
      {
        if (index < 0 || index >= m_count)
          throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");     

        // The cast throws InvalidCastException for a non-null object that is not a CareerTrack. No
        // ItemChanged event is raised on this path.
        m_list[index] = (CareerTrack)value;
      }
    }
    
    public CareerTrack this[int index]
    {
      get
      {
        if (index < 0 || index >= m_count)
          throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");               

        return m_list[index];
      }
      set
      {
        if (index < 0 || index >= m_count)
          throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");     

        m_list[index] = value;
        OnItemChanged();
      }
    }

    public IEnumerator GetEnumerator()
    {
      return new EntryEnumerator(this);
    }

    int IList.Add(object item)
    {
      return -1;
    }

    bool IList.Contains(object item)
    {
      return false;
    }

    int IList.IndexOf(object item)
    {
      return -1;
    }

    void IList.Remove(object item)
    {
    }

    void IList.Insert(int index, object item)
    {
    }

    /// <summary>
    /// Returns the new count, which is one more than the index the item was stored at: the first
    /// Add on an empty list returns 1.
    /// </summary>
    public int Add(CareerTrack item)
    {
      if (m_count == m_size)
        Expand();

      m_list[m_count] = item;
      m_count=m_count+1;
      OnCountChanged();
      return m_count;
    }

    /// <summary>
    /// Equals is called on item, so item must not be null.
    /// </summary>
    public bool Contains(CareerTrack item)
    {
      for (int i=0; i < m_count; i++)
        if (item.Equals(m_list[i]))    
          return true;  

      return false;
    }

    public int IndexOf(CareerTrack item)
    {
      return Array.IndexOf(m_list, item, 0, m_count);
    }

    /// <summary>
    /// An item not in the list gives an IndexOf of -1, which RemoveAt rejects with
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void Remove(CareerTrack item)
    {
      RemoveAt(IndexOf(item));
    }

    public void RemoveAt(int index)
    {
      if (index < 0 || index >= m_count)
        throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

      // Builds a new array of the same capacity without the removed slot. Removing index 1 from
      // four items copies item 0, then moves items 2 and 3 into slots 1 and 2.
      CareerTrack[] newList = new CareerTrack[m_size];
      Array.Copy(m_list, 0, newList, 0, index);
      Array.Copy(m_list, index + 1, newList, index, m_count - index - 1);
      m_list = newList;
      m_count--;
      OnCountChanged();
    }

    public void Insert(int index, CareerTrack item)
    {
      // Index may be from 0 to Count; an index equal to Count appends.
      if (index < 0 || index > m_count)
        throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

      if (m_count == m_size)
        Expand();

      // Expansion runs first, so there is room for count + 1 items. Inserting at 1 into three
      // items copies item 0, places the new item at 1, and moves old items 1 and 2 to slots 2 and
      // 3.
      CareerTrack[] newList = new CareerTrack[m_size];
      Array.Copy(m_list, 0, newList, 0, index);
      newList[index] = item;
      Array.Copy(m_list, index, newList, index + 1, m_count - index);
      m_list = newList;
      m_count++;
      OnCountChanged();
    }

    public void CopyTo(Array array, int index)
    {
      throw new NotSupportedException("This feature is not supported on CareerTrackCollection instances.");
    }

    public void Clear()
    {
      // Capacity is kept; only the contents and the count are dropped.
      m_list = new CareerTrack[m_size];
      m_count = 0;
      OnCountChanged();
    }

    /// <summary>
    /// Sets capacity equal to count; on an empty list this leaves capacity 0, and Expand then
    /// grows it to one slot on a following Add.
    /// </summary>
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
 
    private class EntryEnumerator : IEnumerator
    {       
      private CareerTrackCollection currentEntry;
      private int index;
      private int count;
      
      internal EntryEnumerator(CareerTrackCollection currentEntry)
      {
        this.currentEntry = currentEntry;
        // Snapshot of the count. MoveNext and Reset compare it with the live count, so adding or
        // removing items invalidates the enumerator, while replacing an item through the indexer
        // does not.
        count = currentEntry.m_count;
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
      
      public Object Current
      {
        get 
        { 
          if (index == -1)
            throw new InvalidOperationException("invalid index");
          // Past the end, index equals the count, so the typed indexer throws
          // ArgumentOutOfRangeException.
          return(currentEntry[index]);
        }
      }
    }

    private void Expand()
    {
      // Doubles the capacity, for example from 10 to 20.
      m_size = Math.Max(m_size * 2, 1);
      
      CareerTrack[] newList = new CareerTrack[m_size];
      Array.Copy(m_list, 0, newList, 0, m_count);
      m_list = newList;
    }

    private void Collapse()
    {
      m_size = m_count;

      CareerTrack[] newList = new CareerTrack[m_size];
      Array.Copy(m_list, 0, newList, 0, m_count);
      m_list = newList;
    }

    /// <summary>
    /// Shallow copy: the clone gets its own array of the same capacity but shares the CareerTrack
    /// objects. No event handlers are carried over.
    /// </summary>
    public object Clone()
    {
      CareerTrackCollection col = new CareerTrackCollection();
      col.m_count = this.m_count;
      col.m_size = this.m_size;
      col.m_list = new CareerTrack[this.m_size];
      Array.Copy(m_list, 0, col.m_list, 0, m_count);
      return col;
    }
  } // end class CareerTrackCollection
}
