/*
 * Displays the header of a HOUS resource in a WinForms control that a plugin host loads as a
 * viewer. The host finds it through TGIMap, then assigns SelectedFile; that setter loads the
 * subfile, checks its parsed object, stores it and calls PopulateViewer, which copies two header
 * fields into text boxes. The version box is read-only while the other box can be edited, though
 * nothing writes its text back to the file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Ralrono.Plugins.TS2
{
	/// <summary>
	/// This plugin views lot house placeholder files (.HOUS).
	/// </summary>
	public class HOUSViewer : RalroNo.Plugins.RalroNoControl, RalroNo.Plugins.IRalroNoPlugin, RalroNo.Plugins.IRalroNoViewer
	{
		#region Variables
		private RalroNo.DBPF.IO.DatSubFile m_selFile;
		private RalroNo.Types.TS2.HOUS m_fileObject;
		private RalroNo.Types.TS2.HOUS hous;
		private RalroNo.Types.TS2.HOUSHeader header;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtversion;
		private System.Windows.Forms.TextBox txtunknown;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label9;
		#endregion
		#region Constructor
		/// <summary>
		/// Creates a new instance of this plugin.
		/// </summary>
		public HOUSViewer()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Initialises the viewer controls
		/// </summary>
		private void InitializeComponent()
		{
			this.label9 = new System.Windows.Forms.Label();
			this.txtunknown = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.txtversion = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.label9.Location = new System.Drawing.Point(16, 328);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(200, 16);
			this.label9.TabIndex = 17;
			this.label9.Text = "Fenlato - June/2005";
			this.txtunknown.Location = new System.Drawing.Point(56, 64);
			this.txtunknown.Name = "txtunknown";
			this.txtunknown.Size = new System.Drawing.Size(120, 20);
			this.txtunknown.TabIndex = 46;
			this.txtunknown.Text = "";
			this.label20.Location = new System.Drawing.Point(8, 64);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(48, 24);
			this.label20.TabIndex = 55;
			this.label20.Text = "IUnk1:";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label10.Location = new System.Drawing.Point(8, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(48, 24);
			this.label10.TabIndex = 57;
			this.label10.Text = "Version:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.txtversion.Location = new System.Drawing.Point(56, 8);
			this.txtversion.Name = "txtversion";
			this.txtversion.ReadOnly = true;
			this.txtversion.Size = new System.Drawing.Size(120, 20);
			this.txtversion.TabIndex = 56;
			this.txtversion.Text = "";
			this.label1.Location = new System.Drawing.Point(72, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(360, 64);
			this.label1.TabIndex = 58;
			this.label1.Text = "A properly placed house file defines a lot as a house that can be used ingame. While this format held house related data such as names in Sims1, in Sims2 it is merely a placeholder with only one variable which can be filled in, and is always seen to be 0 under normal circumstances.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txtversion);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.txtunknown);
			this.Controls.Add(this.label9);
			this.Name = "HOUSViewer";
			this.Size = new System.Drawing.Size(520, 352);
			this.ResumeLayout(false);
		}

		#endregion
		#region IRalroNoPlugin Members
		public string PluginName
		{
			get{return "HOUS Viewer";}
		}

		public string PluginDescription
		{
			get{return "Views the lot House placeholder files"; }
		}

		public System.Drawing.Icon PluginIcon
		{
			get{return null;}
		}

		/// <summary>
		/// These context setters are empty, so the viewer keeps no reference to packages or
		/// namespaces and depends only on the selected file.
		/// </summary>
		public RalroNo.DBPF.IO.DatNamespace LocaleDBPF
		{
			set{}
		}

		public RalroNo.DBPF.IO.DatFile CurrentDBPF
		{
			set{}
		}

		public RalroNo.DBPF.IO.DatNamespace CurrentNamespace
		{
			set{}
		}

		public RalroNo.DBPF.IO.DatNamespaceCollection AllNamespaces
		{
			set{}
		}

		public RalroNo.Plugins.RalroNoPluginType PluginType
		{
			get{return RalroNo.Plugins.RalroNoPluginType.Viewer;}
		}

		#endregion

		#region IRalroNoViewer Members

		public string GameName
		{
			get{return "TS2";}
		}

		public RalroNo.DBPF.IO.TGIMappingSet TGIMap
		{
			get
			{
				RalroNo.DBPF.IO.TGIMapping tgi;
				tgi=new RalroNo.DBPF.IO.TGIMapping();
				// Start and end are equal, so the range matches exactly one type id.
				tgi.tidRange.start = 0x484F5553; // HOUS
				tgi.tidRange.end = 0x484F5553; // HOUS
				RalroNo.DBPF.IO.TGIMappingSet ret = new RalroNo.DBPF.IO.TGIMappingSet();
				ret.Add(tgi);
				return ret;
			}
		}

		public RalroNo.DBPF.IO.DataMapping DataMap
		{
			get{return null;}
		}

		public string BasePath
		{
			get{return null;}
			set{}
		}

		public RalroNo.DBPF.IO.DatSubFile SelectedFile
		{
			set
			{
				m_selFile=value;
				m_selFile.Load();
				// The check compares only the runtime class name, so it can run only after Load
				// has parsed the object; on a mismatch m_selFile already holds the new file while
				// the controls still show the previous values.
				if (m_selFile.FileObject.GetType().Name!="HOUS")
					throw new RalroNo.Plugins.PluginException("Invalid file type.");
				m_fileObject=(RalroNo.Types.TS2.HOUS)m_selFile.FileObject;
				PopulateViewer();
			}
		}

		public System.Windows.Forms.UserControl ViewerInterface
		{
			get{return this;}
		}
		#endregion
		#region Populate Controls
		/// <summary>
		/// Populates the Viewer with the format information from 'fileObject'.
		/// </summary>
		private void PopulateViewer()
		{
		    this.hous = this.m_fileObject;
		    this.header = this.hous.Header;
			// The Version box shows the header's ClassHandler value, not a separate version field.
			this.txtversion.Text = this.header.ClassHandler.ToString();
			this.txtunknown.Text = this.header.Unk.ToString();
		}
		#endregion
	}
}
