/*
 * Maps 32-bit block ids to block classes, and creates a new instance for any id it knows. It is a
 * lazily created singleton. The map is filled once, in the constructor. RCOL.Decode calls
 * CreateBlock for each id in a resource's block table and treats a null result as a block it
 * cannot read.
 */
#region Using Directives
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Reflection;
#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class RCOLClassFactory
	{
		/// <summary>
		/// The field is volatile so that the double-checked locking in Instance can read it outside
		/// the lock.
		/// </summary>
		private static volatile RCOLClassFactory m_instance;
		private static object m_syncRoot = new Object();
		private ListDictionary m_blockDict;


		/// <summary>
		/// 
		/// </summary>
		public static RCOLClassFactory Instance
		{
			get
			{
				// The first check avoids taking the lock once the instance exists. The second
				// check, inside the lock, stops two threads that both saw null from each creating
				// an instance.
				if (m_instance == null)
				{
					lock (m_syncRoot)
					{
						if (m_instance == null)
							m_instance = new RCOLClassFactory();
					}
				}
				
				return m_instance;
			}
		}


		/// <summary>
		/// 
		/// </summary>
		public RCOLClassFactory()
		{
			// PopulateDict fills the map here, so every instance, the singleton or one built
			// directly, holds the same entries.
			m_blockDict = new ListDictionary();
			PopulateDict();
		}
		
		/// <summary>
		/// 
		/// </summary>
		private void PopulateDict()
		{
			// Each key must match the id that its class passes to RCOLBlock. For example,
			// 0xC9C81B9B is also the id in the LGHTABlock constructor. ListDictionary.Add throws
			// ArgumentException if a key is repeated.
			m_blockDict.Add(0xFB00791E, typeof(RalroNo.Types.TS2.SceneGraph.ANIMBlock));
			// The u suffix makes the smaller literals uint, like the larger ones. Every key is
			// then a boxed uint, so a lookup with a uint blockid finds it, because a boxed int key
			// would not compare equal.
			m_blockDict.Add(0x4D51F042u, typeof(RalroNo.Types.TS2.SceneGraph.CINEBlock));
			m_blockDict.Add(0xE519C933, typeof(RalroNo.Types.TS2.SceneGraph.CRESBlock));
			m_blockDict.Add(0xAC4F8687, typeof(RalroNo.Types.TS2.SceneGraph.GMDCBlock));
			m_blockDict.Add(0x7BA3838Cu, typeof(RalroNo.Types.TS2.SceneGraph.GMNDBlock));
			m_blockDict.Add(0xC9C81B9B, typeof(RalroNo.Types.TS2.SceneGraph.LGHTABlock));
			m_blockDict.Add(0xC9C81BA3, typeof(RalroNo.Types.TS2.SceneGraph.LGHTDBlock));
			m_blockDict.Add(0xC9C81BA9, typeof(RalroNo.Types.TS2.SceneGraph.LGHTPBlock));
			m_blockDict.Add(0xC9C81BAD, typeof(RalroNo.Types.TS2.SceneGraph.LGHTSBlock));
			m_blockDict.Add(0xED534136, typeof(RalroNo.Types.TS2.SceneGraph.LIFOBlock));
			m_blockDict.Add(0xFC6EB1F7, typeof(RalroNo.Types.TS2.SceneGraph.SHPEBlock));
			m_blockDict.Add(0x49596978u, typeof(RalroNo.Types.TS2.SceneGraph.TXMTBlock));
			m_blockDict.Add(0x1C4A276Cu, typeof(RalroNo.Types.TS2.SceneGraph.TXTRBlock));
			m_blockDict.Add(0xE9075BC5, typeof(RalroNo.Types.TS2.SceneGraph.BoneDataExtensionBlock));
			m_blockDict.Add(0x1CFECEB8u, typeof(RalroNo.Types.TS2.SceneGraph.BoundingVolumeBuilderBlock));
			m_blockDict.Add(0xDCDDA078, typeof(RalroNo.Types.TS2.SceneGraph.CompactorBuilderBlock));
			m_blockDict.Add(0x6A836D56u, typeof(RalroNo.Types.TS2.SceneGraph.DataListExtensionBlock));
			m_blockDict.Add(0x9BFFC10D, typeof(RalroNo.Types.TS2.SceneGraph.IndexedMeshBuilderBlock));
			m_blockDict.Add(0x253D2018u, typeof(RalroNo.Types.TS2.SceneGraph.LightRefNodeBlock));
			m_blockDict.Add(0x5CE7E026u, typeof(RalroNo.Types.TS2.SceneGraph.ProcessDeformationsBuilderBlock));
			m_blockDict.Add(0x65245517u, typeof(RalroNo.Types.TS2.SceneGraph.ShapeRefNodeBlock));
			m_blockDict.Add(0x9A809646, typeof(RalroNo.Types.TS2.SceneGraph.TagExtensionBlock));
			m_blockDict.Add(0x5D054225u, typeof(RalroNo.Types.TS2.SceneGraph.TangentSpaceBuilderBlock));
			m_blockDict.Add(0x65246462u, typeof(RalroNo.Types.TS2.SceneGraph.TransformNodeBlock));
			m_blockDict.Add(0x2B70B86Eu, typeof(RalroNo.Types.TS2.SceneGraph.TSFaceGeometryBuilderBlock));
			m_blockDict.Add(0xDCA76DBB, typeof(RalroNo.Types.TS2.SceneGraph.ViewerRefNodeBlock));
			m_blockDict.Add(0x0C152B8Eu, typeof(RalroNo.Types.TS2.SceneGraph.ViewerRefNodeRecursiveBlock));
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="blockid"></param>
		public IRCOLBlock CreateBlock(uint blockid)
		{
			// The ListDictionary indexer returns null for an id that is not in the map, and t is
			// then null.
			Type t = m_blockDict[blockid] as Type;
			
			if (t != null)
			{
				Assembly asm = Assembly.GetAssembly(t);
				// Builds a new object through its parameterless constructor on every call, so
				// blocks are never shared between resources.
				Object o = asm.CreateInstance(t.FullName, false, BindingFlags.CreateInstance, null, null, CultureInfo.CurrentCulture, null);
				
				if (o != null)
					return o as IRCOLBlock;
			}

			// Reached for unknown ids, or when the created object does not implement IRCOLBlock.
			return null;
		}
	}
}			
