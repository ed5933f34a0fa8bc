/*
 * Handles the results and drawing side of the masonry wall control. The masonry combo boxes write
 * their choice into GlobalData, rerun the document's UpdateFields, UpdateMasonry and
 * SetMasonryFormat steps, and mark the job unsolved and edited. GetSolveResult drives the result
 * tabs: it reads the wall type, load case and bar from the controls through GetInfo, asks Solve
 * for summary or detail results, fills the Windows Forms grids and sizes them with setSize.
 * Drawing uses the shared MWallGraphics device, which is released, re-created on the target
 * panel's handle when needed, and used only between BeginDraw and EndDraw. The isDone field gates
 * GetSolveResult, and printing draws the image field onto each page.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using MasonryWall.GUI;
using MasonryWall.Results;
using System.Windows.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;


namespace MasonryWall
{
    public partial class MWallUserControl : System.Windows.Controls.UserControl
    {       


        #region Masonry Properties
        /// <summary>
        /// Switches masonry properties to automatic mode by clearing GlobalData.bUserEdit, then
        /// runs the same three document calls as the manual handler; the two handlers differ only
        /// in the flag value.
        /// </summary>
        private void MasonryProperties_Auto_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before the document calls, so those calls run with the new mode
            // already in place.
            GlobalData.bUserEdit = false;
            MasonryWall.MWall.MWallDocument.Instance.UpdateFields();
            MasonryWall.MWall.MWallDocument.Instance.UpdateMasonry();
            GlobalData._MWallDocument.SetMasonryFormat();
        }

        /// <summary>
        /// Switches masonry properties to manual mode by setting GlobalData.bUserEdit, then
        /// refreshes the document the same way as the automatic handler.
        /// </summary>
        private void MasonryProperties_Manual_Click(object sender, RoutedEventArgs e)
        {
            GlobalData.bUserEdit = true;
            MasonryWall.MWall.MWallDocument.Instance.UpdateFields();
            MasonryWall.MWall.MWallDocument.Instance.UpdateMasonry();
            GlobalData._MWallDocument.SetMasonryFormat();
        }

        /// <summary>
        /// Maps the block placement choice to GlobalData.bRunningBond: index 0 means running bond,
        /// and every other index, including -1 when nothing is selected, clears it.
        /// </summary>
        private void M_cmbBlockPlacement_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (M_cmbBlockPlacement.SelectedIndex == 0)
                GlobalData.bRunningBond = true;
            else
                GlobalData.bRunningBond = false;
            // The document is refreshed in the same order as in the other masonry handlers: fields
            // first, then masonry, then format.
            GlobalData._MWallDocument.UpdateFields();
            GlobalData._MWallDocument.UpdateMasonry();
            GlobalData._MWallDocument.SetMasonryFormat();
            // Any masonry change invalidates earlier results, so the job is marked unsolved and
            // the file as edited.
            GlobalData.Solved = false;
            GlobalData.FileEdited = true;
        }
        #endregion

        #region Load Parameter
        /// <summary>
        /// Reacts to a new site class. The Fa prompt runs only when an item is selected and
        /// GlobalData.IsCboSiteToExecuteSelChngEvent allows it, but the input graphics are
        /// repainted in every case.
        /// </summary>
        private void L_cmbSiteClass_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalData.cboSiteClass.SelectedValue != null)
            {
                if (GlobalData.IsCboSiteToExecuteSelChngEvent)
                {
                    // The item text is lowercased and trimmed before comparison, so an item
                    // reading "Class E " becomes "class e", which matches the test in
                    // SetValueOfFa.
                    string Value = ((ComboBoxItem)GlobalData.cboSiteClass.SelectedValue).Content.ToString().ToLower().Trim();
                    IscboSiteClassChanged = false;
                    SetValueOfFa(Value);
                }
            }
            PaintGraphics();
        }
        #endregion

        #region GetSolveResult
        /// <summary>
        /// Sets a result grid's height from the number of rows its host shows. For example, with a
        /// row template height of 22 the summary dimension grid gets 22 * 3 + 5 = 71 pixels. The
        /// host's MaxHeight is capped at that height, and the grid takes the host's current width.
        /// </summary>
        private void setSize(System.Object sender)
        {
            int tabrow = 0;
            // The sender must be a WindowsFormsHost whose Child is a DataGridView; any other
            // object makes these casts throw.
            WindowsFormsHost host = (WindowsFormsHost)sender;
            System.Windows.Forms.DataGridView grid =(System.Windows.Forms.DataGridView)host.Child;

            // The host name picks the row count. A host not listed here returns before anything is
            // resized.
            switch (host.Name){
                case "winFHSummDimension":
                    tabrow = 3;
                    
                    break;
                case "winFHSummAnalysis":
                    tabrow = 6;
                    
                    break;
                case "winFHSummDesign":
                    tabrow = 9;
                    
                    break;
                case "winFHDLLLForces":
                    tabrow = 13;
                    
                    break;
                // A reinforced wall shows one more detail row than an unreinforced one, so this
                // case reads GlobalData.bReinfWall each time.
                case "winFHDLLLDetails":
                    if (GlobalData.bReinfWall)
                        tabrow = 7;
                    else
                        tabrow = 6;
                                       
                    break;
                default:
                    return;
                    
            }
            // The extra 5 pixels are added on top of the row heights. Height and Width are Windows
            // Forms integers, so the host's double ActualWidth is truncated.
            grid.Height = grid.RowTemplate.Height * tabrow + 5;
            host.MaxHeight = grid.Height;
            grid.Width = (int)host.ActualWidth;
           
        }
        /**
        * Assigns wall specific information, such as wall type, bReinfWall, iBarN and iLoadCase.
        * @param TabPos	: The tab position.
        * @param WType	: Refer to GlobalData.WType. It does not return a value but will set an 
        *			  actual value.
        * @param bReinfWall	: Refer to GlobalData.bReinfWall. It does not return a value but will set an 
        *			  actual value.
        * @param iLoadCase	: Refer to GlobalData.iLoadCase. It does not return a value but will set an 
        *			  actual value.
        * @param iBarN	: Refer to GlobalData.iBarN. It does not return a value but will set an 
        *			  actual value.
        *
        */
        public void GetInfo(MasonryWall.CustomControl.TabResultGrid CustomControl,int TabPos, ref int WType, 
                    ref bool bReinfWall, ref int iLoadCase, ref int iBarN)
        {
            
            // The load case is resolved in two steps. A tab position other than -1 replaces it,
            // and a value of 0 then falls back to the design load combination stored for the wall
            // type. The summary tab passes 0 and so always gets the design combination, while -1
            // keeps whatever the caller's iLoadCase already held.
            try
            {
                int iRebarN = 0;
                // The wall type comes from the summary radio button. It is also used below as a
                // 1-based index into per-wall arrays such as iDesignLoadComb[WType - 1].
                if (S_optMainWall.IsChecked == true)
                {
                    WType = GlobalData.MAIN_WALL;
                    CustomControl.lblWallSummary.Content = "MAIN WALL RESULTS:";
                }
                else
                {
                    WType = GlobalData.PARAPET_WALL;
                    CustomControl.lblWallSummary.Content = "PARAPET WALL RESULTS:";
                }

                if (TabPos != -1)
                    iLoadCase = TabPos;
                 if (iLoadCase == 0)
                     iLoadCase = GlobalData.iDesignLoadComb[WType - 1];

                // iBarN is the 1-based position of the chosen rebar, so SelectedIndex 2 gives bar
                // 3, and no selection gives bar 1.
                if (cboRebarDesign.SelectedIndex == -1)
                    iBarN = 1;
                else
                    iBarN = cboRebarDesign.SelectedIndex + 1;
                // For a reinforced wall, iRebarN is 1 when the design spacing in the last bar row
                // for this wall type is 0. Otherwise iRebarN follows the combo box, and iBarN is
                // raised to at least that value.
                if (bReinfWall)
                {
                    if (GlobalData.DesignSpa[GlobalData.Bar.GetUpperBound(0), WType - 1] == 0)
                        iRebarN = 1;
                    else
                    {
                        iRebarN = cboRebarDesign.SelectedIndex + 1;
                        if (iBarN < iRebarN)
                            iBarN = iRebarN;
                    }
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        /**
         * Determines if a wall is reinforced.
         *
         */
        private void IsbReinfWall()
        {
            // Copies the reinforced or unreinforced radio choice into GlobalData.bReinfWall and
            // clears isDone so the next GetSolveResult call redraws. If neither button is checked,
            // both the flag and isDone stay as they were.
            if (DC_optReinforcedWall.IsChecked == true)
            {
                GlobalData.bReinfWall = true;
                isDone = false;
            }
            else if (DC_optUnreinforcedWall.IsChecked == true)
            {
                GlobalData.bReinfWall = false;
                isDone = false;
            }
        }
        /**
	* Shows the analysis results for the given result tab.
	* @param ShowTabResult: The name of the selected result tab.
	*
	*/
        private void GetSolveResult(string ShowTabResult)
        {
            // iRebarN starts at 0. Only ShowSummaryResults receives it by reference, and the
            // detail cases pass the local value on as it stands.
            int iRebarN=0;
            try
            {
                // isDone works as a toggle. A call with isDone false builds the tab and sets it to
                // true, and the next call only resets it to false without drawing. This is why
                // callers such as the rebar and wall handlers clear isDone before calling.
                if (!isDone)
                {
                    
                    // Both print flags are cleared first, so only the P vs M and plot tabs below
                    // turn one of them back on.
                    print_diagram = false;
                    print_PvsMDiagram = false;
                    cboRebarDesign.IsEnabled = true;
                    switch (ShowTabResult)
                    {
                        // The summary tab disables the rebar choice, fills the three summary grids
                        // through csSummary, and then sizes each grid from its host name. It
                        // passes cc_DLSeismic only so GetInfo can write the wall label, and load
                        // case 0 so the design combination is used.
                        case "tlSummary":
                            cboRebarDesign.IsEnabled = false;
                            ShowInputGraphicsPanel(false);
                            SetPlotWallObj();
                            GetInfo(cc_DLSeismic, 0, ref plotwall_obj.WType, ref GlobalData.bReinfWall,
                                ref plotwall_obj.iLoadCase, ref plotwall_obj.iBarN);
                            MasonryWall.Results.Solve.Instance.ShowSummaryResults(plotwall_obj.WType, ref GlobalData.bReinfWall, ref iRebarN);
                            csSummary.SetSummary_Dimension(winFHSummDimension);
                            csSummary.SetSummary_Analysis(winFHSummAnalysis);
                            csSummary.SetDesign(winFHSummDesign);
                            setSize(winFHSummDimension);
                            setSize(winFHSummAnalysis);
                            setSize(winFHSummDesign);
                            GC.SuppressFinalize(this);

                            this.isDone = true;
                            break;
                        // Each detail tab follows the same order. It binds its own result control,
                        // refreshes plotwall_obj, resolves wall type, load case and bar with a
                        // fixed tab position (1 to 5), runs ShowDetailResults, and then fills and
                        // sizes the forces and details grids of that control.
                        case "tlDLLL":
                            ShowInputGraphicsPanel(false);
                            cc_DLLL.BindResultControls();
                            SetPlotWallObj();
                            GetInfo(cc_DLLL, 1, ref plotwall_obj.WType, ref GlobalData.bReinfWall,
                                ref plotwall_obj.iLoadCase, ref plotwall_obj.iBarN);
                            MasonryWall.Results.Solve.Instance.ShowDetailResults(plotwall_obj.WType, plotwall_obj.iLoadCase, plotwall_obj.iBarN, GlobalData.bReinfWall, iRebarN);
                            csDLLL.SetView_Force(cc_DLLL.winFHDLLLForces);
                            csDLLL.SetView_Details(cc_DLLL.winFHDLLLDetails);
                            setSize(cc_DLLL.winFHDLLLForces);
                            setSize(cc_DLLL.winFHDLLLDetails);
                            GC.SuppressFinalize(this);
                            break;
                        case "tlDLLLWind":
                            ShowInputGraphicsPanel(false);
                            cc_DLLLWind.BindResultControls();
                            SetPlotWallObj();
                            GetInfo(cc_DLLLWind, 2, ref plotwall_obj.WType, ref GlobalData.bReinfWall,
                                ref plotwall_obj.iLoadCase, ref plotwall_obj.iBarN);
                            MasonryWall.Results.Solve.Instance.ShowDetailResults(plotwall_obj.WType, plotwall_obj.iLoadCase, plotwall_obj.iBarN, GlobalData.bReinfWall, iRebarN);
                            csDLLL.SetView_Force(cc_DLLLWind.winFHDLLLForces);
                            csDLLL.SetView_Details(cc_DLLLWind.winFHDLLLDetails);
                            setSize(cc_DLLLWind.winFHDLLLForces);
                            setSize(cc_DLLLWind.winFHDLLLDetails);
                            GC.SuppressFinalize(this);
                            break;
                        case "tlDLLLSeismic":
                            ShowInputGraphicsPanel(false);
                            cc_DLLLSeismic.BindResultControls();
                            SetPlotWallObj();
                            GetInfo(cc_DLLLSeismic, 3, ref plotwall_obj.WType, ref GlobalData.bReinfWall,
                                ref plotwall_obj.iLoadCase, ref plotwall_obj.iBarN);
                            MasonryWall.Results.Solve.Instance.ShowDetailResults(plotwall_obj.WType, plotwall_obj.iLoadCase, plotwall_obj.iBarN, GlobalData.bReinfWall, iRebarN);
                            csDLLL.SetView_Force(cc_DLLLSeismic.winFHDLLLForces);
                            csDLLL.SetView_Details(cc_DLLLSeismic.winFHDLLLDetails);
                            setSize(cc_DLLLSeismic.winFHDLLLForces);
                            setSize(cc_DLLLSeismic.winFHDLLLDetails);
                            GC.SuppressFinalize(this);
                            break;
                        case "tlDLWind":
                            ShowInputGraphicsPanel(false);
                            cc_DLWind.BindResultControls();
                            SetPlotWallObj();
                            GetInfo(cc_DLWind, 4, ref plotwall_obj.WType, ref GlobalData.bReinfWall,
                                ref plotwall_obj.iLoadCase, ref plotwall_obj.iBarN);
                            MasonryWall.Results.Solve.Instance.ShowDetailResults(plotwall_obj.WType, plotwall_obj.iLoadCase, plotwall_obj.iBarN, GlobalData.bReinfWall, iRebarN);
                            csDLLL.SetView_Force(cc_DLWind.winFHDLLLForces);
                            csDLLL.SetView_Details(cc_DLWind.winFHDLLLDetails);
                            setSize(cc_DLWind.winFHDLLLForces);
                            setSize(cc_DLWind.winFHDLLLDetails);
                            GC.SuppressFinalize(this);
                            break;
                        case "tlDLSeismic":
                            ShowInputGraphicsPanel(false);
                            cc_DLSeismic.BindResultControls();
                            SetPlotWallObj();
                            GetInfo(cc_DLSeismic, 5, ref plotwall_obj.WType, ref GlobalData.bReinfWall,
                                ref plotwall_obj.iLoadCase, ref plotwall_obj.iBarN);
                            MasonryWall.Results.Solve.Instance.ShowDetailResults(plotwall_obj.WType, plotwall_obj.iLoadCase, plotwall_obj.iBarN, GlobalData.bReinfWall, iRebarN);
                            csDLLL.SetView_Force(cc_DLSeismic.winFHDLLLForces);
                            csDLLL.SetView_Details(cc_DLSeismic.winFHDLLLDetails);
                            setSize(cc_DLSeismic.winFHDLLLForces);
                            setSize(cc_DLSeismic.winFHDLLLDetails);
                            GC.SuppressFinalize(this);
                            break;
                        // The P vs M tab passes -1, so the load case already stored in
                        // plotwall_obj is kept unless it is 0. It then draws the diagram on the
                        // output panel and fills the labels beside it.
                        case "tiPvsM":
                            ShowInputGraphicsPanel(false);  
                            print_diagram = false;
                            print_PvsMDiagram = true;
                            SetPlotWallObj();
                            GetInfo(cc_DLSeismic, -1, ref plotwall_obj.WType, ref GlobalData.bReinfWall,
                                  ref plotwall_obj.iLoadCase, ref plotwall_obj.iBarN);
                            MasonryWall.Results.Solve.Instance.ShowDetailResults(plotwall_obj.WType, plotwall_obj.iLoadCase, plotwall_obj.iBarN, GlobalData.bReinfWall, iRebarN);
                            OutputPanelGraphics();
                            AssignTextToLabel();
                            break;
                        // The plot tab draws the wall on the input drawing panel and asks Solve
                        // for nothing.
                        case "tiPlotGraph":
                            cboRebarDesign.IsEnabled = false;
                            ShowInputGraphicsPanel(false);
                            print_diagram = true;
                            print_PvsMDiagram = false; 
                            InputPanelGraphics();
                            break;
                    }
                    // Marks the result as shown, including for a tab name no case matches, so the
                    // next call only resets the flag.
                    isDone = true;
                }
                else
                {
                    isDone = false;
                }

            }
            catch (System.Exception ex)
            {
                // Any failure while building results is reported through the shared exception
                // handler instead of reaching the event that called this method.
                GlobalData._ExceptionHandler.Message(ex, true);
            }
        }
        #endregion

        private void cboRebarDesign_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // GlobalData.bSkipComboClick lets code change the rebar selection without rebuilding
            // the current result tab.
            if (!GlobalData.bSkipComboClick)
            {
                isDone = false; //to execute display result after adding grid copy from clip board method.
                // The name of the selected tab item is the key that GetSolveResult switches on.
                GetSolveResult(((TabItem)GlobalData.tabctrlResult.SelectedItem).Name.ToString());
            }
        }
        #region Summary Results Radio Button

        /// <summary>
        /// Rebuilds the current result tab for the chosen wall. The parapet is accepted only when
        /// GlobalData.fParapetHt is above 0.
        /// </summary>
        private void S_Wall_Checked(object sender, RoutedEventArgs e)
        {
            if (S_optMainWall.IsChecked == true)
            {
                isDone = false;
                GetSolveResult(((TabItem)GlobalData.tabctrlResult.SelectedItem).Name.ToString());
            }
            else if (S_optParapet.IsChecked == true)
            {
                if (GlobalData.fParapetHt > 0)
                {
                    isDone = false;
                    GetSolveResult(((TabItem)GlobalData.tabctrlResult.SelectedItem).Name.ToString());
                }
                else
                {
                    // With no parapet defined, the selection goes back to the main wall before the
                    // message is shown.
                    S_optMainWall.IsChecked = true;
                    GlobalData.msg = "Parapet results cannot be displayed.  No parapet \n";
                    GlobalData.msg += "was defined in the input data.";
                    System.Windows.MessageBox.Show(GlobalData.msg, "Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }
        #endregion

        /// <summary>
        /// Maps the material index to its code: 0 is "CMU", 1 is "Clay" and 2 is "Brick". Any other
        /// index leaves GlobalData.sMaterial unchanged, but the document is still refreshed and
        /// marked unsolved.
        /// </summary>
        private void M_cmbMasonryMaterial_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (M_cmbMasonryMaterial.SelectedIndex == 0)
                GlobalData.sMaterial = "CMU";
            else if (M_cmbMasonryMaterial.SelectedIndex == 1)
                GlobalData.sMaterial = "Clay";
            else if (M_cmbMasonryMaterial.SelectedIndex == 2)
                GlobalData.sMaterial = "Brick";
            GlobalData._MWallDocument.UpdateFields();
            GlobalData._MWallDocument.UpdateMasonry();
            GlobalData._MWallDocument.SetMasonryFormat();
            GlobalData.Solved = false;
            GlobalData.FileEdited = true;

        }

        /// <summary>
        /// Maps the mortar type index 0, 1 or 2 to "N", "S" or "M". Other indexes keep the previous
        /// type.
        /// </summary>
        private void M_cmbMortarType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (M_cmbMortarType.SelectedIndex == 0)
                GlobalData.sMortarType = "N";
            else if (M_cmbMortarType.SelectedIndex == 1)
                GlobalData.sMortarType = "S";
            else if (M_cmbMortarType.SelectedIndex == 2)
                GlobalData.sMortarType = "M";
            GlobalData._MWallDocument.UpdateFields();
            GlobalData._MWallDocument.UpdateMasonry();
            GlobalData._MWallDocument.SetMasonryFormat();
            GlobalData.Solved = false;
            GlobalData.FileEdited = true;

        }

        /// <summary>
        /// Maps the mortar material index 0 or 1 to "PCL" or "Masonry". Other indexes keep the
        /// previous value.
        /// </summary>
        private void M_cmbMortarMaterial_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (M_cmbMortarMaterial.SelectedIndex == 0)
                GlobalData.sMortarMatl = "PCL";
            else if (M_cmbMortarMaterial.SelectedIndex == 1)
                GlobalData.sMortarMatl = "Masonry";
            GlobalData._MWallDocument.UpdateFields();
            GlobalData._MWallDocument.UpdateMasonry();
            GlobalData._MWallDocument.SetMasonryFormat();
            GlobalData.Solved = false;
            GlobalData.FileEdited = true;
        }

        /// <summary>
        /// Choosing the already-selected site class raises no SelectionChanged event in WPF. So
        /// when the value after closing matches the one recorded on opening, the Fa prompt is
        /// offered here instead.
        /// </summary>
        private void L_cmbSiteClass_DropDownClosed(object sender, EventArgs e)
        {
            if (cboSiteClassOldvalue == ((ComboBoxItem)GlobalData.cboSiteClass.SelectedValue).Content.ToString().ToLower().Trim())
                SetValueOfFa(cboSiteClassOldvalue);
        }

        private void L_cmbSiteClass_DropDownOpened(object sender, EventArgs e)
        {
            // Records the site class in the same lowercase, trimmed form used by the closing
            // handler and SetValueOfFa.
            cboSiteClassOldvalue = ((ComboBoxItem)GlobalData.cboSiteClass.SelectedValue).Content.ToString().ToLower().Trim();
        }

        #region //during cbositeclass changed (class e,f) to set Fa value
        /// <summary>
        /// Opens the modal winFA dialog, owned by the main window, only for "class e" or "class f".
        /// Other site classes do nothing. An error from ShowDialog goes to the exception handler,
        /// and any other error in this method is discarded.
        /// </summary>
        private void SetValueOfFa(string strcboSiteClass)
        {
            try
            {
                if (strcboSiteClass == "class f" || strcboSiteClass == "class e")
                {
                    winFA winFA = new winFA();
                    winFA.Owner = System.Windows.Application.Current.MainWindow;
                    try
                    {
                        winFA.ShowDialog();
                    }
                    catch (System.Exception ex) { GlobalData._ExceptionHandler.Message(ex, true); }
                    // The dialog is disposed after it closes, whether or not ShowDialog threw.
                    winFA.Dispose();
                    winFA = null;
                }
            }
            catch { }
        }
        #endregion
        #region //Panel graphics paint events
        /// <summary>
        /// Windows Forms paint handler that redraws the output graphics each time the panel
        /// repaints.
        /// </summary>
        private void Graphicspanel_output_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                OutputPanelGraphics();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Fills the P vs M side labels. plotwall_obj.gWType chooses between main wall and parapet
        /// dimensions. Each value is multiplied by the current unit factor and formatted with that
        /// unit's format string, and the unit labels come from the same GlobalData.Unit. Any
        /// exception is discarded, which can leave the labels partly filled.
        /// </summary>
        private void AssignTextToLabel()
        {
           
            try
            {
                // The main-wall branch reads fWallHt, fWallThick and fWallCgs, and the parapet
                // branch reads the matching fParapet fields. The trimmed forms are written last,
                // so they are what is shown.
                if (plotwall_obj.gWType == GlobalData.MAIN_WALL)
                {
                    lblWallHeight.Content = "Wall Height";
                    lblWallThickness.Content = "Wall Thickness";
                    lblWallHeightValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fWallHt * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt);
                    lblWallThicknessValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fWallThick * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
                    lblDepthtoValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fWallCgs * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
                    lblWallHeightValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fWallHt * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt).Trim();
                    lblWallThicknessValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fWallThick * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt).Trim();
                    lblDepthtoValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fWallCgs * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt).Trim();
                    
                }
                else
                {
                    lblWallHeight.Content = "Parapet Height";
                    lblWallThickness.Content = "Parapet Thick";
                    lblWallHeightValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fParapetHt * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt);
                    lblWallThicknessValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fParapetThick * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
                    lblDepthtoValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fParapetCgs * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
                    lblWallHeightValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fParapetHt * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt).Trim();
                    lblWallThicknessValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fParapetThick * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt).Trim();
                    lblDepthtoValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fParapetCgs * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt).Trim();
                }

                // Design width, moment, axial load, load combination, furnished steel and minimum
                // steel are shared by both wall types.
                lblDesignWidthValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fWallWidth * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt);
                lblMomentValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fLCDesignMom * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt);
                lblAxialLoadValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fLCDesignAxial * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt);

                lblLoadCombValue.Content = GlobalData.sLCName;
                lblFurnishedAsValue.Content = GlobalData.FurnishAs;
                lblDesignWidthValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fWallWidth * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt).Trim();
                lblMomentValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fLCDesignMom * GlobalData.Unit.FtLb, GlobalData.Unit.FtLbFmt).Trim();
                lblAxialLoadValue.Content = GlobalData._MWallDocument.Format3(GlobalData.fLCDesignAxial * GlobalData.Unit.Lbf, GlobalData.Unit.LbfFmt).Trim();

                lblLoadCombValue.Content = GlobalData.sLCName.ToString().Trim();
                lblFurnishedAsValue.Content = GlobalData.FurnishAs.ToString().Trim();
                lblMinimumAsValue.Content = GlobalData.MinimumAs;
                lblMinimumAsValue.Content = GlobalData.MinimumAs.ToString().Trim();

                lblWallHeightUnit.Content = GlobalData.Unit.FtStr;
                lblWallThicknessUnit.Content = GlobalData.Unit.IncStr;
                lblDepthtoUnit.Content = GlobalData.Unit.IncStr;
                lblDesignWidthUnit.Content = GlobalData.Unit.IncStr;
                lblMomentUnit.Content = GlobalData.Unit.FtLbStr;
                lblAxialLoadUnit.Content = GlobalData.Unit.LbfStr;
                lblLoadCombUnit.Content = "";
                // Steel areas are shown in the current inch unit squared, for example "in^2" when
                // IncStr is "in".
                lblFurnishedAsUnit.Content = GlobalData.Unit.IncStr + "^2";
                lblMinimumAsUnit.Content = GlobalData.Unit.IncStr + "^2";
                // All four legend labels are hidden first. Two series then show only the second
                // curve label, and any other count shows the first negative moment label and the
                // second curve label. lblAllowablePvsMCurve1 and lblNegMomentPvsM2 stay hidden in
                // both branches.
                lblAllowablePvsMCurve1.Visibility = System.Windows.Visibility.Hidden;
                lblNegMomentPvsM1.Visibility = System.Windows.Visibility.Hidden;
                lblAllowablePvsMCurve2.Visibility = System.Windows.Visibility.Hidden;
                lblNegMomentPvsM2.Visibility = System.Windows.Visibility.Hidden;
                if (plotwall_obj.iNumSeries == 2)
                    lblAllowablePvsMCurve2.Visibility = System.Windows.Visibility.Visible;
                else
                {
                    lblNegMomentPvsM1.Visibility = System.Windows.Visibility.Visible;
                    lblAllowablePvsMCurve2.Visibility = System.Windows.Visibility.Visible;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Draws the results diagram on the output panel, but only once the window host has loaded.
        /// </summary>
        private void OutputPanelGraphics()
        {
            try
            {
                if (MasonryWall.MWall.MWallDocument.windowhostloaded)
                {
                    // The target panel is stored before the device is released, so any re-created
                    // device binds to this panel's handle.
                    MasonryWall.MWall.MWallDocument.refMainPanel = DrawingOutputPanel;
                    _MWallGraphics.m_MWallGraphics.ReleaseGraphics();
                    SetPlotWallObj();

                    // The device is re-created only when ReleaseGraphics has left it null.
                    // plotwall_obj's font is then set, and the screen font face and width from
                    // GlobalData are used.
                    if (_MWallGraphics.m_MWallGraphics.g_Device == null)
                    {
                        plotwall_obj.FontFaceName = "Arial";
                        _MWallGraphics = MasonryWall.Results.MWallGraphics.Instance;
                        _MWallGraphics.m_MWallGraphics.InitGraphics(MasonryWall.MWall.MWallDocument.refMainPanel.Handle, GlobalData.grpScreenFontFace, GlobalData.grpScreenFontWidth, true);
                        m_MWallDocument = MWall.MWallDocument.Instance;
                    }
                    // Drawing must sit between BeginDraw and EndDraw on the same device.
                    // ImageShiftedBy is reset to 0 so the results image starts unshifted.
                    _MWallGraphics.m_MWallGraphics.BeginDraw();
                    plotwall_obj.ImageShiftedBy = 0;
                    plotwall_obj.results();
                    _MWallGraphics.m_MWallGraphics.EndDraw();
                   	
                    // The furnished steel label is refreshed after drawing.
                    lblFurnishedAsValue.Content = GlobalData.FurnishAs.ToString().Trim(); 
                }
             
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Draws the wall on the input drawing panel. It follows the same release, re-create and
        /// draw order as the output panel, but calls PlotWall(true) instead of results.
        /// </summary>
        private void InputPanelGraphics()
        {
            try
            { 
                // Here the panel is stored before the loaded check, so it changes even when
                // nothing is drawn.
                MasonryWall.MWall.MWallDocument.refMainPanel = DrawingInputPanel;
                if (MasonryWall.MWall.MWallDocument.windowhostloaded)
                {
                    _MWallGraphics.m_MWallGraphics.ReleaseGraphics();
                    if (_MWallGraphics.m_MWallGraphics.g_Device == null)
                    {
                        plotwall_obj.FontFaceName = "Arial";
                        _MWallGraphics = MasonryWall.Results.MWallGraphics.Instance;
                        _MWallGraphics.m_MWallGraphics.InitGraphics(MasonryWall.MWall.MWallDocument.refMainPanel.Handle, GlobalData.grpScreenFontFace, GlobalData.grpScreenFontWidth, true);
                        m_MWallDocument = MWall.MWallDocument.Instance;
                    }
                    SetPlotWallObj();
                    _MWallGraphics.m_MWallGraphics.BeginDraw();
                    plotwall_obj.PlotWall(true);
                    _MWallGraphics.m_MWallGraphics.EndDraw();
                }
                
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Draws the wall on the runtime input panel while data is being typed. It follows the same
        /// order as InputPanelGraphics but does not set plotwall_obj's font name.
        /// </summary>
        private void RunTimeInputPanelGraphics()
        {
            try{
                MasonryWall.MWall.MWallDocument.refMainPanel = DrawingRunTimeInputPanel;
                if (MasonryWall.MWall.MWallDocument.windowhostloaded)
                {
                    _MWallGraphics.m_MWallGraphics.ReleaseGraphics();
                    if (_MWallGraphics.m_MWallGraphics.g_Device == null)
                    {
                        _MWallGraphics = MasonryWall.Results.MWallGraphics.Instance;
                        _MWallGraphics.m_MWallGraphics.InitGraphics(MasonryWall.MWall.MWallDocument.refMainPanel.Handle, GlobalData.grpScreenFontFace, GlobalData.grpScreenFontWidth, true);
                        m_MWallDocument = MWall.MWallDocument.Instance;
                    }
                    SetPlotWallObj();
                    _MWallGraphics.m_MWallGraphics.BeginDraw();
                    plotwall_obj.PlotWall(true);
                    _MWallGraphics.m_MWallGraphics.EndDraw();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Windows Forms paint handler that redraws the input plot each time the panel repaints.
        /// </summary>
        private void PlotGrap_Input_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                InputPanelGraphics();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Redraws the runtime input preview after the input is converted. Drawing needs a
        /// non-empty load type and a wall height, thickness and cgs that each parse above 0.
        /// </summary>
        public void PaintGraphics()
        {
            try
            {
                GlobalData._MWallDocument.ConvertInput();
                // Convert.ToSingle throws a FormatException on empty or half-typed text; this
                // reaches Graphicspanel_Paint, which ignores it.
                if ((GlobalData.sLoadType != null && GlobalData.sLoadType.Length != 0) && Convert.ToSingle(GlobalData.C_dbData[GlobalData.WALL_HT].Text) > 0 && Convert.ToSingle(GlobalData.C_dbData[GlobalData.WALL_THICK].Text) > 0 && Convert.ToSingle(GlobalData.C_dbData[GlobalData.WALL_CGS].Text) > 0)
                {
 
                    // The seismic load is refreshed before drawing. DoRefresh records that a
                    // preview has been drawn.
                    RefreshSeismicLoad();
                    DoRefresh = true;

                    RunTimeInputPanelGraphics();
                }
                else if (DoRefresh)
                {
                    // When the input becomes invalid after a drawing, the panel is repainted once.
                    // Clearing DoRefresh keeps later invalid input from repainting again until a
                    // valid drawing sets it.
                    Graphicspanel_Input.Refresh();
                    DoRefresh = false;
                }
            }
            catch (System.Exception){
                throw;
            }
        }
        private void Graphicspanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                PaintGraphics();
            }
            catch (System.FormatException)
            {
                // A dimension box that is empty or half typed has nothing to draw yet.
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Shows exactly one of the input graphic and the report panel. True shows the input
        /// graphic, and false shows the report.
        /// </summary>
        private void ShowInputGraphicsPanel(bool mvalue)
        {
            if (mvalue)
            {
               DpInputGraphic.Visibility = System.Windows.Visibility.Visible;
               DpReportPanel.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                DpInputGraphic.Visibility = System.Windows.Visibility.Hidden;
                DpReportPanel.Visibility = System.Windows.Visibility.Visible;
            }
        }
        #endregion

        #region Print Methods
        /// <summary>
        /// Shows a print dialog that allows a page range and a help button, and prints only when
        /// the user confirms with OK. printDoc is disposed whether or not printing ran, and any
        /// error is shown in a message box.
        /// </summary>
        public void StartPrint() 
        {
            try
            {
                // The page handler is removed and attached again on every call, so it runs once per
                // page.
                printDoc.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(printDoc_PrintPage);
                printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDoc_PrintPage);
                System.Windows.Forms.PrintDialog prntDlg = new System.Windows.Forms.PrintDialog();
                prntDlg.AllowSomePages = true;
                prntDlg.ShowHelp = true;
                prntDlg.Document = printDoc;
                DialogResult result = prntDlg.ShowDialog();
                
                if (result == DialogResult.OK)
                    printDoc.Print();
                
                printDoc.Dispose();
                prntDlg = null;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Exception: " + ex.Message);
            }
        }
        /// <summary>
        /// Centres the image field on the page and shifts it. For a 600 by 400 image the target box
        /// is at (225, 330) with size 425 by 300. The source area starts 120 pixels left of the
        /// image and is image width plus 230 wide, so the image is drawn scaled into that box.
        /// </summary>
        private void printDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                System.Drawing.Rectangle rec = new System.Drawing.Rectangle((850 - image.Width) / 2 + 100, (1100 - image.Height) / 2 - 20, image.Width - 175, image.Height - 100);
                e.Graphics.DrawImage(image, rec, -120, 0, image.Width + 230, image.Height, System.Drawing.GraphicsUnit.Pixel);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Exception: " + ex.Message);
            }
        }
        #endregion
        
        /// <summary>
        /// Sends the input and output graphics to the printer destination.
        /// </summary>
        private void PrintGraphics_Click(object sender, RoutedEventArgs e)
        {
           
            PrintInputOutputGraphics(GlobalData.PrintDestination.PRINTER);
        }
    }
}
