/*
 * Structural routines for a masonry wall: a single shared instance, created on first use, turns
 * wall geometry, material and design-method settings held in GlobalData into section properties,
 * allowable stresses and steel areas. Callers pass values in and get results back through return
 * values and ref parameters, while the methods read, and in a few places write, static GlobalData
 * fields such as fTemp. The effective width from EffectWidth is the input FlangeWebWidth takes,
 * and the flange and web widths it produces are the bf and bw that NetMasArea, MomInertia,
 * CalcMall and AreaStlUlt take. Separate table lookups supply masonry strength and modulus, shell
 * thickness, the thickness deduction and tension allowables, and AreaStlUlt searches for steel
 * area by calling IbcStrength.CalcPhiMn repeatedly.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Windows;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;

namespace MasonryWall.Results
{
    /// <summary>
    /// Holds no per-instance data besides the singleton field, so every result depends only on the
    /// arguments and on GlobalData having been filled in before the call.
    /// </summary>
    public class MasonrySubs
    {
        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        private static MasonrySubs instance;

        /// <summary>
        /// Private so that the only way to get an object is through Instance.
        /// </summary>
        private MasonrySubs() { }

        public static MasonrySubs Instance
        {
            get
            {
                // Created on first access with no lock; because the class carries no per-instance
                // state, any instance it hands out computes the same results.
                if (instance == null)
                {
                    instance = new MasonrySubs();
                }
                return instance;
            }
        }

        /// <summary>
        /// Writes the thickness t and the steel depths for positive and negative moment from wall
        /// or parapet settings; any WType other than GlobalData.MAIN_WALL selects the parapet
        /// values. Example with one layer: thickness 8, fudge factor 0.375 and centroid distance
        /// 3.8 give t = 7.625, dPos = 3.8 and dNeg = 7.625 - 3.8 = 3.825.
        /// </summary>
        public void CalcWallProperties(int WType, ref float t, ref float dPos, ref float dNeg)
        {
            float d = 0;

            try
            {
                if (WType == GlobalData.MAIN_WALL)
                {
                    d = GlobalData.fWallCgs;
                    // The fudge factor is taken off the nominal thickness, and both depths below
                    // are measured within this reduced t.
                    t = GlobalData.fWallThick - GlobalData.fFudgeFactor;
                }
                else
                {
                    d = GlobalData.fParapetCgs;
                    t = GlobalData.fParapetThick - GlobalData.fFudgeFactor;
                }

                // With a single layer the two moment signs see the steel from opposite faces, so
                // one depth is d and the other t - d; with two layers both signs get the same
                // depth t - d.
                if (!GlobalData.bTwoReinfLayers)
                {
                    dPos = d;
                    dNeg = t - d;
                }
                else
                {
                    dPos = t - d;
                    dNeg = t - d;
                }
            }
            catch (System.Exception err)
            {
                // The catch blocks in this class rethrow with a bare throw, which keeps the
                // original exception and stack trace; ref outputs assigned before the failure stay
                // changed for the caller.
                throw;
            }
        }

        /// <summary>
        /// Returns the effective unbraced height in inches, taking wall and parapet heights in feet
        /// times 12. iWallType 1 is the main wall; every other value uses the parapet height as a
        /// cantilever.
        /// </summary>
        public float fUnbrHeight(int iWallType)
        {
            float d = 0;
            try
            {
                if (iWallType == 1)
                {
                        //wall
                    if (GlobalData.bCantileverWall)
                    {
                            //cantilever wall
                        d = 2 * GlobalData.fWallHt * 12;
                    }
                    else
                    {
                            //not cantilever
                        switch ( //subcase
                            GlobalData.sSupportType)
                        {
                            // Any sSupportType string other than the three listed matches no case
                            // and leaves the result at 0.
                            case "Fixed":
                                // A fixed base uses 0.8 of the height: a 10 ft wall gives 0.8 * 10
                                // * 12 = 96 in.
                                d = 0.8f * GlobalData.fWallHt * 12;
                                break;
                            case "Pinned":
                                d = GlobalData.fWallHt * 12;
                                break;
                            case "Partially Fixed":
                                // Scales linearly from the pinned factor 1.0 at 0 percent to the
                                // fixed factor 0.8 at 100 percent. For 50 percent: 1 - 0.2 * 50 /
                                // 100 = 0.9, so a 10 ft wall gives 108 in. The product 0.2f *
                                // iPercentFixed is a float before the division by 100, so no
                                // integer truncation happens.
                                d = (1 - 0.2f * GlobalData.iPercentFixed / 100) * GlobalData.fWallHt * 12;
                                break;
                        }
                    }
                }
                else
                {
                    // The parapet is always treated as a cantilever: twice its height, so 3 ft
                    // gives 2 * 3 * 12 = 72 in.
                    d = 2 * GlobalData.fParapetHt * 12;
                }
            }
            catch (System.Exception err)
            {
                throw;
            }
            return d;
        }

        /// <summary>
        /// Sets the effective compression width per bar from the bar spacing, capped by limits that
        /// depend on design method and bond pattern. Every branch assigns BarSpacing before any
        /// check, so the value passed in through the ref parameter is never read.
        /// </summary>
        public void EffectWidth(ref float fEffectiveWidth, float BarSpacing)
        {
            try
            {
                // ACI and IBC-W share one set of limits; every other sDesign string, IBC-S
                // included, falls to the else branch.
                if (GlobalData.sDesign == "ACI" || GlobalData.sDesign == "IBC-W")
                {
                    if (GlobalData.bRunningBond)
                    {
                        fEffectiveWidth = BarSpacing;
                        // Running bond under these methods takes the smallest of spacing, 6 times
                        // the nominal wall thickness and 72. Example: spacing 48 with thickness
                        // 7.625 gives 6 * 7.625 = 45.75, which is below 72, so 45.75.
                        if (fEffectiveWidth > 6 * GlobalData.fWallThick)
                        {
                            fEffectiveWidth = 6 * GlobalData.fWallThick;
                        }
                        if (fEffectiveWidth > 72)
                        {
                            fEffectiveWidth = 72;
                        }
                    }
                    else
                    {
                        fEffectiveWidth = BarSpacing;
                        // Without running bond these methods cap the width only at the unit
                        // length, with no thickness-based limit.
                        if (fEffectiveWidth > GlobalData.fUnitLength)
                        {
                            fEffectiveWidth = GlobalData.fUnitLength;
                        }
                    }
                }
                else
                {
                    // Running bond under the other methods keeps the 6t cap but has no 72 limit,
                    // so spacing 96 with t 12 stays at 72 only because 6 * 12 = 72.
                    if (GlobalData.bRunningBond)
                    {
                        fEffectiveWidth = BarSpacing;
                        if (fEffectiveWidth > 6 * GlobalData.fWallThick)
                        {
                            fEffectiveWidth = 6 * GlobalData.fWallThick;
                        }
                    }
                    else
                    {
                        fEffectiveWidth = BarSpacing;
                        // Smallest of spacing, 3t and unit length: spacing 24, thickness 7.625 and
                        // unit length 15.625 give 24, then 22.875, then 15.625.
                        if (fEffectiveWidth > 3 * GlobalData.fWallThick)
                        {
                            fEffectiveWidth = 3 * GlobalData.fWallThick;
                        }
                        if (fEffectiveWidth > GlobalData.fUnitLength)
                        {
                            fEffectiveWidth = GlobalData.fUnitLength;
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                throw;
            }
        }

        /// <summary>
        /// Finds the ultimate-strength steel area for a factored moment fMom and axial load Pu,
        /// filling MaxAst, MinAst and ReqdAst in Ast. It starts from the minimum area and
        /// repeatedly asks IbcStrength.CalcPhiMn for the capacity, stepping the area by a slope
        /// estimate until capacity reaches demand or the area reaches MaxAst. A final ReqdAst of 99
        /// marks a demand that was not met. fMom is ref because a zero moment is replaced and the
        /// caller sees the replacement.
        /// </summary>
        public void AreaStlUlt(ref float fMom, float Pu, float bw, float bf, float dPos, float dNeg, ref GlobalData.AreaSteel Ast, int WType)
        {
            float Mu = 0;
            float a = 0;
            float es = 0;
            float phiMn = 0;
            float Fy = 0;
            float factor = 0;
            try
            {
                // factor is 1.4 for Brick or Clay and 1.0 for CMU; any other material leaves it 0,
                // which zeroes the factor ratios inside both MaxAst formulas below.
                switch (GlobalData.sMaterial)
                {
                    case "Brick":
                    case "Clay":
                        factor = 1.4f;
                        break;
                    case "CMU":
                        factor = 1.0f;
                        break;
                    default:
                        break;
                }

                // A zero moment becomes 0.000001 so that it takes the positive-moment branch and
                // gives a non-zero demand.
                if (fMom == 0)
                {
                    fMom = 0.000001f;
                }
           
                // The sign of the moment picks which face the steel works from: dPos for positive,
                // dNeg for negative.
                if (fMom > 0)
                {
                    //start of altblock method
                    es = dPos;
                }
                else
                {
                    es = dNeg;
                }
               
                Mu = System.Math.Abs(fMom);
                a = Mu * 12 / 0.8f;
               
                // Wall.Fy is multiplied by 1000 here, and every Fy in the formulas below is this
                // scaled value.
                Fy = GlobalData.Wall.Fy * 1000;
              
                float block_a = 0;
               
                double block_c = 0;

                // Depth of the compression block needed to balance Pu alone over the flange width
                // at 0.8 * Fm. Example: Pu 2000, Fm 1500, bf 12 give 2000 / 14400 = 0.139. If that
                // is deeper than the face shell, the shell carries 0.8 * Fm * bf * shell and the
                // rest of Pu spreads over the narrower web width bw.
                block_a = Pu / (0.8f * GlobalData.Wall.Fm * bf);
                if (block_a > GlobalData.fShellThick)
                {
                    block_a =
                        GlobalData.fShellThick + (Pu - 0.8f * GlobalData.Wall.Fm * bf * GlobalData.fShellThick) / (0.8f * GlobalData.Wall.Fm * bw);
                }
                // Neutral-axis depth is the block depth divided by 0.8.
                block_c = block_a / 0.8f;
               
                // When Pu alone puts the neutral axis at or beyond the steel depth, MaxAst is set
                // to 10, which becomes the search's upper limit.
                if (block_c >= es)
                {
                    Ast.MaxAst = 10f;
                }
                else if (block_c > GlobalData.fShellThick)
                {
                    // Neutral axis below the shell: the bound takes a T-shaped compression zone,
                    // web width over the depth past the shell plus the full flange over the shell,
                    // adds Pu and divides by 1.25 * Fy.
                    Ast.MaxAst =
                        Convert.ToSingle((0.8 * GlobalData.Wall.Fm * (bw *
                        ((0.8 * factor * 72500 * es) / (factor * 72500 + 1.3 * Fy) - GlobalData.fShellThick) + bf * GlobalData.fShellThick) + Pu) / (1.25 * Fy));
                }
                else if (block_c <= GlobalData.fShellThick)
                {
                    // Neutral axis within the shell: the compression zone is a rectangle of width
                    // bf, and Pu / (1.25 * Fy) is added to the flexural term.
                    Ast.MaxAst =
                        Convert.ToSingle(bf * es * (0.512 * GlobalData.Wall.Fm / Fy) * (factor * 55769 / (factor * 55769 + Fy)) + Pu / (1.25 * Fy));

                }

                double dDepth = 0;
                float phi = 0;
                // This is the demand the loop compares with phiMn * 12; dividing and multiplying
                // by 0.8 leaves Mu * 12 up to float rounding, so Mu 2.5 gives 30.
                a = Mu * 12 / 0.8f * 0.8f;
                
                if (WType == GlobalData.MAIN_WALL)
                {
                    dDepth = GlobalData.fWallThick - GlobalData.fFudgeFactor;
                }
                else
                {
                    dDepth = GlobalData.fParapetThick - GlobalData.fFudgeFactor;
                }
                // The depth is the actual thickness, the nominal less the fudge factor. Example:
                // thickness 7.625 and fudge 0.375 give 7.25, times wall width times the ratio.
                Ast.MinAst = Convert.ToSingle(GlobalData.fMinSteelRatio * GlobalData.fWallWidth * dDepth);
                double check_a = 0;
                double Da;
                // The search starts at the minimum area; if that already carries the demand, the
                // loop never runs and ReqdAst stays equal to MinAst.
                Ast.ReqdAst = Ast.MinAst;
                // CalcPhiMn writes the capacity for the trial area into phiMn and the factor into
                // phi; capacity is compared in the same units as a after multiplying by 12.
                IbcStrength.Instance.CalcPhiMn(ref phiMn, ref phi, bf, bw, es
                    , Ast.ReqdAst, Pu, WType);
                check_a = phiMn * 12; 
                // Runs while capacity falls short of demand by more than 0.0001 and the area is
                // still below MaxAst. Both areas are converted to decimal first, and that
                // conversion of a float keeps at most 7 significant digits.
                while (check_a + 0.0001 < a && !(Convert.ToDecimal(Ast.ReqdAst) >= Convert.ToDecimal(Ast.MaxAst)))
                {
                    IbcStrength.Instance.CalcPhiMn(ref phiMn, ref phi, bf, bw, es,
                         Ast.ReqdAst, Pu, WType);
                    check_a = phiMn * 12;
                    // A second call at the current area plus 0.005 gives the change in capacity
                    // per unit of area for the step below.
                    IbcStrength.Instance.CalcPhiMn(ref phiMn, ref phi, bf, bw, es, 
                       Ast.ReqdAst + 0.005f, Pu, WType);
                  
                    // Equal capacities at the two areas mean zero slope, and the step formula
                    // would divide by zero, so Da is set to 0 instead.
                    if (phiMn*12 != check_a)
                    {
                        
                        // Da is the gap divided by the slope. Example: demand 30, capacity 25 at
                        // the current area and 25.5 at 0.005 more give a slope of 0.5 / 0.005 =
                        // 100, so Da = 5 / 100 = 0.05.
                        Da = (a - check_a) / ((phiMn*12 - check_a) / (0.005f - 0.000f));
                        // A step larger than MaxAst itself is replaced by half the distance from
                        // the current area to MaxAst.
                        if (Da > Ast.MaxAst)
                        {
                            Da = (Ast.MaxAst - Ast.ReqdAst) / 2;
                        }
                        Ast.ReqdAst = Convert.ToSingle(Ast.ReqdAst + Da);
                    }
                    else
                    {
                        Da = 0;
                    }
                    // If adding Da leaves the float area unchanged, because Da is 0 or below float
                    // precision, the area jumps to MaxAst so the next loop test ends the search
                    // instead of repeating the same trial.
                    if (Convert.ToSingle(Ast.ReqdAst) == Convert.ToSingle(Ast.ReqdAst + Da))
                    {
                        Ast.ReqdAst = Ast.MaxAst;
                    }
                    // A zero or negative area, which a negative Da can produce, is replaced by the
                    // 99 marker.
                    if (Ast.ReqdAst <= 0)
                    {
                        Ast.ReqdAst = 99;
                    }
                }
                // check_a holds the capacity from the start of the last pass, before that pass's
                // step. If the demand is still above it by more than the loop's tolerance, the
                // area is set to the 99 marker.
                if (check_a + 0.0001 < a)
                {
                    Ast.ReqdAst = 99;
                }
            }
            catch (System.Exception err)
            {
                throw;
            }
        }

        /// <summary>
        /// Converts bar spacing and effective width into the flange width bf and web width bw, both
        /// scaled to the strip width GlobalData.fWallWidth. Example: wall width 12, spacing 48 and
        /// effective width 45.75 give bf = 12 * 45.75 / 48 = 11.4375.
        /// </summary>
        public void FlangeWebWidth(ref float bf, ref float bw, float fEffectiveWidth, float BarSpacing)
        {
            try
            {
                if (BarSpacing > fEffectiveWidth)
                {
                    bf = GlobalData.fWallWidth * fEffectiveWidth / BarSpacing;
                }
                else
                {
                    // When the bars are no farther apart than the effective width, the whole strip
                    // width acts as flange.
                    bf = GlobalData.fWallWidth;
                }

                if (GlobalData.bGroutSolid)
                {
                    /*if wall is fully solid grouted, then the web width is the same 
                     * as the flange width.*/
                    bw = GlobalData.fWallWidth;
                }
                else if (BarSpacing > GlobalData.fCellSpacing)
                {
                    //condition when reinforcing steel will see two ungrouted cells
                    bw = GlobalData.fCellWidth * GlobalData.fWallWidth / BarSpacing;
                }
                else
                {
                    // Otherwise the web takes the full strip width; in the reduced-web branch
                    // above, cell width 8, wall width 12 and spacing 48 give bw = 8 * 12 / 48 = 2.
                    bw = GlobalData.fWallWidth;
                }

                // bw never ends up wider than bf: in a grouted case where bf was cut to 11.4375,
                // bw drops from 12 to 11.4375, so it no longer equals fWallWidth in the later bw
                // == fWallWidth tests.
                if (bw > bf)
                {
                    bw = bf;
                }
            }
            catch (System.Exception err)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the net cross-sectional area of a strip of thickness t: a solid rectangle t * bf
        /// when fully grouted or when the web spans the full strip width, otherwise two face shells
        /// across the flange plus the web through the core. Example: t 7.625, shell 1.25, bf 12, bw
        /// 2 give 12 * 2.5 + 2 * (7.625 - 2.5) = 30 + 10.25 = 40.25.
        /// </summary>
        public float NetMasArea(float t, float bw, float bf)
        {
            float A = 0;
            float Ap = 0;
            try
            {
                //A = netamasonryArea
                if (GlobalData.bGroutSolid)
                {
                    A = t * bf;
                }
                else if (bw == GlobalData.fWallWidth)
                {
                    // This test is an exact float equality, which holds when FlangeWebWidth
                    // assigned fWallWidth to bw directly and did not clamp it.
                    A = t * bf;
                }
                else
                {
                    Ap = bw * (t - 2 * GlobalData.fShellThick);
                    A = bf * 2 * GlobalData.fShellThick + Ap;
                }
                // For an unreinforced wall the area is raised to at least two face shells across
                // the full strip width: strip 12 and shell 1.25 give a floor of 30.
                if (!GlobalData.bReinfWall)
                {
                    double fRatio = 0;
                    fRatio = GlobalData.fWallWidth * GlobalData.fShellThick * 2;
                    if (A < fRatio)
                    {
                        A = Convert.ToSingle(fRatio);
                    }
                }
            }
            catch (System.Exception err)
            {
                throw;
            }
            return A;
        }

        /// <summary>
        /// Returns the moment of inertia about mid-depth: bf * t^3 / 12 when fully grouted or the
        /// web spans the full width, for example 12 * 7.625^3 / 12 = 443.32. Otherwise it adds the
        /// full-depth web rectangle to two face shells of width bf - bw, each with its own inertia
        /// plus a parallel-axis term.
        /// </summary>
        public float MomInertia(float bw, float bf, float t)
        {
            float FlangeArea = 0;
            float a1 = 0;
            float a2 = 0;
            float dY1 = 0;
            float dInrtFlange = 0;
            float I = 0;
            try
            {
                if (GlobalData.bGroutSolid)
                {
                    //fully grouted
                    I = bf * t * t * t / 12;
                }
                else if (bw == GlobalData.fWallWidth)
                {
                    //bw = wall width??
                    I = bf * t * t * t / 12;
                }
                else
                {
                    //bw is smaller than wall width, 2 cells not grouted
                    //i1 = El of web
                    a1 = bw * t * t * t / 12;
                    //a2 = difference between web and flange width?
                    a2 = bf - bw;
                    FlangeArea = GlobalData.fShellThick * a2;
                    // The shell centroid sits half a shell in from the face, so its distance from
                    // mid-depth is (t - shell) / 2: t 7.625 and shell 1.25 give 3.1875.
                    dY1 = (t - GlobalData.fShellThick) / 2f;
                    // The factor 2 counts both face shells; the web rectangle already covers the
                    // shell depth over width bw, so only the extra width bf - bw is added here.
                    dInrtFlange = Convert.ToSingle(2 * (a2 * System.Math.Pow(GlobalData.fShellThick, 3) / 12 + FlangeArea * dY1 * dY1));
                    I = a1 + dInrtFlange;
                }
            }
            catch (System.Exception err)
            {
                throw;
            }
            return I;
        }

        /// <summary>
        /// Derives the radius of gyration r = sqrt(fIg / fAe), passed back by ref, and an allowable
        /// axial stress 0.25 * Fm reduced by a slenderness factor that depends on fHt / r; fHt and
        /// r must be in the same length unit. Example: I 443.32 and A 91.5 give r = 2.20, and
        /// height 96 gives h/r = 43.6.
        /// </summary>
        public void FaAllowable(ref float fFaAll, ref float r, float fHt, float fIg, float fAe)
        {
            float SlendTerm = 0;
            float U = 0;
            try
            {
                //masonrystiffnessratio
                r = Convert.ToSingle(System.Math.Sqrt(fIg / fAe));
                //Slenderness ratio
                SlendTerm = fHt / r;
                //This is the factor we modify Fa with to account for slenderness
                if (SlendTerm < 99)
                {
                    // Below 99 the factor is 1 - (h/r / 140)^2: h/r 43.6 gives 0.903, so Fm 1500
                    // yields 0.25 * 1500 * 0.903 = 338.6.
                    U = Convert.ToSingle(1 - System.Math.Pow(SlendTerm / 140, 2));
                }
                else
                {
                    // From 99 up the factor is (70 / (h/r))^2, so h/r 120 gives 0.340. At 99 both
                    // formulas give about 0.500, so the factor has no jump where they switch.
                    U = Convert.ToSingle(System.Math.Pow(70 / SlendTerm, 2));
                }
                fFaAll = 0.25f * GlobalData.Wall.Fm * U;
            }
            catch (System.Exception err)
            {
                throw;
            }
        }

        /// <summary>
        /// Maps a design category string to a maximum bar spacing; a string not listed matches no
        /// case and returns 0.
        /// </summary>
        public float fMaxBarSpacing(string sDesignCategory)
        {
            float fMaxBarSpacing = 0;
            try
            {
                switch (sDesignCategory)
                {
                    case "Category A":
                    case "Category B":
                        fMaxBarSpacing = 72;
                        break;
                    case "Category C":
                        fMaxBarSpacing = 48;
                        break;
                    case "Category D":
                    case "Category E":
                    case "Category F":
                        // For categories D through F, running bond allows 48 and any other bond
                        // 24.
                        if (GlobalData.bRunningBond)
                        {
                            fMaxBarSpacing = 48;
                        }
                        else
                        {
                            fMaxBarSpacing = 24;
                        }
                        break;
                }
            }
            catch (System.Exception err)
            {
                throw;
            }
            return fMaxBarSpacing;
        }

        /// <summary>
        /// Returns a working-stress allowable moment for furnished steel fAsFurn at depth d, with
        /// allowable masonry stress FbAll and steel stress FsAll, the latter multiplied by 1000
        /// wherever used. Outputs are Mall, the governing value, Mm and Ms, the values with masonry
        /// or steel at its limit, plus Jayy and k. Mall = -99 marks a T-section solve with no
        /// usable root, and the rectangular branch overwrites GlobalData.fTemp.
        /// </summary>
        public void CalcMall(ref float Mall, ref float Mm, ref float Ms,
            ref float Jayy, ref float k, float fAsFurn, float bw, float bf, float d, float FbAll, float FsAll)
        {
            float r = 0;
            float Cm = 0;
            float Bm = 0;
            float Cs = 0;
            float B = 0;
            float nAs = 0;
            float QuadA = 0;
            float QuadB = 0;
            float n = 0;
            float wt = 0;
            float T = 0;
            float C = 0;
            float y = 0;
            float h = 0;
            float j = 0;
            float S = 0;
            float g = 0;
            /*Return values from CalcMall procedure*/
            try
            {
                // Steel ratio over the flange width: As 0.2, bf 12 and d 3.8 give 0.2 / 12 / 3.8 =
                // 0.00439.
                r = fAsFurn / bf / d;
                Cm = GlobalData.Wall.ModRatio * r;
                // Neutral-axis ratio of a cracked rectangular section, k = sqrt(2 n rho + (n
                // rho)^2) - n rho; with n rho = 0.1 this is sqrt(0.21) - 0.1 = 0.358.
                k = Convert.ToSingle(System.Math.Sqrt(2 * Cm + System.Math.Pow(Cm, 2)) - Cm);
                // The rectangular formulas apply when the compression depth k * d stays within the
                // face shell, when the wall is solid grouted, or when there is no flange overhang
                // because bw equals bf.
                if (k * d < GlobalData.fShellThick || GlobalData.bGroutSolid || bw == bf)
                {
                    // condition where fully grouted or K(jd) is less than a shell the whole way through
                    Jayy = (1 - k / 3);
                    // Bm and Cs are moment coefficients to be multiplied by bf * d^2 / 12: the
                    // masonry term 0.5 * Fb * k * j and the steel term Fs * rho * j, with j = 1 -
                    // k / 3. Example: k 0.358 gives j 0.881, and Fb 500 gives Bm = 0.5 * 500 *
                    // 0.358 * 0.881 = 78.8.
                    Bm = 0.5f * FbAll * k * Jayy;
                    Cs = FsAll * 1000 * r * Jayy;
                    /*I get a discrepancy by comparing Bm with Cs. Please
                     check.*/
                    if (Bm < Cs)
                    {
                        // The smaller coefficient governs and is stored in GlobalData.fTemp, the
                        // same shared field fFvStress writes.
                        GlobalData.fTemp = Bm;
                    }
                    else
                    {
                        GlobalData.fTemp = Cs;
                    }
                    // With bf 12 and d 3.8, B = 12 * 14.44 / 12 = 14.44, so masonry at 78.8
                    // governing gives Mall = 78.8 * 14.44 = 1138.
                    B = Convert.ToSingle(bf * System.Math.Pow(d, 2) / 12);
                    Mall = GlobalData.fTemp * B;
                    Mm = Bm * B;
                    Ms = Cs * B;
                }
                else
                {
                    //K(JD) is great enough that there is a compression shell for compression
                    //Interesting how both conditions appear in the equations here for k
                    nAs = fAsFurn * GlobalData.Wall.ModRatio;
                    // These set up (bw / 2) T^2 + (n As + (bf - bw) shell) T - (n As d + (bf - bw)
                    // shell^2 / 2) = 0, which balances the transformed first moments of web,
                    // flange overhang and steel; the variable n holds the constant term, not the
                    // modular ratio.
                    QuadA = bw / 2f;
                    QuadB = nAs + (bf - bw) * GlobalData.fShellThick;
                    n = Convert.ToSingle(-(nAs * d + (bf - bw) * System.Math.Pow(GlobalData.fShellThick, 2) / 2));
                    wt = QuadB * QuadB - 4 * QuadA * n;
                    // A negative discriminant has no real root, so -99 is returned; Mm, Ms and
                    // Jayy are left as passed in, and k keeps the rectangular value set above.
                    if (wt < 0)
                    {
                        Mall = -99;
                        return;
                    }
                    // Positive root of the quadratic, which is the neutral-axis depth; k is then
                    // replaced by T / d.
                    T = Convert.ToSingle(-QuadB + System.Math.Sqrt(wt)) / (2 * QuadA);
                    C = T / d;
                    k = C;
                    y = T;
                    // A negative depth is also reported as -99, and by this point k already holds
                    // T / d.
                    if (T < 0)
                    {
                        Mall = -99;
                        return;
                    }
                    //now we are getting the actual force on the web and flange portions
                    h = 0.5f * FbAll * ((2 * T - GlobalData.fShellThick) / T) * bf * GlobalData.fShellThick;
                    // Web force: a triangle of width bw from the inner face of the shell down to
                    // the neutral axis, with its peak stress at the shell's inner face.
                    j = 0.5f * ((T - GlobalData.fShellThick) / T) * FbAll * bw * (T - GlobalData.fShellThick);
                    //y = distance. why do we need Y AND T?????
                    float Yflange = 0, Yweb = 0;
                    // Lever arms measured from the steel: the flange force acts at mid-shell, and
                    // the web triangle acts a third of its height below the shell, which is (2 *
                    // shell + T) / 3 from the top.
                    Yflange = d - (GlobalData.fShellThick / 2);
                    Yweb = d - ((2 * GlobalData.fShellThick + y) / 3);
                    //we always used these calcs to get Jd values maybe we could substitute jd?
                    S = fAsFurn * FsAll * 1000;
                    // If masonry at FbAll would push more than the steel can pull at FsAll, the
                    // steel governs: both forces are scaled by g / FbAll, where g = Fs / n * k /
                    // (1 - k) is the top-face masonry stress reached when the steel is at FsAll.
                    if (h + j > S)
                    {
                        g = FsAll * 1000 / GlobalData.Wall.ModRatio * k / (1 - k);
                        Bm = h * g / FbAll;
                        Cs = j * g / FbAll;
                    }
                    else
                    {
                        Bm = h;
                        Cs = j;
                    }
                    // Mall sums the force moments about the steel and divides by 12; g is then
                    // reused as the lever arm 12 * Mall / (Bm + Cs), and Jayy = g / d.
                    Mall = (Bm * Yflange + Cs * Yweb) / 12;
                    g = 12 * Mall / (Bm + Cs);
                    Jayy = g / d;
                    // Mm uses the forces with masonry at FbAll; Ms is the steel force at FsAll
                    // times the same lever arm g.
                    Mm = (h * Yflange + j * Yweb) / 12;
                    Ms = fAsFurn * FsAll * 1000 * g / 12;
                }
            }
            catch (System.Exception err)
            {
                throw;
            }
        }

        /// <summary>
        /// Finds masonry compressive strength fFm from unit strength fFMUnit by picking a band in a
        /// table keyed by material and mortar type, with one table set for ACI and another for
        /// every other design string. It then sets the modulus fEm from fFm. Each band maps unit
        /// strengths x1 to x2 onto strengths y12 to y22, and above the top band x is clamped so the
        /// top value is used. Example: ACI, CMU, type N, unit 2600 falls in the 2150 to 3050 band
        /// and passes (2150, 1500), (3050, 2000) and 2600 on.
        /// </summary>
        public void CalcFmAndEm(ref float fFMUnit, ref float fFm, ref float fEm)
        {
            try
            {
                float x1 = 0;
                float x2 = 0;
                float y12 = 0;
                float y22 = 0;
                float x = 0;
                if (GlobalData.sDesign == "ACI")
                {
                    switch (GlobalData.sMaterial)
                    {
                        case "Brick":
                        case "Clay":
                            switch (GlobalData.sMortarType)
                            {
                                case "N":
                                    // Bands are tested from the lowest, so a boundary value such
                                    // as 4150 fails the first test and takes the band that starts
                                    // there. A value below the lowest x1, such as 1500, still uses
                                    // the first band, with x below x1.
                                    if (fFMUnit < 4150)
                                    {
                                        x1 = 2100;
                                        x = fFMUnit;
                                        x2 = 4150;
                                        y12 = 1000;
                                        y22 = 1500;
                                    }
                                    else if (fFMUnit >= 4150 && fFMUnit <= 6200)
                                    {
                                        x1 = 4150;
                                        x = fFMUnit;
                                        x2 = 6200;
                                        y12 = 1500;
                                        y22 = 2000;
                                    }
                                    else if (fFMUnit >= 6200 && fFMUnit <= 8250)
                                    {
                                        x1 = 6200;
                                        x = fFMUnit;
                                        x2 = 8250;
                                        y12 = 2000;
                                        y22 = 2500;
                                    }
                                    else if (fFMUnit >= 8250 && fFMUnit <= 10300)
                                    {
                                        x1 = 8250;
                                        x = fFMUnit;
                                        x2 = 10300;
                                        y12 = 2500;
                                        y22 = 3000;
                                    }
                                    else if (fFMUnit > 10300)
                                    {
                                        x1 = 10300;
                                        // Above the top band x is held at the top bound and x2 is
                                        // set 0.01 higher, so the two points differ while both y
                                        // values equal 3000.
                                        x = 10300;
                                        x2 = 10300.01f;
                                        y12 = 3000;
                                        y22 = 3000;
                                    }
                                    break;

                                // M and S mortar share one table that runs higher than type N.
                                case "M":
                                case "S":
                                    if (fFMUnit < 3350)
                                    {
                                        x1 = 1700;
                                        x = fFMUnit;
                                        x2 = 3350;
                                        y12 = 1000;
                                        y22 = 1500;
                                    }
                                    else if (fFMUnit >= 3350 && fFMUnit <= 4950)
                                    {
                                        x1 = 3350;
                                        x = fFMUnit;
                                        x2 = 4950;
                                        y12 = 1500;
                                        y22 = 2000;
                                    }
                                    else if (fFMUnit >= 4950 && fFMUnit <= 6600)
                                    {
                                        x1 = 4950;
                                        x = fFMUnit;
                                        x2 = 6600;
                                        y12 = 2000;
                                        y22 = 2500;
                                    }
                                    else if (fFMUnit >= 6600 && fFMUnit <= 8250)
                                    {
                                        x1 = 6600;
                                        x = fFMUnit;
                                        x2 = 8250;
                                        y12 = 2500;
                                        y22 = 3000;
                                    }
                                    else if (fFMUnit >= 8250 && fFMUnit <= 9900)
                                    {
                                        x1 = 8250;
                                        x = fFMUnit;
                                        x2 = 9900;
                                        y12 = 3000;
                                        y22 = 3500;
                                    }
                                    else if (fFMUnit >= 9900 && fFMUnit <= 13200)
                                    {
                                        x1 = 9900;
                                        x = fFMUnit;
                                        x2 = 13200;
                                        y12 = 3500;
                                        y22 = 4000;
                                    }
                                    else if (fFMUnit > 13200)
                                    {
                                        x1 = 13200;
                                        x = 13200;
                                        x2 = 13200.01f;
                                        y12 = 4000;
                                        y22 = 4000;
                                    }
                                    break;
                            }
                            break;

                        // A material or mortar type with no matching case leaves x1, x2, y12, y22
                        // and x all at 0 for the Interpolate call.
                        case "CMU":
                            switch (GlobalData.sMortarType)
                            {
                                case "N":
                                    if (fFMUnit < 2150)
                                    {
                                        x1 = 1300;
                                        x = fFMUnit;
                                        x2 = 2150;
                                        y12 = 1000;
                                        y22 = 1500;
                                    }
                                    else if (fFMUnit >= 2150 && fFMUnit <= 3050)
                                    {
                                        x1 = 2150;
                                        x = fFMUnit;
                                        x2 = 3050;
                                        y12 = 1500;
                                        y22 = 2000;
                                    }
                                    else if (fFMUnit >= 3050 && fFMUnit <= 4050)
                                    {
                                        x1 = 3050;
                                        x = fFMUnit;
                                        x2 = 4050;
                                        y12 = 2000;
                                        y22 = 2500;
                                    }
                                    else if (fFMUnit >= 4050 && fFMUnit <= 5250)
                                    {
                                        x1 = 4050;
                                        x = fFMUnit;
                                        x2 = 5250;
                                        y12 = 2500;
                                        y22 = 3000;
                                    }
                                    else if (fFMUnit > 5250)
                                    {
                                        x1 = 5250;
                                        x = 5250;
                                        x2 = 5250.01f;
                                        y12 = 3000;
                                        y22 = 3000;
                                    }
                                    break;

                                case "M":
                                case "S":
                                    if (fFMUnit < 1900)
                                    {
                                        x1 = 1250;
                                        x = fFMUnit;
                                        x2 = 1900;
                                        y12 = 1000;
                                        y22 = 1500;
                                    }
                                    else if (fFMUnit >= 1900 && fFMUnit <= 2800)
                                    {
                                        x1 = 1900;
                                        x = fFMUnit;
                                        x2 = 2800;
                                        y12 = 1500;
                                        y22 = 2000;
                                    }
                                    else if (fFMUnit >= 2800 && fFMUnit <= 3750)
                                    {
                                        x1 = 2800;
                                        x = fFMUnit;
                                        x2 = 3750;
                                        y12 = 2000;
                                        y22 = 2500;
                                    }
                                    else if (fFMUnit >= 3750 && fFMUnit <= 4800)
                                    {
                                        x1 = 3750;
                                        x = fFMUnit;
                                        x2 = 4800;
                                        y12 = 2500;
                                        y22 = 3000;
                                    }
                                    else if (fFMUnit > 4800)
                                    {
                                        x1 = 4800;
                                        x = 4800;
                                        x2 = 4800.01f;
                                        y12 = 3000;
                                        y22 = 3000;
                                    }
                                    break;
                            }
                            break;
                    }
                }
                else
                {
                    //Starting ABMSE
                    switch (GlobalData.sMaterial)
                    {
                        // For Brick and Clay the non-ACI bands need higher unit strengths than the
                        // ACI bands to reach the same fFm; the CMU bands below repeat the ACI CMU
                        // values exactly.
                        case "Brick":
                        case "Clay":
                            switch (GlobalData.sMortarType)
                            {
                                case "N":
                                    if (fFMUnit < 5500)
                                    {
                                        x1 = 3000;
                                        x = fFMUnit;
                                        x2 = 5500;
                                        y12 = 1000;
                                        y22 = 1500;
                                    }
                                    else if (fFMUnit >= 5500 && fFMUnit <= 8000)
                                    {
                                        x1 = 5500;
                                        x = fFMUnit;
                                        x2 = 8000;
                                        y12 = 1500;
                                        y22 = 2000;
                                    }
                                    else if (fFMUnit >= 8000 && fFMUnit <= 10500)
                                    {
                                        x1 = 8000;
                                        x = fFMUnit;
                                        x2 = 10500;
                                        y12 = 2000;
                                        y22 = 2500;
                                    }
                                    else if (fFMUnit >= 10500 && fFMUnit <= 13000)
                                    {
                                        x1 = 10500;
                                        x = fFMUnit;
                                        x2 = 13000;
                                        y12 = 2500;
                                        y22 = 3000;
                                    }
                                    else if (fFMUnit > 13000)
                                    {
                                        x1 = 13000;
                                        x = 13000;
                                        x2 = 13000.01f;
                                        y12 = 3000;
                                        y22 = 3000;
                                    }
                                    break;

                                case "M":
                                case "S":
                                    if (fFMUnit < 4400)
                                    {
                                        x1 = 2400;
                                        x = fFMUnit;
                                        x2 = 4400;
                                        y12 = 1000;
                                        y22 = 1500;
                                    }
                                    else if (fFMUnit >= 4400 && fFMUnit <= 6400)
                                    {
                                        x1 = 4400;
                                        x = fFMUnit;
                                        x2 = 6400;
                                        y12 = 1500;
                                        y22 = 2000;
                                    }
                                    else if (fFMUnit >= 6400 && fFMUnit <= 8400)
                                    {
                                        x1 = 6400;
                                        x = fFMUnit;
                                        x2 = 8400;
                                        y12 = 2000;
                                        y22 = 2500;
                                    }
                                    else if (fFMUnit >= 8400 && fFMUnit <= 10400)
                                    {
                                        x1 = 8400;
                                        x = fFMUnit;
                                        x2 = 10400;
                                        y12 = 2500;
                                        y22 = 3000;
                                    }
                                    else if (fFMUnit >= 10400 && fFMUnit <= 12400)
                                    {
                                        x1 = 10400;
                                        x = fFMUnit;
                                        x2 = 12400;
                                        y12 = 3000;
                                        y22 = 3500;
                                    }
                                    else if (fFMUnit >= 12400 && fFMUnit <= 14400)
                                    {
                                        x1 = 12400;
                                        x = fFMUnit;
                                        x2 = 14400;
                                        y12 = 3500;
                                        y22 = 4000;
                                    }
                                    else if (fFMUnit > 14400)
                                    {
                                        x1 = 14400;
                                        x = 14400;
                                        x2 = 14400.01f;
                                        y12 = 4000;
                                        y22 = 4000;
                                    }
                                    break;
                            }
                            break;

                        case "CMU":
                            switch (GlobalData.sMortarType)
                            {
                                case "N":
                                    if (fFMUnit < 2150)
                                    {
                                        x1 = 1300;
                                        x = fFMUnit;
                                        x2 = 2150;
                                        y12 = 1000;
                                        y22 = 1500;
                                    }
                                    else if (fFMUnit >= 2150 && fFMUnit <= 3050)
                                    {
                                        x1 = 2150;
                                        x = fFMUnit;
                                        x2 = 3050;
                                        y12 = 1500;
                                        y22 = 2000;
                                    }
                                    else if (fFMUnit >= 3050 && fFMUnit <= 4050)
                                    {
                                        x1 = 3050;
                                        x = fFMUnit;
                                        x2 = 4050;
                                        y12 = 2000;
                                        y22 = 2500;
                                    }
                                    else if (fFMUnit >= 4050 && fFMUnit <= 5250)
                                    {
                                        x1 = 4050;
                                        x = fFMUnit;
                                        x2 = 5250;
                                        y12 = 2500;
                                        y22 = 3000;
                                    }
                                    else if (fFMUnit > 5250)
                                    {
                                        x1 = 5250;
                                        x = 5250;
                                        x2 = 5250.01f;
                                        y12 = 3000;
                                        y22 = 3000;
                                    }
                                    break;

                                case "M":
                                case "S":
                                    if (fFMUnit < 1900)
                                    {
                                        x1 = 1250;
                                        x = fFMUnit;
                                        x2 = 1900;
                                        y12 = 1000;
                                        y22 = 1500;
                                    }
                                    else if (fFMUnit >= 1900 && fFMUnit <= 2800)
                                    {
                                        x1 = 1900;
                                        x = fFMUnit;
                                        x2 = 2800;
                                        y12 = 1500;
                                        y22 = 2000;
                                    }
                                    else if (fFMUnit >= 2800 && fFMUnit <= 3750)
                                    {
                                        x1 = 2800;
                                        x = fFMUnit;
                                        x2 = 3750;
                                        y12 = 2000;
                                        y22 = 2500;
                                    }
                                    else if (fFMUnit >= 3750 && fFMUnit <= 4800)
                                    {
                                        x1 = 3750;
                                        x = fFMUnit;
                                        x2 = 4800;
                                        y12 = 2500;
                                        y22 = 3000;
                                    }
                                    else if (fFMUnit > 4800)
                                    {
                                        x1 = 4800;
                                        x = 4800;
                                        x2 = 4800.01f;
                                        y12 = 3000;
                                        y22 = 3000;
                                    }
                                    break;
                            }
                            break;
                    }

                    //Ending ABMSE
                }

                // The band endpoints and x go to GlobalData._MWallDocument.Interpolate, which
                // writes fFm back through ref.
                GlobalData._MWallDocument.Interpolate(x1, y12, x2, y22, x, ref fFm);
         
                switch (GlobalData.sMaterial)
                {
                    case "Brick":
                    case "Clay":
                        // Brick and Clay take 0.7 * fFm, so 1750 gives 1225; CMU takes 0.9 * fFm,
                        // and any other material leaves fEm as passed in.
                        fEm = 0.7f * fFm;
                        break;
                    case "CMU":
                        fEm = 0.9f * fFm;
                        break;
                    default:
                        break;
                }

                // A zero unit strength overrides both outputs with 0.0001, keeping them non-zero;
                // fModRatio, for one, divides by its modulus argument.
                if (fFMUnit == 0)
                {
                    fFm = 0.0001f;
                    fEm = 0.0001f;
                }
    
            }
            catch (System.Exception err)
            {
                throw;
            }
        }

        /// <summary>
        /// Allowable shear stress sqrt(fFm), capped: fFm 1600 gives 40, and fFm 3600 gives 60,
        /// which the cap cuts to 50.
        /// </summary>
        public float fFvStress(float fFm)
        {
            float fFv = 0;

            try
            {
                // The root is written into the shared GlobalData.fTemp rather than a local, so
                // that field holds the returned value after the call.
                GlobalData.fTemp = Convert.ToSingle(System.Math.Sqrt(fFm));
                // if fFm > 2500, GlobalData.fTemp > 50 psi
                // but fFv cannot be greater than 50 psi
                if (GlobalData.fTemp > 50)
                {
                    GlobalData.fTemp = 50;
                }
                fFv = GlobalData.fTemp;
            }
            catch (System.Exception err)
            {
                throw;
            }
            return fFv;
        }

        /// <summary>
        /// Returns the face-shell thickness for a nominal wall thickness; fShellThck only carries
        /// the formula value for thick walls.
        /// </summary>
        public float fShellThickness(float dWallThickness, string sMaterial)
        {
            float fThck = 0;
            float fShellThck = 0;
            try
            {
                // Only the exact string Brick takes 3.625, and that value skips the fMaxShellThick
                // cap; Clay and CMU use the thickness table.
                if (sMaterial == "Brick")
                {
                    fThck = 3.625f;
                }
                else
                {
                    // The limits are inclusive upper bounds: 8 gives 1.25, and 8.01 gives 1.375.
                    if (dWallThickness <= 4)
                    {
                        fThck = 0.75f;
                    }
                    else if (dWallThickness <= 6)
                    {
                        fThck = 1.0f;
                    }
                    else if (dWallThickness <= 8)
                    {
                        fThck = 1.25f;
                    }
                    else if (dWallThickness <= 10)
                    {
                        fThck = 1.375f;
                    }
                    else if (dWallThickness <= 12)
                    {
                        fThck = 1.5f;
                    }
                    else
                    {
                        // Beyond 12 the shell is the average of 1.5 and one eighth of the
                        // thickness: 16 gives (1.5 + 2) / 2 = 1.75.
                        fShellThck = (1.5f + dWallThickness / 8f) / 2f;
                        fThck = fShellThck;
                    }

                    // Every table or formula value for the non-Brick materials is limited to
                    // GlobalData.fMaxShellThick.
                    if (fThck > GlobalData.fMaxShellThick)
                    {
                        fThck = GlobalData.fMaxShellThick;
                    }
                }
            }
            catch (System.Exception err)
            {
                throw;
            }
            return fThck;
        }

        /// <summary>
        /// Returns the thickness deduction for a material; a string not listed returns 0, the same
        /// as Brick.
        /// </summary>
        public float fCalcFudgeFactor(string sMaterial)
        {
            float fShellFudgeFact = 0;
            try
            {
                switch (sMaterial)
                {
                    case "CMU":
                        fShellFudgeFact = 0.375f;
                        break;
                    case "Clay":
                        fShellFudgeFact = 0.5f;
                        break;
                    case "Brick":
                        fShellFudgeFact = 0.0f;
                        break;
                }
            }
            catch (System.Exception err)
            {
                throw;
            }
            return fShellFudgeFact;
        }

        /// <summary>
        /// Returns the allowable flexural stress fFm / 3 for ACI and IBC-W, so 1500 gives 500;
        /// IBC-S and any other string return 0.
        /// </summary>
        public float fFbStress(string sDesign, float fFm)
        {
            float fFb = 0;
            try
            {
                switch (sDesign)
                {
                    case "ACI":
                    case "IBC-W":
                        fFb = fFm / 3.0f;
                        break;

                    case "IBC-S":
                        //for CSM, this is already set in UBound
                        break;
                }
            }
            catch (System.Exception err)
            {
                throw;
            }
            return fFb;
        }

        /// <summary>
        /// Sets flexural tension allowables from material, mortar type and mortar material; Brick
        /// gets equal values, while CMU and Clay get a larger Ft2. Only ACI and IBC-W write the ref
        /// outputs, so for other design strings the caller's values stay. Within those two, an
        /// unlisted material writes 0 to both.
        /// </summary>
        public void FtStress(string sDesign, string sMaterial, string sMortarType, string sMortarMatl, ref float fFt1, ref float fFt2)
        {
            float Ft1 = 0;
            float Ft2 = 0;
            try
            {
                switch (sDesign)
                {
                    case "IBC-S":
                        //For Strength Method these are set already in UBound_Wall
                        break;

                    case "ACI":
                    case "IBC-W":
                        switch (sMaterial)
                        {
                            case "Brick":
                                // Any mortar type other than N takes the higher row, and any
                                // mortar material other than PCL takes the lower pair: Brick with
                                // N and PCL gives 30, and Brick with N and any other material
                                // gives 15.
                                if (sMortarType == "N")
                                {
                                    if (sMortarMatl == "PCL")
                                    {
                                        Ft1 = 30;
                                        Ft2 = 30;
                                    }
                                    else
                                    {
                                        Ft1 = 15;
                                        Ft2 = 15;
                                    }
                                }
                                else
                                {
                                    if (sMortarMatl == "PCL")
                                    {
                                        Ft1 = 40;
                                        Ft2 = 40;
                                    }
                                    else
                                    {
                                        Ft1 = 24;
                                        Ft2 = 24;
                                    }
                                }
                                break;

                            case "CMU":
                            case "Clay":
                                if (sMortarType == "N")
                                {
                                    if (sMortarMatl == "PCL")
                                    {
                                        Ft1 = 19;
                                        Ft2 = 58;
                                    }
                                    else
                                    {
                                        Ft1 = 9;
                                        Ft2 = 29;
                                    }
                                }
                                else
                                {
                                    if (sMortarMatl == "PCL")
                                    {
                                        Ft1 = 25;
                                        Ft2 = 68;
                                    }
                                    else
                                    {
                                        Ft1 = 15;
                                        Ft2 = 41;
                                    }
                                }
                                break;
                        }

                        fFt1 = Ft1;
                        fFt2 = Ft2;
                        break;
                }
            }
            catch (System.Exception err)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the modular ratio Es / Em, for example 29000000 / 1350000 = 21.5; a zero fEm
        /// gives float infinity rather than an exception, because float division does not throw.
        /// </summary>
        public float fModRatio(float fEs, float fEm)
        {
            float fModR = 0;

            try
            {
                fModR = fEs / fEm;
            }
            catch (System.Exception err)
            {
                throw;
            }
            return fModR;
        }

        /// <summary>
        /// Builds a load-combination label from the GlobalData factor fields, such as
        /// LC4DLF*DL+LC4WLF*WL for case 4; a case outside 1 to 5 leaves sLCName unchanged.
        /// </summary>
        public void LoadCombLabels(int iLoadCase, float fStressIncr, ref string sLCName, ref string sStressIncrStr,
            bool bUltStrength)
        {
            try
            {
                // Allowable-stress mode also labels the stress increase, 1.0 for case 1 and 4/3
                // for cases 2 to 5; ultimate mode never touches sStressIncrStr.
                if (!bUltStrength)
                {
                    switch (iLoadCase)
                    {
                        case 1:
                            sLCName = GlobalData.LC1DLF + "*DL+" + GlobalData.LC1LLF + "*LL";
                            sStressIncrStr = "1.0";
                            break;

                        case 2:
                            sLCName = GlobalData.LC2DLF + "*DL+" + GlobalData.LC2LLF + "*LL+" + GlobalData.LC2WLF + "*WL";
                            sStressIncrStr = "4/3";
                            break;

                        case 3:
                            sLCName = GlobalData.LC3DLF + "*DL+" + GlobalData.LC3LLF + "*LL+" + GlobalData.LC3SLF + "*E";
                            sStressIncrStr = "4/3";
                            break;

                        case 4:
                            sLCName = GlobalData.LC4DLF + "*DL+" + GlobalData.LC4WLF + "*WL";
                            sStressIncrStr = "4/3";
                            break;

                        case 5:
                            sLCName = GlobalData.LC5DLF + "*DL+" + GlobalData.LC5SLF + "*E";
                            sStressIncrStr = "4/3";
                            break;
                    }
                    // A stress increase below 1.01 forces the label to 1.0 whatever the case, so
                    // case 2 with 1.0 reports 1.0 and not 4/3; a case outside 1 to 5 with an
                    // increase of at least 1.01 keeps the caller's label.
                    if (fStressIncr < 1.01)
                    {
                        sStressIncrStr = "1.0";
                    }
                }
                else
                {
                    switch (iLoadCase)
                    {
                        case 1:
                            sLCName = GlobalData.LC1DLF + "*DL+" + GlobalData.LC1LLF + "*LL";
                            break;

                        case 2:
                            sLCName = GlobalData.LC2DLF + "*DL+" + GlobalData.LC2LLF + "*LL+" + GlobalData.LC2WLF + "*WL";
                            break;

                        case 3:
                            sLCName = GlobalData.LC3DLF + "*DL+" + GlobalData.LC3LLF + "*LL+" + GlobalData.LC3SLF + "*E";
                            break;

                        case 4:
                            sLCName = GlobalData.LC4DLF + "*DL+" + GlobalData.LC4WLF + "*WL";
                            break;

                        case 5:
                            sLCName = GlobalData.LC5DLF + "*DL+" + GlobalData.LC5SLF + "*E";
                            break;
                    }
                }
            }
            catch (System.Exception err)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the allowable tension for a spacing index: Ft2 when solid grouted, Ft1 when iSpa
        /// equals iMaxNumGroutSpa, and otherwise Ft1 plus the difference divided by iSpa. Example:
        /// Ft1 19, Ft2 58 and iSpa 2 give 19 + 39 / 2 = 38.5, while iSpa 1 gives Ft2 exactly.
        /// </summary>
        public float FtAllowable(int iSpa, int iMaxNumGroutSpa)
        {
            float fFt = 0;
            try
            {
                if (GlobalData.bGroutSolid)
                {
                    fFt = GlobalData.Wall.Ft2;
                }
                else
                {
                    if (iSpa == iMaxNumGroutSpa)
                    {
                        fFt = GlobalData.Wall.Ft1;
                    }
                    else
                    {
                        //this is interpolating low bar spacing -- 
                        /*high bar spacing == Ft1 and low bar spacing == Ft2*/
                        fFt = GlobalData.Wall.Ft1 + (GlobalData.Wall.Ft2 - GlobalData.Wall.Ft1) / iSpa;
                    }
                }
            }
            catch (System.Exception err)
            {
                throw;
            }

            return fFt;
        }
    }
}
