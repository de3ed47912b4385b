/*
 * A WinForms user control that a host loads as a viewer plugin to show and edit string tables,
 * matched by the three type IDs in TGIMap. The host sets CurrentDBPF before SelectedFile, which
 * loads the subfile, requires its object to be an STRT and calls PopulateViewer to fill the
 * filename and format and pick a starting language. Choosing a language fills the list from that
 * language's items, and choosing a row copies its item into the text boxes, whose edits are
 * written back to the table and the list and set IsDirty. The flags flagInitialize, flagChangeLang
 * and flagChangeList mute change handlers while the code fills controls itself.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text;

using RalroNo.DBPF.IO;
using RalroNo.Types;
using RalroNo.Types.TS2;

#endregion

namespace RalroNo.Plugins.TS2
{
	#region Control Declaration

	/// <summary>
	/// STR# Viewer Control
	/// </summary>
	public class STRTViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		#region Controls

		private System.Windows.Forms.GroupBox grpData;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.ComboBox cboLang;
		private System.Windows.Forms.Label lblComment;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblLang;
		private System.Windows.Forms.GroupBox grpStrings;
		private System.Windows.Forms.ListView lvStrings;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ColumnHeader colHeadText;
		private System.Windows.Forms.ColumnHeader colHeadComment;
		private System.Windows.Forms.GroupBox grpHash;
		private System.Windows.Forms.Button btnHash;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtIID;
		private System.Windows.Forms.TextBox txtRID;

		#endregion

		#region Variables

		private string m_basePath;

		private DatFile m_curDBPF = null;
		private DatNamespace m_curNSpace = null;
		private DatNamespaceCollection m_allNSpaces;
		private DatSubFile m_file = null;
		/// <summary>
		/// The table being edited, taken from m_file.FileObject by PopulateViewer and shared by
		/// every handler below.
		/// </summary>
		private STRT strt = null;
		/// <summary>
		/// The entry shown in the text boxes, set when a row is selected and written back by the
		/// text handlers.
		/// </summary>
		private STRTItem item;
		/// <summary>
		/// curLang is both the cboLang index and the index into strt.Languages; curItem is both the
		/// list row and the index into that language's Items.
		/// </summary>
		private int curLang;
		private int curItem;
		/// <summary>
		/// True only while PopulateViewer runs, so the filename and format handlers do not write
		/// its own assignments back into the table.
		/// </summary>
		private bool flagInitialize = false;
		private bool flagChangeLang = false;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.Button btnRevert;
		private System.Windows.Forms.ComboBox cboFormat;
		private System.Windows.Forms.Label lblTypeHandler;
		private bool flagChangeList = false;

		#endregion

		/// <summary>
		/// Public Constructor
		/// </summary>
		public STRTViewer()
		{
			InitializeComponent();
		}
		
		#region Component Designer

	    /// <summary>
	    /// Required designer variable.
	    /// </summary>
	    private System.ComponentModel.Container components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
			    if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpHash = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtRID = new System.Windows.Forms.TextBox();
			this.txtIID = new System.Windows.Forms.TextBox();
			this.btnHash = new System.Windows.Forms.Button();
			this.grpStrings = new System.Windows.Forms.GroupBox();
			this.lvStrings = new System.Windows.Forms.ListView();
			this.colHeadText = new System.Windows.Forms.ColumnHeader();
			this.colHeadComment = new System.Windows.Forms.ColumnHeader();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.grpData = new System.Windows.Forms.GroupBox();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.txtText = new System.Windows.Forms.TextBox();
			this.lblComment = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.cboLang = new System.Windows.Forms.ComboBox();
			this.lblLang = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.btnRevert = new System.Windows.Forms.Button();
			this.cboFormat = new System.Windows.Forms.ComboBox();
			this.lblTypeHandler = new System.Windows.Forms.Label();
			this.grpHash.SuspendLayout();
			this.grpStrings.SuspendLayout();
			this.grpData.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpHash
			// 
			this.grpHash.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.grpHash.Controls.Add(this.label2);
			this.grpHash.Controls.Add(this.label1);
			this.grpHash.Controls.Add(this.txtRID);
			this.grpHash.Controls.Add(this.txtIID);
			this.grpHash.Controls.Add(this.btnHash);
			this.grpHash.Enabled = false;
			this.grpHash.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpHash.Location = new System.Drawing.Point(648, 216);
			this.grpHash.Name = "grpHash";
			this.grpHash.Size = new System.Drawing.Size(176, 112);
			this.grpHash.TabIndex = 17;
			this.grpHash.TabStop = false;
			this.grpHash.Text = "Hashed String";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 24);
			this.label2.TabIndex = 21;
			this.label2.Text = "Resource ID";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 24);
			this.label1.TabIndex = 19;
			this.label1.Text = "Instance ID";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtRID
			// 
			this.txtRID.Location = new System.Drawing.Point(88, 80);
			this.txtRID.Name = "txtRID";
			this.txtRID.Size = new System.Drawing.Size(80, 20);
			this.txtRID.TabIndex = 22;
			this.txtRID.Text = "";
			// 
			// txtIID
			// 
			this.txtIID.Location = new System.Drawing.Point(88, 48);
			this.txtIID.Name = "txtIID";
			this.txtIID.Size = new System.Drawing.Size(80, 20);
			this.txtIID.TabIndex = 20;
			this.txtIID.Text = "";
			// 
			// btnHash
			// 
			this.btnHash.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnHash.Location = new System.Drawing.Point(48, 16);
			this.btnHash.Name = "btnHash";
			this.btnHash.Size = new System.Drawing.Size(80, 23);
			this.btnHash.TabIndex = 18;
			this.btnHash.Text = "Hash It";
			this.btnHash.Click += new System.EventHandler(this.btnHash_Click);
			// 
			// grpStrings
			// 
			this.grpStrings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.grpStrings.Controls.Add(this.lvStrings);
			this.grpStrings.Controls.Add(this.btnRemove);
			this.grpStrings.Controls.Add(this.btnAdd);
			this.grpStrings.Enabled = false;
			this.grpStrings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpStrings.Location = new System.Drawing.Point(8, 72);
			this.grpStrings.Name = "grpStrings";
			this.grpStrings.Size = new System.Drawing.Size(816, 136);
			this.grpStrings.TabIndex = 8;
			this.grpStrings.TabStop = false;
			this.grpStrings.Text = "Strings";
			// 
			// lvStrings
			// 
			this.lvStrings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.lvStrings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colHeadText,
																						 this.colHeadComment});
			this.lvStrings.FullRowSelect = true;
			this.lvStrings.GridLines = true;
			this.lvStrings.HideSelection = false;
			this.lvStrings.Location = new System.Drawing.Point(8, 16);
			this.lvStrings.Name = "lvStrings";
			this.lvStrings.Size = new System.Drawing.Size(728, 112);
			this.lvStrings.TabIndex = 9;
			this.lvStrings.View = System.Windows.Forms.View.Details;
			this.lvStrings.SelectedIndexChanged += new System.EventHandler(this.lvStrings_SelectedIndexChanged);
			// 
			// colHeadText
			// 
			this.colHeadText.Text = "Text";
			this.colHeadText.Width = 335;
			// 
			// colHeadComment
			// 
			this.colHeadComment.Text = "Comment";
			this.colHeadComment.Width = 366;
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRemove.Location = new System.Drawing.Point(744, 48);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(64, 23);
			this.btnRemove.TabIndex = 11;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAdd.Location = new System.Drawing.Point(744, 16);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(64, 23);
			this.btnAdd.TabIndex = 10;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// grpData
			// 
			this.grpData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.grpData.Controls.Add(this.txtComment);
			this.grpData.Controls.Add(this.txtText);
			this.grpData.Controls.Add(this.lblComment);
			this.grpData.Controls.Add(this.lblText);
			this.grpData.Enabled = false;
			this.grpData.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpData.Location = new System.Drawing.Point(8, 216);
			this.grpData.Name = "grpData";
			this.grpData.Size = new System.Drawing.Size(632, 112);
			this.grpData.TabIndex = 12;
			this.grpData.TabStop = false;
			this.grpData.Text = "Data";
			// 
			// txtComment
			// 
			this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtComment.Location = new System.Drawing.Point(64, 64);
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.Size = new System.Drawing.Size(560, 40);
			this.txtComment.TabIndex = 16;
			this.txtComment.Text = "";
			this.txtComment.TextChanged += new System.EventHandler(this.txtComment_TextChanged);
			// 
			// txtText
			// 
			this.txtText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtText.Location = new System.Drawing.Point(64, 16);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(560, 40);
			this.txtText.TabIndex = 14;
			this.txtText.Text = "";
			this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// lblComment
			// 
			this.lblComment.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.lblComment.Location = new System.Drawing.Point(8, 64);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(56, 16);
			this.lblComment.TabIndex = 15;
			this.lblComment.Text = "Comment";
			this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(8, 16);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(56, 16);
			this.lblText.TabIndex = 13;
			this.lblText.Text = "Text";
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboLang
			// 
			this.cboLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLang.Items.AddRange(new object[] {
														 "Unused (Default)",
														 "English (US)",
														 "English (UK)",
														 "French",
														 "German",
														 "Italian",
														 "Spanish",
														 "Dutch",
														 "Danish",
														 "Swedish",
														 "Norwegian",
														 "Finnish",
														 "Hebrew",
														 "Russian",
														 "Portuguese",
														 "Japanese",
														 "Polish",
														 "Simplified Chinese",
														 "Traditional Chinese",
														 "Thai",
														 "Korean",
														 "Hindi",
														 "Arabic",
														 "Bulgarian",
														 "Cyrillic",
														 "Ukranian",
														 "Czech",
														 "Greek",
														 "Hungarian",
														 "Icelandic",
														 "Romanian",
														 "Latin",
														 "Slovak",
														 "Albanian",
														 "Turkish",
														 "Brazillian Portugese",
														 "Swiss French",
														 "Canadian French",
														 "Belgian French",
														 "Swiss German",
														 "Swiss Italian",
														 "Belgian Dutch",
														 "Mexican Spanish",
														 "Tagalog",
														 "Vietnamese"});
			this.cboLang.Location = new System.Drawing.Point(88, 40);
			this.cboLang.Name = "cboLang";
			this.cboLang.Size = new System.Drawing.Size(120, 21);
			this.cboLang.TabIndex = 7;
			this.cboLang.SelectedIndexChanged += new System.EventHandler(this.cboLang_SelectedIndexChanged);
			// 
			// lblLang
			// 
			this.lblLang.Location = new System.Drawing.Point(8, 40);
			this.lblLang.Name = "lblLang";
			this.lblLang.Size = new System.Drawing.Size(56, 24);
			this.lblLang.TabIndex = 6;
			this.lblLang.Text = "Language";
			this.lblLang.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblName.Location = new System.Drawing.Point(8, 8);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(56, 24);
			this.lblName.TabIndex = 18;
			this.lblName.Text = "Filename";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFilename
			// 
			this.txtFilename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtFilename.Location = new System.Drawing.Point(88, 8);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(448, 20);
			this.txtFilename.TabIndex = 19;
			this.txtFilename.Text = "";
			this.txtFilename.TextChanged += new System.EventHandler(this.txtFilename_TextChanged);
			// 
			// btnRevert
			// 
			this.btnRevert.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnRevert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRevert.Location = new System.Drawing.Point(744, 8);
			this.btnRevert.Name = "btnRevert";
			this.btnRevert.TabIndex = 20;
			this.btnRevert.Text = "Revert";
			this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
			// 
			// cboFormat
			// 
			this.cboFormat.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFormat.Enabled = false;
			this.cboFormat.Items.AddRange(new object[] {
														   "Type 0",
														   "FFFF",
														   "FEFF",
														   "FDFF",
														   "FCFF",
														   "F6FF"});
			this.cboFormat.Location = new System.Drawing.Point(640, 8);
			this.cboFormat.Name = "cboFormat";
			this.cboFormat.Size = new System.Drawing.Size(64, 21);
			this.cboFormat.TabIndex = 22;
			this.cboFormat.SelectedIndexChanged += new System.EventHandler(this.cboFormat_SelectedIndexChanged);
			// 
			// lblTypeHandler
			// 
			this.lblTypeHandler.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblTypeHandler.Location = new System.Drawing.Point(560, 8);
			this.lblTypeHandler.Name = "lblTypeHandler";
			this.lblTypeHandler.Size = new System.Drawing.Size(72, 24);
			this.lblTypeHandler.TabIndex = 21;
			this.lblTypeHandler.Text = "Format Code";
			this.lblTypeHandler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// STRTViewer
			// 
			this.Controls.Add(this.lblLang);
			this.Controls.Add(this.cboFormat);
			this.Controls.Add(this.lblTypeHandler);
			this.Controls.Add(this.btnRevert);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtFilename);
			this.Controls.Add(this.cboLang);
			this.Controls.Add(this.grpStrings);
			this.Controls.Add(this.grpData);
			this.Controls.Add(this.grpHash);
			this.Name = "STRTViewer";
			this.Size = new System.Drawing.Size(832, 336);
			this.grpHash.ResumeLayout(false);
			this.grpStrings.ResumeLayout(false);
			this.grpData.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region IRalroNoPlugin Properties

		/// <summary>
		/// Sets the Locales namespace (not used by this plugin)
		/// </summary>
		public DatNamespace LocaleDBPF
		{
			// The value is ignored.
			set
			{
				// do nothing, this plugin doesn't support this
			}
		}

		/// <summary>
		/// Sets the current DatFile for operations
		/// </summary>
		public DatFile CurrentDBPF
		{
			set
			{
				m_curDBPF = value;
			}
		}

		/// <summary>
		/// Gets a description of the plugin
		/// </summary>
		public string PluginDescription
		{
			get
			{
				return "Provides a simple viewer and editor for the TS2 STR#, CTSS, and TTAs filetypes.";
			}
		}

		/// <summary>
		/// Sets the cache of all the current namespaces
		/// </summary>
		public DatNamespaceCollection AllNamespaces
		{
			set
			{
				m_allNSpaces = value;
			}
		}

		/// <summary>
		/// Sets the Current DatFile namespace
		/// </summary>
		public DatNamespace CurrentNamespace
		{
			set
			{
				m_curNSpace = value;
			}
		}

		/// <summary>
		/// Gets the Plugin's icon
		/// </summary>
		public Icon PluginIcon
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the type of this plugin
		/// </summary>
		public RalroNoPluginType PluginType
		{
			get { return RalroNoPluginType.Viewer; }
		}

		/// <summary>
		/// Gets the name of this plugin
		/// </summary>
		public string PluginName
		{
			get
			{
				return "String Viewer";
			}
		}

		/// <summary>
		/// Gets or sets the plugins base path
		/// </summary>
		public string BasePath
		{
			get { return m_basePath; }
			set { m_basePath = value; }
		}

		/// <summary>
		/// Gets a TGI mapping for this plugin
		/// </summary>
		public TGIMappingSet TGIMap
		{
			get
			{
				TGIMapping tgiStr = new TGIMapping();
				// Each mapping has equal start and end, so it matches exactly one type ID.
				tgiStr.tidRange.start = 0x53545223u;
				tgiStr.tidRange.end = 0x53545223u;

				TGIMapping tgiTtas = new TGIMapping();
				tgiTtas.tidRange.start = 0x54544173u;
				tgiTtas.tidRange.end = 0x54544173u;

				TGIMapping tgiCtss = new TGIMapping();
				tgiCtss.tidRange.start = 0x43545353u;
				tgiCtss.tidRange.end = 0x43545353u;

				TGIMappingSet map = new TGIMappingSet();
				map.Add(tgiStr);
				map.Add(tgiTtas);
				map.Add(tgiCtss);

				return map;
			}
		}

		/// <summary>
		/// Gets the datamapping for this plugin
		/// </summary>
		public DataMapping DataMap
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the game name for this plugin
		/// </summary>
		public string GameName
		{
			get { return "TS2"; }
		}

		/// <summary>
		/// Sets the selected file
		/// </summary>
		public DatSubFile SelectedFile
		{
			set
			{
				DatSubFile file = value;
				// Reads m_curDBPF, so CurrentDBPF must have been set before a file is selected.
				DatIndexEntry idxEntry = m_curDBPF.Index[file.IndexID];

				// Loads on demand so FileObject exists before the type check below.
				if (file.IsLoaded == false) file.Load();

				m_file = file;

				// An exact type comparison, so only STRT itself is accepted, not a type derived
				// from it.
				if (m_file.FileObject.GetType() != typeof(STRT))
					throw new PluginException("Invalid file type.");

				PopulateViewer();
			}
		}

		/// <summary>
		/// Returns the UserControl this plugin wants to to load
		/// It can't be a form, since it'll just be loaded into a panel.
		/// </summary>
		public UserControl ViewerInterface
		{
			get
			{
				// Returns this control so the host can place it in its panel.
				return this;
			}
		}

		/// <summary>
		/// Populates the controls with information of the current file
		/// </summary>
		private void PopulateViewer()
		{
			flagInitialize = true;
			strt = (STRT)m_file.FileObject;

			grpStrings.Enabled = false;
			grpData.Enabled = false;
			grpHash.Enabled = false;

			// Clearing to -1 first makes the assignment in the switch raise
			// cboLang_SelectedIndexChanged even when it picks the same index as before; that
			// handler does not check flagInitialize, so it fills the list here.
			cboLang.SelectedIndex = -1;
			lvStrings.Items.Clear();

			txtFilename.Text = strt.Filename;
			// Formats 0xFFFF and 0xFFFE show only language 0 and lock the combo; 0xFFFD, 0xFFFC
			// and 0xFFF6 start at language 1 and allow others; any other value shows "Type 0".
			// Example: Format 0xFFFD selects format index 3 and language 1, so the list fills from
			// Languages[1].
			switch (strt.Header.Format)
			{
				case 0xFFFF:
					cboFormat.SelectedIndex = 1;
					cboLang.SelectedIndex = 0;
					cboLang.Enabled = false;
					break;
				case 0xFFFE:
					cboFormat.SelectedIndex = 2;
					cboLang.SelectedIndex = 0;
					cboLang.Enabled = false;
					break;
				case 0xFFFD:
					cboFormat.SelectedIndex = 3;
					cboLang.SelectedIndex = 1;
					cboLang.Enabled = true;
					break;
				case 0xFFFC:
					cboFormat.SelectedIndex = 4;
					cboLang.SelectedIndex = 1;
					cboLang.Enabled = true;
					break;
				case 0xFFF6:
					cboFormat.SelectedIndex = 5;
					cboLang.SelectedIndex = 1;
					cboLang.Enabled = true;
					break;
				default:
					cboFormat.SelectedIndex = 0;
					cboLang.SelectedIndex = 0;
					cboLang.Enabled = false;
					break;
			}
			flagInitialize = false;
		}

		#endregion

		#region Events

		/// <summary>
		/// Changes the filename
		/// </summary>
		private void txtFilename_TextChanged(object sender, System.EventArgs e)
		{
			if (!flagInitialize)
				strt.Filename = txtFilename.Text;
		}

		/// <summary>
		/// Changes the table format
		/// </summary>
		private void cboFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index -1 means nothing is selected and is skipped.
			if (!flagInitialize && cboFormat.SelectedIndex > -1)
			{
				switch (cboFormat.SelectedIndex)
				{
					// Sets Format from the first two bytes BitConverter returns for ItemCnt.
					// Example: ItemCnt 5 on a little-endian machine gives bytes 05 00, so Format
					// becomes 5.
					case 0:
						byte[] type = new byte[2];
						type = BitConverter.GetBytes(strt.Header.ItemCnt);

						strt.Header.Format = (ushort)((type[1] * 256) + type[0]);
						break;
					case 1:
						strt.Header.Format = (ushort)0xFFFF;
						break;
					case 2:
						strt.Header.Format = (ushort)0xFFFE;
						break;
					case 3:
						strt.Header.Format = (ushort)0xFFFD;
						break;
					case 4:
						strt.Header.Format = (ushort)0xFFFC;
						break;
				}
				strt.IsDirty = true;
			}
		}

		/// <summary>
		/// Changes the language string table being displayed and assigns the new string table items to the listview
		/// </summary>
		private void cboLang_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cboLang.SelectedIndex > -1)
			{
				// Keeps lvStrings_SelectedIndexChanged from loading an item while the list is
				// cleared and rebuilt.
				flagChangeLang = true;

				curLang = cboLang.SelectedIndex;
				lvStrings.Items.Clear();

				foreach(STRTItem si in strt.Languages[curLang].Items)
				{
					ListViewItem lsvItem = new ListViewItem();
					lsvItem.Text = si.Text;

					lsvItem.SubItems.Add(si.Comment);
					lvStrings.Items.Add(lsvItem);
				}

				// No row is selected in the rebuilt list, so the data and hash groups stay
				// disabled until one is picked.
				grpStrings.Enabled = true;
				grpData.Enabled = false;
				grpHash.Enabled = false;
				flagChangeLang = false;
			}
		}

		/// <summary>
		/// Updates text value of the string table at the currently selected index
		/// </summary>
		private void lvStrings_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!flagChangeLang && lvStrings.SelectedIndices.Count > 0)
			{
				// Stops the text boxes' change handlers from writing the values just loaded back
				// into the table.
				flagChangeList = true;
				
				curItem = lvStrings.SelectedIndices[0];

				// Guards against a row index beyond the current language's item count.
				if (curItem < strt.Languages[curLang].Items.Count)
				{
					item = strt.Languages[curLang].Items[curItem];
					txtText.Text = item.Text;
					txtComment.Text = item.Comment;
					grpData.Enabled = true;
					grpHash.Enabled = true;

					// Cleared so the boxes never show the hash of a previously selected string.
					txtIID.Text = "";
					txtRID.Text = "";
				}
				flagChangeList = false;
			}
		}

		/// <summary>
		/// Adds a new string to the list
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// This local shadows the field item; the field is set only when the new row is
			// selected at the end, which raises lvStrings_SelectedIndexChanged and loads the new
			// entry into the boxes.
			STRTItem item = new STRTItem();
			item.Language = (byte)curLang;

			strt.Languages[curLang].Items.Add(item);
			strt.IsDirty = true;

			ListViewItem lsvItem = new ListViewItem();
			lsvItem.Text = item.Text;
			lsvItem.SubItems.Add(item.Comment);

			lvStrings.Items.Add(lsvItem);
			lvStrings.Items[lvStrings.Items.Count-1].Selected = true;
		}

		/// <summary>
		/// Removes the selected string from the list
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if (lvStrings.SelectedIndices.Count > 0)
			{
				// Removes by curItem rather than the live selection, so the table and the list
				// stay in step only while curItem matches the selected row. The data boxes still
				// show the removed entry, so they are disabled until another row is picked.
				strt.Languages[curLang].Items.RemoveAt(curItem);
				strt.IsDirty = true;
				lvStrings.Items.RemoveAt(curItem);
				grpData.Enabled = false;
				grpHash.Enabled = false;
			}
		}

		/// <summary>
		/// Sets the (new) text value
		/// </summary>
		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
			if (!flagChangeList)
			{
				// Edits the selected entry, stores it back at curItem, then updates the row text
				// to match.
				item.Text = txtText.Text;
				strt.Languages[curLang].Items[curItem] = item;
				// Marks the table changed, so the package saves it.
				strt.IsDirty = true;

				lvStrings.Items[curItem].Text = item.Text;
			}
		}

		/// <summary>
		/// Sets the (new) comment value
		/// </summary>
		private void txtComment_TextChanged(object sender, System.EventArgs e)
		{
			// The comment is SubItems[1] because SubItems[0] holds the row text.
			if (!flagChangeList)
			{
				item.Comment = txtComment.Text;
				strt.Languages[curLang].Items[curItem] = item;
				strt.IsDirty = true;

				lvStrings.Items[curItem].SubItems[1].Text = item.Comment;
			}
		}

		/// <summary>
		/// Get the IID and RID for the current string
		/// </summary>
		private void btnHash_Click(object sender, System.EventArgs e)
		{
			string t = "";
			// For text starting with "#", only the part after the first "!" is hashed. Example:
			// "#abc!Hello" has "!" at 4, so Substring(5, 10 - 4 - 1) gives "Hello". With no "!",
			// IndexOf returns -1 and the whole text, "#" included, is hashed.
			if (txtText.Text.StartsWith("#"))
			{
				int index = txtText.Text.IndexOf("!");
				t = txtText.Text.Substring(index + 1, txtText.Text.Length - index - 1);
			}
			else
				t = txtText.Text;

			// Lowercased before hashing; Encoding.ASCII turns any non-ASCII character into '?'.
			t = t.ToLower();

			byte[] tmp = new byte[t.Length];
			tmp = Encoding.ASCII.GetBytes(t);

			// Both hashes are shown as eight hex digits after a "0x" prefix.
			txtIID.Text = "0x" + CRCHash.GenerateCRC24_TS2(tmp).ToString("X8");
			txtRID.Text = "0x" + CRCHash.GenerateCRC32_TS2(tmp).ToString("X8");
		}

		/// <summary>
		/// Revert the view back to the original, unsaved data
		/// </summary>
		private void btnRevert_Click(object sender, System.EventArgs e)
		{
			// The second button, Cancel, is the default, so pressing Enter does not revert.
			DialogResult result = MessageBox.Show(this, "File will revert to the last saved instance and all changes will be lost. Continue?", "Revert to last save", 
												  MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

			if (result == DialogResult.OK)
			{
				STRT tmp = new STRT();

				// A fresh STRT is parsed from the current table's RawData and replaces FileObject;
				// PopulateViewer then rebinds strt to it and rebuilds every control.
				tmp.Load(strt.RawData);
				m_file.FileObject = tmp;

				PopulateViewer();
			}
		}

		#endregion
	}

	#endregion
}
