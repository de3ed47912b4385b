/*
 * Parses and rebuilds a payload made of a 64-byte ASCII filename field, an ROAHeader, and the
 * number of route records the header gives. Decode runs after each base load, and Encode runs
 * before each save unless raw bytes were set through RawData. The route collection's CountChanged
 * event writes the live route count into the header. Encode sets that count again before writing,
 * so the saved header matches the saved list.
 */
namespace RalroNo.Types.TS2
{
	using System;
	using System.IO;
	using System.Text;
	using RalroNo.DBPF.IO;

	public class ROA : RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, IFileTypeFilename, IFileStats, IRawData, ILoadable, ISavable
	{	
		/// <summary>
		/// Holds all 64 bytes of the field as decoded, with trailing zero bytes kept as '\0'
		/// characters.
		/// </summary>
		private String m_roaFilename;
		private ROAHeader m_roaHeader;
		private ROARouteCollection m_roaRoutes;

		#region Contructors etc
		public ROA() : base()
		{
			m_roaFilename = "";
			m_roaHeader = new ROAHeader();
			m_roaRoutes = new ROARouteCollection();
			m_roaRoutes.CountChanged += new EventHandler(entries_CountChanged);
			m_roaRoutes.ItemChanged += new EventHandler(entries_ItemChanged);
		}

		public ROAHeader Header
		{
			get { return m_roaHeader; }
			set 
			{ 
				// Replacing the header does not copy the current route count into it; Encode does
				// that at save time.
				m_roaHeader = value;
				isDirty = true;
			}
		}

		public ROARouteCollection  Routes
		{
			get { return m_roaRoutes; }
		}
		#endregion

		#region Event Handling
		private void entries_CountChanged(object sender, EventArgs e)
		{
			m_roaHeader.NumRoutes = m_roaRoutes.Count;
			isDirty = true;
		}

		private void entries_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}
		#endregion

		#region IDisposable methods
		public new void Dispose()
		{
			Dispose(true);
			
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_roaRoutes.Clear();
				m_roaRoutes = null;
			}
			base.Dispose (disposing);
		}
		#endregion

		#region ICloneable methods
		public new object Clone()
		{
			ROA roaClone = (ROA)base.Clone();
			roaClone.m_roaFilename = this.m_roaFilename;
			// The header object is shared with the clone, so a change made through either one
			// shows in both; the route list is new but holds the same route objects.
			roaClone.m_roaHeader = this.m_roaHeader;
			roaClone.m_roaRoutes = (ROARouteCollection)m_roaRoutes.Clone();
			return roaClone;
		}
		#endregion

		#region IFileTypeFilename Members
		public string Filename
		{
			get 
			{ 
				return m_roaFilename; 
			}
			set 
			{ 
				m_roaFilename = value; 
				isDirty = true;
			}
		}
		#endregion

		#region IFileStats Members
		public bool IsDirty
		{
			get
			{
				return isDirty;
			}
			set
			{
				isDirty = value;
			}
		}

		public bool IsLoaded
		{
            get
			{
				return isLoaded;
			}
		}

		public bool IsNew
		{
			get
			{
				return isNew;
			}
			set
			{
				isNew = value;
			}
		}

		public bool IsCompressed
		{
			get
			{
				return isCompressed;
			}
			set
			{
				isCompressed = value;
			}
		}
		#endregion

		#region IRawData Members
		public override byte[] RawData
		{
			get
			{
				return rawData;
			}
			set
			{
				rawData = value;
				newRawData = true;
				isDirty = true;
			}
		}
		#endregion

		#region ILoadable Members
		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}
		#endregion

		#region ISavable Members
		public override void Save(string filename)
		{
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}

		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}
		#endregion

		private void Decode()
		{
			// 77 bytes is the least a payload can hold: 64 for the filename plus 13 for the
			// shortest header, which is 4 + 4 + 1 (empty name) + 4 when ClassHandler is below 4.
			// Shorter data is left undecoded.
			if ( rawData != null && rawData.Length >= 77)
			{
				BinaryReader br = new BinaryReader(new MemoryStream(rawData));
				
				byte[] byteFilename = br.ReadBytes(64);
				m_roaFilename = Encoding.ASCII.GetString(byteFilename);

				// Header
				m_roaHeader.Load(br);

				// Routes
				Int32 count = m_roaHeader.NumRoutes;

				// Each Add fires entries_CountChanged, which rewrites NumRoutes to the running
				// count; after the last Add it again equals the count read above.
				for (int i = 0; i < count; i++)
				{
					ROARoute route = new ROARoute();
					route.Load(br);
					m_roaRoutes.Add(route);
				}
			}
			isDirty = false;
		}

		private void Encode()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
	
			// Filename, pad to 64 bytes.
			if (m_roaFilename.Length > 0)
			{
				bw.Write(Encoding.ASCII.GetBytes(m_roaFilename));
			}
			// The filename must be at most 64 characters, or the pad length goes negative and the
			// allocation throws. Example: "abc" writes 3 bytes plus 61 zero bytes, while a decoded
			// 64-character field gets no padding.
			byte[] pad = new byte[64-m_roaFilename.Length];
			bw.Write(pad);

			// Header
			m_roaHeader.NumRoutes = m_roaRoutes.Count;
			m_roaHeader.Save(bw);

			// Routes
			m_roaRoutes.TrimToSize();
			for (int i = 0; i < m_roaRoutes.Count; ++i)
				m_roaRoutes[i].Save(bw);
			
			rawData = ms.ToArray();
		}
	}
}
