using MasonryWall.ExceptionHandler;
using MasonryWall.Results;
using System;
using System.Drawing;
using System.Windows;

namespace MasonryWall.Results
{
    /// <summary>
    /// Holds drawing state shared by its methods. CurrentX and CurrentY are scratch text positions
    /// that several methods overwrite, the g-prefixed fields keep the last diagram selection so a
    /// repaint can rebuild it, and the public fields are set by callers before drawing.
    /// </summary>
    public class csWallGraphics
    {
        /// <summary>
        /// Drawing target; assigned in the constructor and assigned again at the start of PlotWall
        /// and results, so those entry points use the current MWallGraphics.Instance.
        /// </summary>
        private MWallGraphics _MWallGraphics;

        /// <summary>
        /// Set by MakeGraphData to 2 when the maximum and minimum concrete values match and to 3
        /// when they differ.
        /// </summary>
        public int iNumSeries;
        /// <summary>
        /// Load case stored by ShowGraphResults; picPMPlot_Paint passes it back into MakeGraphData,
        /// where it indexes GlobalData tables 1-based.
        /// </summary>
        public int giLC;
        /// <summary>
        /// Wall type stored by ShowGraphResults; picPMPlot_Paint uses it as the 1-based column of
        /// DesignSpa and passes it to MakeGraphData.
        /// </summary>
        public int gWType;
        /// <summary>
        /// Wall type chosen by the caller; results uses it to pick the bar-spacing column and hands
        /// it to ShowGraphResults.
        /// </summary>
        public int WType;
        /// <summary>
        /// Bar number chosen by the caller; results uses it as the 1-based row of
        /// GlobalData.DesignSpa.
        /// </summary>
        public int iBarN;
        /// <summary>
        /// Bar number kept for repaints; picPMPlot_Paint raises it to 1 if it is smaller before
        /// indexing DesignSpa.
        /// </summary>
        private int giBarN;
        /// <summary>
        /// Set to true by ShowGraphResults before the diagram data is built.
        /// </summary>
        private bool bSkipComboClick;

        /// <summary>
        /// Load case handed to ShowGraphResults by results; in MakeGraphData, load case 1 takes the
        /// base allowables and any other value the increased ones.
        /// </summary>
        public int iLoadCase;
        /// <summary>
        /// Forwarded unchanged to every pline, RectangleFunc and gtext call, together with XRatio
        /// and YRatio.
        /// </summary>
        public double ImageShiftedBy;
        /// <summary>
        /// Scratch text position: PlotWall, MasonryWall, HorizDimLine and PrintText each set it
        /// just before a gtext call, so its value on entry to a method carries no meaning.
        /// </summary>
        private double CurrentX;
        private double CurrentY;

        /// <summary>
        /// Fill colours passed to RectangleFunc by MasonryWall: CLR_GROUT for grout cores,
        /// CLR_CONCRETE for footing, stem, slab and parapet block, CLR_CMU for block courses.
        /// </summary>
        private System.Drawing.Color CLR_GROUT = ColorTranslator.FromHtml("&HE0E0E0");
        private System.Drawing.Color CLR_CONCRETE = Color.LightGray;
        private System.Drawing.Color CLR_CMU = Color.DarkGray;
        private System.Drawing.Color CLR_EARTH = Color.Brown;
        private System.Drawing.Color CLR_EFP = Color.Yellow;
        private System.Drawing.Color CLR_TEXT = Color.Black;
        private System.Drawing.Color CLR_LINE = Color.Black;
        private System.Drawing.Color CLR_REBAR = Color.Black;
        /// <summary>
        /// CLR_PLOAD colours the vertical and concentrated lateral load arrows and, because Colr
        /// keeps that value after the concentrated-load loop in PlotWall, the earth-pressure
        /// triangle too; CLR_DLOAD colours the seismic and distributed wind arrows.
        /// </summary>
        private System.Drawing.Color CLR_PLOAD = Color.DarkBlue;
        private System.Drawing.Color CLR_DLOAD = Color.DarkBlue;
        private System.Drawing.Color BOX_WHITE = Color.White;

        /// <summary>
        /// Scale factors forwarded with each primitive alongside ImageShiftedBy; both start at 1.
        /// </summary>
        public double XRatio = 1;
        public double YRatio = 1;
        public int FontWidth = 15;
        public string FontFaceName = "Arial";


        /// <summary>
        /// Caches the shared MWallGraphics instance so helper methods can draw when called
        /// directly, before PlotWall or results has run.
        /// </summary>
        public csWallGraphics()
        {
            _MWallGraphics = MWallGraphics.Instance;
        }


        /// <summary>
        /// Draws the full annotated wall elevation for the current GlobalData inputs: the section,
        /// height, thickness and cover dimensions, floor and additional vertical loads, seismic,
        /// wind, concentrated lateral and earth-pressure loads. Of the helpers it calls, only
        /// MasonryWall acts on bPrintToScreen, moving its Floor / Roof label. Any exception,
        /// including those rethrown by the helpers, is logged and not rethrown, so a failure part
        /// way through leaves a partial drawing.
        /// </summary>
        public void PlotWall(bool bPrintToScreen)
        {
            int i, j, iHOffSet, iLeft, iRight, iBottom, iNumLoads, iNumWindLoads;
            System.Drawing.Color Colr;
            int iSide;
            int iTopOfWall, iBaseOfWall, iTopOfParapet, iBaseOfParapet, iCourseHt, iNumCourses;
            int iWallHt, iParapetHt;
            bool bParapet;
            int iVerOffSet;
            int iTextX;
            int iAddlLoadY;
            double dTextHt, dTextWidth;
            int iDimOffSet, iDir;
            int BegLen, EndLen, Angle;
            bool bTopbar;
            float[] fDisplayStart;
            float[] fDisplayEnd;
            string sText;
            // Box used only to place the labels of the concentrated lateral loads.
            GlobalData.RECT rText = new GlobalData.RECT();

            try
            {
                // Read again here so a drawing started after the singleton is replaced goes to the
                // current instance.
                _MWallGraphics = MWallGraphics.Instance;

                iNumWindLoads = 0;
                // These locals must hold values before being passed by ref to CalcWallCoords,
                // which overwrites all of them.
                iNumCourses = iCourseHt = iBaseOfParapet = iTopOfParapet = iBaseOfWall = iTopOfWall = 0;
                bParapet = false;

                // A new two-element array replaces the global on every call; index 0 is the wall
                // force and index 1 the parapet force drawn later.
                GlobalData.Fp = new float[2];          // Lateral Seismic Forces
                // SeismicLoad receives Fp and fSs by ref and the other GlobalData inputs by value;
                // only Fp[0], Fp[1] and fSs are read back in this method, and the sign of fSs
                // later sets the seismic arrow direction.
                AnalysisSubs.Instance.SeismicLoad(ref GlobalData.Fp, ref GlobalData.fSs, GlobalData.Ip, GlobalData.ZoverH, GlobalData.fWallWeight, GlobalData.fWallWidth, GlobalData.sUseGroup, GlobalData.sSiteClass);
                // A nonzero seismic force, beyond ±0.01, counts as one more lateral load, so its
                // arrows get column room like a wind load.
                if (GlobalData.Fp[0] > 0.01 | GlobalData.Fp[0] < -0.01)
                {
                    iNumWindLoads = iNumWindLoads + 1;

                }
                // Load arrays are 1-based; element 0 is skipped in every loop over sLoadType.
                for (i = 1; i <= GlobalData.sLoadType.Length - 1; i++)
                {
                    // Both "H" (concentrated) and "W" (distributed) entries count, since each is
                    // drawn as arrows to the left of the wall.
                    if (GlobalData.sLoadType[i] == "H" | GlobalData.sLoadType[i] == "W")
                    {
                        iNumWindLoads = iNumWindLoads + 1;
                    }
                }

                // bParapet is still false at this point, so this choice always takes the first
                // branch.
                if(!bParapet)
                {
                    iVerOffSet = 270;
                }
                else
                {
                    iVerOffSet = 120;
                }
                // More lateral loads shift the wall further right to leave room for the arrow
                // columns on its left. Zero or one load gives 1005, two or three give 1305, and
                // four or more give 1815.
                switch (iNumWindLoads)
                {
                    case 0:
                    case 1:
                        iHOffSet = 1005;
                        break;
                    case 2:
                    case 3:
                        iHOffSet = 1305;
                        break;
                    default:
                        iHOffSet = 1815;
                        break;
                }
                // Nominal label box size in drawing units, used to place labels by hand next to
                // dimension lines drawn without text.
                dTextHt = 195;
                dTextWidth = 800;
                // The parapet is drawn only when it has height and the wall is not a cantilever. A
                // cantilever wall never shows one.
                if (GlobalData.fParapetHt < 0.01 | GlobalData.bCantileverWall)
                {
                    bParapet = false;
                }
                else
                {
                    bParapet = true;
                }
                // Must run after bParapet is settled: the parapet layout has 6 wall courses with
                // the top at 1935, and the plain layout has 9 with the top at 750, both plus the
                // vertical offset.
                CalcWallCoords(ref bParapet, ref iVerOffSet, ref iTopOfWall, ref iBaseOfWall, ref iTopOfParapet, ref iBaseOfParapet, ref iCourseHt, ref iNumCourses);
                // Example with no parapet and offset 270: the base is 5070, the top is 1020 and
                // iWallHt is 4050. iParapetHt is 1020 - 1020 = 0 when there is no parapet, so
                // parapet scaling is then used only via Check0.
                iWallHt = iBaseOfWall - iTopOfWall;
                // With a parapet and offset 270 the top of wall is 2205 and the parapet top 1020,
                // so iParapetHt is 1185 units for fParapetHt feet.
                iParapetHt = iTopOfWall - iTopOfParapet;
                // The section is drawn first so dimensions and arrows land on top of it.
                // MasonryWall repeats the CalcWallCoords call with the same inputs, so its
                // coordinates match the ones computed here.
                MasonryWall(ref bParapet, ref GlobalData.bTwoReinfLayers, ref iHOffSet, ref iVerOffSet, ref bPrintToScreen);

                if (!GlobalData.bCantileverWall)
                {
                    // Both branches put the height dimension line near +4830 to +4860. For a
                    // cantilever, iBegX +2565 with offset 2295 puts the line at +4860, and
                    // VertDimLine's k of 2295 + (2565 − 4095) = 765 brings the extension from
                    // +4095 to the same x.
                    iLeft = iHOffSet + 4095;
                    iDimOffSet = 735;
                }
                else
                {
                    iLeft = iHOffSet + 2565;
                    iDimOffSet = 2295;
                }
                // iSide serves as the top y here; the height dimension runs from the top of the
                // wall down to its base.
                iSide = iTopOfWall;
                iRight = iHOffSet + 4095;
                iBottom = iBaseOfWall;
                // Each value is multiplied by its unit factor before formatting, so the labels
                // follow the chosen unit system.
                sText = GlobalData._MWallDocument.Format3(GlobalData.fWallHt * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt) + GlobalData.Unit.FtStr;
                VertDimLine(iLeft, iSide, iRight, iBottom, iDimOffSet, GlobalData.RIGHT_SIDE, sText, bPrintToScreen);

                // Thickness dimension across the stem, from +2025 to +2550, at iVerOffSet + 2610;
                // its label is drawn separately below.
                iLeft = iHOffSet + 2025;
                iSide = iVerOffSet + 2610;
                iRight = iLeft + 525;
                iBottom = iVerOffSet + 2610;
                iDimOffSet = 0;
                sText = "";
                // HorizDimLine takes iDimOffSet by ref and negates it for ABOVE; zero stays zero,
                // so the label arithmetic that follows is unaffected here.
                HorizDimLine(iLeft, iSide, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);
                sText = GlobalData._MWallDocument.Format3(GlobalData.fWallThick * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + GlobalData.Unit.IncStr;

                // Labels for blank dimension lines are placed by hand here, left of the line by
                // the text width plus 90.
                CurrentX = iLeft - dTextWidth - 90;
                CurrentY = iSide - dTextHt - iDimOffSet - 45;
                // Example: iLeft H+2025 gives CurrentX H+1135, so the text starts at H+1360, left
                // of the wall face.
                _MWallGraphics.m_MWallGraphics.gtext(CurrentX + 225, CurrentY + 150, sText, 0, ImageShiftedBy, XRatio, YRatio);

                if (bParapet)
                {
                    // Parapet height runs from the parapet top down to the top of the wall.
                    iLeft = iHOffSet + 2415;
                    iSide = iTopOfParapet;
                    iRight = iHOffSet + 4095;
                    iBottom = iTopOfWall;
                    // With iBegX +2415, iEndX +4095 and offset 2415, the line sits at +4830 and
                    // VertDimLine's k of 2415 − 1680 = 735 brings the second extension to the same
                    // x, in line with the wall height dimension.
                    iDimOffSet = 2415;
                    sText = GlobalData._MWallDocument.Format3(GlobalData.fParapetHt * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt) + GlobalData.Unit.FtStr;
                    VertDimLine(iLeft, iSide, iRight, iBottom, iDimOffSet, GlobalData.RIGHT_SIDE, sText, bPrintToScreen);

                    // Parapet thickness spans the 405-wide parapet block, 480 above its top;
                    // iDimOffSet comes back as −480 and is not used again.
                    iLeft = iHOffSet + 2025;
                    iSide = iTopOfParapet;
                    iRight = iLeft + 405;
                    iBottom = iSide;
                    iDimOffSet = 480;
                    sText = GlobalData._MWallDocument.Format3(GlobalData.fParapetThick * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + GlobalData.Unit.IncStr;
                    HorizDimLine(iLeft, iSide, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);
                }

                // Cover dimension from the wall face to the bar drawn by MasonryWall: +2265
                // against the single bar at +2280, or +2190, the first of two layers.
                if (!GlobalData.bTwoReinfLayers)
                {
                    iRight = iHOffSet + 2265;
                }
                else
                {
                    iRight = iHOffSet + 2190;
                }
                iLeft = iHOffSet + 2025;
                // Placed 780 below the thickness dimension on the stem.
                iSide = iVerOffSet + 3390;
                iBottom = iSide;
                iDimOffSet = 0;
                sText = "";
                HorizDimLine(iLeft, iSide, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);
                sText = GlobalData._MWallDocument.Format3(GlobalData.fWallCgs * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + GlobalData.Unit.IncStr;
                CurrentX = iLeft - dTextWidth - 90;
                CurrentY = iSide - dTextHt - iDimOffSet - 45;
                _MWallGraphics.m_MWallGraphics.gtext(CurrentX + 225, CurrentY + 150, sText, 0, ImageShiftedBy, XRatio, YRatio);

                if (bParapet)
                {
                    // Parapet cover ends at the parapet bar position from MasonryWall: +2220 for
                    // one layer, +2175 for the first of two.
                    if (!GlobalData.bTwoReinfLayers)
                    {
                        iRight = iHOffSet + 2220;
                    }
                    else
                    {
                        iRight = iHOffSet + 2175;
                    }
                    iLeft = iHOffSet + 2025;
                    iSide = iVerOffSet + 1395;
                    iBottom = iSide;
                    iDimOffSet = 0;
                    sText = "";
                    HorizDimLine(iLeft, iSide, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);
                    sText = GlobalData._MWallDocument.Format3(GlobalData.fParapetCgs * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + GlobalData.Unit.IncStr;
                    CurrentX = iLeft - dTextWidth - 90;
                    CurrentY = iSide - dTextHt - iDimOffSet - 45;
                    _MWallGraphics.m_MWallGraphics.gtext(CurrentX + 250, CurrentY + 150, sText, 0, ImageShiftedBy, XRatio, YRatio);
                }
                // Floor loads are drawn only when either dead or live load exceeds 0.01. A
                // negative eccentricity puts the arrow on the other face of the wall, with the
                // text to the right.
                if (GlobalData.fFloorDL > 0.01 || GlobalData.fFloorLL > 0.01)
                {
                    if (GlobalData.fFloorEcc >= 0)
                    {
                        // +2610 is right of the stem, which spans +2025 to +2565 in MasonryWall;
                        // +1845 is left of it. iTextX puts the label 90 right of a right-hand
                        // arrow, or at +2700 for a left-hand one.
                        iLeft = iHOffSet + 2610;
                        iRight = iLeft;
                        iTextX = iLeft + 90;
                    }
                    else
                    {
                        iLeft = iHOffSet + 1845;
                        iRight = iLeft;
                        iTextX = iHOffSet + 2700;
                    }
                    if (!bParapet)
                    {
                        // The arrow is 450 long and iDir 1 puts its head at iBottom, pointing
                        // down. Without a parapet it starts 570 above the wall top and stops 120
                        // above it; with one it starts 270 below the parapet top.
                        iSide = iTopOfWall - 570;
                    }
                    else
                    {
                        iSide = iTopOfParapet + 270;
                    }
                    iBottom = iSide + 450;
                    iDir = 1;
                    Colr = CLR_PLOAD;
                    DrawPLoad(iLeft, iSide, iRight, iBottom, iDir, Colr, bPrintToScreen);
                    sText = "D.L. " + GlobalData._MWallDocument.Format3(GlobalData.fFloorDL * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt) + GlobalData.Unit.LbfStr;

                    // With a parapet the D.L. text sits at iTextX level with the arrow top;
                    // without one it moves 1500 left and 100 down. The L.L. line below keeps the
                    // same shift, one text height lower.
                    if (bParapet)
                    {
                        CurrentX = iTextX;
                        CurrentY = iSide - 60;
                    }
                    else
                    {
                        CurrentX = iTextX - 1500;
                        CurrentY = iSide - 60 + 100;
                    }
                    _MWallGraphics.m_MWallGraphics.gtext(CurrentX, CurrentY, sText, 0, ImageShiftedBy, XRatio, YRatio);

                    sText = "L.L.  " + GlobalData._MWallDocument.Format3(GlobalData.fFloorLL * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt) + GlobalData.Unit.LbfStr;

                    if (bParapet)
                    {
                        CurrentX = iTextX;
                        CurrentY = iSide + dTextHt - 45;
                    }
                    else
                    {
                        CurrentX = iTextX - 1500;
                        CurrentY = iSide + dTextHt - 45 + 100;
                    }
                    _MWallGraphics.m_MWallGraphics.gtext(CurrentX, CurrentY, sText, 0, ImageShiftedBy, XRatio, YRatio);

                    if (GlobalData.fFloorEcc >= 0)
                    {
                        // The dimension spans +2220 to the arrow at +2610 (390 long), or the arrow
                        // at +1845 to +2220. The label goes 90 right of the right end, or 620 left
                        // of the left end.
                        iLeft = iHOffSet + 2220;
                        iRight = iHOffSet + 2610;
                        iTextX = iRight + 90;
                    }
                    else
                    {
                        iLeft = iHOffSet + 1845;
                        iRight = iHOffSet + 2220;
                        iTextX = iLeft - 620;
                    }
                    // The eccentricity dimension spans from the wall centre to the arrow. Without
                    // a parapet it sits above the wall top, using a larger offset.
                    iSide = iTopOfParapet;
                    if (!bParapet)
                    {
                        iBottom = iTopOfParapet - 450;
                        iDimOffSet = 670;
                    }
                    else
                    {
                        iBottom = iTopOfParapet + 240;
                        iDimOffSet = 240;
                    }
                    sText = "";
                    // For ABOVE, iDimOffSet returns negated; with a parapet, −240 gives a label y
                    // of iSide − 195 − 240 − 45 = iSide − 480. iBottom differs from iSide, but
                    // HorizDimLine's k keeps the line level: without a parapet k = −670 + 450 =
                    // −220 and iBottom + k = iSide − 670.
                    HorizDimLine(iLeft, iSide, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);
                    sText = GlobalData._MWallDocument.Format3(GlobalData.fFloorEcc * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + GlobalData.Unit.IncStr;

                    if (bParapet)
                    {
                        CurrentX = iTextX;
                        CurrentY = iSide - dTextHt + iDimOffSet - 45;
                    }
                    else
                    {
                        CurrentX = iTextX - 1500;
                        CurrentY = iSide - dTextHt + iDimOffSet - 45 + 150;
                    }
                    // The eccentricity label is nudged a further 70 left of the position computed
                    // above.
                    _MWallGraphics.m_MWallGraphics.gtext(CurrentX - 70, CurrentY, sText, 0, ImageShiftedBy, XRatio, YRatio);
                }

                // Drawn only when either additional dead or live load exceeds 0.01; the arrow sits
                // at +2820, 210 right of the floor load arrow.
                if (GlobalData.fAddlDL > 0.01 || GlobalData.fAddlLL > 0.01)
                {
                    if (GlobalData.fAddlEcc >= 0f)
                    {
                        iLeft = iHOffSet + 2820;
                        iRight = iLeft;
                        iTextX = iLeft + 90;
                    }
                    else
                    {
                        iLeft = iHOffSet + 1845;
                        iRight = iLeft;
                        iTextX = iHOffSet + 2700;
                    }
                    // Places the additional load at height fY2 on a scale of 375 units per course.
                    // For example, 9 courses give 10 × 375 = 3750 for the full wall height. With
                    // fY2 5, fWallHt 10 and iVerOffSet 270, y = 4800 - 1875 = 2925.
                    iAddlLoadY = Convert.ToInt32(4530 + iVerOffSet - GlobalData.fY2 / GlobalData.fWallHt * ((iNumCourses + 1) * 375));
                    // The arrow is 615 long and ends at the load height with its head down (iDir
                    // 1).
                    iBottom = iAddlLoadY;
                    iSide = iBottom - 615;
                    iDir = 1;
                    Colr = CLR_PLOAD;
                    DrawPLoad(iLeft, iSide, iRight, iBottom, iDir, Colr, bPrintToScreen);

                    sText = "D.L. " + GlobalData._MWallDocument.Format3(GlobalData.fAddlDL * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt) + GlobalData.Unit.LbfStr;

                    if (bParapet)
                    {
                        CurrentX = iTextX;
                        CurrentY = iSide + 15;
                    }
                    else
                    {
                        // Without a parapet the D.L. and L.L. labels move 50 right and 250 up.
                        CurrentX = iTextX + 50;
                        CurrentY = iSide + 15 - 250;
                    }
                    _MWallGraphics.m_MWallGraphics.gtext(CurrentX, CurrentY, sText, 0, ImageShiftedBy, XRatio, YRatio);

                    sText = "L.L.  " + GlobalData._MWallDocument.Format3(GlobalData.fAddlLL * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt) + GlobalData.Unit.LbfStr;

                    if (bParapet)
                    {
                        CurrentX = iTextX;
                        CurrentY = iSide + dTextHt + 15;
                    }
                    else
                    {
                        CurrentX = iTextX + 50;
                        CurrentY = iSide + dTextHt + 15 - 250;
                    }
                    _MWallGraphics.m_MWallGraphics.gtext(CurrentX, CurrentY, sText, 0, ImageShiftedBy, XRatio, YRatio);

                    if (GlobalData.fAddlEcc >= 0)
                    {
                        // The eccentricity dimension spans +2280, the single-layer bar line in
                        // MasonryWall, to the arrow at +2820, or the left arrow at +1845 to +2280.
                        iLeft = iHOffSet + 2280;
                        iRight = iHOffSet + 2820;
                        iTextX = iRight + 90;
                    }
                    else
                    {
                        iLeft = iHOffSet + 1845;
                        iRight = iHOffSet + 2280;
                        iTextX = iLeft - 620;
                    }

                    // The line lies 600 above the load point; the offset 300 comes back as −300,
                    // so the dimension line lies at iAddlLoadY − 900.
                    iSide = iAddlLoadY - 600;
                    iBottom = iSide;
                    iDimOffSet = 300;
                    sText = "";
                    HorizDimLine(iLeft, iSide, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);
                    sText = GlobalData._MWallDocument.Format3(GlobalData.fAddlEcc * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + GlobalData.Unit.IncStr;

                    if (bParapet)
                    {
                        CurrentX = iTextX;
                        CurrentY = iSide - dTextHt + iDimOffSet - 45;
                    }
                    else
                    {
                        CurrentX = iTextX + 50;
                        CurrentY = iSide - dTextHt + iDimOffSet - 45 + 75;
                    }

                    _MWallGraphics.m_MWallGraphics.gtext(CurrentX, CurrentY, sText, 0, ImageShiftedBy, XRatio, YRatio);

                    // Vertical dimension of fY2 from the load point down to iBaseOfWall − 270.
                    // With iVerOffSet 270 that is 4800, the y iAddlLoadY gives for fY2 = 0, so the
                    // drawn span matches fY2.
                    iLeft = iHOffSet + 2820;
                    iSide = iAddlLoadY;
                    iRight = iLeft;
                    iBottom = iBaseOfWall - 270;
                    iDimOffSet = 480;
                    sText = GlobalData._MWallDocument.Format3(GlobalData.fY2 * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt) + GlobalData.Unit.FtStr;
                    VertDimLine(iLeft, iSide, iRight, iBottom, iDimOffSet, GlobalData.RIGHT_SIDE, sText, bPrintToScreen);
                }

                // Seismic arrows point right for a non-negative fSs (iDir 3) and left otherwise
                // (iDir 4). The parapet gets its own arrow set using Fp[1].
                if (GlobalData.IncludesSeismic)
                {
                    if (GlobalData.Fp[0] > 0.01 | GlobalData.Fp[0] < -0.01)
                    {
                        // Seismic arrows fill one column at +900 over the full wall height, each
                        // 240 long, in the distributed-load colour.
                        iLeft = iHOffSet + 900;
                        iRight = iLeft;
                        iSide = iTopOfWall;
                        iBottom = iBaseOfWall;
                        BegLen = 240;
                        EndLen = 240;
                        Angle = 0;
                        Colr = CLR_DLOAD;
                        if (GlobalData.fSs >= 0f)
                        {
                            iDir = 3;
                        }
                        else
                        {
                            iDir = 4;
                        }
                        // Only the number is printed; no unit suffix is appended to seismic or
                        // wind labels.
                        sText = GlobalData._MWallDocument.Format3(GlobalData.Fp[0] * GlobalData.Unit.PlfF, GlobalData.Unit.PlfFFmt);
                        DrawDistLoad(iLeft, iSide, iRight, iBottom, BegLen, EndLen, Angle, iDir, Colr, sText);

                        if (bParapet)
                        {
                            iSide = iTopOfParapet;
                            iBottom = iTopOfWall;
                            sText = GlobalData._MWallDocument.Format3(GlobalData.Fp[1] * GlobalData.Unit.PlfF, GlobalData.Unit.PlfFFmt);
                            DrawDistLoad(iLeft, iSide, iRight, iBottom, BegLen, EndLen, Angle, iDir, Colr, sText);
                        }
                    }
                }

                // With a seismic load present, the wind columns start 540 units further left, so
                // they clear the seismic arrows at +900.
                if (GlobalData.Fp[0] > 0.01 | GlobalData.Fp[0] < -0.01)
                {
                    iLeft = iHOffSet + 360;
                    iRight = iLeft;
                }
                else
                {
                    iLeft = iHOffSet + 900;
                    iRight = iLeft;
                }
                BegLen = 240;
                EndLen = 240;
                Angle = 0;
                Colr = CLR_DLOAD;

                // bTopbar marks an overlap found for the current load and is cleared as soon as
                // the new column starts.
                bTopbar = false;
                // Height ranges already drawn in the current column, stored at 1..iNumLoads.
                fDisplayStart = new float[GlobalData.sLoadType.Length];
                fDisplayEnd = new float[GlobalData.sLoadType.Length];
                iNumLoads = 0;

                // Lays the "W" loads out in columns of arrows. A load whose height range overlaps
                // one already in the current column starts a new column 495 units further left,
                // holding only that load. Otherwise it is appended to the current column. The
                // range arrays have the same length as sLoadType, and iNumLoads grows by at most
                // one per load, so it stays in bounds.
                for (i = 1; i <= GlobalData.sLoadType.Length - 1; i++)
                {
                    if (GlobalData.sLoadType[i] == "W")
                    {
                        for (j = 1; j <= iNumLoads; j++)
                        {
                            // Index 0 of the range arrays is never filled; comparisons run only
                            // over 1..iNumLoads of the current column.
                            if (GlobalData.fStart[i] > fDisplayStart[j] && GlobalData.fEnd[i] < fDisplayEnd[j])
                            {
                                bTopbar = true;
                                break;
                            }
                            else if (GlobalData.fEnd[i] > fDisplayStart[j] && GlobalData.fStart[i] < fDisplayEnd[j])
                            {
                                bTopbar = true;
                                break;
                            }
                        }
                        // A positive load points right (iDir 3); zero or negative points left
                        // (iDir 4).
                        if (GlobalData.fWindLoad[i] > 0)
                        {
                            iDir = 3;
                        }
                        else
                        {
                            iDir = 4;
                        }
                        if (bTopbar)
                        {
                            // Starting a new column drops the earlier columns' ranges, so a later
                            // load is compared only with the loads of the current column.
                            iLeft = iLeft - 495;
                            iRight = iLeft;
                            iNumLoads = 1;
                            bTopbar = false;
                        }
                        else
                        {
                            iNumLoads = iNumLoads + 1;
                        }
                        fDisplayStart[iNumLoads] = GlobalData.fStart[i];
                        fDisplayEnd[iNumLoads] = GlobalData.fEnd[i];
                        // Maps a height in feet to a drawing y. Heights up to the wall height
                        // scale over the wall, measured up from its base. Heights above it scale
                        // over the parapet, measured up from the top of the wall. With fWallHt 10
                        // and iWallHt 4050, a start of 4 gives iBaseOfWall - 1620. With no parapet
                        // (fParapetHt < 0.001), every height uses the wall scale.
                        if (GlobalData.fStart[i] <= GlobalData.fWallHt | GlobalData.fParapetHt < 0.001)
                        {
                            iSide = iBaseOfWall - Convert.ToInt32(GlobalData.fStart[i] * iWallHt / Check0(GlobalData.fWallHt));
                        }
                        else
                        {
                            // Example: fStart 12 with fWallHt 10, fParapetHt 3 and iParapetHt 1185
                            // gives iTopOfWall − 790.
                            iSide = iTopOfWall - Convert.ToInt32((GlobalData.fStart[i] - GlobalData.fWallHt) * iParapetHt / Check0(GlobalData.fParapetHt));
                        }
                        if (GlobalData.fEnd[i] <= GlobalData.fWallHt | GlobalData.fParapetHt < 0.001)
                        {
                            iBottom = iBaseOfWall - Convert.ToInt32(GlobalData.fEnd[i] * iWallHt / Check0(GlobalData.fWallHt));
                        }
                        else
                        {
                            iBottom = iTopOfWall - Convert.ToInt32((GlobalData.fEnd[i] - GlobalData.fWallHt) * iParapetHt / Check0(GlobalData.fParapetHt));
                        }
                        sText = GlobalData._MWallDocument.Format3(GlobalData.fWindLoad[i] * GlobalData.Unit.PlfF, GlobalData.Unit.PlfFFmt);
                        // iSide is the y of the start height and iBottom that of the end height;
                        // DrawDistLoad steps from the first toward the second in either order.
                        DrawDistLoad(iLeft, iSide, iRight, iBottom, BegLen, EndLen, Angle, iDir, Colr, sText);
                    }
                }
                Colr = CLR_PLOAD;
                for (i = 1; i <= GlobalData.sLoadType.Length - 1; i++)
                {
                    // Concentrated lateral loads ("H"); entries whose magnitude is under 0.001 are
                    // skipped.
                    if (!(Math.Abs(GlobalData.fWindLoad[i]) < 0.001) && GlobalData.sLoadType[i] == "H")
                    {
                        if (GlobalData.fWindLoad[i] > 0f)
                        {
                            iDir = 3;
                        }
                        else
                        {
                            iDir = 4;
                        }
                        // Each point load sits 150 units left of the previous iRight, and its
                        // arrow is 330 long. iRight carries over from the wind-load columns, so
                        // point loads stack to the left of the last column drawn.
                        iRight = iRight - 150;
                        iLeft = iRight - 330;
                        // Unlike the "W" loop there is no fParapetHt test: above the wall height
                        // the parapet scale is used, and with no parapet iParapetHt is 0, so the
                        // point lands at iTopOfWall.
                        if (GlobalData.fStart[i] <= GlobalData.fWallHt)
                        {
                            iSide = Convert.ToInt32(iBaseOfWall - GlobalData.fStart[i] * iWallHt / Check0(GlobalData.fWallHt));
                        }
                        else
                        {
                            iSide = Convert.ToInt32(iTopOfWall - (GlobalData.fStart[i] - GlobalData.fWallHt) * iParapetHt / Check0(GlobalData.fParapetHt));
                        }
                        // A horizontal arrow 330 long at the load height; iDir 3 puts the head at
                        // iRight pointing right, iDir 4 at iLeft pointing left.
                        iBottom = iSide;
                        DrawPLoad(iLeft, iSide, iRight, iBottom, iDir, Colr, bPrintToScreen);
                        sText = GlobalData._MWallDocument.Format3(GlobalData.fWindLoad[i] * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt);
                        // The text ends up at rText.right − 800 = iLeft − 60, and at iSide − 195 −
                        // 180 + 30 = iSide − 345, above the arrow.
                        rText.Left = iLeft - 60;
                        rText.right = rText.Left + Convert.ToInt32(dTextWidth);
                        rText.Top = Convert.ToInt32(iSide - dTextHt - 180);
                        rText.bottom = Convert.ToInt32(rText.Top + dTextHt);

                        _MWallGraphics.m_MWallGraphics.gtext(rText.right - 800, rText.Top + 30, sText, 0, ImageShiftedBy, XRatio, YRatio);
                    }
                }

                // Earth pressure is drawn as a triangle. The arrows are 480 long at the base and
                // taper to zero at height fX2, drawn left of the last load column.
                if (GlobalData.fEFP > 0f && GlobalData.fX2 > 0f)
                {
                    BegLen = 480;
                    EndLen = 0;
                    // iLeft still holds what the last wind column or concentrated load left, so
                    // the triangle spans 630 to 150 left of that x.
                    iRight = iLeft - 150;
                    iLeft = iLeft - 630;
                    iSide = iBaseOfWall;
                    // Example: fX2 5, fWallHt 10 and iWallHt 4050 put the apex at iBaseOfWall −
                    // 2025.
                    iBottom = Convert.ToInt32(iBaseOfWall - GlobalData.fX2 * iWallHt / Check0(GlobalData.fWallHt));
                    iDir = 3;
                    // TrimEnd drops trailing spaces from the formatted value so the label centres
                    // on its arrows.
                    sText = GlobalData._MWallDocument.Format3(GlobalData.fEFP * GlobalData.Unit.PcfF, GlobalData.Unit.PcfFFmt).TrimEnd();
                    DrawDistLoad(iLeft, iSide, iRight, iBottom, BegLen, EndLen, Angle, iDir, Colr, sText);
                }
            }
            catch (Exception ex)
            {
                // The full exception text, with its stack trace, goes to the log; the method then
                // returns normally.
                ErrorLog.Instance.LogMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Replaces a near-zero divisor (|num| &lt; 0.0001) with 0.001 so the height scaling never
        /// divides by zero. The result is then very large rather than an exception.
        /// </summary>
        private double Check0(double num)
        {
            if (Math.Abs(num) < 0.0001)
                return 0.001;
            return num;
        }

        /// <summary>
        /// Draws the dimension lines of a fixed reference figure over a section drawn by
        /// MasonryWall at offset 315, 0. Every label is empty, so only extension lines, dimension
        /// lines and ticks appear. A parapet is shown for any non-cantilever wall, whatever
        /// fParapetHt holds.
        /// </summary>
        public void PlotWallDims(bool bTwoReinfLayers)
        {
            try
            {
                int iDimOffSet, iLeft, iRight, iBottom, iTop, iWallTop;
                string sText = string.Empty;
                bool bParapet, bPrintToScreen;
                int iHOffSet = 315;
                int iVOffset = 0;
                if (GlobalData.bCantileverWall)
                {
                    // Top of the height dimension: 750 is the cantilever wall top, 1965 the
                    // parapet base in the other layout.
                    iWallTop = 750;
                }
                else
                {
                    iWallTop = 1965;
                }
                bParapet = !GlobalData.bCantileverWall;
                bPrintToScreen = true;
                // The argument picks the bars MasonryWall draws; the cover dimensions below pick
                // their lengths from GlobalData.bTwoReinfLayers.
                MasonryWall(ref bParapet, ref bTwoReinfLayers, ref iHOffSet, ref iVOffset, ref bPrintToScreen);
                iLeft = iHOffSet + 2025;
                iTop = iVOffset + iWallTop;
                iRight = iHOffSet + 1680;
                iBottom = iVOffset + 4800;
                iDimOffSet = 1800;
                // LEFT_SIDE negates 1800, so the dimension line is at +225; with iEndX at the
                // footing edge +1680, k = −1800 + 345 = −1455 brings the second extension to the
                // same +225.
                VertDimLine(iLeft, iTop, iRight, iBottom, iDimOffSet, GlobalData.LEFT_SIDE, sText, bPrintToScreen);

                iLeft = iHOffSet + 2025;
                iTop = iVOffset + 2610;
                iRight = iHOffSet + 2550;
                iBottom = iVOffset + 2610;
                iDimOffSet = 0;
                // Wall thickness, +2025 to +2550, mid-height on the stem.
                HorizDimLine(iLeft, iTop, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);

                if (!GlobalData.bCantileverWall)
                {
                    // Parapet height from its top at 750 to its base at 1965.
                    iLeft = iHOffSet + 2025;
                    iTop = iVOffset + 750;
                    iRight = iHOffSet + 2025;
                    iBottom = iVOffset + 1965;
                    iDimOffSet = 1800;
                    VertDimLine(iLeft, iTop, iRight, iBottom, iDimOffSet, GlobalData.LEFT_SIDE, sText, bPrintToScreen);

                    // Parapet thickness, +2025 to +2415, 300 above the parapet top.
                    iLeft = iHOffSet + 2025;
                    iTop = iVOffset + 750;
                    iRight = iHOffSet + 2415;
                    iBottom = iVOffset + 750;
                    iDimOffSet = 300;
                    HorizDimLine(iLeft, iTop, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);
                }

                if (!GlobalData.bTwoReinfLayers)
                {
                    // Single-layer cover: to +2265 on the wall and +2220 on the parapet.
                    iLeft = iHOffSet + 2025;
                    iTop = iVOffset + 3390;
                    iRight = iHOffSet + 2265;
                    iBottom = iVOffset + 3390;
                    iDimOffSet = 0;
                    HorizDimLine(iLeft, iTop, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);

                    if (!GlobalData.bCantileverWall)
                    {
                        iLeft = iHOffSet + 2025;
                        iTop = iVOffset + 1395;
                        iRight = iHOffSet + 2220;
                        iBottom = iVOffset + 1395;
                        iDimOffSet = 0;
                        HorizDimLine(iLeft, iTop, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);
                    }
                }
                else
                {
                    // Two-layer cover: to the first bar at +2190 on the wall and +2175 on the
                    // parapet.
                    iLeft = iHOffSet + 2025;
                    iTop = iVOffset + 3390;
                    iRight = iHOffSet + 2190;
                    iBottom = iVOffset + 3390;
                    iDimOffSet = 0;
                    HorizDimLine(iLeft, iTop, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);

                    if (!GlobalData.bCantileverWall)
                    {
                        iLeft = iHOffSet + 2025;
                        iTop = iVOffset + 1395;
                        iRight = iHOffSet + 2175;
                        iBottom = iVOffset + 1395;
                        iDimOffSet = 0;
                        HorizDimLine(iLeft, iTop, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged with the original stack trace; the same pattern in the other
                // helpers lets PlotWall's handler, or the caller, see the first failure.
                throw;
            }
        }

        /// <summary>
        /// Draws a distributed load as a base line from (iBegX, iBegY) to (iEndX, iEndY) with
        /// evenly spaced arrows whose length runs linearly from BegLen to EndLen. iDir 1 and 2
        /// space the arrows along x with shafts pointing down or up; iDir 3 and 4 space them along
        /// y with shafts pointing right or left, and only these two print sText at the span's
        /// middle. Any other iDir draws the base line alone.
        /// </summary>
        public void DrawDistLoad(int iBegX, int iBegY, int iEndX, int iEndY, int BegLen, int EndLen, int Angle, int iDir, System.Drawing.Color Colr, string sText)
        {
            GlobalData.RECT recPosition = new GlobalData.RECT();
            try
            {
                int i, SpaceBetween = 0;
                int iTemp = 0;

                // Arrows default to 7 intervals (8 arrows). If an interval would be shorter than
                // PNTSPACE (60), a coarser 3 (horizontal) or 2 (vertical) is used. For example, a
                // span of 4050 gives 578 per interval.
                i = 7;
                // PNTSPACE also sets the arrowhead size: each head stroke runs 60 along and 60
                // across.
                const int PNTSPACE = 60;
                // j counts arrows drawn; j / i is the fraction used to place each arrow and size
                // its length.
                int j = 0;
                int yPos = 0;
                // For leftward arrows the base line is moved right by the arrow length, so the
                // heads point back to the loaded face.
                if (iDir == 4)
                {
                    _MWallGraphics.m_MWallGraphics.pline(iBegX + BegLen, iBegY, iEndX + EndLen, iEndY, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                }
                else
                {
                    _MWallGraphics.m_MWallGraphics.pline(iBegX, iBegY, iEndX, iEndY, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                }
                int BarHeight, EndY, iSlope;
                int iLen, iWidth;

                switch (iDir)
                {
                    case 1:
                        {
                            // Integer division: a span of 150 gives 150 / 7 = 21 < 60, so i
                            // becomes 3 and the step is 50, giving arrows at 0, 50, 100 and 150.
                            if (Math.Abs(iEndX - iBegX) / i < PNTSPACE)
                            {
                                i = 3;
                            }
                            // SpaceBetween keeps the sign of the span, so a span given right to
                            // left steps leftward.
                            SpaceBetween = (iEndX - iBegX) / i;
                            // Integer division: this subtracts nothing for intervals under 10000
                            // units and only trims very long ones.
                            EndY = SpaceBetween / 10000;
                            SpaceBetween = SpaceBetween - EndY;
                            // A zero step would never advance the loop, so it is forced to 1. The
                            // sign of the step picks the loop test, so spans drawn in either
                            // direction terminate.
                            if (SpaceBetween == 0)
                            {
                                SpaceBetween = 1;
                            }
                            iTemp = iBegX;
                            // The end point is included: a span of 4050 steps by 578, giving
                            // arrows at 0 through 4046, which is 8 arrows; the next step, 4624,
                            // passes the end.
                            while (SpaceBetween < 0 ? iTemp >= iEndX : iTemp <= iEndX)
                            {
                                // yPos follows the base line between iBegY and iEndY, so on a
                                // sloped base the arrows stay on it.
                                yPos = iBegY - (iBegY - iEndY) * j / i;
                                // In case 1 the length change uses Math.Abs, so arrows there only
                                // grow from BegLen. Other cases may taper.
                                BarHeight = BegLen + Math.Abs(EndLen - BegLen) * j / i;
                                // The shaft runs down from the base line by BarHeight; the head
                                // strokes rise 60 to each side from its tip, forming a downward
                                // head.
                                _MWallGraphics.m_MWallGraphics.pline(iTemp, yPos, iTemp, yPos + BarHeight, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                                if (BarHeight == 0)
                                {
                                    break;
                                }
                                _MWallGraphics.m_MWallGraphics.pline(iTemp, yPos + BarHeight, iTemp + PNTSPACE, yPos + BarHeight - PNTSPACE, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                                _MWallGraphics.m_MWallGraphics.pline(iTemp, yPos + BarHeight, iTemp - PNTSPACE, yPos + BarHeight - PNTSPACE, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                                j = j + 1;
                                iTemp = iTemp + SpaceBetween;
                            }
                            break;
                        }

                    case 2:
                        {
                            if (Math.Abs(iEndX - iBegX) / i < PNTSPACE)
                            {
                                i = 3;
                            }
                            SpaceBetween = (iEndX - iBegX) / i;
                            EndY = SpaceBetween / 10000;
                            SpaceBetween = SpaceBetween - EndY;
                            if (SpaceBetween == 0)
                            {
                                SpaceBetween = 1;
                            }
                            iTemp = iBegX;
                            while (SpaceBetween < 0 ? iTemp >= iEndX : iTemp <= iEndX)
                            {
                                yPos = iBegY - (iBegY - iEndY) * j / i;
                                // Here the length change is signed, so the arrows may shorten from
                                // BegLen toward EndLen.
                                BarHeight = BegLen + (EndLen - BegLen) * j / i;
                                // The shaft runs up from the base line; the head strokes fall 60
                                // to each side from its top, forming an upward head.
                                _MWallGraphics.m_MWallGraphics.pline(iTemp, yPos, iTemp, yPos - BarHeight, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                                if (BarHeight == 0)
                                {
                                    break;
                                }
                                _MWallGraphics.m_MWallGraphics.pline(iTemp, yPos - BarHeight, iTemp + PNTSPACE, yPos - BarHeight + PNTSPACE, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                                _MWallGraphics.m_MWallGraphics.pline(iTemp, yPos - BarHeight, iTemp - PNTSPACE, yPos - BarHeight + PNTSPACE, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                                j = j + 1;
                                iTemp = iTemp + SpaceBetween;
                            }
                            break;
                        }

                    case 3:
                        {
                            // Example: a span of 300 gives 300 / 7 = 42 < 60, so i becomes 2, the
                            // step is 150, and arrows sit at 0, 150 and 300.
                            if (Math.Abs(iEndY - iBegY) / i < PNTSPACE)
                            {
                                i = 2;
                            }
                            // PlotWall passes the seismic span top first, giving a positive step
                            // down the page, and wind spans start height first, giving a negative
                            // step up the page; the loop test follows the sign.
                            SpaceBetween = (iEndY - iBegY) / i;
                            EndY = SpaceBetween / 10000;
                            SpaceBetween = SpaceBetween - EndY;
                            if (SpaceBetween == 0)
                            {
                                SpaceBetween = 1;
                            }
                            yPos = iBegY;
                            while (SpaceBetween < 0 ? yPos >= iEndY : yPos <= iEndY)
                            {
                                // iTemp follows the base line in x; in PlotWallLoads the
                                // triangular load's base runs from +645 to +1215.
                                iTemp = iBegX - (iBegX - iEndX) * j / i;
                                BarHeight = BegLen + (EndLen - BegLen) * j / i;
                                // Angle is in degrees. Zero gives no slope, as every caller here
                                // passes.
                                iSlope = Convert.ToInt32(BarHeight * Math.Tan(Convert.ToDouble(Angle * 3.141593 / 180)));
                                // A tapering load whose arrow length reaches zero stops here, so a
                                // triangular load ends in a point.
                                if (BarHeight == 0)
                                {
                                    break;
                                }
                                // The shaft runs right from the base point; the two head strokes
                                // go back 60 and 60 up or down from its tip, forming a
                                // right-pointing head.
                                _MWallGraphics.m_MWallGraphics.pline(iTemp, yPos, iTemp + BarHeight, yPos + iSlope, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                                _MWallGraphics.m_MWallGraphics.pline(iTemp + BarHeight, yPos + iSlope, iTemp + BarHeight - PNTSPACE, yPos + iSlope - PNTSPACE, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                                _MWallGraphics.m_MWallGraphics.pline(iTemp + BarHeight, yPos + iSlope, iTemp + BarHeight - PNTSPACE, yPos + iSlope + PNTSPACE, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                                j++;
                                yPos = yPos + SpaceBetween;
                            }
                            // The label is centred on the span, 150 left of its midpoint; an empty
                            // string draws no label.
                            if (Convert.ToBoolean(sText.Length))
                            {
                                iLen = 195;
                                iWidth = 800;
                                // Example: a column at H+900 from y 1020 to 5070 puts the text at
                                // x H+750 and y 3045 − 97 + 30 = 2978.
                                recPosition.Left = (iBegX + iEndX) / 2 - 150;
                                recPosition.right = recPosition.Left + iWidth;
                                recPosition.Top = (iBegY + iEndY) / 2 - iLen / 2;
                                recPosition.bottom = recPosition.Top + iLen;
                                _MWallGraphics.m_MWallGraphics.gtext(recPosition.right - 800, recPosition.Top + 30, sText, 0, ImageShiftedBy, XRatio, YRatio);

                            }
                            break;
                        }

                    case 4:
                        {
                            if (Math.Abs(iEndY - iBegY) / i < PNTSPACE)
                            {
                                i = 2;
                            }
                            SpaceBetween = (iEndY - iBegY) / i;
                            EndY = SpaceBetween / 10000;
                            SpaceBetween = SpaceBetween - EndY;
                            if (SpaceBetween == 0)
                            {
                                SpaceBetween = 1;
                            }
                            yPos = iBegY;
                            while (SpaceBetween < 0 ? yPos >= iEndY : yPos <= iEndY)
                            {
                                // Leftward arrows start at the shifted base line, BegLen to the
                                // right of iBegX.
                                iTemp = iBegX + BegLen - (iBegX - iEndX) * j / i;
                                BarHeight = BegLen + (EndLen - BegLen) * j / i;
                                iSlope = Convert.ToInt32(BarHeight * Math.Tan(Angle * 3.141593 / 180));
                                if (BarHeight == 0)
                                {
                                    break;
                                }
                                // The shaft runs left from the shifted start; the head strokes go
                                // back 60 to the right, forming a left-pointing head.
                                _MWallGraphics.m_MWallGraphics.pline(iTemp, yPos, iTemp - BarHeight, yPos + iSlope, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                                _MWallGraphics.m_MWallGraphics.pline(iTemp - BarHeight, yPos + iSlope, iTemp - BarHeight + PNTSPACE, yPos + iSlope + PNTSPACE, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                                _MWallGraphics.m_MWallGraphics.pline(iTemp - BarHeight, yPos + iSlope, iTemp - BarHeight + PNTSPACE, yPos + iSlope - PNTSPACE, Colr, 1, ImageShiftedBy, XRatio, YRatio);
                                j++;
                                yPos = yPos + SpaceBetween;
                            }
                            if (Convert.ToBoolean(sText.Length))
                            {
                                iLen = 195;
                                iWidth = 800;
                                recPosition.Left = (iBegX + iEndX) / 2 - 150;
                                recPosition.right = recPosition.Left + iWidth;
                                recPosition.Top = (iBegY + iEndY) / 2 - iLen / 2;
                                recPosition.bottom = recPosition.Top + iLen;
                                // Same label placement as the rightward case.
                                _MWallGraphics.m_MWallGraphics.gtext(recPosition.right - iWidth, recPosition.Top + 30, sText, 0, ImageShiftedBy, XRatio, YRatio);

                            }
                            break;
                        }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Draws a reinforcing bar as a width-2 line from (iBegX, iBegY) to (iEndX, iEndY). iDir 1
        /// then marks bar positions along a vertical run with small circles, and iDir 0 along a
        /// horizontal run, offset 30 to one side according to bTopbar; other iDir values draw the
        /// line only.
        /// </summary>
        public void DrawRebar(int iBegX, int iEndX, int iBegY, int iEndY, int iNumBars, bool bTopbar, int iDir, bool bPrintToScreen)
        {
            try
            {
                int i, j, yPos;
                System.Drawing.Color Colr = System.Drawing.Color.Black;
                // yPos holds the number of gaps between iNumBars bars and is the divisor for the
                // dot pitch.
                yPos = iNumBars - 1;
                // The bar is drawn as a thick line. The dot patterns follow only for iDir 0 or 1,
                // so iDir 2 as used by MasonryWall draws just the line.
                _MWallGraphics.m_MWallGraphics.pline(iBegX, iBegY, iEndX, iEndY, Colr, 2, ImageShiftedBy, XRatio, YRatio);
                int iTemp;
                if (iDir == 1)
                {
                    if (iBegY < iEndY)
                    {
                        // The dots start and stop 45 inside each end of the run.
                        j = 45;
                    }
                    else
                    {
                        j = -45;
                    }
                    if (bTopbar)
                    {
                        // Dots sit 30 to one side of the bar, the sign set by bTopbar; i also
                        // advances by the bar's x change per gap, so dots follow a sloped bar.
                        i = 30;
                    }
                    else
                    {
                        i = -30;
                    }
                    // Example: iBegY 0, iEndY 1000 and four bars give (0 − 1000 + 90) / 3 = −303,
                    // used as 303, so dots fall at 45, 348, 651 and 954.
                    int SpaceBetween = (iBegY - iEndY + 2 * j) / yPos;
                    iTemp = iBegY + j;
                    while (iTemp <= iEndY - j)
                    {
                        i = i + (iEndX - iBegX) / yPos;
                        // A sweep from 0 to 2π draws a full circle at each bar position.
                        _MWallGraphics.m_MWallGraphics.ARC(iBegX + i, iTemp, 0, 6.283185307179586, 15, 255, 0, 0, 0);
                        // The next dot is one pitch on, and at least one unit, so the loop ends.
                        iTemp = iTemp + Math.Max(Math.Abs(SpaceBetween), 1);
                    }
                }
                else if (iDir == 0)
                {
                    if (iBegX < iEndX)
                    {
                        // Horizontal version: i is the 45 inset along x and j the 30 offset in y,
                        // positive for a top bar.
                        i = 45;
                    }
                    else
                    {
                        i = -45;
                    }
                    if (bTopbar)
                    {
                        j = 30;
                    }
                    else
                    {
                        j = -30;
                    }
                    int SpaceBetween = (iBegX - iEndX + 2 * i) / yPos;
                    iTemp = iBegX + i;
                    while (iTemp <= iEndX - i)
                    {
                        _MWallGraphics.m_MWallGraphics.ARC(iTemp, iBegY + j, 0, 6.283185307179586, 15, 255, 0, 0, 0);
                        iTemp = iTemp + Math.Max(Math.Abs(SpaceBetween), 1);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Draws the wall cross-section at horizontal offset iHOffSet: footing, stem, slab, block
        /// courses with face-shell hatching, grout cores, vertical bars and the Floor / Roof label.
        /// Shapes drawn later land over earlier ones, so the order below sets what shows. The stem
        /// spans +2025 to +2565 and the parapet +2025 to +2430. The parameters are ref, but none is
        /// assigned here or in CalcWallCoords.
        /// </summary>
        public void MasonryWall(ref bool bParapet, ref bool bTwoReinfLayers, ref int iHOffSet, ref int iVOffset, ref bool bPrintToScreen)
        {
            try
            {
                int i, j, k, l, m;
                // Both are handed to DrawRebar, which does not read them for iDir 2.
                int iNumReinfBars = 0;
                bool bReinfBarTopOrBottom = false;           // true = Horiz Bar is on TOP of course
                int iTopOfWall = 0;              // Wall dims
                int iBaseOfWall = 0;             // Wall dims
                int iTopOfParapet = 0;           // Wall dims
                int iBaseOfParapet = 0;          // Wall dims
                int iCourseHt = 0;               // height of a course
                int iNumCourses = 0;             // Total number of courses in the WALL

                this.CalcWallCoords(ref bParapet, ref iVOffset, ref iTopOfWall, ref iBaseOfWall, ref iTopOfParapet, ref iBaseOfParapet, ref iCourseHt, ref iNumCourses);

                int iDir;

                // The footing is 1215 wide from +1680 and 405 deep, starting 25 above the wall
                // base.
                j = 1680 + iHOffSet;
                k = iBaseOfWall;
                // Footing first, then the full-height stem. Courses drawn afterwards paint over
                // the stem.
                _MWallGraphics.m_MWallGraphics.RectangleFunc(j, k - 25, j + 3 * 405, k + 3 * 135 - 25, 100, CLR_CONCRETE, 2, ImageShiftedBy, XRatio, YRatio);
                j = 2025 + iHOffSet;
                k = iTopOfWall;
                // The stem runs from the top of wall to 4770, one 30-unit joint above the base at
                // 4800.
                _MWallGraphics.m_MWallGraphics.RectangleFunc(j, k, j + 4 * 135, 4770 + iVOffset, 100, CLR_CONCRETE, 2, ImageShiftedBy, XRatio, YRatio);

                if (!GlobalData.bCantileverWall)
                {
                    if (bParapet)
                    {
                        // With a parapet the floor slab is 285 deep at 1680, right of the parapet,
                        // and the parapet block runs 1260 down from its top to 2010.
                        j = 2415 + iHOffSet;
                        k = 1680 + iVOffset;
                        _MWallGraphics.m_MWallGraphics.RectangleFunc(j, k, j + 1695, k + 285, 100, CLR_CONCRETE, 2, ImageShiftedBy, XRatio, YRatio);
                        j = 2025 + iHOffSet;
                        k = iTopOfParapet;
                        _MWallGraphics.m_MWallGraphics.RectangleFunc(j, k, j + 405, k + 1260, 100, CLR_CONCRETE, 2, ImageShiftedBy, XRatio, YRatio);
                    }
                    else
                    {
                        // Without a parapet the slab sits on the wall top, starting at +2565, the
                        // stem's right face.
                        j = 2565 + iHOffSet;
                        k = iTopOfWall;
                        _MWallGraphics.m_MWallGraphics.RectangleFunc(j, k, j + 1530, k + 285, 100, CLR_CONCRETE, 2, ImageShiftedBy, XRatio, YRatio);
                    }
                }
                // Courses run from the base upward, iNumCourses + 1 of them. Each is 30 short of
                // the course height, leaving the mortar joint. The crossed lines mark the hollow
                // face shells on each side of the grouted core.
                for (m = 1; m <= iNumCourses + 1; m++)
                {
                    j = 2025 + iHOffSet;
                    // m = 1 gives a course from 4395 to 4770. Ten courses reach 750, the plain
                    // wall top, and the seven of the parapet layout reach 1965, the parapet base.
                    k = iBaseOfWall - m * iCourseHt;
                    _MWallGraphics.m_MWallGraphics.RectangleFunc(j, k, j + 135 * 4, k + iCourseHt - 30, 100, CLR_CMU, 2, ImageShiftedBy, XRatio, YRatio);
                    for (i = 1; i <= 3; i++)
                    {
                        // The left face shell is 90 wide (+2025 to +2115) and the right one 105
                        // wide (+2460 to +2565); each third of the course height gets an X of two
                        // crossing lines.
                        _MWallGraphics.m_MWallGraphics.pline(j, k + (iCourseHt - 30) * (i - 1) / 3, 2115 + iHOffSet, k + (iCourseHt - 30) * i / 3, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                        _MWallGraphics.m_MWallGraphics.pline(j, k + (iCourseHt - 30) * i / 3, 2115 + iHOffSet, k + (iCourseHt - 30) * (i - 1) / 3, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                        _MWallGraphics.m_MWallGraphics.pline(2115 + iHOffSet + 345, k + (iCourseHt - 30) * (i - 1) / 3, 2025 + iHOffSet + 540, k + (iCourseHt - 30) * i / 3, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                        _MWallGraphics.m_MWallGraphics.pline(2115 + iHOffSet + 345, k + (iCourseHt - 30) * i / 3, 2025 + iHOffSet + 540, k + (iCourseHt - 30) * (i - 1) / 3, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                    }
                }
                // Parapet courses are narrower (405 against 540) and always number 3, hanging down
                // from iBaseOfParapet.
                if (bParapet)
                {
                    for (i = 1; i <= 3; i++)
                    {
                        j = 2025 + iHOffSet;
                        // i = 1, 2, 3 gives courses starting at 1560, 1155 and 750, so the top one
                        // starts at the parapet top.
                        k = iBaseOfParapet - i * iCourseHt;
                        _MWallGraphics.m_MWallGraphics.RectangleFunc(j, k, j + 3 * 135, k + (iCourseHt - 30), 100, CLR_CMU, 2, ImageShiftedBy, XRatio, YRatio);
                        for (l = 1; l <= 3; l++)
                        {
                            // Parapet face shells: the left is 75 wide (+2025 to +2100) and the
                            // right spans +2345 to +2430, each hatched in thirds like the wall
                            // courses.
                            _MWallGraphics.m_MWallGraphics.pline(j, k + (iCourseHt - 30) * (l - 1) / 3, 2100 + iHOffSet, k + (iCourseHt - 30) * l / 3, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                            _MWallGraphics.m_MWallGraphics.pline(j, k + (iCourseHt - 30) * l / 3, 2100 + iHOffSet, k + (iCourseHt - 30) * (l - 1) / 3, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                            _MWallGraphics.m_MWallGraphics.pline(j + 3 * 135, k + (iCourseHt - 30) * l / 3, 2100 + iHOffSet + 245, k + (iCourseHt - 30) * (l - 1) / 3, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                            _MWallGraphics.m_MWallGraphics.pline(j + 3 * 135, k + (iCourseHt - 30) * (l - 1) / 3, 2100 + iHOffSet + 245, k + (iCourseHt - 30) * l / 3, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                        }
                    }
                }
                // Grout cores fill the space between the face shells, 345 wide at +2115. They
                // start at 4395, one course (405) above the base of 4800, so they line up with the
                // courses.
                for (m = 0; m <= iNumCourses; m++)
                {
                    j = 2115 + iHOffSet;
                    // m = 0 gives 4395, the lowest course; without a parapet m = 9 gives 750, the
                    // top course.
                    k = 4395 - m * iCourseHt + iVOffset;
                    _MWallGraphics.m_MWallGraphics.RectangleFunc(j, k, j + 345, k + (iCourseHt - 30), 100, CLR_GROUT, 2, ImageShiftedBy, XRatio, YRatio);
                }
                if (bParapet)
                {
                    for (i = 1; i <= 3; i++)
                    {
                        j = 2100 + iHOffSet;
                        k = iBaseOfParapet - i * iCourseHt;
                        // Parapet cores are 240 wide at +2100, between the parapet face shells.
                        _MWallGraphics.m_MWallGraphics.RectangleFunc(j, k, j + 240, k + (iCourseHt - 30), 100, CLR_GROUT, 2, ImageShiftedBy, XRatio, YRatio);
                    }
                }
                // Vertical bars with iDir 2 draw as plain lines. Two layers sit at +2190 and
                // +2385, and a single layer sits at the centre, +2280.
                iDir = 2;
                if (!bTwoReinfLayers)
                {
                    // The bars run from 5070, 270 below the wall base inside the footing that
                    // reaches 5180, up to 105 below the top of wall.
                    j = 2280 + iHOffSet;
                    k = 5070 + iVOffset;
                    l = j;
                    m = iTopOfWall + 105;
                    DrawRebar(j, l, k, m, iNumReinfBars, bReinfBarTopOrBottom, iDir, bPrintToScreen);
                }
                else
                {
                    j = 2190 + iHOffSet;
                    k = 5070 + iVOffset;
                    l = j;
                    m = iTopOfWall + 105;
                    DrawRebar(j, l, k, m, iNumReinfBars, bReinfBarTopOrBottom, iDir, bPrintToScreen);
                    j = 2385 + iHOffSet;
                    k = 5070 + iVOffset;
                    l = j;
                    m = iTopOfWall + 105;
                    DrawRebar(j, l, k, m, iNumReinfBars, bReinfBarTopOrBottom, iDir, bPrintToScreen);
                }
                if (bParapet)
                {
                    if (!bTwoReinfLayers)
                    {
                        j = 2220 + iHOffSet;
                        // Parapet bars run from 795, 45 below the parapet top, down to 2540, past
                        // the parapet base at 1965.
                        k = 795 + iVOffset;
                        l = j;
                        m = 2540 + iVOffset;
                        DrawRebar(j, l, k, m, iNumReinfBars, bReinfBarTopOrBottom, iDir, bPrintToScreen);
                    }
                    else
                    {
                        j = 2175 + iHOffSet;
                        k = 795 + iVOffset;
                        l = j;
                        m = 2540 + iVOffset;
                        DrawRebar(j, l, k, m, iNumReinfBars, bReinfBarTopOrBottom, iDir, bPrintToScreen);
                        j = 2280 + iHOffSet;
                        k = 795 + iVOffset;
                        l = j;
                        m = 2540 + iVOffset;
                        DrawRebar(j, l, k, m, iNumReinfBars, bReinfBarTopOrBottom, iDir, bPrintToScreen);
                    }
                }

                // place textbox
                CurrentX = 3720 + iHOffSet;
                // The "Floor / Roof" label is printed only for non-cantilever walls. Paper output
                // moves it 120 lower when a parapet is shown.
                CurrentY = 4305 + iVOffset;
                if (!GlobalData.bCantileverWall)
                {
                    if (bParapet)
                    {
                        if (bPrintToScreen)
                        {
                            CurrentY = 1455 + iVOffset;
                        }
                        else
                        {
                            CurrentY = 1455 + iVOffset + 120;
                        }
                    }
                    else
                    {
                        CurrentY = 525 + iVOffset;
                    }
                    CurrentX = 3225 + iHOffSet;
                    // x +3225 sits over the slab, which spans from +2415 or +2565 to about +4100.
                    _MWallGraphics.m_MWallGraphics.gtext(CurrentX, CurrentY, "Floor / Roof", 0, ImageShiftedBy, XRatio, YRatio);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /////Dimension Lines and tics
        public void VertDimLine(int iBegX, int iBegY, int iEndX, int iEndY, int iDimOffSet, int iSide, string sText, bool bPrintToScreen)
        {
            int iTemp, j, iExt, iLine, k;
            GlobalData.RECT recPosition = new GlobalData.RECT();
            try
            {
                iExt = 90;
                if (iSide == GlobalData.LEFT_SIDE)
                {
                    iTemp = -60;
                    j = -90;
                    // LEFT_SIDE mirrors the offset and tick direction. The offset is a by-value
                    // copy here, so the caller's value is unchanged.
                    iDimOffSet = -iDimOffSet;
                }
                else
                {
                    iTemp = 60;
                    j = 90;
                }
                _MWallGraphics.m_MWallGraphics.pline(iBegX + iTemp, iBegY, iBegX + iDimOffSet + j, iBegY, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                // k makes the second extension line end at the same x as the first. iEndX + k
                // equals iBegX + iDimOffSet, so the dimension line stays straight when iBegX and
                // iEndX differ. For example, iBegX 2025, iEndX 1680 and offset 1800 give k 2145,
                // and 1680 + 2145 = 3825 = 2025 + 1800.
                k = iDimOffSet + (iBegX - iEndX);

                _MWallGraphics.m_MWallGraphics.pline(iEndX + iTemp, iEndY, iEndX + k + j, iEndY, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                // With iBegY the upper point, the dimension line runs iExt (90) past each tick.
                _MWallGraphics.m_MWallGraphics.pline(iBegX + iDimOffSet, iBegY - iExt, iBegX + iDimOffSet, iEndY + iExt, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                iLine = 0;
                TicMark(iBegX + iDimOffSet, iBegY, iLine, bPrintToScreen);
                TicMark(iEndX + k, iEndY, iLine, bPrintToScreen);

                int iLen = 195;
                int iWidth = 800;
                if (Convert.ToBoolean(sText.Length))
                {
                    // Example: a line at +4830 gives a box from +4430 to +5230, and the text
                    // starts at +5030, 200 right of the line.
                    recPosition.Left = iBegX + iDimOffSet - iWidth / 2;
                    recPosition.right = recPosition.Left + iWidth;
                    recPosition.Top = (iBegY + iEndY) / 2 - iLen / 2;
                    recPosition.bottom = recPosition.Top + iLen;
                    _MWallGraphics.m_MWallGraphics.gtext(recPosition.right - 200, recPosition.Top + 30, sText, 0, ImageShiftedBy, XRatio, YRatio);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Horizontal counterpart of VertDimLine: vertical extension lines from each point to a
        /// common y, the dimension line between them, ticks and an optional label centred above.
        /// For ABOVE the offset is negated, and since iDimOffSet is by ref the caller gets the
        /// negated value back; PlotWall places its hand-drawn labels from that returned value.
        /// </summary>
        public void HorizDimLine(int iBegX, int iBegY, int iEndX, int iEndY, ref int iDimOffSet, int iSide, string sText, bool bPrintToScreen)
        {
            try
            {
                int i, iTemp;
                int iExt = 90;

                if (iSide == GlobalData.ABOVE)
                {
                    iTemp = -60;
                    i = -90;
                    iDimOffSet = -iDimOffSet;
                }
                else
                {
                    iTemp = 60;
                    i = 90;
                }

                _MWallGraphics.m_MWallGraphics.pline(iBegX, iBegY + iTemp, iBegX, iBegY + iDimOffSet + i, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);

                int iLine;
                // k brings the second extension line to iBegY + iDimOffSet, the first one's y,
                // when iBegY and iEndY differ, so the dimension line stays level.
                int k = iDimOffSet + (iBegY - iEndY);

                _MWallGraphics.m_MWallGraphics.pline(iEndX, iEndY + iTemp, iEndX, iEndY + k + i, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                // The dimension line runs 90 past each extension line.
                _MWallGraphics.m_MWallGraphics.pline(iBegX - iExt, iBegY + iDimOffSet, iEndX + iExt, iEndY + k, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                iLine = 1;
                TicMark(iBegX, iBegY + iDimOffSet, iLine, bPrintToScreen);
                TicMark(iEndX, iEndY + k, iLine, bPrintToScreen);
                int iLen = 195;
                int iWidth = 800;

                if (Convert.ToBoolean(sText.Length))
                {
                    // Example: the parapet thickness dimension, offset −480 after negation, gives
                    // CurrentY = iBegY − 195 − 480 − 45 = iBegY − 720, centred 400 left of the
                    // midpoint.
                    CurrentX = (iBegX + iEndX) / 2 - iWidth / 2;
                    CurrentY = iBegY - iLen + iDimOffSet - 45;
                    _MWallGraphics.m_MWallGraphics.gtext(CurrentX, CurrentY, sText, 0, ImageShiftedBy, XRatio, YRatio);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Draws one 45° tick through (X, Y) at the end of a dimension line.
        /// </summary>
        public void TicMark(int X, int Y, int iLine, bool bPrintToScreen)
        {
            try
            {
                int i;
                i = 30;
                // iLine 0 gives a "\" tick for vertical dimensions and 1 gives a "/" tick for
                // horizontal ones.
                if (iLine == 0)
                {
                    // The stroke runs from 30 up-left to 45 down-right of the point, so it is not
                    // centred on it.
                    _MWallGraphics.m_MWallGraphics.pline(X - i, Y - i, X + i + 15, Y + i + 15, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                }
                else
                {
                    _MWallGraphics.m_MWallGraphics.pline(X + i, Y - i, X - i, Y + i, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Draws a fixed reference figure of load types over a section from MasonryWall at offset
        /// 315, 0: a uniform and a triangular lateral load, a concentrated lateral load, two
        /// vertical point loads and the dimensions that place them, all brown and unlabelled since
        /// sText stays empty. No position depends on load values.
        /// </summary>
        public void PlotWallLoads(bool bTwoReinfLayers)
        {
            int iDimOffSet, iHOffSet, iVOffset;
            int iLeft, iTop, iRight, iBottom;
            System.Drawing.Color Colr;
            bool bParapet, bPrintToScreen;

            string sText;

            int BegLen, EndLen, Angle, iDir;

            try
            {
                sText = string.Empty;
                iHOffSet = 315;
                iVOffset = 0;
                bParapet = !(GlobalData.bCantileverWall);
                bPrintToScreen = true;
                MasonryWall(ref bParapet, ref bTwoReinfLayers, ref iHOffSet, ref iVOffset, ref bPrintToScreen);

                // Uniform load: arrows 270 long from y 4755 up to 735, pointing right (iDir 3)
                // toward the wall face at +2025.
                iLeft = iHOffSet + 1320;
                iTop = iVOffset + 4755;
                iRight = iLeft;
                iBottom = iVOffset + 735;
                BegLen = 270;
                EndLen = 270;
                Angle = 0;
                iDir = 3;
                Colr = Color.Brown;
                DrawDistLoad(iLeft, iTop, iRight, iBottom, BegLen, EndLen, Angle, iDir, Colr, sText);

                // Triangular load: the base slopes from (+645, 4740) to (+1215, 3585) while arrows
                // shrink from 585 to zero, so the tips stay close to a vertical line from +1230 to
                // +1215.
                iLeft = iHOffSet + 645;
                iTop = iVOffset + 4740;
                iRight = iHOffSet + 1215;
                iBottom = iVOffset + 3585;
                BegLen = 585;
                EndLen = 0;
                Angle = 0;
                iDir = 3;
                Colr = Color.Brown;
                DrawDistLoad(iLeft, iTop, iRight, iBottom, BegLen, EndLen, Angle, iDir, Colr, sText);
                // Concentrated lateral load at y 2355: shaft from +630 to +1215 with its head at
                // +1215.
                iLeft = iHOffSet + 630;
                iTop = iVOffset + 2355;
                iRight = iHOffSet + 1215;
                iBottom = iTop;
                iDir = 3;
                Colr = Color.Brown;
                DrawPLoad(iLeft, iTop, iRight, iBottom, iDir, Colr, bPrintToScreen);

                // Vertical point loads at the x values PlotWall uses, +2610 for the floor load and
                // +2820 for the additional load, each with its head down.
                iLeft = iHOffSet + 2610;
                iTop = iVOffset + 825;
                iRight = iLeft;
                iBottom = iVOffset + 1440;
                iDir = 1;
                Colr = Color.Brown;
                DrawPLoad(iLeft, iTop, iRight, iBottom, iDir, Colr, bPrintToScreen);

                iLeft = iHOffSet + 2820;
                iTop = iVOffset + 2700;
                iRight = iLeft;
                iBottom = iVOffset + 3315;
                iDir = 1;
                Colr = Color.Brown;
                DrawPLoad(iLeft, iTop, iRight, iBottom, iDir, Colr, bPrintToScreen);

                iLeft = iHOffSet + 1215;
                iTop = iVOffset + 3585;
                iRight = iHOffSet + 645;
                iBottom = iVOffset + 4740;
                iDimOffSet = 900;
                // LEFT_SIDE turns 900 into −900, putting the line at +315; k = −900 + 570 = −330
                // brings the extension from +645 to the same +315.
                VertDimLine(iLeft, iTop, iRight, iBottom, iDimOffSet, GlobalData.LEFT_SIDE, sText, bPrintToScreen);

                iLeft = iHOffSet + 630;
                iTop = iVOffset + 2355;
                iRight = iHOffSet + 645;
                iBottom = iVOffset + 4740;
                iDimOffSet = 690;
                // The offset −690 puts the line at −60, and k = −690 − 15 = −705 brings the
                // extension from +645 to −60 as well.
                VertDimLine(iLeft, iTop, iRight, iBottom, iDimOffSet, GlobalData.LEFT_SIDE, sText, bPrintToScreen);
                iLeft = iHOffSet + 2220;
                iTop = iVOffset + 750;
                iRight = iHOffSet + 2610;
                iBottom = iTop;
                iDimOffSet = 300;
                // Floor load eccentricity from +2220 to the arrow at +2610, with the dimension
                // line at y 450.
                HorizDimLine(iLeft, iTop, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);
                iLeft = iHOffSet + 2280;
                iTop = iVOffset + 2625;
                iRight = iHOffSet + 2820;
                iBottom = 2700;
                iDimOffSet = 180;
                // Offset −180 with iTop 2625 and iBottom 2700 gives k = −255, so both extension
                // lines end at 2445.
                HorizDimLine(iLeft, iTop, iRight, iBottom, ref iDimOffSet, GlobalData.ABOVE, sText, bPrintToScreen);

                iLeft = iHOffSet + 2820;
                iTop = iVOffset + 3315;
                iRight = iLeft;
                iBottom = iVOffset + 4755;
                iDimOffSet = 480;
                // Height of the additional load, from the arrow tip at 3315 down to 4755 near the
                // base.
                VertDimLine(iLeft, iTop, iRight, iBottom, iDimOffSet, GlobalData.RIGHT_SIDE, sText, bPrintToScreen);

                // A horizontal line from −165 to +1080 at y 750, level with the plain wall top
                // from CalcWallCoords.
                _MWallGraphics.m_MWallGraphics.pline(-165 + iHOffSet, 750 + iVOffset, 1080 + iHOffSet, 750 + iVOffset);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Draws a straight width-2 arrow from (iBegX, iBegY) to (iEndX, iEndY) with a two-stroke
        /// head. Vertical heads spread 120 sideways and 75 back, horizontal heads 75 back and 120
        /// up and down. An iDir outside 1 to 4 draws the shaft with no head.
        /// </summary>
        public void DrawPLoad(int iBegX, int iBegY, int iEndX, int iEndY, int iDir, System.Drawing.Color Colr, bool bPrintToScreen)
        {
            try
            {
                int i = 0, j = 0;

                _MWallGraphics.m_MWallGraphics.pline(iBegX, iBegY, iEndX, iEndY, Colr, 2, ImageShiftedBy, XRatio, YRatio);
                // iDir 1 puts the head down at the end point, 2 up at the end, 3 right at the end,
                // and 4 left at the start point.
                switch (iDir)
                {
                    case 1:
                        i = 120;
                        j = 75;
                        _MWallGraphics.m_MWallGraphics.pline(iEndX, iEndY, iEndX - i, iEndY - j, Colr, 2, ImageShiftedBy, XRatio, YRatio);
                        _MWallGraphics.m_MWallGraphics.pline(iEndX, iEndY, iEndX + i, iEndY - j, Colr, 2, ImageShiftedBy, XRatio, YRatio);
                        break;
                    case 2:
                        i = 120;
                        j = 75;
                        _MWallGraphics.m_MWallGraphics.pline(iEndX, iEndY, iEndX - i, iEndY + j, Colr, 2, ImageShiftedBy, XRatio, YRatio);
                        _MWallGraphics.m_MWallGraphics.pline(iEndX, iEndY, iEndX + i, iEndY + j, Colr, 2, ImageShiftedBy, XRatio, YRatio);
                        break;
                    case 3:
                        i = 75;
                        j = 120;
                        _MWallGraphics.m_MWallGraphics.pline(iEndX, iEndY, iEndX - i, iEndY + j, Colr, 2, ImageShiftedBy, XRatio, YRatio);
                        _MWallGraphics.m_MWallGraphics.pline(iEndX, iEndY, iEndX - i, iEndY - j, Colr, 2, ImageShiftedBy, XRatio, YRatio);
                        break;
                    case 4:
                        i = 75;
                        j = 120;
                        _MWallGraphics.m_MWallGraphics.pline(iBegX, iBegY, iBegX + i, iBegY + j, Colr, 2, ImageShiftedBy, XRatio, YRatio);
                        _MWallGraphics.m_MWallGraphics.pline(iBegX, iBegY, iBegX + i, iBegY - j, Colr, 2, ImageShiftedBy, XRatio, YRatio);
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /////Graphics Subroutines...
        public void PrintText(string sText, GlobalData.RECT r, int iAlignment, int iBorderStyle, System.Drawing.Color lBackColor)
        {
            try
            {
                _MWallGraphics.m_MWallGraphics.pline(r.Left, r.Top, r.right, r.bottom, Color.Black, 1, ImageShiftedBy, XRatio, YRatio);
                // Coordinates are divided by 12 to convert to the scaled units before placing
                // text. Alignment 0 is left, 1 centre and 2 right, each assuming an 800-wide text.
                GlobalData.ScaledFXTPPX = 12;
                GlobalData.ScaledFXTPPY = 12;
                r.Left = (r.Left / GlobalData.ScaledFXTPPX);
                r.Top = (r.Top / GlobalData.ScaledFXTPPY);
                r.right = (r.right / GlobalData.ScaledFXTPPX);
                r.bottom = (r.bottom / GlobalData.ScaledFXTPPY);
                double iShiftCenterBy = 800;
                switch (iAlignment)
                {
                    case 0:
                        CurrentX = r.Left;
                        CurrentY = r.Top + 30;
                        break;
                    case 1:
                        // Example: a box 0 to 2400 wide becomes 0 to 200, so centred text starts
                        // at 100 − 400 = −300.
                        CurrentX = r.Left + (r.right - r.Left) / 2 - iShiftCenterBy / 2;
                        CurrentY = r.Top + 30;
                        break;
                    case 2:
                        CurrentX = r.right - iShiftCenterBy;
                        CurrentY = r.Top + 30;
                        break;
                }
                _MWallGraphics.m_MWallGraphics.gtext(CurrentX, CurrentY, sText, 0, ImageShiftedBy, XRatio, YRatio);
            }
            catch (Exception ex)
            {
                // Shows the exception text in a WPF message box, then rethrows it to the caller.
                System.Windows.MessageBox.Show(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Fills six layout values from bParapet and iVOffset alone; both are ref but left
        /// unchanged, and the parapet values are set even when bParapet is false. Without a
        /// parapet, the 9 + 1 courses MasonryWall draws at 405 each span 4050, from 4800 up to 750.
        /// </summary>
        public void CalcWallCoords(ref bool bParapet, ref int iVOffset, ref int iTopOfWall, ref int iBaseOfWall, ref int iTopOfParapet, ref int iBaseOfParapet, ref int iCourseHt, ref int iNumCourses)
        {
            try
            {
                // Fixed layout: a parapet top at 750, parapet base at 1965 and wall base at 4800,
                // with courses 405 tall, all plus the vertical offset.
                if (bParapet)
                {
                    iTopOfWall = 1935 + iVOffset;
                    iNumCourses = 6;
                }
                else
                {
                    iTopOfWall = 750 + iVOffset;
                    iNumCourses = 9;
                }
                iTopOfParapet = 750 + iVOffset;
                iBaseOfParapet = 1965 + iVOffset;
                iBaseOfWall = 4800 + iVOffset;
                iCourseHt = 405;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Interaction Diagram Draw
        /// <summary>
        /// Plots the three series in fMom and fAxial (rows 0 to 99, columns 0 to 2) as polylines on
        /// a 3500-unit grid, moment to the right and axial load upward. Column 0 is red, 1 green
        /// and 2 blue; MakeGraphData fills them with the load-case points, the minimum-axial curve
        /// and the maximum-axial curve. bPrintToPaper adds offset strokes that thicken the curves.
        /// </summary>
        public void PlotDiagram(ref float[,] fMom, ref float[,] fAxial, bool bPrintToPaper)
        {
            int i, j, k;
            float x, y, fAxialRatio, fMomRatio, fOriginX, fOriginY;
            System.Drawing.Color iRed, iBlue, iGreen, iColGrey;
            GlobalData.RECT recMomLabel = new GlobalData.RECT();
            GlobalData.RECT recAxialLabel = new GlobalData.RECT();
            GlobalData.RECT recMomTitle = new GlobalData.RECT();
            GlobalData.RECT recAxialTitle = new GlobalData.RECT();
            GlobalData.RECT recDiagramTitle = new GlobalData.RECT();
            try
            {
                iRed = System.Drawing.Color.Red;
                iBlue = System.Drawing.Color.Blue;
                iGreen = System.Drawing.Color.Green;
                iColGrey = System.Drawing.Color.Gray;

                // Number of rows read from each series.
                j = 100;
                x = 0;
                y = 0;
                // Scale maxima start at 0, so only positive moments and axial loads set the scale.
                // Rows 0..99 of all three series are scanned.
                for (k = 0; k <= 2; k++)
                {
                    for (i = 0; i <= j - 1; i++)
                    {
                        if (fMom[i, k] > x)
                        {
                            x = fMom[i, k];
                        }
                        if (fAxial[i, k] > y)
                        {
                            y = fAxial[i, k];
                        }
                    }
                }
                // Each axis is scaled so its maximum reaches 3000 units. A maximum of zero gives
                // an infinite float ratio rather than an exception.
                fAxialRatio = 3000 / y;
                fMomRatio = 3000 / x;
                fOriginX = 1750;
                // Origin point; moments add to x and axial loads subtract from y, so larger values
                // plot right and up.
                fOriginY = 4250;
                _MWallGraphics.m_MWallGraphics.pline(fOriginX, fOriginY, fOriginX + 3000f + 500f, fOriginY, iColGrey, 1, ImageShiftedBy, XRatio, YRatio);
                _MWallGraphics.m_MWallGraphics.pline(fOriginX, fOriginY, fOriginX, fOriginY - 3000f - 500f, iColGrey, 1, ImageShiftedBy, XRatio, YRatio);
                // Grid lines every 700 units, five per axis, reaching 3500.
                for (i = 1; i <= 5; i++)
                {
                    _MWallGraphics.m_MWallGraphics.pline(fOriginX, fOriginY - i * 700, fOriginX + 3000f + 500f, fOriginY - i * 700, iColGrey, 1, ImageShiftedBy, XRatio, YRatio);
                    _MWallGraphics.m_MWallGraphics.pline(fOriginX + i * 700, fOriginY, fOriginX + i * 700, fOriginY - 3000f - 500f, iColGrey, 1, ImageShiftedBy, XRatio, YRatio);
                }
                // Each pass joins row i to row i + 1, giving 99 segments per series.
                for (i = 0; i < j - 1; i++)
                {
                    // Width-4 strokes for the curves, against width 1 for axes and grid.
                    _MWallGraphics.m_MWallGraphics.pline(fOriginX + fMomRatio * fMom[i, 0], fOriginY - fAxialRatio * fAxial[i, 0], fOriginX + fMomRatio * fMom[i + 1, 0], fOriginY - fAxialRatio * fAxial[i + 1, 0], iRed, 4, ImageShiftedBy, XRatio, YRatio);
                    _MWallGraphics.m_MWallGraphics.pline(fOriginX + fMomRatio * fMom[i, 1], fOriginY - fAxialRatio * fAxial[i, 1], fOriginX + fMomRatio * fMom[i + 1, 1], fOriginY - fAxialRatio * fAxial[i + 1, 1], iGreen, 4, ImageShiftedBy, XRatio, YRatio);
                    _MWallGraphics.m_MWallGraphics.pline(fOriginX + fMomRatio * fMom[i, 2], fOriginY - fAxialRatio * fAxial[i, 2], fOriginX + fMomRatio * fMom[i + 1, 2], fOriginY - fAxialRatio * fAxial[i + 1, 2], iBlue, 4, ImageShiftedBy, XRatio, YRatio);
                    // For paper, each curve is redrawn offset 9 units in x and y to thicken it.
                    if (bPrintToPaper)
                    {
                        _MWallGraphics.m_MWallGraphics.pline(fOriginX + fMomRatio * fMom[i, 0] + 9f, fOriginY - fAxialRatio * fAxial[i, 0], fOriginX + fMomRatio * fMom[i + 1, 0] + 9f, fOriginY - fAxialRatio * fAxial[i + 1, 0], iRed, 2, ImageShiftedBy, XRatio, YRatio);
                        _MWallGraphics.m_MWallGraphics.pline(fOriginX + fMomRatio * fMom[i, 1] + 9f, fOriginY - fAxialRatio * fAxial[i, 1], fOriginX + fMomRatio * fMom[i + 1, 1] + 9f, fOriginY - fAxialRatio * fAxial[i + 1, 1], iGreen, 2, ImageShiftedBy, XRatio, YRatio);
                        _MWallGraphics.m_MWallGraphics.pline(fOriginX + fMomRatio * fMom[i, 2] + 9f, fOriginY - fAxialRatio * fAxial[i, 2], fOriginX + fMomRatio * fMom[i + 1, 2] + 9f, fOriginY - fAxialRatio * fAxial[i + 1, 2], iBlue, 2, ImageShiftedBy, XRatio, YRatio);
                        _MWallGraphics.m_MWallGraphics.pline(fOriginX + fMomRatio * fMom[i, 0], fOriginY - fAxialRatio * fAxial[i, 0] + 9f, fOriginX + fMomRatio * fMom[i + 1, 0], fOriginY - fAxialRatio * fAxial[i + 1, 0] + 9f, iRed, 2, ImageShiftedBy, XRatio, YRatio);
                        _MWallGraphics.m_MWallGraphics.pline(fOriginX + fMomRatio * fMom[i, 1], fOriginY - fAxialRatio * fAxial[i, 1] + 9f, fOriginX + fMomRatio * fMom[i + 1, 1], fOriginY - fAxialRatio * fAxial[i + 1, 1] + 9f, iGreen, 2, ImageShiftedBy, XRatio, YRatio);
                        _MWallGraphics.m_MWallGraphics.pline(fOriginX + fMomRatio * fMom[i, 2], fOriginY - fAxialRatio * fAxial[i, 2] + 9f, fOriginX + fMomRatio * fMom[i + 1, 2], fOriginY - fAxialRatio * fAxial[i + 1, 2] + 9f, iBlue, 2, ImageShiftedBy, XRatio, YRatio);
                    }
                }
                for (i = 1; i <= 5; i++)
                {
                    // Moment labels sit under the x axis at each 700-unit grid line.
                    recMomLabel.Left = Convert.ToInt32(fOriginX + 700 * i);
                    recMomLabel.right = recMomLabel.Left + 200;
                    recMomLabel.Top = Convert.ToInt32(fOriginY + 50f);
                    recMomLabel.bottom = recMomLabel.Top + 50;
                    // A label value is the grid distance divided by the ratio. For example, a
                    // maximum moment of 6000 gives a ratio of 0.5, so the first label is 1400; Fix
                    // truncates toward zero.
                    _MWallGraphics.m_MWallGraphics.gtext(recMomLabel.right - 400, recMomLabel.Top + 30, Microsoft.VisualBasic.Conversion.Fix(700 * i / fMomRatio).ToString(), 0, ImageShiftedBy, XRatio, YRatio);

                    // Axial labels sit left of the y axis at 715-unit steps; the text x is right −
                    // 500, the origin minus 550.
                    recAxialLabel.Left = Convert.ToInt32(fOriginX - 150f);
                    recAxialLabel.right = recAxialLabel.Left + 100;
                    recAxialLabel.bottom = Convert.ToInt32(fOriginY - 715 * i);
                    recAxialLabel.Top = recAxialLabel.bottom - 50;
                    _MWallGraphics.m_MWallGraphics.gtext(recAxialLabel.right - 500, recAxialLabel.Top + 30, Microsoft.VisualBasic.Conversion.Fix(700 * i / fAxialRatio).ToString(), 0, ImageShiftedBy, XRatio, YRatio);
                }
                recAxialTitle.Left = Convert.ToInt32(fOriginX - 750f);
                recAxialTitle.right = recAxialTitle.Left + 150;
                recAxialTitle.bottom = Convert.ToInt32(fOriginY - 2000f);
                recAxialTitle.Top = recAxialTitle.bottom + 50;
                // Example: the Axial Load title starts at x 1150 − 1100 = 50 and y 2300 + 150 =
                // 2450; the unit line goes 300 lower.
                _MWallGraphics.m_MWallGraphics.gtext(recAxialTitle.right - 1100, recAxialTitle.Top + 150, "Axial Load", 0, ImageShiftedBy, XRatio, YRatio);
                _MWallGraphics.m_MWallGraphics.gtext(recAxialTitle.right - 900, recAxialTitle.Top + 30 + 300, "(lbs)", 0, ImageShiftedBy, XRatio, YRatio);

                recMomTitle.Left = Convert.ToInt32(fOriginX + 2250f);
                recMomTitle.right = recMomTitle.Left + 150;
                recMomTitle.bottom = Convert.ToInt32(fOriginY + 300f);
                recMomTitle.Top = recMomTitle.bottom + 50;
                // Example: the moment title starts at x 4150 − 1200 = 2950 and y 4600 + 200 =
                // 4800, below the axis labels.
                _MWallGraphics.m_MWallGraphics.gtext(recMomTitle.right - 1200, recMomTitle.Top + 200, "Moment (ft-lbs)", 0, ImageShiftedBy, XRatio, YRatio);

                recDiagramTitle.Left = Convert.ToInt32(fOriginX + 3000f);
                recDiagramTitle.right = recDiagramTitle.Left + 150;
                recDiagramTitle.bottom = Convert.ToInt32(fOriginY - 4000f);
                recDiagramTitle.Top = recDiagramTitle.bottom + 50;
                // Example: Left 4750 and right 4900 give x (4900 − 800) / 2 − 300 = 1750, the
                // origin x, and y 300 + 30 = 330, above the grid.
                _MWallGraphics.m_MWallGraphics.gtext((recDiagramTitle.Left + (recDiagramTitle.right - recDiagramTitle.Left) - 800) / 2 - 300, recDiagramTitle.Top + 30, "Axial Load - Moment Interaction Diagram", 0, ImageShiftedBy, XRatio, YRatio);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
                throw;
            }
        }
        #endregion

        #region Reinforced Masonry Design Methods
        /// <summary>
        /// Builds the interaction curves and load-case points for one wall type, load case and bar
        /// into fMom and fAxial, and picks the design moment and axial load from the case's maximum
        /// and minimum axial combinations, also storing them in GlobalData. Section properties from
        /// MasonrySubs feed ACIWall.LMDiagram twice, once for each concrete value and axial limit.
        /// fMom and fAxial need at least 100 rows and 3 columns, because rows up to their upper
        /// bound are copied from 100-element buffers.
        /// </summary>
        private void MakeGraphData(ref float[,] fMom, ref float[,] fAxial, ref float fLCDesignMom, ref float fLCDesignAxial, ref float fBarSpacing, int iBarN, int iLC, int WType)
        {
            try
            {
                // Buffers that LMDiagram fills by ref; 100 entries, matching the rows PlotDiagram
                // reads.
                float[] fStore = new float[100];
                float[] fAxStore = new float[100];
                int i;
                for (i = 0; i <= 99; i++)
                {
                    fStore[i] = 0;
                    fAxStore[i] = 0;
                }
                float fWallMaxConc = 0;
                float fWallMinConc = 0;
                float fUnsuppHeight;
                float fWallThickAct = 0;
                float fEffectWidth = 0;
                float fFlangeWidth = 0;
                float fWebWidth = 0;
                float fNetArea = 0;
                float fMomOfInertia, fMasRadGyr;
                float faAllowable = 0;
                float fbAllowable = 0;
                float fLCApplFaAllowable = 0;
                float fActualStrLimit = 0;
                float fMaxLC, fMinLC;
                float fMomFactor = 0;
                // Zero spacing returns early, leaving all curves at zero.
                if (fBarSpacing == 0)
                {
                    return;
                }
                // Fills the actual thickness and the two concrete values for the wall type by ref.
                MasonrySubs.Instance.CalcWallProperties(WType, ref fWallThickAct, ref fWallMaxConc, ref fWallMinConc);
                // Concrete values within 0.01 are treated as equal, so only two series are
                // plotted.
                if (Math.Abs(fWallMaxConc - fWallMinConc) < 0.01)
                {
                    fWallMinConc = fWallMaxConc;
                }
                fUnsuppHeight = MasonrySubs.Instance.fUnbrHeight(WType);
                // Each step feeds the next: effective width gives flange and web widths, and these
                // with the thickness give net area and moment of inertia.
                MasonrySubs.Instance.EffectWidth(ref fEffectWidth, fBarSpacing);
                MasonrySubs.Instance.FlangeWebWidth(ref fFlangeWidth, ref fWebWidth, fEffectWidth, fBarSpacing);
                fNetArea = MasonrySubs.Instance.NetMasArea(fWallThickAct, fWebWidth, fFlangeWidth);
                fMomOfInertia = MasonrySubs.Instance.MomInertia(fWebWidth, fFlangeWidth, fWallThickAct);
                // This is the value passed to LMDiagram as the radius of gyration, 2·I / t.
                fMasRadGyr = 2 * fMomOfInertia / fWallThickAct;
                // Fills fbAllowable and faAllowable by ref from unsupported height, inertia and
                // net area.
                MasonrySubs.Instance.FaAllowable(ref fbAllowable, ref faAllowable, fUnsuppHeight, fMomOfInertia, fNetArea);
                // Load case 1 uses the base allowables. Every other case scales them by
                // fStressIncr. Load case and wall type are 1-based, hence the -1 on every index.
                if (iLC == 1)
                {
                    fActualStrLimit = GlobalData.Wall.Fs;
                    fLCApplFaAllowable = GlobalData.Wall.fb;
                }
                else
                {
                    fActualStrLimit = GlobalData.fStressIncr * GlobalData.Wall.Fs;
                    fLCApplFaAllowable = GlobalData.fStressIncr * GlobalData.Wall.fb;
                    fbAllowable = GlobalData.fStressIncr * fbAllowable;
                }
                fMaxLC = GlobalData.MaxAxial[iLC - 1, WType - 1];
                // First call: the case's maximum axial load with fWallMaxConc; LMDiagram fills
                // fAxStore, fStore and fMomFactor by ref.
                ACIWall.Instance.LMDiagram(ref fAxStore, ref fStore, ref fMomFactor, fMaxLC, fActualStrLimit, fLCApplFaAllowable, fbAllowable, fWallThickAct, fWallMaxConc,
                fWebWidth, fFlangeWidth, fNetArea, fMasRadGyr, iBarN, fBarSpacing);

                // Each moment is divided by the factor from its own LMDiagram call, so the max and
                // min cases are compared on the same footing.
                float fMaxLCMom = Math.Abs(GlobalData.MaxMom[iLC - 1, WType - 1]) / fMomFactor;
                for (i = 0; i <= fMom.GetUpperBound(0); i++)
                {
                    // Series 2 is the curve for maximum axial and series 1 is the curve for
                    // minimum axial, a copy of series 2 when the concrete values are equal. The
                    // fStore buffers are reused by the second call, so series 2 must be copied
                    // first.
                    fMom[i, 2] = fStore[i];
                    fAxial[i, 2] = fAxStore[i];
                }
                fMinLC = GlobalData.MinAxial[iLC - 1, WType - 1];
                // Second call: the minimum axial load with fWallMinConc; it overwrites fAxStore,
                // fStore and fMomFactor.
                ACIWall.Instance.LMDiagram(ref fAxStore, ref fStore, ref fMomFactor, fMinLC, fActualStrLimit, fLCApplFaAllowable, fbAllowable, fWallThickAct, fWallMinConc,
                fWebWidth, fFlangeWidth, fNetArea, fMasRadGyr, iBarN, fBarSpacing);
                float fMinLCMom = Math.Abs(GlobalData.MinMom[iLC - 1, WType - 1]) / fMomFactor;
                // After the snap above, equal values mean one curve serves for both series.
                if (fWallMaxConc == fWallMinConc)
                {
                    iNumSeries = 2;
                    for (i = 0; i <= fMom.GetUpperBound(0); i++)
                    {
                        fMom[i, 1] = fMom[i, 2];
                        fAxial[i, 1] = fAxial[i, 2];
                    }
                }
                else
                {
                    iNumSeries = 3;
                    for (i = 0; i <= fMom.GetUpperBound(0); i++)
                    {
                        fMom[i, 1] = fStore[i];
                        fAxial[i, 1] = fAxStore[i];
                    }
                }
                // The design point is the case whose scaled moment is larger; a tie picks the
                // minimum case.
                if (fMaxLCMom > fMinLCMom)
                {
                    // The design point keeps the signed table values, not the absolute values used
                    // in the comparison.
                    fLCDesignMom = GlobalData.MaxMom[iLC - 1, WType - 1];
                    fLCDesignAxial = GlobalData.MaxAxial[iLC - 1, WType - 1];
                }
                else
                {
                    fLCDesignMom = GlobalData.MinMom[iLC - 1, WType - 1];
                    fLCDesignAxial = GlobalData.MinAxial[iLC - 1, WType - 1];
                }
                // Series 0 holds 11 load-case points. The remaining rows repeat the 11th, so the
                // polyline ends there instead of returning to the origin.
                for (i = 1; i <= 11; i++)
                {
                    // Absolute values put every load-case point in the quadrant where the curves
                    // are drawn.
                    fMom[i - 1, 0] = Math.Abs(GlobalData.LCMom[i - 1, iLC - 1, WType - 1]);
                    fAxial[i - 1, 0] = Math.Abs(GlobalData.LCAxial[i - 1, iLC - 1, WType - 1]);
                }
                for (i = 12; i <= fMom.GetUpperBound(0) + 1; i++)
                {
                    fMom[i - 1, 0] = fMom[10, 0];
                    fAxial[i - 1, 0] = fAxial[10, 0];
                }
                // Published so other code can read the design point chosen for this selection.
                GlobalData.fLCDesignMom = fLCDesignMom;
                GlobalData.fLCDesignAxial = fLCDesignAxial;
            }
            catch (Exception ex)
            {
                // Shows only the exception message in a Windows Forms message box, then rethrows.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Handles a new selection: stores bar, load case and wall type in the g-prefixed fields,
        /// sets GlobalData.bReinfWall, computes the design point into GlobalData through
        /// MakeGraphData, then calls picPMPlot_Paint, which rebuilds the curves from the stored
        /// fields and draws them. The spacing argument serves only this first build; the repaint
        /// reads the spacing again from DesignSpa.
        /// </summary>
        public void ShowGraphResults(float fBarSpacing, int iBarN, int iLC, int WType)
        {
            try
            {
                float[,] fMom = new float[100, 3];
                float[,] fAxial = new float[100, 3];

                float fLCDesignMom = 0;

                float fLCDesignAxial = 0;

                gWType = WType;
                giLC = iLC;
                giBarN = iBarN;
                bSkipComboClick = true;
                GlobalData.bReinfWall = true;
                // Updates GlobalData.fLCDesignMom and fLCDesignAxial for this selection before the
                // repaint draws.
                MakeGraphData(ref fMom, ref fAxial, ref fLCDesignMom, ref fLCDesignAxial, ref fBarSpacing, iBarN, iLC, WType);
                picPMPlot_Paint();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Repaint handler: rebuilds the diagram data from giBarN, giLC and gWType and plots it for
        /// the screen, so it can run again at any time without the caller's arrays. giLC and gWType
        /// must already hold 1-based values.
        /// </summary>
        public void picPMPlot_Paint()
        {
            try
            {
                float[,] fMom = new float[100, 3];
                float[,] fAxial = new float[100, 3];
                float fBarSpacing;
                float fLCDesignMom = 0;
                float fLCDesignAxial = 0;
                // Bar numbers below 1 are raised to 1 so the spacing lookup stays in bounds.
                if (giBarN < 1)
                {
                    giBarN = 1;
                }
                // Spacing is read at the stored bar number and wall type; a bar number below 1 has
                // already been raised to 1.
                fBarSpacing = GlobalData.DesignSpa[giBarN - 1, gWType - 1];
                // The data is rebuilt from the stored selection on every paint, not taken from
                // ShowGraphResults.
                MakeGraphData(ref fMom, ref fAxial, ref fLCDesignMom, ref fLCDesignAxial, ref fBarSpacing, giBarN, giLC, gWType);
                // false selects screen output, so PlotDiagram skips the offset strokes used for
                // paper.
                PlotDiagram(ref fMom, ref fAxial, false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Plots the diagram for the public iBarN, WType and iLoadCase, reading the bar spacing
        /// from DesignSpa first.
        /// </summary>
        public void results()
        {
            try
            {
                // Read again so the diagram goes to the current MWallGraphics instance.
                _MWallGraphics = MWallGraphics.Instance;
                float fBarSpacing;
                // iBarN, WType and iLoadCase must be set to values of 1 or more before this call;
                // they index 1-based tables.
                fBarSpacing = GlobalData.DesignSpa[iBarN - 1, WType - 1];
                ShowGraphResults(fBarSpacing, iBarN, iLoadCase, WType);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
