/*
 * Runs as a RalroNo tool: a fixed dialog that steps through four wizard panels and then builds a
 * self-installing Windows executable. The Next and Previous buttons change which panel is on top
 * and track it in the step field. The Compile event from the last panel reads the installer's C#
 * source and form resources embedded in this assembly. It writes a .resources file and an icon to
 * a temp folder under BasePath, filling them with the earlier panels' settings, the dependency
 * list, the file list and BZip2-compressed file contents. It then compiles the source into the
 * chosen output file, deletes the temp files and reports any errors.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using RalroNo.Plugins;
using RalroNo.DBPF.IO;
using System.Resources;
using System.IO;
using ICSharpCode.SharpZipLib.BZip2;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Collections.Specialized;
using System.Text;
using RalroNo.Support;

namespace RalroNo.Plugins.TS2.S2CIP
{
	/// <summary>
	/// S2CIP Generator plugin for RalroNo.
	/// This plugin will walk a game user through the cration of
	/// a S2CIP file with steps.
	/// Self installing archive that expands files.
	/// </summary>
	public class S2CIPGenerator : RalroNoForm, IRalroNoPlugin, IRalroNoTool
	{
		private System.Windows.Forms.Panel pnlBanner;
		private System.Windows.Forms.PictureBox picBanner;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox grpGroove;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.Button btnNext;
		/// <summary>
		/// Which wizard panel is on top, from 1 to 4; the Next and Previous handlers keep it in
		/// step with the z-order.
		/// </summary>
		private int step = 1;
		private Step1 step1;
		private Step2 step2;
		private Step3 step3;
		private Step4 step4;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Set by the host through BasePath; every temp path used while compiling is built from it,
		/// so it must be set before Compile fires.
		/// </summary>
		string m_basePath;

		public S2CIPGenerator()
		{
			InitializeComponent();
		}

		#region plugin interface

		/// <summary>
		/// Returns the name given to a plugin.
		/// </summary>
		public string PluginName 
		{ 
			get
			{
				return "S2CIP Generator";
			}
		}
		
		/// <summary>
		/// Returns the description for the plugin.
		/// </summary>
		public string PluginDescription
		{
			get
			{
				return "Sims 2 Community Installation Package generation and editing tool. Self-Installing Content, Powered by RalroNo.";
			}
		}

		/// <summary>
		/// Returns the icon to represent the plugin.
		/// </summary>
		public Icon PluginIcon
		{
			get
			{
				return GetResourceIcon("S2CIPG.ico",48,48);
			}
		}

		/// <summary>
		/// Sets the locale DBPF. Ignored by this tool.
		/// </summary>
		public DatNamespace LocaleDBPF
		{
			set
			{
				// no thanks
			}
		}

		/// <summary>
		/// Sets the current DBPF. Ignored by this tool.
		/// </summary>
		public DatFile CurrentDBPF
		{
			set
			{
				// no thanks
			}
		}
		
		/// <summary>
		/// Sets the current namespace.
		/// </summary>
		public DatNamespace CurrentNamespace
		{
			set
			{
				// no thanks
			}
		}
		
		/// <summary>
		/// Sets the current collection of namespaces.
		/// </summary>
		public DatNamespaceCollection AllNamespaces
		{
			set
			{
				// no thanks
			}
		}
		
		/// <summary>
		/// Returns the type of plugin we are.
		/// </summary>
		public RalroNoPluginType PluginType
		{
			get
			{
				return RalroNoPluginType.Tool;
			}
		}
		
		/// <summary>
		/// Returns the name of the game we are.
		/// </summary>
		public string GameName
		{
			get
			{
				return "TS2";
			}
		}

		/// <summary>
		/// Returns the TGI map (Type Group Instance) for RalroNo.
		/// </summary>
		public TGIMappingSet TGIMap
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the data mapping for RalroNo.
		/// </summary>
		public DataMapping DataMap
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Get/Set the base path for RalroNo to search for files in.
		/// </summary>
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

		/// <summary>
		/// Specify the TGI collection currently listed in RalroNo.
		/// </summary>
		public TGICollection ListedFiles
		{
			set
			{
				// no thanks
			}
		}

		#endregion

		#region tool interface methods

		/// <summary>
		/// Display any configuration dialog.
		/// </summary>
		/// <returns>Last result from configuration.</returns>
		public ToolResult ConfigureTool()
		{
			return ToolResult.Success;
		}
		
		/// <summary>
		/// Execute this tool.
		/// </summary>
		/// <returns>Last result from execution.</returns>
		public ToolResult ExecuteTool()
		{
			// Blocks until the dialog closes, and reports Closed whether or not an installer was
			// built.
			this.ShowDialog();
			return ToolResult.Closed;
		}

		#endregion

		/// <summary>
		/// All four step panels are docked Fill in the same area, so z-order alone decides which
		/// one shows. step1 is added to Controls first, which puts it frontmost and matches the
		/// starting step value of 1.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(S2CIPGenerator));
			this.pnlBanner = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.picBanner = new System.Windows.Forms.PictureBox();
			this.grpGroove = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.step1 = new RalroNo.Plugins.TS2.S2CIP.Step1();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.step2 = new RalroNo.Plugins.TS2.S2CIP.Step2();
			this.step3 = new RalroNo.Plugins.TS2.S2CIP.Step3();
			this.step4 = new RalroNo.Plugins.TS2.S2CIP.Step4();
			this.pnlBanner.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBanner
			// 
			this.pnlBanner.BackColor = System.Drawing.Color.White;
			this.pnlBanner.Controls.Add(this.label2);
			this.pnlBanner.Controls.Add(this.label1);
			this.pnlBanner.Controls.Add(this.picBanner);
			this.pnlBanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBanner.Location = new System.Drawing.Point(0, 0);
			this.pnlBanner.Name = "pnlBanner";
			this.pnlBanner.Size = new System.Drawing.Size(424, 72);
			this.pnlBanner.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(0, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(144, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Self-Installer Generator";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Arial Black", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 56);
			this.label1.TabIndex = 1;
			this.label1.Text = "S2CIP";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// picBanner
			// 
			this.picBanner.Dock = System.Windows.Forms.DockStyle.Right;
			this.picBanner.Image = ((System.Drawing.Image)(resources.GetObject("picBanner.Image")));
			this.picBanner.Location = new System.Drawing.Point(144, 0);
			this.picBanner.Name = "picBanner";
			this.picBanner.Size = new System.Drawing.Size(280, 72);
			this.picBanner.TabIndex = 0;
			this.picBanner.TabStop = false;
			// 
			// grpGroove
			// 
			this.grpGroove.BackColor = System.Drawing.Color.White;
			this.grpGroove.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpGroove.Location = new System.Drawing.Point(0, 72);
			this.grpGroove.Name = "grpGroove";
			this.grpGroove.Size = new System.Drawing.Size(424, 8);
			this.grpGroove.TabIndex = 1;
			this.grpGroove.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.btnNext);
			this.panel1.Controls.Add(this.btnPrevious);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 469);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(424, 40);
			this.panel1.TabIndex = 2;
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNext.Location = new System.Drawing.Point(344, 8);
			this.btnNext.Name = "btnNext";
			this.btnNext.TabIndex = 5;
			this.btnNext.Text = "Next";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrevious.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrevious.Location = new System.Drawing.Point(264, 8);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.TabIndex = 4;
			this.btnPrevious.Text = "Previous";
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Location = new System.Drawing.Point(8, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// step1
			// 
			this.step1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.step1.Location = new System.Drawing.Point(0, 80);
			this.step1.Name = "step1";
			this.step1.Size = new System.Drawing.Size(424, 381);
			this.step1.TabIndex = 3;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 461);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(424, 8);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			// 
			// step2
			// 
			this.step2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.step2.Location = new System.Drawing.Point(0, 80);
			this.step2.Name = "step2";
			this.step2.Size = new System.Drawing.Size(424, 381);
			this.step2.TabIndex = 5;
			// 
			// step3
			// 
			this.step3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.step3.Location = new System.Drawing.Point(0, 80);
			this.step3.Name = "step3";
			this.step3.Size = new System.Drawing.Size(424, 381);
			this.step3.TabIndex = 5;
			// 
			// step4
			// 
			this.step4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.step4.Location = new System.Drawing.Point(0, 80);
			this.step4.Name = "step4";
			this.step4.Size = new System.Drawing.Size(424, 381);
			this.step4.TabIndex = 6;
			// 
			// S2CIPGenerator
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(424, 509);
			this.Controls.Add(this.step1);
			this.Controls.Add(this.step4);
			this.Controls.Add(this.step3);
			this.Controls.Add(this.step2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.grpGroove);
			this.Controls.Add(this.pnlBanner);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "S2CIPGenerator";
			this.Text = "Sims 2 Content Installer Package Generator";
			this.Load += new System.EventHandler(this.S2CIPGenerator_Load);
			this.pnlBanner.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Looks up a resource embedded under this plugin's namespace prefix, e.g. "S2CIPG.ico"
		/// resolves to "RalroNo.Plugins.TS2.S2CIP.S2CIPG.ico".
		/// </summary>
		private Icon GetResourceIcon(string name, int w, int h)
		{
			Assembly assem = Assembly.GetExecutingAssembly();
			Stream stream = assem.GetManifestResourceStream("RalroNo.Plugins.TS2.S2CIP."+name);
			// The Icon constructor picks the image in the icon file that best matches the
			// requested width and height.
			return new Icon(stream,w,h);
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Moves forward one panel; from step 4 it wraps back to step 1.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			switch (step)
			{
				case 1:
					step2.BringToFront();
					step = 2;
					break;
				case 2:
					step3.BringToFront();
					step = 3;
					break;
				case 3:
					step4.BringToFront();
					step = 4;
					break;
				case 4:
					step1.BringToFront();
					step = 1;
					break;
			}
		}

		/// <summary>
		/// Moves back one panel; on step 1 no case matches, so nothing changes.
		/// </summary>
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			switch (step)
			{
				case 2:
					step1.BringToFront();
					step = 1;
					break;
				case 3:
					step2.BringToFront();
					step = 2;
					break;
				case 4:
					step3.BringToFront();
					step = 3;
					break;
			}
		}

		private void S2CIPGenerator_Load(object sender, System.EventArgs e)
		{
			step4.Compile +=new EventHandler(step4_Compile);
		}

		private void step4_Compile(object sender, System.EventArgs e)
		{
			// A null or empty output path stops the build before any temp files are written.
			if (step4.CompileTarget == null || step4.CompileTarget == String.Empty)
			{
				MessageBox.Show(this,"You must choose an output file for your installer.");
				return;
			}
			PopupProgress.Display("Compiling Installer...",null,"Retrieving Source Code","S2CIPInstaller.cs...",11,1);

			// get unparsed source from embedded file source
			Assembly assem = Assembly.GetExecutingAssembly();
			// The installer source is embedded with a trailing underscore on its name and is read
			// whole into memory. ASCII decoding turns any byte above 127 into '?'.
			Stream sourceStream = assem.GetManifestResourceStream("RalroNo.Plugins.TS2.S2CIP.S2CIPInstaller.cs_");
			byte[] source = new byte[sourceStream.Length];
			sourceStream.Read(source,0,source.Length);
			sourceStream.Close();
			string sourceString = System.Text.Encoding.ASCII.GetString(source);
			source = null;
			PopupProgress.Display("Compiling Installer...",null,"Retrieving Source Code","S2CIPInstaller.resx...",11,2);

			sourceStream = assem.GetManifestResourceStream("RalroNo.Plugins.TS2.S2CIP.S2CIPInstaller.resx_");
			// The resource set loads every entry when it is constructed, so the stream can be
			// closed straight away.
			ResXResourceSet resourcesSet = new ResXResourceSet(sourceStream);
			sourceStream.Close();
			sourceStream = null;

			// build resources and write to temp folder
			PopupProgress.Display("Compiling Installer...",null,"Retrieving Source Code","S2CIPInstaller.resx...",11,2);

			// The installer icon is copied to a real file because the /win32icon compiler option
			// needs a path on disk.
			sourceStream = assem.GetManifestResourceStream("RalroNo.Plugins.TS2.S2CIP.Installer.ico");
			FileStream fs = new FileStream(m_basePath+"\\temp\\Installer.ico",FileMode.Create, FileAccess.Write, FileShare.None);
			source = new byte[sourceStream.Length];
			sourceStream.Read(source,0,source.Length);
			fs.Write(source,0,source.Length);
			sourceStream.Close();
			fs.Close();
			sourceStream = null;
			fs = null;
			PopupProgress.Display("Compiling Installer...",null,"Building Resources","Processing existing resources...",11,3);

			// The writer builds the resource file that is later embedded through the /resource
			// option; it writes the file when closed.
			IResourceWriter rw = new ResourceWriter(m_basePath+"\\temp\\RalroNo.S2CIPInstaller.resources");
			// Copies every resource from the installer's form resx. The logo entry is swapped for
			// the image chosen on step 1, and continue skips the generic add so the key is not
			// added twice, since ResourceWriter rejects duplicate names.
			foreach (DictionaryEntry entry in resourcesSet)
			{
				string _entry = (string)entry.Key;
				switch (_entry)
				{
					case "picLogo.Image":
						rw.AddResource("picLogo.Image",step1.LogoImage);
						continue;
				}
				rw.AddResource((string)entry.Key,entry.Value);
			}
			PopupProgress.Display("Compiling Installer...",null,"Building Resources","Adding border color...",11,4);

			// The step 1 settings go in under fixed key names, next to the form resources.
			rw.AddResource("panelBorderColor",step1.BorderColor);

			PopupProgress.Display("Compiling Installer...",null,"Building Resources","Adding authopr name...",11,5);

			rw.AddResource("prop_Author",step1.PropAuthor);

			PopupProgress.Display("Compiling Installer...",null,"Building Resources","Adding project name...",11,6);

			rw.AddResource("prop_Name",step1.PropName);

			fs = null;

			// build dependancy list
			string depString = "";
			// Each dependency becomes "path,url,hash;" and the entries are joined with no
			// separator beyond the semicolon, e.g. two items give "a,u1,h1;b,u2,h2;".
			for (int i=0; i < step3.Dependancies.Count; i++)
			{
				ListViewItem lvi = step3.Dependancies[i];
				DependItem depItem = (DependItem)lvi.Tag;
				string temp = depItem.depPath+","+depItem.webUrl+","+depItem.depHash+";";
				PopupProgress.Display("Compiling Installer...",null,"Building Dependancy List",temp,11,10);
				depString += temp;
			}

			rw.AddResource("s2cip_Dependancies",depString);
			
			// build file list
			string fileString = "";
			// Maps an upper-cased file name to the full path of the file first stored under it,
			// because file contents are stored under the bare file name.
			Hashtable addedNames = new Hashtable();
			for (int i=0; i < step2.Files.Count; i++)
			{
				ListViewItem lvi = step2.Files[i];
				FileItem fileItem = (FileItem)lvi.Tag;
				string srcPath = fileItem.srcPath;
				FileInfo fileinfo = new FileInfo(srcPath);
				// Builds "dstPath,isRequired,isFixed,name;" with the booleans written as True or
				// False. The entry is added to the list whether or not the source file exists;
				// contents are stored only for files that exist.
				string temp = fileItem.dstPath+","+fileItem.isRequired+","+fileItem.isFixed+","+fileinfo.Name+";";
				fileString += temp;
				PopupProgress.Display("Compiling Installer...",null,"Building File List","Adding: "+temp,11,11);
				if (File.Exists(srcPath))
				{
					string nameKey = fileinfo.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
					// Example: A\x.package listed twice for two destinations is stored once.
					// A\x.package and B\X.PACKAGE share the key X.PACKAGE but have different
					// paths, so the build stops with an error.
					if (addedNames.ContainsKey(nameKey))
					{
						// The same source file listed again (for another destination) shares the
						// resource already added.
						if (String.Compare((string)addedNames[nameKey], fileinfo.FullName, true) == 0)
							continue;
						// The writer is closed before returning so the temp resource file is
						// released.
						rw.Close();
						PopupProgress.Remove();
						MessageBox.Show(this,"More than one file is named \""+fileinfo.Name+"\". Each file in an installer must have a unique name.","Error Compiling");
						return;
					}
					addedNames[nameKey] = fileinfo.FullName;
					fs = new FileStream(srcPath,FileMode.Open, FileAccess.Read, FileShare.Read);
					// The initial capacity is the uncompressed length, which the compressed output
					// usually stays under.
					MemoryStream ms = new MemoryStream( (int)fs.Length );
					PopupProgress.Display("Compiling Installer...",null,"Building File List","Compressing: "+temp,11,11);
					// Level 9 asks for the largest bzip2 block size. MemoryStream.ToArray still
					// returns the data even after the stream has been closed.
					BZip2.Compress(fs,ms,true,9);
					rw.AddResource(fileinfo.Name,ms.ToArray());
					ms.Close();
					fs.Close();
				}
			}
			
			// Each loop pass adds a non-empty entry, so this only triggers when no files were
			// listed on step 2.
			if (fileString == null || fileString == String.Empty || fileString.Trim().Length == 0)
			{
				rw.Close();
				PopupProgress.Remove();
				MessageBox.Show(this,"You must supply at least one file to install.","Error Compiling");
				return;
			}
			
			rw.AddResource("s2cip_Files",fileString);
			rw.Close();
			
			PopupProgress.Display("Compiling Installer...",null,"Compiling","Creating compiler...",3,1);

			CSharpCodeProvider provider = new CSharpCodeProvider();
			ICodeCompiler compiler = provider.CreateCompiler();
			CompilerParameters parameters = new CompilerParameters();

			PopupProgress.Display("Compiling Installer...",null,"Compiling","Configuring compiler...",3,2);

			// The compiler gets a copy of the current application domain's evidence.
			parameters.Evidence = new System.Security.Policy.Evidence(AppDomain.CurrentDomain.Evidence);
			parameters.GenerateExecutable = true;
			parameters.GenerateInMemory = false;
			parameters.IncludeDebugInformation = false;
			parameters.OutputAssembly = step4.CompileTarget;
			// keepFiles is false, so intermediate compiler files in the temp folder are removed.
			parameters.TempFiles = new TempFileCollection(m_basePath+"temp\\", false);
			parameters.ReferencedAssemblies.Add("System.dll");
			parameters.ReferencedAssemblies.Add("System.Drawing.dll");
			parameters.ReferencedAssemblies.Add("System.Windows.Forms.dll");
			parameters.ReferencedAssemblies.Add("System.Xml.dll");
			// Embeds the generated resources under their file name and sets the executable's icon
			// from the copied file; the quotes keep paths with spaces intact.
			parameters.CompilerOptions = "/resource:\""+m_basePath+"temp\\RalroNo.S2CIPInstaller.resources\" /win32icon:\""+m_basePath+"temp\\Installer.ico\"";

			PopupProgress.Display("Compiling Installer...",null,"Compiling","Please wait...",3,3);

			CompilerResults results = compiler.CompileAssemblyFromSource(parameters, sourceString);
			// The temp files are removed whether or not compilation succeeded.
			PopupProgress.Remove();
			File.Delete(m_basePath+"temp\\Installer.ico");
			File.Delete(m_basePath+"temp\\RalroNo.S2CIPInstaller.resources");
			File.Delete(m_basePath+"temp\\ICSharpCode.SharpZipLib.dll");

			StringCollection errorStrings = new StringCollection();
			int errors = 0;
			// Only errors count; warnings alone still produce a success message.
			for (int i=0; i<results.Errors.Count;i++)
			{
				if (!results.Errors[i].IsWarning)
				{
					errorStrings.Add(results.Errors[i].ErrorNumber+": "+results.Errors[i].ErrorText);
					errors++;
				}
			}
			if (errors > 0)
			{
				// Each error is shown on its own line as "number: text".
				StringBuilder sb = new StringBuilder("There were errors during compilation. Installer not created.");
				foreach (string error in errorStrings)
				{
					sb.Append("\n"+error);
				}
				MessageBox.Show(this,sb.ToString());
			}
			else
			{
				MessageBox.Show(this,"Installer successfully created!");
			}
		}
	}
}
