using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Plugins.TS2.Charred;
using RalroNo.Types.TS2;
using Xunit;
using static RalroNo.Tests.Build;
using static RalroNo.Tests.Reflect;

namespace RalroNo.Tests
{
	/// <summary>
	/// Charred, the Sims 2 character editor, started as the program starts a tool on a
	/// neighbourhood package made here, with a Characters folder beside it.
	/// </summary>
	public class CharredTests
	{
		static CharredTests()
		{
			Build.UseTypeFactory();
		}

		const uint PDATType = 0xAACE2EFB, STRType = 0x53545223, CTSSType = 0x43545353;

		static byte[] Pdat(uint guid, uint family, uint relation)
		{
			PDAT pdat = new PDAT();
			pdat.Header.Version = 112;
			pdat.Header.FileClass = (uint)PDAT.TYPE.Game;
			pdat.Entry.SimGUID = guid;
			pdat.Entry.FamilyID = (ushort)family;
			pdat.Entry.LifeStage.Current = 0x13;
			pdat.Entry.Personality.Current.Neat = 300;
			if (relation != 0)
			{
				PDATRel rel = new PDATRel();
				rel.RelationID = relation;
				pdat.Relations.Add(rel);
			}
			pdat.LifeStatus = 1;
			return pdat.Save();
		}

		static byte[] Srel(int daily, byte relationType)
		{
			SREL srel = new SREL();
			srel.Data.DailyScore = daily;
			srel.Data.RelationType = relationType;
			return srel.Save();
		}

		/// <summary>
		/// Sims 1 (Ann) and 2 (Bob) of family 7, each with its side of their relationship (Ann
		/// counts Bob a friend), Sim 3 (Cat) without relationships, and Sim 4 without a character
		/// package.
		/// </summary>
		static string Neighbourhood()
		{
			string dir = Build.TempDir();
			Directory.CreateDirectory(dir + "Characters");
			Character(dir + "Characters/N001_User00001.package", 0xA1, "Ann", "Smith");
			Character(dir + "Characters/N001_User00002.package", 0xA2, "Bob", "Smith");
			Character(dir + "Characters/N001_User00003.package", 0xA3, "Cat", "Smith");
			DatFile hood = new DatFile();
			hood.GameName = "TS2";
			hood.Create(dir + "N001_Neighborhood.package", 1, 1, 2);
			Add(hood, PDATType, 0, 1, Pdat(0xA1, 7, 2));
			Add(hood, PDATType, 0, 2, Pdat(0xA2, 7, 1));
			Add(hood, PDATType, 0, 3, Pdat(0xA3, 7, 0));
			Add(hood, PDATType, 0, 4, Pdat(0xA4, 7, 0));
			Add(hood, SREL.TypeID, 0, 0x00010002, Srel(10, 0x10));
			Add(hood, SREL.TypeID, 0, 0x00020001, Srel(20, 0));
			Add(hood, STRType, 0, 7, Strings("Smith"));
			NGBH ngbh = new NGBH();
			ngbh.Header.TypeHandler = 0x4E474248;
			ngbh.Header.ClassHandler = 0xBE;
			for (uint iid = 1; iid <= 4; iid++)
			{
				NGBHGroup group = new NGBHGroup(0xBE);
				group.InstanceID = iid;
				ngbh.Sims.Groups.Add(group);
			}
			ngbh.Sims.GroupCnt = 4;
			Add(hood, 0x4E474248, 0, 1, ngbh.Save());
			hood.Save();
			hood.Close();
			return dir + "N001_Neighborhood.package";
		}

		static T Load<T>(DatFile dat, uint tid, uint iid) where T : Unknown
		{
			DatFindFileCriteria crit = DatFindFileCriteria.Empty;
			crit.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.InstanceID;
			crit.TypeID = tid;
			crit.InstanceID = iid;
			DatSubFile sub = dat.Files[dat.FindFirst(crit).SubFileID];
			sub.Load();
			return (T)sub.FileObject;
		}

		/// <summary>
		/// Starts Charred as the program starts a tool plug-in (the class its plugins.factory.xml
		/// entry names, the current package and namespace set, ConfigureTool, ExecuteTool) and
		/// runs work in its window, which is closed then.
		/// </summary>
		static void RunTool(string hoodPath, Action<Charred> work)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(Build.Dir + "config/plugins.factory.xml");
			XmlElement entry = (XmlElement)doc.SelectSingleNode("//pluginset[@game='TS2']/plugin[@name='CHARRED']");
			RalroNoPlugin desc = new RalroNoPlugin(entry);
			Assert.Equal("Tool", desc.Type);
			Assert.True(File.Exists(Build.Dir + "plugins/" + desc.LibraryPath));
			Assert.Equal(desc.LibraryPath, Path.GetFileName(typeof(Charred).Assembly.Location));
			IRalroNoPlugin plugin = (IRalroNoPlugin)Activator.CreateInstance(typeof(Charred).Assembly.GetType(desc.ClassName));
			Assert.Equal(desc.Name, plugin.PluginName);

			DatNamespace space = new DatNamespace();
			Charred charred = (Charred)plugin;
			Exception failure = null;
			charred.Shown += delegate
			{
				try { work(charred); }
				catch (Exception ex) { failure = ex; }
				charred.Close();
			};
			plugin.CurrentDBPF = space.Load(hoodPath, "TS2");
			plugin.CurrentNamespace = space;
			plugin.BasePath = Build.Dir;
			IRalroNoTool tool = (IRalroNoTool)plugin;
			Assert.Equal(ToolResult.Success, tool.ConfigureTool());
			Assert.Equal(ToolResult.Closed, tool.ExecuteTool());
			space.CloseAll();
			if (failure != null)
				throw new Exception("In the editor window", failure);
		}

		/// <summary>Lists the neighbourhood's Sims on the Sims tab, picks one and loads it.</summary>
		static DraleRen.Forms.ThumbList LoadSim(Charred charred, int index)
		{
			TabSim tabSim = (TabSim)Get(charred, "m_tabSim");
			Call(tabSim, "btnSimPopulate_Click", null, EventArgs.Empty);
			DraleRen.Forms.ThumbList sims = (DraleRen.Forms.ThumbList)Get(tabSim, "thumbSims");
			sims.SelectedIndex = index;
			Call(tabSim, "btnSimLoad_Click", null, EventArgs.Empty);
			return sims;
		}

		static TabRelationships ShowRelationship(Charred charred, int index)
		{
			((TabControl)Get(charred, "tabControl1")).SelectedIndex = 7;
			TabRelationships tabRel = (TabRelationships)Get(charred, "m_tabRelationships");
			((DraleRen.Forms.ThumbList)Get(tabRel, "thumbRelationshipsCurrent")).SelectedIndex = index;
			return tabRel;
		}

		[Fact]
		public void ChangedPersonalityAndRelationshipAreSavedIntoTheNeighbourhood()
		{
			string path = Neighbourhood();
			RunTool(path, delegate(Charred charred)
			{
				LoadSim(charred, 0);
				SimObject sim = (SimObject)Get(charred, "m_simObj");
				Assert.Equal("Ann", sim.FirstName);
				sim.PersonalityInfo.NeatCurrent = 700;
				// Each tab of the loaded Sim fills when it is first shown.
				TabControl tabs = (TabControl)Get(charred, "tabControl1");
				for (int t = 1; t < tabs.TabCount; t++)
					tabs.SelectedIndex = t;
				foreach (FieldInfo tab in typeof(Charred).GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
					if (tab.Name.StartsWith("m_tab"))
						Assert.True((bool)tab.FieldType.GetProperty("IsLoaded").GetValue(tab.GetValue(charred), null), tab.Name);
				TabRelationships tabRel = ShowRelationship(charred, 0);
				((NumericUpDown)Get(tabRel, "numRelationMeDaily")).Value = 42;
				((TextBox)Get(Get(charred, "m_tabLife"), "txtLifeDaysLeft")).Text = "";	// a cleared days box
				Assert.True((bool)Call(charred, "SimHasChanged"));
				Call(charred, "SaveChangedSim");
				Assert.False((bool)Call(charred, "SimHasChanged"));
			});

			DatFile saved = new DatFile();
			saved.GameName = "TS2";
			saved.Load(path);
			Assert.Equal((ushort)700, Load<PDAT>(saved, PDATType, 1).Entry.Personality.Current.Neat);
			Assert.Equal(42, Load<SREL>(saved, SREL.TypeID, 0x00010002).Data.DailyScore);
			Assert.Equal(20, Load<SREL>(saved, SREL.TypeID, 0x00020001).Data.DailyScore);
			saved.Close();
		}

		/// <summary>
		/// Listing skips a Sim without a picture; a loaded Sim's life stage, data version and friend
		/// count follow its data; a new relationship is offered only with Sims not yet related; a
		/// deleted relationship leaves the neighbourhood (both records and the other Sim's
		/// reference) and a new name goes into the Sim's character package.
		/// </summary>
		[Fact]
		public void LoadedSimFollowsItsDataAndSavesDeletionsAndNames()
		{
			string path = Neighbourhood();
			string dir = Path.GetDirectoryName(path) + "/";
			RunTool(path, delegate(Charred charred)
			{
				DraleRen.Forms.ThumbList sims = LoadSim(charred, 0);
				Assert.Equal(3, sims.Items.Count);
				Assert.Equal("0x00000003", sims.Items[2].Info1);
				Assert.False((bool)Get(charred, "m_EP1"));
				Assert.Equal(SimLifeStage.Adult, (int)Get(charred, "m_curLifeStage"));
				SimObject sim = (SimObject)Get(charred, "m_simObj");
				Assert.Equal(1, sim.NumFriends);

				frmRelAdd add = new frmRelAdd(sim, (Hashtable)Get(charred, "m_thumbHash"));
				ListBox offered = (ListBox)Get(add, "lstSims");
				Assert.Equal(1, offered.Items.Count);
				offered.SelectedIndex = 0;
				Call(add, "btnOK_Click", null, EventArgs.Empty);
				Assert.Equal(DialogResult.OK, add.DialogResult);
				Assert.Equal(3u, add.Tag);

				TabRelationships tabRel = ShowRelationship(charred, 0);
				Call(tabRel, "btnRelationDelete_Click", null, EventArgs.Empty);
				Assert.Equal(0, sim.NumFriends);
				((TextBox)Get(Get(charred, "m_tabSim"), "txtSimFirstName")).Text = "Anna";
				Call(charred, "SaveChangedSim");
			});

			DatFile saved = new DatFile();
			saved.GameName = "TS2";
			saved.Load(path);
			DatFindFileCriteria crit = DatFindFileCriteria.Empty;
			crit.TGIMethod = TGIMethodFlags.TypeID;
			crit.TypeID = SREL.TypeID;
			Assert.Equal(0, saved.Find(crit).Count);
			Assert.Equal(0, Load<PDAT>(saved, PDATType, 2).Relations.Count);
			saved.Close();
			saved.Load(dir + "Characters/N001_User00001.package");
			Assert.Equal("Anna", Load<STRT>(saved, CTSSType, 2000).Languages[1].Items[0].Text);
			saved.Close();
		}

		/// <summary>
		/// On the shown Sims tab the Sim list leaves the Load Character button and the name boxes
		/// uncovered, so a click on the button reaches it and loads the selected Sim.
		/// </summary>
		[Fact]
		public void LoadCharacterButtonIsUncoveredAndLoadsTheSelectedSim()
		{
			RunTool(Neighbourhood(), delegate(Charred charred)
			{
				TabSim tabSim = (TabSim)Get(charred, "m_tabSim");
				Call(tabSim, "btnSimPopulate_Click", null, EventArgs.Empty);
				DraleRen.Forms.ThumbList sims = (DraleRen.Forms.ThumbList)Get(tabSim, "thumbSims");
				Assert.False(sims.Bounds.IntersectsWith(((Control)Get(tabSim, "grpSimNameInfo")).Bounds));
				sims.SelectedIndex = 1;
				Button load = (Button)Get(tabSim, "btnSimLoad");
				// A click goes to the topmost control under the pointer.
				Assert.Same(load, tabSim.GetChildAtPoint(new Point(load.Left + load.Width / 2, load.Top + load.Height / 2)));
				load.PerformClick();
				Assert.Equal("Bob", ((SimObject)Get(charred, "m_simObj")).FirstName);
			});
		}

		/// <summary>A career's level data (count, names, start hours, salaries) lands on its own levels, after
		/// Unemployed.</summary>
		[Fact]
		public void CareerLevelsGetTheirOwnHoursAndSalary()
		{
			const uint group = 2143142888;		// the first career the job list reads
			Func<short[], byte[]> bcon = values =>
			{
				MemoryStream ms = new MemoryStream();
				BinaryWriter w = new BinaryWriter(ms);
				w.Write(new byte[64]); w.Write((byte)values.Length); w.Write((byte)0);
				foreach (short v in values) w.Write(v);
				return ms.ToArray();
			};
			string path = Build.TempDir() + "objects.package";
			DatFile pkg = new DatFile();
			pkg.GameName = "TS2";
			pkg.Create(path, 1, 1, 2);
			Add(pkg, 0x42434F4E, group, 4121, bcon(new short[] { 1 }));
			Add(pkg, STRType, group, 147, Strings("", "Recruit", "New"));
			Add(pkg, 0x42434F4E, group, 4097, bcon(new short[] { 0, 9 }));
			Add(pkg, 0x42434F4E, group, 4096, bcon(new short[] { 0, 250 }));
			pkg.Save();
			pkg.Close();
			pkg = new DatFile();
			pkg.GameName = "TS2";
			pkg.Load(path);
			JobObject jobs = new JobObject();
			jobs.Load(ref pkg, false);
			CareerLevel recruit = jobs.CareerTracks[1].Levels[1];
			Assert.Equal("Recruit", recruit.Name);
			Assert.Equal(9, recruit.StartHour);
			Assert.Equal(250, recruit.Salary);
			pkg.Close();
		}
	}
}
