/*
 * Prints a repair order's warranty claim as a multi-page document through the
 * System.Drawing.Printing PrintPage event. A caller fills the cover-page properties, calls
 * PrintOrPreview to load the repair order data and get a portrait PrintDocument, and routes that
 * document's PrintPage event to PrtDoc_PrintPage, which hands each page to Process_RO. Page 1 is a
 * cover page of vehicle and customer fields, and each later page carries part of one job, drawn by
 * Print_JobInfo in a fixed section order: basic info, labor, parts, misc expenses, totals. A page
 * can fill up partway through a section, so progress is kept in instance fields (page number, job
 * index, per-section row indexes, section flags and running totals), and the next PrintPage call
 * resumes from there. All text is placed in columns by padding strings in a monospaced font rather
 * than by measuring it.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;

using GarbeTro.Common;

namespace GarbeTro
{
	/// <summary>
	/// One instance holds both the cover-page inputs and the printing state that carries across
	/// pages. That state is reset only after Process_RO reports the last page, so an instance can
	/// serve one print or preview run at a time.
	/// </summary>
	class printClaim
	{
		/// <summary>
		/// Courier New is monospaced, and every column in the printout depends on that: labels and
		/// values line up only because each padded character has the same width.
		/// </summary>
		private const string FONT = "Courier New";
		/// <summary>
		/// Title size is used for the cover heading, header size for the cover-page fields, and
		/// detail size for the page header, the footer and all job detail.
		/// </summary>
		private const float TITLE_FONT_SIZE = 18f;
		private const float HEADER_FONT_SIZE = 12f;
		private const float DETAIL_FONT_SIZE = 8f;

		/// <summary>
		/// Cover-page values default to empty strings. RONum, OpenDate, ModelYear, Model,
		/// VehicleLicense, Odometer and EngineHours are later passed through PadRight, which throws
		/// if a caller assigns null through the property.
		/// </summary>
		private string _BAC = string.Empty;
		private string _RONum = string.Empty;
		private string _OpenDate = string.Empty;
		private string _Advisor = string.Empty;
		private string _CustomerName = string.Empty;
		private string _Vin = string.Empty;
		private string _ModelYear = string.Empty;
		private string _ModelMake = string.Empty;
		private string _Model = string.Empty;
		private string _VehicleLicense = string.Empty;
		private string _LicenseState = string.Empty;
		private string _Odometer = string.Empty;
		/// <summary>
		/// Printed on the cover page as "T" or "F".
		/// </summary>
		private bool _FranchiseVehicle = false;
		private string _EngineHours = string.Empty;
		private string _SpecialUseDesc = string.Empty;
		/// <summary>
		/// When true, the cover page gets four extra rows for the fleet company, PO, driver and
		/// driver ID.
		/// </summary>
		private bool _Fleet = false;
		private string _FleetCompany = string.Empty;
		private string _FleetPO = string.Empty;
		private string _FleetDriver = string.Empty;
		private string _FleetDriverID = string.Empty;

		/// <summary>
		/// Line_Number of the job being printed. It is shown in the page header and quoted as the
		/// filter value in the Select calls on the labor, parts, misc and splits tables.
		/// </summary>
		private string _JobNum = string.Empty;
		/// <summary>
		/// Running sums for the current job. They accumulate across continuation pages and are
		/// zeroed when the job finishes and again after the last page.
		/// </summary>
		private decimal _PartsTotal = 0;
		private decimal _LaborTotal = 0;
		private decimal _MiscTotal = 0;
		private decimal _CustomerParticipation = 0;
		private decimal _DealerParticipation = 0;
		private decimal _ROTotal = 0;
		private decimal _Deductible = 0;

		/// <summary>
		/// Created fresh by each successful PrintOrPreview call. It is also what the catch block
		/// there returns.
		/// </summary>
		private PrintDocument PrintDoc = null;
		/// <summary>
		/// Chooses between the preview and print frame geometry in Process_RO. It is set by
		/// PrintOrPreview and cleared after the last page.
		/// </summary>
		private bool _Preview = false;
		/// <summary>
		/// Filled by Load in PrintOrPreview. Its REPAIRORDERJOB rows are the jobs, and
		/// SERVICELABOR, SERVICELABOR_TECH, SERVICEPARTS, MISCEXPENSES and SPLITS are filtered per
		/// job.
		/// </summary>
		private RepairOrderData _RoData = new RepairOrderData();
		/// <summary>
		/// A value of 1 means the next PrintPage call draws the cover page. Larger values mean job
		/// pages.
		/// </summary>
		private int _PageNbr = 1;
		/// <summary>
		/// Row index in REPAIRORDERJOB of the job in progress. Print_JobInfo advances it only after
		/// all five sections of that job are done.
		/// </summary>
		private int _JobIndex = 0;
		/// <summary>
		/// Position of the next row to draw within the current job's filtered labor, parts and misc
		/// rows. These survive between pages so that a section cut off by the footer continues with
		/// the next undrawn row.
		/// </summary>
		private int _LaborIndex = 0;
		private int _PartsIndex = 0;
		private int _MiscIndex = 0;
		private int _LinesPerPage = 0;
		/// <summary>
		/// Rounded height in pixels of whichever font was measured last. Each print method measures
		/// again before using it.
		/// </summary>
		private int _LineHeight = 0;
		/// <summary>
		/// These defaults equal the print-mode values. Process_RO sets all three again on every
		/// page, according to _Preview.
		/// </summary>
		private int _LineLength = 790;
		private int _FooterYPos = 794;
		/// <summary>
		/// Y position of the rule under the page header, and where job detail starts on each job
		/// page.
		/// </summary>
		private int _LinesYPos = 50;
		/// <summary>
		/// Total width, in characters, to which the footer date is left-padded.
		/// </summary>
		private int _DatePad = 90;
		private float _LineWidth = 0;

		private Font _PrintFont = null;
		private StringBuilder _labels = null;
		private StringBuilder _DataLine = null;

		/// <summary>
		/// The thin pen draws the short rules above section totals. The thick pen draws the frame
		/// and the footer rule.
		/// </summary>
		private Pen _drPen1 = new Pen(Color.Black, 1);
		private Pen _drPen2 = new Pen(Color.Black, 2);
		/// <summary>
		/// Replaced on every page by the result of ModComm.ResizeImage, so each page passes the
		/// previously resized image back in.
		/// </summary>
		private Image LOGO = Properties.Resources.Veltario_Sig_H_RGB_OB;

		/// <summary>
		/// Per-job section completion flags. Print_JobInfo skips sections already marked done and
		/// clears all five once the job is complete.
		/// </summary>
		private bool _BasicInfoPrinted = false;
		private bool _LaborInfoPrinted = false;
		private bool _PartsInfoPrinted = false;
		private bool _MiscInfoPrinted = false;
		private bool _TotalInfoPrinted = false;

		/// <summary>
		/// Prepares a print run: it records the preview choice, loads the repair order identified
		/// by RONum, OpenDate and BAC, and returns a new portrait PrintDocument. It returns null
		/// when RONum is null or blank.
		/// </summary>
		internal PrintDocument PrintOrPreview(CacheManager.PrintPreview PVOption)
		{
			try
			{
				// The preview flag is set before the RONum check, so it stays set even when null
				// is returned.
				if (PVOption == CacheManager.PrintPreview.Preview)
				{
					_Preview = true;
				}

				if (RONum == null || RONum.Trim() == string.Empty) return null;

				// The data has to be loaded before any page is drawn, because Process_RO reads job
				// rows from _RoData as soon as the PrintPage event fires.
				_RoData.Load(RONum, OpenDate, BAC);

				// The PrintPage event is not attached here. The caller must wire it to
				// PrtDoc_PrintPage before printing or previewing.
				PrintDoc = new PrintDocument();

				PrintDoc.DefaultPageSettings.Landscape = false;

				return PrintDoc;
			}
			catch (Exception ex)
			{
				// On failure the error is reported and PrintDoc is returned as it stands. That is
				// null if the first call failed before construction, otherwise the document from
				// an earlier call.
				ModComm.HandleException(ex, "Error");
				return PrintDoc;
			}
		}

		/// <summary>
		/// Handler for PrintDocument.PrintPage, called once per page. It sets e.HasMorePages
		/// through Process_RO, which decides whether another call follows.
		/// </summary>
		internal void PrtDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			int yPos = 0;
			int xPos = 0;

			try
			{
				//wideout, this is the width of the box
				Pen p = new Pen(Color.Black, 2);

				//Font header font
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE);

				int xLeftMargin = 25;
				int yBottomMargin;
				int yTopMargin = 25;
				int xRightMargin;

				// PaperSize always reports portrait dimensions, so width and height are swapped
				// for landscape. For Letter (850 by 1100 hundredths of an inch) in portrait, the
				// right margin is 825 and the bottom margin 1075.
				if (e.PageSettings.Landscape)
				{
					xRightMargin = e.PageSettings.PaperSize.Height - 25;
					yBottomMargin = e.PageSettings.PaperSize.Width - 25;
				}
				else
				{
					xRightMargin = e.PageSettings.PaperSize.Width - 25;
					yBottomMargin = e.PageSettings.PaperSize.Height - 25;
				}

				// xPos and yPos start at 0 and are passed by reference through every drawing
				// method, which move them down the page.
				Process_RO(e, xLeftMargin, xRightMargin, yTopMargin, yBottomMargin, ref yPos, ref xPos);
			}
			catch (Exception ex)
			{
				// Any exception while drawing, such as a missing column or a DBNull in a cast, is
				// reported here instead of escaping into the print loop.
				ModComm.HandleException(ex, "Error");
			}
		}

		#region Process RO Methods

		/// <summary>
		/// Draws one page: frame, cover or job detail, and footer. It then decides whether another
		/// page follows and, after the last one, resets all cross-page state.
		/// </summary>
		private void Process_RO(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int yPos, ref int xPos)
		{
			// The width argument is 100. Because the result is stored back into LOGO, later pages
			// resize an already resized image.
			LOGO = ModComm.ResizeImage(100, LOGO);

			//the value holder for the fetched database value
			string fetchedValue = string.Empty;
			//the number of jobs on the ro
			int jobCount = 0;

			Font RespFont = new Font(FONT, DETAIL_FONT_SIZE);

			// GetHeight returns a float. It is rounded and parsed back to an int, and _LineHeight
			// falls to 0 if parsing fails.
			if (!int.TryParse(Math.Round(RespFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
			{
				_LineHeight = 0;
			}

			xPos = LeftMargin;
			yPos = TopMargin;

			//Determines the size
			Rectangle rect;
			// Preview draws the frame from the page margins. For portrait Letter the rectangle is
			// (20, 20, 815, 1060), rules run to x 834, and the footer sits at y 1065. Print mode
			// uses a fixed 770 by 1020 box, rules to x 790, and the footer at y 1015.
			if (_Preview)
			{
				rect = new Rectangle(xPos - 5, yPos - 5, (RightMargin - 10), 1060);

				_LineLength = RightMargin + 9;
				_FooterYPos = 1065;
				_DatePad = 100;
			}
			else
			{
				rect = new Rectangle(20, 20, 770, 1020);

				_LineLength = 790;
				_FooterYPos = 1015;
				_DatePad = 90;
			}
			e.Graphics.DrawRectangle(_drPen2, rect);

			_LinesPerPage = (_FooterYPos - _LinesYPos) / _LineHeight;

			//Count the job amount
			jobCount = _RoData.REPAIRORDERJOB.Rows.Count;

			// Setting HasMorePages after the cover forces at least a second page, even when the
			// repair order has no jobs. In that case the second page shows only the frame and
			// footer.
			if (_PageNbr == 1)
			{
				
				Print_CoverPage(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);
				e.HasMorePages = true;
			}
			// The footer is drawn on every page, the cover included, before any job content.
			Print_PageFooter(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);
			if (_PageNbr > 1)
			{
				xPos = LeftMargin;
				yPos = _LinesYPos;
				// Cleared so the loop below can tell whether this page has overrun or another job
				// is waiting.
				e.HasMorePages = false;
				// Only the first iteration draws anything. After it, HasMorePages is true whenever
				// work remains, and when the job just finished was the last one, z is already at
				// the end. So each job starts on its own page.
				for (int z = _JobIndex; z < jobCount; z++)
				{
					if (!e.HasMorePages) //page hasn't overrun
					{
						// On the iteration that draws, z equals _JobIndex, so the header's job
						// number and the detail rows come from the same row.
						_JobNum = _RoData.REPAIRORDERJOB.Rows[_JobIndex]["Line_Number"].ToString();

						Print_PageHeader(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);
						// z is passed by reference because Print_JobInfo reads rows through it and
						// sets _JobIndex to z + 1 when the job completes.
						Print_JobInfo(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref z);

						// Once a job finishes and another remains, the page ends here so the next
						// job begins on a fresh page.
						if (_JobIndex < jobCount)
							e.HasMorePages = true;
					}
				}
			}
			// Trace with two jobs that each fit on one page. Call 1 draws the cover and moves to
			// page 2. Call 2 finishes job 0, making _JobIndex 1, which is less than 2, so it moves
			// to page 3. Call 3 finishes job 1, making _JobIndex 2, so there are no more pages and
			// the state is reset.
			if (e.HasMorePages)
			{
				_PageNbr++;
			}
			else
			{
				// The reset lets a reused instance start again at the cover. Clearing _Preview
				// means a later print run uses print geometry unless PrintOrPreview sets preview
				// again.
				_Preview = false;
				_JobIndex = 0;
				_PageNbr = 1;

				_PartsTotal = 0;
				_LaborTotal = 0;
				_MiscTotal = 0;
				_CustomerParticipation = 0;
				_DealerParticipation = 0;
				_ROTotal = 0;
			}
		}

		#endregion

		#region Print Methods

		/// <summary>
		/// Draws the cover page: the title and logo above a thick rule, then label/value rows for
		/// the repair order, customer and vehicle, and the fleet rows when Fleet is true.
		/// </summary>
		private void Print_CoverPage(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
		{
			float x1, y1, x2, y2;
			Pen boldpen;

			_PrintFont = new Font(FONT, TITLE_FONT_SIZE, FontStyle.Bold);

			if (!int.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
			{
				_LineHeight = 0;
			}

			_LineWidth = RightMargin + LeftMargin;

			xPos = LeftMargin;
			yPos = TopMargin;

			// The logo's left edge is placed 110 pixels short of the rule's right end, just below
			// the top margin.
			e.Graphics.DrawImage(LOGO,( _LineLength - 110),(TopMargin + 2));

			_PrintFont = new Font(FONT, TITLE_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Ford - OWS Claim");
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			// Draw Line
			x1 = LeftMargin - 5;
			// With a top margin of 25, the rule sits at y 80. The following 65-pixel step puts the
			// first field row at y 90, just below it.
			y1 = TopMargin + 55;
			x2 = _LineLength;
			y2 = TopMargin + 55;
			boldpen = new Pen(Color.Black, 2);
			e.Graphics.DrawLine(boldpen, x1, y1, x2, y2);
			yPos = yPos + 65;

			//Header Font
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
			if (!int.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
			{
				_LineHeight = 0;
			}
			//FDC
			_labels = new StringBuilder("FDC:".PadLeft(20));
			_labels.Append(string.Empty.PadRight(30));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
			// Each row is drawn twice at the same point: bold labels right-aligned in 20 columns,
			// then regular values after 21 spaces. Each value therefore starts one column after
			// its label's colon.
			_DataLine = new StringBuilder(string.Empty.PadRight(21));
			_DataLine.Append(BAC);
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			// Doubling the line height leaves a blank line between groups of fields.
			yPos = yPos + (_LineHeight * 2);
			//RO number
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Repair Order No.:".PadLeft(20));
			_labels.Append(string.Empty.PadRight(15));
			_labels.Append("Open Date:".PadLeft(10));
			_labels.Append(string.Empty.PadRight(15));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
			// For the second column, the "Open Date:" label ends at column 20+15+10 = 45, and the
			// date starts at 21+14+11 = 46. A repair order number longer than 14 characters pushes
			// the date right, because PadRight never truncates.
			_DataLine = new StringBuilder(string.Empty.PadRight(21));
			_DataLine.Append(RONum.PadRight(14));
			_DataLine.Append(string.Empty.PadRight(11));
			_DataLine.Append(OpenDate.PadRight(14));
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Advisor Number
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Advisor Number:".PadLeft(20));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
			_DataLine = new StringBuilder(string.Empty.PadRight(21));
			_DataLine.Append(Advisor);
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + (_LineHeight * 2);
			//Customer Name
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Customer Name:".PadLeft(20));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
			_DataLine = new StringBuilder(string.Empty.PadRight(21));
			_DataLine.Append(CustomerName);
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + (_LineHeight * 2);
			//Vehicle VIN Number
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("VIN:".PadLeft(20));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
			_DataLine = new StringBuilder(string.Empty.PadRight(21));
			_DataLine.Append(VIN);
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Vehicle Year / Make
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Year:".PadLeft(20));
			_labels.Append(string.Empty.PadRight(15));
			_labels.Append("Make:".PadLeft(20));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
			// The "Make:" label ends at column 20+15+20 = 55, and the make starts at 21+14+21 =
			// 56. The same widths align "License State:" and "Franchise Vehicle:".
			_DataLine = new StringBuilder(string.Empty.PadRight(21));
			_DataLine.Append(ModelYear.PadRight(14));
			_DataLine.Append(string.Empty.PadRight(21));
			_DataLine.Append(ModelMake);
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Vehicle Model
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Model:".PadLeft(20));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
			_DataLine = new StringBuilder(string.Empty.PadRight(21));
			_DataLine.Append(Model.PadRight(14));
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Vehicle License/License State
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Vehicle License:".PadLeft(20));
			_labels.Append(string.Empty.PadRight(15));
			_labels.Append("License State:".PadLeft(20));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
			_DataLine = new StringBuilder(string.Empty.PadRight(21));
			_DataLine.Append(VehicleLicense.PadRight(14));
			_DataLine.Append(string.Empty.PadRight(21));
			_DataLine.Append(LicenseState);
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Vehicle Odo/Franchise Vehicle
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Odometer:".PadLeft(20));
			_labels.Append(string.Empty.PadRight(15));
			_labels.Append("Franchise Vehicle:".PadLeft(20));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
			_DataLine = new StringBuilder(string.Empty.PadRight(21));
			_DataLine.Append(Odometer.PadRight(14));
			_DataLine.Append(string.Empty.PadRight(21));
			if (FranchiseVehicle) _DataLine.Append("T"); else _DataLine.Append("F");
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Vehicle Hours
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Engine Hours:".PadLeft(20));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
			_DataLine = new StringBuilder(string.Empty.PadRight(21));
			_DataLine.Append(EngineHours.PadRight(14));
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Special Use Code Desc
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Special Use Desc:".PadLeft(20));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
			_DataLine = new StringBuilder(string.Empty.PadRight(21));
			_DataLine.Append(SpecialUseDesc);
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + (_LineHeight * 2);
			//if Fleet
			if (Fleet)
			{
				//Fleet Company
				_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
				_labels = new StringBuilder("Fleet Company Name:".PadLeft(20));
				e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
				_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
				_DataLine = new StringBuilder(string.Empty.PadRight(21));
				_DataLine.Append(FleetCompany);
				e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

				yPos = yPos + _LineHeight;
				//Fleet PO
				_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
				_labels = new StringBuilder("Fleet PO Number:".PadLeft(20));
				e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
				_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
				_DataLine = new StringBuilder(string.Empty.PadRight(21));
				_DataLine.Append(FleetPO);
				e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

				yPos = yPos + _LineHeight;
				//Fleet Driver Name
				_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
				_labels = new StringBuilder("Fleet Driver Name:".PadLeft(20));
				e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
				_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
				_DataLine = new StringBuilder(string.Empty.PadRight(21));
				_DataLine.Append(FleetDriver);
				e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

				yPos = yPos + _LineHeight;
				//Fleet Driver ID
				_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
				_labels = new StringBuilder("Fleet Driver ID:".PadLeft(20));
				e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
				_PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
				_DataLine = new StringBuilder(string.Empty.PadRight(21));
				_DataLine.Append(FleetDriverID);
				e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

				yPos = yPos + _LineHeight;
			}
		}

		/// <summary>
		/// Draws the detail font header on a job page, showing the repair order number, open date
		/// and current job number, and then the thick rule at _LinesYPos.
		/// </summary>
		private void Print_PageHeader(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
		{
			_LineWidth = RightMargin + LeftMargin;

			xPos = LeftMargin;
			yPos = TopMargin;

			//Font header font
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
			if (!int.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
			{
				_LineHeight = 0;
			}

			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);

			//RO number
			_labels = new StringBuilder("Repair Order No.:".PadLeft(20));
			_labels.Append(string.Empty.PadRight(15));
			_labels.Append("Open Date:".PadLeft(10));
			_labels.Append(string.Empty.PadRight(15));
			_labels.Append("Job Number:".PadLeft(12));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
			// The job number's label ends at column 20+15+10+15+12 = 72, and the value starts at
			// 21+14+11+14+13 = 73.
			_DataLine = new StringBuilder(string.Empty.PadRight(21));
			_DataLine.Append(RONum.PadRight(14));
			_DataLine.Append(string.Empty.PadRight(11));
			_DataLine.Append(OpenDate.PadRight(14));
			_DataLine.Append(string.Empty.PadRight(13));
			_DataLine.Append(_JobNum);
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Draw Line
			float x1 = LeftMargin - 5;
			float y1 = _LinesYPos;
			float x2 = _LineLength;
			float y2 = _LinesYPos;
			Pen boldpen = new Pen(Color.Black, 2);
			e.Graphics.DrawLine(boldpen, x1, y1, x2, y2);

			yPos = _LinesYPos;
		}

		/// <summary>
		/// Draws the thick footer rule at _FooterYPos with the page number and the current date and
		/// time beneath it.
		/// </summary>
		private void Print_PageFooter(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
		{
			//Temp Fonts
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);

			xPos = LeftMargin;

			float x1, y1, x2, y2;

			//Page Number
			string PageNum = _PageNbr.ToString();

			//Footer Line
			if (!int.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
			{
				_LineHeight = 0;
			}
			// The text is drawn at the rule's y, so it appears just below the rule and above the
			// frame's bottom edge.
			yPos = _FooterYPos;

			//Draw Line
			x1 = LeftMargin - 5;
			y1 = yPos;
			x2 = _LineLength;
			y2 = yPos;
			e.Graphics.DrawLine(_drPen2, x1, y1, x2, y2);

			//Draw footer
			_labels = new StringBuilder("Page No. ");
			_labels.Append(PageNum);
			// The date string is left-padded to _DatePad characters. On page 3, "Page No. 3" takes
			// 10 columns and the padded date ends at column 100 in print mode. DateTime.Now is
			// read on each page.
			_labels.Append(DateTime.Now.ToString().PadLeft(_DatePad));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
		}

		/// <summary>
		/// Runs one job's five sections in order, skipping any already done. Once a page has
		/// overrun, the remaining sections wait for the next page. It then either completes the job
		/// or asks for another page.
		/// </summary>
		private void Print_JobInfo(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
		{
			//Print Section Title
			if (!_BasicInfoPrinted)
			{
				Print_BasicInfo(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref z);
			}
			//Print Line Items
			if (!_LaborInfoPrinted && !e.HasMorePages)
			{
				Print_LaborInfo(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref z);
			}
			if (!_PartsInfoPrinted && !e.HasMorePages)
			{
				Print_PartsInfo(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref z);
			}
			if (!_MiscInfoPrinted && !e.HasMorePages)
			{
				Print_MiscInfo(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref z);
			}
			if (!_TotalInfoPrinted && !e.HasMorePages)
			{
				Print_TotalInfo(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref z);
			}

			// Only when all five sections are done are the flags, row indexes and per-job section
			// totals and participation amounts cleared and _JobIndex moved past this job.
			if (_BasicInfoPrinted && _LaborInfoPrinted && _PartsInfoPrinted && _MiscInfoPrinted && _TotalInfoPrinted)
			{
				_BasicInfoPrinted = false;
				_LaborInfoPrinted = false;
				_PartsInfoPrinted = false;
				_MiscInfoPrinted = false;
				_TotalInfoPrinted = false;

				_LaborIndex = 0;
				_PartsIndex = 0;
				_MiscIndex = 0;

				_LaborTotal = 0;
				_PartsTotal = 0;
				_MiscTotal = 0;
				_CustomerParticipation = 0;
				_DealerParticipation = 0;

				// z + 1 equals _JobIndex + 1, because Process_RO only draws on the iteration where
				// z equals _JobIndex.
				_JobIndex = z+1;
			}
			else
			{
				// This also catches sections that returned unfinished without setting
				// HasMorePages, such as a section with no rows and no room left for its total
				// line.
				e.HasMorePages = true;
			}
		}

		/// <summary>
		/// Draws the job's header block: three rows of claim fields, an optional row by claim type,
		/// and then either appeal text or the concern code, customer comments and tech notes.
		/// </summary>
		private void Print_BasicInfo(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
		{
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
			if (!int.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
			{
				_LineHeight = 0;
			}

			//Line Number 1
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
			// The three label columns end at columns 25, 25+10+25 = 60 and 60+10+30 = 100. The
			// value columns start at 26, 26+9+26 = 61 and 61+9+31 = 101, each one past its colon.
			_labels = new StringBuilder("Line Number:".PadLeft(25));
			_labels.Append(string.Empty.PadRight(10));
			_labels.Append("Claim Type:".PadLeft(25));
			_labels.Append(string.Empty.PadRight(10));
			_labels.Append("Repair Completion Date:".PadLeft(30));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
			_DataLine = new StringBuilder(string.Empty.PadRight(26));
			_DataLine.Append(_JobNum.PadRight(9));
			_DataLine.Append(string.Empty.PadRight(26));
			_DataLine.Append(_RoData.REPAIRORDERJOB.Rows[z]["Claim_Type"].ToString().PadRight(9));
			_DataLine.Append(string.Empty.PadRight(31));
			// The cast needs a DateTime in Completion_Date. A DBNull throws, and that exception is
			// reported by PrtDoc_PrintPage's catch.
			_DataLine.Append(((DateTime)_RoData.REPAIRORDERJOB.Rows[z]["Completion_Date"]).ToShortDateString());
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Line Number 2
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Sub Code:".PadLeft(25));
			_labels.Append(string.Empty.PadRight(10));
			_labels.Append("Odometer at Completion:".PadLeft(25));
			_labels.Append(string.Empty.PadRight(10));
			_labels.Append("Engine Hours at Completion:".PadLeft(30));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
			_DataLine = new StringBuilder(string.Empty.PadRight(26));
			_DataLine.Append(_RoData.REPAIRORDERJOB.Rows[z]["Sub_Code"].ToString().PadRight(9));
			_DataLine.Append(string.Empty.PadRight(26));
			_DataLine.Append(_RoData.REPAIRORDERJOB.Rows[z]["Completion_Odometer"].ToString().PadRight(9));
			_DataLine.Append(string.Empty.PadRight(31));
			_DataLine.Append(_RoData.REPAIRORDERJOB.Rows[z]["Completion_Engine_Hours"].ToString());
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Line Number 3
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Manual Review Required:".PadLeft(25));
			_labels.Append(string.Empty.PadRight(10));
			_labels.Append("Hold at Pre-Validation:".PadLeft(25));
			_labels.Append(string.Empty.PadRight(10));
			// Only claim type "31" gets the Related Damage label and value. Other types get 30
			// blank columns instead.
			if (_RoData.REPAIRORDERJOB.Rows[z]["Claim_Type"].ToString() == "31")
			{
				_labels.Append("Related Damage:".PadLeft(30));
			}
			else
			{
				_labels.Append(string.Empty.PadLeft(30));
			}
			
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
			_DataLine = new StringBuilder(string.Empty.PadRight(26));
			// The indicator columns are converted with Convert.ToBoolean and printed as "T" or
			// "F", padded to 9 to keep the next column in place.
			if (System.Convert.ToBoolean(_RoData.REPAIRORDERJOB.Rows[z]["Manual_Review_Ind"])) _DataLine.Append("T".PadRight(9)); else _DataLine.Append("F".PadRight(9));
			_DataLine.Append(string.Empty.PadRight(26));
			if (System.Convert.ToBoolean(_RoData.REPAIRORDERJOB.Rows[z]["Hold_At_PreValidation"])) _DataLine.Append("T".PadRight(9)); else _DataLine.Append("F".PadRight(9));
			_DataLine.Append(string.Empty.PadRight(31));
			if (_RoData.REPAIRORDERJOB.Rows[z]["Claim_Type"].ToString() == "31")
			{
				if (System.Convert.ToBoolean(_RoData.REPAIRORDERJOB.Rows[z]["Related_Damage_Ind"])) _DataLine.Append("T"); else _DataLine.Append("F");
			}
			else
			{
				_labels.Append(string.Empty);
			}
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Line Number 4
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Pre-Defined Repair Code:".PadLeft(25));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
			_DataLine = new StringBuilder(string.Empty.PadRight(26));
			_DataLine.Append(_RoData.REPAIRORDERJOB.Rows[z]["PreDefined_Repair_Code"].ToString());
			e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			// Claim types 21, 22 and 23 get an extra row for the original repair order, elapsed
			// odometer and install date. Install_Date must hold a DateTime for the cast.
			if (_RoData.REPAIRORDERJOB.Rows[z]["Claim_Type"].ToString() == "21" || _RoData.REPAIRORDERJOB.Rows[z]["Claim_Type"].ToString() == "22" || _RoData.REPAIRORDERJOB.Rows[z]["Claim_Type"].ToString() == "23")
			{
				//Line Number 5
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
				_labels = new StringBuilder("Original RO:".PadLeft(25));
				_labels.Append(string.Empty.PadRight(10));
				_labels.Append("Elapsed Odometer:".PadLeft(25));
				_labels.Append(string.Empty.PadRight(10));
				_labels.Append("Original Install Date:".PadLeft(30));
				e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
				_DataLine = new StringBuilder(string.Empty.PadRight(26));
				_DataLine.Append(_RoData.REPAIRORDERJOB.Rows[z]["Original_RO"].ToString().PadRight(9));
				_DataLine.Append(string.Empty.PadRight(26));
				_DataLine.Append(_RoData.REPAIRORDERJOB.Rows[z]["Elapsed_Odometer"].ToString().PadRight(9));
				_DataLine.Append(string.Empty.PadRight(31));
				_DataLine.Append(((DateTime)_RoData.REPAIRORDERJOB.Rows[z]["Install_Date"]).ToShortDateString());
				e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

				yPos = yPos + _LineHeight;
			}

			//labor or parts claim, cues for parsing how this section will be laid out
			if (_RoData.REPAIRORDERJOB.Rows[z]["Claim_Type"].ToString() == "A1")
			{
				//Line Number 5 - Appeals
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
				// Claim type "A1" prints the appeal reason code and appeal comments in place of
				// the concern code, customer comments and tech notes.
				_labels = new StringBuilder("Appeal Reason Code:".PadLeft(25));
				e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
				_DataLine = new StringBuilder(string.Empty.PadRight(26));
				_DataLine.Append(_RoData.REPAIRORDERJOB.Rows[z]["Appeal_Reason_Code"].ToString());
				e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

				yPos = yPos + _LineHeight;
				//Line Number 6 - Appeals
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
				_labels = new StringBuilder("Appeal Comments:");
				e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
				yPos = yPos + _LineHeight;
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
				_DataLine = new StringBuilder();
				// Line Wraparounds
				int j = 0;
				// Carriage returns and line feeds become spaces, so the only line breaks in the
				// printed text are the ones the wrapping below inserts.
				string RemainingComments = _RoData.REPAIRORDERJOB.Rows[z]["Appeal_Comments"].ToString().Replace("\n", " ").Replace("\r", " ");
				while (RemainingComments.Length > 0)
				{
					// Text longer than 100 characters is cut at the last space at or before index
					// 100. For 130 characters with a space at index 95, the first line is
					// characters 0 to 94, and the remaining 34 characters, trimmed, form the
					// second line, giving j = 2.
					if (RemainingComments.Length > 100)
					{
						int i = 100;
						// If the text contains no space, the condition fails at once and the cut
						// stays at 100. If the only spaces lie beyond index 100, the scan reaches
						// 0.
						for (; (i > 0 && RemainingComments.Contains(" ") && RemainingComments[i] != ' '); i--) { };
						// The scan reaching 0 means no usable space was found, so the text is
						// hard-cut at 100 characters.
						if (i == 0) i = 100;
						_DataLine.AppendLine(RemainingComments.Substring(0, i));
						// Trimming drops the space at the cut, so the next line does not start
						// with a blank.
						RemainingComments = RemainingComments.Substring(i).Trim();
						j++;
					}
					else
					{
						_DataLine.AppendLine(RemainingComments);
						RemainingComments = "";
						j++;
					}
				}
				// All wrapped lines are drawn with one DrawString call as a multi-line string.
				// yPos then moves by j lines.
				e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

				// Empty comments give j = 0: nothing visible is drawn and yPos does not move.
				yPos = yPos + (_LineHeight * j);
			}
			else
			{
				// The concern-code row appears only for the listed claim types. All non-appeal
				// types still get customer comments and tech notes.
				switch (_RoData.REPAIRORDERJOB.Rows[z]["Claim_Type"].ToString())
				{
					case "11":
					case "13":
					case "14":
					case "21":
					case "22":
					case "23":
					case "41":
					case "61":
					case "71":
						//Line Number 5 - Labor
						_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
						_labels = new StringBuilder("Customer Concern Code:".PadLeft(25));
						e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
						_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
						_DataLine = new StringBuilder(string.Empty.PadRight(26));
						_DataLine.Append(_RoData.REPAIRORDERJOB.Rows[z]["Complaint_Code"].ToString());
						e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

						yPos = yPos + _LineHeight;
						break;
				}

				//Line Number 6 - Labor
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
				_labels = new StringBuilder("Customer Comments:");
				e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
				yPos = yPos + _LineHeight;
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
				_DataLine = new StringBuilder();
				// Line Wraparounds
				int j = 0;
				// Customer comments are wrapped the same way as the appeal comments: cut at the
				// last space within 100 characters, or hard-cut at 100.
				string RemainingComments = _RoData.REPAIRORDERJOB.Rows[z]["Complaint_Description"].ToString().Replace("\n", " ").Replace("\r", " ");
				while (RemainingComments.Length > 0)
				{
					if (RemainingComments.Length > 100)
					{
						int i = 100;
						for (; (i > 0 && RemainingComments.Contains(" ") && RemainingComments[i] != ' '); i--) { };
						if (i == 0) i = 100;
						_DataLine.AppendLine(RemainingComments.Substring(0, i));
						RemainingComments = RemainingComments.Substring(i).Trim();
						j++;
					}
					else
					{
						_DataLine.AppendLine(RemainingComments);
						RemainingComments = "";
						j++;
					}
				}
				e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

				yPos = yPos + (_LineHeight * j);

				//Line Number 7 - Labor
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
				_labels = new StringBuilder("Tech Notes:");
				e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
				yPos = yPos + _LineHeight;
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
				_DataLine = new StringBuilder();
				// Line Wraparounds
				j = 0;
				// Tech notes reuse j and RemainingComments with the same wrapping.
				RemainingComments = _RoData.REPAIRORDERJOB.Rows[z]["Tech_Notes"].ToString().Replace("\n", " ").Replace("\r", " ");
				while (RemainingComments.Length > 0)
				{
					if (RemainingComments.Length > 100)
					{
						int i = 100;
						for (; (i > 0 && RemainingComments.Contains(" ") && RemainingComments[i] != ' '); i--) { };
						if (i == 0) i = 100;
						_DataLine.AppendLine(RemainingComments.Substring(0, i));
						RemainingComments = RemainingComments.Substring(i).Trim();
						j++;
					}
					else
					{
						_DataLine.AppendLine(RemainingComments);
						RemainingComments = "";
						j++;
					}
				}
				e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

				yPos = yPos + (_LineHeight * j);
			}
			// No position in this method is compared with _FooterYPos, so the whole block is drawn
			// on the job's first detail page however long the comments run.
			yPos = yPos + (_LineHeight * 2);
			_BasicInfoPrinted = true;
		}

		/// <summary>
		/// Draws the job's labor rows from _LaborIndex onward while they fit, and adds the labor
		/// total only after every row has been drawn.
		/// </summary>
		private void Print_LaborInfo(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
		{
			float x1, y1, x2, y2;

			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
			if (!int.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
			{
				_LineHeight = 0;
			}

			//Labor Title
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
			// The title and column header are redrawn on every call, so a continuation page
			// repeats them above the remaining rows.
			_labels = new StringBuilder("Labor:");
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Labor Header
			_labels = new StringBuilder("Labor Op".PadRight(15));
			_labels.Append("Tech".PadRight(10));
			_labels.Append("Hours".PadRight(10));
			_labels.Append("Amount".PadLeft(70));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;

			StringBuilder filter = new StringBuilder();
			// A DataTable.Select expression with the job number quoted as a string value.
			filter.Append("Line_Number"); filter.Append(" = '"); filter.Append(_JobNum); filter.Append("'");
			DataRow[] dr = _RoData.SERVICELABOR.Select(filter.ToString());

			if (dr.Length > 0)
			{
				DataRow[] drTech = null;
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
				// Resuming at _LaborIndex skips the rows already drawn on earlier pages.
				for (int i = _LaborIndex; i < dr.Length; i++)
				{
					// Once this page has overrun, the remaining iterations do nothing, and the
					// undrawn rows wait for the next page.
					if (!e.HasMorePages)
					{
						if (yPos + _LineHeight < _FooterYPos)
						{
							// Service Labor Op
							_DataLine = new StringBuilder(dr[i]["Labor_Op"].ToString().PadRight(15));

							// Filter Service Labor Tech
							filter = new StringBuilder();
							filter.Append("Line_Number"); filter.Append(" = '"); filter.Append(_JobNum); filter.Append("'");
							// The tech is matched by both Line_Number and Labor_Auto_ID. Only the
							// first match is printed, and 10 blank columns appear when there is
							// none.
							filter.Append(" AND "); filter.Append("Labor_Auto_ID"); filter.Append(" = "); filter.Append(dr[i]["Labor_Auto_ID"]);
							drTech = _RoData.SERVICELABOR_TECH.Select(filter.ToString());
							if (drTech.Length > 0) _DataLine.Append(drTech[0]["TechID_DMS"].ToString().PadRight(10)); else _DataLine.Append(string.Empty.PadRight(10));

							// Service Labor Amounts
							_DataLine.Append(string.Format("{0:###.00}", (decimal)dr[i]["Time"]).PadLeft(6).PadRight(10));
							// After 15+10+10 = 35 columns, padding to 70 right-aligns the amount
							// at column 105, under the "Amount" header. For example, 1234.5 prints
							// as "$1,234.50".
							_DataLine.Append(string.Format("{0:$###,###,###.00}", (decimal)dr[i]["Labor_Amt"]).PadLeft(70));
							// Added only when the row is drawn, so the total stays correct across
							// pages.
							_LaborTotal += (decimal)dr[i]["Labor_Amt"];
							e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

							yPos = yPos + _LineHeight;

							_LaborIndex++;
						}

						// The section stops when less than two line heights remain above the
						// footer, which leaves room for the page to end cleanly.
						if ((yPos + (_LineHeight * 2)) > _FooterYPos)
							e.HasMorePages = true;
					}
				}

				// The total is drawn only once every row has been drawn. Otherwise the flag stays
				// clear and the section resumes on the next page.
				if (_LaborIndex >= dr.Length)
				{
					// Draw Line
					x1 = 650;
					y1 = yPos;
					x2 = 750;
					y2 = yPos;
					e.Graphics.DrawLine(_drPen1, x1, y1, x2, y2);

					// Labor Total
					yPos = yPos + 4;
					_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
					// 85 label columns plus a value padded to 20 ends the total at column 105, in
					// line with the row amounts.
					_labels = new StringBuilder("Labor Total:".PadLeft(85));
					e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
					_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
					_DataLine = new StringBuilder(string.Empty.PadRight(85));
					_DataLine.Append(string.Format("{0:$###,###,###.00}", _LaborTotal).PadLeft(20));
					e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

					yPos = yPos + (_LineHeight * 2);

					_LaborInfoPrinted = true;
				}
			}
			else
			{
				// With no labor rows, only the zero total is drawn, and only if a line still fits.
				// Otherwise Print_JobInfo requests another page.
				if (yPos + _LineHeight < _FooterYPos)
				{
					// Draw Line
					x1 = 650;
					y1 = yPos;
					x2 = 750;
					y2 = yPos;
					e.Graphics.DrawLine(_drPen1, x1, y1, x2, y2);

					// Labor Total
					yPos = yPos + 4;
					_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
					_labels = new StringBuilder("Labor Total:".PadLeft(85));
					e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
					_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
					_DataLine = new StringBuilder(string.Empty.PadRight(85));
					_DataLine.Append(string.Format("{0:$###,###,###.00}", _LaborTotal).PadLeft(20));
					e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

					yPos = yPos + (_LineHeight * 2);

					_LaborInfoPrinted = true;
				}
			}
		}

		/// <summary>
		/// Draws the job's parts rows from _PartsIndex onward while they fit, computes each line
		/// amount, marks failed parts, and adds the parts total once all rows have been drawn.
		/// </summary>
		private void Print_PartsInfo(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
		{
			float x1, y1, x2, y2;

			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
			if (!int.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
			{
				_LineHeight = 0;
			}

			//Parts Title
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Parts:");
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Parts Header
			_labels = new StringBuilder("Prefix".PadRight(7));
			_labels.Append("Base".PadRight(9));
			_labels.Append("Suffix".PadRight(9));
			_labels.Append("Condition".PadRight(12));
			_labels.Append("Qty".PadLeft(8));
			_labels.Append("Unit".PadLeft(20));
			_labels.Append("Core".PadLeft(20));
			_labels.Append("Amount".PadLeft(20));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;

			StringBuilder filter = new StringBuilder();
			filter.Append("Line_Number"); filter.Append(" = '"); filter.Append(_JobNum); filter.Append("'");
			DataRow[] dr = _RoData.SERVICEPARTS.Select(filter.ToString());

			if (dr.Length > 0)
			{
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
				for (int i = _PartsIndex; i < dr.Length; i++)
				{
					if (!e.HasMorePages)
					{
						if (yPos + _LineHeight < _FooterYPos)
						{
							// Service Part
							_DataLine = new StringBuilder(dr[i]["Part_Prefix"].ToString().PadRight(7));
							_DataLine.Append(dr[i]["Part_Base"].ToString().PadRight(9));
							_DataLine.Append(dr[i]["Part_Suffix"].ToString().PadRight(9));
							_DataLine.Append(dr[i]["Condition_Code"].ToString().PadRight(12));
							// The format "#,###.00" prints a quantity of 1 as "1.00" and 0.5 as
							// ".50".
							_DataLine.Append(string.Format("{0:#,###.00}", (decimal)dr[i]["Item_Quantity"]).PadLeft(8));
							_DataLine.Append(string.Format("{0:$###,###,###.00}", (decimal)dr[i]["Unit_Price"]).PadLeft(20));
							_DataLine.Append(string.Format("{0:$###,###,###.00}", (decimal)dr[i]["Core_Amt"]).PadLeft(20));
							// The line amount is unit price plus core, times quantity. A unit of
							// 10.00, a core of 5.00 and a quantity of 2 give 30.00.
							decimal tAmount = (((decimal)dr[i]["Unit_Price"] + (decimal)dr[i]["Core_Amt"]) * ((decimal)dr[i]["Item_Quantity"]));
							_DataLine.Append(string.Format("{0:$###,###,###.00}", tAmount).PadLeft(20));
							// The asterisk follows the amount column and is explained by the
							// legend printed on the parts total line.
							if (System.Convert.ToBoolean(dr[i]["Failed_Part"])) _DataLine.Append("*");
							_PartsTotal += tAmount;
							e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

							yPos = yPos + _LineHeight;

							_PartsIndex++;
						}

						if ((yPos + (_LineHeight * 2)) > _FooterYPos)
							e.HasMorePages = true;
					}
				}

				// The legend and total appear together only once every part row has been drawn.
				// They end at column 105 like the row amounts.
				if (_PartsIndex >= dr.Length)
				{
					// Draw Line
					x1 = 650;
					y1 = yPos;
					x2 = 750;
					y2 = yPos;
					e.Graphics.DrawLine(_drPen1, x1, y1, x2, y2);

					// Parts Total
					yPos = yPos + 4;
					_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
					_labels = new StringBuilder("* - Indicates Causal Part".PadRight(50));
					_labels.Append("Parts Total:".PadLeft(35));
					e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
					_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
					_DataLine = new StringBuilder(string.Empty.PadRight(85));
					_DataLine.Append(string.Format("{0:$###,###,###.00}", _PartsTotal).PadLeft(20));
					e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

					yPos = yPos + (_LineHeight * 2);

					_PartsInfoPrinted = true;
				}
			}
			else
			{
				if (yPos + _LineHeight < _FooterYPos)
				{
					// Draw Line
					x1 = 650;
					y1 = yPos;
					x2 = 750;
					y2 = yPos;
					e.Graphics.DrawLine(_drPen1, x1, y1, x2, y2);

					// Parts Total
					yPos = yPos + 4;
					_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
					_labels = new StringBuilder("* - Indicates Causal Part".PadRight(50));
					_labels.Append("Parts Total:".PadLeft(35));
					e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
					_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
					_DataLine = new StringBuilder(string.Empty.PadRight(85));
					_DataLine.Append(string.Format("{0:$###,###,###.00}", _PartsTotal).PadLeft(20));
					e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

					yPos = yPos + (_LineHeight * 2);

					_PartsInfoPrinted = true;
				}
			}
		}

		private void Print_MiscInfo(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
		{
			// Selects the job's expense rows with the same quoted Line_Number filter used for
			// labor and parts.
			StringBuilder filter = new StringBuilder();
			filter.Append("Line_Number"); filter.Append(" = '"); filter.Append(_JobNum); filter.Append("'");
			DataRow[] drExpenses = _RoData.MISCEXPENSES.Select(filter.ToString());

			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
			if (!int.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
			{
				_LineHeight = 0;
			}

			//Misc Title
			_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
			_labels = new StringBuilder("Misc Expenses:");
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;
			//Misc Header
			_labels = new StringBuilder("Code".PadRight(15));
			_labels.Append("Days".PadRight(10));
			_labels.Append("Hours".PadRight(10));
			// The "Invoice Num" header is right-aligned to column 55, while invoice values are
			// left-aligned from column 35 in a 20-column field.
			_labels.Append("Invoice Num".PadLeft(20));
			_labels.Append("Amount".PadLeft(50));
			e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

			yPos = yPos + _LineHeight;

			if (drExpenses.Length > 0)
			{
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
				for (int i = _MiscIndex; i < drExpenses.Length; i++)
				{
					if (!e.HasMorePages)
					{
						if (yPos + _LineHeight < _FooterYPos)
						{
							// Service Expense Code
							_DataLine = new StringBuilder(drExpenses[i]["Expense_Code"].ToString().PadRight(15));
							_DataLine.Append(drExpenses[i]["Expense_Days"].ToString().PadRight(10));
							// The format "#,###.#" keeps at most one decimal digit, so 2.5 hours
							// prints as "2.5".
							_DataLine.Append(string.Format("{0:#,###.#}", (decimal)drExpenses[i]["Expense_Hours"]).PadRight(10));
							_DataLine.Append(drExpenses[i]["Invoice_Num"].ToString().PadRight(20));
							_DataLine.Append(string.Format("{0:$###,###,###.00}", (decimal)drExpenses[i]["Expense_Amt"]).PadLeft(50));
							// Accumulated only for drawn rows, like the labor and parts totals.
							_MiscTotal += (decimal)drExpenses[i]["Expense_Amt"];
							e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

							yPos = yPos + _LineHeight;

							_MiscIndex++;
						}

						if ((yPos + (_LineHeight * 2)) > _FooterYPos)
							e.HasMorePages = true;
					}
				}

				// As with labor and parts, the total waits until every expense row has been drawn.
				if (_MiscIndex >= drExpenses.Length)
				{
					// Draw Line
					float x1 = 650;
					float y1 = yPos;
					float x2 = 750;
					float y2 = yPos;
					e.Graphics.DrawLine(_drPen1, x1, y1, x2, y2);

					// Misc Total
					yPos = yPos + 4;
					_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
					_labels = new StringBuilder("Misc Expenses Total:".PadLeft(85));
					e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
					_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
					_DataLine = new StringBuilder(string.Empty.PadRight(85));
					_DataLine.Append(string.Format("{0:$###,###,###.00}", _MiscTotal).PadLeft(20));
					e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

					yPos = yPos + (_LineHeight * 2);

					_MiscInfoPrinted = true;
				}
			}
			else
			{
				if (yPos + _LineHeight < _FooterYPos)
				{
					// Draw Line
					float x1 = 650;
					float y1 = yPos;
					float x2 = 750;
					float y2 = yPos;
					e.Graphics.DrawLine(_drPen1, x1, y1, x2, y2);

					// Misc Total
					yPos = yPos + 4;
					_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
					_labels = new StringBuilder("Misc Expenses Total:".PadLeft(85));
					e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
					_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
					_DataLine = new StringBuilder(string.Empty.PadRight(85));
					_DataLine.Append(string.Format("{0:$###,###,###.00}", _MiscTotal).PadLeft(20));
					e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

					yPos = yPos + (_LineHeight * 2);

					_MiscInfoPrinted = true;
				}
			}
		}

		/// <summary>
		/// Draws the participation amounts from the job's first SPLITS row for certain claim types,
		/// then the repair total. It needs enough room for each part or it asks for another page.
		/// </summary>
		private void Print_TotalInfo(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
		{
			float x1, y1, x2, y2;

			StringBuilder filter = new StringBuilder();
			filter.Append("Line_Number"); filter.Append(" = '"); filter.Append(_JobNum); filter.Append("'");
			DataRow[] dr = _RoData.SPLITS.Select(filter.ToString());

			// Without any split rows, only the repair total is drawn, with both participation
			// amounts still at zero.
			if (dr.Length > 0)
			{
				// Four line heights are needed so that the participation rows and the repair total
				// fit together. Otherwise the whole block moves to the next page.
				if (yPos + (_LineHeight * 4) > _FooterYPos)
				{
					e.HasMorePages = true;
				}
				else
				{
					//Customer Participation
					switch (_RoData.REPAIRORDERJOB.Rows[z]["Claim_Type"].ToString())
					{
						// Claim types 11, 12, 13, 14 and 71 show both customer and dealer
						// participation. Type 61 shows dealer participation only. Other types show
						// neither, even when split rows exist.
						case "11":
						case "12":
						case "13":
						case "14":
						case "71":
							_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
							_labels = new StringBuilder("Customer Participation:".PadLeft(85));
							e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
							_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
							_DataLine = new StringBuilder(string.Empty.PadRight(85));
							_DataLine.Append(string.Format("{0:$###,###,###.00}", (decimal)dr[0]["Customer_Participation"]).PadLeft(20));
							// The stored amount is what the repair total below subtracts. It is
							// only overwritten for the claim types shown, and is cleared when the
							// job finishes.
							_CustomerParticipation = (decimal)dr[0]["Customer_Participation"];
							e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
							yPos = yPos + _LineHeight;
							//Dealer Participation
							_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
							_labels = new StringBuilder("Dealer Participation:".PadLeft(85));
							e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
							_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
							_DataLine = new StringBuilder(string.Empty.PadRight(85));
							_DataLine.Append(string.Format("{0:$###,###,###.00}", (decimal)dr[0]["DealerParticipation"]).PadLeft(20));
							_DealerParticipation = (decimal)dr[0]["DealerParticipation"];
							e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
							yPos = yPos + _LineHeight;
							break;
						// Only dealer participation is stored here, so the customer amount stays
						// zero for this claim type.
						case "61":
							_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
							_labels = new StringBuilder("Dealer Participation:".PadLeft(85));
							e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
							_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
							_DataLine = new StringBuilder(string.Empty.PadRight(85));
							_DataLine.Append(string.Format("{0:$###,###,###.00}", (decimal)dr[0]["DealerParticipation"]).PadLeft(20));
							_DealerParticipation = (decimal)dr[0]["DealerParticipation"];
							e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
							yPos = yPos + _LineHeight;
							break;
					}
				}
			}

			// The repair total is skipped when the participation block already overran, or when
			// one more line would pass the footer. The flag then stays clear so the section is
			// retried on the next page.
			if (e.HasMorePages || yPos + _LineHeight > _FooterYPos)
			{
				e.HasMorePages = true;
			}
			else
			{
				// Draw Line
				x1 = 650;
				y1 = yPos;
				x2 = 750;
				y2 = yPos;
				e.Graphics.DrawLine(_drPen1, x1, y1, x2, y2);

				// Repair Total
				yPos = yPos + 4;
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
				_labels = new StringBuilder("Repair Total:".PadLeft(85));
				e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
				_PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
				_DataLine = new StringBuilder(string.Empty.PadRight(85));
				//Labortotal + partstotal + misc total - CustomerParticipation - DealerParticipation
				_ROTotal = _LaborTotal + _PartsTotal + _MiscTotal - _CustomerParticipation - _DealerParticipation;
				// With labor 200.00, parts 150.00, misc 30.00, customer participation 50.00 and
				// dealer participation 20.00, the repair total is 310.00, printed as "$310.00".
				_DataLine.Append(string.Format("{0:$###,###,###.00}", _ROTotal).PadLeft(20));
				e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
				yPos = yPos + _LineHeight;

				// This is the last flag Print_JobInfo checks before it marks the job complete and
				// advances _JobIndex.
				_TotalInfoPrinted = true;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Plain accessors over the fields above. A caller sets them before PrintOrPreview. BAC,
		/// RONum and OpenDate also identify the repair order passed to Load.
		/// </summary>
		internal string BAC { get { return _BAC; } set { _BAC = value; } }
		internal string RONum { get { return _RONum; } set { _RONum = value; } }
		internal string OpenDate { get { return _OpenDate; } set { _OpenDate = value; } }
		internal string Advisor { get { return _Advisor; } set { _Advisor = value; } }
		internal string CustomerName { get { return _CustomerName; } set { _CustomerName = value; } }
		internal string VIN { get { return _Vin; } set { _Vin = value; } }
		internal string ModelYear { get { return _ModelYear; } set { _ModelYear = value; } }
		internal string ModelMake { get { return _ModelMake; } set { _ModelMake = value; } }
		internal string Model { get { return _Model; } set { _Model = value; } }
		internal string VehicleLicense { get { return _VehicleLicense; } set { _VehicleLicense = value; } }
		internal string LicenseState { get { return _LicenseState; } set { _LicenseState = value; } }
		internal string Odometer { get { return _Odometer; } set { _Odometer = value; } }
		/// <summary>
		/// Printed on the cover page as "T" or "F" beside the odometer.
		/// </summary>
		internal bool FranchiseVehicle { get { return _FranchiseVehicle; } set { _FranchiseVehicle = value; } }
		internal string EngineHours { get { return _EngineHours; } set { _EngineHours = value; } }
		internal string SpecialUseDesc { get { return _SpecialUseDesc; } set { _SpecialUseDesc = value; } }
		/// <summary>
		/// Gates the four fleet rows at the end of the cover page.
		/// </summary>
		internal bool Fleet { get { return _Fleet; } set { _Fleet = value; } }
		internal string FleetCompany { get { return _FleetCompany; } set { _FleetCompany = value; } }
		internal string FleetPO { get { return _FleetPO; } set { _FleetPO = value; } }
		internal string FleetDriver { get { return _FleetDriver; } set { _FleetDriver = value; } }
		internal string FleetDriverID { get { return _FleetDriverID; } set { _FleetDriverID = value; } }

		#endregion
	}
}
