/*
 * Modal picker that lists the given checkpoint strings in their order and preselects the last one.
 * Its static Show returns the chosen string, or an empty string when the user cancels or nothing
 * is selected.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// Picks one of the hex editor's saved checkpoints; gives its file name, or an empty string.
	/// </summary>
	public class HexRollbackList : Form
	{
		private ListBox lstCheckpoints;
		private Button btnOK;
		private Button btnCancel;

		public HexRollbackList()
		{
			lstCheckpoints = new ListBox();
			lstCheckpoints.Location = new Point(8, 8);
			lstCheckpoints.Size = new Size(264, 160);
			btnOK = new Button();
			btnOK.Text = "Rollback";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(116, 176);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(197, 176);
			Controls.AddRange(new Control[] {lstCheckpoints, btnOK, btnCancel});
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Text = "Rollback to Checkpoint";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(280, 208);
		}

		/// <summary>
		/// Every element of checkpoints must be a string, because the foreach casts each one. A
		/// null list throws before the dialog opens.
		/// </summary>
		public static string Show(IWin32Window owner, ArrayList checkpoints)
		{
			HexRollbackList dlg = new HexRollbackList();
			foreach(string chk in checkpoints)
				dlg.lstCheckpoints.Items.Add(chk);
			// Selects the newest entry, the one at the end of the list. For an empty list this
			// sets -1, which leaves nothing selected, and OK then returns an empty string.
			dlg.lstCheckpoints.SelectedIndex = checkpoints.Count - 1;
			string ret = string.Empty;
			if(dlg.ShowDialog(owner) == DialogResult.OK && dlg.lstCheckpoints.SelectedItem != null)
				ret = (string)dlg.lstCheckpoints.SelectedItem;
			// The choice is already copied to ret, so disposing here loses nothing.
			dlg.Dispose();
			return ret;
		}
	}
}
