/*
 * A Windows Forms user control that combines a namespace tree, a file list and ASCII and hex
 * viewer tabs with TGI labels. The constructor runs InitializeComponent first, then builds the
 * group node list and gives four list columns one shared comparer. The current DAT file,
 * namespace, subfile and tree node are shared state for the control's members, and they all start
 * as null. Dispose frees the component container before handing off to the base control.
 */
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using RalroNo.DBPF;
using RalroNo.DBPF.IO;

using DraleRen;
using DraleRen.Forms;
using DraleRen.Collections;

namespace RalroNo.Apps
{
	/// <summary>
	/// This control is used as an integrated Namespace and File Browser and viewer.
	/// </summary>
	public partial class FileBrowser : System.Windows.Forms.UserControl
	{
		#region DESIGNER VARS +
		private System.Windows.Forms.Panel pnlBrowserFile;
		private System.Windows.Forms.ImageList imgLst;
		private System.Windows.Forms.ImageList imgFileTypes;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.TreeView treeNamespace;
		private CollapsibleSplitter csplNamespace;
		private System.Windows.Forms.TabControl tabsViewers;
		private System.Windows.Forms.TabPage tabASCII;
		private System.Windows.Forms.RichTextBox rtfASCII;
		private System.Windows.Forms.TabPage tabHEX;
		private System.Windows.Forms.Panel pnlTGI;
		private System.Windows.Forms.Label lblTGIInstance;
		private System.Windows.Forms.Label lblTGIInstanceLabel;
		private System.Windows.Forms.Label lblTGIGroup;
		private System.Windows.Forms.Label lblTGIGroupLabel;
		private System.Windows.Forms.Label lblTGIType;
		private System.Windows.Forms.Label lblTGITypeLabel;
		private System.Windows.Forms.Panel pnlFiles;
		private System.Windows.Forms.Panel pnlViewers;
		private System.Windows.Forms.ContextMenu mnuNamespace;
		private System.Windows.Forms.ContextMenu mnuList;
		private System.Windows.Forms.ContextMenu mnuListHeader;
		private System.Windows.Forms.MenuItem mnuListHeaderShowAll;
		private System.Windows.Forms.MenuItem mnuListHeaderShowBase;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuListHeaderGroup;
		private System.Windows.Forms.MenuItem mnuListHeaderSize;
		private System.Windows.Forms.MenuItem mnuListHeaderLoc;
		private System.Windows.Forms.MenuItem mnuListHeaderPos;
		private System.Windows.Forms.MenuItem mnuListHeaderComp;
		private System.Windows.Forms.MenuItem mnuListHeaderTID;
		private System.Windows.Forms.MenuItem mnuListHeaderGID;
		private System.Windows.Forms.MenuItem mnuListHeaderIID;
		private System.Windows.Forms.MenuItem mnuListHeaderMore;
		private System.Windows.Forms.MenuItem mnuListHeaderUID;
		private System.Windows.Forms.MenuItem mnuListEditIndex;
		private System.Windows.Forms.MenuItem mnuListExtract;
		private System.Windows.Forms.MenuItem mnuListExtractAll;
		private System.Windows.Forms.MenuItem mnuListInsert;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mnuListPurge;
		private System.Windows.Forms.MenuItem mnuListMark;
		private System.Windows.Forms.MenuItem mnuListMarkMARK;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuListMultiselect;
		private System.Windows.Forms.MenuItem mnuListMarkAll;
		private System.Windows.Forms.MenuItem mnuListClearMarked;
		private System.Windows.Forms.MenuItem mnuListRefresh;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem19;
		private CollapsibleSplitter csplDataInfo;
		private HexEd hexEd;
		private System.Windows.Forms.Panel pnlHexInfo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblByteValue;
		private System.Windows.Forms.Label lblWordValue;
		private System.Windows.Forms.Label lblDWordValue;
		private System.Windows.Forms.Label lblGUIDValue;
		private System.Windows.Forms.Label lblFloatValue;
		private System.Windows.Forms.Label lblDoubleValue;
		private System.Windows.Forms.Panel pnlHex;
		private System.Windows.Forms.Label lblQWord;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lblUWordValue;
		private System.Windows.Forms.Label lblUDWordValue;
		private System.Windows.Forms.Label lblUQWordValue;
		private System.Windows.Forms.Label lblQWordValue;
		private System.Windows.Forms.ContextMenu mnuHexEditor;
		private System.Windows.Forms.MenuItem mnuNamespaces;
		private System.Windows.Forms.MenuItem mnuNamespacesCreate;
		private System.Windows.Forms.MenuItem mnuNamespacesSave;
		private System.Windows.Forms.MenuItem mnuNamespacesSaveAs;
		private System.Windows.Forms.MenuItem mnuNamespacesSaveAll;
		private System.Windows.Forms.MenuItem mnuDBPFFiles;
		private System.Windows.Forms.MenuItem mnuDBPFFilesCreate;
		private System.Windows.Forms.MenuItem mnuDBPFFilesSave;
		private System.Windows.Forms.MenuItem mnuDBPFFilesSaveAs;
		private System.Windows.Forms.MenuItem mnuDBPFFilesSaveAll;
		private System.Windows.Forms.MenuItem mnuNamespaceRefresh;
		private System.Windows.Forms.MenuItem mnuNamespaceExtract;
		private System.Windows.Forms.MenuItem mnuNamespacesExtractAll;
		private System.Windows.Forms.MenuItem mnuSetDisplayRange;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown numByteWidth;
		private System.Windows.Forms.MenuItem mnuListSep1;
		private System.Windows.Forms.MenuItem mnuListSep2;
		private System.Windows.Forms.MenuItem mnuListSep3;
		private System.Windows.Forms.MenuItem mnuListFilter;
		private System.Windows.Forms.MenuItem mnuListSearch;
		private System.Windows.Forms.MenuItem mnuListSep4;
		/// <summary>
		/// The constructor sets comparers on columns 10 through 13 of this list, so it must have at
		/// least 14 columns or that indexing fails when the control is built.
		/// </summary>
		private ExtendedListView listFiles2;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuHexCheckpoint;
		private System.Windows.Forms.MenuItem mnuHexRollback;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem mnuHexSave;
		private System.Windows.Forms.MenuItem mnuListExtractFiles;
		private System.Windows.Forms.MenuItem mnuListCompressed;
		private System.Windows.Forms.MenuItem mnuListDelete;
		private System.Windows.Forms.MenuItem mnuListDeletedMARK;
		private System.Windows.Forms.MenuItem mnuListDeleteMarked;
		private System.Windows.Forms.MenuItem mnuListClearDeleted;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnuNamespacesExtractFiles;
		private System.Windows.Forms.MenuItem mnuProperties;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem mnuDBPFFilesPurgeClosed;
		private System.Windows.Forms.MenuItem mnuDBPFFilesRemoveSelected;
		private System.Windows.Forms.MenuItem mnuListMarkSel;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem mnuDBPFFilesCloseCurrent;
		private System.Windows.Forms.MenuItem mnuDBPFFilesCloseAll;
		private CollapsibleSplitter csplFileList;
		private System.Windows.Forms.Label lblTGIResource;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ImageList imgSpaceTree;
		private System.Windows.Forms.MenuItem mnuNamespaceCloseCurrent;
		private System.Windows.Forms.MenuItem mnuNamespaceSetCurrent;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem mnuHexStructure;
		private System.Windows.Forms.Label lblBinaryValue;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.MenuItem mnuHexAddressing;
		private System.Windows.Forms.MenuItem mnuListExtractTags;
		private System.Windows.Forms.MenuItem mnuListExport;
		private System.Windows.Forms.MenuItem mnuListImport;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		/// <summary>
		/// Container that Dispose releases. It can be null, and Dispose checks for that before
		/// using it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion DESIGNER VARS -

		/// <summary>
		/// Starts as null, so any code that reads it has to allow for no DAT file being selected
		/// yet. m_curSpace and m_curFile start the same way.
		/// </summary>
		private DatFile				m_curDat = null;
		private DatNamespace		m_curSpace = null;
		private DatSubFile			m_curFile = null;
		private bool				listing = false;
		private bool				listAbort = false;
		private string				m_group = string.Empty;
		/// <summary>
		/// Also starts as null, so there is no current tree node until one is assigned.
		/// </summary>
		private TreeNode			m_curTreeNode = null;
		/// <summary>
		/// Starts as the Empty setting rather than null, so these settings can be read without a
		/// null check. m_reSearchSettings on the next line works the same way.
		/// </summary>
		private ReFilterSettings	m_reFilterSettings = ReFilterSettings.Empty;
		private ReSearchSettings	m_reSearchSettings = ReSearchSettings.Empty;

		/// <summary>
		/// No initializer, and the constructor does not set it, so it stays null until some other
		/// member assigns it.
		/// </summary>
		private DatNamespaceCollection	datNamespaces;
		private ArrayList				m_groupNodes;
		/// <summary>
		/// Integer counter that starts at zero. m_rowListCount below also starts at zero.
		/// </summary>
		private int						m_loadingDats = 0;
		private int						m_rowListCount = 0;

		public FileBrowser()
		{
			// Must come first, because listFiles2 is only used below after this call. Touching its
			// Columns before this point would hit a null reference.
			InitializeComponent();

			// Created right after the designer setup, so m_groupNodes is never null once the
			// constructor returns, unlike the other reference fields here.
			this.m_groupNodes = new ArrayList();

			// One comparer instance is created and assigned to all four columns that follow, so
			// those columns share it.
			HexComparer hc = new HexComparer();
			// Columns 10 to 13 are set one by one. Reordering or removing columns in the list
			// would silently move the comparer onto different data, or throw if fewer than 14
			// columns remain.
			listFiles2.Columns[10].Comparer = hc;
			listFiles2.Columns[11].Comparer = hc;
			listFiles2.Columns[12].Comparer = hc;
			listFiles2.Columns[13].Comparer = hc;

		}

		/// <summary>
		/// No initializer, so it is null until assigned. Code that adds checkpoints needs the list
		/// created first.
		/// </summary>
		ArrayList		hexCheckpoints;
		/// <summary>
		/// Defaults to zero.
		/// </summary>
		int				iidOffset = 0;
		/// <summary>
		/// Null until a result array is assigned, so readers must allow for no results.
		/// </summary>
		int[]			searchResults;
		/// <summary>
		/// Delegate field with no subscriber yet. It is null until a handler is assigned, so
		/// invoking it before then would throw.
		/// </summary>
		ProgressEventHandler  listProgress;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The parameter is true when disposal is requested explicitly rather than by the
			// finalizer. Only then are the managed components released.
			if( disposing )
			{
				// The null check avoids a NullReferenceException when no component container was
				// created.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Called whether or not disposing is true, so the base control always gets to release
			// its own resources after the components are disposed.
			base.Dispose( disposing );
		}
	}
}
