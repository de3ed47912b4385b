/*
 * Script editor that owns one ScriptCompiler for C#. The constructor creates it, attaches the
 * CompileResult handler and adds System.Windows.Forms.dll as a reference. SetBrowserInputs only
 * forwards the browser's namespaces and DBPF to that compiler, and this form never calls it
 * itself. Compile clears the output list, compiles the editor text, lists error messages that
 * arrive through the event and adds a status line. Run always compiles first and runs only when
 * that compile succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalroNo.DBPF.IO;
using RalroNo.Scripting;

namespace RalroNo.Apps
{
	/// <summary>
	/// Edits a C# script, compiles it (the compiler's messages are listed) and runs it against the
	/// browser's namespaces and current DBPF through ScriptCompiler.
	/// </summary>
	public class ScriptingIDE : Form
	{
		private TextBox txtScript;
		private ListBox lstOutput;
		private Button btnCompile;
		private Button btnRun;
		private Button btnClose;
		private ScriptCompiler m_compiler;

		public ScriptingIDE()
		{
			// Sized first, so that the anchored controls keep their places.
			ClientSize = new Size(600, 452);
			m_compiler = new ScriptCompiler(ScriptLanguage.CSharp);
			m_compiler.CompileResult += new CompileResultEventHandler(compiler_CompileResult);
			// The starting script calls MessageBox, so it needs this reference to compile.
			m_compiler.AddRefAsm("System.Windows.Forms.dll");
			txtScript = new TextBox();
			txtScript.Multiline = true;
			txtScript.AcceptsReturn = true;
			txtScript.AcceptsTab = true;
			txtScript.ScrollBars = ScrollBars.Both;
			txtScript.WordWrap = false;
			txtScript.Font = new Font(FontFamily.GenericMonospace, 9f);
			txtScript.Location = new Point(8, 8);
			txtScript.Size = new Size(584, 300);
			txtScript.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// This starting text derives Script from ScriptBase, overrides ScriptMain and reads
			// m_curDat. It changes only what the editor shows at first.
			txtScript.Text = "using System;\r\nusing System.Windows.Forms;\r\nusing RalroNo.DBPF.IO;\r\nusing RalroNo.Scripting;\r\n\r\n"
				+ "public class Script : ScriptBase\r\n{\r\n\tpublic override void ScriptMain()\r\n\t{\r\n"
				+ "\t\tMessageBox.Show(m_curDat == null ? \"No DBPF selected.\" : m_curDat.Index.Count + \" entries.\");\r\n"
				+ "\t}\r\n}\r\n";
			lstOutput = new ListBox();
			lstOutput.HorizontalScrollbar = true;
			lstOutput.Location = new Point(8, 316);
			lstOutput.Size = new Size(584, 96);
			// The list is anchored to the bottom but not the top, so it keeps its height and the
			// script box takes any resize.
			lstOutput.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			btnCompile = new Button();
			btnCompile.Text = "Compile";
			btnCompile.Location = new Point(355, 420);
			btnCompile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCompile.Click += new EventHandler(btnCompile_Click);
			btnRun = new Button();
			btnRun.Text = "Run";
			btnRun.Location = new Point(436, 420);
			btnRun.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnRun.Click += new EventHandler(btnRun_Click);
			btnClose = new Button();
			btnClose.Text = "Close";
			btnClose.DialogResult = DialogResult.Cancel;
			btnClose.Location = new Point(517, 420);
			btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] {txtScript, lstOutput, btnCompile, btnRun, btnClose});
			CancelButton = btnClose;
			Text = "Scripting IDE";
			StartPosition = FormStartPosition.CenterParent;
		}

		public void SetBrowserInputs(DatNamespaceCollection allSpaces, DatNamespace curSpace, DatFile curDat)
		{
			m_compiler.SetBrowserInputs(allSpaces, curSpace, curDat);
		}

		private bool Compile()
		{
			// Clearing first means the list shows only the messages from this compile.
			lstOutput.Items.Clear();
			bool ok = m_compiler.Compile(txtScript.Text, "script", true);
			lstOutput.Items.Add(ok ? "Compiled." : "Compile failed.");
			return ok;
		}

		private void btnCompile_Click(object sender, EventArgs e)
		{
			Compile();
		}

		private void btnRun_Click(object sender, EventArgs e)
		{
			// Run compiles the current text every time, so edits made since the last Compile are
			// included, and RunLast never runs an older result after a failed compile.
			if(Compile())
				m_compiler.RunLast();
		}

		private void compiler_CompileResult(object sender, CompileResultEventArgs e)
		{
			// Results that are not errors are not shown; the status line reports only success or
			// failure.
			if(e.IsError)
				lstOutput.Items.Add(e.Message);
		}
	}
}
