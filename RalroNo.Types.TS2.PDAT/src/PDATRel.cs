using System;
using System.IO;

namespace RalroNo.Types.TS2
{
  /// <summary>
  /// Represents a Sim's relationship with another Sim from THE SIMS 2 data sub-systems.
  /// </summary>

  public class PDATRel
	{
		private UInt32 m_RelationID;

		/// <summary>
		/// Creates a new <see cref="PDATRel"/> struct.
		/// </summary>
		public PDATRel()
		{
			m_RelationID = 0;
		}

		/// <summary>
		/// ID of the relationship.
		/// </summary>
		public UInt32 RelationID
		{
			get{ return m_RelationID; }
			set{ m_RelationID = value; }
		}

		/// <summary>
		/// Reads one four-byte little-endian value. Save writes the same width, so a load followed
		/// by a save leaves the stream layout unchanged.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_RelationID = br.ReadUInt32();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_RelationID);
		}
	}

 }
