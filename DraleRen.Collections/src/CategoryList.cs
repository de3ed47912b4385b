/*
 * Stores items in one ArrayList and maps each category name to an ArrayList of integer positions
 * into it. Add appends the item and records its position under the category. The string indexer
 * turns a category's positions back into items, while GetList and RemoveCategory hand out the raw
 * position lists. ArrayList.RemoveAt shifts later items down, so Remove keeps every position list
 * valid: it drops entries equal to the removed index and decrements larger ones.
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
	public class CategoryList
	{
		public CategoryList(){
			categories = new ListDictionary();
			objects = new ArrayList();
		}
		
		/// <summary>
		/// Unlike the other constructor shown here, this one trims names, so "a, b" gives "a" and
		/// "b".
		/// </summary>
		public CategoryList(string Categories){
			categories = new ListDictionary();
			objects = new ArrayList();

			string[] cats = Categories.Split(',');

			for(int i=0; i<cats.Length; i++){
				categories.Add(cats[i].Trim(), new ArrayList());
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
		
		public ArrayList this[string cat] {
			get{
				ArrayList list = GetList(cat);
				ArrayList rtnArray = new ArrayList();
				// Each entry is an int position looked up in objects at call time. The result is a
				// new ArrayList of items, not the stored position list.
				foreach(int index in list)
					rtnArray.Add(objects[index]);
				
				return rtnArray;
			}
		}
		
		public object this[int index] {
			get{
				// Only the upper bound is checked here; a negative index goes on to ArrayList,
				// which throws ArgumentOutOfRangeException.
				if(index < objects.Count)
					return objects[index];
				else
					throw new IndexOutOfRangeException("The specified index is beyond the bounds of the list.");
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

		public int Add(string Category, object item){
			if(!categories.Contains(Category))
				categories.Add(Category, new ArrayList());

			int index = objects.Add(item);

			ArrayList cat = (ArrayList) categories[Category];
			cat.Add(index);
			
			return index;
		}
		
		public void Remove(int index){
			object obj = objects[index];
			objects.RemoveAt(index);

			// Example: a category holding [0,2,3] and Remove(2). Walking backwards changes 3 to 2,
			// then drops the old 2, leaving [0,2]. Walking backwards also keeps RemoveAt from
			// skipping the entry that follows.
			foreach(ArrayList list in categories.Values){
				for(int i=list.Count-1; i>=0; i--){
					int pos = (int) list[i];
					if(pos == index) list.RemoveAt(i);
					else if(pos > index) list[i] = pos - 1;
				}
			}
		}
		
		/// <summary>
		/// Returns the stored list itself, so a caller that edits it changes the category's
		/// positions directly.
		/// </summary>
		public ArrayList GetList(string Category){
			if(categories.Contains(Category))
				return (ArrayList) categories[Category];
			else
				throw new ArgumentException("The specified category does not exist in the dictionary.");
		}
		
		public ArrayList RemoveCategory(string Category){
			if(categories.Contains(Category)){
				ArrayList a = (ArrayList) categories[Category];
				categories.Remove(Category);
				return a;
			}else{
				throw new ArgumentException("The specified category does not exist in the dictionary.");
			}
		}

		/// <summary>
		/// Linear scan calling each stored item's Equals with the argument.
		/// </summary>
		public bool Contains(object item){

			foreach(object obj in objects){
				if(obj.Equals(item))
					return true;
			}

			return false;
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
		private ArrayList objects;

	}
}
