/*
 * Designs vertical reinforcement for a masonry wall or parapet by the working-stress load–moment
 * interaction method and prints the results as text tables and a character plot. DesignLMDiagram
 * first calls FindLCforLM, which uses a trial section to choose the governing load combination for
 * moment/axial and for shear and stores it in GlobalData. It then tries each bar entry, narrowing
 * the spacing one cell at a time until axial, moment and shear checks pass, and keeps per-bar
 * results in this class's fields. LMDiagram builds the interaction points and interpolates the
 * allowable moment at a given axial load. FindMomCap and FindMuCoord turn capacities and applied
 * moments into plot columns for PrintDiagram, and PrintLMReslts drives all printing, so it reads
 * state left behind by an earlier DesignLMDiagram call.
 */
using System;
using Microsoft.VisualBasic;

using MasonryWall.MWall;

namespace MasonryWall.Results
{
  /// <summary>
  /// Single shared instance. WType is used throughout as a 1-based index (1 or 2) into two-slot
  /// arrays, so every array indexed by WType - 1 holds one column per wall type.
  /// </summary>
  public class ACIWall
  {
    /// <summary>
    /// Allowable axial stress per bar entry and wall type, indexed [bar index, WType - 1]; filled
    /// by DesignLMDiagram through FaAllowable and printed by FormatSummaryLMDiag after scaling by
    /// GlobalData.fTemp.
    /// </summary>
    private float[,] fDesignFaAll;
    /// <summary>
    /// Allowable moment at the design axial load for each bar entry at its accepted spacing, same
    /// indexing as fDesignFaAll; left at zero for bars that end with no valid spacing.
    /// </summary>
    private float[,] fAllACIMom;

    /// <summary>
    /// Radius of gyration written by the FaAllowable calls in LCDesignLMDiag and printed by
    /// FormatDetailLMDiag, so LCDesignLMDiag must run first.
    /// </summary>
    private float LCRadOfGy;
    /// <summary>
    /// Unbraced height divided by LCRadOfGy, set together with it in LCDesignLMDiag.
    /// </summary>
    private float LCHbyR;
    /// <summary>
    /// Eccentricity |M/P| × 12 per wall type, or 999 when the design axial load is near zero;
    /// printed in the summary.
    /// </summary>
    private float[] e;
    /// <summary>
    /// Two note lines per wall type, [line, WType - 1], describing which eccentricity zone the
    /// design moment falls in.
    /// </summary>
    private string[,] sPMCase;
    // Shared to perform iteration
    private float TempFaAll_1;
    /// <summary>
    /// Trial bar spacing for FindLCforLM; WallProperties reads it, and it only ever decreases
    /// within one FindLCforLM call.
    /// </summary>
    private float fBarSpacing_1;
    private float fEffectiveWidth_1;
    private float bf_1;
    private float bw_1;
    /// <summary>
    /// Section area, inertia and radius from the last WallProperties call, kept in fields so the
    /// repeated trial loops in FindLCforLM can share them.
    /// </summary>
    private float Ae_1;
    private float Ig_1;
    private float r_1;
    /// <summary>
    /// Section depth and unbraced height handed to WallProperties; FindLCforLM sets them before the
    /// first WallProperties call.
    /// </summary>
    private float t_1;
    private float H_1;

    //Instance for this Singleton Class
    static private ACIWall instance = null;

   	/// <summary>
   	/// Private so the only instance comes from Instance.
   	/// </summary>
   	private ACIWall()
   	{
	//Empty Constructor
    }


    /// <summary>
    /// Creates the instance on first access and returns that same object on every later access.
    /// </summary>
    static public ACIWall Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ACIWall();
            }
            return instance;
        }
    }

    /// <summary>
    /// On return iExitCode is 0 on success and 1 when no spacing at or above one cell spacing can
    /// carry the axial load, either in FindLCforLM or in the bar loop here. WType selects the wall
    /// (1-based).
    /// </summary>
    public void DesignLMDiagram(ref int iExitCode, ref int WType)
    {
      // Both arrays need 100 slots because LMDiagram places its last cracked-section points
      // relative to the array length.
      float[] PLMDiag = new float[100], MLMDiag = new float[100];
      int i = 0, iBarNDesign = 0;
      int iLCDesign = 0;

      float fUnbrHeight_0 = 0, dPos = 0, dNeg = 0, fTempMall = 0, fBarSpacing_0 = 0, fEffectiveWidth_0 = 0, bf = 0, bw = 0, Ae = 0, Ig = 0, fRadOfGy = 0, PsAll = 0, FsAll = 0, FbAll = 0, FaAll = 0, fAllMom = 0, fEccen = 0, tempEccen = 0, fBarArea = 0, fWallHt = 0, pSRatio = 0, s = 0, S = 0;
      bool bAxialOk = false;
    int i_1 = 0;

      iExitCode = 0;
      // One slot longer than iLoadComb; after WeedOutLoadComb fills it, the tail of this method
      // copies elements 1..n back into iLoadComb.
      int[] iLCList = new int[GlobalData.iLoadComb.Length + 1];
      AnalysisSubs.Instance.WeedOutLoadComb(ref iLCList, WType);

      // The result arrays are allocated only for the main wall, so the main wall must be designed
      // before the parapet in a run; the parapet then fills the second column of the same arrays.
      if (WType == GlobalData.MAIN_WALL)
      {
        GlobalData.HbyT = new float[2];

        GlobalData.DesignMom = new float[2];
        GlobalData.DesignAxial = new float[2];
        GlobalData.iDesignLoadComb = new int[2];
        GlobalData.DesignShr = new float[2];
        GlobalData.iShrLoadComb = new int[2];
        e = new float[2];
        sPMCase = new string[2,2];

        iBarNDesign = GlobalData.Bar.Length;
        fDesignFaAll = new float[iBarNDesign,2];
        GlobalData.DesignSpa = new float[iBarNDesign,2];
        GlobalData.Designfv = new float[iBarNDesign,2];
        GlobalData.AllDesignFv = new float[2];
        fAllACIMom = new float[iBarNDesign,2];
      }

      // The value returned in fWallHt is used below as the section depth (the t in the t/6 zone
      // test and the h'/t ratio), while dPos and dNeg are the steel depths for positive and
      // negative moment.
      MasonrySubs.Instance.CalcWallProperties(WType, ref fWallHt, ref dPos, ref dNeg);
      // Depths within 0.01 of each other are treated as equal so later equality tests take the
      // symmetric path.
      if (Math.Abs(dPos - dNeg) < 0.01)
        dNeg = dPos;

      fUnbrHeight_0 = MasonrySubs.Instance.fUnbrHeight(WType);

      GlobalData.HbyT[WType - 1] = fUnbrHeight_0 / fWallHt;

      // Fills DesignMom, DesignAxial, iDesignLoadComb, DesignShr and iShrLoadComb for this WType,
      // which everything below reads.
      FindLCforLM(fUnbrHeight_0, fWallHt, dPos, dNeg, ref iExitCode, WType);
      
      if (iExitCode != 1)
      {
        // The sign of the design moment chooses the steel depth: a positive moment uses dPos, zero
        // or negative uses dNeg.
        if (GlobalData.DesignMom[WType - 1] > 0.0)
          s = dPos;
        else
          s = dNeg;
        
        iLCDesign = GlobalData.iShrLoadComb[WType - 1];

        // Combination 1 uses the base shear allowable; any other combination is scaled by
        // fStressIncr.
        if (iLCDesign == 1)
          GlobalData.AllDesignFv[WType - 1] = GlobalData.Wall.Fv;
        else
          GlobalData.AllDesignFv[WType - 1] = GlobalData.fStressIncr * GlobalData.Wall.Fv;

        // Example: M = 500 and P = 1000 give |500/1000| × 12 = 6. An axial load under 0.01 in
        // magnitude would divide by almost nothing, so 999 is stored instead, which lands in Zone
        // C below for usual depths.
        if (Math.Abs(GlobalData.DesignAxial[WType - 1]) < 0.01)
          e[WType - 1] = 999f;
        else
          e[WType - 1] = Math.Abs(GlobalData.DesignMom[WType - 1] / GlobalData.DesignAxial[WType - 1]) * 12;

        // Zone test on e: with t = 7.625 and s = 3.81, t/6 ≈ 1.27 and 2s/3 ≈ 2.54, so e = 2 falls
        // in Zone B and e = 6 in Zone C.
        if (e[WType - 1] < fWallHt / 6.0)
        {
          sPMCase[0, WType - 1] = "NOTE: Max. moment is located in Zone A, (e < t/6)";
          sPMCase[1, WType - 1] = "      Wall is uncracked, steel is stressed in compression.";
        }
        else
        {
          if (e[WType - 1] < s * 2.0 / 3.0)
          {
            sPMCase[0, WType - 1] = "NOTE: Max. moment is located in Zone B, (t/6 > e < 2d/3)";
            sPMCase[1, WType - 1] = "      Wall is cracked, steel is stressed in compression.";
          }
          else
          {
            sPMCase[0, WType - 1] = "NOTE: Max. moment is located in Zone C, (e > 2d/3)";
            sPMCase[1, WType - 1] = "      Wall is cracked, steel is stressed in tension.";
          }
        }

        // The category's maximum spacing is rounded to a whole number of cells; Convert.ToInt32
        // rounds halves to even, so 48/8 = 6 keeps 48, 52/8 = 6.5 becomes 6 and gives 48.
        fBarSpacing_0 = MasonrySubs.Instance.fMaxBarSpacing(GlobalData.sDesignCategory);

        i = Convert.ToInt32(fBarSpacing_0 / GlobalData.fCellSpacing);
        fBarSpacing_0 = i * GlobalData.fCellSpacing;
        MasonrySubs.Instance.EffectWidth(ref fEffectiveWidth_0, fBarSpacing_0);
        // Bars are tried from the last entry down to the first. The spacing is not reset between
        // bars, so each bar starts from the spacing the previous bar ended with.
        i_1 = GlobalData.Bar.Length;

        //                                       
        // Generate the Masonry Load-Moment Diagrams for Different  
        // rebar types. The bar spacings determines the effective estimate                                      
        //                                       
        
        while (i_1 >= 1)
        {
          // Inner loop for one bar: every failed check narrows the spacing by one cell and
          // retries; it ends on acceptance, on the axial failure exit, or when the spacing drops
          // below one cell.
          while (true)
          {
            MasonrySubs.Instance.FlangeWebWidth(ref bf, ref bw, fEffectiveWidth_0, fBarSpacing_0);
            // Steel area in the design strip: e.g. Ab = 0.31, strip width 12 and spacing 48 give
            // 0.31 × 12 / 48 = 0.0775.
            fBarArea = GlobalData.Bar[i_1 - 1].Ab * GlobalData.fWallWidth / fBarSpacing_0;

            // While the steel area is not above the minimum ratio × width × t and the spacing is
            // still wider than one cell, narrow by one cell and retry; at one-cell spacing the
            // loop proceeds even if the minimum is not reached.
            if (!(fBarArea > GlobalData.fMinSteelRatio * GlobalData.fWallWidth * fWallHt) && !(fBarSpacing_0 <= GlobalData.fCellSpacing))
            {
              fBarSpacing_0 -= GlobalData.fCellSpacing;
              continue;
            }

            Ae = MasonrySubs.Instance.NetMasArea(fWallHt, bw, bf);
            Ig = MasonrySubs.Instance.MomInertia(bw, bf, fWallHt);
            // Section modulus of the symmetric section, S = Ig / (t/2).
            S = 2 * Ig / fWallHt;

            // Writes the allowable axial stress straight into this bar's slot of fDesignFaAll;
            // fRadOfGy is not used further here.
            MasonrySubs.Instance.FaAllowable(ref fDesignFaAll[i_1 - 1, WType - 1], ref fRadOfGy, fUnbrHeight_0, Ig, Ae);

            // The governing combination decides the allowables: combination 1 uses base Fs, Fb and
            // Fa, any other multiplies all three by fStressIncr.
            if (GlobalData.iDesignLoadComb[WType - 1] == 1)
            {
              FsAll = GlobalData.Wall.Fs;
              FbAll = GlobalData.Wall.fb;
              FaAll = fDesignFaAll[i_1 - 1, WType - 1];
            }
            else
            {
              FsAll = GlobalData.fStressIncr * GlobalData.Wall.Fs;
              FbAll = GlobalData.fStressIncr * GlobalData.Wall.fb;
              FaAll = GlobalData.fStressIncr * fDesignFaAll[i_1 - 1, WType - 1];
            }
           // The design axial load is the level at which LMDiagram interpolates the allowable
           // moment into fAllMom.
           PsAll = GlobalData.DesignAxial[WType - 1];

           // LMDiagram's first array receives the axial points and its second the moments, so here
           // MLMDiag holds axial loads and PLMDiag moments; MLMDiag[0] is the pure axial capacity
           // Fa × Ae. If no diagram point exceeds PsAll, fAllMom keeps its value from the previous
           // iteration.
           LMDiagram(ref MLMDiag, ref PLMDiag, ref fAllMom, PsAll, FsAll, FbAll, FaAll, fWallHt, s, bw, bf, Ae, S, i_1, fBarSpacing_0);
                            
            iLCDesign = GlobalData.iDesignLoadComb[WType - 1];

            // Compares the axial load at station index 10 of the governing combination with the
            // pure axial capacity.
            if (GlobalData.LCAxial[10, iLCDesign - 1, WType - 1] < MLMDiag[0])
              bAxialOk = true;
            else
              bAxialOk = false;

            // For any combination above 1 the station-10 axial of combination 1 is also checked
            // against the capacity divided by fStressIncr, and that result replaces the first
            // test.
            if (iLCDesign > 1)
              if (GlobalData.LCAxial[10, 0, WType - 1] < MLMDiag[0] / GlobalData.fStressIncr)
                bAxialOk = true;
              else
                bAxialOk = false;

            if (bAxialOk == true)
            {
              // Moment check: the interpolated allowable moment must exceed the absolute design
              // moment before shear is checked.
              if (fAllMom > Math.Abs(GlobalData.DesignMom[WType - 1]))
              {
                // CalcMall is called only for its outputs here; PsAll is then reused as the shear
                // area b' × d.
                MasonrySubs.Instance.CalcMall(ref fEccen, ref fTempMall, ref tempEccen, ref pSRatio, ref tempEccen, fBarArea, bw, bf, s, FbAll, FsAll);
                PsAll = bw * s;
                // Example: V = 300, bw = 8 and s = 3.81 give 300 / 30.48 ≈ 9.84 for the shear
                // stress.
                GlobalData.Designfv[i_1 - 1, WType - 1] = Math.Abs(GlobalData.DesignShr[WType - 1]) / PsAll;

                // Shear passes: record the moment capacity and spacing for this bar and stop
                // narrowing; the next bar starts from this spacing.
                if (GlobalData.Designfv[i_1 - 1, WType - 1] < GlobalData.AllDesignFv[WType - 1])
                {
                  fAllACIMom[i_1 - 1, WType - 1] = fAllMom;
                  GlobalData.DesignSpa[i_1 - 1, WType - 1] = fBarSpacing_0;
                  break;
                }
                else
                  fBarSpacing_0 -= GlobalData.fCellSpacing;
              }
              else
                fBarSpacing_0 -= GlobalData.fCellSpacing;
            }
            else
            {
              // Axial failure narrows the spacing too, but running out of spacing here is fatal:
              // iExitCode becomes 1 and the outer loop stops for all remaining bars.
              fBarSpacing_0 -= GlobalData.fCellSpacing;

              if (fBarSpacing_0 < GlobalData.fCellSpacing - 0.01)
              {
                iExitCode = 1;
                break;
              }
            }

            // The 0.01 tolerance absorbs float rounding at exactly one cell. A bar that runs out
            // of spacing is given a design spacing of 0, which the summary prints as N/A, and the
            // spacing is set to 8 for the next bar.
            if (fBarSpacing_0 < GlobalData.fCellSpacing - 0.01)
            {
              fBarSpacing_0 = 8;
              GlobalData.DesignSpa[i_1 - 1, WType - 1] = 0;
              break;
            }
          }

          if (iExitCode == 1)
            break;

          // For Each Barsize
          i_1--;
        }
      }
      
      // Copies the list saved at the start, shifted by one, back into iLoadComb.
      for (i = 0; i <= Information.UBound(GlobalData.iLoadComb, 1); i++)
        GlobalData.iLoadComb[i] = iLCList[i + 1];

      iLCList = null;

      PLMDiag = null;
      MLMDiag = null;
    }

    /// <summary>
    /// Chooses the governing load combination using a fixed trial section (bar index 3, starting at
    /// 48 spacing). For each active combination it checks the maximum-axial case with dPos and the
    /// minimum-axial case with dNeg, and takes the demand ratio as the larger of |M| / allowable
    /// moment and station-10 axial / axial capacity; the largest ratio over all cases sets the
    /// design moment, axial load and combination. Shear is chosen separately by |V| / Fv. A failing
    /// trial section is narrowed one cell at a time, and that narrower spacing carries over to all
    /// later cases.
    /// </summary>
    private void FindLCforLM(float H, float t, float dPos, float dNeg, ref int iExitCode, int WType)
    {
      float[] MLMDiag = new float[100], PLMDiag = new float[100];
      int j = 0, iBarN = 0;

      float mMax = 0, pMax = 0, S = 0;
      float fAxial_0 = 0, fTempMall = 0, fDesignMaxMom = 0, fTempShr = 0, fShrRatio = 0;
      float fTempFaAll_0 = 0, FbAll = 0, FsAll = 0, FvAll = 0, fDepthToStl = 0, PsAll = 0;

      // Resets every shared section field so nothing from an earlier wall type leaks into
      // WallProperties.
      TempFaAll_1 = 0;

      fBarSpacing_1 = 0;
      fEffectiveWidth_1 = 0;
      bf_1 = 0;
      bw_1 = 0;
      Ae_1 = 0;
      Ig_1 = 0;
      r_1 = 0;
      t_1 = t;
      H_1 = H;

      iExitCode = 0;

      // iBarN is a 1-based bar index, so LMDiagram reads Bar[2].
      iBarN = 3;
      fBarSpacing_1 = 48;
   
      // Both running maxima start just below zero, so the first case with a non-negative ratio is
      // always recorded.
      fAxial_0 = -0.01f;
      fTempShr = -0.01f;

      WallProperties();
      S = 2 * Ig_1 / t_1;

      // Five load combinations; a zero entry in iLoadComb marks a combination that is skipped.
      for (j = 1; j <= 5; j++)
      {
        if (GlobalData.iLoadComb[j - 1] != 0)
        {
          int Select_0 = j;
          if (Select_0 == 1)
          {
            fTempFaAll_0 = TempFaAll_1;
            FbAll = GlobalData.Wall.fb;
            FsAll = GlobalData.Wall.Fs;
            FvAll = GlobalData.Wall.Fv;
          }
          else
          {
            // Combinations 2 to 5 use allowables increased by fStressIncr; combination 1 uses the
            // base values.
            fTempFaAll_0 = TempFaAll_1 * GlobalData.fStressIncr;
            FbAll = GlobalData.Wall.fb * GlobalData.fStressIncr;
            FsAll = GlobalData.Wall.Fs * GlobalData.fStressIncr;
            FvAll = GlobalData.Wall.Fv * GlobalData.fStressIncr;
          }

          // First case: maximum axial load with the positive-moment steel depth.
          fDepthToStl = dPos;
          PsAll = GlobalData.MaxAxial[j - 1, WType - 1];
         
          LMDiagram(ref MLMDiag, ref PLMDiag, ref fTempMall, PsAll, FsAll, FbAll, fTempFaAll_0, t_1, fDepthToStl, bw_1, bf_1, Ae_1, S, iBarN, fBarSpacing_1);

          // The trial section is accepted when its allowable moment is above 0.01 and the
          // station-10 axial load is below the pure axial capacity; MLMDiag holds the axial points
          // here.
          if (fTempMall > 0.01 && GlobalData.LCAxial[10, j - 1, WType - 1] < MLMDiag[0])
          {
            mMax = Math.Abs(GlobalData.MaxMom[j - 1, WType - 1]) / fTempMall;
            pMax = GlobalData.LCAxial[10, j - 1, WType - 1] / MLMDiag[0];
          }
          else
          {
            // Narrows the trial spacing one cell at a time, recomputing section properties, until
            // the section passes; if the spacing falls below one cell the method sets iExitCode to
            // 1 and returns, leaving the design globals as set so far.
            while (true)
            {
              fBarSpacing_1 -= GlobalData.fCellSpacing;

              if (fBarSpacing_1 < GlobalData.fCellSpacing - 0.01)
              {
                iExitCode = 1;
                return;
              }

              WallProperties();
              S = 2 * Ig_1 / t_1;
            
              LMDiagram(ref MLMDiag, ref PLMDiag, ref fTempMall, PsAll, FsAll, FbAll, fTempFaAll_0, t_1, fDepthToStl, bw_1, bf_1, Ae_1, S, iBarN, fBarSpacing_1);

              if (fTempMall > 0.01 && GlobalData.LCAxial[10, j - 1, WType - 1] < MLMDiag[0])
                break;
            }

            mMax = Math.Abs(GlobalData.MaxMom[j - 1, WType - 1]) / fTempMall;
            pMax = GlobalData.LCAxial[10, j - 1, WType - 1] / MLMDiag[0];
          }

          // The demand ratio is the larger of the moment and axial ratios; e.g. 0.8 for moment and
          // 0.6 for axial gives 0.8.
          if (mMax > pMax)
            fDesignMaxMom = mMax;
          else
            fDesignMaxMom = pMax;

          // A strictly greater ratio is needed, so on a tie the earlier combination or the
          // maximum-axial case stays in place.
          if (fAxial_0 < fDesignMaxMom)
          {
            fAxial_0 = fDesignMaxMom;
            GlobalData.DesignMom[WType - 1] = GlobalData.MaxMom[j - 1, WType - 1];
            GlobalData.DesignAxial[WType - 1] = GlobalData.MaxAxial[j - 1, WType - 1];
            GlobalData.iDesignLoadComb[WType - 1] = j;
          }

          // Second case: minimum axial load with the negative-moment steel depth, same checks and
          // same spacing state.
          fDepthToStl = dNeg;
          PsAll = GlobalData.MinAxial[j - 1, WType - 1];
         
          LMDiagram(ref MLMDiag, ref PLMDiag, ref fTempMall, PsAll, FsAll, FbAll, fTempFaAll_0, t_1, fDepthToStl, bw_1, bf_1, Ae_1, S, iBarN, fBarSpacing_1);

          if (fTempMall > 0.01 && GlobalData.LCAxial[10, j - 1, WType - 1] < MLMDiag[0])
          {
            mMax = Math.Abs(GlobalData.MinMom[j - 1, WType - 1]) / fTempMall;
            pMax = GlobalData.LCAxial[10, j - 1, WType - 1] / MLMDiag[0];
          }
          else
          {
            while (true)
            {
              fBarSpacing_1 -= GlobalData.fCellSpacing;

              if (fBarSpacing_1 < GlobalData.fCellSpacing - 0.01)
              {
                iExitCode = 1;
                return;
              }

              WallProperties();
              S = 2 * Ig_1 / t_1;
              
              LMDiagram(ref MLMDiag, ref PLMDiag, ref fTempMall, PsAll, FsAll, FbAll, fTempFaAll_0, t_1, fDepthToStl, bw_1, bf_1, Ae_1, S, iBarN, fBarSpacing_1);

              if (fTempMall > 0.01 && GlobalData.LCAxial[10, j - 1, WType - 1] < MLMDiag[0])
                break;
            }

            mMax = Math.Abs(GlobalData.MinMom[j - 1, WType - 1]) / fTempMall;
            pMax = GlobalData.LCAxial[10, j - 1, WType - 1] / MLMDiag[0];
          }

          if (mMax > pMax)
            fDesignMaxMom = mMax;
          else
            fDesignMaxMom = pMax;

          if (fAxial_0 < fDesignMaxMom)
          {
            fAxial_0 = fDesignMaxMom;
            GlobalData.DesignMom[WType - 1] = GlobalData.MinMom[j - 1, WType - 1];
            GlobalData.DesignAxial[WType - 1] = GlobalData.MinAxial[j - 1, WType - 1];
            GlobalData.iDesignLoadComb[WType - 1] = j;
          }

          // Shear demand ratio; the <= test lets a later combination with an equal ratio replace
          // an earlier one, unlike the moment selection.
          fShrRatio = Math.Abs(GlobalData.MaxShr[j - 1, WType - 1]) / FvAll;

          if (fTempShr <= fShrRatio)
          {
            fTempShr = fShrRatio;
            GlobalData.DesignShr[WType - 1] = GlobalData.MaxShr[j - 1, WType - 1];
            GlobalData.iShrLoadComb[WType - 1] = j;
          }
        }
      }

      PLMDiag = null;
      MLMDiag = null;
    }

    /// <summary>
    /// Finds the allowable moment at axial level fTempPall on one diagram and returns it as text,
    /// with the axial level, plus the plot column iXCoord. fAxial and fMom are parallel arrays
    /// filled by LMDiagram.
    /// </summary>
    public void FindMomCap(ref string sPall, ref string sMall, ref int iXCoord, float[] fAxial, float[] fMom, float fTempPall, float fMaxMom)
    {
      int i = 0, iNext = 0;
      float fAxial1 = 0, fAxial2 = 0, fMom1 = 0, fMom2 = 0, fMall = 0;

      // Find the diagram point at or above the given axial load.
      for (i = fAxial.GetUpperBound(0); i >= 0; i--)
      {
        if (fAxial[i] >= fTempPall)
          break;
      }

      // Interpolates between that point and the next higher index; when the match is the last
      // point, both ends are the same point.
      if (i == fAxial.GetUpperBound(0))
        iNext = fAxial.GetUpperBound(0);
      else
        iNext = i + 1;

      fAxial1 = fAxial[iNext];
      fAxial2 = fAxial[i];
      fMom1 = fMom[iNext];
      fMom2 = fMom[i];

      GlobalData._MWallDocument.Interpolate(fAxial1, fMom1, fAxial2, fMom2, fTempPall, ref fMall);

      sPall = GlobalData._MWallDocument.Format3(fTempPall * GlobalData.Unit.Lbf, "#####0");
      sMall = GlobalData._MWallDocument.Format3(fMall * GlobalData.Unit.FtLb, "####0");
      // Maps moment to a column: zero moment plots at column 9 and fMaxMom at 69; e.g. fMall =
      // 1200 and fMaxMom = 2400 give 30 + 9 = 39.
      iXCoord = Convert.ToInt32(fMall / fMaxMom * 60f) + 9;
    }

    /// <summary>
    /// Builds the section properties and per-combination allowable stresses for the chosen bar at
    /// its design spacing and stores them in the GlobalData LC fields for FormatDetailLMDiag. iBarN
    /// is 1-based.
    /// </summary>
    public void LCDesignLMDiag(int iBarN, int WType)
    {
      float fUnbrHt = 0, t = 0, fEffectiveWidth = 0;
      int j = 0;

      // The section depth is the nominal thickness less fFudgeFactor, for the main wall or the
      // parapet.
      if (WType == GlobalData.MAIN_WALL)
        t = GlobalData.fWallThick - GlobalData.fFudgeFactor;
      else
        t = GlobalData.fParapetThick - GlobalData.fFudgeFactor;

      fUnbrHt = MasonrySubs.Instance.fUnbrHeight(WType);

      // The furnished steel area is updated only for a positive spacing; with spacing 0 the
      // previous LCAsFurn value stays.
      if (GlobalData.DesignSpa[iBarN - 1, WType - 1] > 0)
        GlobalData.LCAsFurn = GlobalData.Bar[iBarN - 1].Ab * GlobalData.fWallWidth / GlobalData.DesignSpa[iBarN - 1, WType - 1];

      GlobalData.LCAsMin = GlobalData.fMinSteelRatio * GlobalData.fWallWidth * t;

      // Fresh arrays for the five combinations, so inactive combinations read as zero.
      GlobalData.LCFaAll = new float[5];
      GlobalData.LCFbAll = new float[5];
      GlobalData.LCFvAll = new float[5];

      MasonrySubs.Instance.EffectWidth(ref fEffectiveWidth, GlobalData.DesignSpa[iBarN - 1, WType - 1]);
      MasonrySubs.Instance.FlangeWebWidth(ref GlobalData.LCbf, ref GlobalData.LCbw, fEffectiveWidth, GlobalData.DesignSpa[iBarN - 1, WType - 1]);
      GlobalData.LCAe = MasonrySubs.Instance.NetMasArea(t, GlobalData.LCbw, GlobalData.LCbf);
      GlobalData.LCIg = MasonrySubs.Instance.MomInertia(GlobalData.LCbw, GlobalData.LCbf, t);
      GlobalData.LCS = 2 * GlobalData.LCIg / t;

      for (j = 1; j <= 5; j++)
      {
        if (GlobalData.iLoadComb[j - 1] != 0)
        {
          if (j == 1)
          {
            GlobalData.LCFbAll[j - 1] = GlobalData.Wall.fb;
            GlobalData.LCFvAll[j - 1] = GlobalData.Wall.Fv;
          }
          else
          {
            GlobalData.LCFbAll[j - 1] = GlobalData.fStressIncr * GlobalData.Wall.fb;
            GlobalData.LCFvAll[j - 1] = GlobalData.fStressIncr * GlobalData.Wall.Fv;
          }

          // Every active combination calls FaAllowable with the same inputs, so LCRadOfGy and
          // LCHbyR hold the same value whichever combination ran last.
          MasonrySubs.Instance.FaAllowable(ref GlobalData.LCFaAll[j - 1], ref LCRadOfGy, fUnbrHt, GlobalData.LCIg, GlobalData.LCAe);
          LCHbyR = fUnbrHt / LCRadOfGy;

          // FaAllowable returns the base value, so the increase for combinations 2 to 5 is applied
          // afterwards.
          if (j > 1)
            GlobalData.LCFaAll[j - 1] = GlobalData.fStressIncr * GlobalData.LCFaAll[j - 1];
        }
      }
    }

    /// <summary>
    /// Fills a load–moment interaction diagram and interpolates the allowable moment at axial load
    /// PsAll into MsAll. Layout in a 100-slot array: index 0 is pure axial; 1–5 are uncracked
    /// points with a linear stress block; 6–11 are cracked points with compression depth shrinking
    /// from near t down to d and no steel tension; 12 up to Length - 2 are points with steel in
    /// tension; the last index is pure bending. Moments are divided by 12 to match the ft-lb
    /// labels, and t, d, bw, bf, Ae and S come from the caller's section.
    /// </summary>
    public void LMDiagram(ref float[] fAxial, ref float[] fMom, ref float MsAll, float PsAll, float FsAll, float FbAll, float FaAll, float t, float fDepthToStl, float bw, float bf, float Ae, float S, int iBarN, float fBarSpacing)
    {
      int i = 0;
      float fBarArea = 0, fTemp2 = 0, fTemp3 = 0, fTemp4 = 0, fTemp5 = 0, bt = 0, Pcompr = 0, Bcompr = 0, dDiff = 0, dCompDist = 0, fDepthRatio = 0, fCompRatio = 0, fStlStress = 0, fStlForce = 0, fMsAll_0 = 0, MsAll_0 = 0, fTemp6 = 0, fTemp7 = 0, fTemp8 = 0, fTemp9 = 0, fFactoredAllAxial = 0, fAllMomShell = 0, bshell = 0, dGrout = 0, dFarShell = 0, Mshell = 0, Mgrout = 0, Bgrout = 0, bgrout = 0;
      bool blnTemp = false;

      try
      {
        // AXIAL LOAD ONLY
        fAxial[0] = FaAll * Ae;
        // Pure axial capacity; every later point is capped at this load.
        fMom[0] = 0;

        // BENDING.
        // BALANCED STRESS                                                       
        if (2 * FaAll < FbAll)
        {
          bt = 2 * FaAll;
          Bcompr = 0;
        }
        else
        {
          bt = FbAll;
          Bcompr = 2 * FaAll - FbAll;
        }
        // The low-side stress drops by a quarter of its starting value per point, so point 5 is a
        // full triangle; with Fa = 200 and Fb = 333 the low side goes 67, 50.25, 33.5, 16.75, 0.
        // When 2Fa < Fb all five points coincide.
        dDiff = Bcompr / 4;

        for (i = 1; i <= 5; i++)
        {
          // Axial is the average stress × Ae and moment is half the stress difference × S; e.g.
          // 333 and 67 give axial 200·Ae and moment 133·S/12.
          fAxial[i] = 0.5f * (bt + Bcompr) * Ae;
          fMom[i] = 0.5f * (bt - Bcompr) * S / 12f;
          Bcompr = Bcompr - dDiff;
        }

        // Six steps of (1 - d/t)/6 take the compression depth ratio from just under 1 down to
        // exactly d/t at step 6; e.g. t = 7.625 and d = 3.81 give ratios 0.917, 0.833 … 0.5.
        fDepthRatio = fDepthToStl / t;
        dCompDist = (1 - fDepthRatio) / 6;

        for (i = 1; i <= 6; i++)
        {
          fCompRatio = 1 - dCompDist * i;
          fTemp3 = 2 * FaAll / FbAll;

          // The peak stress is 2Fa divided by the depth ratio while that ratio exceeds 2Fa/Fb,
          // otherwise it is Fb.
          if (fCompRatio > fTemp3)
            bt = 2 * FaAll / fCompRatio;
          else
            bt = FbAll;

          dDiff = fCompRatio * t;

          // A single triangular compression block over the flange width applies when the
          // compressed depth lies within the face shell, the wall is solid grouted, or there is a
          // bar in every cell; its lever arm about mid-depth is t/2 - depth/3.
          if (dDiff < GlobalData.fShellThick || GlobalData.bGroutSolid == true || fBarSpacing == GlobalData.fCellSpacing)
          {
            Pcompr = 0.5f * bt * dDiff * bf;
            fTemp2 = 0;
            fTemp4 = fTemp2;
            fTemp5 = fTemp2;
            fTemp6 = fTemp2;
            fTemp8 = t / 2 - dDiff / 3;
            fTemp9 = 0;
            fTemp7 = fTemp9;
          }
          else
          {
            // Otherwise the face shell carries a rectangle at the stress found by similar
            // triangles at its inner face plus a triangle, with lever arms t/2 - shell/2 and t/2 -
            // shell/3.
            Bcompr = bt * (dDiff - GlobalData.fShellThick) / dDiff;
            Pcompr = Bcompr * bf * GlobalData.fShellThick;
            fTemp2 = 0.5f * (bt - Bcompr) * GlobalData.fShellThick * bf;
            fTemp8 = t / 2 - GlobalData.fShellThick / 2;
            fTemp9 = t / 2 - GlobalData.fShellThick / 3;

            // When the compressed depth reaches the far face shell, the grout core and the far
            // shell get separate blocks: a grout rectangle centred at mid-depth (no lever arm), a
            // grout triangle with lever dGrout/6, and a far-shell triangle on the other side of
            // mid-depth, hence the negative lever.
            if (t - dDiff < GlobalData.fShellThick)
            {
              dGrout = t - 2 * GlobalData.fShellThick;
              dFarShell = dDiff - GlobalData.fShellThick - dGrout;
              bshell = bt * dFarShell / dDiff;
              fTemp4 = bshell * dGrout * bw;
              fTemp5 = 0.5f * (Bcompr - bshell) * dGrout * bw;
              fTemp6 = 0.5f * bshell * dFarShell * bf;
              fTemp7 = 0;
              Mgrout = dGrout / 6;
              Mshell = -(dGrout / 2 + dFarShell / 3);

            }
            else
            {
              // When the compression stops in the grout, only a web triangle over the grouted
              // width is added, with lever t/2 - (shell + (depth - shell)/3).
              fTemp4 = 0.5f * Bcompr * (dDiff - GlobalData.fShellThick) * bw;
              fTemp5 = 0;
              fTemp6 = 0;
              fTemp7 = t / 2 - (GlobalData.fShellThick + (dDiff - GlobalData.fShellThick) / 3);
              Mgrout = 0;
              Mshell = 0;
            }
          }

          fAxial[i + 5] = Pcompr + fTemp2 + fTemp4 + fTemp5 + fTemp6;

          // If the summed force exceeds the pure axial capacity, every component is scaled by
          // capacity / sum, which also scales the moment; e.g. a sum of 12000 against 10000
          // multiplies each force by 0.833.
          if (fAxial[i + 5] > fAxial[0])
          {
            Pcompr = Pcompr * fAxial[0] / fAxial[i + 5];
            fTemp2 = fTemp2 * fAxial[0] / fAxial[i + 5];
            fTemp4 = fTemp4 * fAxial[0] / fAxial[i + 5];
            fTemp5 = fTemp5 * fAxial[0] / fAxial[i + 5];
            fTemp6 = fTemp6 * fAxial[0] / fAxial[i + 5];
            fAxial[i + 5] = Pcompr + fTemp2 + fTemp4 + fTemp5 + fTemp6;
          }

          // Moment about mid-depth is force × lever summed over the blocks, then divided by 12.
          fMom[i + 5] = Pcompr * fTemp8 + fTemp2 * fTemp9 + fTemp4 * fTemp7 + fTemp5 * Mgrout + fTemp6 * Mshell;
          fMom[i + 5] = fMom[i + 5] / 12;
        }

        //                                                                       
        // COMPUTE MOMENT CAPACITY. 
        //                                                                       
        fBarArea = GlobalData.Bar[iBarN - 1].Ab * GlobalData.fWallWidth / fBarSpacing;

        // CalcMall returns the pure-bending allowable moment in fMsAll_0 and, in Bgrout, a value
        // scaled by d below to give the compression depth at that point; a returned -99 is
        // replaced by 0.
        MasonrySubs.Instance.CalcMall(ref fMsAll_0, ref fTemp6, ref MsAll_0, ref fTemp7, ref Bgrout, fBarArea, bw, bf, fDepthToStl, FbAll, FsAll);

        if (fMsAll_0 == -99)
          fMsAll_0 = 0;

        //                                                                       
        // GENERATE LOWER HALF OF LM DIAGRAM.
        //                                                                       
        fAxial[Information.UBound(fAxial, 1)] = 0;
        // The last slot is pure bending: zero axial and the CalcMall moment.
        fMom[Information.UBound(fMom, 1)] = fMsAll_0;
        // The cracked-with-tension points move the compression depth from d toward Bgrout × d in
        // Length - 12 equal steps; with 100 slots that is 88 steps filling indices 12 to 98.
        fAllMomShell = Bgrout * fDepthToStl;
        dCompDist = (fDepthToStl - fAllMomShell) / ((fAxial.Length) - 12);

        for (i = 1; i < fAxial.Length - 12; i++)
        {
          dDiff = fDepthToStl - dCompDist * i;
          // Linear strain from the compression depth c gives the steel stress n × Fb × (d - c)/c
          // with the extreme fibre at Fb.
          fStlStress = GlobalData.Wall.ModRatio * FbAll * (fDepthToStl - dDiff) / dDiff;

          // Fs is multiplied by 1000 to compare with the masonry stress; when the steel would
          // exceed it, the steel is held at its allowable and the fibre stress is lowered to
          // match.
          if (fStlStress > 1000 * FsAll)
          {
            bt = 1000 * FsAll * dDiff / GlobalData.Wall.ModRatio / (fDepthToStl - dDiff);
            fStlStress = 1000 * FsAll;
          }
          else
          {
            fTemp3 = 2 * FaAll / FbAll;
            
            // Otherwise, when the depth exceeds (2Fa/Fb) × t, the fibre stress is limited to 2Fa ×
            // t / c and the steel stress is recomputed from it.
            if (dDiff > fTemp3 * t)
            {
              bt = 2 * FaAll * t / dDiff;
              fStlStress = GlobalData.Wall.ModRatio * bt * (fDepthToStl - dDiff) / dDiff;
            }
            else
              bt = FbAll;
          }

          // Same block choice as the cracked points above, but without a far-shell case, with
          // lever arms measured from mid-depth.
          if (dDiff < GlobalData.fShellThick || GlobalData.bGroutSolid == true || fBarSpacing == GlobalData.fCellSpacing)
          {
            Pcompr = 0.5f * bt * bf * dDiff;
            fTemp2 = 0;
            fTemp4 = fTemp2;
            fTemp8 = t / 2 - dDiff / 3;
            fTemp9 = 0;
            fTemp7 = fTemp9;
          }
          else
          {
            Bcompr = bt * (dDiff - GlobalData.fShellThick) / dDiff;
            Pcompr = Bcompr * bf * GlobalData.fShellThick;
            fTemp2 = 0.5f * (bt - Bcompr) * bf * GlobalData.fShellThick;
            fTemp4 = 0.5f * Bcompr * (dDiff - GlobalData.fShellThick) * bw;
            fTemp8 = t / 2 - GlobalData.fShellThick / 2;
            fTemp9 = t / 2 - GlobalData.fShellThick / 3;
            fTemp7 = t / 2 - GlobalData.fShellThick - (dDiff - GlobalData.fShellThick) / 3;
          }

          // Compute Steel Stress
          fStlForce = fBarArea * fStlStress;
          // Net axial load is masonry compression minus steel tension; these points are stored
          // from index 12.
          fAxial[i + 11] = Pcompr + fTemp2 + fTemp4 - fStlForce;

          // Points above the pure axial capacity are scaled down, steel force included, as for the
          // cracked points.
          if (fAxial[i + 11] > fAxial[0])
          {
            Pcompr = Pcompr * fAxial[0] / fAxial[i + 11];
            fTemp2 = fTemp2 * fAxial[0] / fAxial[i + 11];
            fTemp4 = fTemp4 * fAxial[0] / fAxial[i + 11];
            fStlForce = fStlForce * fAxial[0] / fAxial[i + 11];
            fAxial[i + 11] = Pcompr + fTemp2 + fTemp4 - fStlForce;
          }

          // The steel force acts at d - t/2 from mid-depth.
          fMom[i + 11] = (Pcompr * fTemp8 + fTemp2 * fTemp9 + fTemp4 * fTemp7 + fStlForce * (fDepthToStl - t / 2)) / 12f;
        }

        //                                                                       
        // GENERATE ACTUAL LOAD-MOMENT INTERACTION DIAGRAM.
        //                                                                       
        blnTemp = false;

        // Finds the highest index whose axial load exceeds PsAll and interpolates between it and
        // the next index up to get MsAll; scratch variables are reused for the interpolation ends.
        // If no point exceeds PsAll, MsAll keeps the caller's value.
        for (i = Information.UBound(fAxial, 1); i >= 0; i--)
        {
          if (fAxial[i] > PsAll)
          {
            blnTemp = true;
            break;
          }
        }

        if (blnTemp == true)
        {
          fFactoredAllAxial = fAxial[i + 1];
          fAllMomShell = PsAll;
          MsAll_0 = fAxial[i];
          bgrout = fMom[i + 1];
          Bgrout = fMom[i];

          GlobalData._MWallDocument.Interpolate(fFactoredAllAxial, bgrout, MsAll_0, Bgrout, fAllMomShell, ref MsAll);
        }
      }

      catch (Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Gives the plot column of the applied moment at axial level P. Combination 1 is used for LC
    /// == 1; otherwise combinations 2 to 5 are all checked and the rightmost column is kept. A
    /// result of 8 means nothing was found, and PrintDiagram plots only when the column is above 8.
    /// </summary>
    public void FindMuCoord(float P, ref int iMuXCoord, int LC, int WType, float fMaxMom)
    {
      int j = 0, iMsX = 0, iBarLow = 0, iBarHigh = 0;
      double fMu = 0, fMu1 = 0, fMu2 = 0, fPu2 = 0, fPu1 = 0;

      iMuXCoord = 8;

      if (LC == 1)
      {
        iBarLow = 1;
        iBarHigh = 1;
      }
      else
      {
        iBarLow = 2;
        iBarHigh = 5;
      }

      for (int i = iBarLow; i <= iBarHigh; i++)
      {
        // Walks the station pairs from (10, 9) down to (1, 0) and uses the first pair whose axial
        // loads bracket P, with the higher index as the upper bound.
        for (j = 11; j >= 2; j--)
        {
          if (((P <= GlobalData.LCAxial[j - 1, i - 1, WType - 1]) && (P >= GlobalData.LCAxial[j - 2, i - 1, WType - 1])))
          {
            fMu1 = GlobalData.LCMom[j - 1, i - 1, WType - 1];
            fMu2 = GlobalData.LCMom[j - 2, i - 1, WType - 1];
            fPu1 = GlobalData.LCAxial[j - 1, i - 1, WType - 1];
            fPu2 = GlobalData.LCAxial[j - 2, i - 1, WType - 1];

            // Equal axial loads at both stations are pulled 0.01 apart so the slope below does not
            // divide by zero.
            if (fPu1 == fPu2)
              fPu1 = fPu1 + 0.01;

            // Linear interpolation: moments 400 and 200 at axial 1000 and 800 give 300 at P = 900.
            fMu = Math.Abs((fMu1 - fMu2) / (fPu1 - fPu2) * (P - fPu2) + fMu2);
            iMsX = Convert.ToInt32((fMu / fMaxMom) * 60) + 9;
            // Both branches leave the station loop after the first bracketing pair; only a column
            // further right than the current best replaces it.
            if (iMsX <= iMuXCoord)
              break;

            iMuXCoord = iMsX;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Recomputes the shared trial section from fBarSpacing_1, t_1 and H_1; each FindLCforLM
    /// spacing change must be followed by this call before S and LMDiagram are used.
    /// </summary>
    private void WallProperties()
    {
      MasonrySubs.Instance.EffectWidth(ref fEffectiveWidth_1, fBarSpacing_1);
      MasonrySubs.Instance.FlangeWebWidth(ref bf_1, ref bw_1, fEffectiveWidth_1, fBarSpacing_1);
      Ae_1 = MasonrySubs.Instance.NetMasArea(t_1, bw_1, bf_1);
      Ig_1 = MasonrySubs.Instance.MomInertia(bw_1, bf_1, t_1);
      MasonrySubs.Instance.FaAllowable(ref TempFaAll_1, ref r_1, H_1, Ig_1, Ae_1);
    }

    /// <summary>
    /// Fills the summary tables: Reslt1/Reslt1Text for the design inputs and loads, and
    /// Reslt2/Reslt2Text for one row per bar entry. It also sets GlobalData.fTemp to 1 for
    /// combination 1 or to fStressIncr otherwise, which scales the printed Fb and Fa values. The
    /// caller's arrays must already have room for rows up to 8 and, in Reslt2, one row per bar.
    /// </summary>
    public void FormatSummaryLMDiag(int WType, ref string[,] Reslt1, ref string[,] Reslt1Text, ref string[,] Reslt2, ref string[,] Reslt2Text)
    {
      int i = 0, j = 0;
      string sLCName = String.Empty, sFsName = string.Empty;
      Boolean bFbFv = false;

      bFbFv = false;

      MasonrySubs.Instance.LoadCombLabels(GlobalData.iDesignLoadComb[WType - 1], GlobalData.fStressIncr, ref sLCName, ref GlobalData.sDesignfbStr, bFbFv);
      if (GlobalData.iDesignLoadComb[WType - 1] == 1)
        GlobalData.fTemp = 1;
      else
        GlobalData.fTemp = GlobalData.fStressIncr;

      MasonrySubs.Instance.LoadCombLabels(GlobalData.iShrLoadComb[WType - 1], GlobalData.fStressIncr, ref sFsName, ref GlobalData.sDesignFvStr, bFbFv);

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

      if (GlobalData.sDesign == "ACI")
      {
        Reslt1[2, 1] = "ACI 530-99";
        Reslt1Text[2, 2] = "Design Method";
        Reslt1Text[2, 3] = Reslt1[2, 1];
      }
      else
      {
        Reslt1[2, 1] = "IBC 2000 Working Stress";
        Reslt1Text[2, 2] = "Design Method";
        Reslt1Text[2, 3] = "IBC 2000 Working Stress";
      }

      Reslt1[3, 0] = GlobalData._MWallDocument.Format3(GlobalData.Fp[WType - 1] * GlobalData.Unit.PlfF, GlobalData.Unit.PlfFFmt);
      Reslt1Text[3, 0] = "Seismic Force,|Fp";
      Reslt1Text[3, 1] = GlobalData.Unit.PlfFStr;
      Reslt1[3, 1] = GlobalData._MWallDocument.Format3(GlobalData.DesignMom[WType - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt);
      Reslt1Text[3, 2] = "Design Moment,|Ms";
      Reslt1Text[3, 3] = GlobalData.Unit.FtLbStr;
      // The unbraced height is divided by 12 before the foot conversion.
      Reslt1[4, 0] = GlobalData._MWallDocument.Format3(MasonrySubs.Instance.fUnbrHeight(WType) / 12 * GlobalData.Unit.Ft, "###0.00");
      Reslt1Text[4, 0] = "Effective Height,|h'";
      Reslt1Text[4, 1] = GlobalData.Unit.FtStr;
      Reslt1[4, 1] = GlobalData._MWallDocument.Format3(GlobalData.DesignAxial[WType - 1] * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt);
      Reslt1Text[4, 2] = "Axial Load,|Ps";
      Reslt1Text[4, 3] = GlobalData.Unit.LbfStr;
      Reslt1[5, 0] = GlobalData._MWallDocument.Format3(GlobalData.HbyT[WType - 1], "###0.00");
      Reslt1Text[5, 0] = "h' / t Ratio";
      Reslt1Text[5, 1] = "";
      Reslt1[5, 1] = sLCName;
      Reslt1Text[5, 2] = "Load Combination";
      Reslt1Text[5, 3] = Reslt1[5, 1];
      Reslt1[7, 0] = GlobalData._MWallDocument.Format3(GlobalData.fTemp * GlobalData.Wall.fb * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
      Reslt1Text[7, 0] = "Adj. Fb =  " + GlobalData.sDesignfbStr + " * Fb";
      Reslt1Text[7, 1] = GlobalData.Unit.PsiStr;
      Reslt1[7, 1] = GlobalData._MWallDocument.Format3(Math.Abs(GlobalData.DesignShr[WType - 1]) * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt);
      Reslt1Text[7, 2] = "Design Shear,|Vs";
      Reslt1Text[7, 3] = GlobalData.Unit.LbfStr;
      // The shear allowable factor follows the shear combination, which can differ from the moment
      // combination behind fTemp.
      Reslt1[8, 0] = GlobalData._MWallDocument.Format3((GlobalData.iShrLoadComb[WType - 1] == 1 ? 1 : GlobalData.fStressIncr) * GlobalData.Wall.Fv * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
      Reslt1Text[8, 0] = "Adj. Fv =  " + GlobalData.sDesignFvStr + " * Fv";
      Reslt1Text[8, 1] = GlobalData.Unit.PsiStr;
      Reslt1[8, 1] = sFsName;
      Reslt1Text[8, 2] = "Load Combination";
      Reslt1Text[8, 3] = Reslt1[8, 1];

      // The design results.
      for (i = 1; i <= GlobalData.Bar.Length; i++)
        Reslt2Text[1, i] = GlobalData.Bar[i - 1].Sz;

      Reslt2Text[0, 0] = "Bar\rSize";
      Reslt2Text[0, 1] = "Fa," + GlobalData.Unit.PsiStr + "\r(" + GlobalData.sDesignfbStr + " * .25 * f'm * R)";
      Reslt2Text[0, 2] = "fv, " + GlobalData.Unit.PsiStr + "\r(Vs / b' * d)";
      Reslt2Text[0, 3] = "Allowable Moment\r(at P = " + Reslt1[4, 1] + ")";
      Reslt2Text[0, 4] = "Bar Spacing\r(" + GlobalData.Unit.IncStr + " o.c.)";

      for (i = 0; i <= GlobalData.Bar.Length - 1; i++)
      {
        // Bars that ended with no valid spacing get N/A in every column; trailing spaces on the
        // other cells are trimmed again when printed.
        if (GlobalData.DesignSpa[i, WType - 1] <= 0.0)
        {
          for (j = 0; j <= 3; j++)
            Reslt2[i, j] = "    N/A          ";
        }
        else
        {
          Reslt2[i, 0] = GlobalData._MWallDocument.Format3(GlobalData.fTemp * fDesignFaAll[i, WType - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt) + "           ";
          Reslt2[i, 1] = GlobalData._MWallDocument.Format3(GlobalData.Designfv[i, WType - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt) + "            ";
          Reslt2[i, 2] = GlobalData._MWallDocument.Format3(fAllACIMom[i, WType - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt) + "            ";
          Reslt2[i, 3] = GlobalData._MWallDocument.Format3(GlobalData.DesignSpa[i, WType - 1] * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + "            ";
        }
      }
    }

    /// <summary>
    /// Fills the detail tables for one load combination iLoadCase (1-based): an 11-station table of
    /// moment, axial and shear, plus section properties and allowables. The section values come
    /// from the most recent LCDesignLMDiag call, which must run first.
    /// </summary>
    public void FormatDetailLMDiag(int WType, int iLoadCase, ref string[,] LCReslt1, ref string[,] LCReslt1Text, ref string[,] LCReslt2, ref string[,] LCReslt2Text)
    {
      int i = 0, j = 0;
      float fPos = 0, fWallLoc = 0;
      Boolean blnFA = false;

      blnFA = false;

      MasonrySubs.Instance.LoadCombLabels(iLoadCase, GlobalData.fStressIncr, ref GlobalData.sLCName, ref GlobalData.sLCStressIncr, blnFA);

      j = iLoadCase;

      // The load-moment interaction diagram
      // Column Labels - Load Case
      for (i = 1; i <= 11; i++)
        LCReslt1Text[1, i] = Convert.ToString(i - 1);

      LCReslt1Text[0, 0] = "No.";
      LCReslt1Text[0, 1] = "Dist. From\rBot. (" + GlobalData.Unit.FtStr + ")";
      LCReslt1Text[0, 2] = "Moment\r(" + GlobalData.Unit.FtLbStr + ")";
      LCReslt1Text[0, 3] = "Axial\r(" + GlobalData.Unit.LbfStr + ")";
      LCReslt1Text[0, 4] = "Shear\r(" + GlobalData.Unit.LbfStr + ")";

      // Distance from the bottom is height - fPos with fPos stepping by height/10, so station 0
      // prints at full height and station 10 at zero; the station-10 axial load used in the design
      // checks is this bottom value.
      for (i = 0; i <= 10; i++)
      {
        if (WType == GlobalData.MAIN_WALL)
          fWallLoc = GlobalData.fWallHt;
        else
          fWallLoc = GlobalData.fParapetHt;

        LCReslt1[i, 0] = GlobalData._MWallDocument.Format3(Math.Abs(fWallLoc - fPos) * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt) + "         ";
        LCReslt1[i, 1] = GlobalData._MWallDocument.Format3(GlobalData.LCMom[i, j - 1, WType - 1] * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt) + "         ";
        LCReslt1[i, 2] = GlobalData._MWallDocument.Format3(GlobalData.LCAxial[i, j - 1, WType - 1] * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt) + "         ";
        LCReslt1[i, 3] = GlobalData._MWallDocument.Format3(GlobalData.LCShr[i, j - 1, WType - 1] * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt) + "         ";
        fPos = fPos + fWallLoc / 10;
      }

      LCReslt2[1, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCbf * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
      LCReslt2Text[1, 0] = "Effective Width,|b";
      LCReslt2Text[1, 1] = GlobalData.Unit.IncStr;
      LCReslt2[2, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCbw * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
      LCReslt2Text[2, 0] = "Effect. Core Width,|b'";
      LCReslt2Text[2, 1] = GlobalData.Unit.IncStr;
      LCReslt2[4, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCAe * Math.Pow(GlobalData.Unit.Inc, 2.0), GlobalData.Unit.IncFmt);
      LCReslt2Text[4, 0] = "Solid Masonry Area,|Ae";
      LCReslt2Text[4, 1] = GlobalData.Unit.IncStr + "^2";

      // English units use the inch format for Ig and S; any other units type uses a scientific
      // format because the converted values are large.
      if (GlobalData.UnitsType == GlobalData.English)
        LCReslt2[5, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCIg * Math.Pow(GlobalData.Unit.Inc, 4.0), GlobalData.Unit.IncFmt);
      else
        LCReslt2[5, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCIg * Math.Pow(GlobalData.Unit.Inc, 4.0), "0.00 E-00");

      LCReslt2Text[5, 0] = "Moment of Inertia,|Ig";
      LCReslt2Text[5, 1] = GlobalData.Unit.IncStr + "^4";

      if (GlobalData.UnitsType == GlobalData.English)
        LCReslt2[6, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCS * Math.Pow(GlobalData.Unit.Inc, 3.0), GlobalData.Unit.IncFmt);
      else
        LCReslt2[6, 0] = GlobalData._MWallDocument.Format3(GlobalData.LCS * Math.Pow(GlobalData.Unit.Inc, 3.0), "0.00 E-00");

      LCReslt2Text[6, 0] = "Section Modulus,|S";
      LCReslt2Text[6, 1] = GlobalData.Unit.IncStr + "^3";
      LCReslt2[1, 1] = GlobalData._MWallDocument.Format3(LCRadOfGy * GlobalData.Unit.Inc, "##0.000");
      LCReslt2Text[1, 2] = "Radius of Gyration,|r";
      LCReslt2Text[1, 3] = GlobalData.Unit.IncStr;
      LCReslt2[2, 1] = GlobalData._MWallDocument.Format3(LCHbyR, "##0.00");
      LCReslt2Text[2, 2] = "Slenderness Factor,|h'/r";
      LCReslt2Text[2, 3] = "";
      LCReslt2[4, 1] = GlobalData._MWallDocument.Format3(GlobalData.LCFaAll[j - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
      LCReslt2Text[4, 2] = "Adj. Fa =  " + GlobalData.sLCStressIncr + " * Fa";
      LCReslt2Text[4, 3] = GlobalData.Unit.PsiStr;
      LCReslt2[5, 1] = GlobalData._MWallDocument.Format3(GlobalData.LCFbAll[j - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
      LCReslt2Text[5, 2] = "Adj. Fb =  " + GlobalData.sLCStressIncr + " * Fb";
      LCReslt2Text[5, 3] = GlobalData.Unit.PsiStr;
      LCReslt2[6, 1] = GlobalData._MWallDocument.Format3(GlobalData.LCFvAll[j - 1] * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
      LCReslt2Text[6, 2] = "Adj. Fv =  " + GlobalData.sLCStressIncr + " * Fv";
      LCReslt2Text[6, 3] = GlobalData.Unit.PsiStr;
    }

    /// <summary>
    /// Prints the summary and/or detail results for one wall type. Pr[2] and Pr[3] switch on the
    /// summary and detail for the main wall, Pr[4] and Pr[5] for the parapet. It depends on
    /// DesignLMDiagram having run for WType, and iBarN (1-based) picks the bar whose spacing is
    /// shown in the detail pages and the plot.
    /// </summary>
    public void PrintLMReslts(int WType, int iBarN, bool[] Pr)
    {
      string sDesignRebar = "";
      float t = 0, fWallHt = 0;
      string sMax = "", fMax = "", fPSmax = "", sDesignLC = "", sTemp = "", sTemp1 = "", sMin = "", sTempLine = "", sOne = "", sThree = "", sLine1 = "", sLine8 = "", sLine9 = "", Line10 = "", sLine11 = "", sLine12 = "";
      int j = 0, k = 0;
      float fBarSpacing = 0;
      int[] iLCList = null;

      try
      {
        GlobalData.Reslt1 = new string[9, 2];
        GlobalData.Reslt2 = new string[7, 6];
        GlobalData.LCReslt1 = new string[11, 7];
        GlobalData.LCReslt2 = new string[7, 2];
        iLCList = new int[GlobalData.iLoadComb.Length + 1];
        // The load-combination list is taken the same way as in DesignLMDiagram and copied back,
        // shifted by one, at the end.
        AnalysisSubs.Instance.WeedOutLoadComb(ref iLCList, WType);

        fWallHt = MasonrySubs.Instance.fUnbrHeight(WType);

        if (WType == GlobalData.MAIN_WALL)
          t = GlobalData.fWallThick - GlobalData.fFudgeFactor;
        else
          t = GlobalData.fParapetThick - GlobalData.fFudgeFactor;

        sDesignRebar = GlobalData._MWallDocument.FmtRebarDesign(iBarN, GlobalData.DesignSpa[iBarN - 1, WType - 1]);
        // Fs is stored in ksi-like units, so × 1000 gives the psi allowable; sThree is 4/3 of
        // that.
        sOne = GlobalData._MWallDocument.Format3(GlobalData.Wall.Fs * 1000 * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
        sThree = GlobalData._MWallDocument.Format3(4 * GlobalData.Wall.Fs * 1000 / 3 * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);

        GlobalData.sTemp = GlobalData._MWallDocument.Format3(GlobalData.fWallWidth * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt).TrimStart();
        sTemp1 = " / " + GlobalData.sTemp + GlobalData.Unit.IncStr;

        GlobalData.bReinfWall = true;
        AnalysisSubs.Instance.MinSteel(ref sMax, ref fMax, ref fPSmax, ref sMin, ref sDesignLC, GlobalData.bReinfWall);

        // The label reads "4/3" whenever the governing combination is not 1 and fStressIncr is at
        // least 1.01, whatever the factor's actual value.
        if (GlobalData.iDesignLoadComb[WType - 1] == 1 || GlobalData.fStressIncr < 1.01)
          GlobalData.sTemp = "1.0";
        else
          GlobalData.sTemp = "4/3";

        sTempLine = "(" + GlobalData.sTemp + "*.25*f'm*R)";

        // For other design methods GlobalData.sTemp still holds the factor label from just above
        // when it is built into Line10.
        if (GlobalData.sDesign == "ACI" || GlobalData.sDesign == "IBC-W")
          GlobalData.sTemp = "(V/b'd) ";

        // Column headings per units type: metric MKS, English, and any other type.
        if (GlobalData.UnitsType == GlobalData.MetricMKS)
        {
          sLine8 = "                                 All. Moment";
          sLine9 = " Bar     Fa, Kg/cm²  fv, Kg/cm²  @ Axial Load    Bar Spa.";
          Line10 = "Size " + sTempLine + "  " + GlobalData.sTemp + "   (P=";
          sLine11 = " N)      (mm. o.c.)";
          sLine12 = " No.  Dist From     Mom.      Axial      Shear";
          sLine1 = "      Bot (m.)    (Kg-m.)     (Kg.)      (Kg.)";
        }
        else if (GlobalData.UnitsType == GlobalData.English)
        {
          sLine8 = "                                 All. Moment";
          sLine9 = " Bar     Fa, psi      fv, psi    @ Axial Load    Bar Spa.";
          Line10 = "Size " + sTempLine + "  " + GlobalData.sTemp + "  (P=";
          sLine11 = " lb)   (in. o.c.)";
          sLine12 = " No.  Dist From     Mom.      Axial      Shear";
          sLine1 = "      Bot (ft)    (ft-lb)     (lbs)      (lbs)";
        }
        else
        {
          sLine8 = "                                 All. Moment";
          sLine9 = " Bar     Fa, MPa      fv, MPa    @ Axial Load    Bar Spa.";
          Line10 = "Size " + sTempLine + "  " + GlobalData.sTemp + "   (P=";
          sLine11 = " N)        (mm. o.c.)";
          sLine12 = " No.  Dist From     Mom.      Axial      Shear";
          sLine1 = "      Bot (m.)     (N-m.)     (N.)       (N.)";
        }

        // All result arrays are allocated again at the sizes the Format methods write into.
        GlobalData.Reslt1 = new string[9, 2];
        GlobalData.Reslt2 = new string[7, 6];
        GlobalData.Reslt1Text = new string[9, 4];
        GlobalData.Reslt2Text = new string[2, 8];
        GlobalData.LCReslt1 = new string[11, 7];
        GlobalData.LCReslt1Text = new string[2, 12];
        GlobalData.LCReslt2 = new string[7, 2];
        GlobalData.LCReslt2Text = new string[7, 4];

        // Print the results for the summary results.
        if ((Pr[2] == true && WType == GlobalData.MAIN_WALL) || (Pr[4] == true && WType == GlobalData.PARAPET_WALL))
        {
          FormatSummaryLMDiag(WType, ref GlobalData.Reslt1, ref GlobalData.Reslt1Text, ref GlobalData.Reslt2, ref GlobalData.Reslt2Text);
          MWPrint.Instance.PrintLine("DESIGN LOADS:");
          MWPrint.Instance.sDash();
          MWPrint.Instance.PrintLine("Moment,                       Ms = " + GlobalData.Reslt1[3, 1] + GlobalData.Unit.FtLbStr + sTemp1);
          MWPrint.Instance.PrintLine("Axial Load,                   Ps = " + GlobalData.Reslt1[4, 1] + GlobalData.Unit.LbfStr + sTemp1);
          MWPrint.Instance.PrintLine("Load Combination                 = " + GlobalData.Reslt1[5, 1]);
          GlobalData.sTemp = GlobalData._MWallDocument.Format3(e[WType - 1] * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt).TrimStart() + GlobalData.Unit.IncStr;
          MWPrint.Instance.PrintLine("Eccentricity at Moment,  e = M/P = " + GlobalData.sTemp);
          MWPrint.Instance.NewLine();
          MWPrint.Instance.PrintLine(sPMCase[0, WType - 1]);
          MWPrint.Instance.PrintLine(sPMCase[1, WType - 1]);
          MWPrint.Instance.NewLine();
          MWPrint.Instance.PrintLine("Max. Shear,                   Vs = " + GlobalData.Reslt1[7, 1] + GlobalData.Unit.LbfStr + sTemp1);
          MWPrint.Instance.PrintLine("Load Combination                 = " + GlobalData.Reslt1[8, 1]);
          MWPrint.Instance.NewLine();
          MWPrint.Instance.NewLine();
          MWPrint.Instance.PrintLine("ANALYSIS RESULTS:");
          MWPrint.Instance.sDash();
          MWPrint.Instance.PrintLine("Design Strip Width                          = " + GlobalData.Reslt1[0, 1] + GlobalData.Unit.IncStr);
          GlobalData.sTemp = GlobalData._MWallDocument.Format3(t * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
          MWPrint.Instance.PrintLine("Actual Wall Thickness,                   t  = " + GlobalData.sTemp + GlobalData.Unit.IncStr);
          GlobalData.sTemp = GlobalData._MWallDocument.Format3(fWallHt * GlobalData.Unit.Ft / 12, GlobalData.Unit.FtFmt);
          MWPrint.Instance.PrintLine("Effective Height,                        h' = " + GlobalData.sTemp + GlobalData.Unit.FtStr);

          if (WType == GlobalData.MAIN_WALL)
            MWPrint.Instance.PrintLine("Seismic Force, (IBC 2000 1620.1.7)       Fp =" + GlobalData.Reslt1[3, 0] + GlobalData.Unit.PlfFStr + sTemp1);
          else
            MWPrint.Instance.PrintLine("Seismic Force, (IBC 2000 1621.1.4)       Fp =" + GlobalData.Reslt1[3, 0] + GlobalData.Unit.PlfFStr + sTemp1);

          MWPrint.Instance.NewLine();
          MWPrint.Instance.PrintLine("Minimum Area of Steel, Vertical Reinf.      = " + sMax + sTemp1);
          MWPrint.Instance.PrintLine("Minimum Area of Steel, Horiz. Reinf.        = " + fMax);
          MWPrint.Instance.PrintLine(sMin);
          MWPrint.Instance.PrintLine(fPSmax);

          if (sDesignLC != " ")
            MWPrint.Instance.PrintLine(sDesignLC);

          MWPrint.Instance.NewLine();
          MWPrint.Instance.PrintLine("DESIGN RESULTS:");
          MWPrint.Instance.sDash();
          MWPrint.Instance.PrintLine(sLine8);
          MWPrint.Instance.PrintLine(sLine9);
          MWPrint.Instance.PrintLine(Line10 + GlobalData.Reslt1[4, 1] + sLine11);
          MWPrint.Instance.lDash();

          // Builds each row by padding to the target widths 8, 20, 32 and 50 passed to EmptySpace.
          for (j = 0; j <= GlobalData.Bar.Length - 1; j++)
          {
            sTempLine = " " + GlobalData.Bar[j].Sz;
            sTempLine = sTempLine + Strings.Space(MWallDocument.Instance.EmptySpace(8, sTempLine.Length)) + GlobalData.Reslt2[j, 0].TrimEnd();
            sTempLine = sTempLine + Strings.Space(MWallDocument.Instance.EmptySpace(20, sTempLine.Length)) + GlobalData.Reslt2[j, 1].TrimEnd();
            sTempLine = sTempLine + Strings.Space(MWallDocument.Instance.EmptySpace(32, sTempLine.Length)) + GlobalData.Reslt2[j, 2].TrimEnd();
            sTempLine = sTempLine + Strings.Space(MWallDocument.Instance.EmptySpace(50, sTempLine.Length)) + GlobalData.Reslt2[j, 3].TrimEnd();
            MWPrint.Instance.PrintLine(sTempLine);
          }

          MWPrint.Instance.NewLine();
          switch (GlobalData.sDesignCategory)
          {
            case "Category A":
            case "Category B":

              if (GlobalData.UnitsType == GlobalData.English)
                MWPrint.Instance.PrintLine("Max. vertical bar spacing is 72 inch per ACI 99 2.3.3.3 (commentary)");
              else
                MWPrint.Instance.PrintLine("Max. vertical bar spacing is 1830 mm per ACI 99 2.3.3.3 (commentary)");

              break;
            case "Category C":

              if (GlobalData.UnitsType == GlobalData.English)
                MWPrint.Instance.PrintLine("Max. vertical bar spacing is 48 inch per ACI 99 1.13.5.2.3(b)");
              else
                MWPrint.Instance.PrintLine("Max. vertical bar spacing is 1220 mm per ACI 99 1.13.5.2.3(b)");

              break;
            case "Category D":
            case "Category E":
            case "Category F":

              if (GlobalData.UnitsType == GlobalData.English)
                MWPrint.Instance.PrintLine("Max. vertical bar spacing is 48 inch for running bond and 24 inch for stack bond");
              else
                MWPrint.Instance.PrintLine("Max. vertical bar spacing is 1220 mm for running bond and 610 mm for stack bond");

              MWPrint.Instance.PrintLine("per ACI 99 1.13.6.3");
              break;
          }

          // Bar size limits apply to non-ACI design methods only.
          if (GlobalData.sDesign != "ACI")
          {
            if (GlobalData.UnitsType == GlobalData.English)
            {
              if (GlobalData.fWallThick <= 4)
                MWPrint.Instance.PrintLine("Per IBC 2000 2107.2.4, bar size is limited to #4");
              else if (GlobalData.fWallThick <= 6)
                MWPrint.Instance.PrintLine("Per IBC 2000 2107.2.4, bar size is limited to #6");
              else if (GlobalData.fWallThick <= 8)
                MWPrint.Instance.PrintLine("Per IBC 2000 2107.2.4, bar size is limited to #8");
            }
            else
            {
              if (GlobalData.fWallThick <= 4)
                MWPrint.Instance.PrintLine("Per IBC 2000 2107.2.4, bar size is limited to M10");
              else if (GlobalData.fWallThick <= 6)
                MWPrint.Instance.PrintLine("Per IBC 2000 2107.2.4, bar size is limited to M15");
              else if (GlobalData.fWallThick <= 8)
                MWPrint.Instance.PrintLine("Per IBC 2000 2107.2.4, bar size is limited to M25");
              else if (GlobalData.fWallThick <= 10)
                MWPrint.Instance.PrintLine("Per IBC 2000 2107.2.4, bar size is limited to M30");
            }
          }

          // Once IsFirstPage is false, PrintDiagram and each detail block start with a page break.
          GlobalData.IsFirstPage = false;

          fBarSpacing = GlobalData.DesignSpa[iBarN - 1, WType - 1];
          PrintDiagram(fBarSpacing, iBarN, WType);
        }

        // Now print the results for the detailed results.
        if ((Pr[3] == true && WType == GlobalData.MAIN_WALL) || (Pr[5] == true && WType == GlobalData.PARAPET_WALL))
        {
          // Sets the LC section and allowable fields that FormatDetailLMDiag prints for every
          // active combination.
          LCDesignLMDiag(iBarN, WType);
          for (j = 1; j <= 5; j++)
          {
            if (GlobalData.iLoadComb[j - 1] != 0)
            {
              if (!(GlobalData.IsFirstPage))
              {
                MWPrint.Instance.InsertPageBreak();
                GlobalData.IsFirstPage = false;
              }

              FormatDetailLMDiag(WType, j, ref GlobalData.LCReslt1, ref GlobalData.LCReslt1Text, ref GlobalData.LCReslt2, ref GlobalData.LCReslt2Text);
              if (WType == GlobalData.MAIN_WALL)
                MWPrint.Instance.PrintLine("DETAILED RESULTS FOR MAIN WALL:");
              else
                MWPrint.Instance.PrintLine("DETAILED RESULTS FOR PARAPET:");

              MWPrint.Instance.sDash();
              MWPrint.Instance.NewLine();
              MWPrint.Instance.PrintLine("       LOAD COMBINATION :  " + GlobalData.sLCName);
              MWPrint.Instance.PrintLine("           REBAR DESIGN :  " + sDesignRebar);
              GlobalData.sTemp = GlobalData._MWallDocument.Format3(GlobalData.LCAsFurn * Math.Pow(GlobalData.Unit.Inc, 2), "##0.000").TrimStart() + GlobalData.Unit.AsFStr;
              MWPrint.Instance.PrintLine("FURNISHED AREA OF STEEL :  " + GlobalData.sTemp + sTemp1);
              GlobalData.sTemp = GlobalData._MWallDocument.Format3(GlobalData.LCAsMin * Math.Pow(GlobalData.Unit.Inc, 2), "##0.000").TrimStart() + GlobalData.Unit.AsFStr;
              MWPrint.Instance.PrintLine("  MINIMUM AREA OF STEEL :  " + GlobalData.sTemp + sTemp1);
              MWPrint.Instance.NewLine();
              MWPrint.Instance.NewLine();
              MWPrint.Instance.PrintLine(sLine12);
              MWPrint.Instance.PrintLine(sLine1);
              MWPrint.Instance.lDash();
              for (k = 0; k <= 10; k++)
              {
                sTemp = k.ToString();
                sTemp = sTemp + Strings.Space(MWallDocument.Instance.EmptySpace(5, sTemp.Length)) + GlobalData.LCReslt1[k, 0].TrimEnd();
                sTemp = sTemp + Strings.Space(MWallDocument.Instance.EmptySpace(16, sTemp.Length)) + GlobalData.LCReslt1[k, 1].TrimEnd();
                sTemp = sTemp + Strings.Space(MWallDocument.Instance.EmptySpace(27, sTemp.Length)) + GlobalData.LCReslt1[k, 2].TrimEnd();
                sTemp = sTemp + Strings.Space(MWallDocument.Instance.EmptySpace(37, sTemp.Length)) + GlobalData.LCReslt1[k, 3].TrimEnd();
                MWPrint.Instance.PrintLine(sTemp);
              }

              MWPrint.Instance.NewLine();
              MWPrint.Instance.NewLine();
              MWPrint.Instance.PrintLine("WALL PROPERTIES:");
              MWPrint.Instance.sDash();
              MWPrint.Instance.PrintLine("Effective Flange Width               bf = " + GlobalData.LCReslt2[1, 0] + GlobalData.Unit.IncStr + sTemp1);
              MWPrint.Instance.PrintLine("Effective Grouted Core Width,        b' = " + GlobalData.LCReslt2[2, 0] + GlobalData.Unit.IncStr + sTemp1);
              MWPrint.Instance.NewLine();

              MWPrint.Instance.PrintLine("Solid Masonry Area,                  Ae = " + ((GlobalData.LCReslt2[4, 0] + GlobalData.Unit.IncStr) + ("^2" + sTemp1)));
              MWPrint.Instance.PrintLine("Gross Moment of Inertia,             Ig = " + ((GlobalData.LCReslt2[5, 0] + GlobalData.Unit.IncStr) + ("^4" + sTemp1)));
              MWPrint.Instance.PrintLine("Section Modulus,             S = 2*Ig/t = " + ((GlobalData.LCReslt2[6, 0] + GlobalData.Unit.IncStr) + ("^3" + sTemp1)));
              MWPrint.Instance.PrintLine("Radius of Gyration,                   r = " + GlobalData.LCReslt2[1, 1] + GlobalData.Unit.IncStr + sTemp1);
              MWPrint.Instance.PrintLine("Slenderness Factor,                h'/r = " + GlobalData.LCReslt2[2, 1]);
              MWPrint.Instance.NewLine();
              MWPrint.Instance.NewLine();
              MWPrint.Instance.PrintLine("ALLOWABLE STRESSES:");
              MWPrint.Instance.sDash();
              MWPrint.Instance.PrintLine("Allowable Axial Stress,               Fa = " + GlobalData.LCReslt2[4, 1] + GlobalData.Unit.PsiStr);
              MWPrint.Instance.PrintLine("Allowable Bending Stress,             Fb = " + GlobalData.LCReslt2[5, 1] + GlobalData.Unit.PsiStr);
              MWPrint.Instance.PrintLine("Allowable Shear Stress,               Fv = " + GlobalData.LCReslt2[6, 1] + GlobalData.Unit.PsiStr);
              sTemp = "Allowable Steel Stress,               Fs = ";
              // Combination 1, or an increase factor below 1.01, prints the base steel allowable;
              // otherwise the 4/3 value.
              if (j == 1 || GlobalData.fStressIncr < 1.01)
                MWPrint.Instance.PrintLine(sTemp + sOne + GlobalData.Unit.PsiStr);
              else
                MWPrint.Instance.PrintLine(sTemp + sThree + GlobalData.Unit.PsiStr);

              GlobalData.IsFirstPage = false;
            }
          }
        }

        for (j = 0; j <= Information.UBound(GlobalData.iLoadComb, 1); j++)
          GlobalData.iLoadComb[j] = iLCList[j + 1];

        GlobalData.Reslt1 = null;
        GlobalData.Reslt1Text = null;
        GlobalData.Reslt2 = null;
        GlobalData.Reslt2Text = null;
        GlobalData.LCReslt1 = null;
        GlobalData.LCReslt1Text = null;
        GlobalData.LCReslt2 = null;
        GlobalData.LCReslt2Text = null;
        iLCList = null;
      }

      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Prints two text interaction plots, the first with base allowables and the second with all
    /// allowables times fStressIncr. Capacity is drawn with +, the negative-moment diagram with x
    /// when the two steel depths differ, and the applied moment with o. A zero spacing returns at
    /// once, so bars marked N/A produce no plot.
    /// </summary>
    public void PrintDiagram(float fBarSpacing, int iBarN, int WType)
    {
      float[] PLMDiag = new float[100], MLMDiag = new float[100], MLMDiag1 = new float[100], PLMDiag1 = new float[100];
      int j = 0, iRow = 0, iBound = 0, iNegIndex = 0, iMaxIndex = 0, iMuX = 0;
      float PwallHeight = 0, wallThickness = 0, pWyThick = 0, fDepthToStl = 0, fTemp1 = 0, fTemp2 = 0, msAllPos = 0, msAllNeg = 0, PsAll = 0, FsAll = 0, FbAll = 0, cMax = 0, fMaxMom = 0, fAllAxLev = 0, FaAll = 0, fRadOfGy = 0, fEffectiveWidth = 0, bf = 0, bw = 0, Area = 0, Iy = 0, S = 0;
      string sAxialCap = "", sMomentCap = "", sAxialNeg = "", sAxialCapDiag2 = "", sTemp = "", sTempLine = "", sLine1 = "";

      if (fBarSpacing == 0)
        return;

      // PwallHeight is used below as the section depth, and wallThickness and pWyThick as the
      // positive and negative steel depths.
      MasonrySubs.Instance.CalcWallProperties(WType, ref PwallHeight, ref wallThickness, ref pWyThick);
      if (Math.Abs(wallThickness - pWyThick) < 0.01)
        pWyThick = wallThickness;

      fTemp2 = MasonrySubs.Instance.fUnbrHeight(WType);
      MasonrySubs.Instance.EffectWidth(ref fEffectiveWidth, fBarSpacing);
      MasonrySubs.Instance.FlangeWebWidth(ref bf, ref bw, fEffectiveWidth, fBarSpacing);
      Area = MasonrySubs.Instance.NetMasArea(PwallHeight, bw, bf);
      Iy = MasonrySubs.Instance.MomInertia(bw, bf, PwallHeight);
      S = 2 * Iy / PwallHeight;

      // Fa is computed once before the loop; the second pass scales it by fStressIncr one time.
      MasonrySubs.Instance.FaAllowable(ref FaAll, ref fRadOfGy, fTemp2, Iy, Area);

      for (j = 1; j <= 2; j++)
      {
        if (j == 1)
        {
          FsAll = GlobalData.Wall.Fs;
          FbAll = GlobalData.Wall.fb;
        }
        else
        {
          FsAll = GlobalData.fStressIncr * GlobalData.Wall.Fs;
          FbAll = GlobalData.fStressIncr * GlobalData.Wall.fb;
          FaAll = GlobalData.fStressIncr * FaAll;
        }

        if (!(GlobalData.IsFirstPage))
        {
          MWPrint.Instance.InsertPageBreak();
          GlobalData.IsFirstPage = false;
        }

        if (j == 1)
          MWPrint.Instance.PrintLine("MASONRY WALL INTERACTION DIAGRAM:  (DEAD + LIVE LOAD ONLY)");
        else
          MWPrint.Instance.PrintLine("MASONRY WALL INTERACTION DIAGRAM:  (WIND / SEISMIC LOADS)");

        MWPrint.Instance.lDash();

        sTemp = "Effective Wall Height = ";
        GlobalData.sTemp = GlobalData._MWallDocument.Format3(fTemp2 * GlobalData.Unit.Ft / 12, GlobalData.Unit.FtFmt);
        sTemp = sTemp + GlobalData.sTemp + GlobalData.Unit.FtStr;
        sTemp = sTemp + "   Solid Masonry Area,  Ae = ";
        GlobalData.sTemp = GlobalData._MWallDocument.Format3(Area * Math.Pow(GlobalData.Unit.Inc, 2), "##0.00");
        sTemp = sTemp + GlobalData.sTemp + GlobalData.Unit.AsFStr;
        MWPrint.Instance.PrintLine(sTemp);

        sTemp = "Actual Wall Thickness = ";
        GlobalData.sTemp = GlobalData._MWallDocument.Format3(PwallHeight * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
        sTemp = sTemp + GlobalData.sTemp + GlobalData.Unit.IncStr;
        sTemp = sTemp + "   All. Axial Stress,   Fa = ";
        GlobalData.sTemp = GlobalData._MWallDocument.Format3(FaAll * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
        sTemp = sTemp + GlobalData.sTemp + GlobalData.Unit.PsiStr;
        MWPrint.Instance.PrintLine(sTemp);

        sTemp = "Depth to c.g. Steel   = ";
        GlobalData.sTemp = GlobalData._MWallDocument.Format3(wallThickness * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
        sTemp = sTemp + GlobalData.sTemp + GlobalData.Unit.IncStr;
        sTemp = sTemp + "   All. Bending Stress, Fb = ";
        GlobalData.sTemp = GlobalData._MWallDocument.Format3(FbAll * GlobalData.Unit.Psi, GlobalData.Unit.PsiFmt);
        sTemp = sTemp + GlobalData.sTemp + GlobalData.Unit.PsiStr;
        MWPrint.Instance.PrintLine(sTemp);

        sTemp = "Design Width          = ";
        GlobalData.sTemp = GlobalData._MWallDocument.Format3(GlobalData.fWallWidth * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
        sTemp = sTemp + GlobalData.sTemp + GlobalData.Unit.IncStr;
        sTemp = sTemp + "   All. Steel Stress,   Fs = ";
        GlobalData.sTemp = GlobalData._MWallDocument.Format3(FsAll * GlobalData.Unit.Ksi, GlobalData.Unit.KsiFmt);
        sTemp = sTemp + GlobalData.sTemp + GlobalData.Unit.KsiStr;
        MWPrint.Instance.PrintLine(sTemp);

        sTempLine = GlobalData._MWallDocument.FmtRebarDesign(iBarN, fBarSpacing);
        MWPrint.Instance.PrintLine("Reinforcing Design    = " + sTempLine);
        MWPrint.Instance.NewLine();
        MWPrint.Instance.NewLine();

        //Creates a new string with length 76 with the character ASC(" ")
        sLine1 = new string(' ', 76);

        // Print out the title for the two columns.
        if (wallThickness == pWyThick)
        {
          // Equal steel depths give one moment column; different depths give negative and positive
          // columns.
          LSet(ref sLine1, " Axial");
          InsertInMid(ref sLine1, "Moment", 71);
          MWPrint.Instance.PrintLine(sLine1);
          LSet(ref sLine1, "------");
          InsertInMid(ref sLine1, "------", 71);
          MWPrint.Instance.PrintLine(sLine1);
        }
        else
        {
          LSet(ref sLine1, "");
          InsertInMid(ref sLine1, "Moment", 68);
          MWPrint.Instance.PrintLine(sLine1);
          LSet(ref sLine1, "Axial");
          InsertInMid(ref sLine1, "Neg.  Pos.", 67);
          MWPrint.Instance.PrintLine(sLine1);
          LSet(ref sLine1, " -------");
          InsertInMid(ref sLine1, "----------", 67);
          MWPrint.Instance.PrintLine(sLine1);
        }

        // The positive moment diagram.
        fDepthToStl = wallThickness;
        PsAll = 1;

        // Here the first array gets the axial points and the second the moments. PsAll = 1 only
        // feeds the interpolation, whose result is not plotted.
        LMDiagram(ref PLMDiag, ref MLMDiag, ref msAllPos, PsAll, FsAll, FbAll, FaAll, PwallHeight, fDepthToStl, bw, bf, Area, S, iBarN, fBarSpacing);

        fTemp1 = 0;

        // The largest moment on either diagram becomes fMaxMom, the value that maps to the right
        // edge of the plot.
        for (iRow = 0; iRow <= MLMDiag.GetUpperBound(0); iRow++)
        {
          if (MLMDiag[iRow] > fTemp1)
            fTemp1 = MLMDiag[iRow];
        }

        // The negative moment diagram.
        if (pWyThick != wallThickness)
        {
          fDepthToStl = pWyThick;
          PsAll = 1;

          LMDiagram(ref PLMDiag1, ref MLMDiag1, ref msAllPos, PsAll, FsAll, FbAll, FaAll, PwallHeight, fDepthToStl, bw, bf, Area, S, iBarN, fBarSpacing);

          msAllNeg = 0;

          for (iRow = 0; iRow <= MLMDiag1.GetUpperBound(0); iRow++)
          {
            if (MLMDiag1[iRow] > msAllNeg)
              msAllNeg = MLMDiag1[iRow];
          }
        }

        if (fTemp1 > msAllNeg)
          fMaxMom = fTemp1;
        else
          fMaxMom = msAllNeg;

        fAllAxLev = 0;

        // 45 rows, from the pure axial capacity down to zero in steps of capacity/44: with
        // capacity 44000, row 1 is 44000, row 2 is 43000 and row 45 is 0.
        for (iRow = 1; iRow <= 45; iRow++)
        {
          cMax = (PLMDiag[0] - fAllAxLev);
          fAllAxLev = iRow * PLMDiag[0] / 44.0f;

          FindMomCap(ref sAxialCap, ref sMomentCap, ref iMaxIndex, PLMDiag, MLMDiag, cMax, fMaxMom);

          if (pWyThick != wallThickness)
            FindMomCap(ref sAxialCapDiag2, ref sAxialNeg, ref iNegIndex, PLMDiag1, MLMDiag1, cMax, fMaxMom);

          // j doubles as the combination selector, so the first plot shows combination 1 and the
          // second the largest of combinations 2 to 5.
          FindMuCoord(cMax, ref iMuX, j, WType, fMaxMom);

          // Odd rows carry the axial label at the left and the capacity value at column 72; row 1
          // also draws + marks every third column from 10 up to the capacity column.
          if (iRow % 2 > 0)
          {
            LSet(ref sLine1, (sAxialCap + " |"));
            if (iRow == 1)
            {
              for (iBound = 10; iBound <= iMaxIndex; iBound = iBound + 3)
                InsertInMid(ref sLine1, "+  ", iBound);
            }

            InsertInMid(ref sLine1, sMomentCap, 72);
            InsertInMid(ref sLine1, "+", iMaxIndex);
            if (iMuX > 8)
              InsertInMid(ref sLine1, "o", iMuX);
          }
          else
          {
            LSet(ref sLine1, "       |");
            InsertInMid(ref sLine1, "+", iMaxIndex);
            if (iMuX > 8)
              InsertInMid(ref sLine1, "o", iMuX);
          }

          // The negative diagram's value goes at column 66 on odd rows, and its x is drawn only
          // where it differs from the + column.
          if (pWyThick != wallThickness)
          {
            if (iRow % 2 > 0)
            {
              InsertInMid(ref sLine1, sAxialNeg, 66);
              if (iNegIndex != iMaxIndex)
                InsertInMid(ref sLine1, "x", iNegIndex);
            }
            else
            {
              if (iNegIndex != iMaxIndex)
                InsertInMid(ref sLine1, "x", iNegIndex);
            }
          }

          MWPrint.Instance.PrintLine(sLine1);
        }

        // Bottom axis: 66 dashes starting at column 7.
        LSet(ref sLine1, "");
        InsertInMid(ref sLine1, new string('-', 66), 7);
        MWPrint.Instance.PrintLine(sLine1);
        MWPrint.Instance.NewLine();
        MWPrint.Instance.PrintLine("      NOTES:  Axial Load = Lb,    Moment = ft-lb");
        MWPrint.Instance.PrintLine("              + = Moment Capacity");
        MWPrint.Instance.PrintLine("              o = Applied Moment");

        if (wallThickness != pWyThick)
          MWPrint.Instance.PrintLine("              + = Positive Moment,   x = Negative Moment");
        MWPrint.Instance.NewLine();
        MWPrint.Instance.PrintLine("              Positive moment is defined as moment which causes");
        MWPrint.Instance.PrintLine("              compression on the outside face of wall.");
      }
    }

    /// <summary>
    /// Resets the line to 76 spaces and writes newstr at the start, keeping the length at 76; text
    /// longer than 76 makes Remove throw ArgumentOutOfRangeException.
    /// </summary>
    private void LSet(ref string mainstring, string newstr)
    {
      mainstring = new string(' ', 76);
      mainstring = mainstring.Remove(0, newstr.Length);
      mainstring = mainstring.Insert(0, newstr);
    }
    /// <summary>
    /// Overwrites text at 1-based column strppos without changing the length; text that would run
    /// past the end makes Remove throw ArgumentOutOfRangeException.
    /// </summary>
    private void InsertInMid(ref string mainstring, string newstr, int strppos)
    {
      mainstring = mainstring.Remove(strppos - 1, newstr.Length);
      mainstring = mainstring.Insert(strppos - 1, newstr);
    }
    
  }
}
