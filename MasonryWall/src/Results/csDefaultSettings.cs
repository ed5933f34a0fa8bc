/*
 * Supplies shared appearance settings for result grids. One method fixes a DataGridView's layout,
 * editing behaviour and font. Two methods build header cell styles that differ only in font
 * weight. Two more translate a DataGridViewContentAlignment into StringAlignment values suited to
 * a StringFormat. None of the methods read or change shared state, so they can be called in any
 * order.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MasonryWall.Results
{
    static class csDefaultSettings
    {
      #region Private Members
      private static System.Drawing.Color MyColor = System.Drawing.Color.FromArgb(112, 149, 196); 
      #endregion

      #region Public Methods

        /// <summary>
        /// Default Settings for a result DataGridView
        /// </summary>
        public static void defaultGridViewSetting(System.Windows.Forms.DataGridView tmpGrid) 
        {
            try
            {
                tmpGrid.GridColor = System.Drawing.Color.White;
                // The user cannot add, delete or resize rows, nor reorder or resize columns, so
                // the layout set by code stays fixed.
                tmpGrid.AllowUserToAddRows = false;
                tmpGrid.AllowUserToDeleteRows = false;
                tmpGrid.AllowUserToOrderColumns = false;
                tmpGrid.AllowUserToResizeRows = false;
                tmpGrid.AllowUserToResizeColumns = false;
                // Columns are not generated from a data source, so callers must define every
                // column themselves before binding.
                tmpGrid.AutoGenerateColumns = false;
                // Row and column headers are both hidden, leaving only the data cells visible.
                tmpGrid.RowHeadersVisible = false;
                tmpGrid.ColumnHeadersVisible = false;
                tmpGrid.AutoSize = false;
                tmpGrid.CellBorderStyle = DataGridViewCellBorderStyle.None; 
                tmpGrid.BackgroundColor = Color.White;
                tmpGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                tmpGrid.MultiSelect = false;
                // Cells enter edit mode only when code calls BeginEdit, so the user cannot type
                // into them.
                tmpGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
                // The size is given in pixels rather than points.
                tmpGrid.Font = new System.Drawing.Font("Calibri", 13.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0))); 
            }
            catch (Exception ) 
            {
                throw;
            }
        }

          /// <summary>
        ///   Get Header Cell Style
        /// </summary>
        /// <returns> return Header Cell Style</returns>
        public static DataGridViewCellStyle GetHeaderStyle() 
        {
            try
            {
                // A new style object is built on each call, so a caller can change its copy
                // without affecting other grids.
                DataGridViewCellStyle tmpHeaderStyle = new DataGridViewCellStyle();
                tmpHeaderStyle.Font = new System.Drawing.Font("Calibri", 13.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0))); 
                tmpHeaderStyle.BackColor = Color.CornflowerBlue;
                return tmpHeaderStyle;
            }
            catch (Exception )
            {
                throw;
            }
        }

         /// <summary>
         /// Same as GetHeaderStyle, but with a regular-weight font instead of bold.
         /// </summary>
         public static DataGridViewCellStyle GetHeaderStyleWithoutBold()
        {
            try
            {
                DataGridViewCellStyle tmpHeaderStyle = new DataGridViewCellStyle();
                tmpHeaderStyle.Font = new System.Drawing.Font("Calibri", 13.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                tmpHeaderStyle.BackColor = Color.CornflowerBlue;
                return tmpHeaderStyle;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses only the column part of the alignment, whatever the row: Left maps to Near, Center
        /// to Center and Right to Far, so BottomRight gives Far. NotSet and any other value fall
        /// back to Center.
        /// </summary>
        public static StringAlignment getTextVerticalAlignment(DataGridViewContentAlignment tmpAlign)
        {
            switch(tmpAlign)
            {
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    return StringAlignment.Center;
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.BottomLeft:
                    return StringAlignment.Near;
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    return StringAlignment.Far;
                default:
                    return StringAlignment.Center;
            }
        }

        /// <summary>
        /// Uses only the row part of the alignment, whatever the column: Top maps to Near, Middle
        /// to Center and Bottom to Far, so TopRight gives Near. NotSet and any other value fall
        /// back to Center.
        /// </summary>
        public static StringAlignment getTextHorizontalAlignment(DataGridViewContentAlignment tmpAlign)
        {
            switch (tmpAlign)
            {
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.TopCenter:
                    return StringAlignment.Near;
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.MiddleCenter:
                    return StringAlignment.Center;
                case DataGridViewContentAlignment.BottomLeft:
                case DataGridViewContentAlignment.BottomRight:
                case DataGridViewContentAlignment.BottomCenter:
                    return StringAlignment.Far;
                default:
                    return StringAlignment.Center;
            }
        }

      #endregion
    }
}
