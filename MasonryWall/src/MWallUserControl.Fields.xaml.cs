/*
 * Declares static state for MWallUserControl, which every instance of the control shares for the
 * life of the process.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Windows.Interop;
using MasonryWall.ExceptionHandler;

namespace MasonryWall
{
    /// <summary>
    /// Interaction logic for MWallUserControl.xaml
    /// </summary>
    public partial class MWallUserControl : System.Windows.Controls.UserControl
    {
        #region Fields
        /// <summary>
        /// Starts as "New" until a file name is assigned.
        /// </summary>
        private static string m_NameFile = "New";
        /// <summary>
        /// DoRefresh starts true, while the two flags below start false.
        /// </summary>
        private static bool DoRefresh = true;
        private static Boolean IscboSiteClassChanged = false;
        private static bool IsSetSolveOptionsEnabled = false;
        #endregion region Fields
    }
}
