/*
 * Tests the second half of the viewers, sharing the namespace, package file and shown entry
 * between View and Saved through three fields, so Saved has to follow View within the same test.
 * View builds the package from type, instance and resource triples and opens its first index
 * entry. Saved unloads that entry, saves, and reads back the type of a chosen index entry.
 * AnswerOk answers the confirmation boxes some buttons raise, and Sim builds minimal person files
 * with relation lists for the PDAT tests.
 */
using System;
using System.Windows.Forms;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Types.TS2;
using Xunit;
using static RalroNo.Tests.Build;

namespace RalroNo.Tests
{
	/// <summary>
	/// The TS2 viewers OBJF to WNT: a package made with DatFile holds the resource, the program hands
	/// the entry to the viewer registered for it (as FileBrowser does), the viewer shows the
	/// resource's fields; for editing viewers an edit survives saving and reopening the package.
	/// </summary>
	public class ViewersBTests : PackageTypeTests
	{
		/// <summary>
		/// Set by View; xUnit makes a new class instance for each test, so these never carry over
		/// between tests.
		/// </summary>
		DatNamespace ns;
		DatFile dat;
		DatSubFile shown;

		/// <summary>Writes a TS2 package with the resources (type id, instance, object or bytes) and hands
		/// its first entry to the registered viewer of that class.</summary>
		Control View(string className, params object[] resources)
		{
			ns = Package(resources);
			dat = ns.DatFiles[0];
			// The first index entry is the one shown, so the viewer's type argument is taken from
			// resources[0].
			shown = dat.Files[dat.Index[0].SubFileID];
			return Build.View(ns, (uint)resources[0], className);
		}

		/// <summary>Selects another entry (the program unloads the shown one, keeping it only when changed),
		/// saves the package, closes it and loads the first resource of entry <paramref name="n"/>'s type afresh.</summary>
		T Saved<T>(int n = 0)
		{
			shown.Unload();
			// n indexes the package index, so it picks whose type is read back, and the first
			// resource of that type is returned.
			return (T)SaveAndReopen(ns, dat.Index[n].TGI.TypeID)[0];
		}

		/// <summary>Presses the OK button of the message box the next action opens.</summary>
		internal static void AnswerOk()
		{
			// A Windows Forms timer ticks on the UI message loop, so it still runs inside the
			// modal loop of a message box opened after it starts.
			Timer t = new Timer();
			t.Interval = 100;
			t.Tick += delegate
			{
				// Every 100 ms the top-level controls of each open form are scanned for a button
				// whose text is OK. The timer is stopped and disposed before the click, so it
				// answers one box only.
				foreach (Form f in Application.OpenForms)
					foreach (Control c in f.Controls)
						if (c is Button && c.Text == "OK") { t.Stop(); t.Dispose(); ((Button)c).PerformClick(); return; }
			};
			t.Start();
		}

		[Fact]
		public void ObjfGuardIdEditedIsSavedWithThePackage()
		{
			// Two rows are written as value pairs, 0x1001/0x1002 and 0/0x1003. Row 1 is named
			// Main, and its second column shows 0x1003 in decimal, 4099.
			byte[] d = B(N("functions"), 0u, 0u, 0x4F424A66u, 2, (ushort)0x1001, (ushort)0x1002, (ushort)0, (ushort)0x1003);
			Control v = View("RalroNo.Plugins.TS2.OBJFviewer", 0x4F424A66u, 3u, d);
			ListView rows = Find<ListView>(v, "lvOBJF");
			Assert.Equal("Main", rows.Items[1].Text);
			Assert.Equal("4099", rows.Items[1].SubItems[1].Text);
			// Row 0 is cleared first so that row 1 is the only selected row when the guard id is
			// typed.
			rows.Items[0].Selected = false;
			rows.Items[1].Selected = true;
			Find<TextBox>(v, "txtGuardID").Text = "77";
			Assert.Equal(77, Saved<OBJF>().Entries[1].GuardID);
		}

		[Fact]
		public void ObmiViewerShowsItsVersion()
		{
			OBMI obmi = new OBMI();
			obmi.Version = 3;
			Control v = View("Ralrono.Plugins.TS2.OBMIViewer", 0x4F626A4Du, 2u, obmi);
			Assert.Equal("3", Find<TextBox>(v, "txtversion").Text);
		}

		[Fact]
		public void PdatShowsBasicDataAndTheSelectedRelationAndSavesPersonalityAndRelationEdits()
		{
			// Sim 0x1234ABCD is related to the sim of PDAT instance 5.
			PDAT pdat = Sim(0x1234ABCD, 5);
			pdat.Entry.LifeStage.Current = (ushort)PDATEntry.AGE.YoungAdult;
			pdat.Entry.GhostFlags = 1;
			SREL mine = new SREL(), theirs = new SREL();
			mine.Data.DailyScore = 40;
			mine.Data.RelationType = 0x10;
			theirs.Data.DailyScore = -20;
			// The relation files are keyed by instance: 0x00030005 is this sim's (instance 3) view
			// of sim 5, shown on the me side, and 0x00050003 is the reverse, shown on the them
			// side.
			Control v = View("RalroNo.Plugins.TS2.PDATViewer", 0xAACE2EFBu, 3u, pdat, SREL.TypeID, 0x00030005u, mine, SREL.TypeID, 0x00050003u, theirs);
			Assert.Equal("0x1234ABCD", Find<TextBox>(v, "txtSimGUID").Text);
			// YoungAdult is shown as Adult in the age box, and GhostFlags 1 checks the ghost box.
			Assert.Equal("Adult", Find<ComboBox>(v, "cboAge").Text);
			Assert.True(Find<CheckBox>(v, "chkGhostIs").Checked);

			Find<ListBox>(v, "lstRelations").SelectedIndex = 0;
			Assert.Equal(40, Find<NumericUpDown>(v, "nudRelDailyMe").Value);
			// RelationType 0x10 in this sim's relation checks the friend box.
			Assert.True(Find<CheckBox>(v, "chkRelFriendMe").Checked);
			Assert.Equal(-20, Find<NumericUpDown>(v, "nudRelDailyThem").Value);

			Find<NumericUpDown>(v, "nudRelDailyMe").Value = 55;
			// Personality is shown in units of 100, so 7 in the box is saved as 700.
			Find<NumericUpDown>(v, "nudNeatCurr").Value = 7;
			// A motive box is emptied before the new value is typed.
			Find<TextBox>(v, "txtHunger").Text = "";
			Find<TextBox>(v, "txtHunger").Text = "-3";
			// The shown entry is unloaded before saving as Saved does, but here both the person
			// type and the relation type are read back.
			shown.Unload();
			object[] back = SaveAndReopen(ns, 0xAACE2EFB, SREL.TypeID);
			Assert.Equal(700, ((PDAT)back[0]).Entry.Personality.Current.Neat);
			Assert.Equal(-3, ((PDAT)back[0]).Entry.MotiveDecay.Hunger);
			Assert.Equal(55, ((SREL)back[1]).Data.DailyScore);
		}

		[Fact]
		public void PdatOfAnAdultInAUniversityFileShowsAUniversityCareerAsCustom()
		{
			PDAT pdat = Sim(0x1234ABCD);
			// In a file of class EP1 with an adult life stage, this career GUID is expected to
			// show as Custom with the raw GUID in hex beside it.
			pdat.Header.FileClass = (uint)PDAT.TYPE.EP1;
			pdat.Entry.LifeStage.Current = (ushort)PDATEntry.AGE.YoungMiddleAge;
			pdat.Entry.Career.Current.GUID = 0x4E6FFFBC;
			Control v = View("RalroNo.Plugins.TS2.PDATViewer", 0xAACE2EFBu, 3u, pdat);
			Assert.Equal("Custom", Find<ComboBox>(v, "cboCareer").Text);
			Assert.Equal("0x4E6FFFBC", Find<TextBox>(v, "txtCareer").Text);
		}

		/// <summary>The PDAT of the sim with that GUID, related to the sims of the given PDAT instances.</summary>
		static PDAT Sim(uint guid, params uint[] relations)
		{
			// Only the header version, the GUID and each relation's RelationID are set; every
			// other field keeps the constructor's value.
			PDAT pdat = new PDAT();
			pdat.Header.Version = 112;
			pdat.Entry.SimGUID = guid;
			foreach (uint r in relations)
			{
				PDATRel rel = new PDATRel();
				rel.RelationID = r;
				pdat.Relations.Add(rel);
			}
			return pdat;
		}

		[Fact]
		public void PdatMoreInfoNamesTheSimAndItsRelationsFromTheCharactersFolder()
		{
			// Two person files, instances 3 and 5, are related to each other. Their GUIDs 0xA1 and
			// 0xB2 are the ones the character files below carry.
			Control v = View("RalroNo.Plugins.TS2.PDATViewer", 0xAACE2EFBu, 3u, Sim(0xA1, 5), 0xAACE2EFBu, 5u, Sim(0xB2, 3));
			// The Characters folder sits beside the package file, as in the NGBH test.
			string characters = System.IO.Path.GetDirectoryName(dat.Path) + "/Characters/";
			System.IO.Directory.CreateDirectory(characters);
			Character(characters + "N001_User00001.package", 0xA1, "Ann", "Lee");
			Character(characters + "N001_User00002.package", 0xB2, "Bob", "Ray");
			// More Info reads that folder: the shown sim's GUID 0xA1 gives Ann Lee, and relation
			// 5, whose GUID is 0xB2, gives Bob Ray.
			Find<Button>(v, "btnMoreInfo").PerformClick();
			Assert.Equal("Ann Lee", Find<TextBox>(v, "txtName").Text);
			Assert.Equal("0x00000005: Bob Ray", Find<ListBox>(v, "lstRelations").Items[0]);
		}

		[Fact]
		public void PmapViewerShowsItsVersion()
		{
			PMAP pmap = new PMAP();
			pmap.Header.TypeHandler = 0x8CC0A14B;
			pmap.Header.ClassHandler = 2;
			// The class handler, 2, is what the version box shows.
			Assert.Equal("2", Find<TextBox>(View("Ralrono.Plugins.TS2.PMAPViewer", 0x8CC0A14Bu, 1u, pmap), "txtversion").Text);
		}

		[Fact]
		public void PosiViewerShowsItsFilename()
		{
			POSI posi = new POSI();
			posi.Filename = "stack";
			// Trailing NULs are trimmed from the shown filename before comparing.
			Assert.Equal("stack", Find<TextBox>(View("Ralrono.Plugins.TS2.POSIViewer", 0x504F5349u, 1u, posi), "txtfilename").Text.TrimEnd('\0'));
		}

		[Fact]
		public void PtbpViewerShowsItsName()
		{
			// Two names of different lengths are each shown in full.
			Assert.Equal("property table", Find<TextBox>(View("Ralrono.Plugins.TS2.PTBPViewer", 0x50544250u, 1u, A("property table")), "txtunknown").Text);
			Assert.Equal("sign", Find<TextBox>(View("Ralrono.Plugins.TS2.PTBPViewer", 0x50544250u, 1u, A("sign")), "txtunknown").Text);
		}

		[Fact]
		public void Spr2ViewerListsTheSpritesAndShowsTheSelectedOne()
		{
			// One frame of 4 by 3 holds a single row with header 0xA000. The count box shows 1,
			// and the width box shows 4 once the frame is selected.
			SPR2 spr2 = new SPR2();
			spr2.Header.ClassHandler = 1000;
			SPR2Frame frame = new SPR2Frame();
			frame.BlockOffset = 16; frame.Width = 4; frame.Height = 3;
			SPR2Row end = new SPR2Row();
			end.Header = 0xA000;
			frame.Rows.Add(end);
			spr2.Frames.Add(frame);
			Control v = View("Ralrono.Plugins.TS2.SPR2Viewer", 0x53505232u, 1u, spr2);
			Assert.Equal("1", Find<TextBox>(v, "txtspritecount").Text);
			Assert.Equal(1, Find<ListBox>(v, "lstentries").Items.Count);
			Find<ListBox>(v, "lstentries").SelectedIndex = 0;
			Assert.Equal("4", Find<TextBox>(v, "txtwidth").Text);
		}

		[Fact]
		public void StxrViewerShowsTheTextureKind()
		{
			STXR stxr = new STXR();
			stxr.Filename = "surface";
			// Only the filename is set, and the kind box is expected to read Road.
			Assert.Equal("Road", Find<TextBox>(View("Ralrono.Plugins.TS2.STXRViewer", 0xACE46235u, 1u, stxr), "txttype").Text);
		}

		[Fact]
		public void TprpViewerListsTheLabelsAndShowsTheSelectedOne()
		{
			// One parameter labelled arg; the list shows it as 0: Param, and the node text box
			// shows arg once it is selected.
			Control v = View("Ralrono.Plugins.TS2.TPRPViewer", 0x54505250u, 1u, B(N("params"), 0x54505250u, 0u, 0u, 1, 0, "arg", 0u, (byte)1, 0u, 0u));
			Assert.Equal("1", Find<TextBox>(v, "txtparamcount").Text);
			Assert.Equal("0: Param", Find<ListBox>(v, "lstlabels").Items[0]);
			Find<ListBox>(v, "lstlabels").SelectedIndex = 0;
			Assert.Equal("arg", Find<TextBox>(v, "txtnodetext").Text);
		}

		[Fact]
		public void ResourceIndexRowEditedInsertedAndRevertedIsSavedWithThePackage()
		{
			// The first file, of class handler 2, has two rows: one with group 7 and instance 9,
			// one with instance 0x101. A second file of class handler 1 is used to check the
			// hidden resource id box.
			RIDX ridx = new RIDX();
			ridx.Header.TypeHandler = 0xDEADBEEF;
			ridx.Header.ClassHandler = 2;
			RIDXEntry row = new RIDXEntry();
			row.TID = 0x4F424A44; row.GID = 7; row.IID = 9;
			ridx.Entries.Add(row);
			row = new RIDXEntry();
			row.TID = 0x53545223; row.IID = 0x101;
			ridx.Entries.Add(row);
			RIDX noResourceIds = new RIDX();
			noResourceIds.Header.TypeHandler = 0xDEADBEEF;
			noResourceIds.Header.ClassHandler = 1;
			Control v = View("RalroNo.Plugins.TS2.SKINViewer", 0xAC506764u, 1u, ridx, 0xAC506764u, 2u, noResourceIds);
			ListView rows = Find<ListView>(v, "listView1");
			// The resource ID box is hidden for a file of class handler 1 only.
			((IRalroNoViewer)v).SelectedFile = dat.Files[dat.Index[1].SubFileID];
			Assert.False(Find<TextBox>(v, "tb_rid").Visible);
			((IRalroNoViewer)v).SelectedFile = shown;
			Assert.True(Find<TextBox>(v, "tb_rid").Visible);
			// Type and group are shown as eight hex digits, and column 4 names the type.
			Assert.Equal("4F424A44", rows.Items[0].Text);
			Assert.Equal("00000007", rows.Items[0].SubItems[1].Text);
			Assert.Equal("OBJD", rows.Items[0].SubItems[4].Text);

			Form window = v.FindForm();
			// type focuses and selects a row, makes a box active and types into it. It then moves
			// focus to tb_tid, so leaving the box writes the text into the selected row's entry.
			Action<int, string, string> type = (index, box, text) =>
			{
				rows.Items[index].Focused = true;
				rows.Items[index].Selected = true;
				window.ActiveControl = Find<TextBox>(v, box);
				Find<TextBox>(v, box).Text = text;
				window.ActiveControl = Find<TextBox>(v, "tb_tid");
			};
			// A row added and deleted leaves no row focused or selected, and leaving a box then
			// writes to no entry.
			Find<Button>(v, "btn_add").PerformClick();
			type(2, "tb_gid", "00000000");
			Find<Button>(v, "btn_del").PerformClick();
			window.ActiveControl = Find<TextBox>(v, "tb_gid");
			window.ActiveControl = Find<TextBox>(v, "tb_tid");
			rows.Items[0].Focused = true;
			window.ActiveControl = Find<TextBox>(v, "tb_gid");
			window.ActiveControl = Find<TextBox>(v, "tb_tid");
			// The added row is gone and the two read rows remain.
			Assert.Equal(2, rows.Items.Count);

			type(1, "tb_iid", "00000999");
			// Discard asks for confirmation, and afterwards row 1's instance is 0x101 again rather
			// than the 0x999 typed.
			AnswerOk();
			Find<Button>(v, "btn_discard").PerformClick();
			Assert.Equal("00000101", rows.Items[1].SubItems[2].Text);

			type(0, "tb_gid", "0000000B");
			// Insert adds a row before row 0, so saved entry 0 is the inserted row with the 0x777
			// typed into it. Saved entry 1 is the original row, keeping instance 9 and the group
			// 0xB set just before.
			Find<Button>(v, "btn_insert").PerformClick();
			Assert.Equal(3, rows.Items.Count);
			type(0, "tb_iid", "00000777");
			RIDX saved = Saved<RIDX>();
			Assert.Equal(3, saved.Entries.Count);
			Assert.Equal(new uint[] { 0x777, 9, 0x101 }, new uint[] { saved.Entries[0].IID, saved.Entries[1].IID, saved.Entries[2].IID });
			Assert.Equal(0x0Bu, saved.Entries[1].GID);
		}

		[Fact]
		public void SlotShowsTheRoutingGroupOfTheSelectedEntryAndSavesAFlagEdit()
		{
			Control v = View("RalroNo.Plugins.TS2.SLOTViewer", 0x534C4F54u, 1u, B(N("slots"), 0x534C4F54u, 4u, 0u, 1, (short)3, 1f, 2f, 3f, 0, 0, 0, 2, 7));
			// Selecting the entry shows the routing group rather than the container group, with 7
			// as the target and the NE direction checked.
			Find<ListBox>(v, "lstSlots").SelectedIndex = 0;
			Assert.True(Find<GroupBox>(v, "grpRoute").Visible);
			Assert.False(Find<GroupBox>(v, "grpContainer").Visible);
			Assert.Equal("7", Find<TextBox>(v, "txtSlotTarget").Text);
			Assert.True(Find<CheckBox>(v, "chkDirNE").Checked);
			Find<TextBox>(v, "txtSpacing").Text = "0x40A00000";	// the raw bits of 5
			// The search spacing box shows the float of the raw bits typed above, in the current
			// culture's F format.
			Assert.Equal(5f.ToString("F"), Find<TextBox>(v, "txtSearchSpacing").Text);

			// With NE already checked, checking N leaves both of the two low flag bits set.
			Find<CheckBox>(v, "chkDirN").Checked = true;
			Assert.Equal(3, Saved<SLOT>().Entries[0].ControlFlags & 3);
		}

		[Fact]
		public void SlotEntryAddedBesideItsNameTableGetsANameRow()
		{
			SLOT slot = new SLOT();
			slot.Header.TypeHandler = 0x534C4F54;
			slot.Header.ClassHandler = 0x44;
			slot.Entries.Add(new SLOTEntry());
			// A string list of instance 0x101 with one name sits beside the slot file, and adding
			// a slot entry must add a second name choice.
			Control v = View("RalroNo.Plugins.TS2.SLOTViewer", 0x534C4F54u, 1u, slot, 0x53545223u, 0x101u, B(N("names"), (ushort)0xFFFD, (ushort)1, (byte)1, A("Hi"), (byte)0, (byte)0));
			Find<Button>(v, "btnAdd").PerformClick();
			Assert.Equal(2, Find<ComboBox>(v, "cboEntryName").Items.Count);
		}

		[Fact]
		public void SrelShowsBothDirectionsAndSavesAnEdit()
		{
			SREL mine = new SREL(), theirs = new SREL();
			mine.Data.DailyScore = 40;
			theirs.Data.DailyScore = -20;
			// This is the same relation pair as in the PDAT test: the shown file is instance
			// 0x00030005, and the other file is its reverse.
			Control v = View("RalroNo.Plugins.TS2.SRELViewer", SREL.TypeID, 0x00030005u, mine, SREL.TypeID, 0x00050003u, theirs);
			Assert.Equal(40, Find<NumericUpDown>(v, "nudRelDailyMe").Value);
			Assert.Equal(-20, Find<NumericUpDown>(v, "nudRelDailyThem").Value);

			Find<CheckBox>(v, "chkRelFriendMe").Checked = true;
			Find<NumericUpDown>(v, "nudRelDailyThem").Value = 15;
			// Save asks for confirmation, so the answer is armed before the click.
			AnswerOk();
			Find<Button>(v, "btnSave").PerformClick();
			// Checking the friend box sets RelationType 0x10 in the shown relation, which is read
			// back as index entry 0.
			Assert.Equal((byte)0x10, Saved<SREL>(0).Data.RelationType);
		}

		[Fact]
		public void StringEditedAndAddedInItsLanguageIsSavedWithThePackage()
		{
			// Language 1 holds two strings: Hi with the description c, and Yo.
			byte[] d = B(N("strings"), (ushort)0xFFFD, (ushort)2, (byte)1, A("Hi"), (byte)0, A("c"), (byte)0, (byte)1, A("Yo"), (byte)0, (byte)0);
			Control v = View("RalroNo.Plugins.TS2.STRTViewer", 0x53545223u, 1u, d);
			ListView strings = Find<ListView>(v, "lvStrings");
			Assert.Equal("Yo", strings.Items[1].Text);
			Assert.Equal("c", strings.Items[0].SubItems[1].Text);

			strings.Items[1].Selected = true;
			Find<TextBox>(v, "txtText").Text = "Hello";
			// The edit replaces Yo on row 1, and Add appends a third string, which also raises the
			// header's item count to 3.
			Find<Button>(v, "btnAdd").PerformClick();
			STRT saved = Saved<STRT>();
			Assert.Equal("Hello", saved.Languages[1].Items[1].Text);
			Assert.Equal(3, saved.Languages[1].Items.Count);
			Assert.Equal(3, saved.Header.ItemCnt);
			Find<Button>(v, "btnRemove").PerformClick();
			Assert.False(Find<GroupBox>(v, "grpData").Enabled);	// no box left to type the removed string into
		}

		[Fact]
		public void WantRecordEditedIsSavedWithThePackage()
		{
			// The resource holds one current want with id 0x1234 and one previous entry.
			WFR wfr = new WFR();
			WFRWantRecord want = new WFRWantRecord();
			want.Version = 7;
			want.WantID = 0x1234;
			wfr.CurrWants.Add(want);
			wfr.PreviousEntries.Add(new WFRPreviousEntry());
			Control v = View("RalroNo.Plugins.TS2.WFRViewer", 0xCD95548Eu, 1u, wfr);
			ListBox wants = Find<ListBox>(v, "lstWants");
			Assert.Equal("0: 0x00001234", wants.Items[0]);

			wants.SelectedIndex = 0;
			Assert.Equal("0x00001234", Find<TextBox>(v, "txtWantID").Text);
			Find<TextBox>(v, "txtWantID").Text = "0x";	// retyped: the prefix alone for a moment
			Find<TextBox>(v, "txtWantID").Text = "0x00005678";
			Find<ListBox>(v, "lstPrevious").SelectedIndex = 0;
			Assert.False(Find<GroupBox>(v, "grpData").Enabled);	// the shown want is not typed into the entry
			Assert.Equal(0x5678u, Saved<WFR>().CurrWants[0].WantID);
		}

		[Fact]
		public void WantViewerShowsTheWantsProperties()
		{
			const string S = "0x0B8BEA18", U = "0xEB61E4F7", I = "0x0C264712";
			string xml = "<cGZPropertySetString version=\"2\"><!--Params-->" + Prop("guid", U, "5") + Prop("folder", S, "f") + Prop("text", S, "Eat")
				+ "<!--Icon-->" + Prop("icon", U, "1") + "<!--Icon-->" + Prop("icon2", U, "2") 
				+ "<!--Trees-->" + Prop("set", U, "3") + Prop("check", S, "b") + Prop("feedback", S, "c") + Prop("simArray", S, "d") + Prop("level", S, "3") + Prop("score", I, "2")
				+ "<!--Node-->" + Prop("objType", S, "o") + Prop("intType", S, "p") + Prop("intOper", S, "q")
				+ "<!--Event-->" + Prop("reqSim", "0xCBA908E1", "true") + Prop("deprecated", "0xCBA908E1", "false") + "</cGZPropertySetString>";
			// The XML is stored as ASCII bytes. The viewer shows guid 5 as eight hex digits, text
			// and score as written, and the reqSim value true as a checked box.
			Control v = View("RalroNo.Plugins.TS2.WNTViewer", 0xED7D7B4Du, 1u, System.Text.Encoding.ASCII.GetBytes(xml));
			Assert.Equal("00000005", Find<TextBox>(v, "txtGUID").Text);
			Assert.Equal("Eat", Find<TextBox>(v, "txtText").Text);
			Assert.Equal("2", Find<TextBox>(v, "txtScore").Text);
			Assert.True(Find<CheckBox>(v, "chkEventSim").Checked);
		}

	}
}
