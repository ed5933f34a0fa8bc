/*
 * A dialog for picking one of three unit systems. On load, the option matching
 * GlobalData.UnitsType is checked. OK asks for confirmation and stores the chosen system. If the
 * system changed, the document's data is cleared and its fields, limits, unit system, formats and
 * defaults are reloaded. OK, Cancel and Escape all close the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MasonryWall.GUI
{
    public partial class winUnits : System.Windows.Window
    {
        public winUnits()
        {
            InitializeComponent();

            // Wiring KeyUp lets Escape close the dialog the same way as Cancel.
            this.KeyUp += new KeyEventHandler(Window_KeyUp);
            optUnit1.Content = "U.S Standard    (pounds and feet)"; 
            optUnit2.Content = "S.I. Metric    (newtons and meters)"; 
            optUnit3.Content = "MKS Metric    (kilograms and meters)"; 
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            int _unitsType = 0;
            System.Windows.MessageBoxResult result = MessageBox.Show("Current data will be lost if not saved. Continue?", "Verify New Unit System...", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            if (result == MessageBoxResult.Yes)
            {
                // The previous system is kept so the document is reset only when the choice
                // actually differs.
                _unitsType = GlobalData.UnitsType;

                if (optUnit1.IsChecked == true)
                {
                    GlobalData.UnitsType = GlobalData.English;
                }
                else if (optUnit2.IsChecked == true)
                {
                    GlobalData.UnitsType = GlobalData.MetricSI;
                }
                else
                {
                    // Any state other than the first two options checked selects MKS, including
                    // the case where no option is checked at all.
                    GlobalData.UnitsType = GlobalData.MetricMKS;
                }

                if (GlobalData.UnitsType != _unitsType)
                {
                    GlobalData.FileEdited = true;
                    // The unit change marks the file as edited and discards any earlier solution.
                    GlobalData.Solved = false;
                    try
                    {
                        // A failure in any of these steps is reported, and the steps after it are
                        // skipped.
                        GlobalData._MWallDocument.ClearData();
                        GlobalData._MWallDocument.UpdateFields();
                        GlobalData._MWallDocument.LoadDefaultMinMaxValues();
                        GlobalData._MWallDocument.LoadUnitSystem();
                        GlobalData._MWallDocument.LoadDecimalFormats();
                        GlobalData._MWallDocument.LoadDefaultValues();
                    }
                    catch (Exception objException)
                    {
                        GlobalData._ExceptionHandler.Message(objException, true);
                    }
                }
            }

            // The dialog closes whether the user answered Yes or No.
            Close();
            Dispose();
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
            Dispose();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // There is no default case, so an unrecognised value leaves every option unchecked,
            // and OK would then store MKS.
            switch (GlobalData.UnitsType)
            {
                case GlobalData.English:
                    optUnit1.IsChecked = true;
                    break;
                case GlobalData.MetricSI:
                    optUnit2.IsChecked = true;
                    break;
                case GlobalData.MetricMKS:
                    optUnit3.IsChecked = true;
                    break;
            }
        }
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Escape)
                {
                    Close();
                    Dispose();
                }
            }
            catch (Exception ex)
            {
                GlobalData._ExceptionHandler.Message(ex, true);
            }
        }

        public virtual void Dispose()
        {
            // Dispose closes the window and suppresses finalization.
            if (!(this == null))
            {
                Close();
                GC.SuppressFinalize(this);
            }
        }
    }
}
