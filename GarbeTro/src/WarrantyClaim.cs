/*
 * Defines small data holders for a claim: Sublet, which Labor.AddSublet fills, plus Tow and
 * RentalCar, which keep amounts, distances, days and invoices as plain strings. It also defines
 * WarrantyClaim, which holds claim-level values such as sub code, install date, odometer, appeal
 * details and flags. WarrantyClaim collects approval codes from a DataTable through
 * AddApprovalCode and returns them as a copied array. Nothing here writes XML; these objects only
 * carry values.
 */
using System;
using System.Collections.Generic;


namespace GarbeTro
{
   #region Related Classes - Sublet, Tow, RentalCar
   /// <summary>
   /// One sublet entry that Labor creates in AddSublet. Its amount is formatted with two decimals
   /// when the labor line is written.
   /// </summary>
   class Sublet
   {
      #region Properties
      private string _InvoiceNum = string.Empty;
      private decimal _SubletAmt;
      internal string InvoiceNum
      {
         set { _InvoiceNum = value; }
         get { return _InvoiceNum; }
      }
      internal decimal SubletAmt
      {
         set { _SubletAmt = value; }
         get { return _SubletAmt; }
      }
      #endregion
   }

   /// <summary>
   /// Keeps the tow amount and distance as text, so any formatting or validation rests with whoever
   /// sets them.
   /// </summary>
   internal class Tow
   {
      #region Properties
      private string _TowAmount = string.Empty;
      private string _InvoiceNum = string.Empty;
      private string _TowDistance = string.Empty;
      internal string TowAmount
      {
         set { _TowAmount = value; }
         get { return _TowAmount; }
      }
      internal string InvoiceNum
      {
         set { _InvoiceNum = value; }
         get { return _InvoiceNum; }
      }
      internal string TowDistance
      {
         set { _TowDistance = value; }
         get { return _TowDistance; }
      }
      #endregion
   }

   /// <summary>
   /// All five values are strings, including the amount and days, and are stored as given.
   /// </summary>
   internal class RentalCar
   {
      #region Properties
      private string _RentalAmount = string.Empty;
      private string _RentalInvoice = string.Empty;
      private string _RentalReason = string.Empty;
      private string _RentalVin = string.Empty;
      private string _RentalDays = string.Empty;
      internal string RentalAmount
      {
         set { _RentalAmount = value; }
         get { return _RentalAmount; }
      }
      internal string RentalInvoice
      {
         set { _RentalInvoice = value; }
         get { return _RentalInvoice; }
      }
      internal string RentalReason
      {
         set { _RentalReason = value; }
         get { return _RentalReason; }
      }
      internal string RentalVin
      {
         set { _RentalVin = value; }
         get { return _RentalVin; }
      }
      internal string RentalDays
      {
         set { _RentalDays = value; }
         get { return _RentalDays; }
      }
      #endregion
   }
   #endregion

   #region Warranty Claim Class
   internal class WarrantyClaim
   {
      #region Properties
      private string _SubCode = string.Empty;
      /// <summary>
      /// A new DateTime() is DateTime.MinValue, which stays the install date until the caller sets
      /// one.
      /// </summary>
      private DateTime _InstallDate = new DateTime();
      private string _ElapsedOdometer = string.Empty;
      private string _AppealReasonCode = string.Empty;
      private bool _ManualReviewCode;
      private string _OriginalRONum = string.Empty;
      /// <summary>
      /// AddApprovalCode keys each code by the count before insertion, giving keys 0..Count-1 in
      /// the order added.
      /// </summary>
      private Dictionary<int, string> _ApprovalCodeList = new Dictionary<int, string>();
      private string _AppealComments = string.Empty;
      private bool _RelatedDamage;
      internal string SubCode
      {
         set { _SubCode = value; }
         get { return _SubCode; }
      }
      internal DateTime InstallDate
      {
         set { _InstallDate = value; }
         get { return _InstallDate; }
      }
      internal string ElapsedOdometer
      {
         set { _ElapsedOdometer = value; }
         get { return _ElapsedOdometer; }
      }
      internal string AppealReasonCode
      {
         set { _AppealReasonCode = value; }
         get { return _AppealReasonCode; }
      }
      internal bool ManualReviewCode
      {
         set { _ManualReviewCode = value; }
         get { return _ManualReviewCode; }
      }
      internal string OriginalRONum
      {
         set { _OriginalRONum = value; }
         get { return _OriginalRONum; }
      }
      /// <summary>
      /// Returns a new array on each call, so callers cannot change the stored codes through it.
      /// </summary>
      internal string[] ApprovalCodeList
      {
         get
         {
            if (_ApprovalCodeList == null)
               return null;
            string[] ApprovalCode = new string[_ApprovalCodeList.Count];
            _ApprovalCodeList.Values.CopyTo(ApprovalCode, 0);
            return ApprovalCode;
         }
      }
      internal string AppealComments
      {
         set { _AppealComments = value; }
         get { return _AppealComments; }
      }
      internal bool RelatedDamage
      {
         set { _RelatedDamage = value; }
         get { return _RelatedDamage; }
      }
      /// <summary>
      /// Scans every row and appends the Approval_Code text of each row whose Line_Number text
      /// exactly equals LineNumber. For example, with rows (1,"X"), (2,"Y") and (1,"Z") and
      /// LineNumber "1", it adds "X" under key 0 and "Z" under key 1. The comparison is ordinal, so
      /// "01" does not match "1". Calling it again appends the same codes again. The table must
      /// have both columns, or row indexing throws.
      /// </summary>
      internal void AddApprovalCode(string LineNumber, System.Data.DataTable ApprovalCodes)
		{
			for (int i=0;i<ApprovalCodes.Rows.Count;i++)
				if ( LineNumber==ApprovalCodes.Rows[i]["Line_Number"].ToString())
				{
               if (_ApprovalCodeList==null)
                  _ApprovalCodeList = new Dictionary<int, string>();
               // The key is the count before the add, so keys stay unique across repeated calls.
               _ApprovalCodeList.Add(_ApprovalCodeList.Count,ApprovalCodes.Rows[i]["Approval_Code"].ToString());
				}
		}
      #endregion
   }
   #endregion
}
