/*
 * Extends the filter dialog with a multiline criteria box, a hex-bytes switch and a byte range,
 * and sends ReSearchSettings to its own callback in place of ReFilterSettings. The base
 * constructor builds the type list, ID rows and buttons first. This constructor then adds its
 * controls below them and moves the buttons down. Because the base wires Apply and Clear clicks to
 * virtual handlers, the overrides here receive those clicks, while Close still uses the base
 * handler.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// Searches the contents of the listed files for text or, with Hex bytes, for byte patterns
	/// (one criterion a line, any one matches), within an optional byte range and the same type
	/// and ID filters as FileBrowserFilter.
	/// </summary>
	public class FileBrowserSearch : FileBrowserFilter
	{
		private TextBox txtCriteria;
		private CheckBox chkBinary;
		private NumericUpDown numStart;
		private NumericUpDown numLength;
		/// <summary>
		/// Kept apart from the base class's private callback, which this form never sets. Only the
		/// overrides below call this one.
		/// </summary>
		private ReSearchCallbackDelegate m_callback;

		public FileBrowserSearch()
		{
			Label lbl = new Label();
			lbl.Text = "Search for (one a line):";
			lbl.Location = new Point(8, 140);
			lbl.Size = new Size(200, 18);
			txtCriteria = new TextBox();
			txtCriteria.Multiline = true;
			txtCriteria.ScrollBars = ScrollBars.Vertical;
			txtCriteria.Location = new Point(8, 160);
			txtCriteria.Size = new Size(516, 60);
			chkBinary = new CheckBox();
			chkBinary.Text = "Hex bytes";
			chkBinary.Location = new Point(8, 228);
			chkBinary.Size = new Size(90, 22);
			Label lblStart = new Label();
			lblStart.Text = "From byte:";
			lblStart.Location = new Point(104, 230);
			lblStart.Size = new Size(64, 18);
			numStart = new NumericUpDown();
			// NumericUpDown's default minimum of 0 and this maximum keep both values within int,
			// so the casts in btnApply_Click can't overflow.
			numStart.Maximum = int.MaxValue;
			numStart.Location = new Point(170, 228);
			numStart.Size = new Size(80, 20);
			Label lblLength = new Label();
			lblLength.Text = "Length (0 = all):";
			lblLength.Location = new Point(258, 230);
			lblLength.Size = new Size(96, 18);
			numLength = new NumericUpDown();
			numLength.Maximum = int.MaxValue;
			numLength.Location = new Point(356, 228);
			numLength.Size = new Size(80, 20);
			Controls.AddRange(new Control[] {lbl, txtCriteria, chkBinary, lblStart, numStart, lblLength, numLength});
			btnApply.Text = "Search";
			// The base placed the buttons at 140, where the criteria label now sits. They move to
			// 258, under the range row at 228.
			btnApply.Top = btnClear.Top = btnClose.Top = 258;
			Text = "Search Files";
			ClientSize = new Size(532, 290);
		}

		public static void Show(Form owner, ReSearchCallbackDelegate callback, ArrayList typeNames)
		{
			FileBrowserSearch dlg = new FileBrowserSearch();
			dlg.m_callback = callback;
			dlg.FillTypeNames(typeNames);
			dlg.Show(owner);
		}

		protected override void btnApply_Click(object sender, EventArgs e)
		{
			ReSearchSettings s = ReSearchSettings.Empty;
			// Carriage returns are dropped and the text is split on line feeds, discarding empty
			// lines: "ab\r\n\r\ncd" gives {"ab", "cd"}. An empty box gives an empty array, and a
			// line of only spaces is kept as a criterion.
			s.Criteria = txtCriteria.Text.Replace("\r", "").Split(new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
			s.BaseBinary = chkBinary.Checked;
			s.RangeStart = (int)numStart.Value;
			s.RangeLength = (int)numLength.Value;
			s.EntryNames = CheckedTypeNames();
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

		protected override void btnClear_Click(object sender, EventArgs e)
		{
			// Sends the Empty search settings, and the form stays open.
			m_callback(ReSearchSettings.Empty);
		}
	}
}
