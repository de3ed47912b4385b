/*
 * Wraps a DBPF entry as a loadable and savable object built on RalroNo.DBPF.IO.Unknown, keeping
 * its bytes in the inherited rawData buffer. Loading hands the source to the base class first,
 * then runs Decode, and calls OnLoaded last. Saving runs Encode before the base writes rawData,
 * unless newRawData is set. The file-stat properties and RawData forward to the base class.
 */
using System;

namespace RalroNo.Types.SC4
{
	public class LEV : RalroNo.DBPF.IO.Unknown, RalroNo.DBPF.IO.ILoadable, RalroNo.DBPF.IO.ISavable, RalroNo.DBPF.IO.IRawData, RalroNo.DBPF.IO.IFileStats, ICloneable, IDisposable
	{
		public LEV()
		{
		}


		#region ILoadable Members

		/// <summary>
		/// suppressLoadEvent stays set through base.Load and Decode, so OnLoaded runs only once
		/// both have finished.
		/// </summary>
		public override void Load(string filename)
		{
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}


		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}


		public override void Load(System.IO.Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			OnLoaded();
		}

		#endregion

		#region ISavable Members

		/// <summary>
		/// When newRawData is set, Encode is skipped and rawData is written unchanged.
		/// </summary>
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
			return base.Save();
		}


		public override void Save(System.IO.Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}

		#endregion

		#region IRawData Members

		public new byte[] RawData
		{
			get { return base.RawData; }
			set { base.RawData = value; }
		}


		#endregion

		#region IFileStats Members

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
		/// Hides the base Clone. Because the class lists ICloneable itself, interface calls land
		/// here, and the cast makes a copy of any other type fail with InvalidCastException.
		/// </summary>
		public new object Clone()
		{
			return (LEV)base.Clone();
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);			
		}


		protected virtual void Decode()
		{
			System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(rawData));
		}


		protected virtual void Encode()
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);

			rawData = ms.ToArray();
		}
	}
}
