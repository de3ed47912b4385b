/*
 * A Windows Forms plugin control that lists and edits the entries of a resource index subfile
 * (`RIDX`). The host must set `CurrentDBPF` before `SelectedFile`, because the `SelectedFile`
 * setter reads `m_curDBPF.Index`. That setter loads the subfile, keeps its raw bytes for Revert,
 * builds the type-name dictionary on first use and fills the list. Values typed in the side boxes
 * are checked as hex, then written to both the focused list row and the entry at the selected
 * index. Add, insert, delete and move operations change `skin.Entries` and `listView1` together,
 * so that row n of the list always shows entry n.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2
{
	public class SKINViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		//Fields
		private string m_basePath;
		private DatFile m_curDBPF;
		private DatNamespace m_curNSpace;
		private DatNamespaceCollection m_allNSpaces;
		/// <summary>
		/// The index being edited; `listView1` rows are kept at the same positions as its
		/// `Entries`.
		/// </summary>
		private RIDX skin;
		private DatSubFile m_file;
		/// <summary>
		/// Maps an eight-digit hex type id string to a type name from the config file; built once,
		/// on the first `SelectedFile`.
		/// </summary>
		private ListDictionary typedict;
		/// <summary>
		/// Raw bytes of the index taken when it was selected; Revert rebuilds the index from these
		/// bytes.
		/// </summary>
		private byte[] backup;
		#region controls
		private System.Windows.Forms.TextBox IndexType;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader TypeID;
		private System.Windows.Forms.ColumnHeader GroupID;
		private System.Windows.Forms.ColumnHeader instanceID;
		private System.Windows.Forms.ColumnHeader UnknownID;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox id;
		private System.Windows.Forms.ColumnHeader ftDiscription;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox tb_tid;
		private System.Windows.Forms.TextBox tb_gid;
		private System.Windows.Forms.TextBox tb_iid;
		private System.Windows.Forms.TextBox tb_rid;
		private System.Windows.Forms.Button btn_discard;
		private System.Windows.Forms.Button btn_insert;
		private System.Windows.Forms.Button btn_up;
		private System.Windows.Forms.Button btn_dn;
		private System.Windows.Forms.Button btn_add;
		private System.Windows.Forms.Button btn_del;
		private System.Windows.Forms.ColumnHeader Index;
		private System.Windows.Forms.Label label1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
		//Constructors
		public SKINViewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		//Destructors
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if ( components != null ) 
					components.Dispose();

			base.Dispose(disposing);
		}
		//Methods
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("");
			this.IndexType = new System.Windows.Forms.TextBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.TypeID = new System.Windows.Forms.ColumnHeader();
			this.GroupID = new System.Windows.Forms.ColumnHeader();
			this.instanceID = new System.Windows.Forms.ColumnHeader();
			this.UnknownID = new System.Windows.Forms.ColumnHeader();
			this.ftDiscription = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.id = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tb_tid = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tb_gid = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.tb_iid = new System.Windows.Forms.TextBox();
			this.tb_rid = new System.Windows.Forms.TextBox();
			this.btn_discard = new System.Windows.Forms.Button();
			this.btn_insert = new System.Windows.Forms.Button();
			this.btn_up = new System.Windows.Forms.Button();
			this.btn_dn = new System.Windows.Forms.Button();
			this.btn_add = new System.Windows.Forms.Button();
			this.btn_del = new System.Windows.Forms.Button();
			this.Index = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// IndexType
			// 
			this.IndexType.Location = new System.Drawing.Point(240, 8);
			this.IndexType.MaxLength = 1;
			this.IndexType.Name = "IndexType";
			this.IndexType.ReadOnly = true;
			this.IndexType.Size = new System.Drawing.Size(16, 20);
			this.IndexType.TabIndex = 3;
			this.IndexType.Text = "";
			this.IndexType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.IndexType.Validating += new System.ComponentModel.CancelEventHandler(this.hex_Validating);
			// 
			// listView1
			// 
			this.listView1.AllowColumnReorder = true;
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.TypeID,
																						this.GroupID,
																						this.instanceID,
																						this.UnknownID,
																						this.ftDiscription,
																						this.Index});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																					  listViewItem1});
			this.listView1.Location = new System.Drawing.Point(8, 32);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(624, 256);
			this.listView1.TabIndex = 1;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			// 
			// TypeID
			// 
			this.TypeID.Text = "Type ID";
			this.TypeID.Width = 100;
			// 
			// GroupID
			// 
			this.GroupID.Text = "Group ID";
			this.GroupID.Width = 99;
			// 
			// instanceID
			// 
			this.instanceID.Text = "Instance ID";
			this.instanceID.Width = 103;
			// 
			// UnknownID
			// 
			this.UnknownID.Text = "Resource ID";
			this.UnknownID.Width = 94;
			// 
			// ftDiscription
			// 
			this.ftDiscription.Text = "File Type Discription";
			this.ftDiscription.Width = 184;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(160, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Class Handler:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "TypeHandler:";
			// 
			// id
			// 
			this.id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.id.Location = new System.Drawing.Point(88, 8);
			this.id.MaxLength = 8;
			this.id.Name = "id";
			this.id.ReadOnly = true;
			this.id.Size = new System.Drawing.Size(64, 20);
			this.id.TabIndex = 2;
			this.id.Text = "";
			this.id.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.id.Validating += new System.ComponentModel.CancelEventHandler(this.hex_Validating);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(656, 16);
			this.label3.Name = "label3";
			this.label3.TabIndex = 0;
			this.label3.Text = "Type ID";
			// 
			// tb_tid
			// 
			this.tb_tid.Location = new System.Drawing.Point(656, 32);
			this.tb_tid.Name = "tb_tid";
			this.tb_tid.TabIndex = 4;
			this.tb_tid.Text = "";
			this.tb_tid.Validating += new System.ComponentModel.CancelEventHandler(this.hex_Validating);
			this.tb_tid.Validated += new System.EventHandler(this.validatedEntry);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(656, 56);
			this.label4.Name = "label4";
			this.label4.TabIndex = 0;
			this.label4.Text = "Group ID";
			// 
			// tb_gid
			// 
			this.tb_gid.Location = new System.Drawing.Point(656, 72);
			this.tb_gid.Name = "tb_gid";
			this.tb_gid.TabIndex = 5;
			this.tb_gid.Text = "";
			this.tb_gid.Validating += new System.ComponentModel.CancelEventHandler(this.hex_Validating);
			this.tb_gid.Validated += new System.EventHandler(this.validatedEntry);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(656, 96);
			this.label5.Name = "label5";
			this.label5.TabIndex = 0;
			this.label5.Text = "Instance ID";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(656, 136);
			this.label6.Name = "label6";
			this.label6.TabIndex = 0;
			this.label6.Text = "Resource ID";
			// 
			// tb_iid
			// 
			this.tb_iid.Location = new System.Drawing.Point(656, 112);
			this.tb_iid.Name = "tb_iid";
			this.tb_iid.TabIndex = 6;
			this.tb_iid.Text = "";
			this.tb_iid.Validating += new System.ComponentModel.CancelEventHandler(this.hex_Validating);
			this.tb_iid.Validated += new System.EventHandler(this.validatedEntry);
			// 
			// tb_rid
			// 
			this.tb_rid.Location = new System.Drawing.Point(656, 152);
			this.tb_rid.Name = "tb_rid";
			this.tb_rid.TabIndex = 7;
			this.tb_rid.Text = "";
			this.tb_rid.Validating += new System.ComponentModel.CancelEventHandler(this.hex_Validating);
			this.tb_rid.Validated += new System.EventHandler(this.validatedEntry);
			// 
			// btn_discard
			// 
			this.btn_discard.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn_discard.Location = new System.Drawing.Point(656, 208);
			this.btn_discard.Name = "btn_discard";
			this.btn_discard.Size = new System.Drawing.Size(104, 23);
			this.btn_discard.TabIndex = 9;
			this.btn_discard.Text = "Revert";
			this.btn_discard.Click += new System.EventHandler(this.btn_discard_Click);
			// 
			// btn_insert
			// 
			this.btn_insert.Enabled = false;
			this.btn_insert.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn_insert.Location = new System.Drawing.Point(352, 8);
			this.btn_insert.Name = "btn_insert";
			this.btn_insert.Size = new System.Drawing.Size(72, 23);
			this.btn_insert.TabIndex = 10;
			this.btn_insert.Text = "Insert Row";
			this.btn_insert.Click += new System.EventHandler(this.btn_insert_Click);
			// 
			// btn_up
			// 
			this.btn_up.Enabled = false;
			this.btn_up.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn_up.Location = new System.Drawing.Point(504, 8);
			this.btn_up.Name = "btn_up";
			this.btn_up.Size = new System.Drawing.Size(64, 23);
			this.btn_up.TabIndex = 11;
			this.btn_up.Text = "Move Up";
			this.btn_up.Click += new System.EventHandler(this.btn_up_Click);
			// 
			// btn_dn
			// 
			this.btn_dn.Enabled = false;
			this.btn_dn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn_dn.Location = new System.Drawing.Point(568, 8);
			this.btn_dn.Name = "btn_dn";
			this.btn_dn.Size = new System.Drawing.Size(64, 23);
			this.btn_dn.TabIndex = 12;
			this.btn_dn.Text = "Move Dn";
			this.btn_dn.Click += new System.EventHandler(this.btn_dn_Click);
			// 
			// btn_add
			// 
			this.btn_add.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn_add.Location = new System.Drawing.Point(280, 8);
			this.btn_add.Name = "btn_add";
			this.btn_add.TabIndex = 13;
			this.btn_add.Text = "Add Row";
			this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
			// 
			// btn_del
			// 
			this.btn_del.Enabled = false;
			this.btn_del.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn_del.Location = new System.Drawing.Point(424, 8);
			this.btn_del.Name = "btn_del";
			this.btn_del.TabIndex = 14;
			this.btn_del.Text = "Delete Row";
			this.btn_del.Click += new System.EventHandler(this.btn_del_Click);
			// 
			// Index
			// 
			this.Index.Text = "Index";
			this.Index.Width = 40;
			// 
			// SKINViewer
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btn_del,
																		  this.btn_add,
																		  this.btn_dn,
																		  this.btn_up,
																		  this.btn_insert,
																		  this.btn_discard,
																		  this.tb_rid,
																		  this.tb_iid,
																		  this.label6,
																		  this.label5,
																		  this.tb_gid,
																		  this.label4,
																		  this.tb_tid,
																		  this.label3,
																		  this.id,
																		  this.label2,
																		  this.label1,
																		  this.listView1,
																		  this.IndexType});
			this.Name = "SKINViewer";
			this.Size = new System.Drawing.Size(784, 296);
			this.ResumeLayout(false);

		}
		#endregion

		#region Interface implementation
		public DatNamespace LocaleDBPF
		{
			set
			{
				//no locale
			}
		}

		public DatFile CurrentDBPF
		{
			set
			{
				m_curDBPF = value;
			}
		}

		public string PluginDescription
		{
			get
			{
				return "Provides a simple viewer for the TS2 Resource Index filetype";
			}
		}

		public DatNamespaceCollection AllNamespaces
		{
			set
			{
				m_allNSpaces = value;
			}
		}

		public DatNamespace CurrentNamespace
		{
			set
			{
				m_curNSpace = value;
			}
		}

		public System.Drawing.Icon PluginIcon
		{
			get
			{
				return null;	//plugin has no icon of its own
			}
		}

		public RalroNoPluginType PluginType	//this is obviously a viewer
		{
			get
			{
				return RalroNoPluginType.Viewer;
			}
		}

		public string PluginName
		{
			get	//name of plugin
			{
				return "Resource Index Viewer";
			}
		}

		public string BasePath
		{
			get
			{
				return m_basePath;
			}
			set
			{
				m_basePath = value;
			}
		}

		public TGIMappingSet TGIMap
		{
			get
			{
				//maps the resource index type
				TGIMapping tgiInst = new TGIMapping();
				// Start and end are equal, so this viewer is mapped to exactly one type id.
				tgiInst.tidRange.start		= 0xAC506764;
				tgiInst.tidRange.end		= 0xAC506764;
				TGIMappingSet tgis			= new TGIMappingSet();
				tgis.Add(tgiInst);
				return tgis;
			}
		}

		public DataMapping DataMap
		{
			get
			{
				//this object does not have defined ranges for data file offsets and datafile size range
				return null;
			}
		}

		public string GameName
		{
			get
			{
				return "TS2";
			}
		}

		public DatSubFile SelectedFile
		{
			set
			{
				DatSubFile newFile = value;
				// Throws if `CurrentDBPF` has not been set yet.
				DatIndexEntry index = m_curDBPF.Index[newFile.IndexID];
				if(!newFile.IsLoaded)
					newFile.Load();
				m_file = newFile;
				skin = (RIDX)newFile.FileObject;
				// Captured before any edit, so Revert always returns to the state at selection
				// time, not to the last edit.
				backup = skin.RawData;
				if (typedict == null) PopulateDict();
				PopulateViewer();
			}
		}

		public UserControl ViewerInterface
		{
			get
			{
				return this;
			}
		}
		#endregion

		private void PopulateDict() 
		{
			typedict = new ListDictionary();

			XmlDocument doc = new XmlDocument();
			string appBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
			// If the config file is missing or malformed, `Load` throws and `typedict` stays
			// empty; a later selection skips the rebuild because `typedict` is no longer null.
			doc.Load(appBase + "\\config\\filetypes.factory.xml");
			XmlElement config = doc.DocumentElement;
			// Only the first `filetypeset` element is read; any others are ignored.
			XmlElement fts = (XmlElement)config.GetElementsByTagName("filetypeset")[0];
			XmlNodeList typesets = fts.GetElementsByTagName("filetype");
			
			foreach (XmlElement typeset in typesets) 
			{
				string type = typeset.GetAttribute("typename");
				XmlNodeList tgis = typeset.GetElementsByTagName("tgimap");
				foreach (XmlElement tgi in tgis) 
				{
					foreach (XmlElement instance in tgi.GetElementsByTagName("tgiinstance")) 
					{
						string tid = instance.GetAttribute("tid");
						try 
						{
							// `ListDictionary.Add` throws on a duplicate key, so the first type
							// name seen for a tid is kept and later ones are only logged. Keys are
							// compared as strings, so a config tid matches only if it has the same
							// uppercase eight-digit form that `GetDesc` builds.
							typedict.Add(tid, type);
						} 
						catch (Exception e) 
						{
							Debug.WriteLine(e.Message);
						}
					}
				}
			}
		}

		private void PopulateViewer() 
		{
			//populate the header fields
			this.IndexType.Text = skin.Header.ClassHandler.ToString("X1");
			this.id.Text = skin.Header.TypeHandler.ToString("X8");

			listView1.BeginUpdate();
			listView1.Items.Clear();
			
			int i = 0;
			foreach (RIDXEntry e in skin.Entries) 
			{
				// The row's `Text` is column 0, so the added sub-items land at `SubItems` 1 to 5:
				// GID, IID, RID, description, position.
				ListViewItem item = new ListViewItem();
				item.SubItems.Add(e.GID.ToString("X8"));
				item.SubItems.Add(e.IID.ToString("X8"));
				item.SubItems.Add(e.RID.ToString("X8"));
				item.SubItems.Add(GetDesc(e.TID));
				item.SubItems.Add(i.ToString());
				item.Text = e.TID.ToString("X8");
				this.listView1.Items.Add(item);
				i++;
			}
			listView1.EndUpdate();
			// For a class handler of 1, the Resource ID box is hidden, but its value is still
			// written back from the hidden box on edit.
			if(skin.Header.ClassHandler==1) 
			{
				this.label6.Visible=false;
				this.tb_rid.Visible=false;
			}
			else
			{
				this.label6.Visible=true;
				this.tb_rid.Visible=true;
			}
			// The list was just refilled with nothing selected, so the row buttons start disabled.
			btn_insert.Enabled=false;
			btn_del.Enabled=false;
			btn_up.Enabled=false;
			btn_dn.Enabled=false;
		}

		private string GetDesc(uint tid) 
		{
			// Type id 0, which new rows from Add and Insert carry, gets an empty description
			// without a lookup.
			if(tid==0) return("");
			string strTid = tid.ToString("X8");
			try 
			{
				// For a key it does not hold, the `ListDictionary` indexer returns null instead of
				// throwing.
				return (string)(typedict[strTid]);
			} 
			catch 
			{
				return "";
			}
		}

		//events
		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e) 
		{
			// The boxes are filled from the focused row, while the button states below come from
			// the selection.
			ListViewItem temp = listView1.FocusedItem;
			if (temp != null) 
			{
				tb_tid.Text = temp.Text;
				ListViewItem.ListViewSubItemCollection items = temp.SubItems; 
				// `SubItems[0]` is the row's own `Text`, so this repeats the assignment above.
				tb_tid.Text = items[0].Text;
				tb_gid.Text = items[1].Text;
				tb_iid.Text = items[2].Text;
				tb_rid.Text = items[3].Text;
				ListView.SelectedIndexCollection sidx = listView1.SelectedIndices;
				if(sidx == null || sidx.Count<1) 
				{
                    btn_insert.Enabled=false;
					btn_up.Enabled=false;
					btn_dn.Enabled=false;
					btn_del.Enabled=false;
				} 
				else 
				{
					btn_insert.Enabled=true;
					btn_del.Enabled=true;
					// Move Up is off for the first row and Move Dn for the last; for example, with
					// 3 rows and index 2 selected, only Move Dn is disabled.
					btn_up.Enabled=sidx[0]==0? false : true;
					btn_dn.Enabled=sidx[0]==listView1.Items.Count-1? false : true;
				}
			}
		}

		private void hex_Validating(object sender, System.ComponentModel.CancelEventArgs e) 
		{
			TextBox obj = (TextBox)sender;
			try 
			{
				// The parsed value is only a check and is thrown away. An empty box, a `0x` prefix
				// or a value above `FFFFFFFF` fails, which cancels the focus change until the text
				// is fixed.
				uint result = uint.Parse(obj.Text, 
					System.Globalization.NumberStyles.HexNumber);
			} 
			catch 
			{
				MessageBox.Show("You must enter a valid hexidecimal number in this box",
					"Invalid Entry",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				e.Cancel = true;
			}
		}

		private void validatedEntry(object sender, System.EventArgs e) 
		{
			ListViewItem temp = listView1.FocusedItem;
			// After a delete the list is refilled with no row focused or selected, so a box that
			// loses focus then has no row to write to.
			if(temp == null)
				return;
			
			//first update the display
			temp.SubItems[0].Text = tb_tid.Text;
			// The display is updated on the focused row, but the entry is chosen by the selected
			// index.
			temp.SubItems[1].Text = tb_gid.Text;
			temp.SubItems[2].Text = tb_iid.Text;
			temp.SubItems[3].Text =  tb_rid.Text;
			// The description is derived again, because the type id may have changed.
			temp.SubItems[4].Text = GetDesc(uint.Parse(tb_tid.Text, System.Globalization.NumberStyles.HexNumber));

			//and then the underlying object
			if(listView1.SelectedIndices.Count > 0)
			{
				int index=listView1.SelectedIndices[0];
				// The entry is read, its four ids are set from the boxes, and it is stored back at
				// the same index.
				RIDXEntry row = skin.Entries[index];
				row.TID = Parse(tb_tid.Text);
				row.GID = Parse(tb_gid.Text);
				row.IID = Parse(tb_iid.Text);
				row.RID = Parse(tb_rid.Text);
				skin.Entries[index]=row;
			}
		}

		private uint Parse(string hexString) 
		{
			return uint.Parse(hexString, NumberStyles.HexNumber);
		}

		private void btn_discard_Click(object sender, System.EventArgs e) 
		{
			DialogResult result = MessageBox.Show(this,
				"File will revert to the last saved instance and all changes will be lost. Continue?",
				"Revert to last save", 
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Warning,
				MessageBoxDefaultButton.Button2);
			if(result==DialogResult.OK) 
			{
				// A fresh index is built from the backup bytes and handed to the subfile, so the
				// host sees the reverted object; the backup itself is left unchanged.
				skin = new RIDX();
				skin.Load(backup);
				m_file.FileObject = skin;
				PopulateViewer();
			}
		}

		private void btn_add_Click(object sender, System.EventArgs e) 
		{
			// A default entry is appended to both the index and the list.
			RIDXEntry row = new RIDXEntry();
			skin.Entries.Add(row);
			ListViewItem item = new ListViewItem();
			item.SubItems.Add(row.GID.ToString("X8"));
			item.SubItems.Add(row.IID.ToString("X8"));
			item.SubItems.Add(row.RID.ToString("X8"));
			item.SubItems.Add(GetDesc(row.TID));
			item.Text = row.TID.ToString("X8");
			this.listView1.Items.Add(item);
			// Recomputes the button states for the current selection, since adding a row can
			// change which one is last.
			listView1_SelectedIndexChanged(this, EventArgs.Empty);
		}

		private void btn_insert_Click(object sender, System.EventArgs e) 
		{
			RIDXEntry row = new RIDXEntry();
			// Inserts before the selected row; the Insert button is enabled only while a row is
			// selected.
			int index = listView1.SelectedIndices[0];
			skin.Entries.Insert(index, row);
			ListViewItem item = new ListViewItem();
			item.SubItems.Add(row.GID.ToString("X8"));
			item.SubItems.Add(row.IID.ToString("X8"));
			item.SubItems.Add(row.RID.ToString("X8"));
			item.SubItems.Add(GetDesc(row.TID));
			item.Text = row.TID.ToString("X8");
			this.listView1.Items.Insert(index, item);
		}

		private void btn_del_Click(object sender, System.EventArgs e) 
		{
			int index=listView1.SelectedIndices[0];
			// After removal, the list is rebuilt, which renumbers the Index column and clears the
			// selection.
			skin.Entries.Remove(skin.Entries[index]);
			PopulateViewer();
		}

		private void btn_up_Click(object sender, System.EventArgs e) 
		{
			int index=listView1.SelectedIndices[0];
			// Swaps the entry with the one above, then the matching list rows. Clones are assigned
			// because an item that already belongs to the `ListView` cannot be placed in it again.
			if(index==0) return;
			RIDXEntry temp = skin.Entries[index-1];
			skin.Entries[index-1] = skin.Entries[index];
			skin.Entries[index] = temp;
			ListViewItem temp2	= (ListViewItem)listView1.Items[index-1].Clone();
			listView1.Items[index-1] = (ListViewItem)listView1.Items[index].Clone();
			listView1.Items[index] = temp2;
		}

		private void btn_dn_Click(object sender, System.EventArgs e) 
		{
			int index=listView1.SelectedIndices[0];
			// Returns on the last row; for example, with 4 entries, index 3 is greater than 2.
			if(index>skin.Entries.Count-2) return;
			RIDXEntry temp = skin.Entries[index];
			skin.Entries[index] = skin.Entries[index+1];
			skin.Entries[index+1] = temp;
			ListViewItem temp2		= (ListViewItem)listView1.Items[index].Clone();
			listView1.Items[index]	= (ListViewItem)listView1.Items[index+1].Clone();
			listView1.Items[index+1] = temp2;
		}
	}
}
