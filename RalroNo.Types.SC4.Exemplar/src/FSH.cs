/*
 * Wraps an FSHLib image. Loading hands the bytes to the base class, then Decode parses them into
 * an FSHImage that is exposed through BaseFSH. Saving runs Encode first, which has that image
 * write itself to memory and replaces rawData with the result, so image edits reach the output
 * only through Save.
 */
using System;
using System.IO;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using FSHLib;

namespace RalroNo.Types.SC4
{
	public class FSH : Unknown, ILoadable, ICloneable, IDisposable
	{
		/// <summary>
		/// Null until Decode runs or BaseFSH is set; Encode needs it set, or the Save call throws
		/// NullReferenceException.
		/// </summary>
		private FSHImage	m_fsh;

		public	FSH()
		{
		}

		#region FSH Members

		public FSHImage BaseFSH
		{
			get { return this.m_fsh; }
			set { this.m_fsh = value; }
		}

		#endregion

		#region ILoadable Members

		public override void Load(string filename)
		{
			this.suppressLoadEvent	= true;
			base.Load (filename);
			this.Decode();
			this.suppressLoadEvent	= false;
			base.OnLoaded();
		}

		public override void Load(byte[] data)
		{
			this.suppressLoadEvent	= true;
			base.Load (data);
			this.Decode();
			this.suppressLoadEvent	= false;
			base.OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			this.suppressLoadEvent	= true;
			base.Load (stream, size);
			this.Decode();
			this.suppressLoadEvent	= false;
			base.OnLoaded();
		}

		public override void Save(string filename)
		{
			if (!this.newRawData)
				this.Encode();
			base.Save (filename);
		}

		public override byte[] Save()
		{
			if (!this.newRawData)
				this.Encode();
			return base.Save ();
		}

		public override void Save(Stream stream)
		{
			if (!this.newRawData)
				this.Encode();
			base.Save (stream);
		}

		public override byte[] RawData
		{
			get { return rawData; }
			set { base.RawData = value; }
		}

		public override bool IsNew
		{
			get { return base.IsNew; }
			set { base.IsNew = value; }
		}

		public override bool IsLoaded
		{
			get { return base.IsLoaded; }
		}

		public override bool IsCompressed
		{
			get { return base.IsCompressed; }
			set { base.IsCompressed = value; }
		}

		public override bool IsDirty
		{
			get { return base.IsDirty; }
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Copies fields by assignment, so the clone shares the same rawData array with the source
		/// rather than holding its own copy.
		/// </summary>
		public object Clone()
		{
			FSH	to				= new FSH();

			to.m_fsh			= this.m_fsh;
			to.bytesSaved		= this.bytesSaved;
			to.isCompressed		= this.isCompressed;
			to.isDirty			= this.isDirty;
			to.isNew			= this.isNew;
			to.newRawData		= this.newRawData;
			to.rawData			= this.rawData;
			to.realBytes		= this.realBytes;

			return to;
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			base.Dispose (true);
		}

		#endregion

		#region Decode and Encode

		private void Decode()
		{
			// The MemoryStream reads rawData as it stands, which is why every load path calls
			// Decode only after the base load has filled it.
			this.m_fsh	= new FSHImage( 
							new MemoryStream(this.rawData)
						);
		}

		private void Encode()
		{
			MemoryStream	ms	= new MemoryStream();

			// The raw data is replaced with whatever the image writes; Save skips this when the
			// bytes were set by hand through RawData.
			this.m_fsh.Save(ms);
			this.rawData		= ms.ToArray();		
		}

		#endregion
	}
}
