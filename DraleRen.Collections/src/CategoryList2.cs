/*
 * Keeps items in one ArrayList and maps each category name to an ArrayList that holds the items
 * themselves rather than their positions. Add appends the item to the main list and to its
 * category, creating the category on first use, and returns the item's position in the main list.
 * Because categories hold item references, removing from the main list needs no renumbering.
 * Remove instead deletes the removed item from each category list that holds it, and the string
 * indexer returns the stored category list directly.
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
	public class CategoryList2
	{
		public CategoryList2(){
			categories = new ListDictionary();
			objects = new ArrayList();
		}
		
		public CategoryList2(string Categories){
			categories = new ListDictionary();
			objects = new ArrayList();

			string[] cats = Categories.Split(',');

			// Names are trimmed, so "a, b" gives "a" and "b"; a repeated name makes
			// ListDictionary.Add throw ArgumentException.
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
				return GetList(cat);
			}
		}
		
		public object this[int index] {
			get{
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
			cat.Add(item);
			
			return index;
		}
		
		/// <summary>
		/// ArrayList.Remove deletes only the first element equal to item. If the same item was
		/// added twice under one category, one copy stays in that category list.
		/// </summary>
		public void Remove(int index){
			object item = objects[index];
			objects.RemoveAt(index);

			foreach(ArrayList cat in categories.Values){
				if(cat.Contains(item))
					cat.Remove(item);
			}
		}
		
		/// <summary>
		/// The returned list is the one stored for the category, so changes made to it show up in
		/// later lookups.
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
