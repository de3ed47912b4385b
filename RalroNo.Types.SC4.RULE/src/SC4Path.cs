/*
 * Reads and writes a text path file: a header, followed by the movements and then the stops it
 * counts. Decode fills Paths with movements first and stops after them, and Encode relies on that
 * order by casting entries by position. Load and Save wrap the base byte handling: they decode
 * before OnLoaded and encode before writing unless raw data was set directly.
 */
using System;
using System.IO;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.SC4
{
	public class SC4Path : Unknown, ILoadable, ISavable, IRawData, IFileStats, ICloneable, IDisposable
	{
		/// <summary>
		/// Passed to each entry's Load and Save, whose line layout depends on its Version.
		/// </summary>
		internal SC4PathHeader m_SC4PathHeader;
		private SC4PathCollection m_paths;

		public SC4Path() : base()
		{			
			m_SC4PathHeader = new SC4PathHeader ();
			m_paths = new SC4PathCollection ();
		}

		public SC4PathHeader Header
		{
			get
			{
				return m_SC4PathHeader;
			}
		}
		public SC4PathCollection Paths
		{
			get
			{
				return m_paths;
			}
		}

		#region		Exposed Base Functionality
		public override void Load (string filename)
		{			
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			OnLoaded ();
		}
		
		public override void Load(byte[] data)
		{			
			suppressLoadEvent = true;
			base.Load (data);
			Decode();
			suppressLoadEvent = false;
			OnLoaded ();
		}
		
		public override void Load(Stream stream, uint size)
		{			
			suppressLoadEvent = true;
			base.Load (stream, size);
			Decode();
			suppressLoadEvent = false;
			OnLoaded ();
		}
		
		public override void Save(string filename)
		{
			if (!newRawData)
				Encode ();
			base.Save (filename);
		}
		
		public override byte[] Save()
		{
			if (!newRawData)
				Encode ();
			return base.Save ();
		}
		
		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode ();
			base.Save (stream);
		}
		
		public override byte[] RawData
		{
			get
			{
				return base.RawData;
			}
			set
			{
				base.RawData = value;
			}
		}

		public override bool IsNew
		{
			get
			{
				return base.IsNew;
			}
			set
			{
				base.IsNew = value;
			}
		}

		public override bool IsLoaded
		{
			get
			{
				return base.IsLoaded;
			}
		}
		
		public override bool IsCompressed
		{
			get
			{
				return base.IsCompressed;
			}
			set
			{
				base.IsCompressed = value; 
			}
		}
		
		public override bool IsDirty
		{
			get
			{
				return base.IsDirty;
			}
		}
		
		public override object Clone ()
		{
			return (SC4Path)base.Clone();
		}
		
		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}
		#endregion
		
		protected virtual void Decode ()
		{
			StreamReader sr = new StreamReader (new MemoryStream (rawData));
			// A fresh collection on each decode, so reloading replaces earlier paths instead of
			// adding to them.
			m_paths = new SC4PathCollection ();
			m_SC4PathHeader.Load (sr);
			
			// The header counts alone decide how many entries are read; data shorter than counted
			// makes a parse throw on a missing line.
			for (int i = 0; i < m_SC4PathHeader.MovementCount; i++)
			{
				SC4PathMovement pm = new SC4PathMovement ();
				pm.Load (sr, m_SC4PathHeader);
				m_paths.Add (pm);
			}
			
			for (int i = 0; i < m_SC4PathHeader.StopCount; i++)
			{
				SC4PathStop ps = new SC4PathStop ();
				ps.Load (sr, m_SC4PathHeader);
				m_paths.Add (ps);
			}

		}

		/// <summary>
		/// Counts come from the header, not from Paths, so after adding or removing entries
		/// MovementCount and StopCount must be updated. Every movement must sit before every stop,
		/// or a cast throws InvalidCastException.
		/// </summary>
		protected virtual void Encode ()
		{
			MemoryStream ms = new MemoryStream ();
			StreamWriter sw = new StreamWriter (ms);
			m_SC4PathHeader.Save (sw);
			for (int i = 0; i < m_SC4PathHeader.MovementCount; i++)
			{
				SC4PathMovement pm = (SC4PathMovement)m_paths[i];
				pm.Save (sw, m_SC4PathHeader);
			}
			
			for (int i = 0; i < m_SC4PathHeader.StopCount; i++)
			{
				SC4PathStop ps = (SC4PathStop)m_paths[m_SC4PathHeader.MovementCount + i];
				ps.Save (sw, m_SC4PathHeader);
			}
			// The writer buffers, so it is flushed before the stream's bytes are copied;
			// StreamWriter writes UTF-8 without a byte order mark.
			sw.Flush ();
			rawData = ms.ToArray ();

		}
	}
}
