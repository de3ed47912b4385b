using RalroNo.DBPF.IO;

namespace RalroNo.Types.Global {
  /// <summary>
  /// Movie data type
  /// </summary>
  public class Movie : Unknown {
    /// <summary>
    /// Collection of MADHeaders
    /// </summary>
    public MADHeaderCollection m_madHeaders;

    /// <summary>
    /// Constructor
    /// </summary>
    public Movie() {
      this.m_madHeaders = new MADHeaderCollection();
    }

    #region IDisposable Members

    /// <summary>
    /// Release allocated resources
    /// </summary>
    public void Dispose() {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Clear allocate resources
    /// </summary>
    /// <param name="disposing">True indicates internal call</param>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        this.m_madHeaders.Clear();
        this.m_madHeaders = null;
      }

      base.Dispose(disposing);
    }
    #endregion

    #region ICloneable Members

    /// <summary>
    /// Creates a copy of this movie
    /// </summary>
    /// <returns>The copy</returns>
    public override object Clone() {
      Movie copy = (Movie)base.Clone();

      copy.m_madHeaders = (MADHeaderCollection)this.m_madHeaders.Clone();

      return copy;
    }
    #endregion

    #region IUnknown Members

    /// <summary>
    /// Returns raw data for this file
    /// </summary>
    public override byte[] RawData {
      get {
        return base.RawData;
      }
    }
    #endregion

    #region ILoadable Members

    /// <summary>
    /// Loads file from disk
    /// </summary>
    /// <param name="filename">Filename on disk</param>
    public override void Load(string filename) {
      base.Load(filename);
      // Decode reads the raw data, so it must run after the base load fills it.
      this.Decode();
    }

    /// <summary>
    /// Loads file from memory
    /// </summary>
    /// <param name="data">Data to be loaded</param>
    public override void Load(byte[] data) {
      base.Load(data);
      this.Decode();
    }

    /// <summary>
    /// Loads file from stream
    /// </summary>
    /// <param name="stream">Stream containing file data</param>
    /// <param name="size">Size of data</param>
    public override void Load(System.IO.Stream stream, uint size) {
      base.Load(stream, size);
      this.Decode();
    }
    #endregion

    #region ISavable Members

    /// <summary>
    /// Saving to disk is not supported; does nothing
    /// </summary>
    /// <param name="filename">Filename on disk</param>
    public override void Save(string filename) {
    }

    /// <summary>
    /// Save to memory
    /// </summary>
    /// <returns>Data to be saved</returns>
    public override byte[] Save() {
      return base.Save();
    }

    /// <summary>
    /// Save to stream
    /// </summary>
    /// <param name="stream">Stream to write to</param>
    public override void Save(System.IO.Stream stream) {
      base.Save(stream);
    }
    #endregion

    #region Private methods

    private void Decode() {
      // Data of 24 bytes or fewer cannot hold a full header, so no headers are found.
      if (this.rawData != null && this.rawData.Length > 24) {
        int i = 0;

        while (i < this.rawData.Length) {
          if (i+4 >= this.rawData.Length) {
            break;
          }

          // Reads four bytes little-endian; the mask keeps the three lowest, so only the first
          // three bytes in file order must match the tag.
          uint u = System.BitConverter.ToUInt32(this.rawData, i);
          u &= 0x00FFFFFF;

          if (u == 0x0044414D) {
            // MADHeader start tag
            if (i + 24 > this.rawData.Length) {
              break;
            }

            MADHeader header = MADHeader.Load(this.rawData, i);
            header.HeaderPos = i;
            // The first block follows the 24-byte header; a tag at 100 gives 124.
            header.FirstBlock = i + 24;

            this.m_madHeaders.Add(header);

            // A size of zero or less would not advance the scan, so step one byte to avoid looping
            // forever.
            if (header.Size <= 0) {
              i++;
            } else if (header.Size >= this.rawData.Length - i) {
              break;
            } else {
              // Jump past the whole header so bytes inside it are not rescanned for tags.
              i += header.Size;
            }
          } else {
            i++;
          }
        }

        this.m_madHeaders.TrimToSize();
      }
    }
    #endregion
  }
}
