/*
 * Builds two result tables on class-wide DataGridView instances that are reused across calls, and
 * makes each one the child of the WindowsFormsHost passed in. SetView_Force lays out a load-case
 * force grid. Its column count and widths depend on GlobalData.sDesign and GlobalData.bReinfWall.
 * It fills two header rows and the first column from GlobalData.LCReslt1Text and the body from
 * GlobalData.LCReslt1, and hooks custom painting that draws borders around those label cells.
 * SetView_Details fills an eleven-column, two-sided detail grid from GlobalData.LCReslt2Text and
 * GlobalData.LCReslt2. Both methods start by clearing rows and columns and then rebuild from the
 * current GlobalData arrays, so those arrays must be filled before either is called.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Windows.Forms.Integration;



namespace MasonryWall.Results
{
    static class csDLLL
    {
        private static bool BeenHereSum;
        private static bool BeenHereSumForce;

        /// <summary>
        /// Rebuilds gridViewForces from scratch and hosts it in winf. Rows 0 and 1 hold the column
        /// headings, column 0 holds the row labels, and every other cell holds a value from
        /// LCReslt1. Any exception is rethrown to the caller.
        /// </summary>
        public static void SetView_Force(WindowsFormsHost winf)
        {
            int maRow = 0;
            int maCol;
            int ii = 0;
            int kk = 0;
            int jj = 0;

            try
            {
                gridViewForces.Rows.Clear();
                gridViewForces.Columns.Clear();

                // Each handler is removed before it is added, so repeated calls on the reused grid
                // attach it once.
                gridViewForces.SelectionChanged -= gridView_SelectionChanged;
                gridViewForces.SelectionChanged += gridView_SelectionChanged;
                gridViewForces.CellPainting -= gridView_CellPainting;
                gridViewForces.CellPainting += gridView_CellPainting;
                gridViewForces.Scroll -= gridViewForces_Scroll;
                gridViewForces.Scroll += gridViewForces_Scroll;
                gridViewForces.MouseDown -= gridViewForces_MouseDown;
                gridViewForces.MouseDown += gridViewForces_MouseDown;

                gridViewForces.Columns.Add("Col1", "    ");
                gridViewForces.Columns.Add("Col2", "    ");
                gridViewForces.Columns.Add("Col3", "    ");
                gridViewForces.Columns.Add("Col4", "    ");
                gridViewForces.Columns.Add("Col5", "    ");
                // Base widths for the five columns every layout has; the branches below either
                // append three columns or widen these.
                gridViewForces.Columns[0].Width = 51;
                gridViewForces.Columns[1].Width = 78;
                gridViewForces.Columns[2].Width = 78;
                gridViewForces.Columns[3].Width = 78;
                gridViewForces.Columns[4].Width = 78;
                // Three layouts. With "IBC-S" there are 8 columns, widths
                // 51,78,78,78,78,82,100,82. For a reinforced wall there are 5 columns, and columns
                // 1 to 4 grow from 78 to 110. Otherwise there are 8 columns, widths
                // 51,78,78,78,78,78,100,78.
                if (GlobalData.sDesign == "IBC-S")
                {
                    gridViewForces.Columns.Add("Col6", "    ");
                    gridViewForces.Columns.Add("Col7", "    ");
                    gridViewForces.Columns.Add("Col8", "    ");
                    gridViewForces.Columns[5].Width = 82;
                    gridViewForces.Columns[6].Width = 100;
                    gridViewForces.Columns[7].Width = 82;
                }
                else if (GlobalData.bReinfWall == true)
                {
                    gridViewForces.Columns[1].Width = gridViewForces.Columns[1].Width + 32;
                    gridViewForces.Columns[2].Width = gridViewForces.Columns[2].Width + 32;
                    gridViewForces.Columns[3].Width = gridViewForces.Columns[3].Width + 32;
                    gridViewForces.Columns[4].Width = gridViewForces.Columns[4].Width + 32;
                }
                else
                {
                    gridViewForces.Columns.Add("Col6", "    ");
                    gridViewForces.Columns.Add("Col7", "    ");
                    gridViewForces.Columns.Add("Col8", "    ");
                    gridViewForces.Columns[5].Width = 78;
                    gridViewForces.Columns[6].Width = 100;
                    gridViewForces.Columns[7].Width = 78;
                }
                csDefaultSettings.defaultGridViewSetting(gridViewForces);

                // Rows 0 and 1 take the split headings and the remaining rows take load cases.
                // maRow is read back from Rows.Count rather than assumed to be 13, so every later
                // loop follows the grid's actual row count.
                gridViewForces.Rows.Add(13);

                maRow = gridViewForces.Rows.Count;
                maCol = gridViewForces.Columns.Count;

                gridViewForces.Rows[0].DefaultCellStyle = csDefaultSettings.GetHeaderStyleWithoutBold();
                gridViewForces.Rows[1].DefaultCellStyle = csDefaultSettings.GetHeaderStyleWithoutBold();
                gridViewForces.Columns[0].DefaultCellStyle = csDefaultSettings.GetHeaderStyle();

                //*Allow the GrdViewCells to expand Height to accomodate Wide Text
                gridViewForces.Rows[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                gridViewForces.Rows[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                gridViewForces.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                for (kk = 0; kk <= 4; kk++)
                {
                    gridViewForces.Columns[kk].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                gridViewForces[0, 0].Style.Alignment = DataGridViewContentAlignment.BottomCenter;

                for (kk = 1; kk <= 4; kk++)
                {
                    gridViewForces[kk, 0].Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                    gridViewForces[kk, 1].Style.Alignment = DataGridViewContentAlignment.TopCenter;
                }

                // Columns 5 to 7 exist only in the two eight-column layouts, so this guard keeps
                // the reinforced-wall layout from indexing past column 4.
                if (gridViewForces.ColumnCount > 5)
                {
                    for (kk = 5; kk <= 7; kk++)
                    {
                        gridViewForces[kk, 0].Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                        gridViewForces[kk, 1].Style.Alignment = DataGridViewContentAlignment.TopCenter;
                        gridViewForces.Columns[kk].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                }

                // Row labels are shifted down one row to sit under the header rows. For example,
                // ii = 1 writes LCReslt1Text[1, 1] into row 2, and the loop stops so the last row
                // written is maRow - 1. LCReslt1Text[1, 0] is never read.
                for (ii = 1; ii < maRow - 1; ii++)
                {
                    gridViewForces[0, ii + 1].Value = GlobalData.LCReslt1Text[1, ii];
                }

                // Each column heading is split at its first carriage return: the part before goes
                // in row 0 and the part after goes in row 1. For example, "Axial\rLoad" gives
                // "Axial" over "Load". Trim removes a leading '\r', so a found index is always
                // above zero. A null heading blanks row 0.
                for (jj = 0; jj <= maCol - 1; jj++)
                {
                    if (GlobalData.LCReslt1Text[0, jj] != null)
                    {
                        String sTemp2 = GlobalData.LCReslt1Text[0, jj].Trim();
                        int nPosI = sTemp2.IndexOf('\r');

                        if (nPosI > 0)
                        {
                            gridViewForces[jj, 0].Value = sTemp2.Substring(0, nPosI);
                            gridViewForces[jj, 1].Value = sTemp2.Substring(nPosI + 1, sTemp2.Length - nPosI - 1);
                        }
                        else
                        {
                            gridViewForces[jj, 0].Value = sTemp2;
                        }
                    }
                    else
                    {
                        gridViewForces[jj, 0].Value = "";
                    }

                }

                // Body values are offset by two rows and one column from LCReslt1. For example, kk
                // = 1 and jj = 1 put LCReslt1[0, 0] into column 1, row 2.
                for (kk = 1; kk < maRow - 1; kk++)
                {
                    for (jj = 1; jj <= maCol - 1; jj++)
                    {
                        gridViewForces[jj, kk + 1].Value = GlobalData.LCReslt1[kk - 1, jj - 1];
                    }
                }

                // Runs after the heading loop, so these three cells replace whatever LCReslt1Text
                // supplied for columns 5 to 7 of row 0.
                if (GlobalData.sDesign == "IBC-S")
                {
                    gridViewForces[5, 0].Value = "";
                    gridViewForces[6, 0].Value = "P-Delta Results";
                    gridViewForces[7, 0].Value = "";
                }

                winf.Child = gridViewForces;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The custom painter draws borders partly outside a cell's own bounds. Repainting column 0
        /// and row 0 after a click or scroll redraws those borders where they may have been
        /// overdrawn.
        /// </summary>
        static void gridViewForces_MouseDown(object sender, MouseEventArgs e)
        {
            gridViewForces.InvalidateColumn(0);
            gridViewForces.InvalidateRow(0);
        }

        static void gridViewForces_Scroll(object sender, ScrollEventArgs e)
        {
            gridViewForces.InvalidateColumn(0);
            gridViewForces.InvalidateRow(0);
        }


        /// <summary>
        /// Rebuilds gridViewDetails as two mirrored halves, columns 0 to 4 and 6 to 10, separated
        /// by the narrow column 5. Each half shows a label, a short label part, "=", a value and a
        /// trailing text per row. Row 0 is shown only for reinforced walls. Only the selection
        /// handler is attached, so this grid keeps default cell painting.
        /// </summary>
        public static void SetView_Details(WindowsFormsHost winf)
        {
            int maRow = 0;
            int ii = 0;
            int maCol = 0;

            try
            {
                gridViewDetails.Rows.Clear();
                gridViewDetails.Columns.Clear();

                gridViewDetails.SelectionChanged -= gridView_SelectionChanged;
                gridViewDetails.SelectionChanged += gridView_SelectionChanged;

                gridViewDetails.Columns.Add("Col1", "    ");
                gridViewDetails.Columns.Add("Col2", "    ");
                gridViewDetails.Columns.Add("Col3", "    ");
                gridViewDetails.Columns.Add("Col4", "    ");
                gridViewDetails.Columns.Add("Col5", "    ");
                gridViewDetails.Columns.Add("Col6", "    ");
                gridViewDetails.Columns.Add("Col7", "    ");
                gridViewDetails.Columns.Add("Col8", "    ");
                gridViewDetails.Columns.Add("Col9", "    ");
                gridViewDetails.Columns.Add("Col10", "    ");
                gridViewDetails.Columns.Add("Col11", "    ");

                // The widths mirror each other: 145,35,20,65,47 on the left and the same again
                // from column 6, with column 5 at 20 as a gap.
                gridViewDetails.Columns[0].Width = 145;
                gridViewDetails.Columns[1].Width = 35;
                gridViewDetails.Columns[2].Width = 20;
                gridViewDetails.Columns[3].Width = 65;
                gridViewDetails.Columns[4].Width = 47;
                gridViewDetails.Columns[5].Width = 20;
                gridViewDetails.Columns[6].Width = 145;
                gridViewDetails.Columns[7].Width = 35;
                gridViewDetails.Columns[8].Width = 20;
                gridViewDetails.Columns[9].Width = 65;
                gridViewDetails.Columns[10].Width = 47;

                gridViewDetails.Rows.Add(7);
                csDefaultSettings.defaultGridViewSetting(gridViewDetails);

                maRow = gridViewDetails.Rows.Count;
                maCol = gridViewDetails.Columns.Count;

                gridViewDetails.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridViewDetails.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridViewDetails.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridViewDetails.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                // "=" goes in column 2 or 8 only when the matching value in LCReslt2 is non-null
                // and non-empty, so rows without a value show no dangling equals sign.
                for (ii = 0; ii <= maRow - 1; ii++)
                {
                    if (GlobalData.LCReslt2[ii, 0] != null && GlobalData.LCReslt2[ii, 0].Length > 0)
                    {
                        gridViewDetails[2, ii].Value = "=";
                    }

                    if (GlobalData.LCReslt2[ii, 1] != null && GlobalData.LCReslt2[ii, 1].Length > 0)
                    {
                        gridViewDetails[8, ii].Value = "=";
                    }
                }

                // Each half takes two texts per row. The first is cut by csSummary.LeftStr and
                // RightStr into columns 0 and 1 (or 6 and 7), and the second goes unchanged into
                // column 4 (or 10).
                for (ii = 0; ii <= maRow - 1; ii++)
                {
                    gridViewDetails[0, ii].Value = csSummary.LeftStr(GlobalData.LCReslt2Text[ii, 0]);
                    gridViewDetails[1, ii].Value = csSummary.RightStr(GlobalData.LCReslt2Text[ii, 0]);
                    gridViewDetails[4, ii].Value = GlobalData.LCReslt2Text[ii, 1];
                    gridViewDetails[6, ii].Value = csSummary.LeftStr(GlobalData.LCReslt2Text[ii, 2]);
                    gridViewDetails[7, ii].Value = csSummary.RightStr(GlobalData.LCReslt2Text[ii, 2]);
                    gridViewDetails[10, ii].Value = GlobalData.LCReslt2Text[ii, 3];
                }

                for (ii = 0; ii <= maRow - 1; ii++)
                {
                    gridViewDetails[3, ii].Value = GlobalData.LCReslt2[ii, 0];
                    gridViewDetails[9, ii].Value = GlobalData.LCReslt2[ii, 1];
                }

                // Row 0 is filled like the others but is hidden unless the wall is reinforced.
                if (GlobalData.bReinfWall == true)
                {
                    gridViewDetails.Rows[0].Visible = true;
                }
                else
                {
                    gridViewDetails.Rows[0].Visible = false;
                }

                winf.Child = gridViewDetails;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Draws the label cells of gridViewForces by hand and sets Handled so the grid does not
        /// paint them again. All other cells fall through to default painting.
        /// </summary>
        static void gridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Taken together, the three tests reduce to column index at most 0 or row index at
            // most 1. That covers column 0, the two heading rows and the grid's own header cells
            // at index -1.
            if ((e.RowIndex > 0 && e.ColumnIndex == 0) ||
                (e.RowIndex <= 1 && e.ColumnIndex > 0) ||
                (e.ColumnIndex <= 0 || e.RowIndex <= 1))
            {
                e.PaintBackground(e.ClipBounds, true);
                StringFormat strf = new StringFormat();
                strf.Alignment = csDefaultSettings.getTextVerticalAlignment(e.CellStyle.Alignment);
                strf.LineAlignment = csDefaultSettings.getTextHorizontalAlignment(e.CellStyle.Alignment);
                e.Graphics.DrawString(e.FormattedValue.ToString(), e.CellStyle.Font, Brushes.Black, e.CellBounds, strf);

                Pen penBlack = Pens.Black;

                // Taking 0.5 off the width and height keeps the right and bottom edges of the
                // outline inside the cell.
                e.Graphics.DrawRectangle(penBlack, e.CellBounds.X,
                                                   e.CellBounds.Y,
                                                   e.CellBounds.Width - 0.5f,
                                                   e.CellBounds.Height - 0.5f);

                // For row labels below the headings, a rectangle moved up half a pixel overlaps
                // the edge shared with the row above, so the label column shows continuous
                // horizontal lines.
                if (e.ColumnIndex == 0 && e.RowIndex > 1)
                {
                    //*Bottom Border for Horizontal First Column
                    e.Graphics.DrawRectangle(penBlack, e.CellBounds.X,
                                                       e.CellBounds.Y - 0.5f,
                                                       e.CellBounds.Width,
                                                       e.CellBounds.Height);
                }

                // Among painted cells, this and the next test both match only row 1 in columns 5
                // and up. Both draw the same half-pixel-raised outline.
                if (e.ColumnIndex > 4 && e.RowIndex == 1)
                {
                    //*Border for Merged Column Heading Above STD
                    e.Graphics.DrawRectangle(penBlack, e.CellBounds.X,
                                                       e.CellBounds.Y - 0.5f,
                                                       e.CellBounds.Width,
                                                       e.CellBounds.Height);
                }

                if (e.ColumnIndex > 4 && e.RowIndex > 0)
                {
                    //*Border for Merged Column Vertical under STD
                    e.Graphics.DrawRectangle(penBlack, e.CellBounds.X,
                                                       e.CellBounds.Y - 0.5f,
                                                       e.CellBounds.Width,
                                                       e.CellBounds.Height);
                }

                // Among painted cells, this matches every cell except heading rows 0 and 1 in
                // columns past 5. For example, cell (6, 0) gets no left-shifted outline, while
                // cell (5, 0) does.
                if (e.ColumnIndex == 1 || e.ColumnIndex <= 5 || e.RowIndex > 1)
                {
                    //*Left Border for Vertical First Row
                    e.Graphics.DrawRectangle(penBlack, e.CellBounds.X - 0.5f,
                                                       e.CellBounds.Y,
                                                       e.CellBounds.Width,
                                                       e.CellBounds.Height);
                }

                // Among painted cells, this matches column 1 in rows 0 and 1 and every column in
                // row 1, adding a left edge shifted half a pixel outward.
                if (e.ColumnIndex == 1 || e.RowIndex == 1)
                {
                    //*Left Border for Horizontal First Row
                    e.Graphics.DrawRectangle(penBlack, e.CellBounds.X - 0.5f,
                                                       e.CellBounds.Y,
                                                       e.CellBounds.Width,
                                                       e.CellBounds.Height);
                }

                strf.Dispose();
                // The cell is fully drawn here, so the grid's default painting must not cover it.
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }

        }

        /// <summary>
        /// Shared by both grids. Clearing the current cell's selection after each change keeps the
        /// tables from showing a highlighted cell.
        /// </summary>
        static void gridView_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            if (dg.CurrentCell != null)
            {
                dg.CurrentCell.Selected = false;
            }
        }

        /// <summary>
        /// Created once when the class is first used and reused by every call. Each SetView method
        /// clears and refills its grid and rehosts the same instance, which is why handler
        /// attachment has to guard against duplicates.
        /// </summary>
        static DataGridView gridViewForces = new DataGridView();
        static DataGridView gridViewDetails = new DataGridView();
        static DataGridViewCellStyle styleBold = new DataGridViewCellStyle();
    }
}
