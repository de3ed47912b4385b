/*
 * Reads and writes a resource made of file links followed by a set of typed blocks. Each Load
 * overload fills rawData through the base class, then Decode parses the links, the block id table,
 * and every block, each created through RCOLClassFactory. Only after that does it call OnLoaded.
 * Each Save overload rebuilds rawData with Encode, unless Decode flagged a problem or newRawData
 * is set. BlockIDIndex and Blocks work as parallel lists: Encode writes id i and then saves
 * Blocks[i].
 */
#region Using Directives

using System;
using System.IO;

using RalroNo.DBPF.IO;
#endregion

namespace RalroNo.Types.TS2.SceneGraph
{
	/// <summary>
	/// 
	/// </summary>
	public class RCOL : Unknown, ILoadable, ISavable
	{
		/// <summary>
		/// Decode sets this when the first count it reads is negative. It means every link carries
		/// a fourth 32-bit value, and it makes Encode write the marker back out.
		/// </summary>
		private bool m_useTGIR;
		private TGICollection m_fileLinks;
		private uint[] m_blockIDIndex;
		private RCOLBlockCollection m_blocks;
    
    // For exception handling
    public bool problem;
    /// <summary>
    /// Holds the stream position where Decode stopped, which is either at an unknown block id or
    /// after a block that reported a problem.
    /// </summary>
    public long poffset;

		/// <summary>
		/// 
		/// </summary>
		public bool UseTGIR
		{
			get
			{
				return m_useTGIR;
			}
			set
			{
				m_useTGIR = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public TGICollection FileLinks
		{
			get
			{
				return m_fileLinks;
			}
			set
			{
				m_fileLinks = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public uint[] BlockIDIndex
		{
			get
			{
				return m_blockIDIndex;
			}
			set
			{
				m_blockIDIndex = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public RCOLBlockCollection Blocks
		{
			get
			{
				return m_blocks;
			}
			set
			{
				m_blocks = value;
			}
		}
		
		
		#region Constructors
		/// <summary>
		/// 
		/// </summary>
		public RCOL()
		{
			m_useTGIR = false;
			m_fileLinks = new TGICollection();
			m_blockIDIndex = new uint[0];
			m_blocks = new RCOLBlockCollection();
		}
		
		#endregion

		#region ApiWrapper Overrides
		/// <summary>
		/// 
		/// </summary>
		public override bool IsNew
		{
			get { return isNew; }
			set { isNew = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public override bool IsLoaded
		{
			get { return isLoaded; }
		}

		/// <summary>
		/// 
		/// </summary>
		public override bool IsCompressed
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public override bool IsDirty
		{
			get { return isDirty; }
		}
	
		#region IFileWrapper methods
		/// <summary>
		/// 
		/// </summary>
		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load (filename);
			Decode();
			base.OnLoaded();
		}
		
		/// <summary>
		/// 
		/// </summary>
		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load (data);
			Decode();
			base.OnLoaded();
		}
		
		/// <summary>
		/// 
		/// </summary>
		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load (stream, size);
			Decode();
			base.OnLoaded();
		}
		
		/// <summary>
		/// 
		/// </summary>
		public override void Save(string filename)
		{
      // Once a problem is flagged, Encode is skipped, so rawData stays as loaded. The blocks after
      // the failure point were never parsed and could not be written back.
      if (problem) {
          // if this file didn't load properly, then no sense encoding it
          isCompressed = false;
          base.Save (filename);
      } else {
			// When newRawData is set, rawData is saved as it stands and is not rebuilt from the
			// blocks.
			if (!newRawData)
				Encode();
			base.Save (filename);
      }
	  	}
		
		/// <summary>
		/// 
		/// </summary>
		public override byte[] Save()
		{
			if (problem)
				isCompressed = false;
			else if (!newRawData)
				Encode();
			return base.Save ();
		}

		/// <summary> 
		/// 
		/// </summary>
		public override void Save(Stream stream)
		{
			if (problem)
				isCompressed = false;
			else if (!newRawData)
				Encode();
			base.Save (stream);
		}
		#endregion	

		/// <summary>
		/// 
		/// </summary>
		public override object Clone()
		{
			return null;
		}
		
		/// <summary>
		/// 
		/// </summary>
		public void Dispose()
		{
		}
		
		#endregion

    
		#region Private methods
		/// <summary>
		/// 
		/// </summary>
		private void Decode()
		{
			BinaryReader br = new BinaryReader(new MemoryStream(rawData));
			int fCount = br.ReadInt32();
    
			// A negative first value marks the TGIR layout, and the real link count follows it.
			// The marker that Encode writes, 01 00 FF FF, reads back as a negative Int32.
			if (fCount < 0) // -1 or 0xFFFFFFFF
			{
				m_useTGIR = true;
        fCount = br.ReadInt32();
      }

			for (int i=0; i<fCount; i++)
			{
				// Links are stored as group, instance, an optional resource value, and then type.
				// TGIEntry.Create takes the type first.
				uint g = br.ReadUInt32();
				uint i2 = br.ReadUInt32();
        uint r = 0;
        if (m_useTGIR) r = br.ReadUInt32();
        uint t = br.ReadUInt32();
        
				TGIEntry tgi = TGIEntry.Create(t, g, i2, r);
				m_fileLinks.Add(tgi);
			}

			fCount = br.ReadInt32();
			// Limits the count to what the stream can hold at four bytes per id. Example: with 40
			// bytes left, any count above 10 throws EndOfStreamException.
			if (fCount < 0 || fCount > (br.BaseStream.Length - br.BaseStream.Position) / 4)
				throw new EndOfStreamException();
			m_blockIDIndex = new uint[fCount];
			
			for (int i=0; i< fCount; i++)
			{
				uint bid = br.ReadUInt32();
				m_blockIDIndex[i] = bid;
			}
			
			for (int i=0; i < fCount; i++)
			{
				// The factory returns null for any id it has no type for. Decode then stops, and
				// the blocks loaded up to that point are kept.
				IRCOLBlock block = RCOLClassFactory.Instance.CreateBlock(m_blockIDIndex[i]);
				if (block == null) {
					problem = true;
					poffset = br.BaseStream.Position;
					break;
				}
				block.Load(br);
        RCOLBlock rBlock = block as RCOLBlock;
        // A block that fails is not added to Blocks. After that, Blocks can be shorter than
        // BlockIDIndex, which is why Save skips Encode once problem is set.
        if (rBlock.problem) {
            problem = true;
            poffset = br.BaseStream.Position;
            break;
        } else 
				m_blocks.Add(block as RCOLBlock);
			}
			
			br.Close();
		}

		/// <summary>
		/// 
		/// </summary>
		private void Encode()
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(stream);

      // Written only in TGIR mode, in place of a plain count, so that Decode will switch layouts
      // when the data is read back.
      if (m_useTGIR)
          bw.Write(new byte[4]{0x01,0x00,0xFF,0xFF});
				
			bw.Write((uint)m_fileLinks.Count);

			for (int i=0; i < m_fileLinks.Count; i++)
			{
				TGIEntry tgi = m_fileLinks[i];
        bw.Write(tgi.GroupID);
        bw.Write(tgi.InstanceID);
        if (m_useTGIR) bw.Write(tgi.ResourceID);
        bw.Write(tgi.TypeID);
			}

			// The block count comes from BlockIDIndex, so Blocks must have at least that many
			// entries, kept in the same order.
			int blockCount = m_blockIDIndex.Length;
			bw.Write((uint)blockCount);

			for (int i=0; i<blockCount; i++)
				bw.Write(m_blockIDIndex[i]);

			for (int i=0; i<blockCount; i++)
			{
				IRCOLBlock block = m_blocks[i];
				block.Save(bw);	
			}

			// Replaces rawData with the newly built bytes. The base Save calls that follow write
			// these bytes out.
			rawData = stream.ToArray();
			bw.Close();
			stream = null;
		}
		
		#endregion
	}
}
