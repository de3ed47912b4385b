/*
 * A modal dialog that sends a name, user name and password to
 * ExceptionReportingManager.Instance.RegisterUser and keeps the key it returns. After ShowDialog
 * returns OK, the caller reads First, Last, Username and UserKey. The password is passed on but no
 * property exposes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalroNo.Services;

namespace RalroNo.Apps
{
	/// <summary>
	/// Registers the user with the exception reporting service on the first report and gives back
	/// the name and the user key the service returned.
	/// </summary>
	public class ErrorReportingRegistration : Form
	{
		private TextBox txtFirst;
		private TextBox txtLast;
		private TextBox txtUsername;
		private TextBox txtPassword;
		private Button btnRegister;
		private Button btnCancel;
		/// <summary>
		/// Set only by a completed Register click.
		/// </summary>
		private Guid m_userKey = Guid.Empty;

		public ErrorReportingRegistration()
		{
			string[] names = {"First name:", "Last name:", "User name:", "Password:"};
			// The four boxes are built in one loop and then named by position, so the label order
			// and the field assignments below must stay matched.
			TextBox[] boxes = new TextBox[4];
			for(int i = 0; i < 4; i++)
			{
				Label lbl = new Label();
				lbl.Text = names[i];
				lbl.Location = new Point(8, 12 + i * 26);
				lbl.Size = new Size(80, 20);
				boxes[i] = new TextBox();
				boxes[i].Location = new Point(92, 10 + i * 26);
				boxes[i].Size = new Size(160, 20);
				Controls.Add(lbl);
				Controls.Add(boxes[i]);
			}
			txtFirst = boxes[0];
			txtLast = boxes[1];
			txtUsername = boxes[2];
			txtPassword = boxes[3];
			txtPassword.PasswordChar = '*';
			btnRegister = new Button();
			btnRegister.Text = "Register";
			btnRegister.Location = new Point(96, 118);
			// Register has no DialogResult of its own, so the form closes only when the handler
			// sets one.
			btnRegister.Click += new EventHandler(btnRegister_Click);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(177, 118);
			Controls.Add(btnRegister);
			Controls.Add(btnCancel);
			AcceptButton = btnRegister;
			CancelButton = btnCancel;
			Text = "Error Reporting Registration";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(264, 150);
		}

		public string First
		{
			get { return txtFirst.Text; }
		}

		public string Last
		{
			get { return txtLast.Text; }
		}

		public string Username
		{
			get { return txtUsername.Text; }
		}

		public Guid UserKey
		{
			get { return m_userKey; }
		}

		private void btnRegister_Click(object sender, EventArgs e)
		{
			// If RegisterUser throws, the next line is not reached, and the dialog does not close
			// with OK.
			m_userKey = ExceptionReportingManager.Instance.RegisterUser(txtFirst.Text, txtLast.Text, txtUsername.Text, txtPassword.Text);
			DialogResult = DialogResult.OK;
		}
	}
}
