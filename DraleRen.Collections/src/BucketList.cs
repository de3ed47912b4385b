using System;
using System.Collections;
using System.Collections.Specialized;

namespace DraleRen.Collections
{
	/// <summary>
	/// BucketList dynamically creates a bucket for each unique key added to the collection	
	/// </summary>
	public class BucketList : IList
	{

		public BucketList(){
			// Each key maps to its own ArrayList. ListDictionary lookups scan linearly, which
			// suits a small number of buckets.
			m_buckets = new ListDictionary();
		}
		
		public bool IsReadOnly{
			get {return false;}
		}



		public object this[int index]{
			get{return null;}
			set{;}
		}

		void IList.RemoveAt(int index)
		{
		}
	
		void IList.Insert(int index, object value)
		{
		}
	
		void IList.Remove(object value)
		{
		}
	
		bool IList.Contains(object value)
		{
			return false;
		}
	
		///<summary>Removes all objects from all buckets.</summary>
		
		public void Clear(){
			// Removes every bucket itself, not just the bucket contents.
			m_buckets.Clear();
		}
	
		int IList.IndexOf(object value)
		{
			return 0;
		}
	
		int IList.Add(object value)
		{
			return 0;
		}

		///<summary>This collection can never be fixed sized. </summary>
		
		public bool IsFixedSize{
			get{return false;}
		}

		public bool IsSynchronized{
			get { return false;}
		}

		public int Count{
			get{return 0;}
		}

		public void CopyTo(Array array, int index)
		{
		}
	
		public object SyncRoot
		{
			get{return null;}
		}
	
		public IEnumerator GetEnumerator()
		{
			return null;
		}

		///<summary>
		/// Get the bucket for the specified key
		///</summary>
		
		public ArrayList this[object bucket] {
			get{		
				// Null when no bucket exists for this key.
				return (ArrayList)m_buckets[bucket];
			}
		}
		public object this[object bucket, int index] {
			get{
				ArrayList bArray = ((ArrayList)m_buckets[bucket]);
				// An unknown bucket or an index outside 0..Count-1 gives null instead of throwing.
				if(bArray != null && index < bArray.Count && index >= 0)
					return bArray[index];
				else
					return null;

			}
		}
		
		
		///<summary>
		/// Adds an object to a specified bucket. Creates the bucket if it does not already exist.
		///</summary>
		
		public void Add(object obj, object bucket){
			ArrayList btList;
			object retVal = m_buckets[bucket];
			// A missing bucket is created on first add. Duplicate objects within one bucket are
			// allowed.
			if(retVal == null){
				btList = new ArrayList();
				m_buckets.Add(bucket, btList);
			}else{
				btList = (ArrayList) retVal;
			}
			
			btList.Add(obj);
		}

		///<summary>
		/// Removes a specified object from the specified bucket.
		///</summary>
		
		public void Remove(object obj, object bucket){
			ArrayList btList = (ArrayList) m_buckets[bucket];
			// An unknown bucket is ignored. A bucket that becomes empty is kept.
			if(btList != null)
				btList.Remove(obj);
		}
		
		///<summary>
		/// Removes an object from a specified index of a bucket.
		///</summary>
		
		public void RemoveAt(int index, object bucket){
			ArrayList btList =(ArrayList) m_buckets[bucket];
			// An unknown bucket is ignored, but an out-of-range index still makes ArrayList throw.
			if(btList != null)
				btList.RemoveAt(index);
		}
		
		///<summary>
		/// Returns true if an object is in a specified bucket, otherwise false.
		///</summary>
		
		public bool Contains(object obj, object bucket){
			ArrayList btList = (ArrayList) m_buckets[bucket];
			if(btList != null)
				return btList.Contains(obj);
				
			return false;
		}
		
		private ListDictionary m_buckets;
	}
}
