/*
 * Connects the wall-design input form to the shared static state in GlobalData. BindControl stores
 * the form's text boxes, option buttons, combo boxes and labels in GlobalData slots. The
 * Set...Values methods push loaded GlobalData values back onto those controls. The event handlers
 * write the user's choices into GlobalData, mostly marking the model unsolved (Solved false,
 * FileEdited true) and often redrawing through PaintGraphics. Much of the code reaches controls
 * only through the GlobalData slots, so BindControl has to have run before those methods or
 * handlers touch them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MasonryWall.MWall;

namespace MasonryWall
{
	/// <summary>
	/// Interaction logic for MWallUserControl.xaml
	/// </summary>
	partial class MWallUserControl
	{
		#region Bind Controls to Global variables

		/// <summary>
		/// Stores references to the form's controls, not their values, in GlobalData fields and
		/// arrays, so other code can read and update the live controls by slot. C_dbData,
		/// C_lbldbData and C_LabelsUnits are indexed by the same named constants such as WALL_HT or
		/// FM_FLD, so one constant finds a quantity's input box, its caption label and its unit
		/// label.
		/// </summary>
		private void BindControl()
		{
			try
			{
				// Wall Geometry
				GlobalData.optSpanType[0] = ST_optSupportTopNBottom;
				// Slot 0 is the top-and-bottom-supported option and slot 1 the cantilever option;
				// SetGeometryValues and both g_opt click handlers treat optSpanType[1] being
				// checked as the cantilever flag.
				GlobalData.optSpanType[1] = ST_optCantileverWall;
				GlobalData.optPinned = ST_optPinnedAtBase;
				GlobalData.optFixed = ST_optFixedAtBase;
				GlobalData.optPartiallyFixed = ST_optPartiallyFixedAtBase;
				GlobalData.dbPercentFixed = ST_txtPercentFixed;
				GlobalData.C_dbData[GlobalData.WALL_HT] = W_txtWallHeight;
				GlobalData.C_dbData[GlobalData.WALL_THICK] = W_txtNominalWallThickness;
				GlobalData.C_dbData[GlobalData.WALL_CGS] = W_txtDepthToWall;
				GlobalData.C_dbData[GlobalData.PARAPET_HT] = W_txtParapetHeight;
				GlobalData.C_dbData[GlobalData.PARAPET_THICK] = W_txtNominalParapetThickness;
				GlobalData.C_dbData[GlobalData.PARAPET_CGS] = W_txtDepthToParapet;
				GlobalData.C_dbData[GlobalData.WALL_WIDTH] = W_txtDesignStripWidth;
				// Slot 0 is partial grout spacing and slot 1 solid; W_optGSPartial_Checked forces
				// slot 1 when the material is brick.
				GlobalData.optGroutSpacing[0] = W_optGSPartial;
				GlobalData.optGroutSpacing[1] = W_optGSSolid;
				GlobalData.optReinfLayers[0] = W_optRLOneLayer;
				GlobalData.optReinfLayers[1] = W_optRLTwoLayers;

				// Load combinations
				GlobalData.LCLF[0] = LCO_txtLoadCombinationsDL1;
				// The twelve factor boxes run combination by combination: 0-1 are combination 1
				// (DL, LL), 2-4 combination 2 (DL, LL, WL), 5-7 combination 3 (DL, LL, SL), 8-9
				// combination 4 (DL, WL), 10-11 combination 5 (DL, SL). Both load-combination
				// handlers fill them in this same order from LC1DLF through LC5SLF.
				GlobalData.LCLF[1] = LCO_txtLoadCombinationsLL1;
				GlobalData.LCLF[2] = LCO_txtLoadCombinationsDL2;
				GlobalData.LCLF[3] = LCO_txtLoadCombinationsLL2;
				GlobalData.LCLF[4] = LCO_txtLoadCombinationsWL1;
				GlobalData.LCLF[5] = LCO_txtLoadCombinationsDL3;
				GlobalData.LCLF[6] = LCO_txtLoadCombinationsLL3;
				GlobalData.LCLF[7] = LCO_txtLoadCombinationsSL1;
				GlobalData.LCLF[8] = LCO_txtLoadCombinationsDL4;
				GlobalData.LCLF[9] = LCO_txtLoadCombinationsWL2;
				GlobalData.LCLF[10] = LCO_txtLoadCombinationsDL5;
				GlobalData.LCLF[11] = LCO_txtLoadCombinationsSL2;

				// The five check boxes follow the same combination order as the factor boxes, so
				// chkLoadComb[k] switches combination k+1; l_chk_Click copies them into
				// iLoadComb[0..4].
				GlobalData.chkLoadComb[0] = LCO_chkLoadCombinationsDLLL;
				GlobalData.chkLoadComb[1] = LCO_chkLoadCombinationsDLLLWL;
				GlobalData.chkLoadComb[2] = LCO_chkLoadCombinationsDLLLSL;
				GlobalData.chkLoadComb[3] = LCO_chkLoadCombinationsDLWL;
				GlobalData.chkLoadComb[4] = LCO_chkLoadCombinationsDLSL;
				GlobalData.OptBuildingCodeComb = LCO_optBuildingCode;
				GlobalData.OptUserComb = LCO_optUserDefined;
				GlobalData.chkStressIncr = LCO_chkIncreaseAllowable;

				// Loads 
				GlobalData.C_dbData[GlobalData.WALL_WEIGHT] = L_txtWallWeight;
				GlobalData.C_dbData[GlobalData.FLOOR_DL] = L_txtFloorRoofLoad;
				GlobalData.C_dbData[GlobalData.FLOOR_LL] = L_txtFRLive;
				GlobalData.C_dbData[GlobalData.FLOOR_ECC] = L_txtFREccentricity;
				GlobalData.C_dbData[GlobalData.ADDL_DL] = L_txtAdditionalVerticalLoad;
				GlobalData.C_dbData[GlobalData.ADDL_LL] = L_txtAVLLive;
				GlobalData.C_dbData[GlobalData.ADDL_ECC] = L_txtAVLEccentricity;
				GlobalData.C_dbData[GlobalData.ADDL_Y2] = L_txtAVLVerticalDistance;
				GlobalData.C_dbData[GlobalData.EFP_LOAD] = L_txtEquivFluidPressureLoad;
				GlobalData.C_dbData[GlobalData.EFP_X2] = L_txtEFPVerticalDistance;
				GlobalData.C_dbData[GlobalData.Ss] = L_txtShortPeriodSpectral;
				GlobalData.C_dbData[GlobalData.VENEER_WT] = L_txtVeneerWeight;
				GlobalData.C_dbData[35] = L_txtParapetRoofHeightRatioFactor;

				// These four selectors are reset to their first entry by LoadDefaultComboValue.
				GlobalData.cboSiteClass = L_cmbSiteClass;
				GlobalData.cboUseGroup = L_cmbSeismicUseGroup;
				GlobalData.cboS1 = L_cmbOneSecondSpectral;
				GlobalData.cboParapetIp = L_txtParapetImpFactor;

				// The next four arrays are the five rows of the user load grid: for row r,
				// C_txtType[r], C_txtMagnitude[r], C_txtStart[r] and C_txtEnd[r] are that row's
				// cells.
				GlobalData.C_txtType[0] = L_txtType1;
				GlobalData.C_txtType[1] = L_txtType2;
				GlobalData.C_txtType[2] = L_txtType3;
				GlobalData.C_txtType[3] = L_txtType4;
				GlobalData.C_txtType[4] = L_txtType5;

				GlobalData.C_txtMagnitude[0] = L_txtMagnitude1;
				GlobalData.C_txtMagnitude[1] = L_txtMagnitude2;
				GlobalData.C_txtMagnitude[2] = L_txtMagnitude3;
				GlobalData.C_txtMagnitude[3] = L_txtMagnitude4;
				GlobalData.C_txtMagnitude[4] = L_txtMagnitude5;

				GlobalData.C_txtStart[0] = L_txtStart1;
				GlobalData.C_txtStart[1] = L_txtStart2;
				GlobalData.C_txtStart[2] = L_txtStart3;
				GlobalData.C_txtStart[3] = L_txtStart4;
				GlobalData.C_txtStart[4] = L_txtStart5;

				GlobalData.C_txtEnd[0] = L_txtEnd1;
				GlobalData.C_txtEnd[1] = L_txtEnd2;
				GlobalData.C_txtEnd[2] = L_txtEnd3;
				GlobalData.C_txtEnd[3] = L_txtEnd4;
				GlobalData.C_txtEnd[4] = L_txtEnd5;

				// Nine column captions, with separate labels for the magnitude, start and end
				// units.
				GlobalData.C_GridCaptionLabels[0] = L_lblNo;
				GlobalData.C_GridCaptionLabels[1] = L_lblType;
				GlobalData.C_GridCaptionLabels[2] = L_lblWorH;
				GlobalData.C_GridCaptionLabels[3] = L_lblMagnitude;
				GlobalData.C_GridCaptionLabels[4] = L_lblPlfLb;
				GlobalData.C_GridCaptionLabels[5] = L_lblStart;
				GlobalData.C_GridCaptionLabels[6] = L_lblStartFt;
				GlobalData.C_GridCaptionLabels[7] = L_lblEnd;
				GlobalData.C_GridCaptionLabels[8] = L_lblEndFt;

				GlobalData.C_GridRowLabels[0] = L_lblOne;
				GlobalData.C_GridRowLabels[1] = L_lblTwo;
				GlobalData.C_GridRowLabels[2] = L_lblThree;
				GlobalData.C_GridRowLabels[3] = L_lblFour;
				GlobalData.C_GridRowLabels[4] = L_lblFive;

				// Design criteria
				GlobalData.optACI = DC_optACIWorkingStress;
				GlobalData.optIBCWorking = DC_optIBCWorkingStress;
				GlobalData.optIBCStrength = DC_optIBCUltimateStrength;
				GlobalData.AxialMcr = G_chkUseMcr;

				// Masonry
				GlobalData.C_txtMaximumShellThickness = M_txtMaximumShellThickness;
				GlobalData.optReinforcedType[0] = DC_optReinforcedWall;
				GlobalData.optReinforcedType[1] = DC_optUnreinforcedWall;
				GlobalData.C_dbData[GlobalData.FM_UNIT] = M_txtMasonryUnitStrength;
				GlobalData.C_dbData[GlobalData.FM_FLD] = M_txtCompressiveStrength;
				GlobalData.C_dbData[GlobalData.FB_FLD] = M_txtFlexuralStress;
				GlobalData.C_dbData[GlobalData.FV_FLD] = M_txtShearStress;
				GlobalData.C_dbData[GlobalData.FT1_FLD] = M_txtTension;
				GlobalData.C_dbData[GlobalData.FT2_FLD] = M_txtSolidGrout;
				GlobalData.C_dbData[GlobalData.EM_FLD] = M_txtElasticity;
				GlobalData.C_dbData[GlobalData.MOD_RATIO] = M_txtModularRatio;
				GlobalData.C_dbData[GlobalData.CELL_WIDTH] = M_txtGroutedCellAndWebWidthSum;
				GlobalData.C_dbData[GlobalData.UNIT_LENGTH] = M_txtMasonryNominalLength;
				GlobalData.C_dbData[GlobalData.SHELL_THICK] = M_txtShellThickness;
				GlobalData.C_dbData[GlobalData.FUDGE_FACTOR] = M_txtNominalAndActualThicknessDiff;
				// Slot 0 is automatic mode and slot 1 edit mode; SetDesignValues checks exactly
				// one of them from bUserEdit.
				GlobalData.optUpdate[0] = M_optAutoMode;
				GlobalData.optUpdate[1] = M_optEditMode;


				// Material Property 
				GlobalData.C_dbData[GlobalData.FY_FLD] = Mat_txtSteelYieldStrength;
				GlobalData.C_dbData[GlobalData.FS_FLD] = Mat_txtSteelStress;
				GlobalData.C_dbData[GlobalData.ES_FLD] = Mat_txtElasticityModulus;
				GlobalData.C_dbData[GlobalData.MIN_STEEL] = Mat_txtMinSteelRatio;

				// Solving the problem.
				GlobalData.optOutputType[0] = S_optMainWall;
				// Slot 0 is the main wall and slot 1 the parapet; LoadDefaultOptionButtonValues
				// starts with the main wall selected.
				GlobalData.optOutputType[1] = S_optParapet;
				// Designing the rebar
				GlobalData.cboRebarDesign = cboRebarDesign;

				//Material labels
				GlobalData.C_lbldbData[GlobalData.WALL_HT] = W_lblWallHeight;
				GlobalData.C_lbldbData[GlobalData.WALL_THICK] = W_lblNominalWallThickness;
				GlobalData.C_lbldbData[GlobalData.WALL_CGS] = W_lblDepthToWall;
				GlobalData.C_lbldbData[GlobalData.PARAPET_HT] = W_lblParapetHeight;
				GlobalData.C_lbldbData[GlobalData.PARAPET_THICK] = W_lblNominalParapetThickness;
				GlobalData.C_lbldbData[GlobalData.PARAPET_CGS] = W_lblDepthToParapet;
				GlobalData.C_lbldbData[GlobalData.WALL_WIDTH] = W_lblDesignStripWidth;
				GlobalData.C_lbldbData[GlobalData.WALL_WEIGHT] = L_lblWallWeight;
				GlobalData.C_lbldbData[GlobalData.FLOOR_DL] = L_lblFloorRoofLoad;
				GlobalData.C_lbldbData[GlobalData.FLOOR_LL] = L_lblFRLive;
				GlobalData.C_lbldbData[GlobalData.FLOOR_ECC] = L_lblFREccentricity;
				GlobalData.C_lbldbData[GlobalData.ADDL_DL] = L_lblAdditionalVerticalLoad;
				GlobalData.C_lbldbData[GlobalData.ADDL_LL] = L_lblAVLLive;
				GlobalData.C_lbldbData[GlobalData.ADDL_ECC] = L_lblAVLEccentricity;
				GlobalData.C_lbldbData[GlobalData.ADDL_Y2] = L_lblAVLVerticalDistance;
				GlobalData.C_lbldbData[GlobalData.EFP_LOAD] = L_lblEquivFluidPressure;
				GlobalData.C_lbldbData[GlobalData.EFP_X2] = L_lblEFPVerticalDistance;
				GlobalData.C_lbldbData[GlobalData.Ss] = L_lblShortPeriodSpectral;
				GlobalData.C_lbldbData[GlobalData.VENEER_WT] = L_lblVeneerWeight;
				GlobalData.C_lbldbData[GlobalData.FM_UNIT] = M_lblMasonryUnitStrength;
				GlobalData.C_lbldbData[GlobalData.FM_FLD] = M_lblCompressiveStrength;
				GlobalData.C_lbldbData[GlobalData.FB_FLD] = M_lblFlexuralStress;
				GlobalData.C_lbldbData[GlobalData.FV_FLD] = M_lblShearStress;
				GlobalData.C_lbldbData[GlobalData.FT1_FLD] = M_lblTension;
				GlobalData.C_lbldbData[GlobalData.FT2_FLD] = M_lblSolidGrout;
				GlobalData.C_lbldbData[GlobalData.EM_FLD] = M_lblElasticity;
				GlobalData.C_lbldbData[GlobalData.MOD_RATIO] = M_lblModularRatio;
				GlobalData.C_lbldbData[GlobalData.CELL_WIDTH] = M_lblGroutedCellAndWebWidthSum;
				GlobalData.C_lbldbData[GlobalData.UNIT_LENGTH] = M_lblMasonryNominalLength;
				GlobalData.C_lbldbData[GlobalData.SHELL_THICK] = M_lblShellThickness;
				GlobalData.C_lbldbData[GlobalData.FUDGE_FACTOR] = M_lblNominalAndActualThicknessDiff;
				GlobalData.C_lbldbData[GlobalData.FY_FLD] = Mat_lblSteelYieldStrength;
				GlobalData.C_lbldbData[GlobalData.FS_FLD] = Mat_lblSteelStress;
				GlobalData.C_lbldbData[GlobalData.ES_FLD] = Mat_lblElasticityModulus;
				GlobalData.C_lbldbData[GlobalData.MIN_STEEL] = Mat_lblMinSteelRatio;

				//Material Units

				GlobalData.C_LabelsUnits[GlobalData.WALL_HT] = W_lblWallHeightUnit;
				GlobalData.C_LabelsUnits[GlobalData.WALL_THICK] = W_lblNominalWallThicknessUnit;
				GlobalData.C_LabelsUnits[GlobalData.WALL_CGS] = W_lblDepthToWallUnit;
				GlobalData.C_LabelsUnits[GlobalData.PARAPET_HT] = W_lblParapetHeightUnit;
				GlobalData.C_LabelsUnits[GlobalData.PARAPET_THICK] = W_lblNominalParapetThicknessUnit;
				GlobalData.C_LabelsUnits[GlobalData.PARAPET_CGS] = W_lblDepthToParapetUnit;
				GlobalData.C_LabelsUnits[GlobalData.WALL_WIDTH] = W_lblDesignStripWidthUnit;
				GlobalData.C_LabelsUnits[GlobalData.WALL_WEIGHT] = L_lblWallWeightUnit;
				GlobalData.C_LabelsUnits[GlobalData.FLOOR_DL] = L_lblFloorRoofLoadUnit;
				GlobalData.C_LabelsUnits[GlobalData.FLOOR_LL] = L_lblFRLiveUnit;
				GlobalData.C_LabelsUnits[GlobalData.FLOOR_ECC] = L_lblFREccentricityUnit;
				GlobalData.C_LabelsUnits[GlobalData.ADDL_DL] = L_lblAdditionalVerticalLoadUnit;
				GlobalData.C_LabelsUnits[GlobalData.ADDL_LL] = L_lblAVLLiveUnit;
				GlobalData.C_LabelsUnits[GlobalData.ADDL_ECC] = L_lblAVLEccentricityUnit;
				GlobalData.C_LabelsUnits[GlobalData.ADDL_Y2] = L_lblAVLVerticalDistanceUnit;
				GlobalData.C_LabelsUnits[GlobalData.EFP_LOAD] = L_lblEquivFluidPressureUnit;
				GlobalData.C_LabelsUnits[GlobalData.EFP_X2] = L_lblEFPVerticalDistanceUnit;
				GlobalData.C_LabelsUnits[GlobalData.Ss] = L_lblShortPeriodSpectralUnit;
				GlobalData.C_LabelsUnits[GlobalData.VENEER_WT] = L_lblVeneerWeightUnit;
				GlobalData.C_LabelsUnits[GlobalData.FM_UNIT] = M_lblMasonryUnitStrengthUnit;
				GlobalData.C_LabelsUnits[GlobalData.FM_FLD] = M_lblCompressiveStrengthUnit;
				GlobalData.C_LabelsUnits[GlobalData.FB_FLD] = M_lblFlexuralStressUnit;
				GlobalData.C_LabelsUnits[GlobalData.FV_FLD] = M_lblShearStressUnit;
				GlobalData.C_LabelsUnits[GlobalData.FT1_FLD] = M_lblTensionUnit;
				GlobalData.C_LabelsUnits[GlobalData.FT2_FLD] = M_lblSolidGroutUnit;
				GlobalData.C_LabelsUnits[GlobalData.EM_FLD] = M_lblElasticityUnit;
				GlobalData.C_LabelsUnits[GlobalData.MOD_RATIO] = M_lblModularRatioUnit;
				GlobalData.C_LabelsUnits[GlobalData.CELL_WIDTH] = M_lblGroutedCellAndWebWidthSumUnit;
				GlobalData.C_LabelsUnits[GlobalData.UNIT_LENGTH] = M_lblMasonryNominalLengthUnit;
				GlobalData.C_LabelsUnits[GlobalData.SHELL_THICK] = M_lblShellThicknessUnit;
				GlobalData.C_LabelsUnits[GlobalData.FUDGE_FACTOR] = M_lblNominalAndActualThicknessDiffUnit;
				GlobalData.C_LabelsUnits[GlobalData.FY_FLD] = Mat_lblSteelYieldStrengthUnit;
				GlobalData.C_LabelsUnits[GlobalData.FS_FLD] = Mat_lblSteelStressUnit;
				GlobalData.C_LabelsUnits[GlobalData.ES_FLD] = Mat_lblElasticityModulusUnit;

				// The result tab control is shared the same way so code outside this form can
				// reach it.
				GlobalData.tabctrlResult = tabctrlResult;
			}
			catch (Exception)
			{
				// A bare throw rethrows the original exception with its stack trace, so a failure
				// while binding reaches the caller unchanged.
				throw;
			}
		}
		#endregion

		#region Set Solve Options Enabled
		/// <summary>
		/// Only records the flag in IsSetSolveOptionsEnabled; no control is enabled or disabled
		/// here.
		/// </summary>
		private void SetSolveOptionsEnabled(bool blnType)
		{

			IsSetSolveOptionsEnabled = blnType;

		}
		#endregion

		#region Load Default Unit system
		public void LoadDefault()
		{


			try
			{
				// The unit system is loaded by the shared document object; this wrapper adds
				// nothing but the rethrow.
				GlobalData._MWallDocument.LoadUnitSystem();
			}
			catch (Exception)
			{
				throw;
			}
		}
		#endregion

		#region	 Load Default Combo Values
		/// <summary>
		/// Puts each of the eight selectors on its first entry. SetDesignValues later overrides
		/// only the material, mortar and block placement selectors, and only for values it
		/// recognises.
		/// </summary>
		public void LoadDefaultComboValue()
		{
			try
			{
				L_cmbSiteClass.SelectedIndex = 0;
				L_cmbSeismicUseGroup.SelectedIndex = 0;
				L_cmbOneSecondSpectral.SelectedIndex = 0;
				L_txtParapetImpFactor.SelectedIndex = 0;
				M_cmbBlockPlacement.SelectedIndex = 0;
				M_cmbMasonryMaterial.SelectedIndex = 0;
				M_cmbMortarMaterial.SelectedIndex = 0;
				M_cmbMortarType.SelectedIndex = 0;
			}
			catch (Exception)
			{
				throw;
			}
		}
		#endregion

		#region Load Default Option Buttons Values
		/// <summary>
		/// Starts the output selection on the main wall rather than the parapet.
		/// </summary>
		private void LoadDefaultOptionButtonValues()
		{
			try
			{
				S_optMainWall.IsChecked = true;
			}
			catch (Exception)
			{
				throw;
			}
		}
		#endregion
		#region Set Masonry Properties and fields
		private void SetMasonryProperties(bool value)
		{
			// The bool argument is not read; the field refresh is delegated entirely to the
			// document's UpdateFields.
			MWallDocument.Instance.UpdateFields();
		}
		#endregion
		#region Set design values
		/// <summary>
		/// Copies the design code, axial option, masonry material, mortar and block placement from
		/// GlobalData onto the controls. A code string not matched by a switch leaves that control
		/// as it was. For example, sMaterial "Clay" selects index 1, while "Stone" keeps whatever
		/// index the combo already had. Setting IsChecked to true can raise that control's Checked
		/// event, so the matching handler may run during this load.
		/// </summary>
		private void SetDesignValues()
		{
			// The three design codes map to the three design-criteria options bound in
			// BindControl: "ACI", "IBC-W" and "IBC-S". The comparison is exact and case-sensitive.
			switch (GlobalData.sDesign)
			{
				case "ACI":
					GlobalData.optACI.IsChecked = true;
					break;
				case "IBC-W":
					GlobalData.optIBCWorking.IsChecked = true;
					break;
				case "IBC-S":
					GlobalData.optIBCStrength.IsChecked = true;
					break;
			}

			if (GlobalData.bP4Mcr)
			{
				GlobalData.AxialMcr.IsChecked = true;
			}
			else
			{
				GlobalData.AxialMcr.IsChecked = false;
			}

			// The combo order is CMU 0, Clay 1, Brick 2; it must match the item order of
			// M_cmbMasonryMaterial.
			switch (GlobalData.sMaterial)
			{
				case "CMU":
					M_cmbMasonryMaterial.SelectedIndex = 0;
					break;
				case "Clay":
					M_cmbMasonryMaterial.SelectedIndex = 1;
					break;
				case "Brick":
					M_cmbMasonryMaterial.SelectedIndex = 2;
					break;

			}
			switch (GlobalData.sMortarMatl)
			{
				case "PCL":
					M_cmbMortarMaterial.SelectedIndex = 0;
					break;
				case "Masonry":
					M_cmbMortarMaterial.SelectedIndex = 1;
					break;
			}
			// Mortar types map N 0, S 1, M 2.
			switch (GlobalData.sMortarType)
			{
				case "N":
					M_cmbMortarType.SelectedIndex = 0;
					break;
				case "S":
					M_cmbMortarType.SelectedIndex = 1;
					break;
				case "M":
					M_cmbMortarType.SelectedIndex = 2;
					break;
			}
			// Running bond is item 0 of the block placement combo; any other placement uses item
			// 1.
			if (GlobalData.bRunningBond)
			{
				M_cmbBlockPlacement.SelectedIndex = 0;
			}
			else
			{
				M_cmbBlockPlacement.SelectedIndex = 1;
			}
			// The two update options are set to opposite values, so exactly one shows checked:
			// auto when bUserEdit is false, edit when it is true.
			GlobalData.optUpdate[0].IsChecked = !GlobalData.bUserEdit;
			GlobalData.optUpdate[1].IsChecked = GlobalData.bUserEdit;
			SetMasonryProperties(GlobalData.bUserEdit);

		}
		#endregion

		#region Set Geometry values
		/// <summary>
		/// Restores span type, support condition and percent fixed from GlobalData, then sets which
		/// support options and the percent box are enabled. The enable rules follow what the click
		/// handlers do: a cantilever allows only a fixed base, and the percent box is editable only
		/// for a partially fixed base.
		/// </summary>
		private void SetGeometryValues()
		{
			// The two span options get opposite values from bCantileverWall, so one of them always
			// ends up checked.
			GlobalData.optSpanType[0].IsChecked = !GlobalData.bCantileverWall;
			GlobalData.optSpanType[1].IsChecked = GlobalData.bCantileverWall;
			// The percent box is refilled from iPercentFixed before the support option is checked,
			// so the partly fixed handler reads the loaded value, and the value shows even while
			// the box is disabled.
			GlobalData.dbPercentFixed.Text = Convert.ToString(GlobalData.iPercentFixed);
			// Strings other than these three check no support option and leave the previous one in
			// place.
			switch (GlobalData.sSupportType)
			{
				case "Pinned":
					GlobalData.optPinned.IsChecked = true;
					break;
				case "Fixed":
					GlobalData.optFixed.IsChecked = true;
					break;
				case "Partially Fixed":
					GlobalData.optPartiallyFixed.IsChecked = true;
					break;
			}

			// A cantilever clears and disables pinned and partially fixed. The fixed option is
			// left as the loaded support type set it.
			if (GlobalData.optSpanType[1].IsChecked == true && GlobalData.optSpanType[1].IsChecked == true)
			{
				GlobalData.optPinned.IsChecked = false;
				GlobalData.optPinned.IsEnabled = false;
				GlobalData.optPartiallyFixed.IsChecked = false;
				GlobalData.optPartiallyFixed.IsEnabled = false;
			}
			else
			{
				GlobalData.optPinned.IsEnabled = true;
				GlobalData.optPartiallyFixed.IsEnabled = true;
			}
			// The percent box and its label are enabled together, and only when partially fixed is
			// checked.
			if (GlobalData.optPartiallyFixed.IsChecked == true && GlobalData.optPartiallyFixed.IsChecked == true)
			{
				GlobalData.dbPercentFixed.IsEnabled = true;
				ST_lblPercentFixed.IsEnabled = true;
			}
			else
			{
				GlobalData.dbPercentFixed.IsEnabled = false;
				ST_lblPercentFixed.IsEnabled = false;
			}

		}
		#endregion
		private void ST_optSupportTopNBottom_checked(object sender, RoutedEventArgs e)
		{

		}

		/// <summary>
		/// Selecting a pinned base stores zero fixity, for example iPercentFixed 0 shown as "0". It
		/// disables the percent box, because the value follows from the choice, marks the model
		/// unsolved and edited, and redraws.
		/// </summary>
		private void ST_optPinnedAtBase_Checked(object sender, RoutedEventArgs e)
		{
			if (ST_optPinnedAtBase.IsChecked == true && ST_optPinnedAtBase.IsChecked == true)
			{
				GlobalData.dbPercentFixed.IsEnabled = false;
				ST_lblPercentFixed.IsEnabled = false;

				GlobalData.sSupportType = "Pinned";
				GlobalData.iPercentFixed = 0;
				GlobalData.dbPercentFixed.Text = Convert.ToString(GlobalData.iPercentFixed);
				GlobalData.Solved = false;
				GlobalData.FileEdited = true;
				this.PaintGraphics();

			}
		}

		/// <summary>
		/// Top-and-bottom support path: checks pinned as the default support and re-enables pinned
		/// and partially fixed, which a cantilever had disabled. It then records the cantilever
		/// state from optSpanType[1], marks the model unsolved and edited, redraws, and shows the
		/// wall data panel.
		/// </summary>
		private void g_opt_Click(object sender, RoutedEventArgs e)
		{
			GlobalData.optPinned.IsChecked = true;
			GlobalData.optPinned.IsEnabled = true;
			GlobalData.optPartiallyFixed.IsEnabled = true;
			// Convert.ToBoolean on the nullable IsChecked gives true only for a checked option;
			// unchecked or indeterminate both give false.
			GlobalData.bCantileverWall = Convert.ToBoolean(GlobalData.optSpanType[1].IsChecked);
			GlobalData.Solved = false;
			GlobalData.FileEdited = true;
			this.PaintGraphics();
			this.S_Walldata.Visibility = System.Windows.Visibility.Visible;
		}

		/// <summary>
		/// Cantilever path: forces a fixed base and disables the pinned and partially fixed
		/// options, the same state SetGeometryValues gives a loaded cantilever. It then records the
		/// cantilever flag from optSpanType[1] and redraws.
		/// </summary>
		private void g_opt_Click1(object sender, RoutedEventArgs e)
		{
			GlobalData.optPinned.IsChecked = false;
			GlobalData.optPinned.IsEnabled = false;
			GlobalData.optFixed.IsChecked = true;
			GlobalData.optPartiallyFixed.IsEnabled = false;
			GlobalData.optPartiallyFixed.IsChecked = false;			
			GlobalData.bCantileverWall = Convert.ToBoolean(GlobalData.optSpanType[1].IsChecked);
			GlobalData.Solved = false;
			GlobalData.FileEdited = true;
			this.PaintGraphics();
			this.S_Walldata.Visibility = System.Windows.Visibility.Visible;
		}

		/// <summary>
		/// Shows the masonry, block and material panels, copies the axial check box into bP4Mcr,
		/// and marks the model unsolved and edited before IsbReinfWall runs.
		/// </summary>
		private void d_opt_Click(object sender, RoutedEventArgs e)
		{


			//' Show Masonry Properties
			this.S_Masonry.Visibility = System.Windows.Visibility.Visible;
			//' Show block properties
			this.S_BlockProperties.Visibility = System.Windows.Visibility.Visible;

			//' Show Material Propertis		
			this.S_Materials.Visibility = System.Windows.Visibility.Visible;

			// IsChecked is nullable, so only an explicit true sets bP4Mcr; null or false clear it.
			if (GlobalData.AxialMcr.IsChecked == true)
			{
				GlobalData.bP4Mcr = true;
			}
			else
			{
				GlobalData.bP4Mcr = false;
			}

			GlobalData.Solved = false;
			GlobalData.FileEdited = true;
			this.IsbReinfWall();

		}

		/// <summary>
		/// Only shows the dead/live and seismic/wind load panels; no GlobalData value changes here.
		/// </summary>
		private void l_opt_Click(object sender, RoutedEventArgs e)
		{

			//Show Load OPtions
			this.S_DeadNLive.Visibility = System.Windows.Visibility.Visible;

			//Show seismic Stuff and Wind Options
			this.S_SeismicNWind.Visibility = System.Windows.Visibility.Visible;
		}

		/// <summary>
		/// Besides showing the load panels, it copies the five combination check boxes and the
		/// stress-increase check box into GlobalData and redraws.
		/// </summary>
		private void l_chk_Click(object sender, RoutedEventArgs e)
		{
			int i;
			//Show Load OPtions
			this.S_DeadNLive.Visibility = System.Windows.Visibility.Visible;

			//Show seismic Stuff and Wind Options
			this.S_SeismicNWind.Visibility = System.Windows.Visibility.Visible;

			//Load Loadcomb
			for (i = 1; i <= 5; i++)
			{
				// Convert.ToInt32 on the boxed IsChecked gives 1 for checked and 0 for unchecked
				// or null. For example, if only the first and third boxes are checked, iLoadComb
				// becomes {1, 0, 1, 0, 0}.
				GlobalData.iLoadComb[i - 1] = Convert.ToInt32(GlobalData.chkLoadComb[i - 1].IsChecked);
			}
			if (GlobalData.chkStressIncr.IsChecked == true)
			{
				// With the allowable increase checked the factor is 4/3, about 1.333; otherwise it
				// stays 1.0, which leaves allowable stresses unchanged.
				GlobalData.fStressIncr = 4.0f / 3.0f;
			}
			else
			{
				GlobalData.fStressIncr = 1.0f;
			}
			this.PaintGraphics();
		}

		private void ST_optCantileverWall_Checked(object sender, RoutedEventArgs e)
		{

		}

		/// <summary>
		/// Selecting a fixed base stores full fixity, iPercentFixed 100 shown as "100". It disables
		/// the percent box and marks the model unsolved and edited.
		/// </summary>
		private void ST_optFixedAtBase_Checked(object sender, RoutedEventArgs e)
		{
			if (ST_optFixedAtBase.IsChecked == true && ST_optFixedAtBase.IsChecked == true)
			{
				GlobalData.dbPercentFixed.IsEnabled = false;
				ST_lblPercentFixed.IsEnabled = false;

				GlobalData.sSupportType = "Fixed";
				GlobalData.iPercentFixed = 100;
				GlobalData.dbPercentFixed.Text = Convert.ToString(GlobalData.iPercentFixed);
				GlobalData.Solved = false;
				GlobalData.FileEdited = true;
			}

		}

		/// <summary>
		/// Partial fixity is the only support whose percentage comes from the user, so the box is
		/// enabled and its current text is read back into iPercentFixed.
		/// </summary>
		private void ST_optPartiallyFixedAtBase_Checked(object sender, RoutedEventArgs e)
		{
			if (ST_optPartiallyFixedAtBase.IsChecked == true && ST_optPartiallyFixedAtBase.IsChecked == true)
			{
				GlobalData.dbPercentFixed.IsEnabled = true;
				ST_lblPercentFixed.IsEnabled = true;

				GlobalData.sSupportType = "Partially Fixed";

				// Convert.ToInt32 needs whole-number text: "75" gives 75, while "" or "7.5" throws
				// FormatException, and this handler does not catch it.
				GlobalData.iPercentFixed = Convert.ToInt32(GlobalData.dbPercentFixed.Text);
				GlobalData.Solved = false;
				GlobalData.FileEdited = true;
			}
		}

		/// <summary>
		/// Records ACI as the design code. When the building-code combinations are active, it
		/// regenerates the standard factors for ACI and reloads the combinations. It then disables
		/// the cracking-moment axial option, marks the model unsolved and redraws.
		/// </summary>
		private void DC_optACIWorkingStress_Checked(object sender, RoutedEventArgs e)
		{

			GlobalData.sDesign = "ACI";
			// sUseSTDcombs is the text flag set by the two load-combination option handlers; only
			// the exact string "YES" triggers regeneration.
			if (GlobalData.sUseSTDcombs == "YES")
			{
				GlobalData._MWallDocument.STDLOADCOMB("ACI", GlobalData.sUseSTDcombs);
				GlobalData._MWallDocument.LoadCombinations();
			}

			GlobalData.Solved = false;
			GlobalData.FileEdited = true;
			GlobalData.AxialMcr.IsEnabled = false;
			this.PaintGraphics();

		}

		/// <summary>
		/// Same sequence as the ACI handler, but with the "IBC-W" code; the axial option stays
		/// disabled.
		/// </summary>
		private void DC_optIBCWorkingStress_Checked(object sender, RoutedEventArgs e)
		{
			GlobalData.sDesign = "IBC-W";
			if (GlobalData.sUseSTDcombs == "YES")
			{
				GlobalData._MWallDocument.STDLOADCOMB("IBC-W", GlobalData.sUseSTDcombs);
				GlobalData._MWallDocument.LoadCombinations();
			}

			GlobalData.Solved = false;
			GlobalData.FileEdited = true;
			GlobalData.AxialMcr.IsEnabled = false;
			this.PaintGraphics();

		}

		/// <summary>
		/// Same sequence with "IBC-S". This is the only design code that enables the
		/// cracking-moment axial option.
		/// </summary>
		private void DC_optIBCUltimateStrength_Checked(object sender, RoutedEventArgs e)
		{
			GlobalData.sDesign = "IBC-S";
			if (GlobalData.sUseSTDcombs == "YES")
			{
				GlobalData._MWallDocument.STDLOADCOMB("IBC-S", GlobalData.sUseSTDcombs);
				GlobalData._MWallDocument.LoadCombinations();
			}

			GlobalData.Solved = false;
			GlobalData.FileEdited = true;
			GlobalData.AxialMcr.IsEnabled = true;
			this.PaintGraphics();

		}

		/// <summary>
		/// Switches to building-code load combinations. It locks all twelve factor boxes, has
		/// STDLOADCOMB compute factors for the current sDesign, then shows the LC factor values
		/// from GlobalData in the boxes.
		/// </summary>
		private void LCO_optBuildingCode_Checked(object sender, RoutedEventArgs e)
		{
			int i;

			GlobalData.sUseSTDcombs = "YES";

			for (i = 0; i <= 11; i++)
				GlobalData.LCLF[i].IsEnabled = false;

			GlobalData._MWallDocument.STDLOADCOMB(GlobalData.sDesign, GlobalData.sUseSTDcombs);
			// "{0:0.00}" rounds to two decimals using the current culture: 1.4 shows as "1.40" and
			// 4/3 as "1.33".
			GlobalData.LCLF[0].Text = String.Format("{0:0.00}", GlobalData.LC1DLF);
			GlobalData.LCLF[0].Text = String.Format("{0:0.00}", GlobalData.LC1DLF);
			GlobalData.LCLF[1].Text = String.Format("{0:0.00}", GlobalData.LC1LLF);
			GlobalData.LCLF[2].Text = String.Format("{0:0.00}", GlobalData.LC2DLF);
			GlobalData.LCLF[3].Text = String.Format("{0:0.00}", GlobalData.LC2LLF);
			GlobalData.LCLF[4].Text = String.Format("{0:0.00}", GlobalData.LC2WLF);
			GlobalData.LCLF[5].Text = String.Format("{0:0.00}", GlobalData.LC3DLF);
			GlobalData.LCLF[6].Text = String.Format("{0:0.00}", GlobalData.LC3LLF);
			GlobalData.LCLF[7].Text = String.Format("{0:0.00}", GlobalData.LC3SLF);
			GlobalData.LCLF[8].Text = String.Format("{0:0.00}", GlobalData.LC4DLF);
			GlobalData.LCLF[9].Text = String.Format("{0:0.00}", GlobalData.LC4WLF);
			GlobalData.LCLF[10].Text = String.Format("{0:0.00}", GlobalData.LC5DLF);
			GlobalData.LCLF[11].Text = String.Format("{0:0.00}", GlobalData.LC5SLF);

		}

		/// <summary>
		/// Switches to user-defined combinations. It unlocks the twelve factor boxes and restores
		/// the LC factors from SavedLoadFactor, whose indices 0-11 follow the same order as the
		/// LCLF boxes. The boxes then show those restored values.
		/// </summary>
		private void LCO_optUserDefined_Checked(object sender, RoutedEventArgs e)
		{
			int i;

			GlobalData.sUseSTDcombs = "NO";

			for (i = 0; i <= 11; i++)
				GlobalData.LCLF[i].IsEnabled = true;

			// SavedLoadFactor must hold at least twelve entries; a shorter array throws
			// IndexOutOfRangeException partway through the restore.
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
			GlobalData.LCLF[0].Text = String.Format("{0:0.00}", GlobalData.LC1DLF);
			GlobalData.LCLF[1].Text = String.Format("{0:0.00}", GlobalData.LC1LLF);
			GlobalData.LCLF[2].Text = String.Format("{0:0.00}", GlobalData.LC2DLF);
			GlobalData.LCLF[3].Text = String.Format("{0:0.00}", GlobalData.LC2LLF);
			GlobalData.LCLF[4].Text = String.Format("{0:0.00}", GlobalData.LC2WLF);
			GlobalData.LCLF[5].Text = String.Format("{0:0.00}", GlobalData.LC3DLF);
			GlobalData.LCLF[6].Text = String.Format("{0:0.00}", GlobalData.LC3LLF);
			GlobalData.LCLF[7].Text = String.Format("{0:0.00}", GlobalData.LC3SLF);
			GlobalData.LCLF[8].Text = String.Format("{0:0.00}", GlobalData.LC4DLF);
			GlobalData.LCLF[9].Text = String.Format("{0:0.00}", GlobalData.LC4WLF);
			GlobalData.LCLF[10].Text = String.Format("{0:0.00}", GlobalData.LC5DLF);
			GlobalData.LCLF[11].Text = String.Format("{0:0.00}", GlobalData.LC5SLF);

		}

		/// <summary>
		/// Partial grouting is refused for brick. The handler moves focus to the solid option,
		/// explains why in a message box, then checks solid. Other materials keep the partial
		/// choice without any further action here.
		/// </summary>
		private void W_optGSPartial_Checked(object sender, RoutedEventArgs e)
		{
			if (GlobalData.sMaterial == "Brick")
			{
				GlobalData.optGroutSpacing[1].Focus();
				System.Windows.MessageBox.Show("Sorry, Partially grouted spacing cannot be selected for Two Wythe Brick walls." + "\nPlease change the Wall Material to Hollow Core Masonry or Hollow Core Clay" + "\nto use partially grouted spacing.", "", MessageBoxButton.OK, MessageBoxImage.Information);
				GlobalData.optGroutSpacing[1].IsChecked = true;
			}
		}

		private void DesignCriteria_GotFocus(object sender, RoutedEventArgs e)
		{

		}

	}
}
