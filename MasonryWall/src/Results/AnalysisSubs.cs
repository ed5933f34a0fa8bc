/*
 * Checks the wall input held in GlobalData, then analyses a masonry wall and an optional parapet
 * under vertical and lateral loads, reducing the results to load combinations and minimum-steel
 * text. MainAnalysisSub drives the work: SeismicLoad fills Fp, then the parapet is solved first as
 * a base-fixed cantilever so its base seismic and wind moments can feed the wall. The wall is then
 * solved as a cantilever or as a span, deflections are found for IBC-S, and MakeLoadComb writes
 * the combination and extreme arrays into GlobalData. Methods pass results through GlobalData
 * arrays and through private fields of the one shared instance, so FixedEndMoment must precede
 * WallShr, and WallShr must precede WallMoment. In the Mom and Shr arrays row 10 (row 40 for wall
 * moments) is the base and row 0 lies near the top. Columns 0 to 6 hold floor dead, floor live,
 * additional dead, additional live, fluid pressure, seismic and entered lateral-load effects.
 */
using System;
using System.Windows;
using System.Linq;
using Microsoft.VisualBasic;

namespace MasonryWall.Results
{
    /// <summary>
    /// Keeps no input of its own: every method reads GlobalData, and only the reaction and
    /// fixed-end fields below carry state from one step of an analysis to the next.
    /// </summary>
    public class AnalysisSubs
    {
        /// <summary>
        /// Base reactions of the spanning wall for the entered lateral loads and for seismic load.
        /// WallShr sets them and WallMoment uses them as the starting shear of its wind and seismic
        /// moment profiles. They keep their last values between analyses.
        /// </summary>
        private float fWLShrAtBot2;
        private float fSLShrAtBot2;

        /// <summary>
        /// Base fixed-end moments, already scaled by iPercentFixed/100. FixedEndMoment writes them
        /// when the support is not "Pinned", and WallShr and WallMoment read them only in their
        /// non-pinned branches. WallTheta also rewrites fEFPFixed, without the percentage, during
        /// CalcDelta; by then WallMoment has already used it.
        /// </summary>
        private float fFloorDLFixed;
        private float fFloorLLFixed;
        private float fAddlDLFixed;
        private float fAddlLLFixed;
        private float fEFPFixed;
        private float fSLFixed;
        private float fWLFixed;

        /// <summary>
        /// Created lazily on the first read of Instance. Every caller then shares this one object
        /// and, with it, the reaction and fixed-end fields above.
        /// </summary>
        private static AnalysisSubs instance;
        /// <summary>
        /// Private, so Instance is the only way to obtain the object.
        /// </summary>
        private AnalysisSubs() { }
        public static AnalysisSubs Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AnalysisSubs();
                }
                return instance;
            }
        }

        /// <summary>
        /// Runs every input check against GlobalData and reports through bGoodInput, which starts
        /// true and is cleared by any failed error check. Each failing check overwrites ErrorNote,
        /// and each warning overwrites msg, so a dialog shows only the last failing check's text.
        /// With ShowPopup the warning is shown first, then the error, and the method returns early
        /// on bad input. Without ShowPopup no dialogs appear and the final at-least-one-load check
        /// still runs. bReinfWall turns on the steel-depth checks.
        /// </summary>
        public void TestInput(ref bool bGoodInput, bool bReinfWall, bool ShowPopup)
        {
            bool isWarning = false;
            string msg = "";
            string ErrorNote = "";
            int i = 0;

            bGoodInput = true;
            isWarning = false;

            float temp;
            // Actual wall thickness: the nominal fWallThick less fFudgeFactor. The Category C
            // minimum steel ratio near the end divides by it.
            temp = GlobalData.fWallThick - GlobalData.fFudgeFactor;

            // check for valid thickness
            if (GlobalData.sMaterial != "Brick")
            {
                // Brick skips the nominal-size checks. A failure here sets the warning flag and
                // also clears bGoodInput, so a non-nominal size blocks the analysis as well as
                // raising the warning.
                if (GlobalData.UnitsType == GlobalData.English) // Inch-Pound
                {
                    // Convert.ToInt32 rounds to the nearest whole number, with halves going to the
                    // even neighbour. Any thickness from 7.5 through 8.5 therefore counts as the
                    // nominal 8, while 9 falls to the default and is rejected.
                    switch (Convert.ToInt32(GlobalData.fWallThick))
                    {
                        case 4:
                            break;
                        case 6:
                            break;
                        case 8:
                            break;
                        case 10:
                            break;
                        case 12:
                            break;
                        case 16:
                            break;
                        default:
                            isWarning = true;
                            msg = "Wall Thickness should be a nominal block thickness for hollow\n";
                            msg += "core masonry design.  (4, 6, 8, 10, 12, and 16 inches)\n\n";
                            msg += "Please edit Wall Thickness from the " + Strings.Chr(34) + "Wall Data" + Strings.Chr(34) + " Tab";
                            bGoodInput = false;
                            break;
                    }
                    // The parapet thickness is checked only when a parapet height is entered. A
                    // failure here replaces the wall-thickness text in msg.
                    if (GlobalData.fParapetHt > 0)
                    {
                        switch (Convert.ToInt32(GlobalData.fParapetThick))
                        {
                            case 4:
                                break;
                            case 6:
                                break;
                            case 8:
                                break;
                            case 10:
                                break;
                            case 12:
                                break;
                            case 16:
                                break;
                            default:
                                isWarning = true;
                                msg = "Wall Thickness should be a nominal block thickness for hollow\n";
                                msg += "core masonry design.  (4, 6, 8, 10, 12, and 16 inches)\n\n";
                                msg += "Please edit Parapet Thickness from the " + Strings.Chr(34) + "Wall Data" + Strings.Chr(34) + " Tab";
                                bGoodInput = false;
                                break;
                        }
                    }
                }
                else
                {
                    // Unit.Inc scales the stored thickness to the display unit before rounding, so
                    // in metric the scaled, rounded value must land exactly on one of these
                    // millimetre sizes.
                    switch (Convert.ToInt32(GlobalData.fWallThick * GlobalData.Unit.Inc))
                    {
                        case 100: break;
                        case 150: break;
                        case 200: break;
                        case 250: break;
                        case 300: break;
                        case 400: break;
                        default:
                            isWarning = true;
                            msg = "Wall Thickness should be a nominal block thickness for hollow\n";
                            msg += "core masonry design.  (100, 150, 200, 250, 300, and 400 mm)\n\n";
                            msg += "Please edit Wall Thickness from the " + Strings.Chr(34) + "Wall Data" + Strings.Chr(34) + " Tab";
                            bGoodInput = false;
                            break;
                    }
                    if (GlobalData.fParapetHt > 0)
                    {
                        switch (Convert.ToInt32(GlobalData.fParapetThick * GlobalData.Unit.Inc))
                        {
                            case 100: break;
                            case 150: break;
                            case 200: break;
                            case 250: break;
                            case 300: break;
                            case 400: break;
                            default:
                                isWarning = true;
                                msg = "Wall Thickness should be a nominal block thickness for hollow\n";
                                msg += "core masonry design.  (100, 150, 200, 250, 300, and 400 mm)\n\n";
                                msg += "Please edit Parapet Thickness from the " + Strings.Chr(34) + "Wall Data" + Strings.Chr(34) + " Tab";
                                bGoodInput = false;
                                break;
                        }
                    }
                }
            }


            // check for minimum thickness ILS2
            if ((GlobalData.fWallThick < 5.9) || ((GlobalData.fParapetThick < 4.0) && (GlobalData.fParapetThick > 0)))
            {
                // Only IBC-S turns this minimum-thickness test into an error. The comparison uses
                // the stored values without Unit.Inc in every unit system, and a zero parapet
                // thickness is left out by the > 0 test.
                if (GlobalData.sDesign == "IBC-S")
                {
                    if (GlobalData.UnitsType == GlobalData.English) // Inch-Pound
                    {
                        ErrorNote = "Error:  Minimum Wall Thickness is 6 inches (4 for parapets) using \n";
                    }
                    else
                    {
                        ErrorNote = "Error:  Minimum Wall Thickness is 150 mm (100 for parapets) using \n";
                    }
                    ErrorNote += "IBC Ultimate Strength Design.";
                    bGoodInput = false;
                }
            }

            // check for limits on fm ILS
            if (GlobalData.sDesign == "IBC-S")
            {
                // The f'm limits are tested on the stored value in every unit system; only the
                // message text changes, quoting the limits in MPa or kg/cm². CMU is capped at
                // 4000, and any other material takes the clay branch capped at 6000. The 1499.9
                // bound lets exactly 1500 pass.
                if (GlobalData.sMaterial == "CMU")
                {
                    if ((GlobalData.Wall.Fm < 1499.9) || (GlobalData.Wall.Fm > 4000))
                    {
                        ErrorNote = "Error:  Concrete Masonry Compressive Strength, (f'm), must be between:\n";
                        if (GlobalData.UnitsType == GlobalData.English) // US Customary
                        {
                            ErrorNote += "1500 and 4000 psi for IBC ultimate strength design.";
                        }
                        else if (GlobalData.UnitsType == GlobalData.MetricSI) // Metric
                        {
                            ErrorNote += "10.34 and 27.58 MPa for IBC ultimate strength design.";
                        }
                        else
                        {
                            ErrorNote += "105.45 and 281.3 Kg/cm^2 for IBC ultimate strength design.";
                        }
                        bGoodInput = false;
                    }
                }
                else if ((GlobalData.Wall.Fm < 1499.9) || (GlobalData.Wall.Fm > 6000))
                {
                    ErrorNote = "Error:  Clay Masonry Compressive Strength, (f'm), must be between:\n";
                    if (GlobalData.UnitsType == GlobalData.English) // US Customary
                    {
                        ErrorNote += "1500 and 6000 psi for IBC ultimate strength design.";
                    }
                    else if (GlobalData.UnitsType == GlobalData.MetricSI) // Metric
                    {
                        ErrorNote += "10.34 and 41.38 MPa for IBC ultimate strength design.";
                    }
                    else
                    {
                        ErrorNote += "105.45 and 421.8 Kg/cm^2 for IBC ultimate strength design.";
                    }
                    bGoodInput = false;
                }
            }

            // design width check 8-08
            if (GlobalData.fWallWidth < GlobalData.fCellWidth)
            {
                // A design width equal to one cell width passes; only a smaller width is an error.
                ErrorNote = "Error:  The Wall Design Width cannot be less than a single\n";
                ErrorNote += "masonry cell width.  Please edit data and solve again.";
                bGoodInput = false;
            }

            // check for invalid END distance
            for (i = 1; i <= Information.UBound(GlobalData.sLoadType, 1); i++)
            {
                // Load entries are read from index 1 up to UBound(sLoadType), so slot 0 is never
                // checked. END may reach the parapet top, fWallHt + fParapetHt, because parapet
                // loads use the same height scale, starting at fWallHt.
                if ((GlobalData.fEnd[i] > (GlobalData.fWallHt + GlobalData.fParapetHt)))
                {
                    ErrorNote = "Error:  Horizontal load END distance cannot be \n";
                    ErrorNote += "greater than wall height.";
                    bGoodInput = false;
                }
            }

            // The steel-depth checks apply only when the caller analyses a reinforced wall. With
            // two bar layers, fWallCgs may not pass mid-thickness of the actual wall. With one
            // layer, it may not pass the actual thickness less one face shell. In both cases it
            // may not be shallower than the face shell.
            if (bReinfWall)
            {
                if (GlobalData.bTwoReinfLayers)
                {
                    if ((GlobalData.fWallCgs > (GlobalData.fWallThick - GlobalData.fFudgeFactor) / 2.0))
                    {
                        ErrorNote = "For walls with two layers of bars the depth to center of \n";
                        ErrorNote += "steel cannot exceed 1/2 actual wall thickness";
                        bGoodInput = false;
                    }
                }
                else if ((GlobalData.fWallCgs > (GlobalData.fWallThick - GlobalData.fFudgeFactor - GlobalData.fShellThick)))
                {
                    ErrorNote = "Depth to Center of steel cannot exceed\n";
                    ErrorNote += "actual wall thickness minus face shell thickness";
                    bGoodInput = false;
                }
                if (GlobalData.fWallCgs < GlobalData.fShellThick)
                {
                    ErrorNote = "Depth To Center of Steel cannot\n";
                    ErrorNote += "be less than Face Shell Thickness";
                    bGoodInput = false;
                }
            }
            if (GlobalData.fParapetHt > 0)
            {
                if (bReinfWall)
                {
                    // The parapet limit is the nominal parapet thickness less one face shell, and
                    // the same face-shell minimum applies below it.
                    if (GlobalData.fParapetCgs > (GlobalData.fParapetThick - GlobalData.fShellThick))
                    {
                        ErrorNote = "Depth To Center of Steel cannot exceed\n";
                        ErrorNote += "Parapet Thickness minus Face Shell Thickness.";
                        bGoodInput = false;
                    }
                    if (GlobalData.fParapetCgs < GlobalData.fShellThick)
                    {
                        ErrorNote = "Depth To Center of Steel cannot\n";
                        ErrorNote += "be less than Face Shell Thickness.";
                        bGoodInput = false;
                    }
                }
                // A parapet thicker than the wall is an error whether or not the wall is
                // reinforced.
                if (GlobalData.fWallThick < GlobalData.fParapetThick)
                {
                    ErrorNote = "Wall Thickness cannot be less than Parapet Thickness.";
                    bGoodInput = false;
                }
            }
            // fY2 is the height of the additional vertical load and fX2 the height the fluid
            // pressure reaches. WallAxial, FixedEndMoment and the fluid-pressure terms all treat
            // both heights as lying within the wall.
            if (GlobalData.fY2 > GlobalData.fWallHt)
            {
                ErrorNote = "Additional Vertical Loads cannot be placed above\n";
                ErrorNote += "the floor level (y <= Wall Height).";
                bGoodInput = false;
            }
            if (GlobalData.fX2 > GlobalData.fWallHt)
            {
                ErrorNote = "Equivalent Fluid Pressure load cannot be placed above\n";
                ErrorNote += "the floor level (x <= Wall Height).";
                bGoodInput = false;
            }

            // Comparing against 0.001 catches zero, near-zero and negative entries. fWallCgs is
            // part of this test even for an unreinforced wall.
            if ((GlobalData.fWallHt < 0.001) || (GlobalData.fWallThick < 0.001) || (GlobalData.fWallCgs < 0.001))
            {
                ErrorNote = "Wall Height and Thickness must be greater than zero.\n";
                ErrorNote += "Please enter all data and solve again.";
                bGoodInput = false;
            }
            if (GlobalData.fParapetHt > 0.001)
            {
                if ((GlobalData.fParapetThick < 0.001) || (GlobalData.fParapetCgs < 0.001))
                {
                    ErrorNote = "Parapet Thickness and rebar location must be greater than zero.\n";
                    ErrorNote += "Please enter all data and solve again.";
                    bGoodInput = false;
                }
            }
            if (GlobalData.fWallWidth < 0.001)
            {
                ErrorNote = "Wall Width must be greater than zero.\n";
                ErrorNote += "Please enter a value and solve again.";
                bGoodInput = false;
            }
            // Fy, Fs, Es, f'm and fv are required by every design method. fb, Ft1, Ft2, Em and
            // ModRatio are required only when the method is not IBC-S.
            if ((GlobalData.Wall.Fy < 0.001) || (GlobalData.Wall.Fs < 0.001) || (GlobalData.Wall.Es < 0.001))
            {
                ErrorNote = "Error:  Material Data is incomplete.\n";
                ErrorNote += "Please enter all data and solve again.";
                bGoodInput = false;
            }
            if (GlobalData.Wall.Fm < 0.001)
            {
                ErrorNote = "Error:  Masonry strength, f'm, must be greater than zero.\n";
                ErrorNote += "Please enter masonry data and solve again.";
                bGoodInput = false;
            }
            if (GlobalData.Wall.Fv < 0.001)
            {
                ErrorNote = "Error:  Masonry shear strength, fv, must be greater than zero.\n";
                ErrorNote += "Please enter all data and solve again.";
                bGoodInput = false;
            }
            if (GlobalData.sDesign != "IBC-S")
            {
                if ((GlobalData.Wall.fb < 0.001) || (GlobalData.Wall.Ft1 < 0.001) || (GlobalData.Wall.Ft2 < 0.001))
                {
                    ErrorNote = "Error:  Material Data is incomplete.\n";
                    ErrorNote += "Please enter all data and solve again.";
                    bGoodInput = false;
                }
                if ((GlobalData.Wall.Em < 0.001) || (GlobalData.Wall.ModRatio < 0.001))
                {
                    ErrorNote = "Error:  Material Data is incomplete.\n";
                    ErrorNote += "Please enter all data and solve again.";
                    bGoodInput = false;
                }
            }
            for (i = 1; i <= Information.UBound(GlobalData.sLoadType, 1); i++)
            {
                // A nonzero wind entry needs a nonzero END. A type "H" entry must have START equal
                // to END, because the analysis places such a load at one height.
                if ((GlobalData.fWindLoad[i] != 0) && (GlobalData.fEnd[i] == 0))
                {
                    ErrorNote = "Error:  END distance must be greater than zero for\n";
                    ErrorNote += "wind loads.  Please edit data and solve again.";
                    bGoodInput = false;
                }
                if ((GlobalData.sLoadType[i] == "H") && (GlobalData.fStart[i] != GlobalData.fEnd[i]))
                {
                    ErrorNote = "Error:  START and END distances must be equal for\n";
                    ErrorNote += "concentrated loads.  Please edit data and solve again.";
                    bGoodInput = false;
                }
            }
            // In Categories D to F only a wall that is neither solid-grouted nor in running bond
            // fails. A grouted stack-bond wall passes.
            if ((GlobalData.sDesignCategory == "Category D") || (GlobalData.sDesignCategory == "Category E") || (GlobalData.sDesignCategory == "Category F"))
            {
                if (!GlobalData.bGroutSolid)
                {
                    if (!GlobalData.bRunningBond)
                    {
                        ErrorNote = "For Categories D - F stack bond walls must be fully grouted per\n";
                        ErrorNote += "ACI 99 1.13.6.3/IBC 2000 2106.5.2";
                        bGoodInput = false;
                    }
                }
            }

            float MinSteelVal;
            string VertStl;
            string HorizStl;
            // Categories A and B have no checks here, and an unlisted category string passes
            // through untouched.
            switch (GlobalData.sDesignCategory)
            {
                case "Category A":
                    break;
                case "Category B":
                    break;
                case "Category C":
                    // The Category C ratio is the per-width steel area named below divided by the
                    // actual thickness. For an actual thickness of 7.5 it is about 0.000556, and a
                    // smaller fMinSteelRatio raises the warning.
                    MinSteelVal = 0.004166667f / temp;
                    // min vertcal steel = #4(0.2in2) @ 48in = 0.00416667 or #6(129mm2) @ 1220mm = 0.00416667
                    if (GlobalData.fMinSteelRatio < MinSteelVal)
                    {
                        // VertStl holds the required ratio and HorizStl the wall thickness in the
                        // display unit; both appear only in the message text.
                        VertStl = (Convert.ToString(MinSteelVal));
                        HorizStl = Convert.ToString(GlobalData.fWallThick * GlobalData.Unit.Inc);
                        msg = "Warning, minimum area of steel for Design Category C\n";
                        if (GlobalData.UnitsType == GlobalData.English)
                        {
                            msg += "cannot be less than 0.20 in^2 at 4 ft. o.c.\n";
                        }
                        else
                        {
                            msg += "cannot be less than 129 mm^2 at 1.22 m. o.c.\n";
                        }
                        msg += "(Min. steel ratio = " + VertStl + " for a ";
                        msg += HorizStl + " " + GlobalData.Unit.IncStr + " wall)";
                        isWarning = true;
                    }
                    break;
                case "Category D":
                case "Category E":
                case "Category F":
                    // Categories D to F warn when the ratio is below 0.0007, which leaves
                    // bGoodInput true. Type N mortar is an error and clears it.
                    if (GlobalData.fMinSteelRatio < 0.0007f)
                    {
                        msg = "Warning, minimum gross area of steel ratio for\n";
                        msg += "Design Categories D, E and F cannot be less than 0.0007.";
                        isWarning = true;
                    }
                    if (GlobalData.sMortarType == "N")
                    {
                        ErrorNote = "Error: Type N mortar is not permitted\n";
                        ErrorNote += "in walls for Design Categories D, E and F.";
                        bGoodInput = false;
                    }
                    break;
            }

            // The warning dialog comes before the error dialog, so one run can show both.
            if (isWarning)
            {
                if (ShowPopup)
                {
                    MessageBox.Show(msg, "Warning Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            if (!bGoodInput)
            {
                if (ShowPopup)
                {
                    // An error note ending in "?" is not displayed, though bGoodInput is still
                    // false. With ShowPopup the method stops here, so the load-presence check
                    // below runs only for good input or for silent calls.
                    if ((ErrorNote != "") && (Strings.Right(ErrorNote, 1) != "?"))
                    {
                        MessageBox.Show(ErrorNote, "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    return;
                }
            }

            // When every vertical and fluid load is zero, at least one wind entry with both a
            // nonzero load and a nonzero END must exist. Finding one returns at once with
            // bGoodInput unchanged. Any nonzero self-weight fWallWeight counts as a load and skips
            // this test.
            if ((GlobalData.fWallWeight == 0) && (GlobalData.fFloorDL == 0) && (GlobalData.fFloorLL == 0))
            {
                if ((GlobalData.fAddlDL == 0) && (GlobalData.fAddlLL == 0) && (GlobalData.fEFP == 0))
                {
                    for (i = 1; i <= Information.UBound(GlobalData.sLoadType, 1); i++)
                    {
                        if ((GlobalData.fWindLoad[i] != 0) && (GlobalData.fEnd[i] != 0))
                        {
                            return;
                        }
                    }
                    // This error is recorded even on silent calls, so bGoodInput ends false
                    // whatever ShowPopup is.
                    ErrorNote = "Error:  At Least One Load Must be Entered";
                    bGoodInput = false;
                    if (ShowPopup)
                    {
                        MessageBox.Show(ErrorNote, "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// Rebuilds every working array, runs the analysis steps in dependency order, and leaves
        /// only the combination results in GlobalData. Wall Mom gets 41 rows and every other
        /// working array 11. Each call allocates fresh zeroed arrays, so any column a step does not
        /// write reads as zero.
        /// </summary>
        public void MainAnalysisSub()
        {
            bool bParapet = false;

            GlobalData.Axial = new float[11, 2];
            GlobalData.Mom = new float[41, 7];
            GlobalData.Shr = new float[11, 7];

            GlobalData.PAxial = new float[11, 2];
            GlobalData.PMom = new float[11, 7];
            GlobalData.PShr = new float[11, 7];

            GlobalData.Fp = new float[2];

            // SeismicLoad runs first because every shear and moment routine reads Fp: Fp[0] for
            // the wall and Fp[1] for the parapet.
            SeismicLoad(ref GlobalData.Fp, ref GlobalData.fSs, GlobalData.Ip, GlobalData.ZoverH, GlobalData.fWallWeight,
                        GlobalData.fWallWidth, GlobalData.sUseGroup, GlobalData.sSiteClass);
            // The parapet is solved before the wall so that its base moments are ready. Row 10 of
            // PMom is the parapet base, and columns 5 and 6 hold its seismic and wind moments.
            // Without a parapet PMom stays all zero, so the wall routines receive zero parapet
            // moments.
            if (GlobalData.fParapetHt > 0)
            {
                bParapet = true;
                CantWallShr(GlobalData.fParapetHt, bParapet, ref GlobalData.PShr);
                CantWallMom(GlobalData.fParapetHt, bParapet, ref GlobalData.PMom);
                ParapetAxial(GlobalData.fParapetHt, ref GlobalData.PAxial);
            }
            // A cantilever wall uses the same base-fixed routines as the parapet, over the full
            // wall height, and does not use the parapet moments. Otherwise the wall is treated as
            // spanning between supports.
            if (GlobalData.bCantileverWall)
            {
                bParapet = false;
                CantWallShr(GlobalData.fWallHt, bParapet, ref GlobalData.Shr);
                CantWallMom(GlobalData.fWallHt, bParapet, ref GlobalData.Mom);
                WallAxial(ref GlobalData.Axial);
            }
            else
            {
                // Fixed-end moments are computed only for supports other than "Pinned". WallShr
                // and WallMoment read them only in that same case, so a pinned run does not read
                // them.
                if (GlobalData.sSupportType != "Pinned")
                {
                    FixedEndMoment(GlobalData.PMom[10, 5], GlobalData.PMom[10, 6]);
                }
                // WallShr must run before WallMoment, because it sets fWLShrAtBot2 and
                // fSLShrAtBot2, the base reactions WallMoment builds its wind and seismic moments
                // from.
                WallShr(ref GlobalData.Shr, GlobalData.PMom[10, 5], GlobalData.PMom[10, 6]);
                WallAxial(ref GlobalData.Axial);
                WallMoment(ref GlobalData.Mom);
            }
            // Deflections are read only by the IBC-S branch of MakeLoadComb. For other designs the
            // delta arrays are passed as they stand and are not read.
            if (GlobalData.sDesign == "IBC-S")
            {
                // Calculate deflection for strength design
                GlobalData.DLDelta = new float[41];
                // Each delta array has 41 entries, one per wall moment row. The parapet pass later
                // reuses the same arrays and writes only entries 0 to 10.
                GlobalData.LLDelta = new float[41];
                GlobalData.SLDelta = new float[41];
                GlobalData.WLDelta = new float[41];
                CalcDelta(1, GlobalData.Mom, ref GlobalData.DLDelta, ref GlobalData.LLDelta, ref GlobalData.SLDelta, ref GlobalData.WLDelta);
            }
            // The wall combinations must be made before the parapet deflections are computed,
            // because the parapet pass overwrites the shared delta arrays. The call with 1 also
            // allocates the combination arrays that the call with 2 fills in their second slice.
            MakeLoadComb(1, GlobalData.Mom, GlobalData.Shr, GlobalData.Axial, GlobalData.DLDelta, GlobalData.LLDelta, GlobalData.SLDelta, GlobalData.WLDelta);
            if (GlobalData.fParapetHt > 0)
            {
                if (GlobalData.sDesign == "IBC-S")
                {
                    // Calculate deflection for strength design
                    CalcDelta(2, GlobalData.PMom, ref GlobalData.DLDelta, ref GlobalData.LLDelta, ref GlobalData.SLDelta, ref GlobalData.WLDelta);
                }
                MakeLoadComb(2, GlobalData.PMom, GlobalData.PShr, GlobalData.PAxial, GlobalData.DLDelta, GlobalData.LLDelta, GlobalData.SLDelta, GlobalData.WLDelta);
            }
            // Working arrays are released, while the results stay in the LC, Max and Min arrays of
            // GlobalData. Fp is kept, and WeedOutLoadComb reads it.
            GlobalData.Mom = null;
            GlobalData.Shr = null;
            GlobalData.Axial = null;
            GlobalData.PMom = null;
            GlobalData.PShr = null;
            GlobalData.PAxial = null;
            GlobalData.DLDelta = null;
            GlobalData.LLDelta = null;
            GlobalData.SLDelta = null;
            GlobalData.WLDelta = null;
        }

        /// <summary>
        /// Computes the out-of-plane seismic force per unit height for the wall (Fp[0]) and the
        /// parapet (Fp[1]) from fSs, the importance factors and the weight of wall plus veneer.
        /// Each force is scaled by fWallWidth/12 and given the sign of fSs. Results go to
        /// GlobalData.Fp, the same array MainAnalysisSub passes as Fp, and the use-group factor is
        /// chosen from GlobalData.sUseGroup.
        /// </summary>
        public void SeismicLoad(ref float[] Fp, ref float fSs, float Ip, float ZoverH, float fWallWeight,
                                float fWallWidth, string sUseGroup, string sSiteClass)
        {
            float Wp = 0;
            float Ip2 = 0;
            float Rp = 0;
            float ap = 0;
            float Sds = 0;
            float SignFactor = 0;

            // Cleared on each call and set only when the 10% floor governs Fp[0].
            GlobalData.MinSeismicNote = false;

            // fSs is held scaled by 100; it is divided here and restored with its sign at the end.
            // Its sign is kept in SignFactor while the magnitude drives the force, so a negative
            // entry reverses both forces.
            fSs = fSs / 100;
            if (fSs < 0)
            {
                SignFactor = -1;
            }
            else
            {
                SignFactor = 1;
            }
            fSs = Math.Abs(fSs);

            // Wp is the wall self-weight plus the veneer weight per unit area, and both forces are
            // proportional to it.
            Wp = fWallWeight + GlobalData.fVeneerWt;

            switch (GlobalData.sUseGroup)
            {
                case "I":
                    Ip2 = 1.0f;
                    break;
                case "II":
                    Ip2 = 1.25f;
                    break;
                case "III":
                    Ip2 = 1.5f;
                    break;
                case "IV":
                    Ip2 = 1.0f;
                    break;
            }

            // Sds comes from the document's site-class routine, using the unsigned fSs with the
            // 100 scaling removed.
            Sds = GlobalData._MWallDocument.ComputeSds(sSiteClass, fSs);

            // Fp calculation for case 1
            GlobalData.Fp[0] = 0.4f * Ip2 * Sds * Wp;
            // Minimum = 10% weight of masonry
            if (GlobalData.Fp[0] < (0.1f * Wp))
            {
                // Worked example: Ip2 1.0, Sds 0.2 and Wp 60 give 0.4·1·0.2·60 = 4.8. That is
                // below 0.1·60 = 6, so Fp[0] becomes 6 and MinSeismicNote is set.
                GlobalData.Fp[0] = 0.1f * Wp;
                GlobalData.MinSeismicNote = true;
            }
            // Multiplying by fWallWidth/12 turns the force per unit area into a force per unit
            // height over the design width. A width of 12 leaves the value unchanged.
            GlobalData.Fp[0] = GlobalData.Fp[0] * fWallWidth / 12;

            // Make sure sign is consistent
            GlobalData.Fp[0] = GlobalData.Fp[0] * SignFactor;

            // Fp calculation for cases 2-5
            Rp = 2.5f;
            ap = 2.5f;
            // With ap equal to Rp, the expression reduces to 0.4·Sds·Ip·Wp·(1 + 2·ZoverH), using
            // the Ip parameter rather than Ip2. Example: Sds 0.5, Ip 1, Wp 60 and ZoverH 1 give
            // 36. That lies between the floor 0.3·0.5·60 = 9 and the cap 1.6·0.5·60 = 48, so it
            // stands.
            GlobalData.Fp[1] = 0.4f * ap * Sds * Wp / (Rp / Ip) * (1 + 2 * ZoverH);
            // Maximum = 1.6*SDS*IP*WEIGHT
            if (GlobalData.Fp[1] > (1.6f * Sds * Ip * Wp))
            {
                GlobalData.Fp[1] = 1.6f * Sds * Ip * Wp;
            }
            // Minimum = 0.3*SDS*IP*PARAPET WEIGHT
            if (GlobalData.Fp[1] < (0.3f * Sds * Ip * Wp))
            {
                GlobalData.Fp[1] = 0.3f * Sds * Ip * Wp;
            }
            GlobalData.Fp[1] = GlobalData.Fp[1] * fWallWidth / 12;

            // Make sure sign is consistent
            GlobalData.Fp[1] = GlobalData.Fp[1] * SignFactor;
            // The scaled, signed fSs is written back through ref, so the caller's field returns to
            // its entered form.
            fSs = fSs * 100;
            fSs = fSs * SignFactor;
        }

        /// <summary>
        /// Fills shear columns 4 to 6 at 11 stations for a segment fixed at its base. The segment
        /// is either the parapet, from fWallHt up by fParapetHt, or a cantilever wall, from 0 up to
        /// fWallHt. Each station's shear is the load above it: the total load on the segment minus
        /// the part below the station. Columns 0 to 3 are not written and stay zero.
        /// </summary>
        private void CantWallShr(float fHt, bool bParapet, ref float[,] fShr)
        {
            int i = 0;
            int j = 0;
            double SpotDelta = 0;
            double SpotLoc = 0;
            float eh = 0;
            float WLateralLoad = 0;
            float Theta = 0;
            float Temp = 0;
            float Distd = 0;
            float Distx = 0;
            float Lowl = 0;
            float ymax = 0;
            float fEFP = 0;
            float Amt = 0;

            // Lowl and ymax bound the segment on the shared height scale. Every load position is
            // taken relative to Lowl and clipped to the segment.
            if (bParapet == true)
            {
                Lowl = GlobalData.fWallHt;
                ymax = GlobalData.fWallHt + GlobalData.fParapetHt;
            }
            else
            {
                Lowl = 0;
                ymax = GlobalData.fWallHt;
            }
            // Check if splrs. extend above or below current ht.
            for (i = 1; i <= Information.UBound(GlobalData.sLoadType, 1); i++)
            {
                // Entries ending at or below Lowl lie wholly under the segment and are skipped. A
                // type "W" load adds load times its covered length, a type "H" load adds its full
                // value, and type "M" adds no shear. Example: 20 per unit from 2 to 8 on a 10-high
                // segment adds 20·6 = 120.
                if (GlobalData.fEnd[i] > Lowl)
                {
                    switch (GlobalData.sLoadType[i])
                    {
                        case "M":
                            break;
                        case "W":
                            if (GlobalData.fEnd[i] > ymax)
                            {
                                Distd = ymax - Lowl;
                            }
                            else
                            {
                                Distd = GlobalData.fEnd[i] - Lowl;
                            }
                            if (GlobalData.fStart[i] < Lowl)
                            {
                                Distx = 0;
                            }
                            else
                            {
                                Distx = GlobalData.fStart[i] - Lowl;
                            }
                            WLateralLoad += GlobalData.fWindLoad[i] * (Distd - Distx);
                            break;
                        case "H":
                            WLateralLoad += GlobalData.fWindLoad[i];
                            break;
                    }
                }
            }
            // eh is the whole seismic force on the segment: Fp[1] times the height for the
            // parapet, Fp[0] times the height for a cantilever wall.
            if (bParapet == true)
            {
                eh = GlobalData.Fp[1] * fHt;
            }
            else
            {
                eh = GlobalData.Fp[0] * fHt;
            }
            // Calculate shear values at 10 locations along wall/parapet
            SpotDelta = (fHt / 10) - 0.0000000000001f;
            SpotLoc = 0;
            // Rows are filled from 10 down to 0 while SpotLoc climbs from 0, so row 10 is the
            // segment base.
            for (i = 10; i >= 0; i += -1)
            {
                // Theta collects the lateral load lying below the station, and the stored shear is
                // WLateralLoad − Theta. Example: a uniform 20 over a 10-high segment gives 200 in
                // total; at SpotLoc 4, Theta is 80 and the stored shear is 120.
                Theta = 0;
                for (j = 1; j <= Information.UBound(GlobalData.sLoadType, 1); j++)
                {
                    if (GlobalData.fEnd[j] > Lowl)
                    {
                        if (GlobalData.fEnd[j] > ymax)
                        {
                            Distd = ymax - Lowl;
                        }
                        else
                        {
                            Distd = GlobalData.fEnd[j] - Lowl;
                        }
                        if (GlobalData.fStart[j] < Lowl)
                        {
                            Distx = 0;
                        }
                        else
                        {
                            Distx = GlobalData.fStart[j] - Lowl;
                        }
                        // A type "W" load that starts below the station contributes either the
                        // part up to the station or, once the station is past its clipped end, its
                        // full clipped length. A type "H" load counts only when its height Distd
                        // is strictly below the station.
                        switch (GlobalData.sLoadType[j])
                        {
                            case "M":
                                break;
                            case "W":
                                if (SpotLoc > Distx)
                                {
                                    // If point falls within this loading
                                    if (Distd >= SpotLoc)
                                    {
                                        // If Spot location is inside loading area
                                        Theta = Convert.ToSingle((GlobalData.fWindLoad[j] * (SpotLoc - Distx) + Theta));
                                    }
                                    else
                                    {
                                        Theta = GlobalData.fWindLoad[j] * (Distd - Distx) + Theta;
                                    }
                                }
                                break;
                            case "H":
                                if (Distd < SpotLoc)
                                {
                                    Theta = GlobalData.fWindLoad[j] + Theta;
                                }
                                break;
                        }
                    }
                }
                // Temp is the seismic load below the station, so eh − Temp is the seismic shear
                // above it. Example: Fp 6, height 10, SpotLoc 4 give 60 − 24 = 36.
                if (bParapet == true)
                {
                    Temp = Convert.ToSingle(GlobalData.Fp[1] * SpotLoc); // Eq'n volume
                }
                else
                {
                    Temp = Convert.ToSingle(GlobalData.Fp[0] * SpotLoc); // Eq'n volume
                }

                // Fluid pressure grows linearly downward from fX2. The resultant above the point
                // is fEFP·width·(fX2 - Lowl - SpotLoc)²/2/12; for example fEFP 30, width 12, fX2 4
                // at SpotLoc 0 of the wall gives 30·12·16/2/12 = 240.
                if (GlobalData.fX2 > 0)
                {
                    // With fX2 at or below fWallHt, as TestInput requires, the parapet's Lowl +
                    // SpotLoc reaches fX2 only at its base when fX2 equals fWallHt, where Amt is
                    // 0. The parapet therefore gets no fluid shear. When fX2 is not positive, fEFP
                    // keeps its initial 0.
                    if (Lowl + SpotLoc <= GlobalData.fX2)
                    {
                        Amt = Convert.ToSingle(GlobalData.fX2 - Lowl - SpotLoc);
                        fEFP = GlobalData.fEFP * GlobalData.fWallWidth * Amt * Amt / 2 / 12;
                    }
                    else
                    {
                        fEFP = 0;
                    }
                }

                fShr[i, 4] = fEFP;
                fShr[i, 5] = eh - Temp;
                fShr[i, 6] = WLateralLoad - Theta;
                SpotLoc += SpotDelta;
            }
        }

        /// <summary>
        /// Fills all seven moment columns for the same base-fixed segment at UBound(fMom)+1
        /// stations: 41 for the wall's Mom and 11 for the parapet's PMom. Lateral moments are built
        /// as load × (station − load position), summed over the loads above the station, so
        /// positive loads give negative moments. The eccentric vertical-load columns 0 to 3 are
        /// filled only for the wall; the parapet's stay zero.
        /// </summary>
        private void CantWallMom(float fHt, bool bParapet, ref float[,] fMom)
        {
            int i = 0;
            int j = 0;
            double SpotDelta = 0;
            double SpotLoc = 0;
            float fTemp = 0;
            float Wind = 0;
            float Eh1 = 0;
            float Eh2 = 0;
            float dL = 0;
            float Temp = 0;
            float Distd = 0;
            float Distx = 0;
            float Lowl = 0;
            float ymax = 0;
            float WindTotal = 0;
            float WindLoadLever = 0;
            float TriWindMoment = 0;
            float Dist = 0;
            float Dist_Jog = 0;
            float Amt = 0;
            float fEFP = 0;
            float dEFP = 0;
            float aEFP = 0;
            int LocalUBound = 0;

            if (bParapet == true)
            {
                Lowl = GlobalData.fWallHt;
                ymax = GlobalData.fWallHt + GlobalData.fParapetHt;
            }
            else
            {
                Lowl = 0;
                ymax = GlobalData.fWallHt;
            }

            // Check if splrs. extend above or below current ht.
            for (i = 1; i <= Information.UBound(GlobalData.sLoadType, 1); i++)
            {
                // Wind sums each load's moment about the segment base, load times centroid height,
                // and WindLoadLever sums the loads themselves. Example: 20 per unit from 2 to 8
                // adds 120 to WindLoadLever and 120·5 = 600 to Wind. Type "M" entries add nothing
                // here.
                if (GlobalData.fEnd[i] > Lowl)
                {
                    switch (GlobalData.sLoadType[i])
                    {
                        case "M":
                            break;
                        case "W":
                            if (GlobalData.fEnd[i] > ymax)
                            {
                                Distd = ymax - Lowl;
                            }
                            else
                            {
                                Distd = GlobalData.fEnd[i] - Lowl;
                            }
                            if (GlobalData.fStart[i] < Lowl)
                            {
                                Distx = 0;
                            }
                            else
                            {
                                Distx = GlobalData.fStart[i] - Lowl;
                            }
                            dL = Distd - Distx;
                            Dist = Distx;
                            Wind = Wind + (GlobalData.fWindLoad[i] * dL * (Dist + dL / 2));
                            WindLoadLever = WindLoadLever + (GlobalData.fWindLoad[i] * dL);
                            break;
                        case "H":
                            Wind = Wind + (GlobalData.fWindLoad[i] * (GlobalData.fEnd[i] - Lowl));
                            WindLoadLever = WindLoadLever + (GlobalData.fWindLoad[i]);
                            break;
                    }
                }
            }

            // Eh1 and Eh2 are set up so that Eh2·s − Eh1 − Fp·s²/2 = −Fp·(fHt − s)²/2. Example: Fp
            // 6, fHt 10, s 4 give 240 − 300 − 48 = −108, which is −6·36/2.
            if (bParapet == true)
            {
                Eh1 = GlobalData.Fp[1] * fHt * fHt / 2;
                Eh2 = GlobalData.Fp[1] * fHt;
            }
            else
            {
                Eh1 = GlobalData.Fp[0] * fHt * fHt / 2;
                Eh2 = GlobalData.Fp[0] * fHt;
            }

            // Calculate moment values at 10 locations along wall/parapet
            LocalUBound = Information.UBound(fMom, 1);
            SpotDelta = (fHt / LocalUBound) - 0.0000000000001;
            SpotLoc = 0;
            for (i = LocalUBound; i >= 0; i += -1)
            {
                // WindTotal collects the moment at the station from loads below it. A type "W"
                // part gives load × covered length × distance from its centroid to the station, a
                // type "H" load gives load × distance, and a type "M" entry adds its value
                // directly. Example: one "H" load of 100 at 6 on a 10-high segment gives, at s 2,
                // 100·2 − 600 − 0 = −400, which is −100·(6 − 2).
                WindTotal = 0;
                for (j = 1; j <= Information.UBound(GlobalData.sLoadType, 1); j++)
                {
                    if (GlobalData.fEnd[j] > Lowl)
                    {
                        if (GlobalData.fEnd[j] > ymax)
                        {
                            Distd = ymax - Lowl;
                        }
                        else
                        {
                            Distd = GlobalData.fEnd[j] - Lowl;
                        }
                        if (GlobalData.fStart[j] < Lowl)
                        {
                            Distx = 0;
                        }
                        else
                        {
                            Distx = GlobalData.fStart[j] - Lowl;
                        }
                        switch (GlobalData.sLoadType[j])
                        {
                            case "W":
                                if (SpotLoc > Distx)
                                {
                                    // If point falls within this loading
                                    if (Distd < SpotLoc)
                                    {
                                        // If Spot location is beyond the loading area
                                        Dist_Jog = Convert.ToSingle(((Distd - Distx) / 2) + SpotLoc - Distd);
                                        WindTotal = GlobalData.fWindLoad[j] * (Distd - Distx) * Dist_Jog + WindTotal;
                                    }
                                    else
                                    {
                                        Dist_Jog = Convert.ToSingle(((SpotLoc - Distx) / 2));
                                        WindTotal = Convert.ToSingle(GlobalData.fWindLoad[j] * (SpotLoc - Distx) * Dist_Jog + WindTotal);
                                    }
                                }
                                break;
                            case "H":
                                if (Distd < SpotLoc)
                                {
                                    WindTotal = Convert.ToSingle(GlobalData.fWindLoad[j] * (SpotLoc - Distd) + WindTotal);
                                }
                                break;
                            case "M":
                                if (Distd < SpotLoc)
                                {
                                    WindTotal = GlobalData.fWindLoad[j] + WindTotal;
                                }
                                break;
                        }
                    }
                }
                if (bParapet == true)
                {
                    Temp = Convert.ToSingle(GlobalData.Fp[1] * SpotLoc * SpotLoc / 2d);         // Eq'n Volume
                }
                else
                {
                    Temp = Convert.ToSingle(GlobalData.Fp[0] * SpotLoc * SpotLoc / 2d);         // Eq'n Volume
                }
                // Floor eccentric moments, load × eccentricity/12, act over the whole cantilever
                // wall. Example: 1000 at 6 gives 500, stored as −500. For the parapet dEFP and
                // aEFP stay 0.
                if (bParapet == false)
                {
                    dEFP = GlobalData.fFloorDL * GlobalData.fFloorEcc / 12f;
                    aEFP = GlobalData.fFloorLL * GlobalData.fFloorEcc / 12f;
                }
                // Additional-load eccentric moments act only at stations below fY2, the height
                // where that load is applied.
                if (bParapet == false)
                {
                    if (SpotLoc < GlobalData.fY2)
                    {
                        fEFP = GlobalData.fAddlDL * GlobalData.fAddlEcc / 12f;
                        fTemp = GlobalData.fAddlLL * GlobalData.fAddlEcc / 12f;
                    }
                    else
                    {
                        fEFP = 0;
                        fTemp = 0;
                    }
                }

                // The fluid-pressure moment comes from the pressure above the station:
                // −fEFP·width·(fX2 − s)³/6/12. Example: fEFP 30, width 12, fX2 4 at s 0 give
                // −30·12·64/6/12 = −320. For the parapet the test fails while fX2 stays within the
                // wall, so the term is 0.
                if (GlobalData.fX2 > 0)
                {
                    if (Lowl + SpotLoc < GlobalData.fX2)
                    {
                        Amt = Convert.ToSingle(GlobalData.fX2 - SpotLoc);
                        TriWindMoment = -GlobalData.fEFP * GlobalData.fWallWidth * Amt * Amt * Amt / 6f / 12f;
                    }
                    else
                    {
                        TriWindMoment = 0;
                    }
                }

                fMom[i, 0] = -dEFP;
                fMom[i, 1] = -aEFP;
                fMom[i, 2] = -fEFP;
                fMom[i, 3] = -fTemp;
                fMom[i, 4] = TriWindMoment;
                fMom[i, 5] = Convert.ToSingle(Eh2 * SpotLoc - Eh1 - Temp);
                fMom[i, 6] = Convert.ToSingle(WindLoadLever * SpotLoc - Wind - WindTotal);
                SpotLoc += SpotDelta;
            }
        }

        /// <summary>
        /// Axial dead load at 11 parapet stations is the parapet self-weight above each station,
        /// fWallWeight·(fHt − s)·fWallWidth/12, and the live column is zero. Example: weight 60,
        /// height 3, width 12 give 180 at row 10, the base, and about 0 at row 0.
        /// </summary>
        private void ParapetAxial(float fHt, ref float[,] fAxial)
        {
            double SpotDelta = 0;
            double SpotLoc = 0;
            int i = 0;
            // The double step is shaved by 1e-13 so the eleventh station lands just below the
            // parapet top.
            SpotDelta = (fHt / 10d) - 0.0000000000001;
            for (i = 10; i >= 0; i += -1)
            {
                fAxial[i, 0] = Convert.ToSingle(GlobalData.fWallWeight * (fHt - SpotLoc) * GlobalData.fWallWidth / 12d);
                fAxial[i, 1] = 0;
                SpotLoc += SpotDelta;
            }
        }

        /// <summary>
        /// Axial loads at 11 wall stations. Dead load is the floor dead load plus the self-weight
        /// of everything above the station, parapet included. Live load is the floor live load.
        /// Both add the additional loads at stations at or below fY2.
        /// </summary>
        private void WallAxial(ref float[,] fAxial)
        {
            double SpotDelta = 0;
            double SpotLoc = 0;
            int i = 0;
            SpotDelta = (GlobalData.fWallHt / 10) - 0.0000000000001f;
            for (i = 10; i >= 0; i += -1)
            {
                // GlobalData.fTemp is used as scratch, so its earlier value is lost. Example:
                // weight 60, wall height 10, parapet height 2, width 12 give 60·12·12/12 = 720 at
                // the base.
                GlobalData.fTemp = Convert.ToSingle(GlobalData.fWallWeight * (GlobalData.fParapetHt + GlobalData.fWallHt - SpotLoc) * GlobalData.fWallWidth / 12d);
                if (SpotLoc > GlobalData.fY2)
                {
                    fAxial[i, 0] = GlobalData.fFloorDL + GlobalData.fTemp;
                    fAxial[i, 1] = GlobalData.fFloorLL;
                }
                else
                {
                    fAxial[i, 0] = GlobalData.fFloorDL + GlobalData.fAddlDL + GlobalData.fTemp;
                    fAxial[i, 1] = GlobalData.fFloorLL + GlobalData.fAddlLL;
                }
                SpotLoc += SpotDelta;
            }
        }

        /// <summary>
        /// Computes, for a base with partial fixity iPercentFixed, the fixed-end moment of each
        /// load case. Each is stored scaled by iPercentFixed/100 in the private fields that WallShr
        /// and WallMoment add to their pinned results. The parapet's seismic and wind base moments
        /// arrive as arguments.
        /// </summary>
        private void FixedEndMoment(float ParapetSLMom, float ParapetWLMom)
        {
            float TempL2 = 0;
            float Temp = 0;
            float Amt = 0;
            float fEFP = 0;
            float fEFP_Loc = 0;
            float DistAtoss = 0; //LoadLoc
            float DistAOSS2 = 0;
            int i = 0;
            TempL2 = GlobalData.fWallHt * GlobalData.fWallHt;
            // Worked example: with iPercentFixed 50, a floor dead load of 1000 at eccentricity 6
            // gives −0.5·(1000·6/12)·0.5 = −125.
            fFloorDLFixed = Convert.ToSingle(-0.5 * (GlobalData.fFloorDL * GlobalData.fFloorEcc / 12f) * (GlobalData.iPercentFixed / 100.0));
            fFloorLLFixed = Convert.ToSingle(-0.5 * (GlobalData.fFloorLL * GlobalData.fFloorEcc / 12f) * (GlobalData.iPercentFixed / 100.0));
            // GlobalData.fTemp = 3·y2·(2H − y2)/(2H²), and the fixed-end moment is (1 − fTemp)
            // times the eccentric moment. Example: y2 = H gives fTemp 1.5 and a factor of −0.5,
            // the same as a floor load at the top; y2 = 0 gives a factor of 1.
            if (GlobalData.fY2 <= GlobalData.fWallHt)
            {
                GlobalData.fTemp = (3 * GlobalData.fY2 * (2 * GlobalData.fWallHt - GlobalData.fY2)) / 2 / TempL2;
                Temp = GlobalData.fAddlDL * GlobalData.fAddlEcc / 12f;
                Amt = GlobalData.fAddlLL * GlobalData.fAddlEcc / 12f;
                fAddlDLFixed = (-GlobalData.fTemp * Temp + Temp) * (GlobalData.iPercentFixed / 100.0f);
                fAddlLLFixed = (-GlobalData.fTemp * Amt + Amt) * (GlobalData.iPercentFixed / 100.0f);
            }
            // fEFP is the fluid-pressure resultant, and fEFP_Loc is a factor in r = fX2/fWallHt:
            // (20r − 15r² + 3r³)/60. Example: r = 1 gives 8/60, so the fixed-end moment is 2/15 of
            // resultant × height before the percentage.
            fEFP = GlobalData.fEFP * GlobalData.fWallWidth * GlobalData.fX2 * GlobalData.fX2 / 2f / 12f;
            DistAtoss = GlobalData.fX2 / GlobalData.fWallHt;
            fEFP_Loc = Convert.ToSingle((20 * DistAtoss - 15 * DistAtoss * DistAtoss + 3 * Math.Pow(DistAtoss,3)) / 60);
            fEFPFixed = fEFP * fEFP_Loc * GlobalData.fWallHt * (GlobalData.iPercentFixed / 100.0f);
            // The uniform seismic force contributes Fp[0]·H²/8 and the parapet's base moment
            // contributes half its value. Example: Fp 6, H 10, no parapet and 100% give 75.
            fSLFixed = Convert.ToSingle((GlobalData.Fp[0] * TempL2 / 8 + 0.5 * ParapetSLMom) * (GlobalData.iPercentFixed / 100.0));
            // The wind field starts from half the parapet wind moment without the percentage. The
            // iPercentFixed scaling is applied once to the whole sum after the loop.
            fWLFixed = Convert.ToSingle(0.5f * ParapetWLMom);
            for (i = 1; i <= Information.UBound(GlobalData.sLoadType, 1); i++)
            {
                switch (GlobalData.sLoadType[i])
                {
                    case "M":
                        break;
                    case "W":
                        // Only the part of a type "W" load below fWallHt counts; loads starting at
                        // or above it lie on the parapet and arrive through ParapetWLMom. Example:
                        // 10 per unit over the full height 10 gives centroid 5 and a bracket of
                        // 4000 − 3000 + 500 − 500 = 1000. The load then adds 10·10·1000/8/100 =
                        // 125, which is w·H²/8.
                        if (GlobalData.fStart[i] < GlobalData.fWallHt)
                        {
                            if (GlobalData.fEnd[i] > GlobalData.fWallHt)
                            {
                                Amt = GlobalData.fWallHt - GlobalData.fStart[i];
                            }
                            else
                            {
                                Amt = GlobalData.fEnd[i] - GlobalData.fStart[i];
                            }
                            DistAtoss = GlobalData.fStart[i] + Amt / 2; // Loc of Istarting pt of loading
                            DistAOSS2 = GlobalData.fWallHt - DistAtoss;
                            GlobalData.fTemp = Convert.ToSingle(8 * DistAtoss * TempL2 - 12 * DistAtoss * DistAtoss * GlobalData.fWallHt + 4 * Math.Pow(DistAtoss,3) - Amt * Amt * DistAOSS2);
                            fWLFixed = fWLFixed + GlobalData.fWindLoad[i] * Amt * GlobalData.fTemp / 8 / TempL2;
                        }
                        break;
                    case "H":
                        // concentrated
                        if (GlobalData.fStart[i] < GlobalData.fWallHt)
                        {
                            // A type "H" load P at height a adds P·b·a·(b + H)/(2H²), where b = H
                            // − a. Example: P 100 at 5 on H 10 gives 100·5·5·15/200 = 187.5.
                            DistAtoss = GlobalData.fWallHt - GlobalData.fStart[i];
                            Amt = GlobalData.fStart[i];
                            GlobalData.fTemp = DistAtoss + GlobalData.fWallHt;
                            fWLFixed = fWLFixed + GlobalData.fWindLoad[i] * DistAtoss * Amt * GlobalData.fTemp / 2 / TempL2;
                        }
                        break;
                }
            }
            fWLFixed = fWLFixed * GlobalData.iPercentFixed / 100f;
        }

        /// <summary>
        /// Computes shear at 11 stations for a wall spanning between its base and a support at
        /// fWallHt. The base reactions for lateral and seismic load come from moments about the
        /// upper support divided by fWallHt. Each station's shear is then that reaction minus the
        /// load below it. When the support is not "Pinned", each case also gains its fixed-end
        /// moment divided by fWallHt.
        /// </summary>
        private void WallShr(ref float[,] fShr, float fParapetSLMom, float fParapetWLMom)
        {
            float Dist = 0;
            int i = 0;
            int j = 0;
            float fStart = 0;
            double fHt2 = 0;
            double SpotLoc = 0;
            float WindDistTemp = 0;
            float Temp = 0;
            float DistAtoss = 0;
            float LocalReaction = 0;
            float fEFPTemp = 0;
            float Theta = 0;
            float fUpdated1 = 0;
            float fUpdated2 = 0;
            float fUpdated3 = 0;
            float fUpdated4 = 0;
            float fEFPFixed2 = 0;
            float SLFixed = 0;
            float WLFixed = 0;
            Dist = GlobalData.fWallHt;
            fStart = GlobalData.fWallHt;
            // LocalReaction is the whole fluid-pressure resultant, fEFP·width·fX2²/2/12.
            LocalReaction = GlobalData.fEFP * GlobalData.fWallWidth * GlobalData.fX2 * GlobalData.fX2 / 2f / 12f;
            // WLFixed first collects moments about the upper support: the parapet wind moment plus
            // each entry starting below fWallHt times its distance below the top. Example: 10 per
            // unit over the whole height 10 gives 10·10·5 = 500, so fWLShrAtBot2 is 50, half the
            // load.
            WLFixed = fParapetWLMom;
            for (j = 1; j <= Information.UBound(GlobalData.sLoadType, 1); j++)
            {
                if (GlobalData.fStart[j] < GlobalData.fWallHt)
                {
                    switch (GlobalData.sLoadType[j])
                    {
                        case "M":
                            break;
                        case "W":
                            if (GlobalData.fEnd[j] < GlobalData.fWallHt)
                            {
                                WindDistTemp = (GlobalData.fEnd[j] - GlobalData.fStart[j]) / 2 + GlobalData.fWallHt - GlobalData.fEnd[j];
                                WLFixed += GlobalData.fWindLoad[j] * (GlobalData.fEnd[j] - GlobalData.fStart[j]) * WindDistTemp;

                            }
                            else
                            {
                                WindDistTemp = (GlobalData.fWallHt - GlobalData.fStart[j]) / 2;
                                WLFixed += GlobalData.fWindLoad[j] * (GlobalData.fWallHt - GlobalData.fStart[j]) * WindDistTemp;
                            }
                            break;
                        case "H":
                            WindDistTemp = GlobalData.fWallHt - GlobalData.fStart[j];
                            WLFixed = WLFixed + GlobalData.fWindLoad[j] * WindDistTemp;
                            break;
                    }
                }
            }
            fWLShrAtBot2 = WLFixed / GlobalData.fWallHt;
            // Example: Fp 6, H 10 and no parapet give a seismic base reaction of 30.
            fSLShrAtBot2 = GlobalData.Fp[0] * GlobalData.fWallHt / 2 + fParapetSLMom / GlobalData.fWallHt;
            // Non-pinned: each case adds its fixed-end moment divided by H. Eccentric loads give
            // −P·e/12/H, and fluid pressure gives −(resultant·fX2/3)/H for a resultant fX2/3 above
            // the base. SLFixed and WLFixed are reused to hold the final base shears.
            if (GlobalData.sSupportType != "Pinned")
            {
                GlobalData.fTemp = GlobalData.fFloorEcc / 12 / GlobalData.fWallHt;
                fUpdated1 = -GlobalData.fFloorDL * GlobalData.fTemp + fFloorDLFixed / GlobalData.fWallHt;
                fUpdated2 = -GlobalData.fFloorLL * GlobalData.fTemp + fFloorLLFixed / GlobalData.fWallHt;
                GlobalData.fTemp = GlobalData.fAddlEcc / 12 / GlobalData.fWallHt;
                fUpdated3 = -GlobalData.fAddlDL * GlobalData.fTemp + fAddlDLFixed / GlobalData.fWallHt;
                fUpdated4 = -GlobalData.fAddlLL * GlobalData.fTemp + fAddlLLFixed / GlobalData.fWallHt;
                fEFPFixed2 = -(LocalReaction * GlobalData.fX2 / 3) / GlobalData.fWallHt + fEFPFixed / GlobalData.fWallHt;
                SLFixed = fSLShrAtBot2 + fSLFixed / GlobalData.fWallHt;
                WLFixed = fWLShrAtBot2 + fWLFixed / GlobalData.fWallHt;
            }
            else
            {
                // Pinned: the same reactions without fixed-end terms. Example: floor dead load
                // 1000 at eccentricity 6 on H 10 gives −50.
                GlobalData.fTemp = GlobalData.fFloorEcc / 12;
                fUpdated1 = -GlobalData.fFloorDL * GlobalData.fTemp / GlobalData.fWallHt;
                fUpdated2 = -GlobalData.fFloorLL * GlobalData.fTemp / GlobalData.fWallHt;
                GlobalData.fTemp = GlobalData.fAddlEcc / 12;
                fUpdated3 = -GlobalData.fAddlDL * GlobalData.fTemp / GlobalData.fWallHt;
                fUpdated4 = -GlobalData.fAddlLL * GlobalData.fTemp / GlobalData.fWallHt;
                fEFPFixed2 = -(LocalReaction * GlobalData.fX2 / 3) / GlobalData.fWallHt;
                SLFixed = fSLShrAtBot2;
                WLFixed = fWLShrAtBot2;
            }
            // Calculate shear along height
            fHt2 = GlobalData.fWallHt / 10 - 0.0000000000001;
            SpotLoc = 0;
            // Stations rise from the base in tenths of fWallHt, and row 10 is the base.
            for (i = 10; i >= 0; i += -1)
            {
                // WindDistTemp is the entered lateral load below the station. A type "W" entry
                // gives its covered length up to the station, and a type "H" entry gives its full
                // value once it starts below. Type "M" adds no shear.
                WindDistTemp = 0;
                for (j = 1; j <= Information.UBound(GlobalData.sLoadType, 1); j++)
                {
                    if (GlobalData.fStart[j] < SpotLoc)
                    {
                        switch (GlobalData.sLoadType[j])
                        {
                            case "M":
                                break;
                            case "W":
                                if (GlobalData.fEnd[j] < SpotLoc)
                                {
                                    WindDistTemp = GlobalData.fWindLoad[j] * (GlobalData.fEnd[j] - GlobalData.fStart[j]) + WindDistTemp;
                                }
                                else
                                {
                                    WindDistTemp = Convert.ToSingle(GlobalData.fWindLoad[j] * (SpotLoc - GlobalData.fStart[j]) + WindDistTemp);
                                }
                                break;
                            case "H":
                                WindDistTemp = GlobalData.fWindLoad[j] + WindDistTemp;
                                break;
                        }
                    }
                }
                // Fluid shear at s ≤ fX2 is fEFPFixed2 + R·(fX2 − s)²/fX2², and above fX2 it stays
                // at fEFPFixed2. Example: R 240, fX2 4, H 10, pinned give fEFPFixed2 = −32, so the
                // shear is 208 at the base and −32 from s 4 up.
                if (GlobalData.fX2 > 0)
                {
                    if (SpotLoc <= GlobalData.fX2)
                    {
                        Theta = Convert.ToSingle(GlobalData.fX2 - SpotLoc);
                        fEFPTemp = fEFPFixed2 + LocalReaction * Theta * Theta / (GlobalData.fX2 * GlobalData.fX2);
                    }
                    else
                    {
                        fEFPTemp = fEFPFixed2;
                    }
                }
                // Seismic shear falls linearly from SLFixed at the base by Fp[0]·s. Example:
                // SLFixed 30, Fp 6, H 10 give 0 at mid-height.
                Temp = Convert.ToSingle(GlobalData.Fp[0] * SpotLoc);

                fShr[i, 0] = fUpdated1;
                fShr[i, 1] = fUpdated2;
                fShr[i, 2] = fUpdated3;
                fShr[i, 3] = fUpdated4;
                fShr[i, 4] = fEFPTemp;
                fShr[i, 5] = SLFixed - Temp;
                fShr[i, 6] = WLFixed - WindDistTemp;

                SpotLoc += fHt2;
            }
        }

        /// <summary>
        /// Computes moments at 41 stations of the spanning wall, with row 40 at the base. It builds
        /// them from the reactions WallShr left in fWLShrAtBot2 and fSLShrAtBot2 and, when not
        /// pinned, from the FixedEndMoment fields. Each fixed-end moment is weighted by (H − s)/H,
        /// full at the base and zero at the top.
        /// </summary>
        private void WallMoment(ref float[,] Mom)
        {
            float fUpdated1 = 0;
            float fUpdated2 = 0;
            float fUpdated3 = 0;
            float fUpdated4 = 0;
            int i = 0;
            int j = 0;
            double fHt3 = 0;
            double SpotLoc = 0;
            float Theta = 0;
            float Temp = 0;
            float Temp2 = 0;
            float Temp3 = 0;
            float Temp4 = 0;
            float Temp5 = 0;
            float fDLMom = 0;
            float fLLMom = 0;
            float fAddlDLMom = 0;
            float fAddlLLMom = 0;
            float fEFPLoad = 0;
            float fEFPReaction = 0;
            // fUpdated1 to fUpdated4 are the eccentric moments of the floor and additional loads,
            // each load × eccentricity/12.
            fUpdated1 = GlobalData.fFloorDL * GlobalData.fFloorEcc / 12;
            fUpdated2 = GlobalData.fFloorLL * GlobalData.fFloorEcc / 12;
            fUpdated3 = GlobalData.fAddlDL * GlobalData.fAddlEcc / 12;
            fUpdated4 = GlobalData.fAddlLL * GlobalData.fAddlEcc / 12;
            // Forty steps give 41 stations. i runs from 40 down while SpotLoc climbs, so every
            // fourth row lines up with a shear row.
            fHt3 = GlobalData.fWallHt / 40 - 0.0000000000001;
            SpotLoc = 0;
            for (i = 40; i >= 0; i += -1)
            {
                // Temp collects the entered lateral loads below the station as moments about it. A
                // "W" part gives load × length × distance from its centroid, an "H" load gives
                // load × (s − height), and an "M" entry gives its value. Both sides of each
                // position test are compared as float, so a load starting on a station at float
                // precision is not counted below it.
                Temp = 0;
                for (j = 1; j <= Information.UBound(GlobalData.sLoadType, 1); j++)
                {
                    if (Convert.ToSingle(GlobalData.fStart[j]) < Convert.ToSingle(SpotLoc))
                    {
                        switch (GlobalData.sLoadType[j])
                        {
                            case "W":
                                if (Convert.ToSingle(GlobalData.fEnd[j]) < Convert.ToSingle(SpotLoc))
                                {
                                    Theta = Convert.ToSingle((GlobalData.fEnd[j] - GlobalData.fStart[j]) / 2d + SpotLoc - GlobalData.fEnd[j]);
                                    Temp = GlobalData.fWindLoad[j] * (GlobalData.fEnd[j] - GlobalData.fStart[j]) * Theta + Temp;
                                }
                                else
                                {
                                    Theta = Convert.ToSingle((SpotLoc - GlobalData.fStart[j]) / 2d);
                                    Temp = Convert.ToSingle(GlobalData.fWindLoad[j] * (SpotLoc - GlobalData.fStart[j]) * Theta + Temp);
                                }
                                break;
                            case "H":
                                Temp = Convert.ToSingle(GlobalData.fWindLoad[j] * (SpotLoc - GlobalData.fStart[j]) + Temp);
                                break;
                            case "M":
                                Temp = GlobalData.fWindLoad[j] + Temp;
                                break;
                        }
                    }
                }
                // Floor eccentric moments vary linearly from 0 at the base to the full moment at s
                // = H.
                Temp2 = Convert.ToSingle(fUpdated1 * SpotLoc / GlobalData.fWallHt);
                Temp3 = Convert.ToSingle(fUpdated2 * SpotLoc / GlobalData.fWallHt);
                // The additional eccentric moment steps at fY2: below it the value is M·s/H, above
                // it −M·(1 − s/H). Example: M 100, H 10, fY2 5 give 40 at s 4 and −40 at s 6.
                if (Convert.ToSingle(SpotLoc) < GlobalData.fY2)
                {
                    Temp4 = Convert.ToSingle(fUpdated3 * SpotLoc / GlobalData.fWallHt);
                    Temp5 = Convert.ToSingle(fUpdated4 * SpotLoc / GlobalData.fWallHt);
                }
                else
                {
                    Temp4 = Convert.ToSingle(-fUpdated3 * (1 - SpotLoc / GlobalData.fWallHt));
                    Temp5 = Convert.ToSingle(-fUpdated4 * (1 - SpotLoc / GlobalData.fWallHt));
                }
                // fEFPReaction is the upper support's share of the fluid resultant. Below fX2, the
                // moment is that reaction times the distance to the top, less the pressure above
                // the station (fLLMom) times fDLMom/3. Example: resultant 240 with fX2 4 and H 10
                // gives a reaction of 32, and at s 0 the moment is 32·10 − 240·4/3 = 0.
                fEFPLoad = GlobalData.fEFP * GlobalData.fWallWidth * GlobalData.fX2 * GlobalData.fX2 / 2f / 12f;
                fEFPReaction = fEFPLoad * GlobalData.fX2 / 3 / GlobalData.fWallHt;
                if (Convert.ToSingle(SpotLoc) <= GlobalData.fX2)
                {
                    fDLMom = Convert.ToSingle(GlobalData.fX2 - SpotLoc);
                    fLLMom = GlobalData.fEFP * GlobalData.fWallWidth * fDLMom * fDLMom / 2f / 12f;
                    fAddlDLMom = Convert.ToSingle(fEFPReaction * (GlobalData.fWallHt - SpotLoc) - fLLMom * fDLMom / 3);
                }
                else
                {
                    fAddlDLMom = Convert.ToSingle(fEFPReaction * (GlobalData.fWallHt - SpotLoc));
                }
                // fAddlLLMom is Fp[0]·s²/2, the seismic load below the station taken as a moment;
                // column 5 is fSLShrAtBot2·s minus it. Example: Fp 6, H 10, pinned, no parapet
                // give 150 − 75 = 75 at s 5, which is Fp·H²/8.
                fAddlLLMom = Convert.ToSingle(GlobalData.Fp[0] * SpotLoc * SpotLoc / 2);
                // Non-pinned: the seismic and wind fixed-end moments join the terms subtracted in
                // columns 5 and 6, and fEFPFixed is subtracted from column 4.
                if (GlobalData.sSupportType != "Pinned")
                {
                    GlobalData.fTemp = Convert.ToSingle((GlobalData.fWallHt - SpotLoc) / GlobalData.fWallHt);
                    Temp2 = Temp2 + fFloorDLFixed * GlobalData.fTemp;
                    Temp3 = Temp3 + fFloorLLFixed * GlobalData.fTemp;
                    Temp4 = Temp4 + fAddlDLFixed * GlobalData.fTemp;
                    Temp5 = Temp5 + fAddlLLFixed * GlobalData.fTemp;
                    fAddlDLMom = fAddlDLMom - fEFPFixed * GlobalData.fTemp;
                    fAddlLLMom = fAddlLLMom + fSLFixed * GlobalData.fTemp;
                    Temp = Temp + fWLFixed * GlobalData.fTemp;
                }
                Mom[i, 0] = -Temp2;
                Mom[i, 1] = -Temp3;
                Mom[i, 2] = -Temp4;
                Mom[i, 3] = -Temp5;
                Mom[i, 4] = fAddlDLMom;
                Mom[i, 5] = Convert.ToSingle(fSLShrAtBot2 * SpotLoc - fAddlLLMom);
                Mom[i, 6] = Convert.ToSingle(fWLShrAtBot2 * SpotLoc - Temp);

                SpotLoc += fHt3;
            }
        }

        /// <summary>
        /// Computes deflections for one segment at each moment row, grouped the way MakeLoadComb
        /// groups moments. The groups are dead (columns 0 and 2), live (1, 3 and 4, so fluid
        /// pressure counts as live), seismic (5) and wind (6). It uses the gross moment of inertia
        /// of the actual thickness over fWallWidth and a base rotation from WallTheta.
        /// </summary>
        private void CalcDelta(int WType, float[,] fMom, ref float[] DLDelta, ref float[] LLDelta, ref float[] SLDelta, ref float[] WLDelta)
        {
            float t = 0;
            float b = 0;
            float I;
            int i = 0;
            float DLTheta = 0;
            float LLTheta = 0;
            float SLTheta = 0;
            float WLTheta = 0;
            float fHt;
            // One point per moment point: 41 for the wall, 11 for the parapet.
            float[] Mom = new float[Information.UBound(fMom, 1) + 1];

            if (WType == GlobalData.MAIN_WALL)
            {
                t = GlobalData.fWallThick - GlobalData.fFudgeFactor;
                fHt = GlobalData.fWallHt;
            }
            else
            {
                t = GlobalData.fParapetThick - GlobalData.fFudgeFactor;
                fHt = GlobalData.fParapetHt;
            }
            b = GlobalData.fWallWidth;
            // I = b·t³/12. Example: width 12 and actual thickness 7.5 give 421.875.
            I = b * t * t * t / 12;
            // A fixed wall or a parapet starts with zero base rotation, and a pinned wall uses the
            // full WallTheta result.
            if ((GlobalData.sSupportType == "Fixed") || (WType == GlobalData.PARAPET_WALL))
            {
                DLTheta = 0;
                LLTheta = 0;
                SLTheta = 0;
                WLTheta = 0;
            }
            else if (GlobalData.sSupportType == "Pinned")
            {
                WallTheta(ref DLTheta, ref LLTheta, ref SLTheta, ref WLTheta, I);
            }
            else
            {
                WallTheta(ref DLTheta, ref LLTheta, ref SLTheta, ref WLTheta, I);
                // Partial fixity keeps (100 − iPercentFixed)% of the pinned rotation. Example: 25%
                // fixity keeps three quarters.
                DLTheta = DLTheta * (100 - GlobalData.iPercentFixed) / 100;
                LLTheta = LLTheta * (100 - GlobalData.iPercentFixed) / 100;
                SLTheta = SLTheta * (100 - GlobalData.iPercentFixed) / 100;
                WLTheta = WLTheta * (100 - GlobalData.iPercentFixed) / 100;
            }

            // find deflection at top of wall
            for (i = 0; i <= Information.UBound(fMom, 1); i++)
            {
                Mom[i] = fMom[i, 0] + fMom[i, 2];
            }
            DeflectAtX(ref DLDelta, Mom, DLTheta, I, fHt);

            for (i = 0; i <= Information.UBound(fMom, 1); i++)
            {
                Mom[i] = fMom[i, 1] + fMom[i, 3] + fMom[i, 4];
            }
            DeflectAtX(ref LLDelta, Mom, LLTheta, I, fHt);

            for (i = 0; i <= Information.UBound(fMom, 1); i++)
            {
                Mom[i] = fMom[i, 5];
            }
            DeflectAtX(ref SLDelta, Mom, SLTheta, I, fHt);

            for (i = 0; i <= Information.UBound(fMom, 1); i++)
            {
                Mom[i] = fMom[i, 6];
            }
            DeflectAtX(ref WLDelta, Mom, WLTheta, I, fHt);

            Mom = null;
        }

        /// <summary>
        /// Builds five load combinations at 11 stations for the wall (called with 1) or the parapet
        /// (called with 2), stored in the last index WType − 1. It then finds, for each
        /// combination, the largest and smallest moment with their axial loads and the shear of
        /// greatest magnitude. The combinations are: 0 dead + live, 1 adds wind, 2 adds seismic, 3
        /// dead + wind, 4 dead + seismic. Each is multiplied by iLoadComb[k], so an entry of 0
        /// switches it off.
        /// </summary>
        private void MakeLoadComb(int WType, float[,] Mom, float[,] Shr, float[,] Axial, float[] DLDelta, float[] LLDelta, float[] SLDelta, float[] WLDelta)
        {
            int i = 0;
            int j = 0;
            int SpotLoc = 0;
            float DLMom = 0;
            float LLMom = 0;
            float DLShr = 0;
            float LLShr = 0;
            float MaxDelta = 0;

            // Arrays are allocated only on the wall call, so the wall must be combined first; the
            // parapet call then writes into slice 1 of the same arrays.
            if (WType == GlobalData.MAIN_WALL)
            {
                GlobalData.MaxMom = new float[5, 2];
                GlobalData.MinMom = new float[5, 2];
                GlobalData.MaxAxial = new float[5, 2];
                GlobalData.MinAxial = new float[5, 2];
                GlobalData.MaxShr = new float[5, 2];
                GlobalData.LCAxial = new float[11, 5, 2];
                GlobalData.LCMom = new float[11, 5, 2];
                GlobalData.LCShr = new float[11, 5, 2];
            }

            for (i = 0; i <= 10; i++)
            {
                if (WType == GlobalData.MAIN_WALL)
                {
                    // The wall's 41 moment rows are sampled every fourth row (0, 4, …, 40) to
                    // match its 11 shear and axial rows. Parapet rows map one to one.
                    SpotLoc = i * 4;
                }
                else
                {
                    SpotLoc = i;
                }
                // For IBC-S the LC arrays hold unfactored sums, and the factored versions go to
                // the U arrays further down.
                if (GlobalData.sDesign == "IBC-S")
                {
                    DLMom = Mom[SpotLoc, 0] + Mom[SpotLoc, 2];
                    LLMom = Mom[SpotLoc, 1] + Mom[SpotLoc, 3] + Mom[SpotLoc, 4];

                    GlobalData.LCMom[i, 0, WType - 1] = (DLMom + LLMom) * GlobalData.iLoadComb[0];
                    GlobalData.LCMom[i, 1, WType - 1] = (DLMom + LLMom + Mom[SpotLoc, 6]) * GlobalData.iLoadComb[1];
                    GlobalData.LCMom[i, 2, WType - 1] = (DLMom + LLMom + Mom[SpotLoc, 5]) * GlobalData.iLoadComb[2];
                    GlobalData.LCMom[i, 3, WType - 1] = (DLMom + Mom[SpotLoc, 6]) * GlobalData.iLoadComb[3];
                    GlobalData.LCMom[i, 4, WType - 1] = (DLMom + Mom[SpotLoc, 5]) * GlobalData.iLoadComb[4];

                    DLShr = Shr[i, 0] + Shr[i, 2];
                    LLShr = Shr[i, 1] + Shr[i, 3] + Shr[i, 4];

                    GlobalData.LCShr[i, 0, WType - 1] = (DLShr + LLShr) * GlobalData.iLoadComb[0];
                    GlobalData.LCShr[i, 1, WType - 1] = (DLShr + LLShr + Shr[i, 6]) * GlobalData.iLoadComb[1];
                    GlobalData.LCShr[i, 2, WType - 1] = (DLShr + LLShr + Shr[i, 5]) * GlobalData.iLoadComb[2];
                    GlobalData.LCShr[i, 3, WType - 1] = (DLShr + Shr[i, 6]) * GlobalData.iLoadComb[3];
                    GlobalData.LCShr[i, 4, WType - 1] = (DLShr + Shr[i, 5]) * GlobalData.iLoadComb[4];

                    // The dead-only combinations 3 and 4 leave out the live axial column.
                    GlobalData.LCAxial[i, 0, WType - 1] = (Axial[i, 0] + Axial[i, 1]) * GlobalData.iLoadComb[0];
                    GlobalData.LCAxial[i, 1, WType - 1] = (Axial[i, 0] + Axial[i, 1]) * GlobalData.iLoadComb[1];
                    GlobalData.LCAxial[i, 2, WType - 1] = (Axial[i, 0] + Axial[i, 1]) * GlobalData.iLoadComb[2];
                    GlobalData.LCAxial[i, 3, WType - 1] = Axial[i, 0] * GlobalData.iLoadComb[3];
                    GlobalData.LCAxial[i, 4, WType - 1] = Axial[i, 0] * GlobalData.iLoadComb[4];
                }
                else
                {
                    // Other design methods apply the LC*DLF, LLF, WLF and SLF factors directly
                    // inside LCMom, LCShr and LCAxial.
                    DLMom = Mom[SpotLoc, 0] + Mom[SpotLoc, 2];
                    LLMom = Mom[SpotLoc, 1] + Mom[SpotLoc, 3] + Mom[SpotLoc, 4];

                    GlobalData.LCMom[i, 0, WType - 1] = (GlobalData.LC1DLF * DLMom + GlobalData.LC1LLF * LLMom) * GlobalData.iLoadComb[0];
                    GlobalData.LCMom[i, 1, WType - 1] = (GlobalData.LC2DLF * DLMom + GlobalData.LC2LLF * LLMom + GlobalData.LC2WLF * Mom[SpotLoc, 6]) * GlobalData.iLoadComb[1];
                    GlobalData.LCMom[i, 2, WType - 1] = (GlobalData.LC3DLF * DLMom + GlobalData.LC3LLF * LLMom + GlobalData.LC3SLF * Mom[SpotLoc, 5]) * GlobalData.iLoadComb[2];
                    GlobalData.LCMom[i, 3, WType - 1] = (GlobalData.LC4DLF * DLMom + GlobalData.LC4WLF * Mom[SpotLoc, 6]) * GlobalData.iLoadComb[3];
                    GlobalData.LCMom[i, 4, WType - 1] = (GlobalData.LC5DLF * DLMom + GlobalData.LC5SLF * Mom[SpotLoc, 5]) * GlobalData.iLoadComb[4];

                    DLShr = Shr[i, 0] + Shr[i, 2];
                    LLShr = Shr[i, 1] + Shr[i, 3] + Shr[i, 4];

                    GlobalData.LCShr[i, 0, WType - 1] = (GlobalData.LC1DLF * DLShr + GlobalData.LC1LLF * LLShr) * GlobalData.iLoadComb[0];
                    GlobalData.LCShr[i, 1, WType - 1] = (GlobalData.LC2DLF * DLShr + GlobalData.LC2LLF * LLShr + GlobalData.LC2WLF * Shr[i, 6]) * GlobalData.iLoadComb[1];
                    GlobalData.LCShr[i, 2, WType - 1] = (GlobalData.LC3DLF * DLShr + GlobalData.LC3LLF * LLShr + GlobalData.LC3SLF * Shr[i, 5]) * GlobalData.iLoadComb[2];
                    GlobalData.LCShr[i, 3, WType - 1] = (GlobalData.LC4DLF * DLShr + GlobalData.LC4WLF * Shr[i, 6]) * GlobalData.iLoadComb[3];
                    GlobalData.LCShr[i, 4, WType - 1] = (GlobalData.LC5DLF * DLShr + GlobalData.LC5SLF * Shr[i, 5]) * GlobalData.iLoadComb[4];

                    GlobalData.LCAxial[i, 0, WType - 1] = (GlobalData.LC1DLF * Axial[i, 0] + GlobalData.LC1LLF * Axial[i, 1]) * GlobalData.iLoadComb[0];
                    GlobalData.LCAxial[i, 1, WType - 1] = (GlobalData.LC2DLF * Axial[i, 0] + GlobalData.LC2LLF * Axial[i, 1]) * GlobalData.iLoadComb[1];
                    GlobalData.LCAxial[i, 2, WType - 1] = (GlobalData.LC3DLF * Axial[i, 0] + GlobalData.LC3LLF * Axial[i, 1]) * GlobalData.iLoadComb[2];
                    GlobalData.LCAxial[i, 3, WType - 1] = GlobalData.LC4DLF * Axial[i, 0] * GlobalData.iLoadComb[3];
                    GlobalData.LCAxial[i, 4, WType - 1] = GlobalData.LC5DLF * Axial[i, 0] * GlobalData.iLoadComb[4];
                }
            }

            // find max and min combinations
            for (j = 0; j <= 4; j++)
            {
                // Each extreme is seeded 0.01 beyond station 0's moment. For moments of ordinary
                // size some station therefore replaces the seed, and MaxAxial or MinAxial receive
                // that station's axial load. Stations are scanned from row 10 (base) to row 0, and
                // the strict comparisons keep the station nearest the base on a tie.
                GlobalData.MaxMom[j, WType - 1] = GlobalData.LCMom[0, j, WType - 1] - 0.01f;
                GlobalData.MinMom[j, WType - 1] = GlobalData.LCMom[0, j, WType - 1] + 0.01f;
                // MaxShr keeps the signed shear of greatest magnitude. Because of <=, a tie goes
                // to the station nearer the top.
                GlobalData.MaxShr[j, WType - 1] = GlobalData.LCShr[0, j, WType - 1];
                for (i = 10; i >= 0; i += -1)
                {
                    if (GlobalData.MaxMom[j, WType - 1] < GlobalData.LCMom[i, j, WType - 1])
                    {
                        GlobalData.MaxMom[j, WType - 1] = GlobalData.LCMom[i, j, WType - 1];
                        GlobalData.MaxAxial[j, WType - 1] = GlobalData.LCAxial[i, j, WType - 1];
                    }
                    if (GlobalData.MinMom[j, WType - 1] > GlobalData.LCMom[i, j, WType - 1])
                    {
                        GlobalData.MinMom[j, WType - 1] = GlobalData.LCMom[i, j, WType - 1];
                        GlobalData.MinAxial[j, WType - 1] = GlobalData.LCAxial[i, j, WType - 1];
                    }
                    if (Math.Abs(GlobalData.MaxShr[j, WType - 1]) <= Math.Abs(GlobalData.LCShr[i, j, WType - 1]))
                    {
                        GlobalData.MaxShr[j, WType - 1] = GlobalData.LCShr[i, j, WType - 1];
                    }
                }
            }

            if (GlobalData.sDesign == "IBC-S")
            {
                // The factored and deflection arrays are likewise allocated on the wall call only.
                if (WType == GlobalData.MAIN_WALL)
                {
                    GlobalData.MaxMomU = new float[5, 2];
                    GlobalData.MinMomU = new float[5, 2];
                    GlobalData.MaxAxialU = new float[5, 2];
                    GlobalData.MinAxialU = new float[5, 2];
                    GlobalData.MaxSpotU = new int[5, 2];
                    GlobalData.MinSpotU = new int[5, 2];
                    GlobalData.MaxDeltaSpot = new int[5, 2];
                    GlobalData.MaxShrU = new float[5, 2];
                    GlobalData.MoverV = new float[5, 2];
                    GlobalData.LCAxialU = new float[11, 5, 2];
                    GlobalData.LCShrU = new float[11, 5, 2];
                    GlobalData.LCMomU = new float[11, 5, 2];
                    GlobalData.LCDeltaS = new float[11, 5, 2];
                    GlobalData.LCDeltaU = new float[11, 5, 2];
                }
                for (i = 0; i <= 10; i++)
                {
                    if (WType == GlobalData.MAIN_WALL)
                    {
                        SpotLoc = i * 4;
                    }
                    else
                    {
                        SpotLoc = i;
                    }
                    DLMom = Mom[SpotLoc, 0] + Mom[SpotLoc, 2];
                    LLMom = Mom[SpotLoc, 1] + Mom[SpotLoc, 3] + Mom[SpotLoc, 4];

                    GlobalData.LCMomU[i, 0, WType - 1] = (GlobalData.LC1DLF * DLMom + GlobalData.LC1LLF * LLMom) * GlobalData.iLoadComb[0];
                    GlobalData.LCMomU[i, 1, WType - 1] = (GlobalData.LC2DLF * DLMom + GlobalData.LC2LLF * LLMom + GlobalData.LC2WLF * Mom[SpotLoc, 6]) * GlobalData.iLoadComb[1];
                    GlobalData.LCMomU[i, 2, WType - 1] = (GlobalData.LC3DLF * DLMom + GlobalData.LC3LLF * LLMom + GlobalData.LC3SLF * Mom[SpotLoc, 5]) * GlobalData.iLoadComb[2];
                    GlobalData.LCMomU[i, 3, WType - 1] = (GlobalData.LC4DLF * DLMom + GlobalData.LC4WLF * Mom[SpotLoc, 6]) * GlobalData.iLoadComb[3];
                    GlobalData.LCMomU[i, 4, WType - 1] = (GlobalData.LC5DLF * DLMom + GlobalData.LC5SLF * Mom[SpotLoc, 5]) * GlobalData.iLoadComb[4];

                    DLShr = Shr[i, 0] + Shr[i, 2];
                    LLShr = Shr[i, 1] + Shr[i, 3] + Shr[i, 4];

                    GlobalData.LCShrU[i, 0, WType - 1] = (GlobalData.LC1DLF * DLShr + GlobalData.LC1LLF * LLShr) * GlobalData.iLoadComb[0];
                    GlobalData.LCShrU[i, 1, WType - 1] = (GlobalData.LC2DLF * DLShr + GlobalData.LC2LLF * LLShr + GlobalData.LC2WLF * Shr[i, 6]) * GlobalData.iLoadComb[1];
                    GlobalData.LCShrU[i, 2, WType - 1] = (GlobalData.LC3DLF * DLShr + GlobalData.LC3LLF * LLShr + GlobalData.LC3SLF * Shr[i, 5]) * GlobalData.iLoadComb[2];
                    GlobalData.LCShrU[i, 3, WType - 1] = (GlobalData.LC4DLF * DLShr + GlobalData.LC4WLF * Shr[i, 6]) * GlobalData.iLoadComb[3];
                    GlobalData.LCShrU[i, 4, WType - 1] = (GlobalData.LC5DLF * DLShr + GlobalData.LC5SLF * Shr[i, 5]) * GlobalData.iLoadComb[4];

                    GlobalData.LCAxialU[i, 0, WType - 1] = (GlobalData.LC1DLF * Axial[i, 0] + GlobalData.LC1LLF * Axial[i, 1]) * GlobalData.iLoadComb[0];
                    GlobalData.LCAxialU[i, 1, WType - 1] = (GlobalData.LC2DLF * Axial[i, 0] + GlobalData.LC2LLF * Axial[i, 1]) * GlobalData.iLoadComb[1];
                    GlobalData.LCAxialU[i, 2, WType - 1] = (GlobalData.LC3DLF * Axial[i, 0] + GlobalData.LC3LLF * Axial[i, 1]) * GlobalData.iLoadComb[2];
                    GlobalData.LCAxialU[i, 3, WType - 1] = GlobalData.LC4DLF * Axial[i, 0] * GlobalData.iLoadComb[3];
                    GlobalData.LCAxialU[i, 4, WType - 1] = GlobalData.LC5DLF * Axial[i, 0] * GlobalData.iLoadComb[4];

                    // LCDeltaS holds unfactored deflection sums and LCDeltaU factored ones, read
                    // at the same moment row SpotLoc as the moments.
                    GlobalData.LCDeltaS[i, 0, WType - 1] = (DLDelta[SpotLoc] + LLDelta[SpotLoc]) * GlobalData.iLoadComb[0];
                    GlobalData.LCDeltaS[i, 1, WType - 1] = (DLDelta[SpotLoc] + LLDelta[SpotLoc] + WLDelta[SpotLoc]) * GlobalData.iLoadComb[1];
                    GlobalData.LCDeltaS[i, 2, WType - 1] = (DLDelta[SpotLoc] + LLDelta[SpotLoc] + SLDelta[SpotLoc]) * GlobalData.iLoadComb[2];
                    GlobalData.LCDeltaS[i, 3, WType - 1] = (DLDelta[SpotLoc] + WLDelta[SpotLoc]) * GlobalData.iLoadComb[3];
                    GlobalData.LCDeltaS[i, 4, WType - 1] = (DLDelta[SpotLoc] + SLDelta[SpotLoc]) * GlobalData.iLoadComb[4];

                    GlobalData.LCDeltaU[i, 0, WType - 1] = (GlobalData.LC1DLF * DLDelta[SpotLoc] + GlobalData.LC1LLF * LLDelta[SpotLoc]) * GlobalData.iLoadComb[0];
                    GlobalData.LCDeltaU[i, 1, WType - 1] = (GlobalData.LC2DLF * DLDelta[SpotLoc] + GlobalData.LC2LLF * LLDelta[SpotLoc] + GlobalData.LC2WLF * WLDelta[SpotLoc]) * GlobalData.iLoadComb[1];
                    GlobalData.LCDeltaU[i, 2, WType - 1] = (GlobalData.LC3DLF * DLDelta[SpotLoc] + GlobalData.LC3LLF * LLDelta[SpotLoc] + GlobalData.LC3SLF * SLDelta[SpotLoc]) * GlobalData.iLoadComb[2];
                    GlobalData.LCDeltaU[i, 3, WType - 1] = (GlobalData.LC4DLF * DLDelta[SpotLoc] + GlobalData.LC4WLF * WLDelta[SpotLoc]) * GlobalData.iLoadComb[3];
                    GlobalData.LCDeltaU[i, 4, WType - 1] = (GlobalData.LC5DLF * DLDelta[SpotLoc] + GlobalData.LC5SLF * SLDelta[SpotLoc]) * GlobalData.iLoadComb[4];
                }
                // find max and min combinations
                for (j = 0; j <= 4; j++)
                {
                    // MaxSpotU and MinSpotU record the station index, 0 to 10, of each extreme
                    // factored moment.
                    GlobalData.MaxMomU[j, WType - 1] = GlobalData.LCMomU[0, j, WType - 1] - 0.01f;
                    GlobalData.MinMomU[j, WType - 1] = GlobalData.LCMomU[0, j, WType - 1] + 0.01f;
                    MaxDelta = 0;
                    for (i = 10; i >= 0; i += -1)
                    {
                        if (GlobalData.MaxMomU[j, WType - 1] < GlobalData.LCMomU[i, j, WType - 1])
                        {
                            GlobalData.MaxMomU[j, WType - 1] = GlobalData.LCMomU[i, j, WType - 1];
                            GlobalData.MaxAxialU[j, WType - 1] = GlobalData.LCAxialU[i, j, WType - 1];
                            GlobalData.MaxSpotU[j, WType - 1] = i;
                        }
                        if (GlobalData.MinMomU[j, WType - 1] > GlobalData.LCMomU[i, j, WType - 1])
                        {
                            GlobalData.MinMomU[j, WType - 1] = GlobalData.LCMomU[i, j, WType - 1];
                            GlobalData.MinAxialU[j, WType - 1] = GlobalData.LCAxialU[i, j, WType - 1];
                            GlobalData.MinSpotU[j, WType - 1] = i;
                        }
                        // MaxShrU starts from its zeroed allocation, so the first station scanned
                        // replaces the zero seed. MoverV is 12·M/V, taken from the unfactored
                        // LCMom and LCShr at the station of largest factored shear. The added
                        // 0.0001 keeps the quotient finite when V is zero.
                        if (Math.Abs(GlobalData.MaxShrU[j, WType - 1]) <= Math.Abs(GlobalData.LCShrU[i, j, WType - 1]))
                        {
                            GlobalData.MaxShrU[j, WType - 1] = GlobalData.LCShrU[i, j, WType - 1];
                            GlobalData.MoverV[j, WType - 1] = 12 * GlobalData.LCMom[i, j, WType - 1] / (GlobalData.LCShr[i, j, WType - 1] + 0.0001f);
                        }
                        // MaxDelta restarts at 0 for each combination. MaxDeltaSpot receives the
                        // station of the largest absolute factored deflection, with ties going to
                        // the station nearer the top.
                        if (MaxDelta <= Math.Abs(GlobalData.LCDeltaU[i, j, WType - 1]))
                        {
                            MaxDelta = Math.Abs(GlobalData.LCDeltaU[i, j, WType - 1]);
                            GlobalData.MaxDeltaSpot[j, WType - 1] = i;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computes the base rotation of a wall pinned at both supports for each load group and
        /// writes it to the ref arguments. Wind comes from "W" and "H" entries, seismic from the
        /// uniform Fp[0], and dead and live from the eccentric moments, with the fluid pressure
        /// added into the live rotation. Denominators carry Em·Ig·1000, and the factors 12 and 144
        /// scale the height-based lengths to match Ig, which is built from width and thickness.
        /// </summary>
        private void WallTheta(ref float fDLTheta, ref float fLLTheta, ref float fSLTheta, ref float fWLTheta, float Ig)
        {
            float fEIdelta = 0;
            int i = 0;
            float fTemp1 = 0;
            float fTemp2 = 0;
            float fPhi = 0;
            float Temp1 = 0;
            float Temp3 = 0;
            float X = 0;
            float DistAtop = 0;

            fWLTheta = 0;

            // For a "W" entry the rotation is 144·load·(F(end) − F(start)), where F(y) = y²·(y² −
            // 4yH + 4H²)/4/(6·H·Em·Ig·1000).
            fEIdelta = 6 * GlobalData.fWallHt * GlobalData.Wall.Em * Ig * 1000;
            for (i = 1; i <= Information.UBound(GlobalData.sLoadType, 1); i++)
            {
                switch (GlobalData.sLoadType[i])
                {
                    case "M":
                        break;
                    case "W":
                        fTemp1 = Convert.ToSingle(Math.Pow(GlobalData.fStart[i],2) - 4 * GlobalData.fStart[i] * GlobalData.fWallHt + 4 * Math.Pow(GlobalData.fWallHt,2));
                        fTemp2 = Convert.ToSingle(Math.Pow(GlobalData.fEnd[i],2) - 4 * GlobalData.fEnd[i] * GlobalData.fWallHt + 4 * Math.Pow(GlobalData.fWallHt,2));
                        fTemp1 = Convert.ToSingle(Math.Pow(GlobalData.fStart[i],2) * fTemp1 / 4 / fEIdelta);
                        fTemp2 = Convert.ToSingle(Math.Pow(GlobalData.fEnd[i],2) * fTemp2 / 4 / fEIdelta);
                        fWLTheta += 144 * GlobalData.fWindLoad[i] * (fTemp2 - fTemp1);
                        break;
                    case "H":
                        // calculate theta above the load
                        DistAtop = GlobalData.fWallHt - GlobalData.fStart[i];
                        fTemp1 = Convert.ToSingle(GlobalData.fStart[i] * DistAtop * (GlobalData.fWallHt + DistAtop) / fEIdelta);
                        fWLTheta += 144 * GlobalData.fWindLoad[i] * fTemp1;
                        break;
                }
            }
            // The seismic rotation is 144·Fp[0]·H³/(24·Em·Ig·1000).
            fEIdelta = 24 * GlobalData.Wall.Em * Ig * 1000;
            fSLTheta = Convert.ToSingle(144 * GlobalData.Fp[0] * (Math.Pow(GlobalData.fWallHt,3)) / fEIdelta);
            // Each eccentric moment, load × eccentricity, adds −12·P·e·H/(6·Em·Ig·1000) to the
            // dead or live rotation.
            fEIdelta = 6 * GlobalData.Wall.Em * Ig * 1000;
            Temp1 = -(GlobalData.fFloorDL * GlobalData.fFloorEcc) * GlobalData.fWallHt / fEIdelta;
            fDLTheta = 12 * (Temp1 - GlobalData.fAddlDL * GlobalData.fAddlEcc * GlobalData.fWallHt / fEIdelta);
            Temp1 = -(GlobalData.fFloorLL * GlobalData.fFloorEcc) * GlobalData.fWallHt / fEIdelta;
            fLLTheta = 12 * (Temp1 - GlobalData.fAddlLL * GlobalData.fAddlEcc * GlobalData.fWallHt / fEIdelta);
            fEIdelta = 3 * GlobalData.Wall.Em * Ig * 1000;

            // The fluid term repeats FixedEndMoment's resultant × factor × H without the
            // iPercentFixed scaling and stores it in the shared fEFPFixed field. It then adds
            // 144·fEFPFixed·H/(3·Em·Ig·1000) to the live rotation. fEFPFixed keeps this unscaled
            // value until FixedEndMoment runs again.
            Temp1 = GlobalData.fEFP * GlobalData.fWallWidth * GlobalData.fX2 * GlobalData.fX2 / 2 / 12;   // fEFPlb = lb_ft
            Temp3 = GlobalData.fX2 / GlobalData.fWallHt;
            fPhi = Convert.ToSingle((20 * Temp3 - 15 * Temp3 * Temp3 + 3 * Math.Pow(Temp3,3)) / 60);

            fEFPFixed = Temp1 * fPhi * GlobalData.fWallHt;
            X = 144 * fEFPFixed * GlobalData.fWallHt / fEIdelta;
            fLLTheta = fLLTheta + X;
        }

        /// <summary>
        /// Integrates moment area from the base up. Each strip between rows i and i−1 adds its mean
        /// moment × step / (Em·1000·Ig) to sumAREA, and SigMXA tracks that area's first moment
        /// about the base. The deflection at height x = ActualDist is 12·Theta·x − 1728·(sumAREA·x
        /// − SigMXA), written to Delta[i].
        /// </summary>
        private void DeflectAtX(ref float[] Delta, float[] Mom, float Theta, float Ig, float fHt)
        {
            int i = 0;
            float LineDist = 0;
            float ActualDist = 0;
            double sumAREA = 0;
            float SigMXA = 0;
            float TempMom = 0;
            float TempArea = 0;
            float TempCG = 0;
            float CGFa = 0;
            float ActualMinusCG = 0;
            int MomLoc = 0;

            MomLoc = Information.UBound(Mom, 1);
            // Points are spaced the wall or parapet height fHt divided by the upper bound of Mom.
            LineDist = fHt / MomLoc;
            ActualDist = 0;
            sumAREA = 0;
            SigMXA = 0;
            // Row MomLoc is the base, so ActualDist after each step is the height of row i−1, the
            // upper edge of the strip.
            for (i = MomLoc; i >= 1; i += -1)
            {
                ActualDist = ActualDist + LineDist;
                TempMom = (Mom[i - 1] + Mom[i]) / 2;
                TempArea = TempMom * LineDist / GlobalData.Wall.Em / 1000 / Ig;
                TempCG = (MomLoc - i) * LineDist + LineDist / 2;
                sumAREA = sumAREA + TempArea;
                // An exactly zero running area is nudged to 1e-14 so the centroid division stays
                // finite. Because sumAREA·(x − SigMXA/sumAREA) equals sumAREA·x − SigMXA, the
                // nudge barely moves Delta.
                if (sumAREA == 0)
                {
                    sumAREA = 0.00000000000001;
                }
                SigMXA = SigMXA + TempArea * TempCG;
                CGFa = Convert.ToSingle(SigMXA / sumAREA);
                ActualMinusCG = ActualDist - CGFa;
                Delta[i] = Convert.ToSingle(12f * Theta * ActualDist - 1728f * sumAREA * ActualMinusCG);
            }
            // The loop stops at i = 1, so entry 0 copies entry 1.
            Delta[0] = Delta[1];
        }

        /// <summary>
        /// Switches off load combinations that cannot apply by setting their iLoadComb entries to
        /// 0, and sets IncludesSeismic. It reads GlobalData.Fp, which MainAnalysisSub allocates, so
        /// an analysis must have run first.
        /// </summary>
        public void WeedOutLoadComb(ref int[] iTempLoadComb, int WType)
        {
            int i = 0;

            // The current entries are saved one index up (iTempLoadComb[k + 1] = iLoadComb[k]), so
            // iTempLoadComb needs a length of at least UBound(iLoadComb) + 2.
            for (i = 0; i <= Information.UBound(GlobalData.iLoadComb, 1); i++)
            {
                iTempLoadComb[i + 1] = GlobalData.iLoadComb[i];
            }
            // If no seismic loads then do not include them!
            if (GlobalData.Fp[WType - 1] == 0)
            {
                // WType 1 reads Fp[0] (the wall) and 2 reads Fp[1] (the parapet). A zero force
                // turns off the seismic combinations 2 and 4.
                GlobalData.iLoadComb[2] = 0;
                GlobalData.iLoadComb[4] = 0;
            }
            // An fWindLoad array whose upper bound is 0 has no 1-based entries, so the wind
            // combinations 1 and 3 are turned off.
            if (Information.UBound(GlobalData.fWindLoad, 1) == 0)
            {
                // No wind load array setup as is
                GlobalData.iLoadComb[1] = 0;
                GlobalData.iLoadComb[3] = 0;
            }

            // Check for seismic force factors at 0
            GlobalData.IncludesSeismic = true;
            // Both seismic factors at zero also turns off 2 and 4. IncludesSeismic ends false
            // whenever both seismic combinations are off, whether from these checks or from the
            // caller's own settings.
            if ((GlobalData.LC3SLF == 0) && (GlobalData.LC5SLF == 0))
            {
                GlobalData.iLoadComb[2] = 0;
                GlobalData.iLoadComb[4] = 0;
            }

            // Check if any counted seismic force factors at 0
            if ((GlobalData.iLoadComb[2] == 0) && (GlobalData.iLoadComb[4] == 0))
            {
                GlobalData.IncludesSeismic = false;
            }
        }

        /// <summary>
        /// Formats the minimum vertical steel for the design width, and the minimum horizontal
        /// steel with its maximum spacing, code reference and an optional NOTE, by design category,
        /// bond pattern and design method. Areas use the actual thickness temp and are scaled by
        /// Unit.Inc and Unit.Ft to the display units. For an unlisted category only sMinVertStl and
        /// NOTE are set, and the other outputs keep what the caller passed.
        /// </summary>
        public void MinSteel(ref string sMinVertStl, ref string sMinHorizStl, ref string sMinHorizStl2, ref string sMaxHorizSpac, ref string NOTE, bool bReinfWall)
        {
            float temp = 0;
            float MinSteelHor = 0;
            string sAsPerFtUnit = string.Empty;

            NOTE = " ";
            temp = GlobalData.fWallThick - GlobalData.fFudgeFactor;

            sAsPerFtUnit = GlobalData.Unit.AsFStr + " /" + GlobalData.Unit.FtStr;
            // Vertical area is fMinSteelRatio·fWallWidth·temp, scaled by Inc². Example:
            // 0.0007·12·7.5 = 0.063 before scaling. The value goes through a string round trip in
            // GlobalData.sTemp before the "##0.###" format.
            GlobalData.sTemp = Convert.ToString(GlobalData.fMinSteelRatio * GlobalData.fWallWidth * temp * GlobalData.Unit.Inc * GlobalData.Unit.Inc);
            sMinVertStl = Convert.ToSingle(GlobalData.sTemp).ToString("##0.###") + GlobalData.Unit.IncStr + "^2";

            switch (GlobalData.sDesignCategory)
            {
                case "Category A":
                case "Category B":
                    // Running bond in Categories A and B needs no horizontal steel. The break
                    // inside this if leaves the switch at once, so the formatting line at the end
                    // of the case does not overwrite sMinHorizStl.
                    if (GlobalData.bRunningBond)
                    {
                        sMinHorizStl = "Not Required";
                        sMaxHorizSpac = " ";
                        sMinHorizStl2 = "Ref. ACI 99 1.11/IBC 2000 2109.6.5";
                        break;
                    }
                    else if ((GlobalData.sDesign == "ACI") || (GlobalData.sDesign == "IBC-W"))
                    {
                        // 0.00336·temp equals 0.00028·12·temp, the same ratio × 12 × thickness
                        // form used for Categories D to F. Example: temp 7.5 gives 0.0252 before
                        // unit scaling.
                        MinSteelHor = 0.00336f * temp * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                        if (GlobalData.UnitsType == GlobalData.English) // US Customary
                        {
                            sMaxHorizSpac = "Maximum spacing                             = 48 inches";
                        }
                        else
                        {
                            sMaxHorizSpac = "Maximum spacing                             = 1220 mm";
                        }
                        sMinHorizStl2 = "Ref. ACI 99 1.11";
                    }
                    else
                    {
                        // Other design methods use 0.0036000002, the float form of 0.0003·12.
                        // Example: temp 7.5 gives 0.027 before unit scaling.
                        MinSteelHor = 0.0036000002f * temp * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                        if (GlobalData.UnitsType == GlobalData.English) // US Customary
                        {
                            sMaxHorizSpac = "Maximum spacing                             = 48 inches";
                        }
                        else
                        {
                            sMaxHorizSpac = "Maximum spacing                             = 1220 mm";
                        }
                        sMinHorizStl2 = "Ref. IBC 2000 2109.6.5.2";
                    }
                    sMinHorizStl = MinSteelHor.ToString("##0.000") + sAsPerFtUnit;
                    break;
                case "Category C":
                    // Category C with running bond uses the fixed area 0.05 per unit length, while
                    // stack bond takes the larger of the ratio-based area and 0.05.
                    if (GlobalData.bRunningBond)
                    {
                        // need 16"o.c. for category C
                        MinSteelHor = 0.05f * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                        if (GlobalData.UnitsType == GlobalData.English) // US Customary
                        {
                            sMaxHorizSpac = "Maximum spacing                             = 48 inches";
                        }
                        else
                        {
                            sMaxHorizSpac = "Maximum spacing                             = 1220 mm";
                        }
                        sMinHorizStl2 = "Ref. ACI 99 1.13.5.2.3(a)/IBC 2000 2106.4.1.3(1)";
                    }
                    else if ((GlobalData.sDesign == "ACI") || (GlobalData.sDesign == "IBC-W"))
                    {
                        // check if .36% of area is greater than 0.05 in^2
                        if ((0.00336 * temp) > 0.05)
                        {
                            // The ratio-based area governs only when temp exceeds about 14.9, or
                            // about 13.9 in the 0.0036 branch. At temp 7.5, 0.00336·7.5 = 0.0252
                            // falls below 0.05, so 0.05 governs.
                            MinSteelHor = 0.00336f * temp * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 48 inches";
                            }
                            else
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 1220 mm";
                            }
                            sMinHorizStl2 = "Ref. ACI 99 1.11";
                        }
                        else
                        {
                            MinSteelHor = 0.05f * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 48 inches";
                            }
                            else
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 1220 mm";
                            }
                            sMinHorizStl2 = "Ref. ACI 99 1.13.5.2.3(a)";
                        }
                    }
                    else
                    {
                        // check if .36% of area is greater than 0.05 in^2
                        if ((0.0036 * temp) > 0.05)
                        {
                            MinSteelHor = 0.0036000002f * temp * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 48 inches";
                            }
                            else
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 1220 mm";
                            }
                            sMinHorizStl2 = "Ref. IBC 2000 2109.6.5.2";
                        }
                        else
                        {
                            MinSteelHor = 0.05f * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 48 inches";
                            }
                            else
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 1220 mm";
                            }
                            sMinHorizStl2 = "Ref. IBC 2000 2106.4.1.3(1)";
                        }
                    }
                    sMinHorizStl = MinSteelHor.ToString("##0.000") + sAsPerFtUnit;
                    break;
                case "Category D":
                    // get min hor. steel on the basis of min ratio of vertical
                    GlobalData.fTemp = 0.002f - GlobalData.fMinSteelRatio;
                    // The horizontal ratio in GlobalData.fTemp is what remains of 0.002 after the
                    // vertical ratio, floored at 0.0007. Its area over a 12-wide strip is tested
                    // against 0.05 for running bond and 0.1 for stack bond, which come with 48-
                    // and 24-inch spacings. Example: vertical 0.0007 and temp 7.5 give
                    // 0.0013·12·7.5 = 0.117, above both limits, so the ratio-based area is used
                    // with the conservative NOTE.
                    if (GlobalData.bRunningBond)
                    {
                        // check that min ratio is at least 0.0007 (ACI 99 1.13.7.2)
                        if (GlobalData.fTemp < 0.0007)
                        {
                            GlobalData.fTemp = 0.0007f;
                        }
                        // check if area greater than .05 in^2
                        if ((GlobalData.fTemp * 12 * temp) > 0.05)
                        {
                            MinSteelHor = GlobalData.fTemp * 12 * temp * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 48 inches";
                            }
                            else
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 1220 mm";
                            }
                            sMinHorizStl2 = "Ref. IBC 2000 2106.5.2/ACI 99 1.13.6.3";
                            NOTE = "* Min horiz. steel based on min. vertical steel (conservative)";
                        }
                        else
                        {
                            MinSteelHor = 0.05f * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 48 inches";
                            }
                            else
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 1220 mm";
                            }
                            sMinHorizStl2 = "Ref. IBC 2000 2106.4.1.3(1)/ACI 99 1.13.5.2.3(a)";
                            NOTE = " ";
                        }
                    }
                    else
                    {
                        // check that min ratio is at least 0.0007
                        if (GlobalData.fTemp < 0.0007)
                        {
                            GlobalData.fTemp = 0.0007f;
                        }
                        // check if area greater than 0.1 in^2
                        if ((GlobalData.fTemp * 12 * temp) > 0.1)
                        {
                            MinSteelHor = GlobalData.fTemp * 12 * temp * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 24 inches";
                            }
                            else
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 610 mm";
                            }
                            sMinHorizStl2 = "Ref. IBC 2000 2106.5.2/ACI 99 1.13.6.3)";
                            NOTE = "* Min horiz. steel based on min. vertical steel (conservative)";
                        }
                        else
                        {
                            MinSteelHor = 0.1f * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 24 inches";
                            }
                            else
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 610 mm";
                            }
                            sMinHorizStl2 = "Ref. IBC 2000 2106.5.2/ACI 99 1.13.6.3";
                            NOTE = " ";
                        }
                    }
                    sMinHorizStl = MinSteelHor.ToString("##0.000") + sAsPerFtUnit;
                    break;
                case "Category E":
                case "Category F":
                    // get min hor. steel on the basis of min ratio of vertical
                    GlobalData.fTemp = 0.002f - GlobalData.fMinSteelRatio;
                    // Categories E and F repeat Category D, except that stack bond floors the
                    // ratio at 0.0015. When the fixed area governs, the NOTE names a minimum bar
                    // instead.
                    if (GlobalData.bRunningBond)
                    {
                        if (GlobalData.fTemp < 0.0007)
                        {
                            GlobalData.fTemp = 0.0007f;
                        }
                        // check if area greater than .05 in^2
                        if ((GlobalData.fTemp * 12 * temp) > 0.05)
                        {
                            MinSteelHor = GlobalData.fTemp * 12 * temp * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 48 inches";
                            }
                            else
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 1220 mm";
                            }
                            sMinHorizStl2 = "Ref. IBC 2000 2106.5.2/ACI 99 1.13.6.3";
                            // The exact float comparison holds after the floor has been applied,
                            // and the NOTE then reports the floor ratio instead of the
                            // vertical-steel basis.
                            if (GlobalData.fTemp == 0.0007f)
                            {
                                NOTE = "* Minimum horizontal steel reinforcement ratio = 0.0007";
                            }
                            else
                            {
                                NOTE = "* Min horiz. steel based on min. vertical steel (conservative)";
                            }
                        }
                        else
                        {
                            MinSteelHor = 0.05f * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 48 inches";
                            }
                            else
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 1220 mm";
                            }
                            sMinHorizStl2 = "Ref. IBC 2000 2106.4.1.3(1)/ACI 99 1.13.5.2.3(a)";
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                NOTE = "* Use at least one #4 bar @ 48 inches ";
                            }
                            else
                            {
                                NOTE = "* Use at least one 15 M bar @ 1220 mm";
                            }
                        }
                    }
                    else
                    {
                        // The stack-bond floor of 0.0015 replaces Category D's 0.0007. Example:
                        // vertical ratio 0.0007 leaves 0.0013, which is raised to 0.0015, giving
                        // 0.0015·12·7.5 = 0.135 for temp 7.5.
                        if (GlobalData.fTemp < 0.0015)
                        {
                            GlobalData.fTemp = 0.0015f;
                        }
                        // check if area greater than 0.1 in^2
                        if ((GlobalData.fTemp * 12 * temp) > 0.1)
                        {
                            MinSteelHor = GlobalData.fTemp * 12 * temp * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 24 inches";
                            }
                            else
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 610 mm";
                            }
                            sMinHorizStl2 = "Ref. IBC 2000 2106.6.1/ACI 99 1.13.7.2";
                            if (GlobalData.fTemp == 0.0015f)
                            {
                                NOTE = "* Minimum horizontal steel reinforcement ratio = 0.0015";
                            }
                            else
                            {
                                NOTE = "* Min horiz. steel based on min. vertical steel (conservative)";
                            }
                        }
                        else
                        {
                            MinSteelHor = 0.1f * GlobalData.Unit.Inc * GlobalData.Unit.Inc / GlobalData.Unit.Ft;
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 24 inches";
                            }
                            else
                            {
                                sMaxHorizSpac = "Maximum spacing                             = 610 mm";
                            }
                            sMinHorizStl2 = "Ref. IBC 2000 2106.6.1/ACI 99 1.13.7.2";
                            if (GlobalData.UnitsType == GlobalData.English) // US Customary
                            {
                                NOTE = "* Use at least one #4 bar @ 24 inches ";
                            }
                            else
                            {
                                NOTE = "* Use at least one 15 M bar @ 610 mm";
                            }
                        }
                    }
                    sMinHorizStl = MinSteelHor.ToString("##0.000") + sAsPerFtUnit;
                    break;
            }
        }
    }
}
