/*
 * Prints or previews a claim status report for one repair order: a header with the order number,
 * the code shown as FDC and the generation date, then one block per job with its amounts, dates
 * and status, followed by the job's exceptions. The BAC, RONum and GenerationDate properties are
 * set first. PrintOrPreview then loads every job and exception for that key into two DataTables
 * and returns a fresh PrintDocument. PrtDocPrintPage runs once per page and measures margins, and
 * ProcessRO draws the frame, header, footer and as many job blocks as fit. The fields _JobIndex,
 * _ExceptionIndex, _BasicInfoPrinted, _ExceptionInfoPrinted and _PageNbr carry the position
 * between page events, so a job or its exception list can continue on the next page.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Data.SqlClient;

namespace GarbeTro.ClaimStatus
{
    /// <summary>
    /// Holds both the report's query results and the pagination state across PrintPage events, so a
    /// single instance serves one print or preview run at a time; ProcessRO resets the state after
    /// the last page so the same instance can run again.
    /// </summary>
    class PrintStatus
    {
        #region [Members]

        /// <summary>
        /// Courier New is monospaced, which the layout depends on: labels and values are built as
        /// padded strings and drawn at the same point, so character columns line up.
        /// </summary>
        private const string _FONT = "Courier New";
        private const float _TitleFONTSize = 18;
        private const float _DetailFONTSize = 8;
       
        /// <summary>
        /// Report key values; empty until the caller sets the write-only properties below, and
        /// passed unchanged to both stored procedure calls.
        /// </summary>
        private string _BAC = string.Empty;
        private string _RONum = string.Empty;
        private string _GenerationDate = string.Empty;
        private string _JobNum = string.Empty;
        private PrintDocument _PrintDoc = null;
        /// <summary>
        /// True only while a preview is being rendered; it selects the larger preview frame in
        /// ProcessRO and is cleared after the last page.
        /// </summary>
        private bool _Preview = false;
        /// <summary>
        /// One row per job in print order: non-numeric job numbers first, then numeric ones
        /// ascending; JobNum is always a string column here.
        /// </summary>
        private readonly DataTable _Jobs = new DataTable();
        /// <summary>
        /// Filled by SqlDataAdapter with whatever columns the exceptions procedure returns; the
        /// print code reads JobNum, ExceptionCode and ExceptionText.
        /// </summary>
        private readonly DataTable _Exceptions = new DataTable();
        /// <summary>
        /// Index into _Jobs of the first job not yet fully printed; it survives between pages and
        /// is set back to 0 once the report ends.
        /// </summary>
        private int _JobIndex = 0;
        /// <summary>
        /// Position in the current job's filtered exception rows, so an exception list split across
        /// pages resumes at the first row not yet printed.
        /// </summary>
        private int _ExceptionIndex = 0;
        /// <summary>
        /// Rounded height of the font most recently measured; every routine re-measures before
        /// advancing yPos by it.
        /// </summary>
        private int _LineHeight;
        private Font _PrintFont;
        private StringBuilder _Labels;
        private StringBuilder _DataLine;
        private int _PageNbr = 1;
        /// <summary>
        /// The defaults for _LineLength, _FooterYPos and _DatePad are overwritten by ProcessRO on
        /// every page, depending on whether a preview or a print is running.
        /// </summary>
        private int _LineLength = 790;
        private int _FooterYPos = 794;
        /// <summary>
        /// Y position of the rule under the header (drawn 4 units above it) and of the first job
        /// line: 85 on page 1 to leave room for the title, 50 afterwards.
        /// </summary>
        private int _LinesYPos = 50;
        private int _DatePad = 90;
        /// <summary>
        /// Set once a job's four-line basic block is drawn, so a page break between that block and
        /// its exceptions does not repeat it on the next page.
        /// </summary>
        private bool _BasicInfoPrinted = false;
        private bool _ExceptionInfoPrinted = false;

        private readonly Pen _DrPen2 = new Pen(Color.Black, 2);

        /// <summary>
        /// Drawn at the top right of page 1 only; ProcessRO passes it through ResizeImage with 100
        /// on every page.
        /// </summary>
        private Image _Logo = GarbeTro.Properties.Resources.Veltario_Sig_H_RGB_OB;

        #endregion

        #region [Properties]

        /// <summary>
        /// The getter is private, so callers can only assign the value; the class reads it for the
        /// query parameters and the header line.
        /// </summary>
        internal string BAC
        {
            private get{return _BAC;}
            set{_BAC = value;}
        }

        internal string RONum
        {
            private get { return _RONum; }
            set { _RONum = value; }
        }

        internal string GenerationDate
        {
            private get { return _GenerationDate; }
            set { _GenerationDate = value; }
        }
      
        #endregion

        #region [Public Functions]

        /// <summary>
        /// Prepares the report and returns a new portrait PrintDocument; the PrintPage event is not
        /// subscribed here, so PrtDocPrintPage has to be attached to the returned document. Returns
        /// null when no repair order number is set; if loading fails, the exception is handled and
        /// the current _PrintDoc is returned, which can be null or the document from a previous
        /// call.
        /// </summary>
        internal PrintDocument PrintOrPreview(CacheManager.PrintPreview pvOption)
        {
            try
            {
                // Only the Preview option sets the flag; any other option leaves it as it was. It
                // is cleared when the last page finishes.
                if (pvOption == CacheManager.PrintPreview.Preview)
                    _Preview = true;

                // A null or whitespace-only order number stops the run before any database call,
                // and the caller gets null.
                if (this.RONum == null || this.RONum.Trim() == string.Empty)
                    return null;

                // Both tables must be filled before the first page event, since ProcessRO only
                // reads them.
                this.GetStatusInfo();

                _PrintDoc = new PrintDocument();
                _PrintDoc.DefaultPageSettings.Landscape = false;

                return _PrintDoc;
            }

            catch (Exception ex)
            {
                GarbeTro.Common.ModComm.HandleException(ex, "Error");

                return _PrintDoc;
            }
        }

        /// <summary>
        /// PrintPage handler: works out the printable edges as 25 units inside the paper and lets
        /// ProcessRO draw one page and set e.HasMorePages. Errors are passed to HandleException, so
        /// a failing page ends without rethrowing.
        /// </summary>
        internal void PrtDocPrintPage(object sender, PrintPageEventArgs e)
        {
            int xPos = 0;
            int yPos = 0;

            try
            {
                Pen  printPen = new Pen(Color.Black, 2);

                this._PrintFont = new Font(_FONT, _DetailFONTSize);
 
                int rightMargin, bottomMargin;

                // PaperSize dimensions are given for portrait, so for landscape they are swapped.
                // Example: a portrait 850 x 1100 sheet gives rightMargin 825 and bottomMargin
                // 1075.
                if (e.PageSettings.Landscape)
                {
                    bottomMargin = e.PageSettings.PaperSize.Width - 25;
                    rightMargin = e.PageSettings.PaperSize.Height - 25;
                }
                else
                {
                    bottomMargin = e.PageSettings.PaperSize.Height - 25;
                    rightMargin = e.PageSettings.PaperSize.Width - 25;
                }

                // ProcessRO overwrites both position variables, so the zero starting values have
                // no effect.
                this.ProcessRO(e, 25, rightMargin, 25, bottomMargin, ref xPos, ref yPos);
            }
                   
            catch (Exception ex)
            {
                GarbeTro.Common.ModComm.HandleException(ex, "Error");
            }
        }

        #endregion

        #region [Private Members]
         
        /// <summary>
        /// Draws one full page: frame, header, footer, then job blocks from _JobIndex until one
        /// runs past the footer line. It decides e.HasMorePages and either advances the page number
        /// or resets the run state after the last page.
        /// </summary>
        private void ProcessRO(PrintPageEventArgs e, int leftMargin, int rightMargin, int topMargin,
            int bottomMargin, ref int yPos, ref int xPos)
        {
            _Logo = GarbeTro.Common.ModComm.ResizeImage(100, _Logo);

            #region [Assignments]
          
            Font regFont = new Font(_FONT, _DetailFONTSize);

            // The line height is the font height rounded to a whole unit; if the rounded value
            // cannot be parsed, it falls back to 0.
            if (!int.TryParse(Math.Round(regFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out this._LineHeight))
                this._LineHeight = 0;

            xPos = leftMargin;
            yPos = topMargin;

            // Preview pages get a frame sized from the margins and a taller layout. With
            // rightMargin 825, the frame is 815 wide starting at (20,20), the rules end at x 834,
            // and the footer sits at y 1065. Printed pages use a fixed 770 x 1020 frame with the
            // footer at 1015.
            if (_Preview)
            {
                Rectangle rec = new Rectangle((xPos - 5), (yPos - 5),
                    (rightMargin - 10), 1060);

                #region [Rectangle]

                this._LineLength = rightMargin + 9;
                this._FooterYPos = 1065;
                this._DatePad = 100;

                e.Graphics.DrawRectangle(this._DrPen2, rec);

                #endregion
            }
            else
            {
                Rectangle rec = new Rectangle(20, 20, 770, 1020);

                #region [Rectangle]

                this._LineLength = 790;
                this._FooterYPos = 1015;
                this._DatePad = 90;

                e.Graphics.DrawRectangle(this._DrPen2, rec);

                #endregion
            }

            int cnt = _Jobs.Rows.Count;

            #endregion

            // The header and footer are drawn before any job so that _LinesYPos and the footer
            // line are in place; the job loop then restarts at _LinesYPos.
            PrintPageHeader(e, leftMargin, topMargin, ref xPos, ref yPos);
            PrintPageFooter(e, leftMargin, ref xPos, ref yPos);
           
            xPos = leftMargin;
            yPos = this._LinesYPos;
            // Cleared here and set again by the job routines whenever content does not fit; the
            // job loop stops drawing once it turns true.
            e.HasMorePages = false;

            #region [Print Jobs]

            // Iterations after a page break still run but draw nothing, because HasMorePages is
            // already true. PrintJobInfo sets _JobIndex to j + 1 when a job completes, which keeps
            // _JobIndex equal to j for the next pass.
            for (int j = this._JobIndex; j < cnt; j++)
            {
                if (!e.HasMorePages)
                {
                    // The current job number is kept in a field because PrintBasicInfo and
                    // PrintExceptionInfo both need it, and the exception filter matches on it.
                    this._JobNum = _Jobs.Rows[this._JobIndex]["JobNum"].ToString();

                    PrintJobInfo(e, ref xPos, ref yPos, ref j);

                    // A job whose last line ends below the footer line forces a page break, even
                    // though the job itself was already completed.
                    if (yPos > this._FooterYPos)
                        e.HasMorePages = true;
                }
            }

            #endregion

            // Unfinished jobs always mean another page, even when no routine flagged a break.
            if (_JobIndex < cnt)
                e.HasMorePages = true;

            if (e.HasMorePages)
            {
                this._PageNbr += 1;
            }
            else
            {
                // After the last page the run state is reset, so the same instance can print
                // again; for example, printing right after a preview starts at job 0 on page 1
                // without the preview frame.
                this._Preview = false;
                this._JobIndex = 0;
                this._PageNbr = 1;
            }
        }

        #region [Print Main Sections]

        /// <summary>
        /// Page 1 gets the logo and the bold 18-point title above the key line; every page then
        /// gets the bold label row, the regular value row over it, and a 2-unit rule. yPos is
        /// finally moved to _LinesYPos so jobs start just under that rule.
        /// </summary>
        private void PrintPageHeader(PrintPageEventArgs e, int leftMargin, int topMargin, ref int xPos, ref int yPos)
        {
            xPos = leftMargin;
            yPos = topMargin;

            if (this._PageNbr == 1)
            {
                this._LinesYPos = 85;

                this._PrintFont = new Font(_FONT, _TitleFONTSize, FontStyle.Bold);
                if (!int.TryParse(Math.Round(this._PrintFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out this._LineHeight))
                    this._LineHeight = 0;

                #region [Title]

                xPos = leftMargin;
                yPos = topMargin;

                // The logo's left edge sits 110 units before the end of the rule, which places it
                // at the right side of the frame.
                e.Graphics.DrawImage(_Logo, this._LineLength - 110, topMargin + 2);

                this._PrintFont = new Font(_FONT, _TitleFONTSize, FontStyle.Bold);

                this._Labels = new StringBuilder("Lanromex - OWS Claim Status");

                e.Graphics.DrawString(this._Labels.ToString(), this._PrintFont, Brushes.Black, xPos,
                    yPos, new StringFormat());

                #endregion

                // The step uses the title font's height, so the key line starts one title line
                // below the top margin.
                yPos = yPos + this._LineHeight;
            }
            else
            {
                this._LinesYPos = 50;
            }

            this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Bold);
            if (!int.TryParse(Math.Round(this._PrintFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out this._LineHeight))
                this._LineHeight = 0;

            #region [RO Info]

            this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Bold);

            // Labels and values are drawn at the same point and separated by padding. The label
            // row puts "Repair Order No.:" in columns 0-16, "FDC:" ending at column 36 and
            // "Generation Date:" ending at column 72. The value row starts RONum at column 18, BAC
            // at 38 and the date at 74, so each value begins just after its label.
            this._Labels = new StringBuilder("Repair Order No.:".PadLeft(17));
            this._Labels.Append(string.Empty.PadRight(15));
            this._Labels.Append("FDC:".PadLeft(5));
            this._Labels.Append(string.Empty.PadRight(18));
            this._Labels.Append("Generation Date:".PadLeft(18));

            e.Graphics.DrawString(this._Labels.ToString(), this._PrintFont, Brushes.Black, xPos,
                yPos, new StringFormat());

            this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Regular);

            this._DataLine = new StringBuilder(string.Empty.PadRight(18));
            // PadRight does not truncate, so an order number longer than 14 characters pushes the
            // BAC and date values to the right of their labels.
            this._DataLine.Append(RONum.PadRight(14));
            this._DataLine.Append(string.Empty.PadRight(6));
            this._DataLine.Append(BAC.PadRight(17));
            this._DataLine.Append(string.Empty.PadRight(19));
            this._DataLine.Append(GenerationDate);

            e.Graphics.DrawString(this._DataLine.ToString(), this._PrintFont, Brushes.Black, xPos,
                yPos, new StringFormat());

            #endregion

            yPos = yPos + this._LineHeight;

            #region [Line]

            // The rule starts 5 units left of the text and ends at _LineLength, and is drawn 4
            // units above _LinesYPos so it clears the first job line.
            int x1 = leftMargin - 5;
            int y1 = this._LinesYPos - 4;

            int x2 = this._LineLength;
            int y2 = this._LinesYPos - 4;

            Pen blackPen = new Pen(Color.Black, 2);
            e.Graphics.DrawLine(blackPen, x1, y1, x2, y2);
            yPos = this._LinesYPos;

            #endregion
        }

        /// <summary>
        /// Draws the footer rule at _FooterYPos and, on it, the page number followed by the current
        /// time. The time is right-aligned in a field _DatePad characters wide, which is 90 when
        /// printing and 100 in preview.
        /// </summary>
        private void PrintPageFooter(PrintPageEventArgs e, int leftMargin, ref int xPos, ref int yPos)
        {
            this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Bold);

            xPos = leftMargin;
            // The page number is read before ProcessRO increments it, so the footer always shows
            // the page being drawn.
            string pageNbr = this._PageNbr.ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (!int.TryParse(Math.Round(this._PrintFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out this._LineHeight))
                this._LineHeight = 0;

            #region [Line]

            yPos = this._FooterYPos;

            float x1 = leftMargin - 5;
            float y1 = yPos;

            float x2 = this._LineLength;
            float y2 = yPos;

            e.Graphics.DrawLine(this._DrPen2, x1, y1, x2, y2);

            #endregion

            this._Labels = new StringBuilder("Page No. ");
            this._Labels.Append(pageNbr);
            // The invariant culture formats the time as MM/dd/yyyy HH:mm:ss, 19 characters, so
            // with _DatePad 90 it is preceded by 71 spaces after the page number.
            this._Labels.Append(System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture).PadLeft(_DatePad));

            e.Graphics.DrawString(this._Labels.ToString(), this._PrintFont, Brushes.Black, xPos,
                yPos, new StringFormat());       
        }
        #endregion

        #region [Print Job Block]

        /// <summary>
        /// Prints what remains of one job: the basic block if it is not yet printed, then its
        /// exceptions. A job counts as finished only when both flags are set. z is the caller's
        /// loop index and becomes the next _JobIndex; otherwise the job is left open and a new page
        /// is requested.
        /// </summary>
        private void PrintJobInfo(PrintPageEventArgs e, ref int xPos, ref int yPos, ref int z)
        {
            if (!this._BasicInfoPrinted)
                this.PrintBasicInfo(e, ref xPos, ref yPos);

            #region [Exceptions]

            // Exceptions are not attempted when the basic block just forced a break, because they
            // must follow that block on the same page.
            if (!this._ExceptionInfoPrinted)
                if (!e.HasMorePages)
                    this.PrintExceptionInfo(e, ref xPos, ref yPos);

            #endregion

            // Finishing a job adds a blank line and clears the per-job state, so the next job
            // starts with its basic block and its first exception.
            if (this._BasicInfoPrinted && this._ExceptionInfoPrinted)
            {
                yPos = yPos + this._LineHeight;

                this._BasicInfoPrinted = false;
                this._ExceptionIndex = 0;
                this._ExceptionInfoPrinted = false;
                this._JobIndex = z + 1;
            }
            else
            {
                e.HasMorePages = true;
            }
        }

        #region [Basic Info]

        /// <summary>
        /// Draws four label/value rows for the current job, but only when all four fit above the
        /// footer line. If they do not fit, nothing is drawn and a new page is requested. The whole
        /// block therefore moves to the next page as a unit.
        /// </summary>
        private void PrintBasicInfo(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Bold);
            if (!int.TryParse(Math.Round(this._PrintFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out this._LineHeight))
                this._LineHeight = 0;

            // Example: with a line height of 13 and a footer at 1015, a block starting at yPos 970
            // needs 970 + 52 = 1022, which is not below 1015, so it is deferred.
            if ((yPos + (this._LineHeight * 4)) < this._FooterYPos)
            {
                #region [Row 1]

                this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Bold);

                // Label columns: the first label is right-aligned to end at column 24 and the
                // second to end at column 74. The matching values start at columns 26 and 76.
                this._Labels = new StringBuilder("Line Number:".PadLeft(25));
                _Labels.Append(string.Empty.PadRight(25));
                _Labels.Append("Approved Amount:".PadLeft(25));

                e.Graphics.DrawString(_Labels.ToString(), this._PrintFont, Brushes.Black, xPos, yPos,
                    new StringFormat());

                this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Regular);

                this._DataLine = new StringBuilder(string.Empty.PadRight(26));
                this._DataLine.Append(this._JobNum.PadRight(4));
                this._DataLine.Append(string.Empty.PadRight(46));
                // The format string drops leading zeros: 1234.5 gives "$1,234.50" and 0.5 gives
                // "$.50". String.Format uses the current culture's separators here. The result is
                // right-aligned to end at column 99.
                this._DataLine.Append(string.Format("{0:$###,###,###.00}",
                    (decimal)_Jobs.Rows[this._JobIndex]["ApprovedAmount"]).ToString(System.Globalization.CultureInfo.InvariantCulture).PadLeft(24));

                e.Graphics.DrawString(this._DataLine.ToString(), this._PrintFont, Brushes.Black, xPos,
                    yPos, new StringFormat());

                #endregion

                yPos = yPos + this._LineHeight;

                #region [Row 2]

                this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Bold);

                this._Labels = new StringBuilder("Scheduled Delete Date:".PadLeft(25));
                this._Labels.Append(string.Empty.PadRight(25));
                this._Labels.Append("Claim Processing Period:".PadLeft(25));

                e.Graphics.DrawString(this._Labels.ToString(), this._PrintFont, Brushes.Black, xPos,
                    yPos, new StringFormat());

                this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Regular);

                // Both dates use the current culture's short date pattern; the casts need the
                // typed DateTime columns set up in CreateJobColumnsNonNumeric.
                this._DataLine = new StringBuilder(string.Empty.PadRight(26));
                this._DataLine.Append(((DateTime)_Jobs.Rows[this._JobIndex]["ScheduledDeleteDate"]).ToShortDateString().PadRight(24));
                this._DataLine.Append(string.Empty.PadRight(26));
                this._DataLine.Append(((DateTime)_Jobs.Rows[this._JobIndex]["ClaimProcessingPeriod"]).ToShortDateString().PadRight(24));

                e.Graphics.DrawString(this._DataLine.ToString(), this._PrintFont, Brushes.Black, xPos,
                    yPos, new StringFormat());

                #endregion

                yPos = yPos + this._LineHeight;

                #region [Row 3]

                this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Bold);

                this._Labels = new StringBuilder("Status Code:".PadLeft(25));
                this._Labels.Append(string.Empty.PadRight(25));
                this._Labels.Append("Claim Source:".PadLeft(25));

                e.Graphics.DrawString(this._Labels.ToString(), this._PrintFont, Brushes.Black, xPos,
                    yPos, new StringFormat());

                this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Regular);

                this._DataLine = new StringBuilder(string.Empty.PadRight(26));
                this._DataLine.Append(_Jobs.Rows[this._JobIndex]["StatusCode"].ToString().PadRight(24));
                this._DataLine.Append(string.Empty.PadRight(26));
                // ClaimSource is padded to 4 characters but not cut, so longer values are drawn in
                // full.
                this._DataLine.Append(_Jobs.Rows[this._JobIndex]["ClaimSource"].ToString().PadRight(4));

                e.Graphics.DrawString(this._DataLine.ToString(), this._PrintFont, Brushes.Black, xPos,
                    yPos, new StringFormat());

                #endregion

                yPos = yPos + this._LineHeight;

                #region [Row 4]

                this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Bold);

                this._Labels = new StringBuilder("Status Description:".PadLeft(25));

                e.Graphics.DrawString(this._Labels.ToString(), this._PrintFont, Brushes.Black, xPos,
                    yPos, new StringFormat());

                this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Regular);

                // The status description is not wrapped, so long text runs past the frame on the
                // right.
                this._DataLine = new StringBuilder(string.Empty.PadRight(26));
                this._DataLine.Append(_Jobs.Rows[this._JobIndex]["StatusDesc"].ToString());

                e.Graphics.DrawString(this._DataLine.ToString(), this._PrintFont, Brushes.Black, xPos,
                    yPos, new StringFormat());

                #endregion

                yPos = yPos + this._LineHeight;

                this._BasicInfoPrinted = true;
            }
            else
            {
                e.HasMorePages = true;
            }
        }

        #endregion

        #region [Exception Info]

        /// <summary>
        /// Prints the current job's exceptions from _ExceptionIndex onward: a heading pair, then
        /// each code with its text wrapped at 90 characters. An exception is drawn only when its
        /// estimated height fits above the footer line. A job with no exception rows is marked done
        /// at once without a heading.
        /// </summary>
        private void PrintExceptionInfo(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            // DataTable filter expressions quote strings with single quotes, so embedded quotes
            // are doubled; job O'B becomes JobNum = 'O''B'.
            StringBuilder _RowFilter = new StringBuilder();
            _RowFilter.Append("JobNum");
            _RowFilter.Append(" = '");
            _RowFilter.Append(this._JobNum.Replace("'", "''"));
            _RowFilter.Append("'");

            DataRow[] dataRow = this._Exceptions.Select(_RowFilter.ToString());

            if (dataRow.Length > 0)
            {
                this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Bold);
                if (!int.TryParse(Math.Round(this._PrintFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out this._LineHeight))
                    this._LineHeight = 0;

                this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Bold);

                this._Labels = new StringBuilder("Exceptions:");

                // The "Exceptions:" and "Code/Text" headings are drawn again on every page an
                // exception list continues onto, because this routine runs again for the
                // unfinished job.
                e.Graphics.DrawString(this._Labels.ToString(), this._PrintFont, Brushes.Black, xPos,
                    yPos, new StringFormat());

                #region [Exception Headings]

                yPos = yPos + this._LineHeight;

                this._Labels = new StringBuilder("Code".PadRight(10));
                this._Labels.Append("Text");

                e.Graphics.DrawString(this._Labels.ToString(), this._PrintFont, Brushes.Black, xPos,
                    yPos, new StringFormat());

                yPos = yPos + this._LineHeight;

                #endregion

                #region [Exceptions]

                this._PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Regular);

                // Estimated fit: the text length divided by 90 times the line height. A
                // 200-character text counts as 2 lines (26 units at a line height of 13), even
                // though it wraps onto 3.
                for (int j = this._ExceptionIndex; j < dataRow.Length; j++)
                {
                    if (!e.HasMorePages)
                    {
                        //Check to see if there is room for the data

                        if ((yPos + (this._LineHeight *
                            (dataRow[j]["ExceptionText"].ToString().Length / 90))) < this._FooterYPos)
                        {
                            // The code fills a 10-character column; the first text line follows it
                            // on the same line.
                            this._DataLine = new StringBuilder(dataRow[j]["ExceptionCode"].ToString().PadRight(10));

                            string longText = dataRow[j]["ExceptionText"].ToString();

                            #region [Wrap Text]

                            // xcnt counts lines emitted plus one: it starts at 1 and grows with
                            // each line.
                            int xcnt = 1;

                            while (0 < longText.Length)
                            {
                                if (longText.Length > 90)
                                {
                                    int idx = 90;

                                    // Looks back from position 90 for a space to break at. The
                                    // index is valid because the text is longer than 90 here. If
                                    // the text has no space at all, the loop does not run and the
                                    // cut stays at 90.
                                    while (idx > 0 && longText.Contains(" ") && longText[idx] != ' ') { idx--; }

                                    // If the only spaces are at position 0, the scan reaches 0, so
                                    // the text is cut hard at 90 characters instead of producing
                                    // an empty line.
                                    if (idx <= 0)
                                        idx = 90;

                                    // Continuation lines are indented by 10 spaces so they stay
                                    // under the Text column.
                                    if (xcnt > 1)
                                        this._DataLine.Append(string.Empty.PadRight(10));

                                    this._DataLine.AppendLine(longText.Substring(0, idx));

                                    // Trim removes the space at the break and any leading or
                                    // trailing blanks, so the next line starts on a word.
                                    longText = longText.Substring(idx).Trim();
                                    xcnt++;
                                }
                                else
                                {
                                    if (xcnt > 1)
                                        this._DataLine.Append(string.Empty.PadRight(10));

                                    this._DataLine.AppendLine(longText);

                                    longText = "";
                                    xcnt++;
                                }
                            }
                            
                            #endregion

                            e.Graphics.DrawString(this._DataLine.ToString(), this._PrintFont, Brushes.Black,
                                xPos, yPos, new StringFormat());

                            // The step is xcnt lines, one more than the lines drawn. For example,
                            // a 150-character text wraps to 2 lines, leaves xcnt at 3, and moves
                            // yPos down 3 lines.
                            yPos = yPos + (this._LineHeight * xcnt);

                            this._ExceptionIndex += 1;
                        }
                        else
                        {
                            e.HasMorePages = true;
                        }
                    }
                }

                #endregion

                // The list is done only when every filtered row has been drawn; otherwise
                // _ExceptionIndex keeps the resume point for the next page.
                if (this._ExceptionIndex >= dataRow.Length)
                    this._ExceptionInfoPrinted = true;
            }
            else
            {
                this._ExceptionInfoPrinted = true;
            }
        }

        #endregion

        #endregion

        #region [Compile Job Info]

        /// <summary>
        /// Runs both queries in this order: jobs, then exceptions. Failures are handled inside each
        /// method, so the report can still be built with whatever rows were loaded.
        /// </summary>
        private void GetStatusInfo()
        {
            this.FillJobNumList();
            this.FillExceptions();

            return;
        }

        /// <summary>
        /// Reads all jobs for the report key and splits them by whether JobNum parses as an int.
        /// Alphanumeric jobs keep reader order, and numeric ones are sorted by value. Both sets are
        /// merged into _Jobs in the finally block, so rows read before a failure still reach the
        /// report.
        /// </summary>
        private void FillJobNumList()
        {
            // Numeric job numbers get an int column so that sorting is by value: "2", "10", "9"
            // print as 2, 9, 10 instead of in string order.
            DataTable numericJobs = new DataTable();
            DataTable alphaJobs = new DataTable();

            SqlConnection _Con =
                new SqlConnection(OWSConfigManager.ConnectionString);

            CreateJobColumnsNumeric(numericJobs);
            CreateJobColumnsNonNumeric(alphaJobs);
            // The column set is added to _Jobs on every call, so the table's schema is created on
            // the first load.
            CreateJobColumnsNonNumeric(_Jobs);

            try
            {
                _Con.Open();

                _Jobs.Rows.Clear();

                SqlCommand _Cmd = new SqlCommand("EXECUTE Select_ClaimStatus_All_Jobs " +
                    "@RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, " +
                    "@BAC_CODE = @BAC", _Con);

                _Cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", 
                    System.Data.SqlDbType.VarChar, 15, this.BAC));
                _Cmd.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", 
                    System.Data.SqlDbType.DateTime, 0, this.GenerationDate));
                _Cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", 
                    System.Data.SqlDbType.VarChar, 10, this.RONum));

                try
                {
                    SqlDataReader _Dr = _Cmd.ExecuteReader();

                    while (_Dr.Read())
                    {
                        int jobNum;

                        // int.TryParse accepts a leading sign and leading zeros, so "007" and "-3"
                        // count as numeric. Only values outside the int range or containing other
                        // characters go to the alpha list.
                        if (int.TryParse(_Dr["JobNum"].ToString(), out jobNum))
                        {
                            this.AddNumericJob(_Dr, jobNum, numericJobs, _Dr["JobNum"].ToString());
                        }
                        else
                        {
                            this.AddAlphaJob(_Dr, _Dr["JobNum"].ToString(), alphaJobs);
                        }
                    }
                }

                catch (Exception ex)
                {
                    GarbeTro.Common.ModComm.HandleException(ex, this.RONum + ", " +
                        this.BAC + ", " + this.GenerationDate);
                }
            }

            catch (Exception ex)
            {
                GarbeTro.Common.ModComm.HandleException(ex, this.RONum + ", " +
                    this.BAC + ", " + this.GenerationDate);
            }

            finally
            {         
                // Runs in finally, so on a read error _Jobs still receives the rows read so far.
                this.CopyListsToJobs(alphaJobs, numericJobs);
                _Con.Close();
            }
        }

        /// <summary>
        /// Copies one reader row into the numeric table. JobNum holds the parsed integer for
        /// sorting, and JobNumText keeps the original text, for example "007", which is what gets
        /// printed. GetDateTime and GetDecimal throw on a NULL value; FillJobNumList catches that,
        /// and reading stops at that row.
        /// </summary>
        private void AddNumericJob(SqlDataReader dr, int jobNum, DataTable dt, string jobNumText)
        {
            int genDateOrdinal = default(int);
            int aaOrdinal = default(int);
            int sdOrdinal = default(int);
            int cpOrdinal = default(int);

            genDateOrdinal = dr.GetOrdinal("GenerationDate");
            aaOrdinal = dr.GetOrdinal("ApprovedAmount");
            sdOrdinal = dr.GetOrdinal("ScheduledDeleteDate");
            cpOrdinal = dr.GetOrdinal("ClaimProcessingPeriod");

            DataRow newRow = dt.NewRow();

            // The generation date is stored as text with milliseconds, for example 03/05/2021
            // 14:07:09.250; this copy is not printed, since the header uses the GenerationDate
            // property.
            newRow["GenerationDate"] = dr.GetDateTime(genDateOrdinal).ToString("MM/dd/yyyy HH:mm:ss.fff");
            newRow["RONum"] = dr["RONum"].ToString();
            newRow["BAC"] = dr["BAC"].ToString();
            newRow["JobNum"] = jobNum;
            newRow["JobNumText"] = jobNumText;
            newRow["ApprovedAmount"] = dr.GetDecimal(aaOrdinal);
            newRow["StatusDesc"] = dr["StatusDesc"].ToString();
            newRow["StatusCode"] = dr["StatusCode"].ToString();
            newRow["ClaimSource"] = dr["ClaimSource"].ToString();
            newRow["ScheduledDeleteDate"] = dr.GetDateTime(sdOrdinal);
            newRow["ClaimProcessingPeriod"] = dr.GetDateTime(cpOrdinal);

            dt.Rows.Add(newRow);
        }

        /// <summary>
        /// Same copy as AddNumericJob, but JobNum is stored as text and there is no JobNumText
        /// column.
        /// </summary>
        private void AddAlphaJob(SqlDataReader dr, string jobNum, DataTable dt)
        {
            int genDateOrdinal = default(int);
            int aaOrdinal = default(int);
            int sdOrdinal = default(int);
            int cpOrdinal = default(int);

            genDateOrdinal = dr.GetOrdinal("GenerationDate");
            aaOrdinal = dr.GetOrdinal("ApprovedAmount");
            sdOrdinal = dr.GetOrdinal("ScheduledDeleteDate");
            cpOrdinal = dr.GetOrdinal("ClaimProcessingPeriod");

            DataRow newRow = dt.NewRow();

            newRow["GenerationDate"] = dr.GetDateTime(genDateOrdinal).ToString("MM/dd/yyyy HH:mm:ss.fff");
            newRow["RONum"] = dr["RONum"].ToString();
            newRow["BAC"] = dr["BAC"].ToString();
            newRow["JobNum"] = jobNum;
            newRow["ApprovedAmount"] = dr.GetDecimal(aaOrdinal);
            newRow["StatusDesc"] = dr["StatusDesc"].ToString();
            newRow["StatusCode"] = dr["StatusCode"].ToString();
            newRow["ClaimSource"] = dr["ClaimSource"].ToString();
            newRow["ScheduledDeleteDate"] = dr.GetDateTime(sdOrdinal);
            newRow["ClaimProcessingPeriod"] = dr.GetDateTime(cpOrdinal);

            dt.Rows.Add(newRow);
        }

        /// <summary>
        /// Schema shared by the alpha table and _Jobs: JobNum is text, and only the amount and the
        /// two dates are typed, which the print code's casts rely on.
        /// </summary>
        private void CreateJobColumnsNonNumeric(DataTable dt)
        {
            dt.Columns.Add("GenerationDate");
            dt.Columns.Add("RONum");
            dt.Columns.Add("BAC");
            dt.Columns.Add("JobNum");
            dt.Columns.Add("ApprovedAmount", typeof(decimal));
            dt.Columns.Add("StatusDesc");
            dt.Columns.Add("StatusCode");
            dt.Columns.Add("ClaimSource");
            dt.Columns.Add("ScheduledDeleteDate", typeof(DateTime));
            dt.Columns.Add("ClaimProcessingPeriod", typeof(DateTime));
        }

        /// <summary>
        /// Same columns as the non-numeric schema, but JobNum is an int used for sorting and
        /// JobNumText keeps the original text.
        /// </summary>
        private void CreateJobColumnsNumeric(DataTable dt)
        {
            dt.Columns.Add("GenerationDate");
            dt.Columns.Add("RONum");
            dt.Columns.Add("BAC");
            dt.Columns.Add("JobNum", typeof(int));
            dt.Columns.Add("JobNumText");
            dt.Columns.Add("ApprovedAmount", typeof(decimal));
            dt.Columns.Add("StatusDesc");
            dt.Columns.Add("StatusCode");
            dt.Columns.Add("ClaimSource");
            dt.Columns.Add("ScheduledDeleteDate", typeof(DateTime));
            dt.Columns.Add("ClaimProcessingPeriod", typeof(DateTime));
        }

        /// <summary>
        /// Builds _Jobs in print order: all alphanumeric jobs in reader order first, then the
        /// numeric jobs sorted ascending by their integer JobNum.
        /// </summary>
        private void CopyListsToJobs(DataTable alphaJobs, DataTable numericJobs)
        {
            foreach (DataRow dr in alphaJobs.Rows)
            {
                DataRow newRow = _Jobs.NewRow();
                newRow["GenerationDate"] = dr["GenerationDate"].ToString();
                newRow["RONum"] = dr["RONum"].ToString();
                newRow["BAC"] = dr["BAC"].ToString();
                newRow["JobNum"] = dr["JobNum"].ToString();
                newRow["ApprovedAmount"] = (decimal)dr["ApprovedAmount"];
                newRow["StatusDesc"] = dr["StatusDesc"].ToString();
                newRow["StatusCode"] = dr["StatusCode"].ToString();
                newRow["ClaimSource"] = dr["ClaimSource"].ToString();
                newRow["ScheduledDeleteDate"] = (DateTime)dr["ScheduledDeleteDate"];
                newRow["ClaimProcessingPeriod"] = (DateTime)dr["ClaimProcessingPeriod"];

                this._Jobs.Rows.Add(newRow);
            }

            // A null filter selects every row; the sort string orders them by the int column.
            DataRow[] numericRows = numericJobs.Select(null, "JobNum");
          
            foreach (DataRow dr in numericRows)
            {
                DataRow newRow = _Jobs.NewRow();
                newRow["GenerationDate"] = dr["GenerationDate"].ToString();
                newRow["RONum"] = dr["RONum"].ToString();
                newRow["BAC"] = dr["BAC"].ToString();
                
                // The original text is restored, so a job read as "007" still prints as 007 even
                // though it was sorted as 7.
                newRow["JobNum"] = dr["JobNumText"].ToString();

                newRow["ApprovedAmount"] = (decimal)dr["ApprovedAmount"];
                newRow["StatusDesc"] = dr["StatusDesc"].ToString();
                newRow["StatusCode"] = dr["StatusCode"].ToString();
                newRow["ClaimSource"] = dr["ClaimSource"].ToString();
                newRow["ScheduledDeleteDate"] = (DateTime)dr["ScheduledDeleteDate"];
                newRow["ClaimProcessingPeriod"] = (DateTime)dr["ClaimProcessingPeriod"];
                this._Jobs.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Loads every exception row for the report key into _Exceptions; PrintExceptionInfo later
        /// selects each job's rows from this table by job number.
        /// </summary>
        private void FillExceptions()
        {
            SqlConnection _Con = new SqlConnection(OWSConfigManager.ConnectionString);

            try
            {
                _Con.Open();

                // Clearing the rows first keeps exceptions from an earlier run out of this report.
                _Exceptions.Rows.Clear();

                SqlCommand _Cmd = new SqlCommand("EXECUTE Select_ClaimStatus_RO_Exceptions" +
                    " @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE," +
                    " @BAC_CODE = @BAC", _Con);

                _Cmd.Parameters.Add(DbHelper.CreateParameter("@BAC",
                    System.Data.SqlDbType.VarChar, 15, this.BAC));
                _Cmd.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE",
                    System.Data.SqlDbType.DateTime, 0, this.GenerationDate));
                _Cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM",
                    System.Data.SqlDbType.VarChar, 10, this.RONum));

                try
                {
                    // The connection is already open, so Fill leaves it open and the finally block
                    // closes it.
                    SqlDataAdapter _Da = new SqlDataAdapter(_Cmd);
                    _Da.Fill(_Exceptions);

                }
                catch (Exception ex)
                {
                    GarbeTro.Common.ModComm.HandleException(ex, this.RONum + ", " +
                        this.BAC + ", " + this.GenerationDate);
                }
            }

            catch (Exception ex)
            {
                GarbeTro.Common.ModComm.HandleException(ex, this.RONum + ", " +
                    this.BAC + ", " + this.GenerationDate);
            }

            finally
            {
                _Con.Close();
            }
        }

        #endregion

        #endregion

    }
}
