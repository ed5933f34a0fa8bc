/*
 * Main window that loads the MWallUserControl markup at run time into SESTab1 and asks for
 * confirmation before the program closes.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace MasonryWall
{
    public partial class frmMain : Window
    {
        public frmMain()
        {
            try
            {
                InitializeComponent();
                // Application here means System.Windows.Application, since the Windows Forms alias
                // applies only inside GlobalData.cs; the relative Uri resolves against this
                // assembly's resources.
                SESTab1.Content = Application.LoadComponent(new Uri("MWallUserControl.xaml", UriKind.Relative));
            }
            catch (Exception ex)
            {
                // A load failure is only reported, so the window still opens, possibly without the
                // tab content.
                MessageBox.Show("Error : \nException Information:Message: " + ex.Message);
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to exit M-Wall?", "Exit Program...", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            if (result == MessageBoxResult.Yes)
            {
                // Requires GlobalData._ExceptionHandler to be set, otherwise this throws.
                GlobalData._ExceptionHandler.Dispose();
                GC.SuppressFinalize(this);
                return;
            }
            // Reached only on No; setting Cancel keeps the window open, while the Yes path returns
            // with Cancel still false and lets the close go ahead.
            e.Cancel = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
