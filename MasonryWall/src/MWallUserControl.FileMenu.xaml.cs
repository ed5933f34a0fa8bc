/*
 * Handles the File menu of the masonry wall control: new, open, save, save as, close, and the
 * general data and units dialogs. A wall file holds one value per line. LoadInputFile reads those
 * lines into shared GlobalData fields and the controls GlobalData holds, and cleans each line with
 * ReplaceInvalidData. File_Save writes the same values back in the same order, wrapping strings in
 * quotes and booleans in # markers, so the two methods must always change together. Both use
 * MWallDocument.Instance.ProjectName and ProjectPath as the current file; an empty ProjectName
 * sends a save through the save dialog. After a load or a new file, the same steps run in order to
 * refresh fields, load combinations, design and geometry values and the input graphics.
 */
using Microsoft.VisualBasic;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using WinForms = System.Windows.Forms;
using MasonryWall.GUI;
using MasonryWall.Results;
using MasonryWall.MWall;
namespace MasonryWall
{
    /// <summary>
    /// Interaction logic for MWallUserControl.xaml
    /// </summary>
    public partial class MWallUserControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Reads a saved wall file, one line per value, in the order File_Save writes them. The
        /// values go into GlobalData fields and controls, and the method then rebuilds units, load
        /// factors and derived values and redraws the input graphics. Parse failures are reported
        /// in the catch and are not passed on to the caller. Fields read before the failure keep
        /// their new values.
        /// </summary>
        private void LoadInputFile(string FilePath)
        {
            // Declared outside the try so the finally block can close the file after a failure
            // part way through.
            StreamReader fileStream = null;

            try
            {

                fileStream = File.OpenText(FilePath);

                // Panel updates stay off while fields are filled one by one, and are turned back
                // on after UpdateFields, or in the finally block when the load fails.
                GlobalData.bUpdateRPanel = false;

                // The first line is the file's unit system. It is held in DefaultUnitsType and
                // copied into UnitsType further down only when it differs from the current one. A
                // blank line here throws FormatException, which the catch reports as an incorrect
                // file format.
                GlobalData.DefaultUnitsType = Convert.ToInt32(ReplaceInvalidData(fileStream.ReadLine()));

                // Exactly three general data lines are read, while File_Save writes
                // GeneralData.Length of them. The layout stays aligned only while GeneralData has
                // three entries.
                for (int i = 0; i <= 2; i++)
                    GlobalData.GeneralData[i] = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));


                GlobalData.sDesign = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                GlobalData.sMaterial = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                GlobalData.sMortarMatl = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                //Running Bond
                GlobalData.bRunningBond = Convert.ToBoolean(ReplaceInvalidData(fileStream.ReadLine()));
                GlobalData.sMortarType = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                //Cantilever 
                GlobalData.bCantileverWall = Convert.ToBoolean(ReplaceInvalidData(fileStream.ReadLine()));
                GlobalData.sSupportType = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                // iPercentFixed is written bare, with no quotes, and is read as an integer.
                GlobalData.iPercentFixed = Convert.ToInt32(ReplaceInvalidData(fileStream.ReadLine()));

                GlobalData.fStressIncr = Convert.ToSingle(ReplaceInvalidData(fileStream.ReadLine()));
                // Booleans are written as #TRUE# or #FALSE#, as with the running bond and
                // cantilever lines above. With the markers stripped, Convert.ToBoolean accepts
                // "TRUE" because it ignores case. An empty line makes it throw FormatException.
                GlobalData.bUserEdit = Convert.ToBoolean(ReplaceInvalidData(fileStream.ReadLine()));


                // Load Comb
                for (int i = 0; i <= 4; i++)
                    GlobalData.iLoadComb[i] = Convert.ToInt32(ReplaceInvalidData(fileStream.ReadLine()));


                {
                    string tempvalue;
                    // Reads the twelve saved load factors, each written in quotes. The factors are
                    // put to use further down only when sUseSTDcombs is "NO".
                    for (int i = 0; i <= 11; i++)
                    {
                        tempvalue = fileStream.ReadLine();


                        // The blank test runs on the raw line, before ReplaceInvalidData. An empty
                        // or whitespace-only line is read as 0 instead of failing the conversion.
                        if (tempvalue.Trim() == "")
                        {
                            tempvalue = "0";
                        }

                        GlobalData.SavedLoadFactor[i] = Convert.ToSingle(ReplaceInvalidData(tempvalue));

                    }

                }





                // UserFa is written bare, as a number, and is read back the same way.
                GlobalData.UserFa = Convert.ToSingle(ReplaceInvalidData(fileStream.ReadLine()));


                // Reads one line for each entry of C_dbData into the control text, with no
                // parsing. The count is the array length at load time, so it must match the length
                // used when the file was saved.
                for (int i = 0; i < GlobalData.C_dbData.Length; i++)
                    GlobalData.C_dbData[i].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));


                // An empty site class line falls back to "Class A", the same default File_Save
                // writes when the combo is empty.
                GlobalData.sTemp = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                if (GlobalData.sTemp == "")
                {
                    GlobalData.sTemp = "Class A";
                }
                // Raising this flag makes the end of the load call SetValueOfFa with the site
                // class text, after all other values are in place.
                IscboSiteClassChanged = true;

                GlobalData.cboSiteClass.Text = GlobalData.sTemp;

                GlobalData.sTemp = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                if (GlobalData.sTemp == "")
                {
                    // "I" is also the default File_Save writes for an empty use group.
                    GlobalData.sTemp = "I";
                }
                GlobalData.cboUseGroup.Text = GlobalData.sTemp;

                // This line tells the two file layouts apart. In a version 5 file it is the S1
                // choice, one of the three exact strings tested next. In an older file it is
                // already the parapet Ip value. Example: an older file with "1.0" here fails the
                // test, so S1 is set to "< 0.75 g" and "1.0" goes to cboParapetIp.
                GlobalData.sTemp = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));

                if (((GlobalData.sTemp == "< 0.75 g") | (GlobalData.sTemp == "= 0.75 g")) | (GlobalData.sTemp == "> 0.75 g"))
                {

                    GlobalData.cboS1.Text = GlobalData.sTemp;

                    GlobalData.sTemp = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                    GlobalData.cboParapetIp.Text = GlobalData.sTemp;

                    // Reads four lines, interleaved as grout spacing 0, reinforcement layers 0,
                    // grout spacing 1, reinforcement layers 1. This is the order File_Save writes
                    // them. Each line is the "True" or "False" text of an IsChecked value.
                    for (int i = 0; i <= 1; i++)
                    {
                        GlobalData.sTemp = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));


                        GlobalData.optGroutSpacing[i].IsChecked = Convert.ToBoolean(GlobalData.sTemp);


                        GlobalData.sTemp = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.optReinfLayers[i].IsChecked = Convert.ToBoolean(GlobalData.sTemp);
                    }

                    {

                        // Reads five rows of four lines each (type, magnitude, start and end) for
                        // indices 0 to 4. The values are taken as text, with no parsing.
                        GlobalData.C_txtType[0].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtMagnitude[0].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtStart[0].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtEnd[0].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));

                        GlobalData.C_txtType[1].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtMagnitude[1].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtStart[1].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtEnd[1].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));

                        GlobalData.C_txtType[2].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtMagnitude[2].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtStart[2].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtEnd[2].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));

                        GlobalData.C_txtType[3].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtMagnitude[3].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtStart[3].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtEnd[3].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));

                        GlobalData.C_txtType[4].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtMagnitude[4].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtStart[4].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtEnd[4].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                    }


                    // File_Save writes this value in uppercase, so the later test against "NO"
                    // only needs the uppercase form.
                    GlobalData.sUseSTDcombs = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));




                    GlobalData.sTemp = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                    // Only the exact text "True" turns bP4Mcr on. Any other content, including an
                    // empty line, leaves it off.
                    if (GlobalData.sTemp == "True")
                    {
                        GlobalData.bP4Mcr = true;
                    }
                    else
                    {
                        GlobalData.bP4Mcr = false;
                    }




                    GlobalData.sTemp = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));

                    // A blank reinforcement line defaults to a reinforced wall. Otherwise the
                    // matching option button is checked so the controls agree with bReinfWall.
                    if (GlobalData.sTemp.Trim() != "")
                    {
                        GlobalData.bReinfWall = Convert.ToBoolean(GlobalData.sTemp);
                        if (GlobalData.bReinfWall)
                        {
                            DC_optReinforcedWall.IsChecked = true;
                        }
                        else
                        {
                            DC_optUnreinforcedWall.IsChecked = true;
                        }

                    }
                    else
                    {
                        GlobalData.bReinfWall = true;
                        DC_optReinforcedWall.IsChecked = true;
                    }


                }

                else
                {
                    //***** Pre version 5 files ********
                    MessageBox.Show("You are opening a pre-version 5 file, S1 defaulted to < 0.75g");

                    GlobalData.cboS1.Text = "< 0.75 g";
                    GlobalData.cboParapetIp.Text = GlobalData.sTemp;
                    // These files have no P4 and reinforcement lines, so both load as blank lines
                    // do in the version 5 layout.
                    GlobalData.bP4Mcr = false;
                    GlobalData.bReinfWall = true;
                    DC_optReinforcedWall.IsChecked = true;


                    // From the grout spacing lines up to sUseSTDcombs, the older layout matches
                    // the version 5 one. It simply ends after that line.
                    for (int i = 0; i <= 1; i++)
                    {

                        GlobalData.sTemp = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));

                        GlobalData.optGroutSpacing[i].IsChecked = Convert.ToBoolean(GlobalData.sTemp);


                        GlobalData.sTemp = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.optReinfLayers[i].IsChecked = Convert.ToBoolean(GlobalData.sTemp);
                    }

                    {

                        GlobalData.C_txtType[0].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtMagnitude[0].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtStart[0].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtEnd[0].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));

                        GlobalData.C_txtType[1].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtMagnitude[1].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtStart[1].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtEnd[1].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));

                        GlobalData.C_txtType[2].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtMagnitude[2].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtStart[2].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtEnd[2].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));

                        GlobalData.C_txtType[3].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtMagnitude[3].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtStart[3].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtEnd[3].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));

                        GlobalData.C_txtType[4].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtMagnitude[4].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtStart[4].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                        GlobalData.C_txtEnd[4].Text = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));
                    }

                    GlobalData.sUseSTDcombs = Convert.ToString(ReplaceInvalidData(fileStream.ReadLine()));



                }
                // Closing here frees the file before the document is rebuilt. The finally block
                // closes it again, which has no effect on a reader that is already closed.
                fileStream.Close();


                // LoadDefaultMinMaxValues runs while UnitsType still holds the previous unit
                // system. After the switch, units, decimal formats and the wind grid are reloaded,
                // and the tabs are repainted with bClearScreen set.
                if (GlobalData.DefaultUnitsType != GlobalData.UnitsType)
                {
                    GlobalData._MWallDocument.LoadDefaultMinMaxValues();

                    GlobalData.UnitsType = GlobalData.DefaultUnitsType;
                    GlobalData._MWallDocument.LoadUnitSystem();
                    GlobalData._MWallDocument.LoadDecimalFormats();
                    GlobalData._MWallDocument.FormatWindGrid();
                    GlobalData.bClearScreen = true;
                    GlobalData._MWallDocument.PaintTabs(GlobalData.bClearScreen);
                }

                if (GlobalData.bDemo == true)
                {
                    // In demo mode, these three data fields are overwritten with fixed values
                    // after loading, whatever the file held.
                    GlobalData.C_dbData[GlobalData.WALL_HT].Text = "15";
                    GlobalData.C_dbData[GlobalData.WALL_THICK].Text = "8";
                    GlobalData.C_dbData[GlobalData.FS_FLD].Text = "18";
                }




                // gets the file name
                int pos = FilePath.LastIndexOf("\\");
                // Splits the path at the last backslash. A path ending in \Jobs\wall.mwl gives a
                // ProjectPath ending in \Jobs, with no trailing backslash, and a ProjectName of
                // wall.mwl. File_Save joins them again with a backslash. A path with no backslash
                // gives pos -1, and Substring then throws.
                MWall.MWallDocument.Instance.ProjectPath = FilePath.Substring(0, pos);
                var strFileName = FilePath.Substring(pos + 1);
                MWall.MWallDocument.Instance.ProjectName = strFileName;

                // After a load the title shows the full path; File_Save later sets it to the file
                // name alone.
                GlobalData._MWallDocument.SetWindowTitle("Masonry Wall - " + FilePath);
                GlobalData._MWallDocument.SetProjectName("Job ID:  " + GlobalData.GeneralData[0].ToString());


                // A freshly loaded file counts as unedited, so New and Open won't ask before
                // replacing it.
                GlobalData.FieldEdited = false;
                GlobalData.FileEdited = false;
                GlobalData._MWallDocument.UpdateFields();
                GlobalData.bUpdateRPanel = true;


                // With "NO", the twelve saved factors map in order onto the five combinations: 0-1
                // to LC1, 2-4 to LC2, 5-7 to LC3, 8-9 to LC4 and 10-11 to LC5. Any other value
                // hands the design and the flag text to STDLOADCOMB instead. Either way, the
                // factors are set before LoadCombinations runs below.
                if (GlobalData.sUseSTDcombs == "NO")
                {
                    GlobalData.LC1DLF = GlobalData.SavedLoadFactor[0];
                    GlobalData.LC1LLF = GlobalData.SavedLoadFactor[1];


                    GlobalData.LC2DLF = GlobalData.SavedLoadFactor[2];
                    GlobalData.LC2LLF = GlobalData.SavedLoadFactor[3];
                    GlobalData.LC2WLF = GlobalData.SavedLoadFactor[4];


                    GlobalData.LC3DLF = GlobalData.SavedLoadFactor[5];
                    GlobalData.LC3LLF = GlobalData.SavedLoadFactor[6];
                    GlobalData.LC3SLF = GlobalData.SavedLoadFactor[7];


                    GlobalData.LC4DLF = GlobalData.SavedLoadFactor[8];
                    GlobalData.LC4WLF = GlobalData.SavedLoadFactor[9];

                    GlobalData.LC5DLF = GlobalData.SavedLoadFactor[10];
                    GlobalData.LC5SLF = GlobalData.SavedLoadFactor[11];

                }

                else
                {

                    GlobalData._MWallDocument.STDLOADCOMB(GlobalData.sDesign, GlobalData.sUseSTDcombs);
                }




                // These steps run only after the fields and factors are set. They apply the
                // masonry properties from the saved user-edit flag, then load combinations, design
                // and geometry values, option button defaults, and the input graphics panel.
                SetMasonryProperties(GlobalData.bUserEdit);


                GlobalData._MWallDocument.LoadCombinations();
                SetDesignValues();
                SetGeometryValues();
                LoadDefaultOptionButtonValues();

                ShowInputGraphicsPanel(true);


                // bSkipComboClick is raised only while the rebar design list is cleared.
                GlobalData.bSkipComboClick = true;
                cboRebarDesign.Items.Clear();
                GlobalData.bSkipComboClick = false;

                // Removing the handler before adding it keeps it from being attached twice when it
                // is already attached once. Removing a handler that isn't attached does nothing.
                ST_optPartiallyFixedAtBase.Checked -= new RoutedEventHandler(ST_optPartiallyFixedAtBase_Checked);
                ST_optPartiallyFixedAtBase.Checked += new RoutedEventHandler(ST_optPartiallyFixedAtBase_Checked);

                GlobalData.IsValidDataForGraphics = true;


                // bTwoReinfLayers is true when the first reinforcement layer option is unchecked.
                // IsChecked.Value needs that option to hold true or false, not null.
                GlobalData.bTwoReinfLayers = !GlobalData.optReinfLayers[0].IsChecked.Value;


                if (IscboSiteClassChanged)
                {
                    // Runs after every other value is loaded, with the site class text in
                    // lowercase.
                    SetValueOfFa(GlobalData.cboSiteClass.Text.ToLower());
                }

                // Clears the stored previous site class text after a load, as File_New also does.
                cboSiteClassOldvalue = string.Empty;

                Graphicspanel_Input.Refresh();



            }
            catch (Exception ex)
            {

                // A failed number conversion produces this message text, and it is shown as an
                // incorrect file format. Any other error goes to the exception handler. That
                // includes a failed Convert.ToBoolean or a null line at end of file.
                if (ex.Message.ToString() == "Input string was not in a correct format.")
                {
                    MessageBox.Show("Incorrect file format", "Masonry Wall 6.1", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {

                    GlobalData._ExceptionHandler.Message(ex, true);
                }
            }
            finally
            {
                // A file that fails part way is still closed, and panel updates come back on.
                if (fileStream != null)
                    fileStream.Close();
                GlobalData.bUpdateRPanel = true;
            }
        }


        /// <summary>
        /// Resets the control to default data, asking first only when there are unsaved edits.
        /// ProjectName and ProjectPath are emptied, so the next Save goes through the save dialog,
        /// and Solved is cleared.
        /// </summary>
        private void File_New_Click(object sender, RoutedEventArgs e)
        {

            // Clear Input Form
            MessageBoxResult result;

            if (GlobalData.FileEdited)
            {
                GlobalData.msg = "Current data will be lost if not saved. Continue?";
                result = MessageBox.Show(GlobalData.msg, "Verify New File...", MessageBoxButton.YesNo, MessageBoxImage.Information);
            }
            else
            {
                result = MessageBoxResult.Yes;
            }

            if (result == MessageBoxResult.Yes)
            {
                try
                {
                    GlobalData.bUpdateRPanel = false;

                    // The four seismic selection handlers are detached while ClearData and
                    // LoadDefaultValues reset the data, so the reset does not run them. They are
                    // attached again afterwards.
                    L_cmbSiteClass.SelectionChanged -= new SelectionChangedEventHandler(L_cmbSiteClass_SelectionChanged);
                    L_txtParapetImpFactor.SelectionChanged -= new SelectionChangedEventHandler(L_txtParapetImpFactor_SelectionChanged);
                    L_cmbOneSecondSpectral.SelectionChanged -= new SelectionChangedEventHandler(L_cmbOneSecondSpectral_SelectionChanged);
                    L_cmbSeismicUseGroup.SelectionChanged -= new SelectionChangedEventHandler(L_cmbSeismicUseGroup_SelectionChanged);

                    GlobalData._MWallDocument.ClearData();
                    GlobalData._MWallDocument.LoadDefaultValues();

                    L_cmbSiteClass.SelectionChanged += new SelectionChangedEventHandler(L_cmbSiteClass_SelectionChanged);
                    L_txtParapetImpFactor.SelectionChanged += new SelectionChangedEventHandler(L_txtParapetImpFactor_SelectionChanged);
                    L_cmbOneSecondSpectral.SelectionChanged += new SelectionChangedEventHandler(L_cmbOneSecondSpectral_SelectionChanged);
                    L_cmbSeismicUseGroup.SelectionChanged += new SelectionChangedEventHandler(L_cmbSeismicUseGroup_SelectionChanged);


                    // Unlike LoadInputFile, panel updates come back on before the recalculation
                    // steps, not after UpdateFields.
                    GlobalData.bUpdateRPanel = true;
                    GlobalData._MWallDocument.LoadCombinations();
                    SetDesignValues();
                    SetGeometryValues();
                    LoadDefaultOptionButtonValues();

                    // A new file always starts as a reinforced wall, with the option button set to
                    // match.
                    GlobalData.bReinfWall = true;

                    DC_optReinforcedWall.IsChecked = true;

                    GlobalData._MWallDocument.UpdateFields();
                    ShowInputGraphicsPanel(true);


                    GlobalData.bSkipComboClick = true;
                    cboRebarDesign.Items.Clear();
                    GlobalData.bSkipComboClick = false;


                    GlobalData.FieldEdited = false;
                    GlobalData.FileEdited = false;


                    MWall.MWallDocument.Instance.ProjectName = "";
                    MWall.MWallDocument.Instance.ProjectPath = "";

                    GlobalData.Solved = false;
                }
                catch (Exception ex)
                {
                    GlobalData._ExceptionHandler.Message(ex, true);

                }
                // These two lines run whether or not the reset threw.
                cboSiteClassOldvalue = string.Empty;

                Graphicspanel_Input.Refresh();
            }
        }

        /// <summary>
        /// Calls FindHardLock before showing the open dialog. Once a file is chosen, the method
        /// asks for confirmation only when FileEdited is set, then loads the file.
        /// </summary>
        private void File_Open_Click(object sender, RoutedEventArgs e)
        {

            GlobalData._HardLock.FindHardLock();

            string filePath = "";
            string fileName = "";

            var fileDialog = new OpenFileDialog();
            fileDialog.Title = "Open Masonry Wall File";
            fileDialog.Filter = "M-Wall Files (*.mwl)|*.mwl|All Files (*.*)|*.*";
            fileDialog.FilterIndex = 1;
            fileDialog.FileName = "";
            fileDialog.DefaultExt = "mwl";

            // Open Dialog
            bool? dialogResult = fileDialog.ShowDialog();
            // GetValueOrDefault is true only when the dialog returned true, meaning the user
            // picked a file. Cancelling leaves everything unchanged.
            if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
            {

                MessageBoxResult qResult;

                if (GlobalData.FileEdited)
                {
                    GlobalData.msg = "Current data will be lost if not saved. Continue?";
                    qResult = MessageBox.Show(GlobalData.msg, "Verify File Save...", MessageBoxButton.YesNo, MessageBoxImage.Information);
                }
                else
                {
                    qResult = MessageBoxResult.Yes;
                }
                if ((qResult == MessageBoxResult.Yes))
                {

                    // Get file name
                    fileName = fileDialog.SafeFileName;

                    // Rebuilds the full path from the folder part of FileName plus SafeFileName.
                    // LoadInputFile then splits it again at the last backslash.
                    int beginIndex = fileDialog.FileName.LastIndexOf("\\");
                    filePath = fileDialog.FileName.Substring(0, beginIndex);
                    LoadInputFile((filePath + ("\\" + fileName)));


                }
            }
        }




        /// <summary>
        /// Puts a new two-element Fp array in place and has SeismicLoad fill it and fSs from the
        /// current GlobalData inputs. It then prunes the load combination list in two passes.
        /// </summary>
        public void RefreshSeismicLoad()
        {
            GlobalData.Fp = new float[2];
            AnalysisSubs.Instance.SeismicLoad(ref GlobalData.Fp, ref GlobalData.fSs, GlobalData.Ip, GlobalData.ZoverH, GlobalData.fWallWeight, GlobalData.fWallWidth, GlobalData.sUseGroup, GlobalData.sSiteClass);

            // The work array is one element longer than iLoadComb. After each pass, elements 1 to
            // n are copied down into iLoadComb 0 to n-1, and element 0 is not used. Example: with
            // five combinations the array has six elements, and slots 1-5 become iLoadComb 0-4.
            int[] NewLoadCombArray = new int[GlobalData.iLoadComb.Length + 1];
            int LoadCombNum;

            // Check to see if LC4 and LC5 still specified
            LoadCombNum = 1;
            AnalysisSubs.Instance.WeedOutLoadComb(ref NewLoadCombArray, LoadCombNum);

            for (int i = 0; i <= GlobalData.iLoadComb.Length - 1; i++)
                GlobalData.iLoadComb[i] = NewLoadCombArray[i + 1];

            LoadCombNum = 2;
            // The same array goes back in by ref for the second pass, still holding what the first
            // pass left in it.
            AnalysisSubs.Instance.WeedOutLoadComb(ref NewLoadCombArray, LoadCombNum);

            for (int i = 0; i <= GlobalData.iLoadComb.Length - 1; i++)
                GlobalData.iLoadComb[i] = NewLoadCombArray[i + 1];

        }




        /// <summary>
        /// Strips the markers File_Save puts around values by turning every quote and # into a
        /// space and trimming. Example: "Class A" in quotes becomes Class A, and #TRUE# becomes
        /// TRUE. A marker inside a value also becomes a space, so a#b becomes "a b". Null, empty
        /// and whitespace-only input all return an empty string, never null.
        /// </summary>
        private string ReplaceInvalidData(string strValue)
        {

            if (!string.IsNullOrEmpty(strValue))
            {
                strValue = strValue.Replace('"', ' ').Trim();
                strValue = strValue.Replace('#', ' ').Trim();
                return strValue;
            }
            else
            {
                return "";
            }

        }


        /// <summary>
        /// Passes the current ProjectName, which is empty after File_New, so File_Save shows the
        /// save dialog in that case. Exceptions that File_Save rethrows are reported here.
        /// </summary>
        private void File_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                File_Save(MWall.MWallDocument.Instance.ProjectName.ToString());
            }
            catch (Exception ex)
            {
                GlobalData._ExceptionHandler.Message(ex, true);
            }
        }

        /// <summary>
        /// Writes every input value as one line, in the order LoadInputFile reads them: strings
        /// quoted, booleans uppercased between # markers, numbers bare. An empty strFileName means
        /// "save as", and a dialog picks the target. A non-empty name is not used as given; the
        /// target is rebuilt from ProjectName and ProjectPath. On success, the title, project name
        /// and path are updated and the edit flags are cleared.
        /// </summary>
        public void File_Save(string strFileName)
        {

            int i;
            string strStampPath = "";
            string strFullName = "";

            try
            {
                if (strFileName.Trim().ToString() == "")
                {
                    var fileDialog = new SaveFileDialog();
                    fileDialog.Title = "Save Masonry Wall File";
                    fileDialog.Filter = "M-Wall Files (*.mwl)|*.mwl";


                    // Open Dialog
                    bool? dialogResult = fileDialog.ShowDialog();
                    if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
                    {
                        // Get file name
                        strFileName = fileDialog.SafeFileName;
                        strFullName = fileDialog.FileName;
                        // The comparison ignores case and uses the full path. Only default.qwl in
                        // the application's startup folder is refused, and the method then returns
                        // without writing.
                        if (fileDialog.FileName.ToLower() == WinForms.Application.StartupPath.ToLower() + "\\default.qwl")
                        {
                            MessageBox.Show("File not saved, please use a different file name", "Masonry Wall", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }


                        int pos = fileDialog.FileName.LastIndexOf("\\");
                        strStampPath = fileDialog.FileName.Substring(0, pos);
                    }
                    else
                    {
                        // Cancelling the dialog returns without writing or changing any state.
                        return;
                    }

                }
                else
                {
                    strFileName = MWall.MWallDocument.Instance.ProjectName.ToString();
                    strStampPath = MWall.MWallDocument.Instance.ProjectPath.ToString();
                    strFullName = strStampPath + "\\" + strFileName;
                }

                StreamWriter tw;
                // File.CreateText creates the file, or overwrites an existing file of the same
                // name.
                tw = File.CreateText(strFullName);

                // Written bare; LoadInputFile reads this value into DefaultUnitsType.
                tw.WriteLine(GlobalData.UnitsType);

                for (i = 0; i <= (GlobalData.GeneralData).Length - 1; i++)
                    tw.WriteLine('"' + GlobalData.GeneralData[i].ToString()
                        + '"');

                tw.WriteLine('"' + GlobalData.sDesign.ToString() + '"');
                tw.WriteLine('"' + GlobalData.sMaterial.ToString() + '"');
                tw.WriteLine('"' + GlobalData.sMortarMatl.ToString() + '"');
                // Running Bond
                tw.WriteLine('#' + GlobalData.bRunningBond.ToString().ToUpper() + '#');
                tw.WriteLine('"' + GlobalData.sMortarType.ToString() + '"');
                // Cantilever option
                tw.WriteLine('#' + GlobalData.bCantileverWall.ToString().ToUpper() + '#');
                tw.WriteLine('"' + GlobalData.sSupportType.ToString() + '"');
                tw.WriteLine(GlobalData.iPercentFixed);

                tw.WriteLine(GlobalData.fStressIncr);
                tw.WriteLine('#' + GlobalData.bUserEdit.ToString().ToUpper() + '#');

                // Load Comb
                for (i = 0; i <= 4; i++)
                    tw.WriteLine(GlobalData.iLoadComb[i]);

                // Saved Factors
                for (i = 0; i <= 11; i++)
                    tw.WriteLine('"' + GlobalData.SavedLoadFactor[i].ToString() + '"');


                tw.WriteLine(GlobalData.UserFa);

                for (i = 0; i < GlobalData.C_dbData.Length; i++)
                    tw.WriteLine('"' + GlobalData.C_dbData[i].Text + '"');

                // When a combo is empty, the default the loader also falls back to is written:
                // "Class A", "I" or "< 0.75 g". For the parapet value the default is "1.0".
                // Writing the S1 default also means the file is read back as the version 5 layout.
                GlobalData.sTemp = GlobalData.cboSiteClass.Text;
                if (GlobalData.sTemp == "")
                {
                    tw.WriteLine('"' + "Class A" + '"');
                }
                else
                {
                    tw.WriteLine('"' + GlobalData.sTemp + '"');
                }

                GlobalData.sTemp = GlobalData.cboUseGroup.Text;
                if (GlobalData.sTemp == "")
                {
                    tw.WriteLine('"' + "I" + '"');
                }
                else
                {
                    tw.WriteLine('"' + GlobalData.sTemp + '"');
                }


                GlobalData.sTemp = GlobalData.cboS1.Text;
                if (GlobalData.sTemp == "")
                {
                    tw.WriteLine('"' + "< 0.75 g" + '"');
                }
                else
                {
                    tw.WriteLine('"' + GlobalData.sTemp + '"');
                }

                GlobalData.sTemp = GlobalData.cboParapetIp.Text;
                if (GlobalData.sTemp == "")
                {
                    tw.WriteLine('"' + "1.0" + '"');
                }
                else
                {
                    tw.WriteLine('"' + GlobalData.sTemp + '"');
                }

                // Writes the option states interleaved: grout spacing then reinforcement layers,
                // for index 0 and then index 1. This matches the read loop.
                for (i = 0; i <= 1; i++)
                {

                    GlobalData.sTemp = Convert.ToString(GlobalData.optGroutSpacing[i].IsChecked);
                    tw.WriteLine('"' + GlobalData.sTemp + '"');

                    GlobalData.sTemp = Convert.ToString(GlobalData.optReinfLayers[i].IsChecked);
                    tw.WriteLine('"' + GlobalData.sTemp + '"');
                }


                // Writes twenty lines, type, magnitude, start and end for rows 0 to 4, in the
                // order they are read back.
                tw.WriteLine('"' + GlobalData.C_txtType[0].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtMagnitude[0].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtStart[0].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtEnd[0].Text + '"');

                tw.WriteLine('"' + GlobalData.C_txtType[1].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtMagnitude[1].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtStart[1].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtEnd[1].Text + '"');


                tw.WriteLine('"' + GlobalData.C_txtType[2].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtMagnitude[2].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtStart[2].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtEnd[2].Text + '"');


                tw.WriteLine('"' + GlobalData.C_txtType[3].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtMagnitude[3].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtStart[3].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtEnd[3].Text + '"');


                tw.WriteLine('"' + GlobalData.C_txtType[4].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtMagnitude[4].Text + '"');

                tw.WriteLine('"' + GlobalData.C_txtStart[4].Text + '"');
                tw.WriteLine('"' + GlobalData.C_txtEnd[4].Text + '"');



                // Uppercased so that LoadInputFile's test against "NO" matches whatever case the
                // value holds in memory.
                tw.WriteLine('"' + GlobalData.sUseSTDcombs.ToString().ToUpper() + '"');


                // Convert.ToString gives "True" or "False", and "True" is the exact text
                // LoadInputFile checks for.
                GlobalData.sTemp = Convert.ToString(GlobalData.bP4Mcr);
                tw.WriteLine('"' + GlobalData.sTemp + '"');


                // Wall Reinforced vs. Unreinforced
                tw.WriteLine('#' + GlobalData.bReinfWall.ToString().ToUpper() + '#');


                // The writer is closed before the title and project fields change. A write that
                // throws earlier leaves those fields as they were.
                tw.Close();

                // Here the title shows the file name alone, while LoadInputFile shows the full
                // path.
                GlobalData._MWallDocument.SetWindowTitle("Masonry Wall - " + strFileName);
                MWall.MWallDocument.Instance.ProjectName = strFileName;
                MWall.MWallDocument.Instance.ProjectPath = strStampPath;
                GlobalData.FieldEdited = false;
                GlobalData.FileEdited = false;
                GlobalData.bUpdateRPanel = true;
            }
            catch (Exception)
            {
                // Rethrowing keeps the original stack trace, and the click handlers that call this
                // method report the error.
                throw;
            }

        }
        /// <summary>
        /// Passing an empty name forces the save dialog even when the project already has a name.
        /// </summary>
        private void File_SaveAs_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                File_Save("");
            }
            catch (Exception ex)
            {
                GlobalData._ExceptionHandler.Message(ex, true);
            }

        }
        private void File_Close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Walks up the parent chain (TabItem, TabControl, DockPanel, Grid) to the hosting
                // Window. If any step is a different type, the cast gives null, the next Parent
                // access throws, and the catch reports it instead of closing.
                var window = ((((this.Parent as TabItem).Parent as TabControl).Parent as DockPanel).Parent as Grid).Parent as Window;

                window.Close();
            }
            catch (Exception ex)
            {

                GlobalData._ExceptionHandler.Message(ex, true);
            }
        }


        private void GeneralData_Click(object sender, RoutedEventArgs e)
        {
            // Shows the general data dialog modally, owned by the main window, and refreshes the
            // Job ID label from GeneralData[0] once it closes. Dispose runs after the catch, so it
            // runs even when the dialog throws.
            var _winGeneral = new winGeneral();
            _winGeneral.Owner = System.Windows.Application.Current.MainWindow;
            try
            {
                _winGeneral.ShowDialog();
                GlobalData._MWallDocument.SetProjectName("Job ID:  " + GlobalData.GeneralData[0].ToString());
            }
            catch (Exception ex)
            {

                GlobalData._ExceptionHandler.Message(ex, true);
            }

            _winGeneral.Dispose();
            _winGeneral = null;
        }



        private void Units_Click(object sender, RoutedEventArgs e)
        {
            // Shows the units dialog modally, owned by the main window, and disposes it afterwards
            // even when it throws. Nothing else is refreshed here once it closes.
            var _winUnits = new winUnits();
            _winUnits.Owner = System.Windows.Application.Current.MainWindow;
            try
            {
                _winUnits.ShowDialog();
            }
            catch (Exception ex)
            {

                GlobalData._ExceptionHandler.Message(ex, true);
            }

            _winUnits.Dispose();
            _winUnits = null;
        }
    }

}
