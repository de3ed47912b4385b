/*
 * Borderless status window held in one static field. Show closes any current popup before it makes
 * a new one, so at most one is open. Unshow closes it, disposes it and clears the field.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// A small borderless window that tells what a long step is doing while it runs; one at a time.
	/// </summary>
	public class PopupMessage : Form
	{
		private static PopupMessage m_popup;
		private Label lblMessage;

		public PopupMessage()
		{
			lblMessage = new Label();
			lblMessage.Dock = DockStyle.Fill;
			lblMessage.TextAlign = ContentAlignment.MiddleCenter;
			lblMessage.BorderStyle = BorderStyle.FixedSingle;
			Controls.Add(lblMessage);
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 60);
		}

		public static void Show(Form owner, string message)
		{
			Unshow();
			m_popup = new PopupMessage();
			m_popup.lblMessage.Text = message;
			m_popup.Owner = owner;
			if(owner != null)
			{
				m_popup.StartPosition = FormStartPosition.Manual;
				// Centres on the owner by hand. For an owner at Left 100 and Width 800, X = 100 +
				// (800 - 300) / 2 = 350.
				m_popup.Location = new Point(owner.Left + (owner.Width - m_popup.Width) / 2,
					owner.Top + (owner.Height - m_popup.Height) / 2);
			}
			m_popup.Show();
			// This lets the popup paint before the caller's long step holds the UI thread.
			Application.DoEvents();
		}

		public static void Unshow()
		{
			if(m_popup != null)
			{
				m_popup.Close();
				m_popup.Dispose();
				m_popup = null;
			}
		}
	}
}
