-- GarbeTro database: procedures of the claim reconciliation job: storing a reconciliation reply
-- (modReconciliation), reading it back for the DMS (modResendRecToDMS), and showing and
-- printing it (PrintReconciliation, printReconciliationSummary).
-- Rows are keyed by bac_code, date_claim_paid and ro_num; job rows add job_num and claim_id
-- (stored as CRAutoId).

SET search_path = dbo, public;

-------------------------------------------------------------------------------------------------
-- Storing a reconciliation reply (modReconciliation.ProcessReconciliation)
-------------------------------------------------------------------------------------------------

-- Select_CR_Disposition: the disposition of one paid date. Caller: modReconciliation.CR_DispositionExists.
CREATE OR REPLACE FUNCTION Select_CR_Disposition(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL)
RETURNS SETOF CR_Disposition
LANGUAGE sql STABLE AS $$
	SELECT * FROM CR_Disposition WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid;
$$;

-- Insert_CR_DISPOSITION: the disposition of one paid date. Caller: modReconciliation.Insert_CR_Disposition.
CREATE OR REPLACE FUNCTION Insert_CR_DISPOSITION(generation_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL,
	date_claim_paid timestamp DEFAULT NULL, esp_regisitration_amt numeric DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO CR_Disposition (BAC, DateClaimPaid, GenerationDate, ESPRegistrationAmt)
	VALUES (bac_code, date_claim_paid, generation_date, coalesce(esp_regisitration_amt, 0));
$$;

-- Update_CR_DISPOSITION: the generation date and ESP amount of a disposition stored before.
-- Caller: modReconciliation.Update_CR_Disposition.
CREATE OR REPLACE FUNCTION Update_CR_DISPOSITION(generation_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL,
	date_claim_paid timestamp DEFAULT NULL, esp_regisitration_amt numeric DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	UPDATE CR_Disposition SET GenerationDate = generation_date, ESPRegistrationAmt = coalesce(esp_regisitration_amt, 0)
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid;
$$;

-- Select_CR_RO: one repair order of a disposition. Caller: modReconciliation.CR_RO_Exists.
CREATE OR REPLACE FUNCTION Select_CR_RO(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL)
RETURNS SETOF CR_RO
LANGUAGE sql STABLE AS $$
	SELECT * FROM CR_RO WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num;
$$;

-- Insert_CR_RO: one repair order of a disposition with its VIN. Caller: modReconciliation.Insert_CR_RO.
CREATE OR REPLACE FUNCTION Insert_CR_RO(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL, vin_string varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO CR_RO (BAC, DateClaimPaid, RONum, VIN)
	VALUES (bac_code, date_claim_paid, ro_num, coalesce(vin_string, ''));
$$;

-- Delete_CR_RO_JOBS: removes the jobs of a repair order with everything stored under them, so
-- the reply can store them again. Caller: modReconciliation.Delete_CR_RO_Jobs.
CREATE OR REPLACE FUNCTION Delete_CR_RO_JOBS(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM CR_RO_Job_Taxes WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num;
	DELETE FROM CR_RO_Job_Exceptions WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num;
	DELETE FROM CR_RO_Job_Parts WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num;
	DELETE FROM CR_RO_Job_Labor WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num;
	DELETE FROM CR_RO_Job_MiscExpenses WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num;
	DELETE FROM CR_RO_Jobs WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num;
$$;

-- Select_CR_RO_Job: one job of a repair order. Caller: modReconciliation.JobExists.
CREATE OR REPLACE FUNCTION Select_CR_RO_Job(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL, job_num varchar DEFAULT NULL, claim_id integer DEFAULT NULL)
RETURNS SETOF CR_RO_Jobs
LANGUAGE sql STABLE AS $$
	SELECT * FROM CR_RO_Jobs
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num AND JobNum = job_num
		AND CRAutoId = claim_id;
$$;

-- Insert_CR_RO_Job: one job of a repair order. Caller: modReconciliation.Insert_CR_RO_Job.
CREATE OR REPLACE FUNCTION Insert_CR_RO_Job(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL, job_num varchar DEFAULT NULL, total_claim_amt numeric DEFAULT NULL,
	labor_amt numeric DEFAULT NULL, parts_amt numeric DEFAULT NULL, misc_amt numeric DEFAULT NULL,
	claim_type varchar DEFAULT NULL, claim_status varchar DEFAULT NULL, claim_origin varchar DEFAULT NULL,
	claim_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO CR_RO_Jobs (BAC, DateClaimPaid, RONum, JobNum, CRAutoId, TotalClaimAmt, LaborAmt, PartsAmt, MiscAmt,
		ClaimType, ClaimStatus, ClaimOrigin)
	VALUES (bac_code, date_claim_paid, ro_num, job_num, claim_id, coalesce(total_claim_amt, 0), coalesce(labor_amt, 0),
		coalesce(parts_amt, 0), coalesce(misc_amt, 0), coalesce(claim_type, ''), coalesce(claim_status, ''),
		coalesce(claim_origin, ''));
$$;

-- Update_CR_RO_Job: one job of a repair order stored before. Caller: modReconciliation.Update_CR_RO_Job.
CREATE OR REPLACE FUNCTION Update_CR_RO_Job(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL, job_num varchar DEFAULT NULL, total_claim_amt numeric DEFAULT NULL,
	labor_amt numeric DEFAULT NULL, parts_amt numeric DEFAULT NULL, misc_amt numeric DEFAULT NULL,
	claim_type varchar DEFAULT NULL, claim_status varchar DEFAULT NULL, claim_origin varchar DEFAULT NULL,
	claim_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	UPDATE CR_RO_Jobs SET
		TotalClaimAmt = coalesce(total_claim_amt, 0),
		LaborAmt = coalesce(labor_amt, 0),
		PartsAmt = coalesce(parts_amt, 0),
		MiscAmt = coalesce(misc_amt, 0),
		ClaimType = coalesce(claim_type, ''),
		ClaimStatus = coalesce(claim_status, ''),
		ClaimOrigin = coalesce(claim_origin, '')
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num AND JobNum = job_num
		AND CRAutoId = claim_id;
$$;

-- Update_CR_RO_Job_TaxTotal: the tax total of a job ("Claim Tax Total Amount").
-- Caller: modReconciliation.Update_CR_RO_Job_TaxTotal.
CREATE OR REPLACE FUNCTION Update_CR_RO_Job_TaxTotal(bac_code varchar DEFAULT NULL,
	date_claim_paid timestamp DEFAULT NULL, ro_num varchar DEFAULT NULL, job_num varchar DEFAULT NULL,
	tax_amt numeric DEFAULT NULL, claim_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	UPDATE CR_RO_Jobs SET TaxAmt = coalesce(tax_amt, 0)
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num AND JobNum = job_num
		AND CRAutoId = claim_id;
$$;

-- Delete_CR_RO_Job_Taxes: clears the taxes of a job. Caller: modReconciliation.Delete_CR_RO_Job_Taxes.
CREATE OR REPLACE FUNCTION Delete_CR_RO_Job_Taxes(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL, job_num varchar DEFAULT NULL, claim_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM CR_RO_Job_Taxes
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num AND JobNum = job_num
		AND CRAutoId = claim_id;
$$;

-- Insert_CR_RO_Job_Tax: one tax of a job. Caller: modReconciliation.Insert_CR_RO_Job_Tax.
CREATE OR REPLACE FUNCTION Insert_CR_RO_Job_Tax(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL, job_num varchar DEFAULT NULL, tax_auto_id integer DEFAULT NULL,
	tax_desc varchar DEFAULT NULL, tax_amt numeric DEFAULT NULL, tax_rate numeric DEFAULT NULL,
	claim_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO CR_RO_Job_Taxes (BAC, DateClaimPaid, RONum, JobNum, CRAutoId, TaxAutoID, TaxDesc, TaxAmt, TaxRate)
	VALUES (bac_code, date_claim_paid, ro_num, job_num, claim_id, tax_auto_id, coalesce(tax_desc, ''),
		coalesce(tax_amt, 0), coalesce(tax_rate, 0));
$$;

-- Delete_CR_RO_Job_Exceptions: clears the exceptions of a job.
-- Caller: modReconciliation.Delete_CR_RO_Job_Exceptions.
CREATE OR REPLACE FUNCTION Delete_CR_RO_Job_Exceptions(bac_code varchar DEFAULT NULL,
	date_claim_paid timestamp DEFAULT NULL, ro_num varchar DEFAULT NULL, job_num varchar DEFAULT NULL,
	claim_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM CR_RO_Job_Exceptions
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num AND JobNum = job_num
		AND CRAutoId = claim_id;
$$;

-- Insert_CR_RO_Job_Exception: one exception of a job. Caller: modReconciliation.Insert_CR_RO_Job_Exception.
CREATE OR REPLACE FUNCTION Insert_CR_RO_Job_Exception(ro_num varchar DEFAULT NULL, bac_code varchar DEFAULT NULL,
	date_claim_paid timestamp DEFAULT NULL, job_num varchar DEFAULT NULL, exception_auto_id integer DEFAULT NULL,
	exception_code varchar DEFAULT NULL, exception_text varchar DEFAULT NULL, claim_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO CR_RO_Job_Exceptions (BAC, DateClaimPaid, RONum, JobNum, CRAutoId, ExceptionAutoID, ExceptionCode,
		ExceptionText)
	VALUES (bac_code, date_claim_paid, ro_num, job_num, claim_id, exception_auto_id, coalesce(exception_code, ''),
		coalesce(exception_text, ''));
$$;

-- Delete_CR_RO_Job_Parts: clears the parts of a job. Caller: modReconciliation.Delete_CR_RO_Job_Parts.
CREATE OR REPLACE FUNCTION Delete_CR_RO_Job_Parts(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL, job_num varchar DEFAULT NULL, claim_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM CR_RO_Job_Parts
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num AND JobNum = job_num
		AND CRAutoId = claim_id;
$$;

-- Insert_CR_RO_Job_Part: one part of a job. Caller: modReconciliation.Insert_CR_RO_Job_Part.
CREATE OR REPLACE FUNCTION Insert_CR_RO_Job_Part(ro_num varchar DEFAULT NULL, bac_code varchar DEFAULT NULL,
	date_claim_paid timestamp DEFAULT NULL, job_num varchar DEFAULT NULL, part_auto_id integer DEFAULT NULL,
	part_num varchar DEFAULT NULL, return_destination_code varchar DEFAULT NULL, item_qty numeric DEFAULT NULL,
	part_amt numeric DEFAULT NULL, claim_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO CR_RO_Job_Parts (BAC, DateClaimPaid, RONum, JobNum, CRAutoId, PartAutoID, PartNum,
		ReturnDestinationCode, Qty, PartAmt)
	VALUES (bac_code, date_claim_paid, ro_num, job_num, claim_id, part_auto_id, coalesce(part_num, ''),
		coalesce(return_destination_code, ''), coalesce(item_qty, 0), coalesce(part_amt, 0));
$$;

-- Delete_CR_RO_Job_Labor: clears the labor of a job. Caller: modReconciliation.Delete_CR_RO_Job_Labor.
CREATE OR REPLACE FUNCTION Delete_CR_RO_Job_Labor(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL, job_num varchar DEFAULT NULL, claim_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM CR_RO_Job_Labor
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num AND JobNum = job_num
		AND CRAutoId = claim_id;
$$;

-- Insert_CR_RO_Job_Labor: one labor operation of a job. Caller: modReconciliation.Insert_CR_RO_Job_Labor.
CREATE OR REPLACE FUNCTION Insert_CR_RO_Job_Labor(ro_num varchar DEFAULT NULL, bac_code varchar DEFAULT NULL,
	date_claim_paid timestamp DEFAULT NULL, job_num varchar DEFAULT NULL, labor_auto_id integer DEFAULT NULL,
	labor_op varchar DEFAULT NULL, labor_hours numeric DEFAULT NULL, labor_amt numeric DEFAULT NULL,
	claim_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO CR_RO_Job_Labor (BAC, DateClaimPaid, RONum, JobNum, CRAutoId, LaborAutoID, LaborOp, LaborHours,
		LaborAmt)
	VALUES (bac_code, date_claim_paid, ro_num, job_num, claim_id, labor_auto_id, coalesce(labor_op, ''),
		coalesce(labor_hours, 0), coalesce(labor_amt, 0));
$$;

-- Delete_CR_RO_Job_MiscExpenses: clears the miscellaneous expenses of a job.
-- Caller: modReconciliation.Delete_CR_RO_Job_Misc.
CREATE OR REPLACE FUNCTION Delete_CR_RO_Job_MiscExpenses(bac_code varchar DEFAULT NULL,
	date_claim_paid timestamp DEFAULT NULL, ro_num varchar DEFAULT NULL, job_num varchar DEFAULT NULL,
	claim_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM CR_RO_Job_MiscExpenses
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num AND JobNum = job_num
		AND CRAutoId = claim_id;
$$;

-- Insert_CR_RO_Job_MiscExpense: one miscellaneous expense of a job.
-- Caller: modReconciliation.Insert_CR_RO_Job_Misc.
CREATE OR REPLACE FUNCTION Insert_CR_RO_Job_MiscExpense(ro_num varchar DEFAULT NULL, bac_code varchar DEFAULT NULL,
	date_claim_paid timestamp DEFAULT NULL, job_num varchar DEFAULT NULL, misc_expense_auto_id integer DEFAULT NULL,
	expense_code varchar DEFAULT NULL, expense_amt numeric DEFAULT NULL, claim_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO CR_RO_Job_MiscExpenses (BAC, DateClaimPaid, RONum, JobNum, CRAutoId, MiscExpenseAutoID, ExpenseCode,
		ExpenseAmt)
	VALUES (bac_code, date_claim_paid, ro_num, job_num, claim_id, misc_expense_auto_id, coalesce(expense_code, ''),
		coalesce(expense_amt, 0));
$$;

-- Delete_CR_RO_Deductibles: clears the deductibles of a repair order.
-- Caller: modReconciliation.Delete_CR_RO_Deductibles.
CREATE OR REPLACE FUNCTION Delete_CR_RO_Deductibles(bac_code varchar DEFAULT NULL,
	date_claim_paid timestamp DEFAULT NULL, ro_num varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM CR_RO_Deductibles WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num;
$$;

-- Insert_CR_RO_Deductible: one deductible of a repair order. Caller: modReconciliation.Insert_CR_RO_Deductible.
CREATE OR REPLACE FUNCTION Insert_CR_RO_Deductible(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL, deductible_auto_id integer DEFAULT NULL, deductible_type varchar DEFAULT NULL,
	deductible_amt numeric DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO CR_RO_Deductibles (BAC, DateClaimPaid, RONum, DeductibleAutoID, DeductibleType, DeductibleAmt)
	VALUES (bac_code, date_claim_paid, ro_num, deductible_auto_id, coalesce(deductible_type, ''),
		coalesce(deductible_amt, 0));
$$;

-------------------------------------------------------------------------------------------------
-- Choosing a stored reconciliation (main window lists)
-------------------------------------------------------------------------------------------------

-- Select_CR: the dispositions of a dealer received at one generation date.
-- Caller: the reconciliation list of the main window (SqlConstants.Execute_Command.Select.CR).
CREATE OR REPLACE FUNCTION Select_CR(generation_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL)
RETURNS SETOF CR_Disposition
LANGUAGE sql STABLE AS $$
	SELECT * FROM CR_Disposition
	WHERE GenerationDate = generation_date AND BAC = bac_code
	ORDER BY DateClaimPaid;
$$;

-- Select_CR_Dispositions_By_Date: the dispositions of a dealer paid on the days from
-- start_date to end_date. Caller: the reconciliation list of the main window
-- (SqlConstants.Execute_Command.Select.CR_DISPOSITIONS_BY_DATE).
CREATE OR REPLACE FUNCTION Select_CR_Dispositions_By_Date(start_date timestamp DEFAULT NULL,
	end_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL)
RETURNS SETOF CR_Disposition
LANGUAGE sql STABLE AS $$
	SELECT * FROM CR_Disposition
	WHERE BAC = bac_code AND DateClaimPaid >= start_date::date AND DateClaimPaid < end_date::date + 1
	ORDER BY DateClaimPaid DESC;
$$;

-- Select_CR_By_RONum: the dispositions paid after last_year that hold one repair order, with
-- the repair order's VIN. Caller: the reconciliation list of the main window
-- (SqlConstants.Execute_Command.Select.CR_BY_RONUM).
CREATE OR REPLACE FUNCTION Select_CR_By_RONum(ro_num varchar DEFAULT NULL, bac_code varchar DEFAULT NULL,
	last_year timestamp DEFAULT NULL)
RETURNS TABLE (BAC varchar, DateClaimPaid timestamp, GenerationDate timestamp, ESPRegistrationAmt numeric,
	RONum varchar, VIN varchar)
LANGUAGE sql STABLE AS $$
	SELECT d.BAC, d.DateClaimPaid, d.GenerationDate, d.ESPRegistrationAmt, r.RONum, r.VIN
	FROM CR_RO r JOIN CR_Disposition d ON d.BAC = r.BAC AND d.DateClaimPaid = r.DateClaimPaid
	WHERE r.RONum = ro_num AND r.BAC = bac_code AND r.DateClaimPaid > last_year
	ORDER BY d.DateClaimPaid DESC;
$$;

-------------------------------------------------------------------------------------------------
-- Reading a disposition back (printReconciliationSummary, PrintReconciliation, modResendRecToDMS)
-------------------------------------------------------------------------------------------------

-- Select_CR_ROs: the repair orders of a disposition (RONum, VIN).
-- Callers: printReconciliationSummary.Get_ROs, the RO list handed to modResendRecToDMS.
CREATE OR REPLACE FUNCTION Select_CR_ROs(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL)
RETURNS SETOF CR_RO
LANGUAGE sql STABLE AS $$
	SELECT * FROM CR_RO WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid ORDER BY RONum;
$$;

-- Select_CR_Total: the total claimed (column 0) and the total deductible (column 1) of a
-- disposition; the report prints column 0 minus column 1. Caller: printReconciliationSummary.Get_ROs.
CREATE OR REPLACE FUNCTION Select_CR_Total(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL)
RETURNS TABLE (TotalClaimAmt numeric, DeductibleAmt numeric)
LANGUAGE sql STABLE AS $$
	SELECT
		(SELECT sum(j.TotalClaimAmt) FROM CR_RO_Jobs j WHERE j.BAC = bac_code AND j.DateClaimPaid = date_claim_paid),
		(SELECT sum(d.DeductibleAmt) FROM CR_RO_Deductibles d
			WHERE d.BAC = bac_code AND d.DateClaimPaid = date_claim_paid);
$$;

-- Select_CR_RO_Deductibles: the deductibles of a repair order (DeductibleType, DeductibleAmt).
-- Callers: printReconciliationSummary.Get_Deductible, modResendRecToDMS.Get_Deductible.
CREATE OR REPLACE FUNCTION Select_CR_RO_Deductibles(bac_code varchar DEFAULT NULL,
	date_claim_paid timestamp DEFAULT NULL, ro_num varchar DEFAULT NULL)
RETURNS SETOF CR_RO_Deductibles
LANGUAGE sql STABLE AS $$
	SELECT * FROM CR_RO_Deductibles
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num
	ORDER BY DeductibleAutoID;
$$;

-- Select_CR_RO_Jobs: the jobs of a repair order. Callers: printReconciliationSummary.Get_JobInfo,
-- PrintReconciliation, modResendRecToDMS.Get_JobInfo.
CREATE OR REPLACE FUNCTION Select_CR_RO_Jobs(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL)
RETURNS SETOF CR_RO_Jobs
LANGUAGE sql STABLE AS $$
	SELECT * FROM CR_RO_Jobs
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num
	ORDER BY CRAutoId;
$$;

-- Select_CR_RO_Taxes: the taxes of every job of a repair order.
-- Callers: PrintReconciliation, modResendRecToDMS.Get_Taxes.
CREATE OR REPLACE FUNCTION Select_CR_RO_Taxes(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL)
RETURNS SETOF CR_RO_Job_Taxes
LANGUAGE sql STABLE AS $$
	SELECT * FROM CR_RO_Job_Taxes
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num
	ORDER BY CRAutoId, TaxAutoID;
$$;

-- Select_CR_RO_Exceptions: the exceptions of every job of a repair order. Caller: PrintReconciliation.
CREATE OR REPLACE FUNCTION Select_CR_RO_Exceptions(bac_code varchar DEFAULT NULL,
	date_claim_paid timestamp DEFAULT NULL, ro_num varchar DEFAULT NULL)
RETURNS SETOF CR_RO_Job_Exceptions
LANGUAGE sql STABLE AS $$
	SELECT * FROM CR_RO_Job_Exceptions
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num
	ORDER BY CRAutoId, ExceptionAutoID;
$$;

-- Select_CR_RO_Parts: the parts of every job of a repair order.
-- Callers: PrintReconciliation, modResendRecToDMS.Get_Parts.
CREATE OR REPLACE FUNCTION Select_CR_RO_Parts(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL)
RETURNS SETOF CR_RO_Job_Parts
LANGUAGE sql STABLE AS $$
	SELECT * FROM CR_RO_Job_Parts
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num
	ORDER BY CRAutoId, PartAutoID;
$$;

-- Select_CR_RO_Labor: the labor of every job of a repair order.
-- Callers: PrintReconciliation, modResendRecToDMS.Get_Labor.
CREATE OR REPLACE FUNCTION Select_CR_RO_Labor(bac_code varchar DEFAULT NULL, date_claim_paid timestamp DEFAULT NULL,
	ro_num varchar DEFAULT NULL)
RETURNS SETOF CR_RO_Job_Labor
LANGUAGE sql STABLE AS $$
	SELECT * FROM CR_RO_Job_Labor
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num
	ORDER BY CRAutoId, LaborAutoID;
$$;

-- Select_CR_RO_MiscExpenses: the miscellaneous expenses of every job of a repair order.
-- Callers: PrintReconciliation, modResendRecToDMS.Get_Misc.
CREATE OR REPLACE FUNCTION Select_CR_RO_MiscExpenses(bac_code varchar DEFAULT NULL,
	date_claim_paid timestamp DEFAULT NULL, ro_num varchar DEFAULT NULL)
RETURNS SETOF CR_RO_Job_MiscExpenses
LANGUAGE sql STABLE AS $$
	SELECT * FROM CR_RO_Job_MiscExpenses
	WHERE BAC = bac_code AND DateClaimPaid = date_claim_paid AND RONum = ro_num
	ORDER BY CRAutoId, MiscExpenseAutoID;
$$;
