using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Types.TS2;

namespace RalroNo.Tests
{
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
			File.Copy(Dir + "../001_RalroNoApps/config/config.xml", dir + "config/config.xml", true);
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
