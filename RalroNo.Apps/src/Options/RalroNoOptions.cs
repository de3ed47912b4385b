/*
 * Dialog that copies the error-handling settings from ConfigManager.Instance.ErrorHandlerCfg into
 * its controls when it is built. The OK handler alone writes them back, passes the reporting URL
 * to ExceptionReportingManager and calls Save. Cancel closes without assigning anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalroNo.Apps.Configuration;
using RalroNo.Services;

namespace RalroNo.Apps.Options
{
	/// <summary>
	/// Tools > Options: the error handling settings of config.xml (local log, reporting service);
	/// OK stores them through ConfigManager.
	/// </summary>
	public class RalroNoOptions : Form
	{
		private CheckBox chkLogEnable;
		private TextBox txtLogPath;
		private CheckBox chkReportEnable;
		private CheckBox chkAutoReport;
		private TextBox txtReportUrl;
		private Button btnOK;
		private Button btnCancel;

		public RalroNoOptions()
		{
			// The values are read once, here. The controls do not follow changes made elsewhere
			// while the dialog is open.
			ErrorHandleConfig cfg = ConfigManager.Instance.ErrorHandlerCfg;
			chkLogEnable = new CheckBox();
			chkLogEnable.Text = "Write errors to the local log:";
			chkLogEnable.Location = new Point(8, 8);
			chkLogEnable.Size = new Size(300, 20);
			chkLogEnable.Checked = cfg.Enable;
			txtLogPath = new TextBox();
			txtLogPath.Location = new Point(24, 30);
			txtLogPath.Size = new Size(340, 20);
			txtLogPath.Text = cfg.LocalPath;
			chkReportEnable = new CheckBox();
			chkReportEnable.Text = "Allow reporting errors to the service at:";
			chkReportEnable.Location = new Point(8, 60);
			chkReportEnable.Size = new Size(300, 20);
			chkReportEnable.Checked = cfg.ReportingEnable;
			txtReportUrl = new TextBox();
			txtReportUrl.Location = new Point(24, 82);
			txtReportUrl.Size = new Size(340, 20);
			txtReportUrl.Text = cfg.ReportingUrl;
			chkAutoReport = new CheckBox();
			chkAutoReport.Text = "Report errors without asking";
			chkAutoReport.Location = new Point(24, 108);
			chkAutoReport.Size = new Size(300, 20);
			chkAutoReport.Checked = cfg.AutoReporting;
			btnOK = new Button();
			btnOK.Text = "OK";
			// OK has no DialogResult of its own, so a click only runs btnOK_Click. The dialog
			// closes when that handler sets DialogResult at its end.
			btnOK.Location = new Point(208, 140);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(289, 140);
			Controls.AddRange(new Control[] {chkLogEnable, txtLogPath, chkReportEnable, txtReportUrl, chkAutoReport, btnOK, btnCancel});
			// Enter goes through the same click handler, so it also saves.
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Text = "RalroNo Options";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(372, 172);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The settings are written in the order of the controls, and all five are assigned
			// before Save, so the file gets one consistent set.
			ErrorHandleConfig cfg = ConfigManager.Instance.ErrorHandlerCfg;
			cfg.Enable = chkLogEnable.Checked;
			cfg.LocalPath = txtLogPath.Text;
			cfg.ReportingEnable = chkReportEnable.Checked;
			cfg.ReportingUrl = txtReportUrl.Text;
			cfg.AutoReporting = chkAutoReport.Checked;
			// The URL is also given straight to the reporting manager, so the new value is in use
			// there without reading the config again.
			ExceptionReportingManager.Instance.WebServiceLocation = cfg.ReportingUrl;
			ConfigManager.Instance.Save();
			// This is set only after Save returns. If Save throws, the dialog stays open with the
			// user's input.
			DialogResult = DialogResult.OK;
		}
	}
}
