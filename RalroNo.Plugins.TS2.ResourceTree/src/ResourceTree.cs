/*
 * Shows a selected resource file as a graph of coloured nodes. Setting SelectedFile loads the
 * subfile, requires an RCOL, and PopulateViewer reads block 0 as a CRESBlock and lists one chain
 * per CRESRep in the combo box. Choosing a chain clears the diagram, adds a cResource root, and
 * RecursiveAddNode walks the RCOL block list from that rep's Location, following each DLEIndex
 * found in extension reps. The plugin properties return fixed values or drop what they are given,
 * and the mouse and key handlers only expand, collapse and re-arrange the drawn tree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DraleRen.Forms;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Types.TS2.SceneGraph;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Viewer plugin that shows the node hierarchy of a cResource file.
	/// </summary>
	public class ResourceTree : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		#region Form Elements/Fields/etc.
		private System.Windows.Forms.Label label1;
		private DraleRen.Forms.DiagramMapper dmChain;
		private System.Windows.Forms.ComboBox cboChains;

		public ResourceTree()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cboChains = new System.Windows.Forms.ComboBox();
			this.dmChain = new DraleRen.Forms.DiagramMapper();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Choose Chain:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboChains
			// 
			this.cboChains.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cboChains.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChains.Location = new System.Drawing.Point(88, 8);
			this.cboChains.Name = "cboChains";
			this.cboChains.Size = new System.Drawing.Size(560, 21);
			this.cboChains.TabIndex = 2;
			this.cboChains.SelectedIndexChanged += new System.EventHandler(this.cboChains_SelectedIndexChanged);
			// 
			// dmChain
			// 
			this.dmChain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.dmChain.Location = new System.Drawing.Point(8, 40);
			this.dmChain.Name = "dmChain";
			this.dmChain.Size = new System.Drawing.Size(640, 392);
			this.dmChain.TabIndex = 3;
			this.dmChain.Vertical = true;
			this.dmChain.Text = "SceneGraph Diagram";
			this.dmChain.NodeClick += new DraleRen.Forms.NodeClickEventHandler(this.dmChain_NodeClick);
			this.dmChain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dmChain_KeyUp);
			// 
			// ResourceTree
			// 
			this.Controls.Add(this.dmChain);
			this.Controls.Add(this.cboChains);
			this.Controls.Add(this.label1);
			this.Name = "ResourceTree";
			this.Size = new System.Drawing.Size(656, 440);
			this.ResumeLayout(false);
		}
		#endregion

		#region IRalroNoPlugin Members

		public string PluginName
		{
			get
			{
				return "SceneGraph: Resource Tree";
			}
		}

		public string PluginDescription
		{
			get
			{
				return "The SceneGraph Resource Tree allows you to view the fully hierarchial representation of a cResource file.";
			}
		}

		public System.Drawing.Icon PluginIcon
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// The host's context setters do nothing with their value; the viewer draws only from
		/// SelectedFile.
		/// </summary>
		public DatNamespace LocaleDBPF
		{
			set
			{
			}
		}

		public DatFile CurrentDBPF
		{
			set
			{
			}
		}

		public DatNamespace CurrentNamespace
		{
			set
			{
			}
		}

		public DatNamespaceCollection AllNamespaces
		{
			set
			{
			}
		}

		public RalroNoPluginType PluginType
		{
			get
			{
				return RalroNoPluginType.Viewer;
			}
		}

		public string GameName
		{
			get
			{
				return "TS2";
			}
		}

		public TGIMappingSet TGIMap
		{
			get
			{
				// A new set is built on every read, with one mapping whose type id range starts
				// and ends on the same value, so it matches exactly one type.
				TGIMappingSet tgim = new TGIMappingSet();
				TGIMapping map = new TGIMapping();

				map.tidRange.start = 0xE519C933;
				map.tidRange.end = 0xE519C933;

				tgim.Add(map);

				return tgim;
			}
		}

		public DataMapping DataMap
		{
			get
			{
				return null;
			}
		}

		public string BasePath
		{
			set
			{
			}
			get
			{
				return null;
			}
		}

		/// <summary>
		/// m_fileObject and m_cres are filled in order, by SelectedFile and then PopulateViewer,
		/// and are read by the combo handler and RecursiveAddNode, so the combo box has no items to
		/// pick until a file has been set.
		/// </summary>
		DatSubFile m_selFile;
		RCOL m_fileObject;
		CRESBlock m_cres;
		string m_basePath;

		public DatSubFile SelectedFile
		{
			set
			{
				m_selFile = value;
				// Load runs before the type check, so a non-RCOL file is still stored in m_selFile
				// while m_fileObject keeps the previous RCOL and the view is left unchanged.
				m_selFile.Load();

				if (!(m_selFile.FileObject is RCOL))
					throw new PluginException("Invalid file type.");
			
				m_fileObject = (RCOL) m_selFile.FileObject;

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

		#region Simulation Display
		private void PopulateViewer()
		{
			// Block 0 is cast straight to CRESBlock, so any other block type in that slot fails
			// the cast.
			m_cres = (CRESBlock) m_fileObject.Blocks[0];
			cboChains.Items.Clear();

			foreach (CRESRep rep in m_cres.Reps)
			{
				cboChains.Items.Add("Node Chain, Start node: " + rep.Location);
			}

			// Selecting index 0 raises SelectedIndexChanged, which draws the first chain at once;
			// with zero reps nothing is selected and no diagram is drawn here.
			if (cboChains.Items.Count > 0)
			{
				cboChains.SelectedIndex = 0;
			}
		}

		private void cboChains_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing comes before the index check, so a deselected combo box leaves an empty
			// diagram.
			dmChain.Clear();
			dmChain.Reset();

			if(cboChains.SelectedIndex > -1)
			{
				CRESRep rep;
				int loc;

				// get location of start node
				rep = m_cres.Reps[ cboChains.SelectedIndex ];
				// Location is an index into m_fileObject.Blocks; a Location of 3 makes block #3
				// the first child under the cResource root.
				loc = (int) rep.Location;

				DiagramNode r = new DiagramNode( m_cres.SGRes.Filename, "cResource" );
				r.BackColor = Color.Gainsboro;
				r.ForeColor = Color.Black;
				r.Expand( true );
				RecursiveAddNode( r, loc );

				// The add, arrange and centring calls sit between BeginUpdate and EndUpdate so the
				// diagram takes all the changes as one update.
				this.dmChain.BeginUpdate();
				this.dmChain.AddRoot( r );
				this.dmChain.AutoArrange( false );
				this.dmChain.CenterOnNode( r );
				this.dmChain.EndUpdate();

			} // if
		}

		/// <summary>
		/// Adds one child under root for the block at index, then recurses for each DLEIndex that
		/// block lists. Indexes at or past the block count are dropped silently, and a block of any
		/// type not tested below adds no node and ends that branch.
		/// </summary>
		private void RecursiveAddNode(DiagramNode root, int index)
		{	
			// if ID is out of range, abort (should never happen)
			if (index >= m_fileObject.Blocks.Count)
			{
				return;
			}

			// grab block
			RCOLBlock block = m_fileObject.Blocks[index];

			// if nameless node handle type
			if (block is DataListExtensionBlock)
			{
				DataListExtensionBlock node = (DataListExtensionBlock) block;
				// The label uses the name of the first entry in the extension's Root list.
				DLExtension ext = (DLExtension) node.Root[0];
				DiagramNode n = new DiagramNode( "#" + index.ToString() + ", " + ext.Name, "cDataListExtension: " + ext.Name );
				n.BackColor = Color.LightCyan;
				n.LinkColor = Color.PaleTurquoise;
				n.LinkDirection = DiagramLinkDirection.DlToRoot;
				n.Tag = node;
				root.AddChild( n );
			}

			else if (block is BoneDataExtensionBlock)
			{
				// Bone data, viewer ref and recursive viewer ref blocks become leaf nodes; the
				// walk never goes further from them.
				BoneDataExtensionBlock node = (BoneDataExtensionBlock) block;
				DiagramNode n = new DiagramNode( "#" + index.ToString(), "cBoneDataExtension" );
				n.BackColor = Color.OldLace;
				n.LinkColor = Color.Tan;
				n.LinkDirection = DiagramLinkDirection.DlToRoot;
				n.Tag = node;
				root.AddChild( n );
			}

			else if (block is ViewerRefNodeBlock)
			{
				ViewerRefNodeBlock node = (ViewerRefNodeBlock) block;
				DiagramNode n = new DiagramNode( "#" + index.ToString(), "cViewerRefNode" );
				n.BackColor = Color.LightGoldenrodYellow;
				n.LinkColor = Color.PaleGoldenrod;
				n.LinkDirection = DiagramLinkDirection.DlToRoot;
				n.Tag = node;
				root.AddChild( n );
			}

			else if (block is ViewerRefNodeRecursiveBlock)
			{
				ViewerRefNodeRecursiveBlock node = (ViewerRefNodeRecursiveBlock) block;
				DiagramNode n = new DiagramNode( "#" + index.ToString(), "cViewerRefNodeRecursive" );
				n.BackColor = Color.LightGoldenrodYellow;
				n.LinkColor = Color.PaleGoldenrod;
				n.LinkDirection = DiagramLinkDirection.DlToRoot;
				n.Tag = node;
				root.AddChild( n );
			}

			else if (block is ObjectGraphNodeBlock)
			{
				ObjectGraphNodeBlock node = (ObjectGraphNodeBlock) block;
				DiagramNode n = new DiagramNode( "#" + index.ToString() + ": " + node.BName, "cObjectGraphNode: " + node.BName );
				n.BackColor = Color.LavenderBlush;
				n.LinkColor = Color.Pink;
				n.LinkDirection = DiagramLinkDirection.DlToRoot;
				n.Tag = node;
				root.AddChild( n );

				// iterate and call for dlextension entries
				foreach (ExtensionRep rep in node.Reps)
				{
					// Each extension rep points to another block by index, so a DLEIndex of 5 puts
					// block #5 under this node.
					RecursiveAddNode( n, (int) rep.DLEIndex );
				}
			}

			else if (block is TransformNodeBlock)
			{
				TransformNodeBlock node = (TransformNodeBlock) block;
				// A transform node carries its object graph node inside it rather than as a
				// separate block, so that part is drawn as the extra child t with no "#" index in
				// its label.
				DiagramNode n = new DiagramNode( "#" + index.ToString() + ": (" + node.OGNode.BName + ")", "cTransformNode: " + node.OGNode.BName );
				n.BackColor = Color.AliceBlue;
				n.LinkColor = Color.LightSteelBlue;
				n.LinkDirection = DiagramLinkDirection.DlToRoot;
				n.Tag = node;
				root.AddChild( n );

				// iterate and call for dlextension entries
				foreach (UnkRep rep in node.UnkReps)
				{
					// UnkReps indexes are added under n, while the embedded object graph node's
					// reps go under t below.
					RecursiveAddNode( n, (int) rep.DLEIndex );
				}

				DiagramNode t = new DiagramNode( node.OGNode.BName, "cObjectGraphNode: " + node.OGNode.BName );
				t.BackColor = Color.LavenderBlush;
				t.LinkColor = Color.Pink;
				t.LinkDirection = DiagramLinkDirection.DlToRoot;
				t.Tag = node.OGNode;
				n.AddChild( t );

				// iterate and call for dlextension entries
				foreach (ExtensionRep rep in node.OGNode.Reps)
				{
					RecursiveAddNode( t, (int) rep.DLEIndex );
				}

			}

			else if (block is ShapeRefNodeBlock)
			{
				ShapeRefNodeBlock node = (ShapeRefNodeBlock) block;
				// A shape ref draws a chain of three nodes: itself (n), its embedded transform (t)
				// and that transform's object graph node (o).
				DiagramNode n = new DiagramNode( "#" + index.ToString() + ": (" + node.TNode.OGNode.BName + ")", "cShapeRefNode: " + node.TNode.OGNode.BName );
				n.BackColor = Color.Honeydew;
				n.LinkColor = Color.LightGreen;
				n.LinkDirection = DiagramLinkDirection.DlToRoot;
				n.Tag = node;
				root.AddChild( n );

				DiagramNode t = new DiagramNode( "(" + node.TNode.OGNode.BName + ")", "cTransformNode: " + node.TNode.OGNode.BName );
				t.BackColor = Color.AliceBlue;
				t.LinkColor = Color.LightSteelBlue;
				t.LinkDirection = DiagramLinkDirection.DlToRoot;
				t.Tag = node.TNode;
				n.AddChild( t );

				// iterate and call for dlextension entries
				foreach (UnkRep rep in node.TNode.UnkReps)
				{
					// The embedded transform's UnkReps entries are attached to n, the shape ref
					// node, not to t.
					RecursiveAddNode( n, (int) rep.DLEIndex );
				}

				DiagramNode o = new DiagramNode( node.TNode.OGNode.BName, "cObjectGraphNode: " + node.TNode.OGNode.BName );
				o.BackColor = Color.LavenderBlush;
				o.LinkColor = Color.Pink;
				o.LinkDirection = DiagramLinkDirection.DlToRoot;
				o.Tag = node.TNode.OGNode;
				t.AddChild( o );

				// iterate and call for dlextension entries
				foreach (ExtensionRep rep in node.TNode.OGNode.Reps)
				{
					RecursiveAddNode( o, (int) rep.DLEIndex );
				}

			}

			else if (block is LightRefNodeBlock)
			{
				LightRefNodeBlock node = (LightRefNodeBlock) block;
				// A light ref node is drawn exactly like a shape ref: n, then its transform t,
				// then the object graph node o.
				DiagramNode n = new DiagramNode( "#" + index.ToString() + ": (" + node.TNode.OGNode.BName + ")", "cLightRefNode: " + node.TNode.OGNode.BName );
				n.BackColor = Color.GhostWhite;
				n.LinkColor = Color.LightGray;
				n.LinkDirection = DiagramLinkDirection.DlToRoot;
				n.Tag = node;
				root.AddChild( n );

				DiagramNode t = new DiagramNode( "(" + node.TNode.OGNode.BName + ")", "cTransformNode: " + node.TNode.OGNode.BName );
				t.BackColor = Color.AliceBlue;
				t.LinkColor = Color.LightSteelBlue;
				t.LinkDirection = DiagramLinkDirection.DlToRoot;
				t.Tag = node.TNode;
				n.AddChild( t );

				// iterate and call for dlextension entries
				foreach (UnkRep rep in node.TNode.UnkReps)
				{
					RecursiveAddNode( n, (int) rep.DLEIndex );
				}

				DiagramNode o = new DiagramNode( node.TNode.OGNode.BName, "cObjectGraphNode: " + node.TNode.OGNode.BName );
				o.BackColor = Color.LavenderBlush;
				o.LinkColor = Color.Pink;
				o.LinkDirection = DiagramLinkDirection.DlToRoot;
				o.Tag = node.TNode.OGNode;
				t.AddChild( o );

				// iterate and call for dlextension entries
				foreach (ExtensionRep rep in node.TNode.OGNode.Reps)
				{
					RecursiveAddNode( o, (int) rep.DLEIndex );
				}

			}

			// parent node
			else if (block is CRESBlock)
			{
				CRESBlock node = (CRESBlock) block;
				// A nested cResource block gets a node labelled with its own filename, plus a
				// child for its object graph node whose reps are walked in turn.
				DiagramNode n = new DiagramNode( "#" + index.ToString() + ": (" + node.SGRes.Filename + ")", "cResource: " + node.SGRes.Filename );
				n.BackColor = Color.Gainsboro;
				n.LinkColor = Color.Gray;
				n.LinkDirection = DiagramLinkDirection.DlToRoot;
				n.Tag = node;
				root.AddChild( n );

				DiagramNode t = new DiagramNode( node.OGNBlock.BName, "cObjectGraphNode: " + node.OGNBlock.BName);
				t.BackColor = Color.LavenderBlush;
				t.LinkColor = Color.Pink;
				t.LinkDirection = DiagramLinkDirection.DlToRoot;
				t.Tag = node.OGNBlock;
				n.AddChild( t );

				// iterate and call for dlextension entries
				foreach (ExtensionRep rep in node.OGNBlock.Reps)
				{
					RecursiveAddNode( t, (int) rep.DLEIndex );
				}

			}

		}

		private void dmChain_NodeClick(object sender, DraleRen.Forms.NodeClickEventArgs e)
		{
			// Only a right-button double click acts; single clicks and other buttons are ignored.
			if (e.node != null && e.clicks == 2)
			{ 
				if (e.button == MouseButtons.Right)
				{
					if (e.node.IsExpanded)
						e.node.Collapse(true);
					else
						e.node.Expand(true);

					// Expanding or collapsing changes the tree's size, so it is re-arranged and
					// centred on the clicked node.
					dmChain.AutoArrange(false);
					dmChain.CenterOnNode( e.node );
				}
			}
		}

		private void dmChain_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5)
			{
				// Modifiers must equal Alt exactly: Alt+F5 collapses everything, while plain F5 or
				// Ctrl+Alt+F5 expands everything.
				if (e.Modifiers == Keys.Alt)
					dmChain.CollapseAll();
				else
					dmChain.ExpandAll();
				dmChain.AutoArrange(false);
			}
		}

		#endregion
	}
}
