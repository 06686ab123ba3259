/*
 * Prints a paginated report of repair-order claims ready to submit. For each row of the rolist
 * table it loads that order's data, writes one bold line for the order and one line for each job
 * whose download status is "R", and ends with a claim count and a currency total. PrintOrPreview
 * builds the PrintDocument, and PrtDoc_PrintPage, whose signature fits a PrintPageEventHandler,
 * draws each page by working out margins and calling Process_RO. Progress carries over between
 * page events in fields: _Top_Index marks the current order, _Mid_Index marks the next job, and
 * the count, total and page number build up until the last page resets them.
 */
using GarbeTro.Common;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;

namespace GarbeTro
{
    class printSubmitted
    {
        /// <summary>
        /// Courier New is monospaced, so the PadRight and PadLeft widths used below line up as
        /// columns on the page.
        /// </summary>
        const string FONT = "Courier New";
        const float TITLE_FONT_SIZE = 18F;
        const float HEADER_FONT_SIZE = 12F;
        const float DETAIL_FONT_SIZE = 8F;

        private RepairOrderData _RoData = new RepairOrderData();

        private PrintDocument PrintDoc;

        private DataTable _rolist = new DataTable();
        private int _PageNbr = 1;

        /// <summary>
        /// These are drawing positions in page units, which the print branch of Process_RO treats
        /// as hundredths of an inch. Process_RO overwrites this field and the next two on every
        /// page, depending on preview or print.
        /// </summary>
        private int _LineLength = 790;
        private int _FooterYPos = 794;
        /// <summary>
        /// Fixed y position where detail lines begin on every page; the header rule is drawn 4
        /// units above it.
        /// </summary>
        private int _LinesYPos = 90;
        private int _DatePad = 90;

        private bool _Preview;
        private int _Repair_Count;
        private decimal _Total_Submitted;
        /// <summary>
        /// Row of _rolist being printed. It persists across PrintPage events so that the next page
        /// resumes at the same repair order.
        /// </summary>
        private int _Top_Index;
        /// <summary>
        /// Index of the next job row in _RoData.REPAIRORDERJOB for the current order. It is nonzero
        /// only when a page break fell inside an order's jobs.
        /// </summary>
        private int _Mid_Index;
        private int _LinesPerPage;
        private int _LineHeight;
        private float _LineWidth;

        private Pen _drPen1 = new Pen(System.Drawing.Color.Black, 1f);
        private Pen _drPen2 = new Pen(System.Drawing.Color.Black, 2f);

        private Font _PrintFont;
        private StringBuilder _labels;
        private StringBuilder _DataLine;
        private System.Drawing.Image LOGO = GarbeTro.Properties.Resources.Veltario_Sig_H_RGB_OB;
       
        /// <summary>
        /// Returns null when rolist is null or empty, so callers must check the result before
        /// printing. Only the preview option sets _Preview; Process_RO clears it after the last
        /// page.
        /// </summary>
        internal System.Drawing.Printing.PrintDocument PrintOrPreview(CacheManager.PrintPreview PVOption)
        {
            try
            {
                if (PVOption == CacheManager.PrintPreview.Preview)
                {
                    _Preview = true;
                }
                if (_rolist == null || _rolist.Rows.Count < 1) { return null; }
                PrintDoc = new System.Drawing.Printing.PrintDocument();
                PrintDoc.DefaultPageSettings.Landscape = false;

                return PrintDoc;
            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex, "Error");
                return PrintDoc;
            }
        }

        internal void PrtDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            int y = 0;
            int x = 0;
            try
            {
                //======================================
                var APen = new System.Drawing.Pen(Color.Black, 2);
                _PrintFont = new System.Drawing.Font(FONT, DETAIL_FONT_SIZE);

                //======================================
                int lMargin = 25;
                int tMargin = 25;
                int bMargin;
                int rMargin;
                // PaperSize gives portrait dimensions, so in landscape the width and height swap
                // roles. Each limit is set 25 units in from the edge.
                if (e.PageSettings.Landscape)
                {
                    bMargin = e.PageSettings.PaperSize.Width - 25;
                    rMargin = e.PageSettings.PaperSize.Height - 25;

                }
                else
                {
                    bMargin = e.PageSettings.PaperSize.Height - 25; ;
                    rMargin = e.PageSettings.PaperSize.Width - 25;
                }

                Process_RO(e, lMargin, rMargin, tMargin, bMargin, ref y, ref x);
            }
            catch (Exception ex)
            {
                // Any exception from drawing or data loading ends up here, including a failed cast
                // on a column in Print_RO_Data or Print_Job_Data, and goes to
                // ModComm.HandleException. HasMorePages keeps whatever value it had.
                ModComm.HandleException(ex, "Error");
            }
        }

        private void Process_RO(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int yPos, ref int xPos)
        {
            // The logo is passed through ModComm.ResizeImage on every page, and the result
            // replaces LOGO.
            LOGO = ModComm.ResizeImage(100, LOGO);
            string sCurValue = string.Empty;

            int count = 0;
            Font printFont = new Font(FONT, DETAIL_FONT_SIZE);
            //
            //Determine how many lines per page you can print
            //
            if (!Int32.TryParse(System.Math.Round((printFont.GetHeight(e.Graphics))).ToString(), out _LineHeight)) { _LineHeight = 0; }

            xPos = LeftMargin;
            yPos = TopMargin;
            Rectangle rect;
            // Preview sizes the border and line length from the right margin and puts the footer
            // lower, at 1065. Printing uses fixed values based on a 7.9 inch line.
            if (_Preview)
            {
                rect = new Rectangle(xPos - 5, yPos - 5, RightMargin - 10, 1060);
                _LineLength = RightMargin + 9;
                _FooterYPos = 1065;
                _DatePad = 100;
            }
            else
            {
                rect = new Rectangle(20, 20, 770, 1020);
                _LineLength = 790;     // 7.9 inches * 100 pixels
                _FooterYPos = 1015;
                _DatePad = 90;
            }
            e.Graphics.DrawRectangle(_drPen2, rect);

            // For example, with a line height of 13 in print mode, (1015 - 90) / 13 gives 71
            // lines.
            _LinesPerPage = (_FooterYPos - _LinesYPos) / _LineHeight;
            count = _rolist.Rows.Count;

            Print_PageHeader(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);
            Print_PageFooter(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);
            xPos = LeftMargin;
            yPos = _LinesYPos;
            // This is cleared on each page. Print_Job_Data or Print_Claims sets it when the next
            // line won't fit above the footer, and from then on the rest of this loop does
            // nothing.
            e.HasMorePages = false;
            // x is passed by ref to Print_Claims as z. When an order finishes, _Top_Index becomes
            // z + 1, so the loop counter and _Top_Index stay in step.
            for (int x = _Top_Index; x < count; x++)
            {
                if (!e.HasMorePages)
                {
                    Print_Claims(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref x);
                }
            }
            //
            if (e.HasMorePages) { _PageNbr = _PageNbr + 1; return; }
            Print_Total(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);
            // Resetting after the last page lets a later print run start from the first order with
            // a zero count and total.
            _Preview = false;
            _Top_Index = 0;
            _PageNbr = 1;
            _Repair_Count = 0;
            _Total_Submitted = 0;
        }

        #region Print Methods
        /// <summary>
        /// Line height here comes from the title font. The logo is drawn 110 units left of the line
        /// end, and a 2-unit rule runs at _LinesYPos - 4 (86) from 5 units left of the margin to
        /// _LineLength.
        /// </summary>
        private void Print_PageHeader(PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
        {
            _LineWidth = RightMargin + LeftMargin;
            xPos = LeftMargin;
            yPos = TopMargin;
            _PrintFont = new Font(FONT, TITLE_FONT_SIZE, FontStyle.Bold);
            if (!Int32.TryParse(System.Math.Round((_PrintFont.GetHeight(e.Graphics))).ToString(), out _LineHeight)) { _LineHeight = 0; }

            _LineWidth = RightMargin + LeftMargin;
            xPos = LeftMargin;
            yPos = TopMargin;
            e.Graphics.DrawImage(LOGO, _LineLength - 110, TopMargin + 2);

            //
            //Print Report Title
            //
            _PrintFont = new Font(FONT, TITLE_FONT_SIZE, FontStyle.Bold);
            _labels = new StringBuilder("Ford - OWS Claims Ready To Submit");
            e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

            //
            //Print Headings
            //
            yPos = yPos + _LineHeight;
            float x1 = LeftMargin - 5;
            float y1 = _LinesYPos - 4;
            float x2 = _LineLength;
            float y2 = _LinesYPos - 4;
            Pen aPen = new Pen(Color.Black, 2);
            e.Graphics.DrawLine(aPen, x1, y1, x2, y2);
            yPos = _LinesYPos;
        }

        private void Print_PageFooter(PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
        {
            string PgNbr = _PageNbr.ToString();
            _PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            if (!Int32.TryParse(System.Math.Round((_PrintFont.GetHeight(e.Graphics))).ToString(), out _LineHeight)) { _LineHeight = 0; }

            xPos = LeftMargin;
            yPos = _FooterYPos;
            float x1 = LeftMargin - 5;
            float y1 = yPos;
            float x2 = _LineLength;
            float y2 = yPos;
            e.Graphics.DrawLine(_drPen2, x1, y1, x2, y2);
            //
            //Print Footer Date and Page Nbr
            //
            _labels = new StringBuilder("Page No. ");
            _labels.Append(PgNbr);
            // PadLeft to _DatePad pushes the date toward the right in the monospaced font. For
            // example, a 20-character date in print mode gets 70 leading spaces.
            _labels.Append(DateTime.Now.ToString().PadLeft(_DatePad));
            e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
        }

        private void Print_Claims(PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
        {
            // Refills _RoData with the order at _Top_Index, using the ronum, roopendate and bac
            // columns.
            LoadData(_rolist.Rows[_Top_Index]["ronum"].ToString(), _rolist.Rows[_Top_Index]["roopendate"].ToString(), _rolist.Rows[_Top_Index]["bac"].ToString());
            // The order line prints without a space check. It prints again at the top of a page
            // that resumes this order's jobs.
            Print_RO_Data(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref z);
            // Print_Job_Data reads row _Mid_Index, not y. Setting _Mid_Index to y + 1 after each
            // row that caused no page break keeps the two in step.
            for (int y = _Mid_Index; y < _RoData.REPAIRORDERJOB.Rows.Count; y++)
            {
                if (e.HasMorePages) { break; }
                Print_Job_Data(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref z);
                if (!e.HasMorePages) { _Mid_Index = y + 1; }
            }
            // When all jobs are done, the job index resets and the next order is selected.
            // Otherwise a break cut in, and the next page resumes at _Mid_Index of the same order.
            if (_Mid_Index >= _RoData.REPAIRORDERJOB.Rows.Count)
            {
                _Mid_Index = 0;
                _Top_Index = z + 1;
            }
            else
                e.HasMorePages = true;
        }

        /// <summary>
        /// _Repair_Count counts printed job lines, not orders, and the total adds only those lines.
        /// </summary>
        private void Print_Total(PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
        {
            _PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            if (!Int32.TryParse(System.Math.Round((_PrintFont.GetHeight(e.Graphics))).ToString(), out _LineHeight)) { _LineHeight = 0; }

            yPos = yPos + _LineHeight;

            _DataLine = new StringBuilder();
            // For example, with 7 claims and a total of 1250, the line reads "7  Total Claims"
            // padded to 58 characters, followed by the currency text right-aligned in 20
            // characters.
            _DataLine.Append(_Repair_Count.ToString().PadRight(3));
            _DataLine.Append("Total Claims ".PadRight(55));
            _DataLine.Append(string.Format("{0:C}", _Total_Submitted).PadLeft(20));
            e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + _LineHeight;
        }

        private void Print_RO_Data(PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
        {
            _PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            if (!Int32.TryParse(System.Math.Round((_PrintFont.GetHeight(e.Graphics))).ToString(), out _LineHeight)) { _LineHeight = 0; }

            _DataLine = new StringBuilder();
            _DataLine.Append(_RoData.REPAIRORDER.Rows[0]["RO_Num"].ToString().PadRight(10));
            // The cast requires OpenDate to hold a DateTime; a DBNull would throw
            // InvalidCastException.
            _DataLine.Append(((DateTime)_RoData.REPAIRORDER.Rows[0]["OpenDate"]).ToShortDateString().PadRight(15));
            _DataLine.Append(_RoData.REPAIRORDER.Rows[0]["CustName"].ToString().PadRight(35));
            _DataLine.Append(_RoData.REPAIRORDER.Rows[0]["Year"].ToString().PadRight(5));
            _DataLine.Append(_RoData.REPAIRORDER.Rows[0]["Make"].ToString().PadRight(11));
            _DataLine.Append(_RoData.REPAIRORDER.Rows[0]["Model"].ToString().PadRight(11));
            e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + _LineHeight;
        }

        private void Print_Job_Data(PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
        {
            // For example, at yPos 1005 with a line height of 13 in print mode, 1018 >= 1015, so
            // the else branch requests a new page.
            if (!e.HasMorePages && yPos + _LineHeight < _FooterYPos)
            {
                _PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
                if (!Int32.TryParse(System.Math.Round((_PrintFont.GetHeight(e.Graphics))).ToString(), out _LineHeight)) { _LineHeight = 0; }
                // Only rows with status "R" are printed and counted. Other rows take no space, but
                // Print_Claims still advances _Mid_Index past them.
                if (_RoData.REPAIRORDERJOB.Rows[_Mid_Index]["Repair_Download_Status"].ToString() == "R")
                {
                    _DataLine = new StringBuilder(string.Empty.PadRight(5));
                    _DataLine.Append("Line Number: ");
                    _DataLine.Append(_RoData.REPAIRORDERJOB.Rows[_Mid_Index]["Line_Number"].ToString().PadRight(5));
                    _DataLine.Append("Claim Type: ");
                    _DataLine.Append(_RoData.REPAIRORDERJOB.Rows[_Mid_Index]["Claim_Type"].ToString().PadRight(11));
                    _DataLine.Append(("Line Total: "));
                    _DataLine.Append(string.Format("{0:C}", (decimal)_RoData.REPAIRORDERJOB.Rows[_Mid_Index]["Line_Total"]).PadLeft(20));
                    e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
                    yPos = yPos + _LineHeight;
                    _Repair_Count++;
                    // Line_Total must hold a decimal for both this cast and the one above.
                    _Total_Submitted = _Total_Submitted + (decimal)_RoData.REPAIRORDERJOB.Rows[_Mid_Index]["Line_Total"];
                }
            }
            else if (yPos + _LineHeight >= _FooterYPos) { e.HasMorePages = true; }
        }
        #endregion
        /// <summary>
        /// This must be set before PrintOrPreview. Each row needs the ronum, roopendate and bac
        /// columns that Print_Claims reads.
        /// </summary>
        internal System.Data.DataTable rolist
        {
            get { return _rolist; }
            set { _rolist = value; }
        }

        /// <summary>
        /// Replaces the contents of the shared _RoData. Print_RO_Data then reads REPAIRORDER row 0,
        /// and Print_Job_Data reads the REPAIRORDERJOB rows.
        /// </summary>
        private void LoadData(string ro, string roOpenDate, string bac)
        {
            _RoData.LoadBasicLineData(ro, roOpenDate, bac);
        }
    }
}
