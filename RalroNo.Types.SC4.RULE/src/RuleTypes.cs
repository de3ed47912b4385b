using System;
using System.Collections;

namespace RalroNo.Types.SC4
{
	#region Collection classes
	/// <summary>
	/// A strongly typed collection of <see cref="RuleSection"/> objects.
	/// </summary>
	public class RuleSectionList : System.Collections.CollectionBase
	{
		/// <summary>
		/// Gets or sets the element at the index value.
		/// </summary>
		/// <param name="index">The index value.</param>
		/// <returns><see cref="RuleSection"/> at the given index, or when set sets the
		/// given <see cref="RuleSection"/> at the given index.</returns>
		public RuleSection this[int index]
		{
			// The `as` cast only gives null if the slot holds null or another type. CollectionBase
			// refuses null on Add and set, so this getter does not hide a bad cast from items
			// added through this class.
			get { return List[index] as RuleSection; }
			// CollectionBase checks the value before storing it and throws ArgumentNullException
			// for null. An index outside 0..Count-1 throws ArgumentOutOfRangeException rather than
			// growing the list.
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a <see cref="RuleSection"/> to the collection.
		/// </summary>
		/// <param name="item"><see cref="RuleSection"/> to add.</param>
		/// <returns>Index value where <paramref name="item"/> was added.</returns>
		public int Add(RuleSection item){
			// Duplicates are allowed, because nothing checks for an equal item already present.
			// The returned index is Count before the add, for example 3 when two items...
			// correction: 2 when two items were already held.
			return List.Add(item); 
		}
		
		/// <summary>
		/// Checks to see if <see cref="RuleSection"/> exists in the collection.
		/// </summary>
		/// <param name="item"><see cref="RuleSection"/> to check for.</param>
		/// <returns>True if <see cref="RuleSection"/> exists, False otherwise.</returns>
		public bool Contains(RuleSection item) 
		{ 
			// Matching uses Equals, so the result depends on how the item type defines equality. A
			// null argument gives false instead of throwing.
			return List.Contains(item); 
		}
		
		/// <summary>
		/// Returns the index of a <see cref="RuleSection"/>.
		/// </summary>
		/// <param name="item"><see cref="RuleSection"/> to return.</param>
		/// <returns>Index value of <paramref name="item"/> if found, 
		/// <c>-1</c> otherwise.</returns>
		public int IndexOf(RuleSection item) 
		{ 
			// With duplicates present, this returns the first match. For items A, B, A, IndexOf(A)
			// is 0.
			return List.IndexOf(item); 
		}

		/// <summary>
		/// Removes a <see cref="RuleSection"/> from the collection.
		/// </summary>
		/// <param name="item"><see cref="RuleSection"/> to remove.</param>
		public void Remove(RuleSection item) 
		{
			// Only the first equal item is removed, and later items shift down by one.
			// CollectionBase throws ArgumentException when the item is not found and
			// ArgumentNullException for null, so test with Contains first if absence is possible.
			List.Remove(item); 
		}

	}

	/// <summary>
	/// A strongly typed collection of <see cref="RuleSet"/> objects.
	/// </summary>
	public class RuleSetList : System.Collections.CollectionBase
	{
		/// <summary>
		/// Gets or sets the element at the index value.
		/// </summary>
		/// <param name="index">The index value.</param>
		/// <returns><see cref="RuleSet"/> at the given index, or when set sets the
		/// given <see cref="RuleSet"/> at the given index.</returns>
		public RuleSet this[int index]
		{
			get { return List[index] as RuleSet; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a <see cref="RuleSet"/> to the collection.
		/// </summary>
		/// <param name="item"><see cref="RuleSet"/> to add.</param>
		/// <returns>Index value where <paramref name="item"/> was added.</returns>
		public int Add(RuleSet item){
			return List.Add(item); 
		}
		
		/// <summary>
		/// Checks to see if <see cref="RuleSet"/> exists in the collection.
		/// </summary>
		/// <param name="item"><see cref="RuleSet"/> to check for.</param>
		/// <returns>True if <see cref="RuleSet"/> exists, False otherwise.</returns>
		public bool Contains(RuleSet item) 
		{ 
			return List.Contains(item); 
		}
		
		/// <summary>
		/// Returns the index of a <see cref="RuleSet"/>.
		/// </summary>
		/// <param name="item"><see cref="RuleSet"/> to return.</param>
		/// <returns>Index value of <paramref name="item"/> if found, 
		/// <c>-1</c> otherwise.</returns>
		public int IndexOf(RuleSet item) 
		{ 
			return List.IndexOf(item); 
		}

		/// <summary>
		/// Removes a <see cref="RuleSet"/> from the collection.
		/// </summary>
		/// <param name="item"><see cref="RuleSet"/> to remove.</param>
		public void Remove(RuleSet item) 
		{
			List.Remove(item); 
		}

	}

	/// <summary>
	/// A strongly typed collection of <see cref="RuleDefinition"/> objects.
	/// </summary>
	public class RuleDefinitionList : System.Collections.CollectionBase
	{
		/// <summary>
		/// Gets or sets the element at the index value.
		/// </summary>
		/// <param name="index">The index value.</param>
		/// <returns><see cref="RuleDefinition"/> at the given index, or when set sets the
		/// given <see cref="RuleDefinition"/> at the given index.</returns>
		public RuleDefinition this[int index]
		{
			get { return List[index] as RuleDefinition; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a <see cref="RuleDefinition"/> to the collection.
		/// </summary>
		/// <param name="item"><see cref="RuleDefinition"/> to add.</param>
		/// <returns>Index value where <paramref name="item"/> was added.</returns>
		public int Add(RuleDefinition item){
			return List.Add(item); 
		}
		
		/// <summary>
		/// Checks to see if <see cref="RuleDefinition"/> exists in the collection.
		/// </summary>
		/// <param name="item"><see cref="RuleDefinition"/> to check for.</param>
		/// <returns>True if <see cref="RuleDefinition"/> exists, False otherwise.</returns>
		public bool Contains(RuleDefinition item) 
		{ 
			return List.Contains(item); 
		}
		
		/// <summary>
		/// Returns the index of a <see cref="RuleDefinition"/>.
		/// </summary>
		/// <param name="item"><see cref="RuleDefinition"/> to return.</param>
		/// <returns>Index value of <paramref name="item"/> if found, 
		/// <c>-1</c> otherwise.</returns>
		public int IndexOf(RuleDefinition item) 
		{ 
			return List.IndexOf(item); 
		}

		/// <summary>
		/// Removes a <see cref="RuleDefinition"/> from the collection.
		/// </summary>
		/// <param name="item"><see cref="RuleDefinition"/> to remove.</param>
		public void Remove(RuleDefinition item) 
		{
			List.Remove(item); 
		}
	}

	/// <summary>
	/// A strongly typed collection of <see cref="RuleNBR"/> objects.
	/// </summary>
	public class RuleNBRCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Gets or sets the element at the index value.
		/// </summary>
		/// <param name="index">The index value.</param>
		/// <returns><see cref="RuleNBR"/> at the given index, or when set sets the
		/// given <see cref="RuleNBR"/> at the given index.</returns>
		public RuleNBR this[int index]
		{
			get { return List[index] as RuleNBR; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Returns the index of a <see cref="RuleNBR"/>.
		/// </summary>
		/// <value>The index value of <see cref="RuleNBR"/>.</value>
		public int this[RuleNBR item]
		{
			// This returns -1 when the item is absent, so the result cannot go straight back into
			// the int indexer without a check.
			get { return List.IndexOf(item); }
		}

		/// <summary>
		/// Adds an <see cref="RuleNBR"/> to the collection.
		/// </summary>
		/// <param name="item"><see cref="RuleNBR"/> to add.</param>
		/// <returns>Index value where <paramref name="item"/> was added.</returns>
		public int Add(RuleNBR item){
			return List.Add(item); 
		}

		/// <summary>
		/// Removes a <see cref="RuleNBR"/> from the collection.
		/// </summary>
		/// <param name="item"><see cref="RuleNBR"/> to remove.</param>
		public void Remove(RuleNBR item)
		{
			// Throws ArgumentException if the item is absent, as CollectionBase does for every
			// Remove in this file.
			List.Remove(item);
		}
		
		/// <summary>
		/// Returns the index of a <see cref="RuleNBR"/>.
		/// </summary>
		/// <param name="item"><see cref="RuleNBR"/> to return.</param>
		/// <returns>Index value of <paramref name="item"/> if found, 
		/// <c>-1</c> otherwise.</returns>
		public int IndexOf(RuleNBR item) 
		{ 
			return List.IndexOf(item); 
		}
		
		/// <summary>
		/// Checks to see if <see cref="RuleNBR"/> exists in the collection.
		/// </summary>
		/// <param name="item"><see cref="RuleNBR"/> to check for.</param>
		/// <returns>True if <see cref="RuleNBR"/> exists, False otherwise.</returns>
		public bool Contains(RuleNBR item) 
		{ 
			return List.Contains(item); 
		}
	}

	/// <summary>
	/// A strongly typed collection of <see cref="SC4PathMovement"/> and <see cref="SC4PathStop"/> objects.
	/// </summary>
	public class SC4PathCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Gets or sets the element at the index value.
		/// </summary>
		/// <param name="index">The index value.</param>
		/// <returns>The path object at the given index, or when set sets the
		/// given path object at the given index.</returns>
		public object this[int index]
		{
			// Movements and stops share one list in the order they were added. The caller must
			// test the returned object's type, for example with `is SC4PathMovement`, before
			// casting.
			get { return List[index] ; }
			// Unlike the typed Add overloads, this setter takes any non-null object. Whatever is
			// stored here is what later readers of the list will get back.
			set { List[index] = value; }
		}

		/// <summary>
		/// Returns the index of a <see cref="SC4PathMovement"/>.
		/// </summary>
		/// <value>The index value of <see cref="SC4PathMovement"/>.</value>
		public int this[SC4PathMovement item]
		{
			// Gives -1 when not found, the same as IndexOf(SC4PathMovement).
			get { return List.IndexOf(item); }
		}

		/// <summary>
		/// Returns the index of a <see cref="SC4PathStop"/>.
		/// </summary>
		/// <value>The index value of <see cref="SC4PathStop"/>.</value>
		public int this[SC4PathStop item]
		{
			get { return List.IndexOf(item); }
		}


		/// <summary>
		/// Adds an <see cref="SC4PathMovement"/> to the collection.
		/// </summary>
		/// <param name="item"><see cref="SC4PathMovement"/> to add.</param>
		/// <returns>Index value where the path was added.</returns>
		public int Add(SC4PathMovement item){
			// Because Add is overloaded for two reference types, a bare null literal will not
			// compile without a cast. With a cast it is rejected at run time by CollectionBase.
			return List.Add(item); 
		}

		/// <summary>
		/// Adds an <see cref="SC4PathStop"/> to the collection.
		/// </summary>
		/// <param name="item"><see cref="SC4PathStop"/> to add.</param>
		/// <returns>Index value where the path was added.</returns>
		public int Add(SC4PathStop item){
			// Stops go into the same sequence as movements. The index returned counts both kinds,
			// so after two movements the first stop is at 2.
			return List.Add(item);
		}


		/// <summary>
		/// Removes an <see cref="SC4PathMovement"/> from the collection.
		/// </summary>
		/// <param name="item"><see cref="SC4PathMovement"/> to remove.</param>
		public void Remove(SC4PathMovement item)
		{
			// Overload choice follows the static type of the argument. Both overloads remove the
			// first Equals match from the shared list.
			List.Remove(item);
		}


		/// <summary>
		/// Removes an <see cref="SC4PathStop"/> from the collection.
		/// </summary>
		/// <param name="item"><see cref="SC4PathStop"/> to remove.</param>
		public void Remove(SC4PathStop item)
		{
			List.Remove(item);
		}
		
		/// <summary>
		/// Returns the index of a <see cref="SC4PathMovement"/>.
		/// </summary>
		/// <param name="item"><see cref="SC4PathMovement"/> to return.</param>
		/// <returns>Index value of <paramref name="item"/> if found, 
		/// <c>-1</c> otherwise.</returns>
		public int IndexOf(SC4PathMovement item) 
		{ 
			return List.IndexOf(item); 
		}
		
		/// <summary>
		/// Returns the index of a <see cref="SC4PathStop"/>.
		/// </summary>
		/// <param name="item"><see cref="SC4PathStop"/> to return.</param>
		/// <returns>Index value of <paramref name="item"/> if found, 
		/// <c>-1</c> otherwise.</returns>
		public int IndexOf(SC4PathStop item) 
		{ 
			return List.IndexOf(item); 
		}
		
		/// <summary>
		/// Checks to see if <see cref="SC4PathMovement"/> exists in the collection.
		/// </summary>
		/// <param name="item"><see cref="SC4PathMovement"/> to check for.</param>
		/// <returns>True if <see cref="SC4PathMovement"/> exists, False otherwise.</returns>
		public bool Contains(SC4PathMovement item) 
		{ 
			return List.Contains(item); 
		}
		
		/// <summary>
		/// Checks to see if <see cref="SC4PathStop"/> exists in the collection.
		/// </summary>
		/// <param name="item"><see cref="SC4PathStop"/> to check for.</param>
		/// <returns>True if <see cref="SC4PathStop"/> exists, False otherwise.</returns>
		public bool Contains(SC4PathStop item) 
		{ 
			return List.Contains(item); 
		}
	}

	/// <summary>
	/// A strongly typed collection of <see cref="SC4PathCoord"/> objects.
	/// </summary>
	public class SC4PathCoordCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Gets or sets the element at the index value.
		/// </summary>
		/// <param name="index">The index value.</param>
		/// <returns><see cref="SC4PathCoord"/> at the given index, or when set sets the
		/// given <see cref="SC4PathCoord"/> at the given index.</returns>
		public SC4PathCoord this[int index]
		{
			// Null cannot be stored, so a null here would come only from a slot that holds another
			// type.
			get { return List[index] as SC4PathCoord; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Returns the index of a <see cref="SC4PathCoord"/>.
		/// </summary>
		/// <value>The index value of <see cref="SC4PathCoord"/>.</value>
		public int this[SC4PathCoord item]
		{
			// Returns -1 for an absent coordinate. It gives the first match when equal coordinates
			// are repeated.
			get { return List.IndexOf(item); }
		}

		/// <summary>
		/// Adds an <see cref="SC4PathCoord"/> to the collection.
		/// </summary>
		/// <param name="item"><see cref="SC4PathCoord"/> to add.</param>
		/// <returns>Index value where <paramref name="item"/> was added.</returns>
		public int Add(SC4PathCoord item){
			return List.Add(item); 
		}

		/// <summary>
		/// Removes a <see cref="SC4PathCoord"/> from the collection.
		/// </summary>
		/// <param name="item"><see cref="SC4PathCoord"/> to remove.</param>
		public void Remove(SC4PathCoord item)
		{
			List.Remove(item);
		}
		
		/// <summary>
		/// Returns the index of a <see cref="SC4PathCoord"/>.
		/// </summary>
		/// <param name="item"><see cref="SC4PathCoord"/> to return.</param>
		/// <returns>Index value of <paramref name="item"/> if found, 
		/// <c>-1</c> otherwise.</returns>
		public int IndexOf(SC4PathCoord item) 
		{ 
			return List.IndexOf(item); 
		}
		
		/// <summary>
		/// Checks to see if <see cref="SC4PathCoord"/> exists in the collection.
		/// </summary>
		/// <param name="item"><see cref="SC4PathCoord"/> to check for.</param>
		/// <returns>True if <see cref="SC4PathCoord"/> exists, False otherwise.</returns>
		public bool Contains(SC4PathCoord item) 
		{ 
			return List.Contains(item); 
		}
	}

	/// <summary>
	/// A strongly typed collection of <see cref="STXRStringEntry"/> and <see cref="STXRDataEntry"/> 
	/// objects.
	/// </summary>
	public class STXREntryCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Gets or sets the element at the index value.
		/// </summary>
		/// <param name="index">The index value.</param>
		/// <returns>An entry object at <paramref name="index"/>, or when set
		/// sets the given entry object at the given index.</returns>
		public object this[int index]
		{
			// String entries and data entries are mixed in one list, so callers must check the
			// runtime type of the result before use.
			get { return List[index] ; }
			// The setter accepts any non-null object, not only the two entry types the Add
			// overloads allow.
			set { List[index] = value; }
		}

		/// <summary>
		/// Returns the index of a <see cref="STXRStringEntry"/>.
		/// </summary>
		/// <value>The index value of the <see cref="STXRStringEntry"/>.</value>
		public int this[STXRStringEntry item]
		{
			// Returns -1 when absent. The position counts both string and data entries that come
			// before it.
			get { return List.IndexOf(item); }
		}
		
		/// <summary>
		/// Returns the index of a <see cref="STXRDataEntry"/>.
		/// </summary>
		/// <value>The index value of the <see cref="STXRDataEntry"/>.</value>
		public int this[STXRDataEntry item]
		{
			get { return List.IndexOf(item); }
		}

		/// <summary>
		/// Adds an <see cref="STXRStringEntry"/> to the collection.
		/// </summary>
		/// <param name="item"><see cref="STXRStringEntry"/> to add.</param>
		/// <returns>The index value where <paramref name="item"/> was added.</returns>
		public int Add(STXRStringEntry item){
			// As with the path list, a bare null argument is ambiguous between the two Add
			// overloads and does not compile.
			return List.Add(item); 
		}

		/// <summary>
		/// Adds an <see cref="STXRDataEntry"/> to the collection.
		/// </summary>
		/// <param name="item"><see cref="STXRDataEntry"/> to add.</param>
		/// <returns>The index value where <paramref name="item"/> was added.</returns>
		public int Add(STXRDataEntry item){
			return List.Add(item);
		}


		/// <summary>
		/// Removes an <see cref="STXRStringEntry"/> from the collection.
		/// </summary>
		/// <param name="item"><see cref="STXRStringEntry"/> to remove.</param>
		public void Remove(STXRStringEntry item)
		{
			// Throws ArgumentException if no equal entry is present. Only the first match is
			// removed, and later entries shift down.
			List.Remove(item);
		}

		/// <summary>
		/// Removes an <see cref="STXRDataEntry"/> from the collection.
		/// </summary>
		/// <param name="item"><see cref="STXRDataEntry"/> to remove.</param>
		public void Remove(STXRDataEntry item)
		{
			List.Remove(item);
		}
		
		/// <summary>
		/// Returns the index of a <see cref="STXRStringEntry"/>.
		/// </summary>
		/// <param name="item"><see cref="STXRStringEntry"/> to return.</param>
		/// <returns>Index value of <paramref name="item"/> if found, 
		/// <c>-1</c> otherwise.</returns>
		public int IndexOf(STXRStringEntry item) 
		{ 
			return List.IndexOf(item); 
		}

		/// <summary>
		/// Returns the index of a <see cref="STXRDataEntry"/>.
		/// </summary>
		/// <param name="item"><see cref="STXRDataEntry"/> to return.</param>
		/// <returns>Index value of <paramref name="item"/> if found, 
		/// <c>-1</c> otherwise.</returns>
		public int IndexOf(STXRDataEntry item) 
		{ 
			return List.IndexOf(item); 
		}
		
		/// <summary>
		/// Checks to see if <see cref="STXRStringEntry"/> exists in the collection.
		/// </summary>
		/// <param name="item"><see cref="STXRStringEntry"/> to check for.</param>
		/// <returns>True if <see cref="STXRStringEntry"/> exists, False otherwise.</returns>
		public bool Contains(STXRStringEntry item) 
		{ 
			// Returns false for null instead of throwing, because CollectionBase does not validate
			// arguments to Contains.
			return List.Contains(item); 
		}

		/// <summary>
		/// Checks to see if <see cref="STXRDataEntry"/> exists in the collection.
		/// </summary>
		/// <param name="item"><see cref="STXRDataEntry"/> to check for.</param>
		/// <returns>True if <see cref="STXRDataEntry"/> exists, False otherwise.</returns>
		public bool Contains(STXRDataEntry item) 
		{ 
			return List.Contains(item); 
		}
	}
	#endregion
}
