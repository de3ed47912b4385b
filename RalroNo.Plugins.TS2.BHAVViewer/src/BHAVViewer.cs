/*
 * Shows and edits one BHAV subfile inside a host application, as a WinForms user control with a
 * Header tab and a Data tab. The host sets CurrentDBPF and then SelectedFile, which loads the
 * subfile, checks its object type and calls PopulateViewer to fill the header fields and the node
 * list from the shared bhav and head fields. Selecting a list row copies that instruction into
 * node and curNode and fills the Data group. The edit handlers then change head or node and assign
 * it back into the BHAV, and some of them also update the list cell they affect. Two flags,
 * flagInitialize and flagChangeList, silence those handlers while the code itself fills the
 * controls. Branch targets are stored one way for signature 0x8007 and another way for lower
 * signatures, so the list text, the selection handler and the branch handlers each convert between
 * stored values and list positions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;
using RalroNo.Support.XML;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Acts as both a plugin and a viewer. The host configures it through the setters below and
	/// embeds the control returned by ViewerInterface.
	/// </summary>
	public class BHAVViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		#region Private Fields
		// Control Vars
		private System.Windows.Forms.TabControl tabBHAV;
		private System.Windows.Forms.TabPage tpHeader;
		private System.Windows.Forms.TabPage tpData;
		private System.Windows.Forms.Button btnRevert;
		private System.Windows.Forms.GroupBox grpHeader;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.Label lblFilename;
		/// <summary>
		/// Holds the signatures 8000 to 8007 in order, so a list index plus 0x8000 gives the stored
		/// signature.
		/// </summary>
		private System.Windows.Forms.ComboBox cboSig;
		private System.Windows.Forms.TextBox txtParams;
		private System.Windows.Forms.Label lblParams;
		private System.Windows.Forms.Label lblSig;
		private System.Windows.Forms.TextBox txtFlag;
		private System.Windows.Forms.Label lblHFlag;
		private System.Windows.Forms.TextBox txtVersion;
		private System.Windows.Forms.TextBox txtLocals;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblLocals;
		private System.Windows.Forms.GroupBox grpInstructions;
		private System.Windows.Forms.ListView lvInstructions;
		private System.Windows.Forms.ColumnHeader colHeadFlag;
		private System.Windows.Forms.ColumnHeader colHeadGoFalse;
		private System.Windows.Forms.ColumnHeader colHeadGoTrue;
		private System.Windows.Forms.ColumnHeader colHeadInstruction;
		private System.Windows.Forms.ColumnHeader colHeadLine;
		private System.Windows.Forms.GroupBox grpData;
		private System.Windows.Forms.CheckBox chkFlag;
		private System.Windows.Forms.Label lblNodeFlag;
		private System.Windows.Forms.TextBox txtOpCode;
		private System.Windows.Forms.Label lblOpCode;
		/// <summary>
		/// After population, holds Error, True and False, then one entry per instruction number.
		/// cboTrue has the same layout.
		/// </summary>
		private System.Windows.Forms.ComboBox cboFalse;
		private System.Windows.Forms.ComboBox cboTrue;
		private System.Windows.Forms.Label lblFalse;
		private System.Windows.Forms.Label lblTrue;
		private System.Windows.Forms.GroupBox grpOps;
		private System.Windows.Forms.TextBox txtOp16;
		private System.Windows.Forms.TextBox txtOp15;
		private System.Windows.Forms.TextBox txtOp14;
		private System.Windows.Forms.TextBox txtOp13;
		private System.Windows.Forms.TextBox txtOp12;
		private System.Windows.Forms.TextBox txtOp11;
		private System.Windows.Forms.TextBox txtOp10;
		private System.Windows.Forms.TextBox txtOp9;
		/// <summary>
		/// Operand boxes are numbered from 1 but map to operand indices from 0, so this box edits
		/// Operands[0] and txtOp16 edits Operands[15].
		/// </summary>
		private System.Windows.Forms.TextBox txtOp1;
		private System.Windows.Forms.TextBox txtOp8;
		private System.Windows.Forms.TextBox txtOp7;
		private System.Windows.Forms.TextBox txtOp6;
		private System.Windows.Forms.TextBox txtOp5;
		private System.Windows.Forms.TextBox txtOp4;
		private System.Windows.Forms.TextBox txtOp3;
		private System.Windows.Forms.TextBox txtOp2;
		/// <summary>
		/// Set from the opcode range when a row is selected. It has no change handler, so picking
		/// an entry here stores nothing.
		/// </summary>
		private System.Windows.Forms.ComboBox cboFuncType;
		private System.Windows.Forms.ComboBox cboFunc;
		private System.Windows.Forms.ContextMenu cmenuNodes;
		private System.Windows.Forms.MenuItem cmiAdd;
		private System.Windows.Forms.MenuItem cmiInsert;
		private System.Windows.Forms.MenuItem cmiDelete;
		private System.Windows.Forms.MenuItem cmiReorder;
		private System.Windows.Forms.MenuItem cmiDuplicate;
		private System.Windows.Forms.Label lblTreeType;
		private System.Windows.Forms.ComboBox cboTreeType;

		// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		// Plugin Objects
		private string m_basePath;
		/// <summary>
		/// Supplied by the host through CurrentDBPF and read by SelectedFile to look up the
		/// selected subfile's index entry.
		/// </summary>
		private DatFile m_curDBPF;
		private DatNamespace m_curNSpace;
		private DatNamespaceCollection m_allNSpaces;
		/// <summary>
		/// The subfile being viewed. Revert replaces its FileObject, and PopulateViewer always
		/// reads the BHAV back from it.
		/// </summary>
		private DatSubFile m_file;
		/// <summary>
		/// The BHAV being edited. Every header and instruction handler writes into this object.
		/// </summary>
		private BHAV bhav;
		/// <summary>
		/// Working copy of the header. Each header handler changes a field and then assigns the
		/// whole value back to bhav.Header.
		/// </summary>
		private BHAVHeader head;
		/// <summary>
		/// Working copy of the selected instruction. It is edited by the Data group handlers and
		/// written back to bhav.Instructions[curNode].
		/// </summary>
		private BHAVInstruction node;
		/// <summary>
		/// Row index of the selected node. It is also the instruction index, because the list is
		/// filled in instruction order.
		/// </summary>
		private int curNode;
		/// <summary>
		/// Set while PopulateViewer fills the controls, so that every change handler returns
		/// without writing.
		/// </summary>
		private bool flagInitialize;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtTranslation;
		/// <summary>
		/// Set while a row selection fills the Data group, so that the instruction handlers return
		/// without writing.
		/// </summary>
		private bool flagChangeList;
		/// <summary>
		/// Obtained from SimAntics.Instance on the first row selection and reused after that.
		/// </summary>
		private SimAntics m_simAntics;
		#endregion
		
		#region Constructor(s)
		public BHAVViewer()
		{
			// Builds and wires every control. Nothing is shown until the host sets SelectedFile.
			InitializeComponent();
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose. The base class disposes
			// the child controls either way.
			if ( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabBHAV = new System.Windows.Forms.TabControl();
			this.tpHeader = new System.Windows.Forms.TabPage();
			this.cboTreeType = new System.Windows.Forms.ComboBox();
			this.cboSig = new System.Windows.Forms.ComboBox();
			this.btnRevert = new System.Windows.Forms.Button();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.lblFilename = new System.Windows.Forms.Label();
			this.txtParams = new System.Windows.Forms.TextBox();
			this.lblParams = new System.Windows.Forms.Label();
			this.lblTreeType = new System.Windows.Forms.Label();
			this.lblSig = new System.Windows.Forms.Label();
			this.txtFlag = new System.Windows.Forms.TextBox();
			this.lblHFlag = new System.Windows.Forms.Label();
			this.txtVersion = new System.Windows.Forms.TextBox();
			this.txtLocals = new System.Windows.Forms.TextBox();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblLocals = new System.Windows.Forms.Label();
			this.tpData = new System.Windows.Forms.TabPage();
			this.grpData = new System.Windows.Forms.GroupBox();
			this.txtTranslation = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cboFunc = new System.Windows.Forms.ComboBox();
			this.cboFuncType = new System.Windows.Forms.ComboBox();
			this.txtOpCode = new System.Windows.Forms.TextBox();
			this.lblOpCode = new System.Windows.Forms.Label();
			this.cboFalse = new System.Windows.Forms.ComboBox();
			this.cboTrue = new System.Windows.Forms.ComboBox();
			this.lblFalse = new System.Windows.Forms.Label();
			this.lblTrue = new System.Windows.Forms.Label();
			this.grpOps = new System.Windows.Forms.GroupBox();
			this.txtOp16 = new System.Windows.Forms.TextBox();
			this.txtOp15 = new System.Windows.Forms.TextBox();
			this.txtOp14 = new System.Windows.Forms.TextBox();
			this.txtOp13 = new System.Windows.Forms.TextBox();
			this.txtOp12 = new System.Windows.Forms.TextBox();
			this.txtOp11 = new System.Windows.Forms.TextBox();
			this.txtOp10 = new System.Windows.Forms.TextBox();
			this.txtOp9 = new System.Windows.Forms.TextBox();
			this.txtOp1 = new System.Windows.Forms.TextBox();
			this.txtOp8 = new System.Windows.Forms.TextBox();
			this.txtOp7 = new System.Windows.Forms.TextBox();
			this.txtOp6 = new System.Windows.Forms.TextBox();
			this.txtOp5 = new System.Windows.Forms.TextBox();
			this.txtOp4 = new System.Windows.Forms.TextBox();
			this.txtOp3 = new System.Windows.Forms.TextBox();
			this.txtOp2 = new System.Windows.Forms.TextBox();
			this.chkFlag = new System.Windows.Forms.CheckBox();
			this.lblNodeFlag = new System.Windows.Forms.Label();
			this.grpInstructions = new System.Windows.Forms.GroupBox();
			this.lvInstructions = new System.Windows.Forms.ListView();
			this.colHeadLine = new System.Windows.Forms.ColumnHeader();
			this.colHeadInstruction = new System.Windows.Forms.ColumnHeader();
			this.colHeadGoTrue = new System.Windows.Forms.ColumnHeader();
			this.colHeadGoFalse = new System.Windows.Forms.ColumnHeader();
			this.colHeadFlag = new System.Windows.Forms.ColumnHeader();
			this.grpHeader = new System.Windows.Forms.GroupBox();
			this.cmenuNodes = new System.Windows.Forms.ContextMenu();
			this.cmiAdd = new System.Windows.Forms.MenuItem();
			this.cmiInsert = new System.Windows.Forms.MenuItem();
			this.cmiDelete = new System.Windows.Forms.MenuItem();
			this.cmiReorder = new System.Windows.Forms.MenuItem();
			this.cmiDuplicate = new System.Windows.Forms.MenuItem();
			this.tabBHAV.SuspendLayout();
			this.tpHeader.SuspendLayout();
			this.tpData.SuspendLayout();
			this.grpData.SuspendLayout();
			this.grpOps.SuspendLayout();
			this.grpInstructions.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabBHAV
			// 
			this.tabBHAV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabBHAV.Controls.Add(this.tpHeader);
			this.tabBHAV.Controls.Add(this.tpData);
			this.tabBHAV.Location = new System.Drawing.Point(0, 0);
			this.tabBHAV.Name = "tabBHAV";
			this.tabBHAV.SelectedIndex = 1;
			this.tabBHAV.Size = new System.Drawing.Size(832, 336);
			this.tabBHAV.TabIndex = 0;
			// 
			// tpHeader
			// 
			this.tpHeader.Controls.Add(this.cboTreeType);
			this.tpHeader.Controls.Add(this.cboSig);
			this.tpHeader.Controls.Add(this.btnRevert);
			this.tpHeader.Controls.Add(this.txtFilename);
			this.tpHeader.Controls.Add(this.lblFilename);
			this.tpHeader.Controls.Add(this.txtParams);
			this.tpHeader.Controls.Add(this.lblParams);
			this.tpHeader.Controls.Add(this.lblTreeType);
			this.tpHeader.Controls.Add(this.lblSig);
			this.tpHeader.Controls.Add(this.txtFlag);
			this.tpHeader.Controls.Add(this.lblHFlag);
			this.tpHeader.Controls.Add(this.txtVersion);
			this.tpHeader.Controls.Add(this.txtLocals);
			this.tpHeader.Controls.Add(this.lblVersion);
			this.tpHeader.Controls.Add(this.lblLocals);
			this.tpHeader.Location = new System.Drawing.Point(4, 22);
			this.tpHeader.Name = "tpHeader";
			this.tpHeader.Size = new System.Drawing.Size(824, 310);
			this.tpHeader.TabIndex = 0;
			this.tpHeader.Text = "Header";
			// 
			// cboTreeType
			// 
			this.cboTreeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTreeType.Items.AddRange(new object[] {
															 "Generic",
															 "Portal",
															 "Check",
															 "Container",
															 "Switch"});
			this.cboTreeType.Location = new System.Drawing.Point(64, 72);
			this.cboTreeType.Name = "cboTreeType";
			this.cboTreeType.Size = new System.Drawing.Size(72, 21);
			this.cboTreeType.TabIndex = 16;
			this.cboTreeType.SelectedIndexChanged += new System.EventHandler(this.cboTreeType_SelectedIndexChanged);
			// 
			// cboSig
			// 
			this.cboSig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSig.ItemHeight = 13;
			this.cboSig.Items.AddRange(new object[] {
														"8000",
														"8001",
														"8002",
														"8003",
														"8004",
														"8005",
														"8006",
														"8007"});
			this.cboSig.Location = new System.Drawing.Point(64, 40);
			this.cboSig.Name = "cboSig";
			this.cboSig.Size = new System.Drawing.Size(72, 21);
			this.cboSig.TabIndex = 4;
			this.cboSig.SelectedIndexChanged += new System.EventHandler(this.cboSig_SelectedIndexChanged);
			// 
			// btnRevert
			// 
			this.btnRevert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRevert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRevert.Location = new System.Drawing.Point(744, 8);
			this.btnRevert.Name = "btnRevert";
			this.btnRevert.TabIndex = 15;
			this.btnRevert.Text = "Revert";
			this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
			// 
			// txtFilename
			// 
			this.txtFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtFilename.Location = new System.Drawing.Point(64, 8);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(664, 20);
			this.txtFilename.TabIndex = 2;
			this.txtFilename.Text = "";
			this.txtFilename.TextChanged += new System.EventHandler(this.txtFilename_TextChanged);
			// 
			// lblFilename
			// 
			this.lblFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFilename.Location = new System.Drawing.Point(8, 8);
			this.lblFilename.Name = "lblFilename";
			this.lblFilename.Size = new System.Drawing.Size(56, 24);
			this.lblFilename.TabIndex = 1;
			this.lblFilename.Text = "Filename";
			this.lblFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtParams
			// 
			this.txtParams.Location = new System.Drawing.Point(288, 40);
			this.txtParams.Name = "txtParams";
			this.txtParams.Size = new System.Drawing.Size(48, 20);
			this.txtParams.TabIndex = 8;
			this.txtParams.Text = "";
			this.txtParams.TextChanged += new System.EventHandler(this.txtParams_TextChanged);
			// 
			// lblParams
			// 
			this.lblParams.Location = new System.Drawing.Point(152, 40);
			this.lblParams.Name = "lblParams";
			this.lblParams.Size = new System.Drawing.Size(144, 24);
			this.lblParams.TabIndex = 7;
			this.lblParams.Text = "Number of Parameters";
			this.lblParams.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTreeType
			// 
			this.lblTreeType.Location = new System.Drawing.Point(8, 72);
			this.lblTreeType.Name = "lblTreeType";
			this.lblTreeType.Size = new System.Drawing.Size(56, 24);
			this.lblTreeType.TabIndex = 5;
			this.lblTreeType.Text = "Tree Type";
			this.lblTreeType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSig
			// 
			this.lblSig.Location = new System.Drawing.Point(8, 40);
			this.lblSig.Name = "lblSig";
			this.lblSig.Size = new System.Drawing.Size(53, 24);
			this.lblSig.TabIndex = 3;
			this.lblSig.Text = "Signature";
			this.lblSig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFlag
			// 
			this.txtFlag.Enabled = false;
			this.txtFlag.Location = new System.Drawing.Point(496, 40);
			this.txtFlag.Name = "txtFlag";
			this.txtFlag.Size = new System.Drawing.Size(48, 20);
			this.txtFlag.TabIndex = 12;
			this.txtFlag.Text = "";
			this.txtFlag.TextChanged += new System.EventHandler(this.txtFlag_TextChanged);
			// 
			// lblHFlag
			// 
			this.lblHFlag.Location = new System.Drawing.Point(360, 40);
			this.lblHFlag.Name = "lblHFlag";
			this.lblHFlag.Size = new System.Drawing.Size(144, 24);
			this.lblHFlag.TabIndex = 11;
			this.lblHFlag.Text = "Edith Flags (deprecated)";
			this.lblHFlag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtVersion
			// 
			this.txtVersion.Enabled = false;
			this.txtVersion.Location = new System.Drawing.Point(496, 72);
			this.txtVersion.Name = "txtVersion";
			this.txtVersion.Size = new System.Drawing.Size(48, 20);
			this.txtVersion.TabIndex = 14;
			this.txtVersion.Text = "";
			this.txtVersion.TextChanged += new System.EventHandler(this.txtVersion_TextChanged);
			// 
			// txtLocals
			// 
			this.txtLocals.Location = new System.Drawing.Point(288, 72);
			this.txtLocals.Name = "txtLocals";
			this.txtLocals.Size = new System.Drawing.Size(48, 20);
			this.txtLocals.TabIndex = 10;
			this.txtLocals.Text = "";
			this.txtLocals.TextChanged += new System.EventHandler(this.txtLocals_TextChanged);
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(360, 72);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(144, 24);
			this.lblVersion.TabIndex = 13;
			this.lblVersion.Text = "File Version";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLocals
			// 
			this.lblLocals.Location = new System.Drawing.Point(152, 72);
			this.lblLocals.Name = "lblLocals";
			this.lblLocals.Size = new System.Drawing.Size(144, 24);
			this.lblLocals.TabIndex = 9;
			this.lblLocals.Text = "Number of Local Variables";
			this.lblLocals.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tpData
			// 
			this.tpData.Controls.Add(this.grpData);
			this.tpData.Controls.Add(this.grpInstructions);
			this.tpData.Location = new System.Drawing.Point(4, 22);
			this.tpData.Name = "tpData";
			this.tpData.Size = new System.Drawing.Size(824, 310);
			this.tpData.TabIndex = 1;
			this.tpData.Text = "Data";
			// 
			// grpData
			// 
			this.grpData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpData.Controls.Add(this.txtTranslation);
			this.grpData.Controls.Add(this.label1);
			this.grpData.Controls.Add(this.cboFunc);
			this.grpData.Controls.Add(this.cboFuncType);
			this.grpData.Controls.Add(this.txtOpCode);
			this.grpData.Controls.Add(this.lblOpCode);
			this.grpData.Controls.Add(this.cboFalse);
			this.grpData.Controls.Add(this.cboTrue);
			this.grpData.Controls.Add(this.lblFalse);
			this.grpData.Controls.Add(this.lblTrue);
			this.grpData.Controls.Add(this.grpOps);
			this.grpData.Location = new System.Drawing.Point(8, 192);
			this.grpData.Name = "grpData";
			this.grpData.Size = new System.Drawing.Size(808, 112);
			this.grpData.TabIndex = 25;
			this.grpData.TabStop = false;
			this.grpData.Text = "Data";
			// 
			// txtTranslation
			// 
			this.txtTranslation.Location = new System.Drawing.Point(64, 40);
			this.txtTranslation.Name = "txtTranslation";
			this.txtTranslation.Size = new System.Drawing.Size(736, 20);
			this.txtTranslation.TabIndex = 53;
			this.txtTranslation.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 24);
			this.label1.TabIndex = 52;
			this.label1.Text = "Translation:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboFunc
			// 
			this.cboFunc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboFunc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFunc.Enabled = false;
			this.cboFunc.Location = new System.Drawing.Point(208, 16);
			this.cboFunc.Name = "cboFunc";
			this.cboFunc.Size = new System.Drawing.Size(328, 21);
			this.cboFunc.TabIndex = 51;
			// 
			// cboFuncType
			// 
			this.cboFuncType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFuncType.Items.AddRange(new object[] {
															 "Primitive",
															 "Global",
															 "Local",
															 "SemiGlobal"});
			this.cboFuncType.Location = new System.Drawing.Point(120, 16);
			this.cboFuncType.Name = "cboFuncType";
			this.cboFuncType.Size = new System.Drawing.Size(80, 21);
			this.cboFuncType.TabIndex = 50;
			// 
			// txtOpCode
			// 
			this.txtOpCode.Location = new System.Drawing.Point(64, 16);
			this.txtOpCode.Name = "txtOpCode";
			this.txtOpCode.Size = new System.Drawing.Size(48, 20);
			this.txtOpCode.TabIndex = 46;
			this.txtOpCode.Text = "";
			this.txtOpCode.TextChanged += new System.EventHandler(this.txtOpCode_TextChanged);
			// 
			// lblOpCode
			// 
			this.lblOpCode.Location = new System.Drawing.Point(8, 16);
			this.lblOpCode.Name = "lblOpCode";
			this.lblOpCode.Size = new System.Drawing.Size(48, 24);
			this.lblOpCode.TabIndex = 41;
			this.lblOpCode.Text = "Function";
			this.lblOpCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboFalse
			// 
			this.cboFalse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
			this.cboFalse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFalse.Location = new System.Drawing.Point(728, 16);
			this.cboFalse.Name = "cboFalse";
			this.cboFalse.Size = new System.Drawing.Size(72, 21);
			this.cboFalse.TabIndex = 40;
			this.cboFalse.SelectedIndexChanged += new System.EventHandler(this.cboFalse_SelectedIndexChanged);
			// 
			// cboTrue
			// 
			this.cboTrue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
			this.cboTrue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTrue.Location = new System.Drawing.Point(600, 16);
			this.cboTrue.Name = "cboTrue";
			this.cboTrue.Size = new System.Drawing.Size(72, 21);
			this.cboTrue.TabIndex = 39;
			this.cboTrue.SelectedIndexChanged += new System.EventHandler(this.cboTrue_SelectedIndexChanged);
			// 
			// lblFalse
			// 
			this.lblFalse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
			this.lblFalse.Location = new System.Drawing.Point(680, 16);
			this.lblFalse.Name = "lblFalse";
			this.lblFalse.Size = new System.Drawing.Size(56, 24);
			this.lblFalse.TabIndex = 38;
			this.lblFalse.Text = "On False:";
			this.lblFalse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTrue
			// 
			this.lblTrue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
			this.lblTrue.Location = new System.Drawing.Point(552, 16);
			this.lblTrue.Name = "lblTrue";
			this.lblTrue.Size = new System.Drawing.Size(56, 24);
			this.lblTrue.TabIndex = 37;
			this.lblTrue.Text = "On True:";
			this.lblTrue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpOps
			// 
			this.grpOps.Controls.Add(this.txtOp16);
			this.grpOps.Controls.Add(this.txtOp15);
			this.grpOps.Controls.Add(this.txtOp14);
			this.grpOps.Controls.Add(this.txtOp13);
			this.grpOps.Controls.Add(this.txtOp12);
			this.grpOps.Controls.Add(this.txtOp11);
			this.grpOps.Controls.Add(this.txtOp10);
			this.grpOps.Controls.Add(this.txtOp9);
			this.grpOps.Controls.Add(this.txtOp1);
			this.grpOps.Controls.Add(this.txtOp8);
			this.grpOps.Controls.Add(this.txtOp7);
			this.grpOps.Controls.Add(this.txtOp6);
			this.grpOps.Controls.Add(this.txtOp5);
			this.grpOps.Controls.Add(this.txtOp4);
			this.grpOps.Controls.Add(this.txtOp3);
			this.grpOps.Controls.Add(this.txtOp2);
			this.grpOps.Controls.Add(this.chkFlag);
			this.grpOps.Controls.Add(this.lblNodeFlag);
			this.grpOps.Location = new System.Drawing.Point(8, 64);
			this.grpOps.Name = "grpOps";
			this.grpOps.Size = new System.Drawing.Size(480, 40);
			this.grpOps.TabIndex = 19;
			this.grpOps.TabStop = false;
			this.grpOps.Text = "Operands";
			// 
			// txtOp16
			// 
			this.txtOp16.Location = new System.Drawing.Point(448, 16);
			this.txtOp16.MaxLength = 2;
			this.txtOp16.Name = "txtOp16";
			this.txtOp16.Size = new System.Drawing.Size(24, 20);
			this.txtOp16.TabIndex = 34;
			this.txtOp16.Text = "";
			this.txtOp16.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp16.TextChanged += new System.EventHandler(this.txtOp16_TextChanged);
			// 
			// txtOp15
			// 
			this.txtOp15.Location = new System.Drawing.Point(424, 16);
			this.txtOp15.MaxLength = 2;
			this.txtOp15.Name = "txtOp15";
			this.txtOp15.Size = new System.Drawing.Size(24, 20);
			this.txtOp15.TabIndex = 33;
			this.txtOp15.Text = "";
			this.txtOp15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp15.TextChanged += new System.EventHandler(this.txtOp15_TextChanged);
			// 
			// txtOp14
			// 
			this.txtOp14.Location = new System.Drawing.Point(400, 16);
			this.txtOp14.MaxLength = 2;
			this.txtOp14.Name = "txtOp14";
			this.txtOp14.Size = new System.Drawing.Size(24, 20);
			this.txtOp14.TabIndex = 32;
			this.txtOp14.Text = "";
			this.txtOp14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp14.TextChanged += new System.EventHandler(this.txtOp14_TextChanged);
			// 
			// txtOp13
			// 
			this.txtOp13.Location = new System.Drawing.Point(376, 16);
			this.txtOp13.MaxLength = 2;
			this.txtOp13.Name = "txtOp13";
			this.txtOp13.Size = new System.Drawing.Size(24, 20);
			this.txtOp13.TabIndex = 31;
			this.txtOp13.Text = "";
			this.txtOp13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp13.TextChanged += new System.EventHandler(this.txtOp13_TextChanged);
			// 
			// txtOp12
			// 
			this.txtOp12.Location = new System.Drawing.Point(352, 16);
			this.txtOp12.MaxLength = 2;
			this.txtOp12.Name = "txtOp12";
			this.txtOp12.Size = new System.Drawing.Size(24, 20);
			this.txtOp12.TabIndex = 30;
			this.txtOp12.Text = "";
			this.txtOp12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp12.TextChanged += new System.EventHandler(this.txtOp12_TextChanged);
			// 
			// txtOp11
			// 
			this.txtOp11.Location = new System.Drawing.Point(328, 16);
			this.txtOp11.MaxLength = 2;
			this.txtOp11.Name = "txtOp11";
			this.txtOp11.Size = new System.Drawing.Size(24, 20);
			this.txtOp11.TabIndex = 29;
			this.txtOp11.Text = "";
			this.txtOp11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp11.TextChanged += new System.EventHandler(this.txtOp11_TextChanged);
			// 
			// txtOp10
			// 
			this.txtOp10.Location = new System.Drawing.Point(304, 16);
			this.txtOp10.MaxLength = 2;
			this.txtOp10.Name = "txtOp10";
			this.txtOp10.Size = new System.Drawing.Size(24, 20);
			this.txtOp10.TabIndex = 28;
			this.txtOp10.Text = "";
			this.txtOp10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp10.TextChanged += new System.EventHandler(this.txtOp10_TextChanged);
			// 
			// txtOp9
			// 
			this.txtOp9.Location = new System.Drawing.Point(280, 16);
			this.txtOp9.MaxLength = 2;
			this.txtOp9.Name = "txtOp9";
			this.txtOp9.Size = new System.Drawing.Size(24, 20);
			this.txtOp9.TabIndex = 27;
			this.txtOp9.Text = "";
			this.txtOp9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp9.TextChanged += new System.EventHandler(this.txtOp9_TextChanged);
			// 
			// txtOp1
			// 
			this.txtOp1.Location = new System.Drawing.Point(88, 16);
			this.txtOp1.MaxLength = 2;
			this.txtOp1.Name = "txtOp1";
			this.txtOp1.Size = new System.Drawing.Size(24, 20);
			this.txtOp1.TabIndex = 16;
			this.txtOp1.Text = "";
			this.txtOp1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp1.TextChanged += new System.EventHandler(this.txtOp1_TextChanged);
			// 
			// txtOp8
			// 
			this.txtOp8.Location = new System.Drawing.Point(256, 16);
			this.txtOp8.MaxLength = 2;
			this.txtOp8.Name = "txtOp8";
			this.txtOp8.Size = new System.Drawing.Size(24, 20);
			this.txtOp8.TabIndex = 15;
			this.txtOp8.Text = "";
			this.txtOp8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp8.TextChanged += new System.EventHandler(this.txtOp8_TextChanged);
			// 
			// txtOp7
			// 
			this.txtOp7.Location = new System.Drawing.Point(232, 16);
			this.txtOp7.MaxLength = 2;
			this.txtOp7.Name = "txtOp7";
			this.txtOp7.Size = new System.Drawing.Size(24, 20);
			this.txtOp7.TabIndex = 14;
			this.txtOp7.Text = "";
			this.txtOp7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp7.TextChanged += new System.EventHandler(this.txtOp7_TextChanged);
			// 
			// txtOp6
			// 
			this.txtOp6.Location = new System.Drawing.Point(208, 16);
			this.txtOp6.MaxLength = 2;
			this.txtOp6.Name = "txtOp6";
			this.txtOp6.Size = new System.Drawing.Size(24, 20);
			this.txtOp6.TabIndex = 13;
			this.txtOp6.Text = "";
			this.txtOp6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp6.TextChanged += new System.EventHandler(this.txtOp6_TextChanged);
			// 
			// txtOp5
			// 
			this.txtOp5.Location = new System.Drawing.Point(184, 16);
			this.txtOp5.MaxLength = 2;
			this.txtOp5.Name = "txtOp5";
			this.txtOp5.Size = new System.Drawing.Size(24, 20);
			this.txtOp5.TabIndex = 12;
			this.txtOp5.Text = "";
			this.txtOp5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp5.TextChanged += new System.EventHandler(this.txtOp5_TextChanged);
			// 
			// txtOp4
			// 
			this.txtOp4.Location = new System.Drawing.Point(160, 16);
			this.txtOp4.MaxLength = 2;
			this.txtOp4.Name = "txtOp4";
			this.txtOp4.Size = new System.Drawing.Size(24, 20);
			this.txtOp4.TabIndex = 11;
			this.txtOp4.Text = "";
			this.txtOp4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp4.TextChanged += new System.EventHandler(this.txtOp4_TextChanged);
			// 
			// txtOp3
			// 
			this.txtOp3.Location = new System.Drawing.Point(136, 16);
			this.txtOp3.MaxLength = 2;
			this.txtOp3.Name = "txtOp3";
			this.txtOp3.Size = new System.Drawing.Size(24, 20);
			this.txtOp3.TabIndex = 10;
			this.txtOp3.Text = "";
			this.txtOp3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp3.TextChanged += new System.EventHandler(this.txtOp3_TextChanged);
			// 
			// txtOp2
			// 
			this.txtOp2.Location = new System.Drawing.Point(112, 16);
			this.txtOp2.MaxLength = 2;
			this.txtOp2.Name = "txtOp2";
			this.txtOp2.Size = new System.Drawing.Size(24, 20);
			this.txtOp2.TabIndex = 9;
			this.txtOp2.Text = "";
			this.txtOp2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtOp2.TextChanged += new System.EventHandler(this.txtOp2_TextChanged);
			// 
			// chkFlag
			// 
			this.chkFlag.Location = new System.Drawing.Point(40, 16);
			this.chkFlag.Name = "chkFlag";
			this.chkFlag.Size = new System.Drawing.Size(19, 24);
			this.chkFlag.TabIndex = 48;
			this.chkFlag.CheckedChanged += new System.EventHandler(this.chkFlag_CheckedChanged);
			// 
			// lblNodeFlag
			// 
			this.lblNodeFlag.Location = new System.Drawing.Point(8, 16);
			this.lblNodeFlag.Name = "lblNodeFlag";
			this.lblNodeFlag.Size = new System.Drawing.Size(32, 24);
			this.lblNodeFlag.TabIndex = 47;
			this.lblNodeFlag.Text = "Flag:";
			this.lblNodeFlag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpInstructions
			// 
			this.grpInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpInstructions.Controls.Add(this.lvInstructions);
			this.grpInstructions.Location = new System.Drawing.Point(8, 8);
			this.grpInstructions.Name = "grpInstructions";
			this.grpInstructions.Size = new System.Drawing.Size(808, 176);
			this.grpInstructions.TabIndex = 16;
			this.grpInstructions.TabStop = false;
			this.grpInstructions.Text = "Nodes";
			// 
			// lvInstructions
			// 
			this.lvInstructions.Activation = System.Windows.Forms.ItemActivation.TwoClick;
			this.lvInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvInstructions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.colHeadLine,
																							  this.colHeadInstruction,
																							  this.colHeadGoTrue,
																							  this.colHeadGoFalse,
																							  this.colHeadFlag});
			this.lvInstructions.FullRowSelect = true;
			this.lvInstructions.GridLines = true;
			this.lvInstructions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvInstructions.HideSelection = false;
			this.lvInstructions.Location = new System.Drawing.Point(8, 16);
			this.lvInstructions.MultiSelect = false;
			this.lvInstructions.Name = "lvInstructions";
			this.lvInstructions.Size = new System.Drawing.Size(792, 152);
			this.lvInstructions.TabIndex = 17;
			this.lvInstructions.View = System.Windows.Forms.View.Details;
			this.lvInstructions.ItemActivate += new System.EventHandler(this.lvInstructions_ItemActivate);
			this.lvInstructions.SelectedIndexChanged += new System.EventHandler(this.lvInstructions_SelectedIndexChanged);
			// 
			// colHeadLine
			// 
			this.colHeadLine.Text = "Line";
			this.colHeadLine.Width = 32;
			// 
			// colHeadInstruction
			// 
			this.colHeadInstruction.Text = "Instruction";
			this.colHeadInstruction.Width = 621;
			// 
			// colHeadGoTrue
			// 
			this.colHeadGoTrue.Text = "True";
			this.colHeadGoTrue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.colHeadGoTrue.Width = 38;
			// 
			// colHeadGoFalse
			// 
			this.colHeadGoFalse.Text = "False";
			this.colHeadGoFalse.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.colHeadGoFalse.Width = 38;
			// 
			// colHeadFlag
			// 
			this.colHeadFlag.Text = "Flag";
			this.colHeadFlag.Width = 34;
			// 
			// grpHeader
			// 
			this.grpHeader.Location = new System.Drawing.Point(248, 48);
			this.grpHeader.Name = "grpHeader";
			this.grpHeader.TabIndex = 18;
			this.grpHeader.TabStop = false;
			this.grpHeader.Text = "Header";
			// 
			// cmenuNodes
			// 
			this.cmenuNodes.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.cmiAdd,
																					   this.cmiInsert,
																					   this.cmiDelete,
																					   this.cmiReorder,
																					   this.cmiDuplicate});
			// 
			// cmiAdd
			// 
			this.cmiAdd.Index = 0;
			this.cmiAdd.Text = "Add";
			this.cmiAdd.Click += new System.EventHandler(this.cmiAdd_Click);
			// 
			// cmiInsert
			// 
			this.cmiInsert.Index = 1;
			this.cmiInsert.Text = "Insert";
			this.cmiInsert.Click += new System.EventHandler(this.cmiInsert_Click);
			// 
			// cmiDelete
			// 
			this.cmiDelete.Index = 2;
			this.cmiDelete.Text = "Delete";
			this.cmiDelete.Click += new System.EventHandler(this.cmiDelete_Click);
			// 
			// cmiReorder
			// 
			this.cmiReorder.Index = 3;
			this.cmiReorder.Text = "Reorder";
			this.cmiReorder.Click += new System.EventHandler(this.cmiReorder_Click);
			// 
			// cmiDuplicate
			// 
			this.cmiDuplicate.Index = 4;
			this.cmiDuplicate.Text = "Duplicate";
			this.cmiDuplicate.Click += new System.EventHandler(this.cmiDuplicate_Click);
			// 
			// BHAVViewer
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.tabBHAV);
			this.Name = "BHAVViewer";
			this.Size = new System.Drawing.Size(832, 336);
			this.tabBHAV.ResumeLayout(false);
			this.tpHeader.ResumeLayout(false);
			this.tpData.ResumeLayout(false);
			this.grpData.ResumeLayout(false);
			this.grpOps.ResumeLayout(false);
			this.grpInstructions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Implemented Properties (IRalroNoPlugin)
		public DatNamespace LocaleDBPF
		{
			set {}
		}

		/// <summary>
		/// Must be set before SelectedFile, because that setter reads this DBPF's index.
		/// </summary>
		public DatFile CurrentDBPF
		{
			set {m_curDBPF = value;}
		}

		public string PluginDescription
		{
			get {return "Provides a simple viewer and editor for the TS2 BHAV filetype.";}
		}

		public DatNamespaceCollection AllNamespaces
		{
			set {m_allNSpaces = value;}
		}

		public DatNamespace CurrentNamespace
		{
			set {m_curNSpace = value;}
		}

		/// <summary>
		/// Returns no icon.
		/// </summary>
		public Icon PluginIcon
		{
			get {return null;}
		}

		public RalroNoPluginType PluginType
		{
			get{return RalroNoPluginType.Viewer;}
		}

		public string PluginName
		{
			get{return "BHAV Viewer";}
		}

		public string BasePath
		{
			get {return m_basePath;}
			set {m_basePath = value;}
		}

		/// <summary>
		/// Builds a new mapping set on each read. Start and end are equal, so the range covers
		/// exactly one type ID.
		/// </summary>
		public TGIMappingSet TGIMap
		{
			get
			{
				TGIMapping map = new TGIMapping();
				// BHAV
				map.tidRange.start = 0x42484156;
				map.tidRange.end = 0x42484156;

				TGIMappingSet tmap = new TGIMappingSet();
				tmap.Add(map);
				return tmap;
			}
		}

		/// <summary>
		/// This plugin supplies no data mapping.
		/// </summary>
		public DataMapping DataMap
		{
			get { return null; }
		}

		public string GameName
		{
			get{return "TS2";}
		}
		#endregion

		#region Implemented Properties (IRalroNoViewer)
		/// <summary>
		/// Runs the whole load sequence: fetch the index entry, load the subfile if it is not yet
		/// loaded, check the object type, then populate.
		/// </summary>
		public DatSubFile SelectedFile
		{
			set 
			{
				DatSubFile file = value;
				DatIndexEntry entry = m_curDBPF.Index[file.IndexID];

				// Loading happens only on first use, so a file that is already loaded keeps its
				// in-memory state, including earlier unsaved edits.
				if(!file.IsLoaded)
					file.Load();

				// Stored before the type check, so when the check throws, m_file already refers to
				// the rejected file and the controls still show the previous BHAV.
				m_file = file;

				// The exact type is compared, so an object of a type derived from BHAV is also
				// rejected.
				if(m_file.FileObject.GetType() != typeof(BHAV))
					throw new PluginException("Invalid file type.");

				PopulateViewer();
			}
		}

		/// <summary>
		/// The host embeds this control directly.
		/// </summary>
		public UserControl ViewerInterface
		{
			get{return this;}
		}
		#endregion

		#region Populate Viewer
		/// <summary>
		/// Rebuilds both tabs from m_file.FileObject. It runs when a file is selected and after a
		/// revert, and it leaves the Data group disabled and empty until a row is chosen.
		/// </summary>
		private void PopulateViewer()
		{
			// While this flag is set, every edit handler ignores its event, so filling the
			// controls below does not write the displayed values back into the header or
			// instructions.
			flagInitialize = true;

			// Both fields are read again here, so after a revert all edits go to the new object
			// and not to the discarded one.
			bhav = (BHAV)m_file.FileObject;
			head = bhav.Header;

			// Populate Header
			txtFilename.Text = bhav.Filename;
			// The signature list holds 8000 to 8007 in order, so the index is the signature minus
			// 0x8000; for example, 0x8005 selects index 5. This assumes the signature lies in that
			// range.
			cboSig.SelectedIndex = head.Sig - 0x8000;
			// Tree type 22 is shown as the second entry, "Portal". Every other type is used
			// directly as the list index.
			if(head.Type == 22)
				cboTreeType.SelectedIndex = 1;
			else
				cboTreeType.SelectedIndex = (int)head.Type;
			// Parameter, local and version counts are shown in decimal, and the header flag in two
			// hex digits. Each is read back in the same base by its change handler.
			txtParams.Text = head.Args.ToString();
			txtLocals.Text = head.Locals.ToString();
			txtFlag.Text = head.Flag.ToString("X2");
			txtVersion.Text = head.Revision.ToString();

			// ComboBox true\false items across entire list
			cboTrue.Items.Clear();
			cboFalse.Items.Clear();

			// Both branch lists always start with Error, True and False, followed by one entry per
			// instruction. An instruction number n therefore sits at list index n + 3.
			string[] stmts = new string[]{"Error", "True", "False"};
			// Added before any instruction numbers so that indices 0 to 2 are always the three
			// fixed targets.
			cboTrue.Items.AddRange(stmts);
			cboFalse.Items.AddRange(stmts);

			// Populate Data and ComboBoxes
			int i = 0;

			// BeginUpdate and EndUpdate bracket the refill, so the list redraws once instead of
			// once per added row.
			lvInstructions.BeginUpdate();
			lvInstructions.Items.Clear();

			// Row i, the list's instruction text and the combo entry for number i are all produced
			// in the same pass, which keeps them aligned.
			foreach(BHAVInstruction inst in bhav.Instructions)
			{
				ListViewItem item = new ListViewItem();

				// The Line column is the zero-based instruction index that the branch targets
				// refer to.
				item.Text = i.ToString();

				string scode = TranslateOpCode(inst);
				item.SubItems.Add(scode);
				item.SubItems.Add(PopulateGoOn(inst.GoOnTrue));
				item.SubItems.Add(PopulateGoOn(inst.GoOnFalse));

				// 32773 is 0x8005. Signatures below it show an empty Flag column, matching the
				// check that enables the flag box on selection.
				if(bhav.Header.Sig >= 32773)
					item.SubItems.Add(inst.Flag.ToString("X2"));
				else
					item.SubItems.Add("");

				lvInstructions.Items.Add(item);

				// ComboBox true\false items per instruction
				cboTrue.Items.Add(i.ToString());
				cboFalse.Items.Add(i.ToString());

				i++;
			}

			lvInstructions.EndUpdate();

			// Data frame
			grpData.Enabled = false;

			// Setting these controls raises their change events, but flagInitialize is still set,
			// so nothing is written back.
			txtOpCode.Text = "";
			cboFuncType.SelectedIndex = -1;
			cboTrue.SelectedIndex = -1;
			cboFalse.SelectedIndex = -1;
			chkFlag.Checked = false;

			txtOp1.Text = "";
			txtOp2.Text = "";
			txtOp3.Text = "";
			txtOp4.Text = "";
			txtOp5.Text = "";
			txtOp6.Text = "";
			txtOp7.Text = "";
			txtOp8.Text = "";
			txtOp9.Text = "";
			txtOp10.Text = "";
			txtOp11.Text = "";
			txtOp12.Text = "";
			txtOp13.Text = "";
			txtOp14.Text = "";
			txtOp15.Text = "";
			txtOp16.Text = "";

			// Cleared only at the end, after the operand boxes are emptied, so those TextChanged
			// events are ignored as well.
			flagInitialize = false;
		}
		#endregion

		#region Editor Event Handling
		private void txtFilename_TextChanged(object sender, EventArgs e)
		{
			// Unlike the other header fields, this one is stored as typed, including empty text.
			if(!flagInitialize)
				bhav.Filename = txtFilename.Text;
		}

		/// <summary>
		/// Only the header changes here. The node list and already stored branch values are not
		/// rebuilt until PopulateViewer runs again.
		/// </summary>
		private void cboSig_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(!flagInitialize)
			{
				// A value of -1 means no selection, and it is ignored instead of storing 0x7FFF.
				if(cboSig.SelectedIndex > -1)
				{
					head.Sig = (ushort)(cboSig.SelectedIndex + 0x8000);
					// The edited header is assigned back to the BHAV so the change reaches the
					// object being edited, not only this field.
					bhav.Header = head;
				}
			}
		}

		/// <summary>
		/// For example, choosing "Switch" at index 4 stores type 4, and choosing "Portal" at index
		/// 1 stores 22.
		/// </summary>
		private void cboTreeType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(!flagInitialize)
			{
				// The list index is stored as the type, except that choosing "Portal" stores 22.
				head.Type = (byte)(cboTreeType.SelectedIndex == 1 ? 22 : cboTreeType.SelectedIndex);
				bhav.Header = head;
			}
		}

		private void txtParams_TextChanged(object sender, EventArgs e)
		{
			// Empty text is skipped so the box can be cleared while typing. Non-numeric text or a
			// value above 255 makes byte.Parse throw.
			if(!flagInitialize && txtParams.Text != "")
			{
				// The value is parsed as decimal, for example "3" stores 3 arguments.
				head.Args = byte.Parse(txtParams.Text);
				bhav.Header = head;
			}
		}

		/// <summary>
		/// Follows the same rules as the parameter count: empty text is skipped, and non-numeric
		/// text or a value above 255 makes byte.Parse throw.
		/// </summary>
		private void txtLocals_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && txtLocals.Text != "")
			{
				head.Locals = byte.Parse(txtLocals.Text);
				bhav.Header = head;
			}
		}

		private void txtFlag_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize)
			{
				// Parsed as hexadecimal, matching the "X2" format used to display it.
				byte flag;
				// Text that is not hexadecimal, or that exceeds FF, makes TryParse fail, and the
				// handler returns with the header unchanged.
				if(!byte.TryParse(txtFlag.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber, null, out flag)) return;
				head.Flag = flag;
				bhav.Header = head;
			}
		}

		private void txtVersion_TextChanged(object sender, EventArgs e)
		{
			// A lone "-", empty text and any other text that is not an integer are skipped.
			if(!flagInitialize && txtVersion.Text != "-")
			{
				int revision;
				// TryParse fails on empty text too, so clearing the box leaves the revision as it
				// was.
				if(!int.TryParse(txtVersion.Text, out revision)) return;
				head.Revision = revision;
				bhav.Header = head;
			}
		}

		private void btnRevert_Click(object sender, EventArgs e)
		{
			// Cancel is the default button, so pressing Enter does not discard the changes.
			DialogResult result = MessageBox.Show(this, 
				"File will revert to the last saved instance and all changes will be lost. Continue?", 
				"Revert to last save", 
				MessageBoxButtons.OKCancel, 
				MessageBoxIcon.Warning,
				MessageBoxDefaultButton.Button2);
			if(result == DialogResult.OK)
			{
				// The saved state is rebuilt from the current object's raw data into a new BHAV
				// that replaces the file object. PopulateViewer then reads it back from m_file.
				BHAV tmp = new BHAV();
				tmp.Load(bhav.RawData);

				// The new object replaces the old one on the subfile, so edits made before the
				// revert are no longer reachable from m_file.
				m_file.FileObject = tmp;
				PopulateViewer();
			}
		}

		/// <summary>
		/// Fills the Data group from the chosen instruction. The early check skips the event raised
		/// while the selection is being cleared.
		/// </summary>
		private void lvInstructions_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && lvInstructions.SelectedIndices.Count > 0)
			{
				// This flag blocks the operand, opcode, flag and branch handlers while this method
				// fills their controls for the newly selected instruction.
				flagChangeList = true;

				// MultiSelect is off, so the first selected index is the only one.
				curNode = lvInstructions.SelectedIndices[0];
				node = bhav.Instructions[curNode];

				// SimAntics Opcode Translation
				if(m_simAntics == null)
					m_simAntics = SimAntics.Instance;

				// The translator is fetched lazily on first selection and kept for later ones.
				string stmt = m_simAntics.TestFunction(node.OpCode, node.Operands, node.Flag);
				// The translation comes from the opcode, all operands and the node flag. Edits
				// made later in the Data group do not refresh it.
				txtTranslation.Text = stmt;	

				// OpCode Function Type
				ushort opCode = node.OpCode;
				// Four hex digits are shown, for example opcode 0x0102 appears as "0102".
				// txtOpCode_TextChanged parses this text back as hexadecimal.
				txtOpCode.Text = opCode.ToString("X4");

				// These opcode ranges follow the same bands as TranslateOpCode, and the index
				// order matches the function type list: Primitive, Global, Local, SemiGlobal.
				if(opCode < 0x0100)
					cboFuncType.SelectedIndex = 0;
				else if(opCode < 0x1000)
					cboFuncType.SelectedIndex = 1;
				else if(opCode < 0x2000)
					cboFuncType.SelectedIndex = 2;
				else
					cboFuncType.SelectedIndex = 3;

				// Operator Return
				int valTrue = node.GoOnTrue;
				int valFalse = node.GoOnFalse;

				// With signature 0x8007, the special targets are stored one lower: -4, -3 and -2
				// for Error, True and False. Adding 1 brings them to -3, -2 and -1, which land on
				// list indices 0, 1 and 2 after the +3 offset.
				if(head.Sig == 0x8007)
				{
					// Handle regular instructions translation of error, true, false statements
					if(valTrue < 0) valTrue += 1;
					if(valFalse < 0) valFalse += 1;
				}
				else
				{
					// Other signatures store Error, True and False as 253, 255 and 254.
					if(valTrue == 253) valTrue = -3; else if(valTrue == 255) valTrue = -2; else if(valTrue == 254) valTrue = -1;
					if(valFalse == 253) valFalse = -3; else if(valFalse == 255) valFalse = -2; else if(valFalse == 254) valFalse = -1;
				}

				// The +3 offset skips the Error, True and False entries. For example, a target of
				// instruction 2 selects index 5.
				cboTrue.SelectedIndex = valTrue + 3;
				cboFalse.SelectedIndex = valFalse + 3;

				// Node Flag
				if(bhav.Header.Sig >= 0x8005)
				{
					chkFlag.Enabled = true;
					// Only the value 1 shows as checked. For example, a stored flag of 2 shows
					// unchecked, and toggling the box then stores 0 or 1.
					if(node.Flag == 1)
						chkFlag.Checked = true;
					else
						chkFlag.Checked = false;
				}
				else
				{
					chkFlag.Checked = false;
					chkFlag.Enabled = false;
				}

				// The data group is enabled only after an instruction is selected, so the edit
				// handlers can rely on node and curNode being set.
				grpData.Enabled = true;

				// Instruction Operands
				txtOp1.Text = node.Operands[0].ToString("X2");
				// The first eight operand boxes are filled for every signature, which requires at
				// least eight operands on each instruction.
				txtOp2.Text = node.Operands[1].ToString("X2");
				txtOp3.Text = node.Operands[2].ToString("X2");
				txtOp4.Text = node.Operands[3].ToString("X2");
				txtOp5.Text = node.Operands[4].ToString("X2");
				txtOp6.Text = node.Operands[5].ToString("X2");
				txtOp7.Text = node.Operands[6].ToString("X2");
				txtOp8.Text = node.Operands[7].ToString("X2");
				// Operands 9 to 16 are shown only for signatures from 0x8003. Below that, their
				// boxes are cleared and disabled.
				if(bhav.Header.Sig >= 0x8003)
				{
					// This branch reads indices 8 to 15, which requires sixteen operands for
					// signatures 0x8003 and above.
					txtOp9.Text = node.Operands[8].ToString("X2");
					txtOp10.Text = node.Operands[9].ToString("X2");
					txtOp11.Text = node.Operands[10].ToString("X2");
					txtOp12.Text = node.Operands[11].ToString("X2");
					txtOp13.Text = node.Operands[12].ToString("X2");
					txtOp14.Text = node.Operands[13].ToString("X2");
					txtOp15.Text = node.Operands[14].ToString("X2");
					txtOp16.Text = node.Operands[15].ToString("X2");

					txtOp9.Enabled = true;
					txtOp10.Enabled = true;
					txtOp11.Enabled = true;
					txtOp12.Enabled = true;
					txtOp13.Enabled = true;
					txtOp14.Enabled = true;
					txtOp15.Enabled = true;
					txtOp16.Enabled = true;
				}
				else
				{
					txtOp9.Text = "";
					txtOp10.Text = "";
					txtOp11.Text = "";
					txtOp12.Text = "";
					txtOp13.Text = "";
					txtOp14.Text = "";
					txtOp15.Text = "";
					txtOp16.Text = "";

					txtOp9.Enabled = false;
					txtOp10.Enabled = false;
					txtOp11.Enabled = false;
					txtOp12.Enabled = false;
					txtOp13.Enabled = false;
					txtOp14.Enabled = false;
					txtOp15.Enabled = false;
					txtOp16.Enabled = false;
				}

				// The flag is reset only on this path. When nothing is selected, it stays false.
				flagChangeList = false;
			}
		}

		private void cmiAdd_Click(object sender, EventArgs e)
		{
		}

		private void cmiInsert_Click(object sender, EventArgs e)
		{
		}

		private void cmiDelete_Click(object sender, EventArgs e)
		{
		}

		private void cmiReorder_Click(object sender, EventArgs e)
		{
		}

		private void cmiDuplicate_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A node must be selected first. The Data group stays disabled until
		/// lvInstructions_SelectedIndexChanged sets node and curNode.
		/// </summary>
		private void txtOpCode_TextChanged(object sender, EventArgs e)
		{
			// Editing the opcode also refreshes the translated text in the list's instruction
			// column.
			if(!flagInitialize && !flagChangeList && txtOpCode.Text != "")
			{
				// Parsed as hexadecimal. The box has no length limit, so text that is not
				// hexadecimal, or a value above FFFF, makes ushort.Parse throw.
				node.OpCode = ushort.Parse(txtOpCode.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				// The edited instruction is written back at the selected index, so the BHAV holds
				// the change and not only this field.
				bhav.Instructions[curNode] = node;

				// Sub-item 1 is the Instruction column. Only the list text is refreshed here, not
				// txtTranslation.
				lvInstructions.Items[curNode].SubItems[1].Text = TranslateOpCode(node);
			}
		}

		private void chkFlag_CheckedChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList)
			{
				// Checked stores 1 and unchecked stores 0, mirroring the value 1 test used when an
				// instruction is selected.
				if(chkFlag.Checked)
					node.Flag = 1;
				else
					node.Flag = 0;
				bhav.Instructions[curNode] = node;

				// Sub-item 4 is the Flag column, shown in two hex digits like the values
				// PopulateViewer writes.
				lvInstructions.Items[curNode].SubItems[4].Text = node.Flag.ToString("X2");
			}
		}

		/// <summary>
		/// Sub-item 2 is the True column. The stored value is written back to the BHAV after the
		/// switch for every case.
		/// </summary>
		private void cboTrue_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList)
			{
				switch(cboTrue.SelectedIndex)
				{
					// Indices 0 to 2 are Error, True and False. Signature 0x8007 stores them as
					// -4, -3 and -2, and other signatures store them as 253, 255 and 254.
					case 0:
						lvInstructions.Items[curNode].SubItems[2].Text = "Error";
						if(head.Sig == 0x8007)
							node.GoOnTrue = -4;
						else
							node.GoOnTrue = 253;
						break;
					case 1:
						lvInstructions.Items[curNode].SubItems[2].Text = "True";
						if(head.Sig == 0x8007)
							node.GoOnTrue = -3;
						else
							node.GoOnTrue = 255;
						break;
					case 2:
						lvInstructions.Items[curNode].SubItems[2].Text = "False";
						if(head.Sig == 0x8007)
							node.GoOnTrue = -2;
						else
							node.GoOnTrue = 254;
						break;
					default:
						// Any other index is an instruction number after removing the three fixed
						// entries; for example, index 5 stores 2.
						node.GoOnTrue = (short)(cboTrue.SelectedIndex - 3);
						// The column shows the stored instruction number, for example index 3
						// stores and shows 0.
						lvInstructions.Items[curNode].SubItems[2].Text = node.GoOnTrue.ToString();
						break;
				}

				bhav.Instructions[curNode] = node;
			}
		}

		/// <summary>
		/// Mirrors the True handler, but writes GoOnFalse and sub-item 3, the False column.
		/// </summary>
		private void cboFalse_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList)
			{
				switch(cboFalse.SelectedIndex)
				{
					// This uses the same encoding as the True branch: -4, -3 and -2 for signature
					// 0x8007, otherwise 253, 255 and 254.
					case 0:
						lvInstructions.Items[curNode].SubItems[3].Text = "Error";
						if(head.Sig == 0x8007)
							node.GoOnFalse = -4;
						else
							node.GoOnFalse = 253;
						break;
					case 1:
						lvInstructions.Items[curNode].SubItems[3].Text = "True";
						if(head.Sig == 0x8007)
							node.GoOnFalse = -3;
						else
							node.GoOnFalse = 255;
						break;
					case 2:
						lvInstructions.Items[curNode].SubItems[3].Text = "False";
						if(head.Sig == 0x8007)
							node.GoOnFalse = -2;
						else
							node.GoOnFalse = 254;
						break;
					default:
						// For example, index 4 stores instruction 1 as the false target.
						node.GoOnFalse = (short)(cboFalse.SelectedIndex - 3);
						lvInstructions.Items[curNode].SubItems[3].Text = node.GoOnFalse.ToString();
						break;
				}

				bhav.Instructions[curNode] = node;
			}
		}

		/// <summary>
		/// MaxLength 2 keeps the value within FF, so byte.Parse cannot overflow here. Text that is
		/// not hexadecimal, such as "G", still makes it throw.
		/// </summary>
		private void txtOp1_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp1.Text != "")
			{
				// Each operand box takes up to two hexadecimal digits. Empty text is skipped, so a
				// box can be cleared before retyping.
				node.Operands[0] = byte.Parse(txtOp1.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		/// <summary>
		/// Every operand handler from here on repeats the first one, differing only in its box and
		/// operand index.
		/// </summary>
		private void txtOp2_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp2.Text != "")
			{
				node.Operands[1] = byte.Parse(txtOp2.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp3_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp3.Text != "")
			{
				node.Operands[2] = byte.Parse(txtOp3.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp4_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp4.Text != "")
			{
				node.Operands[3] = byte.Parse(txtOp4.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp5_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp5.Text != "")
			{
				node.Operands[4] = byte.Parse(txtOp5.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp6_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp6.Text != "")
			{
				node.Operands[5] = byte.Parse(txtOp6.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp7_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp7.Text != "")
			{
				node.Operands[6] = byte.Parse(txtOp7.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp8_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp8.Text != "")
			{
				node.Operands[7] = byte.Parse(txtOp8.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp9_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp9.Text != "")
			{
				node.Operands[8] = byte.Parse(txtOp9.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp10_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp10.Text != "")
			{
				node.Operands[9] = byte.Parse(txtOp10.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp11_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp11.Text != "")
			{
				node.Operands[10] = byte.Parse(txtOp11.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp12_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp12.Text != "")
			{
				node.Operands[11] = byte.Parse(txtOp12.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp13_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp13.Text != "")
			{
				node.Operands[12] = byte.Parse(txtOp13.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp14_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp14.Text != "")
			{
				node.Operands[13] = byte.Parse(txtOp14.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp15_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp15.Text != "")
			{
				node.Operands[14] = byte.Parse(txtOp15.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}

		private void txtOp16_TextChanged(object sender, EventArgs e)
		{
			if(!flagInitialize && !flagChangeList && txtOp16.Text != "")
			{
				node.Operands[15] = byte.Parse(txtOp16.Text,
					System.Globalization.NumberStyles.AllowHexSpecifier |
					System.Globalization.NumberStyles.HexNumber);
				bhav.Instructions[curNode] = node;
			}
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// This converts a stored branch target into the text for the True and False columns. It
		/// uses the same one-step shift for signature 0x8007 as the selection handler, so -4
		/// displays as "Error".
		/// </summary>
		private string PopulateGoOn(short val)
		{
			string ret = "";
			
			// For example, a stored -2 under signature 0x8007 becomes -1 and displays as "False".
			// Values under other signatures are used unchanged.
			if (head.Sig == 0x8007 && val < 0)
				val += 1;

			// After the shift, -1 is False, -2 is True and -3 is Error. Any other value is shown
			// as a plain instruction number.
			switch(val)
			{
				case -1:
					ret = "False";
					break;
				case -2:
					ret = "True";
					break;
				case -3:
					ret = "Error";
					break;
				default:
					ret = val.ToString();
					break;
			}

			return ret;
		}

		/// <summary>
		/// This builds the list text: a category tag from the opcode range, the opcode in four hex
		/// digits, and the operands in brackets.
		/// </summary>
		private string TranslateOpCode(BHAVInstruction inst)
		{
			string ret = "";

			// Primitives
			if(inst.OpCode < 0x0100)
			{
				ret = "(Prim): ";
				// For example, opcode 2 yields "(Prim): 0x0002 (" before the operands are
				// appended.
				ret += "0x" + inst.OpCode.ToString("X4") + " (";

				string ops = "";
				// Each operand adds two hex digits and a space, and the last one adds ")" instead
				// of the space. For example, with 16 operands the result is "01 02 ... 10)".
				for (int i=0; i<inst.Operands.Length; i++)
				{
					// Each operand is padded to two hex digits, so every operand takes exactly
					// three characters, which the 24-character check relies on.
					ops += inst.Operands[i].ToString("X2");
					if (i==inst.Operands.Length-1) ops += ")";
					else ops += " ";
				}

				// The first 24 characters cover exactly the first eight operands ("XX " times 8),
				// so this assumes at least eight operands. If all eight are FF, the operands are
				// dropped and the trailing " (" is cut, leaving for example "(Prim): 0x0002".
				if(ops.Substring(0,24) != "FF FF FF FF FF FF FF FF ")
					ret += ops;
				else
					ret = ret.Substring(0, ret.Length-2);
			}
			// Global Calls
			else if(inst.OpCode < 0x1000)
			{
				// Same layout as the primitive case, covering opcodes 0x0100 to 0x0FFF.
				ret = "(Global): ";
				// The tag is the only difference from the primitive branch. The operand text and
				// the FF trimming are built the same way.
				ret += "0x" + inst.OpCode.ToString("X4") + " (";
				
				string ops = "";
				for (int i=0; i<inst.Operands.Length; i++)
				{
					ops += inst.Operands[i].ToString("X2");
					if (i==inst.Operands.Length-1) ops += ")";
					else ops += " ";
				}

				if(ops.Substring(0,24) != "FF FF FF FF FF FF FF FF ")
					ret += ops;
				else
					ret = ret.Substring(0, ret.Length-2);
			}
			// Local Calls
			else if(inst.OpCode < 0x2000)
			{
				// Same layout, covering opcodes 0x1000 to 0x1FFF.
				ret = "(Local): ";
				ret += "0x" + inst.OpCode.ToString("X4") + " (";
				
				string ops = "";
				for (int i=0; i<inst.Operands.Length; i++)
				{
					ops += inst.Operands[i].ToString("X2");
					if (i==inst.Operands.Length-1) ops += ")";
					else ops += " ";
				}

				if(ops.Substring(0,24) != "FF FF FF FF FF FF FF FF ")
					ret += ops;
				else
					ret = ret.Substring(0, ret.Length-2);
			}
			// SemiGlobal Calls
			else
			{
				// Same layout, covering every opcode from 0x2000 upward.
				ret = "(Semi): ";
				ret += "0x" + inst.OpCode.ToString("X4") + " (";

				string ops = "";
				for (int i=0; i<inst.Operands.Length; i++)
				{
					ops += inst.Operands[i].ToString("X2");
					if (i==inst.Operands.Length-1) ops += ")";
					else ops += " ";
				}

				if(ops.Substring(0,24) != "FF FF FF FF FF FF FF FF ")
					ret += ops;
				else
					ret = ret.Substring(0, ret.Length-2);
			}

			// Falls through with the text from whichever opcode range matched. Each range assigns
			// ret, so it is never returned empty.
			return ret;
		}
		#endregion

		/// <summary>
		/// Runs when a row is activated, which with TwoClick activation means clicking an already
		/// selected row.
		/// </summary>
		private void lvInstructions_ItemActivate(object sender, EventArgs e)
		{
			if(lvInstructions.SelectedItems.Count > 0)
			{
				ListViewItem item = lvInstructions.SelectedItems[0];
			}
		}
	}
}
