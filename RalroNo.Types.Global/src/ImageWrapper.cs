/*
 * Exposes an image file's raw bytes, which the base class loads and saves, as an editable Bitmap.
 * Each Load overload fills rawData through the base class and then runs Decode. Decode tries the
 * formats GDI+ recognises first, then a Targa, then a 64-byte ASCII name followed by image data.
 * It records which layout it found in m_IsTGA, m_IsNamed, m_targa and m_imgFmt. Each Save overload
 * runs Encode first, unless newRawData is set. Encode rebuilds rawData in that same layout from
 * the current bitmap, so Decode must have run before Encode.
 */
#region Using Directives

using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;

using RalroNo.DBPF.IO;

#endregion

namespace RalroNo.Types.Global
{
	/// <summary>
	/// Summary description for ImageWrapper.
	/// </summary>
	public class ImageWrapper : Unknown, ILoadable, ISavable, IRawData, ICloneable, IDisposable, IFileTypeFilename
	{
		#region Attributes

		Bitmap m_bitmap;
		/// <summary>
		/// Taken from the decoded bitmap's RawFormat, so Encode saves the image back in the
		/// container it came from.
		/// </summary>
		ImageFormat m_imgFmt;

		/// <summary>
		/// Holds all 64 prefix bytes as read, trailing zero bytes included.
		/// </summary>
		string m_name;
		/// <summary>
		/// Kept after decoding because it still holds the header fields that Save writes back.
		/// </summary>
		Targa m_targa;
		bool m_IsTGA = false;
		bool m_IsNamed = false;

		#endregion

		#region Constructor

		public ImageWrapper()
		{
			m_IsTGA = false;

		}

		#endregion

		#region Image Format Properties

		public ImageFormat Format
		{
			get {return this.m_imgFmt;}
			set {this.m_imgFmt = value;}
		}

		public Bitmap WrappedImage
		{
			get {return this.m_bitmap;}
			set {this.m_bitmap = value;}
		}

		#endregion

		#region ICloneable Implementation

		public new void Dispose()
		{
		}

		public new Object Clone()
		{
			return null;
		}

		#endregion

		#region IHasFilename Implementation

		public new string Filename
		{
			get {return this.m_name;}
			set {this.m_name = value;}
		}

		#endregion

		#region Load Methods

		public new void Load(string filename)
		{
			// OnLoaded is called only after Decode, so the bitmap is already filled when it runs.
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			OnLoaded();
		}

		public new void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			OnLoaded();
		}

		public new void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			OnLoaded();
		}
		#endregion

		#region Save Methods

		public override byte[] Save()
		{
			// When newRawData is set, the raw bytes are saved as they stand and the bitmap is not
			// encoded over them.
			if (!newRawData)
				Encode();
			return base.Save();
		}

		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}

		public override void Save(string filename)
		{
			if (!newRawData)
				Encode();
			base.Save(filename);
		}
		#endregion

		#region Image data Decoding

		private void Decode()
		{
			if (this.rawData != null && this.rawData.Length > 0) 
			{
				try 
				{
					// GDI+ throws on data it cannot recognise, and control then passes to the
					// fallback checks below.
					this.m_bitmap = new Bitmap(new MemoryStream(this.rawData, false));
					this.m_imgFmt = this.m_bitmap.RawFormat;
				} 
				catch 
				{
					try 
					{
						// look in TGA & return it
						if (this.rawData[0] == 0 && this.rawData[1] == 0)
							if (this.rawData[2] == (byte)2 || this.rawData[2] == (byte)10)
							{
								this.m_targa = new Targa();
								this.m_bitmap = this.m_targa.Load(ref this.rawData);
								this.m_IsTGA = true;
								return;
							}

						// A zero at byte 63 marks a 64-byte name prefix. Data shorter than that
						// throws, and the exception is caught and logged below.
						if (this.rawData[63] == 0)
						{
							byte[] bName = new byte[64];
							Array.Copy(this.rawData, 0, bName, 0, 64);
							this.m_name = ASCIIEncoding.ASCII.GetString(bName);

							// it was a named jpeg
							byte[] jpegData = new byte[this.rawData.Length-64];
							Array.Copy(this.rawData, 64, jpegData, 0, jpegData.Length);

							this.m_bitmap = new Bitmap(new MemoryStream(jpegData, false));
							this.m_IsNamed = true;
							this.m_imgFmt = this.m_bitmap.RawFormat;
						}
					} 
					catch (Exception err) 
					{
						// Decode never throws. On failure m_bitmap keeps its previous value, and
						// Encode does nothing while it is null.
						System.Diagnostics.Debug.WriteLine(err.Message);
						System.Diagnostics.Debug.WriteLine(err.StackTrace);
					}
				}
			}
		}
		#endregion

		#region Image data Encoding

		private void Encode()
		{
			if (this.m_bitmap != null) 
			{
				try 
				{
					MemoryStream ms = new MemoryStream();

					// A Targa is written back through the same Targa object that read it.
					if (this.m_IsTGA) this.m_targa.Save(ms, this.m_bitmap);
					else 
					{
						if (this.m_IsNamed) 
						{
							byte[] bName = new byte[64];
							// At most 63 characters are written, so byte 63 stays zero and Decode
							// recognises the prefix again. For example, a 70-character name is cut
							// to 63 bytes.
							if (this.m_name != null) ASCIIEncoding.ASCII.GetBytes(this.m_name, 0, Math.Min(63, this.m_name.Length), bName, 0);
							ms.Write(bName, 0, bName.Length);
						}
						this.m_bitmap.Save(ms, this.m_imgFmt);
					}

					// rawData is replaced only after the whole image has encoded without error.
					this.rawData = ms.ToArray();
					ms.Close();
				} 
				catch (Exception err) 
				{
					System.Diagnostics.Debug.WriteLine(err.Message);
					System.Diagnostics.Debug.WriteLine(err.StackTrace);
					// The save fails too, rather than writing the old bytes as if it had worked.
					throw;
				}
			}
		}
		#endregion
	}
}
