/*
 * Holds the program's shared state as static members of one class: integer constants for
 * input-field indices, unit systems and display codes; scalar fields and float arrays of one to
 * three dimensions for the wall, its loads and its results; and WPF controls and control arrays
 * that other code reaches through the class. The fields are never reset here, so each value
 * persists for the life of the process, and all code that touches GlobalData reads and writes the
 * same copies. Two helpers wrap the Win32 profile-file calls: GetIni reads a key and turns it into
 * an unsigned number, and PutIni writes a string value.
 */
using System;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using Application = System.Windows.Forms.Application;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace MasonryWall
{
    public static class GlobalData
    {
        // Constants for special ASCII characters
        public const short cMultiSpace = 128;
        /// <summary>
        /// The special codes run from 128 to 131, just past the 7-bit ASCII range of 0 to 127, so
        /// none of them equals an ordinary ASCII character.
        /// </summary>
        public const short cFormFeed = 129;
        public const short cNewLine = 130;
        public const short cTab = 131;

        public const short cMaxHeaders = 7;

        /// <summary>
        /// The unit-system codes are 1 to 3, so a zeroed int such as a fresh UnitsType or
        /// DefaultUnitsType matches none of them; GetIni's fallback value of 1 equals English.
        /// </summary>
        public const short English = 1;
        public const short MetricSI = 2;
        public const short MetricMKS = 3;

        // Indices of the input fields
        public const short WALL_HT = 0;
        /// <summary>
        /// The indices are consecutive from 0 (WALL_HT) to 34 (MIN_STEEL), 35 in all; C_lbldbData,
        /// C_dbData and C_LabelsUnits each have 36 slots, so every index fits with slot 35 left
        /// over. Inserting a field means renumbering every index after it.
        /// </summary>
        public const short WALL_THICK = 1;
        public const short WALL_CGS = 2;
        public const short PARAPET_HT = 3;
        public const short PARAPET_THICK = 4;
        public const short PARAPET_CGS = 5;
        public const short WALL_WIDTH = 6;
        public const short WALL_WEIGHT = 7;
        public const short FLOOR_DL = 8;
        public const short FLOOR_LL = 9;
        public const short FLOOR_ECC = 10;
        public const short ADDL_DL = 11;
        public const short ADDL_LL = 12;
        public const short ADDL_ECC = 13;
        public const short ADDL_Y2 = 14;
        public const short EFP_LOAD = 15;
        public const short EFP_X2 = 16;
        public const short Ss = 17;
        public const short VENEER_WT = 18;
        public const short FM_UNIT = 19;
        public const short FM_FLD = 20;
        public const short FB_FLD = 21;
        public const short FV_FLD = 22;
        public const short FT1_FLD = 23;
        public const short FT2_FLD = 24;
        public const short EM_FLD = 25;
        public const short MOD_RATIO = 26;
        public const short CELL_WIDTH = 27;
        public const short UNIT_LENGTH = 28;
        public const short SHELL_THICK = 29;
        public const short FUDGE_FACTOR = 30;
        public const short FY_FLD = 31;
        public const short FS_FLD = 32;
        public const short ES_FLD = 33;
        public const short MIN_STEEL = 34;



        public static bool IsFirstPage;

        public static MWallUserControl _MWallUserControl;

        public const short MAIN_WALL = 1;
        public const short PARAPET_WALL = 2;

        public static bool IsCboSiteToExecuteSelChngEvent = true;
        #region    Normal Initing for GrpPlot..
        public static string grpScreenFontFace = "Arial";
        public static string grpPrintFontFace = "Courier New";
        public static int grpScreenFontWidth = 15;
        public static int grpPrintFontWidth = 18;
        #endregion

        public static bool IsValidDataForGraphics = true;


        public static MasonryWall.MWall.GlobalEvents _GlobalEvents;
        public static MasonryWall.MWall.MWallDocument _MWallDocument;
        public static MasonryWall.MWall.Validation _Validation;
        public static MasonryWall.MWall.Unitinfo Unit;

        /// <summary>
        /// These object references start null and stay so until assigned; frmMain's close handler
        /// calls _ExceptionHandler.Dispose(), so that field must be set before the window can close
        /// without a NullReferenceException.
        /// </summary>
        public static MasonryWall.ExceptionHandler.ExceptionHandler _ExceptionHandler;
        public static MasonryWall.MWall.HardLock _HardLock;

        /// <summary>
        /// The twelve SavedLoadFactor slots match both the twelve-entry LCLF text-box array and the
        /// twelve LC…F fields below, which group as 2, 3, 3, 2 and 2 under the prefixes LC1 to LC5;
        /// those five groups line up with the five slots of iLoadComb and chkLoadComb.
        /// </summary>
        public static int[] iLoadComb = new int[5];
        public static float[] SavedLoadFactor = new float[12];

        public static bool FieldEdited;
        public static bool FileEdited;
        public static bool DesignMode;

        public static bool WallChanged;
        public static bool Solved;
        public static int UnitsType;

        public static string sTemp;
        public static string sDesign;
        public static string sMaterial;
        public static string sMortarMatl;
        public static bool bRunningBond;
        public static string sMortarType;
        public static bool bCantileverWall;
        public static string sSupportType;
        public static int iPercentFixed;
        public static float fStressIncr;
        public static bool bUserEdit;
        public static bool bP4Mcr;
        public static float fTemp;
        public static bool bDemo;
        public static bool bClearScreen;
        public static bool bOldValue;
        public static float LC1DLF;
        public static float LC1LLF;
        public static float LC2DLF;
        public static float LC2LLF;
        public static float LC2WLF;
        public static float LC3DLF;
        public static float LC3LLF;
        public static float LC3SLF;
        public static float LC4DLF;
        public static float LC4WLF;
        public static float LC5DLF;
        public static float LC5SLF;

        public static float fLCDesignAxial;
        public static float fLCDesignMom;
        public static int iBarN;

        public static bool gbExecutingInEvalTimePeriodAndNotAuthorized = false;
        public static bool BetaVersion = false;
        public static bool Demo;
        public static bool bUpdateRPanel;

        /// <summary>
        /// Material is a value type: assigning through the static field, as in GlobalData.Wall.Fm =
        /// v, changes the stored copy in place, but reading Wall into a local and changing the
        /// local leaves the static field untouched. The same holds for AreaSteel and Ast.
        /// </summary>
        public struct Material
        {
            public float Fm;
            public float Fy;
            public float Fs;
            public float Es;
            public float fb;
            public float fbAct;
            public float Fv;
            public float Em;
            public float ModRatio;
            public float Ft1;
            public float Ft2;
        }

        /// <summary>
        /// Bar stays null until an array is assigned to it, so indexing it earlier throws
        /// NullReferenceException.
        /// </summary>
        public struct BarInfo
        {
            public string Sz;
            public float Db;
            public float Ab;
        }

        public static int DefaultUnitsType;
        public static float fMaxShellThick;
        public static bool IncludesSeismic;
        public static bool bReinfWall;

        public static string[] sLoadType;

        public static float[] fWindLoad;
        public static float[] fStart;
        public static float[] fEnd;

        /// <summary>
        /// Both pairs share the values 0 and 1 and are static fields rather than const, so they are
        /// read at run time, can be reassigned, and cannot serve as case labels in a switch.
        /// </summary>
        public static short LEFT_SIDE = 0;
        public static short RIGHT_SIDE = 1;
        public static short ABOVE = 0;
        public static short BELOW = 1;

        public static bool bGroutSolid;
        public static bool bTwoReinfLayers;

        public static float fWallHt;
        public static float fWallThick;
        public static float fWallCgs;

        public static float fMinSteelRatio;
        public static float fParapetHt;
        public static float fParapetThick;
        public static float fParapetCgs;
        public static float fWallWidth;
        public static float fWallWeight;
        public static float fFloorDL;
        public static float fFloorLL;
        public static float fFloorEcc;
        public static float fAddlDL;
        public static float fAddlLL;
        public static float fAddlEcc;
        public static float fY2;
        public static float fX2;
        public static float fEFP;
        public static float fVeneerWt;
        public static string sSiteClass;
        public static float fSs;
        public static float ZoverH;
        public static string sUseGroup;
        public static string sDesignCategory;
        public static string sS1;
        public static float FmUnit;
        public static float Ip;
        public static float UserFa;
        public static string sUseSTDcombs;
        public static float fCellWidth;
        public static float fCellSpacing;
        public static float fUnitLength;
        public static float fShellThick;
        public static float fFudgeFactor;

        public static Material Wall;
        public static BarInfo[] Bar;

        public struct AreaSteel
        {
            public float Ast;
            public float MinAst;
            public float MaxAst;
            public float ReqdAst;
            public float Jay;
        }

        public static AreaSteel Ast;

        /// <summary>
        /// None of the arrays from here down to the string result tables is allocated in this
        /// class; each stays null until given a size, and any index before then throws
        /// NullReferenceException. The three-index arrays carry one more dimension than their
        /// two-index neighbours, for example LCMom beside MaxMom.
        /// </summary>
        public static float[,] MaxMom;
        public static float[,] MinMom;
        public static float[,] MaxAxial;
        public static float[,] MinAxial;
        public static float[,] MaxShr;
        public static float[, ,] LCShrU;
        public static float[,] MaxShrU;
        public static float[,] MoverV;

        public static float[,] MaxMomU;
        public static float[,] MinMomU;
        public static float[,] MaxAxialU;
        public static float[,] MinAxialU;

        public static float[, ,] LCAxial;
        public static float[, ,] LCMom;
        public static float[, ,] LCShr;
        public static float[, ,] LCAxialU;
        public static float[, ,] LCMomU;

        public static float[, ,] LCDeltaS;
        public static float[, ,] LCDeltaU;

        public static int[,] MaxSpotU;
        public static int[,] MinSpotU;
        public static int[,] MaxDeltaSpot;

        public static float[] DesignMom;
        public static float[] DesignAxial;
        public static float[] DesignShr;
        public static int[] iDesignLoadComb;
        public static int[] iShrLoadComb;
        public static float[] HbyT;

        public static float[] Fp;
        public static float[] AllDesignFv;

        public static float[,] PhiVn;

        public static float[,] Designfv;
        public static float[] DesignAe;
        public static float[,] Designfa;
        public static float[,] Designfb;
        public static float[,] DesignSpa;

        public static float[] LCd;
        public static float LCAsFurn;
        public static float LCAsMin;
        public static float LCbf;
        public static float LCAe;
        public static float LCbw;
        public static float[] LCRho;
        public static float[] LCfa;
        public static float[] LCfb;
        public static float[] Vall;
        public static float LCIg;
        public static float LCS;
        public static float[] LCFaAll;
        public static float[] LCFbAll;
        public static float[] LCFvAll;
        public static float[] LCPhiVn;

        public static string sDesignFvStr;
        public static string sDesignfbStr;
        public static string sLCName;
        public static string sLCStressIncr;
        public static string[] URSpa;

        public static bool MinSeismicNote;

        public static float[,] Axial;
        public static float[,] Mom;
        public static float[,] Shr;
        public static float[,] PAxial;
        public static float[,] PMom;
        public static float[,] PShr;
        public static float[] DLDelta;
        public static float[] LLDelta;
        public static float[] SLDelta;
        public static float[] WLDelta;

        public static string[,] Reslt1;
        public static string[,] Reslt2;
        public static string[,] Reslt1Text;
        public static string[,] Reslt2Text;
        public static string[,] LCReslt1;
        public static string[,] LCReslt2;
        public static string[,] LCReslt1Text;
        public static string[,] LCReslt2Text;

        /// <summary>
        /// Nested static class whose members are reached as GlobalData.Solve.X; PrintOption is its
        /// only member allocated here, with six flags that all start false.
        /// </summary>
        public static class Solve
        {
            public static int RebarDesignWall;
            public static int RebarDesignParapet;
            public static string[,] Result;
            public static bool[] PrintOption = new bool[6];
        }

        /// <summary>
        /// Values start at 1, so default(PrintDestination), which is 0, matches neither member.
        /// </summary>
        public enum PrintDestination
        {
            PRINTER = 1,
            DISK = 2
        }

        public static bool bSkipComboClick;
        public static int ScaledFXTPPX;
        public static int ScaledFXTPPY;

        /// <summary>
        /// Fields follow the Win32 RECT order left, top, right, bottom, and C# lays struct fields
        /// out sequentially by default, so the layout matches native code that expects that order.
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int right;
            public int bottom;
        }

        public const int BOX_RAISED = 0;
        public const int BOX_SUNKEN = 1;
        public const int BOX_SUNKENLINE = 2;
        public const int BOX_RAISEDLINE = 3;
        public const int BOX_SHADOWED = 4;
        public const int BOX_CLEARBACKGROUND = 5;
        public const int BOX_BEVELED = 6;
        public const int BOX_SUNKEN_NEWLOOK = 7;

        public const int LBL_LEFT = 0;
        public const int LBL_CENTER = 1;
        public const int LBL_RIGHT = 2;

        /// <summary>
        /// With no CharSet given, strings are marshalled as ANSI; the call returns the count of
        /// characters copied into retVal, not counting the terminating null.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString")]
        private static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// Reads a key and converts it to an unsigned number. A missing key or file copies nothing
        /// and is handled as a file not found; Convert.ToUInt32 throws FormatException for any
        /// non-numeric value.
        /// </summary>
        public static uint GetIni(string FileName, string Section, string Keyword)
        {
            // Capacity 255 matches the size passed to the native call, so a longer value comes
            // back cut to 254 characters plus its null terminator.
            StringBuilder temp = new StringBuilder(255);
            try
            {
                // The native read raises nothing for a missing file or key; it copies no
                // characters, which takes the not-found path below.
                if (GetPrivateProfileString(Section, Keyword, "", temp, 255, FileName) == 0)
                    throw new FileNotFoundException(FileName);
            }
            catch (FileNotFoundException)
            {

                // A key that exists with an empty value also copies zero characters and lands
                // here. Only the special file returns early; every other name leaves the catch and
                // continues to the conversion with an empty buffer.
                System.Windows.Forms.MessageBox.Show("File: " + FileName.ToString() + "file not found");

                // The special case matches the file QuickWall.ini in any folder. It returns 1,
                // which is the English constant.
                if (Path.GetFileName(FileName) == "QuickWall.ini")
                {
                    System.Windows.Forms.MessageBox.Show("Quick wall will load default Unit 'English'");
                    return 1;
                }

            }
            catch (Exception)
            {
                // Rethrows unchanged with the original stack trace, so behaviour matches having no
                // such catch.
                throw;
            }

            // Example: a key holding 2 copies one character and returns 2, the MetricSI code; a
            // value of -1 makes Convert.ToUInt32 throw OverflowException, as does any number above
            // uint.MaxValue.
            return Convert.ToUInt32(temp.ToString());
        }

        /// <summary>
        /// Writes Value under Section and Keyword; the native bool result is discarded, so only
        /// managed exceptions such as a failed DLL load reach the catch, which rethrows them
        /// unchanged.
        /// </summary>
        public static void PutIni(string FileName, string Section, string Keyword, string Value)
        {
            try
            {
                WritePrivateProfileString(Section, Keyword, Value, FileName);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public static bool IsFindHardLockCheck = false;
        public static string strTemp = "";
        public static int intTemp = 0;
        public static float sngTemp = 0f;

        public static int n = 0;
        public static int i = 0;
        public static int j = 0;
        public static int x = 0;
        public static int y = 0;
        public static int MsgCode = 0;
        public static string msg = "";
        public static string MinimumAs = "";
        public static string FurnishAs = "";

        /// <summary>
        /// These WPF controls are created during static-field initialization, which runs before
        /// first use of GlobalData on the thread that triggers it; WPF ties each control to its
        /// creating thread, so touching one from another thread throws InvalidOperationException.
        /// </summary>
        public static ComboBox cboSiteClass = new ComboBox();
        public static ComboBox cboUseGroup = new ComboBox();
        public static ComboBox cboS1 = new ComboBox();
        public static ComboBox cboParapetIp = new ComboBox();
        /// <summary>
        /// The control arrays hold null entries: new TextBox[5] and the like reserve slots but
        /// create no controls, so each element must be assigned before use, unlike the single
        /// controls above, which are real instances.
        /// </summary>
        public static string[] Type = new string[5];
        public static TextBox[] C_txtType = new TextBox[5];
        public static TextBox[] C_txtMagnitude = new TextBox[5];
        public static TextBox[] C_txtStart = new TextBox[5];
        public static TextBox[] C_txtEnd = new TextBox[5];
        public static Label[] C_GridCaptionLabels = new Label[9];
        public static Label[] C_GridRowLabels = new Label[5];

        public static Label[] C_lbldbData = new Label[36];
        public static TextBox[] C_dbData = new TextBox[36];
        public static Label[] C_LabelsUnits = new Label[36];



        public static RadioButton[] optSpanType = new RadioButton[2];
        public static RadioButton optPinned = new RadioButton();
        public static RadioButton optFixed = new RadioButton();
        public static RadioButton optPartiallyFixed = new RadioButton();
        public static TextBox dbPercentFixed = new TextBox();
        public static RadioButton[] optGroutSpacing = new RadioButton[2];
        public static RadioButton[] optReinfLayers = new RadioButton[2];
        public static TextBox[] LCLF = new TextBox[12];
        public static CheckBox[] chkLoadComb = new CheckBox[5];
        public static CheckBox chkStressIncr = new CheckBox();
        public static RadioButton OptBuildingCodeComb = new RadioButton();
        public static RadioButton OptUserComb = new RadioButton();
        public static RadioButton optACI = new RadioButton();
        public static RadioButton optIBCWorking = new RadioButton();
        public static RadioButton optIBCStrength = new RadioButton();
        public static CheckBox AxialMcr = new CheckBox();
        public static TextBox C_txtMaximumShellThickness = new TextBox();
        public static RadioButton[] optReinforcedType = new RadioButton[2];
        public static RadioButton[] optUpdate = new RadioButton[2];
        public static string[] GeneralData = { "", "", "" };
        public static RadioButton[] optOutputType = new RadioButton[2];
        public static ComboBox cboRebarDesign = new ComboBox();
        public static TabControl tabctrlResult = new TabControl();
        public static Label lblLoadCombSummary = new Label();
        public static Label lblWallSummary = new Label();

        /// <summary>
        /// Both property arrays have 71 slots, more than the 35 field indices; FieldsEdited holds
        /// 100 flags, all false at start.
        /// </summary>
        public static MasonryWall.MWall.TextBoxProperties.TextProperty[] _TextProperty = new MWall.TextBoxProperties.TextProperty[71];
        public static MasonryWall.MWall.TextBoxProperties.TextProperty[] _RunningTextProperty = new MWall.TextBoxProperties.TextProperty[71];
        public static bool[] FieldsEdited = new bool[100];


    }
}
