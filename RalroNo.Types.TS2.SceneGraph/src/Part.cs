/*
 * A part record with two length-prefixed strings, one count, that many uints, the same number of
 * ThreeFloats entries, and a trailing uint. Load reads these fields in that order and adds them to
 * its collections. Save writes them back with a single count. The two collections must therefore
 * stay the same length.
 */
#region Using Directives

using System;
using System.IO;

#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class Part
	{

		private string m_str1;
		private string m_str2;
		private UIntCollection m_ints;
		private ThreeFloatsCollection m_3floats;
		private uint m_unk1;

		/// <summary>
		/// 
		/// </summary>
		public string Str1
		{
			get
			{
				return m_str1;
			}
			set
			{
				m_str1 = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public string Str2
		{
			get
			{
				return m_str2;
			}
			set
			{
				m_str2 = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public UIntCollection Ints
		{
			get
			{
				return m_ints;
			}
			set
			{
				m_ints = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public ThreeFloatsCollection Threefloats
		{
			get
			{
				return m_3floats;
			}
			set
			{
				m_3floats = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public uint Unk1
		{
			get
			{
				return m_unk1;
			}
			set
			{
				m_unk1 = value;
			}
		}


		/// <summary>
		/// 
		/// </summary>
		public Part()
		{
			// The fields start as empty strings and collections, so a new Part saves as two empty
			// strings, a count of 0 and a zero uint.
			m_str1 = String.Empty;
			m_str2 = String.Empty;
			m_ints = new UIntCollection();
			m_3floats = new ThreeFloatsCollection();
			m_unk1 = 0;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="br"></param>	
		public void Load(BinaryReader br)
		{
			m_str1 = br.ReadString();
			m_str2 = br.ReadString();

			// A single count drives both loops. Example: c = 2 reads two uints (8 bytes) and then
			// two ThreeFloats entries.
			uint c = br.ReadUInt32();
			
			for (uint i=0; i<c; i++)
			{
				uint j = br.ReadUInt32();
				m_ints.Add(j);
			}
			
			for (uint i=0; i<c; i++)
			{
				ThreeFloats j = new ThreeFloats();
				j.Load(br);
				m_3floats.Add(j);
			}
		
			// The trailing uint comes after both lists.
			m_unk1 = br.ReadUInt32();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="bw"></param>	
		public void Save(BinaryWriter bw)
		{
			bw.Write(m_str1);
			bw.Write(m_str2);
			// Only the Ints count is written. The triples follow without their own count, so
			// Threefloats must hold exactly as many entries as Ints, or Load will misread the
			// stream.
			bw.Write(m_ints.Count);

			foreach (uint j in m_ints) bw.Write(j);
			foreach(ThreeFloats tf in m_3floats) tf.Save(bw);

			bw.Write(m_unk1);
		}
		
	}
}
