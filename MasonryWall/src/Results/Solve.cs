/*
 * Runs a masonry wall design and publishes its results through GlobalData's static fields and UI
 * controls. MainSolve refreshes and converts the input, validates it, runs the analysis, then
 * calls the design routine chosen by GlobalData.sDesign and the reinforced-wall flag. It makes one
 * pass, or two when a parapet height is set, and stops at the first nonzero warning code. A zero
 * code leads to ShowSummaryResults, which sets up the result tabs, the caption and the rebar list,
 * then formats the summary and calls ShowDetailResults for one bar and load case; a nonzero code
 * selects an error message box.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MasonryWall.Results
{
    public class Solve
    {
        //  PROGRAM : MAIN_SOLVE_MOD
        //
        //  PROGRAM DESCRIPTION:  This program is the main solver of the design.

        /////////////////////////////////////////////////////////

        #region Singleton Implementation
        private static Solve instance = null;
        /// <summary>
        /// Private so that the lazily created Instance is the only way to get a Solve.
        /// </summary>
        private Solve() { }
        /// <summary>
        /// Created on first access and reused until Dispose clears the field, after which the next
        /// access builds a new one.
        /// </summary>
        public static Solve Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Solve();
                }
                return instance;
            }
        }
        #endregion

        /////////////////////////////////////////////////////////

        #region MainSolve

        public void MainSolve(bool bReinfWall)
        {
            bool TestOk = false;
            int bWarn = 0;
            int rTimes = 0;
            string msg = "";
            int i = 0;

            // When the user has edited the data, the masonry refresh is skipped and ConvertInput
            // works from the current values.
            if (!GlobalData.bUserEdit)
            {
                GlobalData._MWallDocument.UpdateMasonry();
            }
            GlobalData._MWallDocument.ConvertInput();

            // TestOk starts false and comes back through the ref argument; unless it is true the
            // method returns before any analysis, so no message box is shown and Solved is left
            // unchanged.
            AnalysisSubs.Instance.TestInput(ref TestOk, bReinfWall, true);

            if (!TestOk) return;                                      // Exit if not able to meet input specifications
            AnalysisSubs.Instance.MainAnalysisSub();             // main part in SUB_ANALYSIS

            bWarn = 0;
            // One pass covers the main wall; a positive parapet height adds a second pass, and
            // each loop index (1, then 2) is passed on to the design routine.
            if (GlobalData.fParapetHt > 0) rTimes = 2; else rTimes = 1;

            // The solid-grout flag is read from the second grout-spacing option after the analysis
            // and before any design routine runs.
            if (GlobalData.optGroutSpacing[1].IsChecked == true) GlobalData.bGroutSolid = true; else GlobalData.bGroutSolid = false;

            // For any other sDesign value no design routine runs, bWarn stays 0, and the summary
            // is shown and the design is marked solved.
            switch (GlobalData.sDesign)
            {
                // The strength method only handles reinforced walls; an unreinforced wall is given
                // code 5 at once, without calling a design routine.
                case "IBC-S":
                    if (bReinfWall)
                    {
                        for (i = 1; i <= rTimes; i++)
                        {
                            IbcStrength.Instance.DesignUBCS(ref bWarn, i);    // IBC-2000 Strength Design Method See EQN 21-37
                            // Breaking on the first failure means that when the main wall fails,
                            // the parapet pass never runs and its code cannot overwrite the main
                            // wall's.
                            if (bWarn > 0) break;
                        }
                    }
                    else
                    {
                        bWarn = 5;
                    }
                    break;
                case "IBC-W":
                case "ACI":
                    for (i = 1; i <= rTimes; i++)
                    {
                        if (bReinfWall)
                        {
                            // The loop counter is passed by ref here, so this routine can change i
                            // and with it the number of passes that remain.
                            ACIWall.Instance.DesignLMDiagram(ref bWarn, ref i);    // IBC or ACI Design Method (Allowable Stress Design Method) See EQN 21-32
                        }
                        else
                        {
                            UnReinfWall.Instance.DesignUnReinf(ref bWarn, i);    // IBC or ACI Design Method (Allowable Stress Design Method) See EQN 21-32
                        }
                        if (bWarn > 0) break;
                    }
                    break;
            }

            //  If bWarn = 0, that means the design passed and there are no errors.
            if (bWarn == 0)
            {
                // The summary always opens on wall type 1, whatever number of passes ran.
                ShowSummaryResults(1, ref bReinfWall, ref bWarn);  // Display results
            }

            // Codes 1 to 9 each show one message and leave Solved and FileEdited as they were; any
            // other value, including 0, takes the default branch and marks the design solved.
            switch (bWarn)
            {
                case 1:
                    msg = "Design cannot be completed.  Actual wall compressive stess ";
                    msg += "exceeds allowable compressive stress (fa > Fa).";
                    MessageBox.Show(msg, "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    break;
                case 2:
                    msg = "Design cannot be completed.  Wall failed in flexure or required area of steel ";
                    msg += "exceeds max. allowable area of steel. ";
                    msg += "Refer to IBC Section 2108.9.2.13 for Maximum Reinforcement.";
                    MessageBox.Show(msg, "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    break;
                case 3:
                    msg = "Design cannot be completed.  Wall failed in shear.";
                    MessageBox.Show(msg, "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    break;
                case 4:
                    msg = "Design cannot be completed.  Wall deflection under service loads ";
                    msg += "exceeds maximum allowable deflection (Delta Service > .007h). ";
                    msg += "Refer to IBC Section 2108.9.4.6";
                    MessageBox.Show(msg, "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    break;
                case 5:
                    msg = "Unreinforced walls cannot be designed with the IBC 2000 Strength method; ";
                    msg += "please choose Reinforced Wall from the Design Tab. ";
                    MessageBox.Show(msg, "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    break;
                case 6:
                    msg = "Design cannot be completed.  Actual wall compressive stess ";
                    msg += "exceeds axial limit stress (fa > 0.05 f'm)  AND  wall slenderness, h' / t > 30. ";
                    msg += "Refer to UBC Section 2108.9.4.5";
                    MessageBox.Show(msg, "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    break;
                case 7:
                    msg = "Design cannot be completed.  Actual wall compressive stess ";
                    msg += "exceeds axial limit stress (fa > 0.2f'm) ";
                    msg += "Refer to UBC Section 2108.9.4.5";
                    MessageBox.Show(msg, "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    break;
                case 8:
                    msg = "Design cannot be completed. ";
                    msg += "Try increasing block size or using solid grout.";
                    MessageBox.Show(msg, "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    break;
                case 9:
                    msg = "Design cannot be completed. ";
                    msg += "Block size too small for loads.";
                    MessageBox.Show(msg, "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    break;
                default:
                    GlobalData.Solved = true;
                    GlobalData.FileEdited = false;
                    break;
            }
        }
        #endregion

        //------------------------------------------------------------------
        #region ShowSummaryResults
        //PROGRAM : ShowSummaryResult_sub
        //
        //PROGRAM DESCRIPTION: The program fills the result
        //result array with the sustained load results of the resolved reinforcing.
        //  it also determines the design capasities of the masonry wall.
        public void ShowSummaryResults(int WType, ref bool bReinfWall, ref int iExitCode)
        {
            // Every call reallocates the result arrays at fixed sizes, so results from an earlier
            // solve are dropped before the new ones are formatted.
            GlobalData.Reslt1 = new string[9, 2];
            GlobalData.Reslt2 = new string[7, 6];
            GlobalData.Reslt1Text = new string[9, 4];
            GlobalData.Reslt2Text = new string[2, 8];
            //
            GlobalData.LCReslt1 = new string[11, 7];
            // ShowDetailResults allocates the four LC arrays again, with LCReslt2 and LCReslt2Text
            // one row larger, so these allocations are replaced before this method returns.
            GlobalData.LCReslt2 = new string[6, 2];
            GlobalData.LCReslt1Text = new string[2, 12];
            GlobalData.LCReslt2Text = new string[6, 4];

            int i = 0;

            // Tab 6 is enabled only for a reinforced wall under IBC-W or ACI; the strength method
            // and unreinforced walls both disable it.
            if (bReinfWall == true)
            {
                if ((GlobalData.sDesign == "IBC-W") || (GlobalData.sDesign == "ACI"))
                {
                    if (GlobalData.tabctrlResult.Items[6] is TabItem tabItem0)
                    {
                        tabItem0.IsEnabled = true;
                    }
                }
                else
                {
                    if (GlobalData.tabctrlResult.Items[6] is TabItem tabItem1)
                    {
                        tabItem1.IsEnabled = false;
                    }
                }
            }
            else
            {
                if (GlobalData.tabctrlResult.Items[6] is TabItem tabItem0)
                {
                    tabItem0.IsEnabled = false;
                }
            }

            GlobalData.tabctrlResult.TabIndex = 0;

            // Load combination i controls tab i + 1, so a value of 1 at iLoadComb[0] enables tab
            // 1, and any other value disables it.
            for (i = 0; i <= GlobalData.iLoadComb.GetUpperBound(0); i++)
            {
                if (GlobalData.iLoadComb[i] == 1)
                {
                    if (GlobalData.tabctrlResult.Items[i + 1] is TabItem tabItem0)
                    {
                        tabItem0.IsEnabled = true;
                    }
                }
                else
                {
                    if (GlobalData.tabctrlResult.Items[i + 1] is TabItem tabItem1)
                    {
                        tabItem1.IsEnabled = false;
                    }
                }
            }

            // The checks below only disable tabs and run after the load-combination loop, so they
            // override it; for example, tab 3, enabled when iLoadComb[2] is 1, is disabled again
            // when Fp for this wall type is 0. WType 1 reads Fp[0].
            if (GlobalData.Fp[WType - 1] == 0)
            {
                if (GlobalData.tabctrlResult.Items[3] is TabItem tabItem3_0)
                {
                    tabItem3_0.IsEnabled = false;
                }
                if (GlobalData.tabctrlResult.Items[5] is TabItem tabItem5_0)
                {
                    tabItem5_0.IsEnabled = false;
                }
            }

            // An upper bound of 0 means fWindLoad holds a single element; in that case tabs 2 and
            // 4 are disabled.
            if (GlobalData.fWindLoad.GetUpperBound(0) == 0)
            {
                if (GlobalData.tabctrlResult.Items[2] is TabItem tabItem2_0)
                {
                    tabItem2_0.IsEnabled = false;
                }
                if (GlobalData.tabctrlResult.Items[4] is TabItem tabItem4_0)
                {
                    tabItem4_0.IsEnabled = false;
                }
            }

            // Without seismic loads, tabs 3 and 5 are disabled even when Fp is nonzero.
            if (GlobalData.IncludesSeismic == false)
            {
                if (GlobalData.tabctrlResult.Items[3] is TabItem tabItem3_0)
                {
                    tabItem3_0.IsEnabled = false;
                }
                if (GlobalData.tabctrlResult.Items[5] is TabItem tabItem5_0)
                {
                    tabItem5_0.IsEnabled = false;
                }
            }

            ChangeLblCaption(WType);

            // The rebar list is rebuilt before formatting, and bSkipComboClick is set for the
            // length of the rebuild.
            UpdateRebarList(ref GlobalData.cboRebarDesign, ref WType, ref bReinfWall);

            switch (GlobalData.sDesign)
            {
                case "IBC-S":
                    IbcStrength.Instance.FormatSummaryUBCS(WType, ref GlobalData.Reslt1, ref GlobalData.Reslt1Text, ref GlobalData.Reslt2, ref GlobalData.Reslt2Text);
                    break;
                case "IBC-W":
                case "ACI":
                    if (bReinfWall)
                        ACIWall.Instance.FormatSummaryLMDiag(WType, ref GlobalData.Reslt1, ref GlobalData.Reslt1Text, ref GlobalData.Reslt2, ref GlobalData.Reslt2Text);
                    else
                        UnReinfWall.Instance.FormatSummaryUnReinf(WType, ref GlobalData.Reslt1, ref GlobalData.Reslt1Text, ref GlobalData.Reslt2, ref GlobalData.Reslt2Text);
                    break;
            }

            // The detail view starts at load case 1 and the first bar, which maps to row 0 of
            // DesignSpa.
            int iLoadCase = 1;
            int iBarN = 1;

            // iExitCode is passed by value, so anything ShowDetailResults assigns to it does not
            // reach the caller's bWarn.
            ShowDetailResults(WType, iLoadCase, iBarN, bReinfWall, iExitCode);
            if (iExitCode > 0) return;
        }
        #endregion

        //------------------------------------------------------------------
        #region ShowDetailResults

        //PROGRAM : ShowDetailResults_sub
        //
        //PROGRAM DESCRIPTION: function of this program is to recalculate all the load combinations
        //for a given bar, and fill the result data to help the user see where, what and why the
        // reinforcing has been chosen.
        public void ShowDetailResults(int WType, int iLoadCase, int iBarN, bool bReinfWall, int iExitCode)
        {
            // These sizes differ from the ones in ShowSummaryResults; the Format routines below
            // fill these arrays.
            GlobalData.LCReslt1 = new string[11, 7];
            GlobalData.LCReslt1Text = new string[2, 12];
            GlobalData.LCReslt2 = new string[7, 2];
            GlobalData.LCReslt2Text = new string[7, 4];

            iExitCode = 0;  // Begin

            ChangeLblCaption(WType);

            UpdateRebarList(ref GlobalData.cboRebarDesign, ref WType, ref bReinfWall);

            iExitCode = 0;

            // The first switch recalculates the load combinations for bar iBarN, and the second
            // formats load case iLoadCase; both choose the same routine family from sDesign and
            // bReinfWall, and the calculation runs before the formatting.
            switch (GlobalData.sDesign)
            {
                case "IBC-S":
                    IbcStrength.Instance.LCDesignUBCS(iBarN, WType);
                    break;
                case "IBC-W":
                case "ACI":
                    if (bReinfWall)
                        ACIWall.Instance.LCDesignLMDiag(iBarN, WType);
                    else
                        UnReinfWall.Instance.LCDesignUnReinf(iBarN, WType);
                    break;
            }

            switch (GlobalData.sDesign)
            {
                case "IBC-S":
                    IbcStrength.Instance.FormatDetailUBCS(WType, iLoadCase, ref GlobalData.LCReslt1, ref GlobalData.LCReslt1Text, ref GlobalData.LCReslt2, ref GlobalData.LCReslt2Text);
                    break;
                case "IBC-W":
                case "ACI":
                    if (bReinfWall)
                        ACIWall.Instance.FormatDetailLMDiag(WType, iLoadCase, ref GlobalData.LCReslt1, ref GlobalData.LCReslt1Text, ref GlobalData.LCReslt2, ref GlobalData.LCReslt2Text);
                    else
                        UnReinfWall.Instance.FormatDetailUnReinf(WType, iLoadCase, ref GlobalData.LCReslt1, ref GlobalData.LCReslt1Text, ref GlobalData.LCReslt2, ref GlobalData.LCReslt2Text);
                    break;
            }

            GlobalData.lblLoadCombSummary.Content = GlobalData.sLCName;

            // This check reads GlobalData.bReinfWall rather than the bReinfWall argument; when it
            // is false, FurnishAs and MinimumAs keep their earlier values and are still written
            // into LCReslt2 below.
            if (GlobalData.bReinfWall)
            {
                // A bar with no positive design spacing for this wall type shows "N/A   " in place
                // of a furnished area.
                if (GlobalData.DesignSpa[iBarN - 1, WType - 1] > 0)
                {
                    // The area is scaled by the square of Unit.Inc, the same factor the rebar list
                    // applies to spacing lengths, because an area has two length dimensions.
                    GlobalData.FurnishAs = GlobalData._MWallDocument.Format3(GlobalData.LCAsFurn * Math.Pow(GlobalData.Unit.Inc, 2), GlobalData.Unit.AsFFmt);
                }
                else
                {
                    GlobalData.FurnishAs = "N/A   ";
                }

                GlobalData.MinimumAs = GlobalData._MWallDocument.Format3(GlobalData.LCAsMin * Math.Pow(GlobalData.Unit.Inc, 2), GlobalData.Unit.AsFFmt);
            }

            // Row 0 holds two label and unit pairs: text columns 0 and 1 belong to value column 0
            // (As), and text columns 2 and 3 belong to value column 1 (As min.).
            GlobalData.LCReslt2Text[0, 0] = "As";
            GlobalData.LCReslt2[0, 0] = GlobalData.FurnishAs;
            GlobalData.LCReslt2Text[0, 2] = "As min.";
            GlobalData.LCReslt2[0, 1] = GlobalData.MinimumAs;

            // Any unit setting other than English gets the mm² labels.
            if (GlobalData.UnitsType == GlobalData.English)
            {
                GlobalData.LCReslt2Text[0, 1] = " in.^2";
                GlobalData.LCReslt2Text[0, 3] = " in.^2";
            }
            else
            {
                GlobalData.LCReslt2Text[0, 1] = " mm²";
                GlobalData.LCReslt2Text[0, 3] = " mm²";
            }
        }
        #endregion

        //------------------------------------------------------------------
        #region ChangeLblCaption

        //PROGRAM : ChangeLblCaption_sub
        //
        //PROGRAM DESCRIPTION: Renames the frame in the Summary tab with the associated label.
        public void ChangeLblCaption(int WType)
        {
            // Any WType other than MAIN_WALL, not just the value 2, gets the parapet caption.
            if (WType == GlobalData.MAIN_WALL)
            {
                GlobalData.lblWallSummary.Content = "MAIN WALL RESULTS:";
            }
            else
            {
                GlobalData.lblWallSummary.Content = "PARAPET WALL RESULTS:";
            }
        }
        #endregion

        //------------------------------------------------------------------
        #region UpdateRebarList

        public void UpdateRebarList(ref ComboBox Combo, ref int WType, ref bool bReinfWall)
        {
            int i = 0;
            int Restore = 0;

            // The flag stays set while the list is cleared and its selection restored, so code
            // that checks it can tell these changes apart from user clicks; it is reset at the
            // end.
            GlobalData.bSkipComboClick = true;

            // The index is saved before Clear, because clearing the items resets the selection.
            Restore = Combo.SelectedIndex;

            Combo.Items.Clear();

            if (bReinfWall)
            {
                // Only bars with a positive spacing for this wall type are listed, so list
                // positions need not match positions in Bar. The spacing is rounded to an integer
                // before scaling, so a spacing of 15.7 with Inc 1 gives "@16" followed by IncStr
                // and " o.c.".
                for (i = 0; i < GlobalData.Bar.Length; i++)
                {
                    if (GlobalData.DesignSpa[i, WType - 1] > 0)
                    {
                        Combo.Items.Add(GlobalData.Bar[i].Sz + " @" + (Convert.ToInt32(GlobalData.DesignSpa[i, WType - 1]) * GlobalData.Unit.Inc).ToString() + GlobalData.Unit.IncStr + " o.c.");
                    }
                }
            }
            else
            {
                // For Unreinforced Walls!!!
                for (i = 0; i < GlobalData.URSpa.Length; i++)
                {
                    // The unreinforced list has one entry for each URSpa element, with the spacing
                    // value inserted unscaled.
                    Combo.Items.Add("Grouted Cells @ " + GlobalData.URSpa[i] + " o.c.");
                }
            }

            // An empty list is left with no selection; a saved index of -1 selects the first
            // entry; otherwise the old position is reused, which may point at a different bar if
            // the list has changed.
            if (Combo.Items.Count > 0)
            {
                if (Restore == -1)
                {
                    Combo.SelectedIndex = 0;
                }
                else
                {
                    Combo.SelectedIndex = Restore;
                }
            }

            GlobalData.bSkipComboClick = false;
        }

        #endregion

        //---------------------------------------------
        #region Dispose
        public void Dispose()
        {
            // Only IbcStrength is disposed here; clearing instance makes the next Instance access
            // create a fresh Solve.
            IbcStrength.Instance.Dispose();
            instance = null;
        }
        #endregion
    }
}
