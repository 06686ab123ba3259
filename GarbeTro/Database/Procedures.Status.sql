-- GarbeTro database: procedures of the claim status job: storing a status reply (modStatus),
-- updating the job line status, and showing and printing the stored status (frmCSDisplay,
-- PrintStatus, PrintStatusSummary).
-- Claim status rows are keyed by ro_num, generation_date and bac_code as received, plus
-- job_num (text, e.g. "01") and exception_auto_id.

SET search_path = dbo, public;

-------------------------------------------------------------------------------------------------
-- Storing a status reply (modStatus.ProcessTransSummary)
-------------------------------------------------------------------------------------------------

-- Select_ClaimStatus: the status header of one repair order. Caller: modStatus.ClaimStatusExists.
CREATE OR REPLACE FUNCTION Select_ClaimStatus(ro_num varchar DEFAULT NULL, generation_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL)
RETURNS SETOF ClaimStatus
LANGUAGE sql STABLE AS $$
	SELECT * FROM ClaimStatus
	WHERE RONum = ro_num AND GenerationDate = generation_date AND BAC = bac_code;
$$;

-- Insert_ClaimStatus: the status header of one repair order. Caller: modStatus.Insert_Claim_Status.
CREATE OR REPLACE FUNCTION Insert_ClaimStatus(ro_num varchar DEFAULT NULL, generation_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO ClaimStatus (RONum, GenerationDate, BAC) VALUES (ro_num, generation_date, bac_code);
$$;

-- Select_ClaimStatus_Jobs: the status of one job. Caller: modStatus.JobExists.
CREATE OR REPLACE FUNCTION Select_ClaimStatus_Jobs(ro_num varchar DEFAULT NULL, generation_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_num varchar DEFAULT NULL)
RETURNS SETOF ClaimStatus_Jobs
LANGUAGE sql STABLE AS $$
	SELECT * FROM ClaimStatus_Jobs
	WHERE RONum = ro_num AND GenerationDate = generation_date AND BAC = bac_code AND JobNum = job_num;
$$;

-- Insert_ClaimStatus_Job: the status of one job. Caller: modStatus.Insert_Claim_Status_Job.
CREATE OR REPLACE FUNCTION Insert_ClaimStatus_Job(ro_num varchar DEFAULT NULL, generation_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_num varchar DEFAULT NULL, approved_amt numeric DEFAULT NULL,
	status_desc varchar DEFAULT NULL, status_code varchar DEFAULT NULL, claim_source varchar DEFAULT NULL,
	scheduled_delete_date timestamp DEFAULT NULL, claim_processing_period timestamp DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO ClaimStatus_Jobs (RONum, GenerationDate, BAC, JobNum, ApprovedAmount, StatusDesc, StatusCode,
		ClaimSource, ScheduledDeleteDate, ClaimProcessingPeriod)
	VALUES (ro_num, generation_date, bac_code, job_num, coalesce(approved_amt, 0), coalesce(status_desc, ''),
		coalesce(status_code, ''), coalesce(claim_source, ''), coalesce(scheduled_delete_date, '1977-12-31'),
		coalesce(claim_processing_period, '1977-12-31'));
$$;

-- Update_ClaimStatus_Job: the status of one job stored before. Caller: modStatus.Update_Claim_Status_Job.
CREATE OR REPLACE FUNCTION Update_ClaimStatus_Job(ro_num varchar DEFAULT NULL, generation_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_num varchar DEFAULT NULL, approved_amt numeric DEFAULT NULL,
	status_desc varchar DEFAULT NULL, status_code varchar DEFAULT NULL, claim_source varchar DEFAULT NULL,
	scheduled_delete_date timestamp DEFAULT NULL, claim_processing_period timestamp DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	UPDATE ClaimStatus_Jobs SET
		ApprovedAmount = coalesce(approved_amt, 0),
		StatusDesc = coalesce(status_desc, ''),
		StatusCode = coalesce(status_code, ''),
		ClaimSource = coalesce(claim_source, ''),
		ScheduledDeleteDate = coalesce(scheduled_delete_date, '1977-12-31'),
		ClaimProcessingPeriod = coalesce(claim_processing_period, '1977-12-31')
	WHERE RONum = ro_num AND GenerationDate = generation_date AND BAC = bac_code AND JobNum = job_num;
$$;

-- Select_ClaimStatus_Job_Exception: one exception of a job. Caller: modStatus.Exception_Exists.
CREATE OR REPLACE FUNCTION Select_ClaimStatus_Job_Exception(ro_num varchar DEFAULT NULL,
	generation_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL, job_num varchar DEFAULT NULL,
	exception_auto_id integer DEFAULT NULL)
RETURNS SETOF ClaimStatus_Job_Exceptions
LANGUAGE sql STABLE AS $$
	SELECT * FROM ClaimStatus_Job_Exceptions
	WHERE RONum = ro_num AND GenerationDate = generation_date AND BAC = bac_code AND JobNum = job_num
		AND ExceptionAutoID = exception_auto_id;
$$;

-- Insert_ClaimStatus_Job_Exception: one exception of a job.
-- Caller: modStatus.Insert_Claim_Status_Job_Exception.
CREATE OR REPLACE FUNCTION Insert_ClaimStatus_Job_Exception(ro_num varchar DEFAULT NULL,
	generation_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL, job_num varchar DEFAULT NULL,
	exception_auto_id integer DEFAULT NULL, exception_code varchar DEFAULT NULL, exception_text varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO ClaimStatus_Job_Exceptions (RONum, GenerationDate, BAC, JobNum, ExceptionAutoID, ExceptionCode,
		ExceptionText)
	VALUES (ro_num, generation_date, bac_code, job_num, exception_auto_id, coalesce(exception_code, ''),
		coalesce(exception_text, ''));
$$;

-- Update_ClaimStatus_Job_Exception: one exception of a job stored before.
-- Caller: modStatus.Update_Claim_Status_Job_Exception.
CREATE OR REPLACE FUNCTION Update_ClaimStatus_Job_Exception(ro_num varchar DEFAULT NULL,
	generation_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL, job_num varchar DEFAULT NULL,
	exception_auto_id integer DEFAULT NULL, exception_code varchar DEFAULT NULL, exception_text varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	UPDATE ClaimStatus_Job_Exceptions SET
		ExceptionCode = coalesce(exception_code, ''),
		ExceptionText = coalesce(exception_text, '')
	WHERE RONum = ro_num AND GenerationDate = generation_date AND BAC = bac_code AND JobNum = job_num
		AND ExceptionAutoID = exception_auto_id;
$$;

-- Delete_ClaimStatus_Jobs_Exceptions: clears the exceptions of a job.
-- Caller: modStatus.Delete_Claim_Status_Job_Exceptions.
CREATE OR REPLACE FUNCTION Delete_ClaimStatus_Jobs_Exceptions(ro_num varchar DEFAULT NULL,
	generation_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL, job_num varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM ClaimStatus_Job_Exceptions
	WHERE RONum = ro_num AND GenerationDate = generation_date AND BAC = bac_code AND JobNum = job_num;
$$;

-------------------------------------------------------------------------------------------------
-- Job line status from a claim status (modStatus.Update_Job)
-- modStatus passes the repair order number as stored (it strips the leading zeros the submission
-- pads it with) and the job number without leading zeros.
-------------------------------------------------------------------------------------------------

-- Select_Job_From_Status: the job of a repair order opened between start_date and end_date,
-- latest open date first (OpenDate, StatusDate). Caller: modStatus.Repair_Exists.
CREATE OR REPLACE FUNCTION Select_Job_From_Status(ro_num varchar DEFAULT NULL, start_date timestamp DEFAULT NULL,
	end_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs
	WHERE RONum = ro_num
		AND BAC = bac_code AND JobNum = job_number AND OpenDate BETWEEN start_date AND end_date
	ORDER BY OpenDate DESC;
$$;

-- Update_Status_Date: sets the line status of a job and the generation date it came from.
-- Caller: modStatus.Update_Status_Date.
CREATE OR REPLACE FUNCTION Update_Status_Date(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, status_date timestamp DEFAULT NULL,
	line_status varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	UPDATE RO_Jobs SET StatusDate = status_date, LineStatus = coalesce(line_status, '')
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-------------------------------------------------------------------------------------------------
-- Showing and printing stored status
-------------------------------------------------------------------------------------------------

-- Select_ClaimStatus_By_Date: the status headers of a dealer received on the days from
-- start_date to end_date. Caller: the claim status list of the main window
-- (SqlConstants.Execute_Command.Select.CLAIM_STATUS_BY_DATE).
CREATE OR REPLACE FUNCTION Select_ClaimStatus_By_Date(start_date timestamp DEFAULT NULL,
	end_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL)
RETURNS SETOF ClaimStatus
LANGUAGE sql STABLE AS $$
	SELECT * FROM ClaimStatus
	WHERE BAC = bac_code AND GenerationDate >= start_date::date AND GenerationDate < end_date::date + 1
	ORDER BY GenerationDate DESC, RONum;
$$;

-- Select_ClaimStatus_By_RONum: the status headers of one repair order received after
-- last_year. Caller: the claim status list of the main window
-- (SqlConstants.Execute_Command.Select.CLAIM_STATUS_BY_RONUM).
CREATE OR REPLACE FUNCTION Select_ClaimStatus_By_RONum(ro_num varchar DEFAULT NULL, bac_code varchar DEFAULT NULL,
	last_year timestamp DEFAULT NULL)
RETURNS SETOF ClaimStatus
LANGUAGE sql STABLE AS $$
	SELECT * FROM ClaimStatus
	WHERE RONum = ro_num AND BAC = bac_code AND GenerationDate > last_year
	ORDER BY GenerationDate DESC;
$$;

-- Select_ClaimStatuses: the status headers of a dealer received at one generation date.
-- Caller: the claim status list of the main window (SqlConstants.Execute_Command.Select.CLAIM_STATUSES).
CREATE OR REPLACE FUNCTION Select_ClaimStatuses(generation_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL)
RETURNS SETOF ClaimStatus
LANGUAGE sql STABLE AS $$
	SELECT * FROM ClaimStatus
	WHERE GenerationDate = generation_date AND BAC = bac_code
	ORDER BY RONum;
$$;

-- Select_ClaimStatus_All_Jobs: the job statuses of one repair order.
-- Callers: frmCSDisplay.Fill_JobNumList, PrintStatus.FillJobNumList.
CREATE OR REPLACE FUNCTION Select_ClaimStatus_All_Jobs(ro_num varchar DEFAULT NULL,
	generation_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL)
RETURNS SETOF ClaimStatus_Jobs
LANGUAGE sql STABLE AS $$
	SELECT * FROM ClaimStatus_Jobs
	WHERE RONum = ro_num AND GenerationDate = generation_date AND BAC = bac_code
	ORDER BY JobNum;
$$;

-- Select_ClaimStatus_Job_Exceptions: the exceptions of one job (ExceptionCode, ExceptionText;
-- spelled as frmCSDisplay's exception grid lays its columns out by name).
-- Callers: frmCSDisplay.Fill_Exceptions, PrintStatusSummary.GetExceptions.
CREATE OR REPLACE FUNCTION Select_ClaimStatus_Job_Exceptions(ro_num varchar DEFAULT NULL,
	generation_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL, job_num varchar DEFAULT NULL)
RETURNS TABLE ("ExceptionCode" varchar, "ExceptionText" varchar)
LANGUAGE sql STABLE AS $$
	SELECT ExceptionCode, ExceptionText FROM ClaimStatus_Job_Exceptions
	WHERE RONum = ro_num AND GenerationDate = generation_date AND BAC = bac_code AND JobNum = job_num
	ORDER BY ExceptionAutoID;
$$;

-- Select_ClaimStatus_RO_Exceptions: the exceptions of every job of one repair order
-- (JobNum, ExceptionCode, ExceptionText). Caller: PrintStatus.
CREATE OR REPLACE FUNCTION Select_ClaimStatus_RO_Exceptions(ro_num varchar DEFAULT NULL,
	generation_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL)
RETURNS SETOF ClaimStatus_Job_Exceptions
LANGUAGE sql STABLE AS $$
	SELECT * FROM ClaimStatus_Job_Exceptions
	WHERE RONum = ro_num AND GenerationDate = generation_date AND BAC = bac_code
	ORDER BY JobNum, ExceptionAutoID;
$$;

-- Select_ClaimStatus_Summary_Detail: the job statuses of a dealer received from
-- generation_date up to next_date (not included), grouped by repair order.
-- Caller: PrintStatusSummary.GetStatusSummaryInfo.
CREATE OR REPLACE FUNCTION Select_ClaimStatus_Summary_Detail(generation_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, next_date timestamp DEFAULT NULL)
RETURNS SETOF ClaimStatus_Jobs
LANGUAGE sql STABLE AS $$
	SELECT * FROM ClaimStatus_Jobs
	WHERE BAC = bac_code AND GenerationDate >= generation_date AND GenerationDate < next_date
	ORDER BY RONum, GenerationDate, JobNum;
$$;
