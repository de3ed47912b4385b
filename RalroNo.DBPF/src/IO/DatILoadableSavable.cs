using System;
using System.IO;

namespace RalroNo.DBPF.IO
{
	#region Loadable Interface and Associated Event / Delegate
	/// <summary>
	/// Interface defining the methods / properties a class capable of loading itself should
	/// support.  Basically, object can be loaded from filenames, byte[], or stream objects.
	/// </summary>
	public interface ILoadable
	{
		/// <summary>
		/// Loads info into object from a stream.
		/// </summary>
		/// <param name="stream">Stream to load information from</param>
		/// <param name="size">Number of bytes to read</param>
		void Load( Stream stream, uint size );

		/// <summary>
		/// Load info into object from data bytes.
		/// </summary>
		/// <param name="data">Raw data to load into object</param>
		void Load(byte[] data);

		/// <summary>
		/// Load info into object from a file.
		/// </summary>
		/// <param name="filename">Filename to read from</param>
		void Load(string filename);

		/// <summary>
		/// Event triggered when the load has completed
		/// </summary>
		event LoadSaveEventHandler Loaded;
	}

	/// <summary>
	/// Delegate for load / save completion events
	/// </summary>
	public delegate void LoadSaveEventHandler( LoadSaveEventArgs e );
	#endregion

	#region Savable Interface and Associated Event / Delegate
	/// <summary>
	/// Interface defining the methods / properties a class that is capable of saving itself 
	/// should support.
	/// </summary>
	public interface ISavable
	{
		/// <summary>
		/// Save to stream
		/// </summary>
		/// <param name="stream">Stream to save information to</param>
		void Save( Stream stream );

		/// <summary>
		/// Save to raw data
		/// </summary>
		byte[] Save();

		/// <summary>
		/// Save to file
		/// </summary>
		/// <param name="filename">File to save information to</param>
		void Save( string filename );

		/// <summary>
		/// Bytes Saved
		/// </summary>
		uint BytesSaved { get; }

		/// <summary>
		/// Real Bytes saved
		/// </summary>
		uint RealBytes { get; }

		/// <summary>
		/// Event triggered when the save has completed
		/// </summary>
		event LoadSaveEventHandler Saved;
	}
	#endregion
}
