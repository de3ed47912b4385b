/*
 * Holds a wantSimulator XML resource as typed collections and converts between those collections
 * and the raw bytes the base type loads and saves. Each Load overload lets the base read rawData,
 * then Decode parses the ASCII XML into the fields. Each Save overload first runs Encode to
 * rebuild rawData from the fields, unless raw bytes were assigned directly. There are two layouts,
 * told apart by whether the first root child is an influence element: one has nine sections,
 * including influence, wants and person data, and the other has six. The collection classes below
 * raise CountChanged on Add, Insert and Remove, and the owner turns that event into its dirty
 * flag.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// The fields are parsed from rawData and written back to it. A null m_Influence makes Encode
	/// use the six-section layout.
	/// </summary>
	public class WANTSIM : Unknown, IDisposable, ICloneable, IFileStats, IRawData, ILoadable, ISavable
	{
		/// <summary>
		/// Null after a six-section Decode, or after InfluenceTuning is set to null. Encode
		/// branches on this field to choose the layout.
		/// </summary>
		private Influence m_Influence;
		private LifetimeGoalCollection m_Goals;
		private LifetimeWantCollection m_Wants;
		private LevelCollection m_Levels;
		private CategoryCollection m_Categories;
		private PersonDataCollection m_PersonData;
		private string m_Comment;
		private SkillCollection m_Skills;
		private CareerCollection m_Careers;
	
		/// <summary>
		/// Every collection starts empty and the comment starts as an empty string, so Encode on a
		/// fresh instance writes the nine-section layout with empty sections.
		/// </summary>
		public WANTSIM()
		{
			m_Influence = new Influence();
			m_Goals = new LifetimeGoalCollection();
			m_Wants = new LifetimeWantCollection();
			m_Levels = new LevelCollection();
			m_Categories = new CategoryCollection();
			m_PersonData = new PersonDataCollection();
			m_Comment = "";
			m_Skills = new SkillCollection();
			m_Careers = new CareerCollection();
		
			// Each CountChanged and ItemChanged event is wired to a handler that sets isDirty.
			// Edits made through the collections therefore mark the resource as changed even
			// though the owner has no collection setters.
			m_Goals.CountChanged += new EventHandler(goals_CountChanged);
			m_Goals.ItemChanged += new EventHandler(goals_ItemChanged);
			m_Wants.CountChanged += new EventHandler(wants_CountChanged);
			m_Wants.ItemChanged += new EventHandler(wants_ItemChanged);
			m_Levels.CountChanged += new EventHandler(lvls_CountChanged);
			m_Levels.ItemChanged += new EventHandler(lvls_ItemChanged);
			m_Categories.CountChanged += new EventHandler(cats_CountChanged);
			m_Categories.ItemChanged += new EventHandler(cats_ItemChanged);
			m_PersonData.CountChanged += new EventHandler(pdatas_CountChanged);
			m_PersonData.ItemChanged += new EventHandler(pdatas_ItemChanged);
			m_Skills.CountChanged += new EventHandler(skills_CountChanged);
			m_Skills.ItemChanged += new EventHandler(skills_ItemChanged);
			m_Careers.CountChanged += new EventHandler(careers_CountChanged);
			m_Careers.ItemChanged += new EventHandler(careers_ItemChanged);
		}

		/// <summary>
		/// Setting null switches the next Encode to the six-section layout, which has no influence,
		/// wants or person data.
		/// </summary>
		public Influence InfluenceTuning
		{
			get { return m_Influence; }
			// Sets isDirty even when the same value is assigned again.
			set { m_Influence = value; isDirty = true; }
		}

		/// <summary>
		/// No setter. The instance stays the one whose events were subscribed in the constructor or
		/// in Clone, so edits made through it keep reaching the dirty flag.
		/// </summary>
		public LifetimeGoalCollection LifetimeGoals
		{
			get { return m_Goals; }
		}

		public LifetimeWantCollection LifetimeWants
		{
			get { return m_Wants; }
		}

		public LevelCollection Levels
		{
			get { return m_Levels; }
		}

		public CategoryCollection Categories
		{
			get { return m_Categories; }
		}

		public PersonDataCollection PersonDatas
		{
			get { return m_PersonData; }
		}
		
		/// <summary>
		/// Written into the XML as a comment node placed between the data sections, and read back
		/// from that node's Value.
		/// </summary>
		public string Comment
		{
			get { return m_Comment; }
			set { m_Comment = value; isDirty = true; }
		}

		public SkillCollection Skills
		{
			get { return m_Skills; }
		}
		
		public CareerCollection Careers
		{
			get { return m_Careers; }
		}

		/// <summary>
		/// All fourteen handlers do the same thing. They ignore the sender and args, which is why
		/// the collections can pass null args.
		/// </summary>
		private void goals_CountChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		private void goals_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		private void wants_CountChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		private void wants_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}
		
		private void lvls_CountChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		private void lvls_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}
		
		private void cats_CountChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		private void cats_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}
		
		private void pdatas_CountChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		private void pdatas_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}
		
		private void skills_CountChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		private void skills_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}
		
		private void careers_CountChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}

		private void careers_ItemChanged(object sender, EventArgs e)
		{
			isDirty = true;
		}
		
		/// <summary>
		/// Runs the managed cleanup in Dispose(bool), then tells the runtime that no finalizer run
		/// is needed.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			// Clear empties each list without going through the Add, Insert or Remove wrappers, so
			// no CountChanged fires. The fields are then nulled, so the collection properties
			// return null afterwards.
			if (disposing == true)
			{
				// get rid of managed resources
				m_Goals.Clear();
				m_Goals = null;
				m_Wants.Clear();
				m_Wants = null;
				m_Levels.Clear();
				m_Levels = null;
				m_Categories.Clear();
				m_Categories = null;
				m_PersonData.Clear();
				m_PersonData = null;			
				m_Skills.Clear();
				m_Skills = null;
				m_Careers.Clear();
				m_Careers = null;
			}
			base.Dispose(disposing);
		}

		// Clone
		public new object Clone()
		{
			// The collections are replaced with fresh lists so that adding or removing items on
			// the clone leaves this instance's lists unchanged. m_Influence is assigned as it is.
			WANTSIM w = (WANTSIM)base.Clone();
			w.m_Influence = m_Influence;
			// Each collection's Clone fills a new list with this[i] for every index. Membership is
			// therefore independent, but Clone is never called on the items themselves.
			w.m_Goals = (LifetimeGoalCollection)m_Goals.Clone();
			w.m_Wants = (LifetimeWantCollection)m_Wants.Clone();
			w.m_Levels = (LevelCollection)m_Levels.Clone();
			w.m_Categories = (CategoryCollection)m_Categories.Clone();
			w.m_PersonData = (PersonDataCollection)m_PersonData.Clone();
			w.m_Skills = (SkillCollection)m_Skills.Clone();
			w.m_Careers = (CareerCollection)m_Careers.Clone();
			// The new lists have no subscribers, so the clone's own handlers are attached here.
			// Without them, edits on the clone would not set the clone's isDirty.
			w.m_Goals.CountChanged += new EventHandler(w.goals_CountChanged);
			w.m_Goals.ItemChanged += new EventHandler(w.goals_ItemChanged);
			w.m_Wants.CountChanged += new EventHandler(w.wants_CountChanged);
			w.m_Wants.ItemChanged += new EventHandler(w.wants_ItemChanged);
			w.m_Levels.CountChanged += new EventHandler(w.lvls_CountChanged);
			w.m_Levels.ItemChanged += new EventHandler(w.lvls_ItemChanged);
			w.m_Categories.CountChanged += new EventHandler(w.cats_CountChanged);
			w.m_Categories.ItemChanged += new EventHandler(w.cats_ItemChanged);
			w.m_PersonData.CountChanged += new EventHandler(w.pdatas_CountChanged);
			w.m_PersonData.ItemChanged += new EventHandler(w.pdatas_ItemChanged);
			w.m_Skills.CountChanged += new EventHandler(w.skills_CountChanged);
			w.m_Skills.ItemChanged += new EventHandler(w.skills_ItemChanged);
			w.m_Careers.CountChanged += new EventHandler(w.careers_CountChanged);
			w.m_Careers.ItemChanged += new EventHandler(w.careers_ItemChanged);
			return w;
		}

		#region ILoadable Members

		// IsDirty
		public new bool IsDirty
		{
			// Set to true by the field setters and the collection events, and set to false at the
			// end of Decode. The setter lets callers reset or force the flag.
			get { return isDirty; }
			set { isDirty = value; }
		}

		// IsLoaded
		public new bool IsLoaded
		{
			get { return isLoaded; }
		}

		// IsNew
		public new bool IsNew
		{
			get { return isNew; }
			set { isNew = value; }
		}

		#endregion
		
		#region ISavable Members

		// IsCompressed
		public new bool IsCompressed
		{
			get { return isCompressed; }
			set { isCompressed = value; }
		}

		#endregion
		
		#region IRawData Members
		
		// RawData
		public override byte[] RawData
		{
			get
			{
				return rawData;
			}
			set 
			{ 
				// Marks the bytes as supplied from outside, so every Save overload skips Encode
				// and writes these bytes unchanged. The fields are not re-parsed and keep
				// describing the earlier data.
				rawData = value; 
				newRawData = true;
				isDirty = true;
			}
		}
		
		#endregion

		#region ILoadable - Load Method Overridables

		// Load (from File)
		public override void Load(string filename)
		{
			// suppressLoadEvent is raised around base.Load and Decode and lowered before OnLoaded,
			// so this class sends its loaded notification only after the fields hold the parsed
			// data. The other two overloads follow the same order.
			suppressLoadEvent = true;
			base.Load(filename);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		// Load (from RawData)
		public override void Load(byte[] data)
		{
			suppressLoadEvent = true;
			base.Load(data);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}

		// Load (from Stream)
		public override void Load(Stream stream, uint size)
		{
			suppressLoadEvent = true;
			base.Load(stream, size);
			Decode();
			suppressLoadEvent = false;
			base.OnLoaded();
		}
		
		#endregion
		
		#region ISavable - Save Method Overridables

		// Save (to File)
		public override void Save(string filename)
		{
			// When newRawData is false, Encode rebuilds rawData from the fields first. When it is
			// true, the bytes given through RawData go out unchanged.
			if (!newRawData)
				Encode();
			base.Save(filename);
		}

		// Save (to RawData)
		public override byte[] Save()
		{
			if (!newRawData)
				Encode();
			// This is the only one of the three overloads that calls OnSaved, and it does so after
			// the base has produced the bytes.
			byte[] data = base.Save();
			base.OnSaved();
			return data;
		}

		// Save (to Stream)
		public override void Save(Stream stream)
		{
			if (!newRawData)
				Encode();
			base.Save(stream);
		}

		#endregion

		/// <summary>
		/// Parses rawData as a wantSimulator document and appends each section to its field,
		/// choosing the layout by the name of the first root child. Sections are read by position,
		/// not by name, so the root children must appear in exactly the order Encode writes them.
		/// </summary>
		private void Decode()
		{
			// ASCII decoding turns every byte above 127 into a question mark, so only 7-bit text
			// survives the round trip.
			string inXml = Encoding.ASCII.GetString(rawData);
			
			XmlDocument doc = new XmlDocument();
			// With no resolver set, LoadXml does not fetch external DTDs or entities that the
			// document names.
			doc.XmlResolver = null;
			doc.LoadXml(inXml);
			XmlElement root = doc.DocumentElement;
			// Any other root element stops the load here with a NullReferenceException carrying
			// this message. Malformed text has already made LoadXml throw XmlException.
			if(root.Name != "wantSimulator") throw new NullReferenceException("No valid header detected.");
			
			XmlNodeList parentNodes = root.ChildNodes;
			// Nine-section layout by index: influence 0, lifetimeGoals 1, lifetimeWants 2, levels
			// 3, categories 4, persondata 5, the comment node 6, skills 7, careers 8. If the root
			// has no children, parentNodes[0] is null and this line throws.
			if(parentNodes[0].Name == "influence")
			{
				XmlNode node;

				// influence: object
				node = parentNodes[0];
				m_Influence.Load(node);
				
				// lifetimeGoals: object[]
				node = parentNodes[1];
				for(int i=0; i<node.ChildNodes.Count; i++)
				{
					// Each goal is built with a reference to this instance before its element is
					// loaded.
					LifetimeGoal newLifetimeGoal = new LifetimeGoal(this);
					newLifetimeGoal.Load(node.ChildNodes[i]);
					m_Goals.Add(newLifetimeGoal);
				}
		
				// lifetimeWants: object[] (and comment[])
				node = parentNodes[2];
				// Children come in pairs, an element followed by its XML comment, so the index
				// steps by two. For example, six children yield three wants, from indices 0, 2 and
				// 4. With an odd count, the last element gets a null comment, because the
				// out-of-range index returns null and the cast accepts it.
				for(int i=0; i<node.ChildNodes.Count; i+=2)
				{
					LifetimeWant newLifetimeWant = new LifetimeWant();
					// The cast throws InvalidCastException if the second node of a pair is not a
					// comment.
					newLifetimeWant.Load(node.ChildNodes[i], (XmlComment)node.ChildNodes[i+1]);
					m_Wants.Add(newLifetimeWant);
				}
				
				// levels: object[]
				node = parentNodes[3];
				for(int i=0; i<node.ChildNodes.Count; i++)
				{
					Level newLevel = new Level();
					newLevel.Load(node.ChildNodes[i]);
					m_Levels.Add(newLevel);
				}

				// categories: object[]
				node = parentNodes[4];
				for(int i=0; i<node.ChildNodes.Count; i++)
				{
					Category newCategory = new Category();
					newCategory.Load(node.ChildNodes[i]);
					m_Categories.Add(newCategory);
				}

				// persondata: object[]
				node = parentNodes[5];
				for(int i=0; i<node.ChildNodes.Count; i++)
				{
					PersonData newPersonData = new PersonData();
					newPersonData.Load(node.ChildNodes[i]);
					m_PersonData.Add(newPersonData);
				}

				// comment: string
				node = parentNodes[6];
				// For a comment node, Value is its text. For an element, Value would be null.
				m_Comment = node.Value;

				// skills: object[]
				node = parentNodes[7];
				for(int i=0; i<node.ChildNodes.Count; i++)
				{
					Skill newSkill = new Skill();
					newSkill.Load(node.ChildNodes[i]);
					m_Skills.Add(newSkill);
				}
						
				// careers: object[]
				node = parentNodes[8];
				for(int i=0; i<node.ChildNodes.Count; i++)
				{
					Career newCareer = new Career();
					newCareer.Load(node.ChildNodes[i]);
					m_Careers.Add(newCareer);
				}							
			}
			else
			{
				// The six-section layout holds goals, levels, categories, comment, skills and
				// careers, at positions 0 to 5. It has no influence, so Encode writes it back in
				// this layout.
				m_Influence = null;
				XmlNode node;
				
				// lifetimeGoals: object[]
				node = parentNodes[0];
				// Positions differ from the nine-section branch: goals sit at 0 here, not 1.
				for(int i=0; i<node.ChildNodes.Count; i++)
				{
					LifetimeGoal newLifetimeGoal = new LifetimeGoal(this);
					newLifetimeGoal.Load(node.ChildNodes[i]);
					m_Goals.Add(newLifetimeGoal);
				}
		
				// levels: object[]
				node = parentNodes[1];
				for(int i=0; i<node.ChildNodes.Count; i++)
				{
					Level newLevel = new Level();
					newLevel.Load(node.ChildNodes[i]);
					m_Levels.Add(newLevel);
				}

				// categories: object[]
				node = parentNodes[2];
				for(int i=0; i<node.ChildNodes.Count; i++)
				{
					Category newCategory = new Category();
					newCategory.Load(node.ChildNodes[i]);
					m_Categories.Add(newCategory);
				}

				// comment: string
				node = parentNodes[3];
				m_Comment = node.Value;

				// skills: object[]
				node = parentNodes[4];
				for(int i=0; i<node.ChildNodes.Count; i++)
				{
					Skill newSkill = new Skill();
					newSkill.Load(node.ChildNodes[i]);
					m_Skills.Add(newSkill);
				}
						
				// careers: object[]
				node = parentNodes[5];
				for(int i=0; i<node.ChildNodes.Count; i++)
				{
					Career newCareer = new Career();
					newCareer.Load(node.ChildNodes[i]);
					m_Careers.Add(newCareer);
				}							
			}
			
			// Every Add above raised CountChanged, which set isDirty. The flag is cleared here so
			// that a freshly loaded resource counts as unchanged. An exception earlier in the
			// method leaves it set.
			isDirty = false;
		}

		/// <summary>
		/// Builds a new wantSimulator document from the fields and stores it in rawData. Sections
		/// go in the same positions Decode reads, so a decode-encode pass keeps the layout.
		/// </summary>
		private void Encode()
		{
			//Begin outXml
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<wantSimulator />");
			XmlElement root = doc.DocumentElement;
		
			// with influence set, the layout also carries wants and person data
			if(m_Influence != null)
			{
				XmlElement holder;
				XmlNode appendNode;
				
				// encode m_Influence
				holder = doc.CreateElement("influence");
				// Each Save receives the holder by reference. appendNode is reset to the holder
				// before every call, so a Save that reassigns the reference cannot redirect later
				// items to another node.
				appendNode = holder;
				m_Influence.Save(ref appendNode);
				root.AppendChild(holder);

				// encode m_Goals
				holder = doc.CreateElement("lifetimeGoals");
				for (int i=0; i < m_Goals.Count; i++)
				{
					appendNode = holder;
					m_Goals[i].Save(ref appendNode);
				}
				root.AppendChild(holder);

				// encode m_Wants
				holder = doc.CreateElement("lifetimeWants");
				for (int i=0; i < m_Wants.Count; i++)
				{
					appendNode = holder;
					m_Wants[i].Save(ref appendNode);
				}
				root.AppendChild(holder);

				// encode m_Levels
				holder = doc.CreateElement("levels");
				for (int i=0; i < m_Levels.Count; i++)
				{
					appendNode = holder;
					m_Levels[i].Save(ref appendNode);
				}
				root.AppendChild(holder);

				// encode m_Categories
				holder = doc.CreateElement("categories");
				for (int i=0; i < m_Categories.Count; i++)
				{
					appendNode = holder;
					m_Categories[i].Save(ref appendNode);
				}
				root.AppendChild(holder);

				// encode m_PersonData
				holder = doc.CreateElement("persondata");
				for (int i=0; i < m_PersonData.Count; i++)
				{
					appendNode = holder;
					m_PersonData[i].Save(ref appendNode);
				}
				root.AppendChild(holder);

				// encode m_Comment
				XmlComment comment = doc.CreateComment(m_Comment);
				// Placed between persondata and skills, so it lands at index 6, where Decode reads
				// it through Value.
				root.AppendChild(comment);
		
				// encode m_Skills
				holder = doc.CreateElement("skills");
				for (int i=0; i < m_Skills.Count; i++)
				{
					appendNode = holder;
					m_Skills[i].Save(ref appendNode);
				}
				root.AppendChild(holder);

				// encode m_Careers
				holder = doc.CreateElement("careers");
				for (int i=0; i < m_Careers.Count; i++)
				{
					appendNode = holder;
					m_Careers[i].Save(ref appendNode);
				}
				root.AppendChild(holder);															
			}
			else
			{
				XmlElement holder;
				XmlNode appendNode;
				
				// encode m_Goals
				holder = doc.CreateElement("lifetimeGoals");
				for (int i=0; i < m_Goals.Count; i++)
				{
					appendNode = holder;
					m_Goals[i].Save(ref appendNode);
				}
				root.AppendChild(holder);

				// encode m_Levels
				holder = doc.CreateElement("levels");
				for (int i=0; i < m_Levels.Count; i++)
				{
					appendNode = holder;
					m_Levels[i].Save(ref appendNode);
				}
				root.AppendChild(holder);

				// encode m_Categories
				holder = doc.CreateElement("categories");
				for (int i=0; i < m_Categories.Count; i++)
				{
					appendNode = holder;
					m_Categories[i].Save(ref appendNode);
				}
				root.AppendChild(holder);

				// encode m_Comment
				XmlComment comment = doc.CreateComment(m_Comment);
				// In this layout the comment lands at index 3, after categories.
				root.AppendChild(comment);
		
				// encode m_Skills
				holder = doc.CreateElement("skills");
				for (int i=0; i < m_Skills.Count; i++)
				{
					appendNode = holder;
					m_Skills[i].Save(ref appendNode);
				}
				root.AppendChild(holder);

				// encode m_Careers
				holder = doc.CreateElement("careers");
				for (int i=0; i < m_Careers.Count; i++)
				{
					appendNode = holder;
					m_Careers[i].Save(ref appendNode);
				}
				root.AppendChild(holder);															
			}
			
			// Dump the XML content into this.rawData
			string outXml = doc.InnerXml;
			// The document carries no XML declaration. Characters outside ASCII become question
			// marks.
			rawData = Encoding.ASCII.GetBytes(outXml);
		}

	}

	/// <summary>
	/// A typed list of goals over CollectionBase that reports size changes through CountChanged to
	/// its subscribers. The collection classes after it follow the same pattern for their item
	/// types.
	/// </summary>
	public class LifetimeGoalCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public LifetimeGoalCollection() : base()
		{
		}

		/// <summary>
		/// The getter uses as, so a stored object of another type comes back as null instead of
		/// throwing. The setter raises no event, so replacing an item does not mark the owner
		/// dirty.
		/// </summary>
		public LifetimeGoal this[int index]
		{
			get { return List[index] as LifetimeGoal; }
			set { List[index] = value; }
		}
		
		/// <summary>
		/// The event fires after the list has changed, so handlers see the new count. The return
		/// value is the index given by List.Add.
		/// </summary>
		public int Add(LifetimeGoal item)
		{
			int ret = List.Add(item);
			OnCountChanged();
			return ret;
		}

		public bool Contains(LifetimeGoal item)
		{
			return List.Contains(item);
		}

		public int IndexOf(LifetimeGoal item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, LifetimeGoal item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(LifetimeGoal item)
		{
			// CollectionBase throws ArgumentException when the item is absent, and in that case no
			// event fires.
			List.Remove(item);
			OnCountChanged();
		}
		
		public void TrimToSize()
		{
			// Drops spare capacity. For example, a list holding 3 items with capacity 8 ends with
			// capacity 3.
			InnerList.Capacity = InnerList.Count;
		}

		#region - Events

		void OnCountChanged()
		{
			// The args are null, and the owner's handlers ignore them.
			if(CountChanged != null) CountChanged(this, null);
		}

		void OnItemChanged()
		{
			if(ItemChanged != null) ItemChanged(this, null);
		}		

		#endregion

		/// <summary>
		/// Add raises CountChanged on the new list, but that list has no subscribers yet, so no one
		/// is notified.
		/// </summary>
		public object Clone()
		{
			LifetimeGoalCollection newItem = new LifetimeGoalCollection();
			for(int i=0; i<this.Count; i++)
				newItem.Add(this[i]);
			return newItem;
		}
	}
	
	/// <summary>
	/// Same contract as LifetimeGoalCollection, for LifetimeWant items. WANTSIM fills and writes
	/// this collection only in the nine-section layout.
	/// </summary>
	public class LifetimeWantCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public LifetimeWantCollection() : base()
		{
		}

		public LifetimeWant this[int index]
		{
			get { return List[index] as LifetimeWant; }
			set { List[index] = value; }
		}
		
		public int Add(LifetimeWant item)
		{
			int ret = List.Add(item);
			OnCountChanged();
			return ret;
		}

		public bool Contains(LifetimeWant item)
		{
			return List.Contains(item);
		}

		public int IndexOf(LifetimeWant item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, LifetimeWant item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(LifetimeWant item)
		{
			// Throws ArgumentException for an item that is not in the list, and then the event
			// does not fire.
			List.Remove(item);
			OnCountChanged();
		}
		
		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		#region - Events
		void OnCountChanged()
		{
			if(CountChanged != null) CountChanged(this, null);
		}

		void OnItemChanged()
		{
			if(ItemChanged != null) ItemChanged(this, null);
		}		
		#endregion

		public object Clone()
		{
			LifetimeWantCollection newItem = new LifetimeWantCollection();
			for(int i=0; i<this.Count; i++)
				newItem.Add(this[i]);
			return newItem;
		}
	}

	/// <summary>
	/// Same pattern, for Level items. Levels are present in both layouts.
	/// </summary>
	public class LevelCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public LevelCollection() : base()
		{
		}

		public Level this[int index]
		{
			get { return List[index] as Level; }
			set { List[index] = value; }
		}
		
		public int Add(Level item)
		{
			int ret = List.Add(item);
			OnCountChanged();
			return ret;
		}

		public bool Contains(Level item)
		{
			return List.Contains(item);
		}

		public int IndexOf(Level item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, Level item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(Level item)
		{
			List.Remove(item);
			OnCountChanged();
		}
		
		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		#region - Events

		void OnCountChanged()
		{
			if(CountChanged != null) CountChanged(this, null);
		}

		void OnItemChanged()
		{
			if(ItemChanged != null) ItemChanged(this, null);
		}		

		#endregion

		public object Clone()
		{
			LevelCollection newItem = new LevelCollection();
			for(int i=0; i<this.Count; i++)
				newItem.Add(this[i]);
			return newItem;
		}
	}
	
	/// <summary>
	/// Same pattern, for Category items. Categories are present in both layouts.
	/// </summary>
	public class CategoryCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public CategoryCollection() : base()
		{
		}

		public Category this[int index]
		{
			get { return List[index] as Category; }
			set { List[index] = value; }
		}
		
		public int Add(Category item)
		{
			int ret = List.Add(item);
			OnCountChanged();
			return ret;
		}

		public bool Contains(Category item)
		{
			return List.Contains(item);
		}

		public int IndexOf(Category item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, Category item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(Category item)
		{
			List.Remove(item);
			OnCountChanged();
		}
		
		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		#region - Events

		void OnCountChanged()
		{
			if(CountChanged != null) CountChanged(this, null);
		}

		void OnItemChanged()
		{
			if(ItemChanged != null) ItemChanged(this, null);
		}		

		#endregion

		public object Clone()
		{
			CategoryCollection newItem = new CategoryCollection();
			for(int i=0; i<this.Count; i++)
				newItem.Add(this[i]);
			return newItem;
		}
	}

	/// <summary>
	/// Same pattern, for PersonData items. WANTSIM uses this collection only in the nine-section
	/// layout.
	/// </summary>
	public class PersonDataCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public PersonDataCollection() : base()
		{
		}

		public PersonData this[int index]
		{
			get { return List[index] as PersonData; }
			set { List[index] = value; }
		}
		
		public int Add(PersonData item)
		{
			int ret = List.Add(item);
			OnCountChanged();
			return ret;
		}

		public bool Contains(PersonData item)
		{
			return List.Contains(item);
		}

		public int IndexOf(PersonData item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, PersonData item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(PersonData item)
		{
			List.Remove(item);
			OnCountChanged();
		}
		
		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		#region - Events

		void OnCountChanged()
		{
			if(CountChanged != null) CountChanged(this, null);
		}

		void OnItemChanged()
		{
			if(ItemChanged != null) ItemChanged(this, null);
		}		

		#endregion

		public object Clone()
		{
			PersonDataCollection newItem = new PersonDataCollection();
			for(int i=0; i<this.Count; i++)
				newItem.Add(this[i]);
			return newItem;
		}
	}

	/// <summary>
	/// Same pattern, for Skill items, which Decode reads at index 7 or 4 depending on the layout.
	/// </summary>
	public class SkillCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public SkillCollection() : base()
		{
		}

		public Skill this[int index]
		{
			get { return List[index] as Skill; }
			set { List[index] = value; }
		}
		
		public int Add(Skill item)
		{
			int ret = List.Add(item);
			OnCountChanged();
			return ret;
		}

		public bool Contains(Skill item)
		{
			return List.Contains(item);
		}

		public int IndexOf(Skill item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, Skill item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(Skill item)
		{
			List.Remove(item);
			OnCountChanged();
		}
		
		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		#region - Events

		void OnCountChanged()
		{
			if(CountChanged != null) CountChanged(this, null);
		}

		void OnItemChanged()
		{
			if(ItemChanged != null) ItemChanged(this, null);
		}		

		#endregion

		public object Clone()
		{
			SkillCollection newItem = new SkillCollection();
			for(int i=0; i<this.Count; i++)
				newItem.Add(this[i]);
			return newItem;
		}
	}

	/// <summary>
	/// Same pattern, for Career items, which Decode reads at index 8 or 5 depending on the layout.
	/// </summary>
	public class CareerCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;

		public CareerCollection() : base()
		{
		}

		public Career this[int index]
		{
			get { return List[index] as Career; }
			set { List[index] = value; }
		}
		
		public int Add(Career item)
		{
			int ret = List.Add(item);
			OnCountChanged();
			return ret;
		}

		public bool Contains(Career item)
		{
			return List.Contains(item);
		}

		public int IndexOf(Career item)
		{
			return List.IndexOf(item);
		}

		public void Insert(int index, Career item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}

		public void Remove(Career item)
		{
			List.Remove(item);
			OnCountChanged();
		}
		
		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		#region - Events

		void OnCountChanged()
		{
			if(CountChanged != null) CountChanged(this, null);
		}

		void OnItemChanged()
		{
			if(ItemChanged != null) ItemChanged(this, null);
		}		

		#endregion

		public object Clone()
		{
			CareerCollection newItem = new CareerCollection();
			for(int i=0; i<this.Count; i++)
				newItem.Add(this[i]);
			return newItem;
		}
	}
	
	/// <summary>
	/// Same pattern, for Goal items. WANTSIM holds no field of this type.
	/// </summary>
	public class GoalCollection : CollectionBase, ICloneable
	{
		internal event EventHandler CountChanged;
		internal event EventHandler ItemChanged;
	
		public GoalCollection() : base()
		{
		}
		
		public Goal this[int index]
		{
			get { return List[index] as Goal; }
			set { List[index] = value; }
		}
		
		public int Add(Goal item)
		{
			// As in the other collections, the event fires only after the list has grown.
			int ret = List.Add(item);
			OnCountChanged();
			return ret;
		}
	
		public bool Contains(Goal item)
		{
			return List.Contains(item);
		}
	
		public int IndexOf(Goal item)
		{
			return List.IndexOf(item);
		}
	
		public void Insert(int index, Goal item)
		{
			List.Insert(index, item);
			OnCountChanged();
		}
	
		public void Remove(Goal item)
		{
			List.Remove(item);
			OnCountChanged();
		}
		
		public void TrimToSize()
		{
			InnerList.Capacity = InnerList.Count;
		}

		#region - Events

		void OnCountChanged()
		{
			if(CountChanged != null) CountChanged(this, null);
		}

		void OnItemChanged()
		{
			if(ItemChanged != null) ItemChanged(this, null);
		}		

		#endregion

		public object Clone()
		{
			GoalCollection newItem = new GoalCollection();
			for(int i=0; i<this.Count; i++)
				newItem.Add(this[i]);
			return newItem;
		}
	}
}
