using System;
using System.Reflection;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;
using Xunit;
using static RalroNo.Tests.Build;

namespace RalroNo.Tests
{
	/// <summary>
	/// The TS2 type libraries AUS, PDAT, PSET, SPR2, LOT and NGBH: each registered format, saved by
	/// its encoder into a TS2 package written with DatFile, opens through the type factory as its
	/// class with its fields, and saves back to the same bytes.
	/// </summary>
	public class TS2TypesATests : PackageTypeTests
	{
		/// <summary>Packages the encoder's bytes under tid, reopens the package, loads the entry as the program does.</summary>
		static T Reload<T>(uint tid, T made) where T : Unknown
		{
			byte[] bytes = made.Save();
			T loaded = Assert.IsType<T>(Open(tid, typeof(T).Name, bytes));
			Assert.Equal(bytes, loaded.Save());
			return loaded;
		}

		static string Name(string filename) { return filename.TrimEnd('\0'); }

		[Fact]
		public void SimAndFamilyFormatsLoadAndSaveBack()
		{
			// A header and one entry (type 7) with one cheat (ID 3, value 9).
			byte[] famh = B(0x46414D68u, 0u, 0u, (byte)0, 1, 7u, 1, 3u, 9u);
			SavesBack(Reload(0x46414D68, Load<FAMH>(famh)), famh);

			PDAT pdat = new PDAT();
			pdat.Header.Version = 112;
			pdat.Header.FileClass = (uint)PDAT.TYPE.EP1;
			pdat.Entry.LifeStage.Current = (ushort)PDATEntry.AGE.YoungAdult;
			PDATRel rel = new PDATRel();
			rel.RelationID = 4;
			pdat.Relations.Add(rel);
			pdat.LifeStatus = 1;
			pdat = Reload(0xAACE2EFB, pdat);
			Assert.Equal((ushort)0x13, pdat.Entry.LifeStage.Current);
			Assert.Equal(1u, pdat.Entry.NumSimRelations);
			Assert.Equal(4u, pdat.Relations[0].RelationID);
			Assert.Equal((byte)1, pdat.LifeStatus);
			pdat.Relations.Clear();
			Assert.Equal(0u, Reload(0xAACE2EFB, pdat).Entry.NumSimRelations);

			FACE face = new FACE();
			face.Version = 3;
			Assert.Equal(3u, Reload(0x46414345, face).Version);
			// A copy keeps its own counts: an entry added to it is saved with it.
			FACE copy = (FACE)face.Clone();
			copy.Entries.Add(new FACEEntry());
			Assert.Equal(1, Reload(0x46414345, copy).Entries.Count);

			SIMI simi = new SIMI();
			simi.Filename = "simi";
			for (int i = 0; i < 6; i++) simi.Entries.Add(new SIMIEntry());
			simi = Reload(0x53494D49, simi);
			Assert.Equal("simi", Name(simi.Filename));
			Assert.Equal(6, simi.Entries.Count);
		}
			[Fact]
		public void PropertySetAndWantFormatsLoadAndSaveBack()
		{
			// One type ID carries binary (BPSET, told by its signature) and XML property sets (PSET).
			BPSET bpset = new BPSET();
			bpset.Properties.Add(new Property("family", "f1"));
			bpset.Properties.Add(new Property("flags", 8u));
			bpset = Reload(0xEBCF3E27, bpset);
			Assert.True(bpset.Properties.Contains("flags"));
			Assert.False(bpset.Properties.Contains("name"));
			Assert.Equal(8u, bpset.Properties["flags"].Data);
			Assert.Null(bpset.Properties["name"]);
			PSET pset = new PSET();
			pset.Properties.Add(new Property("family", "f2"));
			Assert.Equal("f2", Reload(0xEBCF3E27, pset).Properties["family"].Data);

			// Comments mark the sections; the game-version pair is told by its comment's text.
			string xml = "<cGZPropertySetString version=\"2\"><!--Params-->" + Prop("guid", "0xEB61E4F7", "5") + Prop("folder", S, "f") + Prop("text", S, "t")
				+ "<!--Icon-->" + Prop("icon", S, "i") + "<!--Icon-->" + Prop("icon2", S, "j") + "<!--Game version-->" + Prop("gameVersion", "0xEB61E4F7", "1")
				+ "<!--Trees-->" + Prop("set", S, "a") + Prop("check", S, "b") + Prop("feedback", S, "c") + Prop("simArray", S, "d") + Prop("level", "0x0C264712", "3") + Prop("score", "0xABC78708", "2")
				+ "<!--Node-->" + Prop("objType", S, "o") + Prop("intType", S, "p") + Prop("intOper", S, "q")
				+ "<!--Event-->" + Prop("reqSim", "0xCBA908E1", "true") + Prop("deprecated", "0xCBA908E1", "false") + "</cGZPropertySetString>";
			WNT wnt = new WNT();
			wnt.Load(System.Text.Encoding.ASCII.GetBytes(xml));
			wnt = Reload(0xED7D7B4D, wnt);
			Assert.Equal("2", wnt.Version);
			Assert.Equal(5u, wnt.GUID.Data);
			Assert.Equal(1u, wnt.GameVer.Data);
			Assert.Equal(3, wnt.Level.Data);
			Assert.Equal("q", wnt.IntOper.Data);
			Assert.Equal(false, wnt.EventDeprecated.Data);
			// A float given to an integer property is saved as a float.
			wnt.Level.Data = 1.5f;
			Assert.Equal(1.5f, Reload(0xED7D7B4D, wnt).Level.Data);
			// A float is read and written with a point on a machine whose culture uses a comma.
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				wnt.Load(System.Text.Encoding.ASCII.GetBytes(xml.Replace(">2<", ">2.5<")));
				Assert.Equal(2.5f, wnt.Score.Data);
				Assert.Contains(">2.5<", System.Text.Encoding.ASCII.GetString(wnt.Save()));
				pset = new PSET();
				pset.Load(System.Text.Encoding.ASCII.GetBytes("<cGZPropertySetString>" + Prop("scale", "0xABC78708", "2.5") + "</cGZPropertySetString>"));
				Assert.Equal(2.5f, pset.Properties["scale"].Data);
				Assert.Contains(">2.5<", System.Text.Encoding.ASCII.GetString(pset.Save()));
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}

			WANTTREE tree = new WANTTREE();
			tree.Version = "8"; tree.ID = "1"; tree.Folder = "f";
			tree.RootNode.PropertySet.Name = "want";
			tree = Again(tree);
			Assert.Equal("f", tree.Folder);
			Assert.Equal("want", tree.RootNode.PropertySet.Name);
			FX fx = new FX();
			fx.U2 = 6;
			Assert.Equal((ushort)6, Again(fx).U2);
			fx.P4 = 4; fx.P13 = 13; fx.U3 = 3;
			fx = Again(fx);
			Assert.Equal(4u, fx.P4);
			Assert.Equal(13u, fx.P13);
			Assert.Equal((ushort)3, fx.U3);
			WANTSIM sim = new WANTSIM();
			sim.Comment = "wants";
			Assert.Equal("wants", Again(sim).Comment);
			// A file without influence is saved back in its own six-section layout.
			sim = new WANTSIM();
			sim.Load(System.Text.Encoding.ASCII.GetBytes("<wantSimulator><lifetimeGoals /><levels /><categories /><!--six--><skills /><careers /></wantSimulator>"));
			Assert.Equal("six", Again(sim).Comment);
			Assert.DoesNotContain("influence", System.Text.Encoding.ASCII.GetString(sim.Save()));
			// Key-binding text: comment lines, then "keys = id data \"name\"" lines.
			TAB tab = new TAB();
			tab.Load(System.Text.Encoding.ASCII.GetBytes("; camera\nctrl A = 7 x \"Pause\"\n"));
			tab = Again(tab);
			Assert.Equal(2, tab.Items.Count);
			KeyDefinition key = Assert.IsType<KeyDefinition>(tab.Items[1]);
			Assert.Equal("A", key.Key2);
			Assert.Equal("7", key.FunctID);
			// A key with no data after its ID keeps that ID.
			TAB bare = new TAB();
			bare.Load(System.Text.Encoding.ASCII.GetBytes("B = 8 \"Go\"\n"));
			Assert.Equal("8", Assert.IsType<KeyDefinition>(Again(bare).Items[0]).FunctID);
		}

		[Fact]
		public void ObjectSpriteFormatsLoadAndSaveBack()
		{
			CATS cats = new CATS();
			cats.Filename = "cat"; cats.Text = "hello"; cats.Comment = "note";
			cats = Reload(0x43415453, cats);
			Assert.Equal("hello", cats.Text);
			Assert.Equal("note", cats.Comment);

			PALT palt = new PALT();
			palt.Header.ClassHandler = 1;
			PALTEntry colour = new PALTEntry();
			colour.Green = 200;
			palt.Entries.Add(colour);
			palt = Reload(0x50414C54, palt);
			Assert.Equal(1, palt.Header.NumEntries);
			Assert.Equal((byte)200, palt.Entries[0].Green);

			// An image with two sprites loads both.
			DGRP dgrp = new DGRP();
			dgrp.Version = 0x4E24;
			DGRPImage image = new DGRPImage(dgrp);
			image.Sprites.Add(new DGRPSprite());
			DGRPSprite second = new DGRPSprite();
			second.SpriteID = 9;
			image.Sprites.Add(second);
			dgrp.Images.Add(image);
			dgrp = Reload(0x44475250, dgrp);
			Assert.Equal(2, dgrp.Images[0].Sprites.Count);
			Assert.Equal(9u, dgrp.Images[0].Sprites[1].SpriteID);
		}

		[Fact]
		public void LotFormatsLoadAndSaveBack()
		{
			GTAB gtab = new GTAB();
			gtab.Header.TypeHandler = 0x47746162;
			GTABEntry group = new GTABEntry();
			group.Unk2 = 5;
			gtab.Entries.Add(group);
			Assert.Equal(5u, Reload(0x47746162, gtab).Entries[0].Unk2);

			HOUS hous = new HOUS();
			hous.Header.TypeHandler = 0x484F5553;
			hous.Filename = "house";
			Assert.Equal("house", Name(Reload(0x484F5553, hous).Filename));

			// The object list ends with a zero GUID. (Its TypeHandler 0xAB4BA572 is registered for WorldDB's FPL block.)
			MOBJT mobjt = new MOBJT();
			mobjt.Header.TypeHandler = 0xAB4BA572;
			MOBJTEntry obj = new MOBJTEntry();
			obj.GUID = 0x1234; obj.Name = "chair";
			mobjt.Entries.Add(obj);
			mobjt = Again(mobjt);
			Assert.Equal(1, mobjt.Entries.Count);
			Assert.Equal("chair", mobjt.Entries[0].Name);
			mobjt.Entries.Add(new MOBJTEntry());
			Assert.True(mobjt.IsDirty);

			TMAP tmap = new TMAP();
			tmap.Header.TypeHandler = 0x4B58975B;
			tmap.Header.GroupName = "lot";
			TMAPEntry texture = new TMAPEntry();
			texture.TextureName = "grass";
			tmap.Entries.Add(texture);
			tmap = Reload(0x4B58975B, tmap);
			Assert.Equal(1, tmap.Header.NumTextures);
			Assert.Equal("grass", tmap.Entries[0].TextureName);
			// The default (empty) group name still writes its zero length prefix.
			tmap.Header.GroupName = "";
			Assert.Equal("grass", Reload(0x4B58975B, tmap).Entries[0].TextureName);
			// A copy has its own header, which counts the copy's own entries.
			TMAP copy = (TMAP)tmap.Clone();
			copy.Header.GroupName = "copy";
			copy.Entries.Add(new TMAPEntry());
			Assert.Equal(new object[] { "", 1, 2 }, new object[] { tmap.Header.GroupName, tmap.Header.NumTextures, copy.Header.NumTextures });

			LOT lot = new LOT();
			lot.Filename = "lot";
			Assert.Equal("lot", Name(Again(lot).Filename));
			lot.Entries.Add(new LOTEntry()); lot.Entries.Add(new LOTEntry());
			Assert.Equal(2, Again(lot).Entries.Count);
			LDEF ldef = new LDEF();
			ldef.Header.LotWidth = 3;
			Assert.Equal(3, Again(ldef).Header.LotWidth);
			for (int i = 0; i < 3; i++) ldef.Entries.Add(new LDEFEntry());
			ldef.Entries.RemoveAt(0);
			Assert.Equal(2, Again(ldef).Entries.Count);
			DESC desc = new DESC();
			desc.Header.Name1 = "name"; desc.Header.Name2 = ""; desc.Footer.Texture = "";
			Assert.Equal("name", Again(desc).Header.Name1);
			desc.Header.Name2 = "caf\u00e9";
			Assert.Equal("caf\u00e9", Again(desc).Header.Name2);
			OBJM objm = new OBJM();
			objm.IUnk2 = 8;
			Assert.Equal(8u, Again(objm).IUnk2);
			XOBJMT xobjmt = new XOBJMT();
			for (int i = 0; i < 16; i++) xobjmt.BList1.Add((byte)i);
			xobjmt.Filename = "mt";
			xobjmt = Again(xobjmt);
			Assert.Equal("mt", Name(xobjmt.Filename));
			Assert.Equal((byte)15, xobjmt.BList1[15]);
		}

		[Fact]
		public void NeighborhoodFormatsLoadAndSaveBack()
		{
			NGBH ngbh = new NGBH();
			ngbh.Header.TypeHandler = 0x4E474248;
			ngbh.Header.ClassHandler = 0xBE;
			ngbh.HasDowntown = 1;
			ngbh = Reload(0x4E474248, ngbh);
			Assert.Equal(0xBEu, ngbh.Header.ClassHandler);
			Assert.Equal(1u, ngbh.HasDowntown);
			// An unknown header byte (after the 24-byte header) survives a load and save.
			byte[] hood = ngbh.Save();
			hood[24] = 7;
			Assert.Equal(hood, Load<NGBH>(hood).Save());

			NID nid = new NID();
			nid.Version = 7; nid.BaseHood = "N001"; nid.ID = 2; nid.SubHood = "U"; nid.IsDowntown = 1;
			nid = Reload(0xAC8A7A2E, nid);
			Assert.Equal("N001", nid.BaseHood);
			Assert.Equal("U", nid.SubHood);
			Assert.Equal(1, nid.IsDowntown);

			LSCP lscp = new LSCP();
			lscp.Header.TypeHandler = 0xABCB5DA4;
			Assert.Equal(0xABCB5DA4, Reload(0xABCB5DA4, lscp).Header.TypeHandler);

			TATT tatt = new TATT();
			tatt.Header.TypeHandler = 0x54415454;
			tatt.Filename = "terrain";
			Assert.Equal("terrain", Name(Reload(0x54415454, tatt).Filename));
		}

		/// <summary>Formats without a type ID in the code (not registered): the class saves, loads its bytes back, and saves the same bytes.</summary>
		static T Again<T>(T made) where T : Unknown, new()
		{
			byte[] bytes = made.Save();
			T loaded = new T();
			loaded.Load(bytes);
			Assert.Equal(bytes, loaded.Save());
			return loaded;
		}

		[Fact]
		public void AudioFormatsLoad()
		{
			AUS aus = new AUS();
			aus.ScriptType = "snd";
			Assert.Equal("snd", Again(aus).ScriptType);

			// FSC and HIT: loading, then an edit saved and loaded back.
			FSC fsc = new FSC();
			fsc.Load(System.Text.Encoding.ASCII.GetBytes("version 7\nhead\n\t1\t2\t3\t4\t5\t6\t120\t4\t9\t10\t11\t12\t13\t14\nhead2\n\t50\t1\t2\t3\t4\t5\t6\t7\t8\t9\t10\t11\t12\t13\t14\t15\t16\t17\t18\n"));
			Assert.Equal(120, fsc.Tempo);
			Assert.Equal(1, fsc.Entries.Count);
			Assert.Equal(50, fsc.Entries[0].Volume);
			fsc.Tempo = 90;
			fsc.Entries[0].Exclusions = new string[] { "(3" };
			FSC fscAgain = new FSC();
			fscAgain.Load(fsc.Save());
			Assert.Equal(90, fscAgain.Tempo);
			Assert.Equal(new string[] { "(3" }, fscAgain.Entries[0].Exclusions);
			Assert.Throws<DBPFException>(() => new FSC().Load(System.Text.Encoding.ASCII.GetBytes("version 6\n")));

			// "HIT!", one section at 8, then the index between ENTP and EENT; entries start 16 bytes past their offset.
			HIT hit = new HIT();
			hit.Load(Bin(0x21544948u, 1, 8u, 0, 0x50544E45u, 0x11u, 16u, 0x544E4545u, (byte)1, (byte)8));
			Assert.Equal(0x11u, hit.Indices[0].GUID);
			Assert.Equal(2, hit.Entries[0].Instructions.Count);
			hit.Indices[0].GUID = 0x22;
			HIT hitAgain = new HIT();
			hitAgain.Load(hit.Save());
			Assert.Equal(0x22u, hitAgain.Indices[0].GUID);
			Assert.Equal(2, hitAgain.Entries[0].Instructions.Count);
			Assert.Throws<DBPFException>(() => new HIT().Load(Bin(0x21544948u, 2, 8u)));
		}

		static byte[] Bin(params object[] values)
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			System.IO.BinaryWriter w = new System.IO.BinaryWriter(ms);
			foreach (object v in values)
				if (v is uint) w.Write((uint)v); else if (v is int) w.Write((int)v); else w.Write((byte)v);
			return ms.ToArray();
		}

		const string S = "0x0B8BEA18";
	}
}
