using System;
using System.IO;
using System.Collections;

namespace RalroNo.DBPF.IO
{
	/// <summary>
	/// Represents a collection of DatFile.
	/// </summary>
	public class DatFileCollection: CollectionBase, IDisposable
	{
		private DatNamespace m_namespace = null;
		private int m_notLoadedCount = 0;
		private bool disposed = false;

		/// <summary>
		/// Initializes a new instance of DatFileCollection.
		/// </summary>
		public DatFileCollection()
		{}

		/// <summary>
		/// Disposing
		/// </summary>
		public void Dispose()
		{
			Dispose ( true );
			GC.SuppressFinalize ( this );
		}

		/// <summary>
		/// Disposing
		/// </summary>
		/// <param name="disposing">Disposing</param>
		protected virtual void Dispose( bool disposing )
		{
			// Files are closed only on an explicit Dispose call; with disposing false nothing
			// happens and the flag stays unset.
			if ( disposing )
			{
				foreach ( DatFile file in List )
					file.Close();
				// From here on Add, Contains, IndexOf, Insert and Remove throw
				// ObjectDisposedException, while the indexers and FindByPath do not check this
				// flag.
				disposed = true;
			}
		}

		/// <summary>
		/// Variable keeping the file added event handler.
		/// </summary>
		private DatFileCollectionEventHandler fileAdded = null;

		/// <summary>
		/// Variable keeping the file removed event handler.
		/// </summary>
		private DatFileCollectionEventHandler fileRemoved = null;

		/// <summary>
		/// A new file has been added.
		/// </summary>
		public event DatFileCollectionEventHandler FileAdded
		{
			// Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
			// do not lose a handler.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{ fileAdded += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{ fileAdded -= value; }
		}

		/// <summary>
		/// A new file has been removed.
		/// </summary>
		public event DatFileCollectionEventHandler FileRemoved
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{ fileRemoved += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{ fileRemoved -= value; }
		}

		/// <summary>
		/// Fires the FileAdded events.
		/// </summary>
		/// <param name="file">The added file.</param>
		private void OnAdded( DatFile file )
		{
			if ( fileAdded != null )
				fileAdded(this, new DatFileCollectionEventArgs(m_namespace, file) );
		}

		/// <summary>
		/// Fires the FileRemoved events.
		/// </summary>
		/// <param name="file">The removed file.</param>
		private void OnRemoved( DatFile file )
		{
			if ( fileRemoved != null )
				fileRemoved(this, new DatFileCollectionEventArgs(m_namespace, file) );
		}

		/// <summary>
		/// Gets a DatFile from the list.
		/// </summary>
		public DatFile this[int index]
		{
			get { return this.List[index] as DatFile; }
			set { this.List[index] = value; }
		}

		/// <summary>
		/// Gets the index of a DatFile in the list.
		/// </summary>
		public int this[DatFile dat]
		{
			// Yields -1 when the file is not in the list.
			get { return IndexOf(dat); }
		}

		/// <summary>
		/// Gets or sets the namespace to which this collection belongs to.
		/// </summary>
		internal DatNamespace Namespace
		{
			get { return m_namespace; }
			set { m_namespace = value; }
		}

		/// <summary>
		/// Gets the number of datfiles in the collection that have not been loaded yet.
		/// </summary>
		public int NotLoadedCount
		{
			get { return m_notLoadedCount; }
		}

		/// <summary>
		/// Adds a new DatFile to the end of the list.
		/// </summary>
		/// <param name="dat">The DatFile to add.</param>
		/// <returns>The zero-base index of where the new DatFile was added on the list.</returns>
		public int Add(DatFile dat)
		{
			if ( disposed ) throw new ObjectDisposedException("DatFileCollection");
			dat.IndexProcessingEnded+=new DatFileEventHandler(dat_IndexProcessingEnded);
			// Only files not yet loaded are counted, and each one lowers the count again when it
			// ends index processing.
			if ( !dat.IsLoaded ) m_notLoadedCount++;
			// FileAdded handlers run before the file is put in the list, so Contains or IndexOf
			// called from a handler will not find it yet.
			OnAdded(dat);
			return List.Add(dat);
		}

		/// <summary>
		/// Determines whether a DatFile is contained within the list or not.
		/// </summary>
		/// <param name="dat">The DatFile to find.</param>
		/// <returns>true if the value is found within the list, false otherwise.</returns>
		public bool Contains(DatFile dat)
		{
			if ( disposed ) throw new ObjectDisposedException("DatFileCollection");
			return List.Contains(dat);
		}

		/// <summary>
		/// Returns the zero-based index of the DatFile indicated, if it exists within the list.
		/// </summary>
		/// <param name="dat">The DatFile to find.</param>
		/// <returns>If value is found within the list the zero-based index of that value, otherwise -1.</returns>
		public int IndexOf(DatFile dat)
		{
			if ( disposed ) throw new ObjectDisposedException("DatFileCollection");
			return List.IndexOf(dat);
		}

		/// <summary>
		/// Inserts a new DatFile in the list at a specified position.
		/// </summary>
		/// <param name="index">The zero-based index where to add the new DatFile.</param>
		/// <param name="dat">The new DatFile.</param>
		public void Insert(int index, DatFile dat)
		{
			if ( disposed ) throw new ObjectDisposedException("DatFileCollection");
			dat.IndexProcessingEnded+=new DatFileEventHandler(dat_IndexProcessingEnded);
			if ( !dat.IsLoaded ) m_notLoadedCount++;
			OnAdded(dat);
			List.Insert(index, dat);
		}
			

		/// <summary>
		/// Removes a specified DatFile from the list.
		/// </summary>
		/// <param name="dat">The DatFile to remove.</param>
		public void Remove(DatFile dat)
		{
			if ( disposed ) throw new ObjectDisposedException("DatFileCollection");
			// FileRemoved handlers run while the file is still in the list, and the event is
			// raised even when the file was never in it.
			OnRemoved(dat);
			List.Remove(dat);
		}

		/// <summary>
		/// Finds a DatFile within the list based on its path.
		/// </summary>
		/// <param name="path">The path to locate.</param>
		/// <returns>The DatFile located or null if not found.</returns>
		public DatFile FindByPath(string path)
		{
			for (int i=0;i<List.Count;i++)
			{
				DatFile df = (DatFile)List[i];
				// Exact, case-sensitive comparison; the first match in list order is returned.
				if ( df.Path == path ) return df;
			}
			return null;
		}

		private void dat_IndexProcessingEnded(object sender, DatFileEventArgs e)
		{
			m_notLoadedCount--;
			// The handler is attached to every added file, including files already loaded that
			// never raised the count, so the count is clamped to keep NotLoadedCount from going
			// below zero.
			if ( m_notLoadedCount < 0 ) m_notLoadedCount = 0;
		}
	}
}
