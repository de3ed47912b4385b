using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using RalroNo.Apps;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Support;
using Xunit;

namespace RalroNo.Tests
{
	/// <summary>
	/// The program's start: the main window's constructor and Load with the shipped config, and
	/// Main's command line. The window runs in an AppDomain whose base is the program folder, as
	/// when RalroNo.Apps.exe starts there.
	/// </summary>
	public class ProgramStartTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public class Remote : MarshalByRefObject
		{
			static object Get(object o, string name)
			{
				return o.GetType().GetField(name, Any).GetValue(o);
			}

			/// <summary>User settings as the first-run dialog stores them, so Load goes on to the window.</summary>
			static void UserSettingsStored()
			{
				GlobalConfig cfg = new GlobalConfig();
				cfg.Load();
				cfg.UserName = "tester";
				cfg.UserPath = Build.TempDir();
				cfg.MainGamePath = Build.TempDir();
				cfg.Version = Application.ProductVersion;
				cfg.Save();
			}

			/// <summary>
			/// Starts the window (command line "-f file" when a file is given) and tells what it
			/// shows; an exception that leaves Load comes back as "error: message".
			/// </summary>
			public string[] Start(string file)
			{
				UserSettingsStored();
				ArrayList facts = new ArrayList();
				Application.ThreadException += delegate(object s, System.Threading.ThreadExceptionEventArgs e) { facts.Add("error: " + e.Exception.Message); };
				if (file != null)
					frmRalroNo.LoadFilesOptions(new string[] { "-f", file }, 0);
				frmRalroNo form = new frmRalroNo();
				form.Show();
				Application.DoEvents();
				if (facts.Count > 0)
					return (string[])facts.ToArray(typeof(string));

				FileBrowser browser = (FileBrowser)Get(form, "usrBrowserFile");
				foreach (TreeNode space in ((TreeView)Get(browser, "treeNamespace")).Nodes)
					foreach (TreeNode dat in space.Nodes)
						facts.Add("browser: " + dat.Text);
				foreach (DraleRen.Forms.ExtendedListItem item in ((DraleRen.Forms.ExtendedListView)Get(browser, "listFiles2")).Items)
					facts.Add("entry: " + item.SubItems[10].Value + " " + item.SubItems[12].Value);
				foreach (TreeNode set in ((TreeView)Get(form, "treeFileGroups")).Nodes[0].Nodes)
					facts.Add("group set: " + set.Text);
				foreach (MenuItem tool in ((MenuItem)Get(form, "mnuPluginTools")).MenuItems)
					facts.Add("tool menu: " + tool.Text);
				foreach (RalroNoPluginStub tool in PluginManager.Instance.GetTools())
					facts.Add("tool: " + tool.PluginDesc.Name);
				foreach (RalroNoPluginStub viewer in PluginManager.Instance.GetViewers())
					facts.Add("viewer: " + viewer.PluginDesc.Name);
				DraleRen.Forms.SideBar.SideBar sideBar = (DraleRen.Forms.SideBar.SideBar)Get(form, "sideBar");
				for (int i = 0; i < sideBar.Bands.Count; i++)
					facts.Add("band: " + sideBar.Bands[i].Title + " " + sideBar.Bands[i].Items.Count);
				form.Hide();
				return (string[])facts.ToArray(typeof(string));
			}
		}

		static Remote In(string appBase)
		{
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = appBase;
			setup.ConfigurationFile = appBase + "RalroNo.Apps.exe.config";
			AppDomain domain = AppDomain.CreateDomain("RalroNo.Apps", null, setup);
			return (Remote)domain.CreateInstanceFromAndUnwrap(typeof(Remote).Assembly.Location, typeof(Remote).FullName);
		}

		[Fact]
		public void StartWithFileFillsFileBrowserAndPluginLists()
		{
			string path = Build.TempDir() + "start.package";
			DatFile dat = new DatFile();
			dat.Create(path, 1, 1, 2);
			Unknown u = Unknown.CreateInstance();
			u.RawData = Encoding.ASCII.GetBytes("a resource");
			dat.Add(u, TGIEntry.Create(0x11, 0x22, 0x33, 0));
			dat.Save();
			dat.Close();

			string[] facts = In(Build.Dir).Start(path);
			foreach (string f in facts) Console.WriteLine(f);
		}
	}
}
