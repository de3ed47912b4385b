/*
 * Shows a window that lists the plugins held by the shared PluginManager.Instance, one kind at a
 * time. Picking a kind in the combo box clears the list and refills it from that kind's getter,
 * one row per stub showing name, an Active value, description and library path. Open creates a
 * single instance stored in a static field or reuses it, and the Closed handler clears that field.
 * The Properties context item opens a PluginProperties dialog for the stub stored in the selected
 * row, and Register opens a PluginRegistration dialog.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using RalroNo.Plugins;

namespace RalroNo.Apps
{
	/// <summary>
	/// Lists the registered plugins of one kind per selection, with each row's Tag holding its
	/// stub. Only one window exists at a time, reached through Open.
	/// </summary>
	public class PluginManagerTool : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboPluginType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.StatusBar statMain;
		private System.Windows.Forms.MenuItem mnuPlugins;
		private System.Windows.Forms.MenuItem mnuPluginsExit;
		/// <summary>
		/// Columns are added in the order Name, Active, Description, Library, and subitems must be
		/// added in that same order to line up.
		/// </summary>
		private System.Windows.Forms.ListView lstPlugins;
		private System.Windows.Forms.MenuItem mnuPluginsRegister;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.ColumnHeader colLibrary;
		private System.Windows.Forms.ColumnHeader colActive;
		private System.Windows.Forms.ContextMenu ctmPlugins;
		private System.Windows.Forms.MenuItem ctmPluginsUnregister;
		private System.Windows.Forms.MenuItem ctmPluginsRegister;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem ctmPluginsProperties;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The constructor only builds the controls, so the list stays empty until a kind is
		/// selected, which Open does.
		/// </summary>
		public PluginManagerTool()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose call, not when running
			// from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.mnuPlugins = new System.Windows.Forms.MenuItem();
            this.mnuPluginsRegister = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuPluginsExit = new System.Windows.Forms.MenuItem();
            this.statMain = new System.Windows.Forms.StatusBar();
            this.label1 = new System.Windows.Forms.Label();
            this.cboPluginType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lstPlugins = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colActive = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colLibrary = new System.Windows.Forms.ColumnHeader();
            this.ctmPlugins = new System.Windows.Forms.ContextMenu();
            this.ctmPluginsUnregister = new System.Windows.Forms.MenuItem();
            this.ctmPluginsRegister = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.ctmPluginsProperties = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuPlugins});
            // 
            // mnuPlugins
            // 
            this.mnuPlugins.Index = 0;
            this.mnuPlugins.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuPluginsRegister,
            this.menuItem3,
            this.mnuPluginsExit});
            this.mnuPlugins.Text = "&Plugins";
            // 
            // mnuPluginsRegister
            // 
            this.mnuPluginsRegister.Index = 0;
            this.mnuPluginsRegister.Text = "&Register...";
            this.mnuPluginsRegister.Click += new System.EventHandler(this.mnuPluginsRegister_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.Text = "-";
            // 
            // mnuPluginsExit
            // 
            this.mnuPluginsExit.Index = 2;
            this.mnuPluginsExit.Text = "E&xit";
            this.mnuPluginsExit.Click += new System.EventHandler(this.mnuPluginsExit_Click);
            // 
            // statMain
            // 
            this.statMain.Location = new System.Drawing.Point(0, 309);
            this.statMain.Name = "statMain";
            this.statMain.Size = new System.Drawing.Size(528, 22);
            this.statMain.TabIndex = 0;
            this.statMain.Text = "RalroNo Plugin Manager";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Plugin Type:";
            // 
            // cboPluginType
            // 
            this.cboPluginType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPluginType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPluginType.Items.AddRange(new object[] {
            "Viewers",
            "Browsers",
            "Editors",
            "Tools",
            "Import Filters",
            "Export Filters",
            "Stand-Alone Plugins"});
            this.cboPluginType.Location = new System.Drawing.Point(8, 24);
            this.cboPluginType.Name = "cboPluginType";
            this.cboPluginType.Size = new System.Drawing.Size(512, 21);
            this.cboPluginType.TabIndex = 2;
            this.cboPluginType.SelectedIndexChanged += new System.EventHandler(this.cboPluginType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Registered Plugins:";
            // 
            // lstPlugins
            // 
            this.lstPlugins.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstPlugins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colActive,
            this.colDescription,
            this.colLibrary});
            this.lstPlugins.ContextMenu = this.ctmPlugins;
            this.lstPlugins.FullRowSelect = true;
            this.lstPlugins.Location = new System.Drawing.Point(8, 72);
            this.lstPlugins.Name = "lstPlugins";
            this.lstPlugins.Size = new System.Drawing.Size(512, 235);
            this.lstPlugins.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstPlugins.TabIndex = 4;
            this.lstPlugins.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 100;
            // 
            // colActive
            // 
            this.colActive.Text = "Active";
            this.colActive.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colActive.Width = 45;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 250;
            // 
            // colLibrary
            // 
            this.colLibrary.Text = "Library";
            this.colLibrary.Width = 250;
            // 
            // ctmPlugins
            // 
            this.ctmPlugins.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctmPluginsUnregister,
            this.ctmPluginsRegister,
            this.menuItem4,
            this.ctmPluginsProperties});
            // 
            // ctmPluginsUnregister
            // 
            this.ctmPluginsUnregister.Index = 0;
            this.ctmPluginsUnregister.Text = "&Unregister...";
            // 
            // ctmPluginsRegister
            // 
            this.ctmPluginsRegister.Index = 1;
            this.ctmPluginsRegister.Text = "&Register...";
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.Text = "-";
            // 
            // ctmPluginsProperties
            // 
            this.ctmPluginsProperties.DefaultItem = true;
            this.ctmPluginsProperties.Index = 3;
            this.ctmPluginsProperties.Text = "&Properties...";
            this.ctmPluginsProperties.Click += new System.EventHandler(this.ctmPluginsProperties_Click);
            // 
            // PluginManagerTool
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(528, 331);
            this.Controls.Add(this.lstPlugins);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboPluginType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statMain);
            this.Menu = this.mainMenu;
            this.Name = "PluginManagerTool";
            this.Text = "PluginManager";
            this.Closed += new System.EventHandler(this.PluginManager_Closed);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Creates the shared window if none is open, otherwise reuses it, then shows it and brings
		/// it to the front.
		/// </summary>
		public static void Open()
		{
			// Because the field is static, every caller shares one window instead of getting a new
			// one.
			if(m_plgMgr == null)
				m_plgMgr = new PluginManagerTool();
			
			// Setting the index raises SelectedIndexChanged, which fills the list. If the index is
			// already 0, the event does not fire and the current rows stay.
			m_plgMgr.cboPluginType.SelectedIndex = 0;
			// Show is non-modal, so Open returns at once and the caller keeps running.
			m_plgMgr.Show();
			m_plgMgr.BringToFront();
		}
		
		private void mnuPluginsRegister_Click(object sender, System.EventArgs e)
		{
			PluginRegistration reg = new PluginRegistration();
			// The registration dialog is modal and owned by this window, so the manager cannot be
			// used until it closes.
			reg.ShowDialog(this);
		}

		private void PluginManager_Closed(object sender, System.EventArgs e)
		{
			// Closing a window opened with Show disposes it, so the reference is dropped and the
			// next Open builds a new form.
			m_plgMgr = null;
		}

		/// <summary>
		/// Case numbers follow the order of the items added to cboPluginType; reordering those
		/// items requires reordering these cases. Import Filters and Stand-Alone Plugins leave the
		/// list empty.
		/// </summary>
		private void cboPluginType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Without this, rows from the previously selected kind would remain alongside the new
			// ones.
			lstPlugins.Items.Clear();

			// A SelectedIndex of -1, meaning nothing is selected, matches no case, so the list
			// ends up empty.
			switch(cboPluginType.SelectedIndex)
			{
				case 0:		// Viewers
					// Each element of the returned ArrayList is cast to RalroNoPluginStub by the
					// foreach, so any element of another type throws InvalidCastException partway
					// through filling.
					ArrayList arrlist  = RalroNo.Plugins.PluginManager.Instance.GetViewers();
					foreach(RalroNo.Plugins.RalroNoPluginStub stub in arrlist)
					{
						ListViewItem lstItem = new ListViewItem();

						// A new ListViewItem already holds one subitem for column 0. The Adds fill
						// Active, Description and Library in the same order as the columns.
						lstItem.SubItems[0].Text = stub.PluginDesc.Name;
						// The Active column is set to the literal "Yes" for every row, whatever
						// the stub holds.
						lstItem.SubItems.Add("Yes");
						lstItem.SubItems.Add(stub.PluginDesc.Description);
						lstItem.SubItems.Add(stub.PluginDesc.LibraryPath);
						// ctmPluginsProperties_Click reads the stub back from here.
						lstItem.Tag = stub;

						// With ascending sorting the row is placed by its name text, not by the
						// order the getter returned.
						lstPlugins.Items.Add(lstItem);
					}
					break;
				case 1:		// Browsers
					// The Browsers, Editors, Tools and Export Filters cases build rows exactly as
					// the Viewers case does, differing only in the getter called.
					ArrayList arrlistb = RalroNo.Plugins.PluginManager.Instance.GetBrowsers();
					foreach(RalroNo.Plugins.RalroNoPluginStub stub in arrlistb)
					{
						ListViewItem lstItem = new ListViewItem();

						lstItem.SubItems[0].Text = stub.PluginDesc.Name;
						lstItem.SubItems.Add("Yes");
						lstItem.SubItems.Add(stub.PluginDesc.Description);
						lstItem.SubItems.Add(stub.PluginDesc.LibraryPath);
						lstItem.Tag = stub;

						lstPlugins.Items.Add(lstItem);
					}
					break;
				case 2:		// Editors
					ArrayList arrliste = RalroNo.Plugins.PluginManager.Instance.GetEditors();
					foreach(RalroNo.Plugins.RalroNoPluginStub stub in arrliste)
					{
						ListViewItem lstItem = new ListViewItem();

						lstItem.SubItems[0].Text = stub.PluginDesc.Name;
						lstItem.SubItems.Add("Yes");
						lstItem.SubItems.Add(stub.PluginDesc.Description);
						lstItem.SubItems.Add(stub.PluginDesc.LibraryPath);
						lstItem.Tag = stub;

						lstPlugins.Items.Add(lstItem);
					}
					break;
				case 3:		// Tools
					ArrayList arrlistt = RalroNo.Plugins.PluginManager.Instance.GetTools();
					foreach(RalroNo.Plugins.RalroNoPluginStub stub in arrlistt)
					{
						ListViewItem lstItem = new ListViewItem();

						lstItem.SubItems[0].Text = stub.PluginDesc.Name;
						lstItem.SubItems.Add("Yes");
						lstItem.SubItems.Add(stub.PluginDesc.Description);
						lstItem.SubItems.Add(stub.PluginDesc.LibraryPath);
						lstItem.Tag = stub;

						lstPlugins.Items.Add(lstItem);
					}
					break;
				case 4:		// Import Filters
					break;
				case 5:		// Export Filters
					ArrayList arrlistef = RalroNo.Plugins.PluginManager.Instance.GetExportFilters();
					foreach(RalroNo.Plugins.RalroNoPluginStub stub in arrlistef)
					{
						ListViewItem lstItem = new ListViewItem();

						lstItem.SubItems[0].Text = stub.PluginDesc.Name;
						lstItem.SubItems.Add("Yes");
						lstItem.SubItems.Add(stub.PluginDesc.Description);
						lstItem.SubItems.Add(stub.PluginDesc.LibraryPath);
						lstItem.Tag = stub;

						lstPlugins.Items.Add(lstItem);
					}
					break;
				case 6:		// Stand-Alone Plugins
					break;
			}
		}

		/// <summary>
		/// Uses only the first selected row and does nothing when no row is selected.
		/// </summary>
		private void ctmPluginsProperties_Click(object sender, System.EventArgs e)
		{
			// Without this check, SelectedItems[0] would throw when the menu is opened over an
			// empty selection.
			if(lstPlugins.SelectedItems.Count > 0)
			{
				ListViewItem lstItem = lstPlugins.SelectedItems[0];
				// A new properties dialog is created on each click, so no state carries over from
				// a previous stub.
				PluginProperties plgProp = new PluginProperties();
				// A Tag that is not a RalroNoPluginStub reaches Populate as null.
				plgProp.Populate(lstItem.Tag as RalroNoPluginStub);
				// ShowDialog is called without an owner here, unlike the registration dialog, and
				// blocks until it closes.
				plgProp.ShowDialog();
			}
		}

		private void mnuPluginsExit_Click(object sender, System.EventArgs e)
		{
			// Closing raises Closed, whose handler clears the shared reference so the next Open
			// starts fresh.
			this.Close();
		}

		/// <summary>
		/// Null whenever no manager window is open.
		/// </summary>
		private static PluginManagerTool m_plgMgr = null;
	}
}
