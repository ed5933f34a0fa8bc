/*
 * Dialog for editing three general job values kept in GlobalData.GeneralData: job ID at index 0,
 * description at 1 and designer at 2. Window_Loaded copies the stored values into the text boxes
 * and focuses the job ID box. OK writes the trimmed texts back to the same indexes and closes.
 * Cancel or Escape close without saving.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using MasonryWall.ExceptionHandler;

namespace MasonryWall.GUI
{
    /// <summary>
    /// Interaction logic for winGeneral.xaml
    /// </summary>
    public partial class winGeneral : Window
    {
        #region Constructor

        public winGeneral()
        {
            InitializeComponent();
            // Subscribed here rather than in XAML, so Escape closes the dialog without saving.
            this.KeyUp += new KeyEventHandler(Window_KeyUp);
        }
        #endregion Constructor

        #region Event Handlers
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Trimming drops surrounding spaces before saving, and the indexes must match those
            // read in Window_Loaded.
            GlobalData.GeneralData[0] = this.txtJobID.Text.Trim();
            GlobalData.GeneralData[1] = this.txtJobDescription.Text.Trim();
            GlobalData.GeneralData[2] = this.txtDesignedBy.Text.Trim();
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    txtJobID.Text= GlobalData.GeneralData[0];
                    txtJobDescription.Text= GlobalData.GeneralData[1];
                    txtDesignedBy.Text = GlobalData.GeneralData[2]; 
                    txtJobID.Focus();
                }
            }
            catch (Exception)
            {
                // Rethrown unchanged, so a failure while loading reaches the caller instead of the
                // shared exception handler.
                throw;
            }
        }
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception Ex)
            {
                // The true argument is passed unchanged to the shared handler's Message method.
                GlobalData._ExceptionHandler.Message(Ex, true);
            }
        }
        #endregion Event Handlers
        /// <summary>
        /// Closes the window and then tells the garbage collector not to run a finalizer for it.
        /// </summary>
        public virtual void Dispose()
        {
            if (this != null)
            {
                this.Close();
                GC.SuppressFinalize(this);
            }
        }
    }
}
