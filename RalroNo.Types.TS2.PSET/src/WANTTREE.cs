using System;
using System.Collections;
using System.Text;
using System.Xml;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Summary description for WANTTree.
	/// </summary>
	public class WANTTREE : Unknown, IFileStats
	{
		/// <summary>
		/// Raw data is ASCII XML. Load decodes it into these fields, and Save encodes them back
		/// before writing.
		/// </summary>
		public WANTTREE ()
		{
			m_wtreeVersion = "";
			m_wtreeID = "";
			m_wtreeFolder = "";
			m_wtreeNode = new WTREENode();
			m_wtreeComment = "";
			}
		
		#region Fields (5) 
		
		private String m_wtreeVersion;
		private String m_wtreeID;
		private String m_wtreeFolder;
		private String m_wtreeComment;
		
		private WTREENode m_wtreeNode;
		#endregion Fields 
		
		#region Properties (5) 
		
		public String Version
		{
			get
			{
				return m_wtreeVersion;
				}
			set
			{
				m_wtreeVersion = value;
				// Every setter marks the tree dirty.
				this.isDirty = true;
				}
			}

		public String ID
		{
			get
			{
				return m_wtreeID;
				}
			set
			{
				m_wtreeID = value;
				this.isDirty = true;
				}
			}

		public String Folder
		{
			get
			{
				return m_wtreeFolder;
				}
			set
			{
				m_wtreeFolder = value;
				this.isDirty = true;
				}
			}

		public WTREENode RootNode
		{
			get
			{
				return m_wtreeNode;
				}
			set
			{
				m_wtreeNode = value;
				this.isDirty = true;
				}
			}

		public String Comment
		{
			get
			{
				return m_wtreeComment;
				}
			set
			{
				m_wtreeComment = value;
				this.isDirty = true;
				}
			}

		#endregion Properties 
		
		#region Methods 
		
		#region Public Methods 
		
		public void Dispose() 
			{
			Dispose(true);
			GC.SuppressFinalize(this);           
			}

		/// <summary>
		/// Copies the base state and then the five fields. The root node is assigned directly
		/// rather than cloned.
		/// </summary>
		public new object Clone()
			{
			WANTTREE result;
			
			result = (WANTTREE)base.Clone();
			
			result.m_wtreeVersion = this.m_wtreeVersion;
			result.m_wtreeID = this.m_wtreeID;
			result.m_wtreeFolder = this.m_wtreeFolder;
			result.m_wtreeNode = this.m_wtreeNode;
			result.m_wtreeComment = this.m_wtreeComment;
			
			return result;
			}

		/// <summary>
		/// The getter reads the field directly, while the setter goes through the base property.
		/// </summary>
		public new bool IsDirty
			{
			get
				{
				return isDirty;
				}

			set
				{
				base.IsDirty = value;
				}
			}

		public new bool IsLoaded
			{
			get
				{
				return isLoaded;
				}
			}

		public new bool IsNew
			{
			get
				{
				return isNew;
				}

			set
				{
				isNew = value;
				}
			}

		public new bool IsCompressed
			{
			get
				{
				return isCompressed;
				}

			set
				{
				isCompressed = value;
				}
			}

		public override byte[] RawData
			{
			get
				{
				return base.RawData;
				}

			set
				{
				base.RawData = value;
				}
			}

		/// <summary>
		/// Opens a file as a DBPF Want Tree
		/// </summary>
		/// <param name="filename"></param>
		public override void Load (string filename)
			{
			// Set before base.Load. The loaded notification is raised only after Decode has filled
			// the fields.
			this.suppressLoadEvent = true;

			base.Load (filename);
			this.Decode();
			
			base.OnLoaded();
			}

		/// <summary>
		/// Loads a Want Tree from raw data
		/// </summary>
		/// <param name="data"></param>
		public override void Load (byte[] data)
			{
			this.suppressLoadEvent = true;

			base.Load (data);
			this.Decode();
			
			base.OnLoaded();
			}
		
		/// <summary>
		/// Loads a DBPF Want Tree from a stream
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="size"></param>
		public override void Load (System.IO.Stream stream, uint size)
			{
			this.suppressLoadEvent = true;

			base.Load (stream, size);
			this.Decode();
			
			base.OnLoaded();
			}
		
		/// <summary>
		/// Saves the DBPF Want Tree to the disk giving it the specified filename
		/// </summary>
		/// <param name="filename">Filename to save as</param>
		public override void Save (string filename)
			{
			// Encode must run before the base save, unless raw data was set by hand, so the raw
			// data reflects the current fields.
			if (!this.newRawData)
				this.Encode();

			// The base save raises OnSaved once, after the write.

			base.Save (filename);
			}

		/// <summary>
		/// Returns the Want Tree data in DBPF Save format.
		/// </summary>
		public override byte[] Save()
			{
			if (!this.newRawData)
				this.Encode();

			byte[] data = base.Save();
			base.OnSaved();
			return data;
			}

		/// <summary>
		/// Writes the DBPF Want Tree Entry to the specified stream.
		/// </summary>
		/// <param name="stream"></param>
		public override void Save(System.IO.Stream stream)
			{
			if (!this.newRawData)
				this.Encode();

			base.Save (stream);
			}

		#endregion Public Methods 
		
		#region Private Methods 
		
		/// <summary>
		/// Translates the XML stream to the
		/// WANTTREE
		/// </summary>
		private void Decode()
			{
			// ASCII decoding turns any byte above 0x7F into '?', so non-ASCII text does not
			// survive a load.
			string XmlData = ASCIIEncoding.ASCII.GetString(this.rawData);
			
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(XmlData);
			
			XmlElement root = doc.DocumentElement;
			
			if (root.HasAttribute("version"))
			{
				this.m_wtreeVersion = root.Attributes["version"].Value;
				}
				
				// Children are read by position: [0] the property set, [1] the node tree, [2] the
				// comment. Fewer than three, or any extra node before them, breaks this layout.
				XmlNodeList properties = root.ChildNodes;
			// If the first child is not the property set, id and folder keep their current values,
			// but [1] and [2] are still read.
			if (properties[0].Name == "cGZPropertySetString")
				{
				// Id is the first child and folder the second, the same order Encode writes.
				this.m_wtreeID = properties[0].ChildNodes[0].InnerText;
				this.m_wtreeFolder = properties[0].ChildNodes[1].InnerText;
				}
			
			// The version is read first because the node loader takes it.
			this.m_wtreeNode.Load(properties[1], this.m_wtreeVersion);
			
			this.m_wtreeComment = properties[2].InnerText;
			}
		
		/// <summary>
		/// Translates the WANTTREE to
		/// the XML stream
		/// </summary>
		private void Encode()
			{
			XmlDocument xmlDocument = new XmlDocument();
			// The document is rebuilt from scratch on each save, so loaded content outside these
			// fields is not kept.
			xmlDocument.LoadXml("<tree />");
			
			XmlElement mainNode, element;
			XmlAttribute attribute;
			
			XmlElement root = xmlDocument.DocumentElement;
				attribute = xmlDocument.CreateAttribute("version");
				attribute.Value = this.m_wtreeVersion;
				root.Attributes.Append(attribute);

			mainNode = xmlDocument.CreateElement("cGZPropertySetString");
				element = xmlDocument.CreateElement("AnyUint32");
				attribute = xmlDocument.CreateAttribute("key");
				attribute.Value = "id";
				element.Attributes.Append(attribute);
				attribute = xmlDocument.CreateAttribute("type");
				// The type values are fixed constants written as they stand.
				attribute.Value = "0xeb61e4f7";
				element.Attributes.Append(attribute);
				element.InnerText = this.m_wtreeID;
				mainNode.AppendChild(element);

				element = xmlDocument.CreateElement("AnyString");
				attribute = xmlDocument.CreateAttribute("key");
				attribute.Value = "folder";
				element.Attributes.Append(attribute);
				attribute = xmlDocument.CreateAttribute("type");
				attribute.Value = "0x0b8bea18";
				element.Attributes.Append(attribute);
				element.InnerText = this.m_wtreeFolder;
				mainNode.AppendChild(element);

			root.AppendChild(mainNode);
			
			XmlNode rootNode = root;
			// The node tree is appended between the property set and the comment, keeping the
			// positions Decode reads.
			this.m_wtreeNode.Save(ref rootNode, this.m_wtreeVersion);

			mainNode = xmlDocument.CreateElement("Comment");
			// An empty or null comment still writes an empty Comment element, so the third child
			// Decode expects exists.
			if (this.m_wtreeComment != null && this.m_wtreeComment!= string.Empty)
				mainNode.InnerText = this.m_wtreeComment;
			root.AppendChild(mainNode);
			
			string decodedString = xmlDocument.InnerXml;
			// ASCII encoding writes '?' for any character above 0x7F.
			this.rawData = ASCIIEncoding.ASCII.GetBytes(decodedString);
			}
		
		/// <summary>
		/// Disposes the Want Tree instance. 
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing) 
			{
			if (disposing) 
				{
				}
			base.Dispose (disposing);
			}

		#endregion Private Methods 
		#endregion Methods 
		
		}
	/// <summary>
	/// Encapsulation of a collection of WTREENode objects 
	/// </summary>
	public class WTREENodeCollection : CollectionBase, ICloneable
		{
		
		#region Events
		
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
		
		/// <summary>
		/// Called when the collection count has been changed
		/// </summary>
		private void OnCountChanged()
		{
			if (CountChanged != null)
				CountChanged(this, null);
			}

		/// <summary>
		/// Called when an item within the collection has been changed
		/// </summary>
		private void OnItemChanged()
		{
			if (ItemChanged != null)
				ItemChanged(this, null);
			}
		#endregion
		
		/// <summary>
		/// Initializes a new empty instance of the WTREENodeCollection class.
		/// </summary>
		public WTREENodeCollection()
			{
			}
		
		/// <summary>
		/// Creates a shallow copy of the collection
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// A shallow copy: the new collection holds the same node objects. It has no
			// subscribers yet, so Add raises nothing.
			WTREENodeCollection c = new WTREENodeCollection();
			
			for (int i=0; i<this.Count; i++)
				c.Add(this[i]);
			
			return c;
			}

		/// <summary>
		/// Accesses the WTREENode object in the collection at the specified index
		/// </summary>
		public WTREENode this[int index]
			{
			get
				{
				// Returns null for an entry that is not a WTREENode.
				return base.List[index] as WTREENode;
				}
			set
				{
				base.List[index] = value;
				}
			}
		
		public int Add(WTREENode item)
		{
			int result = base.List.Add(item);
			OnCountChanged();
			return result;
			}
		
		public bool Contains(WTREENode item)
		{
			return base.List.Contains(item);
			}
		
		public int IndexOf(WTREENode item)
		{
			return base.List.IndexOf(item);
			}

		public void Insert(int index, WTREENode item)
		{
			base.List.Insert(index, item);
			OnCountChanged();
			}
			
		public void Remove(WTREENode item)
		{
			base.List.Remove(item);
			}
		
		/// <summary>
		/// Trims the capacity of the collection to the number of items it holds
		/// </summary>
		public void TrimToSize()
		{
			// Capacity drops to the current count. Later adds grow it again.
			base.InnerList.Capacity = base.InnerList.Count;
			}
		}
	}
