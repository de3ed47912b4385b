/*
 * Declares the fields and lifetime code of a Windows Forms control that the RalroNo host can use
 * as a plugin and a viewer. Two kinds of state live side by side: one field per form control, and
 * a small set of fields that track the current package data (base path, file, namespace, namespace
 * collection, sub file and an OBJD instance). Every state field starts out null or false, so code
 * that reads them must allow for those values. Construction runs the base constructor and then
 * InitializeComponent. Dispose releases the components container before handing off to the base
 * class.
 */
using System.ComponentModel;
using System.Windows.Forms;

using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;
using RalroNo.Plugins;

namespace RalroNo.Plugins.TS2
{
	public partial class OBJDViewer : RalroNo.Plugins.RalroNoControl, IRalroNoPlugin, IRalroNoViewer
	{
		/// <summary>
		/// Form control fields, grouped by four tab pages and their group boxes (references,
		/// attributes, GUIDs, motives, tile direction, placement, price, catalog info, base and
		/// misc flags). Labels carry only numbers, so the group box they sit in is the only hint to
		/// which value they caption.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.Button btnRevert;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox grpReferences;
		private System.Windows.Forms.Label Label31;
		private System.Windows.Forms.Label Label20;
		private System.Windows.Forms.Label Label19;
		private System.Windows.Forms.Label Label8;
		private System.Windows.Forms.Label Label7;
		private System.Windows.Forms.GroupBox grpAttributes;
		private System.Windows.Forms.Label Label58;
		private System.Windows.Forms.Label Label90;
		private System.Windows.Forms.GroupBox grpGUIDs;
		private System.Windows.Forms.Label Label72;
		private System.Windows.Forms.Label Label70;
		private System.Windows.Forms.Label Label52;
		private System.Windows.Forms.Label Label29;
		private System.Windows.Forms.Label Label23;
		private System.Windows.Forms.Label Label21;
		private System.Windows.Forms.Label Label14;
		private System.Windows.Forms.TabPage tpData1;
		private System.Windows.Forms.TabPage tpData2;
		private System.Windows.Forms.TabPage tpData3;
		private System.Windows.Forms.GroupBox grpMotives;
		private System.Windows.Forms.Label Label13;
		private System.Windows.Forms.Label Label47;
		private System.Windows.Forms.Label Label45;
		private System.Windows.Forms.Label Label33;
		private System.Windows.Forms.Label Label32;
		private System.Windows.Forms.Label Label89;
		private System.Windows.Forms.Label Label88;
		private System.Windows.Forms.Label Label87;
		private System.Windows.Forms.Label Label86;
		private System.Windows.Forms.Label Label85;
		private System.Windows.Forms.Label Label84;
		private System.Windows.Forms.Label Label83;
		private System.Windows.Forms.Label Label82;
		private System.Windows.Forms.GroupBox grpTileDirection;
		private System.Windows.Forms.Label Label67;
		private System.Windows.Forms.Label Label66;
		private System.Windows.Forms.Label Label63;
		private System.Windows.Forms.Label Label61;
		private System.Windows.Forms.Label Label11;
		private System.Windows.Forms.Label Label10;
		private System.Windows.Forms.GroupBox grpPlacement;
		private System.Windows.Forms.Label Label46;
		private System.Windows.Forms.Label Label12;
		private System.Windows.Forms.Label Label6;
		private System.Windows.Forms.Label Label5;
		private System.Windows.Forms.Label Label4;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.GroupBox grpPrice;
		private System.Windows.Forms.Label Label38;
		private System.Windows.Forms.Label Label37;
		private System.Windows.Forms.Label Label36;
		private System.Windows.Forms.Label Label35;
		private System.Windows.Forms.Label Label34;
		private System.Windows.Forms.Label Label18;
		private System.Windows.Forms.GroupBox grpCatalogInfo;
		private System.Windows.Forms.Label Label100;
		private System.Windows.Forms.Label Label97;
		private System.Windows.Forms.Label Label96;
		private System.Windows.Forms.Label Label95;
		private System.Windows.Forms.Label Label94;
		private System.Windows.Forms.Label Label74;
		private System.Windows.Forms.Label Label69;
		private System.Windows.Forms.Label Label40;
		private System.Windows.Forms.Label Label39;
		private System.Windows.Forms.Label Label17;
		/// <summary>
		/// Each text box is named after the single value it shows. When changing a field, locate
		/// its box by that name, not by the numbered label beside it.
		/// </summary>
		private System.Windows.Forms.TextBox txtGUIDObjModel;
		private System.Windows.Forms.TextBox txtGUIDOriginal;
		private System.Windows.Forms.TextBox txtGUIDJobObject;
		private System.Windows.Forms.TextBox txtGUIDProxy;
		private System.Windows.Forms.TextBox txtGUIDGrid;
		private System.Windows.Forms.TextBox txtGUIDDiag;
		private System.Windows.Forms.TextBox txtGUID;
		private System.Windows.Forms.TextBox txtNumTypeAttr;
		private System.Windows.Forms.TextBox txtNumAttr;
		private System.Windows.Forms.TextBox txtSLOTGroup;
		private System.Windows.Forms.TextBox txtSLOT;
		private System.Windows.Forms.TextBox txtBodyStrings;
		private System.Windows.Forms.TextBox txtTTABGroup;
		private System.Windows.Forms.TextBox txtTTAB;
		private System.Windows.Forms.TextBox txtCommunitySort;
		private System.Windows.Forms.TextBox txtVacationSort;
		private System.Windows.Forms.TextBox txtKeepBuying;
		private System.Windows.Forms.TextBox txtDowntownSort;
		private System.Windows.Forms.TextBox txtFuncSubSort;
		private System.Windows.Forms.TextBox txtBuildSort;
		private System.Windows.Forms.TextBox txtBuildType;
		private System.Windows.Forms.TextBox txtFuncSort;
		private System.Windows.Forms.TextBox txtRoomSort;
		private System.Windows.Forms.TextBox txtCatUse;
		private System.Windows.Forms.TextBox txtDeprecateLimit;
		private System.Windows.Forms.TextBox txtSelfDeprecate;
		private System.Windows.Forms.TextBox txtDailyDeprecate;
		private System.Windows.Forms.TextBox txtInitDeprecate;
		private System.Windows.Forms.TextBox txtSalePrice;
		private System.Windows.Forms.TextBox txtPrice;
		private System.Windows.Forms.TextBox txtLookAt;
		private System.Windows.Forms.TextBox txtNiceness;
		private System.Windows.Forms.TextBox txtMemGoodBad;
		private System.Windows.Forms.TextBox txtAspirationFlags;
		private System.Windows.Forms.TextBox txtRateSkill;
		private System.Windows.Forms.TextBox txtRateRoom;
		private System.Windows.Forms.TextBox txtRateFun;
		private System.Windows.Forms.TextBox txtRateEnergy;
		private System.Windows.Forms.TextBox txtRateBladder;
		private System.Windows.Forms.TextBox txtRateHygiene;
		private System.Windows.Forms.TextBox txtRateComfort;
		private System.Windows.Forms.TextBox txtRateHunger;
		private System.Windows.Forms.TextBox txtNoDup;
		private System.Windows.Forms.TextBox txtDefault;
		private System.Windows.Forms.TextBox txtHeight;
		private System.Windows.Forms.TextBox txtWallPlacement;
		private System.Windows.Forms.TextBox txtPlacement;
		private System.Windows.Forms.TextBox txtWallAdj;
		private System.Windows.Forms.TextBox txtTileWidth;
		private System.Windows.Forms.TextBox txtChairEntry;
		private System.Windows.Forms.TextBox txtMultiLead;
		private System.Windows.Forms.TextBox txtFrontDir;
		private System.Windows.Forms.TextBox txtMultiSub;
		private System.Windows.Forms.TextBox txtMultiMaster;
		private System.Windows.Forms.GroupBox grpBase;
		private System.Windows.Forms.Label Label0;
		private System.Windows.Forms.Label Label2;
		private System.Windows.Forms.TextBox txtStackSize;
		private System.Windows.Forms.Label Label9;
		private System.Windows.Forms.Label Label49;
		private System.Windows.Forms.TextBox txtObjVersion;
		private System.Windows.Forms.Label Label99;
		private System.Windows.Forms.TextBox txt3DObjType;
		private System.Windows.Forms.TabPage tpData4;
		private System.Windows.Forms.GroupBox grpMiscFlags;
		private System.Windows.Forms.Label Label101;
		private System.Windows.Forms.Label Label98;
		private System.Windows.Forms.Label Label91;
		private System.Windows.Forms.Label Label77;
		private System.Windows.Forms.Label Label68;
		private System.Windows.Forms.Label Label59;
		private System.Windows.Forms.Label Label57;
		private System.Windows.Forms.Label Label56;
		private System.Windows.Forms.Label Label55;
		private System.Windows.Forms.Label Label48;
		private System.Windows.Forms.Label Label44;
		private System.Windows.Forms.Label Label43;
		private System.Windows.Forms.Label Label42;
		private System.Windows.Forms.Label Label28;
		private System.Windows.Forms.Label Label27;
		private System.Windows.Forms.Label Label26;
		private System.Windows.Forms.Label Label25;
		private System.Windows.Forms.Label Label16;
		private System.Windows.Forms.TextBox txtUnlock;
		private System.Windows.Forms.TextBox txtObjOwnership;
		private System.Windows.Forms.TextBox txtIgnoreGS;
		private System.Windows.Forms.TextBox txtNoMoveOut;
		private System.Windows.Forms.TextBox txtHauntable;
		private System.Windows.Forms.TextBox txtGlobalObj;
		private System.Windows.Forms.TextBox txtToolTip;
		private System.Windows.Forms.TextBox txtTemplateVer;
		private System.Windows.Forms.TextBox txtNoNewTemplate;
		private System.Windows.Forms.TextBox txtIgnoreCurrModel;
		private System.Windows.Forms.TextBox txtLevelOffset;
		private System.Windows.Forms.TextBox txtShadowType;
		private System.Windows.Forms.TextBox txtNumObjArrays;
		private System.Windows.Forms.TextBox txtInhibitSuitCopy;
		private System.Windows.Forms.TextBox txtFootprintMask;
		private System.Windows.Forms.TextBox txtMiscFlags;
		private System.Windows.Forms.TextBox txtResetLotAction;
		private System.Windows.Forms.TextBox txtDreamFlags;
		private System.Windows.Forms.TextBox txtPopup;
		private System.Windows.Forms.TextBox txtThumbnail;
		private System.Windows.Forms.TextBox txtCatStrings;
		private System.Windows.Forms.Label Label54;
		private System.Windows.Forms.Label Label50;
		private System.Windows.Forms.Label Label41;
		private System.Windows.Forms.TextBox txtMotiveEffects;
		private System.Windows.Forms.Label Label51;
		/// <summary>
		/// The three combo boxes hold values picked from a list rather than typed, unlike every
		/// other value field, which is a text box.
		/// </summary>
		private System.Windows.Forms.ComboBox cboWantCat;
		private System.Windows.Forms.ComboBox cboType;
		private System.Windows.Forms.ComboBox cboVersion;

		/// <summary>
		/// This field has no initializer, so it starts as null by the language default. The
		/// explicit null on the fields below gives the same result.
		/// </summary>
		private string m_basePath;
		/// <summary>
		/// The currently selected package file. It is null at construction, so any use must check
		/// it first.
		/// </summary>
		private DatFile m_curDBPF = null;
		/// <summary>
		/// The currently selected namespace within the file. It starts null.
		/// </summary>
		private DatNamespace m_curNSpace = null;
		/// <summary>
		/// The collection of all namespaces, kept alongside the single current one. It starts null.
		/// </summary>
		private DatNamespaceCollection m_allNSpaces = null;
		/// <summary>
		/// The sub file whose content the control shows. It starts null.
		/// </summary>
		private DatSubFile m_file = null;
		/// <summary>
		/// The OBJD instance behind the form fields. It is null until assigned, so code that fills
		/// or reads the text boxes from it needs a null check.
		/// </summary>
		private OBJD objd = null;
		/// <summary>
		/// A flag that is false at construction.
		/// </summary>
		private bool flagInitialize = false;

		/// <summary>
		/// The designer container for components that need disposal. It may stay null, which is why
		/// Dispose tests it before use.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// By C# rules, the base RalroNoControl constructor finishes before this body runs. Any
		/// base setup therefore happens before InitializeComponent creates or touches the fields
		/// declared above.
		/// </summary>
		public OBJDViewer() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The disposing flag is true only for an explicit Dispose call. It is false when the
			// finalizer runs, and at that point other managed objects may already be finalized, so
			// the container is left alone.
			if( disposing )
			{
				// The null check covers the case where no container was ever assigned. Without it,
				// disposing would throw a NullReferenceException.
				if( components != null )
					components.Dispose();
			}
			// This call sits outside the if, so the inherited cleanup runs whether disposing is
			// true or false.
			base.Dispose( disposing );
		}
	}
}
