using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RalroNo.DBPF;
using RalroNo.Types.TS2;

namespace RalroNo.Plugins.TS2
{
    public partial class PDATViewer : RalroNoControl, IRalroNoPlugin, IRalroNoViewer
    {
        #region IRalroNoPlugin
        public RalroNo.DBPF.IO.DatNamespace LocaleDBPF
        {
            set
            {
            }
        }
        public RalroNo.DBPF.IO.DatFile CurrentDBPF
        {
            set { m_curDBPF = value; }
        }
        public string PluginDescription
        {
            get { return "Provides a simple viewer and editor for the TS2 Person Data filetype."; }
        }
        public RalroNo.DBPF.IO.DatNamespaceCollection AllNamespaces
        {
            set { m_allNSpaces = value; }
        }
        public RalroNo.DBPF.IO.DatNamespace CurrentNamespace
        {
            set { m_curNSpace = value; }
        }
        public System.Drawing.Icon PluginIcon
        {
            get { return null; }
        }
        public RalroNoPluginType PluginType
        {
            get { return RalroNoPluginType.Viewer; }
        }
        public string PluginName
        {
            get { return "PDAT Viewer"; }
        }
        public string BasePath
        {
            get { return m_basePath; }
            set { m_basePath = value; }
        }
        public RalroNo.DBPF.IO.TGIMappingSet TGIMap
        {
            get
            {
                RalroNo.DBPF.IO.TGIMapping tgi = new RalroNo.DBPF.IO.TGIMapping();
                // Claims only the one PDAT type id; the start and end of the range are the same
                // value.
                tgi.tidRange.start = 0xAACE2EFBu;
                tgi.tidRange.end = 0xAACE2EFBu;
                RalroNo.DBPF.IO.TGIMappingSet tgiSet = new RalroNo.DBPF.IO.TGIMappingSet();
                tgiSet.Add(tgi);
                return tgiSet;
            }
        }
        public RalroNo.DBPF.IO.DataMapping DataMap
        {
            get { return null; }
        }
        public string GameName
        {
            get { return "TS2"; }
        }
        public RalroNo.DBPF.IO.DatSubFile SelectedFile
        {
            set
            {
                // A null file is rejected before anything is loaded, and a sub-file that is not a
                // PDAT is rejected after loading. Either way the viewer keeps what it showed
                // before.
                if (value == null) throw new PluginException("Viewer cannot load a null instance.");
                RalroNo.DBPF.IO.DatSubFile pItem = value;
                RalroNo.DBPF.IO.DatIndexEntry pIndex = m_curDBPF.Index[pItem.IndexID];
                // The sub-file is loaded on demand, since FileObject is read from it right after.
                if (!pItem.IsLoaded) pItem.Load();
                m_file = pItem;

                if (m_file.FileObject.GetType() != typeof(PDAT)) throw new PluginException("Invalid file type.");

                // PreLoad must run before PopulateViewer because the populate methods read head
                // and entry.
                PreLoad();
                PopulateViewer();
            }
        }
        public UserControl ViewerInterface
        {
            get { return this; }
        }
        #endregion
        // ===========================================
        #region Record Selection/Loading Methods

        /// <summary>
        /// This method takes care of preloading the record (simply creating
        /// reference variables, etc.), as a pre-requisite for loading most 
        /// record types (though this can possibly vary).
        /// </summary>
        private void PreLoad()
        {
            pdat = (PDAT)m_file.FileObject;
            head = pdat.Header;
            entry = pdat.Entry;
        }
        #endregion
        #region Viewer Load/Reload Methods
        private void LoadCPFs()
        {
            int percent = 0;
            PopupStatus.Display("Reading CPFs", percent);

            // The Characters folder is looked for next to the current package, taking everything
            // up to and including the last path separator of its path.
            string thePath = m_curDBPF.Path.Substring(0, m_curDBPF.Path.LastIndexOfAny(new char[] {'\\', '/'}) + 1);
            thePath += "Characters";

            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(thePath);
            System.IO.FileInfo[] fileList = dir.GetFiles("*.package");

            // When there are more than 100 files, one percent is counted every ceil(n/100) files;
            // e.g. 250 files gives onepercent 3, so percent reaches 83 at the end rather than 100.
            int onepercent = (int)Math.Ceiling(((decimal)fileList.Length) / 100);
            decimal filesPerPercent = ((decimal)fileList.Length) / 100;
            int i = 0;

            #region For each file in Characters folder, create string of first name, sur name and PGUID
            foreach (System.IO.FileInfo pItem in fileList)
            {
                uint pid = 0;
                string fullname = "";

                RalroNo.DBPF.IO.DatFile tempDat = new RalroNo.DBPF.IO.DatFile();
                tempDat.GameName = "TS2";
                tempDat.Load(pItem.FullName);
                while (!tempDat.IsLoaded && tempDat.State != RalroNo.DBPF.IO.DatFileStates.Errored) System.Threading.Thread.Sleep(10);
                if (tempDat.State == RalroNo.DBPF.IO.DatFileStates.Errored) continue;

                RalroNo.DBPF.IO.DatFindFileCriteria objdCrit = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
                objdCrit.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID;
                objdCrit.TypeID = OBJD.TypeID;

                RalroNo.DBPF.IO.DatIndexEntry pObjd = tempDat.FindFirst(objdCrit);
                
                if (pObjd != RalroNo.DBPF.IO.DatIndexEntry.Empty)
                {
                    RalroNo.DBPF.IO.DatSubFile pCurr = tempDat.Files[pObjd.SubFileID];
                    if (!pCurr.IsLoaded) pCurr.Load();
                    OBJD pOBJD = (OBJD)pCurr.FileObject;
                    pid = pOBJD.Data.GUID;
                    pCurr.Unload();
                }

                RalroNo.DBPF.IO.DatFindFileCriteria strtCrit = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
                strtCrit.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID;
                strtCrit.TypeID = 0x43545353u;

                RalroNo.DBPF.IO.DatIndexEntry pSTRT = tempDat.FindFirst(strtCrit);
                if (pSTRT != RalroNo.DBPF.IO.DatIndexEntry.Empty)
                {
                    RalroNo.DBPF.IO.DatSubFile pCurr = tempDat.Files[pSTRT.SubFileID];
                    if (!pCurr.IsLoaded) pCurr.Load();
                    STRT pSTRTh = (STRT)pCurr.FileObject;
                    // Takes items 0 and 2 of the second language block as the first and last name.
                    // A table with fewer entries throws here.
                    STRTLang pSTRTlang = pSTRTh.Languages[1];
                    STRTItem pFirst = pSTRTlang.Items[0];
                    STRTItem pLast = pSTRTlang.Items[2];
                    fullname = pFirst.Text + " " + pLast.Text;
                    pCurr.Unload();
                }

                // The key is the object GUID, or 0 when the package has no OBJD, and the value is
                // an empty string when it has no STRT. Dictionary.Add throws on a repeated key, so
                // two packages sharing a GUID, or two without an OBJD, stop the scan.
                cpfDict.Add(pid, fullname);

                tempDat.Close();
                i++;
                if (fileList.Length > 100)
                {
                    if ((i % onepercent) == 0) percent++;
                }
                else
                {
                    // With 100 or fewer files, percent is i divided by n/100; e.g. 40 files gives
                    // filesPerPercent 0.4, so after 10 files percent is 25. Zero files never enters
                    // the loop, so the division by filesPerPercent is never reached.
                    percent = (int)((decimal)i / filesPerPercent);
                }
                // The status popup is refreshed only on multiples of ten, and it is refreshed on
                // every file while percent stays at such a value.
                if ((percent % 10) == 0) PopupStatus.Display("Reading CPFs", percent);
            }
            #endregion
        }
        private void LoadRelIDs()
        {
            int percent = 0;
            PopupStatus.Display("Reading Person Data files", percent);

            RalroNo.DBPF.IO.DatIndexEntry currEntry = m_curDBPF.Index[m_file.IndexID];
            
            RalroNo.DBPF.IO.DatFindFileCriteria pdatCrit = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
            pdatCrit.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID;
            // Selects every PDAT record in the current package, including the one being viewed.
            pdatCrit.TypeID = 0xAACE2EFBu;
            
            RalroNo.DBPF.IO.DatIndex pIdx = m_curDBPF.Find(pdatCrit);

            int onepercent = (int)Math.Ceiling(((decimal)pIdx.Count) / 100);
            decimal recordsPerPercent = ((decimal)pIdx.Count / 100);
            int i = 0;

            #region All PDAT files in file, which are not the current file, create APGUID->RelID Dictionary
            foreach (RalroNo.DBPF.IO.DatIndexEntry pItem in pIdx)
            {
                RalroNo.DBPF.IO.TGIEntry ptgi = pItem.TGI;
                // Other records are loaded from the package to read their SimGUID; the current
                // record's SimGUID comes from the already loaded entry, so it is not reloaded or
                // unloaded here.
                if (ptgi.InstanceID != currEntry.TGI.InstanceID)
                {
                    RalroNo.DBPF.IO.DatSubFile pSub = m_curDBPF.Files[pItem.SubFileID];
                    if (!pSub.IsLoaded) pSub.Load();
                    PDAT tempPDAT = (PDAT)pSub.FileObject;
                    PDATEntry tempPE = tempPDAT.Entry;
                    // Dictionary.Add throws on a duplicate key, so two PDAT records with the same
                    // instance id in this package stop the whole scan.
                    idDict.Add(ptgi.InstanceID, tempPE.SimGUID);
                    pSub.Unload();
                }
                else
                {
                    idDict.Add(currEntry.TGI.InstanceID, entry.SimGUID);
                }
                i++;
                if (pIdx.Count > 100)
                {
                    if ((i % onepercent) == 0) percent++;
                }
                else
                {
                    // With 100 or fewer records, percent is i divided by count/100; e.g. 20
                    // records gives recordsPerPercent 0.2, so after 5 records percent is 25.
                    percent = (int)((decimal)i / recordsPerPercent);
                }
                if ((percent % 10) == 0) PopupStatus.Display("Reading Person Data files", percent);
            }
            #endregion
        }
        private void PopulateViewer()
        {
            // flagInitialize stays set while the controls are filled so that their change handlers
            // can tell loading from user edits. It is cleared only at the end, so an exception
            // partway leaves it set.
            flagInitialize = true;

            // Each mask is the next bit above the one before, so bit0 to bit7 cover the low eight
            // bits of a BitVector32.
            bit0 = BitVector32.CreateMask();
            bit1 = BitVector32.CreateMask(bit0);
            bit2 = BitVector32.CreateMask(bit1);
            bit3 = BitVector32.CreateMask(bit2);
            bit4 = BitVector32.CreateMask(bit3);
            bit5 = BitVector32.CreateMask(bit4);
            bit6 = BitVector32.CreateMask(bit5);
            bit7 = BitVector32.CreateMask(bit6);

            txtVersion.Text = "0x" + head.Version.ToString("X8");
            // Only file classes 0x20 and 0x22 map to list entries; any other value leaves the
            // class box empty.
            if (head.FileClass == (uint)PDAT.TYPE.Game) cboFileClass.SelectedIndex = 0;
            else if (head.FileClass == (uint)PDAT.TYPE.EP1) cboFileClass.SelectedIndex = 1;
            else cboFileClass.SelectedIndex = -1;

            // cpfDict must already hold this SimGUID when flagMoreData is set; the cast of a
            // missing entry goes by how cpfDict treats an absent key.
            if (flagMoreData) txtName.Text = (string)cpfDict[entry.SimGUID];
            else txtName.Text = "";
            lblFamNum.Text = entry.FamilyID.ToString();
            txtSimGUID.Text = "0x" + entry.SimGUID.ToString("X8");
             
            PopulateDataBasic();
            PopulateDataPersonality();
            PopulateDataSkills();
            PopulateDataCareer();
            PopulateDataRelations();
            PopulateDataMisc();

            flagInitialize = false;
        }
        private void PopulateDataBasic()
        {
            // The Basic tab: sim class, gender, life stage, body and ghost flags, and the
            // read-only person fields, shown in hex like PopulateDataMisc.
            txtSimClass.Text = "0x" + entry.MajorSimClass.ToString("X4");
            cboGender.SelectedIndex = entry.Gender;
            txtDeadness.Text = "0x" + pdat.LifeStatus.ToString("X2");

            // The reverse of the AGE mapping in cboAge_SelectedIndexChanged.
            switch (entry.LifeStage.Current)
            {
                case (ushort)PDATEntry.AGE.Baby: cboAge.SelectedIndex = 0; break;
                case (ushort)PDATEntry.AGE.Toddler: cboAge.SelectedIndex = 1; break;
                case (ushort)PDATEntry.AGE.Child: cboAge.SelectedIndex = 2; break;
                case (ushort)PDATEntry.AGE.Teen: cboAge.SelectedIndex = 3; break;
                case (ushort)PDATEntry.AGE.YoungAdult: cboAge.SelectedIndex = 4; break;
                case (ushort)PDATEntry.AGE.YoungMiddleAge: cboAge.SelectedIndex = 5; break;
                default: cboAge.SelectedIndex = -1; break;
            }
            if (head.FileClass == (uint)PDAT.TYPE.EP1 && entry.LifeStage.Current == (ushort)PDATEntry.AGE.YoungAdult)
            {
                chkEP1IsYA.Enabled = true;
                chkEP1IsYA.Checked = (entry.LifeStage.EP1_IsYoungAdult == 1);
            }
            else
            {
                chkEP1IsYA.Enabled = false;
                chkEP1IsYA.Checked = false;
            }
            txtAgeDaysLeft.Text = entry.LifeStage.DaysRemaining.ToString();
            txtAgeDuration.Text = entry.LifeStage.Duration.ToString();
            txtAgePrevious.Text = entry.LifeStage.DaysInPrevious.ToString();

            nudFatness.Value = entry.Fatness;
            nudGenderPrefM.Value = entry.GenderPref_M;
            nudGenderPrefF.Value = entry.GenderPref_F;
            txtFitnessPref.Text = "0x" + entry.FitnessPreference.ToString("X4");
            txtOutfitSource.Text = "0x" + entry.ClothingOffLotGUID.ToString("X8");
            txtVoiceType.Text = "0x" + entry.VoiceType.ToString("X4");
            txtPersonType.Text = "0x" + entry.PersonType.ToString("X4");
            txtNPCType.Text = "0x" + entry.NPCType.ToString("X4");
            txtUnselectable.Text = "0x" + entry.UnselectableSim.ToString("X4");
            txtSelectionFlags.Text = "0x" + entry.SelectionFlags.ToString("X4");
            txtCensor.Text = "0x" + entry.CensorFlags.ToString("X4");
            txtPersonFlags.Text = "0x" + entry.PersonFlags.ToString("X4");

            // Same bits as rdoBody_CheckedChanged and the ghost handlers write back.
            BodyBits = new BitVector32(entry.BodyFlags);
            rdoBodyFat.Checked = BodyBits[bit0];
            rdoBodyPregFull.Checked = BodyBits[bit1];
            rdoBodyPregHalf.Checked = BodyBits[bit2];
            rdoBodyPregNo.Checked = BodyBits[bit3];
            rdoBodyFit.Checked = BodyBits[bit4];
            GhostBits = new BitVector32(entry.GhostFlags);
            chkGhostIs.Checked = GhostBits[bit0];
            chkGhostObjects.Checked = GhostBits[bit1];
            chkGhostWalls.Checked = GhostBits[bit2];
            chkGhostPeople.Checked = GhostBits[bit3];
            chkGhostTraversal.Checked = GhostBits[bit4];
        }
        private void PopulateDataPersonality()
        {
            // Trait values are stored as hundredths and shown divided by 100; e.g. 750 is shown as
            // 7.5. A result outside the control's range makes setting Value throw.
            nudNeatBirth.Value = ((decimal)entry.Personality.Genetic.Neat) / 100;
            nudNeatCurr.Value = ((decimal)entry.Personality.Current.Neat) / 100;
            nudOutgoingBirth.Value = ((decimal)entry.Personality.Genetic.Outgoing) / 100;
            nudOutgoingCurr.Value = ((decimal)entry.Personality.Current.Outgoing) / 100;
            nudActiveBirth.Value = ((decimal)entry.Personality.Genetic.Active) / 100;
            nudActiveCurr.Value = ((decimal)entry.Personality.Current.Active) / 100;
            nudPlayfulBirth.Value = ((decimal)entry.Personality.Genetic.Playful) / 100;
            nudPlayfulCurr.Value = ((decimal)entry.Personality.Current.Playful) / 100;
            nudNiceBirth.Value = ((decimal)entry.Personality.Genetic.Nice) / 100;
            nudNiceCurr.Value = ((decimal)entry.Personality.Current.Nice) / 100;
            // A zodiac value of 0 is shown as list entry 3. Other values are 1-based, so a value
            // of n selects entry n-1.
            if (entry.Personality.ZodiacSign == 0x00000000) cboZodiac.SelectedIndex = 3;
            else cboZodiac.SelectedIndex = entry.Personality.ZodiacSign - 1;

            txtLocoWeight0.Text = "0x" + entry.Sanity.BalanceLeft.ToString("X4");
            txtLocoWeight1.Text = "0x" + entry.Sanity.BalanceRight.ToString("X4");
            txtLocoPersID.Text = "0x" + entry.Sanity.PersonalityIndex.ToString("X4");
            txtLocoPersWeight.Text = "0x" + entry.Sanity.PersonalityWeight.ToString("X4");
            txtLocoMoodID.Text = "0x" + entry.Sanity.MoodIndex.ToString("X4");
            txtLocoMoodWeight.Text = "0x" + entry.Sanity.MoodWeight.ToString("X4");

            if (entry.MotiveDecay.IsStatic == 0) chkMotiveStatic.Checked = false;
            else chkMotiveStatic.Checked = true;
            txtHunger.Text = entry.MotiveDecay.Hunger.ToString();
            txtComfort.Text = entry.MotiveDecay.Comfort.ToString();
            txtBladder.Text = entry.MotiveDecay.Bladder.ToString();
            txtEnergy.Text = entry.MotiveDecay.Energy.ToString();
            txtHygiene.Text = entry.MotiveDecay.Hygiene.ToString();
            txtSocialFam.Text = entry.MotiveDecay.SocialFamily.ToString();
            txtSocial.Text = entry.MotiveDecay.Social.ToString();
            txtFun.Text = entry.MotiveDecay.Fun.ToString();
            txtMotiveNot.Text = entry.MotiveDecay.MotivesNotInMood.ToString();
            txtMotiveEnvOver.Text = entry.MotiveDecay.EnvScoreOverride.ToString();

            // Aspiration ids are single bits and are mapped to list positions. Id 0 clears the
            // selection. Any id not listed, such as 8, leaves the previous selection in place.
            switch (entry.Aspiration.ID)
            {
                case 0:
                    cboAspiration.SelectedIndex = -1;
                    break;
                case 1:
                    cboAspiration.SelectedIndex = 0;
                    break;
                case 2:
                    cboAspiration.SelectedIndex = 1;
                    break;
                case 4:
                    cboAspiration.SelectedIndex = 2;
                    break;
                case 16:
                    cboAspiration.SelectedIndex = 3;
                    break;
                case 32:
                    cboAspiration.SelectedIndex = 4;
                    break;
                case 64:
                    cboAspiration.SelectedIndex = 5;
                    break;
            }
            txtMemScore.Text = entry.Aspiration.MemoryScore.ToString();
            txtAspirationScore.Text = entry.Aspiration.Score.ToString();
            txtRewardPtsSpent.Text = entry.Aspiration.RewardPts.ToString();
            txtAspirationRaw.Text = entry.Aspiration.Level.ToString();
            txtMoodBooster.Text = entry.Aspiration.MoodBooster.ToString();
        }
        private void PopulateDataSkills()
        {
            // Skills are stored as hundredths like the traits; e.g. 1000 is shown as 10.
            nudCooking.Value = ((decimal)entry.Skills.Cooking) / 100;
            nudMechanical.Value = ((decimal)entry.Skills.Mechanical) / 100;
            nudCharisma.Value = ((decimal)entry.Skills.Charisma) / 100;
            nudBody.Value = ((decimal)entry.Skills.Body) / 100;
            nudLogic.Value = ((decimal)entry.Skills.Logic) / 100;
            nudCreativity.Value = ((decimal)entry.Skills.Creativity) / 100;
            nudCleaning.Value = ((decimal)entry.Skills.Cleaning) / 100;
            nudRomance.Value = ((decimal)entry.Skills.Romance) / 100;

            // Interests use the same scale of hundredths as skills and traits.
            nudPolitics.Value = ((decimal)entry.Interests.Politics) / 100;
            nudMoney.Value = ((decimal)entry.Interests.Money) / 100;
            nudEnvironment.Value = ((decimal)entry.Interests.Environment) / 100;
            nudCrime.Value = ((decimal)entry.Interests.Crime) / 100;
            nudEntertainment.Value = ((decimal)entry.Interests.Entertainment) / 100;
            nudCulture.Value = ((decimal)entry.Interests.Culture) / 100;
            nudFood.Value = ((decimal)entry.Interests.Food) / 100;
            nudHealth.Value = ((decimal)entry.Interests.Health) / 100;
            nudFashion.Value = ((decimal)entry.Interests.Fashion) / 100;
            nudSports.Value = ((decimal)entry.Interests.Sports) / 100;
            nudParanormal.Value = ((decimal)entry.Interests.Paranormal) / 100;
            nudTravel.Value = ((decimal)entry.Interests.Travel) / 100;
            nudWork.Value = ((decimal)entry.Interests.Work) / 100;
            nudWeather.Value = ((decimal)entry.Interests.Weather) / 100;
            nudAnimals.Value = ((decimal)entry.Interests.Animals) / 100;
            nudSchool.Value = ((decimal)entry.Interests.School) / 100;
            nudToys.Value = ((decimal)entry.Interests.Toys) / 100;
            nudSciFi.Value = ((decimal)entry.Interests.SciFi) / 100;
        }
        #endregion
    }
}
