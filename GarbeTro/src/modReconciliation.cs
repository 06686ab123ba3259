/*
 * Reconciles a claim reconciliation summary into the database through stored procedures. For each
 * advisory whose BAC is found, it walks the dispositions, then the repair orders, then the jobs,
 * then each job's taxes, exceptions, parts, labor and misc expenses. The summary sits in a static
 * field, and every worker reaches back into it by the indexes x, y, r, j plus an item index.
 * ProcessReconciliation must therefore store it first. Disposition and job rows are updated if
 * found and inserted otherwise. RO rows are inserted only when missing, and child rows are deleted
 * and then re-inserted. Lookups and deletes open their own connections, while writes share one
 * connection per advisory.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using GarbeTro.Common;
using DMS = GarbeTro.DMS;
using VeltaRio.Common;

namespace GarbeTro
{
	/// <summary>
	/// Has only static members, so the summary of one run stays visible to every method until the
	/// next call to ProcessReconciliation replaces it.
	/// </summary>
	internal class modReconciliation
	{

		/// <summary>
		/// The summary being processed. ProcessReconciliation sets it, and every Process_, Insert_
		/// and Update_ method reads it through the chain
		/// ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].
		/// </summary>
		private static clsReadReconciliation _summary;
		private static DMS.clsWriteRecToDMS _writeRecs;

		/// <summary>
		/// Entry point. A null ServiceAdvisory array only shows a dialog. Otherwise the summary is
		/// stored and each advisory is handled in array order. The summary argument itself must not
		/// be null, because its ServiceAdvisory property is read before any check.
		/// </summary>
		internal static void ProcessReconciliation(clsReadReconciliation summary)
		{
			//check for reconciliations exists.
			if (summary.ServiceAdvisory != null )
			{
				//store summary
				_summary =summary;
				
				//loop through the BAC'scontains in the summary body
				for(int y=0;y<_summary.ServiceAdvisory.Length;y++)
				{
					//make sure each BAC is valid befor processing any dispostions
					if (BacExists(_summary.ServiceAdvisory[y].Bac))
					{
						// An advisory is skipped silently when its BAC is not found, and also when
						// the lookup fails, because BacExists returns false in both cases. The
						// index is passed instead of the advisory so the deeper methods keep
						// reading from _summary.
						ProcessTransactionSummary(y);
					}
				}// End of For loop
			}
			else
			{
				// Shown only when the ServiceAdvisory array is null. An empty array runs the loop
				// zero times and shows nothing.
				FormManager.ShowMessageDialog("No Reconciliations Returned", true, false,
					"The transaction completed successfully however there are no claim reconcilations available for the date range requested at this time.",null);
			}
		}

		/// <summary>
		/// Writes all dispositions of advisory x over one connection that is opened here and handed
		/// to every insert and update below. Any exception that escapes the RO level, such as a
		/// failed disposition insert or update, goes to HandleException. It also ends the loop, so
		/// later dispositions of this advisory are not written. The connection is closed in every
		/// case.
		/// </summary>
		private static void ProcessTransactionSummary(int x)
		{	//make sure there is dispositions in service advisory
			// With a null Dispositions array nothing is written for this advisory, and no
			// connection is opened.
			if (_summary.ServiceAdvisory[x].Dispositions != null)
			{
				//generation date of the reconciliation file
			
 				DateTime reconGenDate = _summary.ServiceAdvisory[x].GenerationDate;
				// The BAC and generation date are the same for every disposition of the advisory,
				// so they are read once. The generation date is also the label of any error caught
				// in this method.
				string bac = _summary.ServiceAdvisory[x].Bac;
				// Opened once per advisory. The existence checks and deletes called below do not
				// use it and open connections of their own.
				SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);

				try
				{
					//open a db connection
					conn.Open();

					//loop through the dispositions  
					for(int d=0;d<=(_summary.ServiceAdvisory[x].Dispositions.Length-1);d++)
					{
						//get the claimPaid date as a dateTime
						DateTime claimPaidDate = _summary.ServiceAdvisory[x].Dispositions[d].DateClaimPaid;

						//upsert the disposition level record for this date claim paid
						if(CR_DispositionExists(bac,claimPaidDate))
						{
							// An existing disposition row, keyed by BAC and claim-paid date, is
							// sent the new ESP registration amount and generation date.
							// CR_DispositionExists runs on a separate connection. If that lookup
							// fails it returns false, which sends the disposition to the insert
							// branch instead.
							Update_CR_Disposition(bac,claimPaidDate,_summary.ServiceAdvisory[x].Dispositions[d].EspRegistrationAmt,reconGenDate,conn);

							// Both branches end in the same RO processing; only the disposition
							// row write differs.
							Process_ROs(bac,claimPaidDate,x,d,conn);
						}
						else
						{
							// If this insert throws, control jumps to the catch below and none of
							// this disposition's ROs are written.
							Insert_CR_Disposition(bac,claimPaidDate,_summary.ServiceAdvisory[x].Dispositions[d].EspRegistrationAmt,reconGenDate,conn);

							Process_ROs(bac,claimPaidDate,x,d,conn);
						}
					}
				}
				catch(Exception ex)
				{
					// Errors are tagged with the advisory's generation date, not the claim-paid
					// date, so the message alone does not say which disposition failed.
					ModComm.HandleException(ex,"Reconciliation: "+reconGenDate);
				} 
				finally
				{
					// Runs on success and failure alike, so this advisory's connection is released
					// before the next advisory opens its own.
					conn.Close();
				}
			}
		}
		
		

		/// <summary>
		/// Writes every RO of disposition y in advisory x. Each RO runs in its own try block. A
		/// failure in one RO (its insert, a job or a deductible) goes to HandleException with the
		/// claim-paid date and RO number, and the loop moves on to the next RO. A null RepairOrder
		/// array means no RO work at all.
		/// </summary>
		private static void Process_ROs(string bac,DateTime claimPaidDate,int x, int y, SqlConnection conn)
		{
			//only process the RO's if they exist
			if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder != null)
			{
				//loop through all of the RO's 
				for (int r=0;r<=(_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder.Length-1);r++)
				{
					//get the RO number
					string roNum = _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].RONum;
					//get the VIN number
					string vin = _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].Vin;

					try
					{
						//upsert the RO
						if (!CR_RO_Exists(bac,claimPaidDate,roNum))
						{
							// ROs are never updated. An existing row keeps its stored VIN, and
							// only a missing RO is inserted with the VIN from this summary. The
							// existence check uses its own connection, while the insert uses conn.
							Insert_CR_RO(bac,claimPaidDate,roNum, vin,conn);
						}
						
						// Jobs run before deductibles. Both run whether the RO was just inserted
						// or already existed, so an existing RO still has its jobs and deductibles
						// rebuilt from this summary.
						ProcessJobs(bac,claimPaidDate,roNum, x,y,r,conn);

						// If ProcessJobs throws, the catch below is reached first and this RO's
						// deductibles are not rewritten.
						ProcessDeductibles(bac,claimPaidDate,roNum, x, y,r,conn);
					}
					catch(Exception ex)
					{
						// Catching here keeps one failing RO from stopping the rest of the
						// disposition. The error label is the claim-paid date followed by the RO
						// number in parentheses.
						ModComm.HandleException(ex, claimPaidDate + ", (" + roNum + ")");
					}
					

				}//End Of RO Loop
			}//End of Dispositions Exists Check
		}

	

		/// <summary>
		/// Rebuilds the jobs of RO r. The job delete for the RO key is issued first, even when
		/// JobList is null. Each job then gets a claimId equal to its 1-based position in JobList
		/// and is updated or inserted. Its taxes, exceptions, parts, labor and misc expenses are
		/// then rewritten in that order. Each is keyed by BAC, claim-paid date, RO, job number and
		/// claimId.
		/// </summary>
		private static void ProcessJobs(string bac,DateTime claimPaidDate,string roNum, int x, int y, int r, SqlConnection conn)
		{
			//delete any existing jobs for this RO... because how else are we going to delete/cascade flessible jobs
			Delete_CR_RO_Jobs(bac,claimPaidDate,roNum);

			//only process jobs if its returned
			if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList != null)
			{
				//loop through the jobs
				for(int j=0;j<=(_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList.Length-1);j++)
				{
					//get the job num; it can be as little as one integer represented as a string
					string jobNum = _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].JobNum;
					//use the loop counter as the claim_id
					int claimId = j+1;

					//upsert job
					if (JobExists(bac,claimPaidDate,roNum,jobNum,claimId))
					{
						// The claimId is positional: the first entry gets 1 and the third gets 3.
						// Two entries with the same job number are therefore still told apart. A
						// job that moves position in a later summary is matched under a different
						// claimId. JobExists runs after the job delete, on its own connection. A
						// found row is updated with the job's amounts, claim type, status and
						// source.
						Update_CR_RO_Job(bac,claimPaidDate,roNum,jobNum, x,y,r,j,claimId,conn);
					}
					else
					{
						// Taken when JobExists finds no row or its lookup fails. The insert sends
						// the same fields as the update. It runs before Process_Taxes, whose tax
						// total update is keyed to this job's BAC, date, RO, job number and
						// claimId.
						Insert_CR_RO_Job(bac,claimPaidDate,roNum,jobNum,x,y,r,j,claimId,conn);
					}
					
					//process job taxes
					Process_Taxes(bac,claimPaidDate,roNum,jobNum,x,y,r,j,claimId,conn);
					
					
					//process job exceptions
					Process_Exceptions(bac,claimPaidDate,roNum,jobNum,x,y,r,j,claimId,conn);

					//process job Parts
					Process_Parts(bac,claimPaidDate,roNum,jobNum,x,y,r,j,claimId,conn);
				
					//process job Labor
					Process_Labor(bac,claimPaidDate,roNum,jobNum,x,y,r,j,claimId,conn);
					
					//process job misc
					Process_MiscExpenses(bac,claimPaidDate,roNum,jobNum,x,y,r,j,claimId,conn);
				}
			}
			
		}

		/// <summary>
		/// Rebuilds the deductibles of RO r. The delete for the RO key is issued on its own
		/// connection even when DeductibleList is null. Each returned deductible is then inserted
		/// on conn with an auto id equal to its 1-based position, so three deductibles get auto ids
		/// 1, 2 and 3. A failed delete only goes to HandleException, and the inserts still run.
		/// </summary>
		private static void ProcessDeductibles(string bac,DateTime claimPaidDate,string roNum, int x, int y, int r, SqlConnection conn)
		{
			//delete existing deductibles for this RO Regardless if they are returned or not
			Delete_CR_RO_Deductibles(bac,claimPaidDate,roNum);

			//only proceed if deductibles are returned
			if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].DeductibleList != null)
			{
				//loop through the deductibles returned
				for(int d=0;d<=(_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].DeductibleList.Length-1);d++)
				{
					//cretae an auto id from the counter of the loop.
					int deductibleAutoId = d+1;
					
					//insert this deductible regardless because if we are building the RO up to this point it does not exist
					Insert_CR_RO_Deductible(bac,claimPaidDate,roNum,deductibleAutoId,x,y,r,d,conn);
				}
			}

		}


		/// <summary>
		/// Rebuilds the taxes of job j. After the delete, each entry is either inserted as a tax
		/// row or, when its TaxDesc equals exactly "Claim Tax Total Amount" (case-sensitive
		/// comparison), sent as the job's tax total. The auto id comes from the entry's position in
		/// the full TaxList, so a skipped total entry leaves a gap. For example, taxes A, total, B
		/// get auto ids 1 and 3. Several total entries are each sent in list order.
		/// </summary>
		private static void Process_Taxes(string bac,DateTime claimPaidDate,string roNum, string jobNum,int x, int y, int r ,int j,int claimId,SqlConnection conn)
		{
			//delete existing taxes first regardless if any are returned
			Delete_CR_RO_Job_Taxes(bac,claimPaidDate,roNum,jobNum,claimId);

			//only proceed if taxes are returned
			if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].TaxList != null)
			{
				//loop through the taxes returned
				for(int t=0;t<=(_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].TaxList.Length-1);t++)
				{
					// we do not actually store the "Claim Tax total as an individual, we update that as a property of the job"
					if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].TaxList[t].TaxDesc != "Claim Tax Total Amount")
					{
						//create an auto id based on loop count
						int taxAutoId = t+1;
					
						//insert this tax regardless because if we are building the RO up to this point it does not exist
						Insert_CR_RO_Job_Tax(bac,claimPaidDate,roNum,jobNum,taxAutoId,x,y,r,j,t,claimId,conn);
					}
					else
					{
						//update the Taxtotal as part of the job record
						Update_CR_RO_Job_TaxTotal(bac,claimPaidDate,roNum,jobNum,
							_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].TaxList[t].TaxAmount,claimId,conn);
					}
				}
			}

		}
		
		/// <summary>
		/// Rebuilds the exceptions of job j the same way. The delete runs on a separate connection
		/// whatever the list holds, then every entry is inserted on conn with auto id e + 1.
		/// Nothing is filtered or merged, so duplicate entries are inserted as separate calls with
		/// different auto ids.
		/// </summary>
		private static void Process_Exceptions(string bac,DateTime claimPaidDate,string roNum, string jobNum, int x, int y, int r ,int j,int claimId,SqlConnection conn)
		{
			//delete existing exceptions first regardless if any are returned
			Delete_CR_RO_Job_Exceptions(bac,claimPaidDate,roNum,jobNum,claimId);

			//only proceed if exceptions are returned
			if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ExceptionList != null)
			{
				//loop through the exceptions
				for(int e=0;e<=(_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ExceptionList.Length-1);e++)
				{
					//create an auto id based on loop count
					int exceptionAutoId = e+1;
					
					//insert this exception regardless because if we are building the RO up to this point it does not exist
					Insert_CR_RO_Job_Exception(bac,claimPaidDate,roNum,jobNum,exceptionAutoId,x,y,r,j,e,claimId,conn);
				}
			}
		}
		
		/// <summary>
		/// Parts follow the same delete-then-insert pattern. The index is named e but walks
		/// PartsList, and the part auto id is e + 1, so the first part gets 1. A null PartsList
		/// leaves only the delete.
		/// </summary>
		private static void Process_Parts(string bac,DateTime claimPaidDate, string roNum, string jobNum, int x, int y, int r ,int j,int claimId,SqlConnection conn)
		{
			//delete existing parts first regardless if any are returned
			Delete_CR_RO_Job_Parts(bac,claimPaidDate,roNum,jobNum,claimId);

			//only proceed if parts are returned
			if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].PartsList != null)
			{
				//loop through the existing parts returned
				for(int e=0;e<=(_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].PartsList.Length-1);e++)
				{
					//create an auto id based on loop count
					int partAutoId = e+1;
					
					//insert this part regardless because if we are building the RO up to this point it does not exist
					Insert_CR_RO_Job_Part(bac,claimPaidDate,roNum,jobNum,partAutoId,x,y,r,j,e,claimId,conn);
				}
			}
		}
		
		/// <summary>
		/// Labor lines are rebuilt like parts, with each line's op, hours and amount taken from
		/// LaborList[e]. The job-level labor amount sent by Insert_CR_RO_Job and Update_CR_RO_Job
		/// comes from the job itself and is not summed from these lines.
		/// </summary>
		private static void Process_Labor(string bac,DateTime claimPaidDate, string roNum, string jobNum, int x, int y, int r ,int j,int claimId,SqlConnection conn)
		{
			//delete existing labor first regardless if any are returned
			Delete_CR_RO_Job_Labor(bac,claimPaidDate,roNum,jobNum,claimId);

			//only proceed if labor is returned
			if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].LaborList != null)
			{
				//loop through the labor returned
				for(int e=0;e<=(_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].LaborList.Length-1);e++)
				{
					//create an auto id based on loop count
					int laborAutoId = e+1;
					
					//insert this labor regardless because if we are building the RO up to this point it does not exist
					Insert_CR_RO_Job_Labor(bac,claimPaidDate,roNum,jobNum,laborAutoId,x,y,r,j,e,claimId,conn);
				}
			}
		}
	
		/// <summary>
		/// Misc expenses, read from the job's miscList, finish the per-job rebuild with auto id e +
		/// 1. This is the last child call in ProcessJobs. An exception here leaves this job's
		/// taxes, exceptions, parts and labor already written, and it skips the remaining jobs and
		/// the deductibles of the RO.
		/// </summary>
		private static void Process_MiscExpenses(string bac,DateTime claimPaidDate, string roNum, string jobNum, int x, int y, int r ,int j,int claimId,SqlConnection conn)
		{
			//delete existing misc expenses first regardless if any are returned
			Delete_CR_RO_Job_Misc(bac,claimPaidDate,roNum,jobNum,claimId);

			//only proceed if misc expenses are returned
			if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].miscList != null)
			{
				//loop through the misc expenses returned
				for(int e=0;e<=(_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].miscList.Length-1);e++)
				{
					//create an auto id based on loop count
					int miscAutoId = e+1;
					
					//insert this misc expense regardless because if we are building the RO up to this point it does not exist
					Insert_CR_RO_Job_Misc(bac,claimPaidDate,roNum,jobNum,miscAutoId,x,y,r,j,e,claimId,conn);
				}
			}
		}


#region Helper Functions
		/// <summary>
		/// Tells whether Select_Bac returns at least one row for the BAC. A failure while opening,
		/// executing or reading goes to HandleException and yields false, so callers cannot tell a
		/// missing BAC from a lookup error.
		/// </summary>
		private static bool BacExists(string bac)
		{
			// Each call opens its own connection and closes it in the finally block, apart from
			// the connection used for writes.
			SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				conn.Open();
				// The named EXECUTE form maps the procedure's @BAC_CODE argument to the command
				// parameter @BAC.
				SqlCommand sql = new SqlCommand(
					"EXECUTE Select_Bac " +
					"@BAC_CODE = @BAC",conn);
				

				sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));

				// The reader is closed in the inner finally before the outer finally closes the
				// connection.
				SqlDataReader masterReader = sql.ExecuteReader();
				try
				{
					// Only row presence matters; no column is read. The return value is fixed
					// before both finally blocks run.
					return masterReader.HasRows;
				}
				catch (Exception ex)
				{
					// Reached only if reading HasRows throws. Control then leaves both try blocks
					// and falls through to return false.
					ModComm.HandleException(ex,"BAC Codes");
				} 
				finally
				{
					masterReader.Close();
				}				
			}
			catch (Exception ex )
			{
				ModComm.HandleException(ex,"BAC Codes");
			}
			finally 
			{ 
				conn.Close(); 
			}
			// Reached only after an exception was handled in one of the catch blocks.
			return false;
		}

		/// <summary>
		/// Same pattern as BacExists, keyed by BAC and claim-paid date through
		/// Select_CR_Disposition. A false result, whether from no rows or a handled error, sends
		/// ProcessTransactionSummary to the insert branch.
		/// </summary>
		private static bool CR_DispositionExists(string bac,DateTime claimPaidDate)
		{
			SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				conn.Open();
				SqlCommand sql = new SqlCommand(
					"EXECUTE Select_CR_Disposition " +
					"@BAC_CODE = @BAC, " +
					"@DATE_CLAIM_PAID = @DATECLAIMPAID",conn);
				

				sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
				sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,25,claimPaidDate));

				SqlDataReader masterReader = sql.ExecuteReader();
				try
				{
					return masterReader.HasRows;
				}
				catch (Exception ex)
				{
					// Errors here are labelled "Reconciliation: " plus the claim-paid date, as in
					// ProcessTransactionSummary.
					ModComm.HandleException(ex,"Reconciliation: "+claimPaidDate);
				} 
				finally
				{
					masterReader.Close();
				}				
			}
			catch (Exception ex )
			{
				ModComm.HandleException(ex,"Reconciliation: "+claimPaidDate);
			}
			finally 
			{ 
				conn.Close(); 
			}
			return false;
		}

		/// <summary>
		/// Tells whether Select_CR_RO finds the RO for this BAC, claim-paid date and RO number. It
		/// returns false on no rows or on a handled error, and either case makes Process_ROs call
		/// Insert_CR_RO.
		/// </summary>
		private static bool CR_RO_Exists(string bac,DateTime claimPaidDate,string roNum)
		{
			SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				conn.Open();
				SqlCommand sql = new SqlCommand(
					"EXECUTE Select_CR_RO " +
					"@BAC_CODE = @BAC, " +
					"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
					"@RO_NUM = @RONUM",conn);

				sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
				sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
				sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));

				SqlDataReader masterReader = sql.ExecuteReader();
				try
				{
					return masterReader.HasRows;
				}
				catch (Exception ex)
				{
					// These errors are labelled "CR:" plus the claim-paid date, without the RO
					// number.
					ModComm.HandleException(ex,"CR:"+claimPaidDate);
				} 
				finally
				{
					masterReader.Close();
				}				
			}
			catch (Exception ex )
			{
				ModComm.HandleException(ex,"CR:"+claimPaidDate);
			}
			finally 
			{ 
				conn.Close(); 
			}
			return false;
		}

		/// <summary>
		/// Looks up one job row by its five-part key: BAC, claim-paid date, RO number, job number
		/// and positional claimId. It returns false on no rows or on a handled error, which routes
		/// the job to Insert_CR_RO_Job.
		/// </summary>
		private static bool JobExists(string bac,DateTime claimPaidDate,string roNum,string jobNum,int claimId)
		{
			SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				conn.Open();
				SqlCommand sql = new SqlCommand(
					"EXECUTE Select_CR_RO_Job " +
					"@BAC_CODE = @BAC, " +
					"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
					"@RO_NUM = @RONUM, " +
					"@JOB_NUM = @JOBNUM, " +
					"@CLAIM_ID = @CLAIMID",conn);

				sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
				sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
				sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
				sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
				sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));

				SqlDataReader masterReader = sql.ExecuteReader();
				try
				{
					return masterReader.HasRows;
				}
				catch (Exception ex)
				{
					ModComm.HandleException(ex,claimPaidDate + ", (" + roNum + ")");
				} 
				finally
				{
					masterReader.Close();
				}				
			}
			catch (Exception ex )
			{
				ModComm.HandleException(ex,claimPaidDate + ", (" + roNum + ")");
			}
			finally 
			{ 
				conn.Close(); 
			}
			return false;
		}

#endregion

#region Build Record SQL Commands


		/// <summary>
		/// Writes a new disposition row on the caller's open connection. Unlike the lookups and
		/// deletes, the insert and update helpers catch nothing, so a database error travels up to
		/// the caller's try block.
		/// </summary>
		private static void Insert_CR_Disposition(string bac,DateTime claimPaidDate,decimal espAmt, DateTime generationDate,SqlConnection conn)
		{
			SqlCommand sql = new SqlCommand(
				"EXECUTE Insert_CR_DISPOSITION " +
				"@GENERATION_DATE = @GENERATIONDATE, " +
				"@BAC_CODE = @BAC, " +
				"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
				"@ESP_REGISITRATION_AMT = @ESPREGISTRATIONAMT",conn);

			sql.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE",SqlDbType.DateTime,0,generationDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
			sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@ESPREGISTRATIONAMT",SqlDbType.Money,0,espAmt));

			// Runs on conn, which ProcessTransactionSummary has already opened; SqlCommand throws
			// if the connection is not open.
			sql.ExecuteNonQuery();
		}

		/// <summary>
		/// Inserts the RO row with its VIN. The parameters are added in a different order from the
		/// EXECUTE text, which SqlCommand accepts because it binds parameters by name.
		/// </summary>
		private static void Insert_CR_RO(string bac,DateTime claimPaidDate,string roNum,string vin,SqlConnection conn)
		{
			SqlCommand sql = new SqlCommand(
				"EXECUTE Insert_CR_RO " +
				"@BAC_CODE = @BAC, " +
				"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
				"@RO_NUM = @RONUM, " +
				"@VIN_STRING = @VIN",conn);

			sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
			sql.Parameters.Add(DbHelper.CreateParameter("@VIN",SqlDbType.VarChar,17,vin));


			sql.ExecuteNonQuery();
		}

		/// <summary>
		/// Inserts a job row with the total, labor, parts and misc amounts and the claim type,
		/// status and origin, all read from JobList[j]. The claimId passed here is the same one
		/// every child method uses for this job.
		/// </summary>
		private static void Insert_CR_RO_Job(string bac,DateTime claimPaidDate,string roNum, string jobNum,int x, int y, int r, int j, int claimId,SqlConnection conn)
		{
			SqlCommand sql = new SqlCommand(
				"EXECUTE Insert_CR_RO_Job " +
				"@BAC_CODE = @BAC, " +
				"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
				"@RO_NUM = @RONUM, " +
				"@JOB_NUM = @JOBNUM, " +
				"@TOTAL_CLAIM_AMT = @TOTALCLAIMAMT, " +
				"@LABOR_AMT = @LABORAMT, " +
				"@PARTS_AMT = @PARTSAMT, " +
				"@MISC_AMT = @MISCAMT, " +
				"@CLAIM_TYPE = @CLAIMTYPE, " +
				"@CLAIM_STATUS = @CLAIMSTATUS, " +
				"@CLAIM_ORIGIN = @CLAIMORIGIN, " +
				"@CLAIM_ID = @CLAIMID",conn);
				
			sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
			sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@TOTALCLAIMAMT",SqlDbType.Money,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].TotalAmt));
			sql.Parameters.Add(DbHelper.CreateParameter("@LABORAMT",SqlDbType.Money,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].LaborAmt));
			sql.Parameters.Add(DbHelper.CreateParameter("@PARTSAMT",SqlDbType.Money,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].PartsAmt));
			sql.Parameters.Add(DbHelper.CreateParameter("@MISCAMT",SqlDbType.Money,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].MiscAmt));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMTYPE",SqlDbType.VarChar,2,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ClaimType));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMSTATUS",SqlDbType.VarChar,2,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].StatusCode));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMORIGIN",SqlDbType.VarChar,2,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ClaimSource));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));

			sql.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Inserts one deductible row. Type and amount come from DeductibleList[d], and the auto id
		/// comes from ProcessDeductibles.
		/// </summary>
		private static void Insert_CR_RO_Deductible(string bac,DateTime claimPaidDate,string roNum,int deductibleAutoId,int x, int y, int r, int d, SqlConnection conn)
		{
			SqlCommand sql = new SqlCommand(
				"EXECUTE Insert_CR_RO_Deductible " +
				"@BAC_CODE = @BAC, " +
				"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
				"@RO_NUM = @RONUM, " +
				"@DEDUCTIBLE_AUTO_ID = @DEDUCTIBLEAUTOID, " +
				"@DEDUCTIBLE_TYPE = @DEDUCTIBLETYPE, " +
				"@DEDUCTIBLE_AMT = @DEDUCTIBLEAMT",conn);

			
				
			sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
			sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@DEDUCTIBLEAUTOID",SqlDbType.Int,0,deductibleAutoId));
			sql.Parameters.Add(DbHelper.CreateParameter("@DEDUCTIBLETYPE",SqlDbType.VarChar,50,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].DeductibleList[d].DeductibleType));
			sql.Parameters.Add(DbHelper.CreateParameter("@DEDUCTIBLEAMT",SqlDbType.Money,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].DeductibleList[d].DeductibleAmt));
		
			sql.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Inserts one tax row with its description, amount and rate. The rate goes as
		/// SqlDbType.Decimal and the amount as Money. It is called only for entries whose TaxDesc
		/// is not the total marker.
		/// </summary>
		private static void Insert_CR_RO_Job_Tax(string bac,DateTime claimPaidDate,string roNum, string jobNum,int taxAutoId,int x, int y, int r, int j, int t, int claimId, SqlConnection conn)
		{
			SqlCommand sql = new SqlCommand(
				"EXECUTE Insert_CR_RO_Job_Tax " +
				"@BAC_CODE = @BAC, " +
				"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
				"@RO_NUM = @RONUM, " +
				"@JOB_NUM = @JOBNUM, " +
				"@TAX_AUTO_ID = @TAXAUTOID, " +
				"@TAX_DESC = @TAXDESC, " +
				"@TAX_AMT = @TAXAMT, " +
				"@TAX_RATE = @TAXRATE, " +
				"@CLAIM_ID = @CLAIMID",conn);

			sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
			sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));
			sql.Parameters.Add(DbHelper.CreateParameter("@TAXAUTOID",SqlDbType.Int,0,taxAutoId));
			sql.Parameters.Add(DbHelper.CreateParameter("@TAXDESC",SqlDbType.VarChar,50,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].TaxList[t].TaxDesc));
			sql.Parameters.Add(DbHelper.CreateParameter("@TAXAMT",SqlDbType.Money,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].TaxList[t].TaxAmount));
			sql.Parameters.Add(DbHelper.CreateParameter("@TAXRATE",SqlDbType.Decimal,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].TaxList[t].TaxRate));

			sql.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Inserts one job exception row with the code and text read from ExceptionList[e]. The
		/// code is passed with size 4 and the text with size 2000.
		/// </summary>
		private static void Insert_CR_RO_Job_Exception(string bac,DateTime claimPaidDate,string roNum, string jobNum,int exceptionAutoId,int x, int y, int r, int j, int e, int claimId, SqlConnection conn)
		{
			SqlCommand sql = new SqlCommand(
				"EXECUTE Insert_CR_RO_Job_Exception " +
				"@RO_NUM = @RONUM, " +
				"@BAC_CODE = @BAC, " +
				"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
				"@JOB_NUM = @JOBNUM, " +
				"@EXCEPTION_AUTO_ID = @EXCEPTIONAUTOID, " +
				"@EXCEPTION_CODE = @EXCEPTIONCODE, " +
				"@EXCEPTION_TEXT = @EXCEPTIONTEXT, " +
				"@CLAIM_ID = @CLAIMID",conn);

			sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
			sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));
			sql.Parameters.Add(DbHelper.CreateParameter("@EXCEPTIONAUTOID",SqlDbType.Int,0,exceptionAutoId));
			sql.Parameters.Add(DbHelper.CreateParameter("@EXCEPTIONCODE",SqlDbType.VarChar,4,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ExceptionList[e].ExceptionCode));
			sql.Parameters.Add(DbHelper.CreateParameter("@EXCEPTIONTEXT",SqlDbType.VarChar,2000,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ExceptionList[e].ExceptionText));

			sql.ExecuteNonQuery();
		}

		/// <summary>
		/// Inserts one part row with the part number, return destination code, quantity and amount
		/// from PartsList[e]. Quantity goes as Decimal and amount as Money.
		/// </summary>
		private static void Insert_CR_RO_Job_Part(string bac,DateTime claimPaidDate,string roNum, string jobNum,int partAutoId,int x, int y, int r, int j, int e, int claimId, SqlConnection conn)
		{
			SqlCommand sql = new SqlCommand(
				"EXECUTE Insert_CR_RO_Job_Part " +
				"@RO_NUM = @RONUM, " +
				"@BAC_CODE = @BAC, " +
				"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
				"@JOB_NUM = @JOBNUM, " +
				"@PART_AUTO_ID = @PARTAUTOID, " +
				"@PART_NUM = @PARTNUM, " +
				"@RETURN_DESTINATION_CODE = @RETURNDESTINATIONCODE, " +
				"@ITEM_QTY = @QTY, " +
				"@PART_AMT = @PARTAMT, " +
				"@CLAIM_ID = @CLAIMID",conn);

			sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
			sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));
			sql.Parameters.Add(DbHelper.CreateParameter("@PARTAUTOID",SqlDbType.Int,0,partAutoId));
			sql.Parameters.Add(DbHelper.CreateParameter("@PARTNUM",SqlDbType.VarChar,24,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].PartsList[e].PartNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@RETURNDESTINATIONCODE",SqlDbType.VarChar,10,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].PartsList[e].ReturnDestinationCode));
			sql.Parameters.Add(DbHelper.CreateParameter("@QTY",SqlDbType.Decimal,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].PartsList[e].Qty));
			sql.Parameters.Add(DbHelper.CreateParameter("@PARTAMT",SqlDbType.Money,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].PartsList[e].PartAmt));

			sql.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Inserts one labor row with the labor op, hours (Decimal) and amount (Money) from
		/// LaborList[e].
		/// </summary>
		private static void Insert_CR_RO_Job_Labor(string bac,DateTime claimPaidDate,string roNum, string jobNum,int laborAutoId,int x, int y, int r, int j, int e, int claimId, SqlConnection conn)
		{
			SqlCommand sql = new SqlCommand(
				"EXECUTE Insert_CR_RO_Job_Labor " +
				"@RO_NUM = @RONUM, " +
				"@BAC_CODE = @BAC, " +
				"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
				"@JOB_NUM = @JOBNUM, " +
				"@LABOR_AUTO_ID = @LABORAUTOID, " +
				"@LABOR_OP = @LABOROP, " +
				"@LABOR_HOURS = @LABORHOURS, " +
				"@LABOR_AMT = @LABORAMT, " +
				"@CLAIM_ID = @CLAIMID",conn);

			sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
			sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));
			sql.Parameters.Add(DbHelper.CreateParameter("@LABORAUTOID",SqlDbType.Int,0,laborAutoId));
			sql.Parameters.Add(DbHelper.CreateParameter("@LABOROP",SqlDbType.VarChar,11,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].LaborList[e].LaborOp));
			sql.Parameters.Add(DbHelper.CreateParameter("@LABORHOURS",SqlDbType.Decimal,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].LaborList[e].LaborHours));
			sql.Parameters.Add(DbHelper.CreateParameter("@LABORAMT",SqlDbType.Money,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].LaborList[e].LaborAmt));

			sql.ExecuteNonQuery();
		}

		private static void Insert_CR_RO_Job_Misc(string bac,DateTime claimPaidDate,string roNum, string jobNum,int miscAutoId,int x, int y, int r, int j, int e, int claimId, SqlConnection conn)
		{
			SqlCommand sql = new SqlCommand(
				"EXECUTE Insert_CR_RO_Job_MiscExpense " +
				"@RO_NUM = @RONUM, " +
				"@BAC_CODE = @BAC, " +
				"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
				"@JOB_NUM = @JOBNUM, " +
				"@MISC_EXPENSE_AUTO_ID = @MISCEXPENSEAUTOID, " +
				"@EXPENSE_CODE = @EXPENSECODE, " +
				"@EXPENSE_AMT = @EXPENSEAMT, " +
				"@CLAIM_ID = @CLAIMID",conn);
										
			sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
			sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));
			sql.Parameters.Add(DbHelper.CreateParameter("@MISCEXPENSEAUTOID",SqlDbType.Int,0,miscAutoId));
			sql.Parameters.Add(DbHelper.CreateParameter("@EXPENSECODE",SqlDbType.VarChar,6,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].miscList[e].ExpenseCode));
			sql.Parameters.Add(DbHelper.CreateParameter("@EXPENSEAMT",SqlDbType.Money,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].miscList[e].ExpenseAmt));
			
			sql.ExecuteNonQuery();
		}

#endregion

#region Update Records SQL Commands

		/// <summary>
		/// Sends the generation date and ESP registration amount for the disposition keyed by BAC
		/// and claim-paid date. It takes the same parameters as Insert_CR_Disposition and likewise
		/// runs on the caller's connection without catching.
		/// </summary>
		private static void Update_CR_Disposition(string bac,DateTime claimPaidDate,decimal espAmt,DateTime generationDate,SqlConnection conn)
		{
			SqlCommand sql = new SqlCommand(
				"EXECUTE Update_CR_DISPOSITION " +
				"@GENERATION_DATE = @GENERATIONDATE, " +
				"@BAC_CODE = @BAC, " +
				"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
				"@ESP_REGISITRATION_AMT = @ESPREGISTRATIONAMT",conn);

			sql.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE",SqlDbType.DateTime,0,generationDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
			sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@ESPREGISTRATIONAMT",SqlDbType.Money,0,espAmt));

			sql.ExecuteNonQuery();
		}

		/// <summary>
		/// Sends the same fields as Insert_CR_RO_Job for an existing job. The key includes claimId,
		/// so it addresses the row JobExists found for this position.
		/// </summary>
		private static void Update_CR_RO_Job(string bac,DateTime claimPaidDate,string roNum, string jobNum,int x, int y, int r, int j, int claimId,SqlConnection conn)
		{
			SqlCommand sql = new SqlCommand(
				"EXECUTE Update_CR_RO_Job " +
				"@BAC_CODE = @BAC, " +
				"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
				"@RO_NUM = @RONUM, " +
				"@JOB_NUM = @JOBNUM, " +
				"@TOTAL_CLAIM_AMT = @TOTALCLAIMAMT, " +
				"@LABOR_AMT = @LABORAMT, " +
				"@PARTS_AMT = @PARTSAMT, " +
				"@MISC_AMT = @MISCAMT, " +
				"@CLAIM_TYPE = @CLAIMTYPE, " +
				"@CLAIM_STATUS = @CLAIMSTATUS, " +
				"@CLAIM_ORIGIN = @CLAIMORIGIN, " +
				"@CLAIM_ID = @CLAIMID",conn);
				
			sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
			sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@TOTALCLAIMAMT",SqlDbType.Money,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].TotalAmt));
			sql.Parameters.Add(DbHelper.CreateParameter("@LABORAMT",SqlDbType.Money,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].LaborAmt));
			sql.Parameters.Add(DbHelper.CreateParameter("@PARTSAMT",SqlDbType.Money,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].PartsAmt));
			sql.Parameters.Add(DbHelper.CreateParameter("@MISCAMT",SqlDbType.Money,0,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].MiscAmt));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMTYPE",SqlDbType.VarChar,2,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ClaimType));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMSTATUS",SqlDbType.VarChar,2,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].StatusCode));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMORIGIN",SqlDbType.VarChar,2,_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ClaimSource));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));				

			sql.ExecuteNonQuery();
		}
		

		/// <summary>
		/// Sends one amount as the job's tax total, keyed like the job itself. Process_Taxes calls
		/// it for each total entry instead of inserting a tax row.
		/// </summary>
		private static void Update_CR_RO_Job_TaxTotal(string bac,DateTime claimPaidDate,string roNum, string jobNum, decimal taxAmout,int claimId,SqlConnection conn)
		{
			SqlCommand sql = new SqlCommand(
				"EXECUTE Update_CR_RO_Job_TaxTotal " +
				"@BAC_CODE = @BAC, " +
				"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
				"@RO_NUM = @RONUM, " +
				"@JOB_NUM = @JOBNUM, " +
				"@TAX_AMT = @TAXAMT, " +
				"@CLAIM_ID = @CLAIMID",conn);

			sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
			sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
			sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
			sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));
			sql.Parameters.Add(DbHelper.CreateParameter("@TAXAMT",SqlDbType.Money,0,taxAmout));
							
			sql.ExecuteNonQuery();
		}
		
#endregion

#region Clear Records for Upsert SQL

		/// <summary>
		/// Requests deletion of the deductible rows for the RO key before ProcessDeductibles
		/// re-inserts them. The delete helpers open their own connection and pass errors to
		/// HandleException without rethrowing, so a failed delete does not stop the inserts that
		/// follow.
		/// </summary>
		private static void Delete_CR_RO_Deductibles(string bac,DateTime claimPaidDate, string roNum)
		{
			SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				conn.Open();
				SqlCommand sql = new SqlCommand(
					"EXECUTE Delete_CR_RO_Deductibles " +
					"@BAC_CODE = @BAC, " +
					"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
					"@RO_NUM = @RONUM",conn);
			
				sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
				sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
				sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));

				// The affected-row count is ignored, so deleting nothing is not treated as an
				// error.
				sql.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, claimPaidDate + ", (" + roNum + ")");
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Requests deletion of the RO's jobs through Delete_CR_RO_JOBS. It is keyed only by BAC,
		/// claim-paid date and RO number, so no job number or claimId narrows it.
		/// </summary>
		private static void Delete_CR_RO_Jobs(string bac,DateTime claimPaidDate, string roNum)
		{
			SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				conn.Open();
				SqlCommand sql = new SqlCommand(
					"EXECUTE Delete_CR_RO_JOBS " +
					"@BAC_CODE = @BAC, " +
					"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
					"@RO_NUM = @RONUM",conn);
			
				sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
				sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
				sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));

				sql.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, claimPaidDate + ", (" + roNum + ")");
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Requests deletion of one job's taxes, keyed down to job number and claimId. It runs
		/// before any tax insert or tax total update for that job.
		/// </summary>
		private static void Delete_CR_RO_Job_Taxes(string bac,DateTime claimPaidDate,string roNum,string jobNum,int claimId)
		{
			SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				conn.Open();
				SqlCommand sql = new SqlCommand(
					"EXECUTE Delete_CR_RO_Job_Taxes " +
					"@BAC_CODE = @BAC, " +
					"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
					"@RO_NUM = @RONUM, " +
					"@JOB_NUM = @JOBNUM, " +
					"@CLAIM_ID = @CLAIMID",conn);

				sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
				sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
				sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
				sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
				sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));

				sql.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, claimPaidDate + ", (" + roNum + ")");
			}
			finally
			{
				conn.Close();
			}
		}


		/// <summary>
		/// Requests deletion of one job's exceptions under the same five-part key, before
		/// Process_Exceptions inserts the current list.
		/// </summary>
		private static void Delete_CR_RO_Job_Exceptions(string bac,DateTime claimPaidDate,string roNum,string jobNum,int claimId)
		{
			SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				conn.Open();
				SqlCommand sql = new SqlCommand(
					"EXECUTE Delete_CR_RO_Job_Exceptions " +
					"@BAC_CODE = @BAC, " +
					"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
					"@RO_NUM = @RONUM, " +
					"@JOB_NUM = @JOBNUM, " +
					"@CLAIM_ID = @CLAIMID",conn);

				sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
				sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
				sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
				sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
				sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));
		
				sql.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, claimPaidDate + ", (" + roNum + ")");
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Requests deletion of one job's parts under the same five-part key, before Process_Parts
		/// inserts the current list.
		/// </summary>
		private static void Delete_CR_RO_Job_Parts(string bac,DateTime claimPaidDate,string roNum,string jobNum,int claimId)
		{
			SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				conn.Open();
				SqlCommand sql = new SqlCommand(
					"EXECUTE Delete_CR_RO_Job_Parts " +
					"@BAC_CODE = @BAC, " +
					"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
					"@RO_NUM = @RONUM, " +
					"@JOB_NUM = @JOBNUM, " +
					"@CLAIM_ID = @CLAIMID",conn);

				sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
				sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
				sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
				sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
				sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));

				sql.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, claimPaidDate + ", (" + roNum + ")");
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Requests deletion of one job's labor lines under the same five-part key, before
		/// Process_Labor inserts the current list.
		/// </summary>
		private static void Delete_CR_RO_Job_Labor(string bac,DateTime claimPaidDate,string roNum,string jobNum,int claimId)
		{
			SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				conn.Open();
				SqlCommand sql = new SqlCommand(
					"EXECUTE Delete_CR_RO_Job_Labor " +
					"@BAC_CODE = @BAC, " +
					"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
					"@RO_NUM = @RONUM, " +
					"@JOB_NUM = @JOBNUM, " +
					"@CLAIM_ID = @CLAIMID",conn);

				sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
				sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
				sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
				sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
				sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));
	
				sql.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, claimPaidDate + ", (" + roNum + ")");
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Requests deletion of one job's misc expenses through Delete_CR_RO_Job_MiscExpenses,
		/// before Process_MiscExpenses inserts the current list.
		/// </summary>
		private static void Delete_CR_RO_Job_Misc(string bac,DateTime claimPaidDate,string roNum,string jobNum,int claimId)
		{
			SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				conn.Open();
				SqlCommand sql = new SqlCommand(
					"EXECUTE Delete_CR_RO_Job_MiscExpenses " +
					"@BAC_CODE = @BAC, " +
					"@DATE_CLAIM_PAID = @DATECLAIMPAID, " +
					"@RO_NUM = @RONUM, " +
					"@JOB_NUM = @JOBNUM, " +
					"@CLAIM_ID = @CLAIMID",conn);

				sql.Parameters.Add(DbHelper.CreateParameter("@BAC",SqlDbType.VarChar,15,bac));
				sql.Parameters.Add(DbHelper.CreateParameter("@DATECLAIMPAID",SqlDbType.DateTime,0,claimPaidDate));
				sql.Parameters.Add(DbHelper.CreateParameter("@RONUM",SqlDbType.VarChar,10,roNum));
				sql.Parameters.Add(DbHelper.CreateParameter("@JOBNUM",SqlDbType.VarChar,2,jobNum));
				sql.Parameters.Add(DbHelper.CreateParameter("@CLAIMID",SqlDbType.Int,2,claimId));

				sql.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, claimPaidDate + ", (" + roNum + ")");
			}
			finally
			{
				// Closing in finally releases the connection whether the delete succeeded or its
				// error was handled.
				conn.Close();
			}
		}

#endregion

	}
}
