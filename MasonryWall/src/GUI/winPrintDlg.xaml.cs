/*
 * Fills a print dialog from the shared GlobalData state and writes the user's choices back to it.
 * On load, PrintDialogLoad builds the wall and parapet reinforcement lists, either from bar sizes
 * with design spacings (reinforced walls) or from grouted-cell spacings. It enables the
 * parapet-only reports only when a parapet height exists, and seeds each enabled check box from
 * GlobalData.Solve.PrintOption. OK stops during an unauthorized evaluation period or when no
 * report is checked; otherwise it stores the six options and both selected designs, then closes.
 * Cancel closes without writing anything.
 */
using System.Windows;
using System.Drawing.Printing;
using System.Windows.Controls;
using Microsoft.Win32;
using System;
using System.Runtime;
using System.Windows.Media;

namespace MasonryWall.GUI
{
    /// <summary>
    /// Interaction logic for winPrintDlg.xaml
    /// </summary>
    public partial class winPrintDlg : System.Windows.Window
    {
        private static bool[] Pr;

        public winPrintDlg()
        {
            InitializeComponent();
        }
        public virtual void Dispose()
        {
            if (!(this == null))
            {
                this.Close();
                GC.SuppressFinalize(this);
            }
        }

        #region "       Events"
        /// <summary>
        /// The lists are filled before the beta check, so a beta build still shows the choices but
        /// cannot confirm them.
        /// </summary>
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            PrintDialogLoad();
            if (GlobalData.BetaVersion == true)
            {
                this.btnOk.IsEnabled = false; // disable print routine for beta versions
            }
        }

        void PrintDialogLoad()
        {
            int i = 0;

            if (GlobalData.bReinfWall == true)
            {
                // DesignSpa is indexed by bar position i, with column 0 for the wall and column 1
                // for the parapet. A spacing of zero or less means that bar has no design and is
                // skipped, so combo positions need not match bar indices. Convert.ToInt32 rounds
                // the spacing before it is multiplied by Unit.Inc: for example, 16.4 becomes 16.
                for (i = 0; i < GlobalData.Bar.Length; i++)
                {
                    if (GlobalData.DesignSpa[i, 0] > 0.0f)
                    {
                        this.cboRebarDesignWall.Items.Add(GlobalData.Bar[i].Sz + " @" + 
                            (Convert.ToInt32(GlobalData.DesignSpa[i, 0]) * GlobalData.Unit.Inc).ToString() + 
                            GlobalData.Unit.IncStr + " o.c.");
                    }
                    if (GlobalData.DesignSpa[i, 1] > 0.0f)
                    {
                        this.cboRebarDesignParapet.Items.Add(GlobalData.Bar[i].Sz + " @" + 
                            (Convert.ToInt32(GlobalData.DesignSpa[i, 1]) * GlobalData.Unit.Inc).ToString() + 
                            GlobalData.Unit.IncStr + " o.c.");
                    }
                }
            }
            else
            {
                // Each URSpa entry yields one wall line. The parapet list gets the same line only
                // when a parapet height is set.
                for (i = 0; i < GlobalData.URSpa.Length; i++)
                {
                    this.cboRebarDesignWall.Items.Add("Grouted Cells @ " + GlobalData.URSpa[i] + " o.c.");
                    if (GlobalData.fParapetHt > 0.0f)
                    {
                        this.cboRebarDesignParapet.Items.Add("Grouted Cells @ " + GlobalData.URSpa[i] + " o.c.");
                    }
                }
            }
            // The first listed design is the default.
            this.cboRebarDesignWall.SelectedIndex = 0;
            // Parapet height alone decides whether reports 4 and 5 and the parapet combo are
            // usable. btnOk_Click later reads these enabled states to force the disabled options
            // to false.
            if (GlobalData.fParapetHt > 0.0f)
            {
                this.cboRebarDesignParapet.SelectedIndex = 0;
                this.chkReport4.IsEnabled = true;
                this.chkReport5.IsEnabled = true;
                this.cboRebarDesignParapet.IsEnabled = true;
                this.lblParapetReinforcing.IsEnabled = true;
            }
            else
            {
                this.chkReport4.IsEnabled = false;
                this.chkReport5.IsEnabled = false;
                this.cboRebarDesignParapet.IsEnabled = false;

                this.lblParapetReinforcing.IsEnabled = false;
            }

            // Only enabled boxes are loaded from the stored options. Disabled boxes keep the state
            // set in XAML.
            if (this.chkReport0.IsEnabled) { this.chkReport0.IsChecked = GlobalData.Solve.PrintOption[ 0]; }
            if (this.chkReport1.IsEnabled) { this.chkReport1.IsChecked = GlobalData.Solve.PrintOption[ 1]; }
            if (this.chkReport2.IsEnabled) { this.chkReport2.IsChecked = GlobalData.Solve.PrintOption[ 2]; }
            if (this.chkReport3.IsEnabled) { this.chkReport3.IsChecked = GlobalData.Solve.PrintOption[ 3]; }
            if (this.chkReport4.IsEnabled) { this.chkReport4.IsChecked = GlobalData.Solve.PrintOption[ 4]; }
            if (this.chkReport5.IsEnabled) { this.chkReport5.IsChecked = GlobalData.Solve.PrintOption[ 5]; }

            if (this.chkReport4.IsEnabled == false && this.chkReport5.IsEnabled == false)
            {
                // disable label

                Border b = (Border)(this.grpParapetReinforcing.Template.FindName("Header", this.grpParapetReinforcing));
                // The header text sits inside the group box's HeaderTemplate. It is reached by
                // finding the template's Header border, taking its ContentPresenter child, and
                // looking up the named TextBlock within that presenter.
                ContentPresenter c = (ContentPresenter)b.Child;
                DataTemplate d1 = this.grpParapetReinforcing.HeaderTemplate;
                TextBlock e = (TextBlock)d1.FindName("blkParapetReinforcing", c);
                e.Foreground = Brushes.Gray;
            }

        }
        private void btnOk_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This check comes first. Returning here leaves the dialog open and the stored options
            // unchanged.
            if (MWall.MWallDocument.m_bExecutingInEvalTimePeriodAndNotAuthorized == true)
            {
                MessageBox.Show("Printing is not available during evaluation period!", "MWall", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            else
            {
                // IsChecked is a nullable bool, so "!= true" counts an indeterminate box as
                // unchecked. A disabled box that is still checked counts as a selection here.
                if (this.chkReport0.IsChecked != true &&
                    this.chkReport1.IsChecked != true &&
                    this.chkReport2.IsChecked != true &&
                    this.chkReport3.IsChecked != true &&
                    this.chkReport4.IsChecked != true &&
                    this.chkReport5.IsChecked != true)
                {
                    MessageBox.Show("At least one printing option should be selected", "MWall", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    // A disabled box always stores false, whatever its check state, so parapet
                    // reports are never requested when there is no parapet.
                    if (this.chkReport0.IsEnabled)
                    {
                        GlobalData.Solve.PrintOption[ 0] = (bool)this.chkReport0.IsChecked;
                    }
                    else
                    {
                        GlobalData.Solve.PrintOption[ 0] = false;
                    }
                    if (this.chkReport1.IsEnabled)
                    {
                        GlobalData.Solve.PrintOption[ 1] = (bool)this.chkReport1.IsChecked;
                    }
                    else
                    {
                        GlobalData.Solve.PrintOption[ 1] = false;
                    }
                    if (this.chkReport2.IsEnabled)
                    {
                        GlobalData.Solve.PrintOption[ 2] = (bool)this.chkReport2.IsChecked;
                    }
                    else
                    {
                        GlobalData.Solve.PrintOption[ 2] = false;
                    }
                    if (this.chkReport3.IsEnabled)
                    {
                        GlobalData.Solve.PrintOption[ 3] = (bool)this.chkReport3.IsChecked;
                    }
                    else
                    {
                        GlobalData.Solve.PrintOption[ 3] = false;
                    }
                    if (this.chkReport4.IsEnabled)
                    {
                        GlobalData.Solve.PrintOption[ 4] = (bool)this.chkReport4.IsChecked;
                    }
                    else
                    {
                        GlobalData.Solve.PrintOption[ 4] = false;
                    }
                    if (this.chkReport5.IsEnabled)
                    {
                        GlobalData.Solve.PrintOption[ 5] = (bool)this.chkReport5.IsChecked;
                    }
                    else
                    {
                        GlobalData.Solve.PrintOption[ 5] = false;
                    }
                    // Selections are stored one-based, so the first combo entry becomes 1. When
                    // the parapet combo's selection was never set because there is no parapet,
                    // SelectedIndex is -1 and the stored value is 0.
                    GlobalData.Solve.RebarDesignWall = this.cboRebarDesignWall.SelectedIndex + 1;
                    GlobalData.Solve.RebarDesignParapet = this.cboRebarDesignParapet.SelectedIndex + 1;

                    this.Close();
                    Dispose();
                }
            }
        }
        /// <summary>
        /// Nothing is written back to GlobalData, so earlier print options survive a cancel.
        /// </summary>
        private void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
            Dispose();
        }

        private static bool bBeenHere = false;

        #endregion
    }
}
