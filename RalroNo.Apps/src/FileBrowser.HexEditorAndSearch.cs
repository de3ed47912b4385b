/*
 * Handles the browser's insert, tree-selection, column-menu, hex-editor and search actions.
 * Selecting a tree node sets m_curTreeNode, m_curSpace and m_curDat. The refilter and search
 * callbacks then read that state and rebuild the listing through UpdateListing, and the search
 * leaves its hits in searchResults. In the hex panel, selection changes drive UpdateInfo's value
 * inspector. Checkpoints are saved as .hex files in a temp folder under the application base and
 * recorded in hexCheckpoints. Saving the hex data back into the current subfile deletes those
 * files and clears the list.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;
using RalroNo.Support;
using RalroNo.DBPF.IO;
using DraleRen;
using DraleRen.Forms;
using System.Diagnostics;
using System.Xml;
using RalroNo.Services;
using DraleRen.Collections;

namespace RalroNo.Apps
{
	public partial class FileBrowser : UserControl {


        /// <summary>
        /// Inserts subfiles into dat either from an XML batch file or from a plain file list; the
        /// batch wins when both are set, and a null dat does nothing. Each file goes through
        /// InsertFile, with the fourth argument true for batch entries and false for list entries.
        /// </summary>
        public ArrayList InsertFilesInto(DatFile dat, InsertOpts opts) {

            ArrayList files = new ArrayList();
            if (dat != null) {
                // Cleared at the start of every run, before any InsertFile call.
                this.iidOffset = 0;

                if (opts.BatchPath != string.Empty) {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, the loader does not fetch external DTDs or entities
                    // referenced by the batch file.
                    doc.XmlResolver = null;
                    doc.Load(opts.BatchPath);
                    XmlElement root = doc.DocumentElement;

                    // The batch's game name is copied only when the package has none yet; an
                    // existing name is kept.
                    if (root.HasAttribute("gamename") && dat.GameName == "") {
                        dat.GameName = root.Attributes["gamename"].Value;
                    }

                    XmlNodeList nodeList = root.GetElementsByTagName("file");
                    foreach (XmlElement node in nodeList) {

                        // A file element is used only if it has compress and path attributes and
                        // at least one child; any other element is skipped silently.
                        if (node.HasAttribute("compress") && node.HasAttribute("path") && node.HasChildNodes) {
                            string path = node.Attributes["path"].Value;
                            // bool.Parse accepts only "true" or "false" (any case); other text
                            // throws FormatException, which leaves this method partway through the
                            // batch.
                            bool compress = bool.Parse(node.Attributes["compress"].Value);
                            TGIEntry tgi = TGIEntry.Empty;

                            // Only the first tgi child is read, and its type, group and instance
                            // attributes must be present for .Value to be read.
                            XmlElement elem = (XmlElement)node.GetElementsByTagName("tgi")[0];
                            string type = elem.Attributes["type"].Value;
                            string group = elem.Attributes["group"].Value;
                            string instance = elem.Attributes["instance"].Value;
                            // A missing resource attribute defaults to zero.
                            string resource = "0x00000000";

                            if (elem.HasAttribute("resource")) {
                                resource = elem.Attributes["resource"].Value;
                            }

                            tgi = TGIEntry.FromStrings(type, group, instance, resource);

                            this.InsertFile(dat, opts, true, path, compress, tgi);
                        }
                    }
                }
                else if (opts.FileList != null && opts.FileList.Length > 0) {
					// List entries are inserted uncompressed and with TGIEntry.Empty as their TGI.
					foreach (string fileName in opts.FileList) {
						TGIEntry tgi = TGIEntry.Empty;
						this.InsertFile(dat, opts, false, fileName, false, tgi);
					}
				}
                else {
					MessageBox.Show(this, "You must choose a batch or list of files to insert.");
				}
            }			

            return files;
        }

		private void OnListProgress(int cur, int max) {
            // The event is raised only when someone has subscribed.
            if (listProgress != null)
            listProgress(this, new ProgressEventArgs(cur, max));   
		}

        /// <summary>
        /// Adds a named group node under a package node at most once; a second call with the same
        /// name returns early. The string tag "group" is what routes a click on it to the group
        /// branch of treeNamespace_AfterSelect.
        /// </summary>
        private void AddGroupNode(TreeNode node, string groupName) {

            // The GetType comparison is exact, so a subclass of DatFile would not pass.
            if (node != null && node.Tag.GetType() == typeof(DatFile)) {
                foreach (TreeNode n in node.Nodes) {
                    if (n.Text == groupName) return;
                }
                TreeNode groupNode = new TreeNode(groupName, 11, 12);
                groupNode.Tag = "group";
                node.Nodes.Add(groupNode);
                node.Expand();
                treeNamespace.Invalidate();
            }
        }

        /// <summary>
        /// Maps a type name to an image index ignoring case: "xml" gives 4, anything unknown gives
        /// 0.
        /// </summary>
        private int GetImageByType(string type) {

            switch (type.ToUpper()) {
                case "IMAGE": return 1;
                case "TEXT": return 2;
                case "SOUND": return 3;
                case "XML": return 4;
                case "PKG": return 5;
                default: return 0;
            }

        }

        /// <summary>
        /// Reads the marked flag from the parent package's index entry at this subfile's IndexID;
        /// GetRemovedState reads the deleted flag the same way.
        /// </summary>
        bool GetMarkedState(DatSubFile file) {
            DatFile f = file.ParentDatFile;
            return f.Index[file.IndexID].Marked;
        }

        bool GetRemovedState(DatSubFile file) {
            DatFile f = file.ParentDatFile;
            return f.Index[file.IndexID].Deleted;
        }

        /// <summary>
        /// Records the selected node and, by the exact type of its tag (namespace, package or group
        /// string), updates the current namespace and package and relists the files.
        /// </summary>
        private void treeNamespace_AfterSelect(object sender, TreeViewEventArgs e) {
            
			// Selection events caused by expanding or collapsing are ignored.
			if (e.Action == TreeViewAction.Expand || e.Action == TreeViewAction.Collapse) return;

			TreeNode n = e.Node;
            m_curTreeNode = n;

			if (n.Tag.GetType() == typeof(DatNamespace)) {
				m_curSpace = (DatNamespace)n.Tag;
			}
            else if (n.Tag.GetType() == typeof(DatFile)) {
				DatFile dat = (DatFile)n.Tag;
				m_curSpace = (DatNamespace)n.Parent.Tag;	// the DBPF Files menu works on the file's namespace

				if (dat != m_curDat) {
					m_curDat = dat;
					// Switching to a different package starts its list row count at zero again.
					m_rowListCount = 0;
					
					if (m_curDat.State == DatFileStates.Closed) {
						if (MessageBox.Show(this, 
							"This file is currently closed. Would you like to reopen it?", 
							"Open File?", 
							MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question) == DialogResult.Yes) {

								m_curDat.Load(m_curDat.Path);
						}
						// Returns without updating the listing whatever the answer.
						return;
					}

				}

				UpdateListing(m_curDat, n);

			}
			else if (n.Tag.GetType() == typeof(string)) {
				// Group nodes carry a string tag; their parent is the package, whose listing is
				// narrowed to the group named by the node text.
				TreeNode parent = n.Parent;
				m_curDat = (DatFile)parent.Tag;

				UpdateListing(m_curDat, parent, n.Text);
			} 
			
        }

		private void treeNamespace_AfterCollapse(object sender, TreeViewEventArgs e) {

		}

		private void treeNamespace_BeforeCollapse(object sender, TreeViewCancelEventArgs e) {

		}

		private void treeNamespace_AfterExpand(object sender, TreeViewEventArgs e) {

		}

		private void treeNamespace_BeforeExpand(object sender, TreeViewCancelEventArgs e) {

		}

		/// <summary>
		/// Copies all four TGI labels to the clipboard as "type, group, instance, resource" on any
		/// mouse button.
		/// </summary>
		private void tgiBar_MouseUp(object sender, MouseEventArgs e) {
			Clipboard.SetDataObject(this.lblTGIType.Text + ", " + this.lblTGIGroup.Text + ", " + 
									this.lblTGIInstance.Text + ", " + this.lblTGIResource.Text);
		}

        /// <summary>
        /// Hover feedback: bold on enter, regular on leave; each call builds a new Font from the
        /// label's current one.
        /// </summary>
        private void tgiID_MouseEnter(object sender, EventArgs e) {
            Label lbl = (Label)sender;
            lbl.Font = new Font(lbl.Font, FontStyle.Bold);
        }

        private void tgiID_MouseLeave(object sender, EventArgs e) {
            Label lbl = (Label)sender;
            lbl.Font = new Font(lbl.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Only a right click copies the single ID label that was clicked.
        /// </summary>
        private void tgiID_MouseUp(object sender, MouseEventArgs e) {
            Label lbl = (Label)sender;
            if (e.Button == MouseButtons.Right) {
                Clipboard.SetDataObject(lbl.Text);
            }
        }

        /// <summary>
        /// Shows every column and ticks menu items 3 to 10; Reconfigure runs inside the
        /// BeginUpdate/EndUpdate pair so the list redraws once.
        /// </summary>
        private void mnuListHeaderShowAll_Click(object sender, EventArgs e) {
            this.listFiles2.BeginUpdate();            
            foreach (ExtendedListColumn col in this.listFiles2.Columns) {
                col.Visible = true;
            }
            for (int i = 3; i < 11; i++) {
                this.mnuListHeader.MenuItems[i].Checked = true;
            }
            this.listFiles2.Reconfigure(false);
            this.listFiles2.EndUpdate();
        }

        /// <summary>
        /// Base layout: columns 0, 1, 6 and 9 to 13 shown, all others hidden; menu items 3, 4, 5,
        /// 8, 9 and 10 ticked, 6 and 7 cleared. The fixed indexes require at least 16 columns and
        /// 11 menu items.
        /// </summary>
        private void mnuListHeaderShowBase_Click(object sender, EventArgs e) {
            this.listFiles2.BeginUpdate();
            this.listFiles2.Columns[0].Visible = true;
            this.listFiles2.Columns[1].Visible = true;
            this.listFiles2.Columns[2].Visible = false;
            this.listFiles2.Columns[3].Visible = false;
            this.listFiles2.Columns[4].Visible = false;
            this.listFiles2.Columns[5].Visible = false;
            this.listFiles2.Columns[6].Visible = true;
            this.listFiles2.Columns[7].Visible = false;
            this.listFiles2.Columns[8].Visible = false;
            this.listFiles2.Columns[9].Visible = true;
            this.listFiles2.Columns[10].Visible = true;
            this.listFiles2.Columns[11].Visible = true;
            this.listFiles2.Columns[12].Visible = true;
            this.listFiles2.Columns[13].Visible = true;
            this.listFiles2.Columns[14].Visible = false;
            this.listFiles2.Columns[15].Visible = false;
            this.mnuListHeader.MenuItems[3].Checked = true;
            this.mnuListHeader.MenuItems[4].Checked = true;
            this.mnuListHeader.MenuItems[5].Checked = true;
            this.mnuListHeader.MenuItems[6].Checked = false;
            this.mnuListHeader.MenuItems[7].Checked = false;
            this.mnuListHeader.MenuItems[8].Checked = true;
            this.mnuListHeader.MenuItems[9].Checked = true;
            this.mnuListHeader.MenuItems[10].Checked = true;
            this.listFiles2.Reconfigure(false);
            this.listFiles2.EndUpdate();
        }

        /// <summary>
        /// Each toggle handler flips its menu tick and mirrors it onto one fixed column: Group 1,
        /// Size 3, Loc 4, Pos 5, Comp 6, TID 10, GID 11, IID 12, UID 13.
        /// </summary>
        private void mnuListHeaderGroup_Click(object sender, EventArgs e) {
            this.mnuListHeaderGroup.Checked = !this.mnuListHeaderGroup.Checked;
            this.listFiles2.Columns[1].Visible = this.mnuListHeaderGroup.Checked;
        }

        private void mnuListHeaderSize_Click(object sender, EventArgs e) {
            this.mnuListHeaderSize.Checked = !this.mnuListHeaderSize.Checked;
            this.listFiles2.Columns[3].Visible = this.mnuListHeaderSize.Checked;
        }

        private void mnuListHeaderLoc_Click(object sender, EventArgs e) {
            this.mnuListHeaderLoc.Checked = !this.mnuListHeaderLoc.Checked;
            this.listFiles2.Columns[4].Visible = this.mnuListHeaderLoc.Checked;
        }

        private void mnuListHeaderPos_Click(object sender, EventArgs e) {
            this.mnuListHeaderPos.Checked = !this.mnuListHeaderPos.Checked;
            this.listFiles2.Columns[5].Visible = this.mnuListHeaderPos.Checked;
        }

        private void mnuListHeaderComp_Click(object sender, EventArgs e) {
            this.mnuListHeaderComp.Checked = !this.mnuListHeaderComp.Checked;
            this.listFiles2.Columns[6].Visible = this.mnuListHeaderComp.Checked;
        }

        private void mnuListHeaderTID_Click(object sender, EventArgs e) {
            this.mnuListHeaderTID.Checked = !this.mnuListHeaderTID.Checked;
            this.listFiles2.Columns[10].Visible = this.mnuListHeaderTID.Checked;
        }

        private void mnuListHeaderGID_Click(object sender, EventArgs e) {
            this.mnuListHeaderGID.Checked = !this.mnuListHeaderGID.Checked;
            this.listFiles2.Columns[11].Visible = this.mnuListHeaderGID.Checked;
        }

        private void mnuListHeaderIID_Click(object sender, EventArgs e) {
            this.mnuListHeaderIID.Checked = !this.mnuListHeaderIID.Checked;
            this.listFiles2.Columns[12].Visible = this.mnuListHeaderIID.Checked;
        }

        private void mnuListHeaderUID_Click(object sender, EventArgs e) {
            this.mnuListHeaderUID.Checked = !this.mnuListHeaderUID.Checked;
            this.listFiles2.Columns[13].Visible = this.mnuListHeaderUID.Checked;
        }

        /// <summary>
        /// Hands the current visibility of every column to a dialog and applies the returned array
        /// by position; the menu ticks are not touched here.
        /// </summary>
        private void mnuListHeaderMore_Click(object sender, EventArgs e) {
            bool[] visible = new bool[this.listFiles2.Columns.Count];

            for (int i = 0; i < visible.Length; i++) {
                visible[i] = this.listFiles2.Columns[i].Visible;
            }

            visible = FileBrowserListHeaders.Show(this, visible);

            for (int i = 0; i < visible.Length; i++) {
                this.listFiles2.Columns[i].Visible = visible[i];
            }
        }

        /// <summary>
        /// Decodes the start of the hex selection as each numeric type for the inspector labels,
        /// using as many bytes as the selection holds.
        /// </summary>
        private void UpdateInfo() {

            if (this.hexEd.Selection.Length > 0) {

                byte[] data;
                data = this.hexEd.Selection;                

                // Every value is read from offset 0; BitConverter follows the machine's byte
                // order, so on little-endian hardware the bytes 01 02 read as a word of 513.
                byte b = data[0];
                short s = 0;
                int i = 0;
                long l = 0;
                ushort us = 0;
                uint ui = 0;
                ulong ul = 0;
                float f = 0;
                double d = 0;
				
                // bs holds the widest available value as a 64-character binary string, and each
                // larger size below overwrites it. A negative short or int converts to its own 16
                // or 32 two's-complement bits, which are then zero-padded rather than
                // sign-extended.
                string bs = Convert.ToString(b,2).PadLeft(64, '0');

                if (data.Length >= 2) {
                    s = BitConverter.ToInt16(data, 0);
                    us = BitConverter.ToUInt16(data, 0);
                    bs = Convert.ToString(s,2).PadLeft(64, '0');
                }

                if (data.Length >= 4) {
                    i = BitConverter.ToInt32(data, 0);
                    ui = BitConverter.ToUInt32(data, 0);
                    f = BitConverter.ToSingle(data, 0);
                    d = f;
                    bs = Convert.ToString(i,2).PadLeft(64, '0');
                }

                if (data.Length >= 8) {
                    l = BitConverter.ToInt64(data, 0);
                    ul = BitConverter.ToUInt64(data, 0);
                    d = BitConverter.ToDouble(data, 0);
                    bs = Convert.ToString(l,2).PadLeft(64, '0');
                }                

                this.lblByteValue.Text = b.ToString();
                this.lblWordValue.Text = s.ToString();
                this.lblUWordValue.Text = us.ToString();
                this.lblDWordValue.Text = i.ToString();
                this.lblUDWordValue.Text = ui.ToString();
                this.lblQWordValue.Text = l.ToString();
                this.lblUQWordValue.Text = ul.ToString();
                this.lblFloatValue.Text = f.ToString();
                this.lblDoubleValue.Text = d.ToString();
                // The GUID label shows the unsigned dword as eight hex digits, so fewer than four
                // selected bytes display 00000000.
                this.lblGUIDValue.Text = ui.ToString("X8");

                // Splits the 64 bits into sixteen 4-bit groups, each followed by a space; 513 ends
                // in "0010 0000 0001 ".
                string binStr = bs.Substring(0, 4) + " " + bs.Substring(4, 4) + " " + bs.Substring(8, 4) + " " + bs.Substring(12, 4) + " " + bs.Substring(16, 4) + " " +
                                bs.Substring(20, 4) + " " + bs.Substring(24, 4) + " " + bs.Substring(28, 4) + " " + bs.Substring(32, 4) + " " + bs.Substring(36, 4) + " " +
                                bs.Substring(40, 4) + " " + bs.Substring(44, 4) + " " + bs.Substring(48, 4) + " " + bs.Substring(52, 4) + " " + bs.Substring(56, 4) + " " + 
                                bs.Substring(60, 4) + " ";

                this.lblBinaryValue.Text = binStr;
            }
            else {
                // An empty selection clears the numeric labels; the GUID and binary labels keep
                // their last text.
                this.lblByteValue.Text = "";
                this.lblWordValue.Text = "";
                this.lblUWordValue.Text = "";
                this.lblDWordValue.Text = "";
                this.lblUDWordValue.Text = "";
                this.lblQWordValue.Text = "";
                this.lblUQWordValue.Text = "";
                this.lblFloatValue.Text = "";
                this.lblDoubleValue.Text = "";
            }
        }

        private void hexEd_SelectionChanged(object sender, System.EventArgs e) {
            this.UpdateInfo();
        }

        /// <summary>
        /// Saves the hex editor's data as a checkpoint file in the temp folder under the
        /// application base and records its name for rollback.
        /// </summary>
        private void mnuHexCheckpoint_Click(object sender, System.EventArgs e) {
            if (this.hexCheckpoints == null) {
                this.hexCheckpoints = new ArrayList();
            }

            string curDir;
            string name;

            // The short time with colons replaced by dashes gives a file-name-safe stamp, and the
            // count suffix keeps checkpoints from the same minute apart, e.g.
            // "checkpoint(14-05).3.hex" for the third one.
            name = DateTime.Now.ToShortTimeString().Replace(":","-");
            curDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

            string tempName = "checkpoint(" + name + ")." + (this.hexCheckpoints.Count + 1) + ".hex";

            // The path is joined by plain concatenation, so ApplicationBase has to end in a
            // directory separator; the list keeps just the file name.
            this.hexEd.Save(curDir + "temp\\" + tempName);
            this.hexCheckpoints.Add(tempName);
        }

        /// <summary>
        /// Lets the user pick a recorded checkpoint and reloads it into the editor; an empty string
        /// back from the dialog means nothing was chosen.
        /// </summary>
        private void mnuHexRollback_Click(object sender, System.EventArgs e) {
            if (this.hexCheckpoints != null && this.hexCheckpoints.Count > 0) {
                string chk = HexRollbackList.Show(this, this.hexCheckpoints);
                string curDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

                if (chk != string.Empty) {
                    this.hexEd.Load(curDir + "temp\\" + chk);
                }
            }
            else {
                MessageBox.Show(this, "No checkpoints saved yet.");
            }
        }

        /// <summary>
        /// After confirmation, writes the editor's full data into the current subfile's object
        /// through IRawData, first deleting the .hex files in the temp folder and emptying the
        /// checkpoint list, so no rollback remains after a save.
        /// </summary>
        private void mnuHexSave_Click(object sender, System.EventArgs e) {

            if (this.m_curFile != null) {
                DialogResult dr = MessageBox.Show(this, 
                    "NOTICE: Saving raw hex data is a risky operation. You could corrupt your file, making it unusable by the game. Continue?",
                    "Save Hex?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation);

                if (dr == DialogResult.Yes) {

                    string curDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    DirectoryInfo di = new DirectoryInfo(curDir + "temp");
                    // The wildcard removes every .hex file there, including any not recorded in
                    // hexCheckpoints.
                    FileInfo[] fis = di.GetFiles("*.hex");

                    foreach (FileInfo fi in fis) {
                        fi.Delete();
                    }

                    if (this.hexCheckpoints != null) {
                        this.hexCheckpoints.Clear();
                    }

                    // Copies all DataLength bytes into a fresh array before handing it over.
                    byte[] data = new byte[this.hexEd.DataLength];
                    this.hexEd.Save(data, 0, data.Length);

                    // The subfile object must implement IRawData, otherwise the cast throws
                    // InvalidCastException.
                    IRawData raw = (IRawData)this.m_curFile.FileObject;
                    raw.RawData = data;

                }

            }

        }

        private void mnuHexStructure_Click(object sender, System.EventArgs e) {
            this.hexEd.StructureBuilder();
        }

        private void mnuSetDisplayRange_Click(object sender, System.EventArgs e) {
            int start = this.hexEd.DisplayStart;
            int end = this.hexEd.DisplayEnd;

            // The dialog edits start and end in place with DataLength - 1 as upper bound; the
            // result is applied even when the values come back unchanged.
            HexEditorDisplayRange.Show(this, ref start, ref end, this.hexEd.DataLength - 1);

            this.hexEd.SetDisplayRange(start, end);
        }

        private void mnuHexAddressing_Click(object sender, System.EventArgs e) {
            // Flips the menu tick and row-address mode together so the two stay in step.
            if (this.mnuHexAddressing.Checked) {
                this.mnuHexAddressing.Checked = false;
                this.hexEd.HexRowAddresses = false;
            }
            else {
                this.mnuHexAddressing.Checked = true;
                this.hexEd.HexRowAddresses = true;
            }
        }	


        private void numByteWidth_ValueChanged(object sender, System.EventArgs e) {
            // The spinner's decimal value is truncated to int.
            this.hexEd.ByteWidth = (int)this.numByteWidth.Value;
        }

        /// <summary>
        /// Keeps the new filter settings and rebuilds the current package's listing without passing
        /// a tree node.
        /// </summary>
        private void refilterCallback(ReFilterSettings settings) {
            this.m_reFilterSettings = settings;
            this.UpdateListing(this.m_curDat, null);
        }

        /// <summary>
        /// Searches the current package's index entries and stores the matching entry positions in
        /// searchResults; an Empty settings value clears the search instead.
        /// </summary>
        private void researchCallback(ReSearchSettings settings) {
            // The stored search settings are reset to Empty on every call, before either branch
            // runs.
            this.m_reSearchSettings = ReSearchSettings.Empty;

            if (settings != ReSearchSettings.Empty) {
                HiPerfTimer timer = new HiPerfTimer();

                TreeNode node = this.m_curTreeNode;
                DatFile dat = this.m_curDat;
                int imgIndex = node.ImageIndex;
                // Image 11 marks the node while the search runs; the original index is kept in
                // imgIndex and restored afterwards.
                node.ImageIndex = 11;
                node.SelectedImageIndex = 11;

                this.listFiles2.Items.Clear();
                this.listFiles2.BeginUpdate();
                // Lets the cleared list repaint before the long loop starts.
                Application.DoEvents();


                // results has one slot per index entry, enough if every entry matches; index is
                // the last filled slot, so -1 means no hits yet.
                int index = -1;
                int count = dat.Index.Count;
                int[] results = new int[count];

                DatFileProgressEventArgs e = new DatFileProgressEventArgs(dat, dat.State, 0, count);
                this.UpdateProgress(dat, e.Progress, e.MaxProgress, false);

                DatIndex lst = dat.Index;
                DatSubFileCollection dscol = dat.Files;

                if (settings.BaseBinary) {
                    timer.Start();
                    // Binary search: each criterion is a hex string, and an entry matches when any
                    // criterion occurs within its byte range.
                    for (int i = 0; i < count; i++) {

                        node.ImageIndex = 11;
                        node.SelectedImageIndex = 11;

                        // Entries are visited in index order, and results hold these positions i,
                        // not subfile IDs.
                        DatIndexEntry entry = lst[i];
                        DatSubFile file = dscol[entry.SubFileID];

                        // Filters run before any loading, so an entry dropped here is never loaded
                        // and reports no progress.
                        if (settings.UseGroupEntryNames) {
                            if (!settings.EntryNames.Contains(entry.TypeName)) {
                                continue;
                            }
                        }

                        // Without a range both bounds are equal, so the ID must match exactly;
                        // with a range, Swap orders the bounds so 0x20..0x10 is checked as
                        // 0x10..0x20, both ends inclusive. The group, instance and resource
                        // filters below follow the same pattern.
                        if (settings.UseTIDs) {
                            uint typeID1 = settings.TypeID1;
                            uint typeID2 = typeID1;

                            if (settings.TIDRange) {
                                typeID2 = settings.TypeID2;
                                Swap(ref typeID1, ref typeID2);
                            }

                            if (entry.TGI.TypeID < typeID1 || entry.TGI.TypeID > typeID2) {
                                continue;
                            }
                        }

                        if (settings.UseGIDs) {
                            uint groupID1 = settings.GroupID1;
                            uint groupID2 = groupID1;

                            if (settings.GIDRange) {
                                groupID2 = settings.GroupID2;
                                Swap(ref groupID1, ref groupID2);
                            }

                            if (entry.TGI.GroupID < groupID1 || entry.TGI.GroupID > groupID2) {
                                continue;
                            }
                        }

                        if (settings.UseIIDs) {
                            uint instanceID1 = settings.InstanceID1;
                            uint instanceID2 = instanceID1;

                            if (settings.IIDRange) {
                                instanceID2 = settings.InstanceID2;
                                Swap(ref instanceID1, ref instanceID2);
                            }

                            if (entry.TGI.InstanceID < instanceID1 || entry.TGI.InstanceID > instanceID2) {
                                continue;
                            }
                        }

                        if (settings.UseRIDs) {
                            uint resourceID1 = settings.ResourceID1;
                            uint resourceID2 = resourceID1;

                            if (settings.RIDRange) {
                                resourceID2 = settings.ResourceID2;
                                Swap(ref resourceID1, ref resourceID2);
                            }

                            if (entry.TGI.ResourceID < resourceID1 || entry.TGI.ResourceID > resourceID2) {
                                continue;
                            }
                        }


                        bool found = false;
                        bool unload = true;

						try {

							try {
								// Only a subfile loaded here is unloaded in finally; one that was
								// already loaded stays loaded.
								if (!file.IsLoaded) file.LoadUnknown();
								else unload = false;

								IRawData raw = (IRawData)file.FileObject;

								int start = settings.RangeStart;
								int len = settings.RangeLength;

								// A length of zero means search to the end of the data.
								if (len == 0) len = raw.RawData.Length;

								string crit = "";
								
								for (int j = 0; j < settings.Criteria.Length; j++) {
									crit = settings.Criteria[j];
									crit = crit.Trim();

									// Odd-length criteria get a leading zero, so "ABC" becomes the
									// bytes 0A BC.
									if (crit.Length % 2 != 0) {
										crit = "0" + crit;
									}

									byte[] bcrit = new byte[crit.Length / 2];
									for (int k = 0; k < bcrit.Length; k++) {
										// A non-hex character makes byte.Parse throw; the catch
										// below logs it and the entry counts as not found.
										bcrit[k] = byte.Parse(crit.Substring(k*2, 2), NumberStyles.HexNumber);
									}

									// Candidate offsets run from start to the clipped end minus
									// the pattern length, inclusive: 10 bytes, start 0, length 0
									// and a 3-byte pattern test offsets 0 to 7. A pattern longer
									// than the window leaves nothing to test.
									int k1 = start;
									int k2 = start + len;

									if (k2 > raw.RawData.Length) {
										k2 = raw.RawData.Length;
									}

									k2 -= bcrit.Length;

									for (; k1 <= k2; k1++) {
										byte[] data = new byte[bcrit.Length];
										Array.Copy(raw.RawData, k1, data, 0, data.Length);

										if (this.ByteCompare(data, bcrit)) {
											found = true;
											break;
										}
									}

									// The first matching criterion records the entry once and
									// skips the remaining criteria.
									if (found) {
										index++;
										results[index] = i;
										break;
									}
								}
							
							} catch (Exception e2) { 
							
								// A failure while loading or scanning one entry is logged, and the
								// search carries on with the next entry.
								Debug.WriteLine(@"--Search Error--");
								Debug.WriteLine(e2.Message);
								Debug.WriteLine(e2.StackTrace);
								frmRalroNo.LogError(e2, false, false, null);
							}


						}
						finally {
							// Runs even after an exception, so a subfile loaded only for this
							// search is unloaded again.
							if (unload) file.Unload();
						}

						// Progress reports the index position, and DoEvents keeps the window
						// responsive during the scan.
						e.Progress = i;
						this.UpdateProgress(dat, e.Progress, e.MaxProgress, false);
						Application.DoEvents();
						
                    }
					
                    timer.Stop();
                }
                else {

                    timer.Start();

                    // Text search: the same filters as above, then each criterion is looked for as
                    // text within the byte range.
                    for (int i = 0; i < count; i++) {
						
                        node.ImageIndex = 11;
                        node.SelectedImageIndex = 11;

                        DatIndexEntry entry = lst[i];
                        DatSubFile file = dscol[entry.SubFileID];

                        if (settings.UseGroupEntryNames) {
                            if (!settings.EntryNames.Contains(entry.TypeName)) {
                                continue;
                            }
                        }

                        if (settings.UseTIDs) {
                            uint typeID1 = settings.TypeID1;
                            uint typeID2 = typeID1;

                            if (settings.TIDRange) {
                                typeID2 = settings.TypeID2;
                                Swap(ref typeID1, ref typeID2);
                            }

                            if (entry.TGI.TypeID < typeID1 || entry.TGI.TypeID > typeID2) {
                                continue;
                            }
                        }

                        if (settings.UseGIDs) {
                            uint groupID1 = settings.GroupID1;
                            uint groupID2 = groupID1;

                            if (settings.GIDRange) {
                                groupID2 = settings.GroupID2;
                                Swap(ref groupID1, ref groupID2);
                            }

                            if (entry.TGI.GroupID < groupID1 || entry.TGI.GroupID > groupID2) {
                                continue;
                            }
                        }

                        if (settings.UseIIDs) {
                            uint instanceID1 = settings.InstanceID1;
                            uint instanceID2 = instanceID1;

                            if (settings.IIDRange) {
                                instanceID2 = settings.InstanceID2;
                                Swap(ref instanceID1, ref instanceID2);
                            }

                            if (entry.TGI.InstanceID < instanceID1 || entry.TGI.InstanceID > instanceID2) {
                                continue;
                            }
                        }

                        if (settings.UseRIDs) {
                            uint resourceID1 = settings.ResourceID1;
                            uint resourceID2 = resourceID1;

                            if (settings.RIDRange) {
                                resourceID2 = settings.ResourceID2;
                                Swap(ref resourceID1, ref resourceID2);
                            }

                            if (entry.TGI.ResourceID < resourceID1 || entry.TGI.ResourceID > resourceID2) {
                                continue;
                            }
                        }


                        bool unload = true;

                        try {

                            try {
                                if (!file.IsLoaded) file.LoadUnknown();
                                else unload = false;

                                IRawData raw = (IRawData)file.FileObject;

                                int start = settings.RangeStart;
                                int len = settings.RangeLength;

                                if (len == 0) len = raw.RawData.Length;

                                string crit = "";

                                for (int j = 0; j < settings.Criteria.Length; j++) {
                                    crit = settings.Criteria[j];

                                    // The data is decoded as ASCII, one char per byte, so char
                                    // offsets equal byte offsets; bytes above 0x7F become '?'.
                                    string rawstring = Encoding.ASCII.GetString(raw.RawData);
                                    int l = len;

                                    // Clips the length so start + l stays within the data.
                                    if (start + l > raw.RawData.Length) {
                                        l = raw.RawData.Length - start;
                                    }

                                    // This IndexOf overload compares using the current culture and
                                    // is case-sensitive; criteria are not trimmed here as they are
                                    // in the binary branch.
                                    if (rawstring.IndexOf(crit, start, l) > -1) {
                                        index++;
                                        results[index] = i;
                                        break;
                                    }
                                }

                            } catch (Exception e2) {

                                Debug.WriteLine(@"--Search Error--");
                                Debug.WriteLine(e2.Message);
                                Debug.WriteLine(e2.StackTrace);
                                frmRalroNo.LogError(e2, false, false, null);
                            }


                        }
                        finally {
                            if (unload) file.Unload();
                        }

                        e.Progress = i;
                        this.UpdateProgress(dat, e.Progress, e.MaxProgress, false);
                        Application.DoEvents();
                    }

                    timer.Stop();
                }

                // Calls the loaded handler directly with the package's current state.
                this.DatFile_Loaded(null, new DatFileEventArgs(dat, dat.State));
				
				node.ImageIndex = imgIndex;
				node.SelectedImageIndex = imgIndex;

				// Trims results to the hits: a final index of 2 gives a three-element array.
				int[] s = new int[index + 1];
                Array.Copy(results, 0, s, 0, s.Length);
                // Stored only if the same package is still current, since DoEvents let the user
                // select another one during the scan.
                if (dat == this.m_curDat) this.searchResults = s;

                this.listFiles2.EndUpdate();
                this.UpdateListing(this.m_curDat, null);
                this.ResetProgress(dat);
            }
            else {
                // Clearing the search drops the results and relists the current package.
                this.searchResults = null;
                this.UpdateListing(this.m_curDat, null);
                this.ResetProgress(this.m_curDat);
            }
        }

        /// <summary>
        /// True only for arrays of equal length with equal bytes at every position; two empty
        /// arrays compare equal.
        /// </summary>
        private bool ByteCompare(byte[] a, byte[] b) {
            if (a.Length == b.Length) {
                for (int i = 0; i < a.Length; i++) {
                    if (a[i] != b[i]) {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Orders a pair so that a &lt;= b; equal or already ordered values stay as they are.
        /// </summary>
        private void Swap(ref uint a, ref uint b) {
            if (a > b) {
                uint c = a;
                a = b;
                b = c;
            }
        }

	}
}
