/*
 * Declares a Windows Forms control that plugs into the RalroNo host as a viewer and holds the
 * state it works on: its on-screen controls, the DBPF file, namespace and subfile it has open, a
 * PDAT record and its parts, two SREL records with their data, two ListDictionary tables, six
 * BitVector32 flag words and a few bool flags. None of these fields has an initializer except
 * flagMoreData and components, so every reference starts out null and every number or flag starts
 * at zero or false. The constructor only calls InitializeComponent, so that call must set up the
 * control fields before any other code reads them. Dispose releases the component container and
 * then hands off to the base control.
 */
using System.Collections.Specialized;
using System.Windows.Forms;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// Summary description for PDATViewer.
	/// </summary>
	public partial class PDATViewer : RalroNoControl , IRalroNoPlugin, IRalroNoViewer
	{
		/// <summary>
		/// The control fields are grouped roughly by tab and group box: basic data, personality,
		/// skills and interests, work and school, relations and miscellaneous values. Each is null
		/// until assigned.
		/// </summary>
		private System.Windows.Forms.Button btnRevert;
		private System.Windows.Forms.TabPage tpRelations;
		private System.Windows.Forms.GroupBox grpRelations;
		private System.Windows.Forms.ListBox lstRelations;
		private System.Windows.Forms.GroupBox grpPersonality;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox cboZodiac;
		private System.Windows.Forms.Label lblNeat;
		private System.Windows.Forms.Label lblOutgoing;
		private System.Windows.Forms.Label lblPlayful;
		private System.Windows.Forms.Label lblActive;
		private System.Windows.Forms.Label lblNice;
		private System.Windows.Forms.Label lblPersonalityBirth;
		private System.Windows.Forms.Label lblPersonalityCurrent;
		private System.Windows.Forms.NumericUpDown nudNeatBirth;
		private System.Windows.Forms.NumericUpDown nudOutgoingBirth;
		private System.Windows.Forms.NumericUpDown nudPlayfulBirth;
		private System.Windows.Forms.NumericUpDown nudActiveBirth;
		private System.Windows.Forms.NumericUpDown nudNiceBirth;
		private System.Windows.Forms.NumericUpDown nudNeatCurr;
		private System.Windows.Forms.NumericUpDown nudOutgoingCurr;
		private System.Windows.Forms.NumericUpDown nudPlayfulCurr;
		private System.Windows.Forms.NumericUpDown nudActiveCurr;
		private System.Windows.Forms.NumericUpDown nudNiceCurr;
		/// <summary>
		/// Holds the tab pages declared in this class, such as tpBasic, tpPersonality, tpSkills,
		/// tpWorkSchool, tpRelations and tpMisc.
		/// </summary>
		private System.Windows.Forms.TabControl tabControlData;
		private System.Windows.Forms.Label lblEP1InfluenceLvl;
		private System.Windows.Forms.TextBox txtEP1InfluenceLvl;
		private System.Windows.Forms.Label lblEP1InfluenceMin;
		private System.Windows.Forms.TextBox txtEP1InfluenceMin;
		private System.Windows.Forms.Label lblEP1InfluenceScore;
		private System.Windows.Forms.TextBox txtEP1InfluenceScore;
		private System.Windows.Forms.Label lblEP1Grade;
		private System.Windows.Forms.Label lblEP1GPA;
		private System.Windows.Forms.Label lblEP1TimeLeft;
		private System.Windows.Forms.TextBox txtEP1TimeLeft;
		private System.Windows.Forms.Label lblEP1Semester;
		private System.Windows.Forms.TextBox txtEP1Semester;
		private System.Windows.Forms.Label lblEP1Major;
		private System.Windows.Forms.TextBox txtEP1Major;
		private System.Windows.Forms.TabPage tpWorkSchool;
		private System.Windows.Forms.GroupBox grpUni;
		private System.Windows.Forms.GroupBox grpSchool;
		private System.Windows.Forms.ComboBox cboGrade;
		private System.Windows.Forms.Label lblSchool;
		private System.Windows.Forms.Label lblGrade;
		private System.Windows.Forms.GroupBox grpCareer;
		private System.Windows.Forms.ComboBox cboCareer;
		private System.Windows.Forms.TextBox txtCareer;
		private System.Windows.Forms.Label lblCareerLvl;
		private System.Windows.Forms.NumericUpDown nudCareerLvl;
		private System.Windows.Forms.Label lblCareer;
		private System.Windows.Forms.Label lblRetiredLvl;
		private System.Windows.Forms.NumericUpDown nudRetiredLvl;
		private System.Windows.Forms.ComboBox cboRetiredCareer;
		private System.Windows.Forms.Label lblRetiredCareer;
		private System.Windows.Forms.TextBox txtRetiredCareer;
		private System.Windows.Forms.Label lblPension;
		private System.Windows.Forms.TextBox txtPension;
		private System.Windows.Forms.GroupBox grpRetired;
		private System.Windows.Forms.Label lblCareerPerformance;
		private System.Windows.Forms.NumericUpDown nudCareerPerformance;
		private System.Windows.Forms.Label lblJobData;
		private System.Windows.Forms.TextBox txtJobData;
		private System.Windows.Forms.Label lblPTO;
		private System.Windows.Forms.TextBox txtPTO;
		private System.Windows.Forms.Label lblEP1Class;
		private System.Windows.Forms.ComboBox cboEP1Class;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtSimGUID;
		private System.Windows.Forms.Label lblSimGUID;
		private System.Windows.Forms.Label lblFamNumLbl;
		private System.Windows.Forms.Label lblFamNum;
		private System.Windows.Forms.TextBox txtRenderFlags;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFootprint;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtNoInterrupt;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtLingerHouse;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtPrivate;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtSocialMenuID;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtIconFlags;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtAutonomyLvl;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtVisitorSchedule;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtGreet;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtPriority;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtPersonType;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtNeighborID;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txtCensor;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtLocoPersID;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox txtLocoPersWeight;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txtLocoMoodID;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox txtLocoMoodWeight;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox txtUnselectable;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox txtNPCType;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox txtSelectionFlags;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txtPersonFlags;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox txtVoiceType;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.TextBox txtOutfitSource;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.TextBox txtFitnessPref;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.TextBox txtAgeDuration;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.TextBox txtAgePrevious;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.TextBox txtAgeDaysLeft;
		/// <summary>
		/// Skill values are NumericUpDown fields, each paired with a Label named lblS plus the same
		/// skill name.
		/// </summary>
		private System.Windows.Forms.TabPage tpSkills;
		private System.Windows.Forms.GroupBox grpSkills;
		private System.Windows.Forms.Label lblSRomance;
		private System.Windows.Forms.NumericUpDown nudRomance;
		private System.Windows.Forms.Label lblSLogic;
		private System.Windows.Forms.Label lblSBody;
		private System.Windows.Forms.Label lblSCreativity;
		private System.Windows.Forms.Label lblSMechanical;
		private System.Windows.Forms.Label lblSCharisma;
		private System.Windows.Forms.Label lblSCooking;
		private System.Windows.Forms.Label lblSCleaning;
		private System.Windows.Forms.NumericUpDown nudBody;
		private System.Windows.Forms.NumericUpDown nudCreativity;
		private System.Windows.Forms.NumericUpDown nudMechanical;
		private System.Windows.Forms.NumericUpDown nudCharisma;
		private System.Windows.Forms.NumericUpDown nudCooking;
		private System.Windows.Forms.NumericUpDown nudCleaning;
		private System.Windows.Forms.NumericUpDown nudLogic;
		/// <summary>
		/// Interest values are NumericUpDown fields; most have a Label named lblI plus a matching
		/// or shortened interest name.
		/// </summary>
		private System.Windows.Forms.GroupBox grpInterests;
		private System.Windows.Forms.Label lblISciFi;
		private System.Windows.Forms.Label lblIToys;
		private System.Windows.Forms.Label lblISchool;
		private System.Windows.Forms.Label lblIAnimals;
		private System.Windows.Forms.Label lblIWeather;
		private System.Windows.Forms.Label lblIWork;
		private System.Windows.Forms.Label lblITravel;
		private System.Windows.Forms.Label lblIPara;
		private System.Windows.Forms.Label lblISports;
		private System.Windows.Forms.Label lblIFashion;
		private System.Windows.Forms.Label lblIHealth;
		private System.Windows.Forms.NumericUpDown nudSciFi;
		private System.Windows.Forms.NumericUpDown nudToys;
		private System.Windows.Forms.NumericUpDown nudSchool;
		private System.Windows.Forms.NumericUpDown nudAnimals;
		private System.Windows.Forms.NumericUpDown nudWeather;
		private System.Windows.Forms.NumericUpDown nudWork;
		private System.Windows.Forms.NumericUpDown nudTravel;
		private System.Windows.Forms.NumericUpDown nudParanormal;
		private System.Windows.Forms.NumericUpDown nudSports;
		private System.Windows.Forms.NumericUpDown nudFashion;
		private System.Windows.Forms.NumericUpDown nudHealth;
		private System.Windows.Forms.NumericUpDown nudFood;
		private System.Windows.Forms.NumericUpDown nudCulture;
		private System.Windows.Forms.NumericUpDown nudEntertainment;
		private System.Windows.Forms.NumericUpDown nudCrime;
		private System.Windows.Forms.NumericUpDown nudEnvironment;
		private System.Windows.Forms.NumericUpDown nudMoney;
		private System.Windows.Forms.Label lblIFood;
		private System.Windows.Forms.Label lblICulture;
		private System.Windows.Forms.Label lblIEntertain;
		private System.Windows.Forms.Label lblICrime;
		private System.Windows.Forms.Label lblIEnviro;
		private System.Windows.Forms.Label lblIMoney;
		private System.Windows.Forms.Label lblIPolitics;
		private System.Windows.Forms.NumericUpDown nudPolitics;
		private System.Windows.Forms.TabPage tpBasic;
		private System.Windows.Forms.TabPage tpPersonality;
		private System.Windows.Forms.GroupBox grpMotive;
		private System.Windows.Forms.TextBox txtSocialFam;
		private System.Windows.Forms.Label lblSocialFam;
		private System.Windows.Forms.CheckBox chkMotiveStatic;
		private System.Windows.Forms.Label lblMotiveStatic;
		private System.Windows.Forms.TextBox txtFun;
		private System.Windows.Forms.Label lblFun;
		private System.Windows.Forms.TextBox txtSocial;
		private System.Windows.Forms.TextBox txtHygiene;
		private System.Windows.Forms.TextBox txtEnergy;
		private System.Windows.Forms.TextBox txtBladder;
		private System.Windows.Forms.TextBox txtComfort;
		private System.Windows.Forms.TextBox txtHunger;
		private System.Windows.Forms.Label lblSocial;
		private System.Windows.Forms.Label lblHunger;
		private System.Windows.Forms.Label lblComfort;
		private System.Windows.Forms.Label lblBladder;
		private System.Windows.Forms.Label lblEnergy;
		private System.Windows.Forms.Label lblHygiene;
		private System.Windows.Forms.TextBox txtMotiveEnvOver;
		private System.Windows.Forms.Label lblMotiveEnvOver;
		private System.Windows.Forms.Label lblMotiveNot;
		private System.Windows.Forms.TextBox txtMotiveNot;
		private System.Windows.Forms.GroupBox grpAspiration;
		private System.Windows.Forms.TextBox txtMoodBooster;
		private System.Windows.Forms.TextBox txtAspirationRaw;
		private System.Windows.Forms.TextBox txtRewardPtsSpent;
		private System.Windows.Forms.TextBox txtAspirationScore;
		private System.Windows.Forms.TextBox txtMemScore;
		private System.Windows.Forms.ComboBox cboAspiration;
		private System.Windows.Forms.Label lblAspiration;
		private System.Windows.Forms.Label lblMemScore;
		private System.Windows.Forms.Label lblAspirationScore;
		private System.Windows.Forms.Label lblRewardPtsSpent;
		private System.Windows.Forms.Label lblAspirationRaw;
		private System.Windows.Forms.Label lblMoodBooster;
		private System.Windows.Forms.NumericUpDown nudGenderPrefM;
		private System.Windows.Forms.NumericUpDown nudGenderPrefF;
		private System.Windows.Forms.ComboBox cboSchool;
		private System.Windows.Forms.ComboBox cboAge;
		private System.Windows.Forms.Label lblLifeStage;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown nudFatness;
		private System.Windows.Forms.GroupBox grpBodyFlags;
		private System.Windows.Forms.GroupBox grpAge;
		private System.Windows.Forms.GroupBox grpGhost;
		private System.Windows.Forms.CheckBox chkGhostTraversal;
		private System.Windows.Forms.CheckBox chkGhostPeople;
		private System.Windows.Forms.CheckBox chkGhostWalls;
		private System.Windows.Forms.CheckBox chkGhostObjects;
		private System.Windows.Forms.CheckBox chkGhostIs;
		private System.Windows.Forms.RadioButton rdoBodyFat;
		private System.Windows.Forms.RadioButton rdoBodyPregFull;
		private System.Windows.Forms.RadioButton rdoBodyPregHalf;
		private System.Windows.Forms.RadioButton rdoBodyPregNo;
		private System.Windows.Forms.RadioButton rdoBodyFit;
		private System.Windows.Forms.TextBox txtLocoWeight1;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtLocoWeight0;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.NumericUpDown nudGPA;
		private System.Windows.Forms.NumericUpDown nudGrade;
		private System.Windows.Forms.CheckBox chkEP1IsYA;
		private System.Windows.Forms.Label lblEP1IsYA;
		private System.Windows.Forms.TabPage tpMisc;
		private System.Windows.Forms.ComboBox cboFileClass;
		private System.Windows.Forms.Label lblFileClass;
		private System.Windows.Forms.TextBox txtVersion;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblSimType;
		private System.Windows.Forms.Label lblGender;
		private System.Windows.Forms.ComboBox cboGender;
		private System.Windows.Forms.TextBox txtSimClass;
		private System.Windows.Forms.TextBox txtName;
		/// <summary>
		/// Relationship controls come in two parallel sets ending in Me and Them, each with daily
		/// and lifetime values, a row of state check boxes and a family-type combo. Only the Me set
		/// has an engaged-Me box in the same order as the Them set, so match controls by name, not
		/// by position.
		/// </summary>
		private System.Windows.Forms.Label lblRelDailyMe;
		private System.Windows.Forms.Label lblRelLifeMe;
		private System.Windows.Forms.NumericUpDown nudRelDailyMe;
		private System.Windows.Forms.NumericUpDown nudRelLifeMe;
		private System.Windows.Forms.CheckBox chkRelFamilyMe;
		private System.Windows.Forms.CheckBox chkRelMarriedMe;
		private System.Windows.Forms.CheckBox chkRelEnemyMe;
		private System.Windows.Forms.CheckBox chkRelFriendMe;
		private System.Windows.Forms.CheckBox chkRelBestFriendMe;
		private System.Windows.Forms.CheckBox chkRelCrushMe;
		private System.Windows.Forms.CheckBox chkRelLoveMe;
		private System.Windows.Forms.CheckBox chkRelSteadyMe;
		private System.Windows.Forms.CheckBox chkRelEngagedMe;
		private System.Windows.Forms.CheckBox chkRelKnownMe;
		private System.Windows.Forms.ComboBox cboRelFamTypeMe;
		private System.Windows.Forms.CheckBox chkRelKnownThem;
		private System.Windows.Forms.NumericUpDown nudRelLifeThem;
		private System.Windows.Forms.NumericUpDown nudRelDailyThem;
		private System.Windows.Forms.Label lblRelLifeThem;
		private System.Windows.Forms.Label lblRelDailyThem;
		private System.Windows.Forms.CheckBox chkRelEnemyThem;
		private System.Windows.Forms.CheckBox chkRelBestFriendThem;
		private System.Windows.Forms.CheckBox chkRelFriendThem;
		private System.Windows.Forms.CheckBox chkRelCrushThem;
		private System.Windows.Forms.CheckBox chkRelLoveThem;
		private System.Windows.Forms.CheckBox chkRelEngagedThem;
		private System.Windows.Forms.CheckBox chkRelSteadyThem;
		private System.Windows.Forms.CheckBox chkRelFamilyThem;
		private System.Windows.Forms.CheckBox chkRelMarriedThem;
		private System.Windows.Forms.ComboBox cboRelFamTypeThem;
		/// <summary>
		/// The add and delete buttons and cboRelPotentials work alongside lstRelations on the
		/// relations tab.
		/// </summary>
		private System.Windows.Forms.Button btnRelDelete;
		private System.Windows.Forms.Button btnRelAdd;
		private System.Windows.Forms.ComboBox cboRelPotentials;
		private System.Windows.Forms.GroupBox grpRelMe;
		private System.Windows.Forms.GroupBox grpRelThem;
		private System.Windows.Forms.GroupBox grpSanityPersonality;
		private System.Windows.Forms.GroupBox grpSanityMood;
		private System.Windows.Forms.Button btnMoreInfo;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		private string m_basePath;
		/// <summary>
		/// The DBPF objects currently open: the package, the namespace within it, every namespace
		/// and the single subfile. All start as null.
		/// </summary>
		private DatFile m_curDBPF;
		private DatNamespace m_curNSpace;
		private DatNamespaceCollection m_allNSpaces;
		private DatSubFile m_file;
		/// <summary>
		/// The PDAT record and the header, entry and relation objects taken from it. Each starts as
		/// null.
		/// </summary>
		private PDAT pdat;
		private PDATHeader head;
		private PDATEntry entry;
		private PDATRel rel;
		/// <summary>
		/// Index of the current relation. It starts at 0, which is also a valid index, so a value
		/// of 0 alone does not show that a relation was chosen.
		/// </summary>
		private int curRel;
		/// <summary>
		/// Two SREL records, each paired with its data object, named main and other. All four start
		/// as null.
		/// </summary>
		private SREL srelMain;
		private SRELdata srelMainData;
		private SREL srelOther;
		private SRELdata srelOtherData;
		/// <summary>
		/// ListDictionary, from System.Collections.Specialized, stores its entries as a linked
		/// list, so each lookup scans them in order and works best for small sets. It throws
		/// ArgumentNullException for a null key. Both fields in this statement start as null.
		/// </summary>
		private ListDictionary cpfDict, idDict;
		/// <summary>
		/// BitVector32 is a struct that wraps one 32-bit integer, so these six fields start with
		/// all bits clear, and assigning one to another copies its bits instead of sharing them.
		/// Its int indexer reads true only when every bit of the mask is set.
		/// </summary>
		private BitVector32 BodyBits, GhostBits, RelMeBits, RelThemBits, FamMeBits, FamThemBits;
		/// <summary>
		/// Plain ints that all start at 0. If one is used as a BitVector32 mask while still 0, the
		/// indexer returns true for any vector, because ANDing with 0 always equals 0.
		/// </summary>
		private int bit0, bit1, bit2, bit3, bit4, bit5, bit6, bit7;
		/// <summary>
		/// Both start as false, the default for bool fields.
		/// </summary>
		private bool flagInitialize, flagChangeList;
		/// <summary>
		/// The explicit false here matches the default value, so it behaves the same as the two
		/// flags above.
		/// </summary>
		private bool flagMoreData = false;
		/// <summary>
		/// Label and text box for one more value. Like the other control fields, both are null
		/// until assigned.
		/// </summary>
		private System.Windows.Forms.Label lblDeadness;
		private System.Windows.Forms.TextBox txtDeadness;

		/// <summary>
		/// Starts as null. Dispose checks for null before using it, so the control can be disposed
		/// even if nothing ever created a container.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Parameterless constructor that the host can use to create the viewer.
		/// </summary>
		public PDATViewer()
		{
			// The only step here. Until it has run, every control field is null.
			InitializeComponent();
		}

		/// <summary>
		/// The standard dispose pattern. disposing is true when Dispose is called directly and
		/// false when it is called from a finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is disposed only on an explicit Dispose, because during finalization
			// other managed objects may already have been finalized. The null check covers a
			// container that was never created.
			if( disposing && components != null )
				components.Dispose();
			// The base control is disposed last, after the container, whether disposing is true or
			// false.
			base.Dispose( disposing );
		}
	}
}
