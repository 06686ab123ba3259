-- GarbeTro database: procedures used at start-up and by the error handling and the updater.
-- Each T-SQL procedure is a function of the same name; its arguments are the T-SQL parameter
-- names without '@', and every argument defaults to NULL.

SET search_path = dbo, public;

-------------------------------------------------------------------------------------------------
-- Dealer
-------------------------------------------------------------------------------------------------

-- Select_Bac: the dealer row of one BAC; no row means the BAC is unknown.
-- Callers: OWSConfigManager.ReadDealershipName (reads DealerName), modStatus.BACExists and
-- modReconciliation.BacExists (HasRows).
CREATE OR REPLACE FUNCTION Select_Bac(bac_code varchar DEFAULT NULL)
RETURNS SETOF BACs
LANGUAGE sql STABLE AS $$
	SELECT * FROM BACs WHERE BAC = bac_code;
$$;

-------------------------------------------------------------------------------------------------
-- Setup data (passwords, RODays)
-------------------------------------------------------------------------------------------------

-- Select_SetupData: the row of one section (Section, Pass).
-- Caller: ModComm.StoredPassword / PasswordRequired (reads Pass).
CREATE OR REPLACE FUNCTION Select_SetupData(section_name varchar DEFAULT NULL)
RETURNS SETOF SetupData
LANGUAGE sql STABLE AS $$
	SELECT * FROM SetupData WHERE Section = section_name;
$$;

-- Insert_SetupData: stores the value of a new section.
-- Caller: the settings and password setup (SqlConstants.Execute_Command.Insert.SETUP_DATA).
CREATE OR REPLACE FUNCTION Insert_SetupData(section_name varchar DEFAULT NULL, pass_text varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO SetupData (Section, Pass) VALUES (section_name, coalesce(pass_text, ''));
$$;

-- Update_SetupData: changes the value of a stored section.
-- Caller: the settings and password setup (SqlConstants.Execute_Command.Update.SETUP_DATA).
CREATE OR REPLACE FUNCTION Update_SetupData(section_name varchar DEFAULT NULL, pass_text varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	UPDATE SetupData SET Pass = coalesce(pass_text, '') WHERE Section = section_name;
$$;

-------------------------------------------------------------------------------------------------
-- Version
-------------------------------------------------------------------------------------------------

-- Select_VersionData: the database version; the first column is the version date.
-- Caller: SelraVan VersionInfo.Version_Info_Service (reader.GetDateTime(0)).
CREATE OR REPLACE FUNCTION Select_VersionData()
RETURNS TABLE (VersionDate timestamp, CanSend boolean)
LANGUAGE sql STABLE AS $$
	SELECT VersionDate, CanSend FROM VersionData WHERE AppName = 'GarbeTro';
$$;

-------------------------------------------------------------------------------------------------
-- Errors
-------------------------------------------------------------------------------------------------

-- Insert_Exception: records one error in Exceptions, stamped with the current time.
-- Callers: SelraVan VersionInfo (Version_Info_Service, RunScripts).
CREATE OR REPLACE FUNCTION Insert_Exception(error_type varchar DEFAULT NULL, error_message varchar DEFAULT NULL,
	error_process_message text DEFAULT NULL, additional_info varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO Exceptions (ErrorType, ErrorMessage, ErrorProcessMessage, AdditionalInfo, ErrorDate)
	VALUES (error_type, error_message, error_process_message, additional_info, LOCALTIMESTAMP);
$$;

-------------------------------------------------------------------------------------------------
-- Code tables cached at start (CacheManager.LoadCachedTables)
-------------------------------------------------------------------------------------------------

-- Select_ConditionCodes: all part condition codes. Caller: CacheManager.LoadConditionCodes.
CREATE OR REPLACE FUNCTION Select_ConditionCodes()
RETURNS SETOF ConditionCodes
LANGUAGE sql STABLE AS $$
	SELECT * FROM ConditionCodes ORDER BY ConditionCode;
$$;

-- Select_DamageCodes: all transportation damage codes. Caller: CacheManager.LoadDamageCodes.
CREATE OR REPLACE FUNCTION Select_DamageCodes()
RETURNS SETOF DamageCodes
LANGUAGE sql STABLE AS $$
	SELECT * FROM DamageCodes ORDER BY DamageCodeType, DamageCode;
$$;

-- Select_TopLevel_ConcernCodes: the concern codes that are no other code's value (the top of
-- the tree). Callers: CacheManager.LoadComplaintCodes, printConcernCodes (ConcernCode,
-- ConcernCodeDesc).
CREATE OR REPLACE FUNCTION Select_TopLevel_ConcernCodes()
RETURNS SETOF ConcernCodes
LANGUAGE sql STABLE AS $$
	SELECT * FROM ConcernCodes c
	WHERE NOT EXISTS (SELECT 1 FROM ConcernCodeValues v WHERE v.ConcernCodeValue = c.ConcernCode)
	ORDER BY c.ConcernCode;
$$;
