/*
 * Lays out the wants and fears page of the character editor and keeps the two flags that the
 * owning Charred form reads. Charred fills a tab only when IsLoaded is false, calls SaveTab only
 * on tabs that are loaded, and checks IsDirty in SimHasChanged. ResetTab clears both flags before
 * another Sim is loaded.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Skybound.VisualStyles;
using DraleRen.Forms;

namespace RalroNo.Plugins.TS2.Charred
{
    public class TabWants : UserControl {
        private Button button54;
        private Button button53;
        private Button button52;
        private Button button51;
        private GroupBox groupBox10;
        private Button button50;
        private Label label160;
        private Label label159;
        private NumericUpDown numericUpDown12;
        private Label label158;
        private GroupBox groupBox13;
        private NumericUpDown numericUpDown11;
        private Label label157;
        private ComboBox comboBox25;
        private Label label156;
        private ComboBox comboBox24;
        private Label label155;
        private ComboBox comboBox23;
        private Label label154;
        private GroupBox groupBox12;
        private Label label153;
        private PictureBox pictureBox7;
        private GroupBox groupBox11;
        private RadioButton radioButton16;
        private RadioButton radioButton15;
        private GroupBox groupBox9;
        private PictureBox pictureBox11;
        private PictureBox pictureBox10;
        private PictureBox pictureBox9;
        private Label label152;
        private ListBox listBox3;
        private Label label151;
        private Label label150;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        /// <summary>
        /// The editor form that creates this tab and reads its flags.
        /// </summary>
        private Charred m_owner;
        private bool m_isLoaded;
        private VisualStyleProvider visualStyleProvider1;
        private bool m_isDirty;
        /// <summary>
        /// Dispose only disposes this when something has assigned it.
        /// </summary>
        private Container components = null;

        public TabWants(Charred owner) {
            InitializeComponent();
            m_owner = owner;
            m_isLoaded = false;
            m_isDirty = false;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two groups side by side, with four buttons below them. The left group holds
        /// current wants, fears and past entries. The right group configures one want or fear, and
        /// its two number boxes take 0 to 100000.
        /// </summary>
        private void InitializeComponent() {
            this.button54 = new Button();
            this.button53 = new Button();
            this.button52 = new Button();
            this.button51 = new Button();
            this.groupBox10 = new GroupBox();
            this.button50 = new Button();
            this.label160 = new Label();
            this.label159 = new Label();
            this.numericUpDown12 = new NumericUpDown();
            this.label158 = new Label();
            this.groupBox13 = new GroupBox();
            this.numericUpDown11 = new NumericUpDown();
            this.label157 = new Label();
            this.comboBox25 = new ComboBox();
            this.label156 = new Label();
            this.comboBox24 = new ComboBox();
            this.label155 = new Label();
            this.comboBox23 = new ComboBox();
            this.label154 = new Label();
            this.groupBox12 = new GroupBox();
            this.label153 = new Label();
            this.pictureBox7 = new PictureBox();
            this.groupBox11 = new GroupBox();
            this.radioButton16 = new RadioButton();
            this.radioButton15 = new RadioButton();
            this.groupBox9 = new GroupBox();
            this.pictureBox11 = new PictureBox();
            this.pictureBox10 = new PictureBox();
            this.pictureBox9 = new PictureBox();
            this.label152 = new Label();
            this.listBox3 = new ListBox();
            this.label151 = new Label();
            this.label150 = new Label();
            this.pictureBox4 = new PictureBox();
            this.pictureBox5 = new PictureBox();
            this.pictureBox6 = new PictureBox();
            this.pictureBox3 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.visualStyleProvider1 = new VisualStyleProvider();
            this.groupBox10.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown12)).BeginInit();
            this.groupBox13.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown11)).BeginInit();
            this.groupBox9.SuspendLayout();
            this.SuspendLayout();
            //
            // button54
            //
            this.button54.Anchor = AnchorStyles.Top;
            this.button54.Enabled = false;
            this.button54.FlatStyle = FlatStyle.System;
            this.button54.Location = new Point(480, 368);
            this.button54.Name = "button54";
            this.button54.Size = new Size(104, 48);
            this.button54.TabIndex = 11;
            this.button54.Text = "Permanently Delete Wants && Fears";
            this.visualStyleProvider1.SetVisualStyleSupport(this.button54, true);
            //
            // button53
            //
            this.button53.Anchor = AnchorStyles.Top;
            this.button53.Enabled = false;
            this.button53.FlatStyle = FlatStyle.System;
            this.button53.Location = new Point(344, 368);
            this.button53.Name = "button53";
            this.button53.Size = new Size(104, 48);
            this.button53.TabIndex = 10;
            this.button53.Text = "Rebuild File from Template";
            this.visualStyleProvider1.SetVisualStyleSupport(this.button53, true);
            //
            // button52
            //
            this.button52.Anchor = AnchorStyles.Top;
            this.button52.Enabled = false;
            this.button52.FlatStyle = FlatStyle.System;
            this.button52.Location = new Point(176, 368);
            this.button52.Name = "button52";
            this.button52.Size = new Size(104, 48);
            this.button52.TabIndex = 9;
            this.button52.Text = "Recalculate Selected Want/Fear";
            this.visualStyleProvider1.SetVisualStyleSupport(this.button52, true);
            //
            // button51
            //
            this.button51.Anchor = AnchorStyles.Top;
            this.button51.Enabled = false;
            this.button51.FlatStyle = FlatStyle.System;
            this.button51.Location = new Point(40, 368);
            this.button51.Name = "button51";
            this.button51.Size = new Size(104, 48);
            this.button51.TabIndex = 8;
            this.button51.Text = "Recalculate all Wants && Fears";
            this.visualStyleProvider1.SetVisualStyleSupport(this.button51, true);
            //
            // groupBox10
            //
            this.groupBox10.Anchor = AnchorStyles.Top;
            this.groupBox10.Controls.Add(this.button50);
            this.groupBox10.Controls.Add(this.label160);
            this.groupBox10.Controls.Add(this.label159);
            this.groupBox10.Controls.Add(this.numericUpDown12);
            this.groupBox10.Controls.Add(this.label158);
            this.groupBox10.Controls.Add(this.groupBox13);
            this.groupBox10.Controls.Add(this.comboBox24);
            this.groupBox10.Controls.Add(this.label155);
            this.groupBox10.Controls.Add(this.comboBox23);
            this.groupBox10.Controls.Add(this.label154);
            this.groupBox10.Controls.Add(this.groupBox12);
            this.groupBox10.Controls.Add(this.label153);
            this.groupBox10.Controls.Add(this.pictureBox7);
            this.groupBox10.Controls.Add(this.groupBox11);
            this.groupBox10.Controls.Add(this.radioButton16);
            this.groupBox10.Controls.Add(this.radioButton15);
            this.groupBox10.FlatStyle = FlatStyle.System;
            this.groupBox10.Location = new Point(320, 16);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new Size(288, 344);
            this.groupBox10.TabIndex = 7;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Configure";
            this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox10, true);
            //
            // button50
            //
            this.button50.Enabled = false;
            this.button50.FlatStyle = FlatStyle.System;
            this.button50.Location = new Point(136, 304);
            this.button50.Name = "button50";
            this.button50.Size = new Size(136, 32);
            this.button50.TabIndex = 15;
            this.button50.Text = "Set These Changes";
            this.visualStyleProvider1.SetVisualStyleSupport(this.button50, true);
            //
            // label160
            //
            this.label160.BackColor = Color.Transparent;
            this.label160.Location = new Point(24, 320);
            this.label160.Name = "label160";
            this.label160.Size = new Size(96, 16);
            this.label160.TabIndex = 14;
            this.label160.Text = "0";
            this.label160.TextAlign = ContentAlignment.MiddleCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label160, true);
            //
            // label159
            //
            this.label159.BorderStyle = BorderStyle.Fixed3D;
            this.label159.Location = new Point(16, 304);
            this.label159.Name = "label159";
            this.label159.Size = new Size(112, 32);
            this.label159.TabIndex = 13;
            this.label159.Text = "Counter";
            this.label159.TextAlign = ContentAlignment.TopCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label159, true);
            //
            // numericUpDown12
            //
            this.numericUpDown12.Enabled = false;
            this.numericUpDown12.Location = new Point(120, 272);
            this.numericUpDown12.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericUpDown12.Name = "numericUpDown12";
            this.numericUpDown12.Size = new Size(136, 20);
            this.numericUpDown12.TabIndex = 12;
            this.numericUpDown12.TextAlign = HorizontalAlignment.Right;
            this.visualStyleProvider1.SetVisualStyleSupport(this.numericUpDown12, true);
            //
            // label158
            //
            this.label158.Location = new Point(24, 272);
            this.label158.Name = "label158";
            this.label158.TabIndex = 11;
            this.label158.Text = "Fulfillment points:";
            this.label158.TextAlign = ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label158, true);
            //
            // groupBox13
            //
            this.groupBox13.Controls.Add(this.numericUpDown11);
            this.groupBox13.Controls.Add(this.label157);
            this.groupBox13.Controls.Add(this.comboBox25);
            this.groupBox13.Controls.Add(this.label156);
            this.groupBox13.Enabled = false;
            this.groupBox13.FlatStyle = FlatStyle.System;
            this.groupBox13.Location = new Point(24, 192);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new Size(248, 72);
            this.groupBox13.TabIndex = 10;
            this.groupBox13.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox13, true);
            //
            // numericUpDown11
            //
            this.numericUpDown11.Location = new Point(88, 40);
            this.numericUpDown11.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericUpDown11.Name = "numericUpDown11";
            this.numericUpDown11.Size = new Size(136, 20);
            this.numericUpDown11.TabIndex = 11;
            this.numericUpDown11.TextAlign = HorizontalAlignment.Right;
            this.visualStyleProvider1.SetVisualStyleSupport(this.numericUpDown11, true);
            //
            // label157
            //
            this.label157.Location = new Point(24, 40);
            this.label157.Name = "label157";
            this.label157.Size = new Size(72, 23);
            this.label157.TabIndex = 10;
            this.label157.Text = "Price:";
            this.label157.TextAlign = ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label157, true);
            //
            // comboBox25
            //
            this.comboBox25.Location = new Point(88, 16);
            this.comboBox25.Name = "comboBox25";
            this.comboBox25.Size = new Size(136, 21);
            this.comboBox25.TabIndex = 9;
            this.comboBox25.Text = "comboBox25";
            //
            // label156
            //
            this.label156.Location = new Point(24, 16);
            this.label156.Name = "label156";
            this.label156.Size = new Size(72, 23);
            this.label156.TabIndex = 8;
            this.label156.Text = "Category:";
            this.label156.TextAlign = ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label156, true);
            //
            // comboBox24
            //
            this.comboBox24.Enabled = false;
            this.comboBox24.Location = new Point(88, 168);
            this.comboBox24.Name = "comboBox24";
            this.comboBox24.Size = new Size(168, 21);
            this.comboBox24.TabIndex = 9;
            this.comboBox24.Text = "comboBox24";
            //
            // label155
            //
            this.label155.Location = new Point(40, 168);
            this.label155.Name = "label155";
            this.label155.Size = new Size(48, 23);
            this.label155.TabIndex = 8;
            this.label155.Text = "Class:";
            this.label155.TextAlign = ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label155, true);
            //
            // comboBox23
            //
            this.comboBox23.Enabled = false;
            this.comboBox23.Location = new Point(88, 136);
            this.comboBox23.Name = "comboBox23";
            this.comboBox23.Size = new Size(168, 21);
            this.comboBox23.TabIndex = 7;
            this.comboBox23.Text = "comboBox23";
            //
            // label154
            //
            this.label154.Location = new Point(40, 136);
            this.label154.Name = "label154";
            this.label154.Size = new Size(48, 23);
            this.label154.TabIndex = 6;
            this.label154.Text = "Want:";
            this.label154.TextAlign = ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label154, true);
            //
            // groupBox12
            //
            this.groupBox12.FlatStyle = FlatStyle.System;
            this.groupBox12.Location = new Point(16, 120);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new Size(264, 8);
            this.groupBox12.TabIndex = 5;
            this.groupBox12.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox12, true);
            //
            // label153
            //
            this.label153.Location = new Point(72, 64);
            this.label153.Name = "label153";
            this.label153.Size = new Size(208, 48);
            this.label153.TabIndex = 4;
            this.label153.Text = "label153";
            this.visualStyleProvider1.SetVisualStyleSupport(this.label153, true);
            //
            // pictureBox7
            //
            this.pictureBox7.BackColor = Color.White;
            this.pictureBox7.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox7.Location = new Point(16, 64);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new Size(48, 48);
            this.pictureBox7.TabIndex = 3;
            this.pictureBox7.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.pictureBox7, true);
            //
            // groupBox11
            //
            this.groupBox11.FlatStyle = FlatStyle.System;
            this.groupBox11.Location = new Point(16, 48);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new Size(264, 8);
            this.groupBox11.TabIndex = 2;
            this.groupBox11.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox11, true);
            //
            // radioButton16
            //
            this.radioButton16.FlatStyle = FlatStyle.System;
            this.radioButton16.Location = new Point(160, 24);
            this.radioButton16.Name = "radioButton16";
            this.radioButton16.Size = new Size(56, 24);
            this.radioButton16.TabIndex = 1;
            this.radioButton16.Text = "Fear";
            this.visualStyleProvider1.SetVisualStyleSupport(this.radioButton16, true);
            //
            // radioButton15
            //
            this.radioButton15.FlatStyle = FlatStyle.System;
            this.radioButton15.Location = new Point(88, 24);
            this.radioButton15.Name = "radioButton15";
            this.radioButton15.Size = new Size(56, 24);
            this.radioButton15.TabIndex = 0;
            this.radioButton15.Text = "Want";
            this.visualStyleProvider1.SetVisualStyleSupport(this.radioButton15, true);
            //
            // groupBox9
            //
            this.groupBox9.Anchor = AnchorStyles.Top;
            this.groupBox9.Controls.Add(this.pictureBox11);
            this.groupBox9.Controls.Add(this.pictureBox10);
            this.groupBox9.Controls.Add(this.pictureBox9);
            this.groupBox9.Controls.Add(this.label152);
            this.groupBox9.Controls.Add(this.listBox3);
            this.groupBox9.Controls.Add(this.label151);
            this.groupBox9.Controls.Add(this.label150);
            this.groupBox9.Controls.Add(this.pictureBox4);
            this.groupBox9.Controls.Add(this.pictureBox5);
            this.groupBox9.Controls.Add(this.pictureBox6);
            this.groupBox9.Controls.Add(this.pictureBox3);
            this.groupBox9.Controls.Add(this.pictureBox2);
            this.groupBox9.Controls.Add(this.pictureBox1);
            this.groupBox9.FlatStyle = FlatStyle.System;
            this.groupBox9.Location = new Point(16, 16);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new Size(288, 344);
            this.groupBox9.TabIndex = 6;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Current Wants && Fears";
            this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox9, true);
            //
            // pictureBox11
            //
            this.pictureBox11.BackColor = Color.White;
            this.pictureBox11.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox11.Location = new Point(216, 136);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new Size(48, 48);
            this.pictureBox11.TabIndex = 12;
            this.pictureBox11.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.pictureBox11, true);
            //
            // pictureBox10
            //
            this.pictureBox10.BackColor = Color.White;
            this.pictureBox10.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox10.Location = new Point(232, 48);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new Size(48, 48);
            this.pictureBox10.TabIndex = 11;
            this.pictureBox10.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.pictureBox10, true);
            //
            // pictureBox9
            //
            this.pictureBox9.BackColor = Color.White;
            this.pictureBox9.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox9.Location = new Point(176, 48);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new Size(48, 48);
            this.pictureBox9.TabIndex = 10;
            this.pictureBox9.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.pictureBox9, true);
            //
            // label152
            //
            this.label152.BorderStyle = BorderStyle.Fixed3D;
            this.label152.Location = new Point(8, 192);
            this.label152.Name = "label152";
            this.label152.Size = new Size(272, 16);
            this.label152.TabIndex = 9;
            this.label152.Text = "Past Wants && Fears";
            this.label152.TextAlign = ContentAlignment.TopCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label152, true);
            //
            // listBox3
            //
            this.listBox3.HorizontalScrollbar = true;
            this.listBox3.IntegralHeight = false;
            this.listBox3.Location = new Point(8, 216);
            this.listBox3.Name = "listBox3";
            this.listBox3.Size = new Size(272, 120);
            this.listBox3.TabIndex = 8;
            //
            // label151
            //
            this.label151.BorderStyle = BorderStyle.Fixed3D;
            this.label151.Location = new Point(8, 112);
            this.label151.Name = "label151";
            this.label151.Size = new Size(272, 16);
            this.label151.TabIndex = 7;
            this.label151.Text = "Fears";
            this.label151.TextAlign = ContentAlignment.TopCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label151, true);
            //
            // label150
            //
            this.label150.BorderStyle = BorderStyle.Fixed3D;
            this.label150.Location = new Point(8, 24);
            this.label150.Name = "label150";
            this.label150.Size = new Size(272, 16);
            this.label150.TabIndex = 6;
            this.label150.Text = "Wants";
            this.label150.TextAlign = ContentAlignment.TopCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label150, true);
            //
            // pictureBox4
            //
            this.pictureBox4.BackColor = Color.White;
            this.pictureBox4.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox4.Location = new Point(152, 136);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(48, 48);
            this.pictureBox4.TabIndex = 5;
            this.pictureBox4.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.pictureBox4, true);
            //
            // pictureBox5
            //
            this.pictureBox5.BackColor = Color.White;
            this.pictureBox5.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox5.Location = new Point(88, 136);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(48, 48);
            this.pictureBox5.TabIndex = 4;
            this.pictureBox5.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.pictureBox5, true);
            //
            // pictureBox6
            //
            this.pictureBox6.BackColor = Color.White;
            this.pictureBox6.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox6.Location = new Point(24, 136);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new Size(48, 48);
            this.pictureBox6.TabIndex = 3;
            this.pictureBox6.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.pictureBox6, true);
            //
            // pictureBox3
            //
            this.pictureBox3.BackColor = Color.White;
            this.pictureBox3.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox3.Location = new Point(120, 48);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(48, 48);
            this.pictureBox3.TabIndex = 2;
            this.pictureBox3.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.pictureBox3, true);
            //
            // pictureBox2
            //
            this.pictureBox2.BackColor = Color.White;
            this.pictureBox2.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox2.Location = new Point(64, 48);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(48, 48);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.pictureBox2, true);
            //
            // pictureBox1
            //
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox1.Location = new Point(8, 48);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(48, 48);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.pictureBox1, true);
            //
            // TabWants
            //
            this.Controls.Add(this.button54);
            this.Controls.Add(this.button53);
            this.Controls.Add(this.button52);
            this.Controls.Add(this.button51);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox9);
            this.Name = "TabWants";
            this.Size = new Size(628, 420);
            this.visualStyleProvider1.SetVisualStyleSupport(this, true);
            this.groupBox10.ResumeLayout(false);
            ((ISupportInitialize)(this.numericUpDown12)).EndInit();
            this.groupBox13.ResumeLayout(false);
            ((ISupportInitialize)(this.numericUpDown11)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public bool IsLoaded {
            get { return m_isLoaded; }
            set { m_isLoaded = value; }
        }

        /// <summary>
        /// Charred sets this to false after a save, so the tab counts as unchanged again.
        /// </summary>
        public bool IsDirty {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        /// <summary>
        /// Charred calls this the first time the tab is shown for a loaded Sim.
        /// </summary>
        internal void LoadTab() {
            m_isLoaded = true;
        }

        internal void SaveTab() {
        }

        internal void ResetTab() {
            m_isLoaded = false;
            m_isDirty = false;
        }
    }
}
