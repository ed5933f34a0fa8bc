/*
 * Looks up masonry design values in psi and inches for one wall: an fFm / 3 stress, a square-root
 * stress capped at 50, a pair of tension values, a modular ratio, a face-shell thickness, a
 * material factor, and fFm and fEm from unit strength. FbStress, FtStress, ShellThickness and
 * CalcFmAndEm branch on the shared GlobalData fields sDesign, sMaterial, sMortarType and
 * sMortarMatl, so those must be set before calling them; CalcFudgeFactor, ModRatio and FvStress
 * use only their arguments. CalcFmAndEm picks a table row that brackets the unit strength, passes
 * its bounds to GlobalData._MWallDocument.Interpolate to get fFm, then derives fEm from fFm.
 * FvStress also writes GlobalData.fTemp, and ShellThickness reads GlobalData.fMaxShellThick. Each
 * try block ends in a bare throw, so exceptions reach the caller with their original stack trace.
 */
using System;
using System.Windows;
using System.Windows.Forms;


namespace MasonryWall.MWall
{
    /// <summary>
    /// Allowable-stress and masonry property lookups in psi and inches. Branches are chosen by the
    /// GlobalData fields, not by the string arguments passed in.
    /// </summary>
    public static class MasonrySubs 
    {
        /// <summary>
        /// Returns fFm / 3 for ACI and IBC-W. It returns 0 for IBC-S and for any other design code.
        /// </summary>
        public static float FbStress(string sDesign, float fFm)
        {
            // Starts at 0 and stays 0 for IBC-S and for any design code that has no case below.
            float fFvStress = 0F;
            try
            {
                
                // Switches on GlobalData.sDesign; the sDesign parameter is not read.
                switch (GlobalData.sDesign)
                {
                    // Matching is exact and case-sensitive, so "aci" or "ACI " matches no case and
                    // returns 0. A null GlobalData.sDesign also matches no case.
                    case "ACI" :
                    case "IBC-W"	:
		                // Example: fFm = 1,500 gives 500, and fFm = 0 gives 0.
		                fFvStress = fFm / 3.0f;
		                break;
	                
                    // IBC-S has its own empty case, so it returns the same 0 as an unmatched code.
                    case "IBC-S"	:
		                break;

                }
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the same exception and keeps its stack trace.
                throw;
            }
            return fFvStress;
        }

        /// <summary>
        /// Returns √fFm, capped at 50; for example fFm = 1,500 gives 38.73 and fFm = 3,600 gives
        /// 50. The result is also left in GlobalData.fTemp, which this method overwrites.
        /// </summary>
        public static float FvStress(float fFm)
        {
            // A negative fFm gives NaN. NaN fails the > 50 test, so it is returned as is.
            GlobalData.fTemp = (float)Math.Sqrt(fFm);
            // Exactly 50, from fFm = 2,500, is not greater than 50 and takes the else branch with
            // the same value, so the cap only takes effect for fFm above 2,500.
            if (GlobalData.fTemp > 50f)
            {
                // The cap is written back to GlobalData.fTemp, so later code that reads fTemp sees
                // 50 and not the uncapped root.
                GlobalData.fTemp=50.0F;
                return GlobalData.fTemp ;
            }
            else
            {
                // Example: fFm = 1,600 returns 40, and 40 is also left in GlobalData.fTemp.
                return GlobalData.fTemp;
            }
        }
		
		/// <summary>
		/// Sets fFt1 and fFt2 to the allowable tension for two directions, picked from a fixed
		/// table.
		/// </summary>
		public static void FtStress(string sDesign, string sMaterial, string sMortarType, string sMortarMatl , ref float fFt1 , ref float fFt2 )
		{
		    // Both start at 0 and are copied to the ref outputs only inside the ACI/IBC-W case.
		    float fFtY = 0F;
		    float fFtZ = 0F;
          try
		  {
		      // Every branch is read from GlobalData; the string parameters are not used.
		      switch (GlobalData.sDesign)
              {
                // ACI and IBC-W share one table, and nothing below gives IBC-W a value of its own.
                case "ACI":
                 case  "IBC-W" :
                switch (GlobalData.sMaterial)
                {
                    // For brick the two outputs are always equal.
                    case "Brick" :
		                // Every mortar type other than "N" gets the higher M/S values, and every
		                // material other than "PCL" gets the lower values.
		                if (GlobalData.sMortarType == "N")
		                {
		                    // Example: Brick with mortar type "S" and material "PCL" takes the
		                    // outer else and gets 40 and 40. With type "N" and "PCL" it gets 30
		                    // and 30.
		                    if (GlobalData.sMortarMatl == "PCL")
		                    {
		                        fFtY = 30f;
		                        fFtZ = 30.0F;
		                    }
		                    else
		                    {
		                        // Any sMortarMatl other than "PCL", including null, lands in this
		                        // branch.
		                        fFtY = 15f;
		                        fFtZ = 15.0F;
		                    }
		                }
		                else
		                {
		                    if (GlobalData.sMortarMatl == "PCL")
		                    {
		                        fFtY = 40f;
		                        fFtZ = 40.0F;
		                    }
		                    else
		                    {
		                        fFtY = 24f;
		                        fFtZ = 24.0F;
		                    }
		                }
		                // This break leaves only the material switch, so control goes on to the
		                // assignments to fFt1 and fFt2.
		                break;
		
		            // CMU and Clay share values where the second direction is about 2.5 to 3 times
		            // the first, for example 19 and 58; brick uses equal values.
		            case "CMU" :
                    // Here Clay uses exactly the CMU values. In CalcFmAndEm, Clay is grouped with
                    // Brick instead.
                    case "Clay":
		                if (GlobalData.sMortarType == "N")
		                {
		                    // Example: CMU with mortar "N" and material "PCL" gives 19 and 58.
		                    // With any other material it gives 9 and 29.
		                    if (GlobalData.sMortarMatl == "PCL")
		                    {
		                        fFtY = 19f;
		                        fFtZ = 58f;
		                    }
		                    else
		                    {
		                        fFtY = 9f;
		                        fFtZ = 29f;
		                    }
		                }
		                else
		                {
		                    // Example: Clay with mortar "M" and a material other than "PCL" gives
		                    // 25 and 68 only for "PCL"; otherwise 15 and 41.
		                    if (GlobalData.sMortarMatl == "PCL")
		                    {
		                        fFtY = 25f;
		                        fFtZ = 68f;
		                    }
		                    else
		                    {
		                        fFtY = 15f;
		                        fFtZ = 41.0F;
		                    }
		                }
		                break;
		
		            
                   }
                   // A material with no case here writes 0 to both outputs. For IBC-S and
                   // unmatched codes the outputs are not assigned and keep their incoming values.
                   fFt1 = fFtY;
	               // Both refs are written together, so fFt1 and fFt2 always come from the same
	               // table row.
	               fFt2 = fFtZ;
		            break;


                   // Because fFt1 and fFt2 are ref and not out parameters, the compiler lets this
                   // path return without assigning them.
                   case "IBC-S" : 
		       break;
            }
        }
          catch (Exception ex)
          {
              // Rethrows as is, keeping the original stack trace.
              throw;
          }
        }
		
        /// <summary>
        /// Returns fEs / fEm. With fEm = 0 the float division gives infinity rather than throwing.
        /// </summary>
        public static float ModRatio(float fEs, float fEm)
        {
            // Example: fEs = 29,000,000 and fEm = 1,800 give about 16,111. With the 0.0001 floor
            // that CalcFmAndEm sets for a zero unit strength, the ratio is very large but still
            // finite.
            return fEs / fEm;
        }

        /// <summary>
        /// Returns the face-shell thickness in inches. Brick is always treated as solid at 3.625;
        /// other materials use bands by wall thickness, then a cap.
        /// </summary>
        public static float ShellThickness(float dWallThickness, string sMaterial)
        {
            // Both start at 0, but every branch below assigns dShellThickness before it is
            // returned.
            float dShellThickness = 0;
            float dShellhalf = 0;
            try
            {
                // Reads GlobalData.sMaterial, not the sMaterial parameter.
                if (GlobalData.sMaterial == "Brick")
                {
                    // Brick ignores dWallThickness entirely, so a 4 in brick wall still reports
                    // 3.625.
                    dShellThickness = 3.625f;
                }
                else
                {
                    // Each band includes its upper bound: t = 8 gives 1.25, and t = 8.5 gives
                    // 1.375. A zero or negative thickness falls in the first band and gives 0.75.
                    if (dWallThickness <= 4)
                        dShellThickness = 0.75f;
                    else if (dWallThickness <= 6)
                        dShellThickness = 1f;
                    else if (dWallThickness <= 8)
                        dShellThickness = 1.25f;
                    else if (dWallThickness <= 10)
                        dShellThickness = 1.375f;
                    else if (dWallThickness <= 12)
                        dShellThickness = 1.5f;
                    else
                    {
                        // Walls thicker than 12 in use (1.5 + t/8) / 2; t = 16 gives (1.5 + 2) / 2
                        // = 1.75.
                        dShellhalf = (1.5f + dWallThickness / 8.0f) / 2.0f;
                        // At t = 12 the formula would give (1.5 + 1.5) / 2 = 1.5, so it continues
                        // from the last band without a jump. t = 20 gives (1.5 + 2.5) / 2 = 2.0
                        // before the cap.
                        dShellThickness = dShellhalf;
                    }

                    // Caps every non-brick result at GlobalData.fMaxShellThick, including the
                    // banded values. The cap does not apply to brick.
                    if (dShellThickness > GlobalData.fMaxShellThick)
                        dShellThickness = GlobalData.fMaxShellThick;
                }
            }
            catch (Exception ex)
            {
                // Rethrows the same exception with its stack trace.
                throw;
            }
            return dShellThickness;
        }

        /// <summary>
        /// Returns 0 for "Brick" and for any material with no case; "CMU" gives 0.375 and "Clay"
        /// gives 0.5.
        /// </summary>
        public static float CalcFudgeFactor(string sMaterial)
        {
            // Unlike the other lookups, this one switches on its sMaterial parameter and not on
            // GlobalData.sMaterial, so the caller chooses the material.
            float dFudgeFactor = 0.00f;
            try
            {
                // In a C# string switch, a null sMaterial matches no case and returns 0 without
                // throwing.
                switch (sMaterial)
                {
                    case "Brick":
                        // Brick has its own case, which sets the same 0 that an unmatched material
                        // gets.
                        dFudgeFactor = 0.0f;
                        break;

                    case "CMU":
                        dFudgeFactor = 0.375f;
                        break;

                    case "Clay":
                        dFudgeFactor = 0.5f;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Rethrows unchanged.
                throw;
            }
            return dFudgeFactor;
        }

        /// <summary>
        /// Finds the masonry strength fFm from the unit strength fFMUnit by interpolating between
        /// table rows. Each row pairs a unit-strength bound with an fm bound for the design code,
        /// material and mortar type. fEm is then a fixed multiple of fFm.
        /// </summary>
        public static void CalcFmAndEm(ref float fFMUnit, ref float fFm, ref float fEm)
        {
            // All bounds start at 0. They stay 0 when no row matches, for example with a NaN unit
            // strength, which fails every comparison below.
            float fTopPSI = 0.00f;
            // fTrueFmUnit is the unit strength that is interpolated: a copy of fFMUnit, clamped in
            // the top rows. fFMUnit itself is never written, even though it is passed by ref.
            float fTrueFmUnit = 0.00f;
            float fBottomPSI = 0.00f;
            // fBottomEmPSI and fTopEmPSI hold the fm values that pair with fBottomPSI and fTopPSI
            // in the Interpolate call.
            float fBottomEmPSI = 0F;
            float fTopEmPSI = 0F;
            try
            {
                // Only "ACI" takes this table; every other design code uses the one below, which
                // differs for Brick and Clay but is identical for CMU.
                if (GlobalData.sDesign == "ACI")
                {
                    // Under ACI, Brick and Clay share rows, and mortar types N and M/S have
                    // separate bounds.
                    switch (GlobalData.sMaterial)
                    {
                        case "Brick":
                        case "Clay":
                            switch (GlobalData.sMortarType)
                            {
                                case "N":
                                    // The first row has no lower bound; values under 2,100 are
                                    // passed to Interpolate as they are and fall below the row.
                                    if (fFMUnit < 4150)
                                    {
                                        fBottomPSI = 2100.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 4150.00f;
                                        // In every table the first row runs from fm 1,000 to
                                        // 1,500, and each following row adds 500 psi.
                                        fBottomEmPSI = 1000.00f;
                                        fTopEmPSI = 1500.00f;
                                    }
                                    else if (fFMUnit >= 4150 & fFMUnit <= 6200)
                                    {
                                        // Reached for 4,150 up to 6,200 inclusive: 4,150 fails the
                                        // first test, and 6,200 matches here before the next row's
                                        // >= 6,200 test is reached.
                                        fBottomPSI = 4150.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 6200.00f;
                                        fBottomEmPSI = 1500.00f;
                                        fTopEmPSI = 2000.00f;
                                    }
                                    else if (fFMUnit >= 6200 & fFMUnit <= 8250)
                                    {
                                        // Example: a unit strength of 7,000 falls in this row,
                                        // between fm 2,000 and 2,500.
                                        fBottomPSI = 6200.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 8250.00f;
                                        fBottomEmPSI = 2000.00f;
                                        fTopEmPSI = 2500.00f;
                                    }
                                    else if (fFMUnit >= 8250 & fFMUnit <= 10300)
                                    {
                                        // Every ACI Brick/Clay type N row spans 2,050 psi of unit
                                        // strength for a 500 psi rise in fm.
                                        fBottomPSI = 8250.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 10300.00f;
                                        fBottomEmPSI = 2500.00f;
                                        fTopEmPSI = 3000.00f;
                                    }
                                    else if (fFMUnit > 10300)
                                    {
                                        // Above the top bound the unit strength is clamped. The
                                        // top is set 0.01 above the bottom so the interpolation
                                        // span is not zero, and bottom and top fm are equal, so
                                        // the result stays at the capped fm.
                                        fBottomPSI = 10300.00f;
                                        // Example: a unit strength of 12,000 is interpolated as
                                        // 10,300, with fm 3,000 at both ends.
                                        fTrueFmUnit = 10300.00f;
                                        fTopPSI = 10300.01f;
                                        fBottomEmPSI = 3000.00f;
                                        fTopEmPSI = 3000.00f;
                                    }

                                    break;
                                // Mortar types M and S share a table. Any other type, or a
                                // material with no case, leaves every bound 0 and passes zeros to
                                // Interpolate.
                                case "M":
                                // Types M and S reach higher than type N: their top clamp is
                                // 13,200 with fm 4,000, against 10,300 and 3,000 for type N.
                                case "S":
                                    if (fFMUnit < 3350)
                                    {
                                        // As in the type N table, a unit strength under 1,700 is
                                        // passed on unchanged, below this row's lower bound.
                                        fBottomPSI = 1700.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 3350.00f;
                                        fBottomEmPSI = 1000.00f;
                                        fTopEmPSI = 1500.00f;
                                    }
                                    else if (fFMUnit >= 3350 & fFMUnit <= 4950)
                                    {
                                        fBottomPSI = 3350.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 4950.00f;
                                        fBottomEmPSI = 1500.00f;
                                        fTopEmPSI = 2000.00f;
                                    }
                                    else if (fFMUnit >= 4950 & fFMUnit <= 6600)
                                    {
                                        // Example: a unit strength of 5,000 with type M falls in
                                        // this row, between fm 2,000 and 2,500.
                                        fBottomPSI = 4950.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 6600.00f;
                                        fBottomEmPSI = 2000.00f;
                                        fTopEmPSI = 2500.00f;
                                    }
                                    else if (fFMUnit >= 6600 & fFMUnit <= 8250)
                                    {
                                        fBottomPSI = 6600.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 8250.00f;
                                        fBottomEmPSI = 2500.00f;
                                        fTopEmPSI = 3000.00f;
                                    }
                                    else if (fFMUnit >= 8250 & fFMUnit <= 9900)
                                    {
                                        fBottomPSI = 8250.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 9900.00f;
                                        fBottomEmPSI = 3000.00f;
                                        fTopEmPSI = 3500.00f;
                                    }
                                    else if (fFMUnit >= 9900 & fFMUnit <= 13200)
                                    {
                                        // This band spans 3,300 psi of unit strength for the same
                                        // 500 psi rise in fm, while the earlier rows span 1,600 to
                                        // 1,650.
                                        fBottomPSI = 9900.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 13200.00f;
                                        fBottomEmPSI = 3500.00f;
                                        fTopEmPSI = 4000.00f;
                                    }
                                    else if (fFMUnit > 13200)
                                    {
                                        // Anything above 13,200 is clamped and held at fm 4,000.
                                        fBottomPSI = 13200.00f;
                                        fTrueFmUnit = 13200.00f;
                                        fTopPSI = 13200.01f;
                                        fBottomEmPSI = 4000.00f;
                                        fTopEmPSI = 4000.00f;
                                    }

                                    break;
                            }

                            break;
                        // These CMU rows repeat, value for value, the CMU rows in the non-ACI
                        // branch, so an edit to one set leaves the other unchanged.
                        case "CMU":
                            switch (GlobalData.sMortarType)
                            {
                                case "N":
                                    // Example: CMU, type N, unit strength 2,500 falls in the
                                    // 2,150–3,050 row, between fm 1,500 and 2,000.
                                    if (fFMUnit < 2150)
                                    {
                                        fBottomPSI = 1300.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 2150.00f;
                                        fBottomEmPSI = 1000.00f;
                                        fTopEmPSI = 1500.00f;
                                    }
                                    else if (fFMUnit >= 2150 & fFMUnit <= 3050)
                                    {
                                        fBottomPSI = 2150.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 3050.00f;
                                        fBottomEmPSI = 1500.00f;
                                        fTopEmPSI = 2000.00f;
                                    }
                                    else if (fFMUnit >= 3050 & fFMUnit <= 4050)
                                    {
                                        fBottomPSI = 3050.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 4050.00f;
                                        fBottomEmPSI = 2000.00f;
                                        fTopEmPSI = 2500.00f;
                                    }
                                    else if (fFMUnit >= 4050 & fFMUnit <= 5250)
                                    {
                                        fBottomPSI = 4050.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 5250.00f;
                                        fBottomEmPSI = 2500.00f;
                                        fTopEmPSI = 3000.00f;
                                    }
                                    else if (fFMUnit > 5250)
                                    {
                                        // A CMU type N unit strength above 5,250 is clamped and
                                        // held at fm 3,000.
                                        fBottomPSI = 5250.00f;
                                        fTrueFmUnit = 5250.00f;
                                        fTopPSI = 5250.01f;
                                        fBottomEmPSI = 3000.00f;
                                        fTopEmPSI = 3000.00f;
                                    }

                                    break;
                                case "M":
                                case "S":
                                    // For CMU, types M and S reach each fm step at a lower unit
                                    // strength than type N: fm 2,000 comes at 2,800 here, against
                                    // 3,050 for type N.
                                    if (fFMUnit < 1900)
                                    {
                                        fBottomPSI = 1250.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 1900.00f;
                                        fBottomEmPSI = 1000.00f;
                                        fTopEmPSI = 1500.00f;
                                    }
                                    else if (fFMUnit >= 1900 & fFMUnit <= 2800)
                                    {
                                        fBottomPSI = 1900.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 2800.00f;
                                        fBottomEmPSI = 1500.00f;
                                        fTopEmPSI = 2000.00f;
                                    }
                                    else if (fFMUnit >= 2800 & fFMUnit <= 3750)
                                    {
                                        fBottomPSI = 2800.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 3750.00f;
                                        fBottomEmPSI = 2000.00f;
                                        fTopEmPSI = 2500.00f;
                                    }
                                    else if (fFMUnit >= 3750 & fFMUnit <= 4800)
                                    {
                                        fBottomPSI = 3750.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 4800.00f;
                                        fBottomEmPSI = 2500.00f;
                                        fTopEmPSI = 3000.00f;
                                    }
                                    else if (fFMUnit > 4800)
                                    {
                                        // The CMU M/S cap is fm 3,000, the same as CMU type N,
                                        // though it is reached at a lower unit strength of 4,800.
                                        fBottomPSI = 4800.00f;
                                        fTrueFmUnit = 4800.00f;
                                        fTopPSI = 4800.01f;
                                        fBottomEmPSI = 3000.00f;
                                        fTopEmPSI = 3000.00f;
                                    }

                                    break;
                            }

                            break;
                    }
                    
                }
                else
                {
                    // Every sDesign other than "ACI", including "IBC-W", "IBC-S" and null, uses
                    // these rows.
                    switch (GlobalData.sMaterial)
                    {
                        case "Brick":
                        case "Clay":
                            switch (GlobalData.sMortarType)
                            {
                                case "N":
                                    // Example: Brick, type N, unit strength 6,000 takes the
                                    // 5,500–8,000 row, between fm 1,500 and 2,000. Under ACI the
                                    // same strength falls in the 4,150–6,200 row.
                                    if (fFMUnit < 5500)
                                    {
                                        fBottomPSI = 3000.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 5500.00f;
                                        fBottomEmPSI = 1000.00f;
                                        fTopEmPSI = 1500.00f;
                                    }
                                    else if (fFMUnit >= 5500 & fFMUnit <= 8000)
                                    {
                                        // Rows here step 2,500 psi of unit strength per 500 psi of
                                        // fm, wider than the ACI step of 2,050.
                                        fBottomPSI = 5500.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 8000.00f;
                                        fBottomEmPSI = 1500.00f;
                                        fTopEmPSI = 2000.00f;
                                    }
                                    else if (fFMUnit >= 8000 & fFMUnit <= 10500)
                                    {
                                        fBottomPSI = 8000.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 10500.00f;
                                        fBottomEmPSI = 2000.00f;
                                        fTopEmPSI = 2500.00f;
                                    }
                                    else if (fFMUnit >= 10500 & fFMUnit <= 13000)
                                    {
                                        fBottomPSI = 10500.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 13000.00f;
                                        fBottomEmPSI = 2500.00f;
                                        fTopEmPSI = 3000.00f;
                                    }
                                    else if (fFMUnit > 13000)
                                    {
                                        // A unit strength above 13,000 is clamped and held at fm
                                        // 3,000.
                                        fBottomPSI = 13000.00f;
                                        fTrueFmUnit = 13000.00f;
                                        fTopPSI = 13000.01f;
                                        fBottomEmPSI = 3000.00f;
                                        fTopEmPSI = 3000.00f;
                                    }

                                    break;
                                case "M":
                                case "S":
                                    // Type M and S rows step 2,000 psi of unit strength per 500
                                    // psi of fm, from 2,400 up to 14,400.
                                    if (fFMUnit < 4400)
                                    {
                                        fBottomPSI = 2400.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 4400.00f;
                                        fBottomEmPSI = 1000.00f;
                                        fTopEmPSI = 1500.00f;
                                    }
                                    else if (fFMUnit >= 4400 & fFMUnit <= 6400)
                                    {
                                        fBottomPSI = 4400.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 6400.00f;
                                        fBottomEmPSI = 1500.00f;
                                        fTopEmPSI = 2000.00f;
                                    }
                                    else if (fFMUnit >= 6400 & fFMUnit <= 8400)
                                    {
                                        fBottomPSI = 6400.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 8400.00f;
                                        fBottomEmPSI = 2000.00f;
                                        fTopEmPSI = 2500.00f;
                                    }
                                    else if (fFMUnit >= 8400 & fFMUnit <= 10400)
                                    {
                                        fBottomPSI = 8400.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 10400.00f;
                                        fBottomEmPSI = 2500.00f;
                                        fTopEmPSI = 3000.00f;
                                    }
                                    else if (fFMUnit >= 10400 & fFMUnit <= 12400)
                                    {
                                        fBottomPSI = 10400.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 12400.00f;
                                        fBottomEmPSI = 3000.00f;
                                        fTopEmPSI = 3500.00f;
                                    }
                                    else if (fFMUnit >= 12400 & fFMUnit <= 14400)
                                    {
                                        fBottomPSI = 12400.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 14400.00f;
                                        fBottomEmPSI = 3500.00f;
                                        fTopEmPSI = 4000.00f;
                                    }
                                    else if (fFMUnit > 14400)
                                    {
                                        // The clamp holds fm at 4,000, the same cap as the ACI M/S
                                        // rows.
                                        fBottomPSI = 14400.00f;
                                        fTrueFmUnit = 14400.00f;
                                        fTopPSI = 14400.01f;
                                        fBottomEmPSI = 4000.00f;
                                        fTopEmPSI = 4000.00f;
                                    }

                                    break;
                            }

                            break;
                        // These CMU rows are identical to the ACI CMU rows above.
                        case "CMU":
                            switch (GlobalData.sMortarType)
                            {
                                case "N":
                                    if (fFMUnit < 2150)
                                    {
                                        fBottomPSI = 1300.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 2150.00f;
                                        fBottomEmPSI = 1000.00f;
                                        fTopEmPSI = 1500.00f;
                                    }
                                    else if (fFMUnit >= 2150 & fFMUnit <= 3050)
                                    {
                                        fBottomPSI = 2150.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 3050.00f;
                                        fBottomEmPSI = 1500.00f;
                                        fTopEmPSI = 2000.00f;
                                    }
                                    else if (fFMUnit >= 3050 & fFMUnit <= 4050)
                                    {
                                        fBottomPSI = 3050.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 4050.00f;
                                        fBottomEmPSI = 2000.00f;
                                        fTopEmPSI = 2500.00f;
                                    }
                                    else if (fFMUnit >= 4050 & fFMUnit <= 5250)
                                    {
                                        fBottomPSI = 4050.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 5250.00f;
                                        fBottomEmPSI = 2500.00f;
                                        fTopEmPSI = 3000.00f;
                                    }
                                    else if (fFMUnit > 5250)
                                    {
                                        fBottomPSI = 5250.00f;
                                        fTrueFmUnit = 5250.00f;
                                        fTopPSI = 5250.01f;
                                        fBottomEmPSI = 3000.00f;
                                        fTopEmPSI = 3000.00f;
                                    }

                                    break;
                                case "M":
                                case "S":
                                    if (fFMUnit < 1900)
                                    {
                                        fBottomPSI = 1250.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 1900.00f;
                                        fBottomEmPSI = 1000.00f;
                                        fTopEmPSI = 1500.00f;
                                    }
                                    else if (fFMUnit >= 1900 & fFMUnit <= 2800)
                                    {
                                        fBottomPSI = 1900.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 2800.00f;
                                        fBottomEmPSI = 1500.00f;
                                        fTopEmPSI = 2000.00f;
                                    }
                                    else if (fFMUnit >= 2800 & fFMUnit <= 3750)
                                    {
                                        fBottomPSI = 2800.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 3750.00f;
                                        fBottomEmPSI = 2000.00f;
                                        fTopEmPSI = 2500.00f;
                                    }
                                    else if (fFMUnit >= 3750 & fFMUnit <= 4800)
                                    {
                                        fBottomPSI = 3750.00f;
                                        fTrueFmUnit = fFMUnit;
                                        fTopPSI = 4800.00f;
                                        fBottomEmPSI = 2500.00f;
                                        fTopEmPSI = 3000.00f;
                                    }
                                    else if (fFMUnit > 4800)
                                    {
                                        fBottomPSI = 4800.00f;
                                        fTrueFmUnit = 4800.00f;
                                        fTopPSI = 4800.01f;
                                        fBottomEmPSI = 3000.00f;
                                        fTopEmPSI = 3000.00f;
                                    }

                                    break;
                            }

                            break;
                    }
                    
                }

                // Interpolate is called in every path, even when no row was chosen.
                GlobalData._MWallDocument.Interpolate(fBottomPSI, fBottomEmPSI, fTopPSI, fTopEmPSI, fTrueFmUnit, ref fFm);
                // fEm is 0.7 × fFm for brick and clay and 0.9 × fFm for CMU. For example, fFm =
                // 2,000 gives 1,400 or 1,800. An unmatched material leaves fEm unchanged.
                switch (GlobalData.sMaterial)
                {
                    // This switch reads GlobalData.sMaterial again, so fEm follows the same
                    // material that chose the row.
                    case "Brick":
                    case "Clay":
                        // Example: fFm = 4,000 gives fEm = 2,800.
                        fEm = 0.7F * fFm;
                        break;
                    case "CMU":
                        // Example: fFm = 3,000 gives fEm = 2,700.
                        fEm = 0.9F * fFm;
                        break;
                }

                // A zero unit strength sets both outputs to 0.0001 instead of 0, so later
                // divisions by fFm or fEm, such as ModRatio, stay finite. This check runs after
                // the interpolation and overrides its result.
                if (fFMUnit == 0)
                {
                    // The test is exact, so a unit strength of 0.5 is not caught and goes through
                    // the first table row like any other small value. It also runs for an
                    // unmatched material, so fEm becomes 0.0001 there as well.
                    fFm = 0.0001f;
                    fEm = 0.0001f;
                }
                          
            }
            catch (Exception ex)
            {
                // Rethrows the same exception with its stack trace.
                throw;
            }
        }
    }
}
