/*
 * Shows and edits the text of one type of packed sub-file in a WinForms control. The host hands
 * over a sub-file through SelectedFile. That setter loads it, checks its type, keeps it as an
 * LTEXT and fills the text box through LoadFile. Save copies the box's text back into that object,
 * sets its length and saves it. Reload refills the box from the object, which drops unsaved edits.
 * Both buttons need SelectedFile to have been set first, since they read the kept object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Types.SC4;

namespace RalroNo.Plugins.SC4
{
	public class LTEXTViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		private Button btnSave;
		private Button btnReload;
		private TextBox txtData;
		private Label lblLength;
		
		private string m_basePath;
		private DatSubFile m_selFile;
		private LTEXT m_fileObject;
		private DatFile m_currFile;
		
		public LTEXTViewer()
		{
			InitializeComponent();
		}
		
		#region IRalroNoPlugin Members

		public string PluginName
		{
			get{return "LTEXT Viewer";}
		}
		
		public string PluginDescription
		{
			get{return "Provides the capability to view LTEXT files";}
		}
		
		public System.Drawing.Icon PluginIcon
		{
			get{return null;}
		}
		
		public DatNamespace LocaleDBPF
		{
			set {}
		}
		
		public DatFile CurrentDBPF
		{
			// Only this setter keeps its value; the namespace setters around it discard theirs.
			set { m_currFile = value; }
		}
		
		public DatNamespace CurrentNamespace
		{
			set {}
		}
		
		public DatNamespaceCollection AllNamespaces
		{
			set {}
		}
		
		#endregion
		
		#region IRalroNoPlugin Malformed Implementation
		
		public RalroNoPluginType PluginType
		{
			get{return RalroNoPluginType.Viewer;}
		}

		public string GameName
		{
			get{return "SC4";}
		}

		public TGIMappingSet TGIMap
		{
			get{
				// A new set holding this single mapping is built on every read.
				TGIMapping t = new TGIMapping();
				
				t.iidRange.start = uint.MinValue;
				t.iidRange.end = uint.MaxValue;
				
				t.gidRange.start = uint.MinValue;
				t.gidRange.end = uint.MaxValue;
				
				// Only this one type id maps here; any group or instance matches.
				t.tidRange.start = 0x2026960B;
				t.tidRange.end = 0x2026960B;
				
				TGIMappingSet r = new TGIMappingSet();
				r.Add(t);
				
				return r;
				}
		}
		
		public DataMapping DataMap
		{
			get{return null;}
		}
		#endregion

		#region IRalroNoViewer Members

		public string BasePath
		{
			get { return m_basePath; }
			set { m_basePath = value; }
		}

		public DatSubFile SelectedFile
		{
			set {
				m_selFile = value;
				// Load must run before FileObject is read.
				m_selFile.Load();
				Type t = m_selFile.FileObject.GetType();

				// The check compares only the simple type name, so it accepts any class called
				// LTEXT; the cast below still throws if that class is not this LTEXT. On
				// rejection, m_selFile already holds the new file but m_fileObject keeps the
				// previous one.
				if (t.Name != "LTEXT")
					throw new PluginException("Invalid file type.");

				m_fileObject = (LTEXT)m_selFile.FileObject;

				LoadFile();
				}
		}

		/// <summary>
		/// The plugin is its own viewer, so the host shows this control directly.
		/// </summary>
		public UserControl ViewerInterface
		{
			get { return this; }
		}

		#endregion
		
		private void InitializeComponent()
		{
			this.lblLength = new System.Windows.Forms.Label();
			this.txtData = new System.Windows.Forms.TextBox();
			this.btnReload = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblLength
			// 
			this.lblLength.Location = new System.Drawing.Point(264, 8);
			this.lblLength.Name = "lblLength";
			this.lblLength.Size = new System.Drawing.Size(168, 24);
			this.lblLength.TabIndex = 2;
			this.lblLength.Text = "Data Length: 0 characters";
			// 
			// txtData
			// 
			this.txtData.Location = new System.Drawing.Point(0, 40);
			this.txtData.Multiline = true;
			this.txtData.Name = "txtData";
			this.txtData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtData.Size = new System.Drawing.Size(656, 368);
			this.txtData.TabIndex = 3;
			this.txtData.Text = "";
			this.txtData.TextChanged += new System.EventHandler(this.LengthUpdate);
			// 
			// btnReload
			// 
			this.btnReload.Location = new System.Drawing.Point(120, 8);
			this.btnReload.Name = "btnReload";
			this.btnReload.Size = new System.Drawing.Size(88, 24);
			this.btnReload.TabIndex = 1;
			this.btnReload.Text = "Reload Data";
			this.btnReload.Click += new System.EventHandler(this.BtnReloadClick);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(8, 8);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(88, 24);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Save Changes";
			this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
			// 
			// LTEXTViewer
			// 
			this.Controls.Add(this.txtData);
			this.Controls.Add(this.lblLength);
			this.Controls.Add(this.btnReload);
			this.Controls.Add(this.btnSave);
			this.Name = "LTEXTViewer";
			this.Size = new System.Drawing.Size(616, 424);
			this.ResumeLayout(false);
		}
		
		void BtnSaveClick(object sender, EventArgs e)
		{
			SaveFile();
		}
		
		void BtnReloadClick(object sender, EventArgs e)
		{
			LoadFile();
		}
		
		void LengthUpdate(object sender, EventArgs e)
		{
			// Counts characters as typed, so "abc" gives "Data Length: 3 characters".
			lblLength.Text = "Data Length: " + txtData.Text.Length + " characters";
		}
		
		public void SaveFile()
		{
			// Before SelectedFile has been set, m_fileObject is null and this line throws.
			m_fileObject.Data = txtData.Text;
			// Length counts characters and must be set before Save.
			m_fileObject.Length = m_fileObject.Data.Length;
			
			m_fileObject.Save();
		}

		public void LoadFile()
		{
			// Reads the kept object rather than the sub-file, so after SaveFile a reload shows the
			// saved text.
			txtData.Text = m_fileObject.Data;
			// The assignment above already fired LengthUpdate; this overwrites that count with the
			// stored Length field.
			lblLength.Text = "Data Length: " + m_fileObject.Length + " characters";
		}
	}
}
