/*
 * Holds one labor line of a warranty claim (operation code, hours, appeal code, technicians,
 * sublets and a discount percent) and writes it out as a ServiceLaborExtended element through an
 * XmlWriter. Callers set the properties and call AddTech and AddSublet first, then call
 * CreateLabor on a writer positioned where a child element may start; it writes one balanced
 * element. Ordinary children go to the namespace passed as STAR, while the wrapper and
 * FleetDiscountPercent use the fixed extended repair-order URN. ClaimType picks the optional
 * children: "A1" adds the appeal code and "61" adds the discount.
 */
using System;
using System.Collections.Generic;

using System.Xml;

namespace GarbeTro
{
   internal class Labor
   {
      #region Properties
      private string _LaborOpID = string.Empty;
      private string _AppealActionCode = string.Empty;
      private string _LaborHours = string.Empty;
      /// <summary>
      /// AddTech keys each technician by the count before insertion, so the keys run 0, 1, 2 in the
      /// order added. That lets CreateLabor read them back by index.
      /// </summary>
      private Dictionary<int, string> _techList = new Dictionary<int, string>();
      /// <summary>
      /// Keyed the same way as _techList by AddSublet, with keys 0..Count-1 in the order added, so
      /// CreateLabor can index it with a loop counter.
      /// </summary>
      private Dictionary<int, Sublet> _subletList = new Dictionary<int, Sublet>();
      private decimal _DiscountPercent;
      internal string LaborOpID
      {
         set { _LaborOpID = value; }
         get { return _LaborOpID; }
      }
      internal string AppealActionCode
      {
         set { _AppealActionCode = value; }
         get { return _AppealActionCode; }
      }
      internal string LaborHours
      {
         set { _LaborHours = value; }
         get { return _LaborHours; }
      }
      /// <summary>
      /// Returns a new array on each call, so changing the array does not change the stored
      /// technicians.
      /// </summary>
      internal string[] Techs
      {
         get
         {
            if (_techList == null)
               return null;
            string[] Tech = new string[_techList.Count];
            _techList.Values.CopyTo(Tech, 0);
            return Tech;
         }
      }
      /// <summary>
      /// Returns a new array of the stored Sublet references. The array is a copy, but the Sublet
      /// objects in it are the same instances the list holds.
      /// </summary>
      internal Sublet[] Sublets
      {
         get
         {
            if (_subletList == null)
               return null;
            Sublet[] sublets = new Sublet[_subletList.Count];
            _subletList.Values.CopyTo(sublets, 0);
            return sublets;
         }
      }
      internal decimal DiscountPercent
      {
         set { _DiscountPercent = value; }
         get { return _DiscountPercent; }
      }
      internal void AddTech(string Tech)
      {
         if (_techList == null)
            _techList = new Dictionary<int, string>();
         // The key equals the current Count, so a duplicate key cannot arise here. Adding a third
         // tech to a list of two stores it under key 2.
         _techList.Add(_techList.Count, Tech);
      }
      internal void AddSublet(string Invoice, decimal SubletAmt)
      {
         if (_subletList == null)
            _subletList = new Dictionary<int, Sublet>();
			// Wraps the invoice and amount in a Sublet so CreateLabor can write both for each
			// entry.
			Sublet Sublet = new Sublet();
         Sublet.InvoiceNum = Invoice;
         Sublet.SubletAmt = SubletAmt;
         _subletList.Add(_subletList.Count, Sublet);
      }
      #endregion

      #region Create Labor Line
      /// <summary>
      /// Writes children in a fixed order: op code, optional appeal code, hours, one party per
      /// tech, one block per sublet, then the optional discount. It closes the wrapper it opened.
      /// </summary>
      internal void CreateLabor(XmlWriter writer, string STAR, string ClaimType)
		{
			writer.WriteStartElement("ServiceLaborExtended", @"urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");

				// Labor Op Code
				writer.WriteStartElement("LaborOperationID", STAR);
				writer.WriteValue(_LaborOpID);
				writer.WriteEndElement();
				
				// Appeal Code
				if (ClaimType=="A1")
				{
					writer.WriteStartElement("AppealActionCode", STAR);
					writer.WriteValue(_AppealActionCode);
					writer.WriteEndElement();
				}
				
				// Labor hours
				if ( _LaborHours!="00.0")
				{
					writer.WriteStartElement("LaborActualHoursNumeric", STAR);
					writer.WriteValue(_LaborHours);
					writer.WriteEndElement();
				}
				
				// Tech number
				if (_techList.Count > 0)
				{
					// Reads _techList[i] by key, which relies on AddTech's 0..Count-1 numbering.
					for (int i = 0; i < _techList.Count; i++)
					{
						writer.WriteStartElement("ServiceTechnicianParty", STAR);
						writer.WriteStartElement("PartyID", STAR);
						writer.WriteValue(_techList[i].ToString());
						writer.WriteEndElement();
						writer.WriteEndElement();
					}
				}


				// Sublet amount
				if (_subletList.Count > 0)
				{
					// Each sublet writes a priced ChargeAmount, two fixed "Default" fields and its
					// invoice number, all inside one Sublet element.
					for (int i = 0; i < _subletList.Count; i++)
					{
						writer.WriteStartElement("Sublet", STAR);
						writer.WriteStartElement("Pricing", STAR);
						writer.WriteStartElement("Price", STAR);
						writer.WriteStartElement("ChargeAmount", STAR);
						// With an empty prefix and a null namespace, currencyID is written as a
						// plain, unqualified attribute.
						writer.WriteAttributeString(string.Empty, "currencyID", null, "USD");
						// The "0.00" format always gives two decimals: 12.5 becomes "12.50" and 7
						// becomes "7.00".
						writer.WriteValue(string.Format("{0:0.00}", _subletList[i].SubletAmt));
						writer.WriteEndElement();
						writer.WriteEndElement();
						writer.WriteEndElement();
						writer.WriteStartElement("SubletCode", STAR);	// M
						writer.WriteValue("Default");				    // default - Workshop service code
						writer.WriteEndElement();
						writer.WriteStartElement("SubletWorkDescription", STAR);	// M
						writer.WriteValue("Default");				// default - description of work
						writer.WriteEndElement();
						writer.WriteStartElement("SubletInvoiceNumberString", STAR);
						writer.WriteValue(_subletList[i].InvoiceNum.ToString());
						writer.WriteEndElement();
						writer.WriteEndElement();
					}
				}

				// Fleet discount percent
				if ( ClaimType=="61" )
				{
					writer.WriteStartElement("FleetDiscountPercent", @"urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");
					// Below 100, "0.##" keeps up to two decimals (12.5 gives "12.5", 33.333 gives
					// "33.33"). From 100 up, "0" drops the fraction (100.4 gives "100").
					if ( _DiscountPercent<100)
						writer.WriteValue(string.Format("{0:0.##}", _DiscountPercent));
					else
						writer.WriteValue(string.Format("{0:0}", _DiscountPercent));
					writer.WriteEndElement();
				}
			
				writer.WriteEndElement();		// Service Labor
		}
		#endregion
   }

}
