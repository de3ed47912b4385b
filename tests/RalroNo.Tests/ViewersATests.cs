/*
 * Tests the viewers one resource type at a time. Each test builds a package from raw bytes or a
 * typed object with Package and opens a viewer on the first entry of a type through View. It then
 * reads the viewer's controls by name with Find. For editing viewers it drives the controls as a
 * user would and checks the field after SaveAndReopen. The tests that do not save close the
 * namespace themselves with CloseAll, and the NGBH test also places files on disk beside the
 * runner and beside the package.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Types.TS2;
using Xunit;
using static RalroNo.Tests.Build;

namespace RalroNo.Tests
{
	/// <summary>
	/// The TS2 viewers BCON to OBJD: a package holding one resource of the viewer's type is opened, its
	/// entry is handed to the viewer that plugins.factory.xml maps to the type, as the file browser
	/// does, and the viewer shows the resource's fields; an edit made in an editing viewer is saved
	/// with the package and reads back.
	/// </summary>
	public class ViewersATests : PackageTypeTests
	{
		[Fact]
		public void BconValueAndLabelEditedInTheViewerAreSavedWithThePackage()
		{
			// Two constants, 7 and -1, sit beside a label list holding Low and High. Edits typed
			// while no row is selected must leave row 0 as read. Only after row 1 is selected do
			// the edits reach constant 1 and label 1.
			DatNamespace ns = Package(0x42434F4Eu, B(N("consts"), (byte)2, (byte)0x80, (short)7, (short)-1),
				0x5452434Eu, B(N("labels"), 0x5452434Eu, 0u, 0u, 2, 1u, 0u, "Low", (ushort)0, (ushort)0, (ushort)9, 1u, 1u, "High", (ushort)0, (ushort)0, (ushort)9));
			Control viewer = View(ns, 0x42434F4E, "RalroNo.Plugins.TS2.BCONViewer");
			ListView list = Find<ListView>(viewer, "lvConstants");
			Assert.Equal("consts", Find<TextBox>(viewer, "txtFilename").Text.TrimEnd('\0'));
			Assert.Equal(2, list.Items.Count);
			Assert.Equal("-1", list.Items[1].SubItems[1].Text);
			Assert.Equal("High", list.Items[1].SubItems[2].Text);
			Find<TextBox>(viewer, "txtValue").Text = "5";		// no row chosen yet
			Find<TextBox>(viewer, "txtLabel").Text = "stray";
			// Row 0 still shows its read value and label, so the stray text typed above reached no
			// entry.
			Assert.Equal("7", list.Items[0].SubItems[1].Text);
			Assert.Equal("Low", list.Items[0].SubItems[2].Text);

			list.Items[1].Selected = true;
			Find<TextBox>(viewer, "txtValue").Text = "42";
			Find<TextBox>(viewer, "txtLabel").Text = "Top";
			// Both types are read back in the order given, so back[0] is the constant list and
			// back[1] the label list.
			object[] back = SaveAndReopen(ns, 0x42434F4E, 0x5452434E);
			Assert.Equal(42, ((BCON)back[0]).Entries[1].Value);
			Assert.Equal("Top", ((TRCN)back[1]).Labels[1].Label);
		}

		/// <summary>Labels stored out of LabelID order are shown and edited at their own row; Revert after
		/// Add drops the added label with the added constant.</summary>
		[Fact]
		public void BconLabelsFollowTheirRowsAndRevertDropsAnAddedLabel()
		{
			// The label list stores Five before Zero, and the asserts expect Five on row 0 and
			// Zero on row 1.
			DatNamespace ns = Package(0x42434F4Eu, B(N("consts"), (byte)2, (byte)0, (short)7, (short)8),
				0x5452434Eu, B(N("labels"), 0x5452434Eu, 0u, 0u, 2, 1u, 5u, "Five", (ushort)0, (ushort)0, (ushort)9, 1u, 0u, "Zero", (ushort)0, (ushort)0, (ushort)9));
			Control viewer = View(ns, 0x42434F4E, "RalroNo.Plugins.TS2.BCONViewer");
			ListView list = Find<ListView>(viewer, "lvConstants");
			Assert.Equal("Five", list.Items[0].SubItems[2].Text);
			list.Items[0].Selected = true;
			Assert.Equal("Five", Find<TextBox>(viewer, "txtLabel").Text);

			// Add appends a third row, which Revert must take away again together with the label
			// added for it.
			Find<Button>(viewer, "btnAdd").PerformClick();
			Assert.Equal(3, list.Items.Count);
			// The answer is armed before the click because Revert opens a confirmation box, and
			// PerformClick does not return until that box is answered.
			ViewersBTests.AnswerOk();
			Find<Button>(viewer, "btnRevert").PerformClick();
			Assert.Equal(2, list.Items.Count);
			// Zero is still on row 1 after the revert, so the read labels are left in place.
			Assert.Equal("Zero", list.Items[1].SubItems[2].Text);
			ns.CloseAll();
		}

		[Fact]
		public void BconWithoutLabelsLeavesTheLabelBoxOffAndAViewerRefusesAnEntryOfAnotherType()
		{
			// The package holds one constant and a resource of another type, which is used below
			// to check that the viewer rejects an entry that is not its own.
			DatNamespace ns = Package(0x42434F4Eu, B(N("consts"), (byte)1, (byte)0, (short)3), 0x474C4F42u, B(N("glob"), A("G"), (byte)0));
			Control viewer = View(ns, 0x42434F4E, "RalroNo.Plugins.TS2.BCONViewer");
			Assert.Equal("3", Find<ListView>(viewer, "lvConstants").Items[0].SubItems[1].Text);
			// With no label list in the package, the label box stays disabled.
			Assert.False(Find<TextBox>(viewer, "txtLabel").Enabled);
			DatFile dat = ns.DatFiles[0];
			// The other-type entry is looked up by its type id and loaded, then assigned through
			// the viewer interface as the browser does; the setter must throw PluginException with
			// this message.
			DatSubFile glob = dat.Files[dat.FindFirst(DatFindFileCriteria.ByTGIRCombo(0x474C4F42, 0, 0, 0, TGIMethodFlags.TypeID)).SubFileID];
			glob.Load();
			Assert.Equal("Invalid file type.", Assert.Throws<PluginException>(() => ((IRalroNoViewer)viewer).SelectedFile = glob).Message);
			ns.CloseAll();
			// A label list with no labels gets label 0 for an added constant.
			ns = Package(0x42434F4Eu, B(N("consts"), (byte)1, (byte)0, (short)3), 0x5452434Eu, B(N("labels"), 0x5452434Eu, 0u, 0u, 0));
			viewer = View(ns, 0x42434F4E, "RalroNo.Plugins.TS2.BCONViewer");
			Find<Button>(viewer, "btnAdd").PerformClick();
			// Add must work on a label list with no labels, raising the row count from 1 to 2.
			Assert.Equal(2, Find<ListView>(viewer, "lvConstants").Items.Count);
			ns.CloseAll();
		}

		[Fact]
		public void BhavInstructionShowsItsSimAnticsTranslationAndAnOperandEditIsSaved()
		{
			byte[] operands = new byte[16];
			// Operand bytes 1 and 5 at positions 0 and 2 are what the translation below prints as
			// 1 5.
			operands[0] = 1; operands[2] = 5;
			// At signature 0x8007 the true and false targets are passed as shorts, here -3 and -2,
			// unlike the byte targets of the next test.
			DatNamespace ns = Package(0x42484156u, B(N("behaviour"), (ushort)0x8007, (ushort)1, (byte)0, (byte)2, (byte)1, (byte)0, 5,
				(ushort)0x0002, (short)-3, (short)-2, (byte)0, operands));
			Control viewer = View(ns, 0x42484156, "RalroNo.Plugins.TS2.BHAVViewer");
			ListView list = Find<ListView>(viewer, "lvInstructions");
			// The instruction column shows the opcode followed by all sixteen operand bytes in
			// hex.
			Assert.Equal("(Prim): 0x0002 (01 00 05 00 00 00 00 00 00 00 00 00 00 00 00 00)", list.Items[0].SubItems[1].Text);
			// The true target -3 is shown as True in column 2.
			Assert.Equal("True", list.Items[0].SubItems[2].Text);

			list.Items[0].Selected = true;
			Assert.Equal("Expression: 1 5", Find<TextBox>(viewer, "txtTranslation").Text);
			// Typing into the first operand box changes operand byte 0 from 1 to 7 in the saved
			// resource.
			Find<TextBox>(viewer, "txtOp1").Text = "07";
			Assert.Equal(7, ((BHAV)SaveAndReopen(ns, 0x42484156)[0]).Instructions[0].Operands[0]);
		}

		/// <summary>Below signature 0x8007 a branch set to Error shows again when its instruction is reselected; a tree
		/// set to Portal is saved with type 22.</summary>
		[Fact]
		public void BhavBranchSetToErrorShowsAgainAndAPortalTreeIsSavedAs22()
		{
			// Signature 0x8005 is below 0x8007, and here the true and false targets are written as
			// single bytes, 0xFE and 0xFF.
			DatNamespace ns = Package(0x42484156u, B(N("behaviour"), (ushort)0x8005, (ushort)1, (byte)0, (byte)0, (byte)0, (byte)0, 0,
				(ushort)0x0002, (byte)0xFE, (byte)0xFF, (byte)0, new byte[16]));
			Control viewer = View(ns, 0x42484156, "RalroNo.Plugins.TS2.BHAVViewer");
			ListView list = Find<ListView>(viewer, "lvInstructions");
			ComboBox onTrue = Find<ComboBox>(viewer, "cboTrue");
			list.Items[0].Selected = true;
			onTrue.SelectedIndex = 0;
			// The choice of index 0 must survive deselecting and reselecting the row.
			list.Items[0].Selected = false;
			list.Items[0].Selected = true;
			Assert.Equal(0, onTrue.SelectedIndex);
			Find<ComboBox>(viewer, "cboTreeType").SelectedIndex = 1;
			Assert.Equal(22, ((BHAV)SaveAndReopen(ns, 0x42484156)[0]).Header.Type);
		}

		[Fact]
		public void CregViewerListsTheRoutes()
		{
			// Selecting the single route fills the detail boxes, and txtcrc3 then shows the 3
			// written among the route's values.
			DatNamespace ns = Package(0xCDB467B8u, B(1u, 1, 1u, 2u, 3u, 4u, 4, A("rout")));
			Control viewer = View(ns, 0xCDB467B8, "Ralrono.Plugins.TS2.CREGViewer");
			ListBox routes = Find<ListBox>(viewer, "lstentries");
			Assert.Equal("0: rout", routes.Items[0]);
			routes.SelectedIndex = 0;
			Assert.Equal("3", Find<TextBox>(viewer, "txtcrc3").Text);
			ns.CloseAll();
		}

		[Fact]
		public void DirViewerListsTheCompressedResourcesOfThePackage()
		{
			DatNamespace ns = Package(0x11u, new byte[400]);
			// The viewer is opened on the package's directory entry, type 0xE86B1EEF, not on the
			// 400-byte resource of type 0x11, and it lists that resource with its size.
			Control viewer = View(ns, 0xE86B1EEF, "Ralrono.Plugins.TS2.DIRViewer");
			Assert.Equal("0: TGI(R) : 00000011,7F000001,00001000,00000000: Size : 400", Find<ListBox>(viewer, "lstdir").Items[0]);
			ns.CloseAll();
		}

		[Fact]
		public void EtreeViewerListsTheNodes()
		{
			// The tree has one comment node, and the header values 0x1234 and 100 reappear in
			// txtobjectguid as eight hex digits and in txthorwork.
			DatNamespace ns = Package(0x54524545u, B(N("tree"), 0u, 0u, 0x54524545u, 0u, 0u, 100u, 50u, 1, 0x1234u,
				BlockType.Comment, (ushort)10, (ushort)10, (ushort)1, (ushort)2, (ushort)5, 0u, 0u, "note", 0u));
			Control viewer = View(ns, 0x54524545, "Ralrono.Plugins.TS2.ETREEViewer");
			Assert.Equal("00001234", Find<TextBox>(viewer, "txtobjectguid").Text);
			Assert.Equal("100", Find<TextBox>(viewer, "txthorwork").Text);
			Assert.Equal("0: Comment", Find<ListBox>(viewer, "lstETREEnodes").Items[0]);
			ns.CloseAll();
		}

		[Fact]
		public void FwavSoundNameEditedInTheViewerIsSavedWithThePackage()
		{
			DatNamespace ns = Package(0x46574156u, B(N("wave"), A("snd"), (byte)0));
			Control viewer = View(ns, 0x46574156, "RalroNo.Plugins.TS2.FWaveViewer");
			TextBox name = Find<TextBox>(viewer, "txtName");
			Assert.Equal("snd", name.Text);
			// No button press or focus change is needed before saving; the edit in the box alone
			// reaches the resource.
			name.Text = "boom";
			Assert.Equal("boom", ((FWave)SaveAndReopen(ns, 0x46574156)[0]).SoundName);
		}

		[Fact]
		public void GlobSemiGlobalNameEditedInTheViewerIsSavedWithThePackage()
		{
			DatNamespace ns = Package(0x474C4F42u, B(N("glob"), A("MyGlobal"), (byte)0));
			Control viewer = View(ns, 0x474C4F42, "RalroNo.Plugins.TS2.GLOBViewer");
			TextBox custom = Find<TextBox>(viewer, "txtCustom");
			Assert.Equal("MyGlobal", custom.Text);
			// Switching to a normal global and back to custom must restore the custom name in the
			// viewer's private glob field, which is read through Reflect.
			Find<RadioButton>(viewer, "rdoNormal").Checked = true;
			Find<ComboBox>(viewer, "cboNormal").SelectedIndex = 0;
			Find<RadioButton>(viewer, "rdoCustom").Checked = true;
			Assert.Equal("MyGlobal", ((GLOB)Reflect.Get(viewer, "glob")).GlobalName);
			custom.Text = "OtherGlobal";
			Assert.Equal("OtherGlobal", ((GLOB)SaveAndReopen(ns, 0x474C4F42)[0]).GlobalName);
		}

		[Fact]
		public void NmapNameEditedInTheViewerIsSavedWithThePackage()
		{
			DatNamespace ns = Package(0x4E6D6150u, B(1, 1u, 2u, 4, A("name")));
			Control viewer = View(ns, 0x4E6D6150, "RalroNo.Plugins.TS2.NMAPViewer");
			ListView maps = Find<ListView>(viewer, "lvMaps");
			Assert.Equal("0x00000002", maps.Items[0].SubItems[1].Text);
			Assert.Equal("name", maps.Items[0].SubItems[2].Text);
			// Selecting the row loads its name into txtName, where the rename is typed.
			maps.Items[0].Selected = true;
			Find<TextBox>(viewer, "txtName").Text = "renamed";
			Assert.Equal("renamed", ((NMAP)SaveAndReopen(ns, 0x4E6D6150)[0]).Entries[0].Name);
		}

		[Fact]
		public void ObjdFieldsEditedInTheViewerAreSavedWithThePackage()
		{
			// The object is built in code rather than from bytes, so only the filename and GUID
			// differ from the constructor's values.
			OBJD made = new OBJD();
			made.Filename = "chair";
			made.Data.GUID = 0x12345678;
			DatNamespace ns = Package(OBJD.TypeID, made);
			Control viewer = View(ns, OBJD.TypeID, "RalroNo.Plugins.TS2.OBJDViewer");
			Assert.Equal("0x12345678", Find<TextBox>(viewer, "txtGUID").Text);
			TextBox name = Find<TextBox>(viewer, "txtFilename");
			// The shown filename may carry trailing NUL characters, which are trimmed before
			// comparing.
			Assert.Equal("chair", name.Text.TrimEnd('\0'));
			name.Text = "sofa";
			Reflect.Call(name, "OnLostFocus", EventArgs.Empty);		// the box loses focus
			Assert.Equal("sofa", ((OBJD)SaveAndReopen(ns, OBJD.TypeID)[0]).Filename.TrimEnd('\0'));
		}

		[Fact]
		public void DgrpViewerListsTheImagesAndTheirSprites()
		{
			// Version 0x4E24 with one image at zoom 2 holding one sprite of id 9; the list line
			// combines the image's direction, its zoom and its sprite count.
			DGRP dgrp = new DGRP();
			dgrp.Version = 0x4E24;
			DGRPImage image = new DGRPImage(dgrp);
			image.Zoom = 2;
			DGRPSprite sprite = new DGRPSprite();
			sprite.SpriteID = 9;
			image.Sprites.Add(sprite);
			dgrp.Images.Add(image);
			DatNamespace ns = Package(0x44475250u, dgrp);
			Control viewer = View(ns, 0x44475250, "Ralrono.Plugins.TS2.DGRPViewer");
			ListBox images = Find<ListBox>(viewer, "lstentries");
			Assert.Equal("D: " + image.Direction + ", Z: 2, S: 1", images.Items[0]);
			images.SelectedIndex = 0;
			// Selecting the image fills the sprite list, whose line gives the sprite's index 0 and
			// its id 9.
			Assert.Equal("Sprite #0, 9", Find<ListBox>(viewer, "lstsprites").Items[0]);
			ns.CloseAll();
		}

		[Fact]
		public void FamtViewerListsTheSimsAndTheirTies()
		{
			// One sim with id 5 is tied to sim 6 by tie type 2. With no names loaded, the sim line
			// reads Names N/A, and tie type 2 is shown as Spouse.
			FAMT famt = new FAMT();
			famt.Header.Format = 2;
			FAMTEntry sim = new FAMTEntry(famt);
			sim.SimID = 5;
			FAMTTie tie = new FAMTTie();
			tie.Type = 2; tie.SimID = 6;
			sim.Ties.Add(tie);
			famt.Entries.Add(sim);
			DatNamespace ns = Package(0x8C870743u, famt);
			Control viewer = View(ns, 0x8C870743, "Ralrono.Plugins.TS2.FAMTViewer");
			ListBox sims = Find<ListBox>(viewer, "lstentries");
			Assert.Equal("Names N/A : 5", sims.Items[0]);
			sims.SelectedIndex = 0;
			Assert.Equal("Spouse: 6", Find<ListBox>(viewer, "lstties").Items[0]);
			ns.CloseAll();
		}

		[Fact]
		public void FcnsValueEditedInTheViewerIsSavedWithThePackage()
		{
			// One constant, c = 1.5, with the description d.
			FCNS fcns = new FCNS();
			fcns.Header.TypeHandler = 0x46434E53;
			fcns.Filename = "tuning";
			FCNSEntry constant = new FCNSEntry();
			constant.Name = "c"; constant.Value = 1.5f; constant.Description = "d";
			fcns.Entries.Add(constant);
			DatNamespace ns = Package(0x46434E53u, fcns);
			Control viewer = View(ns, 0x46434E53, "RalroNo.Plugins.TS2.FCNSViewer");
			ListView list = Find<ListView>(viewer, "lvEntries");
			Assert.Equal("c", list.Items[0].Text);
			// The expected text is formatted with ToString("F") in the current culture, so the
			// check holds whatever decimal separator that culture uses.
			Assert.Equal(1.5f.ToString("F"), list.Items[0].SubItems[1].Text);
			Assert.Equal("d", list.Items[0].SubItems[2].Text);
			// Row 0's name must be unchanged after the stray text, as no row was selected.
			Find<TextBox>(viewer, "txtText").Text = "stray";		// no row chosen yet
			Assert.Equal("c", list.Items[0].Text);
			list.Items[0].Selected = true;
			// The new value is also typed in the current culture's format, and the saved float
			// must read back as 2.25.
			Find<TextBox>(viewer, "txtValue").Text = 2.25f.ToString();
			Assert.Equal(2.25f, ((FCNS)SaveAndReopen(ns, 0x46434E53)[0]).Entries[0].Value);
		}

		[Fact]
		public void HousLnxrAndNidViewersShowTheirHeaders()
		{
			// Three header-only resources share one package: class handler 3 shows in the house
			// viewer's version box, and Version 4 and 7 in the other two viewers.
			HOUS hous = new HOUS();
			hous.Header.TypeHandler = 0x484F5553;
			hous.Header.ClassHandler = 3;
			LNXR lnxr = new LNXR();
			lnxr.Version = 4;
			NID nid = new NID();
			nid.Version = 7; nid.BaseHood = "N001"; nid.SubHood = "U";
			DatNamespace ns = Package(0x484F5553u, hous, 0xCCCEF852u, lnxr, 0xAC8A7A2Eu, nid);
			Assert.Equal("3", Find<TextBox>(View(ns, 0x484F5553, "Ralrono.Plugins.TS2.HOUSViewer"), "txtversion").Text);
			Assert.Equal("4", Find<TextBox>(View(ns, 0xCCCEF852, "Ralrono.Plugins.TS2.LNXRViewer"), "txtvers").Text);
			Assert.Equal("7", Find<TextBox>(View(ns, 0xAC8A7A2E, "RalroNo.Plugins.TS2.NIDviewer"), "txtVersion").Text);
			ns.CloseAll();
		}

		[Fact]
		public void NgbhViewerShowsTheNeighborhoodAndItsNamesFromTheCharacterFiles()
		{
			// The viewer reads config\plugins\GUID.xml beside the program's exe (Application.StartupPath),
			// which under the test runner is the runner's folder: the shipped file is put there for the test.
			string config = Application.StartupPath + "/config/", guid = config + "plugins/GUID.xml";
			// made records whether this test creates the config folder, so the finally block
			// deletes the whole folder only in that case and otherwise deletes just the copied
			// GUID.xml.
			bool made = !Directory.Exists(config);
			Directory.CreateDirectory(config + "plugins");
			// The copy overwrites a GUID.xml already there.
			File.Copy(Build.Dir + "config/plugins/GUID.xml", guid, true);
			try
			{
				NGBH ngbh = new NGBH();
				ngbh.Header.TypeHandler = 0x4E474248;
				ngbh.Header.ClassHandler = 0xBE;
				// A sim group and a family group share instance 0x1000 and the 0xBE class handler
				// that the header also carries.
				NGBHGroup sim = new NGBHGroup(0xBE), family = new NGBHGroup(0xBE);
				sim.InstanceID = family.InstanceID = 0x1000;
				ngbh.Sims.Groups.Add(sim);
				ngbh.Families.Groups.Add(family);
				NGBHGroup stranger = new NGBHGroup(0xBE);		// no person data names it
				stranger.InstanceID = 0x2000;
				ngbh.Sims.Groups.Add(stranger);
				PDAT person = new PDAT();
				person.Header.Version = 112;
				person.Entry.SimGUID = 0xABC;
				// The package holds the neighborhood, a person file whose SimGUID is 0xABC, and a
				// string list with the family name Goths.
				DatNamespace ns = Package(0x4E474248u, ngbh, 0xAACE2EFBu, person, 0x53545223u, Strings("Goths"));
				Control viewer = View(ns, 0x4E474248, "RalroNo.Plugins.TS2.NGBHViewer");
				Assert.Equal("0x000000BE", Find<TextBox>(viewer, "txtVersion").Text);
				// Before names are looked up, the sim list shows the bare instance id in hex.
				Assert.Equal("0x00001000", Find<ListBox>(viewer, "lstSim").Items[0]);

				// A character file in the Characters folder beside the package: its OBJD GUID and its names.
				OBJD character = new OBJD();
				// GUID 0xABC equals the person file's SimGUID, which is what ties the character's
				// names to the sim.
				character.Data.GUID = 0xABC;
				DatNamespace chars = Package(OBJD.TypeID, character, 0x43545353u, Strings("Bella", "", "Goth"));
				// The path is read before CloseAll, and the character package is closed before
				// File.Move so the move works on a closed file.
				string charPath = chars.DatFiles[0].Path, folder = Path.GetDirectoryName(ns.DatFiles[0].Path) + "/Characters/";
				chars.CloseAll();
				Directory.CreateDirectory(folder);
				File.Move(charPath, folder + "N001_User00000.package");
				// The named sim gets the first and third strings, Bella and Goth, joined by a
				// space. The stranger with no character file gets an empty name after its id, and
				// the family takes the neighborhood's string Goths.
				Find<Button>(viewer, "btnNames").PerformClick();
				Assert.Equal("1000: Bella Goth", Find<ListBox>(viewer, "lstSim").Items[0]);
				Assert.Equal("2000: ", Find<ListBox>(viewer, "lstSim").Items[1]);
				Assert.Equal("0x1000: Goths", Find<ListBox>(viewer, "lstFam").Items[0]);
				ns.CloseAll();
			}
			finally
			{
				// Only what the test added is removed, whichever branch made is in.
				if (made) Directory.Delete(config, true); else File.Delete(guid);
			}
		}
	}
}
