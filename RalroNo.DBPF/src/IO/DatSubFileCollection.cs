using System;
using System.Collections;

namespace RalroNo.DBPF.IO
{
  /// <summary>
  /// Typed list of subfiles. After Dispose, Add, Contains, IndexOf, Insert and Remove throw
  /// ObjectDisposedException.
  /// </summary>
  public class DatSubFileCollection : CollectionBase, IDisposable
  {
    // Disposition flag
    bool disposed = false;

    // Constructor
    public DatSubFileCollection()
    {
    }//*** DatSubFileCollection()

    // IDisposable
    public void Dispose()
    {
      // Only sets the flag; the subfiles held in the list are not disposed.
      disposed = true;
    }//*** Dispose()

    /// <summary>
    /// This indexer has no disposed check, so reads and writes still work after Dispose.
    /// </summary>
    public DatSubFile this[int index]
    {
      get
      {
        return (DatSubFile)this.List[index];
      }
      set
      {
        this.List[index] = value;
      }
    }//*** this[]
    //****
    // Add another subfile func
    //****
    public int Add(DatSubFile dat)
    {
      if(disposed) throw(new ObjectDisposedException("DatSubFileCollection"));
      return this.List.Add(dat);
    }//*** Add

    //****
    // Return bool indicating if given dat subfile is present in this collection
    //****
    public bool Contains(DatSubFile dat)
    {
      if(disposed) throw(new ObjectDisposedException("DatSubFileCollection"));
      return this.List.Contains(dat);
    }//*** Contains()

    //****
    // Return index of given file
    //****
    public int IndexOf(DatSubFile dat)
    {
      if(disposed) throw(new ObjectDisposedException("DatSubFileCollection"));
      return this.List.IndexOf(dat);
    }//*** IndexOf()

    /// <summary>
    /// Returns the position of dat, or -1 when it is not in the list.
    /// </summary>
    public int this[DatSubFile dat]
    {
      get
      {
        return this.IndexOf(dat);
      }
    }//*** this[DatSubFile dat]

    //****
    // Insert
    //****
    public void Insert(int index, DatSubFile dat)
    {
      if(disposed) throw(new ObjectDisposedException("DatSubFileCollection"));
      this.List.Insert(index,dat);
    }//*** Insert()

    //****
    // Remove given subfile
    //****
    public void Remove(DatSubFile dat)
    {
      if(disposed) throw(new ObjectDisposedException("DatSubFileCollection"));
      this.List.Remove(dat);
    }//*** Remove
  }//*** DatSubFileCollection
}
