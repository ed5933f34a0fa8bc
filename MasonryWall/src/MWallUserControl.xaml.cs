#region using directives
using System;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Media;
using System.Resources;
using MasonryWall.MWall;
using MasonryWall.Results;
#endregion
namespace MasonryWall
{
    /// <summary>
    /// This pane hosts the masonry wall graphical UI.
    /// </summary>
    public partial class MWallUserControl : System.Windows.Controls.UserControl
    {
        #region Global Variables

        private bool         m_BISEdited       = false;
        public bool          drawGraphics      = false;
        private bool         m_isDefaultFileExist;
        private bool         isDone ;
        /// <summary>
        /// Static, so the remembered site class value is shared across all instances of this
        /// control.
        /// </summary>
        private static string cboSiteClassOldvalue;

        // variables used drawing bmp images in the winform
        private Microsoft.DirectX.Direct3D.Surface surf;
        private Microsoft.DirectX.GraphicsStream grStream;
        System.Drawing.Image image;
        PrintDocument printDoc;
        MWallGraphics _MWallGraphics;
        System.Windows.Forms.PrintDialog printDialog1;
        PrintDocument printDocument1;
        int checkPrint= 0 ;
        public csWallGraphics plotwall_obj;       

        /// <summary>
        /// Every control instance works on the one shared document.
        /// </summary>
        private MWallDocument m_MWallDocument = MWallDocument.Instance;
        private bool isFirstTime = true;

        System.Windows.Forms.Panel DrawingOutputPanel;
        System.Windows.Forms.Panel DrawingInputPanel;
        System.Windows.Forms.Panel DrawingRunTimeInputPanel;
        System.Windows.Forms.Panel PrintingPanel;
       

        private int CurrentTabIndex = 0;
        private bool toDisplayOutputGraphics = true;
       

        private bool print_diagram = false;
        private bool print_PvsMDiagram= false;
        private bool AreYouInSolve = false;

        #endregion 

        #region properties
        /// <summary>
        /// Returns true if the model has been edited by the user.
        /// </summary>
        public bool Edited
        {
            // Only reports the flag; nothing in this property sets it when the model changes, so
            // callers must set it themselves.
            get { return m_BISEdited; }
            set { m_BISEdited = value; }
        }
        /// <summary>
        /// Static, so one file name is shared by every instance of this control rather than held
        /// per wall.
        /// </summary>
        public static string NameFile
        {
            get { return m_NameFile; }
            set { m_NameFile = value; }
        }
        #endregion
        /// <summary>
        /// Initializes a new instance of the MWallUserControl class.
        /// </summary>
        public MWallUserControl()
        {
            // Any exception thrown while building the control is reported here; the control is
            // still created, with some or all of its panel fields unset.
            try


            {
                InitializeComponent();
                // Each "as" cast leaves its field null when the named element is absent or is not
                // a Windows Forms Panel, so code using these panels must allow for null.
                DrawingOutputPanel = this.FindName("Graphicspanel_output") as System.Windows.Forms.Panel;
                DrawingInputPanel =  this.FindName("PlotGrap_Input") as System.Windows.Forms.Panel;
                PrintingPanel = this.FindName("Graphicspanel2") as System.Windows.Forms.Panel;
                DrawingRunTimeInputPanel = this.FindName("Graphicspanel_Input") as System.Windows.Forms.Panel;
                print_diagram = false;
                print_PvsMDiagram =false;
            }
            catch (Exception ex)
            {
                MasonryWall.ExceptionHandler.ExceptionHandler.Instance.Message(ex, true);
            }
        }
        /// <summary>
        /// Opening a file by double-click goes through the same loading path as any other file
        /// load.
        /// </summary>
        void OpenByDoubleClick(string FilePath)
        {
            LoadInputFile(FilePath);
        }
    }
}
