/*
 * Holds one or two unsigned 32-bit values for a binary stream: AnimIID is always read and written,
 * while AnimRID appears in the stream only when the version is 2.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for PMAPRef.
	/// </summary>
	public class PMAPRef
	{
		private uint m_AnimIID;
		private uint m_AnimRID;

		public PMAPRef()
		{
			m_AnimIID = 0;
			m_AnimRID = 0;
		}

		public uint AnimIID
		{
			get{return m_AnimIID;}
			set{m_AnimIID = value;}
		}

		public uint AnimRID
		{
			get{return m_AnimRID;}
			set{m_AnimRID = value;}
		}

		//////
		// misc
		/////
		
		internal void Load(System.IO.BinaryReader br, UInt32 ver)
		{
			m_AnimIID	= br.ReadUInt32();
			// With any other version AnimRID is not read, so it keeps its earlier value, which is
			// 0 for a new object.
			if(ver==2)
				m_AnimRID	= br.ReadUInt32();
		}

		internal void Save(System.IO.BinaryWriter bw, UInt32 ver)
		{
			bw.Write(m_AnimIID);
			if(ver==2)
				bw.Write(m_AnimRID);
		}
	}
}
