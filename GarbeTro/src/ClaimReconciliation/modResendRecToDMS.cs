/*
 * Sends one claim's reconciliation to the DMS through a Worker object created in a separate
 * application domain. It first writes one header record for the BAC and paid date. Then, for each
 * repair-order row, it runs six stored-procedure lookups (deductible, jobs, taxes, labor, parts,
 * misc) and writes one record for the repair order and one for each job. Each job's tax is summed
 * from the tax rows that match its JobNum. The lookup helpers report failure only through the
 * shared _lookupFailed flag, which ResendRecToDms checks after all six lookups for a repair order.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;

namespace GarbeTro.ClaimReconciliation
{
	/// <summary>
	/// Each ResendRecToDms call creates its own application domain, and each lookup opens its own
	/// connection, so the only state kept between calls is the lookup flag.
	/// </summary>
	class modResendRecToDMS
	{
		// Set by a Get_ method whose lookup failed.
		private bool _lookupFailed;

		#region Public Methods

		/// <summary>
		/// Returns true once it finishes. Lookup failures are logged inside the Get_ methods; a
		/// repair order whose lookups failed is not written, and the call throws.
		/// </summary>
		internal bool ResendRecToDms(string bac, DateTime claimPaidDate, Decimal espAmt, DataTable RO_Results)
		{
			// A new domain is created on every call; it is unloaded either just before the
			// lookup-failure throw or at the end of a successful run.
			AppDomain WriteDMSDomain = AppDomain.CreateDomain("Read DMS Files");
			// The Worker is resolved by this assembly's full name and the type's full name, and is
			// created inside the new domain; every later write goes to this instance.
			Worker isolatedObject = (Worker)WriteDMSDomain.CreateInstanceAndUnwrap(System.Reflection.Assembly.GetExecutingAssembly().FullName, typeof(Worker).FullName);
			// Called once, before any write method on the worker.
			isolatedObject.SetWorkingFolders();
			
			// The header is written even when RO_Results is null or has no rows.
			isolatedObject.WriteAmfcspaToDms(bac, claimPaidDate, espAmt);
			if (RO_Results != null)
			{

				// Each row must supply RONum and VIN columns; RONum is passed to every lookup and
				// write for that repair order.
				for (int zRos = 0; RO_Results.Rows.Count > zRos; zRos++)
				{
					// New tables for each repair order, so rows from the previous repair order
					// cannot reach this one's writes.
					DataTable JobResults = new DataTable();
					DataTable TaxResults = new DataTable();
					DataTable PartResults = new DataTable();
					DataTable DeductibleResults = new DataTable();
					DataTable MiscResults = new DataTable();
					DataTable LaborResults = new DataTable();

					// The six lookups run in this order for each repair order, each on its own
					// connection. Each lookup logs its own database failure and returns; the
					// run stops after them, before this repair order is written.
					Get_Deductible(bac, claimPaidDate, RO_Results.Rows[zRos]["RONum"].ToString(), ref DeductibleResults);
					Get_JobInfo(bac, claimPaidDate, RO_Results.Rows[zRos]["RONum"].ToString(), ref JobResults);
					Get_Taxes(bac, claimPaidDate, RO_Results.Rows[zRos]["RONum"].ToString(), ref TaxResults);
					Get_Labor(bac, claimPaidDate, RO_Results.Rows[zRos]["RONum"].ToString(), ref LaborResults);
					Get_Parts(bac, claimPaidDate, RO_Results.Rows[zRos]["RONum"].ToString(), ref PartResults);
					Get_Misc(bac, claimPaidDate, RO_Results.Rows[zRos]["RONum"].ToString(), ref MiscResults);
					// The check comes after all six lookups, so a failure in an early lookup still
					// lets the later ones run and log. Repair orders written in earlier passes of
					// the loop remain written.
					if (_lookupFailed)
					{
						AppDomain.Unload(WriteDMSDomain);
						throw new Exception("Repair order " + RO_Results.Rows[zRos]["RONum"] + " was not written to the DMS: its reconciliation could not be read.");
					}

					// Stays zero when the deductible lookup returned no rows.
					Decimal RODeductible = 0;
					if (DeductibleResults != null && DeductibleResults.Rows.Count > 0)
					{
						// Only the first deductible row is used; any further rows are ignored.
						RODeductible = (Decimal)DeductibleResults.Rows[0]["DeductibleAmt"];
					}

					// The repair-order record is written before any of its job records.
					isolatedObject.WriteAmfcspamtoDms(bac, claimPaidDate, RO_Results.Rows[zRos]["RONum"].ToString(), RO_Results.Rows[zRos]["VIN"].ToString(), RODeductible);


					if (JobResults != null)
					{
						// Each job row produces exactly one job write.
						for (int i = 0; JobResults.Rows.Count > i; i++)
						{//<! JOB Lines !>
							Decimal taxAmt = 0;
							if (TaxResults != null)
							{
								// Builds a DataTable filter expression. For job number A'1 it
								// yields JobNum = 'A''1', where the doubled quote keeps the
								// expression valid.
								System.Text.StringBuilder jobNumFilter = new System.Text.StringBuilder();
								jobNumFilter.Append("JobNum");
								jobNumFilter.Append(" = '");
								jobNumFilter.Append(JobResults.Rows[i]["JobNum"].ToString().Replace("'", "''"));
								jobNumFilter.Append("'");

								DataRow[] tblTax = TaxResults.Select(jobNumFilter.ToString());

								// Sums every matching tax row; for example, rows of 1.50 and 2.25
								// give 3.75, and a job with no tax rows gets 0.
								for (int x = 0; x < tblTax.Length; x++)
								{
									taxAmt += (decimal)tblTax[x]["TaxAmt"];
								}
							}

							// The complete labor, parts and misc tables for the repair order are
							// passed with every job, together with the job's CRAutoId. The amount
							// columns are cast directly to decimal and CRAutoId to int.
							isolatedObject.WriteAmfcspadtoDms(bac, claimPaidDate, RO_Results.Rows[zRos]["RONum"].ToString(), JobResults.Rows[i]["JobNum"].ToString(), (decimal)JobResults.Rows[i]["TotalClaimAmt"], (decimal)JobResults.Rows[i]["LaborAmt"], (decimal)JobResults.Rows[i]["PartsAmt"], (decimal)JobResults.Rows[i]["MiscAmt"], taxAmt, LaborResults, PartResults, MiscResults, (int)JobResults.Rows[i]["CRAutoId"]);
						}
					}
				}
			}
			// Normal completion: the domain and the worker inside it are released before
			// returning.
			AppDomain.Unload(WriteDMSDomain);
			return true;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Each Get_ method clears the caller's table and then fills it from a stored procedure
		/// keyed by BAC, paid date and repair-order number. The repair-order parameter is declared
		/// as VarChar(10). The inner catch logs fill failures; the outer catch logs open or setup
		/// failures; both set _lookupFailed; the connection is closed either way.
		/// </summary>
		private void Get_Deductible(string bac, DateTime claimPaidDate, String roNum, ref DataTable deductible)
		{
			// Each lookup builds its own connection from the configured connection string and
			// closes it in its finally block.
			SqlConnection cnnData = new SqlConnection(OWSConfigManager.ConnectionString);
			// Here the table is cleared before Open, so it is empty even when the connection
			// cannot be opened.
			deductible.Rows.Clear();
			try
			{
				cnnData.Open();

				SqlCommand selectRO_Deductible_Command = new SqlCommand("EXECUTE Select_CR_RO_Deductibles @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", cnnData);

				selectRO_Deductible_Command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, bac));
				selectRO_Deductible_Command.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, claimPaidDate));
				selectRO_Deductible_Command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, roNum));

				try
				{
					SqlDataAdapter adapter = new SqlDataAdapter(selectRO_Deductible_Command);
					adapter.Fill(deductible);
				}
				catch (Exception ex)
				{
					// Log context is only the BAC and paid date; this lookup and the job lookup do
					// not include the repair-order number.
					GarbeTro.Common.ModComm.HandleException(ex, bac + ", " + claimPaidDate);
					_lookupFailed = true;
				}

			}
			catch (Exception ex)
			{
				GarbeTro.Common.ModComm.HandleException(ex, bac + ", " + claimPaidDate);
				_lookupFailed = true;
			}
			finally
			{
				// Runs whether or not Open succeeded, so no connection is left open on any path.
				cnnData.Close();
			}
		}

		private void Get_JobInfo(string bac, DateTime claimPaidDate, String roNum, ref DataTable jobs)
		{
			// Cleared before Open, as in the deductible lookup.
			jobs.Rows.Clear();
			SqlConnection cnnData = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				cnnData.Open();

				SqlCommand selectRO_Jobs_Command = new SqlCommand("EXECUTE Select_CR_RO_Jobs @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", cnnData);

				selectRO_Jobs_Command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, bac));
				selectRO_Jobs_Command.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, claimPaidDate));
				// Only the job lookup trims the repair-order number; the other lookups send it as
				// given.
				selectRO_Jobs_Command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, roNum.Trim()));

				try
				{
					SqlDataAdapter adapter = new SqlDataAdapter(selectRO_Jobs_Command);
					// Must return JobNum, TotalClaimAmt, LaborAmt, PartsAmt, MiscAmt and CRAutoId,
					// because ResendRecToDms reads these columns from every row.
					adapter.Fill(jobs);
				}
				catch (Exception ex)
				{
					GarbeTro.Common.ModComm.HandleException(ex, bac + ", " + claimPaidDate);
					_lookupFailed = true;
				}

			}
			catch (Exception ex)
			{
				GarbeTro.Common.ModComm.HandleException(ex, bac + ", " + claimPaidDate);
				_lookupFailed = true;
			}
			finally
			{
				cnnData.Close();
			}
		}

		private void Get_Labor(String bac, DateTime claimPaidDate, String roNum, ref DataTable labor)
		{
			SqlConnection cnnData = new SqlConnection(OWSConfigManager.ConnectionString);
			try
			{
				cnnData.Open();

				// Cleared only after Open succeeds; a failed Open leaves the table as the caller
				// passed it, which is empty for the tables ResendRecToDms creates.
				labor.Rows.Clear();


				SqlCommand selectRO_Labor_Command = new SqlCommand("EXECUTE Select_CR_RO_Labor @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", cnnData);

				selectRO_Labor_Command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, bac));
				selectRO_Labor_Command.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, claimPaidDate));
				selectRO_Labor_Command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, roNum));

				try
				{
					SqlDataAdapter adapter = new SqlDataAdapter(selectRO_Labor_Command);
					adapter.Fill(labor);
				}
				catch (Exception ex)
				{
					// Labor, parts, misc and tax failures log the repair-order number ahead of the
					// BAC and paid date.
					GarbeTro.Common.ModComm.HandleException(ex, roNum + ", " + bac + ", " + claimPaidDate);
					_lookupFailed = true;
				}
			}
			catch (Exception ex)
			{
				GarbeTro.Common.ModComm.HandleException(ex, roNum + ", " + bac + ", " + claimPaidDate);
				_lookupFailed = true;
			}
			finally
			{
				cnnData.Close();
			}
		}

		private void Get_Parts(string bac, DateTime claimPaidDate, String roNum, ref DataTable parts)
		{
			SqlConnection cnnData = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				cnnData.Open();

				parts.Rows.Clear();

				SqlCommand selectRO_Parts_Command = new SqlCommand("EXECUTE Select_CR_RO_Parts @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", cnnData);

				selectRO_Parts_Command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, bac));
				selectRO_Parts_Command.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, claimPaidDate));
				selectRO_Parts_Command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, roNum));

				try
				{
					SqlDataAdapter adapter = new SqlDataAdapter(selectRO_Parts_Command);
					// The parts rows are not filtered by job here; the whole table goes with each
					// job write.
					adapter.Fill(parts);
				}
				catch (Exception ex)
				{
					GarbeTro.Common.ModComm.HandleException(ex, roNum + ", " + bac + ", " + claimPaidDate);
					_lookupFailed = true;
				}
			}
			catch (Exception ex)
			{
				GarbeTro.Common.ModComm.HandleException(ex, roNum + ", " + bac + ", " + claimPaidDate);
				_lookupFailed = true;
			}
			finally
			{
				cnnData.Close();
			}
		}

		private void Get_Misc(string bac, DateTime claimPaidDate, String roNum, ref DataTable misc)
		{
			SqlConnection cnnData = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				cnnData.Open();

				misc.Rows.Clear();

				// Reads the miscellaneous-expense rows for the repair order; the whole table is
				// handed to each job write.
				SqlCommand selectRO_Misc_Command = new SqlCommand("EXECUTE Select_CR_RO_MiscExpenses @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", cnnData);

				selectRO_Misc_Command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, bac));
				selectRO_Misc_Command.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, claimPaidDate));
				selectRO_Misc_Command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, roNum));

				try
				{
					SqlDataAdapter adapter = new SqlDataAdapter(selectRO_Misc_Command);
					adapter.Fill(misc);
				}
				catch (Exception ex)
				{
					GarbeTro.Common.ModComm.HandleException(ex, roNum + ", " + bac + ", " + claimPaidDate);
					_lookupFailed = true;
				}

			}
			catch (Exception ex)
			{
				GarbeTro.Common.ModComm.HandleException(ex, roNum + ", " + bac + ", " + claimPaidDate);
				_lookupFailed = true;
			}
			finally
			{
				cnnData.Close();
			}
		}

		private void Get_Taxes(String bac, DateTime claimPaidDate, String roNum, ref DataTable taxes)
		{
			SqlConnection cnnData = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				cnnData.Open();

				taxes.Rows.Clear();

				// Each returned row must have JobNum and TaxAmt, because ResendRecToDms selects
				// tax rows by JobNum and sums their TaxAmt.
				SqlCommand selectRO_Taxes_Command = new SqlCommand("EXECUTE Select_CR_RO_Taxes @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM", cnnData);

				selectRO_Taxes_Command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, bac));
				selectRO_Taxes_Command.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID", SqlDbType.DateTime, 0, claimPaidDate));
				selectRO_Taxes_Command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, roNum));


				try
				{
					SqlDataAdapter adapter = new SqlDataAdapter(selectRO_Taxes_Command);
					adapter.Fill(taxes);
				}
				catch (Exception ex)
				{
					GarbeTro.Common.ModComm.HandleException(ex, roNum + ", " + bac + ", " + claimPaidDate);
					_lookupFailed = true;
				}

			}
			catch (Exception ex)
			{
				GarbeTro.Common.ModComm.HandleException(ex, roNum + ", " + bac + ", " + claimPaidDate);
				_lookupFailed = true;
			}
			finally
			{
				// Closes the connection whether or not Open or Fill succeeded.
				cnnData.Close();
			}
		}

		#endregion
	}
}
