/*
 * Shows a modal dialog with two number boxes and, on OK, writes their values back through the ref
 * parameters. On Cancel the caller's start and end are left as they were.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// Sets the first and last byte that the hex editor shows, between 0 and the last byte.
	/// </summary>
	public class HexEditorDisplayRange : Form
	{
		private NumericUpDown numStart;
		private NumericUpDown numEnd;
		private Button btnOK;
		private Button btnCancel;

		public HexEditorDisplayRange()
		{
			Label lblStart = new Label();
			lblStart.Text = "Start:";
			lblStart.Location = new Point(8, 12);
			lblStart.Size = new Size(50, 20);
			numStart = new NumericUpDown();
			numStart.Location = new Point(60, 10);
			numStart.Size = new Size(120, 20);
			Label lblEnd = new Label();
			lblEnd.Text = "End:";
			lblEnd.Location = new Point(8, 38);
			lblEnd.Size = new Size(50, 20);
			numEnd = new NumericUpDown();
			numEnd.Location = new Point(60, 36);
			numEnd.Size = new Size(120, 20);
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(24, 68);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(105, 68);
			Controls.AddRange(new Control[] {lblStart, numStart, lblEnd, numEnd, btnOK, btnCancel});
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Text = "Display Range";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(190, 100);
		}

		public static void Show(IWin32Window owner, ref int start, ref int end, int max)
		{
			HexEditorDisplayRange dlg = new HexEditorDisplayRange();
			// Maximum is set before Value because NumericUpDown throws ArgumentOutOfRangeException
			// when Value lies outside Minimum to Maximum. With the default minimum of 0, start and
			// end must lie between 0 and max: max 255 accepts 0 to 255.
			dlg.numStart.Maximum = max;
			dlg.numEnd.Maximum = max;
			dlg.numStart.Value = start;
			dlg.numEnd.Value = end;
			if(dlg.ShowDialog(owner) == DialogResult.OK)
			{
				// The values fit in int because neither box can go above max.
				start = (int)dlg.numStart.Value;
				end = (int)dlg.numEnd.Value;
			}
			// ShowDialog doesn't dispose the form, so it is disposed here after the values are
			// read.
			dlg.Dispose();
		}
	}
}
