/*
 * Reads and writes a fixed-order binary object record (OBJDdata) and the small OBJF table
 * structures. OBJDdata.Load walks a byte array field by field with BitConverter, advancing a local
 * offset. Save emits the same fields in the same order through a BinaryWriter, so the two must
 * stay in step. A length-prefixed name follows the fixed part, and Load flags the parent OBJD when
 * that name runs past the array. OBJFHeader and OBJFEntry each read and write their own fields
 * through a BinaryReader or BinaryWriter. OBJFEntryCollection holds entries and raises internal
 * events when its count or an item changes.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;
using RalroNo.DBPF;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// summary for OBJD
	/// </summary>
	public class OBJDdata
	{

		/// <summary>
		/// Each field's C# type sets how many bytes Load reads and Save writes for it: short and
		/// ushort take 2, int and uint take 4, long takes 8. Changing a type or reordering fields
		/// shifts every later field in both directions.
		/// </summary>
		public int Version;
		public short StackSize;
		public ushort DFlag_WallAdj; // Short.
		public ushort DFlag_Place; // Short.
		public ushort DFlag_WallPlace; // Short.
		public ushort DFlag_Height; // Short.
		public ushort InteractID; // Short.
		public short InteractGrp;
		public ushort ObjType; // Short.
		public ushort MultiID_Master;
		public ushort MultiID_Sub; // Short.
		public ushort Use_DFlags; // Short.
		public short LookAtScore;
		public uint GUID;
		public short Unlockable;
		public ushort CatUseFlags; // Short.
		public ushort Price; // Short.
		public ushort BodyStrID; // Short.
		public ushort SlotID; // Short.
		public uint GUIDDiagSelect;
		public uint GUIDGridAlign;
		public ushort Flag_Ownership; // Short.
		public short CAS_GSIgnore;
		public short NoMoveOutWith;
		public short Hauntable;
		public uint GUIDProxy;
		public ushort SlotGrp; // Short.
		public short Flag_Aspiration;
		public short MemNiceBad;
		public short SalePrice;
		public short Depreciate_Init;
		public short Depreciate_Daily;
		public short Depreciate_Self;
		public short Depreciate_Limit;
		public ushort Flag_RoomSort; // Short.
		public ushort Flag_FuncSort; // Short.
		public ushort CatalogID; // Short.
		public short IsGlobalObj;
		public short ToolTipName;
		public short TemplateVer;
		public short NicenessMult;
		public short NoDupOnPlace;
		public ushort WantCat; // Short.
		public short NoNameTemplate;
		public short ObjectVer;
		public ushort D_ThumbID; // Short.
		public ushort MotiveEffectsID; // Short.
		public uint GUIDJobObj;
		public ushort CatPopupID; // Short.
		public ushort IgnoreCurrModID; // Short.
		public short LevelOffset;
		public short ShadowType;
		public short NumAttribs;
		public short NumObjArrays;
		public short Unused1;
		public short FrontDir;
		public short Unused2;
		public short MultiLeadObj;
		public short Unused3;
		public short Unused4;
		public ushort Flag_ChairEntry; // Short.
		public short TileWidth;
		public short NoSuitCopy;
		public ushort BuildModeType; // Short.
		public uint GUIDOriginal;
		public uint GUIDObjModel;
		public ushort BuildModeSubSort; // Short.
		public short Unused5;
		public short Unused6;
		public short FootprintMask;
		public short Unused7;
		public short Unused8;
		public short Unused9;
		public short Unused10;
		public short RatingHunger;
		public short RatingComfort;
		public short RatingHygiene;
		public short RatingBladder;
		public short RatingEnergy;
		public short RatingFun;
		public short RatingRoom;
		public short Flag_Skill;
		public short NumTypeAttribs;
		public ushort Flag_Misc; // Short.
		public uint Unused11;
		public ushort Flag_FuncSubSort; // Short.
		public ushort Flag_DowntownSort; // Short.
		public short KeepBuying;
		public ushort Flag_VacationSort; // Short.
		public short ResetLotAction;
		public short ObjType3D;
		public ushort CommunitySortCats; // Short.
		public ushort Flag_Dream; // Short.
		/// <summary>
		/// Occupies 8 bytes, the widest fixed field; read with ToInt64 and written as a long.
		/// </summary>
		public long Reserved1; // 8 bytes
		public int Reserved2;
		/// <summary>
		/// Name byte count as read from the record. Save writes this value as stored rather than
		/// recomputing it from Name2, so anyone editing Name2 must update it too.
		/// </summary>
		public int NameLength;
		/// <summary>
		/// Filled one byte per character by Load, and stays "" when the record is too short to
		/// carry a name.
		/// </summary>
		public string Name2;

		/// <summary>
		/// Builds a new instance on every get, so callers never share one object. It sets Name2 to
		/// an empty string, which gives Load's character appends a non-null starting value.
		/// </summary>
		public static OBJDdata Blank
		{
			get
			{
				OBJDdata returndata = new OBJDdata();
				returndata.Version = 0;
				returndata.StackSize = 0;
				returndata.DFlag_WallAdj = 0;
				returndata.DFlag_Place = 0;
				returndata.DFlag_WallPlace = 0;
				returndata.DFlag_Height = 0;
				returndata.InteractID = 0;
				returndata.InteractGrp = 0;
				returndata.ObjType = 0;
				returndata.MultiID_Master = 0;
				returndata.MultiID_Sub = 0;
				returndata.Use_DFlags = 0;
				returndata.LookAtScore = 0;
				returndata.GUID = 0;
				returndata.Unlockable = 0;
				returndata.CatUseFlags = 0;
				returndata.Price = 0;
				returndata.BodyStrID = 0;
				returndata.SlotID = 0;
				returndata.GUIDDiagSelect = 0;
				returndata.GUIDGridAlign = 0;
				returndata.Flag_Ownership = 0;
				returndata.CAS_GSIgnore = 0;
				returndata.NoMoveOutWith = 0;
				returndata.Hauntable = 0;
				returndata.GUIDProxy = 0;
				returndata.SlotGrp = 0;
				returndata.Flag_Aspiration = 0;
				returndata.MemNiceBad = 0;
				returndata.SalePrice = 0;
				returndata.Depreciate_Init = 0;
				returndata.Depreciate_Daily = 0;
				returndata.Depreciate_Self = 0;
				returndata.Depreciate_Limit = 0;
				returndata.Flag_RoomSort = 0;
				returndata.Flag_FuncSort = 0;
				returndata.CatalogID = 0;
				returndata.IsGlobalObj = 0;
				returndata.ToolTipName = 0;
				returndata.TemplateVer = 0;
				returndata.NicenessMult = 0;
				returndata.NoDupOnPlace = 0;
				returndata.WantCat = 0;
				returndata.NoNameTemplate = 0;
				returndata.ObjectVer = 0;
				returndata.D_ThumbID = 0;
				returndata.MotiveEffectsID = 0;
				returndata.GUIDJobObj = 0;
				returndata.CatPopupID = 0;
				returndata.IgnoreCurrModID = 0;
				returndata.LevelOffset = 0;
				returndata.ShadowType = 0;
				returndata.NumAttribs = 0;
				returndata.NumObjArrays = 0;
				returndata.Unused1 = 0;
				returndata.FrontDir = 0;
				returndata.Unused2 = 0;
				returndata.MultiLeadObj = 0;
				returndata.Unused3 = 0;
				returndata.Unused4 = 0;
				returndata.Flag_ChairEntry = 0;
				returndata.TileWidth = 0;
				returndata.NoSuitCopy = 0;
				returndata.BuildModeType = 0;
				returndata.GUIDOriginal = 0;
				returndata.GUIDObjModel = 0;
				returndata.BuildModeSubSort = 0;
				returndata.Unused5 = 0;
				returndata.Unused6 = 0;
				returndata.FootprintMask = 0;
				returndata.Unused7 = 0;
				returndata.Unused8 = 0;
				returndata.Unused9 = 0;
				returndata.Unused10 = 0;
				returndata.RatingHunger = 0;
				returndata.RatingComfort = 0;
				returndata.RatingHygiene = 0;
				returndata.RatingBladder = 0;
				returndata.RatingEnergy = 0;
				returndata.RatingFun = 0;
				returndata.RatingRoom = 0;
				returndata.Flag_Skill = 0;
				returndata.NumTypeAttribs = 0;
				returndata.Flag_Misc = 0;
				returndata.Unused11 = 0;
				returndata.Flag_FuncSubSort = 0;
				returndata.Flag_DowntownSort = 0;
				returndata.KeepBuying = 0;
				returndata.Flag_VacationSort = 0;
				returndata.ResetLotAction = 0;
				returndata.ObjType3D = 0;
				returndata.CommunitySortCats = 0;
				returndata.Flag_Dream = 0;
				returndata.Reserved1 = 0;
				returndata.Reserved2 = 0;
				returndata.NameLength = 0;
				returndata.Name2 = "";
				return returndata;
			}
		}

		/// <summary>
		/// Decodes the fixed block starting at pos and then, when present, the trailing name.
		/// Adding up the field sizes gives 216 bytes for the fixed part: 4 for Version, 84 two-byte
		/// fields, 8 four-byte fields, 8 for Reserved1 and 4 for Reserved2. BitConverter throws if
		/// fewer bytes remain from pos. The offset is a local copy, so the caller does not learn
		/// where reading stopped.
		/// </summary>
		public static OBJDdata Load(byte[] data, int pos, OBJD parent)
		{
			// Starts from Blank so every field, including the name, has a defined value even if
			// the name section is skipped.
			OBJDdata returndata = OBJDdata.Blank;
			// Each read is followed by advancing pos by that field's byte width. The order here
			// must match Save exactly.
			returndata.Version = BitConverter.ToInt32(data, pos);
			pos += 4;

			returndata.StackSize = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.DFlag_WallAdj = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.DFlag_Place = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.DFlag_WallPlace = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.DFlag_Height = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.InteractID = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.InteractGrp = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.ObjType = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.MultiID_Master = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.MultiID_Sub = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.Use_DFlags = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.LookAtScore = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.GUID = BitConverter.ToUInt32(data, pos);
			pos += 4;

			returndata.Unlockable = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.CatUseFlags = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.Price = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.BodyStrID = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.SlotID = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.GUIDDiagSelect = BitConverter.ToUInt32(data, pos);
			pos += 4;

			returndata.GUIDGridAlign = BitConverter.ToUInt32(data, pos);
			pos += 4;

			returndata.Flag_Ownership = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.CAS_GSIgnore = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.NoMoveOutWith = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Hauntable = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.GUIDProxy = BitConverter.ToUInt32(data, pos);
			pos += 4;

			returndata.SlotGrp = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.Flag_Aspiration = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.MemNiceBad = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.SalePrice = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Depreciate_Init = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Depreciate_Daily = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Depreciate_Self = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Depreciate_Limit = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Flag_RoomSort = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.Flag_FuncSort = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.CatalogID = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.IsGlobalObj = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.ToolTipName = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.TemplateVer = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.NicenessMult = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.NoDupOnPlace = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.WantCat = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.NoNameTemplate = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.ObjectVer = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.D_ThumbID = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.MotiveEffectsID = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.GUIDJobObj = BitConverter.ToUInt32(data, pos);
			pos += 4;

			returndata.CatPopupID = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.IgnoreCurrModID = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.LevelOffset = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.ShadowType = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.NumAttribs = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.NumObjArrays = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Unused1 = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.FrontDir = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Unused2 = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.MultiLeadObj = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Unused3 = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Unused4 = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Flag_ChairEntry = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.TileWidth = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.NoSuitCopy = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.BuildModeType = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.GUIDOriginal = BitConverter.ToUInt32(data, pos);
			pos += 4;

			returndata.GUIDObjModel = BitConverter.ToUInt32(data, pos);
			pos += 4;

			returndata.BuildModeSubSort = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.Unused5 = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Unused6 = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.FootprintMask = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Unused7 = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Unused8 = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Unused9 = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Unused10 = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.RatingHunger = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.RatingComfort = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.RatingHygiene = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.RatingBladder = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.RatingEnergy = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.RatingFun = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.RatingRoom = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Flag_Skill = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.NumTypeAttribs = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Flag_Misc = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.Unused11 = BitConverter.ToUInt32(data, pos);
			pos += 4;

			returndata.Flag_FuncSubSort = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.Flag_DowntownSort = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.KeepBuying = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.Flag_VacationSort = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.ResetLotAction = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.ObjType3D = BitConverter.ToInt16(data, pos);
			pos += 2;

			returndata.CommunitySortCats = BitConverter.ToUInt16(data, pos);
			pos += 2;

			returndata.Flag_Dream = BitConverter.ToUInt16(data, pos);
			pos += 2;

			// The last fixed fields end 216 bytes after the starting pos.
			returndata.Reserved1 = BitConverter.ToInt64(data, pos);
			pos += 8;

			returndata.Reserved2 = BitConverter.ToInt32(data, pos);
			pos += 4;

			// The name section is read only when the whole array, not the part after pos, is
			// longer than 280 bytes. Shorter arrays leave NameLength 0 and Name2 "".
			if (data.Length > 280)
			{
				// Looks at the first byte at pos without advancing; the branch below decides how
				// many bytes the length itself occupies.
				byte length = data[pos];
				if (length + 4 > data.Length)
				{
					returndata.NameLength = data[pos];
					pos += 1;
				}
				else
				{
					// Reads a 4-byte length, so the name's first character starts 4 bytes later.
					returndata.NameLength = BitConverter.ToInt32(data, pos);
					pos += 4;
				}
				// Appends each byte as one char with no decoding. For example, NameLength 5 with
				// only 3 bytes left stores 3 characters, marks the parent and stops.
				for (int i = 0; i < returndata.NameLength; i++)
					if (pos < data.Length)
					{
						returndata.Name2 += (char)data[pos];
						pos++;
					}
					else
					{
						// Records on the owning OBJD that the name was truncated instead of
						// throwing. The partial name read so far is kept.
						parent.m_simpeCorrupted = true;
						break;
					}
			}

			return returndata;
		}

		/// <summary>
		/// Writes the fixed fields in the same order and widths that Load reads them.
		/// BinaryWriter's overload is chosen by each field's C# type, so a short writes 2 bytes and
		/// a uint writes 4.
		/// </summary>
		public static void Save(BinaryWriter bw, OBJDdata data)
		{
			bw.Write(data.Version);
			bw.Write(data.StackSize);
			bw.Write(data.DFlag_WallAdj);
			bw.Write(data.DFlag_Place);
			bw.Write(data.DFlag_WallPlace);
			bw.Write(data.DFlag_Height);
			bw.Write(data.InteractID);
			bw.Write(data.InteractGrp);
			bw.Write(data.ObjType);
			bw.Write(data.MultiID_Master);
			bw.Write(data.MultiID_Sub);
			bw.Write(data.Use_DFlags);
			bw.Write(data.LookAtScore);
			bw.Write(data.GUID);
			bw.Write(data.Unlockable);
			bw.Write(data.CatUseFlags);
			bw.Write(data.Price);
			bw.Write(data.BodyStrID);
			bw.Write(data.SlotID);
			bw.Write(data.GUIDDiagSelect);
			bw.Write(data.GUIDGridAlign);
			bw.Write(data.Flag_Ownership);
			bw.Write(data.CAS_GSIgnore);
			bw.Write(data.NoMoveOutWith);
			bw.Write(data.Hauntable);
			bw.Write(data.GUIDProxy);
			bw.Write(data.SlotGrp);
			bw.Write(data.Flag_Aspiration);
			bw.Write(data.MemNiceBad);
			bw.Write(data.SalePrice);
			bw.Write(data.Depreciate_Init);
			bw.Write(data.Depreciate_Daily);
			bw.Write(data.Depreciate_Self);
			bw.Write(data.Depreciate_Limit);
			bw.Write(data.Flag_RoomSort);
			bw.Write(data.Flag_FuncSort);
			bw.Write(data.CatalogID);
			bw.Write(data.IsGlobalObj);
			bw.Write(data.ToolTipName);
			bw.Write(data.TemplateVer);
			bw.Write(data.NicenessMult);
			bw.Write(data.NoDupOnPlace);
			bw.Write(data.WantCat);
			bw.Write(data.NoNameTemplate);
			bw.Write(data.ObjectVer);
			bw.Write(data.D_ThumbID);
			bw.Write(data.MotiveEffectsID);
			bw.Write(data.GUIDJobObj);
			bw.Write(data.CatPopupID);
			bw.Write(data.IgnoreCurrModID);
			bw.Write(data.LevelOffset);
			bw.Write(data.ShadowType);
			bw.Write(data.NumAttribs);
			bw.Write(data.NumObjArrays);
			bw.Write(data.Unused1);
			bw.Write(data.FrontDir);
			bw.Write(data.Unused2);
			bw.Write(data.MultiLeadObj);
			bw.Write(data.Unused3);
			bw.Write(data.Unused4);
			bw.Write(data.Flag_ChairEntry);
			bw.Write(data.TileWidth);
			bw.Write(data.NoSuitCopy);
			bw.Write(data.BuildModeType);
			bw.Write(data.GUIDOriginal);
			bw.Write(data.GUIDObjModel);
			bw.Write(data.BuildModeSubSort);
			bw.Write(data.Unused5);
			bw.Write(data.Unused6);
			bw.Write(data.FootprintMask);
			bw.Write(data.Unused7);
			bw.Write(data.Unused8);
			bw.Write(data.Unused9);
			bw.Write(data.Unused10);
			bw.Write(data.RatingHunger);
			bw.Write(data.RatingComfort);
			bw.Write(data.RatingHygiene);
			bw.Write(data.RatingBladder);
			bw.Write(data.RatingEnergy);
			bw.Write(data.RatingFun);
			bw.Write(data.RatingRoom);
			bw.Write(data.Flag_Skill);
			bw.Write(data.NumTypeAttribs);
			bw.Write(data.Flag_Misc);
			bw.Write(data.Unused11);
			bw.Write(data.Flag_FuncSubSort);
			bw.Write(data.Flag_DowntownSort);
			bw.Write(data.KeepBuying);
			bw.Write(data.Flag_VacationSort);
			bw.Write(data.ResetLotAction);
			bw.Write(data.ObjType3D);
			bw.Write(data.CommunitySortCats);
			bw.Write(data.Flag_Dream);
			bw.Write(data.Reserved1);
			bw.Write(data.Reserved2);
			// Always writes the length as a 4-byte int, matching Load's 4-byte length path.
			bw.Write(data.NameLength);
			// Name bytes are only written when NameLength is nonzero. ASCII encoding turns any
			// character above 127 into '?', so a name loaded with such bytes will not write back
			// unchanged.
			if (data.NameLength != 0x0)
				bw.Write(Encoding.ASCII.GetBytes(data.Name2));
		}
	}


	/// <summary>
	/// Combination of OBJF entries
	/// </summary>
	public class OBJFEntryCollection : System.Collections.CollectionBase, ICloneable
	{
		/// <summary>
		/// Raised by Add, Insert and Remove. The inherited Clear and RemoveAt bypass these methods
		/// and raise nothing.
		/// </summary>
		internal event System.EventHandler CountChanged;
		/// <summary>
		/// Raised only when an existing slot is replaced through the indexer.
		/// </summary>
		internal event System.EventHandler ItemChanged;

		/// <summary>
		/// Collection of OBJF entries
		/// </summary>
		public OBJFEntryCollection()
		{
		}

		/// <summary>
		/// Return an Entry for a specific Table
		/// </summary>
		public OBJFEntry this[int index]
		{
			// Returns the entry at index. An index outside 0 to Count-1 throws from the underlying
			// list.
			get
			{
				return this.List[index] as OBJFEntry;
			}
			set
			{
				// Replacing an item raises ItemChanged (not CountChanged).
				this.List[index] = value;
				OnItemChanged();
			}
		}

		/// <summary>
		/// Add a new Item
		/// </summary>
		public int Add(OBJFEntry item)
		{
			// CollectionBase validates the value first and rejects null with an exception, so no
			// event fires for a null item. Returns the new item's index.
			int result = this.List.Add(item);
			OnCountChanged();
			return result;
		}

		/// <summary>
		/// Check if an item is in the Collection
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Contains(OBJFEntry item)
		{
			// Compares by reference, because OBJFEntry does not override Equals.
			return this.List.Contains(item);
		}

		/// <summary>
		/// Get the Index of a Certain Item
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public int IndexOf(OBJFEntry item)
		{
			// Returns -1 when the item is absent. The comparison uses reference equality.
			return this.List.IndexOf(item);
		}

		/// <summary>
		/// Insert an Item
		/// </summary>
		/// <param name="index"></param>
		/// <param name="item"></param>
		public void Insert(int index, OBJFEntry item)
		{
			// Valid indexes run from 0 to Count. Inserting at Count appends.
			this.List.Insert(index, item);
			OnCountChanged();
		}

		/// <summary>
		/// Remove an Item
		/// </summary>
		/// <param name="item"></param>
		public void Remove(OBJFEntry item)
		{
			// CountChanged fires after the underlying removal returns, even when nothing matched.
			this.List.Remove(item);
			OnCountChanged();
		}

		/// <summary>
		/// Sets the Collections capacity to the number of items it holds
		/// </summary>
		public void TrimToSize()
		{
			// Drops spare capacity only. The items and events are untouched.
			this.InnerList.Capacity = this.InnerList.Count;
		}

		/// <summary>
		/// Passes null as the EventArgs, so handlers must not rely on the second argument.
		/// </summary>
		private void OnCountChanged()
		{
			if (CountChanged != null) CountChanged(this, null);
		}

		/// <summary>
		/// Same pattern as OnCountChanged: it does nothing when no handler is attached.
		/// </summary>
		private void OnItemChanged()
		{
			if (ItemChanged != null) ItemChanged(this, null);
		}

		/// <summary>
		/// The Data in this object is cloned
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Shallow copy: the new collection holds the same OBJFEntry objects, so editing an
			// entry through either collection affects both. Event handlers are not carried over.
			OBJFEntryCollection coll = new OBJFEntryCollection();
			for (int i = 0; i < this.List.Count; i++)
				coll.Add(this[i]);

			return coll;
		}
	}


	/// <summary>
	/// Summary for the OBJF Table Header
	/// </summary>
	public class OBJFHeader
	{
		/// <summary>
		/// Header fields are stored in read order: three 32-bit unsigned values, then a signed
		/// 32-bit count, 16 bytes in all.
		/// </summary>
		private uint m_ClassHandler;
		private uint m_Subclass;
		private uint m_TypeHandler;
		/// <summary>
		/// Stored as read. Nothing in this class checks it against how many entries actually
		/// follow.
		/// </summary>
		private int m_NumEntries;



		/// <summary>
		/// HEADER
		/// </summary>
		public OBJFHeader()
		{
			m_ClassHandler = 0;
			m_Subclass = 0;
			m_TypeHandler = 0;
			m_NumEntries = 0;
		}


		/// <summary>
		/// ClassHandler
		/// </summary>
		public uint ClassHandler
		{
			get { return m_ClassHandler; }
			set { m_ClassHandler = value; }
		}

		/// <summary>
		/// Subclass
		/// </summary>
		public uint Subclass
		{
			get { return m_Subclass; }
			set { m_Subclass = value; }
		}

		/// <summary>
		/// TypeHandler
		/// </summary>
		public uint TypeHandler
		{
			get { return m_TypeHandler; }
			set { m_TypeHandler = value; }
		}


		/// <summary>
		/// Number of Entries
		/// </summary>
		public int NumEntries
		{
			get { return m_NumEntries; }
			set { m_NumEntries = value; }
		}






		/// <summary>
		/// Reads 16 bytes from the reader's current position and leaves the reader just past the
		/// header, ready for the entries.
		/// </summary>
		internal void Load(System.IO.BinaryReader br)
		{
			m_ClassHandler = br.ReadUInt32();
			m_Subclass = br.ReadUInt32();
			m_TypeHandler = br.ReadUInt32();
			m_NumEntries = br.ReadInt32();
		}

		/// <summary>
		/// Writes the same four values in the same order as Load, so a loaded header saves back
		/// byte-for-byte.
		/// </summary>
		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_ClassHandler);
			bw.Write(m_Subclass);
			bw.Write(m_TypeHandler);
			bw.Write(m_NumEntries);
		}
	}

	/// <summary>
	/// Summary for the OBJF Table Entries
	/// </summary>
	public class OBJFEntry
	{
		/// <summary>
		/// Each entry is two 16-bit values, 4 bytes on disk.
		/// </summary>
		private ushort m_GuardID;
		private ushort m_ActionID;

		/// <summary>
		/// ENTRY
		/// </summary>
		public OBJFEntry()
		{
			m_GuardID = 0;
			m_ActionID = 0;
		}



		/// <summary>
		/// GuardID
		/// </summary>
		public ushort GuardID
		{
			get { return m_GuardID; }
			set { m_GuardID = value; }
		}

		/// <summary>
		/// ActionID
		/// </summary>
		public ushort ActionID
		{
			get { return m_ActionID; }
			set { m_ActionID = value; }
		}

		/// <summary>
		/// Reads GuardID then ActionID, advancing the reader 4 bytes. Swapping these two lines
		/// would swap every entry's values.
		/// </summary>
		internal void Load(System.IO.BinaryReader br)
		{
			m_GuardID = br.ReadUInt16();
			m_ActionID = br.ReadUInt16();
		}

		/// <summary>
		/// Writes in the same order Load reads, keeping a round trip unchanged.
		/// </summary>
		internal void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(m_GuardID);
			bw.Write(m_ActionID);

		}
	}
}
