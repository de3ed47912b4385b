/*
 * Shows and edits one character's aspiration record, reward points, wealth and influence score in
 * a WinForms user control. LoadTab reads the owner's sim object and aspiration list, fills the
 * controls, and sets m_isLoaded only at the end. From then on the change handlers set m_isDirty,
 * and SaveTab converts the control values back into the record's stored units. ResetTab clears the
 * controls and both flags, and restores the influence bar size. The two score bars' handlers also
 * recolour each bar's background gradient from its current value.
 */
namespace RalroNo.Plugins.TS2.Charred {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Skybound.VisualStyles;
    using DraleRen.Forms;
    using DraleRen.Forms.Helpers;
    using DraleRen.Forms.ListViews;

    /// <summary>
    /// Editor tab for a character's aspiration, reward points, wealth and influence. LoadTab fills
    /// it from the owner, and SaveTab writes it back only after the user has made an edit.
    /// </summary>
    public class TabAspiration : UserControl {
        private GroupBox grpAspAspiration;
        private ThumbListBox thumbAspiration;
        private TextBox txtAspirationDesc;
        private Label label122;
        private AdjusterBar adjAspirationScore;
        private TextBox txtAspirationLevel;
        private Label label123;
        private Label label127;
        private Label label126;
        private Label label125;
        private TrackBar trkAspirationHoldLevel;
        private Label label124;
        private NumericUpDown numAspWealth;
        private Label label129;
        private NumericUpDown numAspRewardPts;
        private Label label128;
        private GroupBox grpInfluence;
        private AdjusterBar adjInfluenceScore;
        /// <summary>
        /// Disabled, and placed at the same spot as adjInfluenceScore. Its width of 600 and maximum
        /// of 10000 equal the 12-friend tier set by ChangeInfluence (120 * 5 and 2000 * 5), so it
        /// spans the largest range the score bar can reach.
        /// </summary>
        private AdjusterBar adjInfluenceReference;
        
        /// <summary>
        /// The owner supplies the character data, its life stage, the friend count and the
        /// expansion flag.
        /// </summary>
        private Charred m_owner;
        /// <summary>
        /// True from the end of LoadTab until ResetTab. Every change handler checks it before
        /// marking the tab dirty.
        /// </summary>
        private bool m_isLoaded;
        /// <summary>
        /// Set by the handlers and read by SaveTab. SaveTab does not clear it, so a second SaveTab
        /// writes again. Only ResetTab or the IsDirty setter resets it.
        /// </summary>
        private bool m_isDirty;
        private VisualStyleProvider visualStyleProvider1;
        /// <summary>
        /// The list index of the chosen aspiration, not the stored type value. -1 means no
        /// selection.
        /// </summary>
        private int m_curAspiration;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent runs first so the controls exist. Its Value1 assignments may raise
        /// the handlers wired there, but m_isLoaded is still false at that point, so they cannot
        /// mark the tab dirty.
        /// </summary>
        public TabAspiration(Charred owner) {
            this.InitializeComponent();

            this.m_owner = owner;
            this.m_isLoaded = false;
            this.m_isDirty = false;

            this.m_curAspiration = -1;
        }

        /// <summary>
        /// Releases the designer container, if one exists, before the base control disposes its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires three handlers: thumbAspiration selection and the ValuesChanged events of the two
        /// score bars. Ranges set here: aspiration score -100 to 100, influence 0 to 2000 (resized
        /// later), reward points up to 655350 in steps of 10, and wealth up to 100,000,000.
        /// thumbAspiration and numAspWealth start disabled.
        /// </summary>
        private void InitializeComponent() {
            this.grpAspAspiration = new GroupBox();
            this.thumbAspiration = new ThumbListBox();
            this.txtAspirationDesc = new TextBox();
            this.label122 = new Label();
            this.adjAspirationScore = new AdjusterBar();
            this.txtAspirationLevel = new TextBox();
            this.label123 = new Label();
            this.label127 = new Label();
            this.label126 = new Label();
            this.label125 = new Label();
            this.trkAspirationHoldLevel = new TrackBar();
            this.label124 = new Label();
            this.numAspWealth = new NumericUpDown();
            this.label129 = new Label();
            this.numAspRewardPts = new NumericUpDown();
            this.label128 = new Label();
            this.grpInfluence = new GroupBox();
            this.adjInfluenceScore = new AdjusterBar();
            this.adjInfluenceReference = new AdjusterBar();
            this.visualStyleProvider1 = new VisualStyleProvider();
            this.grpAspAspiration.SuspendLayout();
            ((ISupportInitialize)(this.trkAspirationHoldLevel)).BeginInit();
            ((ISupportInitialize)(this.numAspWealth)).BeginInit();
            ((ISupportInitialize)(this.numAspRewardPts)).BeginInit();
            this.grpInfluence.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAspAspiration
            // 
            this.grpAspAspiration.Anchor = AnchorStyles.Top;
            this.grpAspAspiration.Controls.Add(this.thumbAspiration);
            this.grpAspAspiration.Controls.Add(this.txtAspirationDesc);
            this.grpAspAspiration.Controls.Add(this.label122);
            this.grpAspAspiration.Controls.Add(this.adjAspirationScore);
            this.grpAspAspiration.Controls.Add(this.txtAspirationLevel);
            this.grpAspAspiration.Controls.Add(this.label123);
            this.grpAspAspiration.Controls.Add(this.label127);
            this.grpAspAspiration.Controls.Add(this.label126);
            this.grpAspAspiration.Controls.Add(this.label125);
            this.grpAspAspiration.Controls.Add(this.trkAspirationHoldLevel);
            this.grpAspAspiration.Controls.Add(this.label124);
            this.grpAspAspiration.Controls.Add(this.numAspWealth);
            this.grpAspAspiration.Controls.Add(this.label129);
            this.grpAspAspiration.Controls.Add(this.numAspRewardPts);
            this.grpAspAspiration.Controls.Add(this.label128);
            this.grpAspAspiration.FlatStyle = FlatStyle.System;
            this.grpAspAspiration.Location = new System.Drawing.Point(8, 16);
            this.grpAspAspiration.Name = "grpAspAspiration";
            this.grpAspAspiration.Size = new System.Drawing.Size(616, 272);
            this.grpAspAspiration.TabIndex = 17;
            this.grpAspAspiration.TabStop = false;
            this.grpAspAspiration.Text = "Aspiration";
            this.visualStyleProvider1.SetVisualStyleSupport(this.grpAspAspiration, true);
            // 
            // thumbAspiration
            // 
            this.thumbAspiration.DescriptionColor = System.Drawing.Color.Gray;
            this.thumbAspiration.DrawMode = DrawMode.OwnerDrawFixed;
            this.thumbAspiration.DropDownStyle = ComboBoxStyle.DropDownList;
            this.thumbAspiration.Enabled = false;
            this.thumbAspiration.ItemHeight = 48;
            this.thumbAspiration.Location = new System.Drawing.Point(80, 16);
            this.thumbAspiration.Name = "thumbAspiration";
            this.thumbAspiration.Size = new System.Drawing.Size(200, 54);
            this.thumbAspiration.TabIndex = 15;
            this.thumbAspiration.ThumbSize = new System.Drawing.Size(32, 32);
            this.thumbAspiration.SelectedIndexChanged += new EventHandler(this.thumbAspiration_SelectedIndexChanged);
            // 
            // txtAspirationDesc
            // 
            this.txtAspirationDesc.Anchor = AnchorStyles.Top;
            this.txtAspirationDesc.Location = new System.Drawing.Point(16, 88);
            this.txtAspirationDesc.Multiline = true;
            this.txtAspirationDesc.Name = "txtAspirationDesc";
            this.txtAspirationDesc.ReadOnly = true;
            this.txtAspirationDesc.Size = new System.Drawing.Size(264, 176);
            this.txtAspirationDesc.TabIndex = 2;
            this.txtAspirationDesc.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtAspirationDesc, true);
            // 
            // label122
            // 
            this.label122.Anchor = AnchorStyles.Top;
            this.label122.Location = new System.Drawing.Point(16, 16);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(64, 23);
            this.label122.TabIndex = 0;
            this.label122.Text = "Aspiration:";
            this.label122.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label122, true);
            // 
            // adjAspirationScore
            // 
            this.adjAspirationScore.Anchor = AnchorStyles.Top;
            this.adjAspirationScore.BackColor = System.Drawing.Color.White;
            this.adjAspirationScore.BackGradEnd = System.Drawing.Color.LightGray;
            this.adjAspirationScore.BackGradStart = System.Drawing.Color.Gray;
            this.adjAspirationScore.BarBlend = 128;
            this.adjAspirationScore.BarColor = System.Drawing.Color.DarkGray;
            this.adjAspirationScore.BarGradEnd = System.Drawing.Color.Gray;
            this.adjAspirationScore.BarGradient = true;
            this.adjAspirationScore.BarGradStart = System.Drawing.Color.LightGray;
            this.adjAspirationScore.BarType = AdjusterBarType.Normal;
            this.adjAspirationScore.BorderColor = System.Drawing.Color.DarkGray;
            this.adjAspirationScore.HatchColor1 = System.Drawing.SystemColors.Control;
            this.adjAspirationScore.HatchColor2 = System.Drawing.SystemColors.ControlDark;
            this.adjAspirationScore.Location = new System.Drawing.Point(304, 72);
            this.adjAspirationScore.Maximum = 100;
            this.adjAspirationScore.Minimum = -100;
            this.adjAspirationScore.Name = "adjAspirationScore";
            this.adjAspirationScore.Padding = 0;
            this.adjAspirationScore.RuleColor = System.Drawing.SystemColors.ControlDarkDark;
            this.adjAspirationScore.RuleCount = 7;
            this.adjAspirationScore.Size = new System.Drawing.Size(296, 32);
            this.adjAspirationScore.StepCount = 10;
            this.adjAspirationScore.StepPadding = 2;
            this.adjAspirationScore.TabIndex = 5;
            this.adjAspirationScore.Text = "adjusterBar36";
            this.adjAspirationScore.ThumbWidth = 10;
            this.adjAspirationScore.Value1 = 0;
            this.adjAspirationScore.Value2 = 0;
            this.adjAspirationScore.ValuesChanged += new DualValueChangedEventHandler(this.adjAspirationScore_ValuesChanged);
            // 
            // txtAspirationLevel
            // 
            this.txtAspirationLevel.Anchor = AnchorStyles.Top;
            this.txtAspirationLevel.Location = new System.Drawing.Point(304, 40);
            this.txtAspirationLevel.Name = "txtAspirationLevel";
            this.txtAspirationLevel.ReadOnly = true;
            this.txtAspirationLevel.Size = new System.Drawing.Size(296, 20);
            this.txtAspirationLevel.TabIndex = 4;
            this.txtAspirationLevel.Text = "";
            this.txtAspirationLevel.TextAlign = HorizontalAlignment.Center;
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtAspirationLevel, true);
            // 
            // label123
            // 
            this.label123.Anchor = AnchorStyles.Top;
            this.label123.Location = new System.Drawing.Point(304, 16);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(296, 23);
            this.label123.TabIndex = 3;
            this.label123.Text = "Aspiration Level";
            this.label123.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label123, true);
            // 
            // label127
            // 
            this.label127.Anchor = AnchorStyles.Top;
            this.label127.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.label127.Location = new System.Drawing.Point(432, 184);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(42, 16);
            this.label127.TabIndex = 10;
            this.label127.Text = "Normal";
            this.label127.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label127, true);
            // 
            // label126
            // 
            this.label126.Anchor = AnchorStyles.Top;
            this.label126.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.label126.Location = new System.Drawing.Point(544, 184);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(48, 16);
            this.label126.TabIndex = 9;
            this.label126.Text = "Blitzed";
            this.label126.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label126, true);
            // 
            // label125
            // 
            this.label125.Anchor = AnchorStyles.Top;
            this.label125.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.label125.Location = new System.Drawing.Point(312, 184);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(48, 16);
            this.label125.TabIndex = 8;
            this.label125.Text = "Moody";
            this.visualStyleProvider1.SetVisualStyleSupport(this.label125, true);
            // 
            // trkAspirationHoldLevel
            // 
            this.trkAspirationHoldLevel.Anchor = AnchorStyles.Top;
            this.trkAspirationHoldLevel.Enabled = false;
            this.trkAspirationHoldLevel.LargeChange = 1;
            this.trkAspirationHoldLevel.Location = new System.Drawing.Point(304, 144);
            this.trkAspirationHoldLevel.Maximum = 3;
            this.trkAspirationHoldLevel.Minimum = 1;
            this.trkAspirationHoldLevel.Name = "trkAspirationHoldLevel";
            this.trkAspirationHoldLevel.Size = new System.Drawing.Size(296, 45);
            this.trkAspirationHoldLevel.TabIndex = 7;
            this.trkAspirationHoldLevel.Value = 2;
            this.visualStyleProvider1.SetVisualStyleSupport(this.trkAspirationHoldLevel, true);
            // 
            // label124
            // 
            this.label124.Anchor = AnchorStyles.Top;
            this.label124.Location = new System.Drawing.Point(304, 120);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(296, 23);
            this.label124.TabIndex = 6;
            this.label124.Text = "Aspiration Hold Level";
            this.label124.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label124, true);
            // 
            // numAspWealth
            // 
            this.numAspWealth.Anchor = AnchorStyles.Top;
            this.numAspWealth.Enabled = false;
            this.numAspWealth.Location = new System.Drawing.Point(456, 240);
            this.numAspWealth.Maximum = 100000000;
            this.numAspWealth.Name = "numAspWealth";
            this.numAspWealth.TabIndex = 14;
            this.numAspWealth.TextAlign = HorizontalAlignment.Right;
            this.numAspWealth.ThousandsSeparator = true;
            this.visualStyleProvider1.SetVisualStyleSupport(this.numAspWealth, true);
            // 
            // label129
            // 
            this.label129.Anchor = AnchorStyles.Top;
            this.label129.Location = new System.Drawing.Point(344, 240);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(112, 23);
            this.label129.TabIndex = 13;
            this.label129.Text = "Personal Wealth:";
            this.label129.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label129, true);
            // 
            // numAspRewardPts
            // 
            this.numAspRewardPts.Anchor = AnchorStyles.Top;
            this.numAspRewardPts.Increment = new Decimal(new int[] { 10, 0, 0, 0});
            this.numAspRewardPts.Location = new System.Drawing.Point(456, 208);
            this.numAspRewardPts.Maximum = 655350;
            this.numAspRewardPts.Name = "numAspRewardPts";
            this.numAspRewardPts.TabIndex = 12;
            this.numAspRewardPts.TextAlign = HorizontalAlignment.Right;
            this.numAspRewardPts.ThousandsSeparator = true;
            this.visualStyleProvider1.SetVisualStyleSupport(this.numAspRewardPts, true);
            // 
            // label128
            // 
            this.label128.Anchor = AnchorStyles.Top;
            this.label128.Location = new System.Drawing.Point(344, 208);
            this.label128.Name = "label128";
            this.label128.Size = new System.Drawing.Size(112, 23);
            this.label128.TabIndex = 11;
            this.label128.Text = "Reward Points:";
            this.label128.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label128, true);
            // 
            // grpInfluence
            // 
            this.grpInfluence.Anchor = AnchorStyles.Top;
            this.grpInfluence.Controls.Add(this.adjInfluenceScore);
            this.grpInfluence.Controls.Add(this.adjInfluenceReference);
            this.grpInfluence.FlatStyle = FlatStyle.System;
            this.grpInfluence.Location = new System.Drawing.Point(8, 296);
            this.grpInfluence.Name = "grpInfluence";
            this.grpInfluence.Size = new System.Drawing.Size(616, 112);
            this.grpInfluence.TabIndex = 18;
            this.grpInfluence.TabStop = false;
            this.grpInfluence.Text = "Influence";
            this.visualStyleProvider1.SetVisualStyleSupport(this.grpInfluence, true);
            // 
            // adjInfluenceScore
            // 
            this.adjInfluenceScore.Anchor = AnchorStyles.Top;
            this.adjInfluenceScore.BackColor = System.Drawing.Color.White;
            this.adjInfluenceScore.BackGradEnd = System.Drawing.Color.LightGray;
            this.adjInfluenceScore.BackGradStart = System.Drawing.Color.Gray;
            this.adjInfluenceScore.BarBlend = 128;
            this.adjInfluenceScore.BarColor = System.Drawing.Color.DarkGray;
            this.adjInfluenceScore.BarGradEnd = System.Drawing.Color.Gray;
            this.adjInfluenceScore.BarGradient = true;
            this.adjInfluenceScore.BarGradStart = System.Drawing.Color.LightGray;
            this.adjInfluenceScore.BarType = AdjusterBarType.Normal;
            this.adjInfluenceScore.BorderColor = System.Drawing.Color.DarkGray;
            this.adjInfluenceScore.HatchColor1 = System.Drawing.SystemColors.ControlLight;
            this.adjInfluenceScore.HatchColor2 = System.Drawing.SystemColors.Control;
            this.adjInfluenceScore.Location = new System.Drawing.Point(8, 24);
            this.adjInfluenceScore.Maximum = 2000;
            this.adjInfluenceScore.Minimum = 0;
            this.adjInfluenceScore.Name = "adjInfluenceScore";
            this.adjInfluenceScore.Padding = 0;
            this.adjInfluenceScore.RuleColor = System.Drawing.SystemColors.ControlDarkDark;
            this.adjInfluenceScore.RuleCount = 0;
            this.adjInfluenceScore.Size = new System.Drawing.Size(120, 32);
            this.adjInfluenceScore.StepCount = 10;
            this.adjInfluenceScore.StepPadding = 0;
            this.adjInfluenceScore.TabIndex = 6;
            this.adjInfluenceScore.Text = "adjusterBar2";
            this.adjInfluenceScore.ThumbWidth = 10;
            this.adjInfluenceScore.Value1 = 0;
            this.adjInfluenceScore.Value2 = 0;
            this.adjInfluenceScore.ValuesChanged += new DualValueChangedEventHandler(this.adjInfluenceScore_ValuesChanged);
            // 
            // adjInfluenceReference
            // 
            this.adjInfluenceReference.Anchor = AnchorStyles.Top;
            this.adjInfluenceReference.BackColor = System.Drawing.Color.White;
            this.adjInfluenceReference.BackGradEnd = System.Drawing.Color.LightGray;
            this.adjInfluenceReference.BackGradStart = System.Drawing.Color.Gray;
            this.adjInfluenceReference.BarBlend = 128;
            this.adjInfluenceReference.BarColor = System.Drawing.Color.DarkGray;
            this.adjInfluenceReference.BarGradEnd = System.Drawing.Color.Gray;
            this.adjInfluenceReference.BarGradient = true;
            this.adjInfluenceReference.BarGradStart = System.Drawing.Color.LightGray;
            this.adjInfluenceReference.BarType = AdjusterBarType.Normal;
            this.adjInfluenceReference.BorderColor = System.Drawing.Color.DarkGray;
            this.adjInfluenceReference.Enabled = false;
            this.adjInfluenceReference.HatchColor1 = System.Drawing.SystemColors.Control;
            this.adjInfluenceReference.HatchColor2 = System.Drawing.SystemColors.ControlDark;
            this.adjInfluenceReference.Location = new System.Drawing.Point(8, 24);
            this.adjInfluenceReference.Maximum = 10000;
            this.adjInfluenceReference.Minimum = 0;
            this.adjInfluenceReference.Name = "adjInfluenceReference";
            this.adjInfluenceReference.Padding = 0;
            this.adjInfluenceReference.RuleColor = System.Drawing.SystemColors.ControlDarkDark;
            this.adjInfluenceReference.RuleCount = 4;
            this.adjInfluenceReference.Size = new System.Drawing.Size(600, 32);
            this.adjInfluenceReference.StepCount = 10;
            this.adjInfluenceReference.StepPadding = 0;
            this.adjInfluenceReference.TabIndex = 7;
            this.adjInfluenceReference.Text = "adjusterBar2";
            this.adjInfluenceReference.ThumbWidth = 10;
            this.adjInfluenceReference.Value1 = 0;
            this.adjInfluenceReference.Value2 = 0;
            // 
            // TabAspiration
            // 
            this.Controls.Add(this.grpAspAspiration);
            this.Controls.Add(this.grpInfluence);
            this.Name = "TabAspiration";
            this.Size = new System.Drawing.Size(628, 420);
            this.visualStyleProvider1.SetVisualStyleSupport(this, true);
            this.grpAspAspiration.ResumeLayout(false);
            ((ISupportInitialize)(this.trkAspirationHoldLevel)).EndInit();
            ((ISupportInitialize)(this.numAspWealth)).EndInit();
            ((ISupportInitialize)(this.numAspRewardPts)).EndInit();
            this.grpInfluence.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Callers may set this directly. Setting it to true makes later edits mark the tab dirty.
        /// </summary>
        public bool IsLoaded {
            get {
                return this.m_isLoaded;
            }
            set {
                this.m_isLoaded = value;
            }
        }

        /// <summary>
        /// The setter lets callers clear the flag after saving, or force the next SaveTab to write.
        /// </summary>
        public bool IsDirty {
            get {
                return this.m_isDirty;
            }
            set {
                this.m_isDirty = value;
            }
        }

        /// <summary>
        /// Call ResetTab before reloading. If m_isLoaded is still true, the events raised while the
        /// list is cleared and refilled here set m_isDirty.
        /// </summary>
        internal void LoadTab() {
            AspirationInfo aspirationInfo = this.m_owner.m_simObj.AspirationInfo;
            AspirationCollection aspirations = this.m_owner.m_aspObj.Aspirations;

            this.m_curAspiration = -1;

            // Suppresses redraws while the list is rebuilt from the owner's aspiration collection.
            this.thumbAspiration.BeginUpdate();
            thumbAspiration.Items.Clear();
            for (int i = 0; i < aspirations.Count; i++) {
                ThumbListItem newItem = new ThumbListItem("<CareerName>");
                newItem.Text = aspirations[i].Name;
                newItem.Thumb = aspirations[i].Thumb;
                // The selection handler reads the Aspiration back from Tag to show its
                // Description.
                newItem.Tag = aspirations[i];
                thumbAspiration.Items.Add(newItem);
            }
            this.thumbAspiration.EndUpdate();

            // Only life stages above 3 can pick an aspiration. Younger characters get index 6 and
            // a locked list, and SaveTab writes type 64 for them to match.
            if (this.m_owner.m_curLifeStage > 3) {
                this.thumbAspiration.Enabled = true;

                // Maps the stored type value to a list index: 1, 2, 4, 16, 32 and 64 become
                // indices 1 to 6, and anything else becomes 0. This assumes the aspiration
                // collection is in that order. SaveTab applies the reverse mapping, so the two
                // switches must change together.
                ushort aspiration = aspirationInfo.Type;
                switch (aspiration) {
                    case 1:
                        this.m_curAspiration = 1;
                        break;
                    case 2:
                        this.m_curAspiration = 2;
                        break;
                    case 4:
                        this.m_curAspiration = 3;
                        break;
                    case 16:
                        this.m_curAspiration = 4;
                        break;
                    case 32:
                        this.m_curAspiration = 5;
                        break;
                    case 64:
                        this.m_curAspiration = 6;
                        break;
                    default:
                        this.m_curAspiration = 0;
                        break;
                }

            } else {
                this.thumbAspiration.Enabled = false;
                this.m_curAspiration = 6;
            }
            // Reaching the handler this way stores the same index back into m_curAspiration and
            // fills the description box.
            this.thumbAspiration.SelectedIndex = m_curAspiration;

            // Lifetime and reward points are stored in tens. For example, stored 123 shows as
            // 1230.
            int lifetime = aspirationInfo.Lifetime * 10;
            this.txtAspirationLevel.Text = lifetime.ToString();
            // The score is shown unscaled, within the bar's -100 to 100 range.
            this.adjAspirationScore.Value1 = aspirationInfo.Score;
            // The result is at most 65535 * 10 = 655350, which is the control's maximum.
            this.numAspRewardPts.Value = aspirationInfo.RewardPoints * 10;

            TokenInfo tokens = m_owner.m_simObj.TokenInfo;
            // Wealth is only displayed. SaveTab never writes it back.
            this.numAspWealth.Value = tokens.Wealth.Value;

            // Without this owner flag the influence group is disabled. SaveTab still writes the
            // influence fields.
            if (m_owner.m_EP1) {
                this.grpInfluence.Enabled = true;
                // Resize the bar for the friend count before setting the score, so the score is
                // set against that range rather than the default maximum of 2000.
                this.ChangeInfluence(m_owner.m_simObj.NumFriends);
                this.adjInfluenceScore.Value1 = aspirationInfo.InfluenceScore;
            } else {
                this.grpInfluence.Enabled = false;
                // ChangeInfluence is skipped, so the bar keeps whatever size it last had.
                this.adjInfluenceScore.Value1 = 0;
            }

            // Set last, so the change events raised while filling the controls do not mark the tab
            // dirty.
            this.m_isLoaded = true;
        }

        /// <summary>
        /// Writes nothing unless a handler has set m_isDirty since the load.
        /// </summary>
        internal void SaveTab() {
            // The aspiration type, score, reward points, influence level and influence score are
            // all rewritten together. Hold level and wealth are not written.
            if (m_isDirty) {
                AspirationInfo aspirationInfo = this.m_owner.m_simObj.AspirationInfo;

                // Same threshold as LoadTab's "> 3". Index 0, or -1 when nothing is selected,
                // saves as type 0.
                if (m_owner.m_curLifeStage >= 4)
                    switch (this.m_curAspiration) {
                        case 1:
                            aspirationInfo.Type = 1;
                            break;
                        case 2:
                            aspirationInfo.Type = 2;
                            break;
                        case 3:
                            aspirationInfo.Type = 4;
                            break;
                        case 4:
                            aspirationInfo.Type = 16;
                            break;
                        case 5:
                            aspirationInfo.Type = 32;
                            break;
                        case 6:
                            aspirationInfo.Type = 64;
                            break;
                        default:
                            aspirationInfo.Type = 0;
                            break;
                    }
                else
                    aspirationInfo.Type = 64;
                // The bar range of -100 to 100 fits in short.
                aspirationInfo.Score = (short)this.adjAspirationScore.Value1;
                // Reverses the tens scaling, and the fraction is dropped: 1235 saves as 123. The
                // control maximum of 655350 keeps the result within ushort.
                aspirationInfo.RewardPoints = (ushort)(this.numAspRewardPts.Value / 10);

                // These friend thresholds (12, 6, 3, 1) must match ChangeInfluence. Level n there
                // gives a maximum of 2000 * (n + 1). This is written even when influence editing
                // is disabled.
                if (m_owner.m_simObj.NumFriends >= 12)
                    aspirationInfo.InfluenceLevel = 4;
                else if (m_owner.m_simObj.NumFriends >= 6)
                    aspirationInfo.InfluenceLevel = 3;
                else if (m_owner.m_simObj.NumFriends >= 3)
                    aspirationInfo.InfluenceLevel = 2;
                else if (m_owner.m_simObj.NumFriends >= 1)
                    aspirationInfo.InfluenceLevel = 1;
                else
                    aspirationInfo.InfluenceLevel = 0;

                // The bar's largest maximum, 10000 at the top friend tier, fits in ushort.
                aspirationInfo.InfluenceScore = (ushort)this.adjInfluenceScore.Value1;
            }
        }

        /// <summary>
        /// Restores the influence bar to its zero-friend designer size, so the next load starts
        /// from the same state.
        /// </summary>
        internal void ResetTab() {
            // The list items are kept here; LoadTab clears and rebuilds them.
            this.thumbAspiration.Enabled = false;
            this.m_curAspiration = -1;
            // This and the value assignments below run while m_isLoaded may still be true, so
            // their handlers can set m_isDirty. Both flags are cleared after them for that reason.
            this.thumbAspiration.SelectedIndex = -1;
            this.txtAspirationLevel.Text = "";
            this.adjAspirationScore.Value1 = 0;
            this.numAspRewardPts.Value = 0;
            this.numAspWealth.Value = 0;
            this.adjInfluenceScore.Value1 = 0;
            // Matches the zero-friend branch of ChangeInfluence.
            this.adjInfluenceScore.Width = 120;
            this.adjInfluenceScore.Maximum = 2000;
            this.adjInfluenceScore.RuleCount = 0;

            this.m_isLoaded = false;
            this.m_isDirty = false;
        }

        /// <summary>
        /// Marks the tab dirty only after a load, so selections made while filling the list are
        /// ignored.
        /// </summary>
        private void thumbAspiration_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.m_isLoaded)
                this.m_isDirty = true;

            // -1 comes from clearing or resetting the list. The description is blanked, and
            // m_curAspiration is left unchanged.
            if (this.thumbAspiration.SelectedIndex > -1) {
                this.m_curAspiration = this.thumbAspiration.SelectedIndex;
                // The cast relies on LoadTab having stored an Aspiration in every item's Tag.
                ThumbListItem item = (ThumbListItem)thumbAspiration.SelectedItem;
                Aspiration aspiration = (Aspiration)item.Tag;
                this.txtAspirationDesc.Text = aspiration.Description;
            } else
                this.txtAspirationDesc.Text = "";
        }

        /// <summary>
        /// Raised both for user edits and for LoadTab or ResetTab setting Value1. The recolouring
        /// below happens in every case; only the dirty flag depends on m_isLoaded.
        /// </summary>
        private void adjAspirationScore_ValuesChanged(object sender, DualValueChangedEventArgs e) {
            if (this.m_isLoaded)
                this.m_isDirty = true;

            AdjusterBar adj = (AdjusterBar)sender;

            // Maps the value range onto 0 to 1. For example, -100 gives 0, 0 gives 0.5, and 50
            // gives 0.75.
            double percent = e.Value1;
            // Shifting by Maximum rather than by -Minimum centres the value correctly only when
            // Minimum equals -Maximum, as with the -100 to 100 range set in InitializeComponent.
            if (adj.Minimum < 0) percent += adj.Maximum;
            percent /= adj.Maximum - adj.Minimum;

            if (percent < 0) percent = 0;
            if (percent > 1) percent = 1;

            // The colour bands are: below 0.5 red, below 0.75 green, below 0.875 yellow to gold,
            // and white otherwise. Each band rescales percent to set the blend amount passed to
            // CalculateColor.
            if (percent < .5) {
                percent /= .5;
                if (percent < 0) percent = 0;
                if (percent > 1) percent = 1;
                Color dark = ColorTools.CalculateColor(Color.Red, Color.Red, (int)(255 * percent));
                // Each band derives two gradient ends from dark: middle blends it toward white by
                // 192 and end toward black by 128. The gradient then runs from end to middle.
                Color middle = ColorTools.CalculateColor(dark, Color.White, 192);
                Color end = ColorTools.CalculateColor(dark, Color.Black, 128);
                adj.BackGradStart = end;
                adj.BackGradEnd = middle;
            } else if (percent < .75) {
                percent = (percent - .5) / .5;
                if (percent < 0) percent = 0;
                if (percent > 1) percent = 1;
                Color dark = ColorTools.CalculateColor(Color.Green, Color.Green, (int)(255 * percent));
                Color middle = ColorTools.CalculateColor(dark, Color.White, 192);
                Color end = ColorTools.CalculateColor(dark, Color.Black, 128);
                adj.BackGradStart = end;
                adj.BackGradEnd = middle;
            } else if (percent < .875) {
                // This band is 0.125 wide but is divided by 0.5. For example, 0.85 gives (0.85 -
                // 0.75) / 0.5 = 0.2.
                percent = (percent - .75) / .5;
                if (percent < 0) percent = 0;
                if (percent > 1) percent = 1;
                Color dark = ColorTools.CalculateColor(Color.Yellow, Color.Gold, (int)(255 * percent));
                Color middle = ColorTools.CalculateColor(dark, Color.White, 192);
                Color end = ColorTools.CalculateColor(dark, Color.Black, 128);
                adj.BackGradStart = end;
                adj.BackGradEnd = middle;
            } else if (percent <= 1) {
                percent = (percent - .875) / .5;
                if (percent < 0) percent = 0;
                if (percent > 1) percent = 1;
                Color dark = ColorTools.CalculateColor(Color.White, Color.White, (int)(255 * percent));
                Color middle = ColorTools.CalculateColor(dark, Color.White, 192);
                Color end = ColorTools.CalculateColor(dark, Color.Black, 128);
                adj.BackGradStart = end;
                adj.BackGradEnd = middle;
            }
        }

        /// <summary>
        /// Also raised by LoadTab and ResetTab. Dirtiness is gated on m_isLoaded as in the other
        /// handlers.
        /// </summary>
        private void adjInfluenceScore_ValuesChanged(object sender, DualValueChangedEventArgs e) {
            if (this.m_isLoaded)
                this.m_isDirty = true;

            AdjusterBar adj = (AdjusterBar)sender;

            // This is a fraction of the bar's current maximum, which depends on the friend tier.
            // For example, 1000 of 2000 gives a blend of 127.
            double percent = e.Value1;
            // Minimum is 0 for this bar, so no offset is applied before dividing.
            percent /= adj.Maximum;
            if (percent > 1) percent = 1;
            if (percent < 0) percent = 0;

            // Blends from white toward gray by the fraction, then derives the two gradient ends in
            // the same way as the aspiration bar.
            Color dark = ColorTools.CalculateColor(Color.White, Color.Gray, (int)(255 * percent));
            Color middle = ColorTools.CalculateColor(dark, Color.White, 192);
            Color end = ColorTools.CalculateColor(dark, Color.Black, 128);
            adj.BackGradStart = end;
            adj.BackGradEnd = middle;
        }

        /// <summary>
        /// Widens the bar by 120 px and raises its maximum by 2000 for each friend tier. For
        /// example, 7 friends gives tier 3 with width 480, maximum 8000 and 3 rules.
        /// </summary>
        internal void ChangeInfluence(int friends) {
            // LoadTab calls this before setting the influence score. The tier thresholds must stay
            // in step with the influence levels in SaveTab, and a change to the base tier must
            // also be made in ResetTab, which repeats it inline.
            int minwidth = 120;
            int mingoal = 2000;

            // The checks run from the highest threshold down, so each friend count lands in
            // exactly one tier. Zero or negative counts fall through to the base size.
            if (friends >= 12) {
                this.adjInfluenceScore.Width = minwidth * 5;
                this.adjInfluenceScore.Maximum = mingoal * 5;
                this.adjInfluenceScore.RuleCount = 4;

            } else if (friends >= 6) {
                this.adjInfluenceScore.Width = minwidth * 4;
                this.adjInfluenceScore.Maximum = mingoal * 4;
                this.adjInfluenceScore.RuleCount = 3;

            } else if (friends >= 3) {
                this.adjInfluenceScore.Width = minwidth * 3;
                this.adjInfluenceScore.Maximum = mingoal * 3;
                this.adjInfluenceScore.RuleCount = 2;

            } else if (friends >= 1) {
                this.adjInfluenceScore.Width = minwidth * 2;
                this.adjInfluenceScore.Maximum = mingoal * 2;
                this.adjInfluenceScore.RuleCount = 1;

            } else {
                this.adjInfluenceScore.Width = minwidth;
                this.adjInfluenceScore.Maximum = mingoal;
                this.adjInfluenceScore.RuleCount = 0;

            }

        }
    }
}
