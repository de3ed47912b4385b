/*
 * Holds a property set that is stored as an XML document whose root children come in a fixed
 * order, with one field per position. Each Load overload lets the base class fill rawData and then
 * calls Decode. Decode reads the root's children one index at a time, and checks the current node
 * to decide whether an optional entry is there. The setters replace a field and mark the object
 * dirty. Each Save overload first runs Encode, unless RawData was assigned directly. Encode
 * rebuilds the XML from the fields in the same order and replaces rawData.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;

using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	public class WNT : global::RalroNo.DBPF.IO.Unknown, IDisposable, ICloneable, IFileStats, IRawData, ILoadable, ISavable
	{
		/// <summary>
		/// Comes from the root's "version" attribute and is written back as that attribute on every
		/// Encode, even when empty.
		/// </summary>
		private string m_wntVersion;
		/// <summary>
		/// Each field below holds one child node of the root, taken by position. The comment slots
		/// have no public property and are only set by Decode or Clone.
		/// </summary>
		private WNTProperty m_wntParamComment;
		private WNTProperty m_wntParamGUID;
		private WNTProperty m_wntParamFolder;
		private WNTProperty m_wntParamText;
		private WNTProperty m_wntIcon1Comment;
		private WNTProperty m_wntIcon1;
		private WNTProperty m_wntIcon2Comment;
		private WNTProperty m_wntIcon2;
		/// <summary>
		/// Encode writes the optional slots only when their Name is not an empty string. Decode
		/// fills them only when the probe at that position matches.
		/// </summary>
		private WNTProperty m_wntGameVerComment; //optional
		private WNTProperty m_wntGameVer; //optional
		private WNTProperty m_wntStringComment;
		private WNTProperty m_wntStringSet;
		private WNTProperty m_wntStringCheck;
		private WNTProperty m_wntStringFeedback;
		private WNTProperty m_wntStringSimArray;
		private WNTProperty m_wntStringLevel;
		private WNTProperty m_wntStringScore;
		private WNTProperty m_wntStringInfluence; //optional
		private WNTProperty m_wntNodeComment;
		private WNTProperty m_wntNodeObjType;
		private WNTProperty m_wntNodeIntType;
		private WNTProperty m_wntNodeIntMult; //optional
		private WNTProperty m_wntNodeIntOper;
		private WNTProperty m_wntEventComment;
		private WNTProperty m_wntEventReqSim;
		private WNTProperty m_wntEventReqObj; //optional
		private WNTProperty m_wntEventDeprecated;
		/// <summary>
		/// Null means IsNew is derived from isLoaded. Once set through IsNew, the stored value
		/// wins.
		/// </summary>
		private bool? m_isNew;

		/// <summary>
		/// Creates every slot up front so Decode and Encode can call Load and Save on each field
		/// without null checks. Version starts as an empty string.
		/// </summary>
		public WNT() : base()
		{
			this.m_wntVersion = "";
			this.m_wntParamComment = new WNTProperty();
			this.m_wntParamGUID = new WNTProperty();
			this.m_wntParamFolder = new WNTProperty();
			this.m_wntParamText = new WNTProperty();
			this.m_wntIcon1Comment = new WNTProperty();
			this.m_wntIcon1 = new WNTProperty();
			this.m_wntIcon2Comment = new WNTProperty();
			this.m_wntIcon2 = new WNTProperty();
			this.m_wntGameVerComment = new WNTProperty();
			this.m_wntGameVer = new WNTProperty();
			this.m_wntStringComment = new WNTProperty();
			this.m_wntStringSet = new WNTProperty();
			this.m_wntStringCheck = new WNTProperty();
			this.m_wntStringFeedback = new WNTProperty();
			this.m_wntStringSimArray = new WNTProperty();
			this.m_wntStringLevel = new WNTProperty();
			this.m_wntStringScore = new WNTProperty();
			this.m_wntStringInfluence = new WNTProperty();
			this.m_wntNodeComment = new WNTProperty();
			this.m_wntNodeObjType = new WNTProperty();
			this.m_wntNodeIntType = new WNTProperty();
			this.m_wntNodeIntMult = new WNTProperty();
			this.m_wntNodeIntOper = new WNTProperty();
			this.m_wntEventComment = new WNTProperty();
			this.m_wntEventReqSim = new WNTProperty();
			this.m_wntEventReqObj = new WNTProperty();
			this.m_wntEventDeprecated = new WNTProperty();
		}

		public String Version
		{
			get { return m_wntVersion; }
			set { m_wntVersion = value; isDirty = true; }
		}

		/// <summary>
		/// Every setter stores the given WNTProperty and sets isDirty. A null value would make the
		/// next Encode throw, because Encode calls Save on each field and reads Name on the
		/// optional ones.
		/// </summary>
		public WNTProperty GUID
		{
			get { return m_wntParamGUID; }
			set { m_wntParamGUID = value; isDirty = true; }
		}

		public WNTProperty Folder
		{
			get { return m_wntParamFolder; }
			set { m_wntParamFolder = value; isDirty = true; }
		}

		public WNTProperty Text
		{
			get { return m_wntParamText; }
			set { m_wntParamText = value; isDirty = true; }
		}

		public WNTProperty IconPrimary
		{
			get { return m_wntIcon1; }
			set { m_wntIcon1 = value; isDirty = true; }
		}

		public WNTProperty IconSecondary
		{
			get { return m_wntIcon2; }
			set { m_wntIcon2 = value; isDirty = true; }
		}

		public WNTProperty GameVer
		{
			get { return m_wntGameVer; }
			set { m_wntGameVer = value; isDirty = true; }
		}

		public WNTProperty StringSet
		{
			get { return m_wntStringSet; }
			set { m_wntStringSet = value; isDirty = true; }
		}

		public WNTProperty CheckTree
		{
			get { return m_wntStringCheck; }
			set { m_wntStringCheck = value; isDirty = true; }
		}

		public WNTProperty FeedbackTree
		{
			get { return m_wntStringFeedback; }
			set { m_wntStringFeedback = value; isDirty = true; }
		}

		public WNTProperty SimArrayTree
		{
			get { return m_wntStringSimArray; }
			set { m_wntStringSimArray = value; isDirty = true; }
		}

		public WNTProperty Level
		{
			get { return m_wntStringLevel; }
			set { m_wntStringLevel = value; isDirty = true; }
		}

		public WNTProperty Score
		{
			get { return m_wntStringScore; }
			set { m_wntStringScore = value; isDirty = true; }
		}

		public WNTProperty Influence
		{
			get { return m_wntStringInfluence; }
			set { m_wntStringInfluence = value; isDirty = true; }
		}

		public WNTProperty ObjType
		{
			get { return m_wntNodeObjType; }
			set { m_wntNodeObjType = value; isDirty = true; }
		}

		public WNTProperty IntType
		{
			get { return m_wntNodeIntType; }
			set { m_wntNodeIntType = value; isDirty = true; }
		}

		public WNTProperty IntMult
		{
			get { return m_wntNodeIntMult; }
			set { m_wntNodeIntMult = value; isDirty = true; }
		}

		public WNTProperty IntOper
		{
			get { return m_wntNodeIntOper; }
			set { m_wntNodeIntOper = value; isDirty = true; }
		}

		public WNTProperty EventReqSim
		{
			get { return m_wntEventReqSim; }
			set { m_wntEventReqSim = value; isDirty = true; }
		}

		public WNTProperty EventReqObj
		{
			get { return m_wntEventReqObj; }
			set { m_wntEventReqObj = value; isDirty = true; }
		}

		public WNTProperty EventDeprecated
		{
			get { return m_wntEventDeprecated; }
			set { m_wntEventDeprecated = value; isDirty = true; }
		}


		#region IDisposable Members

		/// <summary>
		/// Implementing IDisposable. Do not make virtual! - If derived class has resources it is
		/// responsible for implementing its own IDisposable that hides this function.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Implementing IDisposable. If the derived class has any resources to release it must
		/// override this method not "Dispose()".
		/// </summary>
		/// <param name="disposing">
		/// Indicates whether the call is coming from a Dispose() method (true)
		/// or from the finalizer (false).
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Dispose code for derived class resources goes in here
			}
			// call base.Dispose() for base class; to release base class resources
			base.Dispose(disposing);
		}

		#endregion IDisposable Members

		/// <summary>
		/// base.Clone produces the WNT instance. Each field is then assigned from this object,
		/// including the comment slots that have no property.
		/// </summary>
		public new Object Clone()
		{
			// This will copy any of the base member variables
			WNT clone = (WNT)base.Clone();

			// Copy all the local member variables here.
			clone.m_wntVersion = this.m_wntVersion;
			clone.m_wntParamComment = this.m_wntParamComment;
			clone.m_wntParamGUID = this.m_wntParamGUID;
			clone.m_wntParamFolder = this.m_wntParamFolder;
			clone.m_wntParamText = this.m_wntParamText;
			clone.m_wntIcon1Comment = this.m_wntIcon1Comment;
			clone.m_wntIcon1 = this.m_wntIcon1;
			clone.m_wntIcon2Comment = this.m_wntIcon2Comment;
			clone.m_wntIcon2 = this.m_wntIcon2;
			clone.m_wntGameVerComment = this.m_wntGameVerComment;
			clone.m_wntGameVer = this.m_wntGameVer;
			clone.m_wntStringComment = this.m_wntStringComment;
			clone.m_wntStringSet = this.m_wntStringSet;
			clone.m_wntStringCheck = this.m_wntStringCheck;
			clone.m_wntStringFeedback = this.m_wntStringFeedback;
			clone.m_wntStringSimArray = this.m_wntStringSimArray;
			clone.m_wntStringLevel = this.m_wntStringLevel;
			clone.m_wntStringScore = this.m_wntStringScore;
			clone.m_wntStringInfluence = this.m_wntStringInfluence;
			clone.m_wntNodeComment = this.m_wntNodeComment;
			clone.m_wntNodeObjType = this.m_wntNodeObjType;
			clone.m_wntNodeIntType = this.m_wntNodeIntType;
			clone.m_wntNodeIntMult = this.m_wntNodeIntMult;
			clone.m_wntNodeIntOper = this.m_wntNodeIntOper;
			clone.m_wntEventComment = this.m_wntEventComment;
			clone.m_wntEventReqSim = this.m_wntEventReqSim;
			clone.m_wntEventReqObj = this.m_wntEventReqObj;
			clone.m_wntEventDeprecated = this.m_wntEventDeprecated;

			return clone;
		}

		#region ILoadable Members

		public bool IsDirty
		{
			get { return isDirty; }
			// Writes go through the base property rather than the field, while reads take the
			// field directly.
			set { base.IsDirty = value; }
		}

		public bool IsLoaded
		{
			get { return isLoaded; }
		}

		public bool IsNew
		{
			// For example, a fresh object that has not been loaded reports true, and after a Load
			// it reports false, unless a value was set here first.
			get { return m_isNew ?? !isLoaded; }
			set { m_isNew = value; }
		}

		#endregion

		#region ISavable Members

		public bool IsCompressed
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}

		public override byte[] RawData
		{
			get { return rawData; }
			// Setting newRawData makes every Save overload skip Encode, so these bytes are saved
			// as given instead of being rebuilt from the fields.
			set { rawData = value; newRawData = true; isDirty = true; }
		}

		#endregion

		#region ILoadable Members

		public override void Load(string filename)
		{
			// The suppressLoadEvent flag is set before the base load, and base.OnLoaded is called
			// only after Decode has filled the fields. Listeners therefore see decoded values.
			suppressLoadEvent = true;

			base.Load(filename);
			Decode();

			base.OnLoaded();
		}

		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;

			base.Load(data);
			Decode();

			base.OnLoaded();
		}

		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;

			base.Load(stream, size);
			Decode();

			base.OnLoaded();
		}

		#endregion

		#region ISavable Members

		public override void Save(string filename)
		{
			// Encode must run first, unless raw data was set by hand, so the base save writes the
			// current properties and not the bytes from the last load.
			if (!newRawData)
				Encode();

			base.Save(filename);

		}

		public override byte[] Save()
		{
			// Unlike the file and stream overloads, this one also calls base.OnSaved after the
			// base save returns its bytes.
			if (!newRawData)
				Encode();

			byte[] data = base.Save();

			base.OnSaved();
			return data;
		}

		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();

			base.Save(stream);

		}

		#endregion

		/// <summary>
		/// Converts rawData from ASCII into XmlDocument; LoadXml throws an XmlException if the text
		/// is not well-formed. The index i then walks root.ChildNodes, where comments count as
		/// nodes. Each slot consumes exactly one node, and optional slots consume one only when
		/// their probe matches. The required order is: params, icons, optional game version pair,
		/// tree strings, optional influence, node section, event section.
		/// </summary>
		private void Decode()
		{
			// Get the current data in its heap
			string val = Encoding.ASCII.GetString(rawData);

			// Read into XML Document
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(val);

			//
			// Start decoding into member variables
			//
			XmlElement root = doc.DocumentElement;

			// When the attribute is absent, the previous value is kept, for example the empty
			// string from the constructor.
			if(root.HasAttribute("version"))
				m_wntVersion = root.Attributes["version"].Value;

			XmlNodeList nodes = root.ChildNodes;

			int i=0;

			// first comment node
			m_wntParamComment.Load(nodes[i]);
			i++;

			// GUID
			m_wntParamGUID.Load(nodes[i]);
			i++;

			// Folder
			m_wntParamFolder.Load(nodes[i]);
			i++;

			// Text
			m_wntParamText.Load(nodes[i]);
			i++;

			// Comment
			m_wntIcon1Comment.Load(nodes[i]);
			i++;

			// Icon number
			m_wntIcon1.Load(nodes[i]);
			i++;

			// Comment
			m_wntIcon2Comment.Load(nodes[i]);
			i++;

			// Icon number
			m_wntIcon2.Load(nodes[i]);
			i++;

			// Comment
			if(nodes[i].Value.Substring(0,4) == "Game")
			{
				m_wntGameVerComment.Load(nodes[i]);
				i++;

				// Game version
				m_wntGameVer.Load(nodes[i]);
				i++;
			}

			// Comment
			m_wntStringComment.Load(nodes[i]);
			i++;

			// Set String
			m_wntStringSet.Load(nodes[i]);
			i++;

			// Tree String
			m_wntStringCheck.Load(nodes[i]);
			i++;

			// Feedback Tree String
			m_wntStringFeedback.Load(nodes[i]);
			i++;

			// Sim Array
			m_wntStringSimArray.Load(nodes[i]);
			i++;

			// Level
			m_wntStringLevel.Load(nodes[i]);
			i++;

			// Score
			m_wntStringScore.Load(nodes[i]);
			i++;

			// Influence
			if(nodes[i].NodeType != XmlNodeType.Comment)
			{
				m_wntStringInfluence.Load(nodes[i]);
				i++;
			}

			// Comment
			m_wntNodeComment.Load(nodes[i]);
			i++;

			// Obj Type
			m_wntNodeObjType.Load(nodes[i]);
			i++;

			// Node Int Type
			m_wntNodeIntType.Load(nodes[i]);
			i++;

			// Multiplier
			if(nodes[i].Attributes["key"].Value == "integerMultiplier")
			{
				m_wntNodeIntMult.Load(nodes[i]);
				i++;
			}

			// Node Operator
			m_wntNodeIntOper.Load(nodes[i]);
			i++;

			// Comment
			m_wntEventComment.Load(nodes[i]);
			i++;

			// Event requires Sim
			m_wntEventReqSim.Load(nodes[i]);
			i++;

			// Event Requires Object Optional
			if(nodes[i].Attributes["key"].Value == "eventRequiresObject")
			{
				m_wntEventReqObj.Load(nodes[i]);
				i++;
			}

			// Event deprecated
			m_wntEventDeprecated.Load(nodes[i]);
			i++;

			// The fields were assigned directly rather than through the setters. Clearing the flag
			// here means a freshly loaded object counts as unchanged.
			isDirty = false;
		}

		/// <summary>
		/// Builds a fresh document with a cGZPropertySetString root. Each slot's Save receives that
		/// document, in the same order Decode consumes them, so a load followed by a save keeps
		/// every entry in its position. The optional slots are written only when their Name is not
		/// an empty string.
		/// </summary>
		private void Encode()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<cGZPropertySetString />");

			XmlAttribute wntAttrib = doc.CreateAttribute("version");
			wntAttrib.Value = m_wntVersion;

			XmlElement root = doc.DocumentElement;
			root.Attributes.Append(wntAttrib);

			//
			// Params Section
			//

			m_wntParamComment.Save(ref doc);
			m_wntParamGUID.Save(ref doc);
			m_wntParamFolder.Save(ref doc);
			m_wntParamText.Save(ref doc);
			m_wntIcon1Comment.Save(ref doc);
			m_wntIcon1.Save(ref doc);
			m_wntIcon2Comment.Save(ref doc);
			m_wntIcon2.Save(ref doc);

			// The comment's Name gates the whole pair, so a game version value is never written
			// without its comment.
			if(m_wntGameVerComment.Name != "")
			{
				m_wntGameVerComment.Save(ref doc);
				m_wntGameVer.Save(ref doc);
			}

			//
			// Check/Feedback Trees Section
			//

			m_wntStringComment.Save(ref doc);
			m_wntStringSet.Save(ref doc);
			m_wntStringCheck.Save(ref doc);
			m_wntStringFeedback.Save(ref doc);
			m_wntStringSimArray.Save(ref doc);
			m_wntStringLevel.Save(ref doc);
			m_wntStringScore.Save(ref doc);

			if(m_wntStringInfluence.Name != "")
				m_wntStringInfluence.Save(ref doc);

			//
			// Check Node Section
			//

			m_wntNodeComment.Save(ref doc);
			m_wntNodeObjType.Save(ref doc);
			m_wntNodeIntType.Save(ref doc);

			if(m_wntNodeIntMult.Name != "")
				m_wntNodeIntMult.Save(ref doc);

			m_wntNodeIntOper.Save(ref doc);

			//
			// Check Event Section
			//

			m_wntEventComment.Save(ref doc);
			m_wntEventReqSim.Save(ref doc);

			if(m_wntEventReqObj.Name != "")
				m_wntEventReqObj.Save(ref doc);

			m_wntEventDeprecated.Save(ref doc);

			//
			// Done
			//

			string encodedData = doc.InnerXml;
			// Encoding.ASCII turns any character outside ASCII into "?". This matches the ASCII
			// read in Decode.
			rawData = Encoding.ASCII.GetBytes(encodedData);
		}
	}
}
