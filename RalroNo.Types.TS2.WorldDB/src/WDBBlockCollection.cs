using System;
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace RalroNo.Types.TS2.WorldDB
{
	#region blocks
	/// <summary>
	/// <para>Represents a specialized collection of <see cref="WDBBlock">WorldDB blocks</see>.</para>
	/// </summary>
	public class WDBBlockCollection : CollectionBase, System.ICloneable
	{
		#region Variables
		internal event System.EventHandler CountChanged;
		internal event System.EventHandler ItemChanged;
		#endregion

		#region Constructor
		/// <summary>
		/// <para>Creates an instance of the collection.</para>
		/// </summary>
		public WDBBlockCollection() : base()
		{
		}
		#endregion

		#region Property
		/// <summary>
		/// <para>Allows access to the blocks by their ordinal position.</para>
		/// </summary>
		public WDBBlock this[int index]
		{
			get { return (List[index] as WDBBlock); }
			set { List[index] = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// <para>Adds a WorldDB block to the collection.</para>
		/// </summary>
		/// <param name="item">The <see cref="WDBBlock">WorldDB block</see> to add.</param>
		public int Add(WDBBlock item)
		{
			// Returns the index of the new block, so the first Add returns 0.
			int res = List.Add(item);
			OnCountChanged();
			return res;
		}

		/// <summary>
		/// <para>Gets if the collection contains the specified object.</para>
		/// </summary>
		/// <param name="item">The WorldDB block to search for.</param>
		/// <returns>A <see cref="bool">boolean</see> on whether the object was found.</returns>
		public bool Contains(WDBBlock item)
		{
			return List.Contains(item);
		}

		/// <summary>
		/// <para>Gets the index of the specified WorldDB block.</para>
		/// </summary>
		/// <param name="item">The WorldDB block to search for.</param>
		/// <returns>The <see cref="int">index</see> of the WorldDB block.</returns>
		public int IndexOf(WDBBlock item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// <para>Inserts an entry at the specified ordinal position.</para>
		/// </summary>
		/// <param name="index">The <see cref="int">index</see> to insert the WorldDB block at.</param>
		/// <param name="item">The WorldDB block to insert.</param>
		public void Insert(int index, WDBBlock item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		/// <summary>
		/// <para>Removes the specified WorldDB block.</para>
		/// </summary>
		/// <param name="item">The WorldDB block to remove.</param>
		public void Remove(WDBBlock item)
		{
			List.Remove(item);
			OnCountChanged();
		}

		/// <summary>
		/// <para>Trims the collection down to the number of blocks that it contains.</para>
		/// </summary>
		public void TrimToSize()
		{
			base.InnerList.Capacity = base.InnerList.Count;
		}

		/// <summary>
		/// <para>Invokes the WDBBlockCollection.CountChanged event.</para>
		/// </summary>
		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this, null);
		}

		/// <summary>
		/// <para>Invokes the WDBBlockCollection.ItemChanged event.</para>
		/// </summary>
		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}

		/// <summary>
		/// <para>Generates a new WDBBlockCollection that duplicates this collection.</para>
		/// </summary>
		/// <returns>A duplicate <see cref="WDBBlockCollection"/>.</returns>
		public object Clone() 
		{
			WDBBlockCollection clone = new WDBBlockCollection();
			// Shares the block objects with the original rather than copying them.
			for (int i=0;i<base.List.Count;i++) clone.Add(this[i]);
			return clone;
		}
		#endregion
	}
	#endregion

	#region factory
	/// <summary>
	/// <para>Represents a class factory for WorldDB blocks.</para>
	/// </summary>
	public class WDBClassFactory
	{
		#region Variables
		/// <summary>
		/// Keys are boxed uint block ids and values are block types. ListDictionary searches
		/// linearly, which suits a table of this size.
		/// </summary>
		private System.Collections.Specialized.ListDictionary m_blockDict;
		private static volatile WDBClassFactory m_instance;
		private static object m_syncRoot = new Object();
		#endregion

		#region Constructor
		/// <summary>
		/// <para>Gets an instance of the class factory.</para>
		/// </summary>
		public static WDBClassFactory Instance
		{
			get
			{
				// Every caller takes the lock, so concurrent first calls build only one instance.
				// The public constructor can still create separate ones.
				lock (m_syncRoot)
				{
					if (m_instance == null)
					{
						lock (m_syncRoot)
						{
							m_instance = new WDBClassFactory();
						}
					}
				}

				return m_instance;
			}
		}

		/// <summary>
		/// <para>Creates an instance of the class factory.</para>
		/// </summary>
		public WDBClassFactory()
		{
			m_blockDict = new System.Collections.Specialized.ListDictionary();
			PopulateDict();
		}
		#endregion

		#region Method
		/// <summary>
		/// <para>Populates the block dictionary.</para>
		/// </summary>
		private void PopulateDict()
		{
			// Keys carry the u suffix so that they box as UInt32 and match the uint passed to
			// CreateBlock; an Int32 key with the same bits would never be found.
			// ListDictionary.Add throws ArgumentException on a duplicate key. The SMAP, TSSG and
			// VERT ids here equal those their constructors pass to the base.
			m_blockDict.Add(0x6B943B43u, typeof(Array2DBlock));
			m_blockDict.Add(0x2A51171Bu, typeof(Array3DBlock));
			m_blockDict.Add(0xAB4BA572u, typeof(FPLBlock));
			m_blockDict.Add(0xCAC4FC40u, typeof(SMAPBlock));
			m_blockDict.Add(0xBA353CE1u, typeof(TSSGBlock));
			m_blockDict.Add(0xCB4387A1u, typeof(VERTBlock));
			m_blockDict.Add(0x0A284D0Bu, typeof(WGRAPHBlock));
			m_blockDict.Add(0x8A84D7B0u, typeof(WLLBlock));
			m_blockDict.Add(0x49FF7D76u, typeof(WorldDBBlock));
			m_blockDict.Add(0xFA1C39F7u, typeof(ObjectBlock));
			m_blockDict.Add(0xFA34F3EBu, typeof(PersonBlock));
			m_blockDict.Add(0x7D4F2BB8u, typeof(AnimatableBlock));
			m_blockDict.Add(0xFD4F2EC7u, typeof(LocomotableBlock));
		}

		/// <summary>
		/// <para>Creates an instance of a WorldDB block appropriate to the specified block GUID.</para>
		/// </summary>
		/// <param name="blockid">The block GUID to create a class for.</param>
		/// <returns>The <see cref="IWDBBlock">WorldDB block</see> as appropriate to the block GUID.</returns>
		public IWDBBlock CreateBlock(uint blockid)
		{
			// An unknown id yields null here, and CreateBlock then returns null.
			Type type = (Type)(m_blockDict[blockid]);
			if (type != null) 
			{
				Assembly m_asm = System.Reflection.Assembly.GetAssembly(type);
				// No arguments are passed, so each mapped type needs a constructor that takes
				// none. The type name must match exactly, case included.
				Object m_obj = m_asm.CreateInstance(
					type.FullName,
					false,
					BindingFlags.CreateInstance,
					null,
					null,
					CultureInfo.CurrentCulture,
					null);

				// The cast throws InvalidCastException if a mapped type does not implement
				// IWDBBlock.
				if (m_obj != null) return (IWDBBlock)m_obj;
			}

			return null;
		}
		#endregion
	}
	#endregion
}
