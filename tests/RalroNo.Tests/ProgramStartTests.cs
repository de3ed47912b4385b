using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RalroNo.Apps;
using RalroNo.Plugins;
using RalroNo.Support;
using Xunit;
using static RalroNo.Tests.Build;
using static RalroNo.Tests.Reflect;

namespace RalroNo.Tests
{
	/// <summary>
	/// The program's start: Main's command line, and the main window's constructor and Load with
	/// the shipped config. Each runs in an AppDomain whose base is a program folder, as when
	/// RalroNo.Apps.exe starts there.
	/// </summary>
	public class ProgramStartTests
	{
		public class Remote : MarshalByRefObject
		{
			/// <summary>
			/// Starts the window and tells what it shows; an exception that leaves Load comes back
			/// as "error: message".
			/// </summary>
			public string[] Start()
			{
				// User settings as the first-run dialog stores them, so Load goes on to the window.
				GlobalConfig cfg = new GlobalConfig();
				cfg.Load();
				cfg.UserName = "tester";
				cfg.UserPath = cfg.MainGamePath = Path.GetTempPath();
				cfg.Version = Application.ProductVersion;
				cfg.Save();

				ArrayList facts = new ArrayList();
				Application.ThreadException += delegate(object s, System.Threading.ThreadExceptionEventArgs e) { facts.Add("error: " + e.Exception.Message); };
				frmRalroNo form = new frmRalroNo();
				form.Show();
				Application.DoEvents();
				if (facts.Count > 0)
					return (string[])facts.ToArray(typeof(string));

				foreach (TreeNode set in ((TreeView)Get(form, "treeFileGroups")).Nodes[0].Nodes)
					facts.Add("file group set: " + set.Text);
				foreach (MenuItem tool in ((MenuItem)Get(form, "mnuPluginTools")).MenuItems)
					facts.Add("plugins menu: " + tool.Text);
				foreach (RalroNoPluginStub tool in PluginManager.Instance.GetTools())
					facts.Add("tool: " + tool.PluginDesc.Name);
				DraleRen.Forms.SideBar.SideBar sideBar = (DraleRen.Forms.SideBar.SideBar)Get(form, "sideBar");
				facts.Add("plugins band: " + sideBar.Bands[3].Items.Count);
				form.Hide();
				return (string[])facts.ToArray(typeof(string));
			}

			/// <summary>Runs Main, closing each message box it shows; gives the exit code and the boxes' captions.</summary>
			public string Main(string[] args)
			{
				string shown = "";
				Timer t = new Timer();
				t.Interval = 300;
				t.Tick += delegate {
					foreach (Form f in new ArrayList(Application.OpenForms))
					{
						shown += f.Text + ";";
						f.Close();
					}
				};
				t.Start();
				int rc = (int)typeof(frmRalroNo).GetMethod("Main", Any).Invoke(null, new object[] { args });
				t.Stop();
				return rc + " " + shown;
			}
		}

		[Fact]
		public void StartListsTheFileGroupsAndThePlugins()
		{
			string[] facts = In<Remote>(Build.Dir).Start();

			Assert.Contains("file group set: The Sims 2", facts);
			// Every tool plug-in in the build is in Plugins > Tools and in the sidebar's Plugins band.
			string[] tools = Array.FindAll(facts, delegate(string f) { return f.StartsWith("tool: "); });
			Assert.NotEmpty(tools);
			foreach (string tool in tools)
				Assert.Contains("plugins menu: " + tool.Substring(6), facts);
			Assert.Contains("plugins band: " + (1 + tools.Length), facts);
		}

		[Fact]
		public void StartWithoutTheFileTypesFactoryGivesTheProgramsError()
		{
			string dir = ProgramCopy();
			File.Delete(dir + "config/filetypes.factory.xml");

			string[] facts = In<Remote>(dir).Start();

			Assert.Equal(new string[] { "error: The file type class factory configuration file does not exist! Unable to load RalroNo. Aborting." }, facts);
		}

		[Fact]
		public void HelpIsShownAndAnUnknownOptionExitsWith1()
		{
			Remote program = In<Remote>(Build.Dir);
			Assert.Equal("0 RalroNo Command Line Help;", program.Main(new string[] { "--help" }));
			Assert.Equal("1 RalroNo - Not Supported;", program.Main(new string[] { "--bogus" }));
		}
	}
}
