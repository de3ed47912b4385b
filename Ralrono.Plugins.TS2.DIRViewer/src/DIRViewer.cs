/*
 * A Windows Forms control that lists every entry of the current archive's directory when the host
 * selects a matching file. The host must set CurrentDBPF before SelectedFile, because selecting a
 * file loads it and then rebuilds the list from m_curDat's directory, not from the selected file's
 * own data. The header's index subtype picks the line format.
 */
using System.Windows.Forms;
using System.Drawing;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;

namespace Ralrono.Plugins.TS2
{
	/// <summary>
	/// a quick and dirty viewer of the DBDF directory, 
	/// useful to note found files or possible locations
	/// of new files using the DirEditor
	/// </summary>
	public class DIRViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		/// <summary>
		/// Set only through CurrentDBPF; PopulateViewer reads its Header and Directory.
		/// </summary>
		private DatFile m_curDat = null;
		private DatSubFile m_selFile = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstdir;
		private System.Windows.Forms.Label label9;

		public DIRViewer()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label9 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lstdir = new System.Windows.Forms.ListBox();
			this.SuspendLayout();

			this.label9.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.label9.Location = new System.Drawing.Point(16, 328);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(200, 16);
			this.label9.TabIndex = 17;
			this.label9.Text = "Plugin Author - June/2005";

			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(496, 24);
			this.label1.TabIndex = 18;
			this.label1.Text = "To Edit the DBDF Directory, please see the directory editor under editors.";
			// 
			// lstdir
			// 
			this.lstdir.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lstdir.Location = new System.Drawing.Point(8, 32);
			this.lstdir.Name = "lstdir";
			this.lstdir.Size = new System.Drawing.Size(488, 290);
			this.lstdir.TabIndex = 19;

			// 
			// DIRViewer
			// 
			this.Controls.Add(this.lstdir);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label9);
			this.Name = "DIRViewer";
			this.Size = new System.Drawing.Size(504, 352);
			this.ResumeLayout(false);
		}

		#region IRalroNoViewer
		public string PluginName
		{
			get
			{
				return "DBDF Viewer";
			}
		}

		public string PluginDescription
		{
			get
			{
				return "Views the DBDF Directory (DIR) file of compressed files for a DBPF Archive.";
			}
		}

		public Icon PluginIcon
		{
			get { return null; }
		}
		#endregion

		#region IRalroNoPlugin
		/// <summary>
		/// Setters with empty bodies here accept and discard the host's value.
		/// </summary>
		public DatNamespace LocaleDBPF
		{
			set {}
		}

		public DatFile CurrentDBPF
		{
			set { m_curDat = value; }
		}

		public DatNamespace CurrentNamespace
		{
			set {}
		}

		public DatNamespaceCollection AllNamespaces
		{
			set {}
		}

		public RalroNoPluginType PluginType
		{
			get { return RalroNoPluginType.Viewer; }
		}

		public string GameName
		{
			get { return "TS2"; }
		}

		public TGIMappingSet TGIMap
		{
			get
			{
				TGIMapping tgi = new TGIMapping();
				// Start and end are equal, so the mapping covers exactly one type ID.
				tgi.tidRange.start = 0xE86B1EEF;
				tgi.tidRange.end = 0xE86B1EEF;

				TGIMappingSet tgiMap = new TGIMappingSet();
				tgiMap.Add(tgi);

				return tgiMap;
			}
		}

		public DataMapping DataMap
		{
			get { return null; }
		}

		public string BasePath
		{
			get { return null; }
			set {}
		}
		#endregion

		#region IRalroNoViewer
		public DatSubFile SelectedFile 
		{
			set 
			{
				m_selFile = value;
				// The file is loaded before PopulateViewer runs; the list itself is built from
				// m_curDat.
				m_selFile.Load();
				this.PopulateViewer();
			}
		}

		public UserControl ViewerInterface
		{
			get { return this; }
		}
		#endregion

		#region Methods
		private void PopulateViewer()
		{
			// Clearing first means each selection replaces the list rather than appending to it;
			// if the subtype is neither SHORT nor LONG, the list stays empty.
			lstdir.Items.Clear();

			// short index: show the REAL values with the TGI of the entry
			if(m_curDat.Header.IndexSubType == (uint)DatIndexSubType.SHORT)
			{
				for(int count = 0; count < m_curDat.Directory.Count; count++)
				{
					DatDirectoryEntry dirEntry = m_curDat.Directory[count];
					lstdir.Items.Add(count+": TGI(R) : " + dirEntry.TGI + ": Size : " + dirEntry.RealSize);
				}
			}

			// long index: show the REAL values with the expanded TGI
			if(m_curDat.Header.IndexSubType == (uint)DatIndexSubType.LONG)
			{
				for(int count = 0; count < m_curDat.Directory.Count; count++)
				{
					DatDirectoryEntry dirEntry = m_curDat.Directory[count];
					// Each ID is padded to eight hex digits, so a type ID of 1 prints as 00000001.
					lstdir.Items.Add(count+": TGI(R) : " + dirEntry.TGI.TypeID.ToString("X8") + "," + dirEntry.TGI.GroupID.ToString("X8") + "," + dirEntry.TGI.InstanceID.ToString("X8") + "," + dirEntry.TGI.ResourceID.ToString("X8") + ": Size : " + dirEntry.RealSize);
				}
			}
		}
		#endregion
	}
}
