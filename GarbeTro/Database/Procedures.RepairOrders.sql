-- GarbeTro database: procedures for repair orders and their jobs: loading an order
-- (RepairOrderData), storing a new order from the DMS, the advisors and techs, submitting, and
-- editing a job (EditClaims.FrmJob).
-- A repair order is keyed by ro_num, open_date and bac_code; a job adds job_number.

SET search_path = dbo, public;

-------------------------------------------------------------------------------------------------
-- Loading one repair order (RepairOrderData.Load / LoadBasicLineData / ReloadRepairOrderJobs)
-------------------------------------------------------------------------------------------------

-- Select_Repairs: the jobs of one repair order.
-- Callers: RepairOrderData.LoadRepairOrderJobs and ReloadRepairOrderJobs, frmEbXmlComm.GetSentJobs
-- (jobnum, linestatus).
CREATE OR REPLACE FUNCTION Select_Repairs(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL)
RETURNS SETOF RO_Jobs
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code
	ORDER BY JobNum;
$$;

-- Select_DiagnosticCodes: the diagnostic and other codes of every job of one repair order.
-- Caller: RepairOrderData.LoadRepairOrderDiagnosticCodes.
CREATE OR REPLACE FUNCTION Select_DiagnosticCodes(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL)
RETURNS SETOF RO_Jobs_DiagnosticCodes
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_DiagnosticCodes
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code
	ORDER BY JobNum, CodeID;
$$;

-- Select_ApprovalCodes: the approval codes of every job of one repair order.
-- Caller: RepairOrderData.LoadRepairOrderApprovalCodes.
CREATE OR REPLACE FUNCTION Select_ApprovalCodes(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL)
RETURNS SETOF RO_Jobs_ApprovalCodes
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_ApprovalCodes
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code
	ORDER BY JobNum, CodeID;
$$;

-- Select_Labor: the labor operations of every job of one repair order.
-- Caller: RepairOrderData.LoadRepairOrderLabor.
CREATE OR REPLACE FUNCTION Select_Labor(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL)
RETURNS SETOF RO_Jobs_ServiceLabor
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_ServiceLabor
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code
	ORDER BY JobNum, LaborAutoID;
$$;

-- Select_Labor_Techs: the technicians of every labor operation of one repair order.
-- Caller: RepairOrderData.LoadRepairOrderLabor.
CREATE OR REPLACE FUNCTION Select_Labor_Techs(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL)
RETURNS SETOF RO_Jobs_LaborTechs
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_LaborTechs
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code
	ORDER BY JobNum, LaborAutoID;
$$;

-- Select_Labor_Sublets: the sublets of every labor operation of one repair order.
-- Caller: RepairOrderData.LoadRepairOrderLabor.
CREATE OR REPLACE FUNCTION Select_Labor_Sublets(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL)
RETURNS SETOF RO_Jobs_LaborSublets
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_LaborSublets
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code
	ORDER BY JobNum, LaborAutoID;
$$;

-- Select_Parts: the parts of every job of one repair order.
-- Caller: RepairOrderData.LoadRepairOrderParts.
CREATE OR REPLACE FUNCTION Select_Parts(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL)
RETURNS SETOF RO_Jobs_ServiceParts
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_ServiceParts
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code
	ORDER BY JobNum, PartLineIndex;
$$;

-- Select_ServiceCampaigns: the campaign action codes of every job of one repair order.
-- Caller: RepairOrderData.LoadRepairOrderServiceCampaigns.
CREATE OR REPLACE FUNCTION Select_ServiceCampaigns(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL)
RETURNS SETOF RO_Jobs_ServiceCampaigns
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_ServiceCampaigns
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code
	ORDER BY JobNum;
$$;

-- Select_MiscExpenses: the miscellaneous expenses of every job of one repair order.
-- Caller: RepairOrderData.LoadRepairOrderMiscExpenses.
CREATE OR REPLACE FUNCTION Select_MiscExpenses(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL)
RETURNS SETOF RO_Jobs_MiscExpenses
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_MiscExpenses
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code
	ORDER BY JobNum, ExpenseAutoID;
$$;

-- Select_Splits: the customer/dealer splits of every job of one repair order.
-- Caller: RepairOrderData.LoadRepairOrderSplits.
CREATE OR REPLACE FUNCTION Select_Splits(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL)
RETURNS SETOF RO_Jobs_Splits
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_Splits
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code
	ORDER BY JobNum;
$$;

-- Select_Transportation: the transportation rows of every job of one repair order.
-- Caller: RepairOrderData.LoadRepairOrderTransportation.
CREATE OR REPLACE FUNCTION Select_Transportation(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL)
RETURNS SETOF RO_Jobs_Transportation
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_Transportation
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code
	ORDER BY JobNum;
$$;

-- Select_Transportation_DamageCodes: the damage codes of every job of one repair order.
-- Caller: RepairOrderData.LoadRepairOrderTransportation.
CREATE OR REPLACE FUNCTION Select_Transportation_DamageCodes(ro_num varchar DEFAULT NULL,
	open_date timestamp DEFAULT NULL, bac_code varchar DEFAULT NULL)
RETURNS SETOF RO_Jobs_DamageCodes
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_DamageCodes
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code
	ORDER BY JobNum;
$$;

-------------------------------------------------------------------------------------------------
-- Storing a repair order from the DMS (Worker / DMSIGM) and adding a job
-------------------------------------------------------------------------------------------------

-- Insert_Job: a new job with its key and completion date; the other fields keep their
-- defaults until Update_Job. Callers: RepairOrderData.AddJob, the DMS load.
CREATE OR REPLACE FUNCTION Insert_Job(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, completion_date timestamp DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO RO_Jobs (RONum, OpenDate, BAC, JobNum, CompletionDate)
	VALUES (ro_num, open_date, bac_code, job_number, coalesce(completion_date, '1977-12-31'));
$$;

-- Insert_Job_DiagnosticCodes: one diagnostic or other code of a job.
-- Callers: the DMS load, FrmJob save (codes).
CREATE OR REPLACE FUNCTION Insert_Job_DiagnosticCodes(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, code_type varchar DEFAULT NULL,
	code_id integer DEFAULT NULL, code_string varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO RO_Jobs_DiagnosticCodes (RONum, OpenDate, BAC, JobNum, CodeID, CodeType, CodeString)
	VALUES (ro_num, open_date, bac_code, job_number, coalesce(code_id, 0), coalesce(code_type, ''),
		coalesce(code_string, ''));
$$;

-- Insert_Job_ApprovalCodes: one approval code of a job.
-- Callers: the DMS load, FrmJob save (approval codes).
CREATE OR REPLACE FUNCTION Insert_Job_ApprovalCodes(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, approval_code varchar DEFAULT NULL,
	code_id integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO RO_Jobs_ApprovalCodes (RONum, OpenDate, BAC, JobNum, CodeID, ApprovalCode)
	VALUES (ro_num, open_date, bac_code, job_number, coalesce(code_id, 0), coalesce(approval_code, ''));
$$;

-- Insert_Job_ServiceCampaign: one campaign action code of a job.
-- Callers: the DMS load, FrmJob save (service campaigns).
CREATE OR REPLACE FUNCTION Insert_Job_ServiceCampaign(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, action_code varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO RO_Jobs_ServiceCampaigns (RONum, OpenDate, BAC, JobNum, ActionCode)
	VALUES (ro_num, open_date, bac_code, job_number, coalesce(action_code, ''));
$$;

-- Insert_Job_Labor: one labor operation of a job.
-- Callers: the DMS load, FrmJob save (labor).
CREATE OR REPLACE FUNCTION Insert_Job_Labor(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, labor_auto_id integer DEFAULT NULL,
	labor_op varchar DEFAULT NULL, appeal_code varchar DEFAULT NULL, labor_time numeric DEFAULT NULL,
	labor_level varchar DEFAULT NULL, labor_rate numeric DEFAULT NULL, labor_amt numeric DEFAULT NULL,
	fleet_discount numeric DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO RO_Jobs_ServiceLabor (RONum, OpenDate, BAC, JobNum, LaborAutoID, LaborOp, AppealCode, LaborTime,
		LaborLevel, LaborRate, LaborAmt, FleetDiscount)
	VALUES (ro_num, open_date, bac_code, job_number, labor_auto_id, coalesce(labor_op, ''), coalesce(appeal_code, ''),
		coalesce(labor_time, 0), coalesce(labor_level, ''), coalesce(labor_rate, 0), coalesce(labor_amt, 0),
		coalesce(fleet_discount, 0));
$$;

-- Insert_Job_Labor_Techs: one technician of a labor operation.
-- Callers: the DMS load, FrmJob save (labor).
CREATE OR REPLACE FUNCTION Insert_Job_Labor_Techs(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, labor_auto_id integer DEFAULT NULL,
	tech_id_dms varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO RO_Jobs_LaborTechs (RONum, OpenDate, BAC, JobNum, LaborAutoID, TechIDDMS)
	VALUES (ro_num, open_date, bac_code, job_number, labor_auto_id, coalesce(tech_id_dms, ''));
$$;

-- Insert_Job_Labor_Sublets: one sublet of a labor operation.
-- Callers: the DMS load, FrmJob save (labor).
CREATE OR REPLACE FUNCTION Insert_Job_Labor_Sublets(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, labor_auto_id integer DEFAULT NULL,
	invoice_num varchar DEFAULT NULL, sublet_amt numeric DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO RO_Jobs_LaborSublets (RONum, OpenDate, BAC, JobNum, LaborAutoID, InvoiceNum, SubletAmt)
	VALUES (ro_num, open_date, bac_code, job_number, labor_auto_id, coalesce(invoice_num, ''),
		coalesce(sublet_amt, 0));
$$;

-- Insert_Job_Parts: one part of a job.
-- Callers: FrmJob.Update_Parts, the DMS load.
CREATE OR REPLACE FUNCTION Insert_Job_Parts(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, part_line_index integer DEFAULT NULL,
	item_prefix varchar DEFAULT NULL, item_base varchar DEFAULT NULL, item_suffix varchar DEFAULT NULL,
	item_qty numeric DEFAULT NULL, original_serial_num varchar DEFAULT NULL, new_serial_num varchar DEFAULT NULL,
	invoice_num varchar DEFAULT NULL, causal_part boolean DEFAULT NULL, condition_code varchar DEFAULT NULL,
	discount_percent numeric DEFAULT NULL, core_amt numeric DEFAULT NULL, part_extended_amt numeric DEFAULT NULL,
	unit_price numeric DEFAULT NULL, unit_cost numeric DEFAULT NULL, appeal_action varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO RO_Jobs_ServiceParts (RONum, OpenDate, BAC, JobNum, PartLineIndex, ItemPrefix, ItemBase, ItemSuffix,
		Qty, OriginalSerialNum, NewSerialNum, InvoiceNum, CausalPart, ConditionCode, DiscountPercent, CoreAmt,
		PartExtendedAmt, UnitPrice, UnitCost, AppealAction)
	VALUES (ro_num, open_date, bac_code, job_number, part_line_index, coalesce(item_prefix, ''),
		coalesce(item_base, ''), coalesce(item_suffix, ''), coalesce(item_qty, 0), coalesce(original_serial_num, ''),
		coalesce(new_serial_num, ''), coalesce(invoice_num, ''), coalesce(causal_part, false),
		coalesce(condition_code, ''), coalesce(discount_percent, 0), coalesce(core_amt, 0),
		coalesce(part_extended_amt, 0), coalesce(unit_price, 0), coalesce(unit_cost, 0), coalesce(appeal_action, ''));
$$;

-- Insert_Job_MiscExpenses: one miscellaneous expense of a job.
-- Callers: FrmJob.Update_Misc, the DMS load.
CREATE OR REPLACE FUNCTION Insert_Job_MiscExpenses(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, expense_auto_id integer DEFAULT NULL,
	expense_desc varchar DEFAULT NULL, expense_code varchar DEFAULT NULL, expense_amt numeric DEFAULT NULL,
	expense_hours numeric DEFAULT NULL, appeal_code varchar DEFAULT NULL, invoice_num varchar DEFAULT NULL,
	expense_days varchar DEFAULT NULL, fleet_discount numeric DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO RO_Jobs_MiscExpenses (RONum, OpenDate, BAC, JobNum, ExpenseAutoID, ExpenseDesc, ExpenseCode,
		ExpenseAmt, ExpenseHours, AppealCode, InvoiceNum, ExpenseDays, FleetDiscount)
	VALUES (ro_num, open_date, bac_code, job_number, expense_auto_id, coalesce(expense_desc, ''),
		coalesce(expense_code, ''), coalesce(expense_amt, 0), coalesce(expense_hours, 0), coalesce(appeal_code, ''),
		coalesce(invoice_num, ''), coalesce(expense_days, ''), coalesce(fleet_discount, 0));
$$;

-- Insert_Job_Split: the customer and dealer participation of a job.
-- Callers: FrmJob.Update_Splits, the DMS load.
CREATE OR REPLACE FUNCTION Insert_Job_Split(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, customer_part numeric DEFAULT NULL,
	dealer_part numeric DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO RO_Jobs_Splits (RONum, OpenDate, BAC, JobNum, CustomerParticipation, DealerParticipation)
	VALUES (ro_num, open_date, bac_code, job_number, coalesce(customer_part, 0), coalesce(dealer_part, 0));
$$;

-- Insert_Job_Trans: the transportation row of a job.
-- Callers: the DMS load, FrmJob save (transport).
CREATE OR REPLACE FUNCTION Insert_Job_Trans(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, carrier_code varchar DEFAULT NULL,
	invoice_num varchar DEFAULT NULL, delivery_date timestamp DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO RO_Jobs_Transportation (RONum, OpenDate, BAC, JobNum, CarrierCode, InvoiceNum, DeliveryDate)
	VALUES (ro_num, open_date, bac_code, job_number, coalesce(carrier_code, ''), coalesce(invoice_num, ''),
		coalesce(delivery_date, '1977-12-31'));
$$;

-- Insert_Job_Trans_DamageCodes: one transportation damage code of a job.
-- Callers: the DMS load, FrmJob save (transport).
CREATE OR REPLACE FUNCTION Insert_Job_Trans_DamageCodes(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, damage_code varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO RO_Jobs_DamageCodes (RONum, OpenDate, BAC, JobNum, DamageCode)
	VALUES (ro_num, open_date, bac_code, job_number, coalesce(damage_code, ''));
$$;

-------------------------------------------------------------------------------------------------
-- Advisors and technicians
-------------------------------------------------------------------------------------------------

-- Insert_Advisor_Tech_Info: stores one advisor ('A') or technician ('T'). Worker reloads the
-- whole list from the DMS each time without clearing it, so an employee stored before is
-- updated. Caller: Worker.Fill_AdvisorTechInfo.
CREATE OR REPLACE FUNCTION Insert_Advisor_Tech_Info(bac_code varchar DEFAULT NULL, emp_id varchar DEFAULT NULL,
	emp_type varchar DEFAULT NULL, emp_name varchar DEFAULT NULL, emp_ford_id varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO AdvisorTechInfo (BAC, EmpID, EmpType, EmpName, EmpFordID)
	VALUES (bac_code, emp_id, emp_type, coalesce(emp_name, ''), coalesce(emp_ford_id, ''))
	ON CONFLICT (BAC, EmpType, EmpID) DO UPDATE SET EmpName = EXCLUDED.EmpName, EmpFordID = EXCLUDED.EmpFordID;
$$;

-- Select_Advisor_Tech_Ford_Id: the manufacturer id of one advisor or technician. DMS ids are
-- stored zero-padded ("07") but technician ids reach the lookup unpadded, so the ids are
-- compared without leading zeros. Caller: clsGCla.GetFordID (reads EmpFordId).
CREATE OR REPLACE FUNCTION Select_Advisor_Tech_Ford_Id(bac_code varchar DEFAULT NULL, emp_type varchar DEFAULT NULL,
	emp_id varchar DEFAULT NULL)
RETURNS SETOF AdvisorTechInfo
LANGUAGE sql STABLE AS $$
	SELECT * FROM AdvisorTechInfo
	WHERE BAC = bac_code AND EmpType = emp_type AND ltrim(EmpID, '0') = ltrim(trim(emp_id), '0');
$$;

-- Select_Advisor_Tech_Info: the advisors ('A') or technicians ('T') of a dealer; ID is the DMS
-- id that job labor stores as TechIdDMS. Caller: FrmJob.Fill_TechNum (rows with an ID column).
CREATE OR REPLACE FUNCTION Select_Advisor_Tech_Info(bac_code varchar DEFAULT NULL, emp_type varchar DEFAULT NULL)
RETURNS TABLE (ID varchar, EmpName varchar, EmpFordID varchar, EmpType varchar, BAC varchar)
LANGUAGE sql STABLE AS $$
	SELECT EmpID, EmpName, EmpFordID, EmpType, BAC FROM AdvisorTechInfo
	WHERE BAC = bac_code AND EmpType = emp_type
	ORDER BY EmpID;
$$;

-------------------------------------------------------------------------------------------------
-- Submitting
-------------------------------------------------------------------------------------------------

-- Select_Ready_ROs: the repair orders with at least one job ready to send (LineStatus 'R'), as
-- RONum, BAC, ROOpenDate. Callers: the submit job (frmEbXmlComm.RoList, read by position:
-- RO, BAC, open date) and printSubmitted.ROList (ronum, roopendate, bac).
CREATE OR REPLACE FUNCTION Select_Ready_ROs()
RETURNS TABLE (RONum varchar, BAC varchar, ROOpenDate timestamp)
LANGUAGE sql STABLE AS $$
	SELECT r.RONum, r.BAC, r.OpenDate FROM RO r
	WHERE EXISTS (SELECT 1 FROM RO_Jobs j
		WHERE j.RONum = r.RONum AND j.OpenDate = r.OpenDate AND j.BAC = r.BAC AND j.LineStatus = 'R')
	ORDER BY r.BAC, r.RONum, r.OpenDate;
$$;

-------------------------------------------------------------------------------------------------
-- Editing one job (EditClaims.FrmJob)
-------------------------------------------------------------------------------------------------

-- Select_Job: one job. Caller: FrmJob.FillRepairTable.
CREATE OR REPLACE FUNCTION Select_Job(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Update_Job: writes the edited fields of one job, including its LineStatus.
-- Caller: FrmJob save (Update_Repair).
CREATE OR REPLACE FUNCTION Update_Job(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL, claim_type varchar DEFAULT NULL,
	sub_code varchar DEFAULT NULL, complaint_code varchar DEFAULT NULL, complaint_desc varchar DEFAULT NULL,
	tech_notes varchar DEFAULT NULL, engine_light boolean DEFAULT NULL, related_damage boolean DEFAULT NULL,
	manual_review boolean DEFAULT NULL, original_ro varchar DEFAULT NULL, install_date timestamp DEFAULT NULL,
	elapsed_odometer varchar DEFAULT NULL, appeal_reason varchar DEFAULT NULL, appeal_comments varchar DEFAULT NULL,
	labor_total numeric DEFAULT NULL, pre_defined_repair_code varchar DEFAULT NULL,
	hold_at_pre_validation boolean DEFAULT NULL, completion_date timestamp DEFAULT NULL,
	completion_odometer varchar DEFAULT NULL, completion_engine_hours varchar DEFAULT NULL,
	fleet_approved_amt numeric DEFAULT NULL, line_total numeric DEFAULT NULL, line_status varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	UPDATE RO_Jobs SET
		ClaimType = coalesce(claim_type, ''),
		SubCode = coalesce(sub_code, ''),
		ComplaintCode = coalesce(complaint_code, ''),
		ComplaintDesc = coalesce(complaint_desc, ''),
		TechNotes = coalesce(tech_notes, ''),
		EngineLightInd = coalesce(engine_light, false),
		RelatedDamageInd = coalesce(related_damage, false),
		ManualReviewInd = coalesce(manual_review, false),
		OriginalRONum = coalesce(original_ro, ''),
		InstallDate = coalesce(install_date, '1977-12-31'),
		ElapsedOdometer = coalesce(elapsed_odometer, ''),
		AppealReasonCode = coalesce(appeal_reason, ''),
		AppealComments = coalesce(appeal_comments, ''),
		LaborTotal = coalesce(labor_total, 0),
		PreDefinedRepairCode = coalesce(pre_defined_repair_code, ''),
		HoldAtPreValidation = coalesce(hold_at_pre_validation, false),
		CompletionDate = coalesce(completion_date, '1977-12-31'),
		CompletionOdometer = coalesce(completion_odometer, ''),
		CompletionEngineHours = coalesce(completion_engine_hours, ''),
		FleetApprovedAmt = coalesce(fleet_approved_amt, 0),
		LineTotal = coalesce(line_total, 0),
		LineStatus = coalesce(line_status, '')
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Delete_Job: removes one job with everything stored under it. Caller: FrmJob.RemoveRepair.
CREATE OR REPLACE FUNCTION Delete_Job(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM RO_Jobs_DiagnosticCodes
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
	DELETE FROM RO_Jobs_ApprovalCodes
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
	DELETE FROM RO_Jobs_ServiceCampaigns
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
	DELETE FROM RO_Jobs_ServiceLabor
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
	DELETE FROM RO_Jobs_LaborTechs
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
	DELETE FROM RO_Jobs_LaborSublets
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
	DELETE FROM RO_Jobs_ServiceParts
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
	DELETE FROM RO_Jobs_MiscExpenses
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
	DELETE FROM RO_Jobs_Splits
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
	DELETE FROM RO_Jobs_Transportation
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
	DELETE FROM RO_Jobs_DamageCodes
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
	DELETE FROM RO_Jobs_SubmittedHistory
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
	DELETE FROM RO_Jobs
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Select_Job_SubmittedHistory: the dates a job was submitted.
-- Caller: FrmJob.Job_Previously_Submitted (reads ClaimSubmittedDate).
CREATE OR REPLACE FUNCTION Select_Job_SubmittedHistory(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs_SubmittedHistory
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_SubmittedHistory
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number
	ORDER BY ClaimSubmittedDate;
$$;

-- Select_Job_Codes: the diagnostic and other codes of a job. Caller: FrmJob.Fill_CodeTable.
CREATE OR REPLACE FUNCTION Select_Job_Codes(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs_DiagnosticCodes
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_DiagnosticCodes
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number
	ORDER BY CodeID;
$$;

-- Delete_Job_DiagnosticCodes: clears the codes of a job before they are stored again.
-- Caller: FrmJob save (codes).
CREATE OR REPLACE FUNCTION Delete_Job_DiagnosticCodes(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM RO_Jobs_DiagnosticCodes
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Select_Job_ApprovalCodes: the approval codes of a job. Caller: FrmJob.Fill_ApprovalCodeTable.
CREATE OR REPLACE FUNCTION Select_Job_ApprovalCodes(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs_ApprovalCodes
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_ApprovalCodes
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number
	ORDER BY CodeID;
$$;

-- Delete_Job_ApprovalCodes: clears the approval codes of a job. Caller: FrmJob save (codes).
CREATE OR REPLACE FUNCTION Delete_Job_ApprovalCodes(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM RO_Jobs_ApprovalCodes
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Select_Job_ServiceCampaigns: the campaign action codes of a job.
-- Caller: FrmJob.Fill_FieldServiceCodesTable.
CREATE OR REPLACE FUNCTION Select_Job_ServiceCampaigns(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs_ServiceCampaigns
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_ServiceCampaigns
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Delete_Job_ServiceCampaign: clears the campaign action codes of a job.
-- Caller: FrmJob save (service campaigns).
CREATE OR REPLACE FUNCTION Delete_Job_ServiceCampaign(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM RO_Jobs_ServiceCampaigns
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Select_Job_Labor: the labor operations of a job. Caller: FrmJob.Fill_LaborTables.
CREATE OR REPLACE FUNCTION Select_Job_Labor(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs_ServiceLabor
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_ServiceLabor
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number
	ORDER BY LaborAutoID;
$$;

-- Delete_Job_Labor: clears the labor operations of a job. Caller: FrmJob save (labor).
CREATE OR REPLACE FUNCTION Delete_Job_Labor(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM RO_Jobs_ServiceLabor
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Select_Job_Labor_Techs: the technicians of the labor operations of a job.
-- Caller: FrmJob.Fill_LaborTables.
CREATE OR REPLACE FUNCTION Select_Job_Labor_Techs(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs_LaborTechs
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_LaborTechs
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number
	ORDER BY LaborAutoID;
$$;

-- Delete_Job_Labor_Techs: clears the technicians of a job. Caller: FrmJob save (labor).
CREATE OR REPLACE FUNCTION Delete_Job_Labor_Techs(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM RO_Jobs_LaborTechs
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Select_Job_Labor_Sublets: the sublets of the labor operations of a job.
-- Caller: FrmJob.Fill_LaborTables.
CREATE OR REPLACE FUNCTION Select_Job_Labor_Sublets(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs_LaborSublets
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_LaborSublets
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number
	ORDER BY LaborAutoID;
$$;

-- Delete_Job_Labor_Sublets: clears the sublets of a job. Caller: FrmJob save (labor).
CREATE OR REPLACE FUNCTION Delete_Job_Labor_Sublets(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM RO_Jobs_LaborSublets
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Select_Job_Parts: the parts of a job. Caller: FrmJob.Fill_PartsTable.
CREATE OR REPLACE FUNCTION Select_Job_Parts(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs_ServiceParts
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_ServiceParts
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number
	ORDER BY PartLineIndex;
$$;

-- Delete_Job_Parts: clears the parts of a job before they are stored again.
-- Caller: FrmJob.Update_Parts.
CREATE OR REPLACE FUNCTION Delete_Job_Parts(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM RO_Jobs_ServiceParts
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Select_Job_MiscExpenses: the miscellaneous expenses of a job. Caller: FrmJob.Fill_MiscTable.
CREATE OR REPLACE FUNCTION Select_Job_MiscExpenses(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs_MiscExpenses
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_MiscExpenses
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number
	ORDER BY ExpenseAutoID;
$$;

-- Delete_Job_MiscExpenses: clears the miscellaneous expenses of a job before they are stored
-- again. Caller: FrmJob.Update_Misc.
CREATE OR REPLACE FUNCTION Delete_Job_MiscExpenses(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM RO_Jobs_MiscExpenses
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Select_Job_Splits: the split of a job. Caller: FrmJob.Fill_SplitsTable.
CREATE OR REPLACE FUNCTION Select_Job_Splits(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs_Splits
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_Splits
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Delete_Job_Splits: clears the split of a job before it is stored again.
-- Caller: FrmJob.Update_Splits.
CREATE OR REPLACE FUNCTION Delete_Job_Splits(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM RO_Jobs_Splits
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Select_Job_Trans: the transportation row of a job. Caller: FrmJob.Fill_Transporation.
CREATE OR REPLACE FUNCTION Select_Job_Trans(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs_Transportation
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_Transportation
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Delete_Job_Trans: clears the transportation row of a job. Caller: FrmJob save (transport).
CREATE OR REPLACE FUNCTION Delete_Job_Trans(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM RO_Jobs_Transportation
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Select_Job_Trans_DamageCodes: the transportation damage codes of a job.
-- Caller: FrmJob.Fill_Transporation.
CREATE OR REPLACE FUNCTION Select_Job_Trans_DamageCodes(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS SETOF RO_Jobs_DamageCodes
LANGUAGE sql STABLE AS $$
	SELECT * FROM RO_Jobs_DamageCodes
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;

-- Delete_Job_Trans_DamageCodes: clears the damage codes of a job. Caller: FrmJob save (transport).
CREATE OR REPLACE FUNCTION Delete_Job_Trans_DamageCodes(ro_num varchar DEFAULT NULL, open_date timestamp DEFAULT NULL,
	bac_code varchar DEFAULT NULL, job_number integer DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM RO_Jobs_DamageCodes
	WHERE RONum = ro_num AND OpenDate = open_date AND BAC = bac_code AND JobNum = job_number;
$$;
