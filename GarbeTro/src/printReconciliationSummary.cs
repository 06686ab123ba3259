/*
 * Builds a paged, landscape printout of repair orders for one BAC and claim-paid date: a title and
 * totals header, then each order's deductible line and job lines, with a page-number and time
 * footer. The caller sets BAC, ClaimPaidDate and ESPAmount and calls PrintOrPreview, which loads
 * the order rows and the reconciliation total and returns a PrintDocument with no handler
 * attached, so PrtDoc_PrintPage must be wired to its PrintPage event. Each page call draws the
 * border, header and footer, then resumes from the order and job positions kept in fields,
 * re-querying that order's deductible and jobs. It sets HasMorePages when the footer area is
 * reached. Columns are aligned by padding strings in a monospaced font.
 */
#region "	Imports"
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text;
using GarbeTro.Common;
using System.Drawing;
using System.Drawing.Printing;
using VeltaRio.Common;
#endregion

namespace GarbeTro
{
    class printReconciliationSummary
    {

        #region "	Constants"
        /// <summary>
        /// A fixed-width font is what makes the PadLeft/PadRight column alignment in every text
        /// line come out even.
        /// </summary>
        private const string FONT = "Courier New";
        private const float TITLE_FONT_SIZE = 18;
        private const float HEADER_FONT_SIZE = 12;
        private const float DETAIL_FONT_SIZE = 8;
        #endregion

        #region "	Declarations"

        private string _BAC = string.Empty;
        private DateTime _ClaimPaidDate = DateTime.MinValue;
        /// <summary>
        /// Printed exactly as given; no number formatting is applied.
        /// </summary>
        private string _ESPAmount = string.Empty;
        private System.Drawing.Printing.PrintDocument PrintDoc;
        /// <summary>
        /// Selects the preview page geometry in Process_RO. It is set by PrintOrPreview and cleared
        /// after the last page is drawn.
        /// </summary>
        private bool _Preview = false;
        /// <summary>
        /// Index of the first order not yet fully printed. It persists between PrintPage calls so
        /// the next page resumes there.
        /// </summary>
        private int _ROIndex = 0;
        /// <summary>
        /// Next job row of the current order to print; a value of 0 also triggers the job column
        /// labels.
        /// </summary>
        private int _JobIndex = 0;
        /// <summary>
        /// Column 0 minus column 1 of the total query, shown in the header of every page.
        /// </summary>
        private decimal _ReconciliationTotal = 0;
        private DataTable _ROs = new DataTable();
        private DataTable _Deductible = new DataTable();
        /// <summary>
        /// The deductible and job tables are replaced for each order as it is printed.
        /// </summary>
        private DataTable _Jobs = new DataTable();

        private int _LinesPerPage = 0;
        private int _LineHeight = 0;
        private int _PageNbr = 1;
        private Font _PrintFont;
        private float _LineWidth = 0;
        /// <summary>
        /// These defaults are overwritten on every page by Process_RO, depending on whether the
        /// page is previewed or printed.
        /// </summary>
        private int _LineLength = 790;
        private int _FooterYPos = 794;
        /// <summary>
        /// Y position where detail lines start on every page, just below the header rule.
        /// </summary>
        private int _LinesYPos = 85;
        private int _DatePad = 90;

        private StringBuilder _labels;
        private StringBuilder _DataLine;

        /// <summary>
        /// Both flags carry across pages, so an order split over a page break resumes without its
        /// header being drawn again.
        /// </summary>
        private bool _GroupHeaderPrinted = false;
        private bool _GroupLinesPrinted = false;

        private Pen _drPen1 = new System.Drawing.Pen(Color.Black, 1);
        private System.Drawing.Pen _drPen2 = new System.Drawing.Pen(Color.Black, 2);

        Image LOGO = Properties.Resources.Veltario_Sig_H_RGB_OB;

        #endregion

        #region Access Methods

        internal string BAC
        {
            get { return _BAC; }
            set { _BAC = value; }
        }
        internal DateTime ClaimPaidDate
        {
            get { return _ClaimPaidDate; }
            set { _ClaimPaidDate = value; }
        }
        internal string ESPAmount
        {
            get { return _ESPAmount; }
            set { _ESPAmount = value; }
        }
        #endregion

        #region "	Public Subroutines"

        /// <summary>
        /// Returns null without querying anything when ClaimPaidDate was never set. On an exception
        /// it returns whatever document already exists, which is null if the failure came before
        /// creation.
        /// </summary>
        internal PrintDocument PrintOrPreview(CacheManager.PrintPreview PVOption)
        {
            try
            {
                if (PVOption == CacheManager.PrintPreview.Preview)
                {
                    _Preview = true;
                }

                if (ClaimPaidDate == DateTime.MinValue)
                {
                    return null;
                }

                // Must run before the first page: the header needs _ReconciliationTotal, and the
                // page loop iterates _ROs.
                Get_ROs();

                PrintDoc = new PrintDocument();
                // PrtDoc_PrintPage swaps paper width and height when landscape is set, so this
                // flag decides the margins used.
                PrintDoc.DefaultPageSettings.Landscape = true;

                return PrintDoc;
            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex,"Error");
                return PrintDoc;
            }
        }

        internal void PrtDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            int xPos = 0;
            int yPos = 0;

            try
            {
                Pen drPen = new Pen(Color.Black, 2); //set-up border pen and size
                _PrintFont = new Font(FONT, DETAIL_FONT_SIZE);

                int LeftMargin = 25;
                int TopMargin = 25;
                int RightMargin;
                int BottomMargin;

                // In landscape the paper's height is the horizontal extent. For example, an 850 x
                // 1100 paper gives RightMargin 1075 and BottomMargin 825.
                if (e.PageSettings.Landscape)
                {
                    RightMargin = e.PageSettings.PaperSize.Height - 25;
                    BottomMargin = e.PageSettings.PaperSize.Width - 25;
                }
                else
                {
                    RightMargin = e.PageSettings.PaperSize.Width - 25;
                    BottomMargin = e.PageSettings.PaperSize.Height - 25;
                }

                // Both positions start at zero; Process_RO sets them from the margins itself.
                Process_RO(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);

            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex,"Error");
            }
        }
        #endregion

        #region "	Private Subroutines"

        private void Process_RO(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int yPos, ref int xPos)
        {
            string strTemp = string.Empty;
            int iZ = 0;
            Font dtaFont = new System.Drawing.Font(FONT, DETAIL_FONT_SIZE);
            // The detail font height is rounded to whole pixels; for example, a height of 12.6
            // becomes 13.
            if (Int32.TryParse(Math.Round(dtaFont.GetHeight(e.Graphics)).ToString(), out _LineHeight) == false)
                _LineHeight = 0;

            LOGO = Common.ModComm.ResizeImage(100, LOGO);

            xPos = LeftMargin;
            yPos = TopMargin;

            Rectangle r;
            // Preview and printer output use different border sizes, rule lengths, footer
            // positions and date padding, so the same text lands inside the border in both.
            if (_Preview)
            {
                r = new Rectangle(xPos - 5, yPos - 5, RightMargin - 10, 810);
                _LineLength = RightMargin + 9;
                _FooterYPos = 810;
                _DatePad = 140;
            }
            else
            {
                r = new Rectangle(20, 20, 1035, 770);
                _LineLength = 1055;
                _FooterYPos = 775;
                _DatePad = 135;
            }
            e.Graphics.DrawRectangle(_drPen2, r);

            // For example, (775 - 85) / 13 = 53 lines. A zero line height makes this division
            // throw, and the page handler's catch then reports it.
            _LinesPerPage = (_FooterYPos - _LinesYPos) / _LineHeight;

            int iNbrROs = _ROs.Rows.Count;

            // The header and footer each reset _LineHeight, leaving the bold 8-point height in
            // place for the detail spacing that follows.
            Print_PageHeader(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);
            Print_PageFooter(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);

            xPos = LeftMargin;
            yPos = _LinesYPos;

            // Assume this is the last page until an order runs out of room.
            e.HasMorePages = false;

            // Once HasMorePages is set, the remaining iterations do nothing. _ROIndex and iZ stay
            // equal because _ROIndex moves to iZ + 1 only when an order finishes completely.
            for (iZ = _ROIndex; iZ < iNbrROs; iZ++)
            {
                if (e.HasMorePages == false)
                {
                    Print_JobInfo(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref iZ);

                    // A yPos past the footer rule means the page is full.
                    if ((yPos > _FooterYPos))
                    {
                        e.HasMorePages = true;
                    }
                }
            }

            // Any order left unfinished, including one cut off mid-way, requires another page.
            if (_ROIndex < iNbrROs)
            {
                e.HasMorePages = true;
            }

            if (e.HasMorePages == true)
            {
                _PageNbr = _PageNbr + 1;
                return;
            }

            // After the last page the paging state is reset, so printing the same document again
            // starts at page 1 with the first order. Clearing the flag also means a later print
            // uses printer geometry.
            _Preview = false;
            _ROIndex = 0;
            _PageNbr = 1;
        }

        /// <summary>
        /// Draws the logo, the title with the paid date, and one line that overlays bold labels and
        /// regular values, followed by the header rule.
        /// </summary>
        private void Print_PageHeader(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
        {
            _LineWidth = RightMargin + LeftMargin;
            string strTemp = string.Empty;
            double dblTemp;

            xPos = LeftMargin;
            yPos = TopMargin;

            _PrintFont = new Font(FONT, TITLE_FONT_SIZE, FontStyle.Bold);

            dblTemp = Math.Round(_PrintFont.GetHeight(e.Graphics));
            if (Int32.TryParse(dblTemp.ToString(), out _LineHeight) == false)
                _LineHeight = 0;

            _LineWidth = RightMargin + LeftMargin;

            xPos = LeftMargin;
            yPos = TopMargin;

            // The logo sits 110 pixels left of the rule's end; for example, at x 945 when
            // _LineLength is 1055.
            e.Graphics.DrawImage(LOGO, (_LineLength - 110), TopMargin + 2);

            _PrintFont = new Font(FONT, TITLE_FONT_SIZE, FontStyle.Bold);
            _labels = new StringBuilder("Ford - OWS Claim Reconciliation Summary ");
            _labels.Append(_ClaimPaidDate.ToShortDateString());
            e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());

            yPos = yPos + _LineHeight;//used for LineCount

            _PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);

            dblTemp = Math.Round(_PrintFont.GetHeight(e.Graphics));
            if (Int32.TryParse(dblTemp.ToString(), out _LineHeight) == false)
                _LineHeight = 0;

            _PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            // The labels end at columns 4, 49 and 94. The values line below is padded so BAC
            // starts at column 6, ESPAmount at 51 and the total at 96, each just right of its
            // label on the same y.
            _labels = new StringBuilder("FDC:".PadLeft(5));
            _labels.Append(string.Empty.PadRight(20));
            _labels.Append("ESP Registration Amount:".PadLeft(25));
            _labels.Append(string.Empty.PadRight(20));
            _labels.Append("Reconciliation Total:".PadLeft(25));
            e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());


            _PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            _DataLine = new StringBuilder(string.Empty.PadRight(6));
            _DataLine.Append(BAC.PadRight(19));
            _DataLine.Append(string.Empty.PadRight(26));
            _DataLine.Append(ESPAmount.PadRight(19));
            _DataLine.Append(string.Empty.PadRight(26));
            // For example, 1234.5 prints as "$1,234.50". Because no digit is forced before the
            // point, zero prints as "$.00".
            _DataLine.Append(string.Format("{0:$#,###,###.00}", _ReconciliationTotal));
            e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
            yPos = yPos + _LineHeight;//used for LineCount

            // The rule is drawn 4 pixels above the detail start, e.g. at y 81, and yPos is then
            // set to the detail start whatever the title height was.
            int x1 = LeftMargin - 5;
            int y1 = _LinesYPos - 4;
            int x2 = _LineLength;
            int y2 = _LinesYPos - 4;
            System.Drawing.Pen myPen = new System.Drawing.Pen(Color.Black, 2);
            e.Graphics.DrawLine(myPen, x1, y1, x2, y2);
            yPos = _LinesYPos;
        }

        /// <summary>
        /// Draws the footer rule at _FooterYPos. The "Page No." text and the current date and time
        /// start on that rule, with the timestamp right-aligned in a field of _DatePad characters.
        /// </summary>
        private void Print_PageFooter(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
        {
            _PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            xPos = LeftMargin;
            string strPageNo = _PageNbr.ToString();
            double dblTemp;

            dblTemp = Math.Round(_PrintFont.GetHeight(e.Graphics));
            if (Int32.TryParse(dblTemp.ToString(), out _LineHeight) == false)
                _LineHeight = 0;

            yPos = _FooterYPos;
            int x1 = LeftMargin - 5;
            int y1 = yPos;
            int x2 = _LineLength;
            int y2 = yPos; 

            e.Graphics.DrawLine(_drPen2, x1, y1, x2, y2);
            _labels = new StringBuilder("Page No. ");
            _labels.Append(strPageNo);
            _labels.Append(DateTime.Now.ToString().PadLeft(_DatePad));
            e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
        }

        /// <summary>
        /// Re-queries the current order's deductible and jobs on every call, including when
        /// resuming a split order. It advances _ROIndex only once both the header and all job lines
        /// are printed.
        /// </summary>
        private void Print_JobInfo(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
        {
            // New tables are needed because Get_JobInfo adds columns to _Jobs, and adding the same
            // column names to a reused table would throw.
            _Deductible = new DataTable();
            _Jobs = new DataTable();

            Get_Deductible(_ROs.Rows[_ROIndex]["RONum"].ToString());
            Get_JobInfo(_ROs.Rows[_ROIndex]["RONum"].ToString());

            if (_GroupHeaderPrinted == false && e.HasMorePages == false)
            {
                Print_GroupHeaderDetail(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos,ref z);
                // A newly started order begins at its first job, which also prints the column
                // labels.
                _JobIndex = 0;
            }

            if (_GroupLinesPrinted == false && e.HasMorePages == false)
            {
                Print_GroupLineDetail(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);
            }

            // The order is complete: leave a blank line, clear the flags and move to the next
            // order.
            if (_GroupHeaderPrinted && _GroupLinesPrinted)
            {
                yPos = yPos + _LineHeight;
                _GroupHeaderPrinted = false;
                _JobIndex = 0;
                _GroupLinesPrinted = false;
                _ROIndex = z + 1;
            }
            else
            {
                // Something did not fit, so the rest of this order continues on the next page.
                e.HasMorePages = true;
            }

        }

        /// <summary>
        /// Needs one line of room above the footer; for example, with the footer at 775 and a line
        /// height of 13, yPos must be below 762. Otherwise the page is flagged full and the whole
        /// header is drawn on the next page.
        /// </summary>
        private void Print_GroupHeaderDetail(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
        {
            if (yPos + _LineHeight < _FooterYPos)
            {
                _PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);

                _labels = new StringBuilder("Repair Order No.:".PadLeft(17));
                _labels.Append(string.Empty.PadRight(20));
                // The deductible label and amount appear only when a deductible row exists. The
                // first row's type is used, or "Deductible" when that type is blank.
                if (_Deductible.Rows.Count > 0)
                {
                    if (_Deductible.Rows[0]["DeductibleType"].ToString().Trim() != string.Empty)
                    {
                        _labels.Append(_Deductible.Rows[0]["DeductibleType"].ToString().PadLeft(20));
                    }
                    else
                    {
                        _labels.Append("Deductible".PadLeft(20));
                    }
                    _labels.Append(":");
                }
                e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());


                _PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Regular);
                _DataLine = new StringBuilder(string.Empty.PadRight(18));
                _DataLine.Append(_ROs.Rows[_ROIndex]["RONum"].ToString().PadRight(19));
                if (_Deductible.Rows.Count > 0)
                {
                    _DataLine.Append(string.Empty.PadRight(22));
                    _DataLine.Append(string.Format("{0:$###,###,###.00}", (decimal)_Deductible.Rows[0]["DeductibleAmt"]).ToString());
                }
                e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());


                // Label and value share one y position. Advancing by two detail-line heights
                // clears the 12-point text and leaves a gap before the jobs.
                yPos = yPos + (_LineHeight * 2);
                _GroupHeaderPrinted = true;
                
            }
            else
            {
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// Prints job rows starting at _JobIndex while each fits above the footer. Rows are indexed
        /// by _JobIndex, which stays equal to iX because it is set to iX + 1 after each printed
        /// row.
        /// </summary>
        private void Print_GroupLineDetail(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
        {
            int iX;
            int iNbr = _Jobs.Rows.Count;

            for (iX = _JobIndex; iX < iNbr; iX++)
            {
                if (yPos + _LineHeight < _FooterYPos)
                {

                    // Column labels appear only before an order's first job, so a continued order
                    // on a new page has no labels.
                    if (_JobIndex == 0)
                    {
                        _PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);

                        _labels = new StringBuilder(string.Empty.PadRight(5));
                        _labels.Append("Line #".PadRight(8));
                        _labels.Append("Claim Type".PadRight(12));
                        _labels.Append("Claim Status".PadRight(15));
                        // Right-aligns within 18 characters and adds 2 spaces of gap. Because the
                        // amounts below use the same padding, values line up under their labels;
                        // for example, "$1,234.50" gets 9 leading spaces.
                        _labels.Append("Labor Total".PadLeft(18).PadRight(20));
                        _labels.Append("Parts Total".PadLeft(18).PadRight(20));
                        _labels.Append("Misc Total".PadLeft(18).PadRight(20));
                        _labels.Append("Tax Total".PadLeft(18).PadRight(20));
                        _labels.Append("Claim Total".PadLeft(20));
                        e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());

                        yPos = yPos + _LineHeight;
                    }

                    _PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);

                    _labels = new StringBuilder(string.Empty.PadRight(5));
                    _labels.Append(_Jobs.Rows[_JobIndex]["JobNum"].ToString().PadRight(8));
                    _labels.Append(_Jobs.Rows[_JobIndex]["ClaimType"].ToString().PadRight(12));
                    _labels.Append(_Jobs.Rows[_JobIndex]["ClaimStatus"].ToString().PadRight(15));
                    _labels.Append(string.Format("{0:$#,###,###.00}", (decimal)_Jobs.Rows[_JobIndex]["LaborAmt"]).ToString().PadLeft(18).PadRight(20));
                    _labels.Append(string.Format("{0:$#,###,###.00}", (decimal)_Jobs.Rows[_JobIndex]["PartsAmt"]).ToString().PadLeft(18).PadRight(20));
                    _labels.Append(string.Format("{0:$#,###,###.00}", (decimal)_Jobs.Rows[_JobIndex]["MiscAmt"]).ToString().PadLeft(18).PadRight(20));
                    _labels.Append(string.Format("{0:$#,###,###.00}", (decimal)_Jobs.Rows[_JobIndex]["TaxAmt"]).ToString().PadLeft(18).PadRight(20));
                    _labels.Append(string.Format("{0:$#,###,###.00}", (decimal)_Jobs.Rows[_JobIndex]["TotalClaimAmt"]).ToString().PadLeft(20));
                    e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());

                    yPos = yPos + _LineHeight;
                    _JobIndex = iX + 1;

                }
                else
                {
                    // Once a row does not fit, yPos stops changing, so every later iteration also
                    // lands here.
                    e.HasMorePages = true;
                }
            }

            // An order with no jobs counts as done at once, and no column labels are printed for
            // it.
            if (_JobIndex >= iNbr)
            {
                _GroupLinesPrinted = true;
            }
        }

        /// <summary>
        /// Runs two queries, opening and closing the connection around each one. Errors are
        /// reported to the handler rather than thrown, leaving _ROs empty or the total at zero.
        /// </summary>
        private void Get_ROs()
        {
            SqlConnection cn = new SqlConnection(OWSConfigManager.ConnectionString);
            // Rows are cleared first so a repeated call does not append to the previous result.
            _ROs.Rows.Clear();

            try
            {
                cn.Open();
                SqlCommand cmdROs = new SqlCommand("EXECUTE Select_CR_ROs @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID", cn);
                cmdROs.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                cmdROs.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, ClaimPaidDate));

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmdROs);
                    da.Fill(_ROs);
                }
                catch (Exception ex)
                {
                    ModComm.HandleException(ex, BAC + ", " + ClaimPaidDate);
                }

            }
            catch (System.Exception ex)
            {
                ModComm.HandleException(ex, BAC + ", " + ClaimPaidDate);
            }
            finally
            {
                cn.Close();
            }


            decimal LaborTotal = 0;
            decimal PartsTotal = 0;
            try
            {
                cn.Open();
                SqlCommand cmdTotal = new SqlCommand("EXECUTE Select_CR_Total @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID", cn);
                cmdTotal.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                cmdTotal.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, ClaimPaidDate));

                try
                {
                    SqlDataReader dr = cmdTotal.ExecuteReader();
                    // If the query returns several rows, the values from the last row win. NULL
                    // columns count as 0.
                    while (dr.Read())
                    {
                        if (dr[0] != System.DBNull.Value)
                        {
                            LaborTotal = dr.GetDecimal(0);
                        }
                        else
                        {
                            LaborTotal = 0;
                        }
                        if (dr[1] != System.DBNull.Value)
                        {
                            PartsTotal = dr.GetDecimal(1);
                        }
                        else
                        {
                            PartsTotal = 0;
                        }

                    }
                }
                catch (System.Exception ex)
                {
                    ModComm.HandleException(ex, BAC + ", " + ClaimPaidDate);
                }

                // For example, 1500.00 and 250.00 give 1250.00. If the reader failed, both values
                // are still 0 and so is the total.
                _ReconciliationTotal = LaborTotal - PartsTotal;
            }
            catch (System.Exception ex)
            {
                ModComm.HandleException(ex, BAC + ", " + ClaimPaidDate);
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Fills _Deductible for one order; only its first row is ever printed.
        /// </summary>
        private void Get_Deductible(string RONum)
        {
            SqlConnection cn = new SqlConnection(OWSConfigManager.ConnectionString);
            _Deductible.Rows.Clear();

            try
            {
                cn.Open();
                SqlCommand cmdDeductible = new SqlCommand("EXECUTE Select_CR_RO_Deductibles @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", cn);
                cmdDeductible.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                cmdDeductible.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, ClaimPaidDate));
                cmdDeductible.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RONum));
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmdDeductible);
                    da.Fill(_Deductible);
                }
                catch (Exception ex)
                {
                    ModComm.HandleException(ex, BAC + ", " + ClaimPaidDate);
                }

            }
            catch (System.Exception ex)
            {
                ModComm.HandleException(ex, BAC + ", " + ClaimPaidDate);
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Splits jobs by whether JobNum parses as an int, so numeric job numbers can be sorted as
        /// numbers. The merge runs in finally, so rows read before an error are still printed.
        /// </summary>
        private void Get_JobInfo(string RONum)
        {
            _Jobs.Rows.Clear();
            DataTable NumericJobs = new DataTable();
            DataTable AlphaJobs = new DataTable();

            SqlConnection cn = new SqlConnection(OWSConfigManager.ConnectionString);

            CreateJobColumnsNumeric(NumericJobs);
            CreateJobColumnsNonNumeric(AlphaJobs);
            CreateJobColumnsNonNumeric(_Jobs);

            try
            {
                cn.Open();
                SqlCommand cmdJobs = new SqlCommand("EXECUTE Select_CR_RO_Jobs @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", cn);
                cmdJobs.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                cmdJobs.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, ClaimPaidDate));
                cmdJobs.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RONum));
                try
                {
                    SqlDataReader dr = cmdJobs.ExecuteReader();
                    while (dr.Read())
                    {
                        int iJobNum = 0;
                        if (Int32.TryParse(dr["JobNum"].ToString(), out iJobNum))
                        {
                            AddNumericJob(dr, iJobNum, NumericJobs);
                        }
                        else
                        {
                            AddAlphaJob(dr, dr["JobNum"].ToString(), AlphaJobs);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ModComm.HandleException(ex, BAC + ", " + ClaimPaidDate);
                }

            }
            catch (System.Exception ex)
            {
                ModComm.HandleException(ex, BAC + ", " + ClaimPaidDate);
            }
            finally
            {
                CopyListsToJobs(AlphaJobs, NumericJobs);
                cn.Close();
            }
        }

        /// <summary>
        /// The two column builders differ only in JobNum's type: string here, int in the numeric
        /// table so Select can sort numerically.
        /// </summary>
        private void CreateJobColumnsNonNumeric(DataTable dt)
        {
            dt.Columns.Add("JobNum");
            dt.Columns.Add("ClaimType");
            dt.Columns.Add("ClaimStatus");
            dt.Columns.Add("LaborAmt", typeof(Decimal));
            dt.Columns.Add("PartsAmt", typeof(Decimal));
            dt.Columns.Add("MiscAmt", typeof(Decimal));
            dt.Columns.Add("TaxAmt", typeof(Decimal));
            dt.Columns.Add("TotalClaimAmt", typeof(Decimal));
        }

        private void CreateJobColumnsNumeric(DataTable dt)
        {
            dt.Columns.Add("JobNum", typeof(int));
            dt.Columns.Add("ClaimType");
            dt.Columns.Add("ClaimStatus");
            dt.Columns.Add("LaborAmt", typeof(Decimal));
            dt.Columns.Add("PartsAmt", typeof(Decimal));
            dt.Columns.Add("MiscAmt", typeof(Decimal));
            dt.Columns.Add("TaxAmt", typeof(Decimal));
            dt.Columns.Add("TotalClaimAmt", typeof(Decimal));
        }

        /// <summary>
        /// Amounts are read with GetDecimal, so those result columns must come back decimal-typed.
        /// </summary>
        private void AddNumericJob(SqlDataReader dr, int JobNum, DataTable dt)
        {
            int laborAmtOrdinal = dr.GetOrdinal("LaborAmt");
            int partsAmtOrdinal = dr.GetOrdinal("PartsAmt");
            int miscAmtOrdinal = dr.GetOrdinal("MiscAmt");
            int taxAmtOrdinal = dr.GetOrdinal("TaxAmt");
            int totalClaimAmtOrdinal = dr.GetOrdinal("TotalClaimAmt");
            DataRow newJob = dt.NewRow();
            newJob["JobNum"] = JobNum;
            newJob["ClaimType"] = dr["ClaimType"].ToString();
            newJob["ClaimStatus"] = dr["ClaimStatus"].ToString();
            newJob["LaborAmt"] = dr.GetDecimal(laborAmtOrdinal);
            newJob["PartsAmt"] = dr.GetDecimal(partsAmtOrdinal);
            newJob["MiscAmt"] = dr.GetDecimal(miscAmtOrdinal);
            newJob["TaxAmt"] = dr.GetDecimal(taxAmtOrdinal);
            newJob["TotalClaimAmt"] = dr.GetDecimal(totalClaimAmtOrdinal);
            dt.Rows.Add(newJob);
        }

        private void AddAlphaJob(SqlDataReader dr, string JobNum, DataTable dt)
        {
            int laborAmtOrdinal = dr.GetOrdinal("LaborAmt");
            int partsAmtOrdinal = dr.GetOrdinal("PartsAmt");
            int miscAmtOrdinal = dr.GetOrdinal("MiscAmt");
            int taxAmtOrdinal = dr.GetOrdinal("TaxAmt");
            int totalClaimAmtOrdinal = dr.GetOrdinal("TotalClaimAmt");
            DataRow newJob = dt.NewRow();
            newJob["JobNum"] = JobNum.ToString();
            newJob["ClaimType"] = dr["ClaimType"].ToString();
            newJob["ClaimStatus"] = dr["ClaimStatus"].ToString();
            newJob["LaborAmt"] = dr.GetDecimal(laborAmtOrdinal);
            newJob["PartsAmt"] = dr.GetDecimal(partsAmtOrdinal);
            newJob["MiscAmt"] = dr.GetDecimal(miscAmtOrdinal);
            newJob["TaxAmt"] = dr.GetDecimal(taxAmtOrdinal);
            newJob["TotalClaimAmt"] = dr.GetDecimal(totalClaimAmtOrdinal);
            dt.Rows.Add(newJob);
        }

        /// <summary>
        /// Puts non-numeric jobs first in read order, then numeric jobs in ascending order,
        /// converting JobNum back to text for the string column. For example, jobs "2", "A", "10",
        /// "1" print as A, 1, 2, 10.
        /// </summary>
        private void CopyListsToJobs(DataTable AlphaJobs, DataTable NumericJobs)
        {
            DataRow NewJob;
            foreach (DataRow dr in AlphaJobs.Rows)
            {
                NewJob = _Jobs.NewRow();
                NewJob["JobNum"] = dr["JobNum"].ToString();
                NewJob["ClaimType"] = dr["ClaimType"].ToString();
                NewJob["ClaimStatus"] = dr["ClaimStatus"].ToString();
                NewJob["LaborAmt"] = (decimal)dr["LaborAmt"];
                NewJob["PartsAmt"] = (decimal)dr["PartsAmt"];
                NewJob["MiscAmt"] = (decimal)dr["MiscAmt"];
                NewJob["TaxAmt"] = (decimal)dr["TaxAmt"];
                NewJob["TotalClaimAmt"] = (decimal)dr["TotalClaimAmt"];

                _Jobs.Rows.Add(NewJob);
            }
            {
                DataRow[] rows = null;
                {
                    // A null filter selects every row; sorting the int column puts "10" after "9"
                    // rather than after "1".
                    rows = NumericJobs.Select(null, "JobNum");
                    foreach (DataRow dr in rows)
                    {
                        NewJob = _Jobs.NewRow();
                        NewJob["JobNum"] = dr["JobNum"].ToString();
                        NewJob["ClaimType"] = dr["ClaimType"].ToString();
                        NewJob["ClaimStatus"] = dr["ClaimStatus"].ToString();
                        NewJob["LaborAmt"] = (decimal)dr["LaborAmt"];
                        NewJob["PartsAmt"] = (decimal)dr["PartsAmt"];
                        NewJob["MiscAmt"] = (decimal)dr["MiscAmt"];
                        NewJob["TaxAmt"] = (decimal)dr["TaxAmt"];
                        NewJob["TotalClaimAmt"] = (decimal)dr["TotalClaimAmt"];

                        _Jobs.Rows.Add(NewJob);
                    }
                }
            }
        }


        #endregion
    }
}
