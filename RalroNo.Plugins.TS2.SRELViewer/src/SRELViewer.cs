/*
 * Shows and edits a pair of relationship records from a package inside a host-embedded control.
 * The host sets CurrentDBPF and then SelectedFile. SelectedFile loads the sub-file and checks its
 * type, then PopulateViewer splits the instance ID into two character IDs and looks up the record
 * with the halves swapped. It then fills one panel per direction from the two records' Data. Save
 * copies the controls back into both records and marks them dirty, and Revert rebuilds the shown
 * record from its RawData. Show Names scans the character packages in a sibling folder to map
 * GUIDs to names, then relabels both panels with those names.
 */
namespace RalroNo.Plugins.TS2 {
  using System;
  using System.IO;
  using System.Threading;
  using System.Drawing;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.Windows.Forms;
  using RalroNo.DBPF;
  using RalroNo.DBPF.IO;
  using RalroNo.Types.TS2;

  /// <summary>
  /// The left panel holds the selected record and the right panel the reverse record. Both panels
  /// start disabled and are enabled by PopulateViewer only when there is something editable to
  /// show.
  /// </summary>
  public class SRELViewer : RalroNo.Plugins.RalroNoControl, IRalroNoPlugin, IRalroNoViewer {
    #region Controls
    private System.Windows.Forms.GroupBox grpRelMe;
    private System.Windows.Forms.CheckBox chkRelKnownMe;
    private System.Windows.Forms.NumericUpDown nudRelLifeMe;
    private System.Windows.Forms.NumericUpDown nudRelDailyMe;
    private System.Windows.Forms.Label lblRelLifeMe;
    private System.Windows.Forms.Label lblRelDailyMe;
    private System.Windows.Forms.CheckBox chkRelEnemyMe;
    private System.Windows.Forms.CheckBox chkRelBestFriendMe;
    private System.Windows.Forms.CheckBox chkRelFriendMe;
    private System.Windows.Forms.CheckBox chkRelCrushMe;
    private System.Windows.Forms.CheckBox chkRelLoveMe;
    private System.Windows.Forms.CheckBox chkRelEngagedMe;
    private System.Windows.Forms.CheckBox chkRelSteadyMe;
    private System.Windows.Forms.CheckBox chkRelFamilyMe;
    private System.Windows.Forms.CheckBox chkRelMarriedMe;
    private System.Windows.Forms.ComboBox cboRelFamTypeMe;
    private System.Windows.Forms.GroupBox grpRelThem;
    private System.Windows.Forms.CheckBox chkRelKnownThem;
    private System.Windows.Forms.NumericUpDown nudRelLifeThem;
    private System.Windows.Forms.NumericUpDown nudRelDailyThem;
    private System.Windows.Forms.Label lblRelLifeThem;
    private System.Windows.Forms.Label lblRelDailyThem;
    private System.Windows.Forms.CheckBox chkRelEnemyThem;
    private System.Windows.Forms.CheckBox chkRelBestFriendThem;
    private System.Windows.Forms.CheckBox chkRelFriendThem;
    private System.Windows.Forms.CheckBox chkRelCrushThem;
    private System.Windows.Forms.CheckBox chkRelLoveThem;
    private System.Windows.Forms.CheckBox chkRelEngagedThem;
    private System.Windows.Forms.CheckBox chkRelSteadyThem;
    private System.Windows.Forms.CheckBox chkRelFamilyThem;
    private System.Windows.Forms.CheckBox chkRelMarriedThem;
    private System.Windows.Forms.ComboBox cboRelFamTypeThem;
    private System.Windows.Forms.Button btnMoreInfo;
    private System.Windows.Forms.Button btnRevert;
    private System.Windows.Forms.Label lblFamMe;
    private System.Windows.Forms.Label lblFamThem;
    private System.Windows.Forms.Button btnSave;
    #endregion

    /// <summary>
    /// Backing field for BasePath; nothing else in this class reads it.
    /// </summary>
    private string m_basePath;
    /// <summary>
    /// Package used for every index lookup and search. It must be set before SelectedFile, because
    /// SelectedFile and PopulateViewer index into it straight away.
    /// </summary>
    private DatFile m_curDBPF;
    private DatNamespace m_curNSpace;
    private DatNamespaceCollection m_allNSpaces;
    private DatSubFile m_file;
    /// <summary>
    /// srelMe is the object of the record passed to SelectedFile. srelThem is the object of the
    /// record whose instance halves are swapped, or null when that record is not found or both
    /// halves are equal.
    /// </summary>
    private SREL srelMe, srelThem;
    /// <summary>
    /// The upper and lower 16-bit halves of the selected record's instance ID, each in the range 0
    /// to 0xFFFF.
    /// </summary>
    private uint iidMe, iidThem;
    /// <summary>
    /// Maps a character GUID, boxed as uint, to a display name. Lookups must also pass a uint,
    /// because a boxed int with the same value is not equal to a boxed uint.
    /// </summary>
    private HybridDictionary cpfDict;
    /// <summary>
    /// True once names have been resolved for the record currently shown.
    /// </summary>
    private bool flagMoreData = false;
    /// <summary>
    /// Display names set by btnMoreInfo_Click, or "&lt;Unknown&gt;" when a name cannot be resolved.
    /// </summary>
    private string nameMe, nameThem;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Only builds the controls. No record is shown until SelectedFile is set.
    /// </summary>
    public SRELViewer() {

      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {

      // The designer code never assigns components, so this branch only runs if something else
      // fills it. The base call still disposes the child controls.
      if(disposing && components != null) components.Dispose();
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.grpRelMe = new System.Windows.Forms.GroupBox();
      this.lblFamMe = new System.Windows.Forms.Label();
      this.chkRelKnownMe = new System.Windows.Forms.CheckBox();
      this.nudRelLifeMe = new System.Windows.Forms.NumericUpDown();
      this.nudRelDailyMe = new System.Windows.Forms.NumericUpDown();
      this.lblRelLifeMe = new System.Windows.Forms.Label();
      this.lblRelDailyMe = new System.Windows.Forms.Label();
      this.chkRelEnemyMe = new System.Windows.Forms.CheckBox();
      this.chkRelBestFriendMe = new System.Windows.Forms.CheckBox();
      this.chkRelFriendMe = new System.Windows.Forms.CheckBox();
      this.chkRelCrushMe = new System.Windows.Forms.CheckBox();
      this.chkRelLoveMe = new System.Windows.Forms.CheckBox();
      this.chkRelEngagedMe = new System.Windows.Forms.CheckBox();
      this.chkRelSteadyMe = new System.Windows.Forms.CheckBox();
      this.chkRelFamilyMe = new System.Windows.Forms.CheckBox();
      this.chkRelMarriedMe = new System.Windows.Forms.CheckBox();
      this.cboRelFamTypeMe = new System.Windows.Forms.ComboBox();
      this.grpRelThem = new System.Windows.Forms.GroupBox();
      this.lblFamThem = new System.Windows.Forms.Label();
      this.chkRelKnownThem = new System.Windows.Forms.CheckBox();
      this.nudRelLifeThem = new System.Windows.Forms.NumericUpDown();
      this.nudRelDailyThem = new System.Windows.Forms.NumericUpDown();
      this.lblRelLifeThem = new System.Windows.Forms.Label();
      this.lblRelDailyThem = new System.Windows.Forms.Label();
      this.chkRelEnemyThem = new System.Windows.Forms.CheckBox();
      this.chkRelBestFriendThem = new System.Windows.Forms.CheckBox();
      this.chkRelFriendThem = new System.Windows.Forms.CheckBox();
      this.chkRelCrushThem = new System.Windows.Forms.CheckBox();
      this.chkRelLoveThem = new System.Windows.Forms.CheckBox();
      this.chkRelEngagedThem = new System.Windows.Forms.CheckBox();
      this.chkRelSteadyThem = new System.Windows.Forms.CheckBox();
      this.chkRelFamilyThem = new System.Windows.Forms.CheckBox();
      this.chkRelMarriedThem = new System.Windows.Forms.CheckBox();
      this.cboRelFamTypeThem = new System.Windows.Forms.ComboBox();
      this.btnMoreInfo = new System.Windows.Forms.Button();
      this.btnRevert = new System.Windows.Forms.Button();
      this.btnSave = new System.Windows.Forms.Button();
      this.grpRelMe.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudRelLifeMe)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudRelDailyMe)).BeginInit();
      this.grpRelThem.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nudRelLifeThem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudRelDailyThem)).BeginInit();
      this.SuspendLayout();
      // 
      // grpRelMe
      // 
      this.grpRelMe.Controls.Add(this.lblFamMe);
      this.grpRelMe.Controls.Add(this.chkRelKnownMe);
      this.grpRelMe.Controls.Add(this.nudRelLifeMe);
      this.grpRelMe.Controls.Add(this.nudRelDailyMe);
      this.grpRelMe.Controls.Add(this.lblRelLifeMe);
      this.grpRelMe.Controls.Add(this.lblRelDailyMe);
      this.grpRelMe.Controls.Add(this.chkRelEnemyMe);
      this.grpRelMe.Controls.Add(this.chkRelBestFriendMe);
      this.grpRelMe.Controls.Add(this.chkRelFriendMe);
      this.grpRelMe.Controls.Add(this.chkRelCrushMe);
      this.grpRelMe.Controls.Add(this.chkRelLoveMe);
      this.grpRelMe.Controls.Add(this.chkRelEngagedMe);
      this.grpRelMe.Controls.Add(this.chkRelSteadyMe);
      this.grpRelMe.Controls.Add(this.chkRelFamilyMe);
      this.grpRelMe.Controls.Add(this.chkRelMarriedMe);
      this.grpRelMe.Controls.Add(this.cboRelFamTypeMe);
      this.grpRelMe.Enabled = false;
      this.grpRelMe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.grpRelMe.Location = new System.Drawing.Point(16, 16);
      this.grpRelMe.Name = "grpRelMe";
      this.grpRelMe.Size = new System.Drawing.Size(304, 216);
      this.grpRelMe.TabIndex = 406;
      this.grpRelMe.TabStop = false;
      this.grpRelMe.Text = "Sim A\'s feelings for Sim B";
      // 
      // lblFamMe
      // 
      this.lblFamMe.Location = new System.Drawing.Point(8, 184);
      this.lblFamMe.Name = "lblFamMe";
      this.lblFamMe.Size = new System.Drawing.Size(192, 23);
      this.lblFamMe.TabIndex = 421;
      this.lblFamMe.Text = "Sim A is Sim B\'s:";
      this.lblFamMe.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // chkRelKnownMe
      // 
      this.chkRelKnownMe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelKnownMe.Location = new System.Drawing.Point(104, 72);
      this.chkRelKnownMe.Name = "chkRelKnownMe";
      this.chkRelKnownMe.Size = new System.Drawing.Size(88, 16);
      this.chkRelKnownMe.TabIndex = 410;
      this.chkRelKnownMe.Text = "Known";
      // 
      // nudRelLifeMe
      // 
      this.nudRelLifeMe.Location = new System.Drawing.Point(192, 40);
      this.nudRelLifeMe.Minimum = new decimal(new int[] {
                                                          100,
                                                          0,
                                                          0,
                                                          -2147483648});
      this.nudRelLifeMe.Name = "nudRelLifeMe";
      this.nudRelLifeMe.Size = new System.Drawing.Size(80, 20);
      this.nudRelLifeMe.TabIndex = 409;
      this.nudRelLifeMe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // nudRelDailyMe
      // 
      this.nudRelDailyMe.Location = new System.Drawing.Point(32, 40);
      this.nudRelDailyMe.Minimum = new decimal(new int[] {
                                                          100,
                                                          0,
                                                          0,
                                                          -2147483648});
      this.nudRelDailyMe.Name = "nudRelDailyMe";
      this.nudRelDailyMe.Size = new System.Drawing.Size(80, 20);
      this.nudRelDailyMe.TabIndex = 407;
      this.nudRelDailyMe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // lblRelLifeMe
      // 
      this.lblRelLifeMe.Location = new System.Drawing.Point(192, 16);
      this.lblRelLifeMe.Name = "lblRelLifeMe";
      this.lblRelLifeMe.Size = new System.Drawing.Size(80, 23);
      this.lblRelLifeMe.TabIndex = 408;
      this.lblRelLifeMe.Text = "Lifetime Score:";
      this.lblRelLifeMe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblRelDailyMe
      // 
      this.lblRelDailyMe.Location = new System.Drawing.Point(32, 16);
      this.lblRelDailyMe.Name = "lblRelDailyMe";
      this.lblRelDailyMe.Size = new System.Drawing.Size(80, 23);
      this.lblRelDailyMe.TabIndex = 406;
      this.lblRelDailyMe.Text = "Daily Score:";
      this.lblRelDailyMe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkRelEnemyMe
      // 
      this.chkRelEnemyMe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelEnemyMe.Location = new System.Drawing.Point(8, 104);
      this.chkRelEnemyMe.Name = "chkRelEnemyMe";
      this.chkRelEnemyMe.Size = new System.Drawing.Size(96, 16);
      this.chkRelEnemyMe.TabIndex = 411;
      this.chkRelEnemyMe.Text = "Enemy";
      // 
      // chkRelBestFriendMe
      // 
      this.chkRelBestFriendMe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelBestFriendMe.Location = new System.Drawing.Point(8, 152);
      this.chkRelBestFriendMe.Name = "chkRelBestFriendMe";
      this.chkRelBestFriendMe.Size = new System.Drawing.Size(96, 16);
      this.chkRelBestFriendMe.TabIndex = 413;
      this.chkRelBestFriendMe.Text = "Best Friend";
      // 
      // chkRelFriendMe
      // 
      this.chkRelFriendMe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelFriendMe.Location = new System.Drawing.Point(8, 128);
      this.chkRelFriendMe.Name = "chkRelFriendMe";
      this.chkRelFriendMe.Size = new System.Drawing.Size(96, 16);
      this.chkRelFriendMe.TabIndex = 412;
      this.chkRelFriendMe.Text = "Friend";
      // 
      // chkRelCrushMe
      // 
      this.chkRelCrushMe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelCrushMe.Location = new System.Drawing.Point(104, 104);
      this.chkRelCrushMe.Name = "chkRelCrushMe";
      this.chkRelCrushMe.Size = new System.Drawing.Size(96, 16);
      this.chkRelCrushMe.TabIndex = 414;
      this.chkRelCrushMe.Text = "Crush";
      // 
      // chkRelLoveMe
      // 
      this.chkRelLoveMe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelLoveMe.Location = new System.Drawing.Point(104, 128);
      this.chkRelLoveMe.Name = "chkRelLoveMe";
      this.chkRelLoveMe.Size = new System.Drawing.Size(96, 16);
      this.chkRelLoveMe.TabIndex = 415;
      this.chkRelLoveMe.Text = "Love";
      // 
      // chkRelEngagedMe
      // 
      this.chkRelEngagedMe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelEngagedMe.Location = new System.Drawing.Point(200, 104);
      this.chkRelEngagedMe.Name = "chkRelEngagedMe";
      this.chkRelEngagedMe.Size = new System.Drawing.Size(96, 16);
      this.chkRelEngagedMe.TabIndex = 417;
      this.chkRelEngagedMe.Text = "Engaged";
      // 
      // chkRelSteadyMe
      // 
      this.chkRelSteadyMe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelSteadyMe.Location = new System.Drawing.Point(104, 152);
      this.chkRelSteadyMe.Name = "chkRelSteadyMe";
      this.chkRelSteadyMe.Size = new System.Drawing.Size(96, 16);
      this.chkRelSteadyMe.TabIndex = 416;
      this.chkRelSteadyMe.Text = "Going Steady";
      // 
      // chkRelFamilyMe
      // 
      this.chkRelFamilyMe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelFamilyMe.Location = new System.Drawing.Point(200, 152);
      this.chkRelFamilyMe.Name = "chkRelFamilyMe";
      this.chkRelFamilyMe.Size = new System.Drawing.Size(96, 16);
      this.chkRelFamilyMe.TabIndex = 419;
      this.chkRelFamilyMe.Text = "Family";
      // 
      // chkRelMarriedMe
      // 
      this.chkRelMarriedMe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelMarriedMe.Location = new System.Drawing.Point(200, 128);
      this.chkRelMarriedMe.Name = "chkRelMarriedMe";
      this.chkRelMarriedMe.Size = new System.Drawing.Size(96, 16);
      this.chkRelMarriedMe.TabIndex = 418;
      this.chkRelMarriedMe.Text = "Married";
      // 
      // cboRelFamTypeMe
      // 
      this.cboRelFamTypeMe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboRelFamTypeMe.Items.AddRange(new object[] {
                                                         "Parent",
                                                         "Child",
                                                         "Sibling",
                                                         "Grandparent",
                                                         "Grandchild",
                                                         "Uncle/Aunt",
                                                         "Niece/Nephew",
                                                         "Cousin",
                                                         "Spouse"});
      this.cboRelFamTypeMe.Location = new System.Drawing.Point(200, 184);
      this.cboRelFamTypeMe.Name = "cboRelFamTypeMe";
      this.cboRelFamTypeMe.Size = new System.Drawing.Size(96, 21);
      this.cboRelFamTypeMe.TabIndex = 420;
      // 
      // grpRelThem
      // 
      this.grpRelThem.Controls.Add(this.lblFamThem);
      this.grpRelThem.Controls.Add(this.chkRelKnownThem);
      this.grpRelThem.Controls.Add(this.nudRelLifeThem);
      this.grpRelThem.Controls.Add(this.nudRelDailyThem);
      this.grpRelThem.Controls.Add(this.lblRelLifeThem);
      this.grpRelThem.Controls.Add(this.lblRelDailyThem);
      this.grpRelThem.Controls.Add(this.chkRelEnemyThem);
      this.grpRelThem.Controls.Add(this.chkRelBestFriendThem);
      this.grpRelThem.Controls.Add(this.chkRelFriendThem);
      this.grpRelThem.Controls.Add(this.chkRelCrushThem);
      this.grpRelThem.Controls.Add(this.chkRelLoveThem);
      this.grpRelThem.Controls.Add(this.chkRelEngagedThem);
      this.grpRelThem.Controls.Add(this.chkRelSteadyThem);
      this.grpRelThem.Controls.Add(this.chkRelFamilyThem);
      this.grpRelThem.Controls.Add(this.chkRelMarriedThem);
      this.grpRelThem.Controls.Add(this.cboRelFamTypeThem);
      this.grpRelThem.Enabled = false;
      this.grpRelThem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.grpRelThem.Location = new System.Drawing.Point(336, 16);
      this.grpRelThem.Name = "grpRelThem";
      this.grpRelThem.Size = new System.Drawing.Size(304, 216);
      this.grpRelThem.TabIndex = 422;
      this.grpRelThem.TabStop = false;
      this.grpRelThem.Text = "Sim B\'s feelings for Sim A";
      // 
      // lblFamThem
      // 
      this.lblFamThem.Location = new System.Drawing.Point(8, 184);
      this.lblFamThem.Name = "lblFamThem";
      this.lblFamThem.Size = new System.Drawing.Size(192, 23);
      this.lblFamThem.TabIndex = 437;
      this.lblFamThem.Text = "Sim B is Sim A\'s:";
      this.lblFamThem.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // chkRelKnownThem
      // 
      this.chkRelKnownThem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelKnownThem.Location = new System.Drawing.Point(104, 72);
      this.chkRelKnownThem.Name = "chkRelKnownThem";
      this.chkRelKnownThem.Size = new System.Drawing.Size(88, 16);
      this.chkRelKnownThem.TabIndex = 426;
      this.chkRelKnownThem.Text = "Known";
      // 
      // nudRelLifeThem
      // 
      this.nudRelLifeThem.Location = new System.Drawing.Point(192, 40);
      this.nudRelLifeThem.Minimum = new decimal(new int[] {
                                                            100,
                                                            0,
                                                            0,
                                                            -2147483648});
      this.nudRelLifeThem.Name = "nudRelLifeThem";
      this.nudRelLifeThem.Size = new System.Drawing.Size(80, 20);
      this.nudRelLifeThem.TabIndex = 425;
      this.nudRelLifeThem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // nudRelDailyThem
      // 
      this.nudRelDailyThem.Location = new System.Drawing.Point(32, 40);
      this.nudRelDailyThem.Minimum = new decimal(new int[] {
                                                            100,
                                                            0,
                                                            0,
                                                            -2147483648});
      this.nudRelDailyThem.Name = "nudRelDailyThem";
      this.nudRelDailyThem.Size = new System.Drawing.Size(80, 20);
      this.nudRelDailyThem.TabIndex = 423;
      this.nudRelDailyThem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // lblRelLifeThem
      // 
      this.lblRelLifeThem.Location = new System.Drawing.Point(192, 16);
      this.lblRelLifeThem.Name = "lblRelLifeThem";
      this.lblRelLifeThem.Size = new System.Drawing.Size(80, 23);
      this.lblRelLifeThem.TabIndex = 424;
      this.lblRelLifeThem.Text = "Lifetime Score:";
      this.lblRelLifeThem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblRelDailyThem
      // 
      this.lblRelDailyThem.Location = new System.Drawing.Point(32, 16);
      this.lblRelDailyThem.Name = "lblRelDailyThem";
      this.lblRelDailyThem.Size = new System.Drawing.Size(80, 23);
      this.lblRelDailyThem.TabIndex = 422;
      this.lblRelDailyThem.Text = "Daily Score:";
      this.lblRelDailyThem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkRelEnemyThem
      // 
      this.chkRelEnemyThem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelEnemyThem.Location = new System.Drawing.Point(8, 104);
      this.chkRelEnemyThem.Name = "chkRelEnemyThem";
      this.chkRelEnemyThem.Size = new System.Drawing.Size(96, 16);
      this.chkRelEnemyThem.TabIndex = 427;
      this.chkRelEnemyThem.Text = "Enemy";
      // 
      // chkRelBestFriendThem
      // 
      this.chkRelBestFriendThem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelBestFriendThem.Location = new System.Drawing.Point(8, 152);
      this.chkRelBestFriendThem.Name = "chkRelBestFriendThem";
      this.chkRelBestFriendThem.Size = new System.Drawing.Size(96, 16);
      this.chkRelBestFriendThem.TabIndex = 429;
      this.chkRelBestFriendThem.Text = "Best Friend";
      // 
      // chkRelFriendThem
      // 
      this.chkRelFriendThem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelFriendThem.Location = new System.Drawing.Point(8, 128);
      this.chkRelFriendThem.Name = "chkRelFriendThem";
      this.chkRelFriendThem.Size = new System.Drawing.Size(96, 16);
      this.chkRelFriendThem.TabIndex = 428;
      this.chkRelFriendThem.Text = "Friend";
      // 
      // chkRelCrushThem
      // 
      this.chkRelCrushThem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelCrushThem.Location = new System.Drawing.Point(104, 104);
      this.chkRelCrushThem.Name = "chkRelCrushThem";
      this.chkRelCrushThem.Size = new System.Drawing.Size(96, 16);
      this.chkRelCrushThem.TabIndex = 430;
      this.chkRelCrushThem.Text = "Crush";
      // 
      // chkRelLoveThem
      // 
      this.chkRelLoveThem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelLoveThem.Location = new System.Drawing.Point(104, 128);
      this.chkRelLoveThem.Name = "chkRelLoveThem";
      this.chkRelLoveThem.Size = new System.Drawing.Size(96, 16);
      this.chkRelLoveThem.TabIndex = 431;
      this.chkRelLoveThem.Text = "Love";
      // 
      // chkRelEngagedThem
      // 
      this.chkRelEngagedThem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelEngagedThem.Location = new System.Drawing.Point(200, 104);
      this.chkRelEngagedThem.Name = "chkRelEngagedThem";
      this.chkRelEngagedThem.Size = new System.Drawing.Size(96, 16);
      this.chkRelEngagedThem.TabIndex = 433;
      this.chkRelEngagedThem.Text = "Engaged";
      // 
      // chkRelSteadyThem
      // 
      this.chkRelSteadyThem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelSteadyThem.Location = new System.Drawing.Point(104, 152);
      this.chkRelSteadyThem.Name = "chkRelSteadyThem";
      this.chkRelSteadyThem.Size = new System.Drawing.Size(96, 16);
      this.chkRelSteadyThem.TabIndex = 432;
      this.chkRelSteadyThem.Text = "Going Steady";
      // 
      // chkRelFamilyThem
      // 
      this.chkRelFamilyThem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelFamilyThem.Location = new System.Drawing.Point(200, 152);
      this.chkRelFamilyThem.Name = "chkRelFamilyThem";
      this.chkRelFamilyThem.Size = new System.Drawing.Size(96, 16);
      this.chkRelFamilyThem.TabIndex = 435;
      this.chkRelFamilyThem.Text = "Family";
      // 
      // chkRelMarriedThem
      // 
      this.chkRelMarriedThem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chkRelMarriedThem.Location = new System.Drawing.Point(200, 128);
      this.chkRelMarriedThem.Name = "chkRelMarriedThem";
      this.chkRelMarriedThem.Size = new System.Drawing.Size(96, 16);
      this.chkRelMarriedThem.TabIndex = 434;
      this.chkRelMarriedThem.Text = "Married";
      // 
      // cboRelFamTypeThem
      // 
      this.cboRelFamTypeThem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboRelFamTypeThem.Items.AddRange(new object[] {
                                                           "Parent",
                                                           "Child",
                                                           "Sibling",
                                                           "Grandparent",
                                                           "Grandchild",
                                                           "Uncle/Aunt",
                                                           "Niece/Nephew",
                                                           "Cousin",
                                                           "Spouse"});
      this.cboRelFamTypeThem.Location = new System.Drawing.Point(200, 184);
      this.cboRelFamTypeThem.Name = "cboRelFamTypeThem";
      this.cboRelFamTypeThem.Size = new System.Drawing.Size(96, 21);
      this.cboRelFamTypeThem.TabIndex = 436;
      // 
      // btnMoreInfo
      // 
      this.btnMoreInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnMoreInfo.Location = new System.Drawing.Point(656, 112);
      this.btnMoreInfo.Name = "btnMoreInfo";
      this.btnMoreInfo.Size = new System.Drawing.Size(80, 40);
      this.btnMoreInfo.TabIndex = 603;
      this.btnMoreInfo.Text = "Show Names";
      this.btnMoreInfo.Click += new System.EventHandler(this.btnMoreInfo_Click);
      // 
      // btnRevert
      // 
      this.btnRevert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnRevert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.btnRevert.Location = new System.Drawing.Point(656, 16);
      this.btnRevert.Name = "btnRevert";
      this.btnRevert.Size = new System.Drawing.Size(80, 23);
      this.btnRevert.TabIndex = 602;
      this.btnRevert.Text = "Revert";
      this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
      // 
      // btnSave
      // 
      this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.btnSave.Location = new System.Drawing.Point(656, 64);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(80, 23);
      this.btnSave.TabIndex = 604;
      this.btnSave.Text = "Save";
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // SRELViewer
      // 
      this.Controls.Add(this.btnSave);
      this.Controls.Add(this.btnRevert);
      this.Controls.Add(this.grpRelThem);
      this.Controls.Add(this.grpRelMe);
      this.Controls.Add(this.btnMoreInfo);
      this.Name = "SRELViewer";
      this.Size = new System.Drawing.Size(752, 248);
      this.grpRelMe.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.nudRelLifeMe)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudRelDailyMe)).EndInit();
      this.grpRelThem.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.nudRelLifeThem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudRelDailyThem)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    #region IRalroNoViewer Members
    /// <summary>
    /// The value is discarded, so locale data has no effect on this viewer.
    /// </summary>
    public DatNamespace LocaleDBPF {
      set {
        return;
      }
    }
    /// <summary>
    /// Stores the package reference only. No loading happens here.
    /// </summary>
    public DatFile CurrentDBPF {
      set {
        m_curDBPF = value;
      }
    }
    public string PluginDescription {
      get {
        return "Provides a simple viewer and editor for the TS2 Sim Relation filetype.";
      }
    }
    public DatNamespaceCollection AllNamespaces {
      set {
        m_allNSpaces = value;
      }
    }
    public DatNamespace CurrentNamespace {
      set {
        m_curNSpace = value;
      }
    }
    public Icon PluginIcon {
      get { return null; }
    }
    public RalroNoPluginType PluginType {
      get { return RalroNoPluginType.Viewer; }
    }
    public string PluginName {
      get { return "SREL Viewer"; }
    }
    #endregion

    #region IRalroNoPlugin Members
    public string BasePath {
      get { return this.m_basePath; }
      set { this.m_basePath = value; }
    }
    #region TGIMap
    /// <summary>
    /// Builds a set with one mapping whose type range starts and ends at SREL.TypeID, so the range
    /// covers only that single type.
    /// </summary>
    public RalroNo.DBPF.IO.TGIMappingSet TGIMap {
      get {
        TGIMapping map = new TGIMapping();
        map.tidRange.start = SREL.TypeID;
        map.tidRange.end = SREL.TypeID;
        TGIMappingSet sTGI = new TGIMappingSet(); sTGI.Add(map);
        return sTGI;
      }
    }
    #endregion
    #region DataMap
    /// <summary>
    /// No data mapping is supplied.
    /// </summary>
    public RalroNo.DBPF.IO.DataMapping DataMap {
      get {
        return null;
      }
    }
    #endregion
    public string GameName {
      get {
        return "TS2";
      }
    }
    #endregion

    #region IRalroNoViewer Members
    /// <summary>
    /// Setting this is the entry point for showing a record. It throws PluginException on null or
    /// on a record of another type, and leaves the panels untouched in both cases.
    /// </summary>
    public RalroNo.DBPF.IO.DatSubFile SelectedFile {
      set {
        if (value == null) throw new PluginException("Viewer cannot load a null instance.");
        DatSubFile file = value;
        // The entry looked up here is not used afterward. The lookup still requires IndexID to be
        // present in the current index.
        DatIndexEntry index = this.m_curDBPF.Index[file.IndexID];
        if (!file.IsLoaded) file.Load();
        this.m_file = file;
        // Only records that load as SREL are accepted; any other type is rejected before the
        // viewer is filled.
        if (this.m_file.FileObject.GetType() != typeof(SREL))
          throw new PluginException("Invalid file type.");
        PopulateViewer();
      }
    }
    /// <summary>
    /// The control itself is what the host embeds.
    /// </summary>
    public System.Windows.Forms.UserControl ViewerInterface {
      get {
        return this;
      }
    }
    #endregion

    #region Populate Viewer
    /// <summary>
    /// Called both when a record is selected and after a revert. It rebuilds every piece of
    /// per-record state, so nothing from the previous record survives.
    /// </summary>
    private void PopulateViewer() {
      this.flagMoreData = false;
      this.srelMe = (SREL)this.m_file.FileObject;
      this.srelThem = null;
      // Looks the entry up again, this time to read its instance ID from the TGI.
      DatIndexEntry index = this.m_curDBPF.Index[m_file.IndexID];
      uint inst = index.TGI.InstanceID;
      // The instance ID packs both character IDs: the high 16 bits are this side and the low 16
      // bits the other. For example 0x00120034 gives iidMe 0x0012 and iidThem 0x0034; dividing by
      // 0x10000 is the same as shifting right 16 bits.
      this.iidMe = (inst & 0xFFFF0000) / 0x00010000;
      this.iidThem = (inst & 0x0000FFFF);
      // Titles start in hex form using four digits, so the halves of 0x00120034 read "0x0012" and
      // "0x0034". btnMoreInfo_Click later replaces them with names.
      this.grpRelMe.Text = "0x" + this.iidMe.ToString("X4") + "'s feelings for 0x" + this.iidThem.ToString("X4");
      this.lblFamMe.Text = "0x" + this.iidMe.ToString("X4") + " is 0x" + this.iidThem.ToString("X4") + "'s:";
      this.grpRelThem.Text = "0x" + this.iidThem.ToString("X4") + "'s feelings for 0x" + this.iidMe.ToString("X4");
      this.lblFamThem.Text = "0x" + this.iidThem.ToString("X4") + " is 0x" + this.iidMe.ToString("X4") + "'s:";
      // The search matches on both type and instance, so only a record of the same type with the
      // swapped instance is accepted.
      if (this.iidMe != this.iidThem) {
        DatFindFileCriteria find = DatFindFileCriteria.Empty;
        find.TGIMethod = (TGIMethodFlags.TypeID | TGIMethodFlags.InstanceID);
        find.TypeID = SREL.TypeID;
        // The reverse record swaps the halves, so for iidMe 0x0012 and iidThem 0x0034 it looks for
        // instance 0x00340012. When the two IDs are equal there is no separate reverse record and
        // srelThem stays null.
        find.InstanceID = (this.iidThem * 0x00010000) + this.iidMe;
        // A miss is signalled by DatIndexEntry.Empty rather than by null.
        DatIndexEntry indexT = this.m_curDBPF.FindFirst(find);
        if (indexT != DatIndexEntry.Empty) {
          // The reverse sub-file stays loaded, because srelThem keeps a reference to its object
          // and btnSave_Click edits that object in place.
          DatSubFile fT = this.m_curDBPF.Files[indexT.SubFileID];
          if (!fT.IsLoaded) fT.Load();
          this.srelThem = (SREL)fT.FileObject;
        }
      }
      // A record whose two IDs match describes a character's relation to itself, so its panel is
      // shown but not editable.
      if (this.iidMe != this.iidThem) this.grpRelMe.Enabled = true;
      else this.grpRelMe.Enabled = false;
      // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum and Maximum. That
      // range is -100 to the default 100, so a stored score beyond it stops population at this
      // line.
      this.nudRelDailyMe.Value = this.srelMe.Data.DailyScore;
      this.nudRelLifeMe.Value = this.srelMe.Data.LifetimeScore;
      byte rT = this.srelMe.Data.RelationType;
      // Each relation flag is one bit of RelationType, from 0x01 for crush up to 0x80 for enemy.
      // btnSave_Click rebuilds the byte with the same bit values, so the two mappings must change
      // together.
      this.chkRelCrushMe.Checked = ((rT & 0x01) == 1);
      this.chkRelLoveMe.Checked = ((rT & 0x02) == 2);
      this.chkRelEngagedMe.Checked = ((rT & 0x04) == 4);
      this.chkRelMarriedMe.Checked = ((rT & 0x08) == 8);
      this.chkRelFriendMe.Checked = ((rT & 0x10) == 16);
      this.chkRelBestFriendMe.Checked = ((rT & 0x20) == 32);
      this.chkRelSteadyMe.Checked = ((rT & 0x40) == 64);
      this.chkRelEnemyMe.Checked = ((rT & 0x80) == 128);
      byte fT2 = this.srelMe.Data.FamilyType;
      // Only the top two bits of FamilyType are shown: 0x80 for known and 0x40 for family. Saving
      // writes only these two bits, so any other bits set in the file are cleared on save.
      this.chkRelKnownMe.Checked = ((fT2 & 0x80) == 128);
      this.chkRelFamilyMe.Checked = ((fT2 & 0x40) == 64);
      // The family-type combo box is enabled only when the family bit is set on load.
      if (this.chkRelFamilyMe.Checked) {
        this.cboRelFamTypeMe.Enabled = true;
        // The stored family relation type is 1-based while the combo box is 0-based, so a stored 1
        // selects "Parent" and 9 selects "Spouse". The item order in the combo box must match the
        // stored numbering.
        this.cboRelFamTypeMe.SelectedIndex = this.srelMe.Data.FamilyRelType - 1;
      } else {
        this.cboRelFamTypeMe.Enabled = false;
        // An index of -1 clears the selection, so btnSave_Click will store 0 for this side unless
        // the user picks an item.
        this.cboRelFamTypeMe.SelectedIndex = -1;
      }
      // The reverse record is decoded with the same bit masks and the same 1-based family
      // numbering as the first record.
      if (this.srelThem != null) {
        this.grpRelThem.Enabled = true;
        this.nudRelDailyThem.Value = this.srelThem.Data.DailyScore;
        this.nudRelLifeThem.Value = this.srelThem.Data.LifetimeScore;
        byte rQ = this.srelThem.Data.RelationType;
        this.chkRelCrushThem.Checked = ((rQ & 0x01) == 1);
        this.chkRelLoveThem.Checked = ((rQ & 0x02) == 2);
        this.chkRelEngagedThem.Checked = ((rQ & 0x04) == 4);
        this.chkRelMarriedThem.Checked = ((rQ & 0x08) == 8);
        this.chkRelFriendThem.Checked = ((rQ & 0x10) == 16);
        this.chkRelBestFriendThem.Checked = ((rQ & 0x20) == 32);
        this.chkRelSteadyThem.Checked = ((rQ & 0x40) == 64);
        this.chkRelEnemyThem.Checked = ((rQ & 0x80) == 128);
        byte fQ = this.srelThem.Data.FamilyType;
        this.chkRelKnownThem.Checked = ((fQ & 0x80) == 128);
        this.chkRelFamilyThem.Checked = ((fQ & 0x40) == 64);
        if (this.chkRelFamilyThem.Checked) {
          this.cboRelFamTypeThem.Enabled = true;
          this.cboRelFamTypeThem.SelectedIndex = this.srelThem.Data.FamilyRelType - 1;
        } else {
          this.cboRelFamTypeThem.Enabled = false;
          this.cboRelFamTypeThem.SelectedIndex = -1;
        }
      } else {
        // With no reverse record, the second panel is reset so that values from a previously shown
        // record are not left on screen.
        this.grpRelThem.Enabled = false;
        this.nudRelDailyThem.Value = 0;
        this.nudRelLifeThem.Value = 0;
        this.chkRelCrushThem.Checked = false;
        this.chkRelLoveThem.Checked = false;
        this.chkRelEngagedThem.Checked = false;
        this.chkRelMarriedThem.Checked = false;
        this.chkRelFriendThem.Checked = false;
        this.chkRelBestFriendThem.Checked = false;
        this.chkRelSteadyThem.Checked = false;
        this.chkRelEnemyThem.Checked = false;
        this.chkRelKnownThem.Checked = false;
        this.chkRelFamilyThem.Checked = false;
        this.cboRelFamTypeThem.SelectedIndex = -1;
      }
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// The default button is Cancel, so pressing Enter does not discard edits.
    /// </summary>
    private void btnRevert_Click(object sender, EventArgs e) {
      DialogResult dr = MessageBox.Show(this, "File will revert to the last saved instance and all changes will be lost. Continue?", "Revert to last save", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
      if (dr == DialogResult.OK) {
        // Only the shown record's object is replaced. The reverse record keeps its current object,
        // so its panel is refilled from its in-memory Data, including values set by earlier saves.
        SREL deepCopy = new SREL();
        // The object is rebuilt from RawData and replaces the file's object, then the viewer is
        // filled again. Edits made through Data are therefore dropped, and the values shown come
        // from RawData.
        deepCopy.Load(this.srelMe.RawData);
        this.m_file.FileObject = deepCopy;
        this.PopulateViewer();
      }
    }

    /// <summary>
    /// Copies the control values into the Data of one or both records. Nothing is written to disk
    /// here.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e) {
      DialogResult dr = MessageBox.Show(this, "Overwrite existing file(s) with new data. Are you sure?", "Save file(s)", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
      if (dr == DialogResult.OK) {
        // Casting to int truncates toward zero. The field limits are set in the designer: the
        // minimum is -100 and the maximum is left at the NumericUpDown default.
        this.srelMe.Data.DailyScore = (int)this.nudRelDailyMe.Value;
        this.srelMe.Data.LifetimeScore = (int)this.nudRelLifeMe.Value;
        // Each checked box adds its distinct bit exactly once, so the total never exceeds 255.
        // Crush plus Friend gives 1 + 16 = 17 (0x11), which PopulateViewer decodes back to the
        // same two boxes.
        byte nR = 0;
        if (this.chkRelCrushMe.Checked) nR += 1;
        if (this.chkRelLoveMe.Checked) nR += 2;
        if (this.chkRelEngagedMe.Checked) nR += 4;
        if (this.chkRelMarriedMe.Checked) nR += 8;
        if (this.chkRelFriendMe.Checked) nR += 16;
        if (this.chkRelBestFriendMe.Checked) nR += 32;
        if (this.chkRelSteadyMe.Checked) nR += 64;
        if (this.chkRelEnemyMe.Checked) nR += 128;
        this.srelMe.Data.RelationType = nR;
        // Known plus Family gives 128 + 64 = 192 (0xC0).
        byte fR = 0;
        if (this.chkRelKnownMe.Checked) fR += 128;
        if (this.chkRelFamilyMe.Checked) fR += 64;
        this.srelMe.Data.FamilyType = fR;
        // When no family type is selected, SelectedIndex is -1, so this stores 0.
        this.srelMe.Data.FamilyRelType = this.cboRelFamTypeMe.SelectedIndex + 1;
        // Marks the record changed, so the package saves it.
        this.srelMe.IsDirty = true;
        // The reverse record is updated only when it exists; otherwise the second panel is
        // disabled and holds reset values.
        if (this.srelThem != null) {
          // Applies the same encoding to the reverse record, using the right-hand panel's
          // controls.
          this.srelThem.Data.DailyScore = (int)this.nudRelDailyThem.Value;
          this.srelThem.Data.LifetimeScore = (int)this.nudRelLifeThem.Value;
          byte nS = 0;
          if (this.chkRelCrushThem.Checked) nS += 1;
          if (this.chkRelLoveThem.Checked) nS += 2;
          if (this.chkRelEngagedThem.Checked) nS += 4;
          if (this.chkRelMarriedThem.Checked) nS += 8;
          if (this.chkRelFriendThem.Checked) nS += 16;
          if (this.chkRelBestFriendThem.Checked) nS += 32;
          if (this.chkRelSteadyThem.Checked) nS += 64;
          if (this.chkRelEnemyThem.Checked) nS += 128;
          this.srelThem.Data.RelationType = nS;
          byte fS = 0;
          if (this.chkRelKnownThem.Checked) fS += 128;
          if (this.chkRelFamilyThem.Checked) fS += 64;
          this.srelThem.Data.FamilyType = fS;
          this.srelThem.Data.FamilyRelType = this.cboRelFamTypeThem.SelectedIndex + 1;
          this.srelThem.IsDirty = true;
        }
      }
    }

    /// <summary>
    /// Resolves display names for both character IDs and relabels the panels with them.
    /// </summary>
    private void btnMoreInfo_Click(object sender, EventArgs e) {
      // The names are looked up only once per record shown. PopulateViewer clears this flag so
      // that the next record reads the character files again.
      if (!this.flagMoreData) {
        uint simGUIDA = 0, simGUIDB = 0;
        // The GUID-to-name map is rebuilt from disk before each lookup pass, so character packages
        // added since the last pass are picked up.
        this.ReadCPFs();
        DatFindFileCriteria find = DatFindFileCriteria.Empty;
        find.TGIMethod = (TGIMethodFlags.TypeID | TGIMethodFlags.InstanceID);
        // Finds the record of this type whose instance equals the 16-bit character ID, and reads
        // its SimGUID.
        find.TypeID = 0xAACE2EFB;
        find.InstanceID = this.iidMe;
        DatIndexEntry indexM = this.m_curDBPF.FindFirst(find);
        if (indexM != DatIndexEntry.Empty) {
          DatSubFile subFile = this.m_curDBPF.Files[indexM.SubFileID];
          if (!subFile.IsLoaded) subFile.Load();
          PDAT tmpM = (PDAT)subFile.FileObject;
          // A GUID left at 0 means no matching record was found, and such a GUID is never looked
          // up in the dictionary.
          simGUIDA = tmpM.Entry.SimGUID;
          // Only the GUID is needed, so the sub-file is unloaded straight away.
          subFile.Unload();
        }
        // The criteria are reset so that nothing from the first search carries over into the
        // second.
        find = DatFindFileCriteria.Empty;
        find.TGIMethod = (TGIMethodFlags.TypeID | TGIMethodFlags.InstanceID);
        find.TypeID = 0xAACE2EFB;
        find.InstanceID = this.iidThem;
        DatIndexEntry indexT = this.m_curDBPF.FindFirst(find);
        if (indexT != DatIndexEntry.Empty) {
          DatSubFile subFile = this.m_curDBPF.Files[indexT.SubFileID];
          if (!subFile.IsLoaded) subFile.Load();
          PDAT tmpT = (PDAT)subFile.FileObject;
          simGUIDB = tmpT.Entry.SimGUID;
          subFile.Unload();
        }
        // If either GUID is missing or unmatched, "<Unknown>" is shown for that character instead.
        if (simGUIDA != 0 && this.cpfDict.Contains(simGUIDA)) this.nameMe = (string)this.cpfDict[simGUIDA];
        else this.nameMe = "<Unknown>";
        if (simGUIDB != 0 && this.cpfDict.Contains(simGUIDB)) this.nameThem = (string)this.cpfDict[simGUIDB];
        else this.nameThem = "<Unknown>";
        // The hex titles set by PopulateViewer are replaced until the next record is shown.
        this.grpRelMe.Text = nameMe + "\'s feelings for " + nameThem;
        this.lblFamMe.Text = nameMe + " is " + nameThem + "\'s:";
        this.grpRelThem.Text = nameThem + "\'s feelings for " + nameMe;
        this.lblFamThem.Text = nameThem + " is " + nameMe + "\'s:";
        this.flagMoreData = true;
      }
    }

    /// <summary>
    /// Opens each matching character package in turn. It takes the GUID from the first OBJD record
    /// and a name from the first record of a second type, stores the pair in cpfDict, and shows a
    /// progress popup throughout.
    /// </summary>
    private void ReadCPFs() {
      int progVal = 0;
      // Starts from an empty dictionary, which drops entries from any earlier pass.
      this.cpfDict = new HybridDictionary();
      PopupStatus.Display("Reading CPFs", progVal);
      // The character files are read from the "Characters" folder beside the current package (its
      // path up to and including the last path separator), and only files matching N*.package are used.
      string path = this.m_curDBPF.Path.Substring(0, this.m_curDBPF.Path.LastIndexOfAny(new char[] {'\\', '/'}) + 1);
      path += "Characters";
      // DirectoryInfo.GetFiles throws DirectoryNotFoundException when the Characters folder does
      // not exist.
      DirectoryInfo dir = new DirectoryInfo(path);
      FileInfo[] fInfo = dir.GetFiles("N*.package");
      // Progress is kept in the range 0 to 100. With more than 100 files, it advances by one each
      // progStep files; for 250 files progStep is 3. With 100 files or fewer, it is n scaled by
      // progScale, so for 40 files the 20th file gives 20 / 0.4 = 50.
      int progStep = (int)Math.Ceiling(fInfo.Length / 100.0);
      decimal progScale = fInfo.Length / 100m;
      int n = 0;
      // Each package gets its own DatFile, which is closed before the next package is opened.
      foreach (FileInfo fi in fInfo) {
        uint simGUID = 0;
        string cpfName = "";
        DatFile cpfDBPF = new DatFile();
        cpfDBPF.GameName = "TS2";
        cpfDBPF.Load(fi.FullName);
        while (!cpfDBPF.IsLoaded && cpfDBPF.State != DatFileStates.Errored) Thread.Sleep(10);
        // An errored package adds no entry and does not advance n, so progress can stop below 100.
        if (cpfDBPF.State != DatFileStates.Errored) {
          DatFindFileCriteria find = DatFindFileCriteria.Empty;
          // Matches on type alone, so the first OBJD of any instance is taken.
          find.TGIMethod = TGIMethodFlags.TypeID;
          find.TypeID = OBJD.TypeID;
          DatIndexEntry i1 = cpfDBPF.FindFirst(find);
          if (i1 != DatIndexEntry.Empty) {
            DatSubFile sF1 = cpfDBPF.Files[i1.SubFileID];
            if (!sF1.IsLoaded) sF1.Load();
            OBJD objd = (OBJD)sF1.FileObject;
            OBJDdata objdD = objd.Data;
            simGUID = objdD.GUID;
            sF1.Unload();
          }
          find = DatFindFileCriteria.Empty;
          find.TGIMethod = TGIMethodFlags.TypeID;
          find.TypeID = 0x43545353;
          DatIndexEntry i2 = cpfDBPF.FindFirst(find);
          if (i2 != DatIndexEntry.Empty) {
            DatSubFile sF2 = cpfDBPF.Files[i2.SubFileID];
            if (!sF2.IsLoaded) sF2.Load();
            STRT strt = (STRT)sF2.FileObject;
            // The name is built from items 0 and 2 of the language at index 1, joined with a
            // space.
            STRTLang lang = strt.Languages[1];
            STRTItem sI1 = lang.Items[0];
            STRTItem sI2 = lang.Items[2];
            cpfName = sI1.Text + " " + sI2.Text;
            sF2.Unload();
          }
          // A file with no matching entry still adds its defaults. HybridDictionary.Add throws on
          // a duplicate key, so a second file with the same GUID, or two files both lacking one
          // (key 0), raises an exception.
          this.cpfDict.Add(simGUID, cpfName);
          // Releases the package before the next one is opened.
          cpfDBPF.Close();
          n++;
          // The branch is chosen by file count. Above 100 files, progVal goes up by one every
          // progStep files, and at or below 100 it is computed directly from n.
          if (fInfo.Length > 100) {
            if (n % progStep == 0) progVal++;
          } else progVal = (int)(n / progScale);
          // The popup is refreshed only when progVal is a multiple of 10, to limit redraws.
          if (progVal % 10 == 0) PopupStatus.Display("Reading CPFs", progVal);
        }
      }
      // The popup is removed after the loop ends, including when there were no files and the loop
      // did not run.
      PopupStatus.Remove();
    }
    #endregion
  }
}
