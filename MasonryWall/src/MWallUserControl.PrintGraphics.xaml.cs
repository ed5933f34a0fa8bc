/*
 * Renders either the wall diagram or a page of P-vs-M results onto the print panel's drawing
 * surface, saves it as a PNG in the temp folder and, for the printer destination, starts printing.
 * PrintInputOutputGraphics releases the current graphics context and re-initialises it on
 * PrintingPanel with the print font. For the printer it then draws a header, followed by the wall
 * plot or a text block of wall data and design loads topped off by the results plot. The finished
 * surface is read back through DirectXGraphics.getSurface, encoded as PNG and saved, and the path
 * is stored in MWallDocument.ImageRTFFile before StartPrint runs. plotwall_obj is shared state
 * created by SetPlotWallObj; its ImageShiftedBy, XRatio and YRatio are changed for each plot and
 * then reset to 0, 1 and 1.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

using System.Xml.Xsl;
using System.IO.IsolatedStorage;
using EvnoDor;

using System.Windows.Media;
using Microsoft.DirectX.Direct3D;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using MasonryWall;
using MasonryWall.MWall;
using MasonryWall.Results;

namespace MasonryWall
{
	public partial class MWallUserControl : UserControl
	{
		/// <summary>
		/// Needs print_diagram or print_PvsMDiagram set; when both are set, only the wall diagram
		/// is drawn. Any exception is shown in a message box and rethrown, and the finally block
		/// disposes the surf, grStream and image fields.
		/// </summary>
		void PrintInputOutputGraphics(GlobalData.PrintDestination PrintDestination)
		{
			try
			{
				if (print_diagram || print_PvsMDiagram)
				{
					// The panel gets a fixed size before the graphics context is re-bound to its
					// handle below.
					PrintingPanel.Height = 1000;
					PrintingPanel.Width = 1071;
					// The old context is released first, then the context from
					// MWallGraphics.Instance is initialised on the printing panel with the print
					// font face and width.
					this._MWallGraphics.m_MWallGraphics.ReleaseGraphics();
					this._MWallGraphics = MWallGraphics.Instance;
					this._MWallGraphics.m_MWallGraphics.InitGraphics(this.PrintingPanel.Handle, GlobalData.grpPrintFontFace, GlobalData.grpPrintFontWidth, false);
					this.m_MWallDocument = MWallDocument.Instance;
					// plotwall_obj must exist before drawing starts, because every gtext call
					// reads its XRatio and YRatio.
					SetPlotWallObj();

					// All gtext and plot calls must fall between BeginDraw and EndDraw, since the
					// surface is read only after EndDraw.
					this._MWallGraphics.m_MWallGraphics.BeginDraw();

					if (PrintDestination == GlobalData.PrintDestination.PRINTER)
					{
						this._MWallGraphics.m_MWallGraphics.gtext(2000, 10, "Masonry Wall 6.1 - MASONRY WALL ANALYSIS AND DESIGN", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						this._MWallGraphics.m_MWallGraphics.gtext(40, 100, new string('=', 105), 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);

						this._MWallGraphics.m_MWallGraphics.gtext(60, 200, "Job ID  : " + GlobalData.GeneralData[0].ToString().Trim(), 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						this._MWallGraphics.m_MWallGraphics.gtext(60, 300, "Job Description :" + GlobalData.GeneralData[1].ToString().Trim(), 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						// A non-empty designer name is right-aligned: the start x moves left 70
						// units per character plus a 40-unit margin, so a 10-character name starts
						// at 7000 - 700 - 40 = 6260. An empty name prints only the label at 7000.
						if (GlobalData.GeneralData[2].ToString().Trim().Length > 0)
						{
							this._MWallGraphics.m_MWallGraphics.gtext(7000 - (GlobalData.GeneralData[2].ToString().Trim().Length * 70) - 40, 300, "Designed By :" + GlobalData.GeneralData[2].ToString().Trim(), 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						}
						else
						{
							this._MWallGraphics.m_MWallGraphics.gtext(7000, 300, "Designed By :", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						}
						this._MWallGraphics.m_MWallGraphics.gtext(60, 400, new string('=', 105), 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
					}

					if (print_diagram)
					{
						if (PrintDestination == GlobalData.PrintDestination.PRINTER)
						{
							this._MWallGraphics.m_MWallGraphics.gtext(2500, 700, "GRAPHICS SUMMARY OF MASONRY WALL DATA", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							// The plot is shifted by 200 and stretched 1.2 vertically so it sits
							// below the header. The values are then reset to 0, 1 and 1 so later
							// drawing with plotwall_obj starts from the defaults.
							plotwall_obj.ImageShiftedBy = 200;
							plotwall_obj.XRatio = 1.0f;
							plotwall_obj.YRatio = 1.2;
							plotwall_obj.PlotWall(true);
							plotwall_obj.ImageShiftedBy = 0.0f;
							plotwall_obj.XRatio = 1.0f;
							plotwall_obj.YRatio = 1.0f;
						}
						else
						{
							// For a non-printer destination, the plot is drawn with the current
							// shift and ratios and no header.
							plotwall_obj.PlotWall(true);
						}
					}
					else if (print_PvsMDiagram)
					{
						float fTheoreticalArea;
						float fAreaOfSteelMin;
						string sTemp;
						string sLoadComb;
						string sUnit;
						string sUnityCheck;
						string sRBDesignTitle;
						string sRebarDesignCmd;
						bool IncludeDlsPlLlrLl;
						// Each string starts empty; LoadCombLabels fills sLoadComb and
						// sRBDesignTitle through ref.
						sTemp = string.Empty;
						sLoadComb = string.Empty;
						sUnit = string.Empty;
						sUnityCheck = string.Empty;
						sRBDesignTitle = string.Empty;
						sRebarDesignCmd = string.Empty;
						sRebarDesignCmd = string.Empty;
						IncludeDlsPlLlrLl = false;

						MasonryWall.Results.MasonrySubs.Instance.LoadCombLabels(GlobalData._MWallUserControl.plotwall_obj.giLC, GlobalData.fStressIncr, ref sLoadComb, ref sRBDesignTitle, IncludeDlsPlLlrLl);

						int iSelectedRebar;
						// With no rebar selected (index -1), the first design is used.
						// iRebarSelIndex is 1-based, so each array lookup subtracts 1.
						iSelectedRebar = GlobalData._MWallUserControl.cboRebarDesign.SelectedIndex == -1 ? 0 : GlobalData._MWallUserControl.cboRebarDesign.SelectedIndex;
						int iRebarSelIndex;
						iRebarSelIndex = iSelectedRebar + 1;
						// giLC and gWType are also 1-based and are decremented to index the
						// per-combination and per-wall-type arrays.
						sRebarDesignCmd = GlobalData._MWallDocument.FmtRebarDesign(iRebarSelIndex, GlobalData.DesignSpa[iRebarSelIndex - 1, GlobalData._MWallUserControl.plotwall_obj.gWType - 1]);
						// Suffix appended to each per-strip value, giving the design strip width
						// in the display unit.
						sUnit = " / " + Convert.ToString(GlobalData.fWallWidth * GlobalData.Unit.Inc) + GlobalData.Unit.IncStr;

						this._MWallGraphics.m_MWallGraphics.gtext(60, 700, "MASONRY WALL DATA:", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						this._MWallGraphics.m_MWallGraphics.gtext(60, 770, new string('-', 35), 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);

						// Only the labels differ between a main wall and a parapet; the three
						// values are the same fields.
						if (GlobalData._MWallUserControl.plotwall_obj.gWType == GlobalData.MAIN_WALL)
						{
							this._MWallGraphics.m_MWallGraphics.gtext(60, 900, "Wall Height", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(2500, 900, "=  " + GlobalData._MWallDocument.Format3(GlobalData.fWallHt * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt) + GlobalData.Unit.FtStr, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(60, 1000, "Nominal Wall Thickness", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(2500, 1000, "= " + GlobalData._MWallDocument.Format3(GlobalData.fWallThick * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + GlobalData.Unit.IncStr, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(60, 1100, "Depth to c.g. Steel, Wall", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(2500, 1100, "=  " + GlobalData._MWallDocument.Format3(GlobalData.fWallCgs * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + GlobalData.Unit.IncStr, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						}
						else
						{
							this._MWallGraphics.m_MWallGraphics.gtext(60, 900, "Parapet Height", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(2500, 900, "=  " + GlobalData._MWallDocument.Format3(GlobalData.fWallHt * GlobalData.Unit.Ft, GlobalData.Unit.FtFmt) + GlobalData.Unit.FtStr, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(60, 1000, "Nominal Parapet Thickness", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(2500, 1000, "=  " + GlobalData._MWallDocument.Format3(GlobalData.fWallThick * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + GlobalData.Unit.IncStr, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(60, 1100, "Depth to c.g. Steel, Wall", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(2500, 1100, "=  " + GlobalData._MWallDocument.Format3(GlobalData.fWallCgs * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + GlobalData.Unit.IncStr, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						}

						this._MWallGraphics.m_MWallGraphics.gtext(60, 1200, "Design Strip Width", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						this._MWallGraphics.m_MWallGraphics.gtext(2500, 1200, "=  " + GlobalData._MWallDocument.Format3(GlobalData.fWallWidth * GlobalData.Unit.Inc, GlobalData.Unit.IncFmt) + GlobalData.Unit.IncStr, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);

						this._MWallGraphics.m_MWallGraphics.gtext(60, 1400, "DESIGN LOADS:", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						this._MWallGraphics.m_MWallGraphics.gtext(60, 1470, new string('-', 35), 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);

						// Prints whichever moment has the larger magnitude, with its sign kept.
						// For example, MinMom -500 and MaxMom 300 print -500; MinMom -200 and
						// MaxMom 300 print 300.
						if (Math.Abs(GlobalData.MinMom[GlobalData._MWallUserControl.plotwall_obj.giLC - 1, GlobalData._MWallUserControl.plotwall_obj.gWType - 1]) > GlobalData.MaxMom[GlobalData._MWallUserControl.plotwall_obj.giLC - 1, GlobalData._MWallUserControl.plotwall_obj.gWType - 1])
						{
							this._MWallGraphics.m_MWallGraphics.gtext(60, 1600, "Moment,", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(2200, 1600, "Ms", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(2500, 1600, "= " + GlobalData.MinMom[GlobalData._MWallUserControl.plotwall_obj.giLC - 1, GlobalData._MWallUserControl.plotwall_obj.gWType - 1] + GlobalData.Unit.FtLbStr + sUnit, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						}
						else
						{
							this._MWallGraphics.m_MWallGraphics.gtext(60, 1600, "Moment,", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(2200, 1600, "Ms", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
							this._MWallGraphics.m_MWallGraphics.gtext(2500, 1600, "= " + GlobalData.MaxMom[GlobalData._MWallUserControl.plotwall_obj.giLC - 1, GlobalData._MWallUserControl.plotwall_obj.gWType - 1] + GlobalData.Unit.FtLbStr + sUnit, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						}
						this._MWallGraphics.m_MWallGraphics.gtext(60, 1700, "Axial Load,", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						this._MWallGraphics.m_MWallGraphics.gtext(2200, 1700, "Ps", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						this._MWallGraphics.m_MWallGraphics.gtext(2500, 1700, "= " + GlobalData.MaxAxial[GlobalData._MWallUserControl.plotwall_obj.giLC - 1, GlobalData._MWallUserControl.plotwall_obj.gWType - 1] + GlobalData.Unit.LbfStr + sUnit, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						this._MWallGraphics.m_MWallGraphics.gtext(60, 1800, "Load Combination", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						this._MWallGraphics.m_MWallGraphics.gtext(2500, 1800, "= " + GlobalData.sLCName, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						this._MWallGraphics.m_MWallGraphics.gtext(60, 2000, "Rebar Design", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						this._MWallGraphics.m_MWallGraphics.gtext(2500, 2000, "= " + sRebarDesignCmd, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						// Furnished steel per strip = bar area × strip width / bar spacing. For
						// example, 0.31 × 12 / 24 = 0.155, which is then scaled by Inc squared
						// into display units.
						fTheoreticalArea = GlobalData.Bar[iRebarSelIndex - 1].Ab * GlobalData.fWallWidth
						/ GlobalData.DesignSpa[iRebarSelIndex - 1, GlobalData._MWallUserControl.plotwall_obj.gWType - 1];
						// TrimStart(null) strips the leading whitespace that the fixed-width
						// format can leave.
						GlobalData.sTemp = GlobalData._MWallDocument.Format3(fTheoreticalArea * Math.Pow(GlobalData.Unit.Inc, 2), "##0.000").ToString().TrimStart(null) + GlobalData.Unit.AsFStr;
						this._MWallGraphics.m_MWallGraphics.gtext(60, 2100, "Furnished Area of Steel", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						this._MWallGraphics.m_MWallGraphics.gtext(2500, 2100, "= " + GlobalData.sTemp + sUnit, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						// Minimum steel = ratio × strip width × (thickness − fFudgeFactor). For
						// example, 0.002 × 12 × (8 − 0.5) = 0.18.
						fAreaOfSteelMin = GlobalData.fMinSteelRatio * GlobalData.fWallWidth * (GlobalData.fWallThick - GlobalData.fFudgeFactor);
						GlobalData.sTemp = GlobalData._MWallDocument.Format3(fAreaOfSteelMin * Math.Pow(GlobalData.Unit.Inc, 2), "##0.000").ToString().TrimStart(null) + GlobalData.Unit.AsFStr;
						this._MWallGraphics.m_MWallGraphics.gtext(60, 2200, "Minimum Area of Steel", 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);
						this._MWallGraphics.m_MWallGraphics.gtext(2500, 2200, "= " + GlobalData.sTemp + sUnit, 0, 0, plotwall_obj.XRatio, plotwall_obj.YRatio);

						// The results plot is shifted by 350 and stretched 1.8 vertically so it
						// clears the text block above, then the values are reset to the defaults.
						plotwall_obj.ImageShiftedBy = 350;
						plotwall_obj.XRatio = 1.0f;
						plotwall_obj.YRatio = 1.8;
						plotwall_obj.results();
						plotwall_obj.ImageShiftedBy = 0.0f;
						plotwall_obj.XRatio = 1.0f;
						plotwall_obj.YRatio = 1.0f;
					}
					// Drawing must be ended before the surface is taken for encoding.
					this._MWallGraphics.m_MWallGraphics.EndDraw();
					// The fields are cleared before being reassigned, so the finally block only
					// disposes objects created in this call, or nothing if a step below fails
					// first.
					surf = null;
					grStream = null;
					image = null;
					surf = (this._MWallGraphics.m_MWallGraphics as DirectXGraphics).getSurface();
					grStream = SurfaceLoader.SaveToStream(ImageFileFormat.Png, surf);
					// The image is decoded from the PNG stream, which must stay open until the
					// image is saved; both are disposed only in finally.
					image = System.Drawing.Image.FromStream(grStream);
					string file;
					// A project with no name is saved as untitled.png in the temp folder.
					if (MWallDocument.Instance.ProjectName.ToString().Equals(""))
					{
						file = Path.GetTempPath() + "untitled.png";
					}
					else
					{
						// The project name's last four characters are replaced with .png. For
						// example, Wall1.mwl becomes Wall1.png in the temp folder.
						int len = MWallDocument.Instance.ProjectName.Length;
						file = Path.GetTempPath() + MWallDocument.Instance.ProjectName.Substring(0, len - 4) + ".png";
					}
					image.Save(file, System.Drawing.Imaging.ImageFormat.Png);
					// The saved path is published on MWallDocument for later use; the printer is
					// started only for the printer destination.
					MWallDocument.ImageRTFFile = file;
					if (PrintDestination == GlobalData.PrintDestination.PRINTER)
					{
						StartPrint();
					}
				}
				else
				{
					// Reached when neither graphics flag is set; nothing is drawn or saved.
					MessageBox.Show("Please select the graphics tab that you want to print.", "Mwall", MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
				}
			}
			catch (Exception e)
			{

				MessageBox.Show("Exception: " + e.Message);
				// A bare throw rethrows the exception with its original stack trace after the
				// message has been shown.
				throw;
			}
			finally
			{
				// Runs on success, on an exception and on the no-selection path, releasing the
				// surface, stream and image.
				if (surf != null)
					surf.Dispose();
				if (grStream != null)
					grStream.Dispose();
				if (image != null)
					image.Dispose();
			}
		}
		/// <summary>
		/// Creates plotwall_obj only when it is absent; an existing instance keeps its current
		/// shift, ratios and settings.
		/// </summary>
		private void SetPlotWallObj()
		{
			if (this.plotwall_obj == null)
			{
				this.plotwall_obj = new csWallGraphics();
			}
		}
	}
}
