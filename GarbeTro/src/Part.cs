/*
 * Holds one replacement part of a claim and writes it as a ServicePartsExtended element. The
 * caller sets the properties, then CreatePartsList writes the quantity, up to two priced amounts,
 * the optional appeal code, serial numbers, the part identifier, invoice, codes and discount in
 * that fixed order. Both price blocks and the outside invoice need a non-empty PartBase. The
 * ItemID element is written every time, built from the three part-number pieces. DiscountPercent
 * does two jobs: it is one of the triggers for CodesAndCommentsExpanded, and it supplies the
 * FleetDiscountPercent value when ClaimType is "61".
 */
using System;
using System.Collections.Generic;

using System.Xml;

namespace GarbeTro
{
   internal class Part
    {
      #region Properties
      private string _AppealActionCode = string.Empty;
		private string _OldSerialNum = string.Empty;
		private string _NewSerialNum = string.Empty;
      private string _PartPrefix = string.Empty;
      private string _PartBase = string.Empty;
      private string _PartSuffix = string.Empty;
      private string _InvoiceNum = string.Empty;
      private decimal _ItemQty;
      private decimal _CoreAmt;
      private decimal _ExtendedAmt;
      private bool _CausalPart;
      private string _ConditionCode = string.Empty;
      private decimal _DiscountPercent;
      internal decimal ItemQty
      {
         set { _ItemQty = value; }
         get { return _ItemQty; }
      }
      internal decimal CoreAmt
      {
         set { _CoreAmt = value; }
         get { return _CoreAmt; }
      }
      internal decimal ExtendedAmt
      {
         set { _ExtendedAmt = value; }
         get { return _ExtendedAmt; }
      }
      internal string AppealActionCode
      {
         set { _AppealActionCode = value; }
         get { return _AppealActionCode; }
      }
		internal string OldSerialNum
		{
			set { _OldSerialNum = value; }
			get { return _OldSerialNum; }
		}
		internal string NewSerialNum
		{
			set { _NewSerialNum = value; }
			get { return _NewSerialNum; }
		}
      internal string PartPrefix
      {
         set { _PartPrefix = value; }
         get { return _PartPrefix; }
      }
      internal string PartBase
      {
         set { _PartBase = value; }
         get { return _PartBase; }
      }
      internal string PartSuffix
      {
         set { _PartSuffix = value; }
         get { return _PartSuffix; }
      }
      internal string InvoiceNum
      {
         set { _InvoiceNum = value; }
         get { return _InvoiceNum; }
      }
      internal bool CausalPart
      {
         set { _CausalPart = value; }
         get { return _CausalPart; }
      }
      internal string ConditionCode
      {
         set { _ConditionCode = value; }
         get { return _ConditionCode; }
      }
      internal decimal DiscountPercent
      {
         set { _DiscountPercent = value; }
         get { return _DiscountPercent; }
      }
      #endregion

      #region Create Parts List
      /// <summary>
      /// Opens and closes exactly one element, so calls for several parts can be made one after
      /// another on the same writer.
      /// </summary>
      internal void CreatePartsList(XmlWriter writer, string STAR, string ClaimType)
		{
			writer.WriteStartElement("ServicePartsExtended", @"urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");

				// Parts Quantity
				writer.WriteStartElement("ItemQuantity", STAR);
				// Quantity uses "0.##": 2 gives "2", 1.5 gives "1.5" and 0.333 gives "0.33".
				writer.WriteValue( string.Format("{0:0.##}", _ItemQty));
				writer.WriteEndElement();
				
				// Core amount
				if (_PartBase!=string.Empty && _CoreAmt>0)
				{
					writer.WriteStartElement("Pricing", STAR);
					writer.WriteStartElement("Price", STAR);
					writer.WriteStartElement("ChargeAmount", STAR);
					writer.WriteAttributeString(string.Empty, "currencyID", null, "USD");
					writer.WriteValue( string.Format("{0:0.00}",_CoreAmt));
					writer.WriteEndElement();
					writer.WriteStartElement("PriceDescription", STAR);
					// ToUpper turns the label into "CORE AMOUNT". The two Pricing blocks differ
					// only by this PriceDescription text.
					writer.WriteValue("Core Amount".ToUpper());	// M
					writer.WriteEndElement();
					writer.WriteEndElement();
					writer.WriteEndElement();
				}

				// Extended Amount
            if (_PartBase != string.Empty && _ExtendedAmt > 0)
				{
					writer.WriteStartElement("Pricing", STAR);
					writer.WriteStartElement("Price", STAR);
					writer.WriteStartElement("ChargeAmount", STAR);
					writer.WriteAttributeString(string.Empty, "currencyID", null, "USD");
					writer.WriteValue( string.Format("{0:0.00}",_ExtendedAmt));
					writer.WriteEndElement();
					writer.WriteStartElement("PriceDescription", STAR);
					// Becomes "PART EXTENDED AMOUNT".
					writer.WriteValue("Part Extended Amount".ToUpper());	// M
					writer.WriteEndElement();
					writer.WriteEndElement();
					writer.WriteEndElement();
				}

				// Appeal Code
				if ( ClaimType=="A1")
				{
					writer.WriteStartElement("AppealActionCode", STAR);
					writer.WriteValue(_AppealActionCode);
					writer.WriteEndElement();
				}
				
				// Serial Numbers
			if (_NewSerialNum != string.Empty || _OldSerialNum != string.Empty)
				{
					writer.WriteStartElement("ReplacementSerialNumbers", STAR);
					if (_OldSerialNum != string.Empty)
					{
						writer.WriteStartElement("OriginalSerialNumberString", STAR);
						writer.WriteValue(_OldSerialNum);
						writer.WriteEndElement();
					}
					if (_NewSerialNum != string.Empty)
					{
						writer.WriteStartElement("ReplacementSerialNumberString", STAR);
						writer.WriteValue(_NewSerialNum);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				
				// Part ID
				writer.WriteStartElement("ItemIdentificationGroup", STAR);
				writer.WriteStartElement("ItemIdentification", STAR);
				writer.WriteStartElement("ItemID", STAR);
				// The three pieces are joined with "!". Prefix "AB", base "1234" and suffix "C"
				// give "AB!1234!C", and empty pieces keep their separators, so all-empty gives
				// "!!".
				writer.WriteValue(_PartPrefix + "!" + _PartBase + "!" + _PartSuffix);		// M
				writer.WriteEndElement();
				writer.WriteEndElement();
				writer.WriteEndElement();
				
				// Outside Customer Invoice Number
				if (_PartBase != string.Empty && _InvoiceNum != string.Empty)
				{
					writer.WriteStartElement("OutsidePartsInvoiceNumber", @"urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");
					writer.WriteValue(_InvoiceNum);
					writer.WriteEndElement();
				}
						
				// Causal Part / Condition Code / Discount Percent
				if (_CausalPart || _ConditionCode != string.Empty || _DiscountPercent != 0)
				{
					writer.WriteStartElement("CodesAndCommentsExpanded", @"urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");
					if (_CausalPart)
					{
						writer.WriteStartElement("CausalPartIndicator", @"urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");
						// Written as the literal text "True". A false flag leaves out the element
						// and never writes "False".
						writer.WriteValue("True");
						writer.WriteEndElement();
					}
					if (_ConditionCode != string.Empty)
					{
						writer.WriteStartElement("ConditionCode", @"urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");
						writer.WriteValue(_ConditionCode);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				
				// Fleet discount percent
				if ( ClaimType=="61")
				{
					writer.WriteStartElement("FleetDiscountPercent", @"urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");
					// Below 100, "0.##" keeps up to two decimals (15.25 gives "15.25"). From 100
					// up, "0" writes a whole number (100 gives "100").
					if ( _DiscountPercent<100)
						writer.WriteValue(string.Format("{0:0.##}", _DiscountPercent));
					else
						writer.WriteValue(string.Format("{0:0}", _DiscountPercent));
					writer.WriteEndElement();
				}
			  
				writer.WriteEndElement();			// ServicePartsExtended
		}
		#endregion
    }
}
