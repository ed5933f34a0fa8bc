/*
 * A tab control whose constructor loads its XAML layout, after which BindResultControls exposes
 * its two summary labels through static GlobalData fields.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;

namespace MasonryWall.CustomControl
{
    /// <summary>
    /// Interaction logic for TabResultGrid.xaml
    /// </summary>
    public partial class TabResultGrid : UserControl
    {
        public TabResultGrid()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Each call overwrites the shared GlobalData fields, so the most recently bound instance's
        /// labels are the ones other code sees.
        /// </summary>
        public void BindResultControls()
        {
            GlobalData.lblLoadCombSummary = this.lblLoadCombSummary;
            GlobalData.lblWallSummary = this.lblWallSummary;
        }
    }
}
