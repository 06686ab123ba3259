/*
 * Configures the columns of the job form's UltraGrid grids: labor operations, sublets,
 * damage/operation/condition/type codes, approval codes, parts and miscellaneous expenses. Each
 * InitializeLayout handler follows the same path. It takes the first band's columns and adds
 * unbound btnEdit and btnDelete columns if they are absent. It then walks every column to make it
 * read-only and unfilterable, captions and formats the known keys, hides all others and fixes a
 * left-to-right order. The labor, parts and expense handlers then show or hide their discount and
 * appeal columns from the text of the claim-type combo box selection. Every layout handler ends by
 * calling its grid's refresh method, and the InitializeRow handlers write the button captions into
 * the columns these layouts add.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Shared;

namespace GarbeTro.EditClaims
{
    public partial class FrmJob : System.Windows.Forms.Form
    {
        // Labor Op

        private void GrdLaborOpsInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Only band 0 is configured; any child bands keep their default layout.
            ColumnsCollection clns = e.Layout.Bands[0].Columns;
            // The Exists checks stop a repeated layout pass from adding a second copy of each
            // button column. These two unbound columns hold no data and exist only to host the
            // per-row buttons.
            if (!clns.Exists("btnEdit")) clns.Add("btnEdit");
            if (!clns.Exists("btnDelete")) clns.Add("btnDelete");

            // Every column, bound or unbound, passes through this loop, so the three settings
            // before the switch apply to the whole band.
            foreach (UltraGridColumn Column in clns)
            {
                Column.AllowRowFiltering = DefaultableBoolean.False;
                // NoEdit lets a cell be selected but not changed, so the grid is display-only and
                // changes go through the row buttons.
                Column.CellActivation = Activation.NoEdit;

                Column.Header.Appearance.TextHAlign = HAlign.Left;

                // Any key without its own case falls to default and is hidden, so a new data
                // column stays invisible until a case is added for it.
                switch (Column.Key)
                {
                    case "Labor_Op":
                        Column.Header.Caption = "Labor Op";
                        break;
                    case "Time":
                        Column.Header.Caption = "Hours";
                        Column.CellAppearance.TextHAlign = HAlign.Right;
                        // There is no zero before the point, so 12.5 shows as "12.5" and 0.5 shows
                        // as ".5".
                        Column.Format = "###.0";
                        break;
                    case "Labor_Rate":
                        Column.Header.Caption = "Labor Rate";
                        Column.CellAppearance.TextHAlign = HAlign.Right;
                        // The dollar sign is a literal and the commas turn on digit grouping, so
                        // 1234567.8 shows as "$1,234,567.80". The two trailing zeros always print
                        // two decimals.
                        Column.Format = "$##,###,###,###.00";
                        break;
                    case "Labor_Amt":
                        Column.Header.Caption = "Labor Amount";
                        Column.CellAppearance.TextHAlign = HAlign.Right;
                        Column.Format = "$##,###,###,###.00";
                        break;
                    case "Appeal_Code":
                        Column.Header.Caption = "Appeal Code";
                        break;
                    case "Fleet_Discount":
                        Column.Header.Caption = "Fleet Discount";
                        Column.CellAppearance.TextHAlign = HAlign.Right;
                        // The decimal digits are optional, so 12.25 shows as "12.25" and 15 shows
                        // as "15".
                        Column.Format = "###.##";
                        break;
                    case "btnEdit":
                        Column.Header.Caption = "";
                        // Setting MinWidth and MaxWidth to the same 80 pins the width, so the user
                        // cannot resize the button column.
                        Column.Width = 80;
                        Column.MinWidth = Column.Width;
                        Column.MaxWidth = Column.Width;

                        // Always draws a button in every row, not only in the active cell. The
                        // button text is the cell value that the InitializeRow handlers assign.
                        Column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        Column.Style = ColumnStyle.Button;

                        Column.CellButtonAppearance.TextHAlign = HAlign.Center;
                        Column.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        Column.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    case "btnDelete":
                        Column.Header.Caption = "";
                        Column.Width = 80;
                        Column.MinWidth = Column.Width;
                        Column.MaxWidth = Column.Width;

                        Column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        Column.Style = ColumnStyle.Button;

                        Column.CellButtonAppearance.TextHAlign = HAlign.Center;
                        Column.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        Column.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    default:
                        // This hides every bound column not listed above. Appeal_Code and
                        // Fleet_Discount have their own cases, so they stay visible unless the
                        // claim-type check below hides them.
                        Column.Hidden = true;
                        break;
                }

                // These positions are assigned again on every pass of the loop, with the same
                // values each time. Each key is looked up by name, so every one listed must be a
                // column in the band.
                clns["Labor_Op"].Header.VisiblePosition = 0;
                clns["Time"].Header.VisiblePosition = 1;
                clns["Labor_Rate"].Header.VisiblePosition = 2;
                clns["Labor_Amt"].Header.VisiblePosition = 3;
                clns["Appeal_Code"].Header.VisiblePosition = 4;
                clns["Fleet_Discount"].Header.VisiblePosition = 5;
                clns["btnEdit"].Header.VisiblePosition = 6;
                clns["btnDelete"].Header.VisiblePosition = 7;
            }

            // With no claim type selected, the Hidden state of Appeal_Code and Fleet_Discount is
            // left as it was.
            if (cmbG_ClaimType.SelectedIndex > -1)
            {
                // The comparison is on the exact display text of the selected item. For example,
                // selecting "61 - Fleet" hides Appeal_Code and shows Fleet_Discount, while any
                // other type hides both.
                if (cmbG_ClaimType.SelectedItem.ToString() == "A1 - Appeal")
                    clns["Appeal_Code"].Hidden = false;
                else
                    clns["Appeal_Code"].Hidden = true;
                if (cmbG_ClaimType.SelectedItem.ToString() == "61 - Fleet")
                    clns["Fleet_Discount"].Hidden = false;
                else
                    clns["Fleet_Discount"].Hidden = true;
            }

            // Runs only after all column settings and visibility are in place.
            RefreshLabor();
        }


        // Sublet
        
        private void GrdLtSubletsInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Uses the same pattern as the labor-op grid, showing only the sublet invoice number
            // and amount.
            ColumnsCollection clns = e.Layout.Bands[0].Columns;
            if (!clns.Exists("btnEdit")) clns.Add("btnEdit");
            if (!clns.Exists("btnDelete")) clns.Add("btnDelete");

            foreach (UltraGridColumn Column in clns)
            {
                Column.AllowRowFiltering = DefaultableBoolean.False;
                Column.CellActivation = Activation.NoEdit;

                Column.Header.Appearance.TextHAlign = HAlign.Left;

                switch (Column.Key)
                {
                    case "Invoice_Num":
                        Column.Header.Caption = "Sublet Invoice";
                        break;
                    case "Sublet_Amt":
                        Column.Header.Caption = "Sublet Amount";
                        // Unlike the money columns in the other grids, this one keeps the default
                        // cell alignment. The format still gives "$1,234.50" for 1234.5.
                        Column.Format = "$##,###,###,###.00";
                        break;
                    case "btnEdit":
                        Column.Header.Caption = "";
                        // The button columns in this grid are pinned at 60 wide, not 80.
                        Column.Width = 60;
                        Column.MinWidth = Column.Width;
                        Column.MaxWidth = Column.Width;

                        Column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        Column.Style = ColumnStyle.Button;

                        Column.CellButtonAppearance.TextHAlign = HAlign.Center;
                        Column.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        Column.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    case "btnDelete":
                        Column.Header.Caption = "";
                        Column.Width = 60;
                        Column.MinWidth = Column.Width;
                        Column.MaxWidth = Column.Width;

                        Column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        Column.Style = ColumnStyle.Button;

                        Column.CellButtonAppearance.TextHAlign = HAlign.Center;
                        Column.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        Column.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    default:
                        // Hides every bound column other than Invoice_Num and Sublet_Amt.
                        Column.Hidden = true;
                        break;
                }

                // Order: invoice, amount, Edit, Delete.
                clns["Invoice_Num"].Header.VisiblePosition = 0;
                clns["Sublet_Amt"].Header.VisiblePosition = 1;
                clns["btnEdit"].Header.VisiblePosition = 2;
                clns["btnDelete"].Header.VisiblePosition = 3;
            }

            // No claim-type check runs here, because this grid has no discount or appeal column.
            RefreshSublets();
        }


        // Damage, Operation, Condition, and Type Codes

        private void GrdCodesInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Uses the same pattern, showing the code type, the code and the two buttons.
            ColumnsCollection clns = e.Layout.Bands[0].Columns;
            if (!clns.Exists("btnEdit")) clns.Add("btnEdit");
            if (!clns.Exists("btnDelete")) clns.Add("btnDelete");

            foreach (UltraGridColumn Column in clns)
            {
                Column.AllowRowFiltering = DefaultableBoolean.False;
                Column.CellActivation = Activation.NoEdit;

                Column.Header.Appearance.TextHAlign = HAlign.Left;

                switch (Column.Key)
                {
                    case "Code_Type":
                        Column.Header.Caption = "Code Type";
                        break;
                    case "Code":
                        Column.Header.Caption = "Code";
                        // Only the Code column gets the drop-down list style; Code_Type is plain
                        // text.
                        Column.Style = ColumnStyle.DropDownList;
                        break;
                    case "btnEdit":
                        Column.Header.Caption = "";
                        Column.Width = 80;
                        Column.MinWidth = Column.Width;
                        Column.MaxWidth = Column.Width;

                        Column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        Column.Style = ColumnStyle.Button;

                        Column.CellButtonAppearance.TextHAlign = HAlign.Center;
                        Column.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        Column.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    case "btnDelete":
                        Column.Header.Caption = "";
                        Column.Width = 80;
                        Column.MinWidth = Column.Width;
                        Column.MaxWidth = Column.Width;

                        Column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        Column.Style = ColumnStyle.Button;

                        Column.CellButtonAppearance.TextHAlign = HAlign.Center;
                        Column.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        Column.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    default:
                        // Hides every bound column except Code_Type and Code.
                        Column.Hidden = true;
                        break;
                }

                // Code_Type comes first, then Code, then the buttons in positions 2 and 3.
                clns["Code_Type"].Header.VisiblePosition = 0;
                clns["Code"].Header.VisiblePosition = 1;
                clns["btnEdit"].Header.VisiblePosition = 2;
                clns["btnDelete"].Header.VisiblePosition = 3;
            }

            // Runs after the layout is fixed; claim type does not affect this grid.
            RefreshCodes();
        }

        // Additional Approval Codes (Advised)

        private void GrdCApprovalCodesInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Shows only Approval_Code and the two buttons.
            ColumnsCollection clns = e.Layout.Bands[0].Columns;
            if (!clns.Exists("btnEdit")) clns.Add("btnEdit");
            if (!clns.Exists("btnDelete")) clns.Add("btnDelete");

            foreach (UltraGridColumn Column in clns)
            {
                Column.AllowRowFiltering = DefaultableBoolean.False;
                Column.CellActivation = Activation.NoEdit;

                Column.Header.Appearance.TextHAlign = HAlign.Left;

                switch (Column.Key)
                {
                    case "Approval_Code":
                        Column.Header.Caption = "Approval Code";
                        break;
                    case "btnEdit":
                        Column.Header.Caption = "";
                        Column.Width = 80;
                        Column.MinWidth = Column.Width;
                        Column.MaxWidth = Column.Width;

                        Column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        Column.Style = ColumnStyle.Button;

                        Column.CellButtonAppearance.TextHAlign = HAlign.Center;
                        Column.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        Column.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    case "btnDelete":
                        Column.Header.Caption = "";
                        Column.Width = 80;
                        Column.MinWidth = Column.Width;
                        Column.MaxWidth = Column.Width;

                        Column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        Column.Style = ColumnStyle.Button;

                        Column.CellButtonAppearance.TextHAlign = HAlign.Center;
                        Column.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        Column.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    default:
                        // Hides every bound column except Approval_Code.
                        Column.Hidden = true;
                        break;
                }

                // The three visible columns take positions 0 to 2.
                clns["Approval_Code"].Header.VisiblePosition = 0;
                clns["btnEdit"].Header.VisiblePosition = 1;
                clns["btnDelete"].Header.VisiblePosition = 2;
            }

            // Called with no claim-type check, as in the sublet and code grids.
            RefreshApprovalCodes();
        }


        // Parts

        private void GrdPartsInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // The widest layout: nine data columns plus the two buttons, two of them depending on
            // claim type.
            ColumnsCollection clns = e.Layout.Bands[0].Columns;
            if (!clns.Exists("btnEdit")) clns.Add("btnEdit");
            if (!clns.Exists("btnDelete")) clns.Add("btnDelete");

            foreach (UltraGridColumn Column in clns)
            {
                Column.AllowRowFiltering = DefaultableBoolean.False;
                Column.CellActivation = Activation.NoEdit;

                Column.Header.Appearance.TextHAlign = HAlign.Left;

                switch (Column.Key)
                {
                    case "Part_Number":
                        Column.Header.Caption = "Part Number";
                        break;
                    case "Item_Quantity":
                        Column.Header.Caption = "Qty";
                        Column.CellAppearance.TextHAlign = HAlign.Right;
                        // Groups digits but has no dollar sign, so 1234 shows as "1,234.00" and 2
                        // as "2.00".
                        Column.Format = "#,###.00";
                        break;
                    case "Unit_Price":
                        Column.Header.Caption = "Unit Price";
                        Column.CellAppearance.TextHAlign = HAlign.Right;
                        Column.Format = "$##,###,###,###.00";
                        break;
                    case "Part_Extended_Amt":
                        Column.Header.Caption = "Extended Amount";
                        Column.CellAppearance.TextHAlign = HAlign.Right;
                        Column.Format = "$##,###,###,###.00";
                        break;
                    case "Condition_Code":
                        Column.Header.Caption = "Condition Code";
                        // Condition_Code is set to left alignment, matching its header.
                        Column.CellAppearance.TextHAlign = HAlign.Left;
                        break;
                    case "Failed_Part":
                        // The Failed_Part column is shown under the caption "Causal Part".
                        Column.Header.Caption = "Causal Part";
                        break;
                    case "Core_Amt":
                        Column.Header.Caption = "Core Amount";
                        Column.CellAppearance.TextHAlign = HAlign.Right;
                        Column.Format = "$##,###,###,###.00";
                        break;
                    case "Discount_Percent":
                        // The Discount_Percent column takes the caption "Fleet Discount" and the
                        // same optional-decimal format used by the Fleet_Discount columns
                        // elsewhere.
                        Column.Header.Caption = "Fleet Discount";
                        Column.CellAppearance.TextHAlign = HAlign.Right;
                        Column.Format = "###.##";
                        break;
                    case "Appeal_Code":
                        Column.Header.Caption = "Appeal Code";
                        break;
                    case "btnEdit":
                        Column.Header.Caption = "";
                        Column.Width = 80;
                        Column.MinWidth = Column.Width;
                        Column.MaxWidth = Column.Width;

                        Column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        Column.Style = ColumnStyle.Button;

                        Column.CellButtonAppearance.TextHAlign = HAlign.Center;
                        Column.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        Column.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    case "btnDelete":
                        Column.Header.Caption = "";
                        Column.Width = 80;
                        Column.MinWidth = Column.Width;
                        Column.MaxWidth = Column.Width;

                        Column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        Column.Style = ColumnStyle.Button;

                        Column.CellButtonAppearance.TextHAlign = HAlign.Center;
                        Column.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        Column.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    default:
                        Column.Hidden = true;
                        break;
                }

                // The display order differs from the switch order. Failed_Part and Condition_Code
                // sit between the quantity and the unit price.
                clns["Part_Number"].Header.VisiblePosition = 0;
                clns["Item_Quantity"].Header.VisiblePosition = 1;
                clns["Failed_Part"].Header.VisiblePosition = 2;
                clns["Condition_Code"].Header.VisiblePosition = 3;
                clns["Unit_Price"].Header.VisiblePosition = 4;
                clns["Part_Extended_Amt"].Header.VisiblePosition = 5;
                clns["Core_Amt"].Header.VisiblePosition = 6;
                clns["Discount_Percent"].Header.VisiblePosition = 7;
                clns["Appeal_Code"].Header.VisiblePosition = 8;
                clns["btnEdit"].Header.VisiblePosition = 9;
                clns["btnDelete"].Header.VisiblePosition = 10;
            }

            // Applies the same claim-type rule as the labor grid, but the fleet case controls
            // Discount_Percent. For example, "A1 - Appeal" shows Appeal_Code and hides
            // Discount_Percent.
            if (cmbG_ClaimType.SelectedIndex > -1)
            {
                if (cmbG_ClaimType.SelectedItem.ToString() == "61 - Fleet")
                    clns["Discount_Percent"].Hidden = false;
                else
                    clns["Discount_Percent"].Hidden = true;
                if (cmbG_ClaimType.SelectedItem.ToString() == "A1 - Appeal")
                    clns["Appeal_Code"].Hidden = false;
                else
                    clns["Appeal_Code"].Hidden = true;
            }

            // Called last, after visibility has been decided.
            RefreshParts();
        }


        // Misc. Expenses

        private void GrdMMiscExpensesInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Uses the same pattern as the other grids, for expense lines with code, description,
            // amount, hours, invoice and days.
            ColumnsCollection clns = e.Layout.Bands[0].Columns;
            if (!clns.Exists("btnEdit")) clns.Add("btnEdit");
            if (!clns.Exists("btnDelete")) clns.Add("btnDelete");

            foreach (UltraGridColumn Column in clns)
            {
                Column.AllowRowFiltering = DefaultableBoolean.False;
                Column.CellActivation = Activation.NoEdit;

                Column.Header.Appearance.TextHAlign = HAlign.Left;

                switch (Column.Key)
                {
                    case "Expense_Code":
                        Column.Header.Caption = "Expense Code";
                        break;
                    case "Expense_Description":
                        Column.Header.Caption = "Description";
                        break;
                    case "Expense_Amt":
                        Column.Header.Caption = "Expense Amt";
                        Column.CellAppearance.TextHAlign = HAlign.Right;
                        // Amount uses the shared money format, so 75 shows as "$75.00".
                        Column.Format = "$##,###,###,###.00";
                        break;
                    case "Expense_Hours":
                        Column.Header.Caption = "Expense Hours";
                        Column.CellAppearance.TextHAlign = HAlign.Right;
                        // Hours use the same one-decimal format as the labor grid. Expense_Days
                        // has no format, so it shows the column's default text.
                        Column.Format = "###.0";
                        break;
                    case "Invoice_Num":
                        Column.Header.Caption = "Invoice Num";
                        break;
                    case "Expense_Days":
                        Column.Header.Caption = "Expense Days";
                        break;
                    case "Fleet_Discount":
                        Column.Header.Caption = "Fleet Discount";
                        Column.CellAppearance.TextHAlign = HAlign.Right;
                        // Percent-style value with optional decimals, so 10 shows as "10" and 7.5
                        // as "7.5".
                        Column.Format = "###.##";
                        break;
                    case "Appeal_Code":
                        Column.Header.Caption = "Appeal Code";
                        break;
                    case "btnEdit":
                        Column.Header.Caption = "";
                        Column.Width = 80;
                        Column.MinWidth = Column.Width;
                        Column.MaxWidth = Column.Width;

                        Column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        Column.Style = ColumnStyle.Button;

                        Column.CellButtonAppearance.TextHAlign = HAlign.Center;
                        Column.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        Column.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    case "btnDelete":
                        Column.Header.Caption = "";
                        Column.Width = 80;
                        Column.MinWidth = Column.Width;
                        Column.MaxWidth = Column.Width;

                        Column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        Column.Style = ColumnStyle.Button;

                        Column.CellButtonAppearance.TextHAlign = HAlign.Center;
                        Column.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        Column.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    default:
                        Column.Hidden = true;
                        break;
                }

                // The ten visible positions run 0 to 9, with the buttons last.
                clns["Expense_Code"].Header.VisiblePosition = 0;
                clns["Expense_Description"].Header.VisiblePosition = 1;
                clns["Expense_Amt"].Header.VisiblePosition = 2;
                clns["Expense_Hours"].Header.VisiblePosition = 3;
                clns["Invoice_Num"].Header.VisiblePosition = 4;
                clns["Expense_Days"].Header.VisiblePosition = 5;
                clns["Fleet_Discount"].Header.VisiblePosition = 6;
                clns["Appeal_Code"].Header.VisiblePosition = 7;
                clns["btnEdit"].Header.VisiblePosition = 8;
                clns["btnDelete"].Header.VisiblePosition = 9;
            }

            // Uses the same claim-type rule as the labor grid: Appeal_Code is shown only for "A1 -
            // Appeal" and Fleet_Discount only for "61 - Fleet".
            if (cmbG_ClaimType.SelectedIndex > -1)
            {
                if (cmbG_ClaimType.SelectedItem.ToString() == "A1 - Appeal")
                    clns["Appeal_Code"].Hidden = false;
                else
                    clns["Appeal_Code"].Hidden = true;
                if (cmbG_ClaimType.SelectedItem.ToString() == "61 - Fleet")
                    clns["Fleet_Discount"].Hidden = false;
                else
                    clns["Fleet_Discount"].Hidden = true;
            }
            
            // Runs after the layout and visibility are settled.
            RefreshMisc();
        }

        /// <summary>
        /// Runs as each row is initialized and writes the button captions into two cells. The grid
        /// must have columns keyed btnEdit and btnDelete.
        /// </summary>
        private void GrdGDamageCodesInitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            e.Row.Cells["btnEdit"].Value = "Edit";
            e.Row.Cells["btnDelete"].Value = "Delete";
        }

        /// <summary>
        /// Does the same for this grid; the captions are written again each time a row is
        /// initialized.
        /// </summary>
        private void GrdGFieldServiceActionCodesInitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            e.Row.Cells["btnEdit"].Value = "Edit";
            e.Row.Cells["btnDelete"].Value = "Delete";
        }

        /// <summary>
        /// Pairs with GrdLaborOpsInitializeLayout, which adds the btnEdit and btnDelete columns
        /// these cells belong to.
        /// </summary>
        private void GrdLaborOpsInitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            e.Row.Cells["btnEdit"].Value = "Edit";
            e.Row.Cells["btnDelete"].Value = "Delete";
        }

        /// <summary>
        /// Pairs with GrdLtSubletsInitializeLayout, which adds the 60-wide button columns that show
        /// these captions.
        /// </summary>
        private void GrdLtSubletsInitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            e.Row.Cells["btnEdit"].Value = "Edit";
            e.Row.Cells["btnDelete"].Value = "Delete";
        }

    }
}
