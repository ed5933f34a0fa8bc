/*
 * Sizes vertical reinforcement for a strip of masonry wall or parapet by strength design, then
 * formats and prints the results. DesignUBCS first calls FindLCforUBCS, which runs FindAreaStl at
 * the critical spots of each load combination and keeps the governing moment, axial load, spot and
 * shear. It then tries bar sizes from the largest index down, narrowing spacing one cell at a time
 * until steel, deflection and shear checks pass or a failure code is set. The _1 fields belong to
 * FindLCforUBCS and FindAreaStl, the _2 fields to DesignUBCS and CheckAllLoadCases. Reporting
 * methods read per-bar arrays that only a main-wall DesignUBCS run allocates.
 */
using Microsoft.VisualBasic;
using System;

namespace MasonryWall.Results
{
    public class IbcStrength
    {
        /// <summary>
        /// Maximum steel area per load combination, filled by LCDesignUBCS and shown as As max. in
        /// the detail report; the five slots match the five combinations.
        /// </summary>
        private float[] LCAsMax = new float[5];
        /// <summary>
        /// Allowed service deflection per wall type, 0.007 times the unbraced height, indexed by
        /// WType - 1 like every two-slot array here; CheckAllLoadCases compares service deflections
        /// against it.
        /// </summary>
        private float[] MaxDeltaS;
        /// <summary>
        /// Spot (0 to 10 along the height) of the governing load combination per wall type, written
        /// by FindAreaStl and read by DesignUBCS and CheckAllLoadCases.
        /// </summary>
        private int[] DesignSpot;

        /// <summary>
        /// Per-bar results indexed [bar, WType - 1]: magnified ultimate moment, ultimate and
        /// service deflection, and reduced moment capacity. FormatSummaryUBCS shows them only for
        /// bars with a nonzero design spacing, so values left in other rows are never printed.
        /// </summary>
        private float[,] Mu;
        private float[,] Du;
        private float[,] Ds;
        private float[,] PhiMn;
        /// <summary>
        /// Moment-to-shear value of the governing shear combination, returned through
        /// FindLCforUBCS; DesignUBCS zeroes it before that call.
        /// </summary>
        private float mv;

        /// <summary>
        /// Per-combination detail arrays filled by LCDesignUBCS for one bar. The [3, 5] arrays hold
        /// row 0 for the maximum-deflection spot, row 1 for the maximum-moment spot and row 2 for
        /// the minimum-moment spot, matching the rows FormatDetailUBCS prints.
        /// </summary>
        private float[] LCIcr;
        private float[] LCPhiMn;
        private float[,] LCDs;
        private float[,] LCDu;
        private float[,] LCMu;
        private float[] LCAse;
        private float[] LCa;
        /// <summary>
        /// Cracking moment per combination from the ultimate pass of LCDesignUBCS; the detail
        /// report prints it as Mcr.
        /// </summary>
        private float[] LCMcr;
        /// <summary>
        /// Axial stress limit per wall type: 0.05 f'm when h/t exceeds 30, otherwise 0.2 f'm. Only
        /// the report reads it; the design loops apply the same rule inline.
        /// </summary>
        private float[] FaLimit;
        /// <summary>
        /// Modulus of rupture used by DesignUBCS and CheckAllLoadCases; LCfr is the copy
        /// LCDesignUBCS computes and the detail report prints.
        /// </summary>
        private float fr;
        private float LCfr;

        /// <summary>
        /// Working state of FindLCforUBCS and the FindAreaStl calls it makes. FindLCforUBCS resets
        /// it all on entry, while values such as the current spacing, bar number and the best
        /// required area carry from one combination to the next within a run.
        /// </summary>
        private float fDepthToStl_1;
        private float fEffectiveWidth_1;
        private float fMaxBarSpa_1;
        private int j_1;
        private int iNum_1;
        private int iBarN_1;
        private int iSpot_1;
        private float Pu_1;
        private float fMomU_1;
        private float AllFv_1;
        private float fWorstShrCase_1;
        private float fTempMaxShr_1;
        private float fAsFurn_1;
        private float fBarSpacing_1;
        private float bf_1;
        private float bw_1;
        private float Ag_1;
        private float fa_1;
        private bool iWallOK_1;
        private float Ig_1;
        private float S_1;
        private float Mcr_1;
        private float fr_1;
        private float Icr_1;
        private float Ase_1;
        private float fDelta_1;
        private float fMmag_1;
        private float fDmag_1;
        /// <summary>
        /// Set once FindAreaStl has restarted from the largest bar at maximum spacing; a second
        /// run-out of spacing then returns 2. It persists across the combinations of one
        /// FindLCforUBCS run.
        /// </summary>
        private bool iBeenHereBefore_1;
        private bool iSteelOK_1;
        /// <summary>
        /// Required steel and magnified moment of the case currently stored as governing;
        /// FindAreaStl compares each accepted case against these two values.
        /// </summary>
        private float fTempAst_1;
        private float fTempMmag_1;
        private float fDeltaTop_1;
        private float fDeltaMid_1;
        private float fAxialTop_1;
        private float fAxialWall_1;
        private double Ae_1;
        private float H_1;
        private float t_1;
        private float dPos_1;
        private float dNeg_1;
        private int WType_1;

        /// <summary>
        /// Working state of DesignUBCS and CheckAllLoadCases; CheckAllLoadCases reads and
        /// overwrites these fields (spacing, Icr, depth, axial load, deflection flag) instead of
        /// taking parameters. DesignUBCS resets them on entry.
        /// </summary>
        private float t_2;
        private float fDepthToStl_2;
        private float IgSolid_2;
        private float dPos_2;
        private float dNeg_2;
        private float H_2;
        private float fBarSpacing_2;
        private int iSpot_2;
        private int iLC_2;
        private float fAsFurn_2;
        private bool iMinStlOK_2;
        private float bf_2;
        private float bw_2;
        private float fEffectiveWidth_2;
        private float fMaxBarSpa_2;
        private int i_2;
        private int iNum_2;
        private float Ag_2;
        private float fa_2;
        private bool iWallOK_2;
        private float Ig_2;
        private float S_2;
        private float Mcr_2;
        private float Pu_2;
        private int iBarN_2;
        private float Icr_2;
        private float Ase_2;
        private float a_2;
        private float fDelta_2;
        private float fMom_2;
        private float fAxial_2;
        private float fTempMu_2;
        private bool iSteelOK_2;
        private bool iShrOK_2;
        /// <summary>
        /// Written by CheckAllLoadCases and read by the loop conditions of DesignUBCS; cleared
        /// again before each new bar.
        /// </summary>
        private bool iDeflOK_2;
        private float fTempMs_2;
        private float fTempDs_2;
        private float Ae_2;
        private float fDeltaMid_2;
        private float fDeltaTop_2;
        private float fAxialTop_2;
        private float fAxialWall_2;
        private int WType_2;

        /// <summary>
        /// Shared singleton; Dispose clears it so the next Instance access builds a new object with
        /// every field unset.
        /// </summary>
        private static IbcStrength instance;

        /// <summary>
        /// Private so objects come only through Instance.
        /// </summary>
        private IbcStrength()
        {
        }

        /// <summary>
        /// Creates the object on first access and returns the same one afterwards until Dispose
        /// clears it.
        /// </summary>
        public static IbcStrength Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new IbcStrength();
                }

                return instance;
            }
        }

        /// <summary>
        /// Magnifies moment and deflection at one spot of a wall for P-delta by fixed-point
        /// iteration. On return fMomMag and fDeltaMag hold the results, and the caller's fMom and
        /// fDelta are replaced by their clamped magnitudes. Worked case: fMom 1000, fAxial 2000,
        /// scaled fDelta 0.5, Mcr 1500: pass 1 gives moment 1083.3 and delta 0.5417, a 7.7 percent
        /// change; pass 2 gives 1090.3 and 0.5451, 0.6 percent, so it returns.
        /// </summary>
        private void PDeltaWall(ref float fMomMag, ref float fDeltaMag, ref float fMom, float fAxial, ref float fDelta, int iSpot, float Mcr, float Ig, float Icr)
        {
            float t;
            float Is;
            float fDeltaCr;
            float fDg;

            if (!GlobalData.bCantileverWall)
            {
                // Unless the wall is a cantilever, spots 0 and 10 are the supported ends: delta is
                // reported as zero and the moment is returned unmagnified.
                if (iSpot == 0 || iSpot == 10)
                {
                    // for simple supports with linear elastic stability
                    fDeltaMag = 0;
                    fMomMag = Math.Abs(fMom);
                    return;
                }
            }

            // moment of inertia of the solid section
            t = GlobalData.fWallThick - GlobalData.fFudgeFactor;
            // Is uses the main wall thickness whatever wall type is checked, and the incoming
            // delta is multiplied by Is / Ig, so a section with a smaller Ig deflects
            // proportionally more.
            Is = (GlobalData.fWallWidth * t * t * t / 12f);
            fDelta = Math.Abs(fDelta) * Is / Ig;
            // minimum delta
            if (fDelta < 0.000001)
                fDelta = 0.000001f;
            // minimum moment
            fMom = Math.Abs(fMom);
            // Clamping the moment to at least 1 keeps the later divisions by fMom finite.
            if (fMom < 1)
                fMom = 1;
            // Deflection up to the cracking moment stays elastic and the part beyond Mcr is scaled
            // by Ig / Icr. Example: delta 0.6, fMom 2000, Mcr 1000 gives a cracking delta of 0.3
            // and, with Ig / Icr of 4, a starting magnified delta of 0.3 + 0.3 * 4 = 1.5.
            fDeltaCr = fDelta;
            if (fMom > Mcr)
            {
                // TMS 5-7
                fDeltaCr = fDelta * Mcr / fMom;
                fDeltaMag = fDeltaCr + (fDelta - fDeltaCr) * Ig / Icr;
            }
            else
            {
                fDeltaMag = fDelta;
            }

            fDg = fDeltaMag;
            do
            {
                // The axial load times the current deflection adds the P-delta moment; like every
                // moment term in this class the product is divided by 12.
                fMomMag = fMom + fAxial * fDeltaMag / 12f;
                if (fMomMag > Mcr)
                {
                    // Deflection is re-derived in proportion to the new moment, with the
                    // post-cracking share again scaled by Ig / Icr.
                    fDeltaMag = fDeltaCr + (fDelta * fMomMag / fMom - fDeltaCr) * Ig / Icr;
                }
                else
                {
                    fDeltaMag = fDelta * fMomMag / fMom;
                }

                // Stops once the deflection changes by less than 1 percent between passes.
                if (Math.Abs(fDeltaMag - fDg) * 100f / fDeltaMag < 1)
                {
                    return;
                }
                else
                {
                    // fDg keeps the previous pass; the loop also ends, unconverged, once
                    // deflection exceeds the main wall height times 12, leaving that last pass's
                    // values in the outputs.
                    fDg = fDeltaMag;
                }
            }
            while (!(fDeltaMag > GlobalData.fWallHt * 12));
        }

        /// <summary>
        /// Computes the reduced nominal moment capacity of the strip for given widths, depth to
        /// steel, furnished area and axial load. Finda finds the stress block depth a at which
        /// masonry compression balances steel force plus Pu; the flange block (shell thickness)
        /// and, when a passes the shell, the web block are taken about the steel, less Pu acting at
        /// mid-thickness. The result is multiplied by 0.8 and divided by 12, and a is returned as
        /// well.
        /// </summary>
        public void CalcPhiMn(ref float Mn, ref float a, float bf, float bw, float d, float fAsFurn, float Pu, int WType)
        {
            float tf;
            double t;
            double X = 0, Cw = 0, Cf = 0, Tens = 0, F0 = 0;

            // The face shell thickness is the flange depth; d is the depth to steel.
            tf = GlobalData.fShellThick;
            // The section depth t depends on wall type; it bounds the search in Finda and sets the
            // lever arm d - t / 2 of the axial load.
            if (WType == GlobalData.MAIN_WALL)
            {
                t = GlobalData.fWallThick - GlobalData.fFudgeFactor;
            }
            else
            {
                t = GlobalData.fParapetThick - GlobalData.fFudgeFactor;
            }

            Finda(ref X, t, ref Cw, ref Cf, ref Tens, ref F0, tf, bw, bf, d, fAsFurn, 0.85f, Pu);
            a = Convert.ToSingle(X);
            // When a stays within the face shell only the flange block, centred at a / 2, resists
            // compression.
            if (a <= tf)
            {
                Mn = Convert.ToSingle(Cf * (d - a / 2f) - Pu*(d-t/2.0));
            }
            else
            {
                // The web block spans tf to a, so its centroid lies at (a + tf) / 2 from the face
                // and its arm is (a - tf) / 2 + (d - a). Example: tf 1.25, a 2 and d 3.8 give
                // 0.375 + 1.8 = 2.175.
                Mn = Convert.ToSingle((Cf * (d - tf / 2f) + Cw * ((a - tf) / 2f + (d - a))) - Pu*(d-t/2.0));
            }
            // 0.8 is the flexure reduction factor the report prints; the division by 12 converts
            // to the moment unit used elsewhere.
            Mn = 0.8f * Mn / 12f;
        }

        /// <summary>
        /// Designs the wall or parapet given by WType: finds the governing load combination, then
        /// for each bar size from the largest index down searches spacings, in cell steps from the
        /// maximum, for one that meets minimum steel, axial stress, the steel range, flexural
        /// capacity, deflection and shear. iExitCode stays 0 on success; 6 or 7 mean axial failure
        /// at one-cell spacing (6 when h/t exceeds 30), 3 shear, 4 deflection, and 2 comes back
        /// from FindAreaStl when no bar fits. Per-bar results land in Mu, Du, Ds, PhiMn, PhiVn and
        /// DesignSpa.
        /// </summary>
        public void DesignUBCS(ref int iExitCode, int WType)
        {
            // Every _2 field is reset so nothing carries over from an earlier design of either
            // wall type.
            t_2 = 0f;
            fDepthToStl_2 = 0.0f;
            IgSolid_2 = 0f;
            dPos_2 = 0f;
            dNeg_2 = 0f;
            H_2 = 0f;
            fBarSpacing_2 = 0f;
            iSpot_2 = 0;
            iLC_2 = 0;
            fAsFurn_2 = 0f;
            iMinStlOK_2 = false;
            bf_2 = 0f;
            bw_2 = 0f;
            fEffectiveWidth_2 = 0f;
            fMaxBarSpa_2 = 0f;
            i_2 = 0;
            iNum_2 = 0;
            Ag_2 = 0f;
            fa_2 = 0f;
            iWallOK_2 = false;
            Ig_2 = 0f;
            S_2 = 0f;
            Mcr_2 = 0f;
            Pu_2 = 0f;
            iBarN_2 = 0;
            Icr_2 = 0f;
            Ase_2 = 0f;
            a_2 = 0f;
            fDelta_2 = 0f;
            fMom_2 = 0f;
            fAxial_2 = 0f;
            fTempMu_2 = 0f;
            iSteelOK_2 = false;
            iShrOK_2 = false;
            iDeflOK_2 = false;
            fTempMs_2 = 0f;
            fTempDs_2 = 0f;
            Ae_2 = 0f;
            fDeltaMid_2 = 0f;
            fDeltaTop_2 = 0f;
            fAxialTop_2 = 0f;
            fAxialWall_2 = 0f;

            WType_2 = WType;

            iExitCode = 0;
            // One slot longer than iLoadComb: the end of this method copies iLC[i + 1] back into
            // iLoadComb[i], so whatever WeedOutLoadComb stores there becomes the load combination
            // flags after the design.
            int[] iLC = new int[GlobalData.iLoadComb.Length + 1];

            AnalysisSubs.Instance.WeedOutLoadComb(ref iLC, WType_2);

            if (WType_2 == GlobalData.MAIN_WALL)
            {
                // Only a main-wall run allocates these two-slot and per-bar arrays. A parapet run
                // writes slot WType - 1 of the same arrays, so it needs a main-wall run on this
                // instance first, and a later main-wall run discards the parapet results.
                GlobalData.HbyT = new float[2];
                FaLimit = new float[2];
                GlobalData.DesignMom = new float[2];
                GlobalData.DesignAxial = new float[2];
                GlobalData.iDesignLoadComb = new int[2];
                GlobalData.DesignShr = new float[2];
                GlobalData.iShrLoadComb = new int[2];
                MaxDeltaS = new float[2];
                DesignSpot = new int[2];

                // Per-bar arrays are sized to the bar table and indexed from 0, unlike the iBarN
                // argument of LCDesignUBCS and PrintUBCS, which counts from 1.
                i_2 = GlobalData.Bar.Length;

                GlobalData.PhiVn = new float[i_2, 2];
                GlobalData.DesignSpa = new float[i_2, 2];
                PhiMn = new float[i_2, 2];
                Mu = new float[i_2, 2];
                Du = new float[i_2, 2];
                Ds = new float[i_2, 2];
            }

            // CalcWallProperties supplies the thickness and the two depths to steel, dPos and
            // dNeg, chosen later by the sign of each moment.
            MasonrySubs.Instance.CalcWallProperties(WType_2, ref t_2, ref dPos_2, ref dNeg_2);

            IgSolid_2 = GlobalData.fWallWidth * t_2 * t_2 * t_2 / 12f;
            // H_2 and t_2 share a unit: h/t is their plain ratio, and PrintUBCS divides the
            // unbraced height by 12 to show feet.
            H_2 = MasonrySubs.Instance.fUnbrHeight(WType_2);

            GlobalData.HbyT[WType_2 - 1] = H_2 / t_2;

            // Example: H 144 and t 7.625 give h/t 18.9, so the limit is 0.2 f'm; 0.05 f'm applies
            // only above 30.
            if (GlobalData.HbyT[WType_2 - 1] > 30f)
            {
                FaLimit[WType_2 - 1] = 0.05f * GlobalData.Wall.Fm;
            }
            else
            {
                FaLimit[WType_2 - 1] = 0.2f * GlobalData.Wall.Fm;
            }

            // Example: H 144 allows a service deflection of 1.008, which CheckAllLoadCases
            // compares against.
            MaxDeltaS[WType_2 - 1] = 0.007f * H_2;

            // obtain the modulus of rupture for concrete masonry
            ModRupture(ref fr);

            // bypass vertical P_delta calculation
            mv = 0f;
            // obtain the loads from All LC
            FindLCforUBCS(H_2, t_2, dPos_2, dNeg_2, WType_2, ref iExitCode, ref mv);
            // A positive code from FindLCforUBCS skips the whole bar search, so no DesignSpa entry
            // is written in this run and the summary shows N/A.
            if (iExitCode <= 0)
            {
                // otherwise find area of steel & check deflection criteria under P_Delta effect
                if (GlobalData.DesignMom[WType_2 - 1] > 0)
                {
                    // The sign of the governing moment picks the depth. CheckAllLoadCases
                    // overwrites fDepthToStl_2 per spot, and the later CrackMomInertia and
                    // CalcPhiMn calls in this loop use whatever value it left.
                    fDepthToStl_2 = dPos_2;
                }
                else
                {
                    fDepthToStl_2 = dNeg_2;
                }

                // *** begin calculate area of steel for all spots
                // assume dec type 3,4,5 => ACI 530-99 2.3.3.3 (c) 3.i) design value (group 2) = span/20
                // for Dec type 1,2 design value (group 1) = solid span/600 < 0.007h
                fMaxBarSpa_2 = MasonrySubs.Instance.fMaxBarSpacing(GlobalData.sDesignCategory);
                // Convert.ToInt32 rounds to the nearest whole cell count, ties to even, so 45 / 8
                // = 5.625 gives 6 cells and a starting spacing of 48, above the 45 maximum.
                iNum_2 = Convert.ToInt32(fMaxBarSpa_2 / GlobalData.fCellSpacing);
                // Spacing starts at the rounded maximum and only narrows while one bar is tried.
                fBarSpacing_2 = iNum_2 * GlobalData.fCellSpacing;
                // effective width for L or C tee type of wall section (one spot of weak axis bending only)
                MasonrySubs.Instance.EffectWidth(ref fEffectiveWidth_2, fBarSpacing_2);
                // Spot and combination come from FindLCforUBCS; iLC_2 counts from 1, so lookups
                // subtract 1.
                iSpot_2 = DesignSpot[WType_2 - 1];
                iLC_2 = GlobalData.iDesignLoadComb[WType_2 - 1];
                // After a bar succeeds, the next smaller bar starts from that bar's final spacing,
                // not from the maximum; only the steel-failure exit below resets spacing.
                iBarN_2 = GlobalData.Bar.GetUpperBound(0);
                while (iBarN_2 >= GlobalData.Bar.GetLowerBound(0))
                {
                    do
                    {
                        do
                        {
                            // Innermost loop: settles a spacing meeting minimum steel and the
                            // axial stress rule, narrowing one cell per failed pass and
                            // recomputing widths and furnished area each time.
                            MasonrySubs.Instance.FlangeWebWidth(ref bf_2, ref bw_2, fEffectiveWidth_2, fBarSpacing_2);
                            // check minimum tension reinforcement spacing w.r.t. furnished steel
                            fAsFurn_2 = GlobalData.Bar[iBarN_2].Ab * GlobalData.fWallWidth / fBarSpacing_2;
                            if (fAsFurn_2 > GlobalData.fMinSteelRatio * GlobalData.fWallWidth * t_2)
                            {
                                iMinStlOK_2 = true;
                            }
                            else
                            {
                                // At one-cell spacing the minimum-steel rule is accepted even if
                                // unmet, since spacing cannot narrow further.
                                if (fBarSpacing_2 <= GlobalData.fCellSpacing)
                                {
                                    iMinStlOK_2 = true;
                                }
                                else
                                {
                                    iMinStlOK_2 = false;
                                    fBarSpacing_2 = fBarSpacing_2 - GlobalData.fCellSpacing;
                                }
                            }

                            if (iMinStlOK_2)
                            {
                                // design for axial compression with simple rule of thumb
                                Ag_2 = GlobalData.fWallWidth * t_2;
                                // Axial stress uses the gross strip area and the factored axial
                                // load at the design spot of the design combination.
                                fa_2 = GlobalData.LCAxialU[iSpot_2, iLC_2 - 1, WType_2 - 1] / Ag_2;
                                if (fa_2 < 0.05 * GlobalData.Wall.Fm)
                                {
                                    iWallOK_2 = true;
                                }
                                else
                                {
                                    // Between 0.05 f'm and 0.2 f'm the stress is accepted only
                                    // when h/t is at most 30; otherwise spacing narrows by a cell.
                                    if (fa_2 < (0.2 * GlobalData.Wall.Fm) && (H_2 / t_2 <= 30f))
                                    {
                                        iWallOK_2 = true;
                                    }
                                    else
                                    {
                                        // Once spacing is down to one cell the design stops with
                                        // code 6 when h/t exceeds 30, otherwise 7; the break
                                        // leaves only the innermost loop, and the test after it
                                        // leaves the next.
                                        if (fBarSpacing_2 <= GlobalData.fCellSpacing)
                                        {
                                            if (H_2 / t_2 > 30f)
                                            {
                                                iExitCode = 6;
                                            }
                                            else
                                            {
                                                iExitCode = 7;
                                            }
                                            break;
                                        }
                                        else
                                        {
                                            iWallOK_2 = false;
                                            fBarSpacing_2 = fBarSpacing_2 - GlobalData.fCellSpacing;
                                        }
                                    }
                                }
                            }
                        }
                        while (!iWallOK_2);

                        // An axial failure code also ends the middle loop; the test after that
                        // loop ends the bar loop.
                        if (iExitCode > 0)
                            break;

                        // Cleared so the innermost loop runs again on the next pass of the middle
                        // loop.
                        iWallOK_2 = false;

                        // Reloaded every pass because CheckAllLoadCases overwrites Pu_2.
                        Pu_2 = GlobalData.DesignAxial[WType_2 - 1];
                        // Cracked inertia uses the governing axial load with the current widths
                        // and furnished area.
                        CrackMomInertia(ref Icr_2, Ase_2, bw_2, bf_2, fDepthToStl_2, fAsFurn_2, Pu_2, WType_2);

                        // Gross inertia of the flange and web section; CheckAllLoadCases reuses
                        // Ig_2, S_2 and Mcr_2 from here, and S_2 takes the extreme fibre at t / 2.
                        Ig_2 = MasonrySubs.Instance.MomInertia(bw_2, bf_2, t_2);
                        S_2 = 2.0f * Ig_2 / t_2;

                        Ae_2 = MasonrySubs.Instance.NetMasArea(t_2, bw_2, bf_2);

                        // With bP4Mcr the axial stress P / Ae raises the cracking moment, capped
                        // where the fibre stress reaches 0.85 f'm. Example: S 150, fr 154.9, P
                        // 1000, Ae 30 and f'm 1500 give 12.5 * 188.2 = 2352.9, well under the cap
                        // of 15937.5.
                        if (GlobalData.bP4Mcr)
                        {
                            // P-delta magnification per TMS 5-7 eqn 3.2.2-5
                            Mcr_2 = Convert.ToSingle(S_2 / 12.0f * (fr + Pu_2 / Ae_2));
                            if (Mcr_2 > S_2 / 12.0 * 0.85 * GlobalData.Wall.Fm)
                            {
                                Mcr_2 = S_2 / 12.0f * 0.85f * GlobalData.Wall.Fm;
                            }
                        }
                        else
                        {
                            Mcr_2 = fr * S_2 / 12f;
                        }

                        // Cantilevers and parapets take top and mid-height deflections (spots 0
                        // and 5), the top axial load and the factored wall weight; other walls use
                        // the single design spot.
                        if (GlobalData.bCantileverWall || WType_2 == GlobalData.PARAPET_WALL)
                        {
                            // obtain delta and moment at wall top first
                            fDeltaTop_2 = GlobalData.LCDeltaU[0, iLC_2 - 1, WType_2 - 1];
                            fDeltaMid_2 = GlobalData.LCDeltaU[5, iLC_2 - 1, WType_2 - 1];
                            fMom_2 = GlobalData.DesignMom[WType_2 - 1];
                            fAxialTop_2 = GlobalData.LCAxialU[0, iLC_2 - 1, WType_2 - 1];
                            // GlobalData.fTemp carries the height into CalcWallWt; it is shared
                            // scratch, rewritten at each call site.
                            if (WType_2 == GlobalData.MAIN_WALL)
                            {
                                GlobalData.fTemp = GlobalData.fWallHt;
                            }
                            else
                            {
                                GlobalData.fTemp = GlobalData.fParapetHt;
                            }
                            fAxialWall_2 = CalcWallWt(iLC_2, GlobalData.fWallWeight, GlobalData.fTemp);
                            // Magnified moment and deflection go straight into this bar's Mu and
                            // Du slots, and fMom_2 becomes its magnitude.
                            PDeltaCantilever(ref Mu[iBarN_2, WType_2 - 1], ref Du[iBarN_2, WType_2 - 1], ref fMom_2, fAxialTop_2, fAxialWall_2, fDeltaTop_2, fDeltaMid_2, Mcr_2, Ig_2, Icr_2, WType_2);
                        }
                        else
                        {
                            // and for the design spot of the design load combination
                            fDelta_2 = GlobalData.LCDeltaU[iSpot_2, iLC_2 - 1, WType_2 - 1];
                            fMom_2 = GlobalData.DesignMom[WType_2 - 1];
                            fAxial_2 = GlobalData.DesignAxial[WType_2 - 1];
                            PDeltaWall(ref Mu[iBarN_2, WType_2 - 1], ref Du[iBarN_2, WType_2 - 1], ref fMom_2, fAxial_2, ref fDelta_2, iSpot_2, Mcr_2, Ig_2, Icr_2);
                        }

                        // The P-delta routines return magnitudes, so the sign of the governing
                        // moment is put back before steel sizing.
                        if (GlobalData.DesignMom[WType_2 - 1] > 0)
                        {
                            fTempMu_2 = Mu[iBarN_2, WType_2 - 1];
                        }
                        else
                        {
                            fTempMu_2 = -Mu[iBarN_2, WType_2 - 1];
                        }

                        // AreaStlUlt fills GlobalData.Ast with required and maximum areas; the
                        // furnished area must lie strictly between them.
                        MasonrySubs.Instance.AreaStlUlt(ref fTempMu_2, Pu_2, bw_2, bf_2, dPos_2, dNeg_2, ref GlobalData.Ast, WType_2);
                        if (fAsFurn_2 > GlobalData.Ast.ReqdAst & fAsFurn_2 < GlobalData.Ast.MaxAst)
                        {
                            iSteelOK_2 = true;
                            // find nominal moment capacity
                            CalcPhiMn(ref PhiMn[iBarN_2, WType_2 - 1], ref a_2, bf_2, bw_2, fDepthToStl_2, fAsFurn_2, Pu_2, WType_2);
                            // Even inside the steel range, capacity below the magnified demand
                            // narrows the spacing by one cell.
                            if (Math.Abs(PhiMn[iBarN_2, WType_2 - 1]) < Math.Abs(fTempMu_2))
                            {
                                iSteelOK_2 = false;
                                fBarSpacing_2 = fBarSpacing_2 - GlobalData.fCellSpacing;
                            }
                        }
                        else
                        {
                            iSteelOK_2 = false;
                            fBarSpacing_2 = fBarSpacing_2 - GlobalData.fCellSpacing;
                        }

                        // check shear and strength design requirements for current bar and spacing
                        if (iSteelOK_2)
                        {
                            // CheckAllLoadCases sets iDeflOK_2 from the service deflections of
                            // every combination and, on failure, narrows the spacing itself, so a
                            // single pass can narrow it twice with the shear check below.
                            CheckAllLoadCases();
                        }

                        if (iSteelOK_2)
                        {
                            // Shear capacity is 2.4 sqrt(f'm) Ae; example: f'm 1500 and Ae 30 give
                            // 2.4 * 38.73 * 30 = 2788.6.
                            GlobalData.PhiVn[iBarN_2, WType_2 - 1] = Convert.ToSingle(2.4f * Math.Sqrt(GlobalData.Wall.Fm) * Ae_2);
                            if (GlobalData.PhiVn[iBarN_2, WType_2 - 1] > Math.Abs(GlobalData.DesignShr[WType_2 - 1]))
                            {
                                iShrOK_2 = true;
                            }
                            else
                            {
                                iShrOK_2 = false;
                                fBarSpacing_2 = fBarSpacing_2 - GlobalData.fCellSpacing;
                            }
                        }

                        // Only a spacing passing both deflection and shear is stored; PhiMn is
                        // recomputed with the depth CheckAllLoadCases left in fDepthToStl_2.
                        if (iDeflOK_2 && iShrOK_2)
                        {
                            // find the moment capacity for flexural strength check
                            GlobalData.DesignSpa[iBarN_2, WType_2 - 1] = fBarSpacing_2;
                            Pu_2 = GlobalData.DesignAxial[WType_2 - 1];
                            CalcPhiMn(ref PhiMn[iBarN_2, WType_2 - 1], ref a_2, bf_2, bw_2, fDepthToStl_2, fAsFurn_2, Pu_2, WType_2);
                        }

                        // Below one cell, within 0.01, the search for this bar ends: a steel
                        // failure moves to the next bar at maximum spacing and writes no DesignSpa
                        // for this one, while a shear or deflection failure stops the whole design
                        // with code 3 or 4.
                        if (fBarSpacing_2 < GlobalData.fCellSpacing - 0.01)
                        {
                            if (!iSteelOK_2)
                            {
                                // try next bar size
                                fBarSpacing_2 = iNum_2 * GlobalData.fCellSpacing;
                                break;
                            }
                            else if (!iShrOK_2)
                            {
                                iExitCode = 3;
                                break;
                            }
                            else if (!iDeflOK_2)
                            {
                                iExitCode = 4;
                                break;
                            }
                        }
                    }
                    while (!iDeflOK_2 || !iShrOK_2);

                    if (iExitCode > 0)
                        break;

                    // Flags are cleared so the next bar's middle loop starts unproven.
                    iShrOK_2 = false;
                    iDeflOK_2 = false;
                    // try next bar size
                    iBarN_2 -= 1;
                }
            }

            // UBound gives the last index, so every iLoadComb entry is overwritten from the
            // shifted copy.
            for (i_2 = 0; i_2 <= Microsoft.VisualBasic.Information.UBound(GlobalData.iLoadComb, 1); i_2++)
            {
                GlobalData.iLoadComb[i_2] = iLC[i_2 + 1];
            }
            iLC = null;
        }

        /// <summary>
        /// Sets the modulus of rupture from f'm by material: Brick gives 2 sqrt(f'm) up to 125,
        /// solid-grouted other units 4 sqrt(f'm) up to 235, others 2.5 sqrt(f'm) up to 125. Only
        /// the exact string Brick takes the first branch, so Clay follows the grout rule. Example:
        /// f'm 1500 gives 77.5, 154.9 or 96.8.
        /// </summary>
        private void ModRupture(ref float fr)
        {
            // find modulus of rupture
            if (GlobalData.sMaterial == "Brick")
            {
                fr = Convert.ToSingle(2.0 * Math.Sqrt(GlobalData.Wall.Fm));
                if (fr > 125f)
                {
                    fr = 125f;
                }
            }
            else
            {
                if (GlobalData.bGroutSolid)
                {
                    fr = Convert.ToSingle(4.0 * Math.Sqrt(GlobalData.Wall.Fm));
                    if (fr > 235f)
                    {
                        fr = 235f;
                    }
                }
                else
                {
                    fr = Convert.ToSingle(2.5 * Math.Sqrt(GlobalData.Wall.Fm));
                    if (fr > 125f)
                    {
                        fr = 125f;
                    }
                }
            }
        }

        /// <summary>
        /// Scans the five load combinations for the one that governs steel and for the largest
        /// shear. For each it sets the _1 spot, axial load, moment and depth, then calls
        /// FindAreaStl, which updates DesignMom, DesignAxial, iDesignLoadComb and DesignSpot
        /// whenever a case governs; a positive return ends the scan with that code in iExitCode.
        /// Only DesignMom is cleared here, so the other design values keep earlier contents if no
        /// case qualifies.
        /// </summary>
        public void FindLCforUBCS(float H, float t, float dPos, float dNeg, int WType, ref int iExitCode, ref float mv)
        {
            fDepthToStl_1 = 0f;
            fEffectiveWidth_1 = 0f;
            fMaxBarSpa_1 = 0f;
            j_1 = 0;
            iNum_1 = 0;
            iBarN_1 = 0;
            iSpot_1 = 0;
            Pu_1 = 0f;
            fMomU_1 = 0f;
            AllFv_1 = 0f;
            fWorstShrCase_1 = 0f;
            fTempMaxShr_1 = 0f;
            fAsFurn_1 = 0f;
            fBarSpacing_1 = 0f;
            bf_1 = 0f;
            bw_1 = 0f;
            Ag_1 = 0f;
            fa_1 = 0f;
            iWallOK_1 = false;
            Ig_1 = 0f;
            S_1 = 0f;
            Mcr_1 = 0f;
            fr_1 = 0f;
            Icr_1 = 0f;
            Ase_1 = 0f;
            fDelta_1 = 0f;
            fMmag_1 = 0f;
            fDmag_1 = 0f;
            iBeenHereBefore_1 = false;
            iSteelOK_1 = false;
            fTempAst_1 = 0f;
            fTempMmag_1 = 0f;
            fDeltaTop_1 = 0f;
            fDeltaMid_1 = 0f;
            fAxialTop_1 = 0f;
            fAxialWall_1 = 0f;
            Ae_1 = 0d;

            // Arguments are copied into fields because FindAreaStl reads them from there.
            H_1 = H;
            t_1 = t;
            WType_1 = WType;
            dPos_1 = dPos;
            dNeg_1 = dNeg;

            // obtain maximum bar spacing which is assumed to be desiered spacing at the bar size of step 2 perfectly fits maximum spacing
            // ACI 530-99 2.3.3.3 (c) 3.i) design value (group 2) = span/20
            // TMS 5-7 6.1.6.1.2 and 6.1.6.1.3.1 maximum bar spacing when
            // 6.1.2.2 with mortar jointed effective width = 6 * t
            fMaxBarSpa_1 = MasonrySubs.Instance.fMaxBarSpacing(GlobalData.sDesignCategory);
            // find modulus of rupture
            ModRupture(ref fr_1);
            // bar may be only in 8 inch + width of meanigfull space
            iNum_1 = Convert.ToInt32(fMaxBarSpa_1 / GlobalData.fCellSpacing);
            // Same rounded starting spacing as in DesignUBCS; it carries across combinations and
            // only narrows or resets inside FindAreaStl.
            fBarSpacing_1 = iNum_1 * GlobalData.fCellSpacing;
            // effective width b for L or C tee type of wall section (one spot load only)
            MasonrySubs.Instance.EffectWidth(ref fEffectiveWidth_1, fBarSpacing_1);
            // Sizing starts at bar number 5, counted from 1 (Bar[4]); FindAreaStl moves down on
            // excess steel and may restart at Bar.Length.
            iBarN_1 = 5;

            GlobalData.DesignMom[WType_1 - 1] = 0f;
            // j_1 is the 0-based combination; FindAreaStl reads it through the field and returns
            // at once when iLoadComb[j_1] is 0.
            for (j_1 = 0; j_1 <= 4; j_1++)
            {
                // Spot 10 is the base (FormatDetailUBCS places spot l at (10 - l) tenths of the
                // height above the bottom), so cantilevers and parapets are sized for the base
                // moment and axial load, with top and mid-height deflections feeding P-delta.
                if (GlobalData.bCantileverWall || WType_1 == GlobalData.PARAPET_WALL)
                {
                    // find maximum, however mid-height load pattern must be from load condition 1
                    Pu_1 = GlobalData.LCAxialU[10, j_1, WType_1 - 1];
                    fMomU_1 = GlobalData.LCMomU[10, j_1, WType_1 - 1];
                    if (fMomU_1 > 0)
                    {
                        fDepthToStl_1 = dPos_1;
                    }
                    else
                    {
                        fDepthToStl_1 = dNeg_1;
                    }
                    iSpot_1 = 10;
                    fDeltaTop_1 = GlobalData.LCDeltaU[0, j_1, WType_1 - 1];
                    fDeltaMid_1 = GlobalData.LCDeltaU[5, j_1, WType_1 - 1];
                    fAxialTop_1 = GlobalData.LCAxialU[0, j_1, WType_1 - 1];
                    if (WType_1 == GlobalData.MAIN_WALL)
                    {
                        GlobalData.fTemp = GlobalData.fWallHt;
                    }
                    else
                    {
                        GlobalData.fTemp = GlobalData.fParapetHt;
                    }
                    // CalcWallWt takes the 1-based combination number and returns zero weight when
                    // that combination is switched off.
                    fAxialWall_1 = CalcWallWt(j_1 + 1, GlobalData.fWallWeight, GlobalData.fTemp);
                    iExitCode = FindAreaStl();
                    if (iExitCode > 0)
                    {
                        return;
                    }
                }
                else
                {
                    // max spot is at mid-height for main wall
                    iSpot_1 = GlobalData.MaxSpotU[j_1, WType_1 - 1];
                    // Other walls are checked at the maximum-moment spot with dPos and the
                    // minimum-moment spot with dNeg, using the Max and Min tables indexed
                    // [combination, WType - 1].
                    Pu_1 = GlobalData.MaxAxialU[j_1, WType_1 - 1];
                    fMomU_1 = GlobalData.MaxMomU[j_1, WType_1 - 1];
                    fDepthToStl_1 = dPos_1;
                    iExitCode = FindAreaStl();
                    if (iExitCode > 0)
                    {
                        return;
                    }

                    // max for either base or top of footing
                    iSpot_1 = GlobalData.MinSpotU[j_1, WType_1 - 1];
                    Pu_1 = GlobalData.MinAxialU[j_1, WType_1 - 1];
                    fMomU_1 = GlobalData.MinMomU[j_1, WType_1 - 1];
                    fDepthToStl_1 = dNeg_1;
                    iExitCode = FindAreaStl();
                    if (iExitCode > 0)
                    {
                        return;
                    }

                    // spot of maximum deflection for main wall
                    if (WType_1 == GlobalData.MAIN_WALL)
                    {
                        // The maximum-deflection spot is checked only for the main wall and only
                        // when it differs from both moment spots, with depth by moment sign.
                        if (GlobalData.MaxSpotU[j_1, WType_1 - 1] != GlobalData.MaxDeltaSpot[j_1, WType_1 - 1] && GlobalData.MinSpotU[j_1, WType_1 - 1] != GlobalData.MaxDeltaSpot[j_1, WType_1 - 1])
                        {
                            iSpot_1 = GlobalData.MaxDeltaSpot[j_1, WType_1 - 1];
                            Pu_1 = GlobalData.LCAxialU[iSpot_1, j_1, WType_1 - 1];
                            fMomU_1 = GlobalData.LCMomU[iSpot_1, j_1, WType_1 - 1];
                            if (fMomU_1 > 0f)
                            {
                                fDepthToStl_1 = dPos_1;
                            }
                            else
                            {
                                fDepthToStl_1 = dNeg_1;
                            }

                            iExitCode = FindAreaStl();
                            if (iExitCode > 0)
                            {
                                return;
                            }
                        }
                    }
                }

                // store the max forces for shear calculation
                if (fTempMaxShr_1 <= Math.Abs(GlobalData.MaxShrU[j_1, WType_1 - 1]))
                {
                    // The largest shear magnitude wins, a later combination on a tie; this runs
                    // even for switched-off combinations, since FindAreaStl returns 0 for them.
                    // The signed shear, its 1-based combination and |MoverV| are kept.
                    fTempMaxShr_1 = Math.Abs(GlobalData.MaxShrU[j_1, WType_1 - 1]);
                    GlobalData.DesignShr[WType_1 - 1] = GlobalData.MaxShrU[j_1, WType_1 - 1];
                    GlobalData.iShrLoadComb[WType_1 - 1] = j_1 + 1;
                    mv = Math.Abs(GlobalData.MoverV[j_1, WType_1 - 1]);
                }
            }
        }

        /// <summary>
        /// Recomputes detailed results of every active load combination for bar iBarN, counted from
        /// 1, at the spacing DesignUBCS stored. For each combination it sets depth, cracked
        /// inertia, cracking moment and magnified ultimate and service moments and deflections at
        /// the critical spots, picks the governing spot, then fills steel, axial stress, reduced
        /// moment and shear capacity into the LC arrays that FormatDetailUBCS prints.
        /// </summary>
        public void LCDesignUBCS(int iBarN, int WType)
        {
            float t = 0f;
            float dPos = 0f, dNeg = 0f;
            float d = 0f;
            float Ag = 0f;
            float bWTemp = 0f;
            int i, iLT, k;
            float fMom = 0f, fAxial = 0f, fTempMom = 0f, Temp_A = 0f, fDelta = 0f;
            float IcrMaxDelta = 0f, AseMaxDelta = 0f, IcrMax = 0f, AseMax = 0f, IcrMin = 0f, AseMin = 0f;
            float IcrSMaxDelta = 0f, IcrSMax = 0f, IcrSMin = 0f, IcrS = 0f;
            float fMs = 0f, fMu = 0f, Temp_Du = 0f, Temp_Ds = 0f;
            float fDesignAxial = 0f, Ae = 0f, SDt = 0f;
            float fDeltaTop = 0f, fDeltaMid = 0f, fAxialTop = 0f, fAxialWall = 0f;

            int[] iLC = new int[GlobalData.iLoadComb.Length + 1];

            AnalysisSubs.Instance.WeedOutLoadComb(ref iLC, WType);
            MasonrySubs.Instance.CalcWallProperties(WType, ref t, ref dPos, ref dNeg);
            MasonrySubs.Instance.fUnbrHeight(WType);
            // All per-combination arrays are reallocated on each call, so values from a previous
            // bar never survive.
            GlobalData.LCfa = new float[5];
            GlobalData.LCPhiVn = new float[5];
            LCIcr = new float[5];
            LCPhiMn = new float[5];
            LCMcr = new float[5];
            LCDs = new float[3, 5];
            LCDu = new float[3, 5];
            LCMu = new float[3, 5];
            GlobalData.LCd = new float[5];
            LCAse = new float[5];
            LCa = new float[5];

            // A bar without a design spacing returns here with every per-combination array still
            // zero.
            if (GlobalData.DesignSpa[iBarN - 1, WType - 1] == 0)
            {
                return;
            }
            // Effective, flange and web widths are rebuilt from the stored spacing into
            // GlobalData.LCbf and LCbw, which the report prints.
            MasonrySubs.Instance.EffectWidth(ref bWTemp, GlobalData.DesignSpa[iBarN - 1, WType - 1]);
            MasonrySubs.Instance.FlangeWebWidth(ref GlobalData.LCbf, ref GlobalData.LCbw, bWTemp, GlobalData.DesignSpa[iBarN - 1, WType - 1]);
            ModRupture(ref LCfr);

            Ag = GlobalData.fWallWidth * t;

            Ae = MasonrySubs.Instance.NetMasArea(t, GlobalData.LCbw, GlobalData.LCbf);
            // Example: bar area 0.31, width 12 and spacing 32 give a furnished area of 0.116.
            GlobalData.LCAsFurn = GlobalData.Bar[iBarN - 1].Ab * GlobalData.fWallWidth / GlobalData.DesignSpa[iBarN - 1, WType - 1];
            // Minimum area is fMinSteelRatio times the gross strip area; here it is only printed,
            // not checked.
            GlobalData.LCAsMin = GlobalData.fMinSteelRatio * GlobalData.fWallWidth * t;

            for (iLT = 0; iLT <= 4; iLT++)
            {
                if (GlobalData.iLoadComb[iLT] != 0)
                {
                    // Cantilevers and parapets use base spot 10 for moment and axial load and
                    // spots 0 and 5 for deflection; row 0 of the LC arrays takes the deflections,
                    // rows 1 and 2 the magnified moment.
                    if (GlobalData.bCantileverWall || WType == GlobalData.PARAPET_WALL)
                    {
                        // for the mid-height spot = 10 so assign it into dummy maximum spot
                        fMom = GlobalData.LCMomU[10, iLT, WType - 1];
                        if (fMom > 0)
                        {
                            GlobalData.LCd[iLT] = dPos;
                        }
                        else
                        {
                            GlobalData.LCd[iLT] = dNeg;
                        }

                        fDesignAxial = GlobalData.LCAxialU[10, iLT, WType - 1];
                        CrackMomInertia(ref LCIcr[iLT], LCAse[iLT], GlobalData.LCbw, GlobalData.LCbf, GlobalData.LCd[iLT], GlobalData.LCAsFurn, fDesignAxial, WType);

                        GlobalData.LCIg = MasonrySubs.Instance.MomInertia(GlobalData.LCbw, GlobalData.LCbf, t);
                        GlobalData.LCS = 2f * GlobalData.LCIg / t;
                        if (GlobalData.bP4Mcr)
                        {
                            // P-delta magnification, Eqn. 3.7-5 TMS 5-7
                            LCMcr[iLT] = GlobalData.LCS / 12f * (LCfr + fDesignAxial / Ae);
                            if (LCMcr[iLT] > GlobalData.LCS / 12.0 * 0.85 * GlobalData.Wall.Fm)
                            {
                                LCMcr[iLT] = GlobalData.LCS / 12f * 0.85f * GlobalData.Wall.Fm;
                            }
                        }
                        else
                        {
                            LCMcr[iLT] = LCfr * GlobalData.LCS / 12f;
                        }

                        // find max delta at top of wall in load case iLT
                        fDeltaTop = GlobalData.LCDeltaU[0, iLT, WType - 1];
                        fDeltaMid = GlobalData.LCDeltaU[5, iLT, WType - 1];
                        fAxialTop = GlobalData.LCAxialU[0, iLT, WType - 1];
                        if (WType == GlobalData.MAIN_WALL)
                        {
                            GlobalData.fTemp = GlobalData.fWallHt;
                        }
                        else
                        {
                            GlobalData.fTemp = GlobalData.fParapetHt;
                        }
                        fAxialWall = CalcWallWt(iLT + 1, GlobalData.fWallWeight, GlobalData.fTemp);

                        // Ultimate pass: factored deflections, the top axial load and the factored
                        // wall weight of combination iLT + 1.
                        PDeltaCantilever(ref fMu, ref Temp_Du, ref fMom, fAxialTop, fAxialWall, fDeltaTop, fDeltaMid, LCMcr[iLT], GlobalData.LCIg, LCIcr[iLT], WType);

                        // find service delta at top of wall in load combination
                        fDeltaTop = GlobalData.LCDeltaS[0, iLT, WType - 1];
                        // Service pass: service deflections and axial loads, with the cracking
                        // moment SDt recomputed from the service axial load at spot 10.
                        fDeltaMid = GlobalData.LCDeltaS[5, iLT, WType - 1];
                        fAxialTop = GlobalData.LCAxial[0, iLT, WType - 1];

                        if (GlobalData.bP4Mcr)
                        {
                            SDt = GlobalData.LCS / 12f * (LCfr + GlobalData.LCAxial[10, iLT, WType - 1] / Ae);
                            if (SDt > GlobalData.LCS / 12.0 * 0.85 * GlobalData.Wall.Fm)
                            {
                                SDt = GlobalData.LCS / 12f * 0.85f * GlobalData.Wall.Fm;
                            }
                        }
                        else
                        {
                            SDt = GlobalData.LCS / 12f * LCfr;
                        }

                        CrackMomInertia(ref IcrS, LCAse[iLT], GlobalData.LCbw, GlobalData.LCbf, GlobalData.LCd[iLT], GlobalData.LCAsFurn, GlobalData.LCAxial[10, iLT, WType - 1], WType);

                        if (WType == GlobalData.MAIN_WALL)
                        {
                            GlobalData.fTemp = GlobalData.fWallHt;
                        }
                        else
                        {
                            GlobalData.fTemp = GlobalData.fParapetHt;
                        }
                        // Combination number 6 makes CalcWallWt return the unfactored wall weight
                        // for the service check.
                        fAxialWall = CalcWallWt(6, GlobalData.fWallWeight, GlobalData.fTemp);

                        fTempMom = GlobalData.LCMom[10, iLT, WType - 1];
                        PDeltaCantilever(ref fMs, ref Temp_Ds, ref fTempMom, fAxialTop, fAxialWall, fDeltaTop, fDeltaMid, SDt, GlobalData.LCIg, IcrS, WType);

                        // Row 0 keeps the unmagnified spot-0 moment magnitude with both
                        // deflections; rows 1 and 2 repeat the magnified moment with zero
                        // deflection, so FormatDetailUBCS shows it at the maximum and minimum
                        // moment spots.
                        LCMu[0, iLT] = Math.Abs(GlobalData.LCMomU[0, iLT, WType - 1]);
                        LCDu[0, iLT] = Temp_Du;
                        LCDs[0, iLT] = Temp_Ds;
                        LCMu[1, iLT] = fMu;
                        LCDu[1, iLT] = 0f;
                        LCDs[1, iLT] = 0f;
                        LCMu[2, iLT] = fMu;
                        LCDu[2, iLT] = 0f;
                        LCDs[2, iLT] = 0f;
                    }
                    else
                    {
                        // Other walls run an ultimate then a service P-delta at three spots,
                        // maximum deflection, maximum moment and minimum moment, storing rows 0, 1
                        // and 2.
                        k = GlobalData.MaxDeltaSpot[iLT, WType - 1];
                        fMom = GlobalData.LCMomU[k, iLT, WType - 1];
                        if (fMom > 0)
                        {
                            d = dPos;
                        }
                        else
                        {
                            d = dNeg;
                        }

                        fAxial = GlobalData.LCAxialU[k, iLT, WType - 1];
                        fTempMom = GlobalData.LCMom[k, iLT, WType - 1];
                        Temp_A = GlobalData.LCAxial[k, iLT, WType - 1];

                        // check spot of maximum deflection
                        CrackMomInertia(ref IcrMaxDelta, AseMaxDelta, GlobalData.LCbw, GlobalData.LCbf, d, GlobalData.LCAsFurn, fAxial, WType);
                        GlobalData.LCIg = MasonrySubs.Instance.MomInertia(GlobalData.LCbw, GlobalData.LCbf, t);
                        GlobalData.LCS = 2f * GlobalData.LCIg / t;
                        if (GlobalData.bP4Mcr)
                        {
                            // P-delta magnification, Eqn. 3.7-5 TMS 5-7
                            LCMcr[iLT] = GlobalData.LCS / 12f * (LCfr + fAxial / Ae);
                            if (LCMcr[iLT] > GlobalData.LCS / 12.0 * 0.85 * GlobalData.Wall.Fm)
                            {
                                LCMcr[iLT] = GlobalData.LCS / 12f * 0.85f * GlobalData.Wall.Fm;
                            }
                        }
                        else
                        {
                            LCMcr[iLT] = GlobalData.LCS / 12f * LCfr;
                        }

                        fDelta = GlobalData.LCDeltaU[k, iLT, WType - 1];
                        PDeltaWall(ref LCMu[0, iLT], ref LCDu[0, iLT], ref fMom, fAxial, ref fDelta, k, LCMcr[iLT], GlobalData.LCIg, IcrMaxDelta);

                        // The service cracking moment SDt comes from the service axial load at the
                        // maximum-deflection spot and is reused for the other two spots.
                        if (GlobalData.bP4Mcr)
                        {
                            SDt = GlobalData.LCS / 12f * (LCfr + Temp_A / Ae);
                            if (SDt > GlobalData.LCS / 12f * 0.85 * GlobalData.Wall.Fm)
                            {
                                SDt = GlobalData.LCS / 12f * 0.85f * GlobalData.Wall.Fm;
                            }
                        }
                        else
                        {
                            SDt = GlobalData.LCS / 12f * LCfr;
                        }

                        CrackMomInertia(ref IcrSMaxDelta, AseMaxDelta, GlobalData.LCbw, GlobalData.LCbf, d, GlobalData.LCAsFurn, Temp_A, WType);
                        fDelta = GlobalData.LCDeltaS[k, iLT, WType - 1];
                        PDeltaWall(ref fMs, ref LCDs[0, iLT], ref fTempMom, Temp_A, ref fDelta, k, SDt, GlobalData.LCIg, IcrSMaxDelta);

                        // check spot of maximum moment
                        k = GlobalData.MaxSpotU[iLT, WType - 1];
                        fMom = GlobalData.LCMomU[k, iLT, WType - 1];
                        fAxial = GlobalData.LCAxialU[k, iLT, WType - 1];
                        fTempMom = GlobalData.LCMom[k, iLT, WType - 1];
                        Temp_A = GlobalData.LCAxial[k, iLT, WType - 1];

                        // The maximum-moment spot always uses depth dPos and the minimum-moment
                        // spot dNeg, whatever the moment sign.
                        CrackMomInertia(ref IcrMax, AseMax, GlobalData.LCbw, GlobalData.LCbf, dPos, GlobalData.LCAsFurn, fAxial, WType);
                        fDelta = GlobalData.LCDeltaU[k, iLT, WType - 1];
                        PDeltaWall(ref LCMu[1, iLT], ref LCDu[1, iLT], ref fMom, fAxial, ref fDelta, k, LCMcr[iLT], GlobalData.LCIg, IcrMax);

                        // also check service deflection
                        CrackMomInertia(ref IcrSMax, AseMax, GlobalData.LCbw, GlobalData.LCbf, dPos, GlobalData.LCAsFurn, Temp_A, WType);
                        fDelta = GlobalData.LCDeltaS[k, iLT, WType - 1];
                        PDeltaWall(ref fMs, ref LCDs[1, iLT], ref fTempMom, Temp_A, ref fDelta, k, SDt, GlobalData.LCIg, IcrSMax);
                        // The larger of the maximum-moment and maximum-deflection ultimate moments
                        // governs, a tie going to the maximum-moment spot; its inertia, axial load
                        // and depth become this combination's design values.
                        if (LCMu[1, iLT] >= LCMu[0, iLT])
                        {
                            fMu = LCMu[1, iLT];
                            LCIcr[iLT] = IcrMax;
                            LCAse[iLT] = AseMax;
                            fDesignAxial = GlobalData.MaxAxialU[iLT, WType - 1];
                            GlobalData.LCd[iLT] = dPos;
                        }
                        else
                        {
                            fMu = LCMu[0, iLT];
                            LCIcr[iLT] = IcrMaxDelta;
                            LCAse[iLT] = AseMaxDelta;
                            k = GlobalData.MaxDeltaSpot[iLT, WType - 1];
                            fDesignAxial = GlobalData.LCAxialU[k, iLT, WType - 1];
                            if (GlobalData.LCMomU[k, iLT, WType - 1] > 0)
                            {
                                GlobalData.LCd[iLT] = dPos;
                            }
                            else
                            {
                                GlobalData.LCd[iLT] = dNeg;
                            }
                        }

                        // check spot of minimum moment
                        k = GlobalData.MinSpotU[iLT, WType - 1];
                        fMom = GlobalData.LCMomU[k, iLT, WType - 1];
                        fAxial = GlobalData.LCAxialU[k, iLT, WType - 1];
                        fTempMom = GlobalData.LCMom[k, iLT, WType - 1];
                        Temp_A = GlobalData.LCAxial[k, iLT, WType - 1];
                        CrackMomInertia(ref IcrMin, AseMin, GlobalData.LCbw, GlobalData.LCbf, dNeg, GlobalData.LCAsFurn, fAxial, WType);
                        fDelta = GlobalData.LCDeltaU[k, iLT, WType - 1];
                        PDeltaWall(ref LCMu[2, iLT], ref LCDu[2, iLT], ref fMom, fAxial, ref fDelta, k, LCMcr[iLT], GlobalData.LCIg, IcrMin);

                        // also check service deflection
                        CrackMomInertia(ref IcrSMin, AseMin, GlobalData.LCbw, GlobalData.LCbf, dNeg, GlobalData.LCAsFurn, Temp_A, WType);
                        fDelta = GlobalData.LCDeltaS[k, iLT, WType - 1];
                        PDeltaWall(ref fMs, ref LCDs[2, iLT], ref fTempMom, Temp_A, ref fDelta, k, SDt, GlobalData.LCIg, IcrSMin);
                        if (LCMu[2, iLT] > fMu)
                        {
                            LCIcr[iLT] = IcrMin;
                            LCAse[iLT] = AseMin;
                            fDesignAxial = GlobalData.MinAxialU[iLT, WType - 1];
                            GlobalData.LCd[iLT] = dNeg;
                        }
                    }

                    // finding area of steel
                    MasonrySubs.Instance.AreaStlUlt(ref fMu, fDesignAxial, GlobalData.LCbw, GlobalData.LCbf, dPos, dNeg, ref GlobalData.Ast, WType);
                    // Only MaxAst of the result is kept, for the As max. line of the report.
                    LCAsMax[iLT] = GlobalData.Ast.MaxAst;

                    // check axial compression limit fa
                    GlobalData.LCfa[iLT] = fDesignAxial / Ag;

                    // find nominal strength
                    CalcPhiMn(ref LCPhiMn[iLT], ref LCa[iLT], GlobalData.LCbf, GlobalData.LCbw, GlobalData.LCd[iLT], GlobalData.LCAsFurn, fDesignAxial, WType);
                    // Shear capacity uses the same 2.4 sqrt(f'm) Ae rule as DesignUBCS, so it is
                    // the same for every combination.
                    GlobalData.LCPhiVn[iLT] = Convert.ToSingle(2.4f * Math.Sqrt(GlobalData.Wall.Fm) * Ae);
                }
            }

            for (i = 0; i <= Microsoft.VisualBasic.Information.UBound(GlobalData.iLoadComb, 1); i++)
            {
                GlobalData.iLoadComb[i] = iLC[i + 1];
            }

            iLC = null;
        }

        /// <summary>
        /// Returns the wall self-weight over height fHt for combination iLC from 1 to 5, factored
        /// by that combination's dead-load factor and multiplied by its iLoadComb entry, so an
        /// inactive combination gives 0. Case 6 returns the unfactored weight for service checks;
        /// any other number returns 0. Example: weight 60, height 10, width 12, factor 1.2 and flag
        /// 1 give 1.2 * 60 * 10 * 12 / 12 = 720.
        /// </summary>
        public float CalcWallWt(int iLC, float fWallWt, float fHt)
        {
            float returnValue = 0f;
            switch (iLC)
            {
                case 1:
                    returnValue = GlobalData.LC1DLF * fWallWt * fHt * GlobalData.fWallWidth * GlobalData.iLoadComb[iLC - 1] / 12f;
                    break;
                case 2:
                    returnValue = GlobalData.LC2DLF * fWallWt * fHt * GlobalData.fWallWidth * GlobalData.iLoadComb[iLC - 1] / 12f;
                    break;
                case 3:
                    returnValue = GlobalData.LC3DLF * fWallWt * fHt * GlobalData.fWallWidth * GlobalData.iLoadComb[iLC - 1] / 12f;
                    break;
                case 4:
                    returnValue = GlobalData.LC4DLF * fWallWt * fHt * GlobalData.fWallWidth * GlobalData.iLoadComb[iLC - 1] / 12f;
                    break;
                case 5:
                    returnValue = GlobalData.LC5DLF * fWallWt * fHt * GlobalData.fWallWidth * GlobalData.iLoadComb[iLC - 1] / 12f;
                    break;
                case 6:
                    // Seismic load
                    returnValue = fWallWt * fHt * GlobalData.fWallWidth / 12f;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Computes the cracked moment of inertia of the strip for a furnished steel area and axial
        /// load. Finda gives the stress block depth, divided by 0.85 for the neutral axis depth c;
        /// the compressed masonry, flange alone or flange plus web, and the steel transformed by
        /// the modular ratio are combined about their common centroid y. A neutral axis reaching
        /// past t less the shell thickness returns the gross inertia instead.
        /// </summary>
        private void CrackMomInertia(ref float Icr, float Ase, float bw, float bf, float d, float fAsFurn, float Pu, int WType)
        {
            float t;
            double d3, n2, a, c, y;
            double X = 0, Cw = 0, Cf = 0, Tens = 0, F0 = 0;

            if (WType == GlobalData.MAIN_WALL)
            {
                t = (GlobalData.fWallThick - GlobalData.fFudgeFactor);
            }
            else
            {
                t = (GlobalData.fParapetThick - GlobalData.fFudgeFactor);
            }

            // d3 is the radius of one round bar carrying the whole furnished area, used for the
            // steel's own inertia pi r^4 / 4.
            d3 = Math.Sqrt(fAsFurn / 3.1415927);
            n2 = GlobalData.Wall.ModRatio;

            a = GlobalData.fShellThick;

            // Procedure to find depth of compression block
            Finda(ref X, t, ref Cw, ref Cf, ref Tens, ref F0, a, bw, bf, d, fAsFurn, 0.85f, Pu);
            // Example: X 1.7 gives c 2.0; with shell thickness 1.25 and t 7.625 that is the
            // flange-plus-web case.
            c = X / 0.85;
            // continue for T-sec, I-sec, or L-sec
            if (c >= (t - a))
            {
                // The compression zone covers nearly the full depth, so the gross section inertia
                // from MomInertia is used.
                Icr = MasonrySubs.Instance.MomInertia(bw, bf, t);
            }
            else if (c > a)
            {
                // find the neutral axis
                y = ((bf * a * a / 2.0) + ((c - a) * bw * (a + (c - a) / 2.0)) + n2 * fAsFurn * d) / (bf * a + (c - a) * bw + n2 * fAsFurn);
                // Flange block about y by the parallel-axis rule, then the web block from a to c,
                // then the transformed steel.
                Icr = Convert.ToSingle(bf * Math.Pow(a, 3) / 12.0 + bf * a * Math.Pow((y - a / 2.0), 2));
                Icr = Convert.ToSingle(Icr + bw * Math.Pow((c - a), 3) / 12.0 + (c - a) * bw * Math.Pow(((c - a) / 2.0 + a - y), 2));
                Icr = Convert.ToSingle(Icr + (3.1415927 * Math.Pow(d3, 4) / 4.0 + fAsFurn * Math.Pow((d - y), 2)) * n2);
            }
            else if (c <= a)
            {
                // find the neutral axis
                y = ((bf * c * c / 2.0) + n2 * fAsFurn * d) / (bf * c + n2 * fAsFurn);
                // Compression within the shell: a rectangle of width bf and depth c plus the
                // transformed steel.
                Icr = Convert.ToSingle(bf * Math.Pow(c, 3) / 12.0 + bf * c * Math.Pow(y - c / 2.0, 2));
                Icr = Convert.ToSingle(Icr + (3.1415927 * Math.Pow(d3, 4) / 4.0 + fAsFurn * Math.Pow(d - y, 2)) * n2);
            }
        }

        /// <summary>
        /// Magnifies the base moment of a cantilever wall or parapet for P-delta: the top axial
        /// load acts through the top deflection and the wall weight through the mid-height
        /// deflection, kept in proportion to the top as it changes. Cracking and the 1 percent stop
        /// follow PDeltaWall, and the caller's fMomBase becomes its clamped magnitude. Example:
        /// base 500, Mcr 800, top 0.3, mid 0.1, loads 1000 and 600: pass 1 gives 530 and 0.318,
        /// pass 2 gives 531.8 and 0.3191, 0.3 percent, so it returns.
        /// </summary>
        public void PDeltaCantilever(ref float fMomMag, ref float fDeltaMag, ref float fMomBase, float fAxialTop, float fAxialWall, float fDeltaTop, float fDeltaMid, float Mcr, float Ig, float Icr, int WType)
        {
            float t;
            float Ic;
            float DeltaCr;
            float fDg;

            if (WType == GlobalData.MAIN_WALL)
            {
                t = GlobalData.fWallThick - GlobalData.fFudgeFactor;
            }
            else
            {
                t = GlobalData.fParapetThick - GlobalData.fFudgeFactor;
            }

            // Ic is the solid-section inertia for this wall type's thickness; both input
            // deflections are rescaled by Ic / Ig.
            Ic = GlobalData.fWallWidth * t * t * t / 12f;
            fDeltaTop = Math.Abs(fDeltaTop) * Ic / Ig;
            fDeltaMid = Math.Abs(fDeltaMid) * Ic / Ig;

            // minimum delta
            if (fDeltaTop < 0.000001)
                fDeltaTop = 0.000001f;
            if (fDeltaMid < 0.000001)
                fDeltaMid = 0.000001f;

            // minimum moment, avoids divide by zero
            fMomBase = Math.Abs(fMomBase);
            if (fMomBase < 0.04)
                fMomBase = 0.04f;

            // Above the cracking moment only the part of the top deflection beyond the cracking
            // share is scaled by Ig / Icr.
            DeltaCr = fDeltaTop;
            if (fMomBase > Mcr)
            {
                // TMS 5-7
                DeltaCr = fDeltaTop * Mcr / fMomBase;
                fDeltaMag = DeltaCr + (fDeltaTop - DeltaCr) * Ig / Icr;
            }
            else
            {
                fDeltaMag = fDeltaTop;
            }
            // Mid-height deflection is scaled by the same factor the cracking adjustment applied
            // to the top.
            fDeltaMid = fDeltaMid * fDeltaMag / fDeltaTop;

            fDg = fDeltaMag;
            do
            {
                // The base moment adds the top load times the top deflection and the wall weight
                // times the mid-height deflection, each divided by 12.
                fMomMag = fMomBase + fAxialTop * fDeltaMag / 12f + fAxialWall * fDeltaMid / 12f;
                if (fMomMag > Mcr)
                {
                    fDeltaMag = DeltaCr + (fDeltaTop * fMomMag / fMomBase - DeltaCr) * Ig / Icr;
                }
                else
                {
                    fDeltaMag = fDeltaTop * fMomMag / fMomBase;
                }

                if (Math.Abs(fDeltaMag - fDg) * 100.0 / fDeltaMag < 1)
                {
                    return;
                }
                else
                {
                    // Mid-height deflection follows the top's change before the next pass; the
                    // loop limit uses the main wall height even for a parapet.
                    fDeltaMid = fDeltaMid * fDeltaMag / fDg;
                    fDg = fDeltaMag;
                }
            }
            while (!(fDeltaMag > GlobalData.fWallHt * 12.0));
        }

        /// <summary>
        /// Evaluates equilibrium for a trial stress block depth a: masonry compression at Factor
        /// times f'm over the flange up to tf and the web beyond it, less the steel area when a
        /// passes d, against a steel force from strain compatibility. F0 is compression minus Pu
        /// minus steel force, zero at equilibrium, and Cw, Cf and Tens come back for the moment
        /// arms in CalcPhiMn.
        /// </summary>
        private void ForceBal(double a, double tf, float bw, float bf, float d, float fAsFurn, float Factor, float ClayMod, float Pu, ref double Cw, ref double Cf, ref double Tens, ref double F0)
        {
            float Fa;

            try
            {
                // Fa is Factor times f'm; every caller here passes 0.85.
                Fa = Factor * GlobalData.Wall.Fm;
            
                Cf = Fa * bf * a;
                Cw = 0;

                // Past the shell the flange force is fixed at the full shell depth and the web
                // carries the rest.
                if (a > tf)
                {
                    Cf = Fa * bf * tf;
                    Cw = Fa * bw * (a - tf);
                    if (a > d)
                    {
                        Cw = Cw - (Fa * fAsFurn);
                    }
                }

                // concrete has on average 12 strain in compressin
                // clay brick has 1.4 of concrete
                Tens = fAsFurn * (GlobalData.Wall.Es * 1000f) * 0.0025 * ClayMod * ((d - a / Factor) / (a / Factor));
                // The neutral axis is a / Factor, and steel strain is 0.0025 times ClayMod times
                // (d - c) / c, positive in tension; stress is capped at plus or minus Fy. Example:
                // a 1.7, Factor 0.85, d 3.8 and ClayMod 1 give c 2.0 and strain 0.0025 * 0.9 =
                // 0.00225.
                if (Tens > 0)
                {
                    if (GlobalData.Wall.Es * 1000f * 0.0025 * ClayMod * ((d - a / Factor) / (a / Factor)) > GlobalData.Wall.Fy * 1000f)
                    {
                        Tens = fAsFurn * GlobalData.Wall.Fy * 1000f;
                    }
                }
                else
                {
                    if (GlobalData.Wall.Es * 1000f * 0.0025 * ClayMod * ((d - a / Factor) / (a / Factor)) < -1.0f * GlobalData.Wall.Fy * 1000f)
                    {
                        Tens = -1.0f * fAsFurn * GlobalData.Wall.Fy * 1000f;
                    }
                }
                // Negative F0 means the block is too shallow and positive too deep, which Finda
                // uses to move its bounds.
                F0 = Cf + Cw - Pu - Tens;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Finds the stress block depth X where the ForceBal residual is within 0.01, by false
        /// position between 0.001 and t - 0.001. Each pass evaluates both ends, interpolates X,
        /// then replaces the lower end when the residual at X is not positive and the upper end
        /// otherwise. The loop has no pass limit and relies on the residual changing sign across
        /// the range; forces at the final X return through the ref arguments.
        /// </summary>
        private void Finda(ref double X, double t, ref double Cwx, ref double Cfx, ref double Tensx, ref double F0x, double tf, float bw, float bf, float d, float fAsFurn, float Factor, float Pu)
        {
            // NOT INCLUDE shear effects (AISC 4th eq.8.3.8 Beam-Column)
            double a;
            double upper;
            double Cw = 0, Cf = 0, Tens = 0, F0 = 0, Cwl = 0, Cfl = 0, Tensl = 0, F0l = 0;
            float ClayMod = 0f;

            const double eChange = 0.001;
            // ClayMod raises the masonry strain by 1.4 for brick and clay; with any other material
            // string it stays 0, which makes the steel force zero.
            switch (GlobalData.sMaterial)
            {
                case "Brick":
                case "Clay":
                    ClayMod = 1.4f;
                    break;
                case "CMU":
                    ClayMod = 1;
                    break;
                default:
                    break;
            }
            // Both bounds stay 0.001 inside the faces.
            a = eChange;
            upper = t - eChange;
            // Seeding F0x at 10 forces at least one pass.
            F0x = 10.0;
            while (!(Math.Abs(F0x) < 0.01))
            {
                ForceBal(a, tf, bw, bf, d, fAsFurn, Factor, ClayMod, Pu, ref Cw, ref Cf, ref Tens, ref F0);
                ForceBal(upper, tf, bw, bf, d, fAsFurn, Factor, ClayMod, Pu, ref Cwl, ref Cfl, ref Tensl, ref F0l);
                // X is rounded to single precision before the residual at X is evaluated.
                X = Convert.ToSingle(a + (F0 * (upper - a)) / (F0 - F0l));
                // obtain the load maximise eccentricty of compression block
                ForceBal(X, tf, bw, bf, d, fAsFurn, Factor, ClayMod, Pu, ref Cwx, ref Cfx, ref Tensx, ref F0x);
                if (F0x <= 0)
                {
                    a = X;
                }
                else
                {
                    upper = X;
                }
            }
        }

        /// <summary>
        /// Sizes steel for combination j_1 at the spot, moment, axial load and depth FindLCforUBCS
        /// placed in the _1 fields, returning 0 when accepted or skipped, 6 or 7 on axial failure
        /// at one-cell spacing, and 2 when no bar fits. It narrows spacing for the axial rule,
        /// computes cracked properties and the P-delta moment, and changes bar or spacing until the
        /// furnished area lies strictly between required and maximum.
        /// </summary>
        private int FindAreaStl()
        {
            do
            {
                if (GlobalData.iLoadComb[j_1] == 0)
                {
                    // only continue analysis if load more than 0
                    break;
                }

                // From reference ACI 530-99 for brick masonry
                fAsFurn_1 = GlobalData.Bar[iBarN_1 - 1].Ab * GlobalData.fWallWidth / fBarSpacing_1;
                do
                {
                    // effective width b for L or C tee type of wall section
                    MasonrySubs.Instance.FlangeWebWidth(ref bf_1, ref bw_1, fEffectiveWidth_1, fBarSpacing_1);

                    // 2003 edition 3.3.6.6 Axial compression
                    // design for axial compression with simple rule of thumb
                    Ag_1 = GlobalData.fWallWidth * t_1;
                    fa_1 = GlobalData.LCAxialU[iSpot_1, j_1, WType_1 - 1] / Ag_1;
                    if (fa_1 < 0.05 * GlobalData.Wall.Fm)
                    {
                        iWallOK_1 = true;
                    }
                    else
                    {
                        if (fa_1 < (0.2 * GlobalData.Wall.Fm) && (H_1 / t_1 <= 30.0f))
                        {
                            iWallOK_1 = true;
                        }
                        else
                        {
                            if (fBarSpacing_1 <= GlobalData.fCellSpacing)
                            {
                                // Codes 6 and 7 mirror the axial failures of DesignUBCS: 6 when
                                // h/t exceeds 30.
                                if (H_1 / t_1 > 30f)
                                {
                                    return 6;
                                }
                                else
                                {
                                    return 7;
                                }
                            }
                            else
                            {
                                iWallOK_1 = false;
                                fBarSpacing_1 = fBarSpacing_1 - GlobalData.fCellSpacing;
                            }
                        }
                    }
                }
                while (!iWallOK_1);

                iWallOK_1 = false;

                Ig_1 = MasonrySubs.Instance.MomInertia(bw_1, bf_1, t_1);
                S_1 = 2f * Ig_1 / t_1;

                Ae_1 = MasonrySubs.Instance.NetMasArea(t_1, bw_1, bf_1);
                // The cracking moment follows the same rule as in DesignUBCS, with Pu_1 as the
                // axial load.
                if (GlobalData.bP4Mcr)
                {
                    // P-delta magnification per TMS 5-7 eqn 3.2.2-5
                    Mcr_1 = Convert.ToSingle(S_1 / 12f * (fr_1 + Pu_1 / Ae_1));
                    if (Mcr_1 > S_1 / 12f * 0.85f * GlobalData.Wall.Fm)
                    {
                        Mcr_1 = S_1 / 12f * 0.85f * GlobalData.Wall.Fm;
                    }
                }
                else
                {
                    Mcr_1 = fr_1 * S_1 / 12f;
                }

                CrackMomInertia(ref Icr_1, Ase_1, bw_1, bf_1, fDepthToStl_1, fAsFurn_1, Pu_1, WType_1);

                // The P-delta routines turn the moment they are given into its magnitude, so they
                // get a copy and fMomU_1 keeps its sign.
                float fMomPDelta = fMomU_1;
                if (GlobalData.bCantileverWall || WType_1 == GlobalData.PARAPET_WALL)
                {
                    // only bearing wall and parapet are cantilever wall
                    PDeltaCantilever(ref fMmag_1, ref fDmag_1, ref fMomPDelta, fAxialTop_1, fAxialWall_1, fDeltaTop_1, fDeltaMid_1, Mcr_1, Ig_1, Icr_1, WType_1);
                }
                else
                {
                    fDelta_1 = GlobalData.LCDeltaU[iSpot_1, j_1, WType_1 - 1];
                    PDeltaWall(ref fMmag_1, ref fDmag_1, ref fMomPDelta, Pu_1, ref fDelta_1, iSpot_1, Mcr_1, Ig_1, Icr_1);
                }

                // find the magnifed moments
                if (fMomU_1 < 0)
                {
                    // The magnified moment gets back the sign of the original moment before steel
                    // sizing.
                    fMmag_1 = -fMmag_1;
                }

                MasonrySubs.Instance.AreaStlUlt(ref fMmag_1, Pu_1, bw_1, bf_1, dPos_1, dNeg_1, ref GlobalData.Ast, WType_1);
                if (fAsFurn_1 > GlobalData.Ast.ReqdAst && fAsFurn_1 < GlobalData.Ast.MaxAst)
                {
                    iSteelOK_1 = true;
                }
                else
                {
                    // Too much steel moves to the next smaller bar, and reaching bar 0 returns 2.
                    // Too little tightens spacing. Running out of spacing restarts once from
                    // the largest bar (iBarN_1 = Bar.Length) at maximum spacing; a second run-out returns 2.
                    if (fAsFurn_1 > GlobalData.Ast.MaxAst)
                    {
                        iSteelOK_1 = false;
                        iBarN_1 = iBarN_1 - 1;
                        if (iBarN_1 == 0)
                        {
                            return 2;
                        }
                    }
                    else
                    {
                        iSteelOK_1 = false;
                        fBarSpacing_1 = fBarSpacing_1 - GlobalData.fCellSpacing;
                        if (fBarSpacing_1 < GlobalData.fCellSpacing - 0.01)
                        {
                            if (!iBeenHereBefore_1)
                            {
                                iBeenHereBefore_1 = true;
                                iBarN_1 = GlobalData.Bar.Length;
                                fBarSpacing_1 = iNum_1 * GlobalData.fCellSpacing;
                            }
                            else
                            {
                                return 2;
                            }
                        }
                    }
                }

                // A case replaces the stored one by needing more steel while required steel
                // exceeds 0.001; a case needing none replaces it when its magnified moment is
                // larger. Example: case 1 needs 0.20 and is stored; case 2 needs 0 with a larger
                // moment and replaces it, setting the stored area to 0, so a later case needing
                // 0.05 replaces that in turn.
                if (iSteelOK_1)
                {
                    if (GlobalData.Ast.ReqdAst > 0.001)
                    {
                        if (fTempAst_1 < GlobalData.Ast.ReqdAst)
                        {
                            fTempAst_1 = GlobalData.Ast.ReqdAst;
                            fTempMmag_1 = Math.Abs(fMmag_1);
                            GlobalData.DesignMom[WType_1 - 1] = fMomU_1;
                            GlobalData.DesignAxial[WType_1 - 1] = Pu_1;
                            GlobalData.iDesignLoadComb[WType_1 - 1] = j_1 + 1;
                            DesignSpot[WType_1 - 1] = iSpot_1;
                        }
                    }
                    else
                    {
                        if (Math.Abs(fMmag_1) > fTempMmag_1)
                        {
                            fTempAst_1 = GlobalData.Ast.ReqdAst;
                            fTempMmag_1 = Math.Abs(fMmag_1);
                            GlobalData.DesignMom[WType_1 - 1] = fMomU_1;
                            GlobalData.DesignAxial[WType_1 - 1] = Pu_1;
                            GlobalData.iDesignLoadComb[WType_1 - 1] = j_1 + 1;
                            DesignSpot[WType_1 - 1] = iSpot_1;
                        }
                    }
                }
            }
            while (!iSteelOK_1);

            // Reached after the loop accepts a steel case or after the early exit for a
            // switched-off combination.
            return 0;
        }

        /// <summary>
        /// Checks service deflection of the current bar and spacing in every combination against
        /// MaxDeltaS, using the _2 section fields DesignUBCS set. It starts with iDeflOK_2 true and
        /// clears it on any exceedance; if all pass it stores the service deflection of the design
        /// combination in Ds, otherwise it narrows fBarSpacing_2 by one cell. Icr_2, fDepthToStl_2,
        /// Pu_2 and the other _2 working fields are overwritten along the way.
        /// </summary>
        private void CheckAllLoadCases()
        {
            iDeflOK_2 = true;
            // There is no iLoadComb test here, so switched-off combinations are checked as well.
            for (i_2 = 1; i_2 <= 5; i_2++)
            {
                if (GlobalData.bCantileverWall || WType_2 == GlobalData.PARAPET_WALL)
                {
                    // obtain P-delta deflection at top of wall, find d w.r.t. mainwall
                    Pu_2 = GlobalData.LCAxialU[10, i_2 - 1, WType_2 - 1];
                    if (GlobalData.LCMomU[10, i_2 - 1, WType_2 - 1] > 0)
                    {
                        fDepthToStl_2 = dPos_2;
                    }
                    else
                    {
                        fDepthToStl_2 = dNeg_2;
                    }

                    // The service axial load at spot 10 sets the cracked inertia, while Mcr_2,
                    // Ig_2 and the widths stay those of the design combination.
                    CrackMomInertia(ref Icr_2, Ase_2, bw_2, bf_2, fDepthToStl_2, fAsFurn_2, GlobalData.LCAxial[10, i_2 - 1, WType_2 - 1], WType_2);
                    fDeltaTop_2 = GlobalData.LCDeltaS[0, i_2 - 1, WType_2 - 1];
                    fDeltaMid_2 = GlobalData.LCDeltaS[5, i_2 - 1, WType_2 - 1];
                    fMom_2 = GlobalData.LCMom[10, i_2 - 1, WType_2 - 1];
                    fAxialTop_2 = GlobalData.LCAxial[0, i_2 - 1, WType_2 - 1];
                    if (WType_2 == GlobalData.MAIN_WALL)
                    {
                        GlobalData.fTemp = GlobalData.fWallHt;
                    }
                    else
                    {
                        GlobalData.fTemp = GlobalData.fParapetHt;
                    }
                    fAxialWall_2 = CalcWallWt(6, GlobalData.fWallWeight, GlobalData.fTemp);

                    PDeltaCantilever(ref fTempMs_2, ref fTempDs_2, ref fMom_2, fAxialTop_2, fAxialWall_2, fDeltaTop_2, fDeltaMid_2, Mcr_2, Ig_2, Icr_2, WType_2);
                    if (fTempDs_2 > MaxDeltaS[WType_2 - 1])
                    {
                        iDeflOK_2 = false;
                    }
                }
                else
                {
                    // first wall maximum spot
                    GlobalData.intTemp = GlobalData.MaxSpotU[i_2 - 1, WType_2 - 1];
                    // Other walls check the maximum-moment spot with dPos, the minimum-moment spot
                    // with dNeg and, for the main wall, the maximum-deflection spot with depth by
                    // moment sign.
                    Pu_2 = GlobalData.MaxAxialU[i_2 - 1, WType_2 - 1];
                    CrackMomInertia(ref Icr_2, Ase_2, bw_2, bf_2, dPos_2, fAsFurn_2, GlobalData.LCAxial[GlobalData.intTemp, i_2 - 1, WType_2 - 1], WType_2);
                    fDelta_2 = GlobalData.LCDeltaS[GlobalData.intTemp, i_2 - 1, WType_2 - 1];
                    fMom_2 = GlobalData.LCMom[GlobalData.intTemp, i_2 - 1, WType_2 - 1];
                    fAxial_2 = GlobalData.LCAxial[GlobalData.intTemp, i_2 - 1, WType_2 - 1];
                    PDeltaWall(ref fTempMs_2, ref fTempDs_2, ref fMom_2, fAxial_2, ref fDelta_2, GlobalData.intTemp, Mcr_2, Ig_2, Icr_2);
                    if (fTempDs_2 > MaxDeltaS[WType_2 - 1])
                    {
                        iDeflOK_2 = false;
                    }

                    // Check minimum spot
                    GlobalData.intTemp = GlobalData.MinSpotU[i_2 - 1, WType_2 - 1];
                    Pu_2 = GlobalData.MinAxialU[i_2 - 1, WType_2 - 1];
                    CrackMomInertia(ref Icr_2, Ase_2, bw_2, bf_2, dNeg_2, fAsFurn_2, GlobalData.LCAxial[GlobalData.intTemp, i_2 - 1, WType_2 - 1], WType_2);
                    fDelta_2 = GlobalData.LCDeltaS[GlobalData.intTemp, i_2 - 1, WType_2 - 1];
                    fMom_2 = GlobalData.LCMom[GlobalData.intTemp, i_2 - 1, WType_2 - 1];
                    fAxial_2 = GlobalData.LCAxial[GlobalData.intTemp, i_2 - 1, WType_2 - 1];
                    PDeltaWall(ref fTempMs_2, ref fTempDs_2, ref fMom_2, fAxial_2, ref fDelta_2, GlobalData.intTemp, Mcr_2, Ig_2, Icr_2);
                    if (fTempDs_2 > MaxDeltaS[WType_2 - 1])
                    {
                        iDeflOK_2 = false;
                    }

                    // check spot of maximum deflection for main wall
                    if (WType_2 == GlobalData.MAIN_WALL)
                    {
                        GlobalData.intTemp = GlobalData.MaxDeltaSpot[i_2 - 1, WType_2 - 1];
                        Pu_2 = GlobalData.LCAxialU[GlobalData.intTemp, i_2 - 1, WType_2 - 1];
                        if (GlobalData.LCMomU[GlobalData.intTemp, i_2 - 1, WType_2 - 1] > 0f)
                        {
                            fDepthToStl_2 = dPos_2;
                        }
                        else
                        {
                            fDepthToStl_2 = dNeg_2;
                        }

                        CrackMomInertia(ref Icr_2, Ase_2, bw_2, bf_2, fDepthToStl_2, fAsFurn_2, GlobalData.LCAxial[GlobalData.intTemp, i_2 - 1, WType_2 - 1], WType_2);
                        fDelta_2 = GlobalData.LCDeltaS[GlobalData.intTemp, i_2 - 1, WType_2 - 1];
                        fMom_2 = GlobalData.LCMom[GlobalData.intTemp, i_2 - 1, WType_2 - 1];
                        fAxial_2 = GlobalData.LCAxial[GlobalData.intTemp, i_2 - 1, WType_2 - 1];
                        PDeltaWall(ref fTempMs_2, ref fTempDs_2, ref fMom_2, fAxial_2, ref fDelta_2, GlobalData.intTemp, Mcr_2, Ig_2, Icr_2);
                        if (fTempDs_2 > MaxDeltaS[WType_2 - 1])
                        {
                            iDeflOK_2 = false;
                        }
                    }
                }
            }

            if (iDeflOK_2)
            {
                // With every combination passing, the service deflection of the design combination
                // goes into this bar's Ds slot.
                if (GlobalData.bCantileverWall || WType_2 == GlobalData.PARAPET_WALL)
                {
                    // obtain the service loads of the design load combination
                    fMom_2 = GlobalData.LCMom[10, iLC_2 - 1, WType_2 - 1];
                    Pu_2 = GlobalData.LCAxialU[10, iLC_2 - 1, WType_2 - 1];
                    if (fMom_2 > 0)
                    {
                        fDepthToStl_2 = dPos_2;
                    }
                    else
                    {
                        fDepthToStl_2 = dNeg_2;
                    }

                    CrackMomInertia(ref Icr_2, Ase_2, bw_2, bf_2, fDepthToStl_2, fAsFurn_2, GlobalData.LCAxial[10, iLC_2 - 1, WType_2 - 1], WType_2);
                    fDeltaTop_2 = GlobalData.LCDeltaS[0, iLC_2 - 1, WType_2 - 1];
                    fDeltaMid_2 = GlobalData.LCDeltaS[5, iLC_2 - 1, WType_2 - 1];
                    fAxialTop_2 = GlobalData.LCAxial[0, iLC_2 - 1, WType_2 - 1];
                    if (WType_2 == GlobalData.MAIN_WALL)
                    {
                        GlobalData.fTemp = GlobalData.fWallHt;
                    }
                    else
                    {
                        GlobalData.fTemp = GlobalData.fParapetHt;
                    }
                    fAxialWall_2 = CalcWallWt(6, GlobalData.fWallWeight, GlobalData.fTemp);

                    PDeltaCantilever(ref fTempMs_2, ref Ds[iBarN_2, WType_2 - 1], ref fMom_2, fAxialTop_2, fAxialWall_2, fDeltaTop_2, fDeltaMid_2, Mcr_2, Ig_2, Icr_2, WType_2);
                }
                else
                {
                    // obtain P-delta results at spot of current loadcombination
                    fDelta_2 = GlobalData.LCDeltaS[iSpot_2, iLC_2 - 1, WType_2 - 1];
                    fMom_2 = GlobalData.LCMom[iSpot_2, iLC_2 - 1, WType_2 - 1];
                    fAxial_2 = GlobalData.LCAxialU[iSpot_2, iLC_2 - 1, WType_2 - 1];
                    if (fMom_2 > 0)
                    {
                        fDepthToStl_2 = dPos_2;
                    }
                    else
                    {
                        fDepthToStl_2 = dNeg_2;
                    }

                    // The cracked inertia here uses the factored axial load, while the P-delta
                    // pass below uses the service one.
                    CrackMomInertia(ref Icr_2, Ase_2, bw_2, bf_2, fDepthToStl_2, fAsFurn_2, fAxial_2, WType_2);
                    fAxial_2 = GlobalData.LCAxial[iSpot_2, iLC_2 - 1, WType_2 - 1];
                    PDeltaWall(ref fTempMs_2, ref Ds[iBarN_2, WType_2 - 1], ref fMom_2, fAxial_2, ref fDelta_2, iSpot_2, Mcr_2, Ig_2, Icr_2);
                }
            }
            else
            {
                // A deflection failure narrows the spacing here; DesignUBCS tests the narrower
                // spacing on its next pass.
                fBarSpacing_2 = fBarSpacing_2 - GlobalData.fCellSpacing;
            }
        }

        /// <summary>
        /// Fills the summary tables for WType: Reslt1 and Reslt1Text hold value, label and unit
        /// cells, and Reslt2 holds one row per bar, from 0, with service and ultimate deflection,
        /// magnified moment, reduced moment, shear capacity and spacing, each multiplied by its
        /// GlobalData.Unit factor. Labels of the design and shear combinations come from
        /// LoadCombLabels.
        /// </summary>
        public void FormatSummaryUBCS(int WType, ref string[,] Reslt1, ref string[,] Reslt1Text, ref string[,] Reslt2, ref string[,] Reslt2Text)
        {
            int i, j;
            bool t;
            string sTemp1 = string.Empty;
            string sTemp2 = string.Empty;

            t = true;
            // Both label calls pass true and also fill GlobalData.sDesignfbStr and sDesignFvStr.
            MasonrySubs.Instance.LoadCombLabels(GlobalData.iDesignLoadComb[WType - 1], GlobalData.fStressIncr, ref sTemp1, ref GlobalData.sDesignfbStr, t);
            t = true;
            MasonrySubs.Instance.LoadCombLabels(GlobalData.iShrLoadComb[WType - 1], GlobalData.fStressIncr, ref sTemp2, ref GlobalData.sDesignFvStr, t);

            if (WType == GlobalData.MAIN_WALL)
            {
                // Main wall and parapet differ only in which height, thickness and steel centroid
                // fill rows 0 to 2.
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
                default:
                    break;
            }
            Reslt1[2, 1] = "IBC 2000 Strength Design";
            Reslt1Text[2, 2] = "Design Method";
            Reslt1Text[2, 3] = "Strength Design ";
            Reslt1[3, 0] = GlobalData._MWallDocument.Format3(GlobalData.Fp[WType - 1] * GlobalData.Unit.PlfF, GlobalData.Unit.PlfFFmt);
            Reslt1Text[3, 0] = "Seismic Force,|Fp";
            Reslt1Text[3, 1] = GlobalData.Unit.PlfFStr;
            // Design moment and axial load are the signed, unmagnified values FindAreaStl stored.
            Reslt1[3, 1] = GlobalData._MWallDocument.Format3(GlobalData.DesignMom[WType - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt);
            Reslt1Text[3, 2] = "Design Moment,|Mu";
            Reslt1Text[3, 3] = GlobalData.Unit.FtLbStr;
            Reslt1[4, 0] = GlobalData._MWallDocument.Format3(GlobalData.HbyT[WType - 1], "##0.00");
            Reslt1Text[4, 0] = "h' / t Ratio";
            Reslt1Text[4, 1] = "";
            Reslt1[4, 1] = GlobalData._MWallDocument.Format3(GlobalData.DesignAxial[WType - 1] * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt);
            Reslt1Text[4, 2] = "Axial Load,|Pu";
            Reslt1Text[4, 3] = GlobalData.Unit.LbfStr;
            // MaxDeltaS is 0.007 times the unbraced height, set by DesignUBCS.
            Reslt1[5, 0] = GlobalData._MWallDocument.Format3(MaxDeltaS[WType - 1] * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
            Reslt1Text[5, 0] = "Allowable Deflection,|δa";
            Reslt1Text[5, 1] = GlobalData.Unit.IncStr;
            Reslt1[5, 1] = sTemp1;
            Reslt1Text[5, 2] = "Load Combination";
            Reslt1Text[5, 3] = Reslt1[5, 1];
            // 0.8 and 0.6 are printed as constants; 0.8 matches the factor inside CalcPhiMn.
            Reslt1[7, 0] = GlobalData._MWallDocument.Format3(0.8, "0.00");
            Reslt1Text[7, 0] = "Flexure Reduction,|ø";
            Reslt1Text[7, 1] = "";
            // Shear is shown as a magnitude, while DesignShr keeps its sign.
            Reslt1[7, 1] = GlobalData._MWallDocument.Format3(Math.Abs(GlobalData.DesignShr[WType - 1] * GlobalData.Unit.Lbf), GlobalData.Unit.LbfFmt);
            Reslt1Text[7, 2] = "Design Shear,|Vu";
            Reslt1Text[7, 3] = GlobalData.Unit.LbfStr;
            Reslt1[8, 0] = GlobalData._MWallDocument.Format3(0.6, "0.00");
            Reslt1Text[8, 0] = "Shear Reduction,|ø";
            Reslt1Text[8, 1] = "";
            Reslt1[8, 1] = sTemp2;
            Reslt1Text[8, 2] = "Load Combination";
            Reslt1Text[8, 3] = Reslt1[8, 1];

            // Bar names go into row 1 of Reslt2Text from column 1, so it needs at least Bar.Length
            // + 1 columns; PrintUBCS allocates 8.
            for (i = 1; i <= GlobalData.Bar.Length; i++)
            {
                Reslt2Text[1, i] = GlobalData.Bar[i - 1].Sz;
            }
            Reslt2Text[0, 0] = "Bar\rSize";
            Reslt2Text[0, 1] = "Delta ser.\r   δ ser.  (" + GlobalData.Unit.IncStr + ")";
            Reslt2Text[0, 2] = "Delta ult.\r   δ ult.   (" + GlobalData.Unit.IncStr + ")";
            Reslt2Text[0, 3] = "Mu\rMu    (" + GlobalData.Unit.FtLbStr + ")  ";
            Reslt2Text[0, 4] = "øMn\r(" + GlobalData.Unit.FtLbStr + ")";
            Reslt2Text[0, 5] = "øVn\r(" + GlobalData.Unit.LbfStr + ")";
            Reslt2Text[0, 6] = "Bar Spa.\r(" + GlobalData.Unit.IncStr + " o.c.)";

            for (i = 0; i <= GlobalData.Bar.Length - 1; i++)
            {
                // A zero spacing marks a bar DesignUBCS did not accept; its six cells read N/A,
                // which PrintUBCS detects to shift the columns.
                if (GlobalData.DesignSpa[i, WType - 1] == 0)
                {
                    for (j = 0; j <= 5; j++)
                    {
                        Reslt2[i, j] = "N/A      ";
                    }
                    continue;
                }
                Reslt2[i, 0] = GlobalData._MWallDocument.Format3(Ds[i, WType - 1] * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + "      ";
                Reslt2[i, 1] = GlobalData._MWallDocument.Format3(Du[i, WType - 1] * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + "      ";
                Reslt2[i, 2] = GlobalData._MWallDocument.Format3(Mu[i, WType - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt) + "      ";
                Reslt2[i, 3] = GlobalData._MWallDocument.Format3(PhiMn[i, WType - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt) + "      ";
                Reslt2[i, 4] = GlobalData._MWallDocument.Format3(GlobalData.PhiVn[i, WType - 1] * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt) + "      ";
                Reslt2[i, 5] = GlobalData._MWallDocument.Format3(GlobalData.DesignSpa[i, WType - 1] * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + "      ";
            }
        }

        /// <summary>
        /// Fills the detail tables for one combination counted from 1: LCReslt1 lists the eleven
        /// spots with factored moment, axial load and shear plus the LCDesignUBCS deflections and
        /// moment at the three critical spots, and LCReslt2 the section, material and capacity
        /// values. It reads arrays LCDesignUBCS allocates, so that call comes first.
        /// </summary>
        public void FormatDetailUBCS(int WType, int iLoadCase, ref string[,] LCReslt1, ref string[,] LCReslt1Text, ref string[,] LCReslt2, ref string[,] LCReslt2Text)
        {
            int l;
            int iTemp;
            bool y;
            float Fmt;
            float SpotHt;

            iTemp = iLoadCase;
            y = true;

            MasonrySubs.Instance.LoadCombLabels(iLoadCase, GlobalData.fStressIncr, ref GlobalData.sLCName, ref GlobalData.sLCStressIncr, y);
            // Spot numbers 0 to 10 go into row 1, columns 1 to 11.
            for (l = 1; l <= 11; l++)
            {
                LCReslt1Text[1, l] = System.Convert.ToString(l - 1);
            }
            LCReslt1Text[0, 0] = "No.";
            LCReslt1Text[0, 1] = "Dist. From\rBot. (" + GlobalData.Unit.FtStr + ")";
            LCReslt1Text[0, 2] = "Mu\r(" + GlobalData.Unit.FtLbStr + ")";
            LCReslt1Text[0, 3] = "Pu\r(" + GlobalData.Unit.LbfStr + ")";
            LCReslt1Text[0, 4] = "Vu\r(" + GlobalData.Unit.LbfStr + ")";
            // Only English units get the longer deflection headers.
            if (GlobalData.UnitsType == GlobalData.English)
            {
                LCReslt1Text[0, 5] = "Delta ser.\r  δ ser. (" + GlobalData.Unit.IncStr + ")";
                LCReslt1Text[0, 6] = "Delta ult.\r  δ ult.  (" + GlobalData.Unit.IncStr + ")";
            }
            else
            {
                LCReslt1Text[0, 5] = "Delta ser.\r  δ s (" + GlobalData.Unit.IncStr + ")   ";
                LCReslt1Text[0, 6] = "Delta ult.\r  δ u (" + GlobalData.Unit.IncStr + ")   ";
            }
            LCReslt1Text[0, 7] = "Mu\rMu   (" + GlobalData.Unit.FtLbStr + ") ";
            Fmt = 0f;
            // Fmt grows by SpotHt / 10 each pass, so spot l sits at SpotHt minus l tenths of it
            // above the bottom: for height 10, spot 0 reads 10 and spot 3 reads 7.
            for (l = 0; l <= 10; l++)
            {
                if (WType == GlobalData.MAIN_WALL)
                {
                    SpotHt = GlobalData.fWallHt;
                }
                else
                {
                    SpotHt = GlobalData.fParapetHt;
                }
                LCReslt1[l, 0] = GlobalData._MWallDocument.Format3(Math.Abs(SpotHt - Fmt) * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt) + "    ";
                LCReslt1[l, 1] = GlobalData._MWallDocument.Format3(GlobalData.LCMomU[l, iTemp - 1, WType - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt) + "    ";
                LCReslt1[l, 2] = GlobalData._MWallDocument.Format3(GlobalData.LCAxialU[l, iTemp - 1, WType - 1] * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt) + "    ";
                LCReslt1[l, 3] = GlobalData._MWallDocument.Format3(GlobalData.LCShrU[l, iTemp - 1, WType - 1] * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt) + "    ";
                // Order sets precedence: when the maximum-deflection spot coincides with a moment
                // spot, row 0 of the LC arrays is shown; spots matching none get blank cells.
                if (l == GlobalData.MaxDeltaSpot[iTemp - 1, WType - 1])
                {
                    LCReslt1[l, 4] = GlobalData._MWallDocument.Format3(LCDs[0, iTemp - 1] * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + "    ";
                    LCReslt1[l, 5] = GlobalData._MWallDocument.Format3(LCDu[0, iTemp - 1] * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + "    ";
                    LCReslt1[l, 6] = GlobalData._MWallDocument.Format3(LCMu[0, iTemp - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt) + "    ";
                }
                else if (l == GlobalData.MaxSpotU[iTemp - 1, WType - 1])
                {
                    LCReslt1[l, 4] = GlobalData._MWallDocument.Format3(LCDs[1, iTemp - 1] * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + "    ";
                    LCReslt1[l, 5] = GlobalData._MWallDocument.Format3(LCDu[1, iTemp - 1] * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + "    ";
                    LCReslt1[l, 6] = GlobalData._MWallDocument.Format3(LCMu[1, iTemp - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt) + "    ";
                }
                else if (l == GlobalData.MinSpotU[iTemp - 1, WType - 1])
                {
                    LCReslt1[l, 4] = GlobalData._MWallDocument.Format3(LCDs[2, iTemp - 1] * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + "    ";
                    LCReslt1[l, 5] = GlobalData._MWallDocument.Format3(LCDu[2, iTemp - 1] * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + "    ";
                    LCReslt1[l, 6] = GlobalData._MWallDocument.Format3(LCMu[2, iTemp - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt) + "    ";
                }
                else
                {
                    LCReslt1[l, 4] = "";
                    LCReslt1[l, 5] = "";
                    LCReslt1[l, 6] = "";
                }
                Fmt += SpotHt / 10f;
            }

            LCReslt2[1, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCbf * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
            LCReslt2Text[1, 0] = "Effective Width,|b";
            LCReslt2Text[1, 1] = GlobalData.Unit.IncStr;
            LCReslt2[2, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCbw * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
            LCReslt2Text[2, 0] = "Effect. Core Width,|b'";
            LCReslt2Text[2, 1] = GlobalData.Unit.IncStr;
            if (GlobalData.UnitsType == GlobalData.English)
            {
                // English units use the inch format; other units print inertia and section modulus
                // in scientific notation.
                LCReslt2[3, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCIg * Math.Pow(GlobalData.Unit.Inc, 4.0), GlobalData.Unit.IncFmt);
            }
            else
            {
                LCReslt2[3, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCIg * Math.Pow(GlobalData.Unit.Inc, 4.0), "0.00 E-00");
            }
            LCReslt2Text[3, 0] = "Moment of Inertia,|Ig";
            LCReslt2Text[3, 1] = GlobalData.Unit.IncStr + "^4";
            if (GlobalData.UnitsType == GlobalData.English)
            {
                LCReslt2[4, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCS * Math.Pow(GlobalData.Unit.Inc, 3.0), GlobalData.Unit.IncFmt);
            }
            else
            {
                LCReslt2[4, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCS * Math.Pow(GlobalData.Unit.Inc, 3.0), "0.00 E-00");
            }
            LCReslt2Text[4, 0] = "Section Modulus,|S";
            LCReslt2Text[4, 1] = GlobalData.Unit.IncStr + "^3";
            LCReslt2[5, 0] = GlobalData._MWallDocument.Format3(LCfr * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
            LCReslt2Text[5, 0] = "Modulus of Rupture,|fr";
            LCReslt2Text[5, 1] = GlobalData.Unit.PsiStr;
            LCReslt2[6, 0] = GlobalData._MWallDocument.Format3(LCMcr[iTemp - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt);
            LCReslt2Text[6, 0] = "Cracking Moment,|Mcr";
            LCReslt2Text[6, 1] = GlobalData.Unit.FtLbStr;
            LCReslt2[1, 1] = GlobalData._MWallDocument.Format3(LCAsMax[iTemp - 1] * Math.Pow(GlobalData.Unit.Inc, 2.0), GlobalData.Unit.AsFFmt);
            LCReslt2Text[1, 2] = "As max.";
            LCReslt2Text[1, 3] = GlobalData.Unit.IncStr + "^2";
            // The limit value comes from FaLimit of DesignUBCS, while the label re-derives 0.05 or
            // 0.20 from HbyT.
            LCReslt2[3, 1] = GlobalData._MWallDocument.Format3(FaLimit[WType - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
            if (GlobalData.HbyT[WType - 1] > 30f)
            {
                GlobalData.sTemp = "0.05 * f'm";
            }
            else
            {
                GlobalData.sTemp = "0.20 * f'm";
            }
            LCReslt2Text[3, 2] = "Axial Limit,  " + GlobalData.sTemp;
            LCReslt2Text[3, 3] = GlobalData.Unit.PsiStr;
            LCReslt2[4, 1] = GlobalData._MWallDocument.Format3(GlobalData.LCfa[iTemp - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
            LCReslt2Text[4, 2] = "Axial Stress,|fa";
            LCReslt2Text[4, 3] = GlobalData.Unit.PsiStr;
            LCReslt2[5, 1] = GlobalData._MWallDocument.Format3(LCPhiMn[iTemp - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt);
            LCReslt2Text[5, 2] = "Nominal Moment,|øMn";
            LCReslt2Text[5, 3] = GlobalData.Unit.FtLbStr;
            LCReslt2[6, 1] = GlobalData._MWallDocument.Format3(GlobalData.LCPhiVn[iTemp - 1] * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt);
            LCReslt2Text[6, 2] = "Nominal Shear,|øVn";
            LCReslt2Text[6, 3] = GlobalData.Unit.LbfStr;
        }

        /// <summary>
        /// Prints the strength design report for WType and bar iBarN, counted from 1: a summary of
        /// design loads, properties and the per-bar table when Pr[2] (main wall) or Pr[4] (parapet)
        /// is set, and detailed results for each active combination, after LCDesignUBCS recomputes
        /// them, when Pr[3] or Pr[5] is set. It allocates the GlobalData result arrays, fills them
        /// through FormatSummaryUBCS and FormatDetailUBCS, prints through MWPrint, then writes
        /// iLoadComb back and sets the arrays to null.
        /// </summary>
        public void PrintUBCS(int WType, int iBarN, bool[] Pr)
        {
            float fHt;
            float t;
            int l;
            int i;
            string sTemp1;
            string v;
            string sLine1, sLine2, sLine3, sLine4, sLine5;
            string sLine8, sLine9, sLine10, sLine12;
            string sLine14 = "", sLine15 = "", sLine16 = "", sLine17 = "", sLine18 = "";
            try
            {
                // Shifted copy of the load combination flags, written back at the end as in
                // DesignUBCS.
                int[] iLC = new int[GlobalData.iLoadComb.Length + 1];
                AnalysisSubs.Instance.WeedOutLoadComb(ref iLC, WType);

                // FmtRebarDesign gets the bar number and its stored spacing for the REBAR DESIGN
                // line.
                sTemp1 = GlobalData._MWallDocument.FmtRebarDesign(iBarN, GlobalData.DesignSpa[iBarN - 1, WType - 1]);
                fHt = MasonrySubs.Instance.fUnbrHeight(WType);

                if (WType == GlobalData.MAIN_WALL)
                {
                    t = GlobalData.fWallThick - GlobalData.fFudgeFactor;
                }
                else
                {
                    t = GlobalData.fParapetThick - GlobalData.fFudgeFactor;
                }

                GlobalData.sTemp = GlobalData._MWallDocument.Format3(GlobalData.fWallWidth * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt).TrimStart();
                // sLine1 adds the per-strip-width suffix to quantities given per strip.
                sLine1 =  " / " + GlobalData.sTemp + GlobalData.Unit.IncStr;

                // bReinfWall is set true before MinSteel fills the minimum-steel lines used in the
                // summary.
                GlobalData.bReinfWall = true;
                AnalysisSubs.Instance.MinSteel(ref sLine14, ref sLine15, ref sLine16, ref sLine17, ref sLine18, GlobalData.bReinfWall);

                sLine2 = "      |-------P-Delta Results--------|";
                sLine3 = "      |  Delta      Delta            |";
                sLine4 = " Bar  | Service    Ultimate    Mu    |    øMn        øVn     Bar Spa.";

                sLine8 = Strings.Space(50) + "|------P-Delta Results-------|";
                sLine9 = "                                                  |  Delta     Delta           |";
                sLine10 = "No.  Dist From    Mu        Pu        Vu          | Service   Ultimate    Mu   |";

                // Header units follow UnitsType: MetricMKS, English, or newton-based headers for
                // any other value.
                if (GlobalData.UnitsType == GlobalData.MetricMKS)
                {
                    sLine5 = "Size     (mm.)      (mm.)    (Kg-m.)    (Kg-m.)     (Kg.)   (mm. o.c.)";
                    sLine12 = "     Bot (m.)   (Kg-m.)    (Kg.)     (Kg.)           (mm.)     (mm.)    (Kg-m.) ";
                }
                else if (GlobalData.UnitsType == GlobalData.English)
                {
                    sLine5 = "Size     (in.)      (in.)    (ft-lb)    (ft-lb)     (lbs)   (in. o.c.)";
                    sLine12 = "     Bot (ft)   (ft-lb)    (lbs)     (lbs)           (in.)     (in.)    (ft-lb) ";
                }
                else
                {
                    sLine5 = "Size     (mm.)      (mm.)    (N-m.)     (N-m.)      (N.)    (mm. o.c.)";
                    sLine12 = "     Bot (m.)   (N-m.)     (N.)      (N.)            (mm.)     (mm.)    (N-m.) ";
                }

                // Array shapes bound the data: Reslt2 has 7 rows and Reslt2Text 8 columns, so the
                // summary handles at most 7 bar sizes, and LCReslt1 has 11 rows for spots 0 to 10.
                GlobalData.Reslt1 = new string[9, 2];
                GlobalData.Reslt2 = new string[7, 6];
                GlobalData.Reslt1Text = new string[9, 4];
                GlobalData.Reslt2Text = new string[2, 8];
                GlobalData.LCReslt1 = new string[11, 7];
                GlobalData.LCReslt1Text = new string[2, 12];
                GlobalData.LCReslt2 = new string[7, 2];
                GlobalData.LCReslt2Text = new string[7, 4];
                // && binds tighter than ||, so this reads (Pr[2] and main wall) or (Pr[4] and
                // parapet).
                if (Pr[2] && WType == GlobalData.MAIN_WALL || Pr[4] && WType == GlobalData.PARAPET_WALL)
                {
                    FormatSummaryUBCS(WType, ref GlobalData.Reslt1, ref GlobalData.Reslt1Text, ref GlobalData.Reslt2, ref GlobalData.Reslt2Text);
                    MWPrint.Instance.PrintLine("DESIGN LOADS:  (Based On Statics)");
                    MWPrint.Instance.sDash();
                    MWPrint.Instance.PrintLine("Design Moment,            Mu = " + GlobalData.Reslt1[3, 1] + GlobalData.Unit.FtLbStr + sLine1);
                    MWPrint.Instance.PrintLine("Axial Load,               Pu = " + GlobalData.Reslt1[4, 1] + GlobalData.Unit.LbfStr + sLine1);
                    MWPrint.Instance.PrintLine("Load Combination             = " + GlobalData.Reslt1[5, 1]);
                    MWPrint.Instance.NewLine();
                    MWPrint.Instance.PrintLine("Design Shear,             Vu = " + GlobalData.Reslt1[7, 1] + GlobalData.Unit.LbfStr + sLine1);
                    MWPrint.Instance.PrintLine("Load Combination             = " + GlobalData.Reslt1[8, 1]);
                    MWPrint.Instance.NewLine();
                    MWPrint.Instance.PrintLine("ANALYSIS RESULTS:");
                    MWPrint.Instance.sDash();
                    MWPrint.Instance.PrintLine("Design Strip Width                          = " + GlobalData.Reslt1[0, 1] + GlobalData.Unit.IncStr);
                    GlobalData.sTemp = GlobalData._MWallDocument.Format3(t * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
                    MWPrint.Instance.PrintLine("Actual Wall Thickness,                    t = " + GlobalData.sTemp + GlobalData.Unit.IncStr);
                    // The unbraced height is divided by 12 to print in feet.
                    GlobalData.sTemp = GlobalData._MWallDocument.Format3(fHt * GlobalData.Unit.Ft / 12f, GlobalData.Unit.FtFmt);
                    MWPrint.Instance.PrintLine("Effective Height,                        h' = " + GlobalData.sTemp + GlobalData.Unit.FtStr);
                    MWPrint.Instance.PrintLine("h'/t Ratio                                  = " + GlobalData.Reslt1[4, 0]);
                    if (WType == GlobalData.MAIN_WALL)
                    {
                        v = "Seismic Force, (IBC 2000 1620.1.7)       Fp =";
                    }
                    else
                    {
                        v = "Seismic Force, (IBC 2000 1621.1.4)       Fp =";
                    }
                    MWPrint.Instance.PrintLine(v + GlobalData.Reslt1[3, 0] + GlobalData.Unit.PlfFStr + sLine1);
                    MWPrint.Instance.NewLine();

                    MWPrint.Instance.PrintLine("Minimum Area of Steel, Vertical Reinf.      = " + sLine14 + sLine1);
                    MWPrint.Instance.PrintLine("Minimum Area of Steel, Horiz. Reinf.        = " + sLine15);
                    // MinSteel returns a single space for an unused optional line, which is then
                    // skipped.
                    if (sLine17 != " ")
                    {
                        MWPrint.Instance.PrintLine(sLine17);
                    }
                    MWPrint.Instance.PrintLine(sLine16);
                    if (sLine18 != " ")
                    {
                        MWPrint.Instance.PrintLine(sLine18);
                    }
                    MWPrint.Instance.NewLine();
                    MWPrint.Instance.PrintLine("Flexure Reduction Factor,                 ø =   0.80");
                    MWPrint.Instance.PrintLine("Shear Reduction Factor,                   ø =   0.60");
                    MWPrint.Instance.PrintLine("All. Service Load Deflection,       0.007*h' = " + GlobalData.Reslt1[5, 0] + GlobalData.Unit.IncStr);
                    MWPrint.Instance.NewLine();
                    MWPrint.Instance.PrintLine("DESIGN RESULTS:");
                    MWPrint.Instance.sDash();
                    MWPrint.Instance.PrintLine(sLine2);
                    MWPrint.Instance.PrintLine(sLine3);
                    MWPrint.Instance.PrintLine(sLine4);
                    MWPrint.Instance.PrintLine(sLine5);
                    MWPrint.Instance.lDash();
                    for (i = 1; i <= GlobalData.Bar.Length; i++)
                    {
                        v = " " + GlobalData.Bar[i - 1].Sz;
                        // Each column starts at a fixed position through EmptySpace; N/A rows use
                        // start positions one or two characters further right.
                        if (GlobalData.Reslt2[i - 1, 0].TrimEnd() == "N/A")
                            v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(9, v.Length)) + GlobalData.Reslt2[i - 1, 0].TrimEnd();
                        else
                            v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(7, v.Length)) + GlobalData.Reslt2[i - 1, 0].TrimEnd();

                        if (GlobalData.Reslt2[i - 1, 0].TrimEnd() == "N/A")
                            v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(21, v.Length)) + GlobalData.Reslt2[i - 1, 1].TrimEnd();
                        else
                            v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(19, v.Length)) + GlobalData.Reslt2[i - 1, 1].TrimEnd();

                        if (GlobalData.Reslt2[i - 1, 0].TrimEnd() == "N/A")
                            v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(30, v.Length)) + GlobalData.Reslt2[i - 1, 2].TrimEnd();
                        else
                            v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(29, v.Length)) + GlobalData.Reslt2[i - 1, 2].TrimEnd();

                        if (GlobalData.Reslt2[i - 1, 0].TrimEnd() == "N/A")
                            v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(41, v.Length)) + GlobalData.Reslt2[i - 1, 3].TrimEnd();
                        else
                            v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(40, v.Length)) + GlobalData.Reslt2[i - 1, 3].TrimEnd();

                        if (GlobalData.Reslt2[i - 1, 0].TrimEnd() == "N/A")
                            v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(53, v.Length)) + GlobalData.Reslt2[i - 1, 4].TrimEnd();
                        else
                            v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(52, v.Length)) + GlobalData.Reslt2[i - 1, 4].TrimEnd();

                        if (GlobalData.Reslt2[i - 1, 0].TrimEnd() == "N/A")
                            v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(66, v.Length)) + GlobalData.Reslt2[i - 1, 5].TrimEnd();
                        else
                            v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(65, v.Length)) + GlobalData.Reslt2[i - 1, 5].TrimEnd();

                        MWPrint.Instance.PrintLine(v);
                    }

                    MWPrint.Instance.NewLine();
                    // Bar spacing notes depend on the seismic design category string; any other
                    // value prints nothing.
                    switch (GlobalData.sDesignCategory)
                    {
                        case "Category A":
                        case "Category B":
                            if (GlobalData.UnitsType == GlobalData.English)
                            {
                                MWPrint.Instance.PrintLine("Max. vertical bar spacing is 72 inch per ACI 99 2.3.3.3 (commentary)");
                            }
                            else
                            {
                                MWPrint.Instance.PrintLine("Max. vertical bar spacing is 1830 mm per ACI 99 2.3.3.3 (commentary)");
                            }
                            MWPrint.Instance.PrintLine("IBC 2000 places no limits on bar spacing so ACI limits are assumed");
                            break;
                        case "Category C":
                            if (GlobalData.UnitsType == GlobalData.English)
                            {
                                MWPrint.Instance.PrintLine("Max. vertical bar spacing is 48 inch per IBC 2000 2106.4.1.3");
                            }
                            else
                            {
                                MWPrint.Instance.PrintLine("Max. vertical bar spacing is 1220 mm per IBC 2000 2106.4.1.3");
                            }
                            break;
                        case "Category D": 
                        case "Category E":
                        case "Category F":
                            if (GlobalData.UnitsType == GlobalData.English)
                            {
                                MWPrint.Instance.PrintLine("Max. vertical bar spacing is 48 inch for running bond and 24 inch for stack bond");
                            }
                            else
                            {
                                MWPrint.Instance.PrintLine("Max. vertical bar spacing is 1220 mm for running bond and 610 mm for stack bond");
                            }
                            MWPrint.Instance.PrintLine("per IBC 2000 2106.5.2");
                            break;
                        default:
                            break;
                    }

                    if (GlobalData.UnitsType == GlobalData.English)
                    {
                        // Bar size notes depend on fWallThick thresholds; English units stop at 8
                        // while others add a 10 step, and thicker walls print no note.
                        if (GlobalData.fWallThick <= 4.0f)
                        {
                            MWPrint.Instance.PrintLine("Per IBC 2000 2108.9.2.1, bar size is limited to #4");
                        }
                        else if (GlobalData.fWallThick <= 6.0f)
                        {
                            MWPrint.Instance.PrintLine("Per IBC 2000 2108.9.2.1, bar size is limited to #6");
                        }
                        else if (GlobalData.fWallThick <= 8.0f)
                        {
                            MWPrint.Instance.PrintLine("Per IBC 2000 2108.9.2.1, bar size is limited to #8");
                        }
                    }
                    else
                    {
                        if (GlobalData.fWallThick <= 4.0f)
                        {
                            MWPrint.Instance.PrintLine("Per IBC 2000 2108.9.2.1, bar size is limited to M10");
                        }
                        else if (GlobalData.fWallThick <= 6.0f)
                        {
                            MWPrint.Instance.PrintLine("Per IBC 2000 2108.9.2.1, bar size is limited to M15");
                        }
                        else if (GlobalData.fWallThick <= 8.0f)
                        {
                            MWPrint.Instance.PrintLine("Per IBC 2000 2108.9.2.1, bar size is limited to M25");
                        }
                        else if (GlobalData.fWallThick <= 10.0f)
                        {
                            MWPrint.Instance.PrintLine("Per IBC 2000 2108.9.2.1, bar size is limited to M30");
                        }
                    }
                    GlobalData.IsFirstPage = false;
                }

                if (Pr[3] && WType == GlobalData.MAIN_WALL || Pr[5] && WType == GlobalData.PARAPET_WALL)
                {
                    // Detail values are recomputed for this bar before any combination is printed.
                    LCDesignUBCS(iBarN, WType);
                    for (l = 1; l <= 5; l++) // each load combination
                    {
                        if (GlobalData.iLoadComb[l - 1] != 0) // only for the selected ones
                        {
                            // A page break precedes each combination once anything has been
                            // printed; the summary sets IsFirstPage false, so the first detail
                            // then gets a break too.
                            if (!GlobalData.IsFirstPage)
                            {
                                MWPrint.Instance.InsertPageBreak();
                                GlobalData.IsFirstPage = false;
                            }
                            FormatDetailUBCS(WType, l, ref GlobalData.LCReslt1, ref GlobalData.LCReslt1Text, ref GlobalData.LCReslt2, ref GlobalData.LCReslt2Text);

                            if (WType == GlobalData.MAIN_WALL)
                            {
                                MWPrint.Instance.PrintLine("DETAILED RESULTS FOR MAIN WALL:");
                            }
                            else
                            {
                                MWPrint.Instance.PrintLine("DETAILED RESULTS FOR PARAPET:");
                            }
                            MWPrint.Instance.sDash();
                            MWPrint.Instance.PrintLine("       LOAD COMBINATION :  " + GlobalData.sLCName);
                            MWPrint.Instance.PrintLine("           REBAR DESIGN :  " + sTemp1);
                            GlobalData.sTemp = GlobalData._MWallDocument.Format3(GlobalData.LCAsFurn * Math.Pow(GlobalData.Unit.Inc, 2.0), "###.###").TrimStart() + GlobalData.Unit.AsFStr;
                            MWPrint.Instance.PrintLine("FURNISHED AREA OF STEEL :  " + GlobalData.sTemp + sLine1);
                            MWPrint.Instance.NewLine();
                            MWPrint.Instance.PrintLine(sLine8);
                            MWPrint.Instance.PrintLine(sLine9);
                            MWPrint.Instance.PrintLine(sLine10);
                            MWPrint.Instance.PrintLine(sLine12);
                            MWPrint.Instance.lDash();
                            // Rows print spots 0 to 10 with each column started at a fixed
                            // position.
                            for (i = 0; i <= 10; i++)
                            {
                                v = i.ToString();
                                v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(5, v.Length)) + GlobalData.LCReslt1[i, 0].TrimEnd();
                                v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(13, v.Length)) + GlobalData.LCReslt1[i, 1].TrimEnd();
                                v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(25, v.Length)) + GlobalData.LCReslt1[i, 2].TrimEnd();
                                v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(34, v.Length)) + GlobalData.LCReslt1[i, 3].TrimEnd();
                                v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(51, v.Length)) + GlobalData.LCReslt1[i, 4].TrimEnd();
                                v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(61, v.Length)) + GlobalData.LCReslt1[i, 5].TrimEnd();
                                v += Strings.Space(MasonryWall.MWall.MWallDocument.Instance.EmptySpace(69, v.Length)) + GlobalData.LCReslt1[i, 6].TrimEnd();
                                MWPrint.Instance.PrintLine(v);
                            }
                            MWPrint.Instance.NewLine();
                            MWPrint.Instance.PrintLine("WALL AND MATERIAL PROPERTIES:");
                            MWPrint.Instance.sDash();
                            MWPrint.Instance.PrintLine("Effective Flange Width                bf =  " + GlobalData.LCReslt2[1, 0] + GlobalData.Unit.IncStr + sLine1);
                            MWPrint.Instance.PrintLine("Effective Grouted Core Width,         b' =  " + GlobalData.LCReslt2[2, 0] + GlobalData.Unit.IncStr + sLine1);
                            // LCd holds the depth LCDesignUBCS chose for this combination.
                            GlobalData.sTemp = GlobalData._MWallDocument.Format3(GlobalData.LCd[l - 1] * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
                            MWPrint.Instance.PrintLine("Depth to c. g. Steel                   d =  " + GlobalData.sTemp + GlobalData.Unit.IncStr);
                            MWPrint.Instance.NewLine();
                            MWPrint.Instance.PrintLine("Modulus of Rupture,                   fr = " + GlobalData.LCReslt2[5, 0] + GlobalData.Unit.PsiStr);
                            MWPrint.Instance.PrintLine("Gross Moment of Inertia,              Ig =  " + GlobalData.LCReslt2[3, 0] + GlobalData.Unit.IncStr + "^4" + sLine1);
                            MWPrint.Instance.PrintLine("Section Modulus,              S = 2*Ig/t =  " + GlobalData.LCReslt2[4, 0] + GlobalData.Unit.IncStr + "^3" + sLine1);
                            // The cracking moment label follows bP4Mcr, matching how LCDesignUBCS
                            // computed LCMcr.
                            if (GlobalData.bP4Mcr)
                            {
                                v = "Cracking Moment,     Mcr = (fr + P/Ae)*S =";
                            }
                            else
                            {
                                v = "Cracking Moment,            Mcr = fr * S =";
                            }
                            MWPrint.Instance.PrintLine(v + GlobalData.LCReslt2[6, 0] + GlobalData.Unit.FtLbStr + sLine1);
                            MWPrint.Instance.NewLine();

                            MWPrint.Instance.PrintLine("ANALYSIS RESULTS AT MAXIMUM FORCES:");
                            MWPrint.Instance.sDash();
                            if (GlobalData.HbyT[WType - 1] > 30f)
                            {
                                v = "Allowable Axial Limit,     Fa = 0.05*f'm = ";
                            }
                            else
                            {
                                v = "Allowable Axial Limit,     Fa = 0.20*f'm = ";
                            }
                            MWPrint.Instance.PrintLine(v + GlobalData.LCReslt2[3, 1] + GlobalData.Unit.PsiStr);
                            MWPrint.Instance.PrintLine("Axial Stress,              fa = Pu/Ag    = " + GlobalData.LCReslt2[4, 1] + GlobalData.Unit.PsiStr);
                            MWPrint.Instance.NewLine();
                            GlobalData.sTemp = GlobalData._MWallDocument.Format3(GlobalData.LCAsMin * Math.Pow(GlobalData.Unit.Inc, 2.0), GlobalData.Unit.AsFFmt);
                            MWPrint.Instance.PrintLine("Minimum Area of Steel                    =  " + GlobalData.sTemp + GlobalData.Unit.IncStr + "^2" + sLine1);
                            MWPrint.Instance.PrintLine("Maximum Area of Steel, (IBC 2108.9.2.13) =  " + GlobalData.LCReslt2[1, 1] + GlobalData.Unit.IncStr + "^2" + sLine1);
                            GlobalData.sTemp = GlobalData._MWallDocument.Format3(LCa[l - 1] * GlobalData.Unit.Inc, GlobalData.Unit.AsFFmt);
                            MWPrint.Instance.PrintLine("Depth of Compression Block,            a =  " + GlobalData.sTemp + GlobalData.Unit.IncStr);
                            v = "Cracked Moment of Inertia,           Icr =  ";
                            if (GlobalData.UnitsType == GlobalData.English)
                            {
                                MWPrint.Instance.PrintLine(v + GlobalData._MWallDocument.Format3(LCIcr[l - 1] * Math.Pow(GlobalData.Unit.Inc, 4.0), GlobalData.Unit.IncFmt) + GlobalData.Unit.IncStr + "^4" + sLine1);
                            }
                            else
                            {
                                MWPrint.Instance.PrintLine(v + GlobalData._MWallDocument.Format3(LCIcr[l - 1] * Math.Pow(GlobalData.Unit.Inc, 4.0), "0.00 E-00") + GlobalData.Unit.IncStr + "^4" + sLine1);
                            }
                            MWPrint.Instance.PrintLine("Nominal Moment Capacity,             øMn =" + GlobalData.LCReslt2[5, 1] + GlobalData.Unit.FtLbStr + sLine1);
                            MWPrint.Instance.PrintLine("Nominal Shear, see IBC 2000 2108.9.3.5.2 = " + GlobalData.LCReslt2[6, 1] + GlobalData.Unit.LbfStr + sLine1);
                            GlobalData.IsFirstPage = false;
                        }
                    }
                }

                // Restores iLoadComb from the shifted copy before the report arrays are set to
                // null.
                for (l = 0; l <= Microsoft.VisualBasic.Information.UBound(GlobalData.iLoadComb, 1); l++)
                {
                    GlobalData.iLoadComb[l] = iLC[l + 1];
                }

                GlobalData.Reslt1 = null;
                GlobalData.Reslt1Text = null;
                GlobalData.Reslt2 = null;
                GlobalData.Reslt2Text = null;
                GlobalData.LCReslt1 = null;
                GlobalData.LCReslt1Text = null;
                GlobalData.LCReslt2 = null;
                GlobalData.LCReslt2Text = null;
                iLC = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Clears the shared instance so the next Instance access creates a new one; references
        /// already held keep using the old object.
        /// </summary>
        public void Dispose()
        {
            instance = null;
        }
    }
}
