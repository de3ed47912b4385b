/*
 * Shows a modal checklist with one "Column n" entry per flag passed in, checked where the flag is
 * true, and returns the flags as the user leaves them. Entry i maps to flag i.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// Chooses which columns of the file list are shown; gives back one flag per column.
	/// </summary>
	public class FileBrowserListHeaders : Form
	{
		private CheckedListBox chkColumns;
		private Button btnOK;
		private Button btnCancel;

		public FileBrowserListHeaders()
		{
			chkColumns = new CheckedListBox();
			chkColumns.CheckOnClick = true;
			chkColumns.Location = new Point(8, 8);
			chkColumns.Size = new Size(184, 220);
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(36, 236);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(117, 236);
			Controls.AddRange(new Control[] {chkColumns, btnOK, btnCancel});
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Text = "List Columns";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(200, 268);
		}

		public static bool[] Show(IWin32Window owner, bool[] visible)
		{
			FileBrowserListHeaders dlg = new FileBrowserListHeaders();
			for(int i = 0; i < visible.Length; i++)
				dlg.chkColumns.Items.Add("Column " + (i + 1), visible[i]);
			if(dlg.ShowDialog(owner) == DialogResult.OK)
			{
				// On OK a new array of the same length is built, so the caller's array is not
				// changed. On Cancel the same array comes back untouched.
				visible = new bool[visible.Length];
				for(int i = 0; i < visible.Length; i++)
					visible[i] = dlg.chkColumns.GetItemChecked(i);
			}
			// ShowDialog doesn't dispose the form, so it is disposed here once the checks are
			// read.
			dlg.Dispose();
			return visible;
		}
	}
}
