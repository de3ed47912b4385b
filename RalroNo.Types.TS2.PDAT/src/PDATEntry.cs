/*
 * Maps one fixed-layout binary record onto a C# object and back. Load reads the record's values
 * one after another from a BinaryReader. It stores each value either in a flat field of PDATEntry
 * or in a member of one of its sub-objects, such as skills, personality, interests or dating. Save
 * writes the same values in the same order and at the same widths. The two methods must stay in
 * step, and each must get the same ver argument, because ver decides whether two optional blocks
 * near the end are present. The constructor creates every sub-object, so a fresh entry can be
 * loaded straight away.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
    /// <summary>
    /// Holds one record as 55 scalar fields plus 14 grouped sub-objects, exposed through plain
    /// get/set properties. Load and Save spread the record's values across both kinds in file
    /// order. Values that sit next to each other in the file can therefore belong to unrelated
    /// groups.
    /// </summary>
    public class PDATEntry
    {
        /// <summary>
        /// Life stages as LifeStage.Current stores them.
        /// </summary>
        public enum AGE : ushort
        {
            Baby = 0x01,
            Toddler = 0x02,
            Child = 0x03,
            Teen = 0x10,
            YoungAdult = 0x13,
            YoungMiddleAge = 0x33
        }

        #region Private Members

        /// <summary>
        /// Scalar backing fields. The declared type of each one fixes how many bytes Save writes
        /// for it, because BinaryWriter.Write picks its overload from the static type. Changing a
        /// field from ushort to int, for example, would widen the record by two bytes and shift
        /// every later offset.
        /// </summary>
        private ushort m_MajorSimClass;
        /// <summary>
        /// Signed: read with ReadInt16 and written as a short, so a stored 0xFFFF comes back as -1
        /// rather than 65535.
        /// </summary>
        private short m_Sitting;
        /// <summary>
        /// Signed two-byte value, range -32768 to 32767; a larger amount cannot be held here or
        /// written to the record.
        /// </summary>
        private short m_MoneyAmt;
        private ushort m_Outfit_Curr;
        private ushort m_GroupTalkState;
        /// <summary>
        /// Both gender-preference values are signed shorts, unlike most neighbouring fields, so
        /// negative values round-trip as negatives.
        /// </summary>
        private short m_GenderPref_M;
        private short m_GenderPref_F;
        private ushort m_InteractionData_1;
        private ushort m_TickCnt;
        private ushort m_InteractionData_2;
        private ushort m_CensorFlags;
        private ushort m_NeighborID;
        private ushort m_PersonType;
        private ushort m_Priority;
        private ushort m_GreetStatus;
        private ushort m_VisitorSchedule;
        private ushort m_AutonomyLevel;
        private ushort m_RouteSlot;
        private ushort m_RouteMultiSlot;
        private ushort m_RouteStatus;
        private ushort m_RouteGoal;
        private ushort m_LookatObjID;
        private ushort m_LookatSlotID;
        private ushort m_LookatState;
        private ushort m_LookatTimeRemain;
        private ushort m_UIIconFlags;
        private ushort m_FindBestActionObjID;
        private ushort m_RouteSlotStart;
        private ushort m_SocialMenuObjID;
        private ushort m_FamilyID;
        private ushort m_RouteResult;
        private ushort m_IsSwimming;
        private ushort m_Gender;
        private ushort m_LingeringHouseNum;
        private ushort m_GhostFlags;
        private ushort m_NonInterruptible;
        private ushort m_FootprintExt;
        private ushort m_RenderDisplayFlags;
        private ushort m_BodyFlags;
        private ushort m_Fatness;
        private ushort m_VoiceType;
        private ushort m_InterLinkedDeleted;
        /// <summary>
        /// One of the few four-byte scalars in the flat fields; it occupies bytes 0x00F2 to 0x00F5
        /// of the record.
        /// </summary>
        private uint m_ClothingOffLotGUID;
        private ushort m_FitnessPreference;
        private ushort m_UnselectableSim;
        private ushort m_NPCType;
        private ushort m_SelectionFlags;
        private ushort m_PersonFlags;
        /// <summary>
        /// Signed, matching the ReadInt16 used for it at offset 0x014E.
        /// </summary>
        private short m_IsUnlinked;
        private ushort m_InteractionAutonomous;
        private ushort m_RouteStartOwnerID;
        private ushort m_InstanceNum;
        /// <summary>
        /// These last three values are read on every call after any version-gated blocks, so their
        /// byte position moves with ver.
        /// </summary>
        private uint m_SimGUID;
        private uint m_RelationVer;
        private uint m_NumSimRelations;

        /// <summary>
        /// Grouped sub-objects. Load and Save reach into their members directly, for example
        /// m_Personality.Current.Nice, so each reference must be non-null before either method
        /// runs.
        /// </summary>
        private PDATLifeStage m_LifeStage;
        private PDATPersonalitySet m_Personality;
        private PDATSanity m_Sanity;
        private PDATMotiveDecay m_MotiveDecay;
        private PDATAspiration m_Aspiration;
        private PDATSkills m_Skills;
        private PDATInterests m_Interests;
        private PDATCareer m_Career;
        private PDATSchool m_School;
        private PDATCollege m_College;
        private PDATInfluence m_Influence;
        private PDATDating m_Dating;
        private PDATInteraction m_Interaction;
        /// <summary>
        /// Collects record values that have no other group: the word at offset 0x0002, SkinColor,
        /// Private, the word at 0x00CC and three genetics words. They are still read and written so
        /// that their bytes survive a load-save round trip.
        /// </summary>
        private PDATUnused m_Unused;

        #endregion

        #region Properties

        /// <summary>
        /// Starts every scalar at zero, the same value C# gives by default. It then builds one
        /// instance of each sub-object so that Load has targets to write into.
        /// </summary>
        public PDATEntry()
        {
            m_MajorSimClass = 0;
            m_Sitting = 0;
            m_MoneyAmt = 0;
            m_Outfit_Curr = 0;
            m_GroupTalkState = 0;
            m_GenderPref_M = 0;
            m_GenderPref_F = 0;
            m_InteractionData_1 = 0;
            m_TickCnt = 0;
            m_InteractionData_2 = 0;
            m_CensorFlags = 0;
            m_NeighborID = 0;
            m_PersonType = 0;
            m_Priority = 0;
            m_GreetStatus = 0;
            m_VisitorSchedule = 0;
            m_AutonomyLevel = 0;
            m_RouteSlot = 0;
            m_RouteMultiSlot = 0;
            m_RouteStatus = 0;
            m_RouteGoal = 0;
            m_LookatObjID = 0;
            m_LookatSlotID = 0;
            m_LookatState = 0;
            m_LookatTimeRemain = 0;
            m_UIIconFlags = 0;
            m_FindBestActionObjID = 0;
            m_RouteSlotStart = 0;
            m_SocialMenuObjID = 0;
            m_FamilyID = 0;
            m_RouteResult = 0;
            m_IsSwimming = 0;
            m_Gender = 0;
            m_LingeringHouseNum = 0;
            m_GhostFlags = 0;
            m_NonInterruptible = 0;
            m_FootprintExt = 0;
            m_RenderDisplayFlags = 0;
            m_BodyFlags = 0;
            m_Fatness = 0;
            m_VoiceType = 0;
            m_InterLinkedDeleted = 0;
            m_ClothingOffLotGUID = 0;
            m_FitnessPreference = 0;
            m_UnselectableSim = 0;
            m_NPCType = 0;
            m_SelectionFlags = 0;
            m_PersonFlags = 0;
            m_IsUnlinked = 0;
            m_InteractionAutonomous = 0;
            m_RouteStartOwnerID = 0;
            m_InstanceNum = 0;
            m_SimGUID = 0;
            m_RelationVer = 0;
            m_NumSimRelations = 0;

            // Without these instances the first sub-object access in Load or Save,
            // m_Personality.Current, would throw a NullReferenceException.
            m_LifeStage = new PDATLifeStage();
            m_Personality = new PDATPersonalitySet();
            m_Sanity = new PDATSanity();
            m_MotiveDecay = new PDATMotiveDecay();
            m_Aspiration = new PDATAspiration();
            m_Skills = new PDATSkills();
            m_Interests = new PDATInterests();
            m_Career = new PDATCareer();
            m_School = new PDATSchool();
            m_College = new PDATCollege();
            m_Influence = new PDATInfluence();
            m_Dating = new PDATDating();
            m_Interaction = new PDATInteraction();
            m_Unused = new PDATUnused();			
        }

        /// <summary>
        /// Each property is a plain pass-through with no range check or conversion. Whatever a
        /// caller sets is written back verbatim by Save at that field's width.
        /// </summary>
        public ushort MajorSimClass
        {
            get
            {
                return m_MajorSimClass;
            }
            set
            {
                m_MajorSimClass = value;
            }
        }

        /// <summary>
        /// Signed short; a caller may store negative values, and Save writes them as
        /// two's-complement bytes.
        /// </summary>
        public short Sitting
        {
            get
            {
                return m_Sitting;
            }
            set
            {
                m_Sitting = value;
            }
        }

        /// <summary>
        /// Any short is accepted, including negatives; the record holds no wider value, so amounts
        /// above 32767 cannot be represented here.
        /// </summary>
        public short MoneyAmt
        {
            get
            {
                return m_MoneyAmt;
            }
            set
            {
                m_MoneyAmt = value;
            }
        }

        public ushort Outfit_Curr
        {
            get
            {
                return m_Outfit_Curr;
            }
            set
            {
                m_Outfit_Curr = value;
            }
        }

        public ushort GroupTalkState
        {
            get
            {
                return m_GroupTalkState;
            }
            set
            {
                m_GroupTalkState = value;
            }
        }

        /// <summary>
        /// Signed, like GenderPref_F; both are read with ReadInt16 at offsets 0x0030 and 0x0032.
        /// </summary>
        public short GenderPref_M
        {
            get
            {
                return m_GenderPref_M;
            }
            set
            {
                m_GenderPref_M = value;
            }
        }

        public short GenderPref_F
        {
            get
            {
                return m_GenderPref_F;
            }
            set
            {
                m_GenderPref_F = value;
            }
        }

        public ushort InteractionData_1
        {
            get
            {
                return m_InteractionData_1;
            }
            set
            {
                m_InteractionData_1 = value;
            }
        }

        /// <summary>
        /// Stored in the record at offset 0x003A, between SubQueueCnt and InteractionData_2.
        /// </summary>
        public ushort TickCnt
        {
            get
            {
                return m_TickCnt;
            }
            set
            {
                m_TickCnt = value;
            }
        }

        public ushort InteractionData_2
        {
            get
            {
                return m_InteractionData_2;
            }
            set
            {
                m_InteractionData_2 = value;
            }
        }

        public ushort CensorFlags
        {
            get
            {
                return m_CensorFlags;
            }
            set
            {
                m_CensorFlags = value;
            }
        }

        /// <summary>
        /// Two-byte value at offset 0x0042.
        /// </summary>
        public ushort NeighborID
        {
            get
            {
                return m_NeighborID;
            }
            set
            {
                m_NeighborID = value;
            }
        }

        public ushort PersonType
        {
            get
            {
                return m_PersonType;
            }
            set
            {
                m_PersonType = value;
            }
        }

        public ushort Priority
        {
            get
            {
                return m_Priority;
            }
            set
            {
                m_Priority = value;
            }
        }

        public ushort GreetStatus
        {
            get
            {
                return m_GreetStatus;
            }
            set
            {
                m_GreetStatus = value;
            }
        }

        public ushort VisitorSchedule
        {
            get
            {
                return m_VisitorSchedule;
            }
            set
            {
                m_VisitorSchedule = value;
            }
        }

        public ushort AutonomyLevel
        {
            get
            {
                return m_AutonomyLevel;
            }
            set
            {
                m_AutonomyLevel = value;
            }
        }

        public ushort RouteSlot
        {
            get
            {
                return m_RouteSlot;
            }
            set
            {
                m_RouteSlot = value;
            }
        }

        public ushort RouteMultiSlot
        {
            get
            {
                return m_RouteMultiSlot;
            }
            set
            {
                m_RouteMultiSlot = value;
            }
        }

        public ushort RouteStatus
        {
            get
            {
                return m_RouteStatus;
            }
            set
            {
                m_RouteStatus = value;
            }
        }

        public ushort RouteGoal
        {
            get
            {
                return m_RouteGoal;
            }
            set
            {
                m_RouteGoal = value;
            }
        }

        public ushort LookatObjID
        {
            get
            {
                return m_LookatObjID;
            }
            set
            {
                m_LookatObjID = value;
            }
        }

        public ushort LookatSlotID
        {
            get
            {
                return m_LookatSlotID;
            }
            set
            {
                m_LookatSlotID = value;
            }
        }

        public ushort LookatState
        {
            get
            {
                return m_LookatState;
            }
            set
            {
                m_LookatState = value;
            }
        }

        public ushort LookatTimeRemain
        {
            get
            {
                return m_LookatTimeRemain;
            }
            set
            {
                m_LookatTimeRemain = value;
            }
        }

        public ushort UIIconFlags
        {
            get
            {
                return m_UIIconFlags;
            }
            set
            {
                m_UIIconFlags = value;
            }
        }

        public ushort FindBestActionObjID
        {
            get
            {
                return m_FindBestActionObjID;
            }
            set
            {
                m_FindBestActionObjID = value;
            }
        }

        public ushort RouteSlotStart
        {
            get
            {
                return m_RouteSlotStart;
            }
            set
            {
                m_RouteSlotStart = value;
            }
        }

        public ushort SocialMenuObjID
        {
            get
            {
                return m_SocialMenuObjID;
            }
            set
            {
                m_SocialMenuObjID = value;
            }
        }

        /// <summary>
        /// Two-byte value at offset 0x007E, the last word of the 0x0078 row.
        /// </summary>
        public ushort FamilyID
        {
            get
            {
                return m_FamilyID;
            }
            set
            {
                m_FamilyID = value;
            }
        }

        public ushort RouteResult
        {
            get
            {
                return m_RouteResult;
            }
            set
            {
                m_RouteResult = value;
            }
        }

        /// <summary>
        /// Kept as a full ushort rather than a bool, so any stored value 0 to 65535 is preserved,
        /// not just 0 and 1.
        /// </summary>
        public ushort IsSwimming
        {
            get
            {
                return m_IsSwimming;
            }
            set
            {
                m_IsSwimming = value;
            }
        }

        /// <summary>
        /// Two-byte value at offset 0x0086; no interpretation is applied here.
        /// </summary>
        public ushort Gender
        {
            get
            {
                return m_Gender;
            }
            set
            {
                m_Gender = value;
            }
        }

        public ushort LingeringHouseNum
        {
            get
            {
                return m_LingeringHouseNum;
            }
            set
            {
                m_LingeringHouseNum = value;
            }
        }

        public ushort GhostFlags
        {
            get
            {
                return m_GhostFlags;
            }
            set
            {
                m_GhostFlags = value;
            }
        }

        public ushort NonInterruptible
        {
            get
            {
                return m_NonInterruptible;
            }
            set
            {
                m_NonInterruptible = value;
            }
        }

        public ushort FootprintExt
        {
            get
            {
                return m_FootprintExt;
            }
            set
            {
                m_FootprintExt = value;
            }
        }

        public ushort RenderDisplayFlags
        {
            get
            {
                return m_RenderDisplayFlags;
            }
            set
            {
                m_RenderDisplayFlags = value;
            }
        }

        public ushort BodyFlags
        {
            get
            {
                return m_BodyFlags;
            }
            set
            {
                m_BodyFlags = value;
            }
        }

        /// <summary>
        /// Read from offset 0x00A8, in the untagged run of values that follows RenderDisplayFlags.
        /// </summary>
        public ushort Fatness
        {
            get
            {
                return m_Fatness;
            }
            set
            {
                m_Fatness = value;
            }
        }

        public ushort VoiceType
        {
            get
            {
                return m_VoiceType;
            }
            set
            {
                m_VoiceType = value;
            }
        }

        public ushort InterLinkedDeleted
        {
            get
            {
                return m_InterLinkedDeleted;
            }
            set
            {
                m_InterLinkedDeleted = value;
            }
        }

        /// <summary>
        /// Four-byte value; unlike the two-byte properties around it, this one is written with the
        /// uint overload of BinaryWriter.Write.
        /// </summary>
        public uint ClothingOffLotGUID
        {
            get
            {
                return m_ClothingOffLotGUID;
            }
            set
            {
                m_ClothingOffLotGUID = value;
            }
        }

        public ushort FitnessPreference
        {
            get
            {
                return m_FitnessPreference;
            }
            set
            {
                m_FitnessPreference = value;
            }
        }

        public ushort UnselectableSim
        {
            get
            {
                return m_UnselectableSim;
            }
            set
            {
                m_UnselectableSim = value;
            }
        }

        public ushort NPCType
        {
            get
            {
                return m_NPCType;
            }
            set
            {
                m_NPCType = value;
            }
        }

        public ushort SelectionFlags
        {
            get
            {
                return m_SelectionFlags;
            }
            set
            {
                m_SelectionFlags = value;
            }
        }

        public ushort PersonFlags
        {
            get
            {
                return m_PersonFlags;
            }
            set
            {
                m_PersonFlags = value;
            }
        }

        /// <summary>
        /// Signed short, read with ReadInt16; negative values are valid here and round-trip
        /// unchanged.
        /// </summary>
        public short IsUnlinked
        {
            get
            {
                return m_IsUnlinked;
            }
            set
            {
                m_IsUnlinked = value;
            }
        }

        public ushort InteractionAutonomous
        {
            get
            {
                return m_InteractionAutonomous;
            }
            set
            {
                m_InteractionAutonomous = value;
            }
        }

        public ushort RouteStartOwnerID
        {
            get
            {
                return m_RouteStartOwnerID;
            }
            set
            {
                m_RouteStartOwnerID = value;
            }
        }

        /// <summary>
        /// Read after both optional blocks, so its byte position depends on ver even though the
        /// field itself is always present.
        /// </summary>
        public ushort InstanceNum
        {
            get
            {
                return m_InstanceNum;
            }
            set
            {
                m_InstanceNum = value;
            }
        }

        /// <summary>
        /// Four-byte value read after InstanceNum; like it, it is present on every call regardless
        /// of version.
        /// </summary>
        public uint SimGUID
        {
            get
            {
                return m_SimGUID;
            }
            set
            {
                m_SimGUID = value;
            }
        }

        public uint RelationVer
        {
            get
            {
                return m_RelationVer;
            }
            set
            {
                m_RelationVer = value;
            }
        }

        /// <summary>
        /// Only the count is read. Load returns with the reader positioned immediately after these
        /// four bytes, so anything that follows in the stream is left for the caller to consume.
        /// </summary>
        public uint NumSimRelations
        {
            get
            {
                return m_NumSimRelations;
            }
            set
            {
                m_NumSimRelations = value;
            }
        }

        /// <summary>
        /// Replaces the whole life-stage group. Load then fills the new instance in place.
        /// Assigning null makes the next Load or Save throw.
        /// </summary>
        public PDATLifeStage LifeStage
        {
            get
            {
                return m_LifeStage;
            }
            set
            {
                m_LifeStage = value;
            }
        }

        /// <summary>
        /// The group has separate Current and Genetic sets of five traits plus ZodiacSign. Load
        /// reaches into both sets, so both must be non-null.
        /// </summary>
        public PDATPersonalitySet Personality
        {
            get
            {
                return m_Personality;
            }
            set
            {
                m_Personality = value;
            }
        }

        public PDATSanity Sanity
        {
            get
            {
                return m_Sanity;
            }
            set
            {
                m_Sanity = value;
            }
        }

        public PDATMotiveDecay MotiveDecay
        {
            get
            {
                return m_MotiveDecay;
            }
            set
            {
                m_MotiveDecay = value;
            }
        }

        public PDATAspiration Aspiration
        {
            get
            {
                return m_Aspiration;
            }
            set
            {
                m_Aspiration = value;
            }
        }

        /// <summary>
        /// Skill values are not contiguous in the record: Cleaning starts at 0x0016, Romance sits
        /// far later at 0x00E2, and other fields are interleaved between them.
        /// </summary>
        public PDATSkills Skills
        {
            get
            {
                return m_Skills;
            }
            set
            {
                m_Skills = value;
            }
        }

        /// <summary>
        /// Holds the most record values of any group: four hd values near the start, four life
        /// scores, 18 topic values and three eight-byte blocks.
        /// </summary>
        public PDATInterests Interests
        {
            get
            {
                return m_Interests;
            }
            set
            {
                m_Interests = value;
            }
        }

        /// <summary>
        /// Career reads from Current and Retired sub-members, so both must exist before Load runs.
        /// </summary>
        public PDATCareer Career
        {
            get
            {
                return m_Career;
            }
            set
            {
                m_Career = value;
            }
        }

        public PDATSchool School
        {
            get
            {
                return m_School;
            }
            set
            {
                m_School = value;
            }
        }

        public PDATCollege College
        {
            get
            {
                return m_College;
            }
            set
            {
                m_College = value;
            }
        }

        public PDATInfluence Influence
        {
            get
            {
                return m_Influence;
            }
            set
            {
                m_Influence = value;
            }
        }

        public PDATDating Dating
        {
            get
            {
                return m_Dating;
            }
            set
            {
                m_Dating = value;
            }
        }

        public PDATInteraction Interaction
        {
            get
            {
                return m_Interaction;
            }
            set
            {
                m_Interaction = value;
            }
        }

        /// <summary>
        /// Replacing this group with null breaks Load at its second read, since the word at offset
        /// 0x0002 goes into Unused.Nothing.
        /// </summary>
        public PDATUnused Unused
        {
            get
            {
                return m_Unused;
            }
            set
            {
                m_Unused = value;
            }
        }
        #endregion

        /// <summary>
        /// Reads the whole record in file order and overwrites every field it touches. The base
        /// layout is 0x0158 bytes. An 18-byte block follows when ver is at least PDAT.TYPE.EP1,
        /// then a 32-byte block when ver is at least 41, then 14 bytes that are always present.
        /// That gives 358 bytes with neither block and 408 with both. If the stream ends early,
        /// BinaryReader throws EndOfStreamException, and fields read before that point keep their
        /// new values.
        /// </summary>
        internal void Load(BinaryReader br, uint ver)
        {
            //offset 0x0000
            m_MajorSimClass = br.ReadUInt16();
            // Read as a signed Int16, so this slot's width and sign come from this call, not from
            // the name.
            m_Unused.Nothing = br.ReadInt16();
            m_Sitting = br.ReadInt16();
            m_MoneyAmt = br.ReadInt16();
            //offset 0x0008
            m_Personality.Current.Nice = br.ReadUInt16();
            m_Personality.Current.Active = br.ReadUInt16();
            // A College member sits between two personality values. Order here follows the byte
            // layout, not the grouping of the objects.
            m_College.Grade = br.ReadUInt16();
            m_Personality.Current.Playful = br.ReadUInt16();
            //offset 0x0010
            m_Personality.Current.Outgoing = br.ReadUInt16();
            // The Current traits come in the order Nice, Active, Playful, Outgoing, Neat, with
            // Grade between Active and Playful.
            m_Personality.Current.Neat = br.ReadUInt16();
            m_Outfit_Curr = br.ReadUInt16();
            m_Skills.Cleaning = br.ReadUInt16();
            //offset 0x0018
            m_Skills.Cooking = br.ReadUInt16();
            m_Skills.Charisma = br.ReadUInt16();
            m_Skills.Mechanical = br.ReadUInt16();
            m_Interests.hdExercise = br.ReadUInt16();
            //offset 0x0020
            m_Interests.hdFood = br.ReadUInt16();
            m_Skills.Creativity = br.ReadUInt16();
            m_Interests.hdParties = br.ReadUInt16();
            m_Skills.Body = br.ReadUInt16();
            //offset 0x0028
            m_Skills.Logic = br.ReadUInt16();
            m_GroupTalkState = br.ReadUInt16();
            m_Interests.hdStyle = br.ReadUInt16();
            // Two-byte value at offset 0x002E, ending the 0x0028 row.
            m_Interaction.Current.CurrInteraction = br.ReadUInt16();
            //offset 0x0030
            m_GenderPref_M = br.ReadInt16();
            m_GenderPref_F = br.ReadInt16();
            m_Career.Current.JobData = br.ReadUInt16();
            m_InteractionData_1 = br.ReadUInt16();
            //offset 0x0038
            m_Interaction.Current.SubQueueCnt = br.ReadUInt16();
            m_TickCnt = br.ReadUInt16();
            m_InteractionData_2 = br.ReadUInt16();
            // Two-byte value at offset 0x003E, ending the 0x0038 row.
            m_MotiveDecay.IsStatic = br.ReadUInt16();
            //offset 0x0040
            m_CensorFlags = br.ReadUInt16();
            m_NeighborID = br.ReadUInt16();
            m_PersonType = br.ReadUInt16();
            m_Priority = br.ReadUInt16();
            //offset 0x0048
            m_GreetStatus = br.ReadUInt16();
            m_VisitorSchedule = br.ReadUInt16();
            m_AutonomyLevel = br.ReadUInt16();
            m_RouteSlot = br.ReadUInt16();
            //offset 0x0050
            m_RouteMultiSlot = br.ReadUInt16();
            m_RouteStatus = br.ReadUInt16();
            m_RouteGoal = br.ReadUInt16();
            m_LookatObjID = br.ReadUInt16();
            //offset 0x0058
            m_LookatSlotID = br.ReadUInt16();
            m_LookatState = br.ReadUInt16();
            m_LookatTimeRemain = br.ReadUInt16();
            // Two-byte value at offset 0x005E, ending the 0x0058 row.
            m_Interaction.Next.NextQueuedID = br.ReadUInt16();
            //offset 0x0060
            m_Aspiration.ID = br.ReadUInt16();
            // The Genetic traits use a different order from the Current set: Neat, Nice, Active,
            // Outgoing, Playful. Copying one set into the other by position would mix up traits.
            m_Personality.Genetic.Neat = br.ReadUInt16();
            m_Personality.Genetic.Nice = br.ReadUInt16();
            m_Personality.Genetic.Active = br.ReadUInt16();
            //offset 0x0068
            m_Personality.Genetic.Outgoing = br.ReadUInt16();
            m_Personality.Genetic.Playful = br.ReadUInt16();
            m_UIIconFlags = br.ReadUInt16();
            m_FindBestActionObjID = br.ReadUInt16();
            //offset 0x0070
            m_Aspiration.MemoryScore = br.ReadUInt16();
            m_RouteSlotStart = br.ReadUInt16();
            m_School.Grade = br.ReadUInt16();
            m_Career.Current.Level = br.ReadUInt16();
            //offset 0x0078
            m_LifeStage.Current = br.ReadUInt16();
            m_SocialMenuObjID = br.ReadUInt16();
            m_Unused.SkinColor = br.ReadUInt16();
            m_FamilyID = br.ReadUInt16();
            //offset 0x0080
            m_RouteResult = br.ReadUInt16();
            // Performance is the only signed value in this row; it is read with ReadInt16 at
            // offset 0x0082.
            m_Career.Current.Performance = br.ReadInt16();
            m_IsSwimming = br.ReadUInt16();
            m_Gender = br.ReadUInt16();
            //offset 0x0088
            m_Unused.Private = br.ReadUInt16();
            m_LingeringHouseNum = br.ReadUInt16();
            m_GhostFlags = br.ReadUInt16();
            m_Career.Current.PTO = br.ReadUInt16();
            //offset 0x0090
            m_Personality.ZodiacSign = br.ReadUInt16();
            m_NonInterruptible = br.ReadUInt16();
            m_Interaction.Next.NextQueuedContinue = br.ReadUInt16();
            m_FootprintExt = br.ReadUInt16();
            //offset 0x0098
            m_RenderDisplayFlags = br.ReadUInt16();

            // The offset comments stop here. Counting on from RenderDisplayFlags at 0x0098, this
            // read is at 0x009A, and the 14 two-byte reads through VoiceType end at 0x00B6.
            m_Interaction.Current.SubQMasterObjID = br.ReadUInt16();
            m_Interaction.Current.SubQMasterIndex = br.ReadUInt16();
            m_Interaction.Next.NextSubQIndex = br.ReadUInt16();
            m_Interaction.Next.NextSubQObjID = br.ReadUInt16();
            m_Interaction.Next.NextQueuedObjID = br.ReadUInt16();
            m_Interaction.Current.CurrObjID = br.ReadUInt16();
            m_BodyFlags = br.ReadUInt16();
            m_Fatness = br.ReadUInt16();
            m_College.GPA = br.ReadUInt16();
            m_Interests.ChildLifeScore = br.ReadUInt16();
            m_Interests.TeenLifeScore = br.ReadUInt16();
            m_Interests.AdultLifeScore = br.ReadUInt16();
            m_Interests.ElderLifeScore = br.ReadUInt16();
            m_VoiceType = br.ReadUInt16();
            // Four-byte read at 0x00B6, so DaysRemaining lands at 0x00BA and Hunger at 0x00BE.
            m_Career.Current.GUID = br.ReadUInt32();
            m_LifeStage.DaysRemaining = br.ReadUInt16();
            m_LifeStage.DaysInPrevious = br.ReadUInt16();
            // The seven motive decay values through Social are signed shorts and occupy 0x00BE to
            // 0x00CB. The unused word then fills 0x00CC, and Fun follows at 0x00CE.
            m_MotiveDecay.Hunger = br.ReadInt16();
            m_MotiveDecay.Comfort = br.ReadInt16();
            m_MotiveDecay.Bladder = br.ReadInt16();
            m_MotiveDecay.Energy = br.ReadInt16();
            m_MotiveDecay.Hygiene = br.ReadInt16();
            m_MotiveDecay.SocialFamily = br.ReadInt16();
            m_MotiveDecay.Social = br.ReadInt16();
            //unused ushort here
            m_Unused.Unused = br.ReadUInt16();
            m_MotiveDecay.Fun = br.ReadInt16();
            m_Interaction.Current.RunningIndex = br.ReadUInt16();
            m_Interaction.Current.RunningObjID = br.ReadUInt16();
            // The three genetics words occupy 0x00D4 to 0x00D9, immediately before the four-byte
            // School.Type at 0x00DA.
            m_Unused.GeneticsData1 = br.ReadUInt16();
            m_Unused.GeneticsData2 = br.ReadUInt16();
            m_Unused.GeneticsData3 = br.ReadUInt16();
            // Four bytes, unlike School.Grade, which is read as two bytes at offset 0x0074.
            m_School.Type = br.ReadUInt32();
            m_Interaction.Current.GUID = br.ReadUInt16();
            m_InterLinkedDeleted = br.ReadUInt16();
            m_Skills.Romance = br.ReadUInt16();
            // Six sanity words, 12 bytes, from 0x00E4 to 0x00EF, followed by MotivesNotInMood at
            // 0x00F0.
            m_Sanity.BalanceLeft = br.ReadUInt16();
            m_Sanity.BalanceRight = br.ReadUInt16();
            m_Sanity.PersonalityIndex = br.ReadUInt16();
            m_Sanity.PersonalityWeight = br.ReadUInt16();
            m_Sanity.MoodIndex = br.ReadUInt16();
            m_Sanity.MoodWeight = br.ReadUInt16();
            m_MotiveDecay.MotivesNotInMood = br.ReadUInt16();
            // Four-byte read at 0x00F2, which puts EnvScoreOverride at 0x00F6 and Pension at
            // 0x00FA.
            m_ClothingOffLotGUID = br.ReadUInt32();
            m_MotiveDecay.EnvScoreOverride = br.ReadUInt16();
            m_FitnessPreference = br.ReadUInt16();
            m_Career.Retired.Pension = br.ReadUInt16();
            // Seventeen topic interests, Politics through Toys, take 34 bytes from 0x00FC. SciFi
            // is then read at 0x011E.
            m_Interests.Politics = br.ReadUInt16();
            m_Interests.Money = br.ReadUInt16();
            m_Interests.Environment = br.ReadUInt16();
            m_Interests.Crime = br.ReadUInt16();
            m_Interests.Entertainment = br.ReadUInt16();
            m_Interests.Culture = br.ReadUInt16();
            m_Interests.Food = br.ReadUInt16();
            m_Interests.Health = br.ReadUInt16();
            m_Interests.Fashion = br.ReadUInt16();
            m_Interests.Sports = br.ReadUInt16();
            m_Interests.Paranormal = br.ReadUInt16();
            m_Interests.Travel = br.ReadUInt16();
            m_Interests.Work = br.ReadUInt16();
            m_Interests.Weather = br.ReadUInt16();
            m_Interests.Animals = br.ReadUInt16();
            m_Interests.School = br.ReadUInt16();
            m_Interests.Toys = br.ReadUInt16();

            // SciFi ends at 0x0120, which is a multiple of 8, so the eight-byte UnusedBlock1 that
            // follows starts on that boundary.
            m_Interests.SciFi = br.ReadUInt16();
            //align qword and start of qword pointer
            m_Interests.UnusedBlock1 = br.ReadUInt64();
            //offset 0x0128
            m_Interests.UnusedBlock2 = br.ReadUInt64();
            // Third eight-byte block at 0x0130. It ends at 0x0138, where the two-byte reads
            // resume.
            m_Interests.UnusedBlock3 = br.ReadUInt64();
            m_UnselectableSim = br.ReadUInt16();
            m_NPCType = br.ReadUInt16();
            m_LifeStage.Duration = br.ReadUInt16();
            // Last read of the 0x0138 row; it ends exactly at 0x0140, matching the next offset
            // comment.
            m_Interaction.Current.SubQObjID = br.ReadUInt16();
            //offset 0x0140
            m_SelectionFlags = br.ReadUInt16();
            m_PersonFlags = br.ReadUInt16();
            m_Aspiration.Score = br.ReadInt16();
            m_Aspiration.RewardPts = br.ReadUInt16();
            //offset 0x0148
            m_Aspiration.Level = br.ReadUInt16();
            m_Aspiration.MoodBooster = br.ReadUInt16();
            // Joinable and IsUnlinked are both signed shorts, at offsets 0x014C and 0x014E.
            m_Interaction.Current.Joinable = br.ReadInt16();
            m_IsUnlinked = br.ReadInt16();
            //offset 0x0150
            m_InteractionAutonomous = br.ReadUInt16();
            // Four-byte read at 0x0152. BinaryReader has no alignment rule, so it reads the bytes
            // at their unaligned position.
            m_Career.Retired.GUID = br.ReadUInt32();
            // Signed two-byte read at 0x0156. It ends the fixed part of the record at 0x0158,
            // where the version checks begin.
            m_Career.Retired.Level = br.ReadInt16();

            //offset 0x0158
            if (ver >= (uint)PDAT.TYPE.EP1)
            {
                // This block is 18 bytes, 0x0158 to 0x0169. It is read only under the same ver
                // condition that Save uses, so the two methods stay in step.
                m_College.ClassGUID = br.ReadUInt32();
                m_College.GradingTimeLeft = br.ReadUInt16();
                m_College.CurrSemester = br.ReadUInt16();
                //offset 0x0160
                m_College.Major = br.ReadUInt16();
                // A second life-stage value stored inside the versioned block. It is left at
                // whatever it held before the call when the block is skipped.
                m_LifeStage.EP1_IsYoungAdult = br.ReadUInt16();
                m_Influence.Level = br.ReadUInt16();
                m_Influence.Min = br.ReadUInt16();
                //offset 0x0168
                m_Influence.Score = br.ReadUInt16();
            }

            // This 32-byte block is gated separately from the first block. Its offset comments
            // count the first block as present. If only this block were read, every position in it
            // would be 18 bytes lower.
            if (ver >= 41)
            {
                m_RouteStartOwnerID = br.ReadUInt16();
                // First four-byte dating value, at 0x016C when both blocks are present. TurnOns
                // and TurnOffs follow with the same width.
                m_Dating.Traits = br.ReadUInt32();
                //offset 0x0170
                m_Dating.TurnOns = br.ReadUInt32();

                m_Dating.TurnOffs = br.ReadUInt32();
                //offset 0x0178
                m_Dating.Species = br.ReadUInt16();
                // Nine two-byte dating values from Species to DateNeighborID fill 0x0178 to
                // 0x0189.
                m_Dating.CountdownTimerID = br.ReadUInt16();
                m_Dating.PerfumeDuration = br.ReadUInt16();
                m_Dating.DateTimer = br.ReadUInt16();
                //offset 0x0180
                m_Dating.DateScore = br.ReadUInt16();
                m_Dating.DateUnlockCount = br.ReadUInt16();
                m_Dating.LovePotionDuration = br.ReadUInt16();
                m_Dating.AspScoreLock = br.ReadUInt16();
                //offset 0x0188
                m_Dating.DateNeighborID = br.ReadUInt16();
            }
            
            // Read on every call. Its position is 0x0158, plus 18 if the first block was read,
            // plus 32 if the second was: 0x0158, 0x016A, 0x0178 or 0x018A.
            m_InstanceNum = br.ReadUInt16();
            m_SimGUID = br.ReadUInt32();

            // Two four-byte values. With both blocks present, the record ends at 0x0198, which is
            // 408 bytes.
            m_RelationVer = br.ReadUInt32();
            m_NumSimRelations = br.ReadUInt32();
        }

        /// <summary>
        /// Writes the same values, in the same order and at the same widths, that Load reads. With
        /// an unchanged entry and the same ver, the output matches the bytes that were loaded. Each
        /// write uses the overload for the value's declared type, so the byte count follows those
        /// types. If the stream fails partway, BinaryWriter lets the exception propagate and
        /// earlier bytes remain written.
        /// </summary>
        internal void Save(BinaryWriter bw, uint ver)
        {
            //offset 0x0000
            bw.Write(m_MajorSimClass);
            // Writes whatever width Unused.Nothing is declared with. It has to be two bytes to
            // match the ReadInt16 in Load, or every later offset shifts.
            bw.Write(m_Unused.Nothing);
            bw.Write(m_Sitting);
            bw.Write(m_MoneyAmt);
            //offset 0x0008
            bw.Write(m_Personality.Current.Nice);
            bw.Write(m_Personality.Current.Active);
            // Order must match Load exactly, including this College value placed between the
            // personality traits.
            bw.Write(m_College.Grade);
            bw.Write(m_Personality.Current.Playful);
            //offset 0x0010
            bw.Write(m_Personality.Current.Outgoing);
            bw.Write(m_Personality.Current.Neat);
            bw.Write(m_Outfit_Curr);
            bw.Write(m_Skills.Cleaning);
            //offset 0x0018
            bw.Write(m_Skills.Cooking);
            bw.Write(m_Skills.Charisma);
            bw.Write(m_Skills.Mechanical);
            bw.Write(m_Interests.hdExercise);
            //offset 0x0020
            bw.Write(m_Interests.hdFood);
            bw.Write(m_Skills.Creativity);
            bw.Write(m_Interests.hdParties);
            bw.Write(m_Skills.Body);
            //offset 0x0028
            bw.Write(m_Skills.Logic);
            bw.Write(m_GroupTalkState);
            bw.Write(m_Interests.hdStyle);
            bw.Write(m_Interaction.Current.CurrInteraction);
            //offset 0x0030
            bw.Write(m_GenderPref_M);
            bw.Write(m_GenderPref_F);
            bw.Write(m_Career.Current.JobData);
            bw.Write(m_InteractionData_1);
            //offset 0x0038
            bw.Write(m_Interaction.Current.SubQueueCnt);
            bw.Write(m_TickCnt);
            bw.Write(m_InteractionData_2);
            bw.Write(m_MotiveDecay.IsStatic);
            //offset 0x0040
            bw.Write(m_CensorFlags);
            bw.Write(m_NeighborID);
            bw.Write(m_PersonType);
            bw.Write(m_Priority);
            //offset 0x0048
            bw.Write(m_GreetStatus);
            bw.Write(m_VisitorSchedule);
            bw.Write(m_AutonomyLevel);
            bw.Write(m_RouteSlot);
            //offset 0x0050
            bw.Write(m_RouteMultiSlot);
            bw.Write(m_RouteStatus);
            bw.Write(m_RouteGoal);
            bw.Write(m_LookatObjID);
            //offset 0x0058
            bw.Write(m_LookatSlotID);
            bw.Write(m_LookatState);
            bw.Write(m_LookatTimeRemain);
            bw.Write(m_Interaction.Next.NextQueuedID);
            //offset 0x0060
            bw.Write(m_Aspiration.ID);
            // Written in the Genetic order Neat, Nice, Active, Outgoing, Playful, mirroring Load
            // rather than the Current order.
            bw.Write(m_Personality.Genetic.Neat);
            bw.Write(m_Personality.Genetic.Nice);
            bw.Write(m_Personality.Genetic.Active);
            //offset 0x0068
            bw.Write(m_Personality.Genetic.Outgoing);
            bw.Write(m_Personality.Genetic.Playful);
            bw.Write(m_UIIconFlags);
            bw.Write(m_FindBestActionObjID);
            //offset 0x0070
            bw.Write(m_Aspiration.MemoryScore);
            bw.Write(m_RouteSlotStart);
            bw.Write(m_School.Grade);
            bw.Write(m_Career.Current.Level);
            //offset 0x0078
            bw.Write(m_LifeStage.Current);
            bw.Write(m_SocialMenuObjID);
            bw.Write(m_Unused.SkinColor);
            bw.Write(m_FamilyID);
            //offset 0x0080
            bw.Write(m_RouteResult);
            // Written as a signed short, matching the ReadInt16 used for it in Load.
            bw.Write(m_Career.Current.Performance);
            bw.Write(m_IsSwimming);
            bw.Write(m_Gender);
            //offset 0x0088
            bw.Write(m_Unused.Private);
            bw.Write(m_LingeringHouseNum);
            bw.Write(m_GhostFlags);
            bw.Write(m_Career.Current.PTO);
            //offset 0x0090
            bw.Write(m_Personality.ZodiacSign);
            bw.Write(m_NonInterruptible);
            bw.Write(m_Interaction.Next.NextQueuedContinue);
            bw.Write(m_FootprintExt);
            //offset 0x0098
            bw.Write(m_RenderDisplayFlags);

            // The untagged run begins at 0x009A here too. Its order has to match Load read for
            // read, because nothing in the stream marks where one value ends.
            bw.Write(m_Interaction.Current.SubQMasterObjID);
            bw.Write(m_Interaction.Current.SubQMasterIndex);
            bw.Write(m_Interaction.Next.NextSubQIndex);
            bw.Write(m_Interaction.Next.NextSubQObjID);
            bw.Write(m_Interaction.Next.NextQueuedObjID);
            bw.Write(m_Interaction.Current.CurrObjID);
            bw.Write(m_BodyFlags);
            bw.Write(m_Fatness);
            bw.Write(m_College.GPA);
            bw.Write(m_Interests.ChildLifeScore);
            bw.Write(m_Interests.TeenLifeScore);
            bw.Write(m_Interests.AdultLifeScore);
            bw.Write(m_Interests.ElderLifeScore);
            bw.Write(m_VoiceType);
            // Uint overload, four bytes, matching the ReadUInt32 in Load.
            bw.Write(m_Career.Current.GUID);
            bw.Write(m_LifeStage.DaysRemaining);
            bw.Write(m_LifeStage.DaysInPrevious);
            bw.Write(m_MotiveDecay.Hunger);
            bw.Write(m_MotiveDecay.Comfort);
            bw.Write(m_MotiveDecay.Bladder);
            bw.Write(m_MotiveDecay.Energy);
            bw.Write(m_MotiveDecay.Hygiene);
            bw.Write(m_MotiveDecay.SocialFamily);
            bw.Write(m_MotiveDecay.Social);
            // Written back so the word at 0x00CC keeps its loaded value rather than being dropped.
            bw.Write(m_Unused.Unused);
            bw.Write(m_MotiveDecay.Fun);
            bw.Write(m_Interaction.Current.RunningIndex);
            bw.Write(m_Interaction.Current.RunningObjID);
            bw.Write(m_Unused.GeneticsData1);
            bw.Write(m_Unused.GeneticsData2);
            bw.Write(m_Unused.GeneticsData3);
            // Four-byte write, matching the ReadUInt32 in Load.
            bw.Write(m_School.Type);
            bw.Write(m_Interaction.Current.GUID);
            bw.Write(m_InterLinkedDeleted);
            bw.Write(m_Skills.Romance);
            bw.Write(m_Sanity.BalanceLeft);
            bw.Write(m_Sanity.BalanceRight);
            bw.Write(m_Sanity.PersonalityIndex);
            bw.Write(m_Sanity.PersonalityWeight);
            bw.Write(m_Sanity.MoodIndex);
            bw.Write(m_Sanity.MoodWeight);
            bw.Write(m_MotiveDecay.MotivesNotInMood);
            // Four bytes at 0x00F2, matching the read in Load.
            bw.Write(m_ClothingOffLotGUID);
            bw.Write(m_MotiveDecay.EnvScoreOverride);
            bw.Write(m_FitnessPreference);
            bw.Write(m_Career.Retired.Pension);
            bw.Write(m_Interests.Politics);
            bw.Write(m_Interests.Money);
            bw.Write(m_Interests.Environment);
            bw.Write(m_Interests.Crime);
            bw.Write(m_Interests.Entertainment);
            bw.Write(m_Interests.Culture);
            bw.Write(m_Interests.Food);
            bw.Write(m_Interests.Health);
            bw.Write(m_Interests.Fashion);
            bw.Write(m_Interests.Sports);
            bw.Write(m_Interests.Paranormal);
            bw.Write(m_Interests.Travel);
            bw.Write(m_Interests.Work);
            bw.Write(m_Interests.Weather);
            bw.Write(m_Interests.Animals);
            bw.Write(m_Interests.School);
            bw.Write(m_Interests.Toys);
            // SciFi is the last two-byte value before the three eight-byte blocks that start at
            // 0x0120.
            bw.Write(m_Interests.SciFi);
            //align qword and start of qword pointer
            bw.Write(m_Interests.UnusedBlock1);
            //offset 0x0128
            bw.Write(m_Interests.UnusedBlock2);
            // Ulong overload, eight bytes, like the other two blocks.
            bw.Write(m_Interests.UnusedBlock3);
            bw.Write(m_UnselectableSim);
            bw.Write(m_NPCType);
            bw.Write(m_LifeStage.Duration);
            bw.Write(m_Interaction.Current.SubQObjID);
            //offset 0x0140
            bw.Write(m_SelectionFlags);
            bw.Write(m_PersonFlags)	;
            // Aspiration.Score is written as a signed short to match its ReadInt16 in Load;
            // RewardPts next to it is unsigned.
            bw.Write(m_Aspiration.Score);
            bw.Write(m_Aspiration.RewardPts);
            //offset 0x0148
            bw.Write(m_Aspiration.Level);
            bw.Write(m_Aspiration.MoodBooster);
            bw.Write(m_Interaction.Current.Joinable);
            bw.Write(m_IsUnlinked);
            //offset 0x0150
            bw.Write(m_InteractionAutonomous);
            // Four bytes followed by a signed two-byte Level, ending the fixed part at 0x0158.
            bw.Write(m_Career.Retired.GUID);
            bw.Write(m_Career.Retired.Level);

            //offset 0x0158
            if(ver >= (uint)PDAT.TYPE.EP1)
            {
                // Written under the same ver test as in Load. Calling Save with a different ver
                // from the one used to load adds or drops these 18 bytes.
                bw.Write(m_College.ClassGUID);
                bw.Write(m_College.GradingTimeLeft);
                bw.Write(m_College.CurrSemester);
                //offset 0x0160
                bw.Write(m_College.Major);
                bw.Write(m_LifeStage.EP1_IsYoungAdult);
                bw.Write(m_Influence.Level);
                bw.Write(m_Influence.Min);
                //offset 0x0168
                bw.Write(m_Influence.Score);                
            }

            if (ver >= 41)
            {
                // Same ver threshold as in Load, so this 32-byte block appears in the output
                // exactly when it would be read back.
                bw.Write(m_RouteStartOwnerID);
                bw.Write(m_Dating.Traits);
                //offset 0x0170
                bw.Write(m_Dating.TurnOns);

                bw.Write(m_Dating.TurnOffs);
                //offset 0x0178
                bw.Write(m_Dating.Species);
                bw.Write(m_Dating.CountdownTimerID);
                bw.Write(m_Dating.PerfumeDuration);
                bw.Write(m_Dating.DateTimer);
                //offset 0x0180
                bw.Write(m_Dating.DateScore);
                bw.Write(m_Dating.DateUnlockCount);
                bw.Write(m_Dating.LovePotionDuration);
                bw.Write(m_Dating.AspScoreLock);
                //offset 0x0188
                bw.Write(m_Dating.DateNeighborID);                
            }
            // Written on every call after the optional blocks, as Load reads it.
            bw.Write(m_InstanceNum);
            bw.Write(m_SimGUID);

            bw.Write(m_RelationVer);
            // Final four bytes of the record. Any data after the count is not written by this
            // method.
            bw.Write(m_NumSimRelations);
        }
    }
}
