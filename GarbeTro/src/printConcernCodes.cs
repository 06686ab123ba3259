/*
 * Prints a three-level tree of concern codes: each top code, its child codes indented beneath it,
 * and their children indented further, over as many pages as needed. PrintOrPreview loads the top
 * level from CacheManager and returns an empty PrintDocument, or null when there are no top codes.
 * PrtDoc_PrintPage then runs once per page. The lower levels are queried as each parent is
 * reached. The page number and three index fields persist between page events as a cursor, so a
 * full page resumes on the next event where it stopped, and the cursor resets after the last page.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using GarbeTro.Common;

#endregion

namespace GarbeTro
{
    internal class printConcernCodes
    {
        /// <summary>
        /// Top codes come from the cache; the two child tables are cleared and refilled for each
        /// parent, so they only hold the children of the row being printed.
        /// </summary>
        private DataTable Top_Level_Concern_Codes = new DataTable();
        private DataTable Mid_Level_Concern_Codes = new DataTable();
        private DataTable Code_Level_Concern_Codes = new DataTable(); 

        #region decleare local variables
        private PrintDocument PrintDoc;
        /// <summary>
        /// Starts at 1 and returns to 1 after the last page; only page 1 gets the title header.
        /// </summary>
        private int _PageNbr = 1;
        /// <summary>
        /// Selects preview geometry in Process_Concern_Codes; switched on only by PrintOrPreview
        /// and cleared after the last page.
        /// </summary>
        private bool _Preview = false;

        /// <summary>
        /// Resume cursor across page events: the top row being printed, the child row within it,
        /// and the grandchild row within that.
        /// </summary>
        private int _Top_Index = 0;
        private int _Mid_Index = 0;
        private int _Code_Index = 0;

        private int _LinesPerPage;
        private int _LineHeight;
        private float _LineWidth;
        /// <summary>
        /// Default print geometry; Process_Concern_Codes overwrites these values on every page
        /// according to _Preview.
        /// </summary>
        int _LineLength = 790;
        int _FooterYPos = 794;
        /// <summary>
        /// Y at which body lines start: 90 on page 1, below the header rule at 80, and 30 on later
        /// pages.
        /// </summary>
        int _LinesYPos = 50;
        int _DatePad = 90;

        private Font _PrintFont;
        private StringBuilder _labels;
        private StringBuilder _DataLine;
        /// <summary>
        /// A fixed-width font, so the PadRight calls keep codes and descriptions in aligned
        /// columns.
        /// </summary>
        private const string FONT = "Courier New";
        private const float TITLE_FONT_SIZE = 18F;
        private const float HEADER_FONT_SIZE = 12F;
        private const float DETAIL_FONT_SIZE = 8F;


        /// <summary>
        /// Shared width-2 pen for the page border and the footer rule.
        /// </summary>
        private Pen _drPen2 = new Pen(Color.Black, 2);
        /// <summary>
        /// Embedded resource image drawn at the top right of page 1.
        /// </summary>
        private Image LOGO = Properties.Resources.Veltario_Sig_H_RGB_OB;
        #endregion decleare local variables

        #region PrintOrPreview
        /// <summary>
        /// The returned document has no PrintPage handler attached here; PrtDoc_PrintPage has that
        /// event's signature. On an exception, the previous PrintDoc is returned, which may be
        /// null.
        /// </summary>
        internal PrintDocument PrintOrPreview(CacheManager.PrintPreview PVOption)
        {
            try
            {
                if (PVOption == CacheManager.PrintPreview.Preview)
                    { _Preview = true; }
                Get_Top_Level_Concern_Codes();
                // Null tells the caller there is nothing to print; both a null and an empty top
                // table lead here.
                if (Top_Level_Concern_Codes == null || Top_Level_Concern_Codes.Rows.Count == 0) return null;
                PrintDoc = new PrintDocument();
                PrintDoc.DefaultPageSettings.Landscape = false;
                return PrintDoc;

            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex, "Error");
                return PrintDoc;
            }
        }
        #endregion
        #region PrtDoc_PrintPage
        /// <summary>
        /// Every layout exception is passed to ModComm.HandleException, so no error escapes the
        /// print event.
        /// </summary>
        internal void PrtDoc_PrintPage(Object sender, PrintPageEventArgs e)
        {
            int xPos = 0;
            int yPos = 0;
            try
            {
                Pen drPen = new Pen(Color.Black, 2); 
                _PrintFont = new Font(FONT,DETAIL_FONT_SIZE);
                int LeftMargin = 25;
                int TopMargin = 25;
                int BottomMargin;
                int RightMargin;

                // In landscape, paper width and height swap roles; margins sit 25 units in from
                // each edge, so an 850 x 1100 portrait page gives RightMargin 825 and BottomMargin
                // 1075.
                if (e.PageSettings.Landscape == true)
                {
                    BottomMargin = e.PageSettings.PaperSize.Width - 25;
                    RightMargin = e.PageSettings.PaperSize.Height - 25;
                }
                else
                {
                    BottomMargin = e.PageSettings.PaperSize.Height - 25;
                    RightMargin = e.PageSettings.PaperSize.Width - 25;
                }
                Process_Concern_Codes(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);

            }
            catch (Exception ex)
            {
                ModComm.HandleException(ex, "Error");
            }
        }
        #endregion
        #region Process_Concern_Codes
        private void Process_Concern_Codes(PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int yPos, ref int xPos)
        {
            // The field itself is replaced, so each page resizes the image produced for the
            // previous page.
            LOGO = ModComm.ResizeImage(100, LOGO);
            
            int _count;

           
            Font _ClaimFont = new Font(FONT, DETAIL_FONT_SIZE);
            // Line height is the rounded font height in the page's units; if parsing fails it is
            // set to 0.
            if (!int.TryParse(Math.Round(_ClaimFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
            {
                _LineHeight = 0;
            }


            xPos = LeftMargin;
            yPos = TopMargin;

            
            Rectangle PageRectangle;

            // Preview sizes the border from the margins: with RightMargin 825, the rectangle
            // starts at (20,20), is 815 wide, the rules end at x 834 and the footer sits at y
            // 1065. Printing uses fixed values whose rules end at 790, the border's right edge.
            if (_Preview == true)
            {
                PageRectangle = new Rectangle((xPos - 5), (yPos - 5), (RightMargin - 10), 1060);
                _LineLength = RightMargin + 9;
                _FooterYPos = 1065;
                _DatePad = 100;
            }
            else
            {
                PageRectangle = new Rectangle(20, 20, 770, 1020);
                _LineLength = 790;
                _FooterYPos = 1015;
                _DatePad = 90;
            }
            
            e.Graphics.DrawRectangle(_drPen2, PageRectangle);
            
            _LinesPerPage = (_FooterYPos - _LinesYPos) / _LineHeight;

            
            _count = Top_Level_Concern_Codes.Rows.Count;

            // Only page 1 carries the title and logo, so its body starts lower.
            if (_PageNbr == 1)
            {
                _LinesYPos = 90;
                Print_PageHeader(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);
            }
            else
            {
                _LinesYPos = 30;
            }
            // The footer is drawn first at the fixed _FooterYPos, the same value the fit checks
            // for body lines compare against.
            Print_PageFooter(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);
            xPos = LeftMargin;
            yPos = _LinesYPos; // This position is where the headers are printed.

            // Reset for each page; a Print_* method sets it true when a line does not fit, and
            // later iterations then skip printing.
            e.HasMorePages = false;
            // i stays equal to _Top_Index: Print_Concern_Codes sets _Top_Index to i+1 only when a
            // top code is finished, and i++ follows it. Once the page is full, the remaining
            // iterations do nothing.
            for (int i = _Top_Index; i < _count; i++)
            {
                if (!e.HasMorePages)
                {
                    Print_Concern_Codes(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref i);
                }
            }

            // With more pages the cursor stays put for the next event. Otherwise everything
            // resets, so a preview followed by a real print of the same object starts again at
            // page 1 in print geometry.
            if (e.HasMorePages)
            {
                _PageNbr++;
            }
            else
            {
                _Preview = false;
                _Top_Index = 0;
                _PageNbr = 1;

            }
        }
        #endregion
        #region Print_PageHeader
        private void Print_PageHeader(PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
        {
            _PrintFont = new Font(FONT, TITLE_FONT_SIZE, FontStyle.Bold);
            if (!int.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
            {
                _LineHeight = 0;
            }

            _LineWidth = RightMargin + LeftMargin;

            xPos = LeftMargin + 0;
            yPos = TopMargin + 0;

            // The logo's left edge sits 110 units before the right end of the rules, 2 below the
            // top margin.
            e.Graphics.DrawImage(LOGO, (_LineLength - 110), (TopMargin + 2));

            _PrintFont = new Font(FONT, TITLE_FONT_SIZE, FontStyle.Bold);
            _labels = new StringBuilder("Ford - Concern Codes");
            e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

            // this sets the pen that we make the lines with.
            float x1 = LeftMargin - 5;
            // The header rule lies at TopMargin+55, which is 80 with a margin of 25, just above
            // the page-1 body start of 90.
            float y1 = TopMargin + 55;
            float x2 = _LineLength;
            float y2 = TopMargin + 55;
            Pen drPen = new Pen(Color.Black, 2);
            // This section will draw a line after the headings.
            e.Graphics.DrawLine(drPen, x1, y1, x2, y2);
            // The caller resets yPos anyway after the footer is drawn.
            yPos = _LinesYPos;
        }
        #endregion

        #region Print_PageFooter
        private void Print_PageFooter(PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
        {
            _PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            xPos = LeftMargin;
            string PageNbr = _PageNbr.ToString();

            // This bold detail height remains in _LineHeight and becomes the fit-check height for
            // the first body line.
            if (!int.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
            {
                _LineHeight = 0;
            }

            yPos = _FooterYPos;
            // this sets the pen that we make the lines with.
            float x1 = LeftMargin - 5;
            float y1 = yPos;
            float x2 = _LineLength;
            float y2 = yPos;
            // This section will draw a line above the footer.
            e.Graphics.DrawLine(_drPen2, x1, y1, x2, y2);

            // This will print the Page number and the date,
            _labels = new StringBuilder("Page No. ");
            _labels.Append(PageNbr);
            // The date and time are left-padded to _DatePad characters (90 when printing, 100 in
            // preview), which pushes them to the right in the fixed-width font; a longer string is
            // not shortened.
            _labels.Append(System.DateTime.Now.ToString().PadLeft(_DatePad));
            e.Graphics.DrawString(_labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
        }
        #endregion
        #region Print_Concern_Codes
        /// <summary>
        /// Prints one top code and as many of its children and grandchildren as fit, starting at
        /// _Mid_Index and _Code_Index. The top heading is drawn on every run, so a top code that
        /// continues on a new page gets its heading repeated there; a child line repeats in the
        /// same way when its grandchildren spill over.
        /// </summary>
        private void Print_Concern_Codes(PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
        {
            Print_TopInfo(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref z);

            // The children are queried again on every page that revisits this top code.
            Get_Mid_Level_Concern_Codes(Top_Level_Concern_Codes.Rows[_Top_Index]["ConcernCode"].ToString());
            for (int i = _Mid_Index; i < Mid_Level_Concern_Codes.Rows.Count; i++)
            {
                if (e.HasMorePages) { break; }
                Print_MidInfo(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref z);

                // This query runs even when Print_MidInfo has just signalled a page break; the
                // inner loop then exits at once.
                Get_Code_Level_Concern_Codes(Mid_Level_Concern_Codes.Rows[_Mid_Index]["ConcernCode"].ToString());
                for (int j = _Code_Index; j < Code_Level_Concern_Codes.Rows.Count; j++)
                {
                    if (e.HasMorePages) { break; }
                    Print_CodeInfo(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, ref z);
                    // The grandchild cursor moves only when the line was actually drawn, so a row
                    // that did not fit prints first on the next page.
                    if (!e.HasMorePages) { _Code_Index = j+1; }
                    // After the last grandchild, the cursor moves to the next child row with
                    // grandchildren from 0; for example, with 3 grandchildren, printing j=2 sets
                    // _Code_Index to 3, which then resets it to 0 and sets _Mid_Index to i+1.
                    if (_Code_Index >= Code_Level_Concern_Codes.Rows.Count) { _Code_Index = 0; _Mid_Index = i + 1; }
                }
                // A mid row without leaves is done once its line is drawn.
                if (!e.HasMorePages && Code_Level_Concern_Codes.Rows.Count == 0) { _Mid_Index = i + 1; }
            }
            // All children are done, including when there were none (0 >= 0): the lower cursors
            // reset and the next top row follows. Otherwise the page stopped inside this top code.
            if (_Mid_Index >= Mid_Level_Concern_Codes.Rows.Count)
            { 
                _Mid_Index = 0; 
                _Code_Index = 0;
                _Top_Index = z+1;
            }
            else
            {
                // Forces another page whenever the child loop stopped before its end.
                e.HasMorePages = true;
            }

        }
        #endregion
        #region Print_TopInfo
        /// <summary>
        /// Draws without the fit check the lower levels use, then moves yPos down by the 12-point
        /// bold height.
        /// </summary>
        private void Print_TopInfo(PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
        {
            _PrintFont = new Font(FONT, HEADER_FONT_SIZE, FontStyle.Bold);
            if (!int.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
                { _LineHeight = 0; }

            _DataLine = new StringBuilder();
            // Caret characters are removed and the code is padded to 5 columns; for example, "A^1"
            // prints as "A1   -  " followed by the description.
            _DataLine.Append(Top_Level_Concern_Codes.Rows[_Top_Index]["ConcernCode"].ToString().Replace("^", "").PadRight(5));
            _DataLine.Append("-  ");
            _DataLine.Append(Top_Level_Concern_Codes.Rows[_Top_Index]["ConcernCodeDesc"].ToString());
            e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + _LineHeight;
        }
        #endregion
        #region Print_MidInfo
        private void Print_MidInfo(PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
        {
            // The fit check uses the _LineHeight left by the previously drawn line, before this
            // line's own font height is measured.
            if ((!e.HasMorePages) && ((yPos + _LineHeight) < _FooterYPos))
            {
                _PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
                if (!int.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
                { _LineHeight = 0; }

                // Five leading spaces indent a child code under its top code.
                _DataLine = new StringBuilder("".PadRight(5));
                _DataLine.Append(Mid_Level_Concern_Codes.Rows[_Mid_Index]["ConcernCode"].ToString().Replace("^", "").PadRight(5));
                _DataLine.Append("-  ");
                _DataLine.Append(Mid_Level_Concern_Codes.Rows[_Mid_Index]["ConcernCodeDesc"].ToString());
                e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
                yPos = yPos + _LineHeight;
            }
            else
            {
                // A line that does not fit, also one landing exactly on the footer row, starts a
                // new page.
                if (((yPos + _LineHeight) >= _FooterYPos)) { e.HasMorePages = true; }
            }
        }
        #endregion
        #region Print_CodeInfo
        private void Print_CodeInfo(PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, ref int z)
        {
            if ((!e.HasMorePages) && ((yPos + _LineHeight) < _FooterYPos))
            {
                _PrintFont = new Font(FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
                if (!int.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(), out _LineHeight))
                { _LineHeight = 0; }

                // Ten spaces place grandchildren one step deeper than child rows.
                _DataLine = new StringBuilder("".PadRight(10));
                _DataLine.Append(Code_Level_Concern_Codes.Rows[_Code_Index]["ConcernCode"].ToString().Replace("^", "").PadRight(5));
                _DataLine.Append("-  ");
                _DataLine.Append(Code_Level_Concern_Codes.Rows[_Code_Index]["ConcernCodeDesc"].ToString());
                e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
                yPos = yPos + _LineHeight;
            }
            else
            {
                if (((yPos + _LineHeight) >= _FooterYPos)) { e.HasMorePages = true; }
            }
        }
        #endregion
        #region Get Data from Database

        /// <summary>
        /// Reloads the cached tables each time printing is prepared; the top table may come back
        /// null.
        /// </summary>
        private void Get_Top_Level_Concern_Codes()
        {
            CacheManager.LoadCachedTables();
            Top_Level_Concern_Codes = CacheManager.COMPLAINTCODESTOP;
        }
        private void Get_Mid_Level_Concern_Codes(string ParentCode)
        {
            // Fill appends rows, so clearing first keeps only this parent's children, while the
            // existing columns stay in place.
            Mid_Level_Concern_Codes.Rows.Clear();
            SqlConnection _OWSConnection = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {
                _OWSConnection.Open();
                SqlCommand _fillCommand = new SqlCommand("EXECUTE Select_ConcernCode_Children @CONCERN_CODE = @CONCERNCODE", _OWSConnection);
                _fillCommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@CONCERNCODE", SqlDbType.VarChar, 20, ParentCode));
                SqlDataAdapter _fillCommandAdapter = new SqlDataAdapter(_fillCommand);

                // A failed query is reported and leaves the table empty, so the parent prints with
                // no children.
                try { _fillCommandAdapter.Fill(Mid_Level_Concern_Codes); }
                catch (Exception ex) { ModComm.HandleException(ex, "FillChildCodes"); }
            }
            catch (Exception ex) { ModComm.HandleException(ex, "FillChildCodes"); }
            finally
            {
                _OWSConnection.Close();
            }
        }
        /// <summary>
        /// Same procedure as the child query, one level down, filling the grandchild table.
        /// </summary>
        private void Get_Code_Level_Concern_Codes(string ParentCode)
        {
            Code_Level_Concern_Codes.Rows.Clear();
            SqlConnection _OWSConnection = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {
                _OWSConnection.Open();
                SqlCommand _fillCommand = new SqlCommand("EXECUTE Select_ConcernCode_Children @CONCERN_CODE = @CONCERNCODE", _OWSConnection);
                _fillCommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@CONCERNCODE", SqlDbType.VarChar, 20, ParentCode));
                SqlDataAdapter _fillCommandAdapter = new SqlDataAdapter(_fillCommand);

                try { _fillCommandAdapter.Fill(Code_Level_Concern_Codes); }
                catch (Exception ex) { ModComm.HandleException(ex, "FillChildCodes"); }
            }
            catch (Exception ex) { ModComm.HandleException(ex, "FillChildCodes"); }
            finally
            {
                _OWSConnection.Close();
            }
        }
        #endregion;

    }
}
