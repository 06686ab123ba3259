/*
 * Stores a claim-status summary in the database by walking its nested advisory, disposition,
 * repair order, job and exception arrays and writing one level of rows at a time.
 * ProcessTransSummary keeps the summary in a static field. ProcessTransactionSummary, ProcessJobs
 * and ProcessExceptions then pass array indexes down the tree instead of objects, and the insert
 * and update helpers read their values back through those indexes. At each level an existence
 * query picks between insert and update, so a row already present is updated, or for the
 * claim-status header left alone, instead of being inserted twice. Each repair order gets its own
 * connection for its writes, while every existence query opens a separate connection. Writing a
 * job also pushes its status code onto the matching repair line through Update_Job.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace GarbeTro
{
    internal class modStatus
    {
        #region Module Variables

        /// <summary>
        /// Summary being written by the current ProcessTransSummary call. The processing and write
        /// helpers receive only indexes into its arrays and read every value through this field, so
        /// it must be assigned before any of them runs. It is replaced, not cleared, by the next
        /// call.
        /// </summary>
        private static clsReadStatus _summary;

        #endregion
        #region Methods - Main Processing

        /// <summary>
        /// Entry point. A null ServiceAdvisory array shows a dialog and writes nothing. An empty
        /// array writes nothing and shows nothing, because the loop below runs zero times.
        /// </summary>
        internal static void ProcessTransSummary(clsReadStatus summary)
        {
            if (summary.ServiceAdvisory != null)
            {
                // The field is assigned only on this branch, so on the null path it keeps the
                // summary from the previous call.
                _summary = summary;
                for (int x = 0; x <= _summary.ServiceAdvisory.Length - 1; x++)
                {
                    // An advisory is skipped without any message when Select_Bac returns no rows
                    // for its BAC. A failed lookup also returns false, so a database error here
                    // skips that advisory as well.
                    if (BACExists(_summary.ServiceAdvisory[x].BAC.ToString()))
                    {
                        ProcessTransactionSummary(x);
                    }
                }
            }
            else
            {
                FormManager.ShowMessageDialog("No Status Returned", true, false, "The transaction completed successfully however there are no claim status available at this time.", null);
            }
        }

        /// <summary>
        /// Writes all repair orders of advisory x. Null Dispositions or RepairOrder arrays are
        /// skipped. The advisory's GenerationDate and BAC, together with each RONum, form the key
        /// passed to every lower level.
        /// </summary>
        private static void ProcessTransactionSummary(int x)
        {
            if (_summary.ServiceAdvisory[x].Dispositions != null)
            {
                DateTime generationDate = _summary.ServiceAdvisory[x].GenerationDate;
                string BAC = _summary.ServiceAdvisory[x].BAC;
                for (int y = 0; y <= _summary.ServiceAdvisory[x].Dispositions.Length - 1; y++)
                {
                    if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder != null)
                    {
                        for (int r = 0; r <= _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder.Length - 1; r++)
                        {
                            string RONum = _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].RONum;

                            // A new connection is opened for each repair order and used for all of
                            // its inserts and updates. The existence checks called below still
                            // open their own connections.
                            using (var conn = new SqlConnection(OWSConfigManager.ConnectionString))
                            {
                                // The try covers one repair order. An error in any of its writes,
                                // including the job and exception writes inside ProcessJobs, stops
                                // the rest of that repair order's jobs and is reported with the
                                // generation date and RONum. The loop then continues with the next
                                // repair order on a fresh connection.
                                try
                                {
                                    conn.Open();

                                    // Both branches end in ProcessJobs; the only difference is
                                    // that a missing header row is inserted first.
                                    // ClaimStatusExists returns false both when no row exists and
                                    // when its query fails, so a failed check leads to an insert
                                    // attempt.
                                    if (ClaimStatusExists(generationDate, RONum, BAC))
                                    {
                                        ProcessJobs(generationDate, RONum, BAC, x, y, r, conn);
                                    }
                                    else
                                    {
                                        Insert_Claim_Status(generationDate, RONum, BAC, conn);
                                        ProcessJobs(generationDate, RONum, BAC, x, y, r, conn);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Common.ModComm.HandleException(ex, generationDate + ", (" + RONum + ")");
                                }
                                finally
                                {
                                    conn.Close();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes every job of repair order r, updating the jobs JobExists finds and inserting the
        /// others. In both cases ProcessExceptions runs right after the job write, so a job's
        /// exception rows are always written after its job row. A null JobList writes no jobs.
        /// </summary>
        private static void ProcessJobs(DateTime generationDate, string RONum, string BAC, int x, int y, int r, SqlConnection conn)
        {
            if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList != null)
            {
                for (int j = 0; j <= _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList.Length - 1; j++)
                {
                    string JobNum = _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].JobNum;

                    // JobExists opens its own connection and treats a failure as not found, so a
                    // database error there leads to an insert attempt on conn.
                    if (JobExists(generationDate, RONum, BAC, JobNum))
                    {
                        Update_Claim_Status_Job(generationDate, RONum, BAC, JobNum, x, y, r, j, conn);
                        ProcessExceptions(generationDate, RONum, BAC, JobNum, x, y, r, j, conn);
                    }
                    else
                    {
                        Insert_Claim_Status_Job(generationDate, RONum, BAC, JobNum, x, y, r, j, conn);
                        ProcessExceptions(generationDate, RONum, BAC, JobNum, x, y, r, j, conn);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the exception rows of job j. The exception data carries no number of its own, so
        /// each row is keyed by its position in ExceptionList.
        /// </summary>
        private static void ProcessExceptions(DateTime GenerationDate, string RONum, string BAC, string JobNum, int x, int y, int r, int j, SqlConnection conn)
        {
            if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ExceptionList != null)
            {
                for (int e = 0; e <= _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ExceptionList.Length - 1; e++)
                {
                    // The ID is the 1-based position in ExceptionList: the third entry (e = 2) is
                    // stored as ID 3. Because matching is by position, sending the same list in
                    // the same order updates the same rows.
                    int ExceptionID = e + 1;

                    if (Exception_Exists(GenerationDate, RONum, BAC, JobNum, ExceptionID))
                    {
                        Update_Claim_Status_Job_Exception(GenerationDate, RONum, BAC, JobNum, ExceptionID, x, y, r, j, e, conn);
                    }
                    else
                    {
                        Insert_Claim_Status_Job_Exception(GenerationDate, RONum, BAC, JobNum, ExceptionID, x, y, r, j, e, conn);
                    }
                }
            }
        }
        #endregion
        #region Methods - Maintenance

        /// <summary>
        /// This updates the repair line status only when a repair opened in the past year matches
        /// the repair order and job numbers. When no repair matches, nothing is written.
        /// </summary>
        private static void Update_Job(DateTime GenerationDate, string RONum, string BAC, string JobNum, string StatusCode, SqlConnection conn)
        {
            // Both start at DateTime.MinValue. When Repair_Exists finds a line whose StatusDate is
            // null, StatusDate stays at MinValue, so the comparison below is true for any real
            // generation date and the status is written.
            DateTime OpenDate = new DateTime();
            DateTime StatusDate = new DateTime();
            if (Repair_Exists(GenerationDate, RONum, BAC, JobNum, ref OpenDate, ref StatusDate))
            {
                // The line is also written only when the generation date is strictly later than
                // the stored status date. An older or same-dated summary therefore leaves a newer
                // status in place: a stored status at 10:00 and a generation time of 09:00 on the
                // same day write nothing.
                if (GenerationDate > StatusDate)
                {
                    // GenerationDate becomes the new status date. OpenDate from the lookup
                    // identifies the line together with the repair order, BAC and job number.
                    Update_Status_Date(RONum, OpenDate, BAC, JobNum, GenerationDate, StatusCode, conn);
                }
            }
        }
        #endregion
        #region Methods - Data Exists
        

        /// <summary>
        /// Returns true when Select_Bac returns at least one row for the code. Any error is passed
        /// to HandleException and leaves the result false.
        /// </summary>
        private static bool BACExists(string BAC)
        {
            bool recordExists = false;
            using (var con = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    con.Open();

                    using (var command = new SqlCommand("EXECUTE Select_Bac @BAC_CODE = @BAC", con))
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                        using (var reader = command.ExecuteReader())
                        {
                            try
                            {
                                // HasRows is read without calling Read, so only whether the
                                // procedure returned a row matters, not what the row holds.
                                recordExists = reader.HasRows;
                            }
                            catch (Exception ex) { Common.ModComm.HandleException(ex, "BAC Codes"); }
                        }
                    }
                }
                catch (Exception ex) { Common.ModComm.HandleException(ex, "BAC Codes"); }
                finally { con.Close(); }
            }
            return recordExists;
        }

        /// <summary>
        /// Returns true when a claim-status header row exists for this generation date, repair
        /// order and BAC. It opens its own connection instead of using the caller's, and errors are
        /// handled here and read as false.
        /// </summary>
        private static bool ClaimStatusExists(DateTime GenerationDate, string RONum, string BAC)
        {
            bool recordExists = false;
            using (var con = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    con.Open();

                    using (var command = new SqlCommand("EXECUTE Select_ClaimStatus @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC", con))
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                        command.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 25, GenerationDate));
                        command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RONum));
                        using (var reader = command.ExecuteReader())
                        {
                            try
                            {
                                recordExists = reader.HasRows;
                            }
                            catch (Exception ex) { Common.ModComm.HandleException(ex, GenerationDate + ", (" + RONum + ")"); }
                        }
                    }
                }
                catch (Exception ex) { Common.ModComm.HandleException(ex, GenerationDate + ", (" + RONum + ")"); }
                finally { con.Close(); }
            }
            return recordExists;
        }

        /// <summary>
        /// Follows the same pattern as ClaimStatusExists, with the job number added to the key.
        /// </summary>
        private static bool JobExists(DateTime GenerationDate, string RONum, string BAC, string JobNum)
        {
            bool recordExists = false;
            using (var con = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    con.Open();

                    using (var command = new SqlCommand("EXECUTE Select_ClaimStatus_Jobs @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM", con))
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                        command.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 0, GenerationDate));
                        command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RONum));
                        command.Parameters.Add(DbHelper.CreateParameter("@JOBNUM", SqlDbType.VarChar, 2, JobNum));
                        using (var reader = command.ExecuteReader())
                        {
                            try
                            {
                                recordExists = reader.HasRows;
                            }
                            catch (Exception ex) { Common.ModComm.HandleException(ex, GenerationDate + ", (" + RONum + ")"); }
                        }
                    }
                }
                catch (Exception ex) { Common.ModComm.HandleException(ex, GenerationDate + ", (" + RONum + ")"); }
                finally { con.Close(); }
            }
            return recordExists;
        }

        /// <summary>
        /// Follows the same pattern again, keyed down to the 1-based exception ID that
        /// ProcessExceptions computes.
        /// </summary>
        private static bool Exception_Exists(DateTime GenerationDate, string RONum, string BAC, string JobNum, int ExceptionID)
        {
            bool recordExists = false;
            using (var con = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    con.Open();

                    using (var command = new SqlCommand("EXECUTE Select_ClaimStatus_Job_Exception @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM, @EXCEPTION_AUTO_ID = @EXCEPTIONAUTOID", con))
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                        command.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 0, GenerationDate));
                        command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RONum));
                        command.Parameters.Add(DbHelper.CreateParameter("@JOBNUM", SqlDbType.VarChar, 2, JobNum));
                        command.Parameters.Add(DbHelper.CreateParameter("@EXCEPTIONAUTOID", SqlDbType.Int, 0, ExceptionID));
                        using (var reader = command.ExecuteReader())
                        {
                            try
                            {
                                recordExists = reader.HasRows;
                            }
                            catch (Exception ex) { Common.ModComm.HandleException(ex, GenerationDate + ", (" + RONum + ")"); }
                        }
                    }
                }
                catch (Exception ex) { Common.ModComm.HandleException(ex, GenerationDate + ", (" + RONum + ")"); }
                finally { con.Close(); }
            }
            return recordExists;
        }

        /// <summary>
        /// Looks up the repair line by repair order, BAC and job number among lines dated within
        /// the 365 days up to GenerationDate. It returns OpenDate and, when present, StatusDate
        /// through the ref parameters. When no row is found the ref values are left unchanged and
        /// the result is false.
        /// </summary>
        private static bool Repair_Exists(DateTime GenerationDate, string RONum, string BAC, string JobNum, ref DateTime OpenDate, ref DateTime StatusDate)
        {
            bool recordExists = false;
            using (var con = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    con.Open();

                    using (var command = new SqlCommand("EXECUTE Select_Job_From_Status @RO_NUM = @RONUM, @START_DATE = @STARTDATE, @END_DATE = @ENDDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", con))
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                        // The window is a fixed 365 days, not a calendar year, so when a leap day
                        // falls inside it the window starts one calendar day later than the same
                        // date in the year before.
                        command.Parameters.Add(DbHelper.CreateParameter("@STARTDATE", SqlDbType.DateTime, 0, GenerationDate.AddDays(-365)));
                        command.Parameters.Add(DbHelper.CreateParameter("@ENDDATE", SqlDbType.DateTime, 0, GenerationDate));
                        command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RONum));
                        command.Parameters.Add(DbHelper.CreateParameter("@JOBNUM", SqlDbType.VarChar, 2, JobNum));
                        using (var reader = command.ExecuteReader())
                        {
                            try
                            {
                                if (reader.HasRows)
                                {
                                    // Only the first row is read. If the procedure returns several
                                    // matching lines, the dates of the first one are used and the
                                    // rest are ignored.
                                    reader.Read();
                                    int OpenDatePos = reader.GetOrdinal("OpenDate");
                                    int StatusDatePos = reader.GetOrdinal("StatusDate");

                                    recordExists = true;
                                    OpenDate = reader.GetDateTime(OpenDatePos);
                                    // A null StatusDate is not read, because GetDateTime throws on
                                    // DBNull. StatusDate then keeps the caller's value, which
                                    // Update_Job sets to DateTime.MinValue.
                                    if (reader["StatusDate"] != DBNull.Value)
                                    {
                                        StatusDate = reader.GetDateTime(StatusDatePos);
                                    }
                                }
                            }
                            catch (Exception ex) { Common.ModComm.HandleException(ex, GenerationDate + ", (" + RONum + ")"); }
                        }
                    }
                }
                catch (Exception ex) { Common.ModComm.HandleException(ex, GenerationDate + ", (" + RONum + ")"); }
                finally { con.Close(); }
            }
            return recordExists;
        }
        #endregion
        #region Methods - Database Updates

        /// <summary>
        /// Inserts the claim-status header row on the caller's open connection. It does not catch
        /// errors, so a failure reaches the catch in ProcessTransactionSummary.
        /// </summary>
        private static void Insert_Claim_Status(DateTime GenerationDate, string RONum, string BAC, SqlConnection conn)
        {
            using (var sproc = new SqlCommand("EXECUTE Insert_ClaimStatus @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC", conn))
            {
                sproc.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 0, GenerationDate));
                sproc.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RONum));
                sproc.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                sproc.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts the job row from JobList[j] with its approved amount, status, claim source and
        /// dates, then updates the matching repair line. Errors are not caught here and propagate
        /// to ProcessTransactionSummary, skipping that repair order's remaining jobs.
        /// </summary>
        private static void Insert_Claim_Status_Job(DateTime GenerationDate, string RONum, string BAC, string JobNum, int x, int y, int r, int j, SqlConnection conn)
        {
            using (var sproc = new SqlCommand("EXECUTE Insert_ClaimStatus_Job @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM, @APPROVED_AMT = @APPROVEDAMOUNT, @STATUS_DESC = @STATUSDESC, @STATUS_CODE = @STATUSCODE, @CLAIM_SOURCE = @CLAIMSOURCE, @SCHEDULED_DELETE_DATE = @SCHEDULEDDELETEDATE, @CLAIM_PROCESSING_PERIOD = @CLAIMPROCESSINGPERIOD", conn))
            {
                sproc.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 0, GenerationDate));
                sproc.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RONum));
                sproc.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                sproc.Parameters.Add(DbHelper.CreateParameter("@JOBNUM", SqlDbType.VarChar, 2, JobNum));
                sproc.Parameters.Add(DbHelper.CreateParameter("@APPROVEDAMOUNT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ApprovedAmt));
                sproc.Parameters.Add(DbHelper.CreateParameter("@STATUSDESC", SqlDbType.VarChar, 64, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].StatusDesc));
                sproc.Parameters.Add(DbHelper.CreateParameter("@STATUSCODE", SqlDbType.VarChar, 3, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].StatusCode));
                sproc.Parameters.Add(DbHelper.CreateParameter("@CLAIMSOURCE", SqlDbType.VarChar, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ClaimSource));
                sproc.Parameters.Add(DbHelper.CreateParameter("@SCHEDULEDDELETEDATE", SqlDbType.DateTime, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ScheduledDeleteDate));
                sproc.Parameters.Add(DbHelper.CreateParameter("@CLAIMPROCESSINGPERIOD", SqlDbType.DateTime, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ClaimProcessingPeriod));
                sproc.ExecuteNonQuery();
            }

            // Claim-status rows keep the repair order number as received. The submission pads it
            // with leading zeros to six characters (RepairOrder.CreateHeader), so the repair
            // lookup strips them to match the number as stored: "004321" is looked up as "4321",
            // "100101" as "100101".
            string strRONum = RONum.TrimStart('0');

            // The repair line receives this job's StatusCode, which Update_Status_Date maps to a
            // line status. The job number also loses its leading zeros, so "07" is looked up as
            // "7".
            Update_Job(GenerationDate, strRONum, BAC, JobNum.TrimStart('0'), _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].StatusCode, conn);
        }

        /// <summary>
        /// Inserts exception e of job j with its code and text under the given ExceptionID. It uses
        /// the caller's connection and lets errors propagate to ProcessTransactionSummary.
        /// </summary>
        private static void Insert_Claim_Status_Job_Exception(DateTime GenerationDate, string RONum, string BAC, string JobNum, int ExceptionID, int x, int y, int r, int j, int e, SqlConnection conn)
        {
            using (var sproc = new SqlCommand("EXECUTE Insert_ClaimStatus_Job_Exception @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM, @EXCEPTION_AUTO_ID = @EXCEPTIONAUTOID, @EXCEPTION_CODE = @EXCEPTIONCODE, @EXCEPTION_TEXT = @EXCEPTIONTEXT", conn))
            {
                sproc.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 0, GenerationDate));
                sproc.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RONum));
                sproc.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                sproc.Parameters.Add(DbHelper.CreateParameter("@JOBNUM", SqlDbType.VarChar, 2, JobNum));
                sproc.Parameters.Add(DbHelper.CreateParameter("@EXCEPTIONAUTOID", SqlDbType.Int, 0, ExceptionID));
                sproc.Parameters.Add(DbHelper.CreateParameter("@EXCEPTIONCODE", SqlDbType.VarChar, 4, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ExceptionList[e].ExceptionCode));
                sproc.Parameters.Add(DbHelper.CreateParameter("@EXCEPTIONTEXT", SqlDbType.VarChar, 2000, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ExceptionList[e].ExceptionText));
                sproc.ExecuteNonQuery();
            }
        }
        
        /// <summary>
        /// Updates an existing job row with the same fields as Insert_Claim_Status_Job, then calls
        /// Update_Job the same way. A status change on a job that is already stored therefore still
        /// reaches the repair line.
        /// </summary>
        private static void Update_Claim_Status_Job(DateTime GenerationDate, string RONum, string BAC, string JobNum, int x, int y, int r, int j, SqlConnection conn)
        {
            using (var sproc = new SqlCommand("EXECUTE Update_ClaimStatus_Job @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM, @APPROVED_AMT = @APPROVEDAMOUNT, @STATUS_DESC = @STATUSDESC, @STATUS_CODE = @STATUSCODE, @CLAIM_SOURCE = @CLAIMSOURCE, @SCHEDULED_DELETE_DATE = @SCHEDULEDDELETEDATE, @CLAIM_PROCESSING_PERIOD = @CLAIMPROCESSINGPERIOD", conn))
            {
                sproc.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 0, GenerationDate));
                sproc.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RONum));
                sproc.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                sproc.Parameters.Add(DbHelper.CreateParameter("@JOBNUM", SqlDbType.VarChar, 2, JobNum));
                sproc.Parameters.Add(DbHelper.CreateParameter("@APPROVEDAMOUNT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ApprovedAmt));
                sproc.Parameters.Add(DbHelper.CreateParameter("@STATUSDESC", SqlDbType.VarChar, 64, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].StatusDesc));
                sproc.Parameters.Add(DbHelper.CreateParameter("@STATUSCODE", SqlDbType.VarChar, 3, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].StatusCode));
                sproc.Parameters.Add(DbHelper.CreateParameter("@CLAIMSOURCE", SqlDbType.VarChar, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ClaimSource));
                sproc.Parameters.Add(DbHelper.CreateParameter("@SCHEDULEDDELETEDATE", SqlDbType.DateTime, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ScheduledDeleteDate));
                sproc.Parameters.Add(DbHelper.CreateParameter("@CLAIMPROCESSINGPERIOD", SqlDbType.DateTime, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ClaimProcessingPeriod));
                sproc.ExecuteNonQuery();
            }

            string strRONum = RONum.TrimStart('0');

            // This follows the insert path: the repair order and the job number lose their leading
            // zeros before the repair line is looked up.
            Update_Job(GenerationDate, strRONum, BAC, JobNum.TrimStart('0'), _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].StatusCode, conn);
        }

        /// <summary>
        /// Writes the line status and status date on the repair line identified by repair order,
        /// open date, BAC and job number. The StatusDate argument is the advisory's generation date
        /// as passed by Update_Job.
        /// </summary>
        private static void Update_Status_Date(string RONum, DateTime OpenDate, string BAC, string JobNum, DateTime StatusDate, string StatusCode, SqlConnection conn)
        {
            using (var sproc = new SqlCommand("EXECUTE Update_Status_Date @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @STATUS_DATE = @STATUSDATE, @LINE_STATUS = @LineStatus", conn))
            {
                sproc.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                sproc.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RONum));
                sproc.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                sproc.Parameters.Add(DbHelper.CreateParameter("@JOBNUM", SqlDbType.VarChar, 2, JobNum));
                sproc.Parameters.Add(DbHelper.CreateParameter("@STATUSDATE", SqlDbType.DateTime, 0, StatusDate));
                
                // This maps the service's job status code to the one-letter line status. A code
                // that matches no case gives an empty line status, as
                // CacheManager.GetJobStatusByStatusCode does. The code "E" is compared literally
                // and is not one of the two-digit codes.
                switch (StatusCode)
                {
                    case "01":
                    case "09":
                        sproc.Parameters.Add(DbHelper.CreateParameter("@LineStatus", SqlDbType.VarChar, 1, "P"));
                        break;
                    case "02":
                    case "11":
                        sproc.Parameters.Add(DbHelper.CreateParameter("@LineStatus", SqlDbType.VarChar, 1, "E"));
                        break;
                    case "03":
                    case "05":
                    case "06":
                    case "07":
                    case "10":
                        sproc.Parameters.Add(DbHelper.CreateParameter("@LineStatus", SqlDbType.VarChar, 1, "N"));
                        break;
                    case "04":
                        sproc.Parameters.Add(DbHelper.CreateParameter("@LineStatus", SqlDbType.VarChar, 1, "K"));
                        break;
                    case "E":
                        sproc.Parameters.Add(DbHelper.CreateParameter("@LineStatus", SqlDbType.VarChar, 1, "U"));
                        break;
                    default:
                        // The default also covers a null StatusCode and codes that differ only in
                        // padding: "1" does not match "01", so it gives an empty line status.
                        sproc.Parameters.Add(DbHelper.CreateParameter("@LineStatus", SqlDbType.VarChar, 1, string.Empty));
                        break;
                }
                sproc.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes all exception rows of one job. It opens its own connection and reports any error
        /// through HandleException instead of throwing.
        /// </summary>
        private static void Delete_Claim_Status_Job_Exceptions(DateTime GenerationDate, string RONum, string BAC, string JobNum)
        {
            using (var conn = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();

                    using (var sproc = new SqlCommand("EXECUTE Delete_ClaimStatus_Jobs_Exceptions @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM", conn))
                    {
                        sproc.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 0, GenerationDate));
                        sproc.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RONum));
                        sproc.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                        sproc.Parameters.Add(DbHelper.CreateParameter("@JOBNUM", SqlDbType.VarChar, 2, JobNum));
                        sproc.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    Common.ModComm.HandleException(ex, GenerationDate + ", (" + RONum + ")");
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        
        /// <summary>
        /// Overwrites the code and text of the exception row at this 1-based position. It uses the
        /// caller's connection and does not catch errors.
        /// </summary>
        private static void Update_Claim_Status_Job_Exception(DateTime GenerationDate, string RONum, string BAC, string JobNum, int ExceptionID, int x, int y, int r, int j, int e, SqlConnection conn)
        {
            using (var sproc = new SqlCommand("EXECUTE Update_ClaimStatus_Job_Exception @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM, @EXCEPTION_AUTO_ID = @EXCEPTIONAUTOID, @EXCEPTION_CODE = @EXCEPTIONCODE, @EXCEPTION_TEXT = @EXCEPTIONTEXT", conn))
            {
                sproc.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 0, GenerationDate));
                sproc.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, RONum));
                sproc.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                sproc.Parameters.Add(DbHelper.CreateParameter("@JOBNUM", SqlDbType.VarChar, 2, JobNum));
                sproc.Parameters.Add(DbHelper.CreateParameter("@EXCEPTIONAUTOID", SqlDbType.Int, 0, ExceptionID));
                sproc.Parameters.Add(DbHelper.CreateParameter("@EXCEPTIONCODE", SqlDbType.VarChar, 4, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ExceptionList[e].ExceptionCode));
                sproc.Parameters.Add(DbHelper.CreateParameter("@EXCEPTIONTEXT", SqlDbType.VarChar, 2000, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].JobList[j].ExceptionList[e].ExceptionText));
                sproc.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
