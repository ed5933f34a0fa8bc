using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using MasonryWall.MWall;

namespace MasonryWall.Results
{
    /// <summary>
    /// Builds the text report of a design run line by line and prints it in pages, each page
    /// starting with the header lines, followed by the saved wall graphics when asked for.
    /// </summary>
    public class MWPrint
    {
        #region Singleton Implementation
        private static MWPrint instance = null;
        private MWPrint() { }
        public static MWPrint Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MWPrint();
                }
                return instance;
            }
        }
        #endregion

        // A report line holding only the form feed code marks a page break.
        private static readonly string sFormFeed = ((char)GlobalData.cFormFeed).ToString();

        private readonly List<string> m_Lines = new List<string>();
        private string[] m_Header;
        private List<List<string>> m_Pages;
        private int m_iPage;
        private Image m_Image;

        #region Report lines
        public void PrintLine(string sLine)
        {
            m_Lines.Add(sLine);
        }

        public void NewLine()
        {
            m_Lines.Add(string.Empty);
        }

        /// <summary>
        /// Short rule under a section title.
        /// </summary>
        public void sDash()
        {
            m_Lines.Add(new string('-', 35));
        }

        /// <summary>
        /// Long rule under a table heading, the width of the report.
        /// </summary>
        public void lDash()
        {
            m_Lines.Add(new string('-', 78));
        }

        public void InsertPageBreak()
        {
            m_Lines.Add(sFormFeed);
        }
        #endregion

        #region Pages
        /// <summary>
        /// Splits the report into pages of iPageLength lines, header included. After a page break
        /// the next line starts a new page, unless the current one holds nothing but the header.
        /// </summary>
        public List<List<string>> BuildPages(string[] sHeader, int iPageLength)
        {
            List<List<string>> pages = new List<List<string>>();
            List<string> page = null;
            bool bBreak = false;
            foreach (string sLine in m_Lines)
            {
                if (sLine == sFormFeed)
                {
                    bBreak = page != null && page.Count > sHeader.Length;
                    continue;
                }
                if (page == null || page.Count >= iPageLength || bBreak)
                {
                    page = new List<string>(sHeader);
                    pages.Add(page);
                    bBreak = false;
                }
                page.Add(sLine);
            }
            return pages;
        }
        #endregion

        #region PrintResults
        /// <summary>
        /// Prints the input data, the analysis results and the design report of the design method
        /// for the main wall and any parapet, as PrintOption selects, with the bar (reinforced) or
        /// grout spacing (unreinforced) chosen for each; bPrintGraphics adds the wall graphics image
        /// saved just before.
        /// </summary>
        public void PrintResults(ref bool[] PrintOption, ref int RebarDesignWall, int RebarDesignParapet, bool bReinfWall, bool bPrintGraphics)
        {
            try
            {
                m_Lines.Clear();
                GlobalData.IsFirstPage = true;
                if (PrintOption[0])
                {
                    PrintInputData();
                }

                int iWalls = GlobalData.fParapetHt > 0 ? 2 : 1;
                for (int WType = 1; WType <= iWalls; WType++)
                {
                    int iDesign = WType == GlobalData.MAIN_WALL ? RebarDesignWall : RebarDesignParapet;
                    if (m_Lines.Count > 0)
                    {
                        InsertPageBreak();
                    }
                    if (PrintOption[1])
                    {
                        PrintAnalysis(WType, bReinfWall);
                    }
                    if (GlobalData.sDesign == "IBC-S")
                    {
                        IbcStrength.Instance.PrintUBCS(WType, iDesign, PrintOption);
                    }
                    else if (bReinfWall)
                    {
                        ACIWall.Instance.PrintLMReslts(WType, iDesign, PrintOption);
                    }
                    else
                    {
                        UnReinfWall.Instance.PrintUnReinf(WType, iDesign, PrintOption);
                    }
                }

                m_Header = new string[GlobalData.cMaxHeaders];
                m_Header[0] = "MASONRY WALL DESIGN";
                m_Header[1] = "Job ID:           " + GlobalData.GeneralData[0];
                m_Header[2] = "Job Description:  " + GlobalData.GeneralData[1];
                m_Header[3] = "Designed By:      " + GlobalData.GeneralData[2];
                m_Header[4] = "Date:             " + DateTime.Now.ToShortDateString();
                m_Header[5] = new string('=', 78);
                m_Header[6] = string.Empty;
                m_Pages = null;
                m_iPage = 0;
                m_Image = null;
                if (bPrintGraphics && File.Exists(MWallDocument.ImageRTFFile))
                {
                    m_Image = Image.FromFile(MWallDocument.ImageRTFFile);
                }

                using (PrintDocument printDoc = new PrintDocument())
                {
                    printDoc.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);
                    PrintDialog prntDlg = new PrintDialog();
                    prntDlg.Document = printDoc;
                    if (prntDlg.ShowDialog() == DialogResult.OK)
                    {
                        printDoc.Print();
                    }
                }
                if (m_Image != null)
                {
                    m_Image.Dispose();
                    m_Image = null;
                }
            }
            catch (Exception ex)
            {
                GlobalData._ExceptionHandler.Message(ex, true);
            }
        }

        /// <summary>
        /// The input fields of the design page, each with its caption, value and unit.
        /// </summary>
        private void PrintInputData()
        {
            PrintLine("INPUT DATA:");
            sDash();
            PrintLine("Design Method = " + GlobalData.sDesign + ",  Material = " + GlobalData.sMaterial + ",  Mortar = " + GlobalData.sMortarMatl + " Type " + GlobalData.sMortarType);
            for (int i = 0; i < GlobalData.C_lbldbData.Length; i++)
            {
                if (GlobalData.C_lbldbData[i] != null && GlobalData.C_dbData[i] != null)
                {
                    string sLine = Convert.ToString(GlobalData.C_lbldbData[i].Content);
                    sLine = sLine + Microsoft.VisualBasic.Strings.Space(MWallDocument.Instance.EmptySpace(44, sLine.Length)) + "= " + GlobalData.C_dbData[i].Text;
                    if (GlobalData.C_LabelsUnits[i] != null)
                    {
                        sLine = sLine + Convert.ToString(GlobalData.C_LabelsUnits[i].Content);
                    }
                    PrintLine(sLine);
                }
            }
            NewLine();
        }

        /// <summary>
        /// The dimension and analysis rows of the summary for one wall, as the summary tab shows
        /// them.
        /// </summary>
        private void PrintAnalysis(int WType, bool bReinfWall)
        {
            GlobalData.Reslt1 = new string[9, 2];
            GlobalData.Reslt2 = new string[7, 6];
            GlobalData.Reslt1Text = new string[9, 4];
            GlobalData.Reslt2Text = new string[2, 8];
            if (GlobalData.sDesign == "IBC-S")
                IbcStrength.Instance.FormatSummaryUBCS(WType, ref GlobalData.Reslt1, ref GlobalData.Reslt1Text, ref GlobalData.Reslt2, ref GlobalData.Reslt2Text);
            else if (bReinfWall)
                ACIWall.Instance.FormatSummaryLMDiag(WType, ref GlobalData.Reslt1, ref GlobalData.Reslt1Text, ref GlobalData.Reslt2, ref GlobalData.Reslt2Text);
            else
                UnReinfWall.Instance.FormatSummaryUnReinf(WType, ref GlobalData.Reslt1, ref GlobalData.Reslt1Text, ref GlobalData.Reslt2, ref GlobalData.Reslt2Text);

            PrintLine(WType == GlobalData.MAIN_WALL ? "ANALYSIS RESULTS FOR MAIN WALL:" : "ANALYSIS RESULTS FOR PARAPET:");
            sDash();
            for (int iRow = 0; iRow < 9; iRow++)
            {
                for (int iCol = 0; iCol <= 1; iCol++)
                {
                    string sText = GlobalData.Reslt1Text[iRow, 2 * iCol];
                    if (!string.IsNullOrEmpty(sText) && !string.IsNullOrEmpty(GlobalData.Reslt1[iRow, iCol]))
                    {
                        sText = sText.Replace('|', ' ');
                        // As in the summary grid: an unset unit reads as empty, and the unit is
                        // added only when the value does not already hold it.
                        string sValue = GlobalData.Reslt1[iRow, iCol].Trim();
                        string sUnit = (GlobalData.Reslt1Text[iRow, 2 * iCol + 1] ?? "").Trim();
                        if (!sValue.Contains(sUnit))
                            sValue += " " + sUnit;
                        PrintLine(sText + Microsoft.VisualBasic.Strings.Space(MWallDocument.Instance.EmptySpace(44, sText.Length)) + "= " + sValue);
                    }
                }
            }
            NewLine();
        }

        /// <summary>
        /// Prints one page of report text in the print font, then the graphics image on a page of
        /// its own after the last text page.
        /// </summary>
        private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            using (System.Drawing.Font font = new System.Drawing.Font(GlobalData.grpPrintFontFace, 9))
            {
                float fLineHeight = font.GetHeight(e.Graphics);
                if (m_Pages == null)
                {
                    m_Pages = BuildPages(m_Header, (int)(e.MarginBounds.Height / fLineHeight));
                }
                if (m_iPage < m_Pages.Count)
                {
                    float y = e.MarginBounds.Top;
                    foreach (string sLine in m_Pages[m_iPage])
                    {
                        e.Graphics.DrawString(sLine, font, Brushes.Black, e.MarginBounds.Left, y);
                        y += fLineHeight;
                    }
                }
                else if (m_Image != null)
                {
                    float fScale = Math.Min(1f, Math.Min((float)e.MarginBounds.Width / m_Image.Width, (float)e.MarginBounds.Height / m_Image.Height));
                    e.Graphics.DrawImage(m_Image, e.MarginBounds.Left, e.MarginBounds.Top, m_Image.Width * fScale, m_Image.Height * fScale);
                }
                m_iPage++;
                e.HasMorePages = m_iPage < m_Pages.Count || (m_iPage == m_Pages.Count && m_Image != null);
            }
        }
        #endregion
    }
}
