/*
 * Keeps key/item pairs in one ListDictionary and, in a second ListDictionary, maps each category
 * name to an ArrayList of the keys filed under it. Add stores the pair and records the key in its
 * category, creating the category on first use. GetDir rebuilds a category's key/item view by
 * looking up each recorded key in the main dictionary. The two dictionaries change together:
 * Remove drops the pair and then deletes the first matching key entry it finds in the category
 * lists, and RemoveCategory returns the view before discarding only that category's key list.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace DraleRen.Collections
{

	/// <summary>
	/// ListDictionary allows for multiple categories. 
	/// Objects can be added to one or more categories.
	/// </summary>
	public class CategoryDictionary
	{
		public CategoryDictionary(){
			categories = new ListDictionary();
			objects = new ListDictionary();
		}

		/// <summary>
		/// Names are used exactly as split from the comma-separated string, without trimming, so
		/// "a, b" yields "a" and " b". A repeated name makes ListDictionary.Add throw
		/// ArgumentException.
		/// </summary>
		public CategoryDictionary(string Categories){
			categories = new ListDictionary();
			objects = new ListDictionary();

			string[] cats = Categories.Split(',');

			for(int i=0; i<cats.Length; i++){
				categories.Add(cats[i], new ArrayList());
			}
		}
		
		public string[] CategoryNames {
			get{
				ICollection keys = categories.Keys;
				string[] sts = new string[keys.Count];
				int i=0;
				
				foreach(string s in keys)
					sts[i++] = s;
				
				return sts; 
			}
		}
		
		public object this[object key] {
			get{
				return objects[key];
			}
		}
		
		public int Count {
			get{
				return objects.Count;
			}
		}
		
		public IEnumerator GetEnumerator()
		{
			return objects.GetEnumerator();
		}
		
		public void Add(string Category, object key, object item){
			if(!categories.Contains(Category))
				categories.Add(Category, new ArrayList());

			// A duplicate key makes objects.Add throw before the key is recorded in the category,
			// although a new category may already have been created above.
			objects.Add(key, item);

			ArrayList cat = (ArrayList) categories[Category];
			cat.Add(key);
		}
		
		public void Remove(object key){
			objects.Remove(key);

			foreach(ArrayList list in categories.Values){
				// Keys are compared with Equals, matching the lookup in the main dictionary.
				for(int i=0; i<list.Count; i++)
					if(object.Equals(list[i], key)) { list.RemoveAt(i); return; }
			}
		}
		
		/// <summary>
		/// Builds a new ListDictionary on each call, so editing the result changes neither the
		/// stored pairs nor the category. A recorded key that is no longer in the main dictionary
		/// comes back paired with null.
		/// </summary>
		public ListDictionary GetDir(string Category){
			if(categories.Contains(Category)){
				ListDictionary rtn = new ListDictionary();
				ArrayList l = (ArrayList) categories[Category];

				foreach(object o in l)
					rtn.Add(o, objects[o]);

				return rtn;
			}else
				throw new ArgumentException("The specified category does not exist in the dictionary.");
		}
		
		/// <summary>
		/// The items stay in the main dictionary and still count toward Count; only the category's
		/// key list is discarded.
		/// </summary>
		public ListDictionary RemoveCategory(string Category){
			if(categories.Contains(Category)){
				ListDictionary ld = GetDir(Category);
				categories.Remove(Category);
				return ld;
			}else{
				throw new ArgumentException("The specified category does not exist in the dictionary.");
			}
		}
		
		public void Clear()
		{
			foreach(ArrayList l in categories.Values){
				l.Clear();
			}
			categories.Clear();
			objects.Clear();
		}
		
		private ListDictionary categories;
		private ListDictionary objects;

	}
}
