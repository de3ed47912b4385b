/*
 * Handles the main window's menus, file-group tree, status bar and startup configuration events,
 * and routes each to the file browser, a plugin or the file-opening helpers. Archive and namespace
 * commands act on whatever usrBrowserFile reports as its current DBPF or namespace, and show a
 * message when there is none. File-group commands read the selected tree node's Tag, which may be
 * a string, FolderItem, FileItem or FileGroup. They turn it into a list of paths passed through
 * FileGroupsCfg.DoReplacements, then hand that list with a game name to OpenFiles. Open and save
 * dialogs build their filters from the FileTypesCfg type sets. During startup, ConfigManager
 * events advance the splash progress and fill the file-group tree once its configuration has
 * loaded.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using BigBoost.Hasher;
using RalroNo.Apps.Configuration;
using RalroNo.Apps.Options;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Scripting;
using RalroNo.Services;
using DraleRen.Forms;
using DraleRen.Forms.SideBar;

namespace RalroNo.Apps
{
	/// <summary>
	/// Main window of the data generator.
	/// </summary>
	public partial class frmRalroNo : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		#region Event Handling

		/// <summary>
		/// A side-bar click attaches the plugin's control to the main panel, hands it the current
		/// namespace, archive and base path, and then initializes it as a browser. The item's Tag
		/// must be a RalroNoPluginStub whose PluginInst is at once a RalroNoControl, an IRalroNoPlugin
		/// and an IRalroNoBrowser; otherwise a cast throws.
		/// </summary>
		private void pluginBrowser_Click(object sender, SideBarClickEventArgs e)
		{
			SideBarItem item = e.Item;

			RalroNoPluginStub stub = (RalroNoPluginStub)item.Tag;
			RalroNoControl ctl = (RalroNoControl)stub.PluginInst;

			// The control is added to pnlMain only on the first click for this plugin; later
			// clicks reuse the same instance already in the collection.
			if (this.pnlMain.Controls.Contains(ctl) == false)
			{
				this.pnlMain.Controls.Add(ctl);
			} // if

			// The context is reassigned on every click, so the plugin sees the namespace and
			// archive selected in the file browser at that moment, not those from an earlier
			// click.
			IRalroNoPlugin iRalroNoPlugin = (IRalroNoPlugin)stub.PluginInst;
			iRalroNoPlugin.AllNamespaces = this.datNamespaces;
			iRalroNoPlugin.CurrentNamespace = this.usrBrowserFile.CurrentNamespace;
			iRalroNoPlugin.CurrentDBPF = this.usrBrowserFile.CurrentDBPF;
			iRalroNoPlugin.BasePath = this.basePath;

			IRalroNoBrowser	iRalroNoBrowser = (IRalroNoBrowser)stub.PluginInst;
			if (iRalroNoBrowser.InitBrowser() == BrowserInitState.Errored)
			{
				string errorInfo = "No extended error info.";

				// Extended error details come only from plugins that also implement
				// IRalroNoErrorReporter; for all others the fixed fallback text is shown.
				Type t = stub.PluginInst.GetType();
				if (t.GetInterface("IRalroNoErrorReporter", false) != null)
				{
					IRalroNoErrorReporter reporter = (IRalroNoErrorReporter)stub.PluginInst;

					errorInfo = reporter.LastException.Message;
					errorInfo += "\n" + reporter.LastException.StackTrace;
				}

				// On failure the control stays in pnlMain but is neither docked nor brought to the
				// front, so the panel keeps showing what it showed before.
				MessageBox.Show(	this, 
					"There was an error initializing the " + stub.PluginDesc.Name + " plugin.\n" +
					"Error information follows:\n\n" + errorInfo,
					"Error Initializing Plugin",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			else
			{
				// A plugin that supplies no toolbar leaves the rebar bands untouched; otherwise
				// RemoveRebars runs before the plugin's toolbar is added as a band.
				if (iRalroNoBrowser.BrowserToolBar != null)
				{
					RemoveRebars();
					this.reBar.Bands.Add(iRalroNoBrowser.BrowserToolBar);
				}

				// IndexOf always finds ctl because it was added above; Fill docking plus
				// BringToFront makes this plugin the visible control over any others in pnlMain.
				this.pnlMain.Controls[this.pnlMain.Controls.IndexOf(ctl)].Dock = DockStyle.Fill;
				this.pnlMain.Controls[this.pnlMain.Controls.IndexOf(ctl)].BringToFront();
			}
		}

		private void mnuHelpResources_Click(object sender, System.EventArgs e)
		{
			ResourceViewer viewer = new ResourceViewer();
			viewer.Show();
		}

		private void mnuFileExit_Click(object sender, System.EventArgs e) {this.Exit();}

		private void mnuFileOpenDBPF_Click(object sender, System.EventArgs e) {this.OpenDBPF();}

		private void mnuFileOpenNamespace_Click(object sender, System.EventArgs e)
		{
			// These defaults apply only when no NAMESPACE file types are configured; a configured
			// set replaces the filter entirely.
			string	filter = "RalroNo Namespace (*.dgspace)|*.dgspace|";
			string	defExt = "dgspace";
			int		defIndex = 1;

			FileType[]	types = (FileType[])ConfigManager.Instance.FileTypesCfg.TypeSets["NAMESPACE"];
			if ((types != null) && (types.Length > 0))
			{
				filter = "";
				// The counter is 1-based to match FileDialog.FilterIndex. For example, with three
				// types where only the second is default, defIndex ends as 2. If several types are
				// flagged default, the last one wins.
				int	idx = 0;
				foreach (FileType t in types)
				{
					idx++;
					filter += t.name + "|" + t.filter + "|";
					if (t.isdefault)
					{
						defExt = t.filter;
						defIndex = idx;
					} // if
				} // foreach
			} // if

			// Every filter pair ends in "|", so appending "All Files" keeps the name/pattern pairs
			// aligned and makes it the last choice. All selected names are passed on together.
			OpenFileDialog	dlg = GetOpenFileDialog("Open RalroNo Namespace...", filter + "All Files (*.*)|*.*", defIndex, defExt);

			if (dlg.ShowDialog(this) == DialogResult.OK)
				OpenNamespaces(dlg.FileNames);
		}

		private void mnuFileSaveDBPF_Click(object sender, System.EventArgs e)
		{
			// Saves in place to the archive's own path; nothing is asked of the user.
			DatFile	file = this.usrBrowserFile.CurrentDBPF;
			if (file != null)
				file.Save();
			else
				MessageBox.Show(this, "There is no current DBPF selected. Can not save.", "Saving...");
		}

		private void mnuFileSaveDBPFAs_Click(object sender, System.EventArgs e)
		{
			DatFile	file = this.usrBrowserFile.CurrentDBPF;
			if (file != null)
			{
				string filter = "DBPF Data File (*.dat)|*.dat|";
				string defExt = "dat";
				int	defIndex = 1;

				// The filter is built the same way as for namespaces, but from the DBPF type set,
				// and the default extension comes from the default type's defext.
				FileType[] types = (FileType[])ConfigManager.Instance.FileTypesCfg.TypeSets["DBPF"];
				if ((types != null) && (types.Length > 0))
				{
					filter = "";
					int	idx = 0;
					foreach (FileType t in types)
					{
						idx++;
						filter += t.name + "|" + t.filter + "|";
						if (t.isdefault)
						{
							defExt = t.defext;
							defIndex = idx;
						} // if
					} // foreach
				} // if

				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Title = "Save DBPF As...";
				dlg.Filter = filter + "All Files (*.*)|*.*";
				dlg.DefaultExt = defExt;
				dlg.FilterIndex = defIndex;
				// OverwritePrompt makes the dialog ask before an existing file is replaced;
				// cancelling leaves the archive unsaved.
				dlg.OverwritePrompt = true;

				if (dlg.ShowDialog(this) == DialogResult.OK)
					file.Save(dlg.FileName, true);
			}
			else
				MessageBox.Show(this, "There is no current DBPF selected. Can not save.", "Saving...");
		}

		private void mnuFileSaveNamespace_Click(object sender, System.EventArgs e)
		{
			DatNamespace ns = this.usrBrowserFile.CurrentNamespace;
			if (ns != null)
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Title = "Save Namespace as...";
				// The namespace save filter is fixed and does not read FileTypesCfg.
				dlg.Filter = "Dat Namespace (*.xml)|*.xml|All Files (*.*)|*.*";
				dlg.DefaultExt = "xml";
				dlg.FilterIndex = 1;
				dlg.OverwritePrompt = true;

				if (dlg.ShowDialog(this) == DialogResult.OK)
					ns.Save(dlg.FileName);
			}
			else
				MessageBox.Show(this, "There is no current Namespace selected. Can not save.", "Saving...");
		}

		private void mnuFileSaveFile_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuFileSaveFileAs_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuFileCloseAll_Click(object sender, System.EventArgs e)
		{
			// Only archives in datNamespaces.Current are closed, whereas Disconnect All below
			// walks every namespace.
			if (MessageBox.Show(this, "Close every open DBPF archive?", "Close Everything?", MessageBoxButtons.YesNo) == DialogResult.Yes)
				this.datNamespaces.Current.CloseAll();
		}

		private void mnuFileCloseCurrent_Click(object sender, System.EventArgs e)
		{
			DatFile	file = this.usrBrowserFile.CurrentDBPF;
			if (file != null)
				file.Close();
		}

		private void mnuFileDisconnect_Click(object sender, System.EventArgs e)
		{
			DatFile	file = this.usrBrowserFile.CurrentDBPF;
			if (file != null)
				file.Disconnect();
		}

		private void mnuFileDisconnectAll_Click(object sender, System.EventArgs e)
		{
			// Every namespace in datNamespaces is disconnected, not just the current one.
			foreach (DatNamespace dns in this.datNamespaces)
				dns.DisconnectAll();
		}

		private void mnuFileMarkedSaveAs_Click(object sender, System.EventArgs e)
		{
			this.usrBrowserFile.SaveMarkedAs();
		}

		private void mnuFileMarkedAppend_Click(object sender, System.EventArgs e)
		{
			this.usrBrowserFile.AppendMarkedTo();
		}

		private void mnuFileGroups_Popup(object sender, System.EventArgs e)
		{
			// The selected node and its Tag must be non-null; with nothing selected this throws a
			// NullReferenceException.
			TreeNode	selectedNode = this.treeFileGroups.SelectedNode;
			Type		selectedType = selectedNode.Tag.GetType();

			// String tags are classified by their first character: 'S' or 'R' marks a service, 'G'
			// a game, and anything else a file list. An empty string throws on s[0].
			if (selectedType.FullName == "System.String")
			{
				string s = (string)selectedNode.Tag;
				if ((s[0] == 'S') || (s[0] == 'R'))
				{
					// it's a service
					mnuFileGroupLoadGroup.Visible = false;
					mnuFileGroupLoadNSpace.Visible = false;
					mnuFileGroupLoad.Visible = false;
					mnuFileGroupSep2.Visible = false;
					mnuFileGroupSep3.Visible = false;
				}
				else if (s[0] == 'G')
				{
					// it's a game
					mnuFileGroupLoadGroup.Visible = true;
					mnuFileGroupLoadNSpace.Visible = true;
					mnuFileGroupLoad.Visible = false;
					mnuFileGroupSep2.Visible = false;
					mnuFileGroupSep3.Visible = true;
				}
				else
				{
					// it's a file list
					mnuFileGroupLoadGroup.Visible = false;
					mnuFileGroupLoadNSpace.Visible = false;
					mnuFileGroupLoad.Visible = true;
					mnuFileGroupSep2.Visible = false;
					mnuFileGroupSep3.Visible = true;
				} // else
			} // if
			else if (selectedType.FullName == "RalroNo.Apps.Configuration.FolderItem")
			{
				if (Directory.Exists(((FolderItem)selectedNode.Tag).Name))
				{
				} // if
			} // if
			else if (selectedType.FullName == "RalroNo.Apps.Configuration.FileItem")
			{
				FileItem selectedFile = (FileItem)selectedNode.Tag;

				// it's a single file
				mnuFileGroupLoadGroup.Visible = false;
				mnuFileGroupLoadNSpace.Visible = false;
				mnuFileGroupLoad.Visible = true;
				mnuFileGroupSep2.Visible = false;
				mnuFileGroupSep3.Visible = true;
			} // else-if
			else if (selectedType.FullName == "RalroNo.Apps.Configuration.FileGroup")
			{
				FileGroup selectedGroup = (FileGroup)selectedNode.Tag;

				// it's a file group
				mnuFileGroupLoadGroup.Visible = true;
				mnuFileGroupLoadNSpace.Visible = true;
				mnuFileGroupLoad.Visible = false;
				mnuFileGroupSep2.Visible = false;
				mnuFileGroupSep3.Visible = true;
			} // else-if
		}

		private void mnuFileGroupLoad_Click(object sender, System.EventArgs e)
		{
			// Load acts only on FileItem and FolderItem nodes; other tag types do nothing here.
			Type selectedType = this.treeFileGroups.SelectedNode.Tag.GetType();
			TreeNode	selectedNode = this.treeFileGroups.SelectedNode;

			if (selectedType == typeof(FileItem))
			{
				FileItem	selectedFile = (FileItem)selectedNode.Tag;

				// get game name by climbing the tree, if possible
				string	gameName = string.Empty;
				// The walk climbs parents until it reaches a FileGroup tag or the root. The name
				// is taken only when the node it stops on still has a parent. For example, with
				// root, then group, then file, the walk stops at the group, whose parent is the
				// root, so GameName is used. A FileGroup sitting at the root yields an empty game
				// name.
				if (selectedNode.Parent != null)
				{
					TreeNode	pn = selectedNode.Parent;
					while ((pn.Tag.GetType() != typeof(FileGroup)) && (pn.Parent != null))
						pn = pn.Parent;
					if (pn.Parent != null)
						gameName = ((FileGroup)pn.Tag).GameName;
				} // if
				
				// Placeholders in the stored name are expanded before opening; the file's
				// existence is not checked here.
				OpenFiles(new string[] {ConfigManager.Instance.FileGroupsCfg.DoReplacements(selectedFile.Name)}, gameName);
			}
			else if (selectedType == typeof(FolderItem))
			{
				FolderItem selectedFolder = (FolderItem)selectedNode.Tag;

				bool	needToBuildFileList = false;
				if (selectedNode.Nodes.Count == 0)
				{
					needToBuildFileList = true;
				} // if

				// get game name by climbing the tree, if possible
				string	gameName = string.Empty;
				if (selectedNode.Parent != null)
				{
					TreeNode	pn = selectedNode.Parent;
					while ((pn.Tag.GetType() != typeof(FileGroup)) && (pn.Parent != null))
						pn = pn.Parent;
					if (pn.Parent != null)
					{
						FileGroup	group = (FileGroup)pn.Tag;
						gameName = group.GameName;
					} // if
				} // if

				// Nothing opens, and no message is shown, when the expanded folder path does not
				// exist.
				if (Directory.Exists(ConfigManager.Instance.FileGroupsCfg.DoReplacements(selectedFolder.Name)))
				{
					StringCollection	fileList = new StringCollection();
					// Exts is a comma-separated list of search patterns, each run as its own
					// GetFiles call. For example, "*.dat,*.sc4" runs two searches, so a file
					// matching both patterns is listed twice. Only the folder's top level is
					// searched.
					if ((selectedFolder.Exts != null) && (selectedFolder.Exts.Length > 0))
					{
						string[] allExts = selectedFolder.Exts.Split(',');
						foreach (string ext in allExts)
						{
							string[] someFiles = Directory.GetFiles(ConfigManager.Instance.FileGroupsCfg.DoReplacements(selectedFolder.Name), ext);
							foreach (string fName in someFiles)
								fileList.Add(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fName));
						} // foreach
					} // if
					else
					{
						// With no Exts, every file directly in the folder is taken.
						string[] someFiles = Directory.GetFiles(ConfigManager.Instance.FileGroupsCfg.DoReplacements(selectedFolder.Name));
						foreach (string fName in someFiles)
							fileList.Add(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fName));
					} // else

					// OpenFiles takes a string array, so the collection is copied out in its
					// insertion order.
					string[] fileListString = new string[fileList.Count];
					fileList.CopyTo(fileListString, 0);
					OpenFiles(fileListString, gameName);
				}
			} // else-if
		}

		private void mnuFileGroupLoadGroup_Click(object sender, System.EventArgs e)
		{
			// Load Group acts only when the selected node is a FileGroup.
			Type	selectedType = this.treeFileGroups.SelectedNode.Tag.GetType();

			if (selectedType == typeof(FileGroup))
			{
				FileGroup selectedGroup = (FileGroup)this.treeFileGroups.SelectedNode.Tag;

				StringCollection	fileList = new StringCollection();
				// GroupItems entries that are neither FolderItem nor FileItem are skipped. Folders
				// expand exactly as in Load, while file items are added unchecked.
				foreach (object o in selectedGroup.GroupItems)
				{
					Type oType = o.GetType();
					if (oType == typeof(FolderItem))
					{
						FolderItem	fi = (FolderItem)o;
						if (Directory.Exists(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fi.Name)))
						{
							if ((fi.Exts != null) && (fi.Exts.Length > 0))
							{
								string[] allExts = fi.Exts.Split(',');
								foreach (string ext in allExts)
								{
									string[] someFiles = Directory.GetFiles(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fi.Name), ext);
									foreach (string fName in someFiles)
										fileList.Add(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fName));
								} // foreach
							} // if
							else
							{
								string[] someFiles = Directory.GetFiles(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fi.Name));
								foreach (string fName in someFiles)
									fileList.Add(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fName));
							} // else
						} // if
					} // if
					else if (oType == typeof(FileItem))
					{
						FileItem	fi = (FileItem)o;
						fileList.Add(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fi.Name));
					} // else if
				} // foreach

				string[]	flArray = new string[fileList.Count];
				fileList.CopyTo(flArray, 0);
				// The game name comes straight from the group, so no tree walk is needed.
				OpenFiles(flArray, selectedGroup.GameName);
			}
		}

		private void mnuFileGroupAdd_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuFileGroupRemove_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuToolsLayoutVerticalLeft_Click(object sender, System.EventArgs e) {this.usrBrowserFile.Layout(BrowserLayoutStyle.VertLeft);}
		private void mnuToolsLayoutVerticalRight_Click(object sender, System.EventArgs e) {this.usrBrowserFile.Layout(BrowserLayoutStyle.VertRight);}
		private void mnuToolsLayoutHorizontalBottom_Click(object sender, System.EventArgs e) {this.usrBrowserFile.Layout(BrowserLayoutStyle.HorizBottom);}
		private void mnuToolsLayoutHorizontalTop_Click(object sender, System.EventArgs e) {this.usrBrowserFile.Layout(BrowserLayoutStyle.HorizTop);}
		private void mnuToolsMerge_Click(object sender, System.EventArgs e) { throw new Exception("Bogus exception."); }
		private void mnuToolsHasher_Click(object sender, System.EventArgs e) { Hasher.Popup(); }

		private void mnuToolsOptions_Click(object sender, System.EventArgs e)
		{
			RalroNoOptions dlg = new RalroNoOptions();
			dlg.ShowDialog(this);
		}
		private void mnuPluginsManager_Click(object sender, System.EventArgs e) {PluginManagerTool.Open();}

		private void mnuHelpAbout_Click(object sender, System.EventArgs e) {About.Show(this);}
		
		private void mnuHelpMemoryCleanup_Click(object sender, System.EventArgs e)
		{
			// GetTotalMemory(false) reads the current figure without collecting. Passing true
			// forces a collection and waits for it, so the two values show bytes before and after.
			long	before = GC.GetTotalMemory(false);
				
			long now = GC.GetTotalMemory(true);
			
			MessageBox.Show(this, "Memory has been collected and cleaned. Before: " + before.ToString() + " After: " + now.ToString(), "Memory Clean");
		}

		private void mnuHelpMemoryView_Click(object sender, System.EventArgs e)
		{
			long	before = GC.GetTotalMemory(false);
			MessageBox.Show(this, "The .NET garbage collector reports " + before.ToString() + " bytes of memory used.", "Memory Usage");
		}

		private void statusBar_PanelClick(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e)
		{
			// Only a right-click on the trash or clipboard panel opens a menu, placed at the click
			// point relative to statusBar; all other clicks are ignored.
			if (e.Button == MouseButtons.Right)
			{
				if (e.StatusBarPanel == this.sbpTrash)
				{
					mnuTrash.Show(statusBar, new System.Drawing.Point(e.X, e.Y));
				}
				else if (e.StatusBarPanel == this.sbpClip)
				{
					mnuClip.Show(statusBar, new System.Drawing.Point(e.X, e.Y));
				}
			}
		}

		private void treeFileGroups_DoubleClick(object sender, System.EventArgs e)
		{
			TreeNode	selectedNode = this.treeFileGroups.SelectedNode;
			Type		selectedType = selectedNode.Tag.GetType();

			// Double-click mirrors the Load commands by tag type. Strings starting with 'S', 'R'
			// or 'G' do nothing here, and any other string is treated as a path.
			if (selectedType == typeof(string))
			{
				string s = (string)selectedNode.Tag;
				if ((s[0] == 'S') || (s[0] == 'R'))
				{
				}
				else if (s[0] == 'G')
				{
				}
				else
				{
					string gameName = string.Empty;
					// Only the direct parent is checked, and its tag's first two characters are
					// dropped. For example, a parent tag "G:Foo" gives "Foo". A string parent
					// shorter than two characters throws.
					if ((selectedNode.Parent != null) && (selectedNode.Parent.Tag.GetType().Name == "String"))
					{
						gameName = (string)selectedNode.Parent.Tag;
						gameName = gameName.Substring(2, gameName.Length-2);
					} // if

					// it's a file list
					OpenFiles(new string[] {s}, gameName);
				}
			}
			else if (selectedType == typeof(FolderItem))
			{
				// This branch follows the same folder expansion and game-name walk as the Load
				// command.
				FolderItem selectedFolder = (FolderItem)selectedNode.Tag;

				// get game name by climbing the tree, if possible
				string	gameName = string.Empty;
				if (selectedNode.Parent != null)
				{
					TreeNode	pn = selectedNode.Parent;
					while ((pn.Tag.GetType() != typeof(FileGroup)) && (pn.Parent != null))
						pn = pn.Parent;
					if (pn.Parent != null)
					{
						FileGroup	group = (FileGroup)pn.Tag;
						gameName = group.GameName;
					} // if
				} // if


				if (Directory.Exists(ConfigManager.Instance.FileGroupsCfg.DoReplacements(selectedFolder.Name)))
				{
					StringCollection	fileList = new StringCollection();
					if ((selectedFolder.Exts != null) && (selectedFolder.Exts.Length > 0))
					{
						string[] allExts = selectedFolder.Exts.Split(',');
						foreach (string ext in allExts)
						{
							string[] someFiles = Directory.GetFiles(ConfigManager.Instance.FileGroupsCfg.DoReplacements(selectedFolder.Name), ext);
							foreach (string fName in someFiles)
								fileList.Add(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fName));
						} // foreach
					} // if
					else
					{
						string[] someFiles = Directory.GetFiles(ConfigManager.Instance.FileGroupsCfg.DoReplacements(selectedFolder.Name));
						foreach (string fName in someFiles)
							fileList.Add(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fName));
					} // else

					string[] fileListString = new string[fileList.Count];
					fileList.CopyTo(fileListString, 0);
					OpenFiles(fileListString, gameName);
				} // if
			} // else-if
			else if (selectedType == typeof(FileItem))
			{
				FileItem	selectedFile = (FileItem)selectedNode.Tag;

				// get game name by climbing the tree, if possible
				string	gameName = string.Empty;
				if (selectedNode.Parent != null)
				{
					TreeNode	pn = selectedNode.Parent;
					while ((pn.Tag.GetType() != typeof(FileGroup)) && (pn.Parent != null))
						pn = pn.Parent;
					if (pn.Parent != null)
					{
						FileGroup	group = (FileGroup)pn.Tag;
						gameName = group.GameName;
					} // if
				} // if

				// A FileItem is expanded and opened exactly as in the Load command.
				OpenFiles(new string[] {ConfigManager.Instance.FileGroupsCfg.DoReplacements(selectedFile.Name)}, gameName);
			} // else-if
			else if (selectedType == typeof(FileGroup))
			{
				// A FileGroup is expanded exactly as in the Load Group command, with the group's
				// own GameName.
				FileGroup selectedGroup = (FileGroup)selectedNode.Tag;

				StringCollection	fileList = new StringCollection();
				foreach (object o in selectedGroup.GroupItems)
				{
					Type oType = o.GetType();
					if (oType == typeof(FolderItem))
					{
						FolderItem	fi = (FolderItem)o;
						if (Directory.Exists(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fi.Name)))
						{
							if ((fi.Exts != null) && (fi.Exts.Length > 0))
							{
								string[] allExts = fi.Exts.Split(',');
								foreach (string ext in allExts)
								{
									string[] someFiles = Directory.GetFiles(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fi.Name), ext);
									foreach (string fName in someFiles)
										fileList.Add(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fName));
								} // foreach
							} // if
							else
							{
								string[] someFiles = Directory.GetFiles(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fi.Name));
								foreach (string fName in someFiles)
									fileList.Add(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fName));
							} // else
						} // if
					} // if
					else if (oType == typeof(FileItem))
					{
						FileItem	fi = (FileItem)o;
						fileList.Add(ConfigManager.Instance.FileGroupsCfg.DoReplacements(fi.Name));
					} // else if
				} // foreach

				string[]	flArray = new string[fileList.Count];
				fileList.CopyTo(flArray, 0);
				OpenFiles(flArray, selectedGroup.GameName);
			} // else-if
		}

		/// <summary>
		/// Every message is passed to the base implementation unchanged.
		/// </summary>
		public override bool PreProcessMessage(ref Message msg) {  return base.PreProcessMessage (ref msg); }

		/// <summary>
		/// The same static fatalError value passed to LogError decides afterwards whether forceExit
		/// is set; the handler itself neither closes the form nor rethrows.
		/// </summary>
		static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			frmRalroNo.LogError(e.Exception, true, frmRalroNo.fatalError, frmRalroNo.rootForm);
			if (frmRalroNo.fatalError == true)
			{
				frmRalroNo.forceExit = true;
			}
		}

		#endregion // Event Handling

		#region BrowserPanel Events

		private void usrBrowserFile_ListProgress(object sender, ProgressEventArgs e)
		{
			// Minimum and Maximum are set before Value, so each reported position is judged
			// against the new range from that event.
			this.spbMain.Minimum = 0;
			this.spbMain.Maximum = e.Max;
			this.spbMain.Value = e.Current;
		}

		#endregion // BrowserPanel Events

		#region Configuration Events

		private void Instance_ConfigEvent(object sender, ConfigEventArgs e)
		{
			// Events are ignored whenever sprg is null, so these handlers only drive the startup
			// progress display while it exists.
			if (this.sprg != null)
			{
				switch (e.ConfigName)
				{
					// Each section reports a fixed fraction, rising from 0.08 to 0.31, on its
					// starting event (Ending false). Only FileGroups and ErrorHandler also act on
					// the ending event.
					case "RecentFiles":
						{
							if (!e.Ending)
							{
								this.sprg.Update("Loading:", "Loading recent files list...", 0.08f);
								this.sprg.NextIcon(GetResourceImage("startup_recentfiles.png"));
							} // Show starting notice
						} // RecentFiles
						break;

					case "Paths":
						{
							if (!e.Ending)
							{
								this.sprg.Update("Loading:", "Loading paths...", 0.12f);
								this.sprg.NextIcon(GetResourceImage("startup_paths.png"));
							} // Show starting notice
						} // Paths
						break;

					case "Performance":
						{
							if (!e.Ending)
							{
								this.sprg.Update("Loading:", "Loading performance settings...", 0.16f);
								this.sprg.NextIcon(GetResourceImage("startup_performance.png"));
							} // Show starting notice
						} // Performance
						break;

					case "FileTemplates":
						{
							if (!e.Ending)
							{
								this.sprg.Update("Loading:", "Loading file templates...", 0.20f);
								this.sprg.NextIcon(GetResourceImage("startup_templates.png"));
							} // Show starting notice
						} // FileTemplates
						break;

					case "FileGroups":
						{
							if (!e.Ending)
							{
								this.sprg.Update("Loading:", "Loading file groups...", 0.22f);
								this.sprg.NextIcon(GetResourceImage("startup_filegroups.png"));
							} // Show starting notice
							else
							{
								this.sprg.Update("Populating:", "Populating file groups tree...", 0.23f);
								// DoEvents lets the progress text repaint before
								// PopulateFileGroups runs on this thread. The tree is filled only
								// after the file-group configuration has finished loading.
								Application.DoEvents();
								PopulateFileGroups();
							} // Show complete notice
						} // FileGroups
						break;

					case "FileTypes":
						{
							if (!e.Ending)
							{
								this.sprg.Update("Loading:", "Loading file type settings...", 0.26f);
								this.sprg.NextIcon(GetResourceImage("startup_filetypes.png"));
							} // Show starting notice
						} // FileTypes
						break;

					case "ErrorHandler":
						{
							if (!e.Ending)
							{
								this.sprg.Update("Configuring:", "Configuring error handler...", 0.28f);
								this.sprg.NextIcon(GetResourceImage("startup_errorhandler.png"));
							} // Show starting notice
							else
							{
								this.sprg.Update("Configuring:", "Configuring error handler...done.", 0.28f);

								// now set the reporter url
								ExceptionReportingManager.Instance.WebServiceLocation = ConfigManager.Instance.ErrorHandlerCfg.ReportingUrl;
							} // Show complete notice
						} // ErrorHandler
						break;

					case "ListColumns":
						{
							if (!e.Ending)
							{
								this.sprg.Update("Loading:", "Loading list column configuration...", 0.31f);
								this.sprg.NextIcon(GetResourceImage("startup_listcolumns.png"));
							} // Show starting notice
						} // ListColumns
						break;
				} // switch
			} // if
		}

		#endregion // Configuration Events



		private void OpenUnknownFile(string path, string gamename)
		{
			// FileInfo.Extension keeps the leading dot. For example, "a.dat" gives ".dat", so
			// configured extensions must include the dot, and the comparison is case-sensitive.
			FileInfo fi = new FileInfo(path);
			
			string matchingType = "";

			// Only the DBPF type set is searched. A namespace file is recognized only if a type in
			// that set declares "NAMESPACE" as its type.
			FileType[] types = (FileType[])ConfigManager.Instance.FileTypesCfg.TypeSets["DBPF"];
			if ((types != null) && (types.Length > 0))
			{
				foreach (FileType t in types)
				{
					foreach (string s in t.extensions)
						if (s == fi.Extension)
							matchingType = t.type;
					// The first type with a matching extension wins. A file matching no type is
					// silently not opened.
					if (matchingType != "")
						break;
				} // foreach
			} // if

			if (matchingType == "DBPF")
			{
				OpenFiles(new string[] {path}, gamename);
			}
			else if (matchingType == "NAMESPACE")
			{
				OpenNamespaces(new string[] {path});
			}
		}
	} // frmRalroNo
} // RalroNo.Apps
