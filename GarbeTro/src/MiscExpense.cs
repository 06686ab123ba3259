/*
 * Holds one miscellaneous expense of a claim and writes it as a ServiceComponentsExtended element
 * whose ComponentTypeCode is fixed to "Miscellaneous". The caller sets the properties and then
 * calls CreateMiscExpenses. The component type and service code are written every time; each other
 * child is written only when its value is positive or non-empty, or when ClaimType matches.
 * Ordinary children use the STAR namespace, while the wrapper, ExpenseDaysNumeric and
 * FleetDiscountPercent use the fixed extended URN, the same pattern as the labor and part writers.
 */
using System;

using System.Xml;

namespace GarbeTro
{
    class MiscExpense
    {
        #region Properties
        private string _ExpenseCode = string.Empty;
        private decimal _ExpenseAmount;
        private decimal _ExpenseHours;
        private string _AppealActionCode = string.Empty;
        private string _ExpenseInvoice = string.Empty;
        private string _ExpenseDays = string.Empty;
        private decimal _FleetDiscount;
        internal string ExpenseCode
        {
           set { _ExpenseCode = value; }
           get { return _ExpenseCode; }
        }
        internal decimal ExpenseAmount
        {
           set { _ExpenseAmount = value; }
           get { return _ExpenseAmount; }
        }
        internal decimal ExpenseHours
        {
           set { _ExpenseHours = value; }
           get { return _ExpenseHours; }
        }
        internal string AppealActionCode
        {
           set { _AppealActionCode = value; }
           get { return _AppealActionCode; }
        }
        internal string ExpenseInvoice
        {
           set { _ExpenseInvoice = value; }
           get { return _ExpenseInvoice; }
        }
        internal string ExpenseDays
        {
           set { _ExpenseDays = value; }
           get { return _ExpenseDays; }
        }
        internal decimal FleetDiscount
        {
           set { _FleetDiscount = value; }
           get { return _FleetDiscount; }
        }
        #endregion

        #region Create Misc Expenses
        /// <summary>
        /// Writes one complete, closed element. The caller must have the writer open inside a
        /// parent that accepts this component.
        /// </summary>
        internal void CreateMiscExpenses(XmlWriter writer, string STAR, string ClaimType)
		{
			writer.WriteStartElement("ServiceComponentsExtended", @"urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");
				
				// Expense Component Type
				writer.WriteStartElement("ComponentTypeCode", STAR);
				writer.WriteValue("Miscellaneous");
				writer.WriteEndElement();
				
				// Expense Service Code
				writer.WriteStartElement("ServiceCode", STAR);
				writer.WriteValue(_ExpenseCode);
				writer.WriteEndElement();
				
				// Expense Amount
				if (_ExpenseAmount > 0)
				{
					writer.WriteStartElement("Pricing", STAR);
					writer.WriteStartElement("Price", STAR);
					writer.WriteStartElement("ChargeAmount", STAR);
					writer.WriteAttributeString(string.Empty, "currencyID", null, "USD");
					// Written with two decimals, so 45 becomes "45.00".
					writer.WriteValue(string.Format("{0:0.00}", _ExpenseAmount));
					writer.WriteEndElement();
					writer.WriteEndElement();
					writer.WriteEndElement();
				}
				
				// Expense Hours
				if (_ExpenseHours > 0)
				{
					writer.WriteStartElement("ExpenseHoursNumeric", STAR);
					// "#.##" allows no leading zero: 1.25 gives "1.25" and 0.5 gives ".5".
					writer.WriteValue(string.Format("{0:#.##}", _ExpenseHours));
					writer.WriteEndElement();
				}

				// Appeal Code
				if (ClaimType == "A1")
				{
					writer.WriteStartElement("AppealActionCode", STAR);
					writer.WriteValue(_AppealActionCode);
					writer.WriteEndElement();
				}
				
				// Document ID
				if (_ExpenseInvoice!=string.Empty)
				{
					writer.WriteStartElement("DocumentID", STAR);
					writer.WriteValue(_ExpenseInvoice);
					writer.WriteEndElement();
				}

				// Expense days
				if (_ExpenseDays != string.Empty)
				{
					writer.WriteStartElement("ExpenseDaysNumeric", @"urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");
					// ExpenseDays is a string and is written as given, with no numeric formatting.
					writer.WriteValue(_ExpenseDays);	
					writer.WriteEndElement();
				}
					
				// Fleet discount percent
				if ( ClaimType=="61")
				{
					writer.WriteStartElement("FleetDiscountPercent", @"urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");
					// Same rule as the other discount blocks: "0.##" below 100 (7.5 gives "7.5"),
					// and "0" from 100 up (100.25 gives "100").
					if ( _FleetDiscount<100)
						writer.WriteValue(string.Format("{0:0.##}", _FleetDiscount));
					else
						writer.WriteValue(string.Format("{0:0}", _FleetDiscount));
					writer.WriteEndElement();
				}

				writer.WriteEndElement();		// Service Component - Misc Expense(s)
		}
		#endregion
   }
}
