/*
 * Checks an unreinforced masonry wall or parapet strip against allowable axial, bending, tensile
 * and shear stresses, then formats and prints the results. FindLCforUnReinf first screens five
 * load combinations on the solid section and picks the design moment, axial load and shear.
 * DesignUnReinf then rechecks those forces, and every station of every combination, for each grout
 * layout from solid to none, keeping the worst case per layout. LCDesignUnReinf recomputes
 * stresses station by station for one chosen layout, and FormatDetailUnReinf and PrintUnReinf read
 * those results. State is shared through the singleton's private arrays and many GlobalData
 * arrays, so DesignUnReinf must run for the main wall before the parapet and before any formatting
 * or printing, and LCDesignUnReinf must run before FormatDetailUnReinf.
 */
using System;
using System.Linq;
using MasonryWall.MWall;
using Microsoft.VisualBasic;

namespace MasonryWall.Results
{
    /// <summary>
    /// Results are kept in instance fields between calls. The constructor is private, so callers
    /// reach the single shared object through Instance.
    /// </summary>
    public class UnReinfWall 
    {
    #region "Private Data Members"

        /// <summary>
        /// Number of grout layouts checked: 1 for a solid-grouted wall, otherwise 7 (layout 1
        /// solid, layouts 2 to 6 grout every i-th cell, layout 7 no grout). DesignUnReinf sets it,
        /// and the later detail, formatting and printing methods read it, so DesignUnReinf has to
        /// run first.
        /// </summary>
        private int iMaxNumGroutSpa;
        private int iGroutSpa;
        /// <summary>
        /// Slenderness h'/r and radius of gyration as left by the last load combination
        /// LCDesignUnReinf processed; only the detail section of PrintUnReinf prints them.
        /// </summary>
        private float LCHbyR;
        private float LCRadOfGy;
        /// <summary>
        /// Adjusted allowable bending and shear stresses, indexed by WType - 1 (0 main wall, 1
        /// parapet). DesignUnReinf allocates them only on the main-wall call.
        /// </summary>
        private float[] URFbAll;
        private float[] URFvAll;
        /// <summary>
        /// Indexed [grout layout, WType - 1]: Designft holds the net stress fa - fb, CSI the
        /// combined index fa/Fa + fb/Fb, and sStressChk the pass/fail label for the governing case.
        /// </summary>
        private float[,] Designft;
        private float[,] CSI;
        private string[,] sStressChk;
        /// <summary>
        /// Indexed [station 0 to 10, load combination 0 to 4] for one grout layout. LCDesignUnReinf
        /// fills them and FormatDetailUnReinf reads them back.
        /// </summary>
        private float[,] LCft;
        private float[,] LCCSI;
        private string[,] LCStrChk;
        /// <summary>
        /// Buckling load and adjusted allowable tensile stress for each load combination, as
        /// computed by LCDesignUnReinf.
        /// </summary>
        private float[] LCPe;
        private float[] LCFtAll;

        #endregion

        /// <summary>
        /// Null until the first access to Instance, and null again after Dispose.
        /// </summary>
        private static UnReinfWall instance;
        private UnReinfWall() { }
        // Singleton property
        public static UnReinfWall Instance
        {
            get
            {
                // Builds the instance lazily on first access. After Dispose the next access builds
                // a new object with every array unset.
                if (instance == null)
                {
                    instance = new UnReinfWall();
                }
                return instance;
            }
        }

        #region "Private Methods"
        // Computes Q for a wall for calculation of shear stress
        private void CalcQ(ref float Q, ref float Shrbw, float bw, float bf, float t, float fGroutSpacing)
        {
            // Returns Q, the first moment of area about the neutral axis, and Shrbw, the width b
            // used in fv = V*Q/(I*b). A solid-grouted wall, or one with grout in every cell, is
            // treated as a full rectangle. Otherwise Q is the grouted web plus the face shells. d,
            // e, f, g and h start at zero, so a wall thicker than 16 leaves e and d at zero.
            float d, e, f, g, h;
            double temp2;
            d = 0.0f;
            e = 0.0f;
            f = 0.0f;
            g = 0.0f;
            h = 0.0f;
            // For a full rectangle, Q = b*t²/8, which is half the area times the lever t/4. With b
            // = 12 and t = 7.625, Q = 12 * 58.14 / 8 = 87.2.
            if (GlobalData.bGroutSolid) // Wall is solid grouted
            {
                Q = GlobalData.fWallWidth * t * t / 8.0f;
                Shrbw = GlobalData.fWallWidth;
                return;
            }
            // A grout spacing equal to the cell spacing means every cell is grouted, so it gets
            // the same full-rectangle result.
            if (fGroutSpacing == GlobalData.fCellSpacing)
            {
                Q = GlobalData.fWallWidth * t * t / 8.0f;
                Shrbw = GlobalData.fWallWidth;
                return;
            }
            // e and d scale with the strip width, and e also shrinks as the grout spacing grows.
            // For a wall 8 thick, a strip of 12 and a spacing of 48: e = 12/48 = 0.25 and d =
            // 2.25*12/12 = 2.25.
            if (GlobalData.fWallThick <= 4.0f)
            {
                e = 0.75f * GlobalData.fWallWidth / fGroutSpacing;
                d = 1.625f * GlobalData.fWallWidth / 12.0f;
            }
            else if (GlobalData.fWallThick <= 6.0f)
            {
                e = 1.0f * GlobalData.fWallWidth / fGroutSpacing;
                d = 2.25f * GlobalData.fWallWidth / 12.0f;
            }
            else if (GlobalData.fWallThick <= 8.0f)
            {
                e = 1.0f * GlobalData.fWallWidth / fGroutSpacing;
                d = 2.25f * GlobalData.fWallWidth / 12.0f;
            }
            else if (GlobalData.fWallThick <= 10.0f)
            {
                e = 1.125f * GlobalData.fWallWidth / fGroutSpacing;
                d = 2.5f * GlobalData.fWallWidth / 12.0f;
            }
            else if (GlobalData.fWallThick <= 12.0f)
            {
                e = 1.125f * GlobalData.fWallWidth / fGroutSpacing;
                d = 2.5f * GlobalData.fWallWidth / 12.0f;
            }
            else if (GlobalData.fWallThick <= 16.0f)
            {
                e = 1.125f * GlobalData.fWallWidth / fGroutSpacing;
                d = 2.5f * GlobalData.fWallWidth / 12.0f;
            }
            // With no grouted web (bw below 0.01), only d carries shear. Otherwise the web width
            // loses 2e and gains d. Continuing the example with bw = 3: Shrbw = 3 - 0.5 + 2.25 =
            // 4.75.
            if (bw < 0.01)
            {
                Shrbw = d;
            }
            else
            {
                Shrbw = bw - (2.0f * e) + d;
            }
            // g is the hollow depth between the shells. f is the web's first moment (width bw,
            // half depth g/2, lever g/4), and h is that of one face shell of width bf at lever (t
            // - shell)/2. With t = 7.625, shell 1.25, bw = 3 and bf = 12: g = 5.125, f = 9.85, h =
            // 47.81, Q = 57.66.
            g = t - (2.0f * GlobalData.fShellThick);
            f = bw * g / 2.0f * g / 4.0f;
            h = GlobalData.fShellThick * bf * (t - GlobalData.fShellThick) / 2.0f;
            Q = f + h;
            temp2 = 0.0d;
            // temp2 is a floor on Q from one face shell over a fixed width of 12, whatever bf is.
            // In the example it is 47.81, so Q = 57.66 stands.
            temp2 = GlobalData.fShellThick * 12.0f * (t - GlobalData.fShellThick) / 2.0f;
            if (Q < temp2)
            {
                Q = (float)temp2;
            }
        }
        // Main driver for design of unreinforced wall
        // Checks all the various designs fro the analysis
        public void DesignUnReinf(ref int iExitCode, int WType)
        {
            // WType - Identifies either main wall or parapet (1-main wall, 2-parapet)           
            int i;
            // Runs the unreinforced check for one wall type (WType 1 main wall, 2 parapet, used as
            // index WType - 1). FindLCforUnReinf picks the starting design forces. Then, for each
            // grout layout, the section properties are built and the design forces and every
            // station of every combination are checked. The case with the largest governing ratio
            // is kept; that ratio is the greater of the combined index and the tension ratio (fb -
            // fa)/Ft.
            float I, Te, t, Ae, Fa, q;
            int iTemp;
            float Q, bSHear, S, Imin, bfWidth, bwWidth, fGroutSpacing;
            float fa, fb, Temp, Ecc, Pi, Pe;
            float fat, fbt, fbtfat, fttyp;
            float CSItyp;
            int ii, iii;

            iExitCode = 0;            
            Temp = 0.0f;
            Q = 0.0f;
            bSHear = 0.0f;
            Fa = 0.0f;
            q = 0.0f;
            // Setup initial conditions
            if (WType == GlobalData.MAIN_WALL)
            { 
                // The main-wall call allocates the two-slot design arrays that both wall types
                // share. It must therefore come before the parapet call, which writes slot 1.
                GlobalData.DesignMom = new float[2]; // Main wall m=1, parapet p=2 z(2) 
                GlobalData.DesignAxial = new float[2];
                GlobalData.iDesignLoadComb = new int[2]; 
                GlobalData.DesignShr = new float[2];
                GlobalData.iShrLoadComb = new int[2]; 
            }
            // Set temporary t
            if (WType == GlobalData.MAIN_WALL)
            {
                // t is the nominal thickness less fFudgeFactor. LCDesignUnReinf and PrintUnReinf
                // apply the same reduction, so all their section properties agree.
                t = GlobalData.fWallThick - GlobalData.fFudgeFactor;
            }
            else
            {
                t = GlobalData.fParapetThick - GlobalData.fFudgeFactor;
            }
            
            // Calculate unsupported height, H
            Te = MasonrySubs.Instance.fUnbrHeight(WType);
            // call subroutine to search for worst combos- density of grout is maximum
            FindLCforUnReinf(Te, t, iExitCode, WType);// call subroutine to search for worst combos
            // create stress levels at x* inches (in terms of # of cell spacings)
            MasonrySubs.Instance.EffectWidth(ref Temp, 500.0f);
            // Determine the maximum number of grout level layouts
            if (GlobalData.bGroutSolid) // wall is solid grouted
            {
                // Solid grouting has a single layout. Other walls check seven: layout 1 solid,
                // layout 7 no grout, and layouts 2 to 6 grout every i-th cell.
                iMaxNumGroutSpa = 1;
            }
            else // wall has grouted cells
            {
                iMaxNumGroutSpa = 7; 
            }
            int tempIteration = iMaxNumGroutSpa;            
            if (WType == GlobalData.MAIN_WALL) // check the wall in the top and bottom story
            {             
                // These per-layout arrays are sized to iMaxNumGroutSpa and allocated only on the
                // main-wall call. The parapet call writes its column into the same arrays.
                URFbAll = new float[2];
                URFvAll = new float[2];
                GlobalData.URSpa = new string[tempIteration];
                GlobalData.Designfa = new float[tempIteration, 2];
                GlobalData.Designfb = new float[tempIteration, 2];
                GlobalData.Designfv = new float[tempIteration, 2];
                Designft = new float[tempIteration, 2];
                CSI = new float[tempIteration, 2];
                sStressChk = new string[tempIteration, 2];

                i = 1;              
                for (i = 1; i <= iMaxNumGroutSpa; i++)
                {
                    // Labels are Solid first, None last, and in between the spacing i *
                    // fCellSpacing * Unit.Inc rounded to a whole number. With fCellSpacing 8,
                    // layout 3 shows 24 times Unit.Inc. English units put a space before the unit
                    // string; the other unit systems don't.
                    if (i == 1)
                    {
                        GlobalData.URSpa[i - 1] = "Solid  ";
                    }
                    else if (i == iMaxNumGroutSpa)
                    {
                        GlobalData.URSpa[i - 1] = "None   ";
                    }
                    else
                    {
                        GlobalData.sTemp = string.Format("{0:#0}", i * GlobalData.fCellSpacing * GlobalData.Unit.Inc);                     
                        if (GlobalData.UnitsType == GlobalData.English)
                        {
                            GlobalData.URSpa[i - 1] = GlobalData.sTemp + " " + GlobalData.Unit.IncStr;
                        }
                        else
                        {
                            GlobalData.URSpa[i - 1] = GlobalData.sTemp + GlobalData.Unit.IncStr;
                        }
                    }                 
                }
            }
            // Calculate allowable stresses
            iTemp = GlobalData.iDesignLoadComb[WType - 1];
            // The starting allowables follow the combination FindLCforUnReinf chose: combination 1
            // uses the base values, and any later one multiplies by fStressIncr. Shear uses its
            // own governing combination, iShrLoadComb.
            if (iTemp == 1)
            {
                URFbAll[WType - 1] = GlobalData.Wall.fb;
            }
            else
            {
                URFbAll[WType - 1] = GlobalData.Wall.fb * GlobalData.fStressIncr;
            }
            int iTemp2 = GlobalData.iShrLoadComb[WType - 1];
            if (iTemp2 == 1)
            {
                URFvAll[WType - 1] = GlobalData.Wall.Fv;
            }
            else
            {
                URFvAll[WType - 1] = GlobalData.Wall.Fv * GlobalData.fStressIncr;
            }           
            // Program calculates values at 0%, 25% , 50% , .... , 100% grout infill
            // determine effective width, bw
            bwWidth = 0;
            bfWidth = GlobalData.fWallWidth;
            Imin = MasonrySubs.Instance.MomInertia(bwWidth, bfWidth, t);
            i = 1;
            for (i = 1; i <= iMaxNumGroutSpa; i++)
            {
                if (i < iMaxNumGroutSpa)
                {
                    // Layouts 1 to 6 use a spacing of i * fCellSpacing. The no-grout layout uses
                    // Temp from EffectWidth, and its web width is then forced to zero so that only
                    // the face shells remain.
                    fGroutSpacing = i * GlobalData.fCellSpacing;
                }
                else
                {
                    fGroutSpacing = Temp; //'For no grout, use arbitrary spacing
                }
                // FlangeWebWidth writes the flange and web widths for this spacing into bfWidth
                // and bwWidth.
                MasonrySubs.Instance.FlangeWebWidth(ref bfWidth, ref bwWidth, Temp, fGroutSpacing);
                if (i == iMaxNumGroutSpa)
                {
                    bwWidth = 0;
                }               
                Ae = MasonrySubs.Instance.NetMasArea(t, bwWidth, bfWidth);
                I = MasonrySubs.Instance.MomInertia(bwWidth, bfWidth, t);
                if (I < Imin)
                {
                    I = Imin;
                }
                // S = 2I/t is the section modulus I/c with c = t/2. For a solid 12 by 7.625 strip,
                // I = 443.3 and S = 116.3.
                S = 2.0f * I / t;
                // FaAllowable returns Fa, and through q the value that divides Ecc in the Pe term
                // below.
                MasonrySubs.Instance.FaAllowable(ref Fa, ref q, Te, I, Ae);
                // Combinations after the first raise Fa, and Ft below, by fStressIncr.
                if (GlobalData.iDesignLoadComb[WType - 1] > 1)
                {
                    Fa = GlobalData.fStressIncr * Fa;
                }
                // FtAllowable receives the layout index and the layout count, so the tensile
                // allowable depends on how much of the wall is grouted.
                fttyp = MasonrySubs.Instance.FtAllowable(i, iMaxNumGroutSpa);              
                if (GlobalData.iDesignLoadComb[WType - 1] > 1)
                {
                    fttyp = GlobalData.fStressIncr * fttyp;
                }
                // Q, Shrbw
                CalcQ(ref Q, ref bSHear, bwWidth, bfWidth, t, fGroutSpacing);                
                // Pe uses the larger of the floor eccentricity and the additional eccentricity.
                if (GlobalData.fFloorEcc > GlobalData.fAddlEcc)
                {
                    Ecc = GlobalData.fFloorEcc;
                }
                else
                {
                    Ecc = GlobalData.fAddlEcc;
                }
                // Pe = 1000 π² Em I (1 - 0.577 Ecc/q)³ / Te². The cubed term is kept in
                // GlobalData.fTemp.
                GlobalData.fTemp = Convert.ToSingle(Math.Pow((1-0.577f*Ecc/q),3));
                Pi = 3.141593f;
                Pe = 1000.0f * Pi * Pi * GlobalData.Wall.Em * I
                * GlobalData.fTemp / Te / Te;
                // Stresses from the design forces: fa = P/Ae, and fb = |M|*12/S, where the 12
                // converts the moment to the length unit of S. ft = fa - fb, and a negative value
                // means net tension. fv = |V|Q/(b I). With M = 500 and S = 116.3, fb = 6000/116.3
                // = 51.6.
                GlobalData.Designfa[i-1, WType - 1] = GlobalData.DesignAxial[WType - 1] / Ae;
                GlobalData.Designfb[i-1, WType - 1] = Math.Abs(GlobalData.DesignMom[WType - 1]) * 12.0f / S; 
                Designft[i - 1, WType - 1] = GlobalData.Designfa[i - 1, WType - 1] - GlobalData.Designfb[i - 1, WType - 1];                 
                GlobalData.Designfv[i - 1, WType - 1] = Math.Abs(GlobalData.DesignShr[WType - 1]) * Q / (bSHear * I); 
                // fbt becomes the governing ratio for the design forces. Example: fa = 20, fb =
                // 50, Ft = 25, Fa = 300 and Fb = 400 give CSI = 0.19 and a tension ratio of (50 -
                // 20)/25 = 1.2, so tension governs.
                CSI[i - 1, WType - 1] = (GlobalData.Designfa[i - 1, WType - 1] / Fa) + (GlobalData.Designfb[i - 1, WType - 1] / URFbAll[WType - 1]); 
                fat = GlobalData.Designfb[i - 1, WType - 1] / fttyp - GlobalData.Designfa[i - 1, WType - 1] / fttyp;
                if (fat > CSI[i - 1, WType - 1])
                {
                    fbt = fat;
                }
                else
                {
                    fbt = CSI[i - 1, WType - 1];
                }
                // Each station of each load combination is compared against fbt. FaAllowable and
                // the base Fb and Ft are fetched fresh on each pass, so the fStressIncr factor for
                // combinations after the first is never applied twice.
                for (ii = 0; ii <= 10; ii++) // check stresses at 11 stations 
                {
                    for (iii = 1; iii <= GlobalData.iLoadComb.Length; iii++) // for each load combination
                    {
                        // Stations use the same Ae and S as the design forces; only the forces and
                        // the allowables change from one pass to the next.
                        fa = GlobalData.LCAxial[ii, iii - 1, WType - 1] / Ae;
                        fb = Math.Abs(GlobalData.LCMom[ii, iii - 1, WType - 1] * 12.0f / S);
                        MasonrySubs.Instance.FaAllowable(ref Fa, ref q, Te, I, Ae); 
                        URFbAll[WType - 1] = GlobalData.Wall.fb;
                        fttyp = MasonrySubs.Instance.FtAllowable(i, iMaxNumGroutSpa);                        
                        if (iii > 1) // not dead + live maximum case
                        {
                            Fa = GlobalData.fStressIncr * Fa;
                            URFbAll[WType - 1] = GlobalData.Wall.fb * GlobalData.fStressIncr;
                            fttyp = GlobalData.fStressIncr * fttyp;
                        }
                        CSItyp = fa / Fa + fb / URFbAll[WType - 1];
                        fat = fb / fttyp - fa / fttyp;
                        if (fat > CSItyp)
                        {
                            fbtfat = fat;
                        }
                        else
                        {
                            fbtfat = CSItyp;
                        }
                        // A worse case overwrites this layout's stresses and also the shared
                        // DesignAxial, DesignMom and iDesignLoadComb, so later layouts start from
                        // the worst forces found so far. Designfv is not touched here and keeps
                        // the value computed from DesignShr.
                        if (fbtfat > fbt) // if stress condition is worse, update the stresses
                        { // based on the current load case
                            GlobalData.Designfa[i - 1, WType - 1] = fa;
                            GlobalData.Designfb[i - 1, WType - 1] = fb; 
                            Designft[i - 1, WType - 1] = fa - fb; 
                            GlobalData.DesignAxial[WType - 1] = GlobalData.LCAxial[ii, iii - 1, WType - 1]; 
                            GlobalData.DesignMom[WType - 1] = GlobalData.LCMom[ii, iii - 1, WType - 1]; 
                            GlobalData.iDesignLoadComb[WType - 1] = iii; 
                            CSI[i - 1, WType - 1] = (GlobalData.Designfa[i - 1, WType - 1] / Fa) + (GlobalData.Designfb[i - 1, WType - 1] / URFbAll[WType - 1]);
                            fat = GlobalData.Designfb[i - 1, WType - 1] / fttyp - GlobalData.Designfa[i - 1, WType - 1] / fttyp;
                            if (fat > CSI[i - 1, WType - 1])
                            {
                                fbt = fat;
                            }
                            else
                            {
                                fbt = CSI[i - 1, WType - 1];
                            }
                        }
                    }
                }
                // Ft and Fb are derived again for the final design combination, because the loop
                // leaves fttyp and URFbAll scaled for whichever combination it checked last.
                fttyp = MasonrySubs.Instance.FtAllowable(i, iMaxNumGroutSpa);
                URFbAll[WType - 1] = GlobalData.Wall.fb;
                if (GlobalData.iDesignLoadComb[WType - 1] > 1)
                {
                    fttyp = GlobalData.fStressIncr * fttyp;
                    URFbAll[WType - 1] = GlobalData.Wall.fb * GlobalData.fStressIncr;
                }
                // The checks run in order, and the first that fails sets the label. First comes
                // net tension beyond Ft (ft at or below -Ft, such as -30 against Ft = 25), then
                // CSI of 1 or more, then shear. The buckling check after them overrides any
                // earlier label.
                if (Designft[i - 1, WType - 1] <= -fttyp)
                {
                    sStressChk[i - 1, WType - 1] = "ft > Ft"; 
                }
                else if (CSI[i - 1, WType - 1] >= 1.0f)
                {                   
                    sStressChk[i - 1, WType - 1] = "CSI > 1"; 
                }
                else if(GlobalData.Designfv[i - 1, WType - 1] >= URFvAll[WType - 1])
                {                    
                    sStressChk[i - 1, WType - 1] = "fv > Fv";
                }
                else  
                {                    
                    sStressChk[i - 1, WType - 1] = "O.K.";
                }               
                // The buckling check compares the axial load at station 10, for the final design
                // combination, with a quarter of this layout's Pe. FormatDetailUnReinf prints
                // station 10 as zero distance from the bottom.
                iii = GlobalData.iDesignLoadComb[WType - 1];
                if (GlobalData.LCAxial[10, iii - 1, WType - 1] > (0.25 * Pe))
                {                    
                    sStressChk[i - 1, WType - 1] = "P>.25Pe";
                }
            }
           
        }

        //Computes the stress levels in a wall under each load combination
        public void LCDesignUnReinf(int iGroutSpa, int WType)
        {                        
            // Recomputes the stresses at all eleven stations of each active load combination for
            // one grout layout (iGroutSpa from 1 to iMaxNumGroutSpa) and wall type. It stores
            // per-station ft, CSI and labels, plus per-combination allowables and Pe, for
            // FormatDetailUnReinf. It reads iMaxNumGroutSpa, so DesignUnReinf must already have
            // run.
            int ii, iii;
            float hh, t, Temp, S, bfWidth, bwWidth, Te;
            int[] tempArr;
            float Q, bSHear;
            float Ecc, Pi, fa, fb, fv;
            Temp = 0.0f;
            Q = 0.0f;
            bSHear = 0.0f;
            // Call subroutine to weed out unused load combinations
            tempArr = new int[GlobalData.iLoadComb.Length + 1];
            AnalysisSubs.Instance.WeedOutLoadComb(ref tempArr, WType);
            if (WType == GlobalData.MAIN_WALL)
            {
                t = GlobalData.fWallThick - GlobalData.fFudgeFactor;
            }
            else
            {
                t = GlobalData.fParapetThick - GlobalData.fFudgeFactor;
            }
            // Calculate unsupported height, Te
            Te = MasonrySubs.Instance.fUnbrHeight(WType);
            // Redim stress arrays appropriately
            LCft = new float[11, 5];
            // The arrays are fixed at eleven stations by five combinations, whatever
            // iLoadComb.Length is, and are reallocated on every call, so only the last layout
            // requested survives.
            LCCSI = new float[11, 5];
            LCStrChk = new string[11, 5];
            LCPe = new float[5];
            GlobalData.LCFaAll = new float[5];
            GlobalData.LCFbAll = new float[5];
            LCFtAll = new float[5];
            GlobalData.LCFvAll = new float[5];
            // Create stress levels at x* inches (in terms of # of cell spacings)
            MasonrySubs.Instance.EffectWidth(ref Temp, 500.0f);
            // program calculates values at 0%, 25% , 50% , .... , 100% grout infill
            // determine effective width, bw, depending on grout spacing for walls with grouted cells
            bwWidth = 0;
            bfWidth = GlobalData.fWallWidth;
            // S here holds the inertia of the section with no grouted web (bw = 0), used only as
            // the lower bound for LCIg.
            S = MasonrySubs.Instance.MomInertia(bwWidth, bfWidth, t);
            // hh first holds this layout's grout spacing. It is reused later for the radius
            // sqrt(I/A).
            if (iGroutSpa < iMaxNumGroutSpa)
            {
                hh = iGroutSpa * GlobalData.fCellSpacing;
            }
            else
            {
                hh = Temp;
            }
            // The flange and web widths go straight into GlobalData.LCbf and LCbw, so
            // FormatDetailUnReinf can print them.
            MasonrySubs.Instance.FlangeWebWidth(ref GlobalData.LCbf, ref GlobalData.LCbw, Temp, hh);
            if (iGroutSpa == iMaxNumGroutSpa) // no grout case
            {
                GlobalData.LCbw = 0.0f;
            }
            // LCAe and LCIg are stored in GlobalData for the detail report. The test below keeps
            // LCIg from dropping below the bare-shell inertia.
            GlobalData.LCAe = MasonrySubs.Instance.NetMasArea(t, GlobalData.LCbw, GlobalData.LCbf);
            GlobalData.LCIg = MasonrySubs.Instance.MomInertia(GlobalData.LCbw, GlobalData.LCbf, t);
            if (GlobalData.LCIg < S)
            {// Lig should never be less than the section unreinforced case
                GlobalData.LCIg = S;
            }
            // LCS = 2*LCIg/t, the section modulus with c = t/2.
            GlobalData.LCS = 2.0f * GlobalData.LCIg / t;
            //Q, Shrbw
            CalcQ(ref Q, ref bSHear, GlobalData.LCbw, GlobalData.LCbf, t, hh);
            // all calc for each load case - kind of backwards, but want to limit number of passes.
            for (ii = 1; ii <= 5; ii++) // check stresses at 5 load levels
            {
                // Combinations whose iLoadComb entry is 0 are skipped, and their columns keep the
                // default zeros and null labels.
                if (GlobalData.iLoadComb[ii-1] != 0)
                {
                    // Read into an array specifying the load intensity factors
                    switch (ii)
                    {
                        // Combination 1 uses the base Fb and Fv; every other combination
                        // multiplies them by fStressIncr.
                        case 1:
                            // dead + live 
                            GlobalData.LCFbAll[ii - 1] = GlobalData.Wall.fb;
                            GlobalData.LCFvAll[ii - 1] = GlobalData.Wall.Fv;
                            break;
                        default:                            
                            GlobalData.LCFbAll[ii - 1] = GlobalData.fStressIncr * GlobalData.Wall.fb;
                            GlobalData.LCFvAll[ii - 1] = GlobalData.fStressIncr * GlobalData.Wall.Fv;
                            break;
                    }                    
                    if (GlobalData.fFloorEcc > GlobalData.fAddlEcc)
                    {
                        Ecc = GlobalData.fFloorEcc;
                    }
                    else
                    {
                        Ecc = GlobalData.fAddlEcc;
                    }
                    
                    // assume pinned ends - buckling control. did not see how to apply end rotation
                    hh = Convert.ToSingle(Math.Sqrt((GlobalData.LCIg/GlobalData.LCAe)));
                    GlobalData.fTemp = Convert.ToSingle(Math.Pow((1.0f - 0.577f * Ecc / hh), 3.0f)); 
                    Pi = 3.141593f;
                    LCPe[ii-1] = 1000.0f * Pi * Pi * GlobalData.Wall.Em * 
                    GlobalData.LCIg * GlobalData.fTemp / Te / Te;                    
                    // A large eccentricity makes the cubed term negative. Pe is then set to 0, so
                    // any positive axial load at a station trips the P>.25Pe check.
                    if (LCPe[ii-1] < 0) 
                    {
                        LCPe[ii-1] = 0.0f; // this catches the funky problem
                    }                    
                    // For Ft, solid grouting uses Ft2 and no grout uses Ft1. Partial layouts use
                    // Ft1 + (Ft2 - Ft1)/iGroutSpa: with Ft1 = 25 and Ft2 = 40, layout 3 gives 30
                    // and layout 1 gives 40.
                    if(GlobalData.bGroutSolid)
                    {                        
                        LCFtAll[ii-1] = GlobalData.Wall.Ft2; 
                    }
                    else if(iGroutSpa == iMaxNumGroutSpa)
                    {                        
                        LCFtAll[ii-1] = GlobalData.Wall.Ft1; 
                    }
                    else
                    {                        
                        LCFtAll[ii-1] = GlobalData.Wall.Ft1 + (GlobalData.Wall.Ft2 - GlobalData.Wall.Ft1)/iGroutSpa; 
                    }
                    if (ii > 1)
                    {                        
                        LCFtAll[ii-1] = GlobalData.fStressIncr * LCFtAll[ii-1];
                    }                    
                    // Now calculate allowable albe at the current grout
                    MasonrySubs.Instance.FaAllowable(ref GlobalData.LCFaAll[ii-1], ref LCRadOfGy, Te, GlobalData.LCIg, GlobalData.LCAe);
                    LCHbyR = Te / LCRadOfGy;                    
                    if (ii > 1)
                    {                         
                        GlobalData.LCFaAll[ii-1] = GlobalData.fStressIncr * GlobalData.LCFaAll[ii-1];
                    }                    
                    // Each station uses fa = P/Ae, fb = |M|*12/S and fv = |V|Q/(b I), with Q and
                    // the shear width from CalcQ. The checks then run in the same order as in
                    // DesignUnReinf.
                    for (iii = 0; iii <= 10; iii++) // check stresses at 11 stations 
                    {
                        // Calculate resultant stresses from the current load case on a per 1 foot basis
                        fa = GlobalData.LCAxial[iii , ii-1, WType-1] / GlobalData.LCAe; 
                        fb = Math.Abs(GlobalData.LCMom[iii , ii - 1, WType - 1] ) * 12.0f/ GlobalData.LCS; 
                        fv = Math.Abs(GlobalData.LCShr[iii , ii-1, WType-1]) * Q / (bSHear * GlobalData.LCIg);                        
                        // ft = fa - fb, which is negative under net tension.
                        LCft[iii , ii-1] = fa - fb; 
                        LCCSI[iii , ii-1] = fa / GlobalData.LCFaAll[ii-1] + fb / GlobalData.LCFbAll[ii-1];
                        if (LCft[iii, ii - 1] <= -LCFtAll[ii - 1]) // tension failure
                        {                            
                            LCStrChk[iii , ii-1] = "ft > Ft"; 
                        }
                        else if (LCCSI[iii , ii-1] >= 1.0)
                        {                            
                            LCStrChk[iii , ii-1] = "CSI > 1"; 
                        }
                        else if (fv >= GlobalData.LCFvAll[ii-1])
                        {                            
                            LCStrChk[iii , ii-1] = "fv > Fv"; 
                        }
                        else
                        { 
                            LCStrChk[iii , ii-1] = "O.K.";
                        }
                        // Here the buckling test uses each station's own axial load against this
                        // combination's Pe.
                        if (GlobalData.LCAxial[iii, ii - 1, WType - 1] > (0.25 * LCPe[ii - 1]))
                        {                           
                            LCStrChk[iii, ii - 1] = "P>.25Pe";
                        }                           
                    }
                }
            }
            // Write back the load combinations back to the variable (in case part of the 1D array was cut off)
            for (iii = 0; iii <= Information.UBound(GlobalData.iLoadComb, 1); iii++)
            {                
                // UBound of dimension 1 is the last index of iLoadComb, so every entry is restored
                // from tempArr shifted by one.
                GlobalData.iLoadComb[iii] = tempArr[iii + 1];
            }
            tempArr = null;
        }        
        // Search through all of the load combinations for
        // the maximum and minimum axial loads and moments => for unreinforced wall
        private void FindLCforUnReinf(float H, float t, int iExitCode, int WType)
        {
            // Screens the five load combinations on the solid section. It picks the design moment,
            // axial load and combination, and separately the design shear, and writes them into
            // the shared Design arrays for DesignUnReinf. The candidates are the max and min
            // axial/moment pairs, the net tension at each station, and the combined and tension
            // ratios at station 10. The largest governing ratio wins.
            float Sx;
            float Ae;
            float Ig;
            float Fa;
            float rg;
            int ii, iii;
            float max;
            float Fb;
            float Ft;
            float Fv;
            float S;
            float fa, fb;
            float CombRatio;
            float TensRatio;
            float GovRatio;
            float ShrMax;
            float ChkBnd;

            // Ig is the moment of inertia of the solid rectangle, b*t^3/12. For b = 12 and
            // t = 7.625 that is 443.3.
            Ig = GlobalData.fWallWidth * t * t * t / 12.0f;
            Sx = 2.0f * Ig / t;
            // Ae is the solid net area t*b (91.5 for the example above), the divisor for fa and
            // the area argument to FaAllowable.
            Ae = t * GlobalData.fWallWidth;
            // Combination 1 is the default. If no candidate ratio exceeds 0, the design forces
            // keep the zeros DesignUnReinf allocated and this stays 1.
            GlobalData.iDesignLoadComb[WType - 1] = 1;
            ShrMax = 0.0f;
            max = 0.0f;
            Fa = 0.0f;
            rg = 0.0f;
            for (ii = 1; ii <= 5; ii++) // check stresses at five load levels
            {                
                // Fa is fetched on every iteration, so the fStressIncr scaling for combinations 2
                // to 5 applies only once. Ft is based on Ft1 for every combination.
                MasonrySubs.Instance.FaAllowable(ref Fa, ref rg, H, Ig, Ae);
                switch (ii)
                {
                    case 1:
                        Fb = GlobalData.Wall.fb; // dead + live
                        Fv = GlobalData.Wall.Fv;
                        Ft = GlobalData.Wall.Ft1;
                        break;
                    default:
                        Fa = GlobalData.fStressIncr * Fa;
                        Fb = GlobalData.fStressIncr * GlobalData.Wall.fb;
                        Fv = GlobalData.fStressIncr * GlobalData.Wall.Fv;
                        Ft = GlobalData.fStressIncr * GlobalData.Wall.Ft1;
                        break;
                }
                // Every candidate uses the solid Ae and Sx. For t = 7.625 and a width of 12, Sx =
                // 2*443.3/7.625 = 116.3.
                fa = GlobalData.MaxAxial[ii - 1, WType - 1] / Ae; 
                fb = Math.Abs(GlobalData.MaxMom[ii - 1, WType - 1] * 12.0f / Sx);
                // The governing ratio is the larger of the interaction sum and the tension ratio
                // (fb - fa)/Ft. With fa = 20, fb = 50 and Ft = 25, the tension ratio of 1.2 beats
                // a combined ratio of about 0.19.
                CombRatio = (fa / Fa + (fb / Fb)); 
                TensRatio = fb / Ft - fa / Ft;
                if (TensRatio > CombRatio)
                {
                    GovRatio = TensRatio;
                }
                else
                {
                    GovRatio = CombRatio;
                }
                if (GovRatio > max)
                {
                    max = GovRatio;
                    GlobalData.DesignMom[WType - 1] = GlobalData.MaxMom[ii - 1, WType - 1];
                    GlobalData.DesignAxial[WType - 1] = GlobalData.MaxAxial[ii - 1, WType - 1];
                    GlobalData.iDesignLoadComb[WType - 1] = ii;
                }
                fa = GlobalData.MinAxial[ii - 1 , WType - 1] / Ae;
                fb = Math.Abs(GlobalData.MinMom[ii - 1, WType - 1] * 12.0f / Sx);
                CombRatio = fa / Fa + (fb / Fb);
                TensRatio = fb / Ft - fa / Ft;
                if (TensRatio > CombRatio)
                {
                    GovRatio = TensRatio;
                }
                else
                {
                    GovRatio = CombRatio;
                }
                if (GovRatio > max)
                {
                    max = GovRatio;
                    GlobalData.DesignMom[WType - 1] = GlobalData.MinMom[ii - 1, WType - 1];
                    GlobalData.DesignAxial[WType - 1] = GlobalData.MinAxial[ii - 1, WType - 1];
                    GlobalData.iDesignLoadComb[WType - 1] = ii;
                }  
                // At each station only net tension counts: the ratio is |fa - fb|/Ft when fb
                // exceeds fa, and 0 otherwise. fa = 10, fb = 40 and Ft = 25 give 1.2.
                for (iii = 0; iii <= 10; iii++) // check stresses at 11 stations
                {
                    fa = GlobalData.LCAxial[iii , ii-1, WType-1] / Ae; 
                    fb = Math.Abs(GlobalData.LCMom[iii , ii-1, WType-1]) * 12.0f / Sx;
                    ChkBnd = fa - fb;
                    if (ChkBnd < 0)
                    {
                        GovRatio = Math.Abs(ChkBnd / Ft);
                    }
                    else
                    {
                        GovRatio = 0.0f;
                    }
                    if (GovRatio > max)
                    {
                        max = GovRatio;
                        GlobalData.DesignMom[WType - 1] = GlobalData.LCMom[iii , ii-1, WType-1];
                        GlobalData.DesignAxial[WType - 1] = GlobalData.LCAxial[iii , ii-1, WType-1];
                        GlobalData.iDesignLoadComb[WType - 1] = ii;
                    }
                }
                // Station 10 is also scored with the full combined and tension ratios, as the
                // max/min pairs are.
                fa = GlobalData.LCAxial[ 10 , ii - 1 , WType - 1] / Ae;
                fb = Math.Abs(GlobalData.LCMom[10 , ii-1, WType-1]) * 12.0f / Sx;
                CombRatio = (fa / Fa) + (fb / Fb); 
                TensRatio = fb / Ft - fa / Ft;
                if (TensRatio > CombRatio)
                {
                    GovRatio = TensRatio;
                }
                else
                {
                    GovRatio = CombRatio;
                }
                if (GovRatio > max)
                {
                    max = GovRatio;
                    GlobalData.DesignMom[WType - 1] = GlobalData.LCMom[10, ii-1, WType-1];
                    GlobalData.DesignAxial[WType - 1] = GlobalData.LCAxial[10, ii-1, WType-1];
                    GlobalData.iDesignLoadComb[WType - 1] = ii;
                }
                // Shear is ranked on its own, by |V|/Fv. ShrMax starts at 0 and the test uses <=,
                // so with a positive Fv the first combination always sets the design shear, and a
                // later equal one replaces it.
                S = Math.Abs(GlobalData.MaxShr[ii - 1 , WType-1]) / Fv; 
                if (ShrMax <= S)
                {
                    ShrMax = S;
                    GlobalData.DesignShr[WType - 1] = GlobalData.MaxShr[ii - 1, WType - 1];
                    GlobalData.iShrLoadComb[WType - 1] = ii;
                }
            }
        }
        // This routine formats the results into the appropriate strings
        public void FormatSummaryUnReinf(int WType, ref string[,] Reslt1, ref string[,] Reslt1Text, ref string[,] Reslt2, ref string[,] Reslt2Text)
        {
            // Fills the summary grids from DesignUnReinf's results. Reslt1 and Reslt1Text hold
            // paired value and label cells for geometry, design forces and allowables. Reslt2Text
            // holds the grout-spacing labels and column headings, and Reslt2 holds one row per
            // grout layout. The caller must allocate grids large enough, as PrintUnReinf does.
            int i;
            string sDesignLCLoadInten = string.Empty;
            string sDesignLCfvStr = string.Empty;
            float fTempDesignFt1, fTempDesignFt2;
            bool tempBool;
            tempBool = false; // do not pring load comb secondary                       
            // LoadCombLabels supplies the combination name and the stress-increase text. The
            // second output goes to GlobalData.sDesignfbStr, which the Fb label and both Ft labels
            // reuse.
            MasonrySubs.Instance.LoadCombLabels(GlobalData.iDesignLoadComb[WType - 1], GlobalData.fStressIncr, ref sDesignLCLoadInten, ref GlobalData.sDesignfbStr, tempBool);
           
            // Ft1 is shown as the no-grout value and Ft2 as the solid value. Both are scaled by
            // fStressIncr when the design combination is after the first.
            fTempDesignFt1 = GlobalData.Wall.Ft1; 
            fTempDesignFt2 = GlobalData.Wall.Ft2;
            if (GlobalData.iDesignLoadComb[WType - 1] > 1)
            {
                fTempDesignFt1 = GlobalData.fStressIncr * fTempDesignFt1;
                fTempDesignFt2 = GlobalData.fStressIncr * fTempDesignFt2;
            }
            MasonrySubs.Instance.LoadCombLabels(GlobalData.iShrLoadComb[WType - 1], GlobalData.fStressIncr, ref sDesignLCfvStr, ref GlobalData.sDesignFvStr, tempBool);
            // The main-wall and parapet branches differ only in which height, thickness and c.g.
            // values fill rows 0 to 2.
            if (WType == GlobalData.MAIN_WALL)
            {
                Reslt1[0, 0] = GlobalData._MWallDocument.Format3(GlobalData.fWallHt * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt);
                Reslt1Text[0, 0] = "Wall Height";
                Reslt1Text[0, 1] = GlobalData.Unit.FtStr;
                
                Reslt1[1, 0] = GlobalData._MWallDocument.Format3(GlobalData.fWallThick * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
                Reslt1Text[1, 0] = "Wall Thickness";
                Reslt1Text[1, 1] = GlobalData.Unit.IncStr;
                Reslt1[2, 0] = GlobalData._MWallDocument.Format3(GlobalData.fWallCgs * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
                Reslt1Text[2, 0] = "Wall c.g. Steel";

                Reslt1Text[2, 1] = GlobalData.Unit.IncStr;
            }
            else
            {
                Reslt1[0, 0] = GlobalData._MWallDocument.Format3(GlobalData.fParapetHt * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt);
                Reslt1Text[0, 0] = "Parapet Height";
                Reslt1Text[0, 1] = GlobalData.Unit.FtStr;
                
                Reslt1[1, 0] = GlobalData._MWallDocument.Format3(GlobalData.fParapetThick * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
                Reslt1Text[1, 0] = "Parapet Thickness";
                Reslt1Text[1, 1] = GlobalData.Unit.IncStr;
                Reslt1[2, 0] = GlobalData._MWallDocument.Format3(GlobalData.fParapetCgs * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
                Reslt1Text[2, 0] = "Parapet c.g. Steel";
                Reslt1Text[2, 1] = GlobalData.Unit.IncStr;
            }
            Reslt1[0, 1] = GlobalData._MWallDocument.Format3(GlobalData.fWallWidth * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
            Reslt1Text[0, 2] = "Design Strip Width";
            Reslt1Text[0, 3] = GlobalData.Unit.IncStr;
            
            Reslt1Text[1, 2] = "Material Type";
            // Any other material string leaves both cells unset.
            switch (GlobalData.sMaterial)
            {
                case "CMU":
                    Reslt1[1, 1] = "Conc. Masonry Unit";
                    Reslt1Text[1, 3] = "Conc. Masonry Unit";
                    break;
                case "Clay":
                    Reslt1[1, 1] = "Clay Masonry Unit";
                    Reslt1Text[1, 3] = "Clay Masonry Unit";
                    break;
                case "Brick":
                    Reslt1[1, 1] = "Two Wythe Brick";
                    Reslt1Text[1, 3] = "Two Wythe Brick";
                    break;
            }
            
            Reslt1Text[2, 2] = "Design Method";
            // Only the non-ACI branch fills Reslt1Text[2, 3].
            if (GlobalData.sDesign == "ACI")
            {
                Reslt1[2, 1] = "ACI 99 ";
            }
            else
            {
                Reslt1[2, 1] = "IBC 2000 ";
                Reslt1Text[2, 3] = "Working Stress "; 
            }           
            Reslt1[3, 0] = GlobalData._MWallDocument.Format3(GlobalData.Fp[WType - 1] * GlobalData.Unit.PlfF, GlobalData.Unit.PlfFFmt);
            Reslt1Text[3, 0] = "Seismic Force,|Fp";
            Reslt1Text[3, 1] = GlobalData.Unit.PlfFStr;
           
            Reslt1[3, 1] = GlobalData._MWallDocument.Format3(GlobalData.DesignMom[WType - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt);
            Reslt1Text[3, 2] = "Design Moment,|Ms";

            Reslt1Text[3, 3] = GlobalData.Unit.FtLbStr;
            // URFbAll holds the value DesignUnReinf left after processing its last layout.
            Reslt1[4, 0] = GlobalData._MWallDocument.Format3(URFbAll[WType - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
            Reslt1Text[4, 0] = "Adj. Fb =  " + GlobalData.sDesignfbStr + " * Fb";

            Reslt1Text[4, 1] = GlobalData.Unit.PsiStr;
            Reslt1[4, 1] = GlobalData._MWallDocument.Format3(GlobalData.DesignAxial[WType - 1] * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt);
            Reslt1Text[4, 2] = "Axial Load,|Ps";

            Reslt1Text[4, 3] = GlobalData.Unit.LbfStr;
            Reslt1[5, 0] = GlobalData._MWallDocument.Format3(URFvAll[WType - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
            Reslt1Text[5, 0] = "Adj. Fv =  " + GlobalData.sDesignFvStr + " * Fv";
            Reslt1Text[5, 1] = GlobalData.Unit.PsiStr;
            Reslt1[5, 1] = sDesignLCLoadInten;
            Reslt1Text[5, 2] = "Load Combination";
            Reslt1Text[5, 3] = Reslt1[5, 1];
            
            Reslt1[7, 0] = GlobalData._MWallDocument.Format3(fTempDesignFt1 * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
            Reslt1Text[7, 0] = "No Grout Ft = " + GlobalData.sDesignfbStr + " * Ft";
            Reslt1Text[7, 1] = GlobalData.Unit.PsiStr;
            Reslt1[7, 1] = GlobalData._MWallDocument.Format3(Math.Abs(GlobalData.DesignShr[WType - 1]) * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt);
            Reslt1Text[7, 2] = "Max. Shear,|Vs";
            Reslt1Text[7, 3] = GlobalData.Unit.LbfStr;
            Reslt1[8, 0] = GlobalData._MWallDocument.Format3(fTempDesignFt2 * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
            Reslt1Text[8, 0] = "Solid Ft        = " + GlobalData.sDesignfbStr + " * Ft";
            Reslt1Text[8, 1] = GlobalData.Unit.PsiStr;
            Reslt1[8, 1] = sDesignLCfvStr;
            Reslt1Text[8, 2] = "Load Combination";
            Reslt1Text[8, 3] = Reslt1[8, 1];
            
            // Row 1 of Reslt2Text, columns 1 to iMaxNumGroutSpa, takes the spacing labels. Row 0
            // takes the headings, with \r splitting each heading over two lines.
            for (i = 1;i <= iMaxNumGroutSpa; i++)
            {
                Reslt2Text[1, i] = GlobalData.URSpa[i-1];             
            }
            Reslt2Text[0, 0] = "Grout\rSpacing";

            Reslt2Text[0, 1] = "  fa, " + GlobalData.Unit.PsiStr + "\r(Ps / Ae)";
            Reslt2Text[0, 2] = "  fb, " + GlobalData.Unit.PsiStr + "\r(Ms * 12 / S)";            
            Reslt2Text[0, 3] = "  fv, " + GlobalData.Unit.PsiStr + "\r(Vs*Q / I*b)";
            Reslt2Text[0, 4] = "  ft, " + GlobalData.Unit.PsiStr + "\r(fa - fb)";
            Reslt2Text[0, 5] = "Comb. Stress\r(fa/Fa+fb/Fb)";
            Reslt2Text[0, 6] = "Pass / Fail";           
            // Each layout row gets fa, fb, fv and ft in display stress units, CSI to three
            // decimals, and the pass/fail label. Each cell is padded with trailing spaces that
            // PrintUnReinf trims.
            for (i = 0;i <= iMaxNumGroutSpa - 1; i++)
            {
                Reslt2[i,0] = GlobalData._MWallDocument.Format3(GlobalData.Designfa[i, WType - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt) + "      ";
                Reslt2[i,1] = GlobalData._MWallDocument.Format3(GlobalData.Designfb[i, WType - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt) + "      ";
                Reslt2[i,2] = GlobalData._MWallDocument.Format3(GlobalData.Designfv[i, WType - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt) + "      ";
                Reslt2[i,3] = GlobalData._MWallDocument.Format3(Designft[i,WType - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt) + "      ";
                Reslt2[i,4] = GlobalData._MWallDocument.Format3(CSI[i,WType - 1], "##0.000") + "      ";
                Reslt2[i,5] = sStressChk[i, WType - 1] + "      ";
            }           
        }
         // This routine formats the details sheet results into the appropriate strings
        public void FormatDetailUnReinf(int WType, int iLoadCase, ref string[,] LCReslt1, ref string[,] LCReslt1Text, ref string[,] LCReslt2, ref string[,] LCReslt2Text)
        {
            // Fills the detail grids for one load combination (iLoadCase 1 to 5) from the arrays
            // LCDesignUnReinf left, so that method must have run for the same layout and wall
            // type. LCReslt1 gets one row per station; LCReslt2 gets the section properties, Pe
            // and the adjusted allowables.
            int i;
            int iLC;
            float tempHeight, tempHt;
            bool tempBool;   
            iLC = iLoadCase;
            tempBool = false;
           
            // Sets GlobalData.sLCName for the printed heading and sLCStressIncr for the allowable
            // labels below.
            MasonrySubs.Instance.LoadCombLabels(iLoadCase, GlobalData.fStressIncr,ref GlobalData.sLCName, ref GlobalData.sLCStressIncr, tempBool);
            
            // Row 1 of LCReslt1Text numbers the stations 0 to 10 in columns 1 to 11.
            for (i = 1;i <= 11; i++)
            {
                LCReslt1Text[1, i] = Convert.ToString(i - 1);
            }
            LCReslt1Text[0, 0] = "No.";
            LCReslt1Text[0, 1] = "Dist. From\rBot. (" + GlobalData.Unit.FtStr + ")";
            LCReslt1Text[0, 2] = "Moment\r(" + GlobalData.Unit.FtLbStr + ")";
            LCReslt1Text[0, 3] = "Axial\r(" + GlobalData.Unit.LbfStr + ")";
            LCReslt1Text[0, 4] = "Shear\r(" + GlobalData.Unit.LbfStr + ")";
            
            LCReslt1Text[0, 5] = "  ft, " + GlobalData.Unit.PsiStr + "\r(fa - fb)";
            LCReslt1Text[0, 6] = "Comb. Stress\r(fa/Fa+fb/Fb)";
            LCReslt1Text[0, 7] = "Pass /\rFail";

            tempHeight = 0.0f;
            // The distance printed for station i is the height minus i tenths of the height, so
            // station 0 is at the top and station 10 at the bottom. For a height of 12 the values
            // run 12, 10.8, ..., 0.
            for (i = 0;i <= 10; i++)
            {
                if (WType == GlobalData.MAIN_WALL) // WALL MAIN WALL
                {
                    tempHt = GlobalData.fWallHt;
                }
                else // My it is a parapet
                {
                    tempHt = GlobalData.fParapetHt;
                }
                LCReslt1[i, 0] = GlobalData._MWallDocument.Format3(Math.Abs(tempHt - tempHeight) * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt) + "    "; 
                LCReslt1[i, 1] = GlobalData._MWallDocument.Format3(GlobalData.LCMom[i, iLC - 1, WType - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt) + "    "; 
                LCReslt1[i, 2] = GlobalData._MWallDocument.Format3(GlobalData.LCAxial[i, iLC - 1, WType - 1] * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt) + "    "; 
                LCReslt1[i, 3] = GlobalData._MWallDocument.Format3(GlobalData.LCShr[i, iLC - 1, WType - 1] * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt) + "    ";  
                LCReslt1[i, 4] = GlobalData._MWallDocument.Format3(LCft[i, iLC - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt) + "    "; 
                LCReslt1[i, 5] = GlobalData._MWallDocument.Format3(LCCSI[i, iLC - 1], "##0.000") + "    "; 
                LCReslt1[i, 6] = LCStrChk[i, iLC - 1] + "    ";
                tempHeight = tempHeight + tempHt / 10;
            }          
            LCReslt2[1, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCbf * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);  
            LCReslt2Text[1, 0] = "Effective Width,|b";
            LCReslt2Text[1, 1] = GlobalData.Unit.IncStr;
            LCReslt2[2, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCbw * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
            LCReslt2Text[2, 0] = "Effect. Core Width,|b'";
            LCReslt2Text[2, 1] = GlobalData.Unit.IncStr;
            LCReslt2[3, 0] = GlobalData._MWallDocument.Format3(GlobalData.fWallCgs * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
            LCReslt2Text[3, 0] = "Depth to c.g. steel,|d";
            LCReslt2Text[3, 1] = GlobalData.Unit.IncStr;
            // Area and inertia are scaled by the square and the fourth power of Unit.Inc.
            // Non-English units print inertia and section modulus in exponent form.
            LCReslt2[4, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCAe * Math.Pow(GlobalData.Unit.Inc,2.0f), GlobalData.Unit.IncFmt);
            LCReslt2Text[4, 0] = "Solid Masonry Area,|Ae";
            LCReslt2Text[4, 1] = GlobalData.Unit.IncStr + "^2";
            if (GlobalData.UnitsType == GlobalData.English) 
            {                
                LCReslt2[5, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCIg * Math.Pow(GlobalData.Unit.Inc, 4.0f), GlobalData.Unit.IncFmt);
            }
            else
            {
                LCReslt2[5, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCIg * Math.Pow(GlobalData.Unit.Inc, 4.0f), "0.00 E-00");
            }
            LCReslt2Text[5, 0] = "Moment of Inertia,|Ig";
            LCReslt2Text[5, 1] = GlobalData.Unit.IncStr + "^4";
            if (GlobalData.UnitsType == GlobalData.English)
            {
                LCReslt2[6, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCS * Math.Pow(GlobalData.Unit.Inc, 3.0f), GlobalData.Unit.IncFmt);
            }
            else
            {
                LCReslt2[6, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCS * Math.Pow(GlobalData.Unit.Inc, 3.0f), "0.00 E-00");
            }
            LCReslt2Text[6, 0] = "Section Modulus,|S";
            LCReslt2Text[6, 1] = GlobalData.Unit.IncStr + "^3";
            // Pe and the allowables come from column iLC, so they carry that combination's
            // fStressIncr scaling.
            LCReslt2[1, 1] = GlobalData._MWallDocument.Format3(LCPe[iLC - 1] * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt);
            LCReslt2Text[1, 2] = "Buckling Load,|Pe";
            LCReslt2Text[1, 3] = GlobalData.Unit.LbfStr;
            LCReslt2[3, 1] = GlobalData._MWallDocument.Format3(GlobalData.LCFaAll[iLC - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
            LCReslt2Text[3, 2] = "Adj. Fa =  " + GlobalData.sLCStressIncr + " * Fa";
            LCReslt2Text[3, 3] = GlobalData.Unit.PsiStr;
            LCReslt2[4, 1] = GlobalData._MWallDocument.Format3(GlobalData.LCFbAll[iLC - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
            LCReslt2Text[4, 2] = "Adj. Fb =  " + GlobalData.sLCStressIncr + " * Fb";
            LCReslt2Text[4, 3] = GlobalData.Unit.PsiStr;
            LCReslt2[5, 1] = GlobalData._MWallDocument.Format3(LCFtAll[iLC - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
            LCReslt2Text[5, 2] = "Adj. Ft  =  " + GlobalData.sLCStressIncr + " * Ft";
            LCReslt2Text[5, 3] = GlobalData.Unit.PsiStr;
            LCReslt2[6, 1] = GlobalData._MWallDocument.Format3(GlobalData.LCFvAll[iLC - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
            LCReslt2Text[6, 2] = "Adj. Fv =  " + GlobalData.sLCStressIncr + " * Fv";
            LCReslt2Text[6, 3] = GlobalData.Unit.PsiStr;
            
        }
        // Make a simplified report
        public void PrintUnReinf(int WType, int iGroutSpa, bool[] Pr)
        {                 
            // Prints the report for one wall type and grout layout iGroutSpa (1-based into URSpa).
            // It prints a summary when the matching summary flag is set and per-combination
            // details when the detail flag is set. It needs DesignUnReinf's results. It allocates
            // and later clears the GlobalData result grids, and it restores iLoadComb from its
            // copy at the end.
            float H, t;
            string sWallDesign, sPerStrip, sMinVertStl = "", sMinHorizStl = "", sMaxHorizSpac = "", sMinHorizStl2 = "", SlNoStr, SlSolidStr, sNote = "";
            string szTemp, szTemp2;
            string sAllFv, sIncrFv, sIncrFb, sAllFb, sAllFt, sIncrFt;
            string sTemp;         
            int j, ii;
            try
            {
                sWallDesign = "Grouted Cells @ " + GlobalData.URSpa[iGroutSpa - 1] + " o.c.";
                // vertical load intensity is not considered in fv, fb, and Fv, Fb                                         
                int[] iLoadCopy;
                iLoadCopy = new int[GlobalData.iLoadComb.Length + 1];
                // iLoadCopy is passed to WeedOutLoadComb, and its entries 1..n are written back
                // into iLoadComb after printing.
                AnalysisSubs.Instance.WeedOutLoadComb(ref iLoadCopy, WType); // weed out unused load comb
                // Calculate unsupported height, H               
                H = MasonrySubs.Instance.fUnbrHeight(WType);
                if (WType == GlobalData.MAIN_WALL)
                {
                    t = GlobalData.fWallThick - GlobalData.fFudgeFactor;
                }
                else
                {
                    t = GlobalData.fParapetThick - GlobalData.fFudgeFactor;
                }
                sAllFv = GlobalData._MWallDocument.Format3(GlobalData.Wall.Fv * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
                sAllFb = GlobalData._MWallDocument.Format3(GlobalData.Wall.fb * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
                sAllFt = GlobalData._MWallDocument.Format3(GlobalData.Wall.Ft1 * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
                // When fStressIncr exceeds 1.01, the wind/seismic allowables are printed with a
                // fixed 4/3 multiplier. Otherwise they repeat the base values.
                if (GlobalData.fStressIncr > 1.01)
                { 
                    sIncrFv = GlobalData._MWallDocument.Format3(4.0f * GlobalData.Wall.Fv / 3.0f * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
                    sIncrFb = GlobalData._MWallDocument.Format3(4.0f * GlobalData.Wall.fb / 3.0f * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
                    sIncrFt = GlobalData._MWallDocument.Format3(4.0f * GlobalData.Wall.Ft1 / 3.0f * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
                }
                else
                {
                    sIncrFv = sAllFv;
                    sIncrFb = sAllFb;
                    sIncrFt = sAllFt; 
                }
                GlobalData.sTemp = GlobalData._MWallDocument.Format3(GlobalData.fWallWidth * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt).TrimStart();
                // sPerStrip is the " / <strip width><unit>" suffix marking per-strip values.
                sPerStrip = " / " + GlobalData.sTemp + GlobalData.Unit.IncStr; 
                // bReinfWall is cleared, and MinSteel receives that false flag. MinSteel fills the
                // four steel strings and sNote that the summary prints.
                GlobalData.bReinfWall = false;               
                AnalysisSubs.Instance.MinSteel(ref sMinVertStl, ref sMinHorizStl, ref sMinHorizStl2, ref sMaxHorizSpac, ref sNote, GlobalData.bReinfWall);
                // The column headings differ only in unit names. The fv column label is held in
                // GlobalData.sTemp before it is spliced into the heading.
                if (GlobalData.UnitsType == GlobalData.MetricMKS) // Metric Units
                {
                    GlobalData.sTemp = "(VQ/Ib)"; 
                    SlSolidStr = " Grout   fa, Kg/cm² fb, Kg/cm²   fv, Kg/cm²  ft, Kg/cm² Comb. Stress"; 
                    sTemp = "Spacing   (P/Ae)     (M*12/S)     " + GlobalData.sTemp + "    (fa-fb)   (fa/Fa+fb/Fb)"; 
                    SlNoStr = "No.  Dist From    Mom.     Axial     Shear  ft, Kg/cm²  Comb. Stress"; 
                    szTemp = "     Bot (m.)   (Kg-m.)    (Kg.)     (Kg.)   (fa-fb)   (fa/Fa+fb/Fb)";
                }
                else if (GlobalData.UnitsType == GlobalData.English) 
                {
                    GlobalData.sTemp = "(VQ/Ib)"; 
                    SlSolidStr = " Grout    fa, psi   fb, psi      fv, psi     ft, psi    Comb. Stress"; 
                    sTemp = "Spacing   (P/Ae)    (M*12/S)      " + GlobalData.sTemp + "    (fa-fb)   (fa/Fa+fb/Fb)"; 
                    SlNoStr = "No.  Dist From    Mom.     Axial     Shear   ft, psi   Comb. Stress"; 
                    szTemp = "     Bot (ft)   (ft-lb)    (lbs)     (lbs)   (fa-fb)   (fa/Fa+fb/Fb)";
                }
                else
                {
                    GlobalData.sTemp = "(VQ/Ib)";
                    SlSolidStr = " Grout    fa, MPa    fb, MPa      fv, MPa    ft, MPa    Comb. Stress"; 
                    sTemp = "Spacing   (P/Ae)     (M*12/S)     " + GlobalData.sTemp + "    (fa-fb)   (fa/Fa+fb/Fb)"; 
                    SlNoStr = "No.  Dist From    Mom.     Axial     Shear   ft, MPa   Comb. Stress"; 
                    szTemp = "     Bot (m.)   (N-m.)     (N.)      (N.)    (fa-fb)   (fa/Fa+fb/Fb)";
                }
                // Grid sizes match the indices written: Reslt2 has seven rows for up to seven
                // layouts, Reslt2Text has columns 0 to 7 for the labels, and LCReslt1 has eleven
                // station rows by seven columns.
                GlobalData.Reslt1 = new string[9, 2]; 
                GlobalData.Reslt2 = new string[7, 6];
                GlobalData.Reslt1Text = new string[9, 4];
                GlobalData.Reslt2Text = new string[2, 8];
                GlobalData.LCReslt1 = new string[11, 7]; 
                GlobalData.LCReslt1Text = new string[2, 12];
                GlobalData.LCReslt2 = new string[7, 2];
                GlobalData.LCReslt2Text = new string[7, 4]; 
                // Pr[2] requests the summary for the main wall and Pr[4] for the parapet.
                if ((Pr[2] && WType == GlobalData.MAIN_WALL) || (Pr[4] && WType == GlobalData.PARAPET_WALL)) 
                { 
                    FormatSummaryUnReinf(WType, ref GlobalData.Reslt1, ref GlobalData.Reslt1Text, ref GlobalData.Reslt2, ref GlobalData.Reslt2Text);
                    MWPrint.Instance.PrintLine("DESIGN LOADS:");
                    MWPrint.Instance.sDash();
                    MWPrint.Instance.PrintLine("Moment,           Ms = " + GlobalData.Reslt1[3, 1] + GlobalData.Unit.FtLbStr + sPerStrip);
                    MWPrint.Instance.PrintLine("Axial Load,       Ps = " + GlobalData.Reslt1[4, 1] + GlobalData.Unit.LbfStr + sPerStrip);
                    MWPrint.Instance.PrintLine("Load Combination     = " + GlobalData.Reslt1[5, 1]); 
                    MWPrint.Instance.NewLine();
                    MWPrint.Instance.PrintLine("Max. Shear,       Vs = " + GlobalData.Reslt1[7, 1] + GlobalData.Unit.LbfStr + sPerStrip);
                    MWPrint.Instance.PrintLine("Load Combination     = " + GlobalData.Reslt1[8, 1]); 
                    MWPrint.Instance.NewLine();
                    MWPrint.Instance.NewLine();
                    MWPrint.Instance.PrintLine("ANALYSIS RESULTS:");
                    MWPrint.Instance.sDash();
                    MWPrint.Instance.PrintLine("Design Strip Width                          = " + GlobalData.Reslt1[0, 1] + GlobalData.Unit.IncStr);
                    GlobalData.sTemp = GlobalData._MWallDocument.Format3(t * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
                    MWPrint.Instance.PrintLine("Actual Wall Thickness,                    t = " + GlobalData.sTemp + GlobalData.Unit.IncStr);
                    // H is in inches. Multiplying by Unit.Ft and dividing by 12 prints it in feet,
                    // while h'/t divides inches by inches.
                    GlobalData.sTemp = GlobalData._MWallDocument.Format3(H * GlobalData.Unit.Ft / 12.0f, GlobalData.Unit.FtFmt);
                    MWPrint.Instance.PrintLine("Effective Height,                        h' = " + GlobalData.sTemp + GlobalData.Unit.FtStr);
                    GlobalData.sTemp = GlobalData._MWallDocument.Format3(H / t, "##0.00");
                    MWPrint.Instance.PrintLine("h'/t Ratio                                  = " + GlobalData.sTemp);                                    
                     // Seismic Load calculation section
                    if (WType == GlobalData.MAIN_WALL) // A Main wall
                    {
                        szTemp2 = "Seismic Force, (IBC 2000 1620.1.7)       Fp =";
                    }
                    else // parapet
                    {
                        szTemp2 = "Seismic Force, (IBC 2000 1621.1.4)       Fp =";
                    }                  
                    MWPrint.Instance.PrintLine(szTemp2 + GlobalData.Reslt1[3, 0] + GlobalData.Unit.PlfFStr + sPerStrip);                    
                    MWPrint.Instance.NewLine(); 
                    MWPrint.Instance.PrintLine("Minimum Area of Steel, Vertical Reinf.      = " + sMinVertStl + sPerStrip); //  vertical load is not intensity factored
                    MWPrint.Instance.PrintLine("Minimum Area of Steel, Horiz. Reinf.        = " + sMinHorizStl); 
                    MWPrint.Instance.PrintLine(sMaxHorizSpac); 
                    MWPrint.Instance.PrintLine(sMinHorizStl2); 
                    // A note that is exactly one space is treated as empty and not printed.
                    if (sNote != " ")
                    {
                        MWPrint.Instance.PrintLine(sNote);                                               
                    }                    
                    MWPrint.Instance.NewLine(); 
                    MWPrint.Instance.PrintLine("All. Bending Stress, Fb:   " + GlobalData.LC1DLF + " * DL + LL Only = " 
                    + sAllFb + GlobalData.Unit.PsiStr); 
                    MWPrint.Instance.PrintLine("                             Wind / Seismic = " + sIncrFb + GlobalData.Unit.PsiStr); 
                    MWPrint.Instance.PrintLine("All. Tensile Stress,   Ft: " + GlobalData.LC1DLF + " * DL + LL Only = " + sAllFt + GlobalData.Unit.PsiStr); 
                    MWPrint.Instance.PrintLine("                             Wind / Seismic = " + sIncrFt + GlobalData.Unit.PsiStr); 
                    MWPrint.Instance.PrintLine("All. Shear Stress,     Fv: " + GlobalData.LC1DLF + " * DL + LL Only = " + sAllFv + GlobalData.Unit.PsiStr); 
                    MWPrint.Instance.PrintLine("                             Wind / Seismic = " + sIncrFv + GlobalData.Unit.PsiStr); 
                    MWPrint.Instance.NewLine(); 
                    MWPrint.Instance.PrintLine("DESIGN RESULTS:"); 
                    MWPrint.Instance.sDash(); 
                    MWPrint.Instance.PrintLine(SlSolidStr); 
                    MWPrint.Instance.PrintLine(sTemp); 
                    MWPrint.Instance.lDash(); 
                    // Each row is built column by column: trimmed values are padded with
                    // Strings.Space, using the counts EmptySpace returns for target columns 8, 20,
                    // 32, 44, 56 and 68.
                    for (j = 0; j <= iMaxNumGroutSpa - 1; j++)
                    {
                        szTemp2 = " " + GlobalData.Reslt2Text[1, j + 1].TrimEnd();
                        szTemp2 = szTemp2 + Strings.Space(MWall.MWallDocument.Instance.EmptySpace(8, szTemp2.Length)) + GlobalData.Reslt2[j, 0].TrimEnd();
                        szTemp2 = szTemp2 + Strings.Space(MWall.MWallDocument.Instance.EmptySpace(20, szTemp2.Length)) + GlobalData.Reslt2[j, 1].TrimEnd();
                        szTemp2 = szTemp2 + Strings.Space(MWall.MWallDocument.Instance.EmptySpace(32, szTemp2.Length)) + GlobalData.Reslt2[j, 2].TrimEnd(); 
                        szTemp2 = szTemp2 + Strings.Space(MWall.MWallDocument.Instance.EmptySpace(44, szTemp2.Length)) + GlobalData.Reslt2[j, 3].TrimEnd();
                        szTemp2 = szTemp2 + Strings.Space(MWall.MWallDocument.Instance.EmptySpace(56, szTemp2.Length)) + GlobalData.Reslt2[j, 4].TrimEnd();
                        szTemp2 = szTemp2 + Strings.Space(MWall.MWallDocument.Instance.EmptySpace(68, szTemp2.Length)) + GlobalData.Reslt2[j, 5].TrimEnd();
                        MWPrint.Instance.PrintLine(szTemp2);
                    }
                    GlobalData.IsFirstPage = false;
                }
                // Pr[3] requests the detailed tables for the main wall and Pr[5] for the parapet.
                if ((Pr[3] && WType == GlobalData.MAIN_WALL) || (Pr[5] && WType == GlobalData.PARAPET_WALL))
                {
                    // LCDesignUnReinf fills the station arrays for this layout. It also rewrites
                    // iLoadComb from its own copy, so the loop below reads the list as that method
                    // leaves it.
                    LCDesignUnReinf(iGroutSpa, WType); 
                    // FINALLY, STRESSES FOR EACH GRAVITY LOAD AND BLAST ARE LISTED                    
                    for (ii = 1; ii <= 5; ii++) // print each load case
                    {
                        if (GlobalData.iLoadComb[ii-1] != 0)
                        {
                            // Once anything has been printed, a page break comes before each
                            // detail block. IsFirstPage is set false after the summary and after
                            // each block.
                            if (!GlobalData.IsFirstPage)
                            {
                                MWPrint.Instance.InsertPageBreak();                                
                                GlobalData.IsFirstPage = false;
                            }                            
                            FormatDetailUnReinf(WType, ii, ref GlobalData.LCReslt1, ref GlobalData.LCReslt1Text, ref GlobalData.LCReslt2, ref GlobalData.LCReslt2Text);
                            if (WType == GlobalData.MAIN_WALL)
                            {
                                MWPrint.Instance.PrintLine("DETAILED RESULTS FOR MAIN WALL:");
                            }
                            else
                            {
                                MWPrint.Instance.PrintLine("DETAILED RESULTS FOR PARAPET:");
                            }
                            MWPrint.Instance.sDash();
                            MWPrint.Instance.NewLine();
                            MWPrint.Instance.PrintLine("       LOAD COMBINATION :  " + GlobalData.sLCName);
                            MWPrint.Instance.PrintLine("            WALL DESIGN :  " + sWallDesign); 
                            MWPrint.Instance.NewLine();
                            MWPrint.Instance.NewLine();
                            MWPrint.Instance.PrintLine(SlNoStr); 
                            MWPrint.Instance.PrintLine(szTemp); 
                            MWPrint.Instance.lDash(); 
                            // Station rows are padded the same way, with target columns 5, 13, 25,
                            // 33, 51, 61 and 69.
                            for (j = 0; j <= 10; j++)
                            {
                                szTemp2 = j.ToString();
                                szTemp2 = szTemp2 + Strings.Space(MWall.MWallDocument.Instance.EmptySpace(5, szTemp2.Length)) + GlobalData.LCReslt1[j, 0].TrimEnd();
                                szTemp2 = szTemp2 + Strings.Space(MWall.MWallDocument.Instance.EmptySpace(13, szTemp2.Length)) + GlobalData.LCReslt1[j, 1].TrimEnd();
                                szTemp2 = szTemp2 + Strings.Space(MWall.MWallDocument.Instance.EmptySpace(25, szTemp2.Length)) + GlobalData.LCReslt1[j, 2].TrimEnd();
                                szTemp2 = szTemp2 + Strings.Space(MWall.MWallDocument.Instance.EmptySpace(33, szTemp2.Length)) + GlobalData.LCReslt1[j, 3].TrimEnd();
                                szTemp2 = szTemp2 + Strings.Space(MWall.MWallDocument.Instance.EmptySpace(51, szTemp2.Length)) + GlobalData.LCReslt1[j, 4].TrimEnd();
                                szTemp2 = szTemp2 + Strings.Space(MWall.MWallDocument.Instance.EmptySpace(61, szTemp2.Length)) + GlobalData.LCReslt1[j, 5].TrimEnd();
                                szTemp2 = szTemp2 + Strings.Space(MWall.MWallDocument.Instance.EmptySpace(69, szTemp2.Length)) + GlobalData.LCReslt1[j, 6].TrimEnd();  
                                MWPrint.Instance.PrintLine(szTemp2);
                            }
                            MWPrint.Instance.NewLine(); 
                            MWPrint.Instance.NewLine();
                            MWPrint.Instance.PrintLine("WALL PROPERTIES:");
                            MWPrint.Instance.sDash();
                            MWPrint.Instance.PrintLine("Effective Flange Width,              bf = " + GlobalData.LCReslt2[1, 0] + GlobalData.Unit.IncStr + sPerStrip); 
                            MWPrint.Instance.PrintLine("Effective Grouted Core Width,        b' = " + GlobalData.LCReslt2[2, 0] + GlobalData.Unit.IncStr + sPerStrip); 
                            MWPrint.Instance.PrintLine("Solid Masonry Area,                  Ae = " + GlobalData.LCReslt2[4, 0] + GlobalData.Unit.IncStr + "^2" + sPerStrip); 
                            MWPrint.Instance.PrintLine("Gross Moment of Inertia,             Ig = " + GlobalData.LCReslt2[5, 0] + GlobalData.Unit.IncStr + "^4" + sPerStrip);                       
                            MWPrint.Instance.PrintLine("Section Modulus,         S = 2 * Ig / t = " + GlobalData.LCReslt2[6, 0] + GlobalData.Unit.IncStr + "^3"+sPerStrip);
                            // LCRadOfGy and LCHbyR come from the last active combination
                            // LCDesignUnReinf processed.
                            GlobalData.sTemp = GlobalData._MWallDocument.Format3(LCRadOfGy * GlobalData.Unit.Inc, "#0.000");
                            MWPrint.Instance.PrintLine("Radius of Gyration,                   r = " + GlobalData.sTemp + GlobalData.Unit.IncStr + sPerStrip);
                            MWPrint.Instance.PrintLine("Slenderness Factor,                h'/r = " + GlobalData._MWallDocument.Format3(LCHbyR, "##0.00"));
                            MWPrint.Instance.PrintLine("Critical Buckling Load,              Pe = " + GlobalData.LCReslt2[1, 1] + GlobalData.Unit.LbfStr + sPerStrip);
                            MWPrint.Instance.NewLine();
                            MWPrint.Instance.NewLine();
                            MWPrint.Instance.PrintLine("ALLOWABLE STRESSES:");
                            MWPrint.Instance.sDash();
                            MWPrint.Instance.PrintLine("Allowable Axial Stress,              Fa = " + GlobalData.LCReslt2[3, 1] + GlobalData.Unit.PsiStr); 
                            MWPrint.Instance.PrintLine("Allowable Bending Stress,            Fb = " + GlobalData.LCReslt2[4, 1] + GlobalData.Unit.PsiStr);
                            MWPrint.Instance.PrintLine("Allowable Tensile Stress,            Ft = " + GlobalData.LCReslt2[5, 1] + GlobalData.Unit.PsiStr);
                            MWPrint.Instance.PrintLine("Allowable Shear Stress,              Fv = " + GlobalData.LCReslt2[6, 1] + GlobalData.Unit.PsiStr);                           
                            GlobalData.IsFirstPage = false;                             
                        }
                    }
                }
                
                // Restore the load combinations
                for (j = 0; j <= Information.UBound(GlobalData.iLoadComb, 1); j++)
                {
                    // Restores every iLoadComb entry from iLoadCopy, shifted by one as in
                    // LCDesignUnReinf.
                    GlobalData.iLoadComb[j] = iLoadCopy[j+1];
                }                
                // The result grids are released, so a later call starts from fresh allocations.
                GlobalData.Reslt1 = null;
                GlobalData.Reslt1Text = null;
                GlobalData.Reslt2 = null;
                GlobalData.Reslt2Text = null;
                GlobalData.LCReslt1 = null;
                GlobalData.LCReslt1Text = null;
                GlobalData.LCReslt2 = null;
                GlobalData.LCReslt2Text = null;
                iLoadCopy = null;                
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        
        /// <summary>
        /// Clears the shared instance. The next Instance access builds a new object whose results
        /// must be computed again.
        /// </summary>
        public void Dispose()
        {
            instance = null;
        }

        #endregion
    }
}
