/*
 * Public surface of the FileBrowser control: it exposes the current selection, switches the panel
 * layout, and runs commands against loaded DBPF files. UpdateListing fills the file list from a
 * DatFile's index, applying group, search-result and filter settings. It shares the listing and
 * listAbort flags with EscapeProcess, which stops a running listing between items. SaveMarkedAs
 * and AppendMarkedTo copy marked entries into a new or existing file and add that file to the
 * current namespace. ExtractFilesFrom writes entries to disk and can record them in a batch XML
 * document, and InsertFile adds a disk file back under a TGI taken from the batch, a .tgi sidecar
 * or the insert options.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

using RalroNo.Apps.Configuration;
using RalroNo.DBPF.IO;

using DraleRen.Forms;

namespace RalroNo.Apps {
	public partial class FileBrowser : System.Windows.Forms.UserControl {

		#region Event Methods

		public event ProgressEventHandler ListProgress {
			// Both accessors lock on the instance, so handlers can be added or removed from other
			// threads without losing a concurrent change to the delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				listProgress += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				listProgress -= value;
			}
		}

		#endregion

		#region Properties

		public DatFile CurrentDBPF { get { return m_curDat; } }
		public DatNamespace CurrentNamespace { get { return m_curSpace; } }
		public DatSubFile CurrentFile { get { return m_curFile; } }
		/// <summary>
		/// Write-only; each non-null collection set here gets this control's current-changed, added
		/// and removed handlers attached.
		/// </summary>
		public DatNamespaceCollection Namespaces {
			set {
				datNamespaces = value;
				if (datNamespaces != null) {
					datNamespaces.CurrentChanged += new DatNamespaceCollectionEventHandler(namespaces_CurrentChanged);
					datNamespaces.NamespaceAdded += new DatNamespaceCollectionEventHandler(namespaces_NamespaceAdded);
					datNamespaces.NamespaceRemoved += new DatNamespaceCollectionEventHandler(namespaces_NamespaceRemoved);
				}
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Dispatches on the exact runtime type of the selected node's Tag, so a subclass of
		/// DatNamespace or DatFile matches no branch and nothing is saved.
		/// </summary>
		public void SaveCurrent() {
			if (m_curTreeNode != null) {
				Type t = m_curTreeNode.Tag.GetType();

				if (t == typeof(DatNamespace)) {
					DatNamespace space = (DatNamespace)m_curTreeNode.Tag;
					space.Save();
				} else if (t == typeof(DatFile)) {
					DatFile dat = (DatFile)m_curTreeNode.Tag;
					dat.Save();
				} else if (t == typeof(string)) {
					DatFile dat = (DatFile)m_curTreeNode.Parent.Tag;
					dat.Save();
				}
			} else
				MessageBox.Show(this, "You must select something before saving.", "Save");
		}

		/// <summary>
		/// Returns true only when a listing is running; the listing loop checks listAbort before
		/// each entry and stops at the next one.
		/// </summary>
		public bool EscapeProcess() {
			if (listing) {
				listAbort = true;
				return true;
			} else return false;
		}

		public void SetFilter() {
			
		}

		/// <summary>
		/// Horizontal styles dock the file panel and its splitter to the top or bottom and keep the
		/// panel's current height.
		/// </summary>
		public void Layout(BrowserLayoutStyle style) {
			switch (style) {
				case BrowserLayoutStyle.HorizBottom:
					pnlFiles.Dock = DockStyle.Top;
					csplFileList.Dock = DockStyle.Top;
					break;
				case BrowserLayoutStyle.HorizTop:
					pnlFiles.Dock = DockStyle.Bottom;
					csplFileList.Dock = DockStyle.Bottom;
					break;
				case BrowserLayoutStyle.VertLeft:
					csplFileList.Dock = DockStyle.Right;
					pnlFiles.Dock = DockStyle.Right;
					// Vertical styles set the panel to a third of the control's current width,
					// e.g. 900 pixels gives (int)(900 * 0.33) = 297.
					pnlFiles.Width = (int)(this.Width * 0.33);
					break;
				case BrowserLayoutStyle.VertRight:
					csplFileList.Dock = DockStyle.Left;
					pnlFiles.Dock = DockStyle.Left;
					pnlFiles.Width = (int)(this.Width * 0.33);
					break;
			}
		}

		#endregion

		#region Utility Methods

		/// <summary>
		/// Finds the first top-level tree node whose Tag is the same namespace object, by
		/// reference, and lists the file under it; nothing happens when no node matches.
		/// </summary>
		public void UpdateListing(DatNamespace nspace, DatFile file) {
			TreeNodeCollection nodes = this.treeNamespace.Nodes;
			foreach (TreeNode node in nodes) {
				if (node.Tag == nspace) {
					UpdateListing(file, node);
					break;
				}
			}
		}

		public void UpdateListing(DatFile dat, TreeNode node) {
			UpdateListing(dat, node, string.Empty);
		}

		/// <summary>
		/// Rebuilds listFiles2 from dat. A non-empty group restricts the list to that group name;
		/// an empty group applies the search results and the stored filter settings instead.
		/// </summary>
		public void UpdateListing(DatFile dat, TreeNode node, string group) {
			int retry = 0;
			if (listing) {
				if (MessageBox.Show(this, "Files are already being listed. Please wait until listing is complete.",
						"Listing in progress", MessageBoxButtons.OK) == DialogResult.Yes) {
					listAbort = true;
					while (listing) {
						retry++;
						System.Threading.Thread.Sleep(50);
						if (retry >= 50) {
							MessageBox.Show(this, "Unable to abort previous listing process. Try\n again in a moment.",
								"Listing in progress", MessageBoxButtons.OK);
							return;
						}
					}
					retry = 0;
				} else
					return;
			}

			// Set before the list is touched so that EscapeProcess and a second caller can see a
			// listing in progress; the finally block clears it on every exit path.
			listing = true;
			listAbort = false;
			m_group = group;
			ExtendedListView files = this.listFiles2;
			files.BeginUpdate();
			files.Items.Clear();

			try {
				// The interval is raised while listing and set back to 100 in the finally block.
				frmRalroNo.UpdateInterval = 2000;
				// Waits up to ten 100 ms tries, about one second, for the file collection to
				// appear; on timeout it returns and the finally block still resets the state.
				while (dat.Files == null) {
					retry++;
					System.Threading.Thread.Sleep(100);
					if (retry >= 10)
						return;
				}
				DateTime start = DateTime.Now;
				TimeSpan delta = (DateTime.Now - start);

				dat.Connect();
				
				int total = dat.Files.Count;
				int count = 0;
				
				DatSubFileCollection subFiles = dat.Files;
				
				// Capacity is sized to the full entry count even though filtering may add fewer
				// items.
				files.SetItemCapacity(subFiles.Count);

				for(int i = 0; i < subFiles.Count; i++) {
					if (listAbort) {
						break;
					}
					DatSubFile subFile = dat.Files[i];
					DatIndexEntry indexFile = dat.Index[subFile.IndexID];

					// The group node is added for every entry before any filtering, so the tree
					// shows all groups even when the list shows only a subset.
					AddGroupNode(node, indexFile.GroupName);

					// A non-null but empty search result array ends the listing at the first
					// entry, leaving the list empty.
					if (searchResults != null && searchResults.Length == 0)
						return;
					if (searchResults != null && searchResults.Length > 0) {
						// Binary search needs searchResults sorted ascending by IndexID; a
						// negative result means the entry was not found, so it is skipped.
						int foundPos = Array.BinarySearch(searchResults, 0, searchResults.Length, subFile.IndexID);
						if (foundPos < 0) {
							continue;
						}
					}

					if (group != string.Empty && indexFile.GroupName != group) {
						continue;
					}

					// Filters apply only when no group is chosen. Each enabled test must pass, and
					// any failure skips the entry.
					if (group == string.Empty && m_reFilterSettings != ReFilterSettings.Empty) {
						if (m_reFilterSettings.UseGroupEntryNames 
							&& !m_reFilterSettings.EntryNames.Contains(indexFile.TypeName)) {
							continue;
						}
						if (m_reFilterSettings.UseTIDs) {
							// Range bounds are inclusive and reordered so either ID may be the
							// larger, e.g. TypeID1 0x20 and TypeID2 0x10 give begin 0x10 and end
							// 0x20, so 0x15 passes and 0x21 is skipped.
							if (m_reFilterSettings.TIDRange) {
								uint end, begin;
								if (m_reFilterSettings.TypeID1 > m_reFilterSettings.TypeID2) {
									end = m_reFilterSettings.TypeID1;
									begin = m_reFilterSettings.TypeID2;
								} else {
									end = m_reFilterSettings.TypeID2;
									begin = m_reFilterSettings.TypeID1;
								}
								if (indexFile.TGI.TypeID < begin || indexFile.TGI.TypeID > end) {
									continue;
								}
							} else {
								if (indexFile.TGI.TypeID != m_reFilterSettings.TypeID1) {
									continue;
								}
							}
						}
						if (m_reFilterSettings.UseGIDs) {
							if (m_reFilterSettings.GIDRange) {
								uint end, begin;
								if (m_reFilterSettings.GroupID1 > m_reFilterSettings.GroupID2) {
									end = m_reFilterSettings.GroupID1;
									begin = m_reFilterSettings.GroupID2;
								} else {
									end = m_reFilterSettings.GroupID2;
									begin = m_reFilterSettings.GroupID1;
								}
								if (indexFile.TGI.GroupID < begin || indexFile.TGI.GroupID > end) {
									continue;
								}
							} else {
								if (indexFile.TGI.GroupID != m_reFilterSettings.GroupID1) {
									continue;
								}
							}
						}
						if (m_reFilterSettings.UseIIDs) {
							if (m_reFilterSettings.IIDRange) {
								uint end, begin;
								if (m_reFilterSettings.InstanceID1 > m_reFilterSettings.InstanceID2) {
									end = m_reFilterSettings.InstanceID1;
									begin = m_reFilterSettings.InstanceID2;
								} else {
									end = m_reFilterSettings.InstanceID2;
									begin = m_reFilterSettings.InstanceID1;
								}
								if (indexFile.TGI.InstanceID < begin || indexFile.TGI.InstanceID > end) {
									continue;
								}
							} else {
								if (indexFile.TGI.InstanceID != m_reFilterSettings.InstanceID1) {
									continue;
								}
							}
						}
						if (m_reFilterSettings.UseRIDs) {
							if (m_reFilterSettings.RIDRange) {
								uint end, begin;
								if (m_reFilterSettings.ResourceID1 > m_reFilterSettings.ResourceID2) {
									end = m_reFilterSettings.ResourceID1;
									begin = m_reFilterSettings.ResourceID2;
								} else {
									end = m_reFilterSettings.ResourceID2;
									begin = m_reFilterSettings.ResourceID1;
								}
								if (indexFile.TGI.ResourceID < begin || indexFile.TGI.ResourceID > end) {
									continue;
								}
							} else {
								if (indexFile.TGI.ResourceID != m_reFilterSettings.ResourceID1) {
									continue;
								}
							}
						}
					}
					// Sub-items are added in a fixed column order; ExtractFilesFrom reads
					// sub-items 10 to 13 back as the hex type, group, instance and resource
					// strings, so inserting or reordering columns ahead of them changes what it
					// reads.
					ExtendedListItem item = new ExtendedListItem();
					item.Text = indexFile.TypeName;
					item.ImageIndex = GetImageByType(indexFile.TypeName);
					// Item styling stays off unless one of the marked or deleted colour cases
					// below turns it on.
					item.UseItemStyle = false;
					item.Tag = new ListItemTag(subFile, indexFile);
					
					ExtendedListSubItem itemPart = new ExtendedListSubItem();
					itemPart.FgColor = SystemColors.ControlText;
					itemPart.Value = indexFile.TypeName;
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					itemPart.Value = indexFile.GroupName;
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					itemPart.Value = indexFile.Size;
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					itemPart.Value = indexFile.RealSize;
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					itemPart.Value = indexFile.Location;
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					itemPart.Value = subFile.IndexID;
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					// The Compressed, Marked and Deleted columns store a boolean in ControlValue
					// beside the Yes/No display text.
					if (indexFile.Compressed) {
						itemPart.ControlValue = true;
						itemPart.Value = "Yes";
					} else {
						itemPart.ControlValue = false;
						itemPart.Value = "No";
					}
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					if (indexFile.Marked) {
						itemPart.ControlValue = true;
						itemPart.Value = "Yes";
					} else {
						itemPart.ControlValue = false;
						itemPart.Value = "No";
					}
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					if (indexFile.Deleted) {
						itemPart.ControlValue = true;
						itemPart.Value = "Yes";
					} else {
						itemPart.ControlValue = false;
						itemPart.Value = "No";
					}
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					// The type code comes from the file type description when one is attached,
					// otherwise from the TGI.
					if (subFile.FileTypeDesc != null)
						itemPart.Value = subFile.FileTypeDesc.TypeCode;
					else
						itemPart.Value = indexFile.TGI.TypeCode;
					itemPart.FgColor = Color.DarkRed;
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					// The four IDs are shown as eight-digit uppercase hex with a 0x prefix, e.g.
					// 26 becomes 0x0000001A.
					itemPart.Value = "0x" + indexFile.TGI.TypeID.ToString("X8");
					itemPart.FgColor = Color.Green;
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					itemPart.Value = "0x" + indexFile.TGI.GroupID.ToString("X8");
					itemPart.FgColor = Color.Green;
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					itemPart.Value = "0x" + indexFile.TGI.InstanceID.ToString("X8");
					itemPart.FgColor = Color.Green;
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					itemPart.Value = "0x" + indexFile.TGI.ResourceID.ToString("X8");
					itemPart.FgColor = Color.Green;
					item.SubItems.Add(itemPart);

					// Three colours separate marked only, marked and deleted, and deleted only; an
					// entry that is neither keeps the default style.
					if (indexFile.Marked && !indexFile.Deleted) {
						item.UseItemStyle = true;
						item.BgColor = Color.FromArgb(215, 215, 198);
					} else if (indexFile.Marked && indexFile.Deleted) {
						item.UseItemStyle = true;
						item.BgColor = Color.FromArgb(215, 203, 201);
					} else if (!indexFile.Marked && indexFile.Deleted) {
						item.UseItemStyle = true;
						item.BgColor = Color.FromArgb(215, 191, 181);
					}

					itemPart = new ExtendedListSubItem();
					if(subFile.FileTypeDesc != null)
						itemPart.Value = subFile.FileTypeDesc.Description;
					item.SubItems.Add(itemPart);
					itemPart = new ExtendedListSubItem();
					itemPart.Value = subFile.InternalTag;
					item.SubItems.Add(itemPart);

					files.Items.Add(item);

					// Progress is reported after each added item with the running count of added
					// items, not the loop position, so filtered entries do not advance it.
					OnListProgress(count++, total);
					// For listings over 5000 entries, every 1000 items it checks the time since
					// start and pumps the message queue once 2000 ms have passed, keeping the
					// window responsive on large files.
					if (total > 5000 && count % 1000 == 0) {
						delta = (DateTime.Now - start);
						if (delta.TotalMilliseconds > 2000)
							Application.DoEvents();
					}
				}
				// Reports completion as total of total even when the loop stopped early or skipped
				// entries.
				OnListProgress(total, total);
			} catch(Exception x) {
				System.Diagnostics.Debug.WriteLine(x.Message);
				// Any failure is rethrown as a general exception with the original kept as the
				// inner exception.
				throw new Exception("An error was encountered while listing the contents of the DBPF file. Listing has been aborted. Check internal exception for more details.", x);
			} finally {
				// EndUpdate is attempted on its own so that a failure there cannot stop the
				// listing state from being reset.
				try {
					files.EndUpdate();
				} catch {}
				Application.DoEvents();
				frmRalroNo.UpdateInterval = 100;
				// Cleared only after the message pump above has run.
				listing = false;
				listFiles2.Reconfigure(true);
			}
		}

		/// <summary>
		/// Both dialogs receive the type names known for the current file's game together with a
		/// callback that gets the user's choices.
		/// </summary>
		public void FilterFiles() {
			if (m_curDat != null)
				FileBrowserFilter.Show(this.ParentForm, new ReFilterCallbackDelegate(refilterCallback),
					DatFileTypeClassFactory.Instance.GetGameTypeNames(m_curDat.GameName));
			else
				MessageBox.Show(this, "You must load a DBPF file before filtering files.", "Error Filtering Files");
		}

		public void SearchFiles() {
			if (m_curDat != null)
				FileBrowserSearch.Show(this.ParentForm, new ReSearchCallbackDelegate(researchCallback),
					DatFileTypeClassFactory.Instance.GetGameTypeNames(m_curDat.GameName));
			else
				MessageBox.Show(this, "You must load a DBPF file before searching files.", "Error Searching Files");
		}

		public void SaveMarkedAs() {
			if (m_curDat != null) {
				// Default filter used when the configuration has no DBPF type set.
				string filter = "DBPF Data File (*.dat)|*.dat|";
				string defext = "dat";
				int defindex = 1;
				FileType[] types = (FileType[])ConfigManager.Instance.FileTypesCfg.TypeSets["DBPF"];
				if (types != null && types.Length > 0) {
					// Builds one name|pattern pair per configured type; defindex is 1-based to
					// match FilterIndex. E.g. types A and B, with B the default, give
					// "A|*.a|B|*.b|" plus the All Files pair, and defindex 2.
					filter = "";
					int i = 0;
					foreach (FileType type in types) {
						i++;
						filter += type.name + "|" + type.filter + "|";
						if (type.isdefault) {
							defext = type.defext;
							defindex = i;
						}
					}
				}

				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Title = "Save marked as...";
				sfd.Filter = filter + "All Files (*.*)|*.*";
				sfd.FilterIndex = defindex;
				sfd.DefaultExt = defext;
				sfd.OverwritePrompt = true;

				if (sfd.ShowDialog(this) == DialogResult.OK) {
					DatFile nDat = new DatFile();
					try {
						// FilterIndex is 1-based, so index n maps to types[n-1]; choosing All
						// Files goes past the type list, leaves ft null and keeps the file's
						// default game name.
						FileType ft = (types != null && sfd.FilterIndex <= types.Length) ? types[sfd.FilterIndex-1] : null;
						if (ft != null)
							nDat.GameName = ft.gamename;
						// The creation arguments depend on the game name; other names use the
						// plain Create overload.
						if (nDat.GameName == "TS2")
							nDat.Create(sfd.FileName, 1, 1, (uint)DatIndexSubType.LONG);
						else if (nDat.GameName == "SC4")
							nDat.Create(sfd.FileName, 1, 0, 0);
						else
							nDat.Create(sfd.FileName);
						// Each marked entry is loaded, cloned and added under the same TGI, then
						// unloaded, so the new file holds its own copy after the source data is
						// released.
						foreach (DatIndexEntry entry in m_curDat.Index) {
							if (entry.Marked) {
								DatSubFile nDatFile = m_curDat.Files[entry.SubFileID];
								nDatFile.LoadUnknown();
								Unknown unknown = (Unknown)((Unknown)nDatFile.FileObject).Clone();
								nDat.Add(unknown, entry.TGI);
								nDatFile.Unload();
							}
						}
						nDat.Save();
						// The new file is added to the current namespace only after a successful
						// save.
						m_curSpace.DatFiles.Add(nDat);
					} catch (Exception x) {
						MessageBox.Show(this, x.Message, "Save Marked As");
						// On any failure the partly built file is closed and the error is shown.
						nDat.Close();
						nDat = null;
					}
				}
			} else {
				MessageBox.Show(this, "There is no current DBPF file to find marked files in.", "Save Marked As");
			}
		}

		public void AppendMarkedTo() {
			if (m_curDat != null) {
				string filter = "DBPF Data File (*.dat)|*.dat|";
				string defext = "dat";
				int defindex = 1;
				// Filter text and default index are built the same way as in SaveMarkedAs.
				FileType[] types = (FileType[])ConfigManager.Instance.FileTypesCfg.TypeSets["DBPF"];
				if (types != null && types.Length > 0) {
					filter = "";
					int i = 0;
					foreach (FileType type in types) {
						i++;
						filter += type.name + "|" + type.filter + "|";
						if (type.isdefault) {
							defext = type.defext;
							defindex = i;
						}
					}
				}

				OpenFileDialog ofd = new OpenFileDialog();
				ofd.Title = "Append marked to...";
				ofd.Filter = filter + "All Files (*.*)|*.*";
				ofd.FilterIndex = defindex;
				ofd.DefaultExt = defext;
				ofd.Multiselect = false;
				ofd.DereferenceLinks = true;
				ofd.DefaultExt = defext;

				if (ofd.ShowDialog(this) == DialogResult.OK) {
					DatFile nDat = new DatFile();
					try {
						FileType ft = (types != null && ofd.FilterIndex <= types.Length) ? types[ofd.FilterIndex-1] : null;
						if (ft != null)
							nDat.GameName = ft.gamename;
						// The file must exist; the loop then polls every 10 ms until it reports
						// loaded, with no time limit.
						nDat.Load(ofd.FileName);
						while (!nDat.IsLoaded)
							System.Threading.Thread.Sleep(10);
						// Marked entries are appended with their original TGIs by the same load,
						// clone, add and unload steps as SaveMarkedAs.
						foreach (DatIndexEntry entry in m_curDat.Index) {
							if (entry.Marked) {
								DatSubFile nDatFile = m_curDat.Files[entry.SubFileID];
								nDatFile.LoadUnknown();
								Unknown unknown = (Unknown)((Unknown)nDatFile.FileObject).Clone();
								nDat.Add(unknown, entry.TGI);
								nDatFile.Unload();
							}
						}
						nDat.Save();
						// The updated file is added to the current namespace after saving.
						m_curSpace.DatFiles.Add(nDat);
					} catch (Exception x) {
						MessageBox.Show(this, x.Message, "Append Marked To");
						nDat.Close();
						nDat = null;
					}
				}
			} else {
				MessageBox.Show(this, "There is no current DBPF file to find marked files in.", "Append Marked To");
			}
		}

		/// <summary>
		/// Returns a list of failures as pairs of file name and error message, so the list
		/// alternates name, message, name, message.
		/// </summary>
		public ArrayList ExtractFilesFrom(DatFile dat, XmlDocument batchDoc,
				ExtractProgress progWin, ExtractOpts opts) {
			ArrayList errors = new ArrayList();
			string path;
			// outTo keeps the output folder of the last extracted entry and decides where the
			// batch XML is saved; with nothing extracted it stays at C:\.
			string outTo = "C:\\";
			string saveAs = "";
			
			if (dat != null) {
				DatIndex index = dat.Index;
				SortedList opgIndex = index.LocationIndex;

				bool was;
				TGICollection tgis = new TGICollection();

				// When not limited to marked entries, the selection is taken from the TGI strings
				// of the selected list rows.
				if (!opts.MarkedOnly) {
					foreach (ExtendedListItem item in listFiles2.SelectedItems) {
						string typ = (string)item.SubItems[10].Value;
						string grp = (string)item.SubItems[11].Value;
						string ins = (string)item.SubItems[12].Value;
						string res = (string)item.SubItems[13].Value;
						tgis.Add(TGIEntry.FromStrings(typ, grp, ins, res));
					}
				}

				// Entries are visited in the key order of the index's LocationIndex sorted list,
				// whose values are positions in the index.
				for (int i = 0; i < index.Count; i++) {
					saveAs = "(no file)";
					// The file is invalidated before each entry is handled.
					dat.Invalidate();

					try {
						DatIndexEntry entry = index[(int)opgIndex.GetByIndex(i)];
						DatSubFile subFile = dat.Files[entry.SubFileID];

						// An entry is extracted when it is marked in marked-only mode, or when its
						// TGI matches a selected row otherwise.
						if((opts.MarkedOnly && entry.Marked) || (!opts.MarkedOnly && tgis.Contains(entry.TGI))) {
							if (progWin != null) {
								progWin.UpdateOverall(i, index.Count);
								progWin.SetFileName("Loading file...");
								progWin.UpdateFile(0, 100);
							}
							subFile.LoadUnknown();
							Unknown unknown = (Unknown)subFile.FileObject;
							
							if (progWin != null) {
								progWin.SetFileName("Configuring path...");
								progWin.UpdateFile(25, 100);
							}
							
							// The compressed flag is saved so the optional decompression applies
							// only to the written file and is restored afterwards.
							was = unknown.IsCompressed;
							if (opts.Decomp)
								unknown.IsCompressed = false;
							path = opts.OutputPath;
							// Ensures the output path ends in a backslash before folder and file
							// names are appended.
							if (opts.OutputPath[opts.OutputPath.Length-1] != '\\')
								path += "\\";
							outTo = path;
							if (progWin != null) {
								progWin.SetFileName("Output path = " + path);
								progWin.UpdateFile(50, 100);
							}
							// Per-type folders take priority; per-group folders are used only when
							// per-type folders are off. Folders are named by the ID in eight-digit
							// hex.
							if (opts.DirsForTypes) {
								string ndir = path + entry.TGI.TypeID.ToString("X8");
								if (!Directory.Exists(ndir))
									Directory.CreateDirectory(ndir);
								path = ndir + "\\";
							} else if (opts.DirsForGroups) {
								string ndir = path + entry.TGI.GroupID.ToString("X8");
								if (!Directory.Exists(ndir))
									Directory.CreateDirectory(ndir);
								path = ndir + "\\";
							}

							// Base name is type_group_instance in eight-digit hex, plus _resource
							// only when the resource ID is non-zero, e.g. 0x1A, 0x2B, 0x3C, 0
							// gives 0000001A_0000002B_0000003C.
							saveAs = 
								entry.TGI.TypeID.ToString("X8") + "_" +
								entry.TGI.GroupID.ToString("X8") + "_" +
								entry.TGI.InstanceID.ToString("X8") +
								(entry.TGI.ResourceID != 0 ?
									"_" + entry.TGI.ResourceID.ToString("X8") :
									"");

							// A known file type adds a group name and type name prefix and the
							// type's extension, e.g. Grp_Type-0000001A_0000002B_0000003C plus the
							// extension.
							if (subFile.FileTypeDesc != null) {
								DatFileType typeDesc = subFile.FileTypeDesc;
								saveAs = typeDesc.GroupName + "_" + typeDesc.TypeName + "-" +
									saveAs + typeDesc.Extension;
							}
							if (progWin != null) {
								progWin.SetFileName("Saving to: " + saveAs);
								progWin.UpdateFile(65, 100);
							}
							unknown.Save(path + saveAs);
							// The TGI sidecar takes the data file's full name with .tgi added,
							// which is the name InsertFile looks for.
							if (opts.SaveTGI)
								entry.TGI.Save(path + saveAs + ".tgi");

							if (progWin != null) {
								progWin.SetFileName("File extracted...");
								progWin.UpdateFile(75, 100);
							}
							unknown.IsCompressed = was;
							subFile.Unload();
							// Each batch entry records the TGI as hex attributes, the original
							// compressed flag and the written path, under the document's root
							// element.
							if (batchDoc != null) {
								if (progWin != null) {
									progWin.SetFileName("Saving batch entry...");
									progWin.UpdateFile(85, 100);
								}
								XmlElement file = batchDoc.CreateElement("file");
								XmlElement tgiD = batchDoc.CreateElement("tgi");
								XmlAttribute attr = batchDoc.CreateAttribute("type");
								attr.Value = entry.TGI.TypeID.ToString("X8");
								tgiD.Attributes.Append(attr);
								attr = batchDoc.CreateAttribute("group");
								attr.Value = entry.TGI.GroupID.ToString("X8");
								tgiD.Attributes.Append(attr);
								attr = batchDoc.CreateAttribute("instance");
								attr.Value = entry.TGI.InstanceID.ToString("X8");
								tgiD.Attributes.Append(attr);
								if (entry.TGI.ResourceID != 0) {
									attr = batchDoc.CreateAttribute("resource");
									attr.Value = entry.TGI.ResourceID.ToString("X8");
									tgiD.Attributes.Append(attr);
								}
								file.AppendChild(tgiD);
								attr = batchDoc.CreateAttribute("compress");
								attr.Value = was ? "true" : "false";
								file.Attributes.Append(attr);
								attr = batchDoc.CreateAttribute("path");
								attr.Value = path + saveAs;
								file.Attributes.Append(attr);
								batchDoc.DocumentElement.AppendChild(file);
							}
								if (progWin != null) {
									progWin.SetFileName("File unloaded from memory.");
									progWin.UpdateFile(100, 100);
								}
						}
					} catch (Exception x) {
						errors.Add(saveAs);
						errors.Add(x.Message);
						frmRalroNo.LogError(x, false, false, null);
					}
				}
				if (batchDoc != null)
					batchDoc.Save(outTo + "batch_" + dat.Identifier.ToString("D") + ".xml");
				if (progWin != null)
					progWin.UpdateOverall(index.Count, index.Count);
			}
			return errors;
		}

		/// <summary>
		/// Does nothing when the path does not exist; otherwise loads the file, sets compression
		/// and the TGI, and adds it to dat.
		/// </summary>
		public void InsertFile(DatFile dat, InsertOpts opts, bool IsBatch, string path,
				bool compress, TGIEntry tgi) {
			if (File.Exists(path)) {
				Unknown unknown = Unknown.CreateInstance();
				unknown.Load(path);
				switch (opts.CompressStyle) {
					case CompressMethod.AsInBatch:
						unknown.IsCompressed = compress;
						break;
					case CompressMethod.CompressAll:
						unknown.IsCompressed = true;
						break;
					case CompressMethod.NoCompression:
						unknown.IsCompressed = false;
						break;
					// Compresses when the raw data is at least the threshold, e.g. threshold 1024
					// and 2048 bytes gives compressed, and 1000 bytes gives uncompressed.
					case CompressMethod.ByThreshold:
						if (unknown.RawData.Length >= opts.CompressThreshold)
							unknown.IsCompressed = true;
						else
							unknown.IsCompressed = false;
						break;
				}
				// Batch inserts keep the TGI passed in; other inserts may replace it from a
				// sidecar file or from the options.
				if (!IsBatch) {
					bool readTGIFromFile = false;
					// A readable .tgi sidecar beside the file overrides every option-based ID rule
					// below.
					if (opts.UseTGIs) {
						string tgiFilePath = path + ".tgi";
						if (File.Exists(tgiFilePath)) {
							tgi = TGIEntry.FromFile(tgiFilePath);
							readTGIFromFile = true;
						}
					}
					if (!readTGIFromFile) {
						if (opts.DetermineTID) {
							FileInfo fi = new FileInfo(path);
							// The type ID is the start of the TID range mapped from the file
							// extension for this game.
							TGIMapping typ = DatFileTypeClassFactory.Instance.MapExtension(dat.GameName, fi.Extension);
							tgi.TypeID = typ.tidRange.start;
						}
						if (opts.UseGID)
							tgi.GroupID = opts.FixedGID;
						if (opts.UseIID) {
							// iidOffset is a field, so successive inserts advance it, e.g. BaseIID
							// 0x100 and direction 1 give 0x100, 0x101, 0x102 across three calls.
							tgi.InstanceID = (uint)(opts.BaseIID + iidOffset);
							iidOffset += opts.IIDDirection;
						}
					}
				}
				// The search matches all four IDs, so an existing entry counts as a clash only
				// when type, group, instance and resource are all equal.
				DatFindFileCriteria crit = DatFindFileCriteria.ByTGIR(tgi);
				crit.TGIMethod = TGIMethodFlags.TypeID | TGIMethodFlags.GroupID |
					TGIMethodFlags.InstanceID | TGIMethodFlags.ResourceID;
				DatIndexEntry loc = dat.FindFirst(crit);
				// With overwrite on, the existing entry is deleted before the add; with overwrite
				// off the method returns without adding anything.
				if (loc != DatIndexEntry.Empty && opts.Overwrite)
					dat.Delete(dat.Files[loc.SubFileID].IndexID); // mark previous file as deleted
				else if (loc != DatIndexEntry.Empty && !opts.Overwrite)
					return; // something already exists at the created TGI location
				dat.Add(unknown, tgi);
			}
		}

		#endregion
	}
}
