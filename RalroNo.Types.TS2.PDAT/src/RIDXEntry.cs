using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents an entry in the Sim's relationship-bin index.
	/// </summary>

	public class RIDXEntry
	{
		private UInt32 m_TID;
		private UInt32 m_GID;
		private UInt32 m_IID;
		private UInt32 m_RID;

		/// <summary>
		/// Creates a new RIDXEntry instance.
		/// </summary>
		public RIDXEntry()
		{
			m_TID = 0;
			m_GID = 0;
			m_IID = 0;
			m_RID = 0;
		}

		/// <summary>
		/// Type wrapper identification for the relationships.
		/// </summary>
		public UInt32 TID
		{
			get{ return m_TID; }
			set{ m_TID = value; }
		}

		/// <summary>
		/// Group wrapper identification for the relationships.
		/// </summary>
		/// <remarks>
		/// Modded sims use different group identification than local-sims.
		/// </remarks>
		public UInt32 GID
		{
			get{ return m_GID; }
			set{ m_GID = value; }
		}

		/// <summary>
		/// Instance wrapper identification for the relationships.
		/// </summary>
		public UInt32 IID
		{
			get{ return m_IID; }
			set{ m_IID = value; }
		}

		/// <summary>
		/// Relationship data pointer.
		/// </summary>
		public UInt32 RID
		{
			get{ return m_RID; }
			set{ m_RID = value; }
		}

		internal void Load(BinaryReader br, int size)
		{
			// Only sizes 1 and 2 are accepted. Any other size throws before a byte is read, so the
			// stream position does not move.
			if(size<1 || size>2)
				throw new NotSupportedException("invalid ClassHandler detected.");
			m_TID = br.ReadUInt32();
			m_GID = br.ReadUInt32();
			m_IID = br.ReadUInt32();
			// Size 1 reads a 12-byte entry without RID, and size 2 reads a 16-byte entry. With
			// size 1, RID keeps whatever value it held before.
			if(size==2)
				m_RID = br.ReadUInt32();
		}

		internal void Save(BinaryWriter bw, int size)
		{
			// Save checks the same size rule, so a size that Load rejects cannot be written
			// either.
			if(size<1 || size>2)
				throw new NotSupportedException("invalid ClassHandler detected.");
			bw.Write(m_TID);
			bw.Write(m_GID);
			bw.Write(m_IID);
			// With size 1, RID is not written even when set, so it is absent from the saved entry.
			if(size==2)
				bw.Write(m_RID);
		}
	}
}
