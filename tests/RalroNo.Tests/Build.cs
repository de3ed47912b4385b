using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DraleRen.Forms;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Types.TS2;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: Xunit.TestFramework("RalroNo.Tests.ProgramFolderFramework", "RalroNo.Tests")]

namespace RalroNo.Tests
{
	/// <summary>
	/// Loads the type libraries and plug-ins into the tests' domain before any test runs, as the program
	/// does at its start. The factory and plug-in manager load them by path (types\, plugins\), and the
	/// tests bind to them by name. Mono shares a library's image between domains, so once a program
	/// domain of another test has loaded it by path, a test that bound it by name first would hold a
	/// second copy of its classes, and the objects the factory makes would not cast to them.
	/// </summary>
	public class ProgramFolderFramework : XunitTestFramework
	{
		public ProgramFolderFramework(IMessageSink sink) : base(sink)
		{
			Build.UseProgramFolder();
		}
	}

	/// <summary>The program folder the build lays out (build/), which the tests run against.</summary>
	static class Build
	{
		public static readonly string Dir = FindBuildDir();

		static string FindBuildDir()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (dir != null && !Directory.Exists(System.IO.Path.Combine(dir, "build")))
				dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
			return System.IO.Path.Combine(dir, "build") + "/";
		}

		/// <summary>A fresh empty folder for one test's files.</summary>
		public static string TempDir()
		{
			string d = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ralrono-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(d);
			return d + "/";
		}
		/// <summary>Points the type factory at the program folder (it reads config\ and types\ there) and initializes it.</summary>
		public static void UseTypeFactory()
		{
			typeof(DatFileTypeClassFactory).GetField("m_basePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(DatFileTypeClassFactory.Instance, Dir);
			DatFileTypeClassFactory.Instance.Initialize();
		}

		/// <summary>Points the plug-in manager at the program folder and initializes it, once (the test runner's domain base has no trailing separator).</summary>
		public static void UsePlugins()
		{
			if (!PluginManager.Instance.IsInitialized)
			{
				typeof(PluginManager).GetField("m_basePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(PluginManager.Instance, Dir);
				PluginManager.Instance.Initialize();
			}
		}

		/// <summary>The type factory and plug-in manager read build/config and load from build/types and build/plugins.</summary>
		public static void UseProgramFolder()
		{
			UseTypeFactory();
			UsePlugins();
		}

		/// <summary>A temp copy of the program folder: its libraries, the program and its config.</summary>
		public static string ProgramCopy()
		{
			string dir = TempDir();
			foreach (string f in Directory.GetFiles(Dir))
				if (f.EndsWith(".dll") || f.EndsWith(".exe") || f.EndsWith(".config"))
					File.Copy(f, dir + System.IO.Path.GetFileName(f));
			Directory.CreateDirectory(dir + "config");
			foreach (string f in Directory.GetFiles(Dir + "config"))
				File.Copy(f, dir + "config/" + System.IO.Path.GetFileName(f));
			// config.xml as shipped (the one in build/ takes what runs of the program saved)
			File.Copy(Dir + "../RalroNo.Apps/config/config.xml", dir + "config/config.xml", true);
			Directory.CreateDirectory(dir + "plugins");
			Directory.CreateDirectory(dir + "logs");
			return dir;
		}

		/// <summary>A new instance of <typeparamref name="T"/> in an AppDomain whose base is <paramref name="appBase"/>, set up as the program's.</summary>
		public static T In<T>(string appBase) where T : MarshalByRefObject
		{
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = appBase;
			setup.ConfigurationFile = appBase + "RalroNo.Apps.exe.config";
			AppDomain domain = AppDomain.CreateDomain("RalroNo.Apps", null, setup);
			return (T)domain.CreateInstanceFromAndUnwrap(typeof(T).Assembly.Location, typeof(T).FullName);
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		/// <summary>Goes to a row of the file list with the arrow keys, as a user does (with shift, the rows passed join the selection).</summary>
		public static void GoToRow(ExtendedListView list, int row, bool shift)
		{
			if (!shift)
				Reflect.Call(list, "OnKeyDown", new KeyEventArgs(Keys.Home));
			for (int i = list.SelectedIndex; i != row; i += Math.Sign(row - i))
				Reflect.Call(list, "OnKeyDown", new KeyEventArgs((row > i ? Keys.Down : Keys.Up) | (shift ? Keys.Shift : Keys.None)));
			Application.DoEvents();
		}

		public static void Add(DatFile dat, uint tid, uint gid, uint iid, byte[] data)
		{
			Unknown raw = Unknown.CreateInstance();
			raw.RawData = data;
			dat.Add(raw, TGIEntry.Create(tid, gid, iid, 0));
		}

		/// <summary>A string table (STR#/CTSS) with its items in language 1.</summary>
		public static byte[] Strings(params string[] items)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write(new byte[64]);
			w.Write((ushort)0xFFFD);
			w.Write((ushort)items.Length);
			foreach (string s in items)
			{
				w.Write((byte)1);
				w.Write(Encoding.ASCII.GetBytes(s));
				w.Write((byte)0);
				w.Write((byte)0);
			}
			return ms.ToArray();
		}

		/// <summary>A Sim's character package: its object definition (GUID), names and picture.</summary>
		public static void Character(string path, uint guid, string first, string last)
		{
			OBJD objd = new OBJD();
			objd.Filename = first;
			objd.Data.GUID = guid;
			MemoryStream png = new MemoryStream();
			new Bitmap(4, 4).Save(png, ImageFormat.Png);
			DatFile dat = new DatFile();
			dat.GameName = "TS2";
			dat.Create(path, 1, 1, 2);
			Add(dat, OBJD.TypeID, 0xFFFFFFFF, 0x80, objd.Save());
			Add(dat, 0x43545353, 0xFFFFFFFF, 2000, Strings(first, "bio", last));
			Add(dat, 0x856DDBAC, 0xFFFFFFFF, 1, png.ToArray());
			dat.Save();
			dat.Close();
		}

		/// <summary>The plain and the compressed resource of MakePackage.</summary>
		public static readonly byte[] Plain = Encoding.ASCII.GetBytes("plain resource data"),
			Compressible = Encoding.ASCII.GetBytes(new StringBuilder().Insert(0, "compressible text ", 50).ToString());

		/// <summary>Three entries: plain (with a resource ID where the index has one), compressed, and a BCON that the BCON viewer handles.</summary>
		public static string MakePackage(string path, int minor = 1)
		{
			DatFile dat = new DatFile();
			dat.Create(path, 1, minor, (uint)minor * 2);
			Unknown u = Unknown.CreateInstance();
			u.RawData = Plain;
			dat.Add(u, TGIEntry.Create(0x11, 0x22, 0x33, 0x44));
			u = Unknown.CreateInstance();
			u.RawData = Compressible;
			u.IsCompressed = true;
			dat.Add(u, TGIEntry.Create(0x11, 0x22, 0x34, 0));
			byte[] bcon = new byte[70];
			Encoding.ASCII.GetBytes("Test BCON").CopyTo(bcon, 0);
			bcon[64] = 2; bcon[66] = 5; bcon[68] = 7;
			Add(dat, 0x42434F4E, 0x7FD46CD0, 0x1001, bcon);
			dat.Save();
			dat.Close();
			return path;
		}

		/// <summary>Writes a TS2 package with the resources (type id, instance where it is not 0x1000, object or bytes;
		/// group 0x7F000001; compressed where they are large enough) and opens it in a namespace.</summary>
		public static DatNamespace Package(params object[] resources)
		{
			string path = TempDir() + "viewers.package";
			DatFile dat = new DatFile();
			dat.GameName = "TS2";
			dat.Create(path, 1, 1, 2);
			for (int i = 0; i < resources.Length; i += 2)
			{
				uint tid = (uint)resources[i], instance = resources[i + 1] is uint ? (uint)resources[++i] : 0x1000;
				Unknown u = Unknown.CreateInstance();
				u.RawData = resources[i + 1] as byte[] ?? ((Unknown)resources[i + 1]).Save();
				u.IsCompressed = true;
				dat.Add(u, TGIEntry.Create(tid, 0x7F000001, instance, 0));
			}
			dat.Save();
			dat.Close();
			DatNamespace ns = new DatNamespace();
			ns.Load(path, "TS2");
			return ns;
		}

		/// <summary>The viewer tab the file browser builds for the first entry of type <paramref name="tid"/>.</summary>
		public static Control View(DatNamespace ns, uint tid, string className)
		{
			UsePlugins();
			DatFile dat = ns.DatFiles[0];
			DatIndexEntry entry = dat.FindFirst(DatFindFileCriteria.ByTGIRCombo(tid, 0, 0, 0, TGIMethodFlags.TypeID));
			DatSubFile file = dat.Files[entry.SubFileID];
			file.Load();
			foreach (RalroNoPluginStub stub in PluginManager.Instance.GetViewers("TS2", entry.TGI))
				if (stub.PluginDesc.ClassName == className)
				{
					IRalroNoPlugin plugin = (IRalroNoPlugin)stub.PluginInst;
					plugin.CurrentDBPF = dat;
					plugin.CurrentNamespace = ns;
					plugin.AllNamespaces = new DatNamespaceCollection();
					plugin.BasePath = Dir;
					((IRalroNoViewer)plugin).SelectedFile = file;
					// The program shows it in a tab of its window.
					Form window = new Form();
					((Control)plugin).Dock = DockStyle.Fill;
					window.Controls.Add((Control)plugin);
					window.Show();
					return (Control)plugin;
				}
			throw new Exception("No viewer " + className);
		}

		/// <summary>Saves the package, closes it, reopens it and loads the resources of the given types.</summary>
		public static object[] SaveAndReopen(DatNamespace ns, params uint[] tids)
		{
			DatFile dat = ns.DatFiles[0];
			dat.Save();
			string path = dat.Path;
			ns.CloseAll();
			DatFile back = new DatFile();
			back.GameName = "TS2";
			back.Load(path);
			object[] found = new object[tids.Length];
			for (int i = 0; i < tids.Length; i++)
			{
				DatSubFile sub = back.Files[back.FindFirst(DatFindFileCriteria.ByTGIRCombo(tids[i], 0, 0, 0, TGIMethodFlags.TypeID)).SubFileID];
				sub.Load();
				found[i] = sub.FileObject;
			}
			back.Close();
			return found;
		}

		/// <summary>Starts the stand-in reporting server (stubs/ExceptionReportingServer) on a free loopback port; gives its URL.</summary>
		public static Process StartServer(out string url)
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			Process server = Process.Start(new ProcessStartInfo("mono", "\"" + Dir + "stubs/ExceptionReportingServer.exe\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
			server.StandardOutput.ReadLine();	// "Listening on ..."
			url = "http://127.0.0.1:" + port + "/RalroNoServices/ExceptionReporting.asmx";
			return server;
		}

		/// <summary>A CPF property (P element) of the given key, type and value.</summary>
		public static string Prop(string key, string type, string value) { return "<P key=\"" + key + "\" type=\"" + type + "\">" + value + "</P>"; }
	}

	/// <summary>Reaches the program's private fields and methods (no static fields here, so it also serves in other AppDomains).</summary>
	static class Reflect
	{
		public const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static object Get(object o, string name)
		{
			return o.GetType().GetField(name, Any).GetValue(o);
		}

		/// <summary>Calls a method of o (a static one where o is a Type).</summary>
		public static object Call(object o, string name, params object[] args)
		{
			Type t = o as Type ?? o.GetType();
			return t.GetMethod(name, Any).Invoke(o is Type ? null : o, args);
		}
	}
}
