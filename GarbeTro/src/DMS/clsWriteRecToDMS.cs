/*
 * Writes fixed-width records into three DMS .DAT files, with one method per file. Each method
 * opens its file through a static ApgFile, built from the data folder plus the file name and from
 * the AD folder's FID path. It then fills named fields with padded text, writes the record, and
 * closes the file in a finally block. The three methods never call one another, so the caller
 * decides their order, and only the detail writer can rebuild its file and retry the open.
 * Failures surface as a new Exception whose message is the file object's error text followed by
 * the file name.
 */
using System;
using System.Text;
using System.Data;

namespace GarbeTro.DMS
{
    /// <summary>
    /// Holds no per-instance state: the three file objects are static, so every instance shares
    /// them, and each writer leaves its file closed when it returns.
    /// </summary>
    class clsWriteRecToDMS
    {
        /// <summary>
        /// Each static ApgFile is bound to one .DAT file and is reused by its writer method on
        /// every call.
        /// </summary>
        private static readonly VeltaRio.Common.ApgFile ApgAmfcspa = new VeltaRio.Common.ApgFile();
        private static readonly VeltaRio.Common.ApgFile ApgAmfcspam = new VeltaRio.Common.ApgFile();
        private static readonly VeltaRio.Common.ApgFile ApgAmfcspad = new VeltaRio.Common.ApgFile();

        /// <summary>
        /// Runs the rebuild maintenance on the detail file object only. WriteAmfcspad calls it
        /// after an open failure whose message contains "20-27", then retries the open once.
        /// </summary>
        private void RebuildFile()
        {
            ApgAmfcspad.Filemate(VeltaRio.Common.APGFILEMAINT.FILE_REBUILD);
        }
        #region AMFCSPA.DAT
        /// <summary>
        /// Writes claim record to DMS.
        /// </summary>
        /// <param name="dataFolder">DMS Data folder.</param>
        /// <param name="adFolder">DMS AD folder.</param>
        /// <param name="bac">BAC.</param>
        /// <param name="claimPaidDate">Claim paid date.</param>
        /// <param name="espAmt">Claim total.</param>
        public void WriteAmfcspa(string dataFolder, string adFolder, string bac, DateTime claimPaidDate, decimal espAmt)
        {
            try
            {
                // Both paths are built by plain concatenation, so dataFolder and adFolder must
                // already end with a path separator. A nonzero return is treated as failure. This
                // file is opened for input and output, while the other two writers open theirs in
                // extend mode.
                if (ApgAmfcspa.Openmake(dataFolder + "AMFCSPA.DAT", adFolder + "AD\\FF\\AMFCSPA.FID", "", 10, VeltaRio.Common.AVBFILEMODES.AVBOPEN_INPUT_OUTPUT, 0) != 0)
                {
                    throw new Exception(ApgAmfcspa.ERRORMESSAGE + " (AMFCSPA.DAT)");
                }
                // Checked apart from the return code, so an open that returns zero but leaves the
                // file closed ends in the File Not Open exception.
                if (ApgAmfcspa.ISOPEN)
                {
                    ApgAmfcspa.RClear();
                    // This separate ApgFile exists only to call JDPack on the paid date; the
                    // result is turned into text and right-padded to 5 characters for PRDT.
                    VeltaRio.Common.ApgFile apgDate = new VeltaRio.Common.ApgFile();
                    // PadRight only widens, so a BAC shorter than 15 characters is space-filled
                    // and a longer one is passed whole.
                    ApgAmfcspa.FidPut(bac.PadRight(15), "PAC");
                    ApgAmfcspa.FidPut(apgDate.JDPack(claimPaidDate, false).ToString().PadRight(5), "PRDT");
                    // "F" uses the current culture's default decimal digits: 1234.5 becomes
                    // "1234.50" where two apply, and PadLeft(10) then adds 3 leading spaces.
                    ApgAmfcspa.FidPut(espAmt.ToString("F").PadLeft(10), "ESPREG");
                    // Write the record
                    if (ApgAmfcspa.Write() != 0)
                    {
                        throw new Exception(ApgAmfcspa.ERRORMESSAGE + " (AMFCSPA.DAT)");
                    }
                }
                else
                {
                    throw new Exception("File Not Open (AMFCSPA.DAT)");
                }
            }
            catch (Exception)
            {
                // Every failure above, including File Not Open and a failed Write, is replaced by
                // a new exception built from ERRORMESSAGE, so callers never see the caught
                // exception's own message.
                throw new Exception(ApgAmfcspa.ERRORMESSAGE + " (AMFCSPA.DAT)");
            }
            finally
            {
                // Runs on success and failure alike, so the shared static file object is closed
                // before the next call opens it again.
                if (ApgAmfcspa.ISOPEN)
                {
                    ApgAmfcspa.Close();
                }
            }
        }
        #endregion 

        #region AMFCSPAD.DAT
        /// <summary>
        /// Writes claim detail record to DMS.
        /// </summary>
        /// <param name="dataFolder">DMS Data folder.</param>
        /// <param name="adFolder">DMS AD folder.</param>
        /// <param name="BAC">BAC.</param>
        /// <param name="claimPaidDate">Claim paid date.</param>
        /// <param name="ro">RO number.</param>
        /// <param name="jobNum">Job number.</param>
        /// <param name="totalClaim">Total claim amount.</param>
        /// <param name="totalLabor">Total labor amount.</param>
        /// <param name="totalParts">Total part amount.</param>
        /// <param name="totalMisc">Total misc amount.</param>
        /// <param name="totalTax">Total tax amount.</param>
        /// <param name="labor">Labor detail (LOP, hours, amount).</param>
        /// <param name="parts">Part detial (part number, quantity, amount).</param>
        /// <param name="misc">Misc detail (expense code, amount).</param>
        public void WriteAmfcspad(string dataFolder, string adFolder, string BAC, DateTime claimPaidDate, string ro, string jobNum, decimal totalClaim, decimal totalLabor, decimal totalParts, decimal totalMisc, decimal totalTax, DataTable labor, DataTable parts, DataTable misc, int reconciliationId)
        {
            try
            {
                // Opens the detail file in extend mode. On failure, the error message decides
                // between a rebuild and an immediate throw.
                if (ApgAmfcspad.Openmake(dataFolder + "AMFCSPAD.DAT", adFolder + "AD\\FF\\AMFCSPAD.FID", "", 22, VeltaRio.Common.AVBFILEMODES.AVBOPEN_EXTEND, 0) != 0)
                {
                    if (ApgAmfcspad.ERRORMESSAGE.Contains("20-27"))
                    {
                        // Rebuilds once and retries once; if the second open also fails, that
                        // error message is thrown.
                        RebuildFile();
                        if (ApgAmfcspad.Openmake(dataFolder + "AMFCSPAD.DAT", adFolder + "AD\\FF\\AMFCSPAD.FID", "", 22, VeltaRio.Common.AVBFILEMODES.AVBOPEN_EXTEND, 0) != 0)
                        {
                            throw new Exception(ApgAmfcspad.ERRORMESSAGE + " (AMFCSPAD.DAT)");
                        }
                    }
                    else
                    {
                        throw new Exception(ApgAmfcspad.ERRORMESSAGE + " (AMFCSPAD.DAT)");
                    }
                }
                if (ApgAmfcspad.ISOPEN)
                {
                    ApgAmfcspad.RClear();
                    VeltaRio.Common.ApgFile apgDate = new VeltaRio.Common.ApgFile();
                    ApgAmfcspad.FidPut(BAC.PadRight(15), "PAC");
                    ApgAmfcspad.FidPut(apgDate.JDPack(claimPaidDate, false).ToString().PadRight(5), "PRDT");
                    ApgAmfcspad.FidPut(ro.PadRight(10), "RO");
                    // jobNum fills REPNO padded to 2 characters and is also the filter key for the
                    // detail tables below.
                    ApgAmfcspad.FidPut(jobNum.PadRight(2), "REPNO");
                    // Each total is "F"-formatted and right-aligned in 13 characters.
                    ApgAmfcspad.FidPut(totalClaim.ToString("F").PadLeft(13), "TCLM");
                    ApgAmfcspad.FidPut(totalLabor.ToString("F").PadLeft(13), "TLAB");
                    ApgAmfcspad.FidPut(totalParts.ToString("F").PadLeft(13), "TPAR");
                    ApgAmfcspad.FidPut(totalMisc.ToString("F").PadLeft(13), "TMISC");
                    ApgAmfcspad.FidPut(totalTax.ToString("F").PadLeft(13), "TTAX");
                    // DMS 7.4.4 or higher
                    if (ApgAmfcspad.FidGet("REPNOC") != string.Empty)
                    {
                        // A reconciliationId of 7 becomes "7 "; values with three or more digits
                        // are not shortened.
                        ApgAmfcspad.FidPut(reconciliationId.ToString().PadRight(2), "REPNOC");
                    }
                    else
                    {
                        throw new Exception("DMS update required.  DMS version must be 7.4.4 or higher.");
                    }

                    // Doubles single quotes so the job number stays one string literal in the
                    // DataTable.Select filter; job A'1 yields JobNum = 'A''1'.
                    string filterJobNum = jobNum.Replace("'", "''");
                    // An array stays null when its table is null, which skips its loop. A table
                    // with no matching rows gives an empty array, and its loop writes nothing.
                    DataRow[] laborArray = null, partsArray = null, miscArray = null;
                    if (labor != null)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("JobNum");
                        sb.Append(" = '");
                        sb.Append(filterJobNum);
                        sb.Append("'");
                        // Select keeps only rows whose JobNum equals this job; rows for other jobs
                        // are ignored.
                        laborArray = labor.Select(sb.ToString());
                    }
                    if (parts != null)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("JobNum");
                        sb.Append(" = '");
                        sb.Append(filterJobNum);
                        sb.Append("'");
                        partsArray = parts.Select(sb.ToString());
                    }
                    if (misc != null)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("JobNum");
                        sb.Append(" = '");
                        sb.Append(filterJobNum);
                        sb.Append("'");
                        miscArray = misc.Select(sb.ToString());
                    }

                    int n;
                    if (partsArray != null)
                    {
                        // n is the occurrence index for the repeating part fields. At most 256
                        // part rows are written, so with 300 matches the rows at indexes 256 to
                        // 299 are dropped.
                        for (n = 0; (n <= partsArray.Length - 1) && (n < 256); n++)
                        {
                            ApgAmfcspad.FidPut(partsArray[n]["PartNum"].ToString().PadRight(24), "PN", n);
                            ApgAmfcspad.FidPut(partsArray[n]["Qty"].ToString().PadRight(5), "PQTY", n);
                            // The cast requires PartAmt to hold a decimal. Any other type, or
                            // DBNull, throws InvalidCastException, which the catch turns into the
                            // file error message.
                            ApgAmfcspad.FidPut(((decimal)partsArray[n]["PartAmt"]).ToString("F").PadLeft(13), "PCOS", n);
                        }
                    }
                    if (laborArray != null)
                    {
                        // Labor rows are capped at 172 occurrences, with LOP, AU and LSAL all set
                        // at the same index n.
                        for (n = 0; (n <= laborArray.Length - 1) && (n < 172); n++)
                        {
                            ApgAmfcspad.FidPut(laborArray[n]["LaborOp"].ToString().PadRight(13), "LOP", n);
                            ApgAmfcspad.FidPut(laborArray[n]["LaborHours"].ToString().PadRight(5), "AU", n);
                            ApgAmfcspad.FidPut(((decimal)laborArray[n]["LaborAmt"]).ToString("F").PadLeft(13), "LSAL", n);
                        }
                    }
                    if (miscArray != null)
                    {
                        // Misc rows are capped at 64 occurrences, with CTYP and CSAL set at the
                        // same index.
                        for (n = 0; (n <= miscArray.Length - 1) && (n < 64); n++)
                        {
                            ApgAmfcspad.FidPut(miscArray[n]["ExpenseCode"].ToString().PadRight(6), "CTYP", n);
                            ApgAmfcspad.FidPut(((decimal)miscArray[n]["ExpenseAmt"]).ToString("F").PadLeft(13), "CSAL", n);
                        }
                    }
                    // Write the record
                    if (ApgAmfcspad.Write() != 0)
                    {
                        throw new Exception(ApgAmfcspad.ERRORMESSAGE + " (AMFCSPAD.DAT)");
                    }
                }
                else
                {
                    throw new Exception("File Not Open (AMFCSPAD.DAT)");
                }
            }
            catch (Exception ex)
            {
                // Only the version exception keeps its own text. It is passed as ex.ToString(),
                // which also includes the exception type and stack trace. Every other failure
                // becomes ERRORMESSAGE plus the file name.
                if (ex.ToString().Contains("DMS update required.  DMS version must be 7.4.4 or higher."))
                {
                    throw new Exception(ex.ToString());
                }
                else
                {
                    throw new Exception(ApgAmfcspad.ERRORMESSAGE + " (AMFCSPAD.DAT)");
                }
            }
            finally
            {
                if (ApgAmfcspad.ISOPEN)
                {
                    ApgAmfcspad.Close();
                }
            }
        }
        #endregion

        #region AMFCSPAM.DAT
        /// <summary>
        /// Writes claim miscellaneous record to DMS.
        /// </summary>
        /// <param name="dataFolder">DMS Data folder.</param>
        /// <param name="adFolder">DMS AD folder.</param>
        /// <param name="bac">BAC.</param>
        /// <param name="claimPaidDate">Claim paid date.</param>
        /// <param name="ro">RO number.</param>
        /// <param name="vin">VIN number.</param>
        /// <param name="deductible">Deductible amount.</param>
        public void WriteAmfcspam(string dataFolder, string adFolder, string bac, DateTime claimPaidDate, string ro, string vin, decimal deductible)
        {
            try
            {
                // Uses the same open pattern as the header writer but in extend mode, with no
                // rebuild path on failure.
                if (ApgAmfcspam.Openmake(dataFolder + "AMFCSPAM.DAT", adFolder + "AD\\FF\\AMFCSPAM.FID", "", 21, VeltaRio.Common.AVBFILEMODES.AVBOPEN_EXTEND, 0) != 0)
                {
                    throw new Exception(ApgAmfcspam.ERRORMESSAGE + " (AMFCSPAM.DAT)");
                }
                if (ApgAmfcspam.ISOPEN)
                {
                    ApgAmfcspam.RClear();
                    VeltaRio.Common.ApgFile apgDate = new VeltaRio.Common.ApgFile();
                    ApgAmfcspam.FidPut(bac.PadRight(15), "PAC");
                    ApgAmfcspam.FidPut(apgDate.JDPack(claimPaidDate, false).ToString().PadRight(5), "PRDT");
                    ApgAmfcspam.FidPut(ro.PadRight(10), "RO");
                    ApgAmfcspam.FidPut(vin.PadRight(17), "VIN");
                    // Unlike the other amounts, this one uses "#.00": 250 becomes "250.00" and 0
                    // becomes ".00" with no leading digit, before PadLeft(13).
                    ApgAmfcspam.FidPut(deductible.ToString("#.00").PadLeft(13), "WDED");

                    // Write the record
                    if (ApgAmfcspam.Write() != 0)
                    {
                        throw new Exception(ApgAmfcspam.ERRORMESSAGE + " (AMFCSPAM.DAT)");
                    }
                }
                else
                {
                    throw new Exception("File Not Open (AMFCSPAM.DAT)");
                }
            }
            catch (Exception)
            {
                // As in the other writers, any failure is rethrown with only ERRORMESSAGE and the
                // file name.
                throw new Exception(ApgAmfcspam.ERRORMESSAGE + " (AMFCSPAM.DAT)");
            }
            finally
            {
                if (ApgAmfcspam.ISOPEN)
                {
                    ApgAmfcspam.Close();
                }
            }
        }
        #endregion
    }
}
