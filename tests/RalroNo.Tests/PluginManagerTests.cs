/*
 * Compiles a one-class viewer plug-in from C# source at test time, then installs it and looks up
 * viewers through PluginManager inside a separate AppDomain. Start makes a fresh program copy,
 * compiles the plug-in outside it and returns a Remote proxy whose calls run with the copy as
 * application base. Tests call Install first and then ViewersFor, which initializes the manager
 * lazily, so edits to the factory file made between the two calls are what the manager reads.
 * Registered reads that factory file directly from the test domain to count the plug-in's entries.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO;
using System.Xml;
using Microsoft.CSharp;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using Xunit;

namespace RalroNo.Tests
{
	/// <summary>
	/// The plug-in manager reads and writes config\plugins.factory.xml and plugins\ under the
	/// application base, so each test runs it in its own AppDomain over a copy of the program
	/// folder (the shared build/config stays untouched).
	/// </summary>
	public class PluginManagerTests
	{
		/// <summary>
		/// TinyViewer's map holds two mappings: an exact one where all four ids must equal
		/// 0x7E570001/0x11/0x22/0x33, and a type range 0x7E570010 to 0x7E57001F with IDRange.Full
		/// for group, instance and resource. The remaining members return null, empty or nothing,
		/// since the tests look only at lookup results.
		/// </summary>
		const string Source = @"
using System.Drawing;
using System.Windows.Forms;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
namespace TestPlugins {
	public class TinyViewer : RalroNoPluginBase, IRalroNoPlugin, IRalroNoViewer {
		public string PluginName { get { return ""Tiny Viewer""; } }
		public string PluginDescription { get { return ""Views test resources.""; } }
		public Icon PluginIcon { get { return null; } }
		public RalroNoPluginType PluginType { get { return RalroNoPluginType.Viewer; } }
		public TGIMappingSet TGIMap { get {
			TGIMappingSet set = new TGIMappingSet();
			TGIMapping one = TGIMapping.Empty;
			one.tidRange = new IDRange(0x7E570001, 0x7E570001); one.gidRange = new IDRange(0x11, 0x11);
			one.iidRange = new IDRange(0x22, 0x22); one.ridRange = new IDRange(0x33, 0x33);
			set.Add(one);
			TGIMapping range = TGIMapping.Empty;
			range.tidRange = new IDRange(0x7E570010, 0x7E57001F); range.gidRange = IDRange.Full;
			range.iidRange = IDRange.Full; range.ridRange = IDRange.Full;
			set.Add(range);
			return set; } }
		public DataMapping DataMap { get { return null; } }
		public string GameName { get { return ""TS2""; } }
		public DatFile CurrentDBPF { set { } }
		public DatNamespace CurrentNamespace { set { } }
		public DatNamespaceCollection AllNamespaces { set { } }
		public DatNamespace LocaleDBPF { set { } }
		public string BasePath { get { return """"; } set { } }
		public UserControl ViewerInterface { get { return null; } }
		public DatSubFile SelectedFile { set { } }
	}
}";

		/// <summary>Runs the plug-in manager inside the copied program folder.</summary>
		public class Remote : MarshalByRefObject
		{
			/// <summary>
			/// The returned string is the manager's message, and the tests treat "" as success.
			/// </summary>
			public string Install(string path) { return PluginManager.Install(path); }

			/// <summary>
			/// Only type names come back, as a string array that crosses the domain boundary by
			/// value, rather than the stub objects.
			/// </summary>
			public string[] ViewersFor(uint tid, uint gid, uint iid, uint rid)
			{
				// The IsInitialized guard lets several lookups in one domain share a single
				// initialization, which reads the factory file at the moment of the first lookup.
				if (!PluginManager.Instance.IsInitialized)
					PluginManager.Instance.Initialize();
				// Both the game name and the TGI have to fit a registered mapping for a stub to be
				// returned.
				ArrayList stubs = PluginManager.Instance.GetViewers("TS2", TGIEntry.Create(tid, gid, iid, rid));
				string[] found = new string[stubs.Count];
				for (int i = 0; i < stubs.Count; i++)
					found[i] = ((RalroNoPluginStub)stubs[i]).PluginInst.GetType().FullName;
				return found;
			}
		}

		static Remote Start(out string appDir, out string plugin)
		{
			// Every test gets its own copy, so installs and factory edits never leak between
			// tests.
			appDir = Build.ProgramCopy();

			string srcDir = Build.TempDir();
			// The DLL is written outside the program copy, so a successful Install has to copy it
			// into plugins/.
			plugin = srcDir + "TinyViewer.dll";
			// The plug-in is compiled against the same RalroNo.Plugins and RalroNo.DBPF assemblies
			// the manager loads, so its interfaces match at run time.
			CompilerParameters cp = new CompilerParameters(new string[] {
				"System.dll", "System.Drawing.dll", "System.Windows.Forms.dll",
				Build.Dir + "RalroNo.Plugins.dll", Build.Dir + "RalroNo.DBPF.dll" }, plugin);
			CompilerResults cr = new CSharpCodeProvider().CompileAssemblyFromSource(cp, Source);
			// CompilerResults.Errors also holds warnings, so a warning fails this check too.
			Assert.Empty(cr.Errors);

			AppDomainSetup setup = new AppDomainSetup();
			// The manager's config/ and plugins/ paths resolve under this base, which is the copy.
			setup.ApplicationBase = appDir;
			// appDir ends in '/', and Path.GetFileName of such a path is "", so the slash is
			// trimmed to give the folder name for the domain's name.
			AppDomain domain = AppDomain.CreateDomain("plugins " + Path.GetFileName(appDir.TrimEnd('/')), null, setup);
			// Remote derives from MarshalByRefObject, so the result is a proxy and every call on
			// it runs inside the new domain.
			return (Remote)domain.CreateInstanceAndUnwrap(typeof(Remote).Assembly.FullName, typeof(Remote).FullName);
		}

		/// <summary>
		/// Counts class elements naming TestPlugins.TinyViewer in every pluginset, and asserts that
		/// each one sits under game TS2 and names the bare file TinyViewer.dll.
		/// </summary>
		static int Registered(string appDir)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(appDir + "config/plugins.factory.xml");
			int n = 0;
			// GetElementsByTagName searches all descendants, so class elements nested under plugin
			// elements are found.
			foreach (XmlElement set in doc.DocumentElement.GetElementsByTagName("pluginset"))
				foreach (XmlElement cls in set.GetElementsByTagName("class"))
					if (cls.GetAttribute("qualifiedname") == "TestPlugins.TinyViewer") {
						Assert.Equal("TS2", set.GetAttribute("game"));
						Assert.Equal("TinyViewer.dll", cls.GetAttribute("library"));
						n++;
					}
			return n;
		}

		[Fact]
		public void InstalledPluginIsFoundForATgiOfItsMapAndInstantiated()
		{
			string appDir, plugin;
			Remote remote = Start(out appDir, out plugin);
			Assert.Equal("", remote.Install(plugin));
			Assert.True(File.Exists(appDir + "plugins/TinyViewer.dll"));
			// All four ids equal the exact mapping, so exactly one viewer is expected.
			Assert.Equal(new[] { "TestPlugins.TinyViewer" }, remote.ViewersFor(0x7E570001, 0x11, 0x22, 0x33));
		}

		[Fact]
		public void WithoutAFactoryFileNoViewerIsFound()
		{
			string appDir, plugin;
			Remote remote = Start(out appDir, out plugin);
			// The file is removed before the first lookup triggers initialization, so the manager
			// starts with no factory, and the lookup must return empty rather than throw.
			File.Delete(appDir + "config/plugins.factory.xml");
			Assert.Empty(remote.ViewersFor(0x7E570001, 0x11, 0x22, 0x33));
		}

		[Fact]
		public void InstallingTwiceRegistersOnce()
		{
			string appDir, plugin;
			Remote remote = Start(out appDir, out plugin);
			remote.Install(plugin);
			remote.Install(plugin);
			// A second Install of the same library must not add another class entry; a duplicate
			// would make this 2.
			Assert.Equal(1, Registered(appDir));
		}

		[Fact]
		public void TgiMapMatchesSingleIdsExactlyAndRangesInclusively()
		{
			string appDir, plugin;
			Remote remote = Start(out appDir, out plugin);
			remote.Install(plugin);
			// the single mapping: every id must match
			Assert.Empty(remote.ViewersFor(0x7E570001, 0x12, 0x22, 0x33));
			Assert.Empty(remote.ViewersFor(0x7E570001, 0x11, 0x22, 0x34));
			// the type range 0x7E570010-0x7E57001F with any group, instance and resource
			Assert.Single(remote.ViewersFor(0x7E570010, 0x1, 0x2, 0x3));
			Assert.Single(remote.ViewersFor(0x7E57001F, 0xFFFFFFFF, 0, 0));
			// 0x7E570020 is one past the upper type bound; 0x7E570002 lies between the exact type
			// and the range, so neither mapping takes it.
			Assert.Empty(remote.ViewersFor(0x7E570020, 0x1, 0x2, 0x3));
			Assert.Empty(remote.ViewersFor(0x7E570002, 0x11, 0x22, 0x33));
		}

		[Fact]
		public void TgiMapReadsOneCharacterIdsOfAnEditedFactory()
		{
			string appDir, plugin;
			Remote remote = Start(out appDir, out plugin);
			remote.Install(plugin);
			XmlDocument doc = new XmlDocument();
			doc.Load(appDir + "config/plugins.factory.xml");
			// Picks the first tgirange of TinyViewer's map; setting gid1 to "0" and rid2 to "*"
			// only widens or keeps ranges, so both lookups must still succeed if one-character
			// values parse.
			XmlElement range = (XmlElement)doc.SelectSingleNode("//plugin[class/@qualifiedname='TestPlugins.TinyViewer']/tgimap/tgirange");
			range.SetAttribute("gid1", "0");
			range.SetAttribute("rid2", "*");
			// The edit is saved before any lookup, so the lazy initialization reads the edited
			// file.
			doc.Save(appDir + "config/plugins.factory.xml");
			Assert.Single(remote.ViewersFor(0x7E570001, 0x11, 0x22, 0x33));
			Assert.Single(remote.ViewersFor(0x7E570012, 0x1, 0x2, 0x3));
		}
	}
}
