using System;
using System.IO;

using System.Collections.Specialized;

using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace RalroNo.Support
{
	/// <summary>
	/// Provides for the creation of backup archives from Sims 2 package files.
	/// </summary>
	/// <remarks>
	/// The RalroNo backup format is simply a library file that contains
	/// the original packages and a set of insturctions. Any private
	/// metadata for the archive is stored in the 0x53545223 marked STRT file.
	/// If you wanted to use the complete archive for another program, the
	/// associated archive *is* a fully valid library that can be read in
	/// and all the original packages extracted easily. i.e. It's not some
	/// proprietary RalroNo only format.
	/// </remarks>
	public class RalroNoBackup
	{
		/// <summary>
		/// Stores a list of offending files.
		/// </summary>
		private StringCollection m_errFiles;

		/// <summary>
		/// Stores information about the created backup.
		/// </summary>
		private BackupMetadata m_metadata;

		/// <summary>
		/// Initializes an instance of <see cref="RalroNoBackup"/>.
		/// </summary>
		public RalroNoBackup()
		{
			m_errFiles	= new StringCollection();
			m_metadata	= new BackupMetadata();
		}

		/// <summary>
		/// Gets the collections of errored file paths.
		/// </summary>
		public StringCollection ErroredFiles
		{ get { return m_errFiles; } }

		/// <summary>
		/// Gets the metadata about the backup archive.
		/// </summary>
		public BackupMetadata Metadata
		{ get { return m_metadata; } }

		/// <summary>
		/// An event used to communicate overall archiving progress.
		/// </summary>
		public event BackupEventHandler Action;

		/// <summary>
		/// Raises an event.
		/// </summary>
		/// <param name="e">The event arguments associated with the event.</param>
		private void OnAction(BackupEventArgs e)
		{ if(Action != null) Action(this, e); }

		/// <summary>
		/// Creates a backup archive.
		/// </summary>
		/// <param name="destPath">The destination path of the archive to create.</param>
		/// <param name="srcPaths">The files to backup.</param>
		public void CreateBackup(string destPath, StringCollection srcPaths)
		{
			// Errors from an earlier run are cleared, so ErroredFiles reflects only the latest
			// call. Entries come in pairs: the file path, then its message.
			m_errFiles.Clear();

			// Starting at 1 keeps each file's instance off instance 0, which the metadata table
			// uses.
			uint iid	= 1;	// First backup file's internal ID.

			// Setup the backup filename.
			int iterVal = 1;

			OnAction(new BackupEventArgs("Preparing backup filename...", 1));
			// Bumps the number before the extension until the name is free, e.g. "save1.dgbak"
			// becomes "save2.dgbak", then "save3.dgbak". A name without the current number before
			// its extension gets the next number inserted there.
			while(File.Exists(destPath))
			{
				string nextPath = destPath.Replace(
					iterVal.ToString() + ".dgbak",
					(iterVal + 1).ToString() + ".dgbak");

				if(nextPath == destPath)
				{
					string ext = Path.GetExtension(destPath);
					nextPath = destPath.Substring(0, destPath.Length - ext.Length)
						+ (iterVal + 1).ToString() + ext;
				}

				destPath = nextPath;
				++iterVal;
			}

			OnAction(new BackupEventArgs("Creating backup file...", destPath, 2));
			
			// Create the backup archive.
			DatFile archive = new DatFile();
			archive.Create(destPath);

			// Add the metadata.
			AddMetaData(archive);

			// Loop through the loaded files list.
			for(int i = 0; i < srcPaths.Count; i++)
			{
				string fileName = srcPaths[i];
				OnAction(
					new BackupEventArgs("Backing up file:", fileName, 3));

				// If the file doesn't exist then don't back it up and add it
				// to the list of errored files.
				if(!File.Exists(fileName))
				{
					OnAction(
						new BackupEventArgs("File Missing!", fileName, 3));
					// Missing files take no instance ID, because AddBackupToDBPF is never called
					// for them.
					m_errFiles.Add(fileName);
					m_errFiles.Add("The specified file did not exist. Backup of file skipped.");
				}
				else // Otherwise add it to the DatFile backup.
					AddBackupToDBPF(archive, fileName, ref iid);
			}

			// Write out the archive.
			OnAction(new BackupEventArgs("Saving backup archive...", 4));
			archive.Save();
			archive.Close();

			OnAction(new BackupEventArgs("Backup complete.", 5));
		}

		/// <summary>
		/// Adds information about the backup archive to the archive.
		/// </summary>
		/// <param name="backDat">The backup archive containing the packages.</param>
		private void AddMetaData(DatFile backDat)
		{
			STRT metaSTR		= new STRT();

			metaSTR.IsCompressed	= false;
			metaSTR.IsNew			= true;

			STRTHeader metaHeaderSTR = new STRTHeader();
			metaHeaderSTR.Format = 0xFFFD;

			metaSTR.Header = metaHeaderSTR;

			STRTLang metaLangEnSTR		= new STRTLang();
			// Metadata items use language 0x01, while per-file stubs use 0x00.
			metaLangEnSTR.Language		= 0x01;

			STRTItem  metaEnItem		= new STRTItem();
			metaEnItem.Text				= "RalroNo Backup Archive";
			metaEnItem.Comment			= "Archive version 1.0";
			metaEnItem.Language			= 0x01;
			metaLangEnSTR.Items.Add(metaEnItem);

			metaEnItem					= new STRTItem();
			metaEnItem.Text				= m_metadata.Creator;
			metaEnItem.Comment			= "Backup creation program";
			metaEnItem.Language			= 0x01;
			metaLangEnSTR.Items.Add(metaEnItem);

			metaEnItem					= new STRTItem();
			// Uses the current culture's long date and time formats, so the stored text depends on
			// the machine's locale.
			metaEnItem.Text				= m_metadata.CreateDate.ToLongDateString()
										 + " " + m_metadata.CreateDate.ToLongTimeString();
			metaEnItem.Comment			= "Date backup was created";
			metaEnItem.Language			= 0x01;
			metaLangEnSTR.Items.Add(metaEnItem);

			// Each extra property becomes one more item after the three fixed ones. Text holds its
			// name and Comment its comment.
			foreach(MetadataProperty mp in m_metadata.Properties)
			{
				metaEnItem					= new STRTItem();
				metaEnItem.Text				= mp.Name;
				metaEnItem.Comment			= mp.Comment;
				metaEnItem.Language			= 0x01;
				metaLangEnSTR.Items.Add(metaEnItem);
			}

			metaSTR.Languages.Add(metaLangEnSTR);
			
			// Instance 0 and a last field of 0xFFFFFFFF keep this key distinct from every per-file
			// stub, which uses instance 1 or higher and 0.
			backDat.Add(metaSTR, TGIEntry.Create(0x53545223, 0x00000000, 0x00000000, 0xFFFFFFFF));
		}

		/// <summary>
		/// Adds a single file to the backup archive.
		/// </summary>
		/// <param name="backDat">The archive file.</param>
		/// <param name="path">The package to backup.</param>
		/// <param name="iid">The IID of the package in the archive.</param>
		private void AddBackupToDBPF(DatFile backDat, string path, ref uint iid)
		{
			try // Add the package to the archive.
			{
				Unknown package = Unknown.CreateInstance();
				package.Load(path);
				package.IsCompressed = true;
				package.IsNew = true;
				// The package and its path stub share this instance ID, and that shared value ties
				// a stored package to its original path.
				backDat.Add(package, TGIEntry.Create(0x6A5B7BF5, 0x00000000, iid, 0x00000000));

				// Create the stub about the package.
				STRT pathStub		= new STRT();

				pathStub.IsCompressed	= false;
				pathStub.IsNew			= true;

				STRTHeader pathHeader	= new STRTHeader();
				pathHeader.Format = 0xFFFD;

				pathStub.Header = pathHeader;

				STRTLang pathEnStub		= new STRTLang();
				pathEnStub.Language		= 0x00;

				STRTItem  pathEnItem	= new STRTItem();
				pathEnItem.Text			= path;
				pathEnItem.Comment		= "Original .package pathname.";
				pathEnItem.Language		= 0x00;
				pathEnStub.Items.Add(pathEnItem);

				pathEnItem				= new STRTItem();
				pathEnItem.Text			= iid.ToString();
				pathEnItem.Comment		= "Instance ID of corrosponding .package in DBPF.";
				pathEnItem.Language		= 0x00;
				pathEnStub.Items.Add(pathEnItem);

				pathStub.Languages.Add(pathEnStub);

				backDat.Add(pathStub, TGIEntry.Create(0x53545223, 0x00000000, iid, 0x00000000));

				OnAction(
					new BackupEventArgs("Backup Successful:", path, 3));
			}
			catch(Exception ex) // It didn't work, too bad, probably corrupted.
			{
				// Recorded as two entries, the path then the message with stack trace, matching
				// the pair written for missing files.
				m_errFiles.Add(path);
				m_errFiles.Add(ex.Message + "\n" + ex.StackTrace);
				OnAction(
					new BackupEventArgs("Backup Failed:", path, 3));
			}

			// Runs even after a failure, so a failed file leaves a gap in the IDs. If the package
			// given ID 2 fails, the next one gets 3 and no entry uses 2.
			iid++; // Increment the IID on the sub-packages to avoid conflicts.
		}
	}
}
