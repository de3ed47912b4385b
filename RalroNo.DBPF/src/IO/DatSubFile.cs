using System;
using System.IO;

namespace RalroNo.DBPF.IO
{
	/// <summary>
	/// Wraps one stored sub-file. It tracks the sub-file's index entry, its load state and the
	/// object built from its bytes.
	/// </summary>
	public class DatSubFile
	{
		// String containing first filename in index
		public string InternalTag;
		// Implementor of ILoadable
		public object FileObject;
		// The index of the entry associated with the class; -1 Indicates unassigned (ie, new)
		public int IndexID;
		// Indicates whether the object containing the subfile has been loaded.
		public bool IsLoaded;
		// Changed means the inner object will be moved to a new dat file
		public bool Changed;
		// New indicates an entirely new subfile not located in any previously known dat file.
		public bool New;
		// Set to subfile compressed size on load
		public uint Size;
		// Set to subfile uncompressed size on load
		public uint RealSize;
		// Source stream for object
		internal Stream DatStream;
		// Parent dat file
		public DatFile ParentDatFile;
		// DatFileType class information
		public DatFileType FileTypeDesc;

		//****
		// Constructor
		//****
		public DatSubFile()
		{
			InternalTag = string.Empty;
			FileObject	= null;
			IndexID		= -1;
			IsLoaded	= false;
			Changed		= false;
			New			= false;
			Size		= RealSize = 0;
		}//*** DatSubFile()
	
		//****
		// Change Function
		//**** --subfile(.Change())
		public void Change()
		{
			if(FileObject != null)
			{
				Changed			= true;
				IFileStats tmp	= (IFileStats)FileObject;
				tmp.IsDirty		= true;
			}//*** FileObject not null
		}//*** Change()
	
		//****
		// Load Function
		//****
		public void Load()
		{
			// Not loaded
			if(!IsLoaded)
			{
				// Connect runs first because the stream is taken from the parent dat afterwards.
				ParentDatFile.Connect();
				DatStream					= ParentDatFile.FileStream;
				DatIndexEntry index			= ParentDatFile.Index[IndexID];
				// The stream is positioned at the entry's offset before the object is built, so
				// Load reads index.Size bytes starting at index.Location.
				DatStream.Position			= index.Location;
				//*** Create based on FileTypeDesc
				if(FileTypeDesc != null)
				{
					FileObject = DatFileTypeClassFactory.Instance.CreateInstance(FileTypeDesc);
				}//*** Another type
				else
				{
					FileObject	= Unknown.CreateInstance();
				}//*** Unknown type
			
				//*** TGI Passback
				Type t		= FileObject.GetType();
				// The TGI is handed over before Load so the object has its identifiers while it
				// parses.
				if(t.GetInterface("ITGIPassback") != null && ParentDatFile != null && IndexID > -1)//*** ITGI Passback; MUST PASS BACK TGI
				{
					ITGIPassback p	= (ITGIPassback)FileObject;
					p.FileTGI		= ParentDatFile.Index[IndexID].TGI;
				}//*** ITGIPassback
				
				//*** Attempt to load
				((ILoadable)FileObject).Load(DatStream, index.Size);
				
				// InternalTag is only replaced by objects that expose a filename; otherwise it
				// keeps its current value.
				if(t.GetInterface("IFileTypeFilename") != null)
				{
					IFileTypeFilename h	= (IFileTypeFilename)FileObject;
					InternalTag			= h.Filename;
				}//*** Filename
				
				t			= null;		//*** Release type 
				IsLoaded	= true;
			}//*** not yet loaded
		}//*** Load()
	
		//****
		// LoadUnknown Function
		//*** Loads in an object as unknown
		public void LoadUnknown()
		{
			// Same steps as Load, but FileTypeDesc is ignored and no TGI is passed back.
			if(!IsLoaded)
			{
				ParentDatFile.Connect();
				DatStream			= ParentDatFile.FileStream;
				DatIndexEntry index	= ParentDatFile.Index[ IndexID ];
				DatStream.Position	= index.Location;
				//*** Create unknown object
				FileObject			= Unknown.CreateInstance();
				//*** Attempt to load
				((ILoadable)FileObject).Load(DatStream,index.Size);
				//*** All done
				IsLoaded	= true;
			}//*** IsLoaded
		}//*** LoadUnknown()
	
		//****
		// Unload Function
		//****
		public void Unload()
		{
			if(this.FileObject != null)
			{
				IFileStats fs	= (IFileStats)this.FileObject;
				// The dirty state is copied into Changed on every call. New or changed objects
				// stay in memory so their edits are kept.
				this.Changed	= fs.IsDirty;
				//*** Unload all non-new and non-dirty files 
				if(!this.New && !this.Changed)
				{
					((IDisposable)this.FileObject).Dispose();
					this.FileObject			= null;
					this.IsLoaded			= false;
				}//***Not new or changed
			}//*** Not null
		}//*** Sub file object
		
		/// <summary>
		/// Needs an IndexID that points into the parent's index.
		/// </summary>
		public DatIndexEntry GetIndexEntry()
		{
			return ParentDatFile.Index[IndexID];
		}
	}//*** DatSubFile
}
