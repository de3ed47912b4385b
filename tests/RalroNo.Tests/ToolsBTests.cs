using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RalroNo.Plugins;
using RalroNo.Plugins.TS2.S2CIP;
using Xunit;

namespace RalroNo.Tests
{
	public class ToolsBTests
	{
		static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		/// <summary>Runs action while a timer presses OK on the message boxes it shows (any open form but except).</summary>
		static void AnsweringMessageBoxes(Form except, Action action)
		{
			Timer t = new Timer();
			t.Interval = 200;
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f != except && !(f is PopupProgress))
						foreach (Control c in f.Controls)
							if (c is Button) { ((Button)c).PerformClick(); return; }
			};
			t.Start();
			action();
			t.Dispose();
		}

		/// <summary>The wizard as the program runs it (BasePath is the program folder, with its temp folder), its
		/// steps filled with the given files (a FileItem each, installed into dest) and the installer's path.</summary>
		static S2CIPGenerator Wizard(string dir, string target, params string[] files)
		{
			Directory.CreateDirectory(dir + "temp");
			S2CIPGenerator gen = new S2CIPGenerator();
			gen.BasePath = dir;
			Assert.Equal(ToolResult.Success, gen.ConfigureTool());
			gen.Show();
			Find<TextBox>(gen, "txtName").Text = "Pack";
			Find<TextBox>(gen, "txtAuthor").Text = "Me";
			foreach (string file in files)
			{
				FileItem item = new FileItem();
				item.srcPath = file;
				item.dstPath = dir + "dest";
				item.isRequired = true;
				ListViewItem lvi = new ListViewItem(Path.GetFileName(file));
				lvi.Tag = item;
				Find<Step2>(gen, "step2").Files.Add(lvi);
			}
			Find<TextBox>(gen, "txtTarget").Text = target;
			AnsweringMessageBoxes(gen, () => Find<Button>(gen, "btnCompile").PerformClick());
			gen.Close();
			return gen;
		}

		[Fact]
		public void WizardBuildsAnInstallerThatUnpacksItsFilesToTheirDestination()
		{
			string dir = Build.TempDir();
			File.WriteAllBytes(dir + "a.package", new byte[] { 1, 2, 3, 3, 3, 3, 3, 3, 9 });
			File.WriteAllText(dir + "b.txt", "hello hello hello");
			// A listed file that is gone keeps its record but has nothing to unpack.
			Wizard(dir, dir + "Pack.exe", dir + "a.package", dir + "b.txt", dir + "gone.txt");
			Assert.False(File.Exists(dir + "temp/RalroNo.S2CIPInstaller.resources"));

			Form installer = (Form)Assembly.LoadFrom(dir + "Pack.exe").CreateInstance("RalroNo.S2CIPInstaller");
			Assert.Equal("Pack Installer", installer.Text);
			installer.GetType().GetMethod("Install").Invoke(installer, null);
			Assert.Equal(File.ReadAllBytes(dir + "a.package"), File.ReadAllBytes(dir + "dest/a.package"));
			Assert.Equal("hello hello hello", File.ReadAllText(dir + "dest/b.txt"));
			Assert.False(File.Exists(dir + "dest/gone.txt"));
		}

		[Fact]
		public void WizardWithNoFilesBuildsNoInstaller()
		{
			string dir = Build.TempDir();
			Wizard(dir, dir + "Empty.exe");
			Assert.False(File.Exists(dir + "Empty.exe"));
		}
	}
}
