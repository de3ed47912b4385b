/*
 * Event handlers that keep a file browser's namespace tree, file list and list context menu in
 * step with its DBPF data. Namespace and file-collection events add or remove tree nodes and
 * attach or detach the per-file handlers. The per-file handlers find the file's tree node by its
 * Tag and swap its icon or its progress prefix. Menu handlers edit the selected entry's deleted,
 * marked and compressed flags. They also run extraction over one file or every loaded file, and
 * hand the current entry to export plug-ins.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DraleRen.Forms;
using RalroNo.Support;
using RalroNo.Plugins;
using RalroNo.DBPF.IO;

namespace RalroNo.Apps
{
	/// <summary>
	/// Summary description for FileBrowser.
	/// </summary>
	public partial class FileBrowser : System.Windows.Forms.UserControl
	{
		private void mnuListExtractFiles_Click(object sender, System.EventArgs e)
		{
			// Shows the extraction options dialog. Only the "export marked" mode does any work;
			// otherwise the user is told that extracting the selection is not supported.
			ExtractFiles frm = new ExtractFiles();
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				if (frm.ExportMarked == false)
				{
					MessageBox.Show(this, "Extraction of selected files is not yet supported.");
				}
				else
				{
					// The batch document stays null unless SaveBatch is set, and it is only
					// touched inside matching SaveBatch checks.
					XmlDocument batch = null;
					if (frm.SaveBatch == true)
					{
						batch = new XmlDocument();
						batch.LoadXml(@"<batch/>");
					}
					ExtractProgress extProgress = null;
					if (frm.ShowProgress == true)
					{
						extProgress = new ExtractProgress();
						extProgress.Show();
					}
					// The dialog's choices are copied into one options object, which is passed
					// unchanged to every ExtractFilesFrom call below.
					ExtractOpts opts = new ExtractOpts();
					opts.Decomp = frm.DecompressAll;
					opts.DirsForTypes = frm.DirsForTypes;
					opts.DirsForGroups = frm.DirsForGroups;
					opts.SaveTGI = frm.SaveTGI;
					opts.MarkedOnly = frm.ExportMarked;
					opts.OutputPath = frm.OutputPath;

					// CrossDBPF walks every file of every namespace; otherwise only the file
					// currently shown (m_curDat) is extracted.
					if (frm.CrossDBPF == true)
					{
						ArrayList failedFiles = new ArrayList();
						foreach (RalroNo.DBPF.IO.DatNamespace ns in datNamespaces)
						{
							foreach (RalroNo.DBPF.IO.DatFile file in ns.DatFiles)
							{
								if (extProgress != null)
								{
									FileInfo fi = new FileInfo(file.Path);
									extProgress.SetDBPFName(fi.Name);
								}
								if (frm.SaveBatch == true)
								{
									XmlAttribute xa = batch.CreateAttribute("gamename");
									xa.Value = file.GameName;
									// The root's attributes are cleared before appending, so
									// during each file's extraction the root carries only that
									// file's gamename.
									batch.DocumentElement.Attributes.RemoveAll();
									batch.DocumentElement.Attributes.Append(xa);
								}
								failedFiles = ExtractFilesFrom(file, batch, extProgress, opts);
							} // foreach (DatFile)
						} // foreach (DatNamespace)
					}
					else
					{
						ArrayList failedFiles = ExtractFilesFrom(m_curDat, batch, extProgress, opts);
					}
					// The progress window is hidden and disposed once all extraction calls return.
					if (extProgress != null)
					{
						extProgress.Hide();
						extProgress.Dispose();
						extProgress = null;
					}
				}
			}
		}
		#region Memberwise additions
		/// <summary>
		/// Toggles the deleted flag of the current entry and recolours its row. The colour depends
		/// on both flags: deleted and marked gives 215,203,201; deleted only gives 215,191,181;
		/// marked only gives 215,215,198; neither gives the window colour with the item style
		/// turned off.
		/// </summary>
		private void mnuListDeletedMARK_Click(object sender, System.EventArgs e)
		{
			if (m_curFile != null)
			{
				mnuListDeletedMARK.Checked = !mnuListDeletedMARK.Checked;
				RalroNo.DBPF.IO.DatFile file = m_curFile.ParentDatFile;
				// The entry is read before Delete/Undelete runs, so the Marked test below uses
				// this earlier copy of the entry.
				RalroNo.DBPF.IO.DatIndexEntry index = file.Index[m_curFile.IndexID];
				ExtendedListItem item = listFiles2.Items[listFiles2.SelectedIndex];
				// Column 8 of the row holds the deleted checkbox.
				ExtendedListSubItem subitem = listFiles2.Items[listFiles2.SelectedIndex].SubItems[8];
				if (mnuListDeletedMARK.Checked == true)
				{
					file.Delete(m_curFile.IndexID);
					if (index.Marked == true)
					{
						item.BgColor = Color.FromArgb(215,203,201);
						item.UseItemStyle = true;
					}
					else
					{
						item.BgColor = Color.FromArgb(215,191,181);
						item.UseItemStyle = true;
					}
				}
				else
				{
					file.Undelete(m_curFile.IndexID);
					if (index.Marked == true)
					{
						item.BgColor = Color.FromArgb(215,215,198);
						item.UseItemStyle = true;
					}
					else
					{
						item.BgColor = SystemColors.Window;
						item.UseItemStyle = false;
					}
				}
				subitem.ControlValue = mnuListDeletedMARK.Checked;
				listFiles2.Invalidate();
			}
			else
			{
				MessageBox.Show(this,"You have not selected any files. Select a file, then try again.","No current file");
				mnuListMark.Enabled = false;
			}
		}
		/// <summary>
		/// Runs each time the list menu opens. It copies the current entry's deleted, marked and
		/// compressed flags into the menu checks, so the click handlers can toggle from the shown
		/// state. With no current file, it unchecks everything and disables the actions.
		/// </summary>
		private void mnuList_Popup(object sender, System.EventArgs e)
		{
			if (m_curFile != null)
			{
				RalroNo.DBPF.IO.DatFile file = m_curFile.ParentDatFile;
				RalroNo.DBPF.IO.DatIndexEntry index = file.Index[m_curFile.IndexID];

				mnuListDeletedMARK.Checked = index.Deleted;
				mnuListMarkMARK.Checked = index.Marked;
				mnuListCompressed.Checked = index.Compressed;
				mnuListMark.Enabled = true;
				mnuListDelete.Enabled = true;
				mnuListCompressed.Enabled = true;
			}
			else
			{
				mnuListDeletedMARK.Checked = false;
				mnuListMarkMARK.Checked = false;
				mnuListCompressed.Checked = false;
				mnuListMark.Enabled = false;
				mnuListDelete.Enabled = false;
				mnuListCompressed.Enabled = false;
			}
		}
		/// <summary>
		/// Toggles the compressed flag in three places: the index entry, column 6 of the selected
		/// row, and the sub-file object's IFileStats.IsCompressed.
		/// </summary>
		private void mnuListCompressed_Click(object sender, System.EventArgs e)
		{
			if (m_curFile != null)
			{
				mnuListCompressed.Checked = !mnuListCompressed.Checked;
				RalroNo.DBPF.IO.DatFile file = m_curFile.ParentDatFile;
				RalroNo.DBPF.IO.DatIndexEntry index = file.Index[m_curFile.IndexID];
				index.Compressed = mnuListCompressed.Checked;
				// The modified entry is stored back through the indexer, so the change reaches the
				// file's index and not only the local copy.
				file.Index[m_curFile.IndexID] = index;
				ExtendedListSubItem subitem = listFiles2.Items[listFiles2.SelectedIndex].SubItems[6];
				subitem.ControlValue = mnuListCompressed.Checked;
				((RalroNo.DBPF.IO.IFileStats)m_curFile.FileObject).IsCompressed = mnuListCompressed.Checked;
				m_curFile.Change();
				listFiles2.Invalidate();
			}
			else
			{
				MessageBox.Show(this,"You have not selected any files. Select a file, then try again.","No current file");
				mnuListMark.Enabled = false;
			}
		}
		private void mnuListSearch_Click(object sender, System.EventArgs e)
		{
			SearchFiles();
		}
		/// <summary>
		/// Marks every selected row. Each row's TGI strings (columns 10–13) are looked up in the
		/// current file so the matching entry can be flagged in the index.
		/// </summary>
		private void mnuListMarkSel_Click(object sender, System.EventArgs e)
		{
			ExtendedListItemCollection items = listFiles2.SelectedItems;
			listFiles2.BeginUpdate();
			foreach (ExtendedListItem item in items)
			{
				item.SubItems[7].ControlValue = true;
				item.UseItemStyle = true;
				string typeid = (string)item.SubItems[10].Value;
				string groupid = (string)item.SubItems[11].Value;
				string instanceid = (string)item.SubItems[12].Value;
				string subinstanceid = (string)item.SubItems[13].Value;
				RalroNo.DBPF.IO.TGIEntry tgi = RalroNo.DBPF.IO.TGIEntry.FromStrings(typeid, groupid, instanceid, subinstanceid);
				// Only type, group and instance take part in the search, although the subinstance
				// column is parsed too. FindFirst returns the first entry matching those three
				// IDs.
				RalroNo.DBPF.IO.DatFindFileCriteria find = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
				find.TypeID = tgi.TypeID;
				find.GroupID = tgi.GroupID;
				find.InstanceID = tgi.InstanceID;
				find.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID;
				RalroNo.DBPF.IO.DatIndexEntry index = m_curDat.FindFirst(find);
				m_curDat.Mark(m_curDat.Files[index.SubFileID].IndexID);	// index is a copy of the entry
				// Marked rows use 215,215,198, or 215,203,201 when the entry is also deleted, the
				// same colours mnuListDeletedMARK_Click uses.
				if (index.Deleted == true)
					item.BgColor = Color.FromArgb(215,203,201);
				else
					item.BgColor = Color.FromArgb(215,215,198);
			}
			listFiles2.EndUpdate();
		}
		private void mnuListFilter_Click(object sender, System.EventArgs e)
		{
			FilterFiles();
		}
		private void mnuProperties_Click(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region Namespace interaction
		/// <summary>
		/// Gives the current namespace's node image 1 and every other top-level node image 0. Each
		/// node's Tag holds its DatNamespace.
		/// </summary>
		private void namespaces_CurrentChanged(object sender, RalroNo.DBPF.IO.DatNamespaceCollectionEventArgs e)
		{
			TreeNodeCollection nodes = treeNamespace.Nodes;
			RalroNo.DBPF.IO.DatNamespace ns = e.Namespace;
			for(int i=0;i<nodes.Count;i++)
			{
				TreeNode node = nodes[i];
				if (ns == (RalroNo.DBPF.IO.DatNamespace)node.Tag)
				{
					node.SelectedImageIndex = 1;
					node.ImageIndex = 1;
				}
				else
				{
					node.SelectedImageIndex = 0;
					node.ImageIndex = 0;
				}
			}
		}
		/// <summary>
		/// Adds a tree node for a new namespace and subscribes to its file collection.
		/// namespaces_NamespaceRemoved undoes both steps.
		/// </summary>
		private void namespaces_NamespaceAdded(object sender, RalroNo.DBPF.IO.DatNamespaceCollectionEventArgs e)
		{
			TreeNode newNS = new TreeNode();
			RalroNo.DBPF.IO.DatNamespace ns = e.Namespace;
			newNS.Text = ns.Name;
			newNS.Tag = ns;
			ns.DatFiles.FileAdded += new RalroNo.DBPF.IO.DatFileCollectionEventHandler(DatFiles_FileAdded);
			ns.DatFiles.FileRemoved += new RalroNo.DBPF.IO.DatFileCollectionEventHandler(DatFiles_FileRemoved);
			if (datNamespaces.Current == ns)
			{
				newNS.SelectedImageIndex = 1;
				newNS.ImageIndex = 1;
			}
			else
			{
				newNS.SelectedImageIndex = 0;
				newNS.ImageIndex = 0;
			}
			treeNamespace.Nodes.Add(newNS);
		}
		private void namespaces_NamespaceRemoved(object sender, RalroNo.DBPF.IO.DatNamespaceCollectionEventArgs e)
		{
			TreeNodeCollection nodes = treeNamespace.Nodes;
			RalroNo.DBPF.IO.DatNamespace ns = e.Namespace;
			// Removing a freshly created delegate works because delegates compare equal by target
			// and method, so the handlers added in namespaces_NamespaceAdded are detached.
			ns.DatFiles.FileAdded -= new RalroNo.DBPF.IO.DatFileCollectionEventHandler(DatFiles_FileAdded);
			ns.DatFiles.FileRemoved -= new RalroNo.DBPF.IO.DatFileCollectionEventHandler(DatFiles_FileRemoved);
			for(int i=0;i<nodes.Count;i++)
			{
				if (ns == (RalroNo.DBPF.IO.DatNamespace)(nodes[i].Tag))
				{
					// Stops after the first match, so only one node per namespace is removed.
					nodes.RemoveAt(i);
					break;
				}
			}
		}
		#endregion

		#region DatFiles interaction
		/// <summary>
		/// Subscribes to every lifecycle and progress event of the added file, then adds a child
		/// node under its namespace's node. The file name becomes the node text and the DatFile
		/// becomes the node Tag. These Tags are what all the DatFile_* handlers below search for.
		/// </summary>
		private void DatFiles_FileAdded(object sender, RalroNo.DBPF.IO.DatFileCollectionEventArgs e)
		{
			TreeNodeCollection nodes = treeNamespace.Nodes;
			RalroNo.DBPF.IO.DatNamespace ns = e.Namespace;
			RalroNo.DBPF.IO.DatFile file = e.File;
			file.Disconnected += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Disconnected);
			file.Connected += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Connected);
			file.Saving += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Saving);
			file.Saved += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Saved);
			file.Loading += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Loading);
			file.Loaded += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Loaded);
			file.Closing += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Closing);
			file.Closed += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Closed);
			file.ProgressChanged += new RalroNo.DBPF.IO.DatFileProgressEventHandler(DatFile_ProgressChanged);
			file.HeaderLoadingStarted += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_HeaderLoadingStarted);
			file.HeaderLoadingEnded += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_HeaderLoadingEnded);
			file.IndexLoadingStarted += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_IndexLoadingStarted);
			file.IndexLoadingEnded += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_IndexLoadingEnded);
			file.DirectoryLoadingStarted += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_DirectoryLoadingStarted);
			file.DirectoryLoadingEnded += new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_DirectoryLoadingEnded);
			for(int i=0;i<nodes.Count;i++)
			{
				if (ns == (RalroNo.DBPF.IO.DatNamespace)(nodes[i].Tag))
				{
					TreeNode child = new TreeNode();
					FileInfo info = new FileInfo(file.Path);
					child.Text = info.Name;
					child.Tag = file;
					child.SelectedImageIndex = 4;
					// Image 3 when idle and 4 when selected is the normal pair, which
					// DatFile_Connected, DatFile_Saved and DatFile_Loaded restore.
					child.ImageIndex = 3;
					nodes[i].Nodes.Add(child);
					nodes[i].Expand();
					// A file that is not loaded yet gets image 7, the same one DatFile_Loading
					// sets.
					if (!file.IsLoaded)
						child.SelectedImageIndex = child.ImageIndex = 7;
				}
			}
		}
		/// <summary>
		/// Detaches every handler attached in DatFiles_FileAdded, then removes the file's tree
		/// node.
		/// </summary>
		private void DatFiles_FileRemoved(object sender, RalroNo.DBPF.IO.DatFileCollectionEventArgs e)
		{
			TreeNodeCollection nodes = treeNamespace.Nodes;
			RalroNo.DBPF.IO.DatNamespace ns = e.Namespace;
			RalroNo.DBPF.IO.DatFile file = e.File;
			file.Disconnected -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Disconnected);
			file.Connected -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Connected);
			file.Saving -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Saving);
			file.Saved -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Saved);
			file.Loading -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Loading);
			file.Loaded -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Loaded);
			file.Closing -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Closing);
			file.Closed -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_Closed);
			file.ProgressChanged -= new RalroNo.DBPF.IO.DatFileProgressEventHandler(DatFile_ProgressChanged);
			file.HeaderLoadingStarted -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_HeaderLoadingStarted);
			file.HeaderLoadingEnded -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_HeaderLoadingEnded);
			file.IndexLoadingStarted -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_IndexLoadingStarted);
			file.IndexLoadingEnded -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_IndexLoadingEnded);
			file.DirectoryLoadingStarted -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_DirectoryLoadingStarted);
			file.DirectoryLoadingEnded -= new RalroNo.DBPF.IO.DatFileEventHandler(DatFile_DirectoryLoadingEnded);
			// If the removed file is the one being shown, the list is emptied and m_curDat is
			// cleared before the node goes away.
			if (file == m_curDat)
			{
				m_curDat = null;
				listFiles2.BeginUpdate();
				listFiles2.Items.Clear();
				listFiles2.EndUpdate();
			}
			for(int i=0;i<nodes.Count;i++)
			{
				if (ns == (RalroNo.DBPF.IO.DatNamespace)(nodes[i].Tag))
				{
					TreeNodeCollection children = nodes[i].Nodes;
					for(int j=0;j<children.Count;j++)
					{
						if (file == (RalroNo.DBPF.IO.DatFile)(children[j].Tag))
						{
							// The Tag and child nodes are cleared before removal, and the method
							// returns at once because a file has at most one node here.
							children[j].Tag = null;
							children[j].Nodes.Clear();
							children.RemoveAt(j);
							return;
						}
					}
				}
			}
		}
		/// <summary>
		/// The Closing, Closed, Disconnected, Connected, Saving, Saved, Loading and Loaded handlers
		/// all scan namespace nodes and their direct children for the node tagged with the event's
		/// file, then change its image. Closing uses 9, Closed 10, Disconnected 5, Saving 8 and
		/// Loading 7; the others restore 3/4.
		/// </summary>
		private void DatFile_Closing(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			RalroNo.DBPF.IO.DatFile file = e.Dat;
			foreach(TreeNode nsnode in treeNamespace.Nodes)
			{
				foreach(TreeNode child in nsnode.Nodes)
				{
					if (child.Tag == file)
					{
						child.ImageIndex = 9;
						child.SelectedImageIndex = 9;
						break;
					}
				}
			}
		}
		/// <summary>
		/// Besides setting image 10, closing clears the node's children, the file list, the text
		/// and hex viewers, and any extra viewer tabs.
		/// </summary>
		private void DatFile_Closed(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			RalroNo.DBPF.IO.DatFile file = e.Dat;
			foreach(TreeNode nsnode in treeNamespace.Nodes)
			{
				foreach(TreeNode child in nsnode.Nodes)
				{
					if (child.Tag == file)
					{
						child.ImageIndex = 10;
						child.SelectedImageIndex = 10;
						child.Nodes.Clear();
						listFiles2.Items.Clear();
						listFiles2.Invalidate();
						rtfASCII.Text = "";
						hexEd.Load(new byte[0]);
						if (tabsViewers.TabPages.Count > 2)
						{
							// The index is not advanced: each RemoveAt(2) shifts the next tab
							// down, so the loop leaves only the first two tabs.
							for(int i = 2;i < tabsViewers.TabPages.Count;)
								tabsViewers.TabPages.RemoveAt(i);
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// The three loading phases show a popup message while they run. DoEvents lets the popup
		/// paint before the loading work continues on this thread.
		/// </summary>
		private void DatFile_HeaderLoadingStarted(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			PopupMessage.Show(ParentForm, "Loading DBPF file header...");
			Application.DoEvents();
		}
		private void DatFile_HeaderLoadingEnded(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			PopupMessage.Unshow();
		}
		private void DatFile_IndexLoadingStarted(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			PopupMessage.Show(ParentForm, "Loading DBPF file index...");
			Application.DoEvents();
		}
		private void DatFile_IndexLoadingEnded(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			PopupMessage.Unshow();
			Application.DoEvents();
		}
		private void DatFile_DirectoryLoadingStarted(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			PopupMessage.Show(ParentForm, "Loading DBPF file compression directory...");
			Application.DoEvents();
		}
		private void DatFile_DirectoryLoadingEnded(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			PopupMessage.Unshow();
			Application.DoEvents();
		}
		private void DatFile_Disconnected(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			RalroNo.DBPF.IO.DatFile file = e.Dat;
			foreach(TreeNode nsnode in treeNamespace.Nodes)
			{
				foreach(TreeNode child in nsnode.Nodes)
				{
					if (child.Tag == file)
					{
						child.ImageIndex = 5;
						child.SelectedImageIndex = 5;
						break;
					}
				}
			}
		}
		private void DatFile_Connected(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			RalroNo.DBPF.IO.DatFile file = e.Dat;
			foreach(TreeNode nsnode in treeNamespace.Nodes)
			{
				foreach(TreeNode child in nsnode.Nodes)
				{
					if (child.Tag == file)
					{
						child.ImageIndex = 3;
						child.SelectedImageIndex = 4;
						break;
					}
				}
			}
		}
		private void DatFile_Saving(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			RalroNo.DBPF.IO.DatFile file = e.Dat;
			foreach(TreeNode nsnode in treeNamespace.Nodes)
			{
				foreach(TreeNode child in nsnode.Nodes)
				{
					if (child.Tag == file)
					{
						child.ImageIndex = 8;
						child.SelectedImageIndex = 8;
						break;
					}
				}
			}
		}
		private void DatFile_Saved(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			RalroNo.DBPF.IO.DatFile file = e.Dat;
			foreach(TreeNode nsnode in treeNamespace.Nodes)
			{
				foreach(TreeNode child in nsnode.Nodes)
				{
					if (child.Tag == file)
					{
						child.ImageIndex = 3;
						child.SelectedImageIndex = 4;
						break;
					}
				}
			}
		}
		/// <summary>
		/// m_loadingDats counts files being loaded at once. The first Loading sets
		/// frmRalroNo.UpdateInterval to 1000, and the matching last Loaded sets it back to 100.
		/// </summary>
		private void DatFile_Loading(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			if (m_loadingDats == 0)
				frmRalroNo.UpdateInterval = 1000;
			m_loadingDats++;
			RalroNo.DBPF.IO.DatFile file = e.Dat;
			foreach(TreeNode nsnode in treeNamespace.Nodes)
			{
				foreach(TreeNode child in nsnode.Nodes)
				{
					if (child.Tag == file)
					{
						child.ImageIndex = 7;
						child.SelectedImageIndex = 7;
						break;
					}
				}
			}
		}
		private void DatFile_Loaded(object sender, RalroNo.DBPF.IO.DatFileEventArgs e)
		{
			// The counter is only decremented while above zero, so a Loaded without a matching
			// Loading cannot push it negative.
			if (m_loadingDats > 0)
			{
				m_loadingDats--;
				if (m_loadingDats == 0)
					frmRalroNo.UpdateInterval = 100;
			}
			RalroNo.DBPF.IO.DatFile file = e.Dat;
			foreach(TreeNode nsnode in treeNamespace.Nodes)
			{
				foreach(TreeNode child in nsnode.Nodes)
				{
					if (child.Tag == file)
					{
						child.ImageIndex = 3;
						child.SelectedImageIndex = 4;
						string nodeText = child.Text;
						// Strips a progress prefix written by DatFile_ProgressChanged. Its "D3"
						// format always yields three digits, so "045%: name" has ':' at index 4,
						// and Substring(6) leaves "name".
						if (nodeText.Length > 5 && nodeText[4] == ':')
							nodeText = nodeText.Substring(6,nodeText.Length-6);
						child.Text = nodeText;
						break;
					}
				}
			}
		}
		/// <summary>
		/// Prefixes the file's node text with a percentage. Redraws are throttled by size: above
		/// 10000 steps only every 5000th step updates, above 1000 every 1000th, otherwise every
		/// 100th. The final step (Progress &gt;= MaxProgress) always updates.
		/// </summary>
		private void DatFile_ProgressChanged(object sender, RalroNo.DBPF.IO.DatFileProgressEventArgs e)
		{
			RalroNo.DBPF.IO.DatFile file = e.Dat;
			if (e.Progress < e.MaxProgress)
			{
				if (e.MaxProgress > 10000)
				{
					if ((e.Progress % 5000) != 0)
						return;
				}
				else if (e.MaxProgress > 1000)
				{					
					if ((e.Progress % 1000) != 0)
						return;
				}
				else
				{
					if ((e.Progress % 100) != 0)
						return;
				}
			}
			foreach(TreeNode nsnode in treeNamespace.Nodes)
			{
				foreach(TreeNode child in nsnode.Nodes)
				{
					if (child.Tag == file)
					{
						string nodeText = child.Text;
						int ndx = nodeText.IndexOf(":");
						// Any earlier prefix up to ": " is removed first, so prefixes never stack.
						if (ndx > 0)
							nodeText = nodeText.Substring(ndx+2,nodeText.Length-(ndx+2));
						// For example, Progress 2500 of MaxProgress 20000 passes the 5000 filter?
						// No: 2500 % 5000 is not 0, so it returns. Progress 5000 gives 25, shown
						// as "025%: name".
						int pcompl = (int)(((double)e.Progress / (double)e.MaxProgress) * 100.0);
						nodeText = pcompl.ToString("D3") + "%: " + nodeText;
						child.Text = nodeText;
						break;
					}
				}
			}			
		}
		/// <summary>
		/// Removes a "…: " progress prefix from the file's node text, leaving the bare name.
		/// </summary>
		private void ResetProgress(RalroNo.DBPF.IO.DatFile file)
		{
			foreach(TreeNode nsnode in treeNamespace.Nodes)
			{
				foreach(TreeNode child in nsnode.Nodes)
				{
					if (child.Tag == file)
					{
						string nodeText = child.Text;
						int ndx = nodeText.IndexOf(":");
						if (ndx > 0)
							nodeText = nodeText.Substring(ndx+2,nodeText.Length-(ndx+2));
						child.Text = nodeText;
						break;
					}
				}
			}			
		}
		/// <summary>
		/// Like DatFile_ProgressChanged, but with finer throttling (every 1000th, 100th or 10th
		/// step). With percent false the raw count is shown, as in "250: name". When prog reaches
		/// maxProg, the prefix is only stripped and none is written.
		/// </summary>
		private void UpdateProgress(RalroNo.DBPF.IO.DatFile file, int prog, int maxProg, bool percent)
		{
			if (prog < maxProg)
			{
				if (maxProg > 10000)
				{
					if ((prog % 1000) != 0)
						return;
				}
				else if (maxProg > 1000)
				{					
					if ((prog % 100) != 0)
						return;
				}
				else if ((prog % 10) != 0)
					return;
			}
			foreach(TreeNode nsnode in treeNamespace.Nodes)
			{
				foreach(TreeNode child in nsnode.Nodes)
				{
					if (child.Tag == file)
					{
						string nodeText = child.Text;
						int ndx = nodeText.IndexOf(":");
						if (ndx > 0)
							nodeText = nodeText.Substring(ndx+2,nodeText.Length-(ndx+2));
						if (prog < maxProg)
						{
							int pcompl = prog;
							if (percent == true)
							{
								// For example, prog 40 of maxProg 200 with percent true gives 20,
								// shown as "20%: name", without the zero padding DatFile_Loaded
								// looks for.
								pcompl = (int)(((double)prog / (double)maxProg) * 100.0);
								nodeText = pcompl.ToString() + "%: " + nodeText;
							}
							else
							{
								nodeText = pcompl.ToString() + ": " + nodeText;
							}
						}
						child.Text = nodeText;
						break;
					}
				}
			}			
		}
		/// <summary>
		/// Fills column 15 of every row with its sub-file's InternalTag and shows a progress popup
		/// per row. A sub-file that was not loaded is loaded only for the read and unloaded again,
		/// so its load state is left as it was.
		/// </summary>
		private void mnuListExtractTags_Click(object sender, System.EventArgs e)
		{
			bool wasLoaded = false;
			for(int i=0;i<listFiles2.Items.Count;i++)
			{
				ExtendedListItem item = listFiles2.Items[i];
				string filedesc = item.SubItems[10].Value+" "+item.SubItems[11].Value+" "+item.SubItems[12].Value+" "+item.SubItems[13].Value;
				PopupProgress.Display("Extracting Internal Names/Tags","popup_search.png","Scanning:", filedesc, listFiles2.Items.Count, i);
				ListItemTag itemInfo = (ListItemTag)item.Tag;
				// Rows whose Tag holds DatIndexEntry.Empty are skipped.
				if (itemInfo.IndexEntry != RalroNo.DBPF.IO.DatIndexEntry.Empty)
				{
					RalroNo.DBPF.IO.DatSubFile file = itemInfo.SubFile;
					wasLoaded = file.IsLoaded;
					if (wasLoaded == false)
						file.Load();
					item.SubItems[15].Value = file.InternalTag;
					if (wasLoaded == false)
						file.Unload();
				}
			}
			PopupProgress.Remove();
		}
		/// <summary>
		/// Rebuilds the Export submenu with one item per export filter that PluginManager returns
		/// for this game name and TGI. Each item's Tag is the plug-in stub read by tmi_Click. The
		/// submenu is hidden when there are no matches.
		/// </summary>
		private void FindFilters(string gamename, TGIEntry tgi)
		{
			ArrayList plugins = PluginManager.Instance.GetExportFilters(gamename, tgi);
			mnuListExport.MenuItems.Clear();
			foreach(RalroNoPluginStub plugin in plugins)
			{
				TaggedMenuItem newItem = new TaggedMenuItem();
				newItem.Text = plugin.PluginDesc.Name;
				newItem.Tag = plugin;
				newItem.Click += new EventHandler(tmi_Click);
				mnuListExport.MenuItems.Add(newItem);
			}
			if (mnuListExport.MenuItems.Count > 0)
				mnuListExport.Visible = true;
			else
				mnuListExport.Visible = false;
		}
		/// <summary>
		/// Gives the chosen plug-in the namespaces, current file, current namespace and application
		/// base path. Export filters are then configured and, if allowed, given the current entry's
		/// file object as the only file to export.
		/// </summary>
		private void tmi_Click(object sender, EventArgs e)
		{
			MenuEventArgs args = (MenuEventArgs)e;
			RalroNoPluginStub stub = (RalroNoPluginStub)(args.Item.Tag);
			IRalroNoPlugin plugin = (IRalroNoPlugin)stub.PluginInst;
			plugin.AllNamespaces = datNamespaces;
			plugin.CurrentDBPF = m_curDat;
			plugin.CurrentNamespace = m_curSpace;
			plugin.BasePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
			if (stub.PluginDesc.Type.ToUpper() == "EXPORTFILTER")
			{
				IRalroNoExportFilter filter = (IRalroNoExportFilter)stub.PluginInst;
				FilterResult fr = filter.ConfigureFilter();
				// Skipped and Canceled drop the plug-in instance. Failure returns but keeps it.
				// Closed and Success go on to export, and any other result stops here.
				if (fr == FilterResult.Skipped)
				{
					stub.ClearInstance();
					return;
				}
				else if (fr == FilterResult.Canceled)
				{
					stub.ClearInstance();
					return;
				}
				else if (fr == FilterResult.Failure)
				{
					return;
				}
				else if (fr == FilterResult.Closed)
				{
				}
				else if (fr == FilterResult.Success)
				{
					// do nothing
				}
				else
				{
					return;
				}
				filter.FilesToExport = new RalroNo.DBPF.IO.Unknown[1]{(RalroNo.DBPF.IO.Unknown)(m_curFile.FileObject)};
				fr = filter.Export();
			}
		}
		#endregion
	} // class FileBrowser

	#region class ProgressEventArgs (inherits EventArgs)
	/// <summary>
	/// Carries a current and a maximum progress value, fixed at construction.
	/// </summary>
	public class ProgressEventArgs : System.EventArgs
	{
		int m_cur;
		int m_max;

		/// <summary>
		/// Creates a new instance of a Progress event argument.
		/// </summary>
		/// <param name="cur">Current progress.</param>
		/// <param name="max">Maximum progress.</param>
		public ProgressEventArgs(int cur, int max)
		{
			m_cur = cur;
			m_max = max;
		}
		
		/// <summary>
		/// The current progress as entered into the constructor.
		/// </summary>
		public int Current
		{
			get { return m_cur; }
		}
		/// <summary>
		/// The maximum progress as entered into the constructor.
		/// </summary>
		public int Max
		{
			get { return m_max; }
		}
	}
	#endregion

	#region struct ListItemTag
	/// <summary>
	/// Pairs a list row's sub-file with its index entry. It is stored in each row's Tag, and
	/// mnuListExtractTags_Click reads it back with a cast.
	/// </summary>
	public struct ListItemTag
	{
		public RalroNo.DBPF.IO.DatSubFile SubFile;
		public RalroNo.DBPF.IO.DatIndexEntry IndexEntry;
		public ListItemTag(RalroNo.DBPF.IO.DatSubFile subFile, RalroNo.DBPF.IO.DatIndexEntry indexEntry)
		{
			SubFile = subFile;
			IndexEntry = indexEntry;
		}
	} // struct ListItemTag
	#endregion
} // namespace RalroNo.Apps
