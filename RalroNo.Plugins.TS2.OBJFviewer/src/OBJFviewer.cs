/*
 * Shows and edits the entries of an object-function table as a viewer plugin. The host passes in
 * the current package through CurrentDBPF and then a subfile through SelectedFile. That setter
 * loads the subfile if needed and calls PopulateViewer, which builds one list row per entry and
 * labels row i with the name and description stored under key i in two lookup tables built in the
 * constructor. Selecting a row copies its two IDs into text boxes. Editing a box parses the text
 * as an unsigned 16-bit number and writes it into both the shared objf entry and the matching list
 * cell.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.Specialized;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Serves as both the plugin's metadata provider and its user interface, since ViewerInterface
	/// returns this control itself.
	/// </summary>
	public class OBJFviewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		#region Fields
		string						m_basePath;
		DatFile						m_curDBPF;
		DatNamespace				m_curNSpace;
		DatNamespaceCollection		m_allNSpaces;
		/// <summary>
		/// The subfile last passed to SelectedFile; PopulateViewer reads its loaded FileObject.
		/// </summary>
		DatSubFile					m_file;
		/// <summary>
		/// The parsed table of the selected subfile; the edit handlers change its entries directly,
		/// so edits are held in this object rather than only in the list view.
		/// </summary>
		OBJF						objf;
		/// <summary>
		/// Columns are, in order, name, action ID, guard ID and description; the edit handlers
		/// address cells by these positions.
		/// </summary>
		private System.Windows.Forms.ListView lvOBJF;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
		/// <summary>
		/// Maps an entry's position, as a boxed int key from 0 to 54, to its display name; looking
		/// up a position with no key returns null, which shows as an empty name.
		/// </summary>
		ListDictionary m_OBJFenum;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtActionID;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtGuardID;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Maps the same positions to the long description shown in the list and in the read-only
		/// detail box.
		/// </summary>
		ListDictionary m_OBJFdescription;
		private System.Windows.Forms.Label OBJFName;
		private System.Windows.Forms.GroupBox frameAbout;
		private System.Windows.Forms.Label lblAuthor;
		/// <summary>
		/// Index of the selected row, overwritten by the selection handler and by each edit
		/// handler.
		/// </summary>
		int curEntry;
		private System.ComponentModel.Container components = null;

	/// <summary>
	/// Builds both lookup tables once the designer controls exist; the keys are entry positions, so
	/// the entry at position 5 is labelled "allow intersection".
	/// </summary>
	public OBJFviewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// ListDictionary keeps its keys in a small linked list and searches them linearly,
			// which is cheap for 55 keys; adding a key that already exists would throw.
			m_OBJFenum = new ListDictionary();
			m_OBJFenum.Add(0,"Init");
			m_OBJFenum.Add(1,"Main");
			m_OBJFenum.Add(2,"Load");
			m_OBJFenum.Add(3,"Cleanup");
			m_OBJFenum.Add(4,"queue skipped");
			m_OBJFenum.Add(5,"allow intersection");
			m_OBJFenum.Add(6,"wall adjacency changed");
			m_OBJFenum.Add(7,"room changed");
			m_OBJFenum.Add(8,"dynamic multi-tile update");
			m_OBJFenum.Add(9,"placement");
			m_OBJFenum.Add(10,"pickup");
			m_OBJFenum.Add(11,"user placement");
			m_OBJFenum.Add(12,"user pickup");
			m_OBJFenum.Add(13,"level info request");
			m_OBJFenum.Add(14,"serving surface");
			m_OBJFenum.Add(15,"portal");
			m_OBJFenum.Add(16,"gardening");
			m_OBJFenum.Add(17,"wash hands");
			m_OBJFenum.Add(18,"prep");
			m_OBJFenum.Add(19,"cook");
			m_OBJFenum.Add(20,"surface");
			m_OBJFenum.Add(21,"dispose");
			m_OBJFenum.Add(22,"food");
			m_OBJFenum.Add(23,"pickup from slot");
			m_OBJFenum.Add(24,"wash dish");
			m_OBJFenum.Add(25,"eating surface");
			m_OBJFenum.Add(26,"sit");
			m_OBJFenum.Add(27,"stand");
			m_OBJFenum.Add(28,"clean");
			m_OBJFenum.Add(29,"repair");
			m_OBJFenum.Add(30,"ui event");
			m_OBJFenum.Add(31,"Dry Clothes");
			m_OBJFenum.Add(32,"Wash Clothes");
			m_OBJFenum.Add(33,"Start Live Mode");
			m_OBJFenum.Add(34,"Stop Live Mode");
			m_OBJFenum.Add(35,"Link Objects");
			m_OBJFenum.Add(36,"Message Handler");
			m_OBJFenum.Add(37,"Pre Route");
			m_OBJFenum.Add(38,"Post Route");
			m_OBJFenum.Add(39,"Goal Check");
			m_OBJFenum.Add(40,"Reaction Handler");
			m_OBJFenum.Add(41,"Along Route Callback");
			m_OBJFenum.Add(42,"awareness");
			m_OBJFenum.Add(43,"reset");
			m_OBJFenum.Add(44,"lookatTarget");
			m_OBJFenum.Add(45,"Walk Over");
			m_OBJFenum.Add(46,"Utility State Change");
			m_OBJFenum.Add(47,"Set Model by Type");
			m_OBJFenum.Add(48,"Get Model Type");
			m_OBJFenum.Add(49,"delete");
			m_OBJFenum.Add(50,"user delete");
			m_OBJFenum.Add(51,"Just Moved In");
			m_OBJFenum.Add(52,"prevent place in slot");
			m_OBJFenum.Add(53,"Global Awareness");
			m_OBJFenum.Add(54,"Object Updated by Design Mode");

			m_OBJFdescription = new ListDictionary();
			m_OBJFdescription.Add(0,"The init tree is called whenever an object is reset. This happens when the object is first being placed, and if RESET is chosen after an object error.");
			m_OBJFdescription.Add(1,"The main tree is the initial point of entry for the object's main simulation. Parameters may be passed to main if the CREATE OBJECT primitive specifies.");
			m_OBJFdescription.Add(2,"The load tree is called whenever an instance of the object is loaded from a save file. It is only called if the OBJECT VERSION instance variable is different from the corresponding variable in the object definition.");
			m_OBJFdescription.Add(3,"The cleanup tree is called whenever an object is about to be deleted, or if a person's interaction with the object had to be aborted.");
			m_OBJFdescription.Add(4,"The queue skipped tree is called if an interaction in a person's queue was deleted for any reason.");
			m_OBJFdescription.Add(5,"This tree is a last resort hook for object intersection tests. If all the normal intersection tests pass, this tree is called to determine if two objects are allowed to intersect. Parameter 0 is the id of the object that is being tested.");
			m_OBJFdescription.Add(6,"This tree is called whenever the wall configuration around an object changed. At that time, the WALL ADJACENCY FLAGS instance variable will indicate the new configuration.");
			m_OBJFdescription.Add(7,"This tree is called whenever the room id of an object changes. At this time, the ROOM ID instance variable will contain the new room id.");
			m_OBJFdescription.Add(8,"If this function is defined for a multi-tile object, the object is DYNAMIC. This means that any time one is placed, it is joined with any neighboring objects. When the joining takes place, this tree is called for each object in the multi-tile group.");
			m_OBJFdescription.Add(9,"This tree is called any time the position of an object changes.");
			m_OBJFdescription.Add(10,"This tree is called when an object is removed from the world (either to be deleted or to be re-placed in the world).");
			m_OBJFdescription.Add(11,"This tree is called when the user clicks to place an object.");
			m_OBJFdescription.Add(12,"This tree is called just before an object is picked up by the user.");
			m_OBJFdescription.Add(13,"This tree is called when the LEVEL INFO button is pressed. May not be used in final game.");
			m_OBJFdescription.Add(14,"This tree is used by people who are looking for a place to drop food.");
			m_OBJFdescription.Add(15,"If this tree is defined for a portal object, then the object may be used to transfer a person from one room to another. If two such objects are part of the same multi-tile group and lie in different rooms, then a person will push the tree to go between the rooms.");
			m_OBJFdescription.Add(16,"If this tree is defined, then the gardener will use it to take care of the plants.");
			m_OBJFdescription.Add(17,"This tree is used by any person looking to wash hands.");
			m_OBJFdescription.Add(18,"This tree is used a person who is trying to prepare food.");
			m_OBJFdescription.Add(19,"This tree is used by any person trying to cook food.");
			m_OBJFdescription.Add(20,"This tree is used by a person who is looking for a surface on which to place an object.");
			m_OBJFdescription.Add(21,"This tree is used by a person looking to throw away an object.");
			m_OBJFdescription.Add(22,"This tree is used to eat an object. It is only used by the fridge to transfer control of the person to the food after it is created.");
			m_OBJFdescription.Add(23,"This tree is used by a person to pick up an object.");
			m_OBJFdescription.Add(24,"This tree is used by a person who is looking to wash a dish.");
			m_OBJFdescription.Add(25,"This tree is used by a person who wants to find a surface suitable for eating.");
			m_OBJFdescription.Add(26,"This tree seats a person. If the tree is defined, the game considers the object to be a chair.");
			m_OBJFdescription.Add(27,"If a person is sitting and contained in an object, this tree must be defined so that the person may stand up.");
			m_OBJFdescription.Add(28,"This tree is used by the maid to clean objects.");
			m_OBJFdescription.Add(29,"This tree is used by the repair man to repair objects.");
			m_OBJFdescription.Add(30,"This tree is called in the current situation object when an event in the user interface occurs. The first parameter is the type of the event. The second parameter is the id of the event.");
			// Positions 31 to 34 hold a single space, so their description cells look blank.
			m_OBJFdescription.Add(31," ");
			m_OBJFdescription.Add(32," ");
			m_OBJFdescription.Add(33," ");
			m_OBJFdescription.Add(34," ");
			m_OBJFdescription.Add(35,"This tree is called so that the object can set links to the previous and next objects in a doubly-linked list of objects. The first parameter is the ID of the previous object in the chain (or -1 if this is the first object). The second parameter is the ID of the next object in the chain (or -1 if this is the last object).");
			m_OBJFdescription.Add(36,"This tree is called when the object receives a broadcast message from the message primitive.");
			m_OBJFdescription.Add(37,"This tree handles the transition from the idle-neutral pose, to the locomotion neutral pose (if they are different) at the beginning of a route. An example is of a toddler changing from sitting to crawling pose brefore routing.");
			m_OBJFdescription.Add(38,"This tree handles the transition from the ilocomotion neutral pose, to the idle-neutral pose (if they are different) at the end of a route. An example is of a toddler changing from crawling to a sitting pose brefore routing.");
			m_OBJFdescription.Add(39,"This tree checks if the routing goal is still available. Its called on the object that issues the goto command. For example if a sim is trying to route to a seat, and another sim gets there false, this call can return false, allowing the sim to stop and choose another seat.");
			m_OBJFdescription.Add(40,"This tree is called from a message handler tree, if the message receiver decides to actually handle the message.");
			m_OBJFdescription.Add(41,"This tree is called on the sim once per tile along the route, and can interupt it by returning false. This tree can be used to run idles while the sim is routing.");
			m_OBJFdescription.Add(42,"This tree is used by objects to advertise that they are interesting things to look at.");
			m_OBJFdescription.Add(43,"Called when object is reset on loading of lot. This should never happen in shipped game.");
			m_OBJFdescription.Add(44,"Called to choose objects to lookat along a route.");
			m_OBJFdescription.Add(45,"When an object is walked over, this tree gets called.");
			m_OBJFdescription.Add(46,"When a utility changes state, this tree gets called.");
			m_OBJFdescription.Add(47,"Called to change the model based on a type defined in the game code. The first parameter holds the model 'type'. e.x. Modular stair railing types ( None | Left | Right | Both ).");
			m_OBJFdescription.Add(48,"Called to get the model type as defined by the game code. e.x. Modular stair railing types ( None | Left | Right | Both ).");
			m_OBJFdescription.Add(49,"Called before an object is killed.");
			m_OBJFdescription.Add(50,"Called before an object is DELETED or SOLD by the player, even if the object is not immediately killed.");
			m_OBJFdescription.Add(51,"Called on objects that have been created by moving in a sim that have objects they own from another lot.");
			m_OBJFdescription.Add(52,"Called on container object during placement test for placing in a slot; return true to prevent placement even when all other tests pass.");
			m_OBJFdescription.Add(53,"Added to make Alex K's life easier.");
			m_OBJFdescription.Add(54,"Called when Design mode updates an object, so we can set the correct state on it.");

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases designer components only on an explicit dispose, not during finalization.
			if(disposing && (components != null)) components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvOBJF = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtGuardID = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtActionID = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.OBJFName = new System.Windows.Forms.Label();
			this.frameAbout = new System.Windows.Forms.GroupBox();
			this.lblAuthor = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.frameAbout.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvOBJF
			// 
			this.lvOBJF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvOBJF.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.columnHeader3,
																					  this.columnHeader1,
																					  this.columnHeader2,
																					  this.columnHeader4});
			this.lvOBJF.FullRowSelect = true;
			this.lvOBJF.GridLines = true;
			this.lvOBJF.HideSelection = false;
			this.lvOBJF.Location = new System.Drawing.Point(8, 8);
			this.lvOBJF.MultiSelect = false;
			this.lvOBJF.Name = "lvOBJF";
			this.lvOBJF.Size = new System.Drawing.Size(704, 280);
			this.lvOBJF.TabIndex = 13;
			this.lvOBJF.View = System.Windows.Forms.View.Details;
			this.lvOBJF.SelectedIndexChanged += new System.EventHandler(this.lvOBJF_SelectedIndexChanged);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Name";
			this.columnHeader3.Width = 200;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Action ID";
			this.columnHeader1.Width = 70;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Guard ID";
			this.columnHeader2.Width = 70;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Description";
			this.columnHeader4.Width = 1500;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.OBJFName,
																					this.label3,
																					this.txtDescription,
																					this.txtGuardID,
																					this.label2,
																					this.label1,
																					this.txtActionID});
			this.groupBox1.Location = new System.Drawing.Point(8, 304);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(704, 152);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "OBJF Info:";
			// 
			// txtGuardID
			// 
			this.txtGuardID.Location = new System.Drawing.Point(8, 120);
			this.txtGuardID.Name = "txtGuardID";
			this.txtGuardID.Size = new System.Drawing.Size(160, 20);
			this.txtGuardID.TabIndex = 18;
			this.txtGuardID.Text = "";
			this.txtGuardID.TextChanged += new System.EventHandler(this.txtGuardID_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 17;
			this.label2.Text = "Guard ID:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 16;
			this.label1.Text = "Action ID:";
			// 
			// txtActionID
			// 
			this.txtActionID.Location = new System.Drawing.Point(8, 72);
			this.txtActionID.Name = "txtActionID";
			this.txtActionID.Size = new System.Drawing.Size(160, 20);
			this.txtActionID.TabIndex = 15;
			this.txtActionID.Text = "";
			this.txtActionID.TextChanged += new System.EventHandler(this.txtActionID_TextChanged);
			// 
			// txtDescription
			// 
			this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtDescription.Location = new System.Drawing.Point(184, 40);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ReadOnly = true;
			this.txtDescription.Size = new System.Drawing.Size(512, 104);
			this.txtDescription.TabIndex = 19;
			this.txtDescription.Text = "textBox1";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(184, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(136, 16);
			this.label3.TabIndex = 20;
			this.label3.Text = "Description:";
			// 
			// OBJFName
			// 
			this.OBJFName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.OBJFName.Location = new System.Drawing.Point(8, 24);
			this.OBJFName.Name = "OBJFName";
			this.OBJFName.Size = new System.Drawing.Size(160, 16);
			this.OBJFName.TabIndex = 21;
			this.OBJFName.Text = " ";
			// 
			// frameAbout
			// 
			this.frameAbout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.frameAbout.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lblAuthor});
			this.frameAbout.Location = new System.Drawing.Point(8, 464);
			this.frameAbout.Name = "frameAbout";
			this.frameAbout.Size = new System.Drawing.Size(704, 48);
			this.frameAbout.TabIndex = 16;
			this.frameAbout.TabStop = false;
			this.frameAbout.Text = "About:";
			// 
			// lblAuthor
			// 
			this.lblAuthor.Location = new System.Drawing.Point(8, 24);
			this.lblAuthor.Name = "lblAuthor";
			this.lblAuthor.Size = new System.Drawing.Size(672, 16);
			this.lblAuthor.TabIndex = 8;
			this.lblAuthor.Text = "This Plugin was programmed by plugin.author@mail.example.  Special thanks to Contributor One and" +
				" Contributor Two for the specs!";
			// 
			// OBJFviewer
			// 
			this.AutoScroll = true;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.frameAbout,
																		  this.groupBox1,
																		  this.lvOBJF});
			this.Name = "OBJFviewer";
			this.Size = new System.Drawing.Size(720, 520);
			this.groupBox1.ResumeLayout(false);
			this.frameAbout.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region IRalroNoPlugin Members
		/// <summary>
		/// The localisation DBPF if applicable for the plugin.
		/// </summary>
		public DatNamespace LocaleDBPF
		{
			// The localisation namespace is accepted and discarded; no code here reads it.
			set {}
		}

		/// <summary>
		/// The current DBPF of the plugin being sent.
		/// </summary>
		public DatFile	CurrentDBPF
		{
			set
			{
				// Must be set before SelectedFile, whose setter looks up the subfile in this
				// package's index.
				m_curDBPF = value;
			}
		}

		public string PluginDescription		{get{return	"Provides a simple viewer and editor for Object Fuctions (OBJF).";			}}
		public DatNamespaceCollection AllNamespaces		{set{m_allNSpaces = value;								}}
		public DatNamespace			CurrentNamespace	{set{m_curNSpace = value;								}}
		public System.Drawing.Icon	PluginIcon			{get{return	null;										}}
		public RalroNoPluginType		PluginType			{get{return	RalroNoPluginType.Viewer;					}}
		public string				PluginName			{get{return	"OBJF Viewer";								}}
		public string				BasePath			{get{return	m_basePath;	} set{m_basePath = value;	}}
		public TGIMappingSet		TGIMap
		{
			get
			{
				TGIMapping tmpMapping = new TGIMapping();
				// Start and end are the same type ID, so the mapping covers exactly one resource
				// type.
				tmpMapping.tidRange.start = 0x4F424A66;//OBJF
				tmpMapping.tidRange.end = 0x4F424A66;
				// A new mapping set is built on each read of TGIMap.
				TGIMappingSet tmpMap = new TGIMappingSet();
				tmpMap.Add(tmpMapping);
				return tmpMap;
			}
		}
		public DataMapping			DataMap				{get{return				null;										}}
		public string				GameName			{get{return	"TS2";										}}
		public DatSubFile			SelectedFile
		{
			set
			{
				DatSubFile xsfFile	= value;
				// Looks up the subfile's index entry in the current package; this throws a
				// NullReferenceException if CurrentDBPF was never set, so the host's call order
				// matters.
				DatIndexEntry xxndEntry = m_curDBPF.Index[xsfFile.IndexID];
			// Loads the subfile on demand so its FileObject exists before PopulateViewer casts it.
			if( !xsfFile.IsLoaded)
				xsfFile.Load();
			m_file = xsfFile;
			// Rebuilds the list at once, so every file selection replaces what is displayed.
			PopulateViewer();
			}
		}
		/// <summary>
		/// Returns this instance, so the host embeds the same control that holds the state.
		/// </summary>
		public UserControl ViewerInterface		{get{return this;}}
		#endregion

		/// <summary>
		/// The selection and edit handlers touch objf only while a row is selected, and rows exist
		/// only after this method has run.
		/// </summary>
		private void PopulateViewer()
		{
			// The cast throws InvalidCastException if the loaded object is not an OBJF.
			objf = (OBJF)m_file.FileObject;
			// Clears the old rows so switching files does not append to the previous table.
			lvOBJF.Items.Clear();
			//fields for OBJF
			for( int i = 0; i < objf.Entries.Count; i++ )
			{
				OBJFEntry entry = objf.Entries[i];
				ListViewItem item = new ListViewItem();
				// Row i takes its name and description by position; for example, the entry at
				// index 3 shows "Cleanup". An entry at index 55 or beyond has no key and gets null
				// text.
				item.Text = (string)m_OBJFenum[i];
				item.SubItems.Add( entry.ActionID.ToString() );
				item.SubItems.Add( entry.GuardID.ToString() );
				item.SubItems.Add( (string)m_OBJFdescription[i]);
				lvOBJF.Items.Add( item );
				// Selecting the first row raises SelectedIndexChanged, which fills the detail
				// fields. When the table has no entries the loop body never runs, nothing is
				// selected and the detail fields keep their earlier text.
				lvOBJF.Items[0].Selected = true;

			}
		}

		/// <summary>
		/// Copies the selected entry's name, IDs and description into the detail panel.
		/// </summary>
		private void lvOBJF_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Deselection also raises this event with an empty selection, so the check prevents
			// indexing an empty collection.
			if( lvOBJF.SelectedIndices.Count > 0)
			{
				// MultiSelect is off, so the first selected index is the only one.
				curEntry = lvOBJF.SelectedIndices[0];
				OBJFEntry entry = objf.Entries[ curEntry ];

				OBJFName.Text = (string)m_OBJFenum[curEntry];
				// Setting these texts raises the TextChanged handlers, which parse the same
				// numbers and write them back unchanged.
				txtActionID.Text = entry.ActionID.ToString();
				txtGuardID.Text = entry.GuardID.ToString();
				txtDescription.Text = (string)m_OBJFdescription[curEntry];
			}
		}

		private void txtActionID_TextChanged(object sender, System.EventArgs e)
		{
			ushort value;
			// An edit is applied only for text that parses as 0 to 65535. Empty text, letters,
			// negatives and values above 65535 fail TryParse and leave the entry unchanged; for
			// example, 70000 is ignored while 7000 is stored.
			if( txtActionID.Text != "-" && lvOBJF.SelectedIndices.Count > 0 && ushort.TryParse( txtActionID.Text, out value ) )
			{
				// Rereads the selection rather than relying on curEntry, so the edit goes to the
				// row currently shown as selected.
				curEntry = lvOBJF.SelectedIndices[0];
				OBJFEntry entry = objf.Entries[ curEntry ];
				entry.ActionID = value;
				// Stores the updated entry back at the same index in the shared table.
				objf.Entries[ curEntry ] = entry;
				// Column 1 is Action ID, after Name at column 0, matching the header order in
				// InitializeComponent.
				lvOBJF.Items[curEntry].SubItems[1].Text = entry.ActionID.ToString();
			}
		}

		private void txtGuardID_TextChanged(object sender, System.EventArgs e)
		{
			ushort value;
			// Follows the same rules as the action ID box: only values 0 to 65535 are applied, and
			// other text is ignored.
			if( txtGuardID.Text != "-" && lvOBJF.SelectedIndices.Count > 0 && ushort.TryParse( txtGuardID.Text, out value ) )
			{
				curEntry = lvOBJF.SelectedIndices[0];
				OBJFEntry entry = objf.Entries[ curEntry ];
				entry.GuardID = value;
				// Stores the updated entry back at the same index, so a later selection shows the
				// new guard value.
				objf.Entries[ curEntry ] = entry;
				// Column 2 holds Guard ID, so the list row mirrors the stored value immediately.
				lvOBJF.Items[curEntry].SubItems[2].Text = entry.GuardID.ToString();
			}
		}

	}
}
