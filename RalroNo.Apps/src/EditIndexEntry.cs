/*
 * A modal dialog that shows the four 32-bit IDs of an index entry as hexadecimal text and parses
 * them back. The static Show fills the boxes from entry.TGI and runs the dialog. On OK it writes
 * the four parsed values into the caller's entry through its ref parameter.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using RalroNo.DBPF.IO;

namespace RalroNo.Apps
{
	/// <summary>
	/// Edits the type, group, instance and resource IDs of an index entry, in hexadecimal.
	/// </summary>
	public class EditIndexEntry : Form
	{
		/// <summary>
		/// The boxes are in the order type, group, instance, resource, and Show relies on that
		/// order both when filling them and when reading them.
		/// </summary>
		private TextBox[] txtIDs = new TextBox[4];
		private Button btnOK;
		private Button btnCancel;

		public EditIndexEntry()
		{
			string[] names = {"Type ID:", "Group ID:", "Instance ID:", "Resource ID:"};
			for(int i = 0; i < 4; i++)
			{
				Label lbl = new Label();
				lbl.Text = names[i];
				lbl.Location = new Point(8, 12 + i * 26);
				lbl.Size = new Size(80, 20);
				txtIDs[i] = new TextBox();
				txtIDs[i].Location = new Point(92, 10 + i * 26);
				txtIDs[i].Size = new Size(100, 20);
				Controls.Add(lbl);
				Controls.Add(txtIDs[i]);
			}
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(36, 118);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(117, 118);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(204, 150);
		}

		/// <summary>
		/// Shows the entry's IDs; on OK the edited IDs are written into entry and true is returned.
		/// </summary>
		public static bool Show(IWin32Window owner, ref DatSubFile file, ref DatIndexEntry entry)
		{
			EditIndexEntry dlg = new EditIndexEntry();
			dlg.Text = "Index Entry: " + entry.TypeName;
			uint[] ids = {entry.TGI.TypeID, entry.TGI.GroupID, entry.TGI.InstanceID, entry.TGI.ResourceID};
			for(int i = 0; i < 4; i++)
				dlg.txtIDs[i].Text = "0x" + ids[i].ToString("X8");
			// The entry is changed only on OK, and Cancel leaves it as it was.
			bool ok = dlg.ShowDialog(owner) == DialogResult.OK;
			if(ok)
			{
				entry.TGI.TypeID = ParseID(dlg.txtIDs[0].Text);
				entry.TGI.GroupID = ParseID(dlg.txtIDs[1].Text);
				entry.TGI.InstanceID = ParseID(dlg.txtIDs[2].Text);
				entry.TGI.ResourceID = ParseID(dlg.txtIDs[3].Text);
			}
			dlg.Dispose();
			return ok;
		}

		/// <summary>
		/// Accepts text with or without a 0x or 0X prefix and with surrounding spaces, so "
		/// 0x0000001A " and "1a" both give 26. uint.Parse throws on text that is not hex or on a
		/// value that does not fit in 32 bits.
		/// </summary>
		private static uint ParseID(string text)
		{
			text = text.Trim();
			if(text.StartsWith("0x") || text.StartsWith("0X"))
				text = text.Substring(2);
			return uint.Parse(text, NumberStyles.HexNumber);
		}
	}
}
