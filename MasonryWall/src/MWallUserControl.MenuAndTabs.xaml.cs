/*
 * Drives the main menu tab strip of the masonry wall control: clicking, paging and switching tabs
 * shows or collapses submenu tabs, validates load combinations and runs the solver before the
 * Results tab opens. The control also saves the current default settings back to the defaults
 * file, opens help, and starts print jobs. Startup fills the shared GlobalData fields, loads
 * defaults, then attaches event handlers. Most handlers end by calling PaintGraphics so the
 * drawing follows the inputs. CurrentTabIndex records the last accepted menu tab, and the
 * selection handlers use it to jump back when leaving a tab is refused.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MasonryWall.MWall;
using VB = Microsoft.VisualBasic;
using MasonryWall.Results;
using System.Windows.Input;
using MasonryWall.GUI;
using System.Diagnostics;
using System.Linq;

namespace MasonryWall
{
    /// <summary>
    /// Interaction logic for MWallUserControl.xaml
    /// </summary>
    /// 

    public partial class MWallUserControl : System.Windows.Controls.UserControl
    {

        #region "TABING SYSTEM USER DEFINED CODES AND EVENT"
        /// <summary>
        /// Runs in the preview (tunnelling) phase of the mouse-up. It collapses the submenu tabs
        /// that belong to other main tabs before the bubbling TabItem_MouseLeftButtonUp toggles the
        /// submenu of the clicked tab.
        /// </summary>
        private void TabItem_PreviewMouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            // code to display main submenu
            DisplayTabItems(sender);
        }

        /// <summary>
        /// Toggles the submenu tabs under the clicked main tab. A second click on the same header
        /// hides them again, because DisplayMenuTabItem flips visibility rather than setting it.
        /// </summary>
        private void TabItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // code to display main submenu
            DisplayMenuTabItem(sender);



        }


        /// <summary>
        /// When focus leaves the Geometry tab, the document copies the field values in first, then
        /// rebuilds the masonry data from them, then formats it. Each step reads what the step
        /// before it produced, so the order has to stay as it is.
        /// </summary>
        private void M_Geometry_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            GlobalData._MWallDocument.UpdateFields();
            GlobalData._MWallDocument.UpdateMasonry();
            GlobalData._MWallDocument.SetMasonryFormat();
        }
        /// <summary>
        /// Runs the same three-step refresh as the Geometry handler, for focus leaving the Design
        /// tab.
        /// </summary>
        private void M_Design_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            GlobalData._MWallDocument.UpdateFields();
            GlobalData._MWallDocument.UpdateMasonry();
            GlobalData._MWallDocument.SetMasonryFormat();
        }

        /// <summary>
        /// Leaving the results view is handled here. For any tab other than M_Results, output
        /// graphics are turned off, and if the solve options were on, the input drawing panel is
        /// restored and shown. Main tabs ("M_" prefix) then collapse every "S_" submenu tab whose
        /// header differs from this tab's header. Each tab name needs at least two characters,
        /// because Substring(0, 2) throws on shorter names.
        /// </summary>
        private void DisplayTabItems(object sender)
        {
            TabItem Ts = (TabItem)sender;
            TabControl pr = (TabControl)Ts.Parent;

            // Only a tab other than Results brings back the input drawing. Selecting Results keeps
            // the output graphics that the solve produced.
            if (Ts.Name.ToString() != "M_Results")
            {
                toDisplayOutputGraphics = false;
                if (IsSetSolveOptionsEnabled)
                {
                    SetSolveOptionsEnabled(false);
                    // The graphics code draws into whatever panel refMainPanel points at, so the
                    // panel is switched back to the input panel before the repaint.
                    MWallDocument.refMainPanel = DrawingInputPanel;
                    PaintGraphics();
                    ShowInputGraphicsPanel(true);
                }
            }
            // Submenu tabs ("S_") never collapse their siblings, so moving between the sub-items
            // of one group leaves the group open.
            if (Ts.Name.ToString().Substring(0, 2) == "M_")
            {
                foreach (TabItem t in pr.Items)
                {

                    if (t.Header.ToString() != Ts.Header.ToString() && t.Name.ToString().Substring(0, 2) == "S_")
                    {
                        t.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
            }
            PaintGraphics();
            // Saved so that Menutab_SelectionChanged can return to this tab if a later tab change
            // is rejected.
            CurrentTabIndex = Menutab.SelectedIndex;
        }

        /// <summary>
        /// Toggles submenu tabs by their fixed position in Menutab: Geometry owns item 2, Loads
        /// owns items 4 and 5, Design owns items 7, 8 and 9. The state of the first item in a group
        /// decides the new state for the whole group. For example, if item 7 is visible, items 7, 8
        /// and 9 are all collapsed, even if 8 or 9 was already hidden. Reordering tabs in the XAML
        /// breaks these indices.
        /// </summary>
        private void DisplayMenuTabItem(object sender)
        {
            TabControl p = (System.Windows.Controls.TabControl)this.FindName("Menutab");




            System.Windows.Controls.TabItem _s = (TabItem)sender;
            // Headers are compared in lower case, so "Geometry" and "geometry" both match. Any
            // other header leaves every tab unchanged.
            if (_s.Header.ToString().ToLower() == "geometry")
            {
                TabItem t = (System.Windows.Controls.TabItem)p.Items[2];
                if (t.Visibility == System.Windows.Visibility.Visible)
                {
                    t.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    t.Visibility = System.Windows.Visibility.Visible;
                }

            }
            else if (_s.Header.ToString().ToLower() == "loads")
            {
                TabItem t1 = (System.Windows.Controls.TabItem)p.Items[4];
                TabItem t2 = (System.Windows.Controls.TabItem)p.Items[5];
                if (t1.Visibility == System.Windows.Visibility.Visible)
                {
                    t1.Visibility = System.Windows.Visibility.Collapsed;
                    t2.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    t1.Visibility = System.Windows.Visibility.Visible;
                    t2.Visibility = System.Windows.Visibility.Visible;
                }
            }
            else if (_s.Header.ToString().ToLower() == "design")
            {
                TabItem t3 = (TabItem)p.Items[7];
                TabItem t4 = (TabItem)p.Items[8];
                TabItem t5 = (TabItem)p.Items[9];
                if (t3.Visibility == Visibility.Visible)
                {
                    t3.Visibility = Visibility.Collapsed;
                    t4.Visibility = Visibility.Collapsed;
                    t5.Visibility = Visibility.Collapsed;
                }
                else
                {
                    t3.Visibility = Visibility.Visible;
                    t4.Visibility = Visibility.Visible;
                    t5.Visibility = Visibility.Visible;

                }
            }
            CurrentTabIndex = Menutab.SelectedIndex;
        }

       
        /// <summary>
        /// Click handler for the submenu tabs themselves. It leaves results mode by turning off the
        /// solve options when they are on, then redraws and records the tab index, but it does not
        /// collapse or toggle any group.
        /// </summary>
        private void TabItem_MouseLeftButtonUpForSubItems(object sender, MouseButtonEventArgs e)
        {
            if (IsSetSolveOptionsEnabled)
            {
                SetSolveOptionsEnabled(false);
            }
            PaintGraphics();
            CurrentTabIndex = Menutab.SelectedIndex;
        }
        #endregion
        #region handling event for tabs having submenu

        /// <summary>
        /// Each of the seismic load combo boxes below only asks for a redraw. The values themselves
        /// are read elsewhere when PaintGraphics or the solver runs.
        /// </summary>
        private void L_cmbOneSecondSpectral_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            PaintGraphics();
        }

        private void L_cmbSeismicUseGroup_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            PaintGraphics();
        }

        /// <summary>
        /// Any exception from the redraw triggered by this control is caught and dropped, so a bad
        /// intermediate entry does not interrupt the user.
        /// </summary>
        private void L_txtParapetImpFactor_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                PaintGraphics();
            }
            catch
            {
            }
        }


        /// <summary>
        /// Shared by both reinforcement layer options (BindEvent attaches it to W_optRLOneLayer and
        /// W_optRLTwoLayers). Only the first option is read: when it is not exactly true, which
        /// includes null, two layers are assumed.
        /// </summary>
        private void W_optRLOneLayer_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalData.optReinfLayers[0].IsChecked == true)
            {
                GlobalData.bTwoReinfLayers = false;
            }
            else
            {
                GlobalData.bTwoReinfLayers = true;
            }
            PaintGraphics();
        }

        /// <summary>
        /// Shared by the solid and partial grout options through their Checked events. Solid grout
        /// is set only when the second option, index 1, is checked. Unlike the layer handler, it
        /// does not repaint.
        /// </summary>
        private void GroutSpacing_Checked(object sender, RoutedEventArgs e)
        {
            if (GlobalData.optGroutSpacing[1].IsChecked == true)
            {
                GlobalData.bGroutSolid = true;
            }
            else
            {
                GlobalData.bGroutSolid = false;
            }
        }

        #endregion

        #region Set Default

        /// <summary>
        /// After the user confirms, rewrites the defaults file at DataPath. It reads the file's
        /// first 125 lines, then writes them back with the current settings block of 41 lines
        /// spliced into a slot chosen by UnitsType, so the file stays at 125 lines. Strings are
        /// wrapped in Chr(34) double quotes, booleans in Chr(35) '#' marks and upper-cased (e.g.
        /// #TRUE#), and numbers are written bare. Each reused line is re-wrapped in the style of
        /// its position, so the position-to-format table must match the layout the defaults reader
        /// expects.
        /// </summary>
        private void Set_Default_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult myResult;
            System.Int32 i;
            System.String[] sTemp;
            System.IO.StreamReader srRead;
            System.IO.StreamWriter swWrite;
            System.Int32 iCount;

            // The last argument makes Yes the default button. Any answer other than Yes leaves the
            // file untouched.
            myResult = MessageBox.Show("The " + VB.Strings.Chr(34) + "Default Data" + VB.Strings.Chr(34) + " is defined as the data fields that are filled in each time the program begins.\n(i.e. Grout Spacing, Fy, Fs, Es, etc.)\n\nDO YOU WISH TO SAVE CHANGES TO THE DEFAULT DATA?", "Default Data...", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Information, MessageBoxResult.Yes);
            if (myResult == MessageBoxResult.Yes)
            {
                // Exactly 125 lines are read. Every reused line is passed through
                // ReplaceInvalidData before it is stored.
                sTemp = new System.String[125];
                srRead = System.IO.File.OpenText(GlobalData._MWallDocument.DataPath);
                for (i = 0; i < sTemp.Length; i++)
                    sTemp[i] = System.Convert.ToString(ReplaceInvalidData(srRead.ReadLine()));
                i = 0;
                // The reader is closed before CreateText truncates the same path. Both handles
                // refer to the one file, so it must be fully read first.
                srRead.Close();

                //overwrite default data file, first with path name(defaults.MWDefaults)
                // overwrite according to unit type
                //then overwrite the other data on new file

                swWrite = System.IO.File.CreateText(GlobalData._MWallDocument.DataPath);
                switch (GlobalData.UnitsType)
                {

                    case 2:
                        for (i = 0; i <= 2; i++)
                        {
                            swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        }
                        i = 3;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 4;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 5;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 6;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 7;
                        for (i = 7; i <= 9; i++)
                            swWrite.WriteLine(sTemp[i]);
                        i = 10;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 11;
                        for (i = 11; i <= 15; i++)
                            swWrite.WriteLine(sTemp[i]);
                        for (i = 16; i <= 35; i++)
                            swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        for (i = 36; i <= 40; i++)
                            swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 41;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));


                        break;
                    case 3:
                        for (i = 0; i <= 2; i++)
                        {
                            swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        }
                        i = 3;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 4;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 5;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 6;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 7;
                        for (i = 7; i <= 9; i++)
                            swWrite.WriteLine(sTemp[i]);
                        i = 10;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 11;
                        for (i = 11; i <= 15; i++)
                            swWrite.WriteLine(sTemp[i]);
                        for (i = 16; i <= 35; i++)
                            swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        for (i = 36; i <= 40; i++)
                            swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 41;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));

                        i = 42;
                        for (i = 42; i <= 44; i++)
                            swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 45;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 46;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 47;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 48;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 49;
                        for (i = 49; i <= 51; i++)
                            swWrite.WriteLine(sTemp[i]);
                        i = 52;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 53;
                        for (i = 53; i <= 57; i++)
                            swWrite.WriteLine(sTemp[i]);
                        for (i = 58; i <= 77; i++)
                            swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        for (i = 78; i <= 82; i++)
                            swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 83;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));

                        break;
                    case 1:
                        // default case is US

                        break;
                }

                // Start of the 41-line block of current settings: 11 design and geometry values, 5
                // load combination flags, the standard-combinations text, 3 load fields, 16 load
                // text boxes (C_dbData 19 to 34), 4 option states and bP4Mcr. Adding or removing a
                // line here shifts every slot boundary used by the switches.
                swWrite.WriteLine(VB.Strings.Chr(34) + GlobalData.sDesign.ToString() + VB.Strings.Chr(34));
                swWrite.WriteLine(VB.Strings.Chr(34) + GlobalData.sMaterial.ToString() + VB.Strings.Chr(34));
                swWrite.WriteLine(VB.Strings.Chr(34) + GlobalData.sMortarMatl.ToString() + VB.Strings.Chr(34));
                swWrite.WriteLine(VB.Strings.Chr(35) + GlobalData.bRunningBond.ToString().ToUpper() + VB.Strings.Chr(35));
                swWrite.WriteLine(VB.Strings.Chr(34) + GlobalData.sMortarType.ToString() + VB.Strings.Chr(34));
                swWrite.WriteLine(VB.Strings.Chr(35) + GlobalData.bCantileverWall.ToString().ToUpper() + VB.Strings.Chr(35));
                swWrite.WriteLine(VB.Strings.Chr(34) + GlobalData.sSupportType.ToString() + VB.Strings.Chr(34));
                swWrite.WriteLine(GlobalData.iPercentFixed);
                swWrite.WriteLine(GlobalData.UnitsType);
                swWrite.WriteLine(GlobalData.fStressIncr);
                swWrite.WriteLine(VB.Strings.Chr(35) + GlobalData.bUserEdit.ToString().ToUpper() + VB.Strings.Chr(35));
                // as unit are not range checked before saved as default
                i = 0;
                //ASD Codes;
                i = 0;
                // Writes the five load combination flags, indices 0 to 4, in the same order as the
                // checkboxes.
                for (i = 0; i <= 4; i++)
                    swWrite.WriteLine(GlobalData.iLoadComb[i]);
                swWrite.WriteLine(VB.Strings.Chr(34) + GlobalData.sUseSTDcombs.ToString().ToUpper() + VB.Strings.Chr(34));

                //LOAD VALUE Cntrls
                // as loads are not range checked before saved as default
                swWrite.WriteLine(VB.Strings.Chr(34) + GlobalData.cboSiteClass.Text + VB.Strings.Chr(34));
                swWrite.WriteLine(VB.Strings.Chr(34) + GlobalData.C_dbData[GlobalData.WALL_WIDTH].Text + VB.Strings.Chr(34));
                swWrite.WriteLine(VB.Strings.Chr(34) + GlobalData.C_dbData[GlobalData.Ss].Text + VB.Strings.Chr(34));
                // Text boxes 19 to 34 inclusive, 16 values, are saved as raw quoted text without
                // parsing.
                for (i = 19; i <= 34; i++)
                    swWrite.WriteLine(VB.Strings.Chr(34) + GlobalData.C_dbData[i].Text + VB.Strings.Chr(34));
                //mWall Design Options,  Part 2
                for (i = 0; i <= 1; i++)
                {
                    swWrite.WriteLine(VB.Strings.Chr(35) + GlobalData.optGroutSpacing[i].IsChecked.ToString().ToUpper() + VB.Strings.Chr(35));
                    swWrite.WriteLine(VB.Strings.Chr(35) + GlobalData.optReinfLayers[i].IsChecked.ToString().ToUpper() + VB.Strings.Chr(35));
                }
                swWrite.WriteLine(VB.Strings.Chr(35) + GlobalData.bP4Mcr.ToString().ToUpper() + VB.Strings.Chr(35));


                // Old lines written after the new settings, which completes the 125 lines. A
                // UnitsType other than 1, 2 or 3 matches no case in either switch, so the file
                // then holds only the 41 new lines.
                switch (GlobalData.UnitsType)
                {
                    case 1:
                        // default case is US

                        for (i = 41; i <= 44; i++)
                            swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 45;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 46;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 47;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 48;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 49;
                        for (i = 49; i <= 51; i++)
                            swWrite.WriteLine(sTemp[i]);
                        i = 52;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 53;
                        for (i = 53; i <= 57; i++)
                            swWrite.WriteLine(sTemp[i]);
                        for (i = 58; i <= 77; i++)
                            swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        for (i = 78; i <= 82; i++)
                            swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        for (i = 83; i <= 86; i++)
                            swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 87;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 88;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 89;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 90;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 91;
                        for (i = 91; i <= 93; i++)
                            swWrite.WriteLine(sTemp[i]);
                        i = 94;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 95;
                        for (i = 95; i <= 99; i++)
                            swWrite.WriteLine(sTemp[i]);
                        for (i = 100; i <= 119; i++)
                            swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        for (i = 120; i <= 124; i++)
                            swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));

                        break;
                    case 2:
                        for (i = 83; i <= 86; i++)
                            swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 87;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 88;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 89;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 90;
                        swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        i = 91;
                        for (i = 91; i <= 93; i++)
                            swWrite.WriteLine(sTemp[i]);
                        i = 94;
                        swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));
                        i = 95;
                        for (i = 95; i <= 99; i++)
                            swWrite.WriteLine(sTemp[i]);
                        for (i = 100; i <= 119; i++)
                            swWrite.WriteLine(VB.Strings.Chr(34) + sTemp[i].ToString() + VB.Strings.Chr(34));
                        for (i = 120; i <= 124; i++)
                            swWrite.WriteLine(VB.Strings.Chr(35) + sTemp[i].ToString().ToUpper() + VB.Strings.Chr(35));

                        break;
                    case 3:
                        //nothing new beyound !2
                        break;
                }
                // Closing the writer flushes the buffered lines to disk. If an exception is thrown
                // before this line, the writer is never closed.
                swWrite.Close();

            }
        }
        #endregion

        #region "Help"
        /// <summary>
        /// Looks for the help PDF in the application's startup folder. UseShellExecute makes the
        /// operating system open the file with its registered viewer rather than running it as a
        /// program.
        /// </summary>
        private void Button_Help_Click(object sender, RoutedEventArgs e)
        {
            string path = System.Windows.Forms.Application.StartupPath + "\\MasonryWall.pdf";

            if (System.IO.File.Exists(path))
            {
                var info = new ProcessStartInfo();
                info.FileName = path;
                info.UseShellExecute = true;
                Process.Start(info);
            }
            else
            {
                MessageBox.Show("The help file doesn't exist.", "MasonryWall", MessageBoxButton.OK, MessageBoxImage.Stop);
               
            }

        }
        #endregion

        #region "Printsetup  and Print"
        //Event handler for the Printsetup...', dialog box;
        private void File_Printdlg_Click(object sender, RoutedEventArgs e)
        {
            // The print setup window is owned by the main window, so it stays in front of it while
            // ShowDialog blocks.
            winPrintDlg win_dlg= new winPrintDlg();
            win_dlg.Owner = Application.Current.MainWindow;
            try
            {
                win_dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                // A failure inside the dialog is reported without ending the program. The window
                // is still disposed afterwards.
                GlobalData._ExceptionHandler.Message(ex, true);
            }
            win_dlg.Dispose();
            win_dlg = null;
        }

      //Event handler for the 'Print' dialog box;
        private void File_Print_Click(object sender, RoutedEventArgs e)
        {

            try
            {
               

                // set RebarDesign = 1 as some error occurs if one of that value 0
                if (GlobalData.Solve.RebarDesignWall == 0)
                {
                    // Both rebar design selectors are raised from 0 to 1 before printing, so the
                    // printer always gets a non-zero design choice.
                    GlobalData.Solve.RebarDesignWall = 1;
                }
                if (GlobalData.Solve.RebarDesignParapet == 0)
                {
                    GlobalData.Solve.RebarDesignParapet = 1;
                }

                // print visible button object or control disbale the print one at 1 and enable when exe ends; begin
                (sender as Button).IsEnabled = false;
                // print_diagram is true only while the input and output graphics are rendered for
                // the disk destination, and the catch clears it again on failure. The button stays
                // disabled for the whole print, which stops a second click from starting another
                // job.
                print_diagram = true;
                PrintInputOutputGraphics(GlobalData.PrintDestination.DISK);
                print_diagram = false;


                // PrintOption and RebarDesignWall are passed by reference, so PrintResults can
                // change the shared solve settings.
                MWPrint.Instance.PrintResults(ref GlobalData.Solve.PrintOption, ref GlobalData.Solve.RebarDesignWall, GlobalData.Solve.RebarDesignParapet, GlobalData.bReinfWall, true);
                // print visible button object or control disbale the print one at 1 and enable when exe ends; end;
                (sender as Button).IsEnabled = true;

               
            }
            catch (Exception ex)
            {
                // Restores the flag and the button that the try block changed, then reports the
                // error without exiting.
                print_diagram = false;
                (sender as Button).IsEnabled = true;
                GlobalData._ExceptionHandler.Message(ex, true);
            }

        }
        #endregion

        #region "Creation, Initialization"

        //Event handler for Form Loading
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Startup order matters here. The shared singletons go into GlobalData first, because
            // the later calls read them. Combo and option defaults load before df.LoadDefault, so
            // the defaults file can override them. The edited flags are cleared after loading, so
            // loaded values do not count as user edits. BindEvent runs last, so none of the values
            // set during startup fire its handlers.
            try
            {

                GlobalData._MWallDocument = MWallDocument.Instance;

                GlobalData._MWallUserControl = this;
                GlobalData.Unit = new Unitinfo();
                GlobalData._Validation = new MWall.Validation();
                GlobalData._ExceptionHandler = MasonryWall.ExceptionHandler.ExceptionHandler.Instance;
                GlobalData._HardLock = HardLock.Instance;

                // objects Creation
                MWallDocument.refMainPanel.Height = 500;
                // Sizes whatever panel refMainPanel points at when loading begins. It is switched
                // to DrawingInputPanel further down.
                MWallDocument.refMainPanel.Width = 1000;
               
                toDisplayOutputGraphics = false;
                _MWallGraphics = MWallGraphics.Instance;
                m_MWallDocument = MWallDocument.Instance;
                isFirstTime = true;

                printDoc = new System.Drawing.Printing.PrintDocument();

                // Startup Defaults
                mwStartupDefaults df = mwStartupDefaults.Instance;

                // Every field starts as unedited, so the first real change is the only thing that
                // can mark the document dirty.
                for (int i = 0; i < GlobalData.FieldsEdited.Length; i++)
                {
                    GlobalData.FieldsEdited[i] = false;
                }
               
                BindControl();
                // BindControl runs before this line, so the global events object is created after
                // the controls are bound.
                GlobalData._GlobalEvents = new MWall.GlobalEvents();  // initialize once
             


                LoadDefaultComboValue();
                LoadDefaultOptionButtonValues();
                // Applied after the built-in combo and option values, so values from the defaults
                // file win wherever both set a field.
                df.LoadDefault();

                // A document given at startup (for example by opening a saved file) is loaded only
                // when its path is not empty, and it overrides the defaults.
                if (MWallDocument.m_StartUpDoc.Length > 0)
                {
                    OpenByDoubleClick(MWallDocument.m_StartUpDoc);
                }
              
                // initialize the option for printing only the selected output to [TRUE]
                GlobalData.Solve.PrintOption[0] = true;
                // All six print options start selected, so a first print includes every output
                // section.
                GlobalData.Solve.PrintOption[1] = true;
                GlobalData.Solve.PrintOption[2] = true;
                GlobalData.Solve.PrintOption[3] = true;
                GlobalData.Solve.PrintOption[4] = true;
                GlobalData.Solve.PrintOption[5] = true;


                GlobalData._MWallDocument.FormatTextControl();
                // Cleared after FormatTextControl, so the formatting done at startup does not
                // count as an edit.
                GlobalData.FieldEdited = false;
                GlobalData.FileEdited = false;

              
                M_File.Focus();

                GlobalData._MWallDocument.LoadCombinations();
                SetDesignValues();
                SetGeometryValues();
                // PaintGraphics draws only while drawGraphics is true. The solve paths below turn
                // it off during analysis and turn it back on afterwards.
                drawGraphics = true; // enable call from _MWallgraphics
                PaintGraphics();
                // From here on, drawing goes to the input panel, which matches
                // ShowInputGraphicsPanel(true) below.
                MWallDocument.refMainPanel = DrawingInputPanel;
                

                MWallDocument.windowhostloaded = true;
                // BindEvent adds handlers with +=, so it must run only once. A second call would
                // attach each handler twice.
                BindEvent();
                PaintGraphics();
                ShowInputGraphicsPanel(true);
               
            }
            catch (Exception ex)
            {
                // Any failure during startup is shown, and then the whole process exits with code
                // 0.
                GlobalData._ExceptionHandler.Message(ex, false);
                System.Environment.Exit(0);
            }




        }
#endregion
        #region event


        void BindEvent()
        {

            // The result tab control reloads its results whenever its selected tab changes.
            GlobalData.tabctrlResult.SelectionChanged += new SelectionChangedEventHandler(tabctrlResult_SelectionChanged);

            // design optiion
            S_optMainWall.Checked  += new RoutedEventHandler(S_Wall_Checked);

            // The main wall and parapet options share S_Wall_Checked, so the handler must work out
            // which one fired.
            S_optParapet.Checked += new RoutedEventHandler(S_Wall_Checked);

            DC_optACIWorkingStress.Checked += new RoutedEventHandler(DC_optACIWorkingStress_Checked);
            DC_optIBCWorkingStress.Checked += new RoutedEventHandler(DC_optIBCWorkingStress_Checked);
            DC_optIBCUltimateStrength.Checked += new RoutedEventHandler(DC_optIBCUltimateStrength_Checked);
           
            

            // control for graphics;
            W_optGSSolid.Checked += new RoutedEventHandler(GroutSpacing_Checked);

            // control for graphics;
            W_optGSPartial.Checked += new RoutedEventHandler(GroutSpacing_Checked);

            // control for graphics;
            W_optRLOneLayer.Click += new RoutedEventHandler(W_optRLOneLayer_Click);

            // control for graphics;
            W_optRLTwoLayers.Click += new RoutedEventHandler(W_optRLOneLayer_Click);

            // control for graphics;
            M_cmbMasonryMaterial.SelectionChanged += new SelectionChangedEventHandler(M_cmbMasonryMaterial_SelectionChanged);

            // control for graphics;
            M_cmbMortarMaterial.SelectionChanged += new SelectionChangedEventHandler(M_cmbMortarMaterial_SelectionChanged);

            // control for graphics;
            M_cmbMortarType.SelectionChanged += new SelectionChangedEventHandler(M_cmbMortarType_SelectionChanged);

            // control for graphics;
            M_cmbBlockPlacement.SelectionChanged += new SelectionChangedEventHandler(M_cmbBlockPlacement_SelectionChanged);

            // graphics control; '''''''''control for graphics;
            L_cmbSiteClass.SelectionChanged += new SelectionChangedEventHandler(L_cmbSiteClass_SelectionChanged);

            // graphics control; '''''''''control for graphics;
            L_txtParapetImpFactor.SelectionChanged += new SelectionChangedEventHandler(L_txtParapetImpFactor_SelectionChanged);

            // graphics control;  '''''''''control for graphics;
            L_cmbOneSecondSpectral.SelectionChanged += new SelectionChangedEventHandler(L_cmbOneSecondSpectral_SelectionChanged);

            // graphics control;  '''''''''control for graphics;
            L_cmbSeismicUseGroup.SelectionChanged += new SelectionChangedEventHandler(L_cmbSeismicUseGroup_SelectionChanged);

        }


        #endregion
        #region "Result Grid TabControl Changed Event Handler"
       
        /// <summary>
        /// Clears isDone before fetching the results named by the newly selected result tab. The
        /// tab's Name is the key that GetSolveResult uses.
        /// </summary>
        private void tabctrlResult_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {


            TabControl ts = (TabControl)sender;
            TabItem tm = (TabItem)(ts.SelectedItem);

            isDone = false;

            GetSolveResult(tm.Name.ToString());
        }
        #endregion
        #region "Main menu selection event"
        //load Tab Item
        private void Menutab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {


            // SelectionChanged is a routed event, so combo boxes and other selectors inside the
            // tabs also raise it here. Only events that come from a TabControl are handled.
            if (e.OriginalSource.GetType().FullName == "System.Windows.Controls.TabControl")
            {

                TabControl pr = (System.Windows.Controls.TabControl)sender;
                TabItem t = (System.Windows.Controls.TabItem)(pr.SelectedItem);

                // RemovedItems holds the tab being left. With nothing removed, for example on the
                // first selection, no check and no solve run.
                if (e.RemovedItems.Count > 0)
                {
                    // Tab Item being removed is Loads here;
                    if (((System.Windows.Controls.TabItem)e.RemovedItems[0]).Header.ToString() == "Loads")
                    {
                        // Leaving Loads requires at least one of the five load combinations.
                        // Without one, a message appears, the tab at CurrentTabIndex is selected
                        // again, and the method returns before any solve.
                        drawGraphics = false;
                        IsbReinfWall();

                        // Check to see that one combination has been selected.
                        int i;
                        bool bComboSelected = false;
                        for (i = 0; i <= 4; i++)
                        {
                            if (GlobalData.chkLoadComb[i].IsChecked == true)
                            {
                                bComboSelected = true;
                                break;
                            }
                        }

                        if (!bComboSelected)
                        {
                            GlobalData.msg = "Sorry, at least one load combination must be selected.";
                            MessageBox.Show(GlobalData.msg, "Load Combination Error", MessageBoxButton.OK);
                            ((System.Windows.Controls.TabItem)pr.Items[CurrentTabIndex]).Focus();
                            ((System.Windows.Controls.TabItem)pr.Items[CurrentTabIndex]).IsSelected = true;
                            return;
                        }
                        else
                        {
                            int j;
                            for (j = 1; j <= 5; j++)
                            {
                                // Copies each checkbox into iLoadComb, shifted by one index.
                                // Convert.ToInt32 turns true into 1 and false or null into 0.
                                GlobalData.iLoadComb[j-1] = System.Convert.ToInt32(GlobalData.chkLoadComb[j - 1].IsChecked);
                            }


                            // Validate the Stress Increase Factor.
                            if (GlobalData.chkStressIncr.IsChecked == true)
                            {
                                // With the stress increase box checked, stresses may rise by a
                                // third (4/3 ≈ 1.333). Otherwise the factor is 1 and there is no
                                // increase.
                                GlobalData.fStressIncr = (4F / 3F);
                            }
                            else
                            {
                                GlobalData.fStressIncr = 1;
                            }
                        }

                    }
                    // Entering Results always runs a fresh solve with the current reinforcement
                    // setting, whether or not the user came from Loads.
                    if (t.Name.ToString() == "M_Results")
                    {
                        // Service refreshes the component when the analysis is being made again for different design
                        drawGraphics = false;
                        IsbReinfWall();

                        Solve.Instance.MainSolve(GlobalData.bReinfWall);
                        // On success, every submenu tab is collapsed, the solve options are
                        // enabled, the first rebar design is picked, and the first result tab is
                        // loaded and selected. If the solve fails, selection returns to
                        // CurrentTabIndex and the input graphics stay visible.
                        if (GlobalData.Solved)
                        {
                            foreach (TabItem item in pr.Items)
                            {
                                if (item.Name.ToString().Substring(0, 2) == "S_")
                                {
                                    item.Visibility = System.Windows.Visibility.Collapsed;
                                }
                            }
                            SetSolveOptionsEnabled(true);

                            if (cboRebarDesign.Items.Count > 0)
                            {
                                cboRebarDesign.SelectedIndex = 0;
                            }
                            GetSolveResult(((System.Windows.Controls.TabItem)GlobalData.tabctrlResult.Items[0]).Name.ToString());
                            ShowInputGraphicsPanel(false);
                            GlobalData.tabctrlResult.SelectedIndex = 0;
                        }
                        else
                        {

                            ((System.Windows.Controls.TabItem)pr.Items[CurrentTabIndex]).Focus();
                            ((System.Windows.Controls.TabItem)pr.Items[CurrentTabIndex]).IsSelected = true;
                            ShowInputGraphicsPanel(true);
                        }

                        // Drawing was off during the solve. It is redrawn once here and then
                        // turned back on.
                        PaintGraphics();
                        drawGraphics = true;
                    }

                }
            }
        }
        #endregion

        #region "Keyboard event"
        /// <summary>
        /// PageDown (Key.Next) and PageUp (Key.Prior) step through the main tabs. Other keys are
        /// left to the TabControl. PageDown on the last tab or PageUp on the first does nothing.
        /// </summary>
        private void Menutab_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            int direction = 0;
            int no_of_visible_tab=0;
            TabControl t = (System.Windows.Controls.TabControl)sender;
            foreach( TabItem  tc in t.Items )
            {
                if (tc.Visibility==System.Windows.Visibility.Visible)
                {
                    no_of_visible_tab=no_of_visible_tab+1;
                }
            }
            // only main menu tab is handled here;
            if (e.Key == Key.Next)
            {
                if (t.SelectedIndex < t.Items.Count - 1)
                {
                    direction = 1;
                }
                else
                {
                    return;
                }
            }
            else if (e.Key == Key.Prior && t.SelectedIndex > 0)
            {
                direction = -1;
            }
            else
            {
                return;
            }


            // Stepping onto Results runs the solve first. If the solve fails, e.Handled is set and
            // the selection stays where it was.
            if (((System.Windows.Controls.TabItem)t.Items[t.SelectedIndex + direction]).Name.ToString() == "M_Results")
            {

                // Service refreshes the component when the analysis is being made again for different design
                drawGraphics = false;
                IsbReinfWall();

                Solve.Instance.MainSolve(GlobalData.bReinfWall);
                if (GlobalData.Solved)
                {
                    t.SelectedItem = (System.Windows.Controls.TabItem)t.Items[t.SelectedIndex + direction];
                    // Each assignment moves SelectedIndex, so the next index is one further along.
                    // For example, from tab 1 with tab 2 collapsed, PageDown selects 2 and then 3.
                    // Setting SelectedItem also raises Menutab_SelectionChanged, so its checks for
                    // leaving Loads and entering Results run as well.
                    while (((System.Windows.Controls.TabItem)t.SelectedItem).Visibility == System.Windows.Visibility.Collapsed)
                    {
                        t.SelectedItem = (System.Windows.Controls.TabItem)t.Items[t.SelectedIndex + direction];
                    }
                    
                }
                else
                {
                    e.Handled = true;
                    PaintGraphics();
                    drawGraphics = true;
                    return;
                }
                PaintGraphics();
                drawGraphics = true;

            }
            else
            {
                // For tabs other than Results, steps the same way and skips collapsed tabs without
                // solving.
                t.SelectedItem = (System.Windows.Controls.TabItem)t.Items[t.SelectedIndex + direction];
                while (((System.Windows.Controls.TabItem)t.SelectedItem).Visibility == System.Windows.Visibility.Collapsed)
                {
                    t.SelectedItem = (System.Windows.Controls.TabItem)t.Items[t.SelectedIndex + direction];
                }

            }


            // Applies the same visibility rules as a mouse click. DisplayMenuTabItem toggles the
            // group under the new tab, so paging onto Geometry, Loads or Design opens or closes
            // its submenu.
            DisplayTabItems(t.SelectedItem);
            DisplayMenuTabItem(t.SelectedItem);
            CurrentTabIndex = t.SelectedIndex;
            


        }
        void Menutab_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
           
        }
        #endregion
    }


}
