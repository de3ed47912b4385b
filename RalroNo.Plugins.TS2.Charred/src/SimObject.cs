using System;
using System.Drawing;

using DraleRen.Forms;
using RalroNo.Support;
using RalroNo.Plugins;
using RalroNo.Types.TS2;
using RalroNo.Types.Global;
using RalroNo.DBPF.IO;

namespace RalroNo.Plugins.TS2.Charred
{
	/// <summary>
	/// This class serves as a wrapper for miscellaneous functions regarding the relevant portions of a SimObject.
	/// </summary>
	public class SimObject
	{
		private string m_nameFirst;
		private string m_nameLast;
		private string m_simDesc;
		private string m_famName;
		private Bitmap m_image;
		private uint m_simGUID;
		private uint m_simIID;
		private uint m_groupID;
		private int m_numFriends;
		
		/// <summary>
		/// Set these before Load: m_hoodDat is used without a null check, m_simDat is read when
		/// GroupID is uint.MaxValue, and m_pdat decides whether the info objects are built.
		/// </summary>
		internal DatFile m_simDat;
		internal DatFile m_hoodDat;
		internal PDAT m_pdat;
		internal OBJD m_objd;
		internal STRT m_ctss;
		internal NGBH m_ngbh;
		internal NGBHGroup m_curGroup;

		private GameInfo m_gameInfo;
		private LifeInfo m_lifeInfo;
		private SchoolInfo m_schoolInfo;
		private CareerInfo m_careerInfo;
		private SkillInfo m_skillInfo;
		private AspirationInfo m_aspirationInfo;
		private InterestInfo m_interestInfo;
		private PersonalityInfo m_personalityInfo;
		private RelationCollection m_relationsInfo;
		private RelationCollection m_relationsDeleted;
		private TokenInfo m_tokenInfo;

		/// <summary>Creates a new instance of SimObject.</summary>
		public SimObject(){}

		/// <summary>The first name of the SimObject.</summary>
		public string FirstName
		{
			get{ return m_nameFirst; }
			set{ m_nameFirst = value; }
		}
		/// <summary>The last name of the SimObject.</summary>
		public string LastName
		{
			get{ return m_nameLast; }
			set{ m_nameLast = value; }
		}
		/// <summary>The description of the SimObject.</summary>
		public string Bio
		{
			get{ return m_simDesc; }
			set{ m_simDesc = value; }
		}
		/// <summary>The encoded(?) family name of the SimObject.</summary>
		public string FamilyName
		{
			get{ return m_famName; }
			set{ m_famName = value; }
		}
		/// <summary>The thumbnail of the SimObject.</summary>
		public Bitmap Thumb
		{
			get{ return m_image; }
			set{ m_image = value; }
		}
		/// <summary>The unencoded GUID of the SimObject.</summary>
		public uint GUID
		{
			get{ return m_simGUID; }
			set{ m_simGUID = value; }
		}
		/// <summary>The SimID of the SimObject.</summary>
		public uint IID
		{
			get{ return m_simIID; }
			set{ m_simIID = value; }
		}
		/// <summary>Either which file the file came from, or 0xFFFFFFFF for internal.</summary>
		public uint GroupID
		{
			get{ return m_groupID; }
			set{ m_groupID = value; }
		}
		/// <summary>[Internal]</summary>
		public int NumFriends
		{
			// Recomputed by Load, so a value set here is overwritten on the next Load.
			get{ return m_numFriends; }
			set{ m_numFriends = value; }
		}
		/// <summary>Packages many of the archetype-specific but generally useful traits.</summary>
		public GameInfo GameInfo
		{
			get{ return m_gameInfo; }
		}
		/// <summary>Packages information about a SimObject's age and incarnation stage.</summary>
		public LifeInfo LifeInfo
		{
			get{ return m_lifeInfo; }
		}
		/// <summary>See PersonalityInfo.</summary>
		public PersonalityInfo PersonalityInfo
		{
			get{ return m_personalityInfo; }
		}
		/// <summary>Packages all the data for a SimObject's school career.</summary>
		public SchoolInfo SchoolInfo
		{
			get{ return m_schoolInfo; }
		}
		/// <summary>Packages all the data for a SimObject's career in EPs 1+, for children/teens.</summary>
		public CareerInfo CareerInfo
		{
			get{ return m_careerInfo; }
		}
		/// <summary>Packages all the data for a SimObject's skills.</summary>
		public SkillInfo SkillInfo
		{
			get{ return m_skillInfo; }
		}
		/// <summary>Packages all the aspirations of a SimObject.</summary>
		public AspirationInfo AspirationInfo
		{
			get{ return m_aspirationInfo; }
		}
		/// <summary>Packages all the data for a SimObject's interests.</summary>
		public InterestInfo InterestInfo
		{
			get{ return m_interestInfo; }
		}
		/// <summary>Packages the relevant data for each friendship of a SimObject.</summary>
		public RelationCollection RelationsInfo
		{
			get{ return m_relationsInfo; }
		}
		/// <summary>Holds the relationships the SimObject once had.</summary>
		public RelationCollection DeletedRelations
		{
			get{ return m_relationsDeleted; }
		}
		/// <summary>Packages the data for a SimObject's FlagToken(?).</summary>
		public TokenInfo TokenInfo
		{
			get{ return m_tokenInfo; }
		}
		/// <summary>[Internal]</summary>
		public void Load(ref DatFile objPkg)
		{
			// Reset so repeated Load calls do not add to the previous friend count.
			this.m_numFriends = 0;
			DatFindFileCriteria desiredClass;
			DatIndexEntry index;
			// Load NGBH stuff
			desiredClass = DatFindFileCriteria.Empty;
			desiredClass.TGIMethod = (TGIMethodFlags.TypeID);
			desiredClass.TypeID = (uint)0x4E474248;
			// Only the first NGBH sub-file is read. If there is none, or no group has this SimID,
			// m_curGroup keeps whatever it held before.
			index = m_hoodDat.FindFirst(desiredClass);
			if(index != DatIndexEntry.Empty)
			{
				DatSubFile file = m_hoodDat.Files[index.SubFileID];
				file.Load();
				m_ngbh = (NGBH)file.FileObject;
				foreach(NGBHGroup m in m_ngbh.Sims.Groups)
				{
					if(m.InstanceID == m_simIID)
					{
						m_curGroup = m;
						break;
					}
				}
			}

			// Without PDAT data none of the info objects or relation collections are built, and on
			// a first load their properties return null.
			if(m_pdat != null)
			{
				// Info
				m_gameInfo = new GameInfo(this, ref objPkg);
				m_lifeInfo = new LifeInfo(this);
				m_schoolInfo = new SchoolInfo(this);
				m_careerInfo = new CareerInfo(this);
				m_personalityInfo = new PersonalityInfo(this);
				m_interestInfo = new InterestInfo(this);
				m_aspirationInfo = new AspirationInfo(this);
				m_skillInfo = new SkillInfo(this);

				// Both collections are rebuilt on every Load, so earlier edits to them are
				// discarded and DeletedRelations starts empty.
				m_relationsInfo = new RelationCollection();
				m_relationsDeleted = new RelationCollection();
				foreach(PDATRel r in m_pdat.Relations)
				{
					Relation rel = Relation.Blank;
					rel.TargetIID = r.RelationID;
					
					desiredClass = DatFindFileCriteria.Empty;
					desiredClass.TGIMethod = (TGIMethodFlags.TypeID | // match type
						TGIMethodFlags.InstanceID); // match instance
					desiredClass.TypeID = SREL.TypeID; // type = SREL
					// Each ID fills 16 bits: SimID 0x5 and RelationID 0x12 give 0x00050012. Larger
					// IDs spill into the other half, and uint arithmetic wraps without error by
					// default.
					uint tmp = m_simIID * 0x10000 + r.RelationID; // instance = SimID#RelationID
					desiredClass.InstanceID = tmp;

					index = m_hoodDat.FindFirst(desiredClass);
					if(index != DatIndexEntry.Empty)
					{
						DatSubFile file = m_hoodDat.Files[index.SubFileID];
						file.Load();
						rel.Me = (SREL)file.FileObject;
						rel.MeTGI = TGIEntry.Create(index.TGI.TypeID, index.TGI.GroupID, 
							index.TGI.InstanceID, index.TGI.ResourceID);
						// Counted only from this Sim's side of the pair, and only when bit 0x10 of
						// the relation type is set and bit 0x40 of the family type is clear.
						if((rel.Me.Data.RelationType & 0x10) == 0x10 && (rel.Me.Data.FamilyType & 0x40) != 0x40)
							m_numFriends++;
					}
					desiredClass = DatFindFileCriteria.Empty;
					desiredClass.TGIMethod = (TGIMethodFlags.TypeID | // match type
						TGIMethodFlags.InstanceID); // match instance
					desiredClass.TypeID = SREL.TypeID; // type = SREL
					// The reverse record swaps the halves, giving 0x00120005 for the same pair.
					tmp = r.RelationID * 0x10000 + m_simIID; // instance = RelationID#SimID
					desiredClass.InstanceID = tmp;

					index = m_hoodDat.FindFirst(desiredClass);
					if(index != DatIndexEntry.Empty)
					{
						DatSubFile file = m_hoodDat.Files[index.SubFileID];
						file.Load();
						rel.Them = (SREL)file.FileObject;
						rel.ThemTGI = TGIEntry.Create(index.TGI.TypeID, index.TGI.GroupID, 
							index.TGI.InstanceID, index.TGI.ResourceID);
					}
					// A relation is added even when neither record is found; Me and Them then keep
					// the values from Relation.Blank.
					rel.IsNew = false;
					m_relationsInfo.Add(rel);
				}

				m_tokenInfo = new TokenInfo(this);
			}
		}
	}

	/// <summary>
	/// This wrapper function deals directly with loading and unloading the information
	/// specific to a SimObject that falls into the GameInfo category.
	/// </summary>
	public class GameInfo
	{
		private SimObject m_owner;
		private DatFile m_objPack;

		private string m_createdIn;
		private string m_charFile;
		private bool m_hasMesh;
		private uint m_dataClass;
		private uint m_dataVersion;
		private ushort m_majorSimClass;

		/// <summary>
		/// Everything is read once here; the read-only properties do not refresh later.
		/// </summary>
		internal GameInfo(SimObject owner, ref DatFile objPkg) 
		{
			m_owner = owner;
			m_objPack = objPkg;
			Load();
		}
		
		/// <summary>[Internal]</summary>
		public string CreatedIn
		{
			get{ return m_createdIn; }
		}
		/// <summary>[Internal]</summary>
		public string CharacterFile
		{
			get{ return m_charFile; }
		}
		/// <summary>[Internal]</summary>
		public bool HasMesh
		{
			get{ return m_hasMesh; }
		}
		/// <summary>[Internal]</summary>
		public uint DataClass
		{
			get{ return m_dataClass; }
		}
		/// <summary>[Internal]</summary>
		public uint DataVersion
		{
			get{ return m_dataVersion; }
		}
		/// <summary>The GUID of the SimObject.</summary>
		public uint GUID
		{
			get{ return m_owner.GUID; }
			set{ m_owner.GUID = value; }
		}
		/// <summary>The SimID of the SimObject.</summary>
		public uint InstanceID
		{
			get{ return m_owner.IID; }
			set{ m_owner.IID = value; }
		}
		/// <summary>Specific to the creation app it came from.</summary>
		public ushort MajorSimClass
		{
			get{ return m_majorSimClass; }
		}

		private void Load()
		{
			// Header info
			DatIndexEntry index = DatIndexEntry.Empty;
			DatFindFileCriteria desiredClass;

			// PSET
			desiredClass = DatFindFileCriteria.Empty;
			desiredClass.TGIMethod = (TGIMethodFlags.TypeID | // match type
				TGIMethodFlags.InstanceID); // match instance
			desiredClass.TypeID = 0xEBFEE342u; // type = PSET
			desiredClass.InstanceID = 0x1u; // instance = 1
			// uint.MaxValue means the Sim's own package (m_simDat); any other GroupID means the
			// objects package passed in. The same test picks the path text and the mesh check
			// below.
			if(m_owner.GroupID == uint.MaxValue)
			{
				index = m_owner.m_simDat.FindFirst(desiredClass);
				if(index != DatIndexEntry.Empty)
				{
					DatSubFile file = m_owner.m_simDat.Files[index.SubFileID];
					file.Load();
					BasePSET pset = (BasePSET)file.FileObject;
					// Properties 0 and 1 are joined with a space, so 2 and 1 give "2 1". The PSET
					// needs at least two properties.
					m_createdIn = pset.Properties[0].Data.ToString(); // major
					m_createdIn += " " + pset.Properties[1].Data.ToString(); // minor
				}
				else
					m_createdIn = "";
			}
			else
			{
				index = m_objPack.FindFirst(desiredClass);
				if(index != DatIndexEntry.Empty)
				{
					DatSubFile file = m_objPack.Files[index.SubFileID];
					file.Load();
					BasePSET pset = (BasePSET)file.FileObject;
					m_createdIn = pset.Properties[0].Data.ToString(); // major
					m_createdIn += " " + pset.Properties[1].Data.ToString(); // minor
				}
				else
					m_createdIn = "";
			}

			// Path to character file
			if(m_owner.GroupID == uint.MaxValue)
			{
				string path = m_owner.m_simDat.Path;
				// Need to remove all text through \Neighborhoods\
				m_charFile = path.Substring(path.IndexOf("Neighborhoods") + 14);
			}
			else
			{
				m_charFile = "Internal: Objects\\objects.package (GroupID: 0x" + m_owner.GroupID.ToString("X8");
			}

			// Check for 3D Mesh
			if(m_owner.GroupID == uint.MaxValue)
			{
				// Only a Sim in its own package can have a mesh, and any sub-file of this type
				// counts.
				index = DatIndexEntry.Empty;
				desiredClass = DatFindFileCriteria.Empty;
				desiredClass.TGIMethod = (TGIMethodFlags.TypeID);
				desiredClass.TypeID = 0xE519C933;
				DatIndex dat = m_owner.m_simDat.Find(desiredClass);
				if(dat.Count > 0)
					m_hasMesh = true;
				else
					m_hasMesh = false;
			}
			else
				m_hasMesh = false;
				
			// Data Class (game version) and Data Version
			m_dataClass = m_owner.m_pdat.Header.FileClass;
			m_dataVersion = m_owner.m_pdat.Header.Version;
			m_majorSimClass = m_owner.m_pdat.Entry.MajorSimClass;
		}
	}

	/// <summary>
	/// This wrapper function deals directly with loading and unloading the information
	/// specific to a SimObject that falls into the LifeInfo category.
	/// </summary>
	public class LifeInfo
	{
		private SimObject m_owner;

		private bool m_isAlive;
		private bool m_isZombie;
		private ushort m_GhostFlags;
		private bool m_isGhost;
		private bool m_ghostPassObjects;
		private bool m_ghostPassWalls;
		private bool m_ghostPassPeople;
		private bool m_ghostIgnoreTravel;
		private ushort m_lingeringHouse;
		private ushort m_lifeStage;
		private ushort m_daysInStage;
		private ushort m_daysInLastStage;
		private ushort m_stageDuration;
		private bool m_isYA;

		/// <summary>
		/// Values are copied here. The setters change only these fields until Save writes them back
		/// to the PDAT.
		/// </summary>
		internal LifeInfo(SimObject owner) 
		{
			m_owner = owner;
			Load();
		}
		
		/// <summary>Whether the SimObject is alive (true) or in spirit form (false).</summary>
		public bool IsAlive
		{
			get{ return m_isAlive; }
			set{ m_isAlive = value; }
		}
		/// <summary>[Internal]</summary>
		public bool IsZombie
		{
			get{ return m_isZombie; }
			set{ m_isZombie = value; }
		}
		/// <summary>Whether the ghost flag is present in the GhostFlags variable.</summary>
		public bool IsGhost
		{
			get{ return m_isGhost; }
			set{ m_isGhost = value; }
		}
		/// <summary>Whether the pass through objects flag is present in the GhostFlags variable.</summary>
		public bool PassThroughObjects
		{
			get{ return m_ghostPassObjects; }
			set{ m_ghostPassObjects = value; }
		}
		/// <summary>Whether the pass through walls flag is present in the GhostFlags variable.</summary>
		public bool PassThroughWalls
		{
			get{ return m_ghostPassWalls; }
			set{ m_ghostPassWalls = value; }
		}
		/// <summary>Whether the pass through people flag is present in the GhostFlags variable.</summary>
		public bool PassThroughPeople
		{
			get{ return m_ghostPassPeople; }
			set{ m_ghostPassPeople = value; }
		}
		/// <summary>Whether the ignore travel costs flag is present in the GhostFlags variable.</summary>
		public bool IgnoreTravelCosts
		{
			get{ return m_ghostIgnoreTravel; }
			set{ m_ghostIgnoreTravel = value; }
		}
		/// <summary>The household number in which the ghost lingers, even ghosts are bound to the type of 
		/// ground on which they lived.</summary>
		public ushort LingeringHouseNum
		{
			get{ return m_lingeringHouse; }
			set{ m_lingeringHouse = value; }
		}
		/// <summary>The current stage the SimObject is in - this corresponds, through LifeAge.ini, to the 
		/// physical shape and whether the SimObject is young or an adult.</summary>
		public ushort LifeStage
		{
			get{ return m_lifeStage; }
			set{ m_lifeStage = value; }
		}
		/// <summary>The number of days the SimObject has already spent in the current stage.</summary>
		public ushort DaysInStage
		{
			get{ return m_daysInStage; }
			set{ m_daysInStage = value; }
		}
		/// <summary>The number of days the SimObject spent in the previous stage.</summary>
		public ushort DaysInLastStage
		{
			get{ return m_daysInLastStage; }
			set{ m_daysInLastStage = value; }
		}
		/// <summary>The length of the current stage the SimObject is in.</summary>
		public ushort StageDuration
		{
			get{ return m_stageDuration; }
			set{ m_stageDuration = value; }
		}
		/// <summary>Whether the SimObject has physically transitioned to the young adult shape.</summary>
		public bool IsYoungAdult
		{
			get{ return m_isYA; }
			set{ m_isYA = value; }
		}

		// Sets the values in the variables
		private void Load()
		{
			// Only a LifeStatus of exactly 1 counts as alive. Save writes 1 or 0, so any other
			// stored value becomes 0. IsZombie is neither read nor saved.
			m_isAlive = (m_owner.m_pdat.LifeStatus == 1);
			m_isZombie = false; // No point in using, dunno if it really follows the load bit or not
			m_GhostFlags = 0; // No point in using, bools are more convient

			// Bits 0x1, 0x2, 0x4, 0x8 and 0x10 of GhostFlags map to the five ghost properties.
			m_isGhost = ((m_owner.m_pdat.Entry.GhostFlags & 0x1) == 0x1);
			m_ghostPassObjects = ((m_owner.m_pdat.Entry.GhostFlags & 0x2) == 0x2);
			m_ghostPassWalls = ((m_owner.m_pdat.Entry.GhostFlags & 0x4) == 0x4);
			m_ghostPassPeople = ((m_owner.m_pdat.Entry.GhostFlags & 0x8) == 0x8);
			m_ghostIgnoreTravel = ((m_owner.m_pdat.Entry.GhostFlags & 0x10) == 0x10);
			m_lingeringHouse = m_owner.m_pdat.Entry.LingeringHouseNum;

			m_lifeStage = m_owner.m_pdat.Entry.LifeStage.Current;
			// DaysInStage is loaded from DaysRemaining, and Save writes it back there.
			m_daysInStage = m_owner.m_pdat.Entry.LifeStage.DaysRemaining;
			m_daysInLastStage = m_owner.m_pdat.Entry.LifeStage.DaysInPrevious;
			m_stageDuration = m_owner.m_pdat.Entry.LifeStage.Duration;
			// Only exactly 1 counts as young adult; Save writes 1 or 0.
			m_isYA = (m_owner.m_pdat.Entry.LifeStage.EP1_IsYoungAdult == 0x1);
		}

		// Saves all variables to DatFiles
		internal void Save()
		{
			if(m_isAlive) m_owner.m_pdat.LifeStatus = 0x1;
			else m_owner.m_pdat.LifeStatus = 0x0;

			// No point in using, bools are more convient
			m_GhostFlags = 0;
			// Rebuilt from the five booleans only, so Save clears any other bit in the stored
			// GhostFlags. Ghost plus walls gives 0x1 + 0x4 = 0x5; each bit is added at most once,
			// so addition equals OR.
			if(m_isGhost) m_GhostFlags += 0x1;
			if(m_ghostPassObjects) m_GhostFlags += 0x2;
			if(m_ghostPassWalls) m_GhostFlags += 0x4;
			if(m_ghostPassPeople) m_GhostFlags += 0x8;
			if(m_ghostIgnoreTravel) m_GhostFlags += 0x10;
			m_owner.m_pdat.Entry.GhostFlags = m_GhostFlags;

			m_owner.m_pdat.Entry.LingeringHouseNum = m_lingeringHouse;

			m_owner.m_pdat.Entry.LifeStage.Current = m_lifeStage;
			m_owner.m_pdat.Entry.LifeStage.DaysRemaining = m_daysInStage;
			m_owner.m_pdat.Entry.LifeStage.DaysInPrevious = m_daysInLastStage;
			m_owner.m_pdat.Entry.LifeStage.Duration = m_stageDuration;
			if(m_isYA) m_owner.m_pdat.Entry.LifeStage.EP1_IsYoungAdult = 0x1;
			else m_owner.m_pdat.Entry.LifeStage.EP1_IsYoungAdult = 0x0;
		}
	}

	/// <summary>
	/// This wrapper function deals directly with loading and unloading the information
	/// specific to a SimObject that falls into the BodyInfo category.
	/// </summary>
	public class BodyInfo
	{
		private SimObject m_owner;

		internal BodyInfo(SimObject owner){ m_owner = owner; }
	}

	/// <summary>
	/// This wrapper function deals directly with loading and unloading the information
	/// specific to a SimObject that falls into the ClothingInfo category.
	/// </summary>
	public class ClothingInfo
	{
		private SimObject m_owner;

		internal ClothingInfo(SimObject owner){ m_owner = owner; }
	}

	/// <summary>
	/// This wrapper function deals directly with loading and unloading the information
	/// specific to a SimObject that falls into the SchoolInfo category.
	/// </summary>
	public class SchoolInfo
	{
		private SimObject m_owner;

		private uint m_schoolType;
		private ushort m_schoolGrade;
		private uint m_uniMajor;
		private ushort m_uniClass;
		private ushort m_uniSemester;
		private ushort m_uniHoursRemaining;
		private ushort m_uniGrade;
		private ushort m_uniGPA;

		/// <summary>
		/// Values are copied here. The setters change only these fields until Save writes them back
		/// to the PDAT.
		/// </summary>
		internal SchoolInfo(SimObject owner) 
		{
			m_owner = owner; 
			Load();
		}

		/// <summary>Whether the SimObject is in Regular School (0), Homeschool (2), 
		/// Pretty Please (3), Military Academy (4), or not in school (0xFFFFFFFF).</summary>
		public uint PrimaryType
		{
			get{ return m_schoolType; }
			set{ m_schoolType = value; }
		}
		/// <summary>The 60th-gradingTC-in-the-grade class currently at.
		/// Effectively Class/1125 + 1 = Grade 1, Grade 5 = Grade 12 - I honestly have no idea what this is used for.</summary>
		public ushort PrimaryGrade
		{
			get{ return m_schoolGrade; }
			set{ m_schoolGrade = value; }
		}
		/// <summary>The unencoded GUID of the College Major the SimObject is taking.</summary>
		public uint UniMajor
		{
			get{ return m_uniMajor; }
			set{ m_uniMajor = value; }
		}
		/// <summary>The 60th gradingTC for the semester the SimObject is currently at.</summary>
		/// <remarks>This can be used to figure out their grade letter, which is why it isn't used.
		/// it doesn't actually do anything.</remarks>
		public ushort UniClass
		{
			get{ return m_uniClass; }
			set{ m_uniClass = value; }
		}
		/// <summary>The current semester the SimObject is at (index of Semesters for the Major).</summary>
		public ushort UniSemester
		{
			get{ return m_uniSemester; }
			set{ m_uniSemester = value; }
		}
		/// <summary>The 60th gradingTC remaining in the current Semester before completing it and gaining credit hours.</summary>
		public ushort UniHoursRemaining
		{
			get{ return m_uniHoursRemaining; }
			set{ m_uniHoursRemaining = value; }
		}
		/// <summary>The 60th gradingTC for the semester the SimObject is currently at.
		/// This is more accurate than Class if their GPA has fallen/risen strangely.</summary>
		public ushort UniGrade
		{
			get{ return m_uniGrade; }
			set{ m_uniGrade = value; }
		}
		/// <summary>The GPA of the SimObject. GPA/60 = actual GPA.</summary>
		public ushort UniGPA
		{
			get{ return m_uniGPA; }
			set{ m_uniGPA = value; }
		}

		/// <summary>[Internal]</summary>
		private void Load()
		{
			m_schoolType = m_owner.m_pdat.Entry.School.Type;
			m_schoolGrade = m_owner.m_pdat.Entry.School.Grade;
			// UniMajor comes from College.ClassGUID and UniClass from College.Major. Save uses the
			// same pairing, so a load then save keeps each value in its field.
			m_uniMajor = m_owner.m_pdat.Entry.College.ClassGUID;
			m_uniClass = m_owner.m_pdat.Entry.College.Major;
			m_uniSemester = m_owner.m_pdat.Entry.College.CurrSemester;
			m_uniHoursRemaining = m_owner.m_pdat.Entry.College.GradingTimeLeft;
			m_uniGrade = m_owner.m_pdat.Entry.College.Grade;
			// Stored in 60ths, so 180 means a GPA of 3.0.
			m_uniGPA = m_owner.m_pdat.Entry.College.GPA;
		}
		
		/// <summary>[Internal]</summary>
		internal void Save()
		{
			m_owner.m_pdat.Entry.School.Type = m_schoolType;
			m_owner.m_pdat.Entry.School.Grade = m_schoolGrade;
			m_owner.m_pdat.Entry.College.ClassGUID = m_uniMajor;
			m_owner.m_pdat.Entry.College.Major = m_uniClass;
			m_owner.m_pdat.Entry.College.CurrSemester = m_uniSemester;
			m_owner.m_pdat.Entry.College.GradingTimeLeft = m_uniHoursRemaining;
			m_owner.m_pdat.Entry.College.Grade = m_uniGrade;
			m_owner.m_pdat.Entry.College.GPA = m_uniGPA;
		}
	}
}
