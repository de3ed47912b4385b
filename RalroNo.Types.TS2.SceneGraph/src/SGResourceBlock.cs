/*
 * A resource block, its RCOLBlock header followed by a single length-prefixed file name string.
 * LGHTBlock embeds two of these and LIFOBlock embeds one. LIFOBlock searches the file name for
 * "bump" when it works out a texture format.
 */
#region Using Directives
using System.IO;
#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class SGResourceBlock : RCOLBlock
	{
		private string m_filename;

		
		/// <summary>
		/// 
		/// </summary>
		public SGResourceBlock() : base(0)
		{
			// Starts empty rather than null, so Save and LIFOBlock's name search both work on a
			// block that was never loaded.
			m_filename = string.Empty;
		}

		/// <summary>
		/// 
		/// </summary>
		public string Filename
		{
			get
			{
				return m_filename;
			}
			set
			{
				m_filename = value;
			}
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="br"></param>
		public override void Load(BinaryReader br)
		{
			base.Load (br);
			// ReadString reads a length-prefixed string, the same form that
			// BinaryWriter.Write(string) produces in Save.
			m_filename = br.ReadString();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(BinaryWriter bw)
		{
			base.Save (bw);
			bw.Write(m_filename);
		}
	}
}
