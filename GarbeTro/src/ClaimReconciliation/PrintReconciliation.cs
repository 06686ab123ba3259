/*
 * Builds a paginated claim reconciliation report for one repair order and draws it through
 * System.Drawing.Printing, for both printing and preview. PrintOrPreview runs six stored
 * procedures and loads their results into in-memory DataTables: jobs, labor, parts, misc expenses,
 * exceptions and taxes. It then hands back a PrintDocument whose PrintPage event must be wired to
 * PrtDocPrintPage. Each PrintPage call draws a header and footer and as many jobs and job sections
 * as fit. Progress is kept in instance fields: the job index, each section's row index, the
 * section-done flags and the running totals. The next PrintPage call resumes exactly where the
 * previous page stopped.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using GarbeTro.Common;
using GarbeTro.Properties;

namespace GarbeTro.ClaimReconciliation
{
    /// <summary>
    /// One instance serves one report, because pagination progress, totals and the job table schema
    /// all live in fields that persist between PrintPage calls.
    /// </summary>
    class PrintReconciliation
    {
        #region Declarations

        /// <summary>
        /// Query inputs and header values. They are set through the properties below before
        /// PrintOrPreview, and every stored procedure call reuses them.
        /// </summary>
        private string _bac = String.Empty;
        private string _roNum = String.Empty;
        private string _generationDate = String.Empty;
        private string _deductible = String.Empty;
        /// <summary>
        /// Job number of the job currently being drawn, refreshed per job in ProcessRo and used in
        /// every detail-table filter.
        /// </summary>
        private string _jobNum = String.Empty;
        private DateTime _claimPaidDate;
        /// <summary>
        /// Claim id of the current job, taken from the job row's ClaimId column and matched against
        /// CRAutoId in the detail tables.
        /// </summary>
        private int _claimId;
        /// <summary>
        /// One row per job for the repair order: alphanumeric job numbers first in reader order,
        /// then numeric ones ascending. Its row count bounds the page loop.
        /// </summary>
        private readonly DataTable _jobs = new DataTable();
        /// <summary>
        /// Detail tables filled directly by SqlDataAdapter, so their columns are whatever the
        /// stored procedures return; each section filters them per job.
        /// </summary>
        private readonly DataTable _parts = new DataTable();
        private readonly DataTable _labor = new DataTable();
        private readonly DataTable _misc = new DataTable();
        private readonly DataTable _exceptions = new DataTable();
        private readonly DataTable _taxes = new DataTable();
        /// <summary>
        /// Document returned to the caller. It stays null until the data load succeeds and is
        /// returned as-is by the error path.
        /// </summary>
        private PrintDocument _printDoc;
        /// <summary>
        /// Selects the preview geometry in ProcessRo. Set by PrintOrPreview and cleared after the
        /// last page is rendered.
        /// </summary>
        private bool _preview;
        /// <summary>
        /// Position of the next job to draw. It survives between PrintPage calls, so a new page
        /// starts at the job that did not finish.
        /// </summary>
        private int _jobIndex;
        /// <summary>
        /// Number of rows of the current job's labor section already drawn; a resumed page
        /// continues the row loop from here. The parts, misc, exception and tax indexes work the
        /// same way.
        /// </summary>
        private int _laborIndex;
        private int _partsIndex;
        private int _miscIndex;
        private int _exceptionIndex;
        private int _taxIndex;
        /// <summary>
        /// Page counter shown in the footer. Page 1 selects the taller header with title, logo and
        /// deductible line.
        /// </summary>
        private int _pageNbr = 1;
        /// <summary>
        /// Running section totals. They keep accumulating across a page break and are zeroed only
        /// when a whole job is finished.
        /// </summary>
        private decimal _partsTotal;
        private decimal _laborTotal;
        private decimal _miscTotal;
        private decimal _taxTotal;
        /// <summary>
        /// Rounded pixel height of the current font, recomputed before each block. Every vertical
        /// step and fit test is a multiple of it.
        /// </summary>
        private int _lineHeight;
        private Font _printFont;
        /// <summary>
        /// Reused builders for a bold label line and the regular data line drawn over it at the
        /// same position. In the monospaced font, padding with spaces lines up the values after
        /// their labels.
        /// </summary>
        private StringBuilder _labels;
        private StringBuilder _dataLine;
        /// <summary>
        /// X where horizontal rules end and the logo is anchored (logo at _lineLength - 110).
        /// ProcessRo overwrites these layout values on every page for print or preview.
        /// </summary>
        private int _lineLength = 790;
        /// <summary>
        /// Y of the footer rule. Body content must stay above it; every fit test compares against
        /// this value.
        /// </summary>
        private int _footerYPos = 794;
        /// <summary>
        /// Y where body content starts and where the header's separator is drawn (4 above). Set by
        /// PrintPageHeader: 105 on page 1, 50 after.
        /// </summary>
        private int _linesYPos = 50;
        /// <summary>
        /// Width the footer timestamp is left-padded to, which pushes it toward the right edge of
        /// the page.
        /// </summary>
        private int _datePad = 90;
        /// <summary>
        /// Family name passed to every Font constructor. Courier New is monospaced, which the
        /// space-padded column layout depends on.
        /// </summary>
        private const string Font = "Courier New";
        private readonly Pen _drPen1 = new Pen(Color.Black, 1F);
        private readonly Pen _drPen2 = new Pen(Color.Black, 2F);
        /// <summary>
        /// Logo image, replaced by ModComm.ResizeImage(100, _logo) at the start of every page.
        /// </summary>
        private Image _logo = Resources.Veltario_Sig_H_RGB_OB;
        private const float TitleFontSize = 18;
        private const float DetailFontSize = 8;
        /// <summary>
        /// Section-done flags for the current job. PrintJobInfo only moves to the next job once all
        /// six are true, and then clears them.
        /// </summary>
        private bool _basicInfoPrinted;
        private bool _laborInfoPrinted;
        private bool _partsInfoPrinted;
        private bool _miscInfoPrinted;
        private bool _taxInfoPrinted;
        private bool _exceptionInfoPrinted;

        #endregion Declarations

        #region Properties

        /// <summary>
        /// Bac, RoNum, GenerationDate and Deductible have private getters, so outside code can only
        /// supply them. They feed the queries, the header and the error context.
        /// </summary>
        internal string Bac
        {
            private get { return _bac; }
            set { _bac = value; }
        }

        internal string RoNum
        {
            private get { return _roNum; }
            set { _roNum = value; }
        }

        internal string GenerationDate
        {
            private get { return _generationDate; }
            set { _generationDate = value; }
        }

        internal DateTime ClaimPaidDate
        {
            get { return _claimPaidDate; }
            set { _claimPaidDate = value; }
        }

        internal string Deductible
        {
            private get { return _deductible; }
            set { _deductible = value; }
        }

        #endregion Properties

        #region Event Handlers

        /// <summary>
        /// Loads all report data and returns a fresh portrait PrintDocument. It returns null when
        /// RoNum is null or blank, before any database call. Nothing in this class attaches
        /// PrtDocPrintPage to the document's PrintPage event.
        /// </summary>
        internal PrintDocument PrintOrPreview(CacheManager.PrintPreview pvOption)
        {
            try
            {
                // Only the Preview option sets the flag; any other option leaves it as it was, and
                // ProcessRo clears it after the final page.
                if (pvOption == CacheManager.PrintPreview.Preview)
                {
                    _preview = true;
                }

                if (RoNum == null || RoNum.Trim() == String.Empty) return null;

                // Must run before any page is drawn, because PrtDocPrintPage reads only the cached
                // tables.
                GetReconciliationInfo();

                _printDoc = new PrintDocument();
                _printDoc.DefaultPageSettings.Landscape = false;

                return _printDoc;
            }
            catch (Exception e)
            {
                // On failure the exception goes to ModComm.HandleException, and the method returns
                // _printDoc, which is null unless an earlier call created one.
                ModComm.HandleException(e, "Error");
                return _printDoc;
            }
        }

        /// <summary>
        /// PrintPage handler. It sets the detail font and computes the right margin: 25 units
        /// inside the paper edge, using the height as width when landscape. For example, a paper
        /// width of 850 gives 825.
        /// </summary>
        internal void PrtDocPrintPage(object sender, PrintPageEventArgs e)
        {
            int xPos = 0;
            int yPos = 0;

            try
            {
                _printFont = new Font(Font, DetailFontSize);

                int rightMargin = e.PageSettings.Landscape ? e.PageSettings.PaperSize.Height - 25 : e.PageSettings.PaperSize.Width - 25;

                // Fixed left and top margins of 25. yPos and xPos are only local starting values;
                // ProcessRo repositions them.
                ProcessRo(e, 25, rightMargin, 25, ref yPos, ref xPos);
            }
            catch (Exception ex)
            {
               ModComm.HandleException(ex, "Error");
            }
        }

        #endregion Event Handlers

        #region Methods

        /// <summary>
        /// Draws one page. It sets the geometry for preview or print, draws the border, header and
        /// footer, then feeds jobs to PrintJobInfo until one overflows. Finally it sets
        /// HasMorePages and either advances the page counter or resets the state for a fresh run.
        /// </summary>
        private void ProcessRo(PrintPageEventArgs e, int leftMargin, int rightMargin, int topMargin, ref int yPos, ref int xPos)
        {
            // Runs on every page and replaces the stored logo with the resized result.
            _logo = ModComm.ResizeImage(100, _logo);

            // GetHeight returns a float; it is rounded and parsed back into an int, falling back
            // to 0 if parsing fails.
            if (!Int32.TryParse(Math.Round(_printFont.GetHeight(e.Graphics)).ToString(), out _lineHeight))
            {
                _lineHeight = 0;
            }

            xPos = leftMargin; 
            yPos = topMargin;

            Rectangle rectangle;
            // Preview uses a border sized from the page's right margin and a lower footer (1065).
            // Printing uses a fixed 770x1020 border and a footer at 1015. For example, a right
            // margin of 825 gives a border width of 815 and rules ending at 834.
            if (_preview)
            {
                rectangle = new Rectangle(xPos - 5, yPos - 5, rightMargin - 10, 1060);
                _lineLength = rightMargin + 9;
                _footerYPos = 1065;
                _datePad = 100;
            }
            else
            {
                rectangle = new Rectangle(20, 20, 770, 1020);
                _lineLength = 790;
                _footerYPos = 1015;
                _datePad = 90;
            }

            e.Graphics.DrawRectangle(_drPen2, rectangle);

            // Job count is captured before the loop; both the loop and the final more-pages check
            // compare against it.
            int rCount = _jobs.Rows.Count;

            // The header must follow the geometry setup, because it uses _lineLength for the logo
            // and separator and sets _linesYPos for the body.
            PrintPageHeader(e, leftMargin, topMargin, ref xPos, ref yPos);

            // The footer moves yPos to _footerYPos, so the body position is restored right after
            // from _linesYPos.
            PrintPageFooter(e, leftMargin, ref xPos, ref yPos);                                         

            xPos = leftMargin; 
            yPos = _linesYPos;

            // Cleared so each page starts fresh. Any section that runs out of room sets it, and
            // every later step checks it.
            e.HasMorePages = false;

            // Starts at the first unfinished job. Once a job overflows and HasMorePages is set,
            // the remaining iterations do nothing.
            for (var z = _jobIndex; z < rCount; z++)
            {
                if (!e.HasMorePages)
                {
                    // The current job is read through _jobIndex. PrintJobInfo sets _jobIndex to z
                    // + 1 when a job completes, so it tracks z as the loop advances.
                    _jobNum = _jobs.Rows[_jobIndex]["JobNum"].ToString();
                    _claimId = (int)_jobs.Rows[_jobIndex]["ClaimId"];

                    PrintJobInfo(e, ref xPos, ref yPos, ref z);

                    // A finished job can still push yPos past the footer; then the following jobs
                    // are held for the next page.
                    if (yPos > _footerYPos)
                    {
                        e.HasMorePages = true;
                    }
                }
            }

            // Unfinished jobs force another page even when no section set the flag.
            if (_jobIndex < rCount)
            {
                e.HasMorePages = true;
            }

            // More pages pending: only the page number changes, and all resume state stays in the
            // fields.
            if (e.HasMorePages)
            {
                _pageNbr++;
                return;
            }

            // Last page done: preview mode, job position and page number return to their starting
            // values so the document can be rendered again. Section flags and totals were already
            // cleared by PrintJobInfo.
            _preview = false;
            _jobIndex = 0;
            _pageNbr = 1;
        }

        /// <summary>
        /// Draws the header block and the separator line, then leaves yPos at _linesYPos. Page 1
        /// adds a title, the logo and a deductible and generation-date line, and reserves 105
        /// pixels for them; later pages reserve 50.
        /// </summary>
        private void PrintPageHeader(PrintPageEventArgs e, int leftMargin, int topMargin, ref int xPos, ref int yPos)
        {
            xPos = leftMargin;
            yPos = topMargin;

            if (_pageNbr == 1)
            {
                _linesYPos = 105;                

                _printFont = new Font(Font, TitleFontSize, FontStyle.Bold);

                if (!Int32.TryParse(Math.Round(_printFont.GetHeight(e.Graphics)).ToString(), out _lineHeight))
                {
                    _lineHeight = 0;
                }

                xPos = leftMargin;
                yPos = topMargin;
                // The logo's right side sits 110 left of _lineLength, so it follows the preview or
                // print width set in ProcessRo.
                e.Graphics.DrawImage(_logo, _lineLength - 110, topMargin + 2);

                _printFont = new Font(Font, TitleFontSize, FontStyle.Bold);
                _labels = new StringBuilder("Ford - OWS Claim Reconciliation");
                e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
                // Advance by the 18-point title height measured above, before switching back to
                // the 8-point detail font.
                yPos = yPos + _lineHeight;
            }
            else
            {
                _linesYPos = 50; 
            }

            _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);
            if (!Int32.TryParse(Math.Round(_printFont.GetHeight(e.Graphics)).ToString(), out _lineHeight))
            {
                _lineHeight = 0;
            }

            _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);
            // Label columns: "Repair Order No.:" fills 0-16, " FDC:" ends at column 37 and "Claim
            // Paid Date:" ends at column 73.
            _labels = new StringBuilder("Repair Order No.:".PadLeft(17));
            _labels.Append(String.Empty.PadRight(15));
            _labels.Append("FDC:".PadLeft(5));
            _labels.Append(String.Empty.PadRight(18));
            _labels.Append("Claim Paid Date:".PadLeft(18));

            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

            _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

            // Data columns: 18 spaces put the RO number at column 18. BAC starts at column 38
            // (18+14+6), right after the "FDC:" label, and the date starts at column 74
            // (38+17+19), right after its label.
            _dataLine = new StringBuilder(String.Empty.PadRight(18));
            _dataLine.Append(RoNum.PadRight(14));
            _dataLine.Append(String.Empty.PadRight(6));
            _dataLine.Append(Bac.PadRight(17));
            _dataLine.Append(String.Empty.PadRight(19));
            _dataLine.Append(ClaimPaidDate.ToShortDateString());

            e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + _lineHeight;

            // Only page 1 shows deductible and generation date. This line is not advanced past,
            // because _linesYPos (105) already leaves room below it.
            if (_pageNbr == 1)
            {
                _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                _labels = new StringBuilder("Deductible:".PadLeft(17));
                _labels.Append(String.Empty.PadRight(38));
                _labels.Append("Generation Date:".PadLeft(18));

                e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                // Deductible starts at column 18 after its 17-wide label. The generation date
                // starts at column 73 (18+13+42), one column after the "Generation Date:" label
                // that ends at 72 (17+38+18).
                _dataLine = new StringBuilder(String.Empty.PadRight(18));
                _dataLine.Append(Deductible.PadRight(13));
                _dataLine.Append(String.Empty.PadRight(42));
                _dataLine.Append(GenerationDate);

                e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
            }


            // Separator drawn 4 pixels above the body start, from 5 left of the margin to the
            // right end of the rules.
            float fromx = leftMargin - 5;
            float fromy = _linesYPos - 4;
            float tox = _lineLength;
            float toy = _linesYPos - 4;
            Pen p = new Pen(Color.Black, 2);
            e.Graphics.DrawLine(p, fromx, fromy, tox, toy);

            yPos = _linesYPos;
        }

        /// <summary>
        /// Draws the footer rule at _footerYPos and a line with the page number followed by the
        /// current local date and time. The timestamp is right-aligned by padding to _datePad
        /// characters. The body fit tests keep content above this position.
        /// </summary>
        private void PrintPageFooter(PrintPageEventArgs e, int leftMargin, ref int xPos, ref int yPos)
        {
            _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

            xPos = leftMargin;
            string pageNbr = _pageNbr.ToString();

            if (!Int32.TryParse(Math.Round(_printFont.GetHeight(e.Graphics)).ToString(), out _lineHeight))
            {
                _lineHeight = 0;
            }

            yPos = _footerYPos;

            var x1 = (float) (leftMargin - 5);
            var y1 = (float) (yPos);
            var x2 = (float) (_lineLength);
            var y2 = (float) (yPos);
            e.Graphics.DrawLine(_drPen2, x1, y1, x2, y2);

            _labels = new StringBuilder("Page No. ");
            _labels.Append(pageNbr);           
            // The padding counts from after the page number, so the date drifts right by one
            // column when the page number gains a digit.
            _labels.Append(DateTime.Now.ToString().PadLeft(_datePad));

            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
        }

        /// <summary>
        /// Runs one job's sections in a fixed order: basic info, labor, parts, misc, tax,
        /// exceptions. A section is skipped once its flag is set. After any section overflows,
        /// later sections wait for the next page. z is the loop position of the job in ProcessRo.
        /// </summary>
        private void PrintJobInfo(PrintPageEventArgs e, ref int xPos, ref int yPos, ref int z)
        {
            // Basic info is all-or-nothing: it either prints its five lines or sets HasMorePages.
            // It is not guarded by HasMorePages, because it is the first block tried.
            if (!_basicInfoPrinted)
            {
                PrintBasicInfo(e, ref xPos, ref yPos);               
            }

            if (!_laborInfoPrinted && !e.HasMorePages)
            {
                PrintLaborInfo(e, ref xPos, ref yPos);
            }

            if (!_partsInfoPrinted && !e.HasMorePages)
            {
                PrintPartsInfo(e, ref xPos, ref yPos);
            }

            if (!_miscInfoPrinted && !e.HasMorePages)
            {
                PrintMiscInfo(e, ref xPos, ref yPos);
            }

            if (!_taxInfoPrinted && !e.HasMorePages)
            {
                PrintTaxInfo(e, ref xPos, ref yPos);
            }

            if (!_exceptionInfoPrinted && !e.HasMorePages)
            {
                PrintExceptionInfo(e, ref xPos, ref yPos);
            }

            // Only a job with all six sections done is finished. Its indexes, flags and totals are
            // reset so the next job starts clean.
            if (_basicInfoPrinted && _laborInfoPrinted && _partsInfoPrinted && _miscInfoPrinted && _exceptionInfoPrinted &&
                _taxInfoPrinted)
            {
                // Leaves one blank line between jobs.
                yPos = yPos + _lineHeight;

                _basicInfoPrinted = false;
                _laborIndex = 0;
                _laborInfoPrinted = false;
                _partsIndex = 0;
                _partsInfoPrinted = false;
                _miscIndex = 0;
                _miscInfoPrinted = false;
                _exceptionIndex = 0;
                _exceptionInfoPrinted = false;
                _taxIndex = 0;
                _taxInfoPrinted = false;

                _partsTotal = 0;
                _laborTotal = 0;
                _miscTotal = 0;
                _taxTotal = 0;

                // Advances to the job after the loop position, which is what ProcessRo reads next.
                _jobIndex = z + 1;
            }
            else
            {
                // Some section is unfinished, so a new page is requested even if that section did
                // not set the flag itself. An example is a total that had no room.
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// Prints five label/value lines for the current job from its _jobs row: job number, claim
        /// type, status and source on the left, with the labor, parts, misc, tax and claim total
        /// amounts on the right.
        /// </summary>
        private void PrintBasicInfo(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

            if (!Int32.TryParse(Math.Round(_printFont.GetHeight(e.Graphics)).ToString(), out _lineHeight))
            {
                _lineHeight = 0;
            }

            // Needs room for all five lines before the footer. For example, with a line height of
            // 12 and the footer at 1015, it prints only when yPos is below 955.
            if ((yPos + (_lineHeight * 5)) < _footerYPos)
            {
                _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                // Labels: a 15-wide left label, 30 spaces, and a right-aligned 30-wide amount
                // label ending at column 75.
                _labels = new StringBuilder("Line Number:".PadLeft(15));
                _labels.Append(String.Empty.PadRight(30));
                _labels.Append("Claim Labor Total Amount:".PadLeft(30));

                e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                // Values: the left value at column 16, and amounts right-aligned in 24 columns
                // starting at column 76, ending at column 100.
                _dataLine = new StringBuilder(String.Empty.PadRight(16));
                _dataLine.Append(_jobNum.PadRight(29));
                _dataLine.Append(String.Empty.PadRight(31));
                // The format has no zero before the decimal point, so 1234.5 prints as
                // "$1,234.50", 0.5 as "$.50" and 0 as "$.00". The cast assumes a non-null decimal.
                _dataLine.Append(String.Format("{0:$###,###,###.00}", (decimal)_jobs.Rows[_jobIndex]["LaborAmt"]).PadLeft(24));

                e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                yPos = yPos + _lineHeight;

                _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                _labels = new StringBuilder("Claim Type:".PadLeft(15));
                _labels.Append(String.Empty.PadRight(30));
                _labels.Append("Claim Parts Total Amount:".PadLeft(30));

                e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                _dataLine = new StringBuilder(String.Empty.PadRight(16));
                _dataLine.Append(_jobs.Rows[_jobIndex]["ClaimType"].ToString().PadRight(29));
                _dataLine.Append(String.Empty.PadRight(31));
                _dataLine.Append(String.Format("{0:$###,###,###.00}", (decimal)_jobs.Rows[_jobIndex]["PartsAmt"]).PadLeft(24));

                e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                yPos = yPos + _lineHeight;

                _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                _labels = new StringBuilder("Claim Status:".PadLeft(15));
                _labels.Append(String.Empty.PadRight(30));
                _labels.Append("Claim Misc Total Amount:".PadLeft(30));

                e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                _dataLine = new StringBuilder(String.Empty.PadRight(16));
                _dataLine.Append(_jobs.Rows[_jobIndex]["ClaimStatus"].ToString().PadRight(29));
                _dataLine.Append(String.Empty.PadRight(31));
                _dataLine.Append(String.Format("{0:$###,###,###.00}", (decimal)_jobs.Rows[_jobIndex]["MiscAmt"]).PadLeft(24));

                e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                yPos = yPos + _lineHeight;

                _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                _labels = new StringBuilder("Claim Source:".PadLeft(15));
                _labels.Append(String.Empty.PadRight(30));
                _labels.Append("Claim Tax Total Amount:".PadLeft(30));

                e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                _dataLine = new StringBuilder(String.Empty.PadRight(16));
                _dataLine.Append(_jobs.Rows[_jobIndex]["ClaimOrigin"].ToString().PadRight(29));
                _dataLine.Append(String.Empty.PadRight(31));
                _dataLine.Append(String.Format("{0:$###,###,###.00}", (decimal)_jobs.Rows[_jobIndex]["TaxAmt"]).PadLeft(24));

                e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                yPos = yPos + _lineHeight;

                _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                _labels = new StringBuilder(String.Empty.PadLeft(45));
                _labels.Append("Claim Total Amount:".PadLeft(30));

                e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                // No left-hand value on this line, so 76 spaces place the claim total in the same
                // amount column as the lines above.
                _dataLine = new StringBuilder(String.Empty.PadRight(76));
                _dataLine.Append(String.Format("{0:$###,###,###.00}", (decimal)_jobs.Rows[_jobIndex]["TotalClaimAmt"]).PadLeft(24));

                e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                yPos = yPos + _lineHeight;

                _basicInfoPrinted = true;
            }
            else
            {
                // Not enough room: nothing is drawn, the flag stays false and the whole block
                // retries on the next page.
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// Draws the labor heading, column titles, the current job's labor rows from the resume
        /// index, and the labor total once every row is out. The heading and titles are redrawn
        /// each time the section is entered, so a continued section repeats them on the new page.
        /// Rows also add to _laborTotal.
        /// </summary>
        private void PrintLaborInfo(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

            if (!Int32.TryParse(Math.Round(_printFont.GetHeight(e.Graphics)).ToString(), out _lineHeight))
            {
                _lineHeight = 0;
            }

            _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

            // The heading and column titles are drawn without a fit test.
            _labels = new StringBuilder("Labor:");
            
            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + _lineHeight;

            // Titles: "Labor Op" in 55 columns, then "Hours" in 10, then "Amount" right-aligned to
            // column 95.
            _labels = new StringBuilder("Labor Op".PadRight(55));
            _labels.Append("Hours".PadRight(10));
            _labels.Append("Amount".PadLeft(30));

            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + _lineHeight;

            // Builds a DataTable.Select filter of the form JobNum = 'x' and CRAutoId = 'n', with
            // the values as strings. The same filter is used by every section.
            var findString = new StringBuilder();
            findString.Append("JobNum");
            findString.Append(" = '");
            findString.Append(_jobNum);
            findString.Append("' and CRAutoId = '");
            findString.Append(_claimId);
            findString.Append("'");

            // Select returns matching rows in table order, so the same call on a later page yields
            // the same list and _laborIndex picks up at the right row.
            var drs = _labor.Select(findString.ToString());
            if (drs.Length > 0)
            {
                _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                // A row is drawn only while the page is still open and one more line fits above
                // the footer. Skipped iterations do not advance _laborIndex.
                for (var j = _laborIndex; j < drs.Length; j++)
                {
                    if (!e.HasMorePages && (yPos + _lineHeight) < _footerYPos)
                    {
                        _dataLine = new StringBuilder(drs[j]["LaborOp"].ToString().PadRight(55));
                        // Hours take a 6-wide right-aligned field inside a 10-wide column, so 1.5
                        // prints as "  1.50    ".
                        _dataLine.Append(String.Format("{0:###.00}", (decimal)drs[j]["LaborHours"]).PadLeft(6).PadRight(10));
                        _dataLine.Append(String.Format("{0:$###,###,###.00}", (decimal)drs[j]["LaborAmt"]).PadLeft(30));

                        // The total grows only for rows actually drawn, so rows printed on an
                        // earlier page are already included.
                        _laborTotal = _laborTotal + (decimal)drs[j]["LaborAmt"];

                        e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos,
                            new StringFormat());

                        yPos = yPos + _lineHeight;

                        _laborIndex++;
                    }

                    // Closes the page when fewer than two lines remain. For example, with a line
                    // height of 12 and the footer at 1015, any yPos above 991 ends the page.
                    if (yPos + (_lineHeight * 2) > _footerYPos)
                    {
                        e.HasMorePages = true;
                    }
                }

                // All rows are out, so the total follows, even on a page that was just marked
                // full. The total block has no fit test of its own.
                if (_laborIndex >= drs.Length)
                {
                    // Short rule over the amount column at x 600-700; the total line starts 4
                    // pixels below it.
                    e.Graphics.DrawLine(_drPen1, 600, yPos, 700, yPos);

                    yPos = yPos + 4;

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                    // The label ends at column 75, and the amount is right-aligned in 20 columns
                    // after 75 spaces, ending at column 95 like the row amounts.
                    _labels = new StringBuilder("Labor Total:".PadLeft(75));

                    e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                    _dataLine = new StringBuilder(String.Empty.PadRight(75));
                    _dataLine.Append(String.Format("{0:$###,###,###.00}", _laborTotal).PadLeft(20));

                    e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos,
                        new StringFormat());

                    yPos = yPos + _lineHeight;

                    _laborInfoPrinted = true;
                }
            }
            else
            {
                // No labor rows: only the rule and a zero total ("$.00") print, and only if a line
                // fits. Otherwise the flag stays false and the section retries on the next page.
                if ((yPos + _lineHeight) < _footerYPos)
                {
                    e.Graphics.DrawLine(_drPen1, 600, yPos, 700, yPos);

                    yPos = yPos + 4;

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                    _labels = new StringBuilder("Labor Total:".PadLeft(75));

                    e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                    _dataLine = new StringBuilder(String.Empty.PadRight(75));
                    _dataLine.Append(String.Format("{0:$###,###,###.00}", _laborTotal).PadLeft(20));

                    e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos,
                        new StringFormat());

                    yPos = yPos + _lineHeight;

                    _laborInfoPrinted = true;
                }
            }
        }

        /// <summary>
        /// Same flow as the labor section, applied to parts: heading, rows from _partsIndex with a
        /// two-line page guard, then a total once every part row is printed.
        /// </summary>
        private void PrintPartsInfo(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

            if (!Int32.TryParse(Math.Round(_printFont.GetHeight(e.Graphics)).ToString(), out _lineHeight))
            {
                _lineHeight = 0;
            }

            _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);
            
            _labels = new StringBuilder("Parts:");
            
            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + _lineHeight;

            // Titles: "Part Num" in 55 columns, "Qty" in 10, and "Amount" right-aligned to column
            // 95.
            _labels = new StringBuilder("Part Num".PadRight(55));
            _labels.Append("Qty".PadRight(10));
            _labels.Append("Amount".PadLeft(30));

            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + _lineHeight;

            var findString = new StringBuilder();
            findString.Append("JobNum");
            findString.Append(" = '");
            findString.Append(_jobNum);
            findString.Append("' and CRAutoId = '");
            findString.Append(_claimId);
            findString.Append("'");

            var drs = _parts.Select(findString.ToString());

            if (drs.Length > 0)
            {
                _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                for (var j = _partsIndex; j < drs.Length; j++)
                {
                    if (!e.HasMorePages && (yPos + _lineHeight) < _footerYPos)
                    {
                        // Every '!' is removed from the part number before it is padded to its
                        // 55-column field.
                        _dataLine = new StringBuilder(drs[j]["PartNum"].ToString().Replace("!", "").PadRight(55));
                        _dataLine.Append(String.Format("{0:###.00}", (decimal)drs[j]["Qty"]).PadLeft(6).PadRight(10));
                        _dataLine.Append(String.Format("{0:$###,###,###.00}", (decimal)drs[j]["PartAmt"]).PadLeft(30));

                        _partsTotal = _partsTotal + (decimal)drs[j]["PartAmt"];

                        e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos,
                           new StringFormat());

                        yPos = yPos + _lineHeight;

                        _partsIndex++;
                    }

                    if (yPos + (_lineHeight * 2) > _footerYPos)
                    {
                        e.HasMorePages = true;
                    }
                }

                // All part rows printed: a rule and total follow, and the section is marked done.
                if (_partsIndex >= drs.Length)
                {
                    e.Graphics.DrawLine(_drPen1, 600, yPos, 700, yPos);

                    yPos = yPos + 4;

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                    _labels = new StringBuilder("Parts Total:".PadLeft(75));

                    e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                    _dataLine = new StringBuilder(String.Empty.PadRight(75));
                    _dataLine.Append(String.Format("{0:$###,###,###.00}", _partsTotal).PadLeft(20));

                    e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos,
                       new StringFormat());

                    yPos = yPos + _lineHeight;

                    _partsInfoPrinted = true;
                }
            }
            else
            {
                // With no part rows, a zero total prints if one line fits; otherwise the section
                // retries next page.
                if ((yPos + _lineHeight) < _footerYPos)
                {
                    e.Graphics.DrawLine(_drPen1, 600, yPos, 700, yPos);

                    yPos = yPos + 4;

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                    _labels = new StringBuilder("Parts Total:".PadLeft(75));

                    e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                    _dataLine = new StringBuilder(String.Empty.PadRight(75));
                    _dataLine.Append(String.Format("{0:$###,###,###.00}", _partsTotal).PadLeft(20));

                    e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                    yPos = yPos + _lineHeight;

                    _partsInfoPrinted = true;
                }
            }
        }

        /// <summary>
        /// Same flow as the labor section for misc expenses, using only two columns: expense code
        /// and amount.
        /// </summary>
        private void PrintMiscInfo(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

            if (!Int32.TryParse(Math.Round(_printFont.GetHeight(e.Graphics)).ToString(), out _lineHeight))
            {
                _lineHeight = 0;
            }

            _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);
            
            _labels = new StringBuilder("Misc Expenses:");
            
            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + _lineHeight;

            // "Expense Code" takes 35 columns and "Amount" is right-aligned in 60, so it ends at
            // column 95 like the other sections.
            _labels = new StringBuilder("Expense Code".PadRight(35));
            _labels.Append("Amount".PadLeft(60));

            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + _lineHeight;

            var findString = new StringBuilder();
            findString.Append("JobNum");
            findString.Append(" = '");
            findString.Append(_jobNum);
            findString.Append("' and CRAutoId = '");
            findString.Append(_claimId);
            findString.Append("'");

            var drs = _misc.Select(findString.ToString());

            if (drs.Length > 0)
            {
                _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                for (var j = _miscIndex; j < drs.Length; j++)
                {
                    if (!e.HasMorePages && (yPos + _lineHeight) < _footerYPos)
                    {
                        // The code is padded to 35 and the amount right-aligned in 60, keeping
                        // amounts aligned with the labor and parts columns.
                        _dataLine = new StringBuilder(drs[j]["ExpenseCode"].ToString().PadRight(35));
                        _dataLine.Append(String.Format("{0:$###,###,###.00}", (decimal)drs[j]["ExpenseAmt"]).PadLeft(60));

                        _miscTotal = _miscTotal + (decimal)drs[j]["ExpenseAmt"];

                        e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos,
                          new StringFormat());

                        yPos = yPos + _lineHeight;
                        _miscIndex++;
                    }

                    if (yPos + (_lineHeight * 2) > _footerYPos)
                    {
                        e.HasMorePages = true;
                    }
                }

                if (_miscIndex >= drs.Length)
                {
                    e.Graphics.DrawLine(_drPen1, 600, yPos, 700, yPos);

                    yPos = yPos + 4;

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                    _labels = new StringBuilder("Misc Expenses Total:".PadLeft(75));

                    e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                    _dataLine = new StringBuilder(String.Empty.PadRight(75));
                    _dataLine.Append(String.Format("{0:$###,###,###.00}", _miscTotal).PadLeft(20));

                    e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos,
                      new StringFormat());

                    yPos = yPos + _lineHeight;

                    _miscInfoPrinted = true;
                }
            }
            else
            {
                if ((yPos + _lineHeight) < _footerYPos)
                {
                    e.Graphics.DrawLine(_drPen1, 600, yPos, 700, yPos);

                    yPos = yPos + 4;

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                    _labels = new StringBuilder("Misc Expenses Total:".PadLeft(75));

                    e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                    _dataLine = new StringBuilder(String.Empty.PadRight(75));
                    _dataLine.Append(String.Format("{0:$###,###,###.00}", _miscTotal).PadLeft(20));

                    e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos,
                      new StringFormat());

                    yPos = yPos + _lineHeight;

                    _miscInfoPrinted = true;
                }
            }
        }

        /// <summary>
        /// Same flow as the labor section for tax lines: heading, rows from _taxIndex, then a
        /// total. The tax rate uses the hours-style numeric field.
        /// </summary>
        private void PrintTaxInfo(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

            if (!Int32.TryParse(Math.Round(_printFont.GetHeight(e.Graphics)).ToString(), out _lineHeight))
            {
                _lineHeight = 0;
            }

            _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

            _labels = new StringBuilder("Tax:");

            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + _lineHeight;

            // Titles: "Tax Description" in 55 columns, "Tax Rate" in 10, and "Amount"
            // right-aligned to column 95.
            _labels = new StringBuilder("Tax Description".PadRight(55));
            _labels.Append("Tax Rate".PadRight(10));
            _labels.Append("Amount".PadLeft(30));

            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + _lineHeight;

            var findString = new StringBuilder();
            findString.Append("JobNum");
            findString.Append(" = '");
            findString.Append(_jobNum);
            findString.Append("' and CRAutoId = '");
            findString.Append(_claimId);
            findString.Append("'");

            var drs = _taxes.Select(findString.ToString());

            if (drs.Length > 0)
            {
                _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                for (var j = _taxIndex; j < drs.Length; j++)
                {
                    if (!e.HasMorePages && (yPos + _lineHeight) < _footerYPos)
                    {
                        // Every '!' is removed from the description. The rate uses "###.00", so 6
                        // prints as "6.00" right-aligned in 6 columns.
                        _dataLine = new StringBuilder(drs[j]["TaxDesc"].ToString().Replace("!", "").PadRight(55));
                        _dataLine.Append(String.Format("{0:###.00}", (decimal)drs[j]["TaxRate"]).PadLeft(6).PadRight(10));
                        _dataLine.Append(String.Format("{0:$###,###,###.00}", (decimal)drs[j]["TaxAmt"]).PadLeft(30));

                        _taxTotal = _taxTotal + (decimal)drs[j]["TaxAmt"];

                        e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos,
                           new StringFormat());

                        yPos = yPos + _lineHeight;

                        _taxIndex++;
                    }

                    if (yPos + (_lineHeight * 2) > _footerYPos)
                    {
                        e.HasMorePages = true;
                    }
                }

                // All tax rows printed: a rule and total follow, and the section is marked done.
                if (_taxIndex >= drs.Length)
                {
                    e.Graphics.DrawLine(_drPen1, 600, yPos, 700, yPos);

                    yPos = yPos + 4;

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                    _labels = new StringBuilder("Tax Total:".PadLeft(75));

                    e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                    _dataLine = new StringBuilder(String.Empty.PadRight(75));
                    _dataLine.Append(String.Format("{0:$###,###,###.00}", _taxTotal).PadLeft(20));

                    e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos,
                       new StringFormat());

                    yPos = yPos + _lineHeight;

                    _taxInfoPrinted = true;
                }
            }
            else
            {
                if ((yPos + _lineHeight) < _footerYPos)
                {
                    e.Graphics.DrawLine(_drPen1, 600, yPos, 700, yPos);

                    yPos = yPos + 4;

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                    _labels = new StringBuilder("Tax Total:".PadLeft(75));

                    e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                    _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                    _dataLine = new StringBuilder(String.Empty.PadRight(75));
                    _dataLine.Append(String.Format("{0:$###,###,###.00}", _taxTotal).PadLeft(20));

                    e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());

                    yPos = yPos + _lineHeight;

                    _taxInfoPrinted = true;
                }
            }
        }

        /// <summary>
        /// Prints the current job's exception codes with their text wrapped at about 90 characters.
        /// Continuation lines are indented under the text column. When the job has no exceptions,
        /// nothing is drawn, not even a heading.
        /// </summary>
        private void PrintExceptionInfo(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            var findString = new StringBuilder();
            findString.Append("JobNum");
            findString.Append(" = '");
            findString.Append(_jobNum);
            findString.Append("' and CRAutoId = '");
            findString.Append(_claimId);
            findString.Append("'");

            var drs = _exceptions.Select(findString.ToString());

            // Heading and font setup happen only when rows exist; an empty result just marks the
            // section done below.
            if (drs.Length > 0)
            {
                _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);

                if (!Int32.TryParse(Math.Round(_printFont.GetHeight(e.Graphics)).ToString(), out _lineHeight))
                {
                    _lineHeight = 0;
                }

                _printFont = new Font(Font, DetailFontSize, FontStyle.Bold);
                
                _labels = new StringBuilder("Exceptions:");
                
                e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
                yPos = yPos + _lineHeight;

                // Titles put "Code" in a 10-column field and "Text" after it.
                _labels = new StringBuilder("Code".PadRight(10));
                _labels.Append("Text");

                e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
                yPos = yPos + _lineHeight;

                _printFont = new Font(Font, DetailFontSize, FontStyle.Regular);

                // Resumes from _exceptionIndex. Unlike the other sections, a row that does not fit
                // sets HasMorePages directly.
                for (var j = _exceptionIndex; j < drs.Length; j++)
                {
                    // Room is estimated from the text length divided by 90, using integer
                    // division. For example, 200 characters require yPos + 2 line heights to be
                    // below the footer.
                    if (!e.HasMorePages && (yPos + _lineHeight * (drs[j]["ExceptionText"].ToString().Length / 90)) < _footerYPos)
                    {
                        _dataLine = new StringBuilder(drs[j]["ExceptionCode"].ToString().PadRight(10));

                        var exceptionText = drs[j]["ExceptionText"].ToString();

                        // count starts at 1 and is raised after each emitted line, so it ends one
                        // above the number of text lines.
                        var count = 1;
                        while (0 < exceptionText.Length)
                        {
                            // Long text is cut at the last space at or before index 90. If no
                            // space exists, the cut is at 90 characters.
                            if (exceptionText.Length > 90)
                            {
                                var idx = 90;
                                // Walks left from index 90 to a space. With no space at all,
                                // Contains fails and idx stays 90. With no space in the first 91
                                // characters, idx reaches 0 and is reset to 90 below.
                                while (idx > 0 && exceptionText.Contains(" ") && exceptionText[idx] != ' ')
                                {
                                    idx = idx - 1;
                                }

                                if (idx <= 0) idx = 90;

                                // Lines after the first get 10 spaces so they start under the text
                                // column, past the code.
                                if (count > 1) _dataLine.Append(String.Empty.PadRight(10));

                                _dataLine.AppendLine(exceptionText.Substring(0, idx));

                                // The remainder starts at the split point and is trimmed, which
                                // drops the space at the break. For example, 120 characters with a
                                // space at index 84 give an 84-character line, then the remaining
                                // 35 characters.
                                exceptionText = exceptionText.Substring(idx).Trim();
                                count++;
                            }
                            else
                            {
                                if (count > 1) _dataLine.Append(String.Empty.PadRight(10));
                                _dataLine.AppendLine(exceptionText);
                                exceptionText = "";

                                count++;
                            }
                        }

                        e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos,
                           new StringFormat());

                        // The whole multi-line block is drawn in one DrawString call. yPos then
                        // moves by count lines, which is one more than the lines drawn; in the
                        // 120-character example, 3 lines for 2.
                        yPos = yPos + _lineHeight * count;

                        _exceptionIndex++;
                    }
                    else
                    {
                        e.HasMorePages = true;
                    }
                }

                // The section is done only when every exception row has been printed.
                if (_exceptionIndex >= drs.Length)
                {
                    _exceptionInfoPrinted = true;
                }
            }
            else
            {
                _exceptionInfoPrinted = true;
            }
        }

        /// <summary>
        /// Loads every table once per report, jobs first. A failure in one loader is handled inside
        /// it, so the rest still run and the affected table stays empty or partial.
        /// </summary>
        private void GetReconciliationInfo()
        {
            FillJobNumList();
            FillLabor();
            FillParts();
            FillMisc();
            FillExceptions();
            FillTaxes();
        }

        /// <summary>
        /// Reads the job rows for the BAC, paid date and RO number. It sorts them into alphanumeric
        /// and numeric job-number tables and merges them into _jobs, so numeric jobs order by value
        /// rather than as text.
        /// </summary>
        private void FillJobNumList()
        {
            // Temporary tables: numericJobs types JobNum as int so it can sort numerically;
            // alphaJobs keeps the original strings.
            var numericJobs = new DataTable();
            var alphaJobs = new DataTable();

            var conn = new SqlConnection(OWSConfigManager.ConnectionString);

            CreateJobColumnsNumeric(numericJobs);
            CreateJobColumnsNonNumeric(alphaJobs);
            // Columns are added to _jobs on each call, and DataColumnCollection.Add rejects a name
            // already present, so this schema step holds only on an instance's first load.
            CreateJobColumnsNonNumeric(_jobs);

            try
            {

                conn.Open();

                _jobs.Rows.Clear();

                // Stored procedure call with typed parameters: BAC up to 15 characters and RO
                // number up to 10.
                var command =
                    new SqlCommand(
                        "EXECUTE Select_CR_RO_Jobs @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", conn);
                command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                command.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, ClaimPaidDate));
                command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RoNum));

                try
                {
                    var dr = command.ExecuteReader();

                    while (dr.Read())
                    {
                        int claimId;
                        // A CRAutoId that is not an integer becomes claim id 0, which will then
                        // only match detail rows whose CRAutoId is 0.
                        if (!Int32.TryParse(dr["CRAutoId"].ToString(), out claimId))
                        {
                            claimId = 0;
                        }

                        // Job numbers that parse as integers go to the numeric table. For example,
                        // "2" and "10" sort as 2 then 10, while "A1" keeps reader order.
                        if (Int32.TryParse(dr["JobNum"].ToString(), out var jobNum))
                        {
                            AddNumericJob(dr, jobNum, claimId, numericJobs);
                        }
                        else
                        {
                            AddAlphaJob(dr, dr["JobNum"].ToString(), claimId, alphaJobs);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ModComm.HandleException(ex,
                        RoNum + ", " + Bac + ", " + GenerationDate);
                }

            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex, RoNum + ", " + Bac + ", " + GenerationDate);
            }
            finally
            {
                // Runs in finally, so _jobs receives whatever rows were read before an error. The
                // connection is closed afterwards.
                CopyListsToJobs(alphaJobs, numericJobs);

                conn.Close();
            }
        }

        /// <summary>
        /// Copies one reader row into a numeric-job table row, storing the parsed int job number
        /// and the resolved claim id. The date and amount columns are read with typed getters,
        /// which expect non-null values.
        /// </summary>
        private void AddNumericJob(SqlDataReader dr, int jobNum, int claimId, DataTable dt)
        {
            // Ordinals are looked up by name for the typed getters; the other fields are read by
            // name and converted to strings.
            var dateClaimPaidOrdinal = dr.GetOrdinal("DateClaimPaid");
            var totalClaimAmtOrdinal = dr.GetOrdinal("TotalClaimAmt");
            var laborAmtOrdinal = dr.GetOrdinal("LaborAmt");
            var partsAmtOrdinal = dr.GetOrdinal("PartsAmt");
            var miscAmtOrdinal = dr.GetOrdinal("MiscAmt");
            var taxAmtOrdinal = dr.GetOrdinal("TaxAmt");

            var row = dt.NewRow();

            row["BAC"] = dr["BAC"].ToString();
            row["DateClaimPaid"] = dr.GetDateTime(dateClaimPaidOrdinal);
            row["RONum"] = dr["RONum"].ToString();
            row["JobNum"] = jobNum;
            row["TotalClaimAmt"] = dr.GetDecimal(totalClaimAmtOrdinal);
            row["LaborAmt"] = dr.GetDecimal(laborAmtOrdinal);
            row["PartsAmt"] = dr.GetDecimal(partsAmtOrdinal);
            row["MiscAmt"] = dr.GetDecimal(miscAmtOrdinal);
            row["TaxAmt"] = dr.GetDecimal(taxAmtOrdinal);
            row["ClaimType"] = dr["ClaimType"].ToString();
            row["ClaimStatus"] = dr["ClaimStatus"].ToString();
            row["ClaimOrigin"] = dr["ClaimOrigin"].ToString();
            row["ClaimId"] = claimId;

            dt.Rows.Add(row);
        }

        /// <summary>
        /// Same copy as AddNumericJob, except the job number is stored as the original string for
        /// the alphanumeric table.
        /// </summary>
        private void AddAlphaJob(SqlDataReader dr, string jobNum, int claimId, DataTable dt)
        {
            var dateClaimPaidOrdinal = dr.GetOrdinal("DateClaimPaid");
            var totalClaimAmtOrdinal = dr.GetOrdinal("TotalClaimAmt");
            var laborAmtOrdinal = dr.GetOrdinal("LaborAmt");
            var partsAmtOrdinal = dr.GetOrdinal("PartsAmt");
            var miscAmtOrdinal = dr.GetOrdinal("MiscAmt");
            var taxAmtOrdinal = dr.GetOrdinal("TaxAmt");

            var row = dt.NewRow();

            row["BAC"] = dr["BAC"].ToString();
            row["DateClaimPaid"] = dr.GetDateTime(dateClaimPaidOrdinal);
            row["RONum"] = dr["RONum"].ToString();
            row["JobNum"] = jobNum;
            row["TotalClaimAmt"] = dr.GetDecimal(totalClaimAmtOrdinal);
            row["LaborAmt"] = dr.GetDecimal(laborAmtOrdinal);
            row["PartsAmt"] = dr.GetDecimal(partsAmtOrdinal);
            row["MiscAmt"] = dr.GetDecimal(miscAmtOrdinal);
            row["TaxAmt"] = dr.GetDecimal(taxAmtOrdinal);
            row["ClaimType"] = dr["ClaimType"].ToString();
            row["ClaimStatus"] = dr["ClaimStatus"].ToString();
            row["ClaimOrigin"] = dr["ClaimOrigin"].ToString();
            row["ClaimId"] = claimId;

            dt.Rows.Add(row);
        }

        /// <summary>
        /// Schema for alphanumeric job numbers and for _jobs itself: JobNum is untyped (string),
        /// the amounts are decimal and ClaimId is an int. The print code casts the amount and
        /// ClaimId cells to these types.
        /// </summary>
        private void CreateJobColumnsNonNumeric(DataTable dt)
        {
            dt.Columns.Add("BAC"); //0
            dt.Columns.Add("DateClaimPaid", typeof(DateTime)); //1
            dt.Columns.Add("RONum"); //2
            dt.Columns.Add("JobNum"); //3
            dt.Columns.Add("TotalClaimAmt", typeof(decimal)); // 4
            dt.Columns.Add("LaborAmt", typeof(decimal)); // 5
            dt.Columns.Add("PartsAmt", typeof(decimal)); // 6
            dt.Columns.Add("MiscAmt", typeof(decimal)); // 7
            dt.Columns.Add("TaxAmt", typeof(decimal)); // 8
            dt.Columns.Add("ClaimType"); // 9
            dt.Columns.Add("ClaimStatus"); //10
            dt.Columns.Add("ClaimOrigin"); //11
            dt.Columns.Add("ClaimId", typeof(int)); //12
        }

        /// <summary>
        /// Same columns as the non-numeric schema except that JobNum is int, which makes the sort
        /// in CopyListsToJobs numeric.
        /// </summary>
        private void CreateJobColumnsNumeric(DataTable dt)
        {
            dt.Columns.Add("BAC"); 
            dt.Columns.Add("DateClaimPaid", typeof(DateTime)); 
            dt.Columns.Add("RONum"); 
            dt.Columns.Add("JobNum", typeof(int)); 
            dt.Columns.Add("TotalClaimAmt", typeof(decimal)); 
            dt.Columns.Add("LaborAmt", typeof(decimal)); 
            dt.Columns.Add("PartsAmt", typeof(decimal)); 
            dt.Columns.Add("MiscAmt", typeof(decimal)); 
            dt.Columns.Add("TaxAmt", typeof(decimal)); 
            dt.Columns.Add("ClaimType"); 
            dt.Columns.Add("ClaimStatus");
            dt.Columns.Add("ClaimOrigin");
            dt.Columns.Add("ClaimId", typeof(int));
        }

        /// <summary>
        /// Appends the alphanumeric jobs in their stored order, then the numeric jobs sorted by
        /// JobNum, into _jobs. The resulting order is the order jobs appear in the report.
        /// </summary>
        private void CopyListsToJobs(DataTable alphaJobs, DataTable numericJobs)
        {
            foreach (DataRow dr in alphaJobs.Rows)
            {
                var row = _jobs.NewRow();

                row["BAC"] = dr["BAC"].ToString();
                row["DateClaimPaid"] = (DateTime) dr["DateClaimPaid"];
                row["RONum"] = dr["RONum"].ToString();
                // Job numbers go back to strings here, so the detail filters compare them as text
                // in both cases.
                row["JobNum"] = dr["JobNum"].ToString();
                row["TotalClaimAmt"] = (decimal) dr["TotalClaimAmt"];
                row["LaborAmt"] = (decimal) dr["LaborAmt"];
                row["PartsAmt"] = (decimal) dr["PartsAmt"];
                row["MiscAmt"] = (decimal) dr["MiscAmt"];
                row["TaxAmt"] = (decimal) dr["TaxAmt"];
                row["ClaimType"] = dr["ClaimType"].ToString();
                row["ClaimStatus"] = dr["ClaimStatus"].ToString();
                row["ClaimOrigin"] = dr["ClaimOrigin"].ToString();
                row["ClaimId"] = (int) dr["ClaimId"];

                _jobs.Rows.Add(row);
            }

            // Select with a null filter returns all rows, and the "JobNum" sort uses the int
            // column. For example, 1, 2 and 10 come out in that order.
            var drs = numericJobs.Select(null, "JobNum");
            foreach (var dr in drs)
            {
                var row = _jobs.NewRow();

                row["BAC"] = dr["BAC"].ToString();
                row["DateClaimPaid"] = (DateTime)dr["DateClaimPaid"];
                row["RONum"] = dr["RONum"].ToString();
                row["JobNum"] = dr["JobNum"].ToString();
                row["TotalClaimAmt"] = (decimal)dr["TotalClaimAmt"];
                row["LaborAmt"] = (decimal)dr["LaborAmt"];
                row["PartsAmt"] = (decimal)dr["PartsAmt"];
                row["MiscAmt"] = (decimal)dr["MiscAmt"];
                row["TaxAmt"] = (decimal)dr["TaxAmt"];
                row["ClaimType"] = dr["ClaimType"].ToString();
                row["ClaimStatus"] = dr["ClaimStatus"].ToString();
                row["ClaimOrigin"] = dr["ClaimOrigin"].ToString();
                row["ClaimId"] = (int)dr["ClaimId"];

                _jobs.Rows.Add(row);
            }
        }

        /// <summary>
        /// Fills the labor table from Select_CR_RO_Labor using the same three parameters as the job
        /// query. Errors from opening, building or filling all go to ModComm.HandleException with
        /// RO, BAC and generation date, and the connection is always closed.
        /// </summary>
        private void FillLabor()
        {
            var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {

                conn.Open();

                // Rows are cleared before filling, so a reload does not append to older rows.
                _labor.Rows.Clear();

                
                var command =
                    new SqlCommand(
                        "EXECUTE Select_CR_RO_Labor @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", conn);
                command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                command.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, ClaimPaidDate));
                command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RoNum));

                try
                {
                    // SqlDataAdapter.Fill adds the columns returned by the procedure to the table
                    // and appends the rows. The section code then expects JobNum, CRAutoId,
                    // LaborOp, LaborHours and LaborAmt among them.
                    var adapt = new SqlDataAdapter(command);
                    adapt.Fill(_labor);
                }
                catch (Exception ex)
                {
                    ModComm.HandleException(ex,
                        RoNum + ", " + Bac + ", " + GenerationDate);
                }

            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex, RoNum + ", " + Bac + ", " + GenerationDate);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Same load pattern for the parts table via Select_CR_RO_Parts. The parts section reads
        /// PartNum, Qty and PartAmt from it, along with the JobNum and CRAutoId filter columns.
        /// </summary>
        private void FillParts()
        {
            var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {

                conn.Open();

                _parts.Rows.Clear();

                
                var command =
                    new SqlCommand(
                        "EXECUTE Select_CR_RO_Parts @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", conn);
                command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                command.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, ClaimPaidDate));
                command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RoNum));

                try
                {
                    var adapt = new SqlDataAdapter(command);
                    adapt.Fill(_parts);
                }
                catch (Exception ex)
                {
                    ModComm.HandleException(ex,
                        RoNum + ", " + Bac + ", " + GenerationDate);
                }

            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex, RoNum + ", " + Bac + ", " + GenerationDate);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Same load pattern for the misc expense table via Select_CR_RO_MiscExpenses. The section
        /// reads ExpenseCode and ExpenseAmt.
        /// </summary>
        private void FillMisc()
        {
            var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {

                conn.Open();

                _misc.Rows.Clear();

                
                var command =
                    new SqlCommand(
                        "EXECUTE Select_CR_RO_MiscExpenses @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", conn);
                command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                command.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, ClaimPaidDate));
                command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RoNum));

                try
                {
                    var adapt = new SqlDataAdapter(command);
                    adapt.Fill(_misc);
                }
                catch (Exception ex)
                {
                    ModComm.HandleException(ex,
                        RoNum + ", " + Bac + ", " + GenerationDate);
                }

            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex, RoNum + ", " + Bac + ", " + GenerationDate);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Same load pattern for the tax table via Select_CR_RO_Taxes. The section reads TaxDesc,
        /// TaxRate and TaxAmt.
        /// </summary>
        private void FillTaxes()
        {
            var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {

                conn.Open();

                _taxes.Rows.Clear();

                
                var command =
                    new SqlCommand(
                        "EXECUTE Select_CR_RO_Taxes @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", conn);
                command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                command.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, ClaimPaidDate));
                command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RoNum));

                try
                {
                    var adapt = new SqlDataAdapter(command);
                    adapt.Fill(_taxes);
                }
                catch (Exception ex)
                {
                    ModComm.HandleException(ex,
                        RoNum + ", " + Bac + ", " + GenerationDate);
                }

            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex, RoNum + ", " + Bac + ", " + GenerationDate);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Same load pattern for the exception table via Select_CR_RO_Exceptions. The section reads
        /// ExceptionCode and ExceptionText and wraps the text at about 90 characters.
        /// </summary>
        private void FillExceptions()
        {
            var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {

                conn.Open();

                _exceptions.Rows.Clear();

                
                var command =
                    new SqlCommand(
                        "EXECUTE Select_CR_RO_Exceptions @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", conn);
                command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                command.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, ClaimPaidDate));
                command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RoNum));

                try
                {
                    var adapt = new SqlDataAdapter(command);
                    adapt.Fill(_exceptions);
                }
                catch (Exception ex)
                {
                    ModComm.HandleException(ex,
                        RoNum + ", " + Bac + ", " + GenerationDate);
                }

            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex, RoNum + ", " + Bac + ", " + GenerationDate);
            }
            finally
            {
                conn.Close();
            }
        }

        #endregion Methods
    }
}
