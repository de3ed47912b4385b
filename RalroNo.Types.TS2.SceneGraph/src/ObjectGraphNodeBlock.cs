/*
 * An object graph node block: after its RCOLBlock header come a counted list of six-byte
 * ExtensionRep records, and then, only when the header version is 4, a name string. LGHTBlock
 * embeds one of these blocks. Load and Save use the same version test, so the name is only ever
 * present for version 4.
 */
#region Using Directives
using System.IO;
#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class ObjectGraphNodeBlock : RCOLBlock, IRCOLBlock
	{
		private ExtensionRepCollection m_reps;
		private string m_bName;


		/// <summary>
		/// 
		/// </summary>
		public ExtensionRepCollection Reps
		{
			get
			{
				return m_reps;
			}
			set
			{
				m_reps = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public string BName
		{
			get
			{
				return m_bName;
			}
			set
			{
				m_bName = value;
			}
		}


		/// <summary>
		/// 
		/// </summary>
		public ObjectGraphNodeBlock() : base(0)
		{
			// The collection exists from construction, so a node that was never loaded saves with
			// a count of 0.
			m_reps = new ExtensionRepCollection();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="br"></param>
		public override void Load(BinaryReader br)
		{
			base.Load(br);
			// Each rep takes six bytes. Example: a count of 3 reads 18 bytes of records. They are
			// added to m_reps without clearing it first.
			uint count = br.ReadUInt32();
			
			for (int i=0; i<count; i++)
			{
				ExtensionRep er = new ExtensionRep();
				er.Load(br);
				m_reps.Add(er);
			}
			
			// m_version is set by base.Load, so this check has to come after that call.
			if (m_version == 4)
				m_bName = br.ReadString();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(BinaryWriter bw)
		{
			base.Save (bw);

			uint count = (uint)m_reps.Count;
			bw.Write(count);
			
			for (int i=0; i<count; i++)
			{
				ExtensionRep er = m_reps[i];
				er.Save(bw);
			}
			
			// The name is written under the same version-4 condition that Load reads it, which
			// keeps the layout symmetrical.
			if (m_version == 4)
				bw.Write(m_bName);
		}
	}
}
