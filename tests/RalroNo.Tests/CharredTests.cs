using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Plugins.TS2.Charred;
using RalroNo.Types.TS2;
using Xunit;

namespace RalroNo.Tests
{
	/// <summary>
	/// Charred (part 010), the Sims 2 character editor, started as the program starts a tool on a
	/// neighbourhood package made here, with a Characters folder beside it.
	/// </summary>
	public class CharredTests
	{
		static CharredTests()
		{
			typeof(DatFileTypeClassFactory).GetField("m_basePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(DatFileTypeClassFactory.Instance, Build.Dir);
			DatFileTypeClassFactory.Instance.Initialize();
		}

		const uint PDATType = 0xAACE2EFB, STRType = 0x53545223, CTSSType = 0x43545353, PNGType = 0x856DDBAC;

		static object F(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
		}

		static void Add(DatFile dat, uint tid, uint gid, uint iid, byte[] data)
		{
			Unknown raw = Unknown.CreateInstance();
			raw.RawData = data;
			dat.Add(raw, TGIEntry.Create(tid, gid, iid, 0));
		}

		/// <summary>A string table (STR#/CTSS) with its items in language 1.</summary>
		static byte[] Strings(params string[] items)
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

		static byte[] Pdat(uint guid, uint family, uint relation)
		{
			PDAT pdat = new PDAT();
			pdat.Header.Version = 112;
			pdat.Header.FileClass = (uint)PDAT.TYPE.Game;
			pdat.Entry.SimGUID = guid;
			pdat.Entry.FamilyID = (ushort)family;
			pdat.Entry.LifeStage.Current = 0x13;
			pdat.Entry.Personality.Current.Neat = 300;
			PDATRel rel = new PDATRel();
			rel.RelationID = relation;
			pdat.Relations.Add(rel);
			pdat.LifeStatus = 1;
			return pdat.Save();
		}

		static byte[] Srel(int daily)
		{
			SREL srel = new SREL();
			srel.Data.DailyScore = daily;
			return srel.Save();
		}

		/// <summary>A Sim's character package: its object definition (GUID), names and picture.</summary>
		static void Character(string path, uint guid, string first, string last)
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
			Add(dat, CTSSType, 0xFFFFFFFF, 2000, Strings(first, "bio", last));
			Add(dat, PNGType, 0xFFFFFFFF, 1, png.ToArray());
			dat.Save();
			dat.Close();
		}

		/// <summary>Two Sims (instances 1 and 2) of family 7, each with its side of their relationship.</summary>
		static string Neighbourhood()
		{
			string dir = Build.TempDir();
			Directory.CreateDirectory(dir + "Characters");
			Character(dir + "Characters/N001_User00001.package", 0xA1, "Ann", "Smith");
			Character(dir + "Characters/N001_User00002.package", 0xA2, "Bob", "Smith");
			DatFile hood = new DatFile();
			hood.GameName = "TS2";
			hood.Create(dir + "N001_Neighborhood.package", 1, 1, 2);
			Add(hood, PDATType, 0, 1, Pdat(0xA1, 7, 2));
			Add(hood, PDATType, 0, 2, Pdat(0xA2, 7, 1));
			Add(hood, SREL.TypeID, 0, 0x00010002, Srel(10));
			Add(hood, SREL.TypeID, 0, 0x00020001, Srel(20));
			Add(hood, STRType, 0, 7, Strings("Smith"));
			NGBH ngbh = new NGBH();
			ngbh.Header.TypeHandler = 0x4E474248;
			ngbh.Header.ClassHandler = 0xBE;
			for (uint iid = 1; iid <= 2; iid++)
			{
				NGBHGroup group = new NGBHGroup(0xBE);
				group.InstanceID = iid;
				ngbh.Sims.Groups.Add(group);
			}
			ngbh.Sims.GroupCnt = 2;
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

		[Fact]
		public void ChangedPersonalityAndRelationshipAreSavedIntoTheNeighbourhood()
		{
			string path = Neighbourhood();
			DatNamespace space = new DatNamespace();
			DatFile hood = space.Load(path, "TS2");
			Charred charred = new Charred();
			Exception failure = null;
			charred.Shown += delegate
			{
				try
				{
					TabSim tabSim = (TabSim)F(charred, "m_tabSim");
					Call(tabSim, "btnSimPopulate_Click", null, EventArgs.Empty);
					DraleRen.Forms.ThumbList sims = (DraleRen.Forms.ThumbList)F(tabSim, "thumbSims");
					Assert.Equal(2, sims.Items.Count);
					Assert.Equal("Smith, Ann", sims.Items[0].Text);
					sims.SelectedIndex = 0;
					Call(tabSim, "btnSimLoad_Click", null, EventArgs.Empty);

					SimObject sim = (SimObject)F(charred, "m_simObj");
					Assert.Equal(1u, sim.IID);
					sim.PersonalityInfo.NeatCurrent = 700;
					((TabControl)F(charred, "tabControl1")).SelectedIndex = 7;
					TabRelationships tabRel = (TabRelationships)F(charred, "m_tabRelationships");
					((DraleRen.Forms.ThumbList)F(tabRel, "thumbRelationshipsCurrent")).SelectedIndex = 0;
					((NumericUpDown)F(tabRel, "numRelationMeDaily")).Value = 42;
					Assert.True((bool)Call(charred, "SimHasChanged"));
					Call(charred, "SaveChangedSim");
					Assert.False((bool)Call(charred, "SimHasChanged"));
				}
				catch (Exception ex)
				{
					failure = ex;
				}
				charred.Close();
			};

			IRalroNoPlugin plugin = charred;
			plugin.CurrentDBPF = hood;
			plugin.CurrentNamespace = space;
			plugin.BasePath = Build.Dir;
			IRalroNoTool tool = charred;
			Assert.Equal(ToolResult.Success, tool.ConfigureTool());
			Assert.Equal(ToolResult.Closed, tool.ExecuteTool());
			if (failure != null)
				throw new Exception("In the editor window", failure);
			space.CloseAll();

			DatFile saved = new DatFile();
			saved.GameName = "TS2";
			saved.Load(path);
			Assert.Equal((ushort)700, Load<PDAT>(saved, PDATType, 1).Entry.Personality.Current.Neat);
			Assert.Equal(42, Load<SREL>(saved, SREL.TypeID, 0x00010002).Data.DailyScore);
			Assert.Equal(20, Load<SREL>(saved, SREL.TypeID, 0x00020001).Data.DailyScore);
			saved.Close();
		}
	}
}
