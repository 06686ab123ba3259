using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Text;

namespace GarbeTro.ClaimStatus
{
    /// <summary>
    /// This class, which was copied from the PrintApprovedTotalsPage.cs code file,
    /// encapsulates the Print() method to allow for the printing of individual claim status lists.
    /// </summary>
    internal class PrintStatusSummary
    {
        /// <summary>
        /// Constant with the Y position of the column headers.
        /// </summary>
        private const int ColumnsYPos = 85;
        /// <summary>
        /// Constant with the Y position of the first line of data on the page.
        /// </summary>
        private const int LinesYPos = 105;

        #region Constants...

        /// <summary>
        ///		This constant defines the font used on the printed page.
        /// </summary>
        const string FONT = "Courier New";

        /// <summary>
        ///		This constant defines the font size to print the title on the printed page.
        /// </summary>
        const float TitleFONTSize = 18;

        /// <summary>
        ///		This constant defines the font size to print on the printed page.
        /// </summary>
        const float DetailFONTSize = 8;

        #endregion Constants...

        #region Properties...

        /// <summary>
        ///		Holds the BAC code.
        /// </summary>
        private string _bac = string.Empty;

        /// <summary>
        ///		Holds the generation date.
        /// </summary>
        private string _generationDate = string.Empty;

        /// <summary>
        ///		Holds the next possible generation date.
        /// </summary>
        private string _nextDate = string.Empty;

        /// <summary>
        /// Sets and returns the BAC.
        /// </summary>
        internal string BAC
        {
            private get { return _bac; }
            set { _bac = value; }
        }

        /// <summary>
        /// Sets and returns the gereration date.
        /// </summary>
        internal string GenerationDate
        {
            private get { return _generationDate; }
            set { _generationDate = value; }
        }

        /// <summary>
        /// Sets and returns the next date.
        /// </summary>
        internal string NextDate
        {
            private get { return _nextDate; }
            set { _nextDate = value; }
        }

        /// <summary>
        /// This enumerator is used to define the sorting options.
        /// </summary>
        internal enum SortBy
        {
            /// <summary>
            /// Sort by RO number.
            /// </summary>
            RONum,

            /// <summary>
            /// Sort by status code.
            /// </summary>
            StatusCode
        }

        /// <summary>
        /// Holds the sort option.
        /// </summary>
        private SortBy _sortOption;

        /// <summary>
        /// Set and return the sort option.
        /// </summary>
        internal SortBy SortOption
        {
            private get { return _sortOption; }
            set { _sortOption = value; }
        }

        #endregion Properties...

        #region Fields...
        /// <summary>
        /// Holds the last RO number.
        /// </summary>
        private string _lastRONum = string.Empty;

        /// <summary>
        /// Holds the approved jobs.
        /// </summary>
        private readonly DataTable _jobs = new DataTable();

        /// <summary>
        /// Holds the exception codes and values.
        /// </summary>
        private DataTable _exceptions = new DataTable();

        /// <summary>
        /// Holds the page number.
        /// </summary>
        private int _pageNbr = 1;

        /// <summary>
        /// Holds the length of the horizontal lines.
        /// </summary>
        private int _lineLength = 790;

        /// <summary>
        /// Holds the Y position for the footer line.
        /// </summary>
        private int _footerYPos = 794;

        /// <summary>
        /// Holds the spaces between the page number and the date.
        /// </summary>
        private int _datePad = 90;

        /// <summary>
        /// Pen used to draw lines on the page.
        /// </summary>
        private readonly Pen _drPen2 = new Pen(Color.Black, 2);
        private PrintDocument _printDoc;

        /// <summary>
        /// This flag signals that the exception text was completely printed.  If it was not
        /// the remaining portion of it is printed on the next page.
        /// </summary>
        private bool _exceptionInfoPrinted = true;

        /// <summary>
        /// Holds the logo.
        /// </summary>
        private System.Drawing.Image _logo = Properties.Resources.Veltario_Sig_H_RGB_OB;

        /// <summary>
        /// Holds a flag to indicate whether to preview the report or not.
        /// </summary>
        private bool _preview;

        /// <summary>
        /// Holds the job index.
        /// </summary>
        private int _jobIndex;

        /// <summary>
        /// Holds the exception index.
        /// </summary>
        private int _exceptionIndex;

        /// <summary>
        /// Holds the line height.
        /// </summary>
        private int _lineHeight;

        /// <summary>
        /// Holds the font.
        /// </summary>
        private Font _printFont;

        /// <summary>
        /// Holds the labels.
        /// </summary>
        private StringBuilder _labels;

        /// <summary>
        /// Holds the data.
        /// </summary>
        private StringBuilder _dataLine;

        #endregion Fields...

        #region Initialization...

        /// <summary>
        ///     This class is used to help with the printing of the Status Summary report.
        /// </summary>
        public PrintStatusSummary()
        {
            // Intentionally left empty...
        }
        #endregion Initialization...

        #region Printing...

        /// <summary>
        /// This function prints the Status Summary report.
        /// </summary>
        /// <param name="pvOption">Indicates whether to print or preview the report.</param>
        internal PrintDocument PrintOrPreview(CacheManager.PrintPreview pvOption)
        {
            // _preview is only ever set here and cleared after the last page. A print request does
            // not clear a preview flag left over from an earlier run.
            try
            {
                if (pvOption == CacheManager.PrintPreview.Preview)
                {
                    _preview = true;
                }
                // A blank generation date returns null without querying anything. Callers have to
                // handle a null document.
                if ((GenerationDate == null) || (GenerationDate.Trim() == string.Empty))
                {
                    return null;
                }
                // The data is loaded before the document exists, so all rows are in memory before
                // the first page is requested. No PrintPage handler is attached here, so
                // PrtDocPrintPage has to be wired to the returned document.
                GetStatusSummaryInfo();
                // Instantiate a Print Document
                _printDoc = new PrintDocument();
                // Set the paper orientation to landscape
                _printDoc.DefaultPageSettings.Landscape = true;
                return _printDoc;
            }
            catch (Exception ex)
            {
                // On failure the error is reported and the document is returned anyway. It may be
                // null if the failure happened before the document was created.
                GarbeTro.Common.ModComm.HandleException(ex, "Error");
                return _printDoc;
            }
        }

        /// <summary>
        /// This function handles the printing of each page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void PrtDocPrintPage(object sender, PrintPageEventArgs e)
        {
            int yPos = 0;
            int xPos = 0;
            try
            {
                // Instantiate a pen for printing...
                new Pen(Color.Black, 2);
                // Determine the font to be used for the printing...
                _printFont = new Font(FONT, DetailFONTSize);
                // Determine the right margin...
                int rightMargin;
                // PaperSize always reports portrait dimensions. In landscape the paper height is
                // therefore the printable width, and the right margin sits 25 units inside it.
                if (e.PageSettings.Landscape)
                {
                    rightMargin = e.PageSettings.PaperSize.Height - 25;
                }
                else
                {
                    rightMargin = e.PageSettings.PaperSize.Width - 25;
                }
                //Create the title and ro data on the page...
                ProcessRO(e, 25, rightMargin, 25, ref yPos, ref xPos);
            }
            catch (Exception ex)
            {
                GarbeTro.Common.ModComm.HandleException(ex, "Error");
            }
        }

        /// <summary>
        /// This function formats and prints a row on the page - takes care of spilling to the next page when necessary.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="leftMargin"></param>
        /// <param name="rightMargin"></param>
        /// <param name="topMargin"></param>
        /// <param name="yPos"></param>
        /// <param name="xPos"></param>
        private void ProcessRO(PrintPageEventArgs e, int leftMargin, int rightMargin, int topMargin, ref int yPos, ref int xPos)
        {
            // The logo is resized on every page and the field is overwritten with the result. This
            // means each page resizes the image produced for the previous page.
            _logo = GarbeTro.Common.ModComm.ResizeImage(100, _logo);
            int jobsCount;
            int i;
            Rectangle rectangle;
            // Set the Font used in this method to the one used to print...
            Font printFont = new Font(FONT, DetailFONTSize);
            // Set the LineHeight...
            if (!int.TryParse(Math.Round(printFont.GetHeight(e.Graphics)).ToString(CultureInfo.InvariantCulture), out _lineHeight)) _lineHeight = 0;
            /* Determine the starting X and Y positions for the line (based on topLeft), and when the
             * Y position needs to be at to generate a new page (based on rowHeight and self adjusting yPos). */
            xPos = leftMargin;
            yPos = topMargin;
            // Preview and printer output use different frame and footer geometry. For the printer
            // the frame is fixed at 1035 x 770 from (20,20), so the rule runs to x = 1055 and the
            // footer sits at y = 775, just inside the frame bottom at 790.
            if (_preview)
            {
                rectangle = new Rectangle(xPos - 5, yPos - 5, rightMargin - 10, 810);
                // In preview the rules extend 9 units past the right margin so they meet the frame
                // edge. The logo is also placed relative to this length.
                _lineLength = rightMargin + 9;
                _footerYPos = 810;
                _datePad = 140;
            }
            else
            {
                rectangle = new Rectangle(20, 20, 1035, 770);
                _lineLength = 1035 + 20;
                _footerYPos = 775;
                _datePad = 135;
            }
            // The frame is drawn before anything else, so the header and lines are drawn over it.
            e.Graphics.DrawRectangle(_drPen2, rectangle);
            jobsCount = _jobs.Rows.Count;
            // The header and footer reset xPos and yPos. Both are reset again afterwards so data
            // lines always start at LinesYPos.
            PrintPageHeader(e, leftMargin, rightMargin, topMargin, ref xPos, ref yPos);
            PrintPageFooter(e, leftMargin, ref xPos, ref yPos);
            xPos = leftMargin;
            yPos = LinesYPos;
            e.HasMorePages = false;
            // The loop counter only bounds the pass. PrintJobInfo advances _jobIndex itself
            // through z, and once HasMorePages is set the remaining iterations do nothing.
            for (i = _jobIndex; i < jobsCount; i++)
            {
                if (!e.HasMorePages)
                {
                    PrintJobInfo(e, ref xPos, ref yPos, ref i);
                    // A row and its exceptions may run past the footer position only by the last
                    // line drawn. Past that point no further job starts on this page.
                    if (yPos > _footerYPos)
                    {
                        e.HasMorePages = true;
                    }
                }
            }
            // This also covers a job whose exceptions were cut off. In that case _jobIndex still
            // points at that job, so the next page resumes it.
            if (_jobIndex < jobsCount)
            {
                e.HasMorePages = true;
            }
            if (e.HasMorePages)
            {
                // Returning here keeps _jobIndex and _exceptionIndex so the next PrintPage event
                // continues where this page stopped.
                _pageNbr++;
                return;
            }
            // Resetting after the last page lets the same document be printed again starting at
            // job 0 and page 1. It also means a print that follows a preview uses the printer
            // geometry.
            _preview = false;
            _jobIndex = 0;
            _pageNbr = 1;
        }

        /// <summary>
        /// This function prints the page header.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="leftMargin"></param>
        /// <param name="topMargin"></param>
        /// <param name="rightMargin"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        private void PrintPageHeader(PrintPageEventArgs e, int leftMargin, int rightMargin, int topMargin,
            ref int xPos, ref int yPos)
        {
            _printFont = new Font(FONT, TitleFONTSize, FontStyle.Bold);
            if (!int.TryParse(Math.Round(_printFont.GetHeight(e.Graphics)).ToString(CultureInfo.InvariantCulture), out _lineHeight)) _lineHeight = 0;
            xPos = leftMargin;
            yPos = topMargin;
            // The logo is right aligned against the end of the horizontal rule, 110 units back
            // from it, so it moves with the preview or print line length.
            e.Graphics.DrawImage(_logo, _lineLength - 110, topMargin + 2);
            // Print the APPROVED TOTALS header...
            _printFont = new Font(FONT, TitleFONTSize, FontStyle.Bold);
            _labels = new StringBuilder("Lanromex - OWS Claim Status Summary ");
            _labels.Append(_generationDate);
            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
            // The title advances by the title font height. The FDC line below is drawn at that
            // point.
            yPos = yPos + _lineHeight;
            // Print the FDC and date strings...
            _printFont = new Font(FONT, DetailFONTSize, FontStyle.Bold);
            if (!int.TryParse(Math.Round(_printFont.GetHeight(e.Graphics)).ToString(CultureInfo.InvariantCulture), out _lineHeight)) _lineHeight = 0;
            // Print the string to the page...
            _printFont = new Font(FONT, DetailFONTSize, FontStyle.Bold);
            _labels = new StringBuilder("FDC:".PadLeft(5));
            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
            // Set the attributes to the regular font setting
            _printFont = new Font(FONT, DetailFONTSize, FontStyle.Regular);
            // The BAC value is drawn at the same x as the "FDC:" label. The six leading spaces in
            // the monospaced font push it past the label.
            _dataLine = new StringBuilder(string.Empty.PadRight(6));
            _dataLine.Append(BAC.PadRight(17));
            // Print the string to the page...
            e.Graphics.DrawString(_dataLine.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + _lineHeight;
            float horizontalStart = leftMargin - 5;
            // The rule sits 4 units above the column header row.
            float verticalStart = ColumnsYPos - 4; // 81;
            float horizontalEnd = _lineLength;
            float verticalEnd = ColumnsYPos - 4; // 81;
            var blackPen = new Pen(Color.Black, 2);
            e.Graphics.DrawLine(blackPen, horizontalStart, verticalStart, horizontalEnd, verticalEnd);

            yPos = ColumnsYPos;
            _printFont = new Font(FONT, DetailFONTSize, FontStyle.Bold);
            // The column widths here are 12, 7, 24, 15 and 70 characters. They must match the
            // padding used for each data row in PrintJobInfo, or the columns will not line up.
            _labels = new StringBuilder("RO #".PadRight(12));
            _labels.Append("Line #".PadRight(7));
            _labels.Append("Approved Amt".PadLeft(18).PadRight(24));
            _labels.Append("Status Code".PadRight(15));
            _labels.Append("Status Description".PadRight(70));
            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
            // Draw a line below the header
            horizontalStart = leftMargin - 5;
            verticalStart = LinesYPos - 4; //101;
            horizontalEnd = _lineLength;
            verticalEnd = LinesYPos - 4; // 101;
            blackPen = new Pen(Color.Black, 2);
            e.Graphics.DrawLine(blackPen, horizontalStart, verticalStart, horizontalEnd, verticalEnd);
            // The header always ends with yPos at the first data line, whatever the title height
            // was.
            yPos = LinesYPos;
        }
        /// <summary>
        /// This function prints the page footer.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="leftMargin"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        private void PrintPageFooter(PrintPageEventArgs e, int leftMargin, ref int xPos, ref int yPos)
        {
            _printFont = new Font(FONT, DetailFONTSize, FontStyle.Bold);
            xPos = leftMargin;
            var pageNbr = _pageNbr.ToString(CultureInfo.InvariantCulture);
            if (!int.TryParse(Math.Round(_printFont.GetHeight(e.Graphics)).ToString(CultureInfo.InvariantCulture), out _lineHeight)) _lineHeight = 0;
            // The footer is drawn at a fixed y on every page before any data, so data lines are
            // stopped before they reach it.
            yPos = _footerYPos;
            float horizontalStart = leftMargin - 5;
            float verticalStart = yPos;
            float horizontalEnd = _lineLength;
            float verticalEnd = yPos;
            e.Graphics.DrawLine(_drPen2, horizontalStart, verticalStart, horizontalEnd, verticalEnd);
            _labels = new StringBuilder("Page No. ");
            _labels.Append(pageNbr);
            // The print time is right aligned in _datePad characters so it lands near the right
            // edge. The pad differs between preview and printer because their line lengths differ.
            _labels.Append(DateTime.Now.ToString(CultureInfo.InvariantCulture).PadLeft(_datePad));
            // Print the string to the page...
            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
        }

        /// <summary>
        /// This function prints the job information
        /// </summary>
        /// <param name="e"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <param name="z"></param>
        private void PrintJobInfo(PrintPageEventArgs e, ref int xPos, ref int yPos, ref int z)
        {
            // The job line is only started if one more line still fits above the footer. Otherwise
            // the page is closed and the same job is retried on the next page.
            if ((yPos + _lineHeight) < _footerYPos)
            {
                // When the previous page stopped partway through this job's exceptions, the job
                // line itself is not printed again. Only the remaining exceptions follow.
                if (_exceptionInfoPrinted)
                {
                    // Set the attributes to the regular font setting...
                    _printFont = new Font(FONT, DetailFONTSize, FontStyle.Regular);
                    _labels = new StringBuilder(_jobs.Rows[_jobIndex]["RONum"].ToString().PadRight(12));
                    _labels.Append(_jobs.Rows[_jobIndex]["JobNum"].ToString().PadRight(7));
                    // The custom format puts a literal dollar sign before the amount and always
                    // shows two decimals. For example, 1234.5 becomes "$1,234.50", and 0.5 becomes
                    // "$.50" because the # placeholders print no leading zero. The field is right
                    // aligned in 18 characters and then padded to 24 to line up under "Approved
                    // Amt".
                    _labels.Append(string.Format("{0:$###,###,###.00}", (decimal)_jobs.Rows[_jobIndex]["ApprovedAmount"]).ToString(CultureInfo.InvariantCulture).PadLeft(18).PadRight(24));
                    _labels.Append(_jobs.Rows[_jobIndex]["StatusCode"].ToString().PadRight(15));
                    _labels.Append(_jobs.Rows[_jobIndex]["StatusDesc"].ToString().PadRight(70));
                    // Print the string to the page...
                    e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
                    yPos = yPos + _lineHeight;
                }
                // Exceptions are looked up again on every page for the current job.
                // _exceptionIndex decides where printing resumes within them.
                PrintExceptions(e, ref xPos, ref yPos, _jobs.Rows[_jobIndex]["RONum"].ToString().Trim(),
                                                      _jobs.Rows[_jobIndex]["JobNum"].ToString(),
                                                      _jobs.Rows[_jobIndex]["GenerationDate"].ToString());
                // The job only counts as done when all of its exceptions were printed.
                // _exceptionIndex is reset so the next job starts at its first exception.
                if (_exceptionInfoPrinted)
                {
                    _exceptionIndex = 0;
                    _jobIndex = z + 1;
                }
            }
            else
            {
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// This function prints the exception information.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <param name="roNum"></param>
        /// <param name="jobNum"></param>
        /// <param name="lineDate"></param>
        private void PrintExceptions(PrintPageEventArgs e, ref int xPos, ref int yPos, string roNum, string jobNum, string lineDate)
        {
            // This replaces _exceptions with a new query result on each call. The indexes
            // therefore assume the query returns the same rows in the same order each time.
            GetExceptions(roNum, jobNum, lineDate);
            int noExceptions = _exceptions.Rows.Count;
            // Rows are always read at _exceptionIndex, not at i. The two stay equal because
            // _exceptionIndex is set to i + 1 after each exception is fully printed.
            for (int i = _exceptionIndex; i < noExceptions; i++)
            {
                if (!e.HasMorePages)
                {
                    string exceptionString = _exceptions.Rows[_exceptionIndex]["ExceptionText"].ToString().Trim();
                    // Determine how many times to write this exception row...
                    int exceptionLength = exceptionString.Length / 130;
                    if ((exceptionString.Length % 130) > 0)
                    {
                        exceptionLength = exceptionLength + 1;
                    }
                    // An exception is only started if all of its lines fit above the footer. An
                    // exception is never split across pages. If it does not fit, it moves whole to
                    // the next page.
                    if ((yPos + (_lineHeight * exceptionLength)) < _footerYPos)
                    {
                        if (exceptionLength > 1)
                        {
                            // Set the attributes to the regular font setting...
                            _printFont = new Font(FONT, DetailFONTSize, FontStyle.Regular);
                            // Print the first part of the string...
                            _labels = new StringBuilder(string.Empty.PadRight(5));
                            _labels.Append(_exceptions.Rows[_exceptionIndex]["ExceptionCode"].ToString().PadRight(10));
                            _labels.Append(exceptionString.Substring(0, 130));
                            // Get the remaining string...
                            exceptionString = exceptionString.Substring(130).Trim();
                            // Print the string to the page...
                            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
                            yPos = yPos + _lineHeight;
                            while (exceptionString.Length > 0)
                            {
                                if (exceptionString.Length > 130)
                                {
                                    _labels = new StringBuilder(string.Empty.PadRight(15));
                                    _labels.Append(exceptionString.Substring(0, 130));
                                    exceptionString = exceptionString.Substring(130).Trim();
                                    e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
                                    yPos = yPos + _lineHeight;
                                }
                                else
                                {
                                    _labels = new StringBuilder(string.Empty.PadRight(15));
                                    _labels.Append(exceptionString);
                                    exceptionString = "";
                                    e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
                                    yPos = yPos + _lineHeight;
                                    // The exception only counts as printed once its last piece is
                                    // drawn.
                                    _exceptionIndex = i + 1;
                                }
                            }
                        }
                        else
                        {
                            // Set the attributes to the regular font setting...
                            _printFont = new Font(FONT, DetailFONTSize, FontStyle.Regular);
                            _labels = new StringBuilder(string.Empty.PadRight(5));
                            _labels.Append(_exceptions.Rows[_exceptionIndex]["ExceptionCode"].ToString().PadRight(10));
                            _labels.Append(exceptionString);
                            // Print the string to the page...
                            e.Graphics.DrawString(_labels.ToString(), _printFont, Brushes.Black, xPos, yPos, new StringFormat());
                            yPos = yPos + _lineHeight;
                            _exceptionIndex = i + 1;
                        }
                    }
                    else
                    {
                        e.HasMorePages = true;
                    }
                }
            }
            // An empty exception list also ends up here, so every job is followed by one blank
            // line after its exceptions.
            if (_exceptionIndex >= noExceptions)
            {
                yPos = yPos + _lineHeight;
                _exceptionInfoPrinted = true;
            }
            else
            {
                // If this is false, the next page skips reprinting the job line and continues with
                // the remaining exceptions.
                _exceptionInfoPrinted = false;
            }
        }
        #endregion Printing...

        #region Get Data...

        /// <summary>
        /// This function fills the DataTables used for printing the report - two separate tables
        /// so they can be sorted by type - numeric or non-numeric (alpha or alpha-numeric).
        /// </summary>
        private void GetStatusSummaryInfo()
        {
            // The rows and columns are both cleared here, because the columns are added again below.
            // This lets the method be called a second time on the same instance.
            _jobs.Rows.Clear();
            _jobs.Columns.Clear();
            // In RO number order, the reader's rows are expected to arrive grouped by RO number.
            // Each group is buffered, and within a group alphanumeric job numbers come first,
            // followed by numeric job numbers in ascending numeric order.
            if (SortOption == SortBy.RONum)
            {
                DataTable numericJobs = new DataTable();
                DataTable alphaJobs = new DataTable();
                SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);
                CreateJobColumnsNumeric(numericJobs);
                CreateJobColumnsNonNumeric(alphaJobs);
                CreateJobColumnsNonNumeric(_jobs);
                try
                {
                    conn.Open();
                    SqlCommand sqlComm = new SqlCommand("EXECUTE Select_ClaimStatus_Summary_Detail @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @NEXT_DATE = @NEXTDATE", conn);
                    sqlComm.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                    sqlComm.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 0, GenerationDate));
                    sqlComm.Parameters.Add(DbHelper.CreateParameter("@NEXTDATE", SqlDbType.DateTime, 0, NextDate));
                    try
                    {
                        SqlDataReader dr = sqlComm.ExecuteReader();
                        while (dr.Read())
                        {
                            string roNum = dr["RONum"].ToString().Trim();
                            // A change of RO number flushes the previous group into _jobs. The
                            // last group is flushed in the finally block.
                            if (_lastRONum != string.Empty)
                            {
                                if (roNum != _lastRONum)
                                {
                                    CopyListsToJobs(alphaJobs, numericJobs);
                                    numericJobs.Rows.Clear();
                                    alphaJobs.Rows.Clear();
                                    _lastRONum = roNum;
                                }
                            }
                            else
                            {
                                numericJobs.Rows.Clear();
                                alphaJobs.Rows.Clear();
                                _lastRONum = roNum;
                            }
                            int numericJobNumCheck;
                            // Determine whether the Job field is a numeric or not...
                            if (int.TryParse(dr["JobNum"].ToString(), out numericJobNumCheck))
                            {
                                AddNumericJob(dr, numericJobNumCheck, numericJobs);
                            }
                            else
                            {
                                AddAlphaJob(dr, dr["JobNum"].ToString(), alphaJobs);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        GarbeTro.Common.ModComm.HandleException(ex, BAC + ", " + GenerationDate);
                    }
                }
                catch (Exception ex)
                {
                    GarbeTro.Common.ModComm.HandleException(ex, BAC + ", " + GenerationDate);
                }
                finally
                {
                    // This runs even after an error, so rows read before a failure are still
                    // printed.
                    CopyListsToJobs(alphaJobs, numericJobs);
                    conn.Close();
                }
            }
            else
            {
                DataTable paidJobs = new DataTable();
                DataTable returnedJobs = new DataTable();
                DataTable pendingJobs = new DataTable();
                DataTable deleteJobs = new DataTable();
                DataTable reviewJobs = new DataTable();
                DataTable waitingJobs = new DataTable();
                SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);
                CreateJobColumnsNonNumeric(paidJobs);
                CreateJobColumnsNonNumeric(returnedJobs);
                CreateJobColumnsNonNumeric(pendingJobs);
                CreateJobColumnsNonNumeric(deleteJobs);
                CreateJobColumnsNonNumeric(reviewJobs);
                CreateJobColumnsNonNumeric(waitingJobs);
                CreateJobColumnsNonNumeric(_jobs);
                try
                {
                    conn.Open();
                    SqlCommand sqlComm = new SqlCommand("EXECUTE Select_ClaimStatus_Summary_Detail @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @NEXT_DATE = @NEXTDATE", conn);
                    sqlComm.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                    sqlComm.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 0, GenerationDate));
                    sqlComm.Parameters.Add(DbHelper.CreateParameter("@NEXTDATE", SqlDbType.DateTime, 0, NextDate));
                    try
                    {
                        SqlDataReader dr = sqlComm.ExecuteReader();
                        while (dr.Read())
                        {
                            // Only status codes "01" to "06" are kept. Rows with any other code
                            // are not added and do not appear in the report.
                            switch (dr["StatusCode"].ToString())
                            {
                                case "01":
                                    AddJob(dr, paidJobs);
                                    break;
                                case "02":
                                    AddJob(dr, returnedJobs);
                                    break;
                                case "03":
                                    AddJob(dr, pendingJobs);
                                    break;
                                case "04":
                                    AddJob(dr, deleteJobs);
                                    break;
                                case "05":
                                    AddJob(dr, reviewJobs);
                                    break;
                                case "06":
                                    AddJob(dr, waitingJobs);
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        GarbeTro.Common.ModComm.HandleException(ex, BAC + ", " + GenerationDate);
                    }
                }
                catch (Exception ex)
                {
                    GarbeTro.Common.ModComm.HandleException(ex, BAC + ", " + GenerationDate);
                }
                finally
                {
                    // The status order printed is 01, 02, 03, 04, 05, 06.
                    CopyListsToJobs(paidJobs, returnedJobs, pendingJobs, deleteJobs, reviewJobs, waitingJobs);
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// This function fills the DataTable used for printing the exceptions.
        /// </summary>
        /// <param name="roNum"></param>
        /// <param name="jobNum"></param>
        /// <param name="lineDate"></param>
        private void GetExceptions(string roNum, string jobNum, string lineDate)
        {
            _exceptions = new DataTable();
            int numericJobNumCheck;
            // Determine whether the Job field is a numeric or not...
            if (int.TryParse(jobNum, out numericJobNumCheck))
            {
                // Numeric job numbers are left-padded to two digits to fit the 2-character
                // parameter. For example, "7" becomes "07". Alphanumeric job numbers are passed
                // through as they are.
                jobNum = jobNum.PadLeft(2, '0');
            }
            SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);
            CreateExceptionColumns(_exceptions);
            try
            {
                conn.Open();
                SqlCommand sqlComm = new SqlCommand("EXECUTE Select_ClaimStatus_Job_Exceptions @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM", conn);
                sqlComm.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                // The exceptions are looked up using the job line's own generation date, not the
                // report date.
                sqlComm.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 0, lineDate));
                sqlComm.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, roNum));
                sqlComm.Parameters.Add(DbHelper.CreateParameter("@JOBNUM", SqlDbType.VarChar, 2, jobNum));
                try
                {
                    SqlDataReader dr = sqlComm.ExecuteReader();
                    while (dr.Read())
                    {
                        DataRow drNew = _exceptions.NewRow();
                        drNew["ExceptionCode"] = dr["ExceptionCode"].ToString().Trim();
                        drNew["ExceptionText"] = dr["ExceptionText"].ToString().Trim();
                        _exceptions.Rows.Add(drNew);
                    }
                }
                catch (Exception ex)
                {
                    GarbeTro.Common.ModComm.HandleException(ex, BAC + ", " + GenerationDate);
                }
            }
            catch (Exception ex)
            {
                GarbeTro.Common.ModComm.HandleException(ex, BAC + ", " + GenerationDate);
            }
            finally
            {
                conn.Close();
            }
        }

        #region Table Structures...

        /// <summary>
        /// This function builds a DataTable with row columns (defined below) defined as non-numeric.
        /// </summary>
        /// <param name="dt"></param>
        private static void CreateJobColumnsNonNumeric(DataTable dt)
        {
            dt.Columns.Add("RONum");
            dt.Columns.Add("JobNum");
            dt.Columns.Add("ApprovedAmount", typeof(decimal));
            dt.Columns.Add("StatusDesc");
            dt.Columns.Add("StatusCode");
            dt.Columns.Add("ClaimSource");
            dt.Columns.Add("GenerationDate");
        }

        /// <summary>
        /// This function builds a DataTable with row columns (defined below) with a numeric job number.
        /// </summary>
        /// <param name="dt"></param>
        private static void CreateJobColumnsNumeric(DataTable dt)
        {
            dt.Columns.Add("RONum");
            dt.Columns.Add("JobNum", typeof(int));
            dt.Columns.Add("ApprovedAmount", typeof(decimal));
            dt.Columns.Add("StatusDesc");
            dt.Columns.Add("StatusCode");
            dt.Columns.Add("ClaimSource");
            dt.Columns.Add("GenerationDate");
        }

        /// <summary>
        /// This function builds a DataTable with row columns (defined below).
        /// </summary>
        /// <param name="dt"></param>
        private static void CreateExceptionColumns(DataTable dt)
        {
            dt.Columns.Add("ExceptionCode");
            dt.Columns.Add("ExceptionText");
        }
        #endregion Table Structures..

        #region Build DataTables...

        /// <summary>
        /// This function adds a new numeric Job row to the passed in DataTable.
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="jobNum"></param>
        /// <param name="dt"></param>
        private static void AddNumericJob(SqlDataReader dr, int jobNum, DataTable dt)
        {
            int col = dr.GetOrdinal("ApprovedAmount");
            int colGen = dr.GetOrdinal("GenerationDate");
            DataRow drNew = dt.NewRow();
            drNew["RONum"] = dr["RONum"].ToString();
            drNew["JobNum"] = jobNum;
            drNew["ApprovedAmount"] = dr.GetDecimal(col);
            drNew["StatusDesc"] = dr["StatusDesc"].ToString();
            drNew["StatusCode"] = dr["StatusCode"].ToString();             
            drNew["ClaimSource"] = dr["ClaimSource"].ToString();
            // The generation date is stored as text that keeps the milliseconds. It is later
            // passed back as the date for the exception lookup, so precision lost here would
            // change which exceptions match.
            drNew["GenerationDate"] = dr.GetDateTime(colGen).ToString("MM/dd/yyyy HH:mm:ss.fff");
            dt.Rows.Add(drNew);
        }

        /// <summary>
        /// This function adds a new nonnumeric Job row to the passed in DataTable.
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="jobNum"></param>
        /// <param name="dt"></param>
        private static void AddAlphaJob(SqlDataReader dr, string jobNum, DataTable dt)
        {
            int col = dr.GetOrdinal("ApprovedAmount");
            int colGen = dr.GetOrdinal("GenerationDate");
            DataRow drNew = dt.NewRow();
            drNew["RONum"] = dr["RONum"].ToString();
            drNew["JobNum"] = jobNum;
            drNew["ApprovedAmount"] = dr.GetDecimal(col);
            drNew["StatusDesc"] = dr["StatusDesc"].ToString();
            drNew["StatusCode"] = dr["StatusCode"].ToString();
            drNew["ClaimSource"] = dr["ClaimSource"].ToString();
            drNew["GenerationDate"] = dr.GetDateTime(colGen).ToString("MM/dd/yyyy HH:mm:ss.fff");
            dt.Rows.Add(drNew);
        }

        /// <summary>
        /// This function adds a new Job row to the passed in DataTable.
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="dt"></param>
        private static void AddJob(SqlDataReader dr, DataTable dt)
        {
            int col = dr.GetOrdinal("ApprovedAmount");
            int colGen = dr.GetOrdinal("GenerationDate");
            DataRow drNew = dt.NewRow();
            drNew["RONum"] = dr["RONum"].ToString();
            drNew["JobNum"] = dr["JobNum"].ToString();
            drNew["ApprovedAmount"] = dr.GetDecimal(col);
            drNew["StatusDesc"] = dr["StatusDesc"].ToString();
            drNew["StatusCode"] = dr["StatusCode"].ToString();
            drNew["ClaimSource"] = dr["ClaimSource"].ToString();
            drNew["GenerationDate"] = dr.GetDateTime(colGen).ToString("MM/dd/yyyy HH:mm:ss.fff");
            dt.Rows.Add(drNew);
        }
        #endregion Build DataTables...

        /// <summary>
        /// This function copies the information from the passed in alpha and numeric DataTables to the
        /// DataTable that is used by the print preview and print methods.
        /// </summary>
        /// <param name="alphaJobs"></param>
        /// <param name="numericJobs"></param>
        private void CopyListsToJobs(DataTable alphaJobs, DataTable numericJobs)
        {
            foreach (DataRow dr in alphaJobs.Rows)
            {
                DataRow drNew = _jobs.NewRow();
                drNew["RONum"] = dr["RONum"].ToString();
                drNew["JobNum"] = dr["JobNum"].ToString();
                drNew["ApprovedAmount"] = (decimal)dr["ApprovedAmount"];
                drNew["StatusDesc"] = dr["StatusDesc"].ToString();
                drNew["StatusCode"] = dr["StatusCode"].ToString();
                drNew["ClaimSource"] = dr["ClaimSource"].ToString();
                drNew["GenerationDate"] = dr["GenerationDate"].ToString();
                _jobs.Rows.Add(drNew);
            }
            // Select with a null filter returns all rows, sorted by the int JobNum column. The
            // alphanumeric rows are copied first, in the order the reader returned them.
            DataRow[] drsNumJobs = numericJobs.Select(null, "JobNum");
            foreach (DataRow dr in drsNumJobs)
            {
                DataRow drNew = _jobs.NewRow();
                drNew["RONum"] = dr["RONum"].ToString();
                // Once the rows are copied into _jobs, the job number is text again, so sorting
                // has to be done before this point.
                drNew["JobNum"] = dr["JobNum"].ToString();
                drNew["ApprovedAmount"] = (decimal)dr["ApprovedAmount"];
                drNew["StatusDesc"] = dr["StatusDesc"].ToString();
                drNew["StatusCode"] = dr["StatusCode"].ToString();
                drNew["ClaimSource"] = dr["ClaimSource"].ToString();
                drNew["GenerationDate"] = dr["GenerationDate"].ToString();
                _jobs.Rows.Add(drNew);
            }
        }

        /// <summary>
        /// This function copies the information from the many passed in DataTables to the
        /// DataTable that is used by the print preview and print methods.
        /// </summary>
        /// <param name="paidJobs"></param>
        /// <param name="returnedJobs"></param>
        /// <param name="pendingJobs"></param>
        /// <param name="deleteJobs"></param>
        /// <param name="reviewJobs"></param>
        /// <param name="waitingJobs"></param>
        private void CopyListsToJobs(DataTable paidJobs, DataTable returnedJobs, DataTable pendingJobs, DataTable deleteJobs, DataTable reviewJobs, DataTable waitingJobs)
        {
            foreach (DataRow dr in paidJobs.Rows)
            {
                DataRow drNew = _jobs.NewRow();
                drNew["RONum"] = dr["RONum"].ToString();
                drNew["JobNum"] = dr["JobNum"].ToString();
                drNew["ApprovedAmount"] = (decimal)dr["ApprovedAmount"];
                drNew["StatusDesc"] = dr["StatusDesc"].ToString();
                drNew["StatusCode"] = dr["StatusCode"].ToString();
                drNew["ClaimSource"] = dr["ClaimSource"].ToString();
                drNew["GenerationDate"] = dr["GenerationDate"].ToString();
                _jobs.Rows.Add(drNew);
            }
            foreach (DataRow dr in returnedJobs.Rows)
            {
                DataRow drNew = _jobs.NewRow();
                drNew["RONum"] = dr["RONum"].ToString();
                drNew["JobNum"] = dr["JobNum"].ToString();
                drNew["ApprovedAmount"] = (decimal)dr["ApprovedAmount"];
                drNew["StatusDesc"] = dr["StatusDesc"].ToString();
                drNew["StatusCode"] = dr["StatusCode"].ToString();
                drNew["ClaimSource"] = dr["ClaimSource"].ToString();
                drNew["GenerationDate"] = dr["GenerationDate"].ToString();
                _jobs.Rows.Add(drNew);
            }
            foreach (DataRow dr in pendingJobs.Rows)
            {
                DataRow drNew = _jobs.NewRow();
                drNew["RONum"] = dr["RONum"].ToString();
                drNew["JobNum"] = dr["JobNum"].ToString();
                drNew["ApprovedAmount"] = (decimal)dr["ApprovedAmount"];
                drNew["StatusDesc"] = dr["StatusDesc"].ToString();
                drNew["StatusCode"] = dr["StatusCode"].ToString();
                drNew["ClaimSource"] = dr["ClaimSource"].ToString();
                drNew["GenerationDate"] = dr["GenerationDate"].ToString();
                _jobs.Rows.Add(drNew);
            }
            foreach (DataRow dr in deleteJobs.Rows)
            {
                DataRow drNew = _jobs.NewRow();
                drNew["RONum"] = dr["RONum"].ToString();
                drNew["JobNum"] = dr["JobNum"].ToString();
                drNew["ApprovedAmount"] = (decimal)dr["ApprovedAmount"];
                drNew["StatusDesc"] = dr["StatusDesc"].ToString();
                drNew["StatusCode"] = dr["StatusCode"].ToString();
                drNew["ClaimSource"] = dr["ClaimSource"].ToString();
                drNew["GenerationDate"] = dr["GenerationDate"].ToString();
                _jobs.Rows.Add(drNew);
            }
            foreach (DataRow dr in reviewJobs.Rows)
            {
                DataRow drNew = _jobs.NewRow();
                drNew["RONum"] = dr["RONum"].ToString();
                drNew["JobNum"] = dr["JobNum"].ToString();
                drNew["ApprovedAmount"] = (decimal)dr["ApprovedAmount"];
                drNew["StatusDesc"] = dr["StatusDesc"].ToString();
                drNew["StatusCode"] = dr["StatusCode"].ToString();
                drNew["ClaimSource"] = dr["ClaimSource"].ToString();
                drNew["GenerationDate"] = dr["GenerationDate"].ToString();
                _jobs.Rows.Add(drNew);
            }
            foreach (DataRow dr in waitingJobs.Rows)
            {
                DataRow drNew = _jobs.NewRow();
                drNew["RONum"] = dr["RONum"].ToString();
                drNew["JobNum"] = dr["JobNum"].ToString();
                drNew["ApprovedAmount"] = (decimal)dr["ApprovedAmount"];
                drNew["StatusDesc"] = dr["StatusDesc"].ToString();
                drNew["StatusCode"] = dr["StatusCode"].ToString();
                drNew["ClaimSource"] = dr["ClaimSource"].ToString();
                drNew["GenerationDate"] = dr["GenerationDate"].ToString();
                _jobs.Rows.Add(drNew);
            }
        }
        #endregion Get Data...
    }
}
