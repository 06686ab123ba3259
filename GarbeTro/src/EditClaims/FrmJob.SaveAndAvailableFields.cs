/*
 * Moves one job line between the claim-entry form's controls, its in-memory DataTables and the
 * database. The Save_ methods copy control values into _repairTable, _transportTable, _splitTable
 * and the code tables, keeping or blanking each column according to the two-character claim type.
 * SaveData runs them and then writes every table through the Update_ methods. Available_Fields
 * reads the selected claim type and calls the matching Enable_ method, or Disable_All, to show,
 * hide and reset controls and reload them from row 0 of _repairTable. The Save_ steps after
 * Save_RO_Jobs_Data read Claim_Type from that row, so it must be written first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Web;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;

using VeltaRio.Utilities.ZipHelper;

using GarbeTro.Common;
using System.Data.SqlClient;

namespace GarbeTro.EditClaims
{
	#region frmJob
	public partial class FrmJob : System.Windows.Forms.Form
	{

		#region private methods

		/// <summary>
		/// Runs column setup, table fill, display refresh and entry-field clearing in that order,
		/// the same sequence that Initialize_MiscExpenses uses for the misc table.
		/// </summary>
		private void Initialize_Parts() 
		{
			Create_Parts_Columns();
			Fill_PartsTable();
			RefreshParts();
			Clear_Parts();
		}


		private void Initialize_MiscExpenses()
		{
			Create_Misc_Columns();
			Fill_MiscTable();

			RefreshMisc(); 
			Clear_Misc();
		}


		/// <summary>
		/// Copies the form into the in-memory tables first, then writes every table to the database
		/// on one transaction, so a failure in any Update_ step rolls back all of them. Returns
		/// false when the save failed.
		/// </summary>
		private bool SaveData()
		{
			// The four Save_ calls only change in-memory rows, and nothing reaches the database
			// until the transaction below. Save_RO_Jobs_Data goes first because the other three
			// switch on the Claim_Type it writes into _repairTable.
			Save_RO_Jobs_Data();
			Save_Splits_Data();
			Save_Transport_Data();
			Save_ServiceCampaign_Data();

			// Both connections come from the same connection string, and both are closed in
			// finally whether the save commits or fails.
			SqlConnection sqlConn = new SqlConnection(OWSConfigManager.ConnectionString);
			SqlConnection deleteConn = new SqlConnection(OWSConfigManager.ConnectionString);
			SqlTransaction trans = null;
			try
			{
				sqlConn.Open();
				deleteConn.Open();
				// Only sqlConn carries the transaction. deleteConn is opened beside it and passed to
				// the Update_ steps with it.
				trans = sqlConn.BeginTransaction();
				// The steps run in this fixed order inside the one transaction. If any step
				// throws, the remaining steps are skipped and the catch rolls back. Update_Repair
				// receives only the transactional connection, while the rest also receive
				// deleteConn.
				Update_Repair(ref sqlConn, ref trans);
				Update_Transport(ref sqlConn, ref deleteConn, ref trans);
				Update_ServiceCampaign(ref sqlConn, ref deleteConn, ref trans);
				Update_LaborTime(ref sqlConn, ref deleteConn, ref trans);
				Update_Codes(ref sqlConn, ref deleteConn, ref trans);
				Update_Parts(ref sqlConn, ref deleteConn, ref trans);
				Update_Misc(ref sqlConn, ref deleteConn, ref trans);
				Update_Splits(ref sqlConn, ref deleteConn, ref trans);
				trans.Commit();
				return true;
			}
			catch(Exception exc)
			{
				// trans is still null when Open or BeginTransaction throws, so no rollback is
				// attempted in that case. The exception goes to ModComm.HandleException and the
				// caller receives false.
				if (trans != null)
					trans.Rollback();
				ModComm.HandleException(exc,"Update_Repair");
				return false;
			}
			finally
			{
				sqlConn.Close();
				deleteConn.Close();
			}
		}


		/// <summary>
		/// Writes the form's general and comment fields into row 0 of _repairTable, so that row
		/// must already exist. It first promotes the job status, then keeps or blanks each column
		/// by claim type.
		/// </summary>
		private void Save_RO_Jobs_Data()
		{
			#region validate status fields
			// The status is upper-cased first, so "e" matches too. An empty, E, U or D status
			// becomes R only when both ExpensesValid and SubletsValid pass. Any other status, or a
			// failed check, leaves the selection unchanged.
			switch (this.cmbG_JobStatus.SelectedValue.ToString().ToUpper())
			{
				case "":
				case "E":
				case "U":
				case "D":
				    if (ExpensesValid() && SubletsValid())
					cmbG_JobStatus.SelectedValue = "R"; 
					break;
				default:
					break;
			}
			#endregion validate status fields

			#region Repairs
			// The status is copied after the switch, so a promotion to R is the value that gets
			// stored.
			_repairTable.Rows[0]["Repair_Download_Status"] = cmbG_JobStatus.SelectedValue;
			// The claim type is the first two characters of the combo text, so "31 - Field Service
			// Action" stores "31". The checks below and the other Save_ methods compare against
			// these two-character codes.
			_repairTable.Rows[0]["Claim_Type"] = cmbG_ClaimType.SelectedItem.ToString().Substring(0,2);
			_repairTable.Rows[0]["Sub_Code"] = txtG_SubCode.Text;
			// Claim types A1, 12, 31 and 51 always store an empty complaint code. For every other
			// type, the code is taken from the selected item, or left empty when nothing is
			// selected.
			if(_repairTable.Rows[0]["Claim_Type"].ToString() != "A1" 
				&& _repairTable.Rows[0]["Claim_Type"].ToString() != "12"
				&& _repairTable.Rows[0]["Claim_Type"].ToString() != "31"
				&& _repairTable.Rows[0]["Claim_Type"].ToString() != "51")
			{
				if (cmbCom_ComplaintCode.SelectedIndex > -1)
				{
					int dashIndex;
					// Items look like "CODE - text". Cutting at dashIndex - 1 drops the space before
					// the dash, and Trim removes any padding left over. For example, "ABC - Noise"
					// has its dash at index 4, so Substring(0, 3) gives "ABC".
					dashIndex = cmbCom_ComplaintCode.SelectedItem.ToString().IndexOf('-');
					_repairTable.Rows[0]["Complaint_Code"] = cmbCom_ComplaintCode.SelectedItem.ToString().Substring(0, dashIndex - 1).Trim();
				}
				else
				{
					_repairTable.Rows[0]["Complaint_Code"] = string.Empty; 
				}
			}
			else
			{
				_repairTable.Rows[0]["Complaint_Code"] = string.Empty; 
			}
			// A1 swaps which fields are kept. Complaint description, tech notes and the engine
			// light flag are cleared, and the appeal reason and comments are stored. Every other
			// type does the opposite.
			if(_repairTable.Rows[0]["Claim_Type"].ToString() != "A1")
			{
				_repairTable.Rows[0]["Complaint_Description"] = txtCom_CompDescription.Text;
				_repairTable.Rows[0]["Tech_Notes"] = txtCom_TechNotes.Text;
				_repairTable.Rows[0]["Engine_Light_Ind"] = chkC_MIL.Checked;
				_repairTable.Rows[0]["Appeal_Reason_Code"] = string.Empty; 
				_repairTable.Rows[0]["Appeal_Comments"] = string.Empty; 
			}
			else
			{
				_repairTable.Rows[0]["Complaint_Description"] = string.Empty; 
				_repairTable.Rows[0]["Tech_Notes"] = string.Empty; 
				_repairTable.Rows[0]["Engine_Light_Ind"] = false;
				_repairTable.Rows[0]["Appeal_Reason_Code"] = txtCom_AppealReason.Text;
				_repairTable.Rows[0]["Appeal_Comments"] = txtCom_AppealComments.Text;
			}
			// Related damage is kept only for type 31 and forced to false otherwise.
			if(_repairTable.Rows[0]["Claim_Type"].ToString() == "31")
			{
				_repairTable.Rows[0]["Related_Damage_Ind"] = chkG_RelatedDamageInd.Checked;
			}
			else
			{
				_repairTable.Rows[0]["Related_Damage_Ind"] = false;
			}
			_repairTable.Rows[0]["Manual_Review_Ind"] = chkG_ManualReviewRequired.Checked;
			// Types 21, 22 and 23 keep the original RO, elapsed odometer and install date. An
			// empty install date picker, and every other claim type, stores the fixed date
			// 1977-12-31 in place of a date.
			if(_repairTable.Rows[0]["Claim_Type"].ToString() == "21" 
				|| _repairTable.Rows[0]["Claim_Type"].ToString() == "22"
				|| _repairTable.Rows[0]["Claim_Type"].ToString() == "23")
			{
				_repairTable.Rows[0]["Original_RO"] = txtG_OrigRONum.Text;
				_repairTable.Rows[0]["Elapsed_Odometer"] = txtG_ElapsedOdometer.Text;
				if(dtG_OrigInstallDate.Value != null)
        			_repairTable.Rows[0]["Install_Date"] = dtG_OrigInstallDate.DateTime;
				else
			    	_repairTable.Rows[0]["Install_Date"] = new DateTime(1977, 12, 31);
			}
			else
			{
				_repairTable.Rows[0]["Original_RO"] = string.Empty; 
				_repairTable.Rows[0]["Elapsed_Odometer"] = string.Empty; 
				_repairTable.Rows[0]["Install_Date"] = new DateTime(1977, 12, 31); 
			}
			// GetDecimal converts the Pricing tab text. Labor_Total and Line_Total are copied from
			// those boxes rather than summed here.
			_repairTable.Rows[0]["Labor_Total"] = GetDecimal(txtPR_Labor.Text);
			_repairTable.Rows[0]["PreDefined_Repair_Code"] = txtG_PreDefinedRepairCode.Text.Trim();
			_repairTable.Rows[0]["Hold_At_PreValidation"] = chkG_HoldAtPreValidation.Checked;
			_repairTable.Rows[0]["Completion_Date"] = dtG_CompletionDate.DateTime;

			if(_repairTable.Rows[0]["Claim_Type"].ToString() != "A1")
			{
			    _repairTable.Rows[0]["Completion_Odometer"] = txtG_CompletionOdometer.Text; 
			}
			else
			{
			    _repairTable.Rows[0]["Completion_Odometer"] = string.Empty; 
			}
			_repairTable.Rows[0]["Completion_Engine_Hours"] = txtG_CompletionEngineHours.Text;
			// The fleet approval amount is kept only for type 61. Every other type stores 0.
			if(_repairTable.Rows[0]["Claim_Type"].ToString() == "61")
			{
				_repairTable.Rows[0]["Fleet_Approval_Amt"] = GetDecimal(txtG_FleetApprovedAmt.Text);
			}
			else
			{
				_repairTable.Rows[0]["Fleet_Approval_Amt"] = 0; 
			}
			_repairTable.Rows[0]["Line_Total"] = GetDecimal(txtPR_TransTotal.Text);
			#endregion Repairs
			
		}


		/// <summary>
		/// Updates transport row 0, or adds a row only when the table is empty, keyed by the job's
		/// BAC, RO number, open date and line number. Types 11 to 14 store just a delivery date
		/// with blank carrier and invoice, and drop transport when the picker is empty. Type 51
		/// always keeps a row. Every other type clears transport.
		/// </summary>
		private void Save_Transport_Data()
		{
			DataRow r;
			#region Transportation
			switch(_repairTable.Rows[0]["Claim_Type"].ToString())
			{
				case "11":
				case "12":
				case "13":
				case "14":
					// Damage codes are cleared for types 11 to 14 as well as in the default case,
					// so only type 51 leaves _damageCodesTable untouched.
					_damageCodesTable.Rows.Clear();
					if(dtG_DeliveryDate.Value != null)
					{
						if(_transportTable.Rows.Count > 0)
						{
							_transportTable.Rows[0]["Carrier_Code"] = string.Empty;
							_transportTable.Rows[0]["Invoice_Num"] = string.Empty;
							_transportTable.Rows[0]["Delivery_Date"] = dtG_DeliveryDate.DateTime;
						}
						else
						{
							r = _transportTable.NewRow();
							r["BAC"] = Bac;
							r["RO_Num"] = Ro;
							r["Open_Date"] = OpenDate;
							r["Line_Number"] = LINENUMBER;
							r["Carrier_Code"] = string.Empty;
							r["Invoice_Num"] = string.Empty;
							r["Delivery_Date"] = dtG_DeliveryDate.DateTime;
							_transportTable.Rows.Add(r);
						}
					}
					else
					{
						_transportTable.Rows.Clear(); 
					}
					break;
				case "51":
					if(_transportTable.Rows.Count > 0)
					{
						_transportTable.Rows[0]["Carrier_Code"] = txtG_CarrierCode.Text;
						_transportTable.Rows[0]["Invoice_Num"] = txtG_DeliveryDoc.Text;
						// For type 51, an empty delivery date picker stores 1977-12-31 instead of
						// removing the row, so carrier and invoice are still saved.
						if(dtG_DeliveryDate.Value != null)
						    _transportTable.Rows[0]["Delivery_Date"] = dtG_DeliveryDate.DateTime;
						else
						    _transportTable.Rows[0]["Delivery_Date"] = new DateTime(1977, 12, 31);
					}
					else
					{
						DataRow myRow;
						myRow = _transportTable.NewRow();
						myRow["BAC"]=Bac;
						myRow["RO_Num"]=Ro;
						myRow["Open_Date"]=OpenDate;
						myRow["Line_Number"]=LINENUMBER;
						myRow["Carrier_Code"] = txtG_CarrierCode.Text;
						myRow["Invoice_Num"] = txtG_DeliveryDoc.Text;
						if(dtG_DeliveryDate.Value != null)
						    myRow["Delivery_Date"] = dtG_DeliveryDate.DateTime;
						else
						    myRow["Delivery_Date"] = new DateTime(1977, 12, 31);
						_transportTable.Rows.Add(myRow);
					}
					break;
				default:
					_transportTable.Rows.Clear(); 
					_damageCodesTable.Rows.Clear();
					break;
			}
			#endregion Transportation
		}


		/// <summary>
		/// Field service codes survive only for claim type 31. Any other type empties
		/// _fieldServiceCodesTable before SaveData writes it.
		/// </summary>
		private void Save_ServiceCampaign_Data()
		{
			#region Service Campaign

			switch(_repairTable.Rows[0]["Claim_Type"].ToString())
			{	
				case "31":
					break;
				default:
					_fieldServiceCodesTable.Rows.Clear();
					break;
			}
			#endregion Service Campaign

		}


		/// <summary>
		/// For types 11 to 14 and 71, creates a split row if none exists, then stores customer and
		/// dealer participation from the Pricing tab into row 0. Type 61 stores dealer
		/// participation but forces customer participation to 0, so a customer box showing 25 still
		/// saves 0. Any other type removes every split row.
		/// </summary>
		private void Save_Splits_Data()
		{
			#region Splits
			switch(_repairTable.Rows[0]["Claim_Type"].ToString())
			{
				case "11":
				case "12":
				case "13":
				case "14":
				case "71":
					if(_splitTable.Rows.Count < 1)
					{
						DataRow newSplitRow;
						newSplitRow = _splitTable.NewRow();
						newSplitRow["RO_Num"]=Ro;
						newSplitRow["BAC"]=Bac;
						newSplitRow["Open_Date"]=OpenDate;
						newSplitRow["Line_Number"]=LINENUMBER;
						_splitTable.Rows.Add(newSplitRow);
					}
					_splitTable.Rows[0]["Customer_Participation"] = GetDecimal(txtPR_CustPart.Text); 
					_splitTable.Rows[0]["DealerParticipation"] = GetDecimal(txtPR_DealerPart.Text); 
					break;
				case "61":
					if(_splitTable.Rows.Count < 1)
					{
						DataRow newSplitRow;
						newSplitRow = _splitTable.NewRow();
						newSplitRow["RO_Num"]=Ro;
						newSplitRow["BAC"]=Bac;
						newSplitRow["Open_Date"]=OpenDate;
						newSplitRow["Line_Number"]=LINENUMBER;
						_splitTable.Rows.Add(newSplitRow);
					}
					_splitTable.Rows[0]["Customer_Participation"] = 0;
					_splitTable.Rows[0]["DealerParticipation"] = GetDecimal(txtPR_DealerPart.Text); 
					break;
				default:
					_splitTable.Rows.Clear();
					break;
			}
			#endregion Splits
		}


		/// <summary>
		/// Deletes this job line by running the Delete_Job procedure with the RO number, open date,
		/// BAC and line number as parameters. It uses its own connection, outside any SaveData
		/// transaction. Errors are passed to ModComm.HandleException and are not rethrown.
		/// </summary>
		private void RemoveRepair()
		{
			SqlConnection sqlConn = new SqlConnection(OWSConfigManager.ConnectionString);
			try
			{
				sqlConn.Open();
				// The sizes set the declared VarChar lengths, 10 for the RO and 15 for the BAC.
				// Size 0 is passed for the DateTime and Int parameters.
				SqlCommand command = new SqlCommand("EXECUTE Delete_Job @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", sqlConn);
				command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
				command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
				command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
				command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
				command.ExecuteNonQuery();
			}
			catch(Exception exc)
			{
				ModComm.HandleException(exc,"RemoveRepair");
			}
			finally
			{
				sqlConn.Close();
			}
		}


		/// <summary>
		/// Compares the whole combo text, not just its two-character code, so a label that differs
		/// from these strings falls through to Disable_All. No selection also disables everything.
		/// </summary>
		private void Available_Fields()
		{
			if(cmbG_ClaimType.SelectedIndex != -1)
			{
				switch(cmbG_ClaimType.SelectedItem.ToString())
				{
					case "A1 - Appeal":
						Enable_A1_Fields();
						break;
					case "11 - Vehicle Coverages":
						Enable_11_Fields();
						break;
					case "12 - Pre-Delivery Inspection":
						Enable_12_Fields();
						break;
					case "13 - Policy":
						Enable_13_Fields();
						break;
					case "14 - Mis-built":
						Enable_14_Fields();
						break;
					case "21 - Service Parts":
						Enable_21_Fields();
						break;
					case "22 - Over the Counter":
						Enable_22_Fields();
						break;
					case "23 - Accessories":
						Enable_23_Fields();
						break;
					case "31 - Field Service Action":
						Enable_31_Fields();
						break;
					case "51 - Transit Damage":
						Enable_51_Fields();
						break;
					case "61 - Fleet":
						Enable_61_Fields();
						break;
					case "71 - Extended Service Contracts":
						Enable_71_Fields();
						break;
					default:
						Disable_All();
						break;
				}
			}
			else
			{
				Disable_All();
			}
		}


		/// <summary>
		/// Resets the form for a missing or unknown claim type. It hides the type-specific controls
		/// and clears their values, disables every claim-entry tab except the general one, and
		/// empties the field service and damage code tables. The bottom panel is the exception:
		/// predefined repair code, completion date, engine hours and hold flag are reloaded from
		/// row 0, so they survive a change of claim type.
		/// </summary>
		private void Disable_All()
		{
			#region General Information Tab
			txtG_SubCode.Text = string.Empty;
			lblG_OrigInstallDate.Visible = false;
			dtG_OrigInstallDate.Visible = false;
			dtG_OrigInstallDate.Value = string.Empty;
			lblG_OrigJobCardNum.Visible = false;
			txtG_OrigRONum.Visible = false;
			txtG_OrigRONum.Text = "";
			lblG_ElapsedOdometer.Visible = false;
			txtG_ElapsedOdometer.Visible = false;
			txtG_ElapsedOdometer.Text = "";
			chkG_RelatedDamageInd.Visible = false;
			chkG_RelatedDamageInd.Checked = false;
			gbG_ServiceCampaign.Visible = false;
			txtG_FieldServiceActionCode.Text = "";
			_fieldServiceCodesTable.Rows.Clear();

			#region Bottom Panel
			txtG_PreDefinedRepairCode.Text = _repairTable.Rows[0]["PreDefined_Repair_Code"].ToString();
			// A stored Completion_Date equal to 1977-12-31 is shown as an empty picker, and any
			// other date is shown as stored. The cast requires the column to hold a DateTime, not
			// DBNull.
			if((DateTime)_repairTable.Rows[0]["Completion_Date"] == new DateTime(1977, 12, 31))
			     dtG_CompletionDate.Value = string.Empty;
			else
				dtG_CompletionDate.DateTime = (DateTime)_repairTable.Rows[0]["Completion_Date"];
			lblG_CompletionOdometer.Visible = false;
			lblG_CompletionOdometer.ForeColor = Color.Black;
			txtG_CompletionOdometer.Visible=false;
			txtG_CompletionOdometer.Text = string.Empty;
			txtG_CompletionEngineHours.Text= _repairTable.Rows[0]["Completion_Engine_Hours"].ToString();
			chkG_HoldAtPreValidation.Checked = (bool)_repairTable.Rows[0]["Hold_At_PreValidation"];
			lblG_FleetApprovedAmt.Visible = false;
			txtG_FleetApprovedAmt.Visible = false;
			txtG_FleetApprovedAmt.Value = 0;
			#endregion Bottom Panel

			#region Transportation
			gbG_Transporation.Visible = false;
			lblG_DeliveryDoc.Visible = false;
			lblG_DeliveryDoc.ForeColor = Color.Black;
			txtG_DeliveryDoc.Visible = false;
			txtG_DeliveryDoc.Text = string.Empty;
			lblG_DeliveryDate.Visible = false;
			lblG_DeliveryDate.ForeColor = Color.Black;
			dtG_DeliveryDate.Visible = false;
			dtG_DeliveryDate.Text = string.Empty;
			lblG_CarrierCode.Visible = false;
			lblG_CarrierCode.ForeColor = Color.Black;
			txtG_CarrierCode.Visible = false;
			txtG_CarrierCode.Text = string.Empty;
			lblG_DamageCode.Visible = false;
			lblG_DamageCode.ForeColor = Color.Black;
			cmbG_DamageAreaCode.Visible = false;
			cmbG_DamageTypeCode.Visible = false;
			cmbG_DamageSeverityCode.Visible = false;
			cmbG_DamageAreaCode.SelectedIndex = -1;
			cmbG_DamageTypeCode.SelectedIndex = -1;
			cmbG_DamageSeverityCode.SelectedIndex = -1;
			_damageCodesTable.Rows.Clear();
			RefreshDamageCodes();
			#endregion Transportation
			#endregion General Information Tab

			#region Comments Tab
			// Tabs are looked up by key string, used exactly as written: "Comments", "Codes" and
			// "Labor" are capitalised, while "parts", "misc" and "pricing" are lower case.
			this.tabClaimEntry.Tabs["Comments"].Enabled = false;;
			lblCom_ComplaintCode.Visible = false;
			lblCom_ComplaintCode.ForeColor = Color.Black;
			cmbCom_ComplaintCode.Visible = false;
			cmbCom_ComplaintCode_Mid.Visible = false;
			cmbCom_ComplaintCode_Top.Visible = false;
			cmbCom_ComplaintCode.SelectedIndex = -1;
			cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
			cmbCom_ComplaintCode_Top.SelectedIndex = -1;
			lblCom_ComplaintDesc.Visible = false;
			lblCom_ComplaintDesc.ForeColor = Color.Black;
			txtCom_CompDescription.Visible = false;
			txtCom_CompDescription.Text = "";
			lblCom_TechNotes.Visible = false;
			lblCom_ComplaintDesc.ForeColor = Color.Black;
			txtCom_TechNotes.Visible = false;
			txtCom_TechNotes.Text = "";
			panCom_AppealComments.Visible = false;
			txtCom_AppealComments.Text = "";
			txtCom_AppealReason.Text = "";
			#endregion Comments Tab

			#region Codes Tab
			this.tabClaimEntry.Tabs["Codes"].Enabled = false; 
			lblC_MIL.Visible = false;
			lblC_MIL.ForeColor = Color.Black;
			chkC_MIL.Visible = false;
			chkC_MIL.Checked = false;
			#endregion Codes Tab

			#region Labor Tab
			this.tabClaimEntry.Tabs["Labor"].Enabled = false;;
			lblLT_LaborOp.ForeColor = Color.Black;
			#endregion Labor Tab

			#region Parts Tab
			this.tabClaimEntry.Tabs["parts"].Enabled = false;;
			#endregion Parts Tab

			#region Misc Tab
			this.tabClaimEntry.Tabs["misc"].Enabled = false;;
			#endregion Misc Tab

			#region Pricing Tab
			this.tabClaimEntry.Tabs["pricing"].Enabled = false;;
			lblPR_CustPart.Visible = false;
			txtPR_CustPart.Visible = false;
			txtPR_CustPart.Value = 0;
			lblPR_DealerPart.Visible = false;
			txtPR_DealerPart.Visible = false;
			txtPR_DealerPart.Value = 0;
			#endregion Pricing Tab
		}


		/// <summary>
		/// Sets the form up for the "A1 - Appeal" claim type. General fields used by other types
		/// are hidden and cleared, and the transport and damage code tables are emptied, matching
		/// what Save_Transport_Data's default case does for A1 at save time. On the Comments tab,
		/// the non-appeal panel is hidden and the appeal panel is shown with its reason and
		/// comments reloaded from row 0.
		/// </summary>
		private void Enable_A1_Fields()
		{
			#region General Information Tab
			// Sub code and manual review are reloaded from row 0 here, whereas Disable_All clears
			// the sub code and leaves manual review as it was.
			txtG_SubCode.Text = _repairTable.Rows[0]["Sub_Code"].ToString();
			chkG_ManualReviewRequired.Checked = (bool)_repairTable.Rows[0]["Manual_Review_Ind"];
			lblG_OrigInstallDate.Visible = false;
			dtG_OrigInstallDate.Visible = false;
			dtG_OrigInstallDate.Value = string.Empty;
			lblG_OrigJobCardNum.Visible = false;
			txtG_OrigRONum.Visible = false;
			txtG_OrigRONum.Text = "";
			lblG_ElapsedOdometer.Visible = false;
			txtG_ElapsedOdometer.Visible = false;
			txtG_ElapsedOdometer.Text = "";
			chkG_RelatedDamageInd.Visible = false;
			chkG_RelatedDamageInd.Checked = false;
			gbG_ServiceCampaign.Visible = false;
			txtG_FieldServiceActionCode.Text = "";
			_fieldServiceCodesTable.Rows.Clear();

			#region Bottom Panel
			txtG_PreDefinedRepairCode.Text = _repairTable.Rows[0]["PreDefined_Repair_Code"].ToString();
			if((DateTime)_repairTable.Rows[0]["Completion_Date"] == new DateTime(1977, 12, 31))
				 dtG_CompletionDate.Value = string.Empty;
			else
					dtG_CompletionDate.DateTime = (DateTime)_repairTable.Rows[0]["Completion_Date"];
			lblG_CompletionOdometer.Visible = false;
			lblG_CompletionOdometer.ForeColor = Color.Black;
			txtG_CompletionOdometer.Visible =false;
			txtG_CompletionOdometer.Text = string.Empty;
			txtG_CompletionEngineHours.Text= _repairTable.Rows[0]["Completion_Engine_Hours"].ToString();
			chkG_HoldAtPreValidation.Checked = (bool)_repairTable.Rows[0]["Hold_At_PreValidation"];
			lblG_FleetApprovedAmt.Visible = false;
			txtG_FleetApprovedAmt.Visible = false;
			txtG_FleetApprovedAmt.Value = 0;
			#endregion Bottom Panel

			#region Transportation
			// _transportTable is emptied as well as hidden here, unlike Disable_All, which clears
			// only the damage codes.
			_transportTable.Rows.Clear();
			gbG_Transporation.Visible = false;
			lblG_DeliveryDoc.Visible = false;
			lblG_DeliveryDoc.ForeColor = Color.Black;
			txtG_DeliveryDoc.Visible = false;
			txtG_DeliveryDoc.Text = string.Empty;
			lblG_DeliveryDate.Visible = false;
			lblG_DeliveryDate.ForeColor = Color.Black;
			dtG_DeliveryDate.Visible = false;
			dtG_DeliveryDate.Text = string.Empty;
			lblG_CarrierCode.Visible = false;
			lblG_CarrierCode.ForeColor = Color.Black;
			txtG_CarrierCode.Visible = false;
			txtG_CarrierCode.Text = string.Empty;
			lblG_DamageCode.Visible = false;
			lblG_DamageCode.ForeColor = Color.Black;
			cmbG_DamageAreaCode.Visible = false;
			cmbG_DamageTypeCode.Visible = false;
			cmbG_DamageSeverityCode.Visible = false;
			cmbG_DamageAreaCode.SelectedIndex = -1;
			cmbG_DamageTypeCode.SelectedIndex = -1;
			cmbG_DamageSeverityCode.SelectedIndex = -1;
			grdG_DamageCodes.Visible = false;
			_damageCodesTable.Rows.Clear();
			btnG_AddTransport.Visible = false;
			btnG_ClearTransport.Visible = false;

			_damageCodesTable.Rows.Clear();
			RefreshDamageCodes();
			#endregion Transportation
			#endregion General Information Tab

			#region Comments Tab
			this.tabClaimEntry.Tabs["Comments"].Enabled = true;

			this.panCom_NonAppealComments.Visible = false;
			lblCom_ComplaintCode.Visible = false;
			lblCom_ComplaintCode.ForeColor = Color.Black;
			cmbCom_ComplaintCode.Visible = false;
			cmbCom_ComplaintCode_Mid.Visible = false;
			cmbCom_ComplaintCode_Top.Visible = false;
			cmbCom_ComplaintCode.SelectedIndex = -1;
			cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
			cmbCom_ComplaintCode_Top.SelectedIndex = -1;
			txtCom_LookupConcernCode.Visible = false;
			btnCom_LookupConcernCode.Visible = false;
			lblCom_ComplaintDesc.Visible = false;
			lblCom_ComplaintDesc.ForeColor = Color.Black;
			txtCom_CompDescription.Visible = false;
			txtCom_CompDescription.Text = "";
			lblCom_TechNotes.Visible = false;
			lblCom_TechNotes.ForeColor = Color.Black;
			txtCom_TechNotes.Visible = false;
			txtCom_TechNotes.Text = "";

			panCom_AppealComments.Visible = true;
			txtCom_AppealReason.Text = _repairTable.Rows[0]["Appeal_Reason_Code"].ToString();
			txtCom_AppealComments.Text = _repairTable.Rows[0]["Appeal_Comments"].ToString();
			#endregion Comments Tab

			#region Codes Tab
			// The Codes tab is enabled, but its grid, code type, code entry and buttons are all
			// hidden. The engine light check is hidden and unchecked, matching the false that
			// Save_RO_Jobs_Data stores for A1.
			this.tabClaimEntry.Tabs["Codes"].Enabled = true;; 
			grdCodes.Visible = false;;
			lblC_CodeType.Visible = false;
			cmbC_CodeType.Visible = false;
			cmbC_CodeType.SelectedIndex = -1;
			lblC_Code.Visible = false;
			txtC_Code.Visible = false;
			txtC_Code.Text = "";
			btnC_NewCode.Visible = false;
			btnC_ClearCode.Visible = false;

			lblC_MIL.Visible = false;
			lblC_MIL.ForeColor = Color.Black;
			chkC_MIL.Visible = false;
			chkC_MIL.Checked = false;
			#endregion Codes Tab

			#region Labor Tab
			// The Labor and Parts tabs both show their appeal code combo with no selection and
			// hide and zero their fleet discount input.
			this.tabClaimEntry.Tabs["Labor"].Enabled = true;;
			lblLT_LaborOp.ForeColor = Color.Black;
			lblLT_AppealCode.Visible = true;
			lblLT_AppealCode.ForeColor = Color.Black;
			cmbLT_AppealCode.Visible = true;
			cmbLT_AppealCode.SelectedIndex = -1;
			lblLT_FleetDiscount.Visible = false;
			lblLT_FleetDiscount.ForeColor = Color.Black;
			txtLT_FleetDiscount.Visible = false;
			txtLT_FleetDiscount.Value = 0;
			#endregion Labor Tab

			#region Parts Tab
			// Part entry amounts are reset to zero, so a half-entered part from another claim type
			// is not carried over.
			this.tabClaimEntry.Tabs["parts"].Enabled = true;;
			lblP_PartNum.ForeColor = Color.Black;
			txtP_Qty.Value = 0;
			txtP_UnitPrice.Value = 0;
			txtP_UnitCost.Value = 0;
			txtP_ExtendedAmt.Value = 0;
			txtP_CoreAmt.Value = 0;
			lblP_AppealCode.Visible = true;
			lblP_AppealCode.ForeColor = Color.Black;
			cmbP_AppealCode.Visible = true;
			cmbP_AppealCode.SelectedIndex = -1;
			lblP_FleetDiscount.Visible = false;
			lblP_FleetDiscount.ForeColor = Color.Black;
			txtP_FleetDiscount.Visible = false;
			txtP_FleetDiscount.Value = 0;
			#endregion Parts Tab

			#region Misc Tab
			this.tabClaimEntry.Tabs["misc"].Enabled = true;;
			txtM_ExpenseCode.Text = string.Empty;
			#endregion Misc Tab

			#region Pricing Tab
			// The pricing tab's Enabled state is left as it was. Only the participation fields are
			// hidden and zeroed, in line with Save_Splits_Data removing all split rows for A1.
			lblPR_CustPart.Visible = false;
			txtPR_CustPart.Visible = false;
			txtPR_CustPart.Value = 0;
			lblPR_DealerPart.Visible = false;
			txtPR_DealerPart.Visible = false;
			txtPR_DealerPart.Value = 0;
			#endregion Pricing Tab
		}

		#endregion private methods
    }
	#endregion frmJob
}
