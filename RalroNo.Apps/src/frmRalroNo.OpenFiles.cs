/*
 * Opens DBPF data files and namespace files for the main form. OpenDBPF builds an OpenFileDialog
 * filter list from the "DBPF" file-type set in the configuration, then passes the chosen files and
 * the picked filter's game name to OpenFiles. OpenFiles loads each file into the current
 * namespace, creating one when none exists, while OpenNamespaces loads each file into a new
 * namespace of its own. Both add successes to the recent-files configuration, refresh the
 * recent-file list, and gather failures into one error box rather than stopping. HexComparer
 * orders strings by the hexadecimal number after their first two characters.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

using DraleRen.Forms;

using RalroNo.DBPF.IO;
using RalroNo.Apps.Configuration;




namespace RalroNo.Apps
{
	#region HexComparer class implementation

	public class HexComparer : IComparer 
	{
		public HexComparer() {}

		public int Compare(Object a, Object b) 
		{
			string sa = (string)a;
			string sb = (string)b;
			
			// Skips the first two characters, such as a "0x" prefix, and parses the rest as hex,
			// so "0x1A" against "0x0F" compares 26 with 15 and returns 1. A string shorter than
			// three characters throws from Substring or Parse, and so does non-hex text.
			uint ia = uint.Parse(sa.Substring(2, sa.Length - 2), System.Globalization.NumberStyles.HexNumber);
			uint ib = uint.Parse(sb.Substring(2, sb.Length - 2), System.Globalization.NumberStyles.HexNumber);

			if (ia > ib) return 1;
			if (ia < ib) return -1;
			if (ia == ib) return 0;

			return 0;
		}
	}

	#endregion

	/// <summary>
	/// The main form for RalroNo.
	/// </summary>
	public partial class frmRalroNo : System.Windows.Forms.Form, IMessageFilter
	{
		#region Global Declarations

		private static int updateInterval = 100;
		private static bool running = false;
		private static bool fatalError = false;
		private static bool forceExit = false;
		private static frmRalroNo rootForm = null;

		#endregion /*Global Declarations.*/

		#region General Form Functions

		private void OpenDBPF()
		{        		        
			// create a custom list of filters in the form of "Title|Filter|" based on the listing
			// in the filetypes config file
			string filters = "DBPF Data File (*.dat)|*.dat|";
			string defext = "dat";
			int defindex = 1;
			// When the "DBPF" set is missing or empty, the single default DBPF filter above is
			// kept and defindex stays 1.
			FileType[] ft = (FileType[])ConfigManager.Instance.FileTypesCfg.TypeSets["DBPF"];
			if (ft != null && ft.Length > 0)
			{
				// build the listing
				filters = "";
				// i counts from 1 to match OpenFileDialog.FilterIndex; if several entries are
				// marked default, the last one sets the index and extension.
				int i = 0;
				foreach (FileType entry in ft)
				{
					i++;
					filters += entry.name + "|" + entry.filter + "|";
					if (entry.isdefault)
					{
						defext = entry.defext;
						defindex = i;
					}
				}
			}

			// configure and launch the OpenFileDialog
			OpenFileDialog openFileDialog = GetOpenFileDialog(
				"Open DBPF Data File...",
				filters + "All Files (*.*)|*.*",
				defindex,
				defext);

			openFileDialog.Multiselect = true;
			openFileDialog.DereferenceLinks = true;
			openFileDialog.DefaultExt = defext;
			
			// process the results of the dialog
			DialogResult result = openFileDialog.ShowDialog(this);
			if (result == DialogResult.OK)
			{		
                // Filters were added in ft order and FilterIndex is 1-based, so FilterIndex - 1
                // indexes ft. The trailing All Files filter gives ft.Length, for example 3 with
                // three types, which fails the check and loads as RAW, as does any pick when ft is
                // null.
                if (ft != null && openFileDialog.FilterIndex - 1 >= 0 && openFileDialog.FilterIndex - 1 < ft.Length)
                {
                    FileType targetft = ft[openFileDialog.FilterIndex - 1];
                    OpenFiles(openFileDialog.FileNames, targetft.gamename);
                }
                else
                {
                    OpenFiles(openFileDialog.FileNames, "RAW");
                }
			}
			
		}

		private void OpenFiles(string[] filenames, string gamename)
		{
            DatNamespace ns;
			// Files join the current namespace; the first open creates one so that Load has a
			// target.
			if (datNamespaces.Count == 0)
            {
                ns = datNamespaces.Create();
            }
            else
            {
                ns = datNamespaces.Current;
            }

			// Holds filename and message pairs: even indexes are names and odd indexes are their
			// errors, which the report loop reads two at a time.
			ArrayList erroredFilenames = new ArrayList();
			foreach (string filename in filenames)
			{
				try
				{
                    string realgamename = gamename;
                    // An empty game name means the type is chosen from the file's extension
                    // through the class factory.
                    if (gamename == String.Empty)
                    {
                        realgamename = DatFileTypeClassFactory.Instance.GetGameName(new FileInfo(filename).Extension);
                    }

                    DatFile newdatfile = ns.Load(filename, realgamename);
					AttachDatFileHandlers(newdatfile);

					ConfigManager.Instance.RecentFilesCfg.Insert(filename, gamename);
				}
				catch (Exception e)
				{
					erroredFilenames.Add (filename);
					erroredFilenames.Add (e.Message);
				}
			}
			// Refreshed after the loop, whether or not any file loaded.
			PopulateRecentFileList();

			if (erroredFilenames.Count > 0)
			{
				string message = "RalroNo was unable to load the following files due to errors:\r\n\r\n";
				for (int i = 0; i < erroredFilenames.Count; i += 2)
				{
					message += (string)erroredFilenames[i] + "\r\n";
					message += "\tError: " + erroredFilenames[i+1] + "\r\n";
				}
				MessageBox.Show(this, message, "Errors Loading Files", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// Open a sc4's namespace file and all other files in matching folder.
        /// </summary>
        /// <param name="filenames"></param>
        private void OpenNamespaces(string[] filenames)
        {
            ArrayList erroredFilenames = new ArrayList();
            foreach (string filename in filenames)
            {
                try
                {
                    // Each file gets its own new namespace, added to datNamespaces before Load, so
                    // it stays in the collection even when Load throws.
                    DatNamespace ns = new DatNamespace();
                    datNamespaces.Add(ns);
                    ns.Load(filename);

                    ConfigManager.Instance.RecentFilesCfg.Insert(filename, "");
                }
                catch (Exception e)
                {
                    erroredFilenames.Add (filename);
                    erroredFilenames.Add (e.Message);
                }
            }
            PopulateRecentFileList();

            if (erroredFilenames.Count > 0)
            {
                string message = "RalroNo was unable to load the following files due to errors:\r\n\r\n";
                for (int i = 0; i < erroredFilenames.Count; i += 2)
                {
                    message += (string)erroredFilenames[i] + "\r\n";
                    message += "\tError: " + erroredFilenames[i+1] + "\r\n";
                }
                MessageBox.Show(this, message, "Errors Loading Files", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void configWatcher_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
        }
        #endregion Misc Form Event Handlers

        #region Test Event Handlers

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            FileTypeSearchTree fsearch = new FileTypeSearchTree();
            fsearch.ShowDialog(this);
        }

		private void mnuScriptingIDE_Click(object sender, EventArgs e)
		{
			ScriptingIDE ide = new ScriptingIDE();
			// The IDE receives the whole namespace collection plus the browser's current namespace
			// and DBPF before it opens modally.
			ide.SetBrowserInputs(datNamespaces, usrBrowserFile.CurrentNamespace, usrBrowserFile.CurrentDBPF);
			ide.ShowDialog(this);
		}

		private void mnuScriptingManager_Click(object sender, EventArgs e)
		{
		}

		private void mnuScriptingAPI_Click(object sender, EventArgs e)
		{
		}

		private void mnuScriptingCreateNewCSharp_Click(object sender, EventArgs e)
		{
		}

		#endregion Test Event Handlers
	}
}
