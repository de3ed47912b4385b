using System;
using System.Collections;

namespace RalroNo.Plugins.TS2.Charred
{
	#region RelationCollection
	/// <summary>
	/// A growable array of relations with events raised on change. The untyped IList members do
	/// nothing, and callers must use the typed overloads.
	/// </summary>
	public class RelationCollection : IList, ICloneable
	{
		private Relation[] m_list;
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		private int m_count = 0;
		private int m_size = 0;

		public RelationCollection()
		{
			m_list = new Relation[10];
			m_size = 10;
			m_count = 0;
		}

		public bool IsFixedSize { get { return false; } }
		public bool IsSynchronized { get { return false; } }
		public int Count { get { return m_count; } }
		public int Capacity
		{
			get { return m_size; }
			set { }
		}
		public bool IsReadOnly { get { return false; } }
		public object SyncRoot { get { return this; } }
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
				m_list[index] = (Relation)value;
			}
		}
		public Relation this[int index]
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
		/// <summary>
		/// The untyped IList Add returns -1 without storing the item, so binding code that adds
		/// through IList adds nothing.
		/// </summary>
		int IList.Add(Object item)
		{ return -1; }
		bool IList.Contains(Object item)
		{ return false; }
		int IList.IndexOf(Object item)
		{ return -1; }
		void IList.Remove(Object item)
		{}
		void IList.Insert(int index, Object item)
		{}

		/// <summary>
		/// Grows by doubling when full and returns the new count, not the index of the added item.
		/// </summary>
		public int Add(Relation item)
		{
			if (m_count == m_size)
				Expand();

			m_list[m_count] = item;
			m_count++;
			OnCountChanged();
			return m_count;
		}
		public bool Contains(Relation item)
		{
			for (int i = 0; i < m_count; i++)
				if (item.Equals(m_list[i]))
					return true;
			return false;
		}
		public int IndexOf(Relation item)
		{ return Array.IndexOf(m_list, item, 0, m_count); }
		/// <summary>
		/// When the item is absent, IndexOf gives -1 and RemoveAt throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void Remove(Relation item)
		{ RemoveAt(IndexOf(item)); }

		/// <summary>
		/// Copies the list into a fresh array of the same capacity, skipping the removed slot. The
		/// slot freed at the end is filled with a Blank relation instead of null.
		/// </summary>
		public void RemoveAt(int index)
		{
			if (index < 0 || index >= m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

			Relation[] temp = new Relation[m_size];

			Array.Copy(m_list, 0, temp, 0, index);
			Array.Copy(m_list, index + 1, temp, index, m_count - index - 1);

			m_list = temp;
			m_count--;
			m_list[m_count] = Relation.Blank;
			OnCountChanged();
		}

		/// <summary>
		/// The index may be from 0 to Count; an index equal to Count appends.
		/// </summary>
		public void Insert(int index, Relation item)
		{
			if (index < 0 || index > m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

            if (m_count == m_size)
                Expand();

            Relation[] temp = new Relation[m_size];
			Array.Copy(m_list, 0, temp, 0, index);
			temp[index] = item;
			// Shifts the tail up by one, from index through Count minus one. For example,
			// inserting at 1 when Count is 3 moves items 1 and 2 to slots 2 and 3.
			Array.Copy(m_list, index, temp, index + 1, m_count - index);

			m_list = temp;
			m_count++;
			OnCountChanged();
		}

		public void CopyTo(System.Array array, int index)
		{
			throw new NotSupportedException("This feature is not supported on RelationCollection instances.");
		}
		
		/// <summary>
		/// Keeps the current capacity and raises CountChanged even when the collection was already
		/// empty.
		/// </summary>
		public void Clear()
		{
			m_list = new Relation[m_size];
			m_count = 0;
			OnCountChanged();
		}

		public void TrimToSize()
		{ Collapse(); }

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
			m_size = Math.Max(m_size * 2, 1);

			Relation[] temp = new Relation[m_size];
			Array.Copy(m_list, 0, temp, 0, m_count);
			m_list = temp;
		}
		/// <summary>
		/// Shrinks capacity to Count. When Count is 0 the size becomes 0, and Expand then grows it
		/// to 1 on a later Add.
		/// </summary>
		private void Collapse()
		{
			m_size = m_count;

			Relation[] temp = new Relation[m_size];
			Array.Copy(m_list, 0, temp, 0, m_count);
			m_list = temp;
		}

		/// <summary>
		/// The array is copied but its elements are not, so the clone and the original share the
		/// same Relation objects.
		/// </summary>
		public object Clone()
		{
			RelationCollection obj = new RelationCollection();
			obj.m_count = m_count;
			obj.m_size = m_size;
			obj.m_list = new Relation[m_size];
			Array.Copy(m_list, 0, obj.m_list, 0, m_count);

			return obj;
		}

		private class EntryEnumerator : IEnumerator
		{
			private RelationCollection currentEntry;
			private int index;
			private int count;

			internal EntryEnumerator(RelationCollection currentEntry)
			{
				this.currentEntry = currentEntry;
				this.count = currentEntry.m_count;
				index = -1;
			}

			/// <summary>
			/// Changes are detected only through Count. Replacing an item with the setter does not
			/// invalidate an enumerator.
			/// </summary>
			public bool MoveNext()
			{
				if (this.count != currentEntry.Count)
					throw new InvalidOperationException("collection count has changed");
				index++;
				if (index < currentEntry.Count)
					return true;
				else
					return false;
			}

			public void Reset()
			{
				if (this.count != currentEntry.Count)
					throw new InvalidOperationException("collection count has changed");
				index = -1;
			}

			public object Current
			{
				get
				{
					if (index == -1)
						throw new InvalidOperationException("invalid index");
					return currentEntry[index]; ;
				}
			}
		}
	}
	#endregion
	#region Relation
	public class Relation
	{
		private uint m_targetIID;
		private RalroNo.Types.TS2.SREL m_srelMe;
		private RalroNo.Types.TS2.SREL m_srelThem;
		private bool m_IsNew;
		private DBPF.IO.TGIEntry m_tgiMe;
		private DBPF.IO.TGIEntry m_tgiThem;

		public uint TargetIID
        {
			get { return m_targetIID; }
			set { m_targetIID = value; }
        }
		public RalroNo.Types.TS2.SREL Me
        {
			get { return m_srelMe; }
			set { m_srelMe = value; }
		}
		public RalroNo.Types.TS2.SREL Them
        {
			get { return m_srelThem; }
			set { m_srelThem = value; }
		}
		public bool IsNew
		{
			get { return m_IsNew; }
			set { m_IsNew = value; }
		}
		public DBPF.IO.TGIEntry MeTGI
        {
			get { return m_tgiMe; }
			set { m_tgiMe = value; }
		}
		public DBPF.IO.TGIEntry ThemTGI
        {
			get { return m_tgiThem; }
			set { m_tgiThem = value; }
		}

		/// <summary>
		/// Each call builds a new instance with both SREL records set to version 2 and both TGI
		/// entries pointing at group 0xFFFFFFFF with instance 0.
		/// </summary>
		public static Relation Blank
		{
			get
            {
				Relation rel = new Relation();
				rel.m_targetIID = 0;
				rel.m_srelMe = new RalroNo.Types.TS2.SREL();
				rel.m_srelMe.Data.Version = 2;
				rel.m_srelThem = new RalroNo.Types.TS2.SREL();
				rel.m_srelThem.Data.Version = 2;
				rel.m_IsNew = false;

				rel.m_tgiMe.TypeID = RalroNo.Types.TS2.SREL.TypeID;
				rel.m_tgiMe.GroupID = 0xFFFFFFFF;
				rel.m_tgiMe.InstanceID = 0;
				rel.m_tgiMe.ResourceID = 0;

				rel.m_tgiThem.TypeID = RalroNo.Types.TS2.SREL.TypeID;
				rel.m_tgiThem.GroupID = 0xFFFFFFFF;
				rel.m_tgiThem.InstanceID = 0;
				rel.m_tgiThem.ResourceID = 0;

				return rel;
            }
        }
	}
	#endregion

	#region WantsInfo
	public class WantsInfo
	{
		private SimObject m_owner;

		internal WantsInfo(SimObject owner)
		{ m_owner = owner; }
	}
	#endregion
	#region TechnicalInfo
	public class TechnicalInfo
	{
		private SimObject m_owner;

		internal TechnicalInfo(SimObject owner)
		{ m_owner = owner; }
	}
	#endregion
	#region MotiveInfo
	public class MotiveInfo
	{
		private SimObject m_owner;

		internal MotiveInfo(SimObject owner)
		{ m_owner = owner; }
	}
	#endregion

	#region TokenInfo
	/// <summary>
	/// Reads the owner's current neighbourhood group once, at construction. Later edits to the
	/// group are not reflected here until a new instance is built.
	/// </summary>
	public class TokenInfo
	{
		private SimObject m_owner;

		private Token m_sToddlerWalk;
		private Token m_sToddlerTalk;
		private Token m_sToddlerPotty;
		private Token m_sDance;
		private Token m_sPool;
		private Token m_sStudy;
		private Token m_sMeditate;
		private Token m_aAspiration;
		private Token m_aWealth;
		private Token m_IAmDead1;
		private Token m_IAmDead2;
		private TokenCollection m_Others;
		private MemoryCollection m_Memories;

		internal TokenInfo(SimObject owner)
		{
			m_owner = owner;
			Load();
		}

		public Token ToddlerWalk { get { return m_sToddlerWalk; } set { m_sToddlerWalk = value; } }
		public Token ToddlerTalk { get { return m_sToddlerTalk; } set { m_sToddlerTalk = value; } }
		public Token ToddlerPotty { get { return m_sToddlerPotty; } set { m_sToddlerPotty = value; } }
		public Token Dance { get { return m_sDance; } set { m_sDance = value; } }
		public Token Pool { get { return m_sPool; } set { m_sPool = value; } }
		public Token Study { get { return m_sStudy; } set { m_sStudy = value; } }
		public Token Meditate { get { return m_sMeditate; } set { m_sMeditate = value; } }
		public Token Wealth { get { return m_aWealth; } set { m_aWealth = value; } }

		public TokenCollection Others
        {
			get { return m_Others; }
        }
		public MemoryCollection Memories
        {
			get { return m_Memories; }
        }

		#region Load
		/// <summary>
		/// Every token starts as Blank, so a marker that is absent from the neighbourhood group
		/// keeps its Blank index and values. Others and Memories are rebuilt from scratch each time
		/// this runs.
		/// </summary>
		private void Load()
		{
			m_sToddlerWalk = Token.Blank;
			m_sToddlerTalk = Token.Blank;
			m_sToddlerPotty = Token.Blank;
			m_sDance = Token.Blank;
			m_sPool = Token.Blank;
			m_sStudy = Token.Blank;
			m_sMeditate = Token.Blank;
			m_aAspiration = Token.Blank;
			m_aWealth = Token.Blank;

			m_Others = new TokenCollection();
			m_Memories = new MemoryCollection();

			// The A and B lists are scanned separately, and Index is a position within the scanned
			// list. The same number can therefore refer to different items in A and in B.
			for (int i = 0; i < m_owner.m_curGroup.ItemCntA; i++)
			{
				RalroNo.Types.TS2.NGBHItem item = m_owner.m_curGroup.ItemsA[i];
				// Token IDs in the A list other than dance info are copied into Others with up to
				// five properties. Each field is read only when PropCnt shows it exists, so a
				// short item leaves the Blank defaults.
				if (item.TokenID == 0x0DA265F4) // danceinfo
				{
					m_sDance.Index = i;
					// The dance info item is not copied into Others; later A-list items still are.
					// Dance info must have at least two property entries.
					m_sDance.Value = item.PropEntries[0].Property;
					m_sDance.Completed = item.PropEntries[1].Property;
					continue;
				}
				Token token = Token.Blank;
				token.Index = i;
				token.TokenID = item.TokenID;
				if (item.PropCnt > 0) token.Value = item.PropEntries[0].Property;
				if (item.PropCnt > 1) token.Completed = item.PropEntries[1].Property;
				if (item.PropCnt > 2) token.Unk1 = item.PropEntries[2].Property;
				if (item.PropCnt > 3) token.Unk2 = item.PropEntries[3].Property;
				if (item.PropCnt > 4) token.Unk3 = item.PropEntries[4].Property;
				m_Others.Add(token);
			}

			for (int i = 0; i < m_owner.m_curGroup.ItemCntB; i++)
			{
				RalroNo.Types.TS2.NGBHItem item = m_owner.m_curGroup.ItemsB[i];
				// One general-info item supplies three tokens at once. Meditate and Study always
				// take its index, but Pool only takes it when a fifth property exists, so
				// Pool.Index can stay at its Blank value.
				if (item.TokenID == 0x4D8B0CC3) // general info
				{
					m_sMeditate.Index = i;
					m_sStudy.Index = i;
					if (item.PropCnt > 2) m_sMeditate.Value = item.PropEntries[2].Property;
					if (item.PropCnt > 3) m_sStudy.Value = item.PropEntries[3].Property;
					if (item.PropCnt > 4)
					{
						m_sPool.Index = i;
						m_sPool.Value = item.PropEntries[4].Property;
					}
				}
				else if (item.TokenID == 0x4DDF0E12) // todler info
				{
					m_sToddlerWalk.Index = i;
					m_sToddlerTalk.Index = i;
					m_sToddlerPotty.Index = i;
					// Toddler info is read without PropCnt checks, so an item of this ID with
					// fewer than seven property entries throws here.
					m_sToddlerWalk.Value = item.PropEntries[1].Property;
					m_sToddlerTalk.Value = item.PropEntries[2].Property;
					m_sToddlerPotty.Value = item.PropEntries[3].Property;
					m_sToddlerWalk.Completed = item.PropEntries[4].Property;
					m_sToddlerTalk.Completed = item.PropEntries[5].Property;
					m_sToddlerPotty.Completed = item.PropEntries[6].Property;
				}
				else if (item.TokenID == 0x2CEB51AC) // wealth
				{
					m_aWealth.Index = i;
					m_aWealth.Value = item.PropEntries[0].Property;
					m_aWealth.Completed = item.PropEntries[1].Property;
				}
				else if (item.TokenID == 0x4C92F505 || item.TokenID == 0x6C92F4CF ||
					item.TokenID == 0xAC8F36D1 || item.TokenID == 0x8C92F4BC ||
					item.TokenID == 0x6C92F4F3 || item.TokenID == 0x4C92F480)// aspirations
				{
					// For these aspiration IDs only the index is kept. If several are present, the
					// last one in the B list wins.
					m_aAspiration.Index = i;
				}
				else
				{
					Memory mem = Memory.Blank;
					mem.Index = i;
					mem.TokenID = item.TokenID;
					if (item.PropCnt > 0) mem.DisplayCode = item.PropEntries[0].Property;
					if (item.PropCnt > 1) mem.Unk1 = item.PropEntries[1].Property;
					if (item.PropCnt > 2) mem.Unk2 = item.PropEntries[2].Property;
					if (item.PropCnt > 3) mem.Unk3 = item.PropEntries[3].Property;
					if (item.PropCnt > 4) mem.OwnerIID = item.PropEntries[4].Property;
					// SubjectGUID is put together from two 16-bit halves, with entry 6 as the high
					// word and entry 5 as the low word. For example, 0x1234 and 0xABCD give
					// 0x1234ABCD. It is set only when both entries exist.
					if (item.PropCnt > 6) mem.SubjectGUID = ((item.PropEntries[6].Property * 65536u) + item.PropEntries[5].Property);
					if (item.PropCnt > 7) mem.Unk4 = item.PropEntries[7].Property;
					if (item.PropCnt > 8) mem.Unk5 = item.PropEntries[8].Property;
					if (item.PropCnt > 9) mem.Unk6 = item.PropEntries[9].Property;
					if (item.PropCnt > 10) mem.Unk7 = item.PropEntries[10].Property;
					if (item.PropCnt > 11) mem.Unk8 = item.PropEntries[11].Property;
					if (item.PropCnt > 12) mem.SubjectIID = item.PropEntries[12].Property;
					m_Memories.Add(mem);
				}
			}
		}
		#endregion
	}
	#endregion
	#region TokenCollection
	/// <summary>
	/// Same layout and rules as RelationCollection, but holding Token values.
	/// </summary>
	public class TokenCollection : IList, ICloneable
	{
		private Token[] m_list;
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		private int m_count = 0;
		private int m_size = 0;

		public TokenCollection()
		{
			m_list = new Token[10];
			m_size = 10;
			m_count = 0;
		}

		public bool IsFixedSize { get { return false; } }
		public bool IsSynchronized { get { return false; } }
		public int Count { get { return m_count; } }
		public int Capacity
		{
			get { return m_size; }
			set { }
		}
		public bool IsReadOnly { get { return false; } }
		public object SyncRoot { get { return this; } }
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
				m_list[index] = (Token)value;
			}
		}
		public Token this[int index]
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
		int IList.Add(Object item)
		{ return -1; }
		bool IList.Contains(Object item)
		{ return false; }
		int IList.IndexOf(Object item)
		{ return -1; }
		void IList.Remove(Object item)
		{ }
		void IList.Insert(int index, Object item)
		{ }

		public int Add(Token item)
		{
			if (m_count == m_size)
				Expand();

			m_list[m_count] = item;
			m_count++;
			OnCountChanged();
			return m_count;
		}
		public bool Contains(Token item)
		{
			for (int i = 0; i < m_count; i++)
				if (item.Equals(m_list[i]))
					return true;
			return false;
		}
		public int IndexOf(Token item)
		{ return Array.IndexOf(m_list, item, 0, m_count); }
		public void Remove(Token item)
		{ RemoveAt(IndexOf(item)); }

		/// <summary>
		/// Clears the freed last slot with a Blank token and raises CountChanged.
		/// </summary>
		public void RemoveAt(int index)
		{
			if (index < 0 || index >= m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

			Token[] temp = new Token[m_size];

			Array.Copy(m_list, 0, temp, 0, index);
			Array.Copy(m_list, index + 1, temp, index, m_count - index - 1);

			m_list = temp;
			m_count--;
			m_list[m_count] = Token.Blank;
			OnCountChanged();
		}

		/// <summary>
		/// The index may be from 0 to Count; an index equal to Count appends.
		/// </summary>
		public void Insert(int index, Token item)
		{
			if (index < 0 || index > m_count)
				throw new ArgumentOutOfRangeException("index", index, "The requested index is out of bounds of the collection.");

			if (m_count == m_size)
                Expand();

            Token[] temp = new Token[m_size];
			Array.Copy(m_list, 0, temp, 0, index);
			temp[index] = item;
			Array.Copy(m_list, index, temp, index + 1, m_count - index);

			m_list = temp;
			m_count++;
			OnCountChanged();
		}

		public void CopyTo(System.Array array, int index)
		{
			throw new NotSupportedException("This feature is not supported on TokenCollection instances.");
		}

		public void Clear()
		{
			m_list = new Token[m_size];
			m_count = 0;
			OnCountChanged();
		}

		public void TrimToSize()
		{ Collapse(); }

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
			m_size = Math.Max(m_size * 2, 1);

			Token[] temp = new Token[m_size];
			Array.Copy(m_list, 0, temp, 0, m_count);
			m_list = temp;
		}
		private void Collapse()
		{
			m_size = m_count;

			Token[] temp = new Token[m_size];
			Array.Copy(m_list, 0, temp, 0, m_count);
			m_list = temp;
		}

		public object Clone()
		{
			TokenCollection obj = new TokenCollection();
			obj.m_count = m_count;
			obj.m_size = m_size;
			obj.m_list = new Token[m_size];
			Array.Copy(m_list, 0, obj.m_list, 0, m_count);

			return obj;
		}

		private class EntryEnumerator : IEnumerator
		{
			private TokenCollection currentEntry;
			private int index;
			private int count;

			internal EntryEnumerator(TokenCollection currentEntry)
			{
				this.currentEntry = currentEntry;
				this.count = currentEntry.m_count;
				index = -1;
			}

			public bool MoveNext()
			{
				if (this.count != currentEntry.Count)
					throw new InvalidOperationException("collection count has changed");
				index++;
				if (index < currentEntry.Count)
					return true;
				else
					return false;
			}

			public void Reset()
			{
				if (this.count != currentEntry.Count)
					throw new InvalidOperationException("collection count has changed");
				index = -1;
			}

			public object Current
			{
				get
				{
					if (index == -1)
						throw new InvalidOperationException("invalid index");
					return currentEntry[index]; ;
				}
			}
		}
	}
	#endregion
}
