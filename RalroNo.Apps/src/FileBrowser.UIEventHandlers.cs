/*
 * Handlers for the file browser's menus and its file list act on shared state: the current
 * namespace (m_curSpace), the current DBPF archive (m_curDat), the tree node selected in the
 * namespace tree, and the loaded subfile (m_curFile). Selecting a list row resolves its TGI
 * strings to an index entry in m_curDat, loads that subfile into the hex and ASCII views, and
 * builds one tab per viewer plugin. The menu handlers create, save, close and extract archives and
 * namespaces, and they mark, delete and restore entries. Each change goes to the DatFile first and
 * is then mirrored into the list's checkbox columns 7 (marked) and 8 (deleted). Plugin tabs always
 * start at index 2, after the two fixed tabs.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Xml;
using RalroNo.DBPF.IO;
using RalroNo.Support;
using DraleRen.Forms;
using RalroNo.Plugins;

namespace RalroNo.Apps
{
	public partial class FileBrowser : System.Windows.Forms.UserControl
	{
		#region UI Event Handlers
		/// <summary>
		/// Runs whenever the list selection changes. The viewers always show SelectedItems[0]. If
		/// no row is selected or there is no current archive, the views are cleared instead.
		/// </summary>
		private void listFiles2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listFiles2.SelectedItems.Count > 0 && m_curDat != null)
			{
				// The archive is connected before FindFirst and the subfile load below read from
				// it.
				m_curDat.Connect();

				ExtendedListItem li = listFiles2.SelectedItems[0];

				// Columns 10 to 13 hold the type, group, instance and resource IDs as strings, and
				// are parsed back into a TGIEntry on the next lines.
				string strType	 = (string)(li.SubItems[10].Value);
				string strGroup	 = (string)(li.SubItems[11].Value);
				string strInst	 = (string)(li.SubItems[12].Value);
				string strRes	 = (string)(li.SubItems[13].Value);
				
				lblTGIType.Text		= strType;
				lblTGIGroup.Text	= strGroup;
				lblTGIInstance.Text = strInst;
				lblTGIResource.Text = strRes;
				
				TGIEntry tgi		= TGIEntry.FromStrings(strType, strGroup, strInst, strRes);
                
				// find matching .dat
				DatFindFileCriteria criteria = DatFindFileCriteria.Empty;
				criteria.TypeID		= tgi.TypeID;
				criteria.GroupID	= tgi.GroupID;
				criteria.InstanceID	= tgi.InstanceID;
				criteria.ResourceID	= tgi.ResourceID;
				// With all four flags set, an entry must match on every ID, not just on type or
				// group.
				criteria.TGIMethod	= TGIMethodFlags.TypeID | TGIMethodFlags.GroupID | TGIMethodFlags.InstanceID | TGIMethodFlags.ResourceID;
				
				DatIndexEntry ie = m_curDat.FindFirst(criteria);
				// DatIndexEntry.Empty is the no-match result, for example when the entry was
				// removed from the archive after the list was filled.
				if(ie != DatIndexEntry.Empty)
				{
					// get the file and attempt to load it.
					try
					{
						DatSubFile file = m_curDat.Files[ie.SubFileID];
						
						// 4194304 bytes is 4 MiB. Choosing No returns before the old file is
						// unloaded or any tab is removed, so the previous view stays intact.
						if(ie.RealSize > 4194304)
						{
                                 DialogResult dr = 
                                  MessageBox.Show(this, "The file you are loading is larger than 1 megabytes in size.\nLoading may take a long time. Do you wish to continue?", "Continue Loading?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                 if(dr == DialogResult.No)
                                     return;
						}
						int curIndex = this.tabsViewers.SelectedIndex;
						if(this.tabsViewers.TabPages.Count > 2)
						{
							// The index is never incremented: RemoveAt shifts later pages down, so
							// the loop removes page 2 until only the two fixed tabs are left.
							// ClearInstance is called on each page's stub before its page goes.
							for(int i=2; i<this.tabsViewers.TabPages.Count; )
							{
								RalroNoPluginStub stub = (RalroNoPluginStub)this.tabsViewers.TabPages[i].Tag;
								stub.ClearInstance();
								this.tabsViewers.TabPages.RemoveAt(i);
							}
						}

						// The previous subfile is unloaded before m_curFile is replaced, so only
						// the selected subfile stays loaded.
						if(m_curFile != null)
							m_curFile.Unload();

						m_curFile = file;
						mnuListMarkMARK.Enabled = true;
						mnuListDeletedMARK.Enabled = true;
						// The Mark and Deleted menu checks are set from the archive's state for
						// this subfile, not from the list columns.
						mnuListMarkMARK.Checked = GetMarkedState(m_curFile);
						mnuListDeletedMARK.Checked = GetRemovedState(m_curFile);

						// If the typed Load fails, the error is logged and LoadUnknown is used
						// instead, so the raw hex and ASCII views still work for the file.
						try
						{
							m_curFile.Load();
						}
						catch(Exception ex)
						{
							Debug.WriteLine(ex.Message);
							Debug.WriteLine(ex.StackTrace);
							frmRalroNo.LogError(ex, false, false, null);
                            m_curFile.LoadUnknown();
						}
						// Column 15 receives the subfile's InternalTag, which is only known after
						// a load.
						li.SubItems[15].Value = m_curFile.InternalTag;

						// The explicit cast requires FileObject to be an Unknown or null; any
						// other type throws, and the outer catch wraps that exception.
						Unknown uknFile = (Unknown)m_curFile.FileObject;
						if(uknFile != null)
						{
							// The ASCII view gets a copy in which bytes 0x00 and 0x80 become '.',
							// while the hex editor gets the unmodified RawData. For example, bytes
							// 41 00 42 show as "A.B".
							byte[] temp = new byte[uknFile.RawData.Length];
							for(int i=0; i<temp.Length; i++)
							{
								temp[i] = uknFile.RawData[i];

								if(temp[i] == 0x00 || temp[i] == 0x80)
									temp[i] = 0x2E;
							}	

							hexEd.Load(uknFile.RawData);
							rtfASCII.Text = System.Text.Encoding.ASCII.GetString(temp);
							temp = null;

							// The text view is editable only when the file's type description
							// allows text editing; without a description it stays read-only.
							if(m_curFile.FileTypeDesc != null)
								rtfASCII.ReadOnly = !m_curFile.FileTypeDesc.TextEditable;
							else
								rtfASCII.ReadOnly = true;
						}

						// Get a list of viewer plugins for this file.
						ArrayList arr = PluginManager.Instance.GetViewers(m_curDat.GameName, tgi);

						// Each stub whose PluginInst is null is skipped with a debug message and
						// gets no tab.
						foreach(RalroNoPluginStub stub in arr)
						{
							if(stub.PluginInst != null)
							{
								try
								{
									TabPage page = new TabPage(stub.PluginDesc.Name);
								
									// One plugin instance is cast to IRalroNoPlugin, IRalroNoViewer
									// and UserControl, so a viewer must implement all three;
									// otherwise the cast throws into the catch below.
									IRalroNoPlugin plugin = (IRalroNoPlugin)stub.PluginInst;
									// The plugin receives the archive, the current namespace, all
									// namespaces and the application base path before SelectedFile
									// is set on it as a viewer.
									plugin.CurrentDBPF		= m_curDat;
									plugin.CurrentNamespace = m_curSpace;
									plugin.AllNamespaces	= datNamespaces;
									plugin.BasePath			= AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

									IRalroNoViewer viewer= (IRalroNoViewer)stub.PluginInst;
									viewer.SelectedFile	= m_curFile;

									UserControl ctl		= (UserControl)stub.PluginInst;
									ctl.Dock = System.Windows.Forms.DockStyle.Fill;
									page.Controls.Add(ctl);

									// The stub is kept in page.Tag, so that clearing the tabs
									// later can call ClearInstance on it.
									page.Tag = stub;
									// The page title set from PluginDesc.Name at construction is
									// replaced by the running plugin's own PluginName.
									page.Text = plugin.PluginName;
									this.tabsViewers.TabPages.Add(page);
								}
								catch(Exception ex)
								{
									// A failing plugin is only logged, and the loop goes on to the
									// next viewer.
									Debug.WriteLine("Error initializing plugin:");
									Debug.WriteLine(ex.Message);
									Debug.WriteLine(ex.StackTrace);
									frmRalroNo.LogError(ex, false, false, null);
								}
							}
							else
								Debug.WriteLine("Error loading plugin...");
						}

						// The tab chosen before the switch is selected again if it still exists.
						// For example, index 3 survives only if at least two plugin tabs were
						// added.
						if(curIndex < this.tabsViewers.TabPages.Count)
							this.tabsViewers.SelectedIndex = curIndex;
                        
						// Filters are looked up by game name and the found entry's TGI, after the
						// viewers are in place.
						FindFilters(m_curDat.GameName, ie.TGI);
						listFiles2.Focus();

					}
					catch(Exception err)
					{
						// Any failure above, including a thrown cast, leaves the event handler as
						// a new Exception carrying the original as InnerException.
						throw new Exception("Error loading file. Check inner exception.", err);
					}

				}
				else
					MessageBox.Show(this, "Unable to find requested file. It may have been deleted from the DBPF.", "File missing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				// The reference is only dropped here, without calling Unload, and a garbage
				// collection is then forced.
				m_curFile = null;
				rtfASCII.Text = "";
				GC.Collect();
			}
		}

		/// <summary>
		/// Does nothing unless a namespace is current; the new archive is added to that namespace's
		/// DatFiles.
		/// </summary>
		private void mnuDBPFFilesCreate_Click(object sender, System.EventArgs e)
		{
			if(m_curSpace != null)
			{
				CreateDBPFOpts dialog = new CreateDBPFOpts();
				if(dialog.ShowDialog(this) == DialogResult.OK)
				{
					DatFile d = new DatFile();
					// The third argument is 1 or 0 depending on UseVer11. The fourth argument is
					// the LONG or SHORT index subtype only when UseVer11 is set, and 0 otherwise.
					d.Create(dialog.Filename, 1, dialog.UseVer11 ? 1 : 0, dialog.UseVer11 ? (dialog.UseNewIndex ? (uint)DatIndexSubType.LONG : (uint)DatIndexSubType.SHORT) :0u);
					
					m_curSpace.DatFiles.Add(d);
				}
			}
		}

		/// <summary>
		/// Saves the archive under its current path, showing a popup message while the save runs.
		/// </summary>
		private void mnuDBPFFilesSave_Click(object sender, System.EventArgs e)
		{
			if(m_curDat != null && m_curDat.State != DatFileStates.Closed)
			{
                PopupMessage.Show(this.ParentForm, "Saving DBPF archive...");
                m_curDat.Save();
                PopupMessage.Unshow();
            }
		}

		private void mnuDBPFFilesSaveAs_Click(object sender, System.EventArgs e)
		{
			if(m_curDat != null && m_curDat.State != DatFileStates.Closed)
			{
                String filter = "DBPF Data File (*.dat)|*.dat|";
                String def = "dat";
                Int32 defIndex = 1;

                // The filter list comes from the "DBPF" type set in the configuration; without
                // one, only the built-in *.dat entry is offered.
                RalroNo.Apps.Configuration.FileType[] fts = (RalroNo.Apps.Configuration.FileType[])RalroNo.Apps.Configuration.ConfigManager.Instance.FileTypesCfg.TypeSets["DBPF"];

                if (fts != null && fts.Length > 0)
                {
                    filter = "";
                    int i = 0;
                    foreach (Apps.Configuration.FileType ft in fts)
                    {
                        i++;
                        // Each entry ends in '|' so that "All Files" can be appended. If several
                        // entries are marked default, the last one wins, and defIndex keeps its
                        // 1-based position to match FilterIndex. For example, two types with the
                        // second marked default give FilterIndex 2.
                        filter += ft.name + "|" + ft.filter + "|";
                        if (ft.isdefault)
                        {
                            def = ft.defext;
                            defIndex = i;
                        }
                    }
                }

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Save DBPF as...";
                sfd.Filter = filter + "All Files (*.*)|*.*";
                sfd.FilterIndex = defIndex;
                sfd.DefaultExt = def;
                sfd.OverwritePrompt = true;
				if(sfd.ShowDialog(this) == DialogResult.OK)
				{
					PopupMessage.Show(this.ParentForm, "Saving DBPF archive to new file...");
					m_curDat.Save(sfd.FileName, true);
					PopupMessage.Unshow();
				}
			}
		}

		private void mnuDBPFFilesSaveAll_Click(object sender, EventArgs e)
		{
			if(m_curSpace != null)
				m_curSpace.SaveAll();
		}

		/// <summary>
		/// Walks every namespace node and removes each child archive node whose DatFile is Closed.
		/// Each child's Tag is cast to DatFile.
		/// </summary>
		private void mnuDBPFFilesPurgeClosed_Click(object sender, System.EventArgs e)
		{
			foreach(TreeNode node in this.treeNamespace.Nodes)
			{
				for(int i=0; i<node.Nodes.Count; i++)
				{
					TreeNode child = node.Nodes[i];
					
					DatFile d = (DatFile)child.Tag;
					if(d.State == DatFileStates.Closed)
					{
						node.Nodes.Remove(child);
						// Stepping back compensates for Remove shifting the next child into slot
						// i, so no node is skipped.
						i--;
					}
				}
			}
		}

		private void mnuDBPFFilesRemoveSelected_Click(object sender, System.EventArgs e)
		{
			// The exact-type check means a node tagged with a DatFile subclass does not match.
			if(m_curTreeNode != null && m_curTreeNode.Tag.GetType() == typeof(DatFile))
			{
				TreeNode parent	= m_curTreeNode.Parent;
				DatFile file	= (DatFile)m_curTreeNode.Tag;
				// The archive is closed before its node is removed. Then the list, the text view,
				// the hex view and the plugin tabs are all cleared.
				file.Close();

				parent.Nodes.Remove(m_curTreeNode);
				m_curTreeNode = null;

				this.listFiles2.Items.Clear();
				rtfASCII.Text = "";
				hexEd.Clear();

				if(tabsViewers.TabPages.Count > 2)
				{
					for(int i=2; i<this.tabsViewers.TabPages.Count; )
					{
						tabsViewers.TabPages.RemoveAt(i);
					}
				}
			}
		}

		private void mnuDBPFFilesCloseCurrent_Click(object sender, System.EventArgs e)
		{
			if(m_curDat != null && m_curDat.State != DatFileStates.Closed)
				m_curDat.Close();
		}

		private void mnuDBPFFilesCloseAll_Click(object sender, System.EventArgs e)
		{
			// Asks once, then closes every archive in the current namespace.
			if(MessageBox.Show(this, "Close every open DBPF archive?", "Close Everything?", MessageBoxButtons.YesNo) == DialogResult.Yes)
				m_curSpace.CloseAll();
		}
		
		private void mnuNamespacesCreate_Click(object sender, System.EventArgs e)
		{
			datNamespaces.Create();
		}

		/// <summary>
		/// Any exception from Save, for example when the namespace has no file path yet, falls back
		/// to the Save As dialog.
		/// </summary>
		private void mnuNamespacesSave_Click(object sender, System.EventArgs e)
		{
			if(m_curSpace != null)
			{
				try
				{
					m_curSpace.Save();
				}
				catch
				{
					mnuNamespacesSaveAs_Click(sender, e);
				}
			}
			else
				MessageBox.Show(this, "You must select a namespace before sacing.", "Save Namespace", MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}

		/// <summary>
		/// FilterIndex 1 selects the namespace pattern, which accepts both .dgns and .xml files.
		/// </summary>
		private void mnuNamespacesSaveAs_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Title = "Save Namespace as...";
			sfd.Filter = "RalroNo Namespace|*.dgns;*.xml|All Files|*.*";
			sfd.FilterIndex = 1;
			sfd.DefaultExt = "dgns";
			if(sfd.ShowDialog(this) == DialogResult.OK)
				m_curSpace.Save(sfd.FileName);
		}

		private void mnuNamespacesSaveAll_Click(object sender, System.EventArgs e)
		{
			datNamespaces.SaveAll();
		}

		/// <summary>
		/// Rebuilds the listing for an open archive from the selected tree node and m_group.
		/// Otherwise it empties the list, the text view, the hex view and the plugin tabs.
		/// </summary>
		private void mnuNamespaceRefresh_Click(object sender, System.EventArgs e)
		{
			if(m_curDat != null && m_curDat.State != DatFileStates.Closed)
				UpdateListing(m_curDat, m_curTreeNode, m_group);
			else
			{
				listFiles2.Items.Clear();
				rtfASCII.Text = "";
				hexEd.Load(new byte[0]);

				if(tabsViewers.TabPages.Count > 2)
				{
					for(int i=2; i<tabsViewers.TabPages.Count; )
					{
						tabsViewers.TabPages.RemoveAt(i);
					}
				}
			}
		}
		
		/// <summary>
		/// The node's Tag type decides the scope: a namespace extracts each of its archives, an
		/// archive extracts itself, and a string-tagged sub listing is refused.
		/// </summary>
		private void mnuNamespacesExtractAll_Click(object sender, System.EventArgs e)
		{
			if(m_curTreeNode != null)
			{
				Type type = m_curTreeNode.Tag.GetType();

				if(type == typeof(DatNamespace))
				{
                    if (MessageBox.Show(this, "The operation you have requested can potentially take an extremely long time, depending on how many files are open in the current namespace. Are you sure you wish to continue?", "Extract All", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
					DatNamespace space	= (DatNamespace)(m_curTreeNode.Tag);
					// The options dialog is shown once per non-null archive, so each one can get
					// its own settings; cancelling skips only that archive.
					foreach(DatFile dat in space.DatFiles)
						if(dat != null)
						{
							ExtractAll dialog	= new ExtractAll();
							if(dialog.ShowDialog() == DialogResult.OK)
							{
								XmlDocument doc = null;
								if(dialog.SaveBatch)
								{
									// When batch saving is chosen, an empty <batch/> document is
									// handed to ExtractFilesFrom.
									doc	= new XmlDocument();
									doc.LoadXml("<batch/>");
								}
								
								ExtractProgress progress = null;
								if(dialog.ShowProgress)
								{
									progress	= new ExtractProgress();
									progress.Show();
								}
								
								ExtractOpts opts	= new ExtractOpts();
								opts.Decomp			= dialog.Decompress;
								opts.DirsForTypes	= dialog.DirsForType;
								opts.DirsForGroups	= dialog.DirsForGroup;
								// MarkedOnly is false, so every entry is extracted, whether or not
								// it is marked.
								opts.MarkedOnly		= false;
								opts.SaveTGI		= dialog.SaveTGI;
								opts.OutputPath		= dialog.OutputPath;
								if(dialog.SaveBatch)
								{
									XmlAttribute attr = doc.CreateAttribute("gamename");
									attr.Value = dat.GameName;
									// The root keeps a single gamename attribute naming this
									// archive's game.
									doc.DocumentElement.Attributes.RemoveAll();
									doc.DocumentElement.Attributes.Append(attr);
								}
								// ExtractFilesFrom returns the entries that failed; a non-empty
								// result is shown in an error listing.
								ArrayList arr		= ExtractFilesFrom(dat, doc, progress, opts);

								if(arr.Count > 0)
									ErrorListing.Show(this, "Errors encountered during extraction", "There were " + arr.Count.ToString() + " files that did not extract due to errors.", arr);

								// The progress window, if one was shown, is hidden and disposed
								// after each extraction.
								if(progress != null)
								{
									progress.Hide();
									progress.Dispose();
									progress = null;
								}							
							}
						}
                    }
				}
				else if(type == typeof(DatFile))
				{
					// This branch follows the same steps for the selected archive alone, without
					// adding a gamename attribute to the batch root.
					DatFile dat			= (DatFile)(m_curTreeNode.Tag);
					if(dat != null)
					{
						ExtractAll dialog	= new ExtractAll();
						if(dialog.ShowDialog() == DialogResult.OK)
						{
							XmlDocument doc = null;
							if(dialog.SaveBatch)
							{
								doc	= new XmlDocument();
								doc.LoadXml("<batch/>");
							}
								
							ExtractProgress progress = null;
							if(dialog.ShowProgress)
							{
								progress	= new ExtractProgress();
								progress.Show();
							}								
								
							ExtractOpts opts	= new ExtractOpts();
							opts.Decomp			= dialog.Decompress;
							opts.DirsForTypes	= dialog.DirsForType;
							opts.DirsForGroups	= dialog.DirsForGroup;
							opts.MarkedOnly		= false;
							opts.SaveTGI		= dialog.SaveTGI;
							opts.OutputPath		= dialog.OutputPath;
							ArrayList arr		= ExtractFilesFrom(dat, doc, progress, opts);

							if(arr.Count > 0)
								ErrorListing.Show(this, "Errors encountered during extraction", "There were " + arr.Count.ToString() + " files that did not extract due to errors.", arr);
								
							if(progress != null)
							{
								progress.Hide();
								progress.Dispose();
								progress = null;
							}							
						}
					}
				}
				else if(type == typeof(string))
				{
					MessageBox.Show(this, "Extact of sub listings is not yet supported.", "Extract All", MessageBoxButtons.OK);
				}
			}
			else
				MessageBox.Show(this, "You must select something to extract from.", "Extract All", MessageBoxButtons.OK);
		}

		private void mnuNamespacesExtractFiles_Click(object sender, System.EventArgs e)
		{
		
		}

		private void mnuNamespacesRemove_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuNamespaceCloseCurrent_Click(object sender, System.EventArgs e)
		{
			// The confirmation only appears when the selected node is a namespace, because &&
			// short-circuits.
			if(m_curTreeNode != null && m_curTreeNode.Tag.GetType() == typeof(DatNamespace) && 
				MessageBox.Show(this, "Closing this namespace will force a close on all open DBPF files in the namespace. Continue?", "Remove Namespace?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				DatNamespace deathrow = (DatNamespace)m_curTreeNode.Tag;
				// Every archive in the namespace is closed first, then the UI thread pauses for
				// 500 ms before the namespace is removed.
				deathrow.CloseAll();

				System.Threading.Thread.Sleep(500);

				// Its NamespaceRemoved handler takes the node off the tree; the first remaining
				// namespace becomes current.
				datNamespaces.Remove(deathrow);
				// After removal, the list, the text view, the hex view and the plugin tabs are
				// cleared, as no archive remains selected.
				m_curTreeNode = null;
				
				listFiles2.Items.Clear();
				rtfASCII.Text = "";
				hexEd.Clear();
				if(tabsViewers.TabPages.Count > 2)
				{
					for(int i=2; i<tabsViewers.TabPages.Count; )
					{
						tabsViewers.TabPages.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>
		/// Makes the selected node's namespace current; nodes with other Tag types are ignored.
		/// </summary>
		private void mnuNamespaceSetCurrent_Click(object sender, System.EventArgs e)
		{
			TreeNode node = treeNamespace.SelectedNode;

			if(node.Tag.GetType() == typeof(DatNamespace))
				datNamespaces.SetCurrent((DatNamespace)node.Tag);
		}

		/// <summary>
		/// Enables the namespace menu for a namespace node and the DBPF menu for an archive node.
		/// For other Tag types, both menus keep their previous state.
		/// </summary>
		private void mnuNamespace_Popup(object sender, System.EventArgs e)
		{
			TreeNode node	= treeNamespace.SelectedNode;
			Type type		= node.Tag.GetType();

			if(type == typeof(DatNamespace))
			{
				this.mnuNamespaces.Enabled	= true;
				this.mnuDBPFFiles.Enabled	= false;
			}
			else if(type == typeof(DatFile))
			{
				this.mnuNamespaces.Enabled	= false;
				this.mnuDBPFFiles.Enabled	= true;
			}
		}

		private void mnuListMultiselect_Click(object sender, System.EventArgs e)
		{
			mnuListMultiselect.Checked = !mnuListMultiselect.Checked;
			// While multi-select is on, the viewer panel and its splitter are hidden, since the
			// viewers only ever show SelectedItems[0].
			pnlViewers.Visible	= csplFileList.Visible	= !mnuListMultiselect.Checked;
			listFiles2.MultiSelect	= mnuListMultiselect.Checked;
		}

		private void mnuListMarkMARK_Click(object sender, System.EventArgs e)
		{
			if(m_curFile != null)
			{
				// The check is toggled first, and the new state then decides whether to Mark or
				// Unmark.
				mnuListMarkMARK.Checked		= !mnuListMarkMARK.Checked;

				DatFile		file		= m_curFile.ParentDatFile;
				// The entry is read before Mark or Unmark; only its Deleted flag is used, to
				// choose the row colour.
				DatIndexEntry	entry		= file.Index[m_curFile.IndexID];

				// The list's SelectedIndex is taken to be the row of m_curFile.
				ExtendedListItem item		= this.listFiles2.Items[this.listFiles2.SelectedIndex];
				ExtendedListSubItem sub		= this.listFiles2.Items[this.listFiles2.SelectedIndex].SubItems[7];

				if(mnuListMarkMARK.Checked)
				{
					file.Mark(m_curFile.IndexID);

					if(entry.Deleted)
					{
						// Row colours: marked and deleted (215,203,201), marked only
						// (215,215,198), deleted only (215,191,181). A row that is neither returns
						// to the window colour with UseItemStyle off.
						item.BgColor		= Color.FromArgb(215, 203, 201);
						item.UseItemStyle	= true;
					}
					else
					{
						item.BgColor		= Color.FromArgb(215, 215, 198);
						item.UseItemStyle	= true;
					}
				}
				else
				{
					file.Unmark(m_curFile.IndexID);

					if(entry.Deleted)
					{
						item.BgColor		= Color.FromArgb(215, 191, 181);
						item.UseItemStyle	= true;
					}
					else
					{
						item.BgColor		= SystemColors.Window;
						item.UseItemStyle	= false;
					}
				}

				// Column 7's checkbox mirrors the mark state.
				sub.ControlValue	= mnuListMarkMARK.Checked;
                
                this.listFiles2.Invalidate();
			}
			else
			{
				MessageBox.Show(this, "You have not selected any files. Select a file, then try again.", "No current file");
				mnuListMark.Enabled = false;
			}
		}

		/// <summary>
		/// Marks every entry in the archive, then ticks column 7 on each row. Row colours are left
		/// unchanged.
		/// </summary>
		private void mnuListMarkAll_Click(object sender, System.EventArgs e)
		{
			if(m_curDat != null)
			{
				m_curDat.MarkAll();

                // BeginUpdate and EndUpdate bracket the row loop, so the list redraws once instead
                // of once per row.
                this.listFiles2.BeginUpdate();

				for(int i=0; i<this.listFiles2.Items.Count; i++)
					this.listFiles2.Items[i].SubItems[7].ControlValue = true;

                this.listFiles2.EndUpdate();
				this.listFiles2.Invalidate();
			}
			else
				MessageBox.Show(this, "You have not selected a DBPF file. Select a DBPF, then try again.", "No current DBPF");
		}

		/// <summary>
		/// Clears all marks. Every row gets an unticked column 7 and the window background,
		/// whatever its deleted state.
		/// </summary>
		private void mnuListClearMarked_Click(object sender, System.EventArgs e)
		{
			if(m_curDat != null)
			{
				m_curDat.UnmarkAll();

                this.listFiles2.BeginUpdate();

				for(int i=0; i<this.listFiles2.Items.Count; i++)
				{
					this.listFiles2.Items[i].SubItems[7].ControlValue	= false;
					this.listFiles2.Items[i].UseItemStyle				= false;
					this.listFiles2.Items[i].BgColor					= SystemColors.Window;
				}

                this.listFiles2.EndUpdate();
				this.listFiles2.Invalidate();
            }
			else
				MessageBox.Show(this, "You have not selected a DBPF file. Select a DBPF, then try again.", "No current DBPF");
		}

		/// <summary>
		/// Same as the namespace refresh, except that the node passed to UpdateListing is the
		/// tree's SelectedNode rather than m_curTreeNode.
		/// </summary>
		private void mnuListRefresh_Click(object sender, System.EventArgs e)
		{
			if(m_curDat != null && m_curDat.State != DatFileStates.Closed)
				UpdateListing(m_curDat, this.treeNamespace.SelectedNode, m_group);
			else
			{
				listFiles2.Items.Clear();
				rtfASCII.Text = "";
				hexEd.Load(new byte[0]);

				//Unload any plugin videwers.
				if(tabsViewers.TabPages.Count > 2)
				{
					for(int i=2; i<tabsViewers.TabPages.Count; )
					{
						tabsViewers.TabPages.RemoveAt(i);
					}
				}
			}
		}

		private void mnuListDeleteMarked_Click(object sender, System.EventArgs e)
		{
			if(m_curDat != null)
			{
				// After the archive deletes marked entries, column 8 is set from each row's column
				// 7 checkbox: marked rows show "Yes" and all others "No".
				m_curDat.DeleteMarked();

                this.listFiles2.BeginUpdate();

				for(int i=0; i<this.listFiles2.Items.Count; i++)
				{
					if(this.listFiles2.Items[i].SubItems[7].ControlValue)
					{
						this.listFiles2.Items[i].SubItems[8].ControlValue	= true;
						this.listFiles2.Items[i].SubItems[8].Value			= "Yes";
					}
					else
					{
						this.listFiles2.Items[i].SubItems[8].ControlValue	= false;
						this.listFiles2.Items[i].SubItems[8].Value			= "No";
					}
				}

                this.listFiles2.EndUpdate();
				this.listFiles2.Invalidate();
			}
			else
				MessageBox.Show(this, "You have not selected a DBPF file. Select a DBPF, then try again.", "No current DBPF");
		}

		private void mnuListClearDeleted_Click(object sender, System.EventArgs e)
		{
			if(m_curDat != null)
			{
				// Restores every deleted entry and resets column 8 to unticked "No" on every row.
				m_curDat.UndeleteAll();
                this.listFiles2.BeginUpdate();

				for(int i=0; i<this.listFiles2.Items.Count; i++)
				{
					this.listFiles2.Items[i].SubItems[8].ControlValue	= false;
					this.listFiles2.Items[i].SubItems[8].Value			= "No";
				}

                this.listFiles2.EndUpdate();
				this.listFiles2.Invalidate();
			}
			else
				MessageBox.Show(this, "You have not selected a DBPF file. Select a DBPF, then try again.", "No current DBPF");
		}

		/// <summary>
		/// Purges the deleted entries from the archive; the list is not rebuilt here.
		/// </summary>
		private void mnuListPurge_Click(object sender, System.EventArgs e)
		{
			if(m_curDat != null)
				m_curDat.PurgeDeleted();
			else
				MessageBox.Show(this, "You must select a DBPF file and delete files before purging them.", "Purge Deleted Files", MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}

		/// <summary>
		/// Extracts every entry of the current archive with the same dialog, batch and progress
		/// steps as the namespace extract.
		/// </summary>
		private void mnuListExtractAll_Click(object sender, System.EventArgs e)
		{
			if(m_curDat != null)
			{
				ExtractAll dialog	= new ExtractAll();
				if(dialog.ShowDialog() == DialogResult.OK)
				{
					XmlDocument doc = null;
					if(dialog.SaveBatch)
					{
						doc	= new XmlDocument();
						doc.LoadXml("<batch/>");
					}
								
					ExtractProgress progress = null;
					if(dialog.ShowProgress)
					{
						progress	= new ExtractProgress();
						progress.Show();
					}
								
					ExtractOpts opts	= new ExtractOpts();
					opts.Decomp			= dialog.Decompress;
					opts.DirsForTypes	= dialog.DirsForType;
					opts.DirsForGroups	= dialog.DirsForGroup;
					opts.MarkedOnly		= false;
					opts.SaveTGI		= dialog.SaveTGI;
					opts.OutputPath		= dialog.OutputPath;
					ArrayList arr		= ExtractFilesFrom(m_curDat, doc, progress, opts);

					if(arr.Count > 0)
						ErrorListing.Show(this, "Errors encountered during extraction", "There were " + arr.Count.ToString() + " files that did not extract due to errors.", arr);
								
					if(progress != null)
					{
						progress.Hide();
						progress.Dispose();
						progress = null;
					}							
				}
			}
			else
				MessageBox.Show(this, "You have not selected a DBPF file. Select a DBPF, then try again.", "No current DBPF");
		}

		private void mnuListEditIndex_Click(object sender, System.EventArgs e)
		{
			if(this.m_curFile != null)
			{
				// The entry and m_curFile are both passed by reference to the dialog. The entry is
				// written back only when Show returns true, at the IndexID read after the call.
				DatIndexEntry entry = m_curDat.Index[this.m_curFile.IndexID];
				if(EditIndexEntry.Show(this, ref m_curFile, ref entry))
					m_curDat.Index[this.m_curFile.IndexID] = entry;
			}
			else
				MessageBox.Show(this, "There are no files selected. Please select\na file to view its properties.", "File Properties");
		}

		private void mnuListInsert_Click(object sender, System.EventArgs e)
		{
			InsertFiles dialog = new InsertFiles();
			
			if(dialog.ShowDialog(this) == DialogResult.OK)
			{
				InsertOpts opts		= new InsertOpts();
				opts.BatchPath		= dialog.BatchFile;
				opts.FileList		= dialog.IndividualFiles;
				opts.CompressStyle	= dialog.CompressStyle;
				opts.CompressThreshold = dialog.CompressThreshold;

				opts.DetermineTID	= dialog.AutoTypeID;
				opts.UseTGIs		= dialog.UseTGIFiles;
				opts.UseGID			= dialog.UseGID;
				opts.UseIID			= dialog.UseIID;
				opts.FixedGID		= dialog.GroupID;
				opts.BaseIID		= dialog.InstanceID;
				// IIDDirection is -1 when DecrementIID is set and 1 otherwise, so instance IDs are
				// assigned counting down or up from BaseIID.
				opts.IIDDirection	= (short)(dialog.DecrementIID ? -1 : 1);
				opts.Overwrite		= dialog.OverwriteExisting;
								
				// Files are inserted into the current archive using the options gathered above.
				this.InsertFilesInto(this.m_curDat, opts);
			}
		}
		#endregion
	}
}
