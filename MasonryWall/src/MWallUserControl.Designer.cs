namespace MasonryWall
{
    using System;
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
     /// <summary>
    /// MWallUserControl
    /// </summary>
    public partial class MWallUserControl : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            ((MasonryWall.MWallUserControl)(target)).Loaded += new System.Windows.RoutedEventHandler(this.UserControl_Loaded);
            break;
            case 2:
            this.dockPanel1 = ((System.Windows.Controls.DockPanel)(target));
            break;
            case 3:
            this.Menutab = ((System.Windows.Controls.TabControl)(target));
            
            #line 60 "..\..\..\MasonryWall_v2.1.xaml"
            this.Menutab.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.Menutab_PreviewKeyDown);
            
            #line default
            #line hidden
            
            #line 104 "..\..\..\MasonryWall_v2.1.xaml"
            this.Menutab.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.Menutab_SelectionChanged);
            
            #line default
            #line hidden
            
            #line 104 "..\..\..\MasonryWall_v2.1.xaml"
            this.Menutab.PreviewLostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(this.Menutab_PreviewLostKeyboardFocus);
            
            #line default
            #line hidden
            break;
            case 4:
            this.M_File = ((System.Windows.Controls.TabItem)(target));
            
            #line 149 "..\..\..\MasonryWall_v2.1.xaml"
            this.M_File.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_PreviewMouseLeftButtonUp_1);
            
            #line default
            #line hidden
            break;
            case 5:
            this.L_scroll1 = ((System.Windows.Controls.ScrollViewer)(target));
            break;
            case 6:
            
            #line 163 "..\..\..\MasonryWall_v2.1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.File_New_Click);
            
            #line default
            #line hidden
            break;
            case 7:
            
            #line 174 "..\..\..\MasonryWall_v2.1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.File_Open_Click);
            
            #line default
            #line hidden
            break;
            case 8:
            
            #line 185 "..\..\..\MasonryWall_v2.1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.File_Save_Click);
            
            #line default
            #line hidden
            break;
            case 9:
            
            #line 196 "..\..\..\MasonryWall_v2.1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.File_SaveAs_Click);
            
            #line default
            #line hidden
            break;
            case 10:
            
            #line 207 "..\..\..\MasonryWall_v2.1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.File_Close_Click);
            
            #line default
            #line hidden
            break;
            case 11:
            
            #line 218 "..\..\..\MasonryWall_v2.1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Units_Click);
            
            #line default
            #line hidden
            break;
            case 12:
            
            #line 229 "..\..\..\MasonryWall_v2.1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Set_Default_Click);
            
            #line default
            #line hidden
            break;
            case 13:
            
            #line 240 "..\..\..\MasonryWall_v2.1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.GeneralData_Click);
            
            #line default
            #line hidden
            break;
            case 14:
            
            #line 251 "..\..\..\MasonryWall_v2.1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Help_Click);
            
            #line default
            #line hidden
            break;
            case 15:
            this.M_Geometry = ((System.Windows.Controls.TabItem)(target));
            
            #line 266 "..\..\..\MasonryWall_v2.1.xaml"
            this.M_Geometry.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_MouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 266 "..\..\..\MasonryWall_v2.1.xaml"
            this.M_Geometry.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_PreviewMouseLeftButtonUp_1);
            
            #line default
            #line hidden
            
            #line 266 "..\..\..\MasonryWall_v2.1.xaml"
            this.M_Geometry.PreviewLostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(this.M_Geometry_PreviewLostKeyboardFocus);
            
            #line default
            #line hidden
            break;
            case 16:
            this.L_scroll2 = ((System.Windows.Controls.ScrollViewer)(target));
            break;
            case 17:
            this.ST_GRD_1 = ((System.Windows.Controls.Grid)(target));
            break;
            case 18:
            this.ST_GRP_SpanType = ((System.Windows.Controls.GroupBox)(target));
            break;
            case 19:
            this.ST_GRD_2 = ((System.Windows.Controls.Grid)(target));
            break;
            case 20:
            this.ST_optSupportTopNBottom = ((System.Windows.Controls.RadioButton)(target));
            
            #line 307 "..\..\..\MasonryWall_v2.1.xaml"
            this.ST_optSupportTopNBottom.Click += new System.Windows.RoutedEventHandler(this.g_opt_Click);
            
            #line default
            #line hidden
            
            #line 307 "..\..\..\MasonryWall_v2.1.xaml"
            this.ST_optSupportTopNBottom.Checked += new System.Windows.RoutedEventHandler(this.ST_optSupportTopNBottom_checked);
            
            #line default
            #line hidden
            break;
            case 21:
            this.ST_optCantileverWall = ((System.Windows.Controls.RadioButton)(target));
            
            #line 324 "..\..\..\MasonryWall_v2.1.xaml"
            this.ST_optCantileverWall.Click += new System.Windows.RoutedEventHandler(this.g_opt_Click1);
            
            #line default
            #line hidden
            
            #line 324 "..\..\..\MasonryWall_v2.1.xaml"
            this.ST_optCantileverWall.Checked += new System.Windows.RoutedEventHandler(this.ST_optCantileverWall_Checked);
            
            #line default
            #line hidden
            break;
            case 22:
            this.ST_GRP_SupportType = ((System.Windows.Controls.GroupBox)(target));
            break;
            case 23:
            this.ST_GRD_3 = ((System.Windows.Controls.Grid)(target));
            break;
            case 24:
            this.ST_optPinnedAtBase = ((System.Windows.Controls.RadioButton)(target));
            
            #line 373 "..\..\..\MasonryWall_v2.1.xaml"
            this.ST_optPinnedAtBase.Checked += new System.Windows.RoutedEventHandler(this.ST_optPinnedAtBase_Checked);
            
            #line default
            #line hidden
            break;
            case 25:
            this.ST_optFixedAtBase = ((System.Windows.Controls.RadioButton)(target));
            
            #line 391 "..\..\..\MasonryWall_v2.1.xaml"
            this.ST_optFixedAtBase.Checked += new System.Windows.RoutedEventHandler(this.ST_optFixedAtBase_Checked);
            
            #line default
            #line hidden
            break;
            case 26:
            this.ST_optPartiallyFixedAtBase = ((System.Windows.Controls.RadioButton)(target));
            
            #line 401 "..\..\..\MasonryWall_v2.1.xaml"
            this.ST_optPartiallyFixedAtBase.Checked += new System.Windows.RoutedEventHandler(this.ST_optPartiallyFixedAtBase_Checked);
            
            #line default
            #line hidden
            break;
            case 27:
            this.ST_lblPercentFixed = ((System.Windows.Controls.Label)(target));
            break;
            case 28:
            this.ST_txtPercentFixed = ((System.Windows.Controls.TextBox)(target));
            break;
            case 29:
            this.ST_lblPercent = ((System.Windows.Controls.Label)(target));
            break;
            case 30:
            this.S_Walldata = ((System.Windows.Controls.TabItem)(target));
            
            #line 450 "..\..\..\MasonryWall_v2.1.xaml"
            this.S_Walldata.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_MouseLeftButtonUpForSubItems);
            
            #line default
            #line hidden
            break;
            case 31:
            this.L_scroll3 = ((System.Windows.Controls.ScrollViewer)(target));
            break;
            case 32:
            this.W_GRD_1 = ((System.Windows.Controls.Grid)(target));
            break;
            case 33:
            this.W_lblWallHeight = ((System.Windows.Controls.Label)(target));
            break;
            case 34:
            this.W_lblWallHeightEq = ((System.Windows.Controls.Label)(target));
            break;
            case 35:
            this.W_txtWallHeight = ((System.Windows.Controls.TextBox)(target));
            break;
            case 36:
            this.W_lblWallHeightUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 37:
            this.W_lblNominalWallThickness = ((System.Windows.Controls.Label)(target));
            break;
            case 38:
            this.W_lblNominalWallThicknessEq = ((System.Windows.Controls.Label)(target));
            break;
            case 39:
            this.W_txtNominalWallThickness = ((System.Windows.Controls.TextBox)(target));
            break;
            case 40:
            this.W_lblNominalWallThicknessUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 41:
            this.W_lblDepthToWall = ((System.Windows.Controls.Label)(target));
            break;
            case 42:
            this.W_lblDepthToWallEq = ((System.Windows.Controls.Label)(target));
            break;
            case 43:
            this.W_txtDepthToWall = ((System.Windows.Controls.TextBox)(target));
            break;
            case 44:
            this.W_lblDepthToWallUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 45:
            this.W_GRD_2 = ((System.Windows.Controls.Grid)(target));
            break;
            case 46:
            this.W_lblParapetHeight = ((System.Windows.Controls.Label)(target));
            break;
            case 47:
            this.W_lblParapetHeightEq = ((System.Windows.Controls.Label)(target));
            break;
            case 48:
            this.W_txtParapetHeight = ((System.Windows.Controls.TextBox)(target));
            break;
            case 49:
            this.W_lblParapetHeightUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 50:
            this.W_lblNominalParapetThickness = ((System.Windows.Controls.Label)(target));
            break;
            case 51:
            this.W_lblNominalParapetThicknessEq = ((System.Windows.Controls.Label)(target));
            break;
            case 52:
            this.W_txtNominalParapetThickness = ((System.Windows.Controls.TextBox)(target));
            break;
            case 53:
            this.W_lblNominalParapetThicknessUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 54:
            this.W_lblDepthToParapet = ((System.Windows.Controls.Label)(target));
            break;
            case 55:
            this.W_lblDepthToParapetEq = ((System.Windows.Controls.Label)(target));
            break;
            case 56:
            this.W_txtDepthToParapet = ((System.Windows.Controls.TextBox)(target));
            break;
            case 57:
            this.W_lblDepthToParapetUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 58:
            this.W_GRD_3 = ((System.Windows.Controls.Grid)(target));
            break;
            case 59:
            this.W_lblDesignStripWidth = ((System.Windows.Controls.Label)(target));
            break;
            case 60:
            this.W_lblDesignStripWidthEq = ((System.Windows.Controls.Label)(target));
            break;
            case 61:
            this.W_txtDesignStripWidth = ((System.Windows.Controls.TextBox)(target));
            break;
            case 62:
            this.W_lblDesignStripWidthUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 63:
            this.W_GRD_4 = ((System.Windows.Controls.Grid)(target));
            break;
            case 64:
            this.W_GRP_GroutSpacing = ((System.Windows.Controls.GroupBox)(target));
            break;
            case 65:
            this.W_GRD_5 = ((System.Windows.Controls.Grid)(target));
            break;
            case 66:
            this.W_optGSPartial = ((System.Windows.Controls.RadioButton)(target));
            
            #line 717 "..\..\..\MasonryWall_v2.1.xaml"
            this.W_optGSPartial.Checked += new System.Windows.RoutedEventHandler(this.W_optGSPartial_Checked);
            
            #line default
            #line hidden
            break;
            case 67:
            this.W_optGSSolid = ((System.Windows.Controls.RadioButton)(target));
            break;
            case 68:
            this.W_GRP_ReinfLayers = ((System.Windows.Controls.GroupBox)(target));
            break;
            case 69:
            this.W_GRD_6 = ((System.Windows.Controls.Grid)(target));
            break;
            case 70:
            this.W_optRLOneLayer = ((System.Windows.Controls.RadioButton)(target));
            break;
            case 71:
            this.W_optRLTwoLayers = ((System.Windows.Controls.RadioButton)(target));
            break;
            case 72:
            this.M_Loads = ((System.Windows.Controls.TabItem)(target));
            
            #line 755 "..\..\..\MasonryWall_v2.1.xaml"
            this.M_Loads.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_MouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 755 "..\..\..\MasonryWall_v2.1.xaml"
            this.M_Loads.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_PreviewMouseLeftButtonUp_1);
            
            #line default
            #line hidden
            break;
            case 73:
            this.L_scroll4 = ((System.Windows.Controls.ScrollViewer)(target));
            break;
            case 74:
            this.LCO_GRD_1 = ((System.Windows.Controls.Grid)(target));
            break;
            case 75:
            this.LCO_GRD_2 = ((System.Windows.Controls.Grid)(target));
            break;
            case 76:
            this.LCO_GRP_LoadCombinations = ((System.Windows.Controls.GroupBox)(target));
            break;
            case 77:
            this.LCO_GRD_3 = ((System.Windows.Controls.Grid)(target));
            break;
            case 78:
            this.LCO_chkLoadCombinationsDLLL = ((System.Windows.Controls.CheckBox)(target));
            
            #line 791 "..\..\..\MasonryWall_v2.1.xaml"
            this.LCO_chkLoadCombinationsDLLL.Click += new System.Windows.RoutedEventHandler(this.l_chk_Click);
            
            #line default
            #line hidden
            break;
            case 79:
            this.LCO_txtLoadCombinationsDL1 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 80:
            this.LCO_lblLoadCombinationsDL1 = ((System.Windows.Controls.Label)(target));
            break;
            case 81:
            this.LCO_txtLoadCombinationsLL1 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 82:
            this.LCO_lblLoadCombinationsLL1 = ((System.Windows.Controls.Label)(target));
            break;
            case 83:
            this.LCO_GRD_4 = ((System.Windows.Controls.Grid)(target));
            break;
            case 84:
            this.LCO_chkLoadCombinationsDLLLWL = ((System.Windows.Controls.CheckBox)(target));
            
            #line 832 "..\..\..\MasonryWall_v2.1.xaml"
            this.LCO_chkLoadCombinationsDLLLWL.Click += new System.Windows.RoutedEventHandler(this.l_chk_Click);
            
            #line default
            #line hidden
            break;
            case 85:
            this.LCO_txtLoadCombinationsDL2 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 86:
            this.LCO_lblLoadCombinationsDL2 = ((System.Windows.Controls.Label)(target));
            break;
            case 87:
            this.LCO_txtLoadCombinationsLL2 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 88:
            this.LCO_lblLoadCombinationsLL2 = ((System.Windows.Controls.Label)(target));
            break;
            case 89:
            this.LCO_txtLoadCombinationsWL1 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 90:
            this.LCO_lblLoadCombinationsWL1 = ((System.Windows.Controls.Label)(target));
            break;
            case 91:
            this.LCO_GRD_5 = ((System.Windows.Controls.Grid)(target));
            break;
            case 92:
            this.LCO_chkLoadCombinationsDLLLSL = ((System.Windows.Controls.CheckBox)(target));
            
            #line 912 "..\..\..\MasonryWall_v2.1.xaml"
            this.LCO_chkLoadCombinationsDLLLSL.Click += new System.Windows.RoutedEventHandler(this.l_chk_Click);
            
            #line default
            #line hidden
            break;
            case 93:
            this.LCO_txtLoadCombinationsDL3 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 94:
            this.LCO_lblLoadCombinationsDL3 = ((System.Windows.Controls.Label)(target));
            break;
            case 95:
            this.LCO_txtLoadCombinationsLL3 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 96:
            this.LCO_lblLoadCombinationsLL3 = ((System.Windows.Controls.Label)(target));
            break;
            case 97:
            this.LCO_txtLoadCombinationsSL1 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 98:
            this.LCO_lblLoadCombinationsSL1 = ((System.Windows.Controls.Label)(target));
            break;
            case 99:
            this.LCO_GRD_6 = ((System.Windows.Controls.Grid)(target));
            break;
            case 100:
            this.LCO_chkLoadCombinationsDLWL = ((System.Windows.Controls.CheckBox)(target));
            
            #line 957 "..\..\..\MasonryWall_v2.1.xaml"
            this.LCO_chkLoadCombinationsDLWL.Click += new System.Windows.RoutedEventHandler(this.l_chk_Click);
            
            #line default
            #line hidden
            break;
            case 101:
            this.LCO_txtLoadCombinationsDL4 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 102:
            this.LCO_lblLoadCombinationsDL4 = ((System.Windows.Controls.Label)(target));
            break;
            case 103:
            this.LCO_txtLoadCombinationsWL2 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 104:
            this.LCO_lblLoadCombinationsWL2 = ((System.Windows.Controls.Label)(target));
            break;
            case 105:
            this.LCO_GRD_7 = ((System.Windows.Controls.Grid)(target));
            break;
            case 106:
            this.LCO_chkLoadCombinationsDLSL = ((System.Windows.Controls.CheckBox)(target));
            
            #line 999 "..\..\..\MasonryWall_v2.1.xaml"
            this.LCO_chkLoadCombinationsDLSL.Click += new System.Windows.RoutedEventHandler(this.l_chk_Click);
            
            #line default
            #line hidden
            break;
            case 107:
            this.LCO_txtLoadCombinationsDL5 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 108:
            this.LCO_lblLoadCombinationsDL5 = ((System.Windows.Controls.Label)(target));
            break;
            case 109:
            this.LCO_txtLoadCombinationsSL2 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 110:
            this.LCO_lblLoadCombinationsSL2 = ((System.Windows.Controls.Label)(target));
            break;
            case 111:
            this.LCO_GRD_8 = ((System.Windows.Controls.Grid)(target));
            break;
            case 112:
            this.LCO_GRP_LoadCombinations1 = ((System.Windows.Controls.GroupBox)(target));
            break;
            case 113:
            this.LCO_optBuildingCode = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1062 "..\..\..\MasonryWall_v2.1.xaml"
            this.LCO_optBuildingCode.Click += new System.Windows.RoutedEventHandler(this.l_opt_Click);
            
            #line default
            #line hidden
            
            #line 1062 "..\..\..\MasonryWall_v2.1.xaml"
            this.LCO_optBuildingCode.Checked += new System.Windows.RoutedEventHandler(this.LCO_optBuildingCode_Checked);
            
            #line default
            #line hidden
            break;
            case 114:
            this.LCO_optUserDefined = ((System.Windows.Controls.RadioButton)(target));
            
            #line 1081 "..\..\..\MasonryWall_v2.1.xaml"
            this.LCO_optUserDefined.Click += new System.Windows.RoutedEventHandler(this.l_opt_Click);
            
            #line default
            #line hidden
            
            #line 1087 "..\..\..\MasonryWall_v2.1.xaml"
            this.LCO_optUserDefined.Checked += new System.Windows.RoutedEventHandler(this.LCO_optUserDefined_Checked);
            
            #line default
            #line hidden
            break;
            case 115:
            this.LCO_GRD_9 = ((System.Windows.Controls.Grid)(target));
            break;
            case 116:
            this.LCO_chkIncreaseAllowable = ((System.Windows.Controls.CheckBox)(target));
            
            #line 1112 "..\..\..\MasonryWall_v2.1.xaml"
            this.LCO_chkIncreaseAllowable.Click += new System.Windows.RoutedEventHandler(this.l_chk_Click);
            
            #line default
            #line hidden
            break;
            case 117:
            this.S_DeadNLive = ((System.Windows.Controls.TabItem)(target));
            
            #line 1127 "..\..\..\MasonryWall_v2.1.xaml"
            this.S_DeadNLive.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_PreviewMouseLeftButtonUp_1);
            
            #line default
            #line hidden
            break;
            case 118:
            this.L_scroll5 = ((System.Windows.Controls.ScrollViewer)(target));
            break;
            case 119:
            this.L_GRD_1 = ((System.Windows.Controls.Grid)(target));
            break;
            case 120:
            this.L_lblWallWeight = ((System.Windows.Controls.Label)(target));
            break;
            case 121:
            this.L_lblWallWeightEq = ((System.Windows.Controls.Label)(target));
            break;
            case 122:
            this.L_txtWallWeight = ((System.Windows.Controls.TextBox)(target));
            break;
            case 123:
            this.L_lblWallWeightUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 124:
            this.L_GRD_2 = ((System.Windows.Controls.Grid)(target));
            break;
            case 125:
            this.L_lblFloorRoofLoad = ((System.Windows.Controls.Label)(target));
            break;
            case 126:
            this.L_lblFloorRoofLoadEq = ((System.Windows.Controls.Label)(target));
            break;
            case 127:
            this.L_txtFloorRoofLoad = ((System.Windows.Controls.TextBox)(target));
            break;
            case 128:
            this.L_lblFloorRoofLoadUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 129:
            this.L_lblFRLive = ((System.Windows.Controls.Label)(target));
            break;
            case 130:
            this.L_txtFRLive = ((System.Windows.Controls.TextBox)(target));
            break;
            case 131:
            this.L_lblFRLiveUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 132:
            this.L_lblFREccentricity = ((System.Windows.Controls.Label)(target));
            break;
            case 133:
            this.L_txtFREccentricity = ((System.Windows.Controls.TextBox)(target));
            break;
            case 134:
            this.L_lblFREccentricityUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 135:
            this.L_GRD_3 = ((System.Windows.Controls.Grid)(target));
            break;
            case 136:
            this.L_lblAdditionalVerticalLoad = ((System.Windows.Controls.Label)(target));
            break;
            case 137:
            this.L_lblAdditionalVerticalLoadEq = ((System.Windows.Controls.Label)(target));
            break;
            case 138:
            this.L_txtAdditionalVerticalLoad = ((System.Windows.Controls.TextBox)(target));
            break;
            case 139:
            this.L_lblAdditionalVerticalLoadUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 140:
            this.L_lblAVLLive = ((System.Windows.Controls.Label)(target));
            break;
            case 141:
            this.L_txtAVLLive = ((System.Windows.Controls.TextBox)(target));
            break;
            case 142:
            this.L_lblAVLLiveUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 143:
            this.L_lblAVLEccentricity = ((System.Windows.Controls.Label)(target));
            break;
            case 144:
            this.L_txtAVLEccentricity = ((System.Windows.Controls.TextBox)(target));
            break;
            case 145:
            this.L_lblAVLEccentricityUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 146:
            this.L_lblAVLVerticalDistance = ((System.Windows.Controls.Label)(target));
            break;
            case 147:
            this.L_txtAVLVerticalDistance = ((System.Windows.Controls.TextBox)(target));
            break;
            case 148:
            this.L_lblAVLVerticalDistanceUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 149:
            this.L_GRD_4 = ((System.Windows.Controls.Grid)(target));
            break;
            case 150:
            this.L_lblEquivFluidPressure = ((System.Windows.Controls.Label)(target));
            break;
            case 151:
            this.L_lblEquivFluidPressureEq = ((System.Windows.Controls.Label)(target));
            break;
            case 152:
            this.L_txtEquivFluidPressureLoad = ((System.Windows.Controls.TextBox)(target));
            break;
            case 153:
            this.L_lblEquivFluidPressureUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 154:
            this.L_lblEFPVerticalDistance = ((System.Windows.Controls.Label)(target));
            break;
            case 155:
            this.L_txtEFPVerticalDistance = ((System.Windows.Controls.TextBox)(target));
            break;
            case 156:
            this.L_lblEFPVerticalDistanceUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 157:
            this.S_SeismicNWind = ((System.Windows.Controls.TabItem)(target));
            
            #line 1676 "..\..\..\MasonryWall_v2.1.xaml"
            this.S_SeismicNWind.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_PreviewMouseLeftButtonUp_1);
            
            #line default
            #line hidden
            break;
            case 158:
            this.L_scroll6 = ((System.Windows.Controls.ScrollViewer)(target));
            break;
            case 159:
            this.LS_GRD_1 = ((System.Windows.Controls.Grid)(target));
            break;
            case 160:
            this.L_lblSiteClass = ((System.Windows.Controls.Label)(target));
            break;
            case 161:
            this.L_lblSiteClassEq = ((System.Windows.Controls.Label)(target));
            break;
            case 162:
            this.L_cmbSiteClass = ((System.Windows.Controls.ComboBox)(target));
            
            #line 1724 "..\..\..\MasonryWall_v2.1.xaml"
            this.L_cmbSiteClass.DropDownOpened += new System.EventHandler(this.L_cmbSiteClass_DropDownOpened);
            
            #line default
            #line hidden
            
            #line 1724 "..\..\..\MasonryWall_v2.1.xaml"
            this.L_cmbSiteClass.DropDownClosed += new System.EventHandler(this.L_cmbSiteClass_DropDownClosed);
            
            #line default
            #line hidden
            break;
            case 163:
            this.L_lblShortPeriodSpectral = ((System.Windows.Controls.Label)(target));
            break;
            case 164:
            this.L_lblShortPeriodSpectralEq = ((System.Windows.Controls.Label)(target));
            break;
            case 165:
            this.L_txtShortPeriodSpectral = ((System.Windows.Controls.TextBox)(target));
            break;
            case 166:
            this.L_lblShortPeriodSpectralUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 167:
            this.L_lblSeismicUseGroup = ((System.Windows.Controls.Label)(target));
            break;
            case 168:
            this.L_lblSeismicUseGroupEq = ((System.Windows.Controls.Label)(target));
            break;
            case 169:
            this.L_cmbSeismicUseGroup = ((System.Windows.Controls.ComboBox)(target));
            break;
            case 170:
            this.L_lblOneSecondSpectral = ((System.Windows.Controls.Label)(target));
            break;
            case 171:
            this.L_lblOneSecondSpectralEq = ((System.Windows.Controls.Label)(target));
            break;
            case 172:
            this.L_cmbOneSecondSpectral = ((System.Windows.Controls.ComboBox)(target));
            break;
            case 173:
            this.L_lblVeneerWeight = ((System.Windows.Controls.Label)(target));
            break;
            case 174:
            this.L_lblVeneerWeightEq = ((System.Windows.Controls.Label)(target));
            break;
            case 175:
            this.L_txtVeneerWeight = ((System.Windows.Controls.TextBox)(target));
            break;
            case 176:
            this.L_lblVeneerWeightUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 177:
            this.LS_GRD_2 = ((System.Windows.Controls.Grid)(target));
            break;
            case 178:
            this.L_lblParapetImpFactor = ((System.Windows.Controls.Label)(target));
            break;
            case 179:
            this.L_lblParapetImpFactorEq = ((System.Windows.Controls.Label)(target));
            break;
            case 180:
            this.L_txtParapetImpFactor = ((System.Windows.Controls.ComboBox)(target));
            break;
            case 181:
            this.L_lblParapetRoofHeightRatio = ((System.Windows.Controls.Label)(target));
            break;
            case 182:
            this.L_lblParapetRoofHeightRatioEq = ((System.Windows.Controls.Label)(target));
            break;
            case 183:
            this.L_txtParapetRoofHeightRatioFactor = ((System.Windows.Controls.TextBox)(target));
            break;
            case 184:
            this.L_lblParapetRoofHeightRatioUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 185:
            this.LS_GRD_3 = ((System.Windows.Controls.Grid)(target));
            break;
            case 186:
            this.L_lblNo = ((System.Windows.Controls.Label)(target));
            break;
            case 187:
            this.L_lblType = ((System.Windows.Controls.Label)(target));
            break;
            case 188:
            this.L_lblMagnitude = ((System.Windows.Controls.Label)(target));
            break;
            case 189:
            this.L_lblStart = ((System.Windows.Controls.Label)(target));
            break;
            case 190:
            this.L_lblEnd = ((System.Windows.Controls.Label)(target));
            break;
            case 191:
            this.L_lblWorH = ((System.Windows.Controls.Label)(target));
            break;
            case 192:
            this.L_lblPlfLb = ((System.Windows.Controls.Label)(target));
            break;
            case 193:
            this.L_lblStartFt = ((System.Windows.Controls.Label)(target));
            break;
            case 194:
            this.L_lblEndFt = ((System.Windows.Controls.Label)(target));
            break;
            case 195:
            this.L_lblOne = ((System.Windows.Controls.Label)(target));
            break;
            case 196:
            this.L_txtType1 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 197:
            this.L_txtMagnitude1 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 198:
            this.L_txtStart1 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 199:
            this.L_txtEnd1 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 200:
            this.L_lblTwo = ((System.Windows.Controls.Label)(target));
            break;
            case 201:
            this.L_txtType2 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 202:
            this.L_txtMagnitude2 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 203:
            this.L_txtStart2 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 204:
            this.L_txtEnd2 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 205:
            this.L_lblThree = ((System.Windows.Controls.Label)(target));
            break;
            case 206:
            this.L_txtType3 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 207:
            this.L_txtMagnitude3 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 208:
            this.L_txtStart3 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 209:
            this.L_txtEnd3 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 210:
            this.L_lblFour = ((System.Windows.Controls.Label)(target));
            break;
            case 211:
            this.L_txtType4 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 212:
            this.L_txtMagnitude4 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 213:
            this.L_txtStart4 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 214:
            this.L_txtEnd4 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 215:
            this.L_lblFive = ((System.Windows.Controls.Label)(target));
            break;
            case 216:
            this.L_txtType5 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 217:
            this.L_txtMagnitude5 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 218:
            this.L_txtStart5 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 219:
            this.L_txtEnd5 = ((System.Windows.Controls.TextBox)(target));
            break;
            case 220:
            this.M_Design = ((System.Windows.Controls.TabItem)(target));
            
            #line 2385 "..\..\..\MasonryWall_v2.1.xaml"
            this.M_Design.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_MouseLeftButtonUp);
            
            #line default
            #line hidden
            
            #line 2385 "..\..\..\MasonryWall_v2.1.xaml"
            this.M_Design.PreviewLostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(this.M_Design_PreviewLostKeyboardFocus);
            
            #line default
            #line hidden
            
            #line 2385 "..\..\..\MasonryWall_v2.1.xaml"
            this.M_Design.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_PreviewMouseLeftButtonUp_1);
            
            #line default
            #line hidden
            break;
            case 221:
            this.L_scroll7 = ((System.Windows.Controls.ScrollViewer)(target));
            break;
            case 222:
            this.DC_GRD_1 = ((System.Windows.Controls.Grid)(target));
            break;
            case 223:
            this.DC_GRP_DesignMethod = ((System.Windows.Controls.GroupBox)(target));
            break;
            case 224:
            this.DC_GRD_2 = ((System.Windows.Controls.Grid)(target));
            break;
            case 225:
            this.DC_optACIWorkingStress = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2445 "..\..\..\MasonryWall_v2.1.xaml"
            this.DC_optACIWorkingStress.Click += new System.Windows.RoutedEventHandler(this.d_opt_Click);
            
            #line default
            #line hidden
            break;
            case 226:
            this.DC_optIBCWorkingStress = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2454 "..\..\..\MasonryWall_v2.1.xaml"
            this.DC_optIBCWorkingStress.Click += new System.Windows.RoutedEventHandler(this.d_opt_Click);
            
            #line default
            #line hidden
            break;
            case 227:
            this.DC_optIBCUltimateStrength = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2465 "..\..\..\MasonryWall_v2.1.xaml"
            this.DC_optIBCUltimateStrength.Click += new System.Windows.RoutedEventHandler(this.d_opt_Click);
            
            #line default
            #line hidden
            break;
            case 228:
            this.G_chkUseMcr = ((System.Windows.Controls.CheckBox)(target));
            
            #line 2482 "..\..\..\MasonryWall_v2.1.xaml"
            this.G_chkUseMcr.Click += new System.Windows.RoutedEventHandler(this.d_opt_Click);
            
            #line default
            #line hidden
            break;
            case 229:
            this.DC_GRP_InforcedType = ((System.Windows.Controls.GroupBox)(target));
            break;
            case 230:
            this.DC_GRD_3 = ((System.Windows.Controls.Grid)(target));
            break;
            case 231:
            this.DC_optReinforcedWall = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2544 "..\..\..\MasonryWall_v2.1.xaml"
            this.DC_optReinforcedWall.Click += new System.Windows.RoutedEventHandler(this.d_opt_Click);
            
            #line default
            #line hidden
            break;
            case 232:
            this.DC_optUnreinforcedWall = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2553 "..\..\..\MasonryWall_v2.1.xaml"
            this.DC_optUnreinforcedWall.Click += new System.Windows.RoutedEventHandler(this.d_opt_Click);
            
            #line default
            #line hidden
            break;
            case 233:
            this.S_Masonry = ((System.Windows.Controls.TabItem)(target));
            
            #line 2569 "..\..\..\MasonryWall_v2.1.xaml"
            this.S_Masonry.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_PreviewMouseLeftButtonUp_1);
            
            #line default
            #line hidden
            break;
            case 234:
            this.L_scroll8 = ((System.Windows.Controls.ScrollViewer)(target));
            break;
            case 235:
            this.M_GRD_1 = ((System.Windows.Controls.Grid)(target));
            break;
            case 236:
            this.M_lblMasonryUnitStrength = ((System.Windows.Controls.Label)(target));
            break;
            case 237:
            this.M_lblMasonryUnitStrengthEq = ((System.Windows.Controls.Label)(target));
            break;
            case 238:
            this.M_txtMasonryUnitStrength = ((System.Windows.Controls.TextBox)(target));
            break;
            case 239:
            this.M_lblMasonryUnitStrengthUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 240:
            this.M_lblCompressiveStrength = ((System.Windows.Controls.Label)(target));
            break;
            case 241:
            this.M_lblCompressiveStrengthEq = ((System.Windows.Controls.Label)(target));
            break;
            case 242:
            this.M_txtCompressiveStrength = ((System.Windows.Controls.TextBox)(target));
            break;
            case 243:
            this.M_lblCompressiveStrengthUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 244:
            this.M_lblFlexuralStress = ((System.Windows.Controls.Label)(target));
            break;
            case 245:
            this.M_lblFlexuralStressEq = ((System.Windows.Controls.Label)(target));
            break;
            case 246:
            this.M_txtFlexuralStress = ((System.Windows.Controls.TextBox)(target));
            break;
            case 247:
            this.M_lblFlexuralStressUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 248:
            this.M_lblShearStress = ((System.Windows.Controls.Label)(target));
            break;
            case 249:
            this.M_lblShearStressEq = ((System.Windows.Controls.Label)(target));
            break;
            case 250:
            this.M_txtShearStress = ((System.Windows.Controls.TextBox)(target));
            break;
            case 251:
            this.M_lblShearStressUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 252:
            this.M_lblTension = ((System.Windows.Controls.Label)(target));
            break;
            case 253:
            this.M_txtTension = ((System.Windows.Controls.TextBox)(target));
            break;
            case 254:
            this.M_lblTensionUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 255:
            this.M_lblSolidGrout = ((System.Windows.Controls.Label)(target));
            break;
            case 256:
            this.M_txtSolidGrout = ((System.Windows.Controls.TextBox)(target));
            break;
            case 257:
            this.M_lblSolidGroutUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 258:
            this.M_lblElasticity = ((System.Windows.Controls.Label)(target));
            break;
            case 259:
            this.M_lblElasticityEq = ((System.Windows.Controls.Label)(target));
            break;
            case 260:
            this.M_txtElasticity = ((System.Windows.Controls.TextBox)(target));
            break;
            case 261:
            this.M_lblElasticityUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 262:
            this.M_lblModularRatio = ((System.Windows.Controls.Label)(target));
            break;
            case 263:
            this.M_lblModularRatioEq = ((System.Windows.Controls.Label)(target));
            break;
            case 264:
            this.M_txtModularRatio = ((System.Windows.Controls.TextBox)(target));
            break;
            case 265:
            this.M_lblModularRatioUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 266:
            this.M_GRD_2 = ((System.Windows.Controls.Grid)(target));
            break;
            case 267:
            this.M_GRP_SetProgram = ((System.Windows.Controls.GroupBox)(target));
            break;
            case 268:
            this.M_optAutoMode = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2825 "..\..\..\MasonryWall_v2.1.xaml"
            this.M_optAutoMode.Click += new System.Windows.RoutedEventHandler(this.MasonryProperties_Auto_Click);
            
            #line default
            #line hidden
            break;
            case 269:
            this.M_optEditMode = ((System.Windows.Controls.RadioButton)(target));
            
            #line 2839 "..\..\..\MasonryWall_v2.1.xaml"
            this.M_optEditMode.Click += new System.Windows.RoutedEventHandler(this.MasonryProperties_Manual_Click);
            
            #line default
            #line hidden
            break;
            case 270:
            this.M_GRD_3 = ((System.Windows.Controls.Grid)(target));
            break;
            case 271:
            this.M_GRP_MasonryProperties = ((System.Windows.Controls.GroupBox)(target));
            break;
            case 272:
            this.M_lblMasonryMaterial = ((System.Windows.Controls.Label)(target));
            break;
            case 273:
            this.M_cmbMasonryMaterial = ((System.Windows.Controls.ComboBox)(target));
            break;
            case 274:
            this.M_lblMortarType = ((System.Windows.Controls.Label)(target));
            break;
            case 275:
            this.M_cmbMortarType = ((System.Windows.Controls.ComboBox)(target));
            break;
            case 276:
            this.M_lblMortarMaterial = ((System.Windows.Controls.Label)(target));
            break;
            case 277:
            this.M_cmbMortarMaterial = ((System.Windows.Controls.ComboBox)(target));
            break;
            case 278:
            this.S_BlockProperties = ((System.Windows.Controls.TabItem)(target));
            
            #line 2900 "..\..\..\MasonryWall_v2.1.xaml"
            this.S_BlockProperties.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_PreviewMouseLeftButtonUp_1);
            
            #line default
            #line hidden
            break;
            case 279:
            this.L_scroll9 = ((System.Windows.Controls.ScrollViewer)(target));
            break;
            case 280:
            this.M_GRD_4 = ((System.Windows.Controls.Grid)(target));
            break;
            case 281:
            this.M_lblGroutedCellAndWebWidthSum = ((System.Windows.Controls.Label)(target));
            break;
            case 282:
            this.M_lblGroutedCellAndWebWidthSumEq = ((System.Windows.Controls.Label)(target));
            break;
            case 283:
            this.M_txtGroutedCellAndWebWidthSum = ((System.Windows.Controls.TextBox)(target));
            break;
            case 284:
            this.M_lblGroutedCellAndWebWidthSumUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 285:
            this.M_lblMasonryNominalLength = ((System.Windows.Controls.Label)(target));
            break;
            case 286:
            this.M_lblMasonryNominalLengthEq = ((System.Windows.Controls.Label)(target));
            break;
            case 287:
            this.M_txtMasonryNominalLength = ((System.Windows.Controls.TextBox)(target));
            break;
            case 288:
            this.M_lblMasonryNominalLengthUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 289:
            this.M_lblShellThickness = ((System.Windows.Controls.Label)(target));
            break;
            case 290:
            this.M_lblShellThicknessEq = ((System.Windows.Controls.Label)(target));
            break;
            case 291:
            this.M_txtShellThickness = ((System.Windows.Controls.TextBox)(target));
            break;
            case 292:
            this.M_lblShellThicknessUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 293:
            this.M_lblNominalAndActualThicknessDiff = ((System.Windows.Controls.Label)(target));
            break;
            case 294:
            this.M_lblNominalAndActualThicknessDiffEq = ((System.Windows.Controls.Label)(target));
            break;
            case 295:
            this.M_txtNominalAndActualThicknessDiff = ((System.Windows.Controls.TextBox)(target));
            break;
            case 296:
            this.M_lblNominalAndActualThicknessDiffUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 297:
            this.M_lblMaximumShellThickness = ((System.Windows.Controls.Label)(target));
            break;
            case 298:
            this.M_lblMaximumShellThicknessEq = ((System.Windows.Controls.Label)(target));
            break;
            case 299:
            this.M_txtMaximumShellThickness = ((System.Windows.Controls.TextBox)(target));
            break;
            case 300:
            this.M_GRD_5 = ((System.Windows.Controls.Grid)(target));
            break;
            case 301:
            this.M_lblBlockPlacement = ((System.Windows.Controls.Label)(target));
            break;
            case 302:
            this.M_cmbBlockPlacement = ((System.Windows.Controls.ComboBox)(target));
            break;
            case 303:
            this.S_Materials = ((System.Windows.Controls.TabItem)(target));
            
            #line 3316 "..\..\..\MasonryWall_v2.1.xaml"
            this.S_Materials.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_PreviewMouseLeftButtonUp_1);
            
            #line default
            #line hidden
            break;
            case 304:
            this.L_scroll10 = ((System.Windows.Controls.ScrollViewer)(target));
            break;
            case 305:
            this.Mat_GRD_1 = ((System.Windows.Controls.Grid)(target));
            break;
            case 306:
            this.Mat_lblSteelYieldStrength = ((System.Windows.Controls.Label)(target));
            break;
            case 307:
            this.Mat_lblSteelYieldStrengthEq = ((System.Windows.Controls.Label)(target));
            break;
            case 308:
            this.Mat_txtSteelYieldStrength = ((System.Windows.Controls.TextBox)(target));
            break;
            case 309:
            this.Mat_lblSteelYieldStrengthUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 310:
            this.Mat_lblSteelStress = ((System.Windows.Controls.Label)(target));
            break;
            case 311:
            this.Mat_lblSteelStressEq = ((System.Windows.Controls.Label)(target));
            break;
            case 312:
            this.Mat_txtSteelStress = ((System.Windows.Controls.TextBox)(target));
            break;
            case 313:
            this.Mat_lblSteelStressUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 314:
            this.Mat_lblElasticityModulus = ((System.Windows.Controls.Label)(target));
            break;
            case 315:
            this.Mat_lblElasticityModulusEq = ((System.Windows.Controls.Label)(target));
            break;
            case 316:
            this.Mat_txtElasticityModulus = ((System.Windows.Controls.TextBox)(target));
            break;
            case 317:
            this.Mat_lblElasticityModulusUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 318:
            this.Mat_GRD_2 = ((System.Windows.Controls.Grid)(target));
            break;
            case 319:
            this.Mat_lblMinSteelRatio = ((System.Windows.Controls.Label)(target));
            break;
            case 320:
            this.Mat_lblMinSteelRatioEq = ((System.Windows.Controls.Label)(target));
            break;
            case 321:
            this.Mat_txtMinSteelRatio = ((System.Windows.Controls.TextBox)(target));
            break;
            case 322:
            this.Mat_lblMinSteelRatioUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 323:
            this.M_Results = ((System.Windows.Controls.TabItem)(target));
            break;
            case 324:
            this.L_scroll11 = ((System.Windows.Controls.ScrollViewer)(target));
            break;
            case 325:
            this.S_GRP_OutputType = ((System.Windows.Controls.GroupBox)(target));
            break;
            case 326:
            
            #line 3575 "..\..\..\MasonryWall_v2.1.xaml"
            this.S_optMainWall = ((System.Windows.Controls.RadioButton)(target));
            
            #line default
            #line hidden
            break;
            case 327:
            
            #line 3596 "..\..\..\MasonryWall_v2.1.xaml"
            this.S_optParapet = ((System.Windows.Controls.RadioButton)(target));
            
            #line default
            #line hidden
            break;
            case 328:
            this.cboRebarDesign = ((System.Windows.Controls.ComboBox)(target));
            
            #line 3645 "..\..\..\MasonryWall_v2.1.xaml"
            this.cboRebarDesign.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cboRebarDesign_SelectionChanged);
            
            #line default
            #line hidden
            break;
            case 329:
            this.PrintJob = ((System.Windows.Controls.GroupBox)(target));
            break;
            case 330:
            this.Print = ((System.Windows.Controls.Button)(target));
            
            #line 3655 "..\..\..\MasonryWall_v2.1.xaml"
            this.Print.Click += new System.Windows.RoutedEventHandler(this.File_Print_Click);
            
            #line default
            #line hidden
            break;
            case 331:
            this.Print1 = ((System.Windows.Controls.Button)(target));
            
            #line 3669 "..\..\..\MasonryWall_v2.1.xaml"
            this.Print1.Click += new System.Windows.RoutedEventHandler(this.File_Printdlg_Click);
            
            #line default
            #line hidden
            break;
            case 332:
            this.PrintGraphics = ((System.Windows.Controls.Button)(target));
            
            #line 3683 "..\..\..\MasonryWall_v2.1.xaml"
            this.PrintGraphics.Click += new System.Windows.RoutedEventHandler(this.PrintGraphics_Click);
            
            #line default
            #line hidden
            break;
            case 333:
            this.DpReportPanel = ((System.Windows.Controls.DockPanel)(target));
            break;
            case 334:
            this.tabctrlResult = ((System.Windows.Controls.TabControl)(target));
            break;
            case 335:
            this.tlSummary = ((System.Windows.Controls.TabItem)(target));
            break;
            case 336:
            this.gd1 = ((System.Windows.Controls.Grid)(target));
            break;
            case 337:
            this.R1 = ((System.Windows.Controls.RowDefinition)(target));
            break;
            case 338:
            this.R2 = ((System.Windows.Controls.RowDefinition)(target));
            break;
            case 339:
            this.R3 = ((System.Windows.Controls.RowDefinition)(target));
            break;
            case 340:
            this.winFHSummDimension = ((System.Windows.Forms.Integration.WindowsFormsHost)(target));
            break;
            case 341:
            this.winFHSummAnalysis = ((System.Windows.Forms.Integration.WindowsFormsHost)(target));
            break;
            case 342:
            this.winFHSummDesign = ((System.Windows.Forms.Integration.WindowsFormsHost)(target));
            break;
            case 343:
            this.tlDLLL = ((System.Windows.Controls.TabItem)(target));
            break;
            case 344:
            this.cc_DLLL = ((MasonryWall.CustomControl.TabResultGrid)(target));
            break;
            case 345:
            this.tlDLLLWind = ((System.Windows.Controls.TabItem)(target));
            break;
            case 346:
            this.cc_DLLLWind = ((MasonryWall.CustomControl.TabResultGrid)(target));
            break;
            case 347:
            this.tlDLLLSeismic = ((System.Windows.Controls.TabItem)(target));
            break;
            case 348:
            this.cc_DLLLSeismic = ((MasonryWall.CustomControl.TabResultGrid)(target));
            break;
            case 349:
            this.tlDLWind = ((System.Windows.Controls.TabItem)(target));
            break;
            case 350:
            this.cc_DLWind = ((MasonryWall.CustomControl.TabResultGrid)(target));
            break;
            case 351:
            this.tlDLSeismic = ((System.Windows.Controls.TabItem)(target));
            break;
            case 352:
            this.cc_DLSeismic = ((MasonryWall.CustomControl.TabResultGrid)(target));
            break;
            case 353:
            this.tiPvsM = ((System.Windows.Controls.TabItem)(target));
            break;
            case 354:
            this.dp1 = ((System.Windows.Controls.DockPanel)(target));
            break;
            case 355:
            this.winOutput = ((System.Windows.Forms.Integration.WindowsFormsHost)(target));
            break;
            case 356:
            this.Graphicspanel_output = ((System.Windows.Forms.Panel)(target));
            
            #line 3895 "..\..\..\MasonryWall_v2.1.xaml"
            this.Graphicspanel_output.Paint += new System.Windows.Forms.PaintEventHandler(this.Graphicspanel_output_Paint);
            
            #line default
            #line hidden
            break;
            case 357:
            this.winOutputPrint = ((System.Windows.Forms.Integration.WindowsFormsHost)(target));
            break;
            case 358:
            this.lblAllowablePvsMCurve1 = ((System.Windows.Controls.Label)(target));
            break;
            case 359:
            this.lblNegMomentPvsM1 = ((System.Windows.Controls.Label)(target));
            break;
            case 360:
            this.lblAllowablePvsMCurve2 = ((System.Windows.Controls.Label)(target));
            break;
            case 361:
            this.lblNegMomentPvsM2 = ((System.Windows.Controls.Label)(target));
            break;
            case 362:
            this.lblWallHeight = ((System.Windows.Controls.Label)(target));
            break;
            case 363:
            this.lblWallThickness = ((System.Windows.Controls.Label)(target));
            break;
            case 364:
            this.lblDepthto = ((System.Windows.Controls.Label)(target));
            break;
            case 365:
            this.lblDesignWidth = ((System.Windows.Controls.Label)(target));
            break;
            case 366:
            this.lblMoment = ((System.Windows.Controls.Label)(target));
            break;
            case 367:
            this.lblAxialLoad = ((System.Windows.Controls.Label)(target));
            break;
            case 368:
            this.lblLoadComb = ((System.Windows.Controls.Label)(target));
            break;
            case 369:
            this.lblFurnishedAs = ((System.Windows.Controls.Label)(target));
            break;
            case 370:
            this.lblMinimumAs = ((System.Windows.Controls.Label)(target));
            break;
            case 371:
            this.lblWallHeightValue = ((System.Windows.Controls.Label)(target));
            break;
            case 372:
            this.lblWallThicknessValue = ((System.Windows.Controls.Label)(target));
            break;
            case 373:
            this.lblDepthtoValue = ((System.Windows.Controls.Label)(target));
            break;
            case 374:
            this.lblDesignWidthValue = ((System.Windows.Controls.Label)(target));
            break;
            case 375:
            this.lblMomentValue = ((System.Windows.Controls.Label)(target));
            break;
            case 376:
            this.lblAxialLoadValue = ((System.Windows.Controls.Label)(target));
            break;
            case 377:
            this.lblLoadCombValue = ((System.Windows.Controls.Label)(target));
            break;
            case 378:
            this.lblFurnishedAsValue = ((System.Windows.Controls.Label)(target));
            break;
            case 379:
            this.lblMinimumAsValue = ((System.Windows.Controls.Label)(target));
            break;
            case 380:
            this.lblWallHeightUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 381:
            this.lblWallThicknessUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 382:
            this.lblDepthtoUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 383:
            this.lblDesignWidthUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 384:
            this.lblMomentUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 385:
            this.lblAxialLoadUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 386:
            this.lblLoadCombUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 387:
            this.lblFurnishedAsUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 388:
            this.lblMinimumAsUnit = ((System.Windows.Controls.Label)(target));
            break;
            case 389:
            this.tiPlotGraph = ((System.Windows.Controls.TabItem)(target));
            break;
            case 390:
            this.dp2 = ((System.Windows.Controls.DockPanel)(target));
            break;
            case 391:
            this.winInputGraphics = ((System.Windows.Forms.Integration.WindowsFormsHost)(target));
            break;
            case 392:
            
            #line 4177 "..\..\..\MasonryWall_v2.1.xaml"
            this.PlotGrap_Input = ((System.Windows.Forms.Panel)(target));
            
            #line default
            #line hidden
            
            #line 4177 "..\..\..\MasonryWall_v2.1.xaml"
            this.PlotGrap_Input.Paint += new System.Windows.Forms.PaintEventHandler(this.PlotGrap_Input_Paint);
            
            #line default
            #line hidden
            break;
            case 393:
            this.winInputPrint = ((System.Windows.Forms.Integration.WindowsFormsHost)(target));
            break;
            case 394:
            this.Graphicspanel2 = ((System.Windows.Forms.Panel)(target));
            break;
            case 395:
            this.DpInputGraphic = ((System.Windows.Controls.DockPanel)(target));
            break;
            case 396:
            this.dp_input = ((System.Windows.Controls.DockPanel)(target));
            break;
            case 397:
            this.winInput = ((System.Windows.Forms.Integration.WindowsFormsHost)(target));
            break;
            case 398:
            
            #line 4438 "..\..\..\MasonryWall_v2.1.xaml"
            this.Graphicspanel_Input = ((System.Windows.Forms.Panel)(target));
            
            #line default
            #line hidden
            
            #line 4438 "..\..\..\MasonryWall_v2.1.xaml"
            this.Graphicspanel_Input.Paint += new System.Windows.Forms.PaintEventHandler(this.Graphicspanel_Paint);
            
            #line default
            #line hidden
            break;
            default:
            this._contentLoaded = true;
            break;
            }
        }
    }
}
