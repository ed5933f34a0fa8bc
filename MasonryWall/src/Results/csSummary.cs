/*
 * Builds three result tables in WinForms DataGridViews and hosts each one in a WPF
 * WindowsFormsHost by assigning it as the host's Child. SetSummary_Dimension reads rows 0 to 2 of
 * the string arrays GlobalData.Reslt1Text and Reslt1, and SetSummary_Analysis reads the rows from
 * 3 on. SetDesign takes headers and row labels from Reslt2Text and cell data from Reslt2. Each
 * grid is a static field rebuilt in place on every call, so each call clears the grid's rows and
 * columns first and removes each handler before adding it again. Labels stored as "text|suffix"
 * are split by LeftStr and RightStr, which both overwrite GlobalData.intTemp as a side effect.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Drawing;

namespace MasonryWall.Results
{
    static class csSummary
    {
        /// <summary>
        /// Each grid is created once with the class and reused by its Set method, so layout, values
        /// and handlers left by an earlier call stay in place until that method clears or replaces
        /// them.
        /// </summary>
        private static  DataGridView gridViewSumDimension = new DataGridView();
        private static  DataGridView gridViewAnalysis = new DataGridView();
        private static  DataGridView gridViewDesign = new DataGridView();
        private static  DataGridViewCellStyle styleBold = new DataGridViewCellStyle();
        
        /// <summary>
        /// Fills a 3-row by 9-column dimensions grid from rows 0 to 2 of Reslt1Text and Reslt1.
        /// Each call removes the SelectionChanged and CellPainting handlers before adding them, so
        /// each runs once per event however often the grid is rebuilt.
        /// </summary>
        public static void SetSummary_Dimension(WindowsFormsHost winf)
        {
            int iRowCnt = 0;
            int iRow = 0;
            try
            {
                // Rows are cleared before columns so that the Columns.Add calls below start from
                // an empty grid; without this, every rebuild would append nine more columns after
                // the previous ones.
                gridViewSumDimension.Rows.Clear();
                gridViewSumDimension.Columns.Clear();
                gridViewSumDimension.SelectionChanged -= new System.EventHandler(gridView_SelectionChanged);
                gridViewSumDimension.SelectionChanged += new System.EventHandler(gridView_SelectionChanged);
                gridViewSumDimension.CellPainting -= new System.Windows.Forms.
                         DataGridViewCellPaintingEventHandler(gridView_CellPainting);
                gridViewSumDimension.CellPainting += new System.Windows.Forms.
                         DataGridViewCellPaintingEventHandler(gridView_CellPainting);
                
                // Layout per row: column 0 label, column 1 "=", column 2 value, column 3 text,
                // column 4 spacer, column 5 second label, column 6 "=", column 7 second value,
                // column 8 unit text that is merged into column 7 further down.
                gridViewSumDimension.Columns.Add("Col1", "    ");
                gridViewSumDimension.Columns.Add("Col2", "    ");
                gridViewSumDimension.Columns.Add("Col3", "    ");
                gridViewSumDimension.Columns.Add("Col4", "    ");
                gridViewSumDimension.Columns.Add("Col5", "    ");
                gridViewSumDimension.Columns.Add("Col6", "    ");
                gridViewSumDimension.Columns.Add("Col7", "    ");
                gridViewSumDimension.Columns.Add("Col8", "    ");
                gridViewSumDimension.Columns.Add("Col9", "    ");

                gridViewSumDimension.Columns[0].Width = 160;
                gridViewSumDimension.Columns[1].Width = 20;
                gridViewSumDimension.Columns[2].Width = 55;
                gridViewSumDimension.Columns[3].Width = 47;
                gridViewSumDimension.Columns[4].Width = 10;
                gridViewSumDimension.Columns[5].Width = 165;
                gridViewSumDimension.Columns[6].Width = 20;
                gridViewSumDimension.Columns[7].Width = 150;
                // Column 8 only stages text until the merge loop below moves it into column 7 and
                // empties it, so it is given no display width.
                gridViewSumDimension.Columns[8].Width = 0;

                csDefaultSettings.defaultGridViewSetting(gridViewSumDimension);

                gridViewSumDimension.Rows.Add(3);

                // The loops use the count read back from the grid rather than the literal 3, so
                // they cover every row the grid holds after the shared default settings were
                // applied.
                iRowCnt = gridViewSumDimension.Rows.Count;
            
                gridViewSumDimension.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridViewSumDimension.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridViewSumDimension.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridViewSumDimension.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                foreach (DataGridViewRow row in gridViewSumDimension.Rows)
                {
                    row.Cells[1].Value = "=";
                    row.Cells[6].Value = "=";
                }

                // Grid row r shows row r of Reslt1Text: index 0 is the left label, 1 sits beside
                // the first value, 2 is the right label, and 3 is the unit text for the right
                // value.
                for (iRow = 0; iRow < iRowCnt; iRow++)
                {
                    gridViewSumDimension[0, iRow].Value = GlobalData.Reslt1Text[iRow, 0];
                    gridViewSumDimension[3, iRow].Value = GlobalData.Reslt1Text[iRow, 1];
                    gridViewSumDimension[5, iRow].Value = GlobalData.Reslt1Text[iRow, 2];
                    gridViewSumDimension[8, iRow].Value = GlobalData.Reslt1Text[iRow, 3];
                }

                for (iRow = 0; iRow < iRowCnt; iRow++)
                {
                    gridViewSumDimension[2, iRow].Value = GlobalData.Reslt1[iRow, 0];
                    gridViewSumDimension[7, iRow].Value = GlobalData.Reslt1[iRow, 1];
                }

                // Row 2 of column 8 is defaulted to empty here because the merge loop calls
                // ToString on column 8 for every row.
                if (gridViewSumDimension[8, 2].Value == null)
                    gridViewSumDimension[8, 2].Value = "";

                // Left-pads the first right-hand value to 12 characters, so a value of "3.50"
                // (length 4) gets 8 leading spaces.
                if (gridViewSumDimension[7, 0].Value != null)
                {
                    int strLen = gridViewSumDimension[7, 0].Value.ToString().Length;
                    if (strLen < 12)
                        gridViewSumDimension[7, 0].Value = new string(' ', 12 - strLen) + gridViewSumDimension[7, 0].Value; 

                }

                // Column 7 and column 8 must both hold a value in every row here. If column 7
                // already contains the trimmed unit, the unit is dropped; otherwise it is appended
                // after two spaces, so "8.00" with unit " in" becomes "8.00  in". An empty unit is
                // contained in every string and is simply cleared.
                for (iRow = 0; iRow < iRowCnt; iRow++)
                {
                    if (gridViewSumDimension[7, iRow].Value.ToString().Contains(gridViewSumDimension[8, iRow].Value.ToString().Trim()))
                        gridViewSumDimension[8, iRow].Value = "";
                    else
                    {
                        gridViewSumDimension[7, iRow].Value = gridViewSumDimension[7, iRow].Value + "  " + gridViewSumDimension[8, iRow].Value.ToString().Trim();
                        gridViewSumDimension[8, iRow].Value = "";
                    }
                }
                
                // Clearing the selection before hosting keeps any cell from showing as selected
                // when the grid first appears.
                gridViewSumDimension.ClearSelection();
                winf.Child = gridViewSumDimension;

            }
            catch (Exception) { throw; }

        }

        /// <summary>
        /// Fills a six-row by eleven-column grid from rows 3 to 8 of Reslt1Text and Reslt1, so grid
        /// row r reads source row r + 3. Only SelectionChanged is reattached here; unlike the
        /// dimension grid, this grid has no custom cell painting.
        /// </summary>
        public static void SetSummary_Analysis(WindowsFormsHost winf)
        {
            int iRowCnt = 0;
            int iRow = 0;
            try
            {
                gridViewAnalysis.Rows.Clear();
                gridViewAnalysis.Columns.Clear();

                gridViewAnalysis.SelectionChanged -= new System.EventHandler(gridView_SelectionChanged);
                gridViewAnalysis.SelectionChanged += new System.EventHandler(gridView_SelectionChanged);
                gridViewAnalysis.Columns.Add("Col1", "    ");
                gridViewAnalysis.Columns.Add("Col2", "    ");
                gridViewAnalysis.Columns.Add("Col3", "    ");
                gridViewAnalysis.Columns.Add("Col4", "    ");
                gridViewAnalysis.Columns.Add("Col5", "    ");
                gridViewAnalysis.Columns.Add("Col6", "    ");
                gridViewAnalysis.Columns.Add("Col7", "    ");
                gridViewAnalysis.Columns.Add("Col8", "    ");
                gridViewAnalysis.Columns.Add("Col9", "    ");
                gridViewAnalysis.Columns.Add("Col10", "    ");
                gridViewAnalysis.Columns.Add("Col11", "    ");

                // Column 10 gets no width because it only stages unit text until the merge loop at
                // the end of the method.
                gridViewAnalysis.Columns[0].Width = 135;
                gridViewAnalysis.Columns[1].Width = 25;
                gridViewAnalysis.Columns[2].Width = 20;
                gridViewAnalysis.Columns[3].Width = 55;
                gridViewAnalysis.Columns[4].Width = 47;
                gridViewAnalysis.Columns[5].Width = 10;
                gridViewAnalysis.Columns[6].Width = 135;
                gridViewAnalysis.Columns[7].Width = 30;
                gridViewAnalysis.Columns[8].Width = 20;
                gridViewAnalysis.Columns[9].Width = 135;
                gridViewAnalysis.Columns[10].Width = 0;

                csDefaultSettings.defaultGridViewSetting(gridViewAnalysis);

                gridViewAnalysis.Rows.Add(6);

                iRowCnt = gridViewAnalysis.Rows.Count;

                gridViewAnalysis.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridViewAnalysis.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridViewAnalysis.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridViewAnalysis.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;


                 // An "=" is shown in column 2 or column 8 only when the matching value in Reslt1
                 // is non-null and non-empty, so rows with no value carry no separator.
                 for (iRow= 0; iRow <= iRowCnt - 1; iRow++)
                {
                    if ((GlobalData.Reslt1[iRow + 3, 0] != null) && (GlobalData.Reslt1[iRow + 3, 0].Length > 0))
                        gridViewAnalysis[2, iRow].Value = "=";
                    if ((GlobalData.Reslt1[iRow + 3, 1] != null) && (GlobalData.Reslt1[iRow + 3, 1].Length > 0))
                        gridViewAnalysis[8, iRow].Value = "=";
                 }

                for (iRow = 0; iRow < iRowCnt; iRow++)
                {
                    // Each label is stored as "text|suffix". The text before the first bar goes to
                    // column 0 or 6, and the text after it goes to column 1 or 7. For "Axial
                    // load|P", column 0 gets "Axial load" and column 1 gets "P"; a label with no
                    // bar goes whole into the left column and leaves the right one empty.
                    gridViewAnalysis[0, iRow].Value = LeftStr(GlobalData.Reslt1Text[iRow+3,0]);
                    gridViewAnalysis[1, iRow].Value = RightStr(GlobalData.Reslt1Text[iRow + 3, 0]);
                    gridViewAnalysis[4, iRow].Value = GlobalData.Reslt1Text[iRow + 3, 1];
                    gridViewAnalysis[6, iRow].Value = LeftStr(GlobalData.Reslt1Text[iRow + 3, 2]);
                    gridViewAnalysis[7, iRow].Value = RightStr(GlobalData.Reslt1Text[iRow + 3, 2]);
                    gridViewAnalysis[10, iRow].Value = GlobalData.Reslt1Text[iRow + 3, 3];
                }

                for (iRow = 0; iRow < iRowCnt; iRow++)
                {
                    gridViewAnalysis[3, iRow].Value = GlobalData.Reslt1[iRow+3,0];
                    gridViewAnalysis[9, iRow].Value = GlobalData.Reslt1[iRow + 3, 1];
                }

                for (iRow = 0; iRow < iRowCnt; iRow++)
                {
                    // Only rows 0, 1 and 4 are right-aligned by padding: the trimmed value is
                    // prefixed with spaces up to 12 characters, so "12.5" becomes 8 spaces
                    // followed by "12.5".
                    if ((iRow == 0) || (iRow == 1) || (iRow == 4))
                    {
                        if (gridViewAnalysis[9, iRow].Value != null)
                        {
                            var strLen = gridViewAnalysis[9, iRow].Value.ToString().Trim().Length;
                            if (strLen < 12)
                                gridViewAnalysis[9, iRow].Value = new string(' ', 12 - strLen) + gridViewAnalysis[9, iRow].Value.ToString().Trim();
                        }
                    }
                }

                // Unlike the substring test in SetSummary_Dimension, this check uses whole-value
                // equality, so two nulls count as equal and are cleared. A non-null value next to
                // a null column 10 must not reach the append branch, which calls ToString on
                // column 10.
                for (iRow = 0; iRow < iRowCnt; iRow++)
                {
                    // The cell values are compared by content. When they differ, the unit is
                    // appended. Column 10 is cleared on every path.
                    if (Equals(gridViewAnalysis[9, iRow].Value, gridViewAnalysis[10, iRow].Value))
                        gridViewAnalysis[10, iRow].Value = "";
                    else
                        gridViewAnalysis[9, iRow].Value = gridViewAnalysis[9, iRow].Value + "  " + gridViewAnalysis[10, iRow].Value.ToString().Trim();
                    gridViewAnalysis[10, iRow].Value = "";
               }

                gridViewAnalysis.ClearSelection();
                winf.Child = gridViewAnalysis;

            }
            catch (Exception) { throw; }

        }

        /// <summary>
        /// Builds a nine-row design table. Rows 0 and 1 hold two-line column headers, column 0
        /// holds row labels, and rows 2 to 8 with columns from 1 on hold Reslt2 values. Custom
        /// painting, scroll and mouse handlers redraw the header borders.
        /// </summary>
        public static void SetDesign(WindowsFormsHost winf)
        {
            int iRowCnt = 0;
            int iColCnt = 0;
            int iRow = 0;
            int iCol = 0;
            try
            {
                gridViewDesign.Rows.Clear();
                gridViewDesign.Columns.Clear();
                gridViewDesign.SelectionChanged -= new System.EventHandler(gridView_SelectionChanged);
                gridViewDesign.SelectionChanged += new System.EventHandler(gridView_SelectionChanged);
                gridViewDesign.CellPainting -= new System.Windows.Forms.
                      DataGridViewCellPaintingEventHandler(gridViewBarSize_CellPainting);
                gridViewDesign.CellPainting += new System.Windows.Forms.
                      DataGridViewCellPaintingEventHandler(gridViewBarSize_CellPainting);
                gridViewDesign.Scroll -= new System.Windows.Forms.ScrollEventHandler(gridViewDesign_Scroll);
                gridViewDesign.Scroll += new System.Windows.Forms.ScrollEventHandler(gridViewDesign_Scroll);
                gridViewDesign.MouseDown -= new System.Windows.Forms.MouseEventHandler(gridViewDesign_MouseDown);
                gridViewDesign.MouseDown += new System.Windows.Forms.MouseEventHandler(gridViewDesign_MouseDown);

                gridViewDesign.Columns.Add("Col1", "    ");
                gridViewDesign.Columns.Add("Col2", "    ");
                gridViewDesign.Columns.Add("Col3", "    ");
                gridViewDesign.Columns.Add("Col4", "    ");
                gridViewDesign.Columns.Add("Col5", "    ");

                int colW = 0;

                // With colW = 89, columns 0 to 4 start at 76, 99, 99, 99 and 89 pixels.
                colW = 89;

                gridViewDesign.Columns[0].Width = colW-13;
                gridViewDesign.Columns[1].Width = colW+10;
                gridViewDesign.Columns[2].Width = colW + 10;
                gridViewDesign.Columns[3].Width = colW + 10;
                gridViewDesign.Columns[4].Width = colW+0;

                // The IBC-S test runs before the bReinfWall test, so an IBC-S design always gets
                // seven columns even when bReinfWall is set. Only a non-IBC-S run with bReinfWall
                // set stays at five columns, widened to 142, 143, 142 and 143 pixels for columns 1
                // to 4.
                if (GlobalData.sDesign == "IBC-S")
                {
                    gridViewDesign.Columns.Add("Col6", "    ");
                    gridViewDesign.Columns.Add("Col7", "    ");
                    gridViewDesign.Columns[5].Width = colW + 3;
                    gridViewDesign.Columns[6].Width = colW + 3;
                }
                else if (GlobalData.bReinfWall)
                { //RWC Wall Run
                    gridViewDesign.Columns[1].Width = gridViewDesign.Columns[1].Width + 43;
                    gridViewDesign.Columns[2].Width = gridViewDesign.Columns[2].Width + 44;
                    gridViewDesign.Columns[3].Width = gridViewDesign.Columns[3].Width + 43;
                    gridViewDesign.Columns[4].Width = colW + 0 + 54;

                }
                else
                { 
                  //Non RWC Wall Run
                    gridViewDesign.Columns.Add("Col6", "    ");
                    gridViewDesign.Columns.Add("Col7", "    ");
                    gridViewDesign.Columns[5].Width = colW + 3;
                    gridViewDesign.Columns[6].Width = colW + 3;
                }


                csDefaultSettings.defaultGridViewSetting(gridViewDesign);

                // Rows 0 and 1 form the header band and rows 2 to 8 take data, which is why the
                // loops below start at row 2.
                gridViewDesign.Rows.Add(9);

                iRowCnt = gridViewDesign.Rows.Count;
                iColCnt = gridViewDesign.Columns.Count;

                // The header styles are assigned before WrapMode is set on them, so the wrapping
                // applies to the style objects the rows and column 0 now hold.
                gridViewDesign.Rows[0].DefaultCellStyle = csDefaultSettings.GetHeaderStyleWithoutBold();
                gridViewDesign.Rows[1].DefaultCellStyle = csDefaultSettings.GetHeaderStyleWithoutBold();
                gridViewDesign.Columns[0].DefaultCellStyle = csDefaultSettings.GetHeaderStyle();
                gridViewDesign.Rows[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                gridViewDesign.Rows[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                gridViewDesign.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                // Per-cell Style settings take precedence over the column default alignment set in
                // the loop below, so these header alignments survive it: row 0 sits at the bottom
                // and row 1 at the top, which makes the two lines read as one header.
                gridViewDesign[0, 0].Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                gridViewDesign[0, 1].Style.Alignment = DataGridViewContentAlignment.TopCenter;
                gridViewDesign[2, 0].Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                gridViewDesign[1, 1].Style.Alignment = DataGridViewContentAlignment.TopCenter;
                gridViewDesign[2, 1].Style.Alignment = DataGridViewContentAlignment.TopCenter;
                gridViewDesign[3, 1].Style.Alignment = DataGridViewContentAlignment.TopCenter;
                gridViewDesign[4, 0].Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                gridViewDesign[4, 1].Style.Alignment = DataGridViewContentAlignment.TopCenter;
                // More than five columns means one of the seven-column layouts, so columns 5 and 6
                // get the same two-line header alignment.
                if (gridViewDesign.ColumnCount > 5)
                {
                    for (iCol = 5; iCol <= 6; iCol ++)
                    {
                        gridViewDesign[iCol, 0].Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                        gridViewDesign[iCol, 1].Style.Alignment = DataGridViewContentAlignment.TopCenter;
                    }
                }

                for (iRow = 2; iRow <= 8;iRow++)
                {
                    gridViewDesign[0, iRow].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                for (iCol = 0; iCol < iColCnt; iCol++)
                {
                    gridViewDesign.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                // Grid row r takes its label from Reslt2Text[1, r - 1], so row 2 reads index 1 and
                // row 8 reads index 7; a null label shows as empty.
                for (iRow = 2; iRow <= iRowCnt-1;iRow++ )
                {
                    if (GlobalData.Reslt2Text[1,iRow-1] != null)
                        gridViewDesign[0,iRow].Value = GlobalData.Reslt2Text[1,iRow-1].Trim();
                    else
                        gridViewDesign[0,iRow].Value = "";
                }

                // Each header is split at its first carriage return into row 0 and row 1, so
                // "Bar\rSize" puts "Bar" in row 0 and "Size" in row 1. A header without one fills
                // row 0 only, and row 1 keeps whatever it already holds.
                for (iCol = 0; iCol <=iColCnt-1;iCol++)
                {
                    if (GlobalData.Reslt2Text[0,iCol] != null)
                    {
                        string sTmp1 = GlobalData.Reslt2Text[0,iCol].Trim();
                        int indexA = sTmp1.IndexOf('\r');
                        if (indexA > 0)
                        {
                            gridViewDesign[iCol,0].Value = sTmp1.Substring(0,indexA);
                            gridViewDesign[iCol, 1].Value = sTmp1.Substring(indexA + 1, sTmp1.Length - indexA - 1);
                        }
                        else
                            gridViewDesign[iCol,0].Value = sTmp1; 
                    }
                    else
                        gridViewDesign[iCol,0].Value = "";
                }

                // For IBC-S, row 0 of columns 1 to 3 is overwritten after the split, so only
                // column 2 shows "P - Delta Results" above them while row 1 keeps its split
                // headers.
                if (GlobalData.sDesign == "IBC-S")
                {
                    gridViewDesign[1, 0].Value = "";
                    gridViewDesign[2, 0].Value = "P - Delta Results";
                    gridViewDesign[3, 0].Value = "";
                }

                // Data is offset by two rows and one column: grid cell (column 1, row 2) shows
                // Reslt2[0, 0]. Null values show as empty.
                for (iRow = 2; iRow <= iRowCnt - 1; iRow++)
                {
                    for (iCol = 1; iCol <= iColCnt - 1; iCol++)
                    {
                        if (GlobalData.Reslt2[iRow-2,iCol-1] != null)
                            gridViewDesign[iCol, iRow].Value = GlobalData.Reslt2[iRow-2, iCol-1].Trim();
                        else
                            gridViewDesign[iCol, iRow].Value = "";
                    }
                }

                gridViewDesign.ClearSelection();
                winf.Child = gridViewDesign;



            }
            catch (Exception) { throw; }

        }

        /// <summary>
        /// Invalidating column 0 and row 0 makes them repaint through gridViewBarSize_CellPainting,
        /// so their hand-drawn borders are drawn again after a click.
        /// </summary>
        private static void gridViewDesign_MouseDown(object sender, MouseEventArgs e)
        {
            gridViewDesign.InvalidateColumn(0);
            gridViewDesign.InvalidateRow(0);
        }

        /// <summary>
        /// Same repaint as on mouse down, so the custom header and label borders are redrawn after
        /// the grid scrolls.
        /// </summary>
        private static void gridViewDesign_Scroll(object sender, ScrollEventArgs e)
        {
            gridViewDesign.InvalidateColumn(0);
            gridViewDesign.InvalidateRow(0);

        }

        /// <summary>
        /// Paints the header band and label column of the design grid by hand and leaves data cells
        /// to the grid's default painting.
        /// </summary>
        private static void gridViewBarSize_CellPainting(object sender,
                          System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            // The whole test reduces to column index 0 or below, or row index 1 or below. It
            // selects column 0, the top two rows, and any header cells with index -1; data cells
            // in rows 2 and up and columns 1 and up fall to the else branch.
            if ((((e.RowIndex > 0) && (e.ColumnIndex == 0)) || ((e.RowIndex <= 1) && (e.ColumnIndex > 0)) || ((e.ColumnIndex <= 0) || (e.RowIndex <= 1))))
            {
                // e.Handled is set once the cell is drawn, so the grid's default painting does not
                // cover this custom drawing.
                e.PaintBackground(e.ClipBounds, true);

                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = csDefaultSettings.getTextVerticalAlignment(e.CellStyle.Alignment);
                stringFormat.LineAlignment = csDefaultSettings.getTextHorizontalAlignment(e.CellStyle.Alignment);

                e.Graphics.DrawString(e.FormattedValue.ToString(), e.CellStyle.Font,
                    Brushes.Black, e.CellBounds, stringFormat);

                Pen cellPen = Pens.Black;

                // Because default painting is skipped, a cell gets only the rectangles drawn here.
                // Column 0 below the headers gets one rectangle raised half a pixel and one
                // shifted left half a pixel. In row 1, columns 1 to 3 also get the raised one.
                // Column 1, columns above 3 in the top two rows, and every cell of row 1 get the
                // left-shifted one. Row 0 of columns 0, 2 and 3 gets no border at all.
                if ((e.ColumnIndex == 0) && (e.RowIndex > 1))
                    e.Graphics.DrawRectangle(cellPen, e.CellBounds.X, e.CellBounds.Y - 0.5F, e.CellBounds.Width,
                        e.CellBounds.Height);
                if ((e.ColumnIndex > 0) && (e.ColumnIndex <= 3) && (e.RowIndex == 1))
                    e.Graphics.DrawRectangle(cellPen, e.CellBounds.X, e.CellBounds.Y - 0.5F, e.CellBounds.Width,
                        e.CellBounds.Height);
                if ((e.ColumnIndex > 0) && (e.ColumnIndex < 3) && (e.RowIndex > 0))
                    e.Graphics.DrawRectangle(cellPen, e.CellBounds.X, e.CellBounds.Y - 0.5F, e.CellBounds.Width,
                        e.CellBounds.Height);
                if ((e.ColumnIndex == 1) || (e.ColumnIndex > 3) || (e.RowIndex > 1))
                    e.Graphics.DrawRectangle(cellPen, e.CellBounds.X - 0.5F, e.CellBounds.Y, e.CellBounds.Width,
                        e.CellBounds.Height);

               if ((e.ColumnIndex == 1) || (e.RowIndex == 1))
                    e.Graphics.DrawRectangle(cellPen, e.CellBounds.X - 0.5F, e.CellBounds.Y, e.CellBounds.Width,
                        e.CellBounds.Height);

                stringFormat.Dispose();
                e.Handled = true;
            }
            else
                e.Handled = false;
        }

        /// <summary>
        /// Unselects only the current cell on each selection change, which keeps the usual click
        /// highlight from showing; other selected cells keep their state.
        /// </summary>
        private static void gridView_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            grid.CurrentCell.Selected = false;
        }

        /// <summary>
        /// Used only by the dimension grid: the top-left cell gets its text and a full black border
        /// drawn inside its bounds, and every other cell is left to default painting.
        /// </summary>
        private static void gridView_CellPainting(object sender,
                         System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
     
            Pen cellPen = Pens.Black;

            if ((e.ColumnIndex == 0) && (e.RowIndex == 0))
            {
                e.PaintBackground(e.ClipBounds, true);

                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = csDefaultSettings.getTextVerticalAlignment(e.CellStyle.Alignment);
                stringFormat.LineAlignment = csDefaultSettings.getTextHorizontalAlignment(e.CellStyle.Alignment);

                e.Graphics.DrawString(e.FormattedValue.ToString(), e.CellStyle.Font,
                    Brushes.Black, e.CellBounds, stringFormat);

                e.Graphics.DrawRectangle(cellPen, e.CellBounds.X, e.CellBounds.Y,
                    e.CellBounds.Width - 0.5F, e.CellBounds.Height - 0.5F);
                stringFormat.Dispose();
                e.Handled = true;
             }
            else
                e.Handled = false;

        }

        /// <summary>
        /// Returns the text after the first "|", or an empty string when there is no bar. For
        /// "Load|kN", InStr gives the 1-based position 5 and Len gives 7, so the last 2 characters,
        /// "kN", are returned.
        /// </summary>
        public static string RightStr(string sText)
        {
            string strResult = String.Empty;
            int intLen = 0;

            // The bar position is kept in the shared GlobalData.intTemp, so any caller reading
            // that field sees the value from the latest LeftStr or RightStr call.
            GlobalData.intTemp =Microsoft.VisualBasic.Strings.InStr(sText, "|", Microsoft.VisualBasic.CompareMethod.Text);

            if (GlobalData.intTemp > 0)
            {
                intLen = (Microsoft.VisualBasic.Strings.Len(sText) - GlobalData.intTemp);
                strResult = Microsoft.VisualBasic.Strings.Right(sText, intLen);
            }
           return strResult;
        }

        /// <summary>
        /// Returns the text before the first "|", or the whole input when there is none. For
        /// "Load|kN" the position 5 minus 1 gives 4, so "Load" is returned.
        /// </summary>
        public static string LeftStr(string sText)
        {
            string strResult = string.Empty;
            // The subtraction gives -1 when there is no bar and 0 when the bar is the first
            // character, so in both cases the input comes back unchanged; "|kN" returns "|kN", and
            // a null input returns null.
            GlobalData.intTemp = Microsoft.VisualBasic.Strings.InStr(sText, "|", Microsoft.VisualBasic.CompareMethod.Text)-1;
            if (GlobalData.intTemp > 0)
                strResult = Microsoft.VisualBasic.Strings.Left(sText, GlobalData.intTemp);
            else
                strResult = sText;

            return strResult;
        }
    }
}
