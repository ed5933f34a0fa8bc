/*
 * Extends the partial MWallUserControl class with a public, parameterless load method; the Connect
 * part of the class binds the named XAML elements to fields and hooks up their event handlers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Media.Media3D;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using Microsoft.DirectX.Direct3D;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using MasonryWall.CustomControl;


namespace MasonryWall
{
    public partial class MWallUserControl : System.Windows.Controls.UserControl
    {
        public void load()
        {
        }
    }
}
