/*
 * Builds a modeless dialog that turns the user's choices into filter settings and hands them to a
 * callback supplied by the caller. The static Show creates the form, stores the callback, fills
 * the type-name list and shows it without blocking, so Apply and Clear can be pressed many times
 * while it stays open, each press calling the callback again. Apply reads the checked type names
 * and four rows of ID controls, with the ID boxes read as hexadecimal. Clear sends the Empty
 * settings. FileBrowserSearch derives from this form and reuses its controls, ID parsing and
 * type-name helpers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// Filters the file list by resource type name and by type, group, instance and resource IDs
	/// (one value or a range, hexadecimal). Apply hands the settings to the browser's callback;
	/// Clear hands it empty settings.
	/// </summary>
	public class FileBrowserFilter : Form
	{
		protected CheckedListBox chkTypeNames;
		/// <summary>
		/// The four arrays run in parallel, one index per ID row: 0 type, 1 group, 2 instance, 3
		/// resource. This matches the names table in the constructor and the order btnApply_Click
		/// reads them in.
		/// </summary>
		protected CheckBox[] chkUse = new CheckBox[4];
		protected TextBox[] txtID1 = new TextBox[4];
		protected CheckBox[] chkRange = new CheckBox[4];
		protected TextBox[] txtID2 = new TextBox[4];
		protected Button btnApply;
		protected Button btnClear;
		protected Button btnClose;
		/// <summary>
		/// Called on each Apply or Clear press, and set only by the static Show.
		/// </summary>
		private ReFilterCallbackDelegate m_callback;

		public FileBrowserFilter()
		{
			chkTypeNames = new CheckedListBox();
			chkTypeNames.CheckOnClick = true;
			chkTypeNames.Location = new Point(8, 8);
			chkTypeNames.Size = new Size(200, 124);
			Controls.Add(chkTypeNames);
			string[] names = {"Type ID", "Group ID", "Instance ID", "Resource ID"};
			// Each row sits 30 pixels below the last at y = 8 + 30 * i, so the resource row (i =
			// 3) lands at 98, above the buttons at 140.
			for(int i = 0; i < 4; i++)
			{
				chkUse[i] = new CheckBox();
				chkUse[i].Text = names[i];
				chkUse[i].Location = new Point(216, 8 + i * 30);
				chkUse[i].Size = new Size(90, 22);
				txtID1[i] = new TextBox();
				txtID1[i].Location = new Point(308, 8 + i * 30);
				txtID1[i].Size = new Size(84, 20);
				chkRange[i] = new CheckBox();
				chkRange[i].Text = "to";
				chkRange[i].Location = new Point(398, 8 + i * 30);
				chkRange[i].Size = new Size(40, 22);
				txtID2[i] = new TextBox();
				txtID2[i].Location = new Point(440, 8 + i * 30);
				txtID2[i].Size = new Size(84, 20);
				Controls.AddRange(new Control[] {chkUse[i], txtID1[i], chkRange[i], txtID2[i]});
			}
			btnApply = new Button();
			btnApply.Text = "Apply";
			btnApply.Location = new Point(287, 140);
			btnApply.Click += new EventHandler(btnApply_Click);
			btnClear = new Button();
			btnClear.Text = "Clear";
			btnClear.Location = new Point(368, 140);
			btnClear.Click += new EventHandler(btnClear_Click);
			btnClose = new Button();
			btnClose.Text = "Close";
			btnClose.Location = new Point(449, 140);
			btnClose.Click += new EventHandler(btnClose_Click);
			Controls.AddRange(new Control[] {btnApply, btnClear, btnClose});
			Text = "Filter Files";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(532, 172);
		}

		public static void Show(Form owner, ReFilterCallbackDelegate callback, ArrayList typeNames)
		{
			FileBrowserFilter dlg = new FileBrowserFilter();
			// The callback is stored before the form appears, because Apply can be pressed as soon
			// as it is shown. Form.Show returns at once and the dialog lives on after this method
			// ends.
			dlg.m_callback = callback;
			dlg.FillTypeNames(typeNames);
			dlg.Show(owner);
		}

		protected void FillTypeNames(ArrayList typeNames)
		{
			// A null list leaves the type-name box empty, and Apply then sends UseGroupEntryNames
			// as false.
			if(typeNames != null)
				foreach(string name in typeNames)
					chkTypeNames.Items.Add(name);
		}

		protected ArrayList CheckedTypeNames()
		{
			ArrayList names = new ArrayList();
			foreach(object o in chkTypeNames.CheckedItems)
				names.Add(o.ToString());
			return names;
		}

		/// <summary>
		/// Reads an ID box as hexadecimal, with or without 0x; an empty box is 0.
		/// </summary>
		protected uint ID(TextBox box)
		{
			// Trimmed, then any 0x prefix dropped: " 0x1F " becomes "1F" and parses to 31, while "
			// 0x " becomes empty and gives 0.
			string text = box.Text.Trim();
			if(text.StartsWith("0x") || text.StartsWith("0X"))
				text = text.Substring(2);
			if(text == string.Empty)
				return 0;
			// uint.Parse throws FormatException for non-hex text and OverflowException above
			// FFFFFFFF, and the exception goes back to the click handler that asked for the value.
			return uint.Parse(text, NumberStyles.HexNumber);
		}

		protected virtual void btnApply_Click(object sender, EventArgs e)
		{
			ReFilterSettings s = ReFilterSettings.Empty;
			s.EntryNames = CheckedTypeNames();
			// The name filter is switched on only when at least one type name is checked.
			s.UseGroupEntryNames = s.EntryNames.Count > 0;
			s.UseTIDs = chkUse[0].Checked; s.TIDRange = chkRange[0].Checked;
			s.TypeID1 = ID(txtID1[0]); s.TypeID2 = ID(txtID2[0]);
			s.UseGIDs = chkUse[1].Checked; s.GIDRange = chkRange[1].Checked;
			s.GroupID1 = ID(txtID1[1]); s.GroupID2 = ID(txtID2[1]);
			s.UseIIDs = chkUse[2].Checked; s.IIDRange = chkRange[2].Checked;
			s.InstanceID1 = ID(txtID1[2]); s.InstanceID2 = ID(txtID2[2]);
			s.UseRIDs = chkUse[3].Checked; s.RIDRange = chkRange[3].Checked;
			s.ResourceID1 = ID(txtID1[3]); s.ResourceID2 = ID(txtID2[3]);
			m_callback(s);
		}

		protected virtual void btnClear_Click(object sender, EventArgs e)
		{
			m_callback(ReFilterSettings.Empty);
		}

		/// <summary>
		/// Closing a modeless form also disposes it, so the dialog can't be shown again.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
