/*
 * Loads unit systems, rebar sizes and project defaults from files in the program's data folder
 * into the shared GlobalData state, and keeps the WPF form in step with them: unit captions, field
 * limits, decimal formats, enabled states and load-combination factors. Each numeric field is
 * shown in display units and held internally in base units, where display value = internal value ×
 * the matching factor from GlobalData.Unit, and ConvertInput divides to go back. The methods rely
 * on a call order: LoadDefaultMinMaxValues fills the limit tables, then LoadUnitSystem picks a
 * Unitinfo record, relabels fields, scales limits and reads the bar table. After that,
 * UpdateMasonry, ConvertInput and FmtRebarDesign read GlobalData.Unit and GlobalData.Bar, and
 * ConvertInput also derives the seismic design category from Sds. There is one instance, reached
 * through Instance, and nearly all the state it touches lives in static GlobalData rather than in
 * this object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Microsoft.Win32;
using System.Media;
using Microsoft.VisualBasic;
using MasonryWall;

namespace MasonryWall.MWall
{
    /// <summary>
    /// The constructor is private, so Instance is the only way to get the object. Most members read
    /// and write static GlobalData fields rather than instance fields, so calls through any
    /// reference act on the same shared data. Only the project name and path are kept on the object
    /// itself.
    /// </summary>
    public class MWallDocument
    {
        #region Private Members

        #endregion

        #region Private Functions
        /// <summary>
        /// Assigned once in the constructor. Every path property below reads _defaultPath through
        /// it, so pointing it at another Singleton changes where all four data files are looked up.
        /// </summary>
        public Singleton _SingleTon;
        public static bool BeenHere = false;
        /// <summary>
        /// Static, so a single WinForms panel object is created with the type's static fields and
        /// shared by every reference to the type.
        /// </summary>
        public static System.Windows.Forms.Panel refMainPanel = new System.Windows.Forms.Panel();

        #endregion

        #region "Public Functions"


        #region "Singleton"
        /// <summary>
        /// The nested class holds the instance, so it is created when Instance is first used. The
        /// CLR's type initialisation makes this happen once.
        /// </summary>
        private class MWallDocumentCreator
        {
            /// <summary>
            /// Built by the nested type's static initialiser, which runs the private constructor.
            /// That constructor reads Singleton.Instance, so the Singleton exists no later than
            /// this document does.
            /// </summary>
            private static readonly MWallDocument _instance = new MWallDocument();

            public static MWallDocument CreatorInstance
            {
                get
                {
                    return _instance;
                }
            }
        }

        /// <summary>
        /// Every caller gets the same object. The first read makes MWallDocumentCreator initialise
        /// its field, and that runs the constructor.
        /// </summary>
        public static MWallDocument Instance
        {
            get
            {
                return MWallDocumentCreator.CreatorInstance;
            }
        }
        #endregion

        /// <summary>
        /// Both start as empty strings rather than null. The setters store whatever they are given,
        /// including null, with no checks.
        /// </summary>
        private string m_strProjectName = "";
        private string m_strProjectPath = "";
        /// <summary>
        /// Private so that Instance is the only way in. Path properties depend on Singleton being
        /// ready when this runs.
        /// </summary>
        private MWallDocument()
            : base()
        {
            _SingleTon = MasonryWall.MWall.Singleton.Instance;
        }
        /// <summary>
        /// All data files are resolved against the Singleton's default folder.
        /// </summary>
        public string UnitsPath
        {
            get
            {
                // Joins the default folder and the file name with a backslash and does no
                // existence check. LoadUnitSystem opens this path directly, so a missing file
                // makes File.Open throw, and the outer catch there passes the exception to the
                // caller.
                return _SingleTon._defaultPath + @"\Units.fil";
            }
        }
        public string HelpPath
        {
            get
            {
                // Built the same way as the other paths. Nothing in this class opens it.
                return _SingleTon._defaultPath + @"\MasonryWall.pdf";
            }
        }
        public string DataPath
        {
            get
            {
                // Read by LoadDefaultValues, which returns without a message when the file is
                // missing.
                return _SingleTon._defaultPath + @"\MWdeflt.fil";
            }
        }
        public string BarsPath
        {
            get
            {
                // Read in the second half of LoadUnitSystem, which checks for the file first,
                // shows a message box and stops if it is absent.
                return _SingleTon._defaultPath + @"\bars.fil";
            }
        }

        /// <summary>
        /// A plain stored value. Changing it does not update the status bar; SetProjectName writes
        /// that text separately.
        /// </summary>
        public string ProjectName
        {
            get
            {
                return m_strProjectName;
            }
            set
            {
                m_strProjectName = value;
            }
        }

        public string ProjectPath
        {
            get
            {
                return m_strProjectPath;
            }
            set
            {
                m_strProjectPath = value;
            }
        }

        /// <summary>
        /// Works in three stages that must stay in this order: read the Unitinfo record for
        /// GlobalData.UnitsType, then relabel fields and grid headings and scale the limits with
        /// that record, then load the bar table for the unit system. A deserialize failure in the
        /// first stage is reported through the exception handler and swallowed, so the later stages
        /// still run with whatever Unit holds. Failures in the other stages, and a file that cannot
        /// be opened, go to the caller.
        /// </summary>
        public void LoadUnitSystem()
        {
            try
            {
                int i = 0;

                // FileMode.Open never creates the file, so a missing Units.fil throws here rather
                // than yielding an empty stream.
                using (Stream mystream = System.IO.File.Open(UnitsPath, FileMode.Open))
                {
                    try
                    {
                        // BinaryFormatter reads records in the order they were written, and each
                        // Deserialize call moves the stream past exactly one record. That is what
                        // lets the loop below count its way to the wanted record.
                        BinaryFormatter bf = new BinaryFormatter();
                        // Reads one serialized record per pass until the counter reaches
                        // UnitsType, so only the record at position UnitsType (1-based) is kept in
                        // GlobalData.Unit. For UnitsType 3, three records are read and the third
                        // one wins. For UnitsType 0 nothing is read and the previous Unit stays.
                        for (i = 0; mystream != null && GlobalData.UnitsType != i; i++)
                        {
                            // The cast throws if a record is not a Unitinfo, and reading past the
                            // last record throws as well. Either way control goes to the handler
                            // below, and Unit keeps the last record read successfully or its
                            // earlier value.
                            GlobalData.Unit = (Unitinfo)bf.Deserialize(mystream);
                        }
                    }
                    catch (Exception e)
                    {
                        // Reports the failure and does not rethrow, so the method carries on to
                        // the labelling stage with the current Unit.
                        GlobalData._ExceptionHandler.Message(e, true);
                    }
                } // The Stream is closed and any rented resources are placed back in the pool
            }
            catch (Exception) { throw; }

            try
            {
                // DoLabels, LabelGridHeadings and LoadMaxMinValues all read GlobalData.Unit, so
                // they must come after the record is read above.
                DoLabels();

                GlobalData._MWallDocument.LabelGridHeadings();
                // Scales _RunningTextProperty in place by the factors of the Unit just loaded. It
                // assumes LoadDefaultMinMaxValues has already filled the tables.
                LoadMaxMinValues();
            }
            catch (Exception)
            { throw; }

            // Bar tables differ per unit system in size range and in how many leading file rows
            // are skipped.
            int iMaxBarSize = 0;

            int minBarSize = 0;
            int iskipFirstrows = 0;
            // Every UnitsType value other than GlobalData.English takes the else branch and gets
            // the second bar range and skip count.
            if (GlobalData.UnitsType == GlobalData.English) //imperial
            {
                minBarSize = 1;
                iMaxBarSize = 7;
                iskipFirstrows = 0;
            }
            else
            {
                minBarSize = 10;
                iMaxBarSize = 15;
                iskipFirstrows = 5;
            }
            // Imperial rows cover bar sizes 1..7 (7 rows). The other systems cover 10..15 (6
            // rows). The array is sized from this count, so the file must hold at least that many
            // rows after the skipped ones.
            int rows = iMaxBarSize - minBarSize + 1;
            // The test comes before the new Bar array is created. If the file is missing,
            // GlobalData.Bar keeps its previous table and the method returns after the message.
            if (!System.IO.File.Exists(GlobalData._MWallDocument.BarsPath))
            {
                MessageBox.Show("Bar File does not exist");
                return;
            }
            // Opened read-only. The StreamReader below takes over this stream and closes it when
            // its using block ends.
            FileStream fileStream = new FileStream(GlobalData._MWallDocument.BarsPath, FileMode.Open, FileAccess.Read);
            if (!fileStream.CanRead)
            {
                return;
            }
            // A fresh array replaces the previous table before any row is read. If the file runs
            // short, entries past the last row read stay as the array created them.
            GlobalData.Bar = new GlobalData.BarInfo[rows];
            using (StreamReader fp = new StreamReader(fileStream))
            {
                string textData = "";
                string[] dataArray = null;
                // k is the next slot to fill and rows counts the slots left. Since rows starts at
                // the array length and both change together, k stays inside the array.
                int k = 0;
                try
                {
                    if (iskipFirstrows > 0)
                    {
                        // The ReadLine runs before the counter test, so the line read on the
                        // failing test is consumed too. Starting from 5, this discards seven lines
                        // before the first bar row.
                        for (; (textData = fp.ReadLine()) != null && iskipFirstrows >= 0; iskipFirstrows--)
                        {
                        }
                    }
                    // Stops at end of file or once the expected row count is filled, whichever
                    // comes first. Extra rows in the file are ignored. Each row is
                    // "size,diameter,area", and a missing column throws.
                    while ((textData = fp.ReadLine()) != null && rows > 0)
                    {
                        // Split on commas with no trimming, so any spaces around a value stay in
                        // Sz. Convert.ToSingle parses Db and Ab with the current culture.
                        dataArray = textData.Split(',');
                        // Calling ToString on a string returns the same text; the size label is
                        // kept as text, not as a number.
                        GlobalData.Bar[k].Sz = dataArray[0].ToString();
                        GlobalData.Bar[k].Db = Convert.ToSingle(dataArray[1]);
                        GlobalData.Bar[k].Ab = Convert.ToSingle(dataArray[2]);
                        k++;
                        rows--;
                    }
                }
                catch (Exception)
                {
                    // A parse or column failure is rethrown with Bar filled only up to k; the
                    // earlier entries keep the values already read.
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads f'm from FM_UNIT, runs the MasonrySubs routines in internal units and writes each
        /// result back in display units, so running it after a unit change refreshes the derived
        /// fields in the new system. It also reads sDesign, sMaterial, sMortarType and sMortarMatl,
        /// which LoadDefaultValues sets, and the ES_FLD and WALL_THICK fields.
        /// </summary>
        public void UpdateMasonry()
        {
            // Derived masonry values are recalculated only while user editing is off. With it on,
            // the user's values in fields 20–26 and 29–30 stay.
            if (GlobalData.bUserEdit == false)
            {
                // Filled through ref arguments. Ea goes to FM_FLD and also feeds FbStress and
                // FvStress, Fa goes to EM_FLD, and Eg and Ftt go to FT1_FLD and FT2_FLD.
                float Ea = 0;
                float Fa = 0;
                float Eg = 0;
                float Ftt = 0;
                float Fmunit = 0;

                try
                {
                    // f'm is moved to internal units before the calculations, and each result is
                    // multiplied back by its display factor.
                    Fmunit = Convert.ToSingle(GlobalData.C_dbData[GlobalData.FM_UNIT].Text) / GlobalData.Unit.Psi;

                    // Fmunit is passed by ref, so the routine may change it. Only Ea and Fa are
                    // used after this call.
                    MasonrySubs.CalcFmAndEm(ref Fmunit, ref Ea, ref Fa);

                    GlobalData.C_dbData[GlobalData.FM_FLD].Text = (Ea * GlobalData.Unit.Psi).ToString();
                    GlobalData.C_dbData[GlobalData.EM_FLD].Text = (Fa * GlobalData.Unit.Ksi2).ToString();
                    // FbStress and FvStress take Ea, the internal float computed above, not the
                    // text just written to FM_FLD.
                    GlobalData.C_dbData[GlobalData.FB_FLD].Text = (MasonrySubs.FbStress(GlobalData.sDesign, Ea) * GlobalData.Unit.Psi).ToString();
                    GlobalData.C_dbData[GlobalData.FV_FLD].Text = (MasonrySubs.FvStress(Ea) * GlobalData.Unit.Psi).ToString();

                    // This call depends only on the design, material and mortar strings, not on
                    // the f'm values computed above.
                    MasonrySubs.FtStress(GlobalData.sDesign, GlobalData.sMaterial, GlobalData.sMortarType, GlobalData.sMortarMatl, ref Eg, ref Ftt);

                    GlobalData.C_dbData[GlobalData.FT1_FLD].Text = (Eg * GlobalData.Unit.Psi).ToString();
                    GlobalData.C_dbData[GlobalData.FT2_FLD].Text = (Ftt * GlobalData.Unit.Psi).ToString();
                    // The modular ratio reads field 25 after it was written just above, so this
                    // must stay after that assignment.
                    GlobalData.C_dbData[GlobalData.MOD_RATIO].Text = MasonrySubs.ModRatio(Convert.ToSingle(GlobalData.C_dbData[GlobalData.ES_FLD].Text), Convert.ToSingle(GlobalData.C_dbData[GlobalData.EM_FLD].Text)).ToString();
                    // Wall thickness in internal units, rounded to an integer, selects the shell
                    // thickness.
                    GlobalData.fTemp = Convert.ToInt32(Convert.ToSingle(GlobalData.C_dbData[GlobalData.WALL_THICK].Text) / GlobalData.Unit.Inc);
                    // ShellThickness receives the rounded integer. With an Inc factor of 1, a wall
                    // of 7.625 rounds to 8 before the lookup, and the result is scaled back to
                    // display units.
                    GlobalData.C_dbData[GlobalData.SHELL_THICK].Text = (MasonrySubs.ShellThickness(GlobalData.fTemp, GlobalData.sMaterial) * GlobalData.Unit.Inc).ToString();
                    // CalcFudgeFactor depends on the material alone. Its result is scaled to
                    // display inches like the shell thickness.
                    GlobalData.C_dbData[GlobalData.FUDGE_FACTOR].Text = (MasonrySubs.CalcFudgeFactor(GlobalData.sMaterial) * GlobalData.Unit.Inc).ToString();

                    // Outside imperial, shell thickness and the fudge factor are shown rounded to
                    // whole numbers.
                    if (GlobalData.UnitsType != GlobalData.English)   // imperial
                    {
                        // Convert.ToInt32 rounds halves to the nearest even number, so a shell
                        // thickness of 9.5 shows as 10 and 10.5 also shows as 10.
                        GlobalData.C_dbData[GlobalData.SHELL_THICK].Text = (Convert.ToInt32(Convert.ToSingle(GlobalData.C_dbData[GlobalData.SHELL_THICK].Text))).ToString();
                        GlobalData.C_dbData[GlobalData.FUDGE_FACTOR].Text = (Convert.ToInt32(Convert.ToSingle(GlobalData.C_dbData[GlobalData.FUDGE_FACTOR].Text))).ToString();
                    }
                }
                catch (Exception)
                { throw; }
            }
        }

        /// <summary>
        /// Reformats the nine fields that UpdateMasonry writes, since those are set from raw float
        /// ToString output. Each box's Tag chooses its decimal count through GetDecimalFormat.
        /// </summary>
        public void SetMasonryFormat()
        {
            GetDecimalFormat(GlobalData.C_dbData[GlobalData.FM_FLD]);
            GetDecimalFormat(GlobalData.C_dbData[GlobalData.FB_FLD]);
            GetDecimalFormat(GlobalData.C_dbData[GlobalData.FV_FLD]);
            GetDecimalFormat(GlobalData.C_dbData[GlobalData.FT1_FLD]);
            GetDecimalFormat(GlobalData.C_dbData[GlobalData.FT2_FLD]);
            GetDecimalFormat(GlobalData.C_dbData[GlobalData.MOD_RATIO]);
            GetDecimalFormat(GlobalData.C_dbData[GlobalData.FUDGE_FACTOR]);
            GetDecimalFormat(GlobalData.C_dbData[GlobalData.SHELL_THICK]);
            GetDecimalFormat(GlobalData.C_dbData[GlobalData.EM_FLD]);
        }

        /// <summary>
        /// Straight-line interpolation through (x1, y1) and (X3, Y3), evaluated at x2. When both x
        /// values are equal, it returns Y3 instead of dividing by zero.
        /// </summary>
        public void Interpolate(float x1, float y1, float X3, float Y3, float x2, ref float y2)
        {
            try
            {
                // The test is an exact float comparison. Any two x values that differ at all take
                // the division branch.
                if (x1 - X3 == 0)
                {
                    y2 = Y3;
                }
                else
                {
                    // Example: points (0.5, 1.2) and (0.75, 1.1) at x2 = 0.6 give (-0.15 × 0.1) /
                    // (-0.25) + 1.1 = 1.16.
                    y2 = ((x2 - X3) * (y1 - Y3)) / (x1 - X3) + Y3;
                }
            }
            catch (Exception)
            { throw; }
        }

        /// <summary>
        /// Copies unit caption strings from GlobalData.Unit into the label beside each field,
        /// indexed by the same field constants as C_dbData, so it must run after Unit is loaded.
        /// Lengths measured along the wall use the foot caption and section sizes the inch caption,
        /// and MOD_RATIO gets no caption.
        /// </summary>
        public void DoLabels()
        {
            try
            {
                GlobalData.C_LabelsUnits[GlobalData.WALL_HT].Content = GlobalData.Unit.FtStr;
                GlobalData.C_LabelsUnits[GlobalData.WALL_THICK].Content = GlobalData.Unit.IncStr;
                GlobalData.C_LabelsUnits[GlobalData.WALL_CGS].Content = GlobalData.Unit.IncStr;

                GlobalData.C_LabelsUnits[GlobalData.PARAPET_HT].Content = GlobalData.Unit.FtStr;
                GlobalData.C_LabelsUnits[GlobalData.PARAPET_THICK].Content = GlobalData.Unit.IncStr;
                GlobalData.C_LabelsUnits[GlobalData.PARAPET_CGS].Content = GlobalData.Unit.IncStr;
                GlobalData.C_LabelsUnits[GlobalData.WALL_WIDTH].Content = GlobalData.Unit.IncStr;
                GlobalData.C_LabelsUnits[GlobalData.WALL_WEIGHT].Content = GlobalData.Unit.PsfMStr;
                GlobalData.C_LabelsUnits[GlobalData.FLOOR_DL].Content = GlobalData.Unit.LbfStr;
                GlobalData.C_LabelsUnits[GlobalData.FLOOR_LL].Content = GlobalData.Unit.LbfStr;
                GlobalData.C_LabelsUnits[GlobalData.FLOOR_ECC].Content = GlobalData.Unit.IncStr;
                GlobalData.C_LabelsUnits[GlobalData.ADDL_DL].Content = GlobalData.Unit.LbfStr;
                GlobalData.C_LabelsUnits[GlobalData.ADDL_LL].Content = GlobalData.Unit.LbfStr;
                GlobalData.C_LabelsUnits[GlobalData.ADDL_ECC].Content = GlobalData.Unit.IncStr;
                GlobalData.C_LabelsUnits[GlobalData.ADDL_Y2].Content = GlobalData.Unit.FtStr;
                // EFP_LOAD is the only field captioned with PcfFStr, matching the PcfF factor that
                // ConvertInput divides it by.
                GlobalData.C_LabelsUnits[GlobalData.EFP_LOAD].Content = GlobalData.Unit.PcfFStr;
                GlobalData.C_LabelsUnits[GlobalData.EFP_X2].Content = GlobalData.Unit.FtStr;
                GlobalData.C_LabelsUnits[GlobalData.VENEER_WT].Content = GlobalData.Unit.PsfMStr;
                GlobalData.C_LabelsUnits[GlobalData.FM_UNIT].Content = GlobalData.Unit.PsiStr;
                GlobalData.C_LabelsUnits[GlobalData.FM_FLD].Content = GlobalData.Unit.PsiStr;
                GlobalData.C_LabelsUnits[GlobalData.FB_FLD].Content = GlobalData.Unit.PsiStr;
                GlobalData.C_LabelsUnits[GlobalData.FV_FLD].Content = GlobalData.Unit.PsiStr;
                GlobalData.C_LabelsUnits[GlobalData.FT1_FLD].Content = GlobalData.Unit.PsiStr;
                GlobalData.C_LabelsUnits[GlobalData.FT2_FLD].Content = GlobalData.Unit.PsiStr;

                // EM_FLD and ES_FLD share the Ksi2 caption, and ConvertInput converts both with
                // Unit.Ksi2.
                GlobalData.C_LabelsUnits[GlobalData.EM_FLD].Content = GlobalData.Unit.Ksi2Str;
                GlobalData.C_LabelsUnits[GlobalData.MOD_RATIO].Content = "";
                GlobalData.C_LabelsUnits[GlobalData.CELL_WIDTH].Content = GlobalData.Unit.IncStr;
                GlobalData.C_LabelsUnits[GlobalData.UNIT_LENGTH].Content = GlobalData.Unit.IncStr;
                GlobalData.C_LabelsUnits[GlobalData.SHELL_THICK].Content = GlobalData.Unit.IncStr;
                GlobalData.C_LabelsUnits[GlobalData.FUDGE_FACTOR].Content = GlobalData.Unit.IncStr;
                GlobalData.C_LabelsUnits[GlobalData.FY_FLD].Content = GlobalData.Unit.KsiStr;
                GlobalData.C_LabelsUnits[GlobalData.FS_FLD].Content = GlobalData.Unit.KsiStr;
                GlobalData.C_LabelsUnits[GlobalData.ES_FLD].Content = GlobalData.Unit.Ksi2Str;
            }
            catch (Exception)
            { throw; }
        }

        /// <summary>
        /// Pushes the loaded combination settings into the form: the two option buttons, the 12
        /// factor boxes, five combination checkboxes and the stress-increase box. It reads the
        /// LC*LF values, so STDLOADCOMB must have run first whenever standard combinations are on.
        /// </summary>
        public void LoadCombinations()
        {
            int i = 0;
            // Any value other than exactly "YES" or "NO" leaves both option buttons as they are.
            switch (GlobalData.sUseSTDcombs)
            {
                case "YES":
                    GlobalData.OptBuildingCodeComb.IsChecked = true;
                    break;
                case "NO":
                    GlobalData.OptUserComb.IsChecked = true;
                    break;
            }
            // With the standard combinations, the 12 factor boxes are read-only. They still show
            // the factors loaded below.
            if (GlobalData.sUseSTDcombs == "YES")
            {
                // There is no matching branch that enables the boxes, so for values other than
                // "YES" their enabled state stays as it was before this call.
                for (i = 0; i <= 11; i++)
                {
                    GlobalData.LCLF[i].IsEnabled = false;
                }
            }
            // The {0:0.00} format always shows two decimals, so 1.2f shows as "1.20" and 1f as
            // "1.00".
            GlobalData.LCLF[0].Text = string.Format("{0:0.00}", GlobalData.LC1DLF);
            GlobalData.LCLF[1].Text = string.Format("{0:0.00}", GlobalData.LC1LLF);
            GlobalData.LCLF[2].Text = string.Format("{0:0.00}", GlobalData.LC2DLF);
            GlobalData.LCLF[3].Text = string.Format("{0:0.00}", GlobalData.LC2LLF);
            GlobalData.LCLF[4].Text = string.Format("{0:0.00}", GlobalData.LC2WLF);
            GlobalData.LCLF[5].Text = string.Format("{0:0.00}", GlobalData.LC3DLF);
            GlobalData.LCLF[6].Text = string.Format("{0:0.00}", GlobalData.LC3LLF);
            GlobalData.LCLF[7].Text = string.Format("{0:0.00}", GlobalData.LC3SLF);
            GlobalData.LCLF[8].Text = string.Format("{0:0.00}", GlobalData.LC4DLF);
            GlobalData.LCLF[9].Text = string.Format("{0:0.00}", GlobalData.LC4WLF);
            GlobalData.LCLF[10].Text = string.Format("{0:0.00}", GlobalData.LC5DLF);
            GlobalData.LCLF[11].Text = string.Format("{0:0.00}", GlobalData.LC5SLF);
            // iLoadComb holds 0 or 1 per combination; any non-zero value checks the box.
            for (i = 1; i <= 5; i++)
            {
                // The loop runs from 1 to 5 and indexes with i - 1, so it covers slots 0 to 4 of
                // both arrays.
                GlobalData.chkLoadComb[i - 1].IsChecked = Convert.ToBoolean(GlobalData.iLoadComb[i - 1]);
            }

            // A factor of 1.001 or more counts as a stress increase. Exactly 1.0 (or slightly
            // above, from float round-off) leaves the box cleared.
            if (GlobalData.fStressIncr >= 1.001)
            {
                GlobalData.chkStressIncr.IsChecked = true;
            }
            else
            {
                GlobalData.chkStressIncr.IsChecked = false;
            }

            // For IBC-S the box is locked, but the checked state set just above still shows.
            if (GlobalData.sDesign == "IBC-S")
            {
                GlobalData.chkStressIncr.IsEnabled = false;
            }
            else
            {
                GlobalData.chkStressIncr.IsEnabled = true;
            }

        }

        /// <summary>
        /// Limits are given in base units and scaled per unit system later. The third argument is
        /// the number of decimals shown.
        /// </summary>
        public void LoadDefaultMinMaxValues()
        {
            try
            {
                int i = 0;
                // Each call stores a minimum, a maximum and a decimal count in _TextProperty at
                // the field index given. Fields 0 and 1 get a range of 0 to 99 with two decimals.
                for (i = 0; i <= 1; i++)
                {
                    SetTextPropertyDefault(i, 0, 99, 2);
                }
                i = 2;
                SetTextPropertyDefault(i, 0, 99, 3);
                for (i = 3; i <= 4; i++)
                {
                    SetTextPropertyDefault(i, 0, 99, 2);
                }
                i = 5;
                SetTextPropertyDefault(i, 0, 99, 3);
                // i was left at 5, so the pre-increments make this field 6 and the next one field
                // 7.
                SetTextPropertyDefault(++i, 1, 99, 2);
                SetTextPropertyDefault(++i, 0, 9999, 2);
                for (i = 8; i <= 9; i++)
                {
                    SetTextPropertyDefault(i, 0, 99999, 1);
                }
                i = 10;
                // Fields 10 and 13 accept negative values down to -99, unlike their neighbours.
                SetTextPropertyDefault(i, -99, 99, 2);
                for (i = 11; i <= 12; i++)
                {
                    SetTextPropertyDefault(i, 0, 99999, 1);
                }
                i = 13;
                SetTextPropertyDefault(i, -99, 99, 2);
                // Starting from i = 13, each ++i moves one field on, so these nine calls set
                // fields 14 through 22 in order. Adding or removing a line here shifts every field
                // after it.
                SetTextPropertyDefault(++i, 0, 99, 2);
                SetTextPropertyDefault(++i, 0, 999, 2);
                SetTextPropertyDefault(++i, 0, 99, 2);
                SetTextPropertyDefault(++i, -5000, 5000, 1);
                SetTextPropertyDefault(++i, 0, 9999, 2);
                SetTextPropertyDefault(++i, 500, 99999, 1);
                SetTextPropertyDefault(++i, 500, 9999, 2);
                SetTextPropertyDefault(++i, 100, 9999, 2);
                SetTextPropertyDefault(++i, 1, 999, 2);
                for (i = 23; i <= 24; i++)
                {
                    SetTextPropertyDefault(i, 0, 999, 2);
                }
                i = 25;
                SetTextPropertyDefault(i, 100, 9999, 2);
                for (i = 26; i <= 28; i++)
                {
                    SetTextPropertyDefault(i, 1, 99, 2);
                }
                i = 29;
                // Starting from 29, the ++i calls below set fields 30 to 35, with field 30 limited
                // to 0–1 at three decimals.
                SetTextPropertyDefault(i, 0.5, 99, 2);
                SetTextPropertyDefault(++i, 0, 1, 3);
                SetTextPropertyDefault(++i, 20, 99, 2);
                SetTextPropertyDefault(++i, 10, 99, 2);
                SetTextPropertyDefault(++i, 10000, 99999, 1);
                // Field 34 is limited to 0–1 and shows five decimals, the most that
                // GetDecimalFormat handles.
                SetTextPropertyDefault(++i, 0, 1, 5);
                SetTextPropertyDefault(++i, 0, 10000, 2);
                for (i = 36; i <= 47; i++)
                {
                    // Fields 36 to 47 get an upper limit of 1E+19 with two decimals.
                    SetTextPropertyDefault(i, 0, 1E+19, 2);
                }
                // Indices 48–52 get no limits here.
                for (i = 53; i <= 57; i++)
                {
                    // Fields 53 to 57 allow -9999 to 9999. LoadMaxMinValues later rescales these,
                    // and the two groups of five after them, from this base table.
                    SetTextPropertyDefault(i, -9999, 9999, 2);
                }
                for (i = 58; i <= 67; i++)
                {
                    SetTextPropertyDefault(i, 0, 99, 2);
                }
                // Field 68 gets zero decimals, so GetDecimalFormat's case 0 shows it as a whole
                // number.
                SetTextPropertyDefault(68, 0, 1000, 0);
                SetTextPropertyDefault(69, 0, 99, 2);
                SetTextPropertyDefault(70, 0, 1E+16, 2);
                // The running limits start from the base limits set above. LoadMaxMinValues then
                // scales the running copy to the active unit system, so this must run before it.
                GlobalData._RunningTextProperty = GlobalData._TextProperty;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Decimal counts for fields 0–33 come from the active unit system's format strings. Field
        /// 17 is fixed at one decimal.
        /// </summary>
        public void LoadDecimalFormats()
        {

            // Fills DecDigit on _RunningTextProperty for fields 0–33. It uses the same field
            // groups as LoadMaxMinValues, each tied to one unit format string from
            // GlobalData.Unit.
            int i = 0;
            int dd = 0;
            for (i = 0; i <= 33; i++)
            {
                // Field 26 is the only index in 0–33 that none of the cases list, so it falls to
                // the default of two decimals.
                switch (i)
                {
                    case 0:    // ft
                    case 3:
                    case 14:
                    case 16:
                        // Digits after the point = length minus the 1-based point position. For
                        // "0.00", that is 4 - 2 = 2. Without a '.', InStr gives 0, so the whole
                        // length counts as digits here.
                        dd = (GlobalData.Unit.FtFmt.Length - InStr(GlobalData.Unit.FtFmt, '.'));
                        break;
                    case 1:    // inc
                    case 4:
                    case 6:
                    case 10:
                    case 13:
                    case 27:
                    case 28:
                    case 29:
                        // Here a format with no '.' is treated as having its point at the end,
                        // which gives 0 decimal digits instead of the full length.
                        GlobalData.intTemp = InStr(GlobalData.Unit.IncFmt, '.');
                        if (GlobalData.intTemp == 0)
                        {
                            GlobalData.intTemp = GlobalData.Unit.IncFmt.Length;
                        }
                        // An inch format of "0.000" gives InStr 2 and 5 - 2 = 3 decimals. A format
                        // of "0" gives InStr 0, which becomes 1, and 1 - 1 = 0 decimals.
                        dd = (GlobalData.Unit.IncFmt.Length - GlobalData.intTemp);
                        break;
                    case 2:    // inc
                    case 5:
                    case 30:
                        // Imperial shows these fields with a fixed 3 decimals. Other systems
                        // follow the inch format.
                        if (GlobalData.UnitsType == GlobalData.English)   // imperial
                        {
                            dd = 3;
                        }
                        else
                        {
                            GlobalData.intTemp = InStr(GlobalData.Unit.IncFmt, '.');
                            if (GlobalData.intTemp == 0)
                            {
                                GlobalData.intTemp = GlobalData.Unit.IncFmt.Length;
                            }
                            dd = (GlobalData.Unit.IncFmt.Length - GlobalData.intTemp);
                        }
                        break;
                    case 7:  // psfM
                    case 18:
                        // A format of "0.0" gives 3 - 2 = 1 decimal.
                        dd = (GlobalData.Unit.PsfMFmt.Length - InStr(GlobalData.Unit.PsfMFmt, '.'));
                        break;
                    case 8:  // lbf
                    case 9:
                    case 11:
                    case 12:
                        GlobalData.intTemp = InStr(GlobalData.Unit.LbfFmt, '.');
                        if (GlobalData.intTemp == 0)
                        {
                            GlobalData.intTemp = GlobalData.Unit.LbfFmt.Length;
                        }
                        // The force fields use the same no-point rule as the inch fields, so a
                        // format without '.' gives zero decimals.
                        dd = (GlobalData.Unit.LbfFmt.Length - GlobalData.intTemp);
                        break;
                    case 15:     // pcfF
                        dd = (GlobalData.Unit.PcfFFmt.Length - InStr(GlobalData.Unit.PcfFFmt, '.'));
                        break;
                    case 19:  // psi
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                        // The six stress fields 19–24 all follow the psi format string.
                        dd = (GlobalData.Unit.PsiFmt.Length - InStr(GlobalData.Unit.PsiFmt, '.'));
                        break;
                    case 31:  // ksi
                    case 32:
                        dd = (GlobalData.Unit.KsiFmt.Length - InStr(GlobalData.Unit.KsiFmt, '.'));
                        break;
                    case 25:     // ksi2
                    case 33:
                        GlobalData.intTemp = InStr(GlobalData.Unit.Ksi2Fmt, '.');
                        if (GlobalData.intTemp == 0)
                        {
                            GlobalData.intTemp = GlobalData.Unit.Ksi2Fmt.Length;
                        }
                        dd = (GlobalData.Unit.Ksi2Fmt.Length - GlobalData.intTemp);
                        break;
                    case 17:     // percent
                        dd = 1;
                        break;
                    default:
                        dd = 2;
                        break;
                }

                // Only indices 0–33 are written, so fields from 34 on keep the DecDigit set by
                // LoadDefaultMinMaxValues.
                GlobalData._RunningTextProperty[i].DecDigit = Convert.ToInt16(dd);
            }
        }

        public void LoadMaxMinValues()
        {
            Int32 i = 0;
            try
            {
                // Picks one unit factor per field. Fields 17 and 26 are not listed and get a
                // factor of 1, so their limits stay unscaled.
                for (i = 0; i <= 33; i++)
                {
                    switch (i)
                    {
                        case 0:    // ft
                        case 3:
                        case 14:
                        case 16:
                            GlobalData.sngTemp = GlobalData.Unit.Ft;
                            break;
                        case 1:    // inc
                        case 2:    // inc
                        case 4:
                        case 5:
                        case 6:
                        case 10:
                        case 13:
                        case 27:
                        case 28:
                        case 29:
                        case 30:
                            // Each inch-group field is scaled by the same factor, so a factor of
                            // 10 turns a maximum of 99 into 990 and a minimum of 0 stays 0.
                            GlobalData.sngTemp = GlobalData.Unit.Inc;
                            break;
                        case 7:  // psfM
                        case 18:
                            GlobalData.sngTemp = GlobalData.Unit.PsfM;
                            break;
                        case 8:  // lbf
                        case 9:
                        case 11:
                        case 12:
                            GlobalData.sngTemp = GlobalData.Unit.Lbf;
                            break;
                        case 15:     // pcfF
                            GlobalData.sngTemp = GlobalData.Unit.PcfF;
                            break;
                        case 19:  // psi
                        case 20:
                        case 21:
                        case 22:
                        case 23:
                        case 24:
                            GlobalData.sngTemp = GlobalData.Unit.Psi;
                            break;
                        case 31:  // ksi
                        case 32:
                            GlobalData.sngTemp = GlobalData.Unit.Ksi;
                            break;
                        case 25:     // ksi2
                        case 33:
                            GlobalData.sngTemp = GlobalData.Unit.Ksi2;
                            break;
                        default:
                            GlobalData.sngTemp = 1;
                            break;
                    }

                    // Fields 0–33 are scaled in place on the running table. A second call without
                    // reloading _RunningTextProperty multiplies the limits again, e.g. a max of 99
                    // with a factor of 12 becomes 1188 and then 14256.
                    GlobalData._RunningTextProperty[i].Max = GlobalData._RunningTextProperty[i].Max * GlobalData.sngTemp;
                    GlobalData._RunningTextProperty[i].Min = GlobalData._RunningTextProperty[i].Min * GlobalData.sngTemp;
                }

                // for loads -----
                // 53-57 loads, 58-62 start, 63-67 end

                for (i = 53; i <= 57; i++)
                {
                    // Load magnitudes (53–57) and their start (58–62) and end (63–67) positions
                    // are always rebuilt from the base table, so repeated calls do not compound
                    // them.
                    GlobalData._RunningTextProperty[i].Min = GlobalData._TextProperty[i].Min * GlobalData.Unit.PlfF;
                    GlobalData._RunningTextProperty[i].Max = GlobalData._TextProperty[i].Max * GlobalData.Unit.PlfF;
                    GlobalData._RunningTextProperty[i + 5].Min = GlobalData._TextProperty[i + 5].Min * GlobalData.Unit.Ft;
                    GlobalData._RunningTextProperty[i + 5].Max = GlobalData._TextProperty[i + 5].Max * GlobalData.Unit.Ft;
                    GlobalData._RunningTextProperty[i + 10].Min = GlobalData._TextProperty[i + 10].Min * GlobalData.Unit.Ft;
                    GlobalData._RunningTextProperty[i + 10].Max = GlobalData._TextProperty[i + 10].Max * GlobalData.Unit.Ft;
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Reads a plain-text defaults file line by line, in a fixed order, into GlobalData and the
        /// form, and cleans each line with ReplaceInvalidData. The order of the ReadLine calls is
        /// the file layout, so adding or moving one read shifts every value after it. A value that
        /// does not convert throws and ends the load, leaving the values read so far in place.
        /// </summary>
        public void LoadDefaultValues()
        {
            try
            {
                // This runs before the file check, so it happens even when there is no defaults
                // file.
                GlobalData._HardLock.FindHardLock();

                if (!System.IO.File.Exists(GlobalData._MWallDocument.DataPath))
                {
                    // A missing file returns without a message and leaves every GlobalData value
                    // and field unchanged.
                    return;
                }

                using (StreamReader fp = new StreamReader(GlobalData._MWallDocument.DataPath))
                {
                    int dd = 0;
                    int i = 0;

                    // The defaults file holds one block per unit system: 42 lines for system 2 and
                    // 84 for system 3 are skipped to reach that system's block. Systems 0 and 1
                    // read from the top.
                    switch (GlobalData.UnitsType)
                    {
                        // Case order does not matter in a C# switch. UnitsType 0, and any value
                        // outside 1–3, lands here and reads from the top like system 1.
                        default:
                            dd = 0;
                            break;
                        case 1:
                            dd = 0;
                            break;
                        case 2:
                            dd = 42;
                            break;
                        case 3:
                            dd = 84;
                            break;
                    }

                    // dd is an int compared with a float literal, so any positive skip count
                    // passes.
                    if (dd > 0.001f)
                    {
                        for (i = 1; i <= dd; i++)
                        {
                            // Skipped lines go into the shared sTemp, which is overwritten again
                            // further down.
                            GlobalData.sTemp = ReplaceInvalidData(fp.ReadLine());
                        }
                    }

                    GlobalData.sDesign = ReplaceInvalidData(fp.ReadLine());
                    GlobalData.sMaterial = ReplaceInvalidData(fp.ReadLine());
                    GlobalData.sMortarMatl = ReplaceInvalidData(fp.ReadLine());

                    // Convert.ToBoolean on a string accepts only "True" or "False", in any case.
                    // Anything else, including the "" that a short file produces, throws
                    // FormatException.
                    GlobalData.bRunningBond = Convert.ToBoolean(ReplaceInvalidData(fp.ReadLine()));
                    GlobalData.sMortarType = ReplaceInvalidData(fp.ReadLine());
                    GlobalData.bCantileverWall = Convert.ToBoolean(ReplaceInvalidData(fp.ReadLine()));
                    GlobalData.sSupportType = ReplaceInvalidData(fp.ReadLine());
                    GlobalData.iPercentFixed = Convert.ToInt32(ReplaceInvalidData(fp.ReadLine()));
                    // DefaultUnitsType is read before the geometry block, and the comparison below
                    // uses it to decide whether that block is read at all.
                    GlobalData.DefaultUnitsType = Convert.ToInt32(ReplaceInvalidData(fp.ReadLine()));

                    GlobalData.fStressIncr = Convert.ToSingle(ReplaceInvalidData(fp.ReadLine()));
                    // bUserEdit later decides whether UpdateMasonry recalculates derived values
                    // and whether UpdateFields locks them.
                    GlobalData.bUserEdit = Convert.ToBoolean(ReplaceInvalidData(fp.ReadLine()));

                    for (i = 0; i <= 4; i++)
                    {
                        // Five lines, one flag per combination, which LoadCombinations turns into
                        // checkboxes.
                        GlobalData.iLoadComb[i] = Convert.ToInt32(ReplaceInvalidData(fp.ReadLine()));
                    }

                    GlobalData.sUseSTDcombs = ReplaceInvalidData(fp.ReadLine());
                    // Must run after sDesign and sUseSTDcombs have been read. The standard factors
                    // depend on both, and any user factors already in LC*LF stay when the flag is
                    // not "YES".
                    STDLOADCOMB(GlobalData.sDesign, GlobalData.sUseSTDcombs); // must occur after design code and after LC & combs are loaded

                    GlobalData.sTemp = ReplaceInvalidData(fp.ReadLine());

                    // Runs between reading the site class and the geometry block, so it formats
                    // the fields as they stand before this file's geometry values are written. The
                    // geometry texts below therefore stay as they were read, without decimal
                    // formatting.
                    FormatTextControl();

                    // Only these six exact strings change the combo box. Any other text, including
                    // "", leaves its current selection text.
                    switch (GlobalData.sTemp)
                    {
                        case "Class A":
                            GlobalData.cboSiteClass.Text = "Class A";
                            break;
                        case "Class B":
                            GlobalData.cboSiteClass.Text = "Class B";
                            break;
                        case "Class C":
                            GlobalData.cboSiteClass.Text = "Class C";
                            break;
                        case "Class D":
                            GlobalData.cboSiteClass.Text = "Class D";
                            break;
                        case "Class E":
                            GlobalData.cboSiteClass.Text = "Class E";
                            break;
                        case "Class F":
                            GlobalData.cboSiteClass.Text = "Class F";
                            break;
                    }

                    // GeneralData[0] is not read from this file, so the status bar shows whatever
                    // job ID is already in memory. The prefix differs from the "Project:  " that
                    // ClearData uses.
                    SetProjectName("Job ID:  " + GlobalData.GeneralData[0].ToString());

                    // A UnitsType of 0 means none was chosen yet, so the file's default takes
                    // over. This has to happen before the comparison below, or the geometry block
                    // would always be skipped.
                    if (GlobalData.UnitsType == 0)
                    {
                        GlobalData.UnitsType = GlobalData.DefaultUnitsType;
                    }

                    // The stored geometry and material values are in the default unit system. They
                    // are only loaded when the current system matches it; otherwise those lines
                    // are left unread and the fields keep their contents.
                    if (GlobalData.DefaultUnitsType == GlobalData.UnitsType)
                    {
                        // The block's layout is wall width, Ss, fields 19 to 34, two pairs of
                        // option flags, then bP4Mcr. That is 21 lines read in this order.
                        GlobalData.sTemp = ReplaceInvalidData(fp.ReadLine());
                        GlobalData.C_dbData[GlobalData.WALL_WIDTH].Text = GlobalData.sTemp;

                        GlobalData.sTemp = ReplaceInvalidData(fp.ReadLine());
                        GlobalData.C_dbData[GlobalData.Ss].Text = GlobalData.sTemp;

                        // Fields 19 to 34 are filled by raw index, so their file order must match
                        // the C_dbData numbering.
                        for (i = 19; i <= 34; i++)
                        {
                            GlobalData.sTemp = ReplaceInvalidData(fp.ReadLine());
                            GlobalData.C_dbData[i].Text = GlobalData.sTemp;
                        }

                        // The file alternates the two flag kinds: grout spacing 0, reinforcement
                        // layers 0, grout spacing 1, reinforcement layers 1.
                        for (i = 0; i <= 1; i++)
                        {
                            GlobalData.sTemp = ReplaceInvalidData(fp.ReadLine());
                            GlobalData.optGroutSpacing[i].IsChecked = Convert.ToBoolean(GlobalData.sTemp);

                            GlobalData.sTemp = ReplaceInvalidData(fp.ReadLine());
                            GlobalData.optReinfLayers[i].IsChecked = Convert.ToBoolean(GlobalData.sTemp);
                        }

                        GlobalData.sTemp = ReplaceInvalidData(fp.ReadLine());
                        GlobalData.bP4Mcr = Convert.ToBoolean(GlobalData.sTemp);
                    }

                    fp.Close();
                }
            }
            catch (Exception)
            { throw; }
        }

        /// <summary>
        /// Applies GetDecimalFormat to every entry of C_dbData in index order. One box with
        /// non-numeric text throws and leaves the boxes after it unformatted.
        /// </summary>
        public void FormatTextControl()
        {
            Int32 i = 0;
            try
            {
                for (i = 0; i < GlobalData.C_dbData.Length; i++)
                {

                    GetDecimalFormat(GlobalData.C_dbData[i]);
                }
            }
            catch (Exception)
            { throw; }
        }

        /// <summary>
        /// The TextBox Tag must hold an integer index into _TextProperty. Its DecDigit picks the
        /// number of decimals, and values outside 0–5 fall back to two.
        /// </summary>
        public void GetDecimalFormat(object objText)
        {
            try
            {
                // The cast throws InvalidCastException if the object is not a TextBox, so only
                // text boxes may be passed.
                TextBox obTextBox = (TextBox)objText;
                // An empty box becomes "0" first, so the numeric conversion below has something to
                // parse.
                if (obTextBox.Text == null || obTextBox.Text == string.Empty || obTextBox.Text == "")
                {
                    obTextBox.Text = "0";
                }
                // A box with no Tag gets "0.00" and no further formatting.
                if (obTextBox.Tag == null || obTextBox.Tag.ToString() == string.Empty || obTextBox.Tag.ToString() == "")
                {
                    obTextBox.Text = "0.00";
                    return;
                }
                // Uses the base table's DecDigit, not the running one filled by
                // LoadDecimalFormats. Text that does not parse as a number throws here.
                switch (GlobalData._TextProperty[Convert.ToInt32(obTextBox.Tag)].DecDigit)
                {
                    case 0:
                        obTextBox.Text = string.Format("{0:0}", Convert.ToDouble(obTextBox.Text));
                        break;
                    case 1:
                        obTextBox.Text = string.Format("{0:0.0}", Convert.ToDouble(obTextBox.Text));
                        break;
                    case 2:
                        obTextBox.Text = string.Format("{0:0.00}", Convert.ToDouble(obTextBox.Text));
                        break;
                    case 3:
                        obTextBox.Text = string.Format("{0:0.000}", Convert.ToDouble(obTextBox.Text));
                        break;
                    case 4:
                        obTextBox.Text = string.Format("{0:0.0000}", Convert.ToDouble(obTextBox.Text));
                        break;
                    case 5:
                        obTextBox.Text = string.Format("{0:0.00000}", Convert.ToDouble(obTextBox.Text));
                        break;
                    default:
                        obTextBox.Text = string.Format("{0:0.00}", Convert.ToDouble(obTextBox.Text));
                        break;
                }
            }
            catch (Exception)
            { throw; }
        }


        /// <summary>
        /// Resets factors, combo selections and all input fields. The project name is rebuilt after
        /// GeneralData[0] was cleared, so it shows an empty project.
        /// </summary>
        public void ClearData()
        {
            GlobalData._HardLock.FindHardLock();

            // Three GeneralData entries are blanked. The first one feeds the status-bar text set
            // further down.
            GlobalData.GeneralData[0] = "";
            GlobalData.GeneralData[1] = "";
            GlobalData.GeneralData[2] = "";

            int i = 0;
            try
            {
                for (i = 0; i <= 11; i++)
                {
                    // Twelve saved factors are zeroed, one per load-factor box.
                    GlobalData.SavedLoadFactor[i] = 0;
                }

                GlobalData.LC1DLF = 0;
                GlobalData.LC1LLF = 0;
                GlobalData.LC2DLF = 0;
                GlobalData.LC2LLF = 0;
                GlobalData.LC2WLF = 0;
                GlobalData.LC3DLF = 0;
                GlobalData.LC3LLF = 0;
                GlobalData.LC3SLF = 0;
                GlobalData.LC4DLF = 0;
                GlobalData.LC4WLF = 0;
                GlobalData.LC5DLF = 0;
                GlobalData.LC5SLF = 0;

                // The combo boxes get fixed starting texts. ConvertInput later reads
                // SelectedValue, not Text, from these boxes.
                GlobalData.cboSiteClass.Text = "Class A";
                GlobalData.cboUseGroup.Text = "I";
                GlobalData.cboParapetIp.Text = "1.0";
                // UserFa feeds ComputeSds for Class F and for Class E above Ss 1.0, so after
                // clearing, those cases give Sds 0 until a value is set.
                GlobalData.UserFa = 0;
                GlobalData.cboS1.Text = "< 0.75 g";
                // sDesignCategory is blanked here and set again by ConvertInput.
                GlobalData.sDesignCategory = "";
                for (i = 0; i < GlobalData.C_dbData.Length; i++)
                {
                    // Every field becomes empty. ConvertInput throws on these until they are
                    // filled, and GetDecimalFormat would turn each into a formatted zero.
                    GlobalData.C_dbData[i].Text = "";
                }
                GlobalData._MWallDocument.SetProjectName("Project:  " + GlobalData.GeneralData[0].ToString());
                GlobalData._MWallDocument.SetWindowTitle("Masonry Wall");
                // Clears the grid text. FormatWindGrid on the next line only relabels the
                // headings.
                GlobalData._MWallDocument.ClearGridData();
                FormatWindGrid();
            }
            catch (Exception)
            { throw; }
        }

        public string ASDLoadCombLabel(int CombID)
        {
            return "";
        }

        public string USDLoadCombLabel(int CombID)
        {
            return "";
        }

        /// <summary>
        /// Walks a fixed parent chain: TabItem, TabControl, DockPanel, Grid, Window. Any change to
        /// that layout makes one of the casts throw.
        /// </summary>
        public void SetWindowTitle(string strTitleName)
        {
            ((Window)((Grid)((DockPanel)((TabControl)((TabItem)GlobalData._MWallUserControl.Parent).Parent).Parent).Parent).Parent).Title = strTitleName;
        }

        /// <summary>
        /// Uses the same parent chain and expects a StatusBarItem named "sbaItemProject" in the
        /// window.
        /// </summary>
        public void SetProjectName(string strProjectName)
        {
            ((StatusBarItem)((Window)((Grid)((DockPanel)((TabControl)((TabItem)GlobalData._MWallUserControl.Parent).Parent).Parent).Parent).Parent).FindName("sbaItemProject")).Content = strProjectName;
        }

        public void EnableFields()
        {
        }

        /// <summary>
        /// Sets which fields can be edited, based first on the design code, then on the user-edit
        /// flag, then on material and wall type. Later steps override earlier ones, so keep this
        /// order. It also writes some field texts for IBC-S and for cantilever walls.
        /// </summary>
        public void UpdateFields()
        {
            try
            {
                // These five start enabled, and the user-edit block below disables them again only
                // when user editing is off.
                GlobalData.C_dbData[GlobalData.EM_FLD].IsEnabled = true;
                GlobalData.C_dbData[GlobalData.MOD_RATIO].IsEnabled = true;
                GlobalData.C_dbData[GlobalData.FM_FLD].IsEnabled = true;
                GlobalData.C_dbData[GlobalData.SHELL_THICK].IsEnabled = true;
                GlobalData.C_dbData[GlobalData.FUDGE_FACTOR].IsEnabled = true;


                // ACI and any code other than IBC-S get the same enabled set; only IBC-S differs.
                // Comparisons are exact and case-sensitive.
                if (GlobalData.sDesign == "ACI")
                {
                    GlobalData.C_dbData[GlobalData.ADDL_Y2].IsEnabled = true;
                    GlobalData.C_dbData[GlobalData.FB_FLD].IsEnabled = true;
                    GlobalData.C_dbData[GlobalData.FV_FLD].IsEnabled = true;
                    GlobalData.C_dbData[GlobalData.FT1_FLD].IsEnabled = true;
                    GlobalData.C_dbData[GlobalData.FT2_FLD].IsEnabled = true;
                }
                else if (GlobalData.sDesign == "IBC-S")
                {
                    GlobalData.C_dbData[GlobalData.ADDL_Y2].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.FB_FLD].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.FV_FLD].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.FT1_FLD].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.FT2_FLD].IsEnabled = false;
                    // ADDL_Y2 gets the wall height text as it stands. No unit conversion is needed
                    // because DoLabels gives both fields the foot caption.
                    GlobalData.C_dbData[GlobalData.ADDL_Y2].Text = GlobalData.C_dbData[GlobalData.WALL_HT].Text;
                }
                else
                {
                    GlobalData.C_dbData[GlobalData.ADDL_Y2].IsEnabled = true;
                    GlobalData.C_dbData[GlobalData.FB_FLD].IsEnabled = true;
                    GlobalData.C_dbData[GlobalData.FV_FLD].IsEnabled = true;
                    GlobalData.C_dbData[GlobalData.FT1_FLD].IsEnabled = true;
                    GlobalData.C_dbData[GlobalData.FT2_FLD].IsEnabled = true;
                }

                // This block runs after the design-code settings above, so with user editing off
                // these fields end up disabled whatever the code enabled.
                if (GlobalData.bUserEdit == false)
                {
                    GlobalData.C_dbData[GlobalData.FB_FLD].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.FV_FLD].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.FT1_FLD].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.FT2_FLD].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.EM_FLD].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.MOD_RATIO].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.FM_FLD].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.SHELL_THICK].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.FUDGE_FACTOR].IsEnabled = false;
                }


                // Brick always forces the second grout-spacing option.
                if (GlobalData.sMaterial == "Brick")
                {
                    // Only option 1 is set here. Nothing in this method unchecks it for other
                    // materials.
                    GlobalData.optGroutSpacing[1].IsChecked = true;
                }


                // A cantilever wall has no parapet, so its height, thickness and cgs fields are
                // zeroed and locked.
                if (GlobalData.bCantileverWall)
                {
                    GlobalData.C_dbData[GlobalData.PARAPET_HT].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.PARAPET_THICK].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.PARAPET_CGS].IsEnabled = false;
                    GlobalData.C_dbData[GlobalData.PARAPET_HT].Text = "0";
                    GlobalData.C_dbData[GlobalData.PARAPET_THICK].Text = "0";
                    // The texts are set to a plain "0" without the field's decimal format.
                    GlobalData.C_dbData[GlobalData.PARAPET_CGS].Text = "0";
                }
                else
                {
                    // Re-enabling keeps the current texts, which are the zeros if the wall was a
                    // cantilever before.
                    GlobalData.C_dbData[GlobalData.PARAPET_HT].IsEnabled = true;
                    GlobalData.C_dbData[GlobalData.PARAPET_THICK].IsEnabled = true;
                    GlobalData.C_dbData[GlobalData.PARAPET_CGS].IsEnabled = true;
                }

                GlobalData.bClearScreen = false;
                PaintTabs(GlobalData.bClearScreen);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a composite format padded to the format's length. Example: "###0.00" becomes
        /// "{0,7:###0.00}", so 3.14159 prints as "   3.14". An empty format falls back to
        /// ToString().
        /// </summary>
        public string Format3(Single Var, string Fmt)
        {
            string l_sOut = null;
            string pictureString = "";
            int fmtLen = 0;
            int iPtPos = 0;
            int llen = 0;
            int ilen = 0;
            string iwidth = "";
            string fwidth = "";

            fmtLen = Fmt.Length;
            if (fmtLen == 0)
                return Var.ToString();

            // LastIndexOf splits at the final '.'. The text before it and the text after it are
            // joined again with '.' below, so the picture string always ends up as "{0," + width +
            // ":" + Fmt + "}".
            iPtPos = Fmt.LastIndexOf('.');
            if (iPtPos >= 0)
            {
                iwidth = Fmt.Substring(0, iPtPos);
                fwidth = Fmt.Substring(Fmt.LastIndexOf('.') + 1);
                llen = Fmt.Length;
                ilen = iPtPos;
            }
            else
            {
                iwidth = Fmt;
                ilen = fmtLen;
            }

            // The alignment is the full length of the format. A value whose text is longer than
            // Fmt is not cut off, only left unpadded.
            if (iPtPos >= 0)
                pictureString = "{0," + Fmt.Length + ":" + iwidth + "." + fwidth + "}";      // {0,12:0000000}
            else
                pictureString = "{0," + Fmt.Length + ":" + iwidth + "}";


            // Formatting uses the current culture's decimal separator, not necessarily the '.'
            // found in Fmt.
            l_sOut = string.Format(pictureString, Var);

            return l_sOut;
        }

        /// <summary>
        /// Follows the same steps as the Single overload, on a double value. "0.0" gives
        /// "{0,3:0.0}", so 2.25 prints as "2.3" and 12.25 as "12.3", wider than three.
        /// </summary>
        public string Format3(double Var, string Fmt)
        {
            string l_sOut = null;
            string pictureString = "";
            int fmtLen = 0;
            int iPtPos = 0;
            int llen = 0;
            int ilen = 0;
            string iwidth = "";
            string fwidth = "";

            fmtLen = Fmt.Length;
            if (fmtLen == 0)
                return Var.ToString();

            iPtPos = Fmt.LastIndexOf('.');
            if (iPtPos >= 0)
            {
                iwidth = Fmt.Substring(0, iPtPos);
                fwidth = Fmt.Substring(Fmt.LastIndexOf('.') + 1);
                llen = Fmt.Length;
                ilen = iPtPos;
            }
            else
            {
                iwidth = Fmt;
                ilen = fmtLen;
            }

            if (iPtPos >= 0)
                pictureString = "{0," + Fmt.Length + ":" + iwidth + "." + fwidth + "}";      // {0,12:0000000}
            else
                pictureString = "{0," + Fmt.Length + ":" + iwidth + "}";


            l_sOut = string.Format(pictureString, Var);

            return l_sOut;
        }

        /// <summary>
        /// Parses the text and then formats it like the other overloads. An empty Fmt returns Var
        /// unchanged before any parse, even if the text is not a number.
        /// </summary>
        public string Format3(string Var, string Fmt)
        {
            string l_sOut = null;
            string pictureString = "";
            int fmtLen = 0;
            int iPtPos = 0;
            int llen = 0;
            int ilen = 0;
            string iwidth = "";
            string fwidth = "";

            double num = 0;

            fmtLen = Fmt.Length;
            if (fmtLen == 0)
                return Var.ToString();

            // The text must parse as a number under the current culture or this throws.
            num = double.Parse(Var);

            iPtPos = Fmt.LastIndexOf('.');
            if (iPtPos >= 0)
            {
                iwidth = Fmt.Substring(0, iPtPos);
                fwidth = Fmt.Substring(Fmt.LastIndexOf('.') + 1);
                llen = Fmt.Length;
                ilen = iPtPos;
            }
            else
            {
                iwidth = Fmt;
                ilen = fmtLen;
            }

            if (iPtPos >= 0)
                pictureString = "{0," + Fmt.Length + ":" + iwidth + "." + fwidth + "}";      // {0,12:0000000}
            else
                pictureString = "{0," + Fmt.Length + ":" + iwidth + "}";


            l_sOut = string.Format(pictureString, num);

            return l_sOut;
        }

        /// <summary>
        /// Mimics a 1-based position: the index of the first match plus one, and 0 when the
        /// character is absent. For "0.00" and '.', it returns 2.
        /// </summary>
        public int InStr(string strText, Char indexChar)
        {

            // A null strText throws NullReferenceException. A missing character gives -1 from
            // IndexOf, which becomes 0 after the increment.
            int strPos = 0;
            strPos = strText.IndexOf(indexChar);
            return (strPos += 1); // non-0 base array index. For c# type 0 base

        }

        /// <summary>
        /// Sets the 12 load factors only when standard combinations are on. IBC-S gets the strength
        /// set, ACI its set, and every other code the remaining set. Otherwise the current factors
        /// stay untouched.
        /// </summary>
        public void STDLOADCOMB(string sDesign, string sUseSTDcombs)
        {
            try
            {
                if (sUseSTDcombs == "YES")
                {
                    // String comparisons are ordinal and case-sensitive, so "ibc-s" falls through
                    // to the last branch.
                    if (sDesign == "IBC-S")
                    {
                        GlobalData.LC1DLF = 1.2f;
                        GlobalData.LC1LLF = 1.6f;

                        GlobalData.LC2DLF = 1.2f;
                        GlobalData.LC2LLF = 0.5f;
                        GlobalData.LC2WLF = 1.6f;

                        GlobalData.LC3DLF = 1.2f;
                        GlobalData.LC3LLF = 0.5f;
                        GlobalData.LC3SLF = 1;

                        GlobalData.LC4DLF = 0.9f;
                        GlobalData.LC4WLF = 1.6f;

                        GlobalData.LC5DLF = 0.9f;
                        GlobalData.LC5SLF = 1;
                    }
                    else if (sDesign == "ACI")
                    {
                        GlobalData.LC1DLF = 1;
                        GlobalData.LC1LLF = 1;

                        GlobalData.LC2DLF = 1;
                        GlobalData.LC2LLF = 1;
                        GlobalData.LC2WLF = 1f;

                        GlobalData.LC3DLF = 1;
                        GlobalData.LC3LLF = 1;
                        GlobalData.LC3SLF = 1;

                        GlobalData.LC4DLF = 1;
                        GlobalData.LC4WLF = 1;

                        // The ACI set is all ones except LC5DLF, which is 0.9.
                        GlobalData.LC5DLF = 0.9f;
                        GlobalData.LC5SLF = 1;
                    }
                    else
                    {
                        // In the set for other codes, LC3SLF and LC5SLF are 0.7, LC4DLF and LC5DLF
                        // are 0.6, and the rest are 1.
                        GlobalData.LC1DLF = 1;
                        GlobalData.LC1LLF = 1;

                        GlobalData.LC2DLF = 1;
                        GlobalData.LC2LLF = 1;
                        GlobalData.LC2WLF = 1f;

                        GlobalData.LC3DLF = 1;
                        GlobalData.LC3LLF = 1;
                        GlobalData.LC3SLF = 0.7f;

                        GlobalData.LC4DLF = 0.6f;
                        GlobalData.LC4WLF = 1;

                        GlobalData.LC5DLF = 0.6f;
                        GlobalData.LC5SLF = 0.7f;
                    }
                }
            }
            catch (Exception)
            { throw; }
        }

        public void FormatWindGrid()
        {
            // Only relabels the headings. The grid contents are left as they are.
            LabelGridHeadings();
        }

        public void ClearGridData()
        {
            var i = 0;
            try
            {
                // The loop bound is C_txtMagnitude's length. The type, start and end arrays must
                // be at least as long, or indexing throws.
                for (i = 0; i < GlobalData.C_txtMagnitude.Length; i++)
                {
                    GlobalData.C_txtType[i].Text = "";
                    GlobalData.C_txtMagnitude[i].Text = "";
                    GlobalData.C_txtStart[i].Text = "";
                    GlobalData.C_txtEnd[i].Text = "";
                }
            }
            catch (Exception)
            { throw; }
        }

        /// <summary>
        /// Grid row labels are numbered from 1.
        /// </summary>
        public void LabelGridHeadings()
        {
            try
            {
                GlobalData.C_GridCaptionLabels[0].Content = "No.";
                GlobalData.C_GridCaptionLabels[1].Content = "Type";
                GlobalData.C_GridCaptionLabels[2].Content = "(W or H)";
                GlobalData.C_GridCaptionLabels[3].Content = "Magnitude";
                // TrimEnd with an empty character array trims trailing white space, the same as
                // TrimEnd(). For example, "lbf  " becomes "lbf" inside the parentheses.
                GlobalData.C_GridCaptionLabels[4].Content = "(" + GlobalData.Unit.PlfFStr.TrimEnd(new Char[] { }) + ", " + GlobalData.Unit.LbfStr.TrimEnd(new Char[] { }) + ")";
                GlobalData.C_GridCaptionLabels[5].Content = "Start";
                GlobalData.C_GridCaptionLabels[6].Content = "(" + GlobalData.Unit.FtStr.TrimEnd(new Char[] { }) + ")";
                GlobalData.C_GridCaptionLabels[7].Content = "End";
                GlobalData.C_GridCaptionLabels[8].Content = "(" + GlobalData.Unit.FtStr.TrimEnd(new Char[] { }) + ")";

                int b = 0;

                for (b = 0; b < GlobalData.C_GridRowLabels.Length; b++)
                {
                    // Each row label gets the boxed int b + 1, so five rows show 1 to 5.
                    GlobalData.C_GridRowLabels[b].Content = b + 1;
                }
            }
            catch (Exception)
            { throw; }
        }

        public void PaintTabs(bool bClearScreen)
        {
            return;
        }

        /// <summary>
        /// Converts every form field from display units into internal GlobalData values, classifies
        /// the seismic design category from site class, Ss, use group and S1, and rebuilds the load
        /// arrays from the grid. The first field that fails to parse throws. Globals set before
        /// that point keep their new values, and the rest keep their old ones.
        /// </summary>
        public void ConvertInput()
        {
            Int32 i = 0;
            Int32 NCur = 0;

            // Each field is divided by its unit factor to get the internal value, the reverse of
            // the multiplication used when displaying. A blank or non-numeric field throws.
            GlobalData.fWallHt = Convert.ToSingle(GlobalData.C_dbData[GlobalData.WALL_HT].Text) / GlobalData.Unit.Ft;
            GlobalData.fWallThick = Convert.ToSingle(GlobalData.C_dbData[GlobalData.WALL_THICK].Text) / GlobalData.Unit.Inc;
            GlobalData.fWallCgs = Convert.ToSingle(GlobalData.C_dbData[GlobalData.WALL_CGS].Text) / GlobalData.Unit.Inc;
            GlobalData.fParapetHt = Convert.ToSingle(GlobalData.C_dbData[GlobalData.PARAPET_HT].Text) / GlobalData.Unit.Ft;
            GlobalData.fParapetThick = Convert.ToSingle(GlobalData.C_dbData[GlobalData.PARAPET_THICK].Text) / GlobalData.Unit.Inc;
            GlobalData.fParapetCgs = Convert.ToSingle(GlobalData.C_dbData[GlobalData.PARAPET_CGS].Text) / GlobalData.Unit.Inc;
            GlobalData.fWallWidth = Convert.ToSingle(GlobalData.C_dbData[GlobalData.WALL_WIDTH].Text) / GlobalData.Unit.Inc;

            // MIN_STEEL is taken as entered, with no unit factor.
            GlobalData.fMinSteelRatio = Convert.ToSingle(GlobalData.C_dbData[GlobalData.MIN_STEEL].Text);

            // For IBC-S, field 14 is forced to the wall height, reconverted to display units. This
            // must come after fWallHt is set and before fY2 is read from field 14.
            if (GlobalData.sDesign == "IBC-S")
            {
                GlobalData.C_dbData[GlobalData.ADDL_Y2].Text = Convert.ToString(GlobalData.fWallHt * GlobalData.Unit.Ft);
            }

            GlobalData.fWallWeight = Convert.ToSingle(GlobalData.C_dbData[GlobalData.WALL_WEIGHT].Text) / GlobalData.Unit.PsfM;
            GlobalData.fFloorDL = Convert.ToSingle(GlobalData.C_dbData[GlobalData.FLOOR_DL].Text) / GlobalData.Unit.Lbf;
            GlobalData.fFloorLL = Convert.ToSingle(GlobalData.C_dbData[GlobalData.FLOOR_LL].Text) / GlobalData.Unit.Lbf;
            GlobalData.fFloorEcc = Convert.ToSingle(GlobalData.C_dbData[GlobalData.FLOOR_ECC].Text) / GlobalData.Unit.Inc;
            GlobalData.fAddlDL = Convert.ToSingle(GlobalData.C_dbData[GlobalData.ADDL_DL].Text) / GlobalData.Unit.Lbf;
            GlobalData.fAddlLL = Convert.ToSingle(GlobalData.C_dbData[GlobalData.ADDL_LL].Text) / GlobalData.Unit.Lbf;
            GlobalData.fAddlEcc = Convert.ToSingle(GlobalData.C_dbData[GlobalData.ADDL_ECC].Text) / GlobalData.Unit.Inc;
            GlobalData.fY2 = Convert.ToSingle(GlobalData.C_dbData[GlobalData.ADDL_Y2].Text) / GlobalData.Unit.Ft;

            GlobalData.fEFP = Convert.ToSingle(GlobalData.C_dbData[GlobalData.EFP_LOAD].Text) / GlobalData.Unit.PcfF;
            GlobalData.fX2 = Convert.ToSingle(GlobalData.C_dbData[GlobalData.EFP_X2].Text) / GlobalData.Unit.Ft;
            // SelectedValue must be a ComboBoxItem. With nothing selected the cast yields null and
            // Content throws.
            GlobalData.sSiteClass = ((ComboBoxItem)GlobalData.cboSiteClass.SelectedValue).Content.ToString();
            GlobalData.fSs = Convert.ToSingle(GlobalData.C_dbData[GlobalData.Ss].Text);
            GlobalData.sUseGroup = ((ComboBoxItem)GlobalData.cboUseGroup.SelectedValue).Content.ToString();
            GlobalData.sS1 = ((ComboBoxItem)GlobalData.cboS1.SelectedValue).Content.ToString();
            GlobalData.fVeneerWt = Convert.ToSingle(GlobalData.C_dbData[GlobalData.VENEER_WT].Text) / GlobalData.Unit.PsfM;

            // Any Ip choice other than "1.0", ignoring case and surrounding spaces, gives 1.5.
            if (((ComboBoxItem)GlobalData.cboParapetIp.SelectedValue).Content.ToString().ToLower().Trim() == "1.0")
            {
                GlobalData.Ip = 1;
            }
            else
            {
                GlobalData.Ip = 1.5f;
            }

            // Field 35 is read by raw index and has no unit factor applied.
            GlobalData.ZoverH = Convert.ToSingle(GlobalData.C_dbData[35].Text);

            // Ss is entered in percent. It is divided by 100 for ComputeSds and multiplied back
            // afterwards, so the stored value stays in the entry form; e.g. 150 goes to 1.5 and
            // back to 150.
            float Sds = 0;

            GlobalData.fSs = GlobalData.fSs / 100;

            Sds = ComputeSds(GlobalData.sSiteClass, GlobalData.fSs);

            GlobalData.fSs = GlobalData.fSs * 100;

            // Category bands on |Sds|: below 0.167, below 0.33, below 0.5, and 0.5 and up. When S1
            // is not "< 0.75 g", the category is E, or F for use group III. A use group not listed
            // leaves sDesignCategory unchanged.
            if (Math.Abs(Sds) < 0.167)
            {
                switch (GlobalData.sUseGroup)
                {
                    case "I":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category A";
                            else
                                GlobalData.sDesignCategory = "Category E";
                            break;
                        }

                    case "II":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category A";
                            else
                                GlobalData.sDesignCategory = "Category E";
                            break;
                        }

                    case "III":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category A";
                            else
                                GlobalData.sDesignCategory = "Category F";
                            break;
                        }

                    case "IV":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category A";
                            else
                                GlobalData.sDesignCategory = "Category E";
                            break;
                        }
                }
            }
            else if (Math.Abs(Sds) < 0.33)
            {
                switch (GlobalData.sUseGroup)
                {
                    case "I":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category B";
                            else
                                GlobalData.sDesignCategory = "Category E";
                            break;
                        }

                    case "II":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category B";
                            else
                                GlobalData.sDesignCategory = "Category E";
                            break;
                        }

                    // Use group III moves up one category in the 0.167–0.33 and 0.33–0.5 bands
                    // compared with groups I, II and IV. All four groups agree in the lowest and
                    // highest bands.
                    case "III":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category C";
                            else
                                GlobalData.sDesignCategory = "Category F";
                            break;
                        }

                    case "IV":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category B";
                            else
                                GlobalData.sDesignCategory = "Category E";
                            break;
                        }
                }
            }
            else if (Math.Abs(Sds) < 0.5)
            {
                switch (GlobalData.sUseGroup)
                {
                    case "I":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category C";
                            else
                                GlobalData.sDesignCategory = "Category E";
                            break;
                        }

                    case "II":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category C";
                            else
                                GlobalData.sDesignCategory = "Category E";
                            break;
                        }

                    case "III":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category D";
                            else
                                GlobalData.sDesignCategory = "Category F";
                            break;
                        }

                    case "IV":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category C";
                            else
                                GlobalData.sDesignCategory = "Category E";
                            break;
                        }
                }
            }
            else if (Math.Abs(Sds) >= 0.5)
            {
                switch (GlobalData.sUseGroup)
                {
                    case "I":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category D";
                            else
                                GlobalData.sDesignCategory = "Category E";
                            break;
                        }

                    case "II":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category D";
                            else
                                GlobalData.sDesignCategory = "Category E";
                            break;
                        }

                    case "III":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category D";
                            else
                                GlobalData.sDesignCategory = "Category F";
                            break;
                        }

                    case "IV":
                        {
                            if (GlobalData.sS1 == "< 0.75 g")
                                GlobalData.sDesignCategory = "Category D";
                            else
                                GlobalData.sDesignCategory = "Category E";
                            break;
                        }
                }
            }


            // NCur is the highest row number that has a type entered, not a count. With rows 1 and
            // 3 filled it is 3, and row 2 is carried along as an empty entry.
            for (i = 0; i <= 4; i++)
            {
                // Only the first five grid rows are examined. A type holding only spaces still
                // counts as filled.
                if (GlobalData.C_txtType[i].Text.Length > 0)
                    NCur = i + 1;
            }

            // Arrays are sized NCur + 1 and filled from index 1, so index 0 is never used. No
            // filled rows gives length-1 arrays.
            GlobalData.sLoadType = new string[NCur + 1];
            GlobalData.fWindLoad = new float[NCur + 1];
            GlobalData.fStart = new float[NCur + 1];
            GlobalData.fEnd = new float[NCur + 1];

            for (i = 1; i <= GlobalData.sLoadType.GetUpperBound(0); i++)
            {
                // sLoadType keeps the raw text. Only an exact, uppercase "W" with no spaces is
                // treated as a distributed load.
                GlobalData.sLoadType[i] = GlobalData.C_txtType[i - 1].Text;

                // Type "W" is a distributed load converted with PlfF. Other types are converted
                // with Lbf, and only when a magnitude was typed.
                if (GlobalData.sLoadType[i] == "W")
                {
                    // W rows go through checkempty even when the magnitude is blank, which gives
                    // 0.
                    GlobalData.fWindLoad[i] = Convert.ToSingle(checkempty(GlobalData.C_txtMagnitude[i - 1].Text)) / GlobalData.Unit.PlfF;
                }
                else if (GlobalData.C_txtMagnitude[i - 1].Text.Length != 0)
                {
                    // A non-W row with a blank magnitude keeps the 0 that the new array starts
                    // with.
                    GlobalData.fWindLoad[i] = Convert.ToSingle(checkempty(GlobalData.C_txtMagnitude[i - 1].Text)) / GlobalData.Unit.Lbf;
                }
                // Start and end are read only when the row has a magnitude. Otherwise they stay 0.
                if (GlobalData.C_txtMagnitude[i - 1].Text.Length != 0)
                {
                    // checkempty turns blank or unparsable start and end text into 0 instead of
                    // throwing.
                    GlobalData.fStart[i] = Convert.ToSingle(checkempty(GlobalData.C_txtStart[i - 1].Text)) / GlobalData.Unit.Ft;
                    GlobalData.fEnd[i] = Convert.ToSingle(checkempty(GlobalData.C_txtEnd[i - 1].Text)) / GlobalData.Unit.Ft;
                }
            }



            GlobalData.Wall.Fy = Convert.ToSingle(GlobalData.C_dbData[GlobalData.FY_FLD].Text) / GlobalData.Unit.Ksi;
            GlobalData.Wall.Fs = Convert.ToSingle(GlobalData.C_dbData[GlobalData.FS_FLD].Text) / GlobalData.Unit.Ksi;
            GlobalData.Wall.Es = Convert.ToSingle(GlobalData.C_dbData[GlobalData.ES_FLD].Text) / GlobalData.Unit.Ksi2;
            // This is the same conversion that UpdateMasonry makes locally for FM_UNIT, here kept
            // in GlobalData.
            GlobalData.FmUnit = Convert.ToSingle(GlobalData.C_dbData[GlobalData.FM_UNIT].Text) / GlobalData.Unit.Psi;

            GlobalData.Wall.Fm = Convert.ToSingle(GlobalData.C_dbData[GlobalData.FM_FLD].Text) / GlobalData.Unit.Psi;
            GlobalData.Wall.fb = Convert.ToSingle(GlobalData.C_dbData[GlobalData.FB_FLD].Text) / GlobalData.Unit.Psi;
            GlobalData.Wall.Fv = Convert.ToSingle(GlobalData.C_dbData[GlobalData.FV_FLD].Text) / GlobalData.Unit.Psi;
            GlobalData.Wall.Em = Convert.ToSingle(GlobalData.C_dbData[GlobalData.EM_FLD].Text) / GlobalData.Unit.Ksi2;

            // The modular ratio is dimensionless, so it is read with no factor.
            GlobalData.Wall.ModRatio = Convert.ToSingle(GlobalData.C_dbData[GlobalData.MOD_RATIO].Text);
            GlobalData.Wall.Ft1 = Convert.ToSingle(GlobalData.C_dbData[GlobalData.FT1_FLD].Text) / GlobalData.Unit.Psi;
            GlobalData.Wall.Ft2 = Convert.ToSingle(GlobalData.C_dbData[GlobalData.FT2_FLD].Text) / GlobalData.Unit.Psi;
            GlobalData.fCellWidth = Convert.ToSingle(GlobalData.C_dbData[GlobalData.CELL_WIDTH].Text) / GlobalData.Unit.Inc;
            GlobalData.fUnitLength = Convert.ToSingle(GlobalData.C_dbData[GlobalData.UNIT_LENGTH].Text) / GlobalData.Unit.Inc;
            // Brick always uses a cell spacing of 2. Other materials use half the unit length,
            // e.g. 16 gives 8.
            if (GlobalData.sMaterial == "Brick")
            {
                GlobalData.fCellSpacing = 2;
            }
            else
            {
                GlobalData.fCellSpacing = GlobalData.fUnitLength / 2;
            }

            GlobalData.fShellThick = Convert.ToSingle(GlobalData.C_dbData[GlobalData.SHELL_THICK].Text) / GlobalData.Unit.Inc;
            GlobalData.fFudgeFactor = Convert.ToSingle(GlobalData.C_dbData[GlobalData.FUDGE_FACTOR].Text) / GlobalData.Unit.Inc;
            // Read from a separate text box outside C_dbData, with no unit factor applied.
            GlobalData.fMaxShellThick = Convert.ToSingle(GlobalData.C_txtMaximumShellThickness.Text);
        }

        /// <summary>
        /// Blank or unparsable text gives 0 instead of throwing, so partly filled grid rows still
        /// convert.
        /// </summary>
        private float checkempty(string val)
        {
            try
            {
                // A null val throws on Trim inside the try and also returns 0. float.Parse uses
                // the current culture.
                if (val.Trim() != "")
                    return float.Parse(val);
                else
                    return 0;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns Sds = 2/3 × Fa × Ss, with Ss as a fraction of g and Fa taken from site class and
        /// Ss. Example: Class D with Ss = 1.0 gives Fa 1.1 and Sds = 2 × 1.1 × 1.0 / 3 ≈ 0.733.
        /// </summary>
        public float ComputeSds(string sSiteClass, float fSs)
        {
            float Fa = 0;

            try
            {
                // An unrecognised site class leaves Fa at 0, so Sds comes out 0.
                switch (sSiteClass)
                {
                    case "Class A":
                        Fa = 0.8f;
                        break;
                    case "Class B":
                        Fa = 1;
                        break;
                    case "Class C":
                        // Example for Class C: Ss 0.9 lies between (0.75, 1.1) and (1, 1), so Fa =
                        // (0.9 − 1)(1.1 − 1)/(0.75 − 1) + 1 = 1.04.
                        if (Math.Abs(fSs) <= 0.5)
                        {
                            Fa = 1.2f;
                        }
                        else if (Math.Abs(fSs) <= 0.75)
                        {
                            Interpolate(0.5f, 1.2f, 0.75f, 1.1f, Math.Abs(fSs), ref Fa);
                        }
                        else if (Math.Abs(fSs) <= 1)
                        {
                            Interpolate(0.75f, 1.1f, 1, 1, Math.Abs(fSs), ref Fa);
                        }
                        else
                        {
                            Fa = 1;
                        }
                        break;
                    case "Class D":
                        // Example for Class D: Ss 0.4 lies between (0.25, 1.6) and (0.5, 1.4), so
                        // Fa = (0.4 − 0.5)(0.2)/(−0.25) + 1.4 = 1.48.
                        if (Math.Abs(fSs) <= 0.25)
                        {
                            Fa = 1.6f;
                        }
                        else if (Math.Abs(fSs) <= 0.5)
                        {
                            Interpolate(0.25f, 1.6f, 0.5f, 1.4f, Math.Abs(fSs), ref Fa);
                        }
                        else if (Math.Abs(fSs) <= 0.75)
                        {
                            Interpolate(0.5f, 1.4f, 0.75f, 1.2f, Math.Abs(fSs), ref Fa);
                        }
                        else if (Math.Abs(fSs) <= 1)
                        {
                            Interpolate(0.75f, 1.2f, 1, 1.1f, Math.Abs(fSs), ref Fa);
                        }
                        else if (Math.Abs(fSs) <= 1.25)
                        {
                            Interpolate(1, 1.1f, 1.25f, 1, Math.Abs(fSs), ref Fa);
                        }
                        else
                        {
                            Fa = 1;
                        }
                        break;
                    case "Class E":
                        // Example for Class E: Ss 0.3 lies between (0.25, 2.5) and (0.5, 1.7), so
                        // Fa = (0.3 − 0.5)(0.8)/(−0.25) + 1.7 = 2.34.
                        if (Math.Abs(fSs) <= 0.25)
                        {
                            Fa = 2.5f;
                        }
                        else if (Math.Abs(fSs) <= 0.5)
                        {
                            Interpolate(0.25f, 2.5f, 0.5f, 1.7f, Math.Abs(fSs), ref Fa);
                        }
                        else if (Math.Abs(fSs) <= 0.75)
                        {
                            Interpolate(0.5f, 1.7f, 0.75f, 1.2f, Math.Abs(fSs), ref Fa);
                        }
                        else if (Math.Abs(fSs) <= 1)
                        {
                            Interpolate(0.75f, 1.2f, 1, 0.9f, Math.Abs(fSs), ref Fa);
                        }
                        else
                        {
                            // Above Ss 1.0, Class E uses UserFa, which ClearData sets to 0.
                            Fa = GlobalData.UserFa;
                        }
                        break;
                    case "Class F":
                        Fa = GlobalData.UserFa;
                        break;
                }
            }
            catch (Exception)
            { throw; }

            // The bands use Math.Abs(fSs), but this product uses fSs as given, so a negative Ss
            // gives a negative Sds. For example, Class A with Ss 1.5 gives 2 × 0.8 × 1.5 / 3 =
            // 0.8.
            return 2 * Fa * fSs / 3;
        }

        /// <summary>
        /// iBarN is 1-based into the bar table. The spacing is shown in display inches rounded to a
        /// whole number, e.g. 16.0 gives "16".
        /// </summary>
        public string FmtRebarDesign(Int32 iBarN, float fBarSpacing)
        {
            // sTemp is shared scratch in GlobalData, and this call overwrites it.
            GlobalData.sTemp = GlobalData.Unit.IncStr + " o.c.";
            // The unit caption follows the number directly, so any space before it must come from
            // IncStr itself. An iBarN of 0 or above the table length throws
            // IndexOutOfRangeException.
            return GlobalData.Bar[iBarN - 1].Sz.TrimStart(new Char[] { }) + " @" + Convert.ToString(Convert.ToInt32(fBarSpacing * GlobalData.Unit.Inc)) + GlobalData.sTemp;
        }
        /// <summary>
        /// Turns quotes and '#' into spaces and trims, so "\"ACI\"" becomes "ACI". A null or empty
        /// line (including past end of file) yields "", which makes Convert.ToBoolean or ToInt32 on
        /// it throw.
        /// </summary>
        private string ReplaceInvalidData(string strValue)
        {
            if (string.IsNullOrEmpty(strValue) == false)
            {
                // Each replaced character becomes a space, and only the ends are trimmed, so "A#B"
                // becomes "A B".
                strValue = strValue.Replace('"', ' ').Trim();
                strValue = strValue.Replace('#', ' ').Trim();
                return strValue;
            }
            return "";
        }
        /// <summary>
        /// Writes to the base table _TextProperty. An index past its length throws, and the rethrow
        /// ends LoadDefaultMinMaxValues.
        /// </summary>
        private void SetTextPropertyDefault(Int32 _mPos, double _Min, double _Max, short _decDigit)
        {
            try
            {
                GlobalData._TextProperty[_mPos].Min = _Min;
                GlobalData._TextProperty[_mPos].Max = _Max;
                GlobalData._TextProperty[_mPos].DecDigit = _decDigit;
            }
            catch (Exception)
            { throw; }
        }
        /// <summary>
        /// Leaves DecDigit as it was and sets only the two limits.
        /// </summary>
        private void SetTextPropertyDefault(Int32 _mPos, double _Min, double _Max)
        {
            GlobalData._TextProperty[_mPos].Min = _Min;
            GlobalData._TextProperty[_mPos].Max = _Max;
        }

        /// <summary>
        /// The difference clamped at zero: (3, 5) gives 0 and (7, 5) gives 2.
        /// </summary>
        public Int32 EmptySpace(int num1, int num2)
        {
            if (num1 - num2 < 0)
            {
                return 0;
            }
            else
            {
                return (num1 - num2);
            }
        }

        #endregion

        public static string ImageRTFFile = string.Empty;

        public static bool windowhostloaded;

        public static bool m_bExecutingInEvalTimePeriodAndNotAuthorized = false;

        public static string m_StartUpDoc = string.Empty;
    }
}
