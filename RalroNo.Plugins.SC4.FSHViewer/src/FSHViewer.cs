/*
 * Shows the bitmaps of an FSH resource inside a DBPF editor as a Windows Forms control. The host
 * sets SelectedFile, which loads the resource, checks that it holds an FSH object, resets to the
 * first bitmap and calls PopulateViewer. PopulateViewer draws the bitmap at m_selBitmapIndex and
 * labels its pixel format. The spinner's NumChange handler turns its 1-based value into that
 * 0-based index. Both methods read m_fileObject, which only SelectedFile assigns.
 */
namespace RalroNo.Plugins.SC4
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using RalroNo.DBPF;
	using RalroNo.DBPF.IO;
	using RalroNo.Types.SC4;
	using DraleRen.Forms;
	/// <summary>
	/// DBPF Editor plugin that allows for the viewing of FSH files.
	/// </summary>
	public class FSHViewer: RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		#region Variables

		private System.Windows.Forms.NumericUpDown numBitmapIndex;
		private DraleRen.Forms.ImageViewer imgViewer;
		private System.Windows.Forms.Label lblImageType;
		private string m_basePath; // The base path in which all referenced local paths are relative
		private DatSubFile m_selFile; // The currently selected resource
		private FSH			m_fileObject; // The currently selected FSH resource object
		/// <summary>
		/// Stored by the CurrentDBPF setter.
		/// </summary>
		private DatFile m_currFile;
		/// <summary>
		/// Zero-based position in the FSH bitmap list; the spinner shows this value plus one.
		/// </summary>
		private int m_selBitmapIndex;
		#endregion

		#region Constructor

		public FSHViewer()
		{
			this.InitializeComponent();
			
			this.m_selBitmapIndex = 0;
		}
		#endregion

		#region IRalroNoPlugin implementation

		public string PluginName
		{
			get { return "FSH Viewer"; }
		}

		public string PluginDescription
		{
			get { return "Provides viewing capability for FSH files."; }
		}

		public Icon PluginIcon
		{
			get { return null; }
		}

		/// <summary>
		/// This setter and the other empty setters accept the host's value and keep nothing.
		/// </summary>
		public DatNamespace LocaleDBPF
		{
			set { }
		}

		public DatFile CurrentDBPF
		{
			set { this.m_currFile = value; }
		}

		public DatNamespace CurrentNamespace
		{
			set { }
		}

		public DatNamespaceCollection AllNamespaces
		{
			set { }
		}

		public RalroNoPluginType PluginType
		{
			get { return RalroNoPluginType.Viewer; }
		}

		public string GameName
		{
			get { return "SC4"; }
		}

		/// <summary>
		/// Builds a new set on every get, with six mappings. Each mapping accepts any instance and
		/// group id but exactly one type id.
		/// </summary>
		public TGIMappingSet TGIMap
		{
			get
			{
				TGIMappingSet result = new TGIMappingSet ();

				TGIMapping tmp = new TGIMapping ();

				tmp.iidRange.start = 0x00000000; tmp.iidRange.end = 0xFFFFFFFF;
				tmp.gidRange.start = 0x00000000; tmp.gidRange.end = 0xFFFFFFFF;
				// Start and end are equal, so this range matches a single type id.
				tmp.tidRange.start = 0x7AB50E44; tmp.tidRange.end = 0x7AB50E44;
				result.Add (tmp);

				tmp.iidRange.start = 0x00000000; tmp.iidRange.end = 0xFFFFFFFF;
				tmp.gidRange.start = 0x00000000; tmp.gidRange.end = 0xFFFFFFFF;
				tmp.tidRange.start = 0x66778002; tmp.tidRange.end = 0x66778002;
				result.Add (tmp);

				tmp.iidRange.start = 0x00000000; tmp.iidRange.end = 0xFFFFFFFF;
				tmp.gidRange.start = 0x00000000; tmp.gidRange.end = 0xFFFFFFFF;
				tmp.tidRange.start = 0x66778001; tmp.tidRange.end = 0x66778001;
				result.Add (tmp);

				tmp.iidRange.start = 0x00000000; tmp.iidRange.end = 0xFFFFFFFF;
				tmp.gidRange.start = 0x00000000; tmp.gidRange.end = 0xFFFFFFFF;
				tmp.tidRange.start = 0x74807101; tmp.tidRange.end = 0x74807101;
				result.Add (tmp);

				tmp.iidRange.start = 0x00000000; tmp.iidRange.end = 0xFFFFFFFF;
				tmp.gidRange.start = 0x00000000; tmp.gidRange.end = 0xFFFFFFFF;
				tmp.tidRange.start = 0x74807102; tmp.tidRange.end = 0x74807102;
				result.Add (tmp);

				tmp.iidRange.start = 0x00000000; tmp.iidRange.end = 0xFFFFFFFF;
				tmp.gidRange.start = 0x00000000; tmp.gidRange.end = 0xFFFFFFFF;
				tmp.tidRange.start = 0x856DDBAC; tmp.tidRange.end = 0x856DDBAC;
				result.Add (tmp);

				return result;
			}
		}
		/// <summary>
		/// Returns null, so this viewer supplies no data mapping.
		/// </summary>
		public DataMapping DataMap
		{
			get { return null; }
		}

		public string BasePath
		{
			get { return (this.m_basePath); }
			set { this.m_basePath = value; }
		}

		
		
		
		public DatSubFile SelectedFile
		{
			set
			{
				this.m_selFile = value;

				this.m_selFile.Load (); // Load the content of the file, if it is not already loaded

				// Only the simple type name is compared. Any other object type raises
				// PluginException with that name appended.
				Type t = this.m_selFile.FileObject.GetType ();

				if (t.Name != "FSH")
					throw new PluginException ("Invalid file type. " + t.Name);

				this.m_fileObject = (FSH)this.m_selFile.FileObject; // Get a FSH based file object

				// The stored bitmap index and the spinner are reset here, so a newly selected file
				// opens at its first bitmap.
				this.m_selBitmapIndex = 0;
				// The handler is detached while the spinner is reset. Otherwise a change from,
				// say, 3 back to 1 would run NumChange, and the bitmap would be populated twice.
				this.numBitmapIndex.ValueChanged -= new System.EventHandler(this.NumChange);
				this.numBitmapIndex.Value = 1;
				this.numBitmapIndex.ValueChanged += new System.EventHandler(this.NumChange);
				// Shows bitmap index 0 of the new file.
				this.PopulateViewer();
			}
		}
		#endregion
		#region IRalroNoViewer Implementation

		public UserControl ViewerInterface
		{
			get { return (this); }
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Populates the currently selected item into the viewer
		/// </summary>
		private void PopulateViewer()
		{
			// This uses m_selBitmapIndex without a bounds check. It is 0 at construction and for
			// each newly selected file, and is otherwise only changed by NumChange after a range
			// check. A file with no bitmaps would fail here.
			FSHLib.BitmapItem currentBmp = (FSHLib.BitmapItem)this.m_fileObject.BaseFSH.Bitmaps[this.m_selBitmapIndex];
			// The viewer was set up in FitToContainer mode, so the bitmap is scaled to the
			// control.
			this.imgViewer.Image = currentBmp.Bitmap;
			string imgTypeName;
			// Turns the format enum into label text. An unlisted format leaves the label reading
			// just "Image Type: ".
			switch(currentBmp.BmpType)
			{
				case FSHLib.FSHBmpType.DXT1:
					imgTypeName = "DXT1";
					break;
				case FSHLib.FSHBmpType.DXT3:
					imgTypeName = "DXT3";
					break;
				case FSHLib.FSHBmpType.RASTER_8BIT:
					imgTypeName = "8 bit";
					break;
				case FSHLib.FSHBmpType.RASTER_16BIT:
					imgTypeName = "16 bit";
					break;
				case FSHLib.FSHBmpType.RASTER_32BIT:
					imgTypeName = "32 bit";
					break;
				case FSHLib.FSHBmpType.RASTER_16BIT_ALPHA:
					imgTypeName = "16 bit + alpha";
					break;
				case FSHLib.FSHBmpType.RASTER_16BIT_4x4:
					imgTypeName = "16 bit 4x4";
					break;
				default:
					imgTypeName = "";
					break;
			}
			this.lblImageType.Text = "Image Type: " + imgTypeName;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Lays out the spinner, type label and image viewer. The spinner's minimum is 1, matching
		/// the 1-based numbering that NumChange expects.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblImageType = new System.Windows.Forms.Label();
			this.imgViewer = new DraleRen.Forms.ImageViewer();
			this.numBitmapIndex = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numBitmapIndex)).BeginInit();
			this.SuspendLayout();
			// 
			// lblImageType
			// 
			this.lblImageType.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lblImageType.Location = new System.Drawing.Point(64, 8);
			this.lblImageType.Name = "lblImageType";
			this.lblImageType.Size = new System.Drawing.Size(168, 24);
			this.lblImageType.TabIndex = 0;
			this.lblImageType.Text = "Image Type:";
			this.lblImageType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imgViewer
			// 
			this.imgViewer.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.imgViewer.Image = null;
			this.imgViewer.Location = new System.Drawing.Point(8, 40);
			this.imgViewer.Name = "imgViewer";
			this.imgViewer.ShowOverlays = false;
			this.imgViewer.Size = new System.Drawing.Size(600, 376);
			this.imgViewer.TabIndex = 6;
			this.imgViewer.Zoom = 1F;
			this.imgViewer.Mode = DraleRen.Forms.ImageViewerMode.FitToContainer;
			// 
			// numBitmapIndex
			// 
			this.numBitmapIndex.Location = new System.Drawing.Point(8, 8);
			this.numBitmapIndex.Minimum = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numBitmapIndex.Name = "numBitmapIndex";
			this.numBitmapIndex.Size = new System.Drawing.Size(48, 20);
			this.numBitmapIndex.TabIndex = 3;
			this.numBitmapIndex.Value = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numBitmapIndex.ValueChanged += new System.EventHandler(this.NumChange);
			// 
			// FSHViewer
			// 
			this.Controls.Add(this.numBitmapIndex);
			this.Controls.Add(this.lblImageType);
			this.Controls.Add(this.imgViewer);
			this.Name = "FSHViewer";
			this.Size = new System.Drawing.Size(616, 424);
			((System.ComponentModel.ISupportInitialize)(this.numBitmapIndex)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Runs when the spinner value changes. It either clamps the value back to 1 or shows the
		/// chosen bitmap.
		/// </summary>
		private void NumChange(object sender, System.EventArgs e)
		{
			// Any number above the bitmap count, or below 1, resets the spinner to 1. That reset
			// raises ValueChanged again and shows the first bitmap.
			if (Convert.ToInt16(this.numBitmapIndex.Value) > this.m_fileObject.BaseFSH.Bitmaps.Count ||
				Convert.ToInt16(this.numBitmapIndex.Value) < 1)
				this.numBitmapIndex.Value = 1;
			else
			{
				// For example, a spinner value of 3 gives index 2, which is the third bitmap.
				this.m_selBitmapIndex = Convert.ToInt16(this.numBitmapIndex.Value) -1;
				PopulateViewer();
			}
		}

		#endregion
	}
}
