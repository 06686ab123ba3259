-- GarbeTro database: procedures of the standard codes: storing the downloaded concern,
-- condition and damage codes (each list is cleared, then stored code by code), and walking the
-- concern code tree (EditClaims.FrmJob, printConcernCodes).
-- The three cached lists are read by Select_TopLevel_ConcernCodes, Select_ConditionCodes and
-- Select_DamageCodes (Procedures.Start.sql).

SET search_path = dbo, public;

-------------------------------------------------------------------------------------------------
-- Storing downloaded codes (the standard codes job, clsReadStandardCodes.StandardCodeList)
-------------------------------------------------------------------------------------------------

-- Delete_ConcernCodes: clears the concern codes and their values. Caller: the standard codes job.
CREATE OR REPLACE FUNCTION Delete_ConcernCodes()
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM ConcernCodeValues;
	DELETE FROM ConcernCodes;
$$;

-- Insert_ConcernCodes: one concern code. Caller: the standard codes job.
CREATE OR REPLACE FUNCTION Insert_ConcernCodes(concern_code varchar DEFAULT NULL, language_code varchar DEFAULT NULL,
	concern_code_desc varchar DEFAULT NULL, updated_date timestamp DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO ConcernCodes (ConcernCode, LanguageCode, ConcernCodeDesc, UpdatedDate)
	VALUES (concern_code, coalesce(language_code, ''), coalesce(concern_code_desc, ''), updated_date);
$$;

-- Insert_ConcernCodeValues: one value of a concern code, that is one of its child codes.
-- Caller: the standard codes job.
CREATE OR REPLACE FUNCTION Insert_ConcernCodeValues(concern_code varchar DEFAULT NULL,
	language_code varchar DEFAULT NULL, concern_code_value varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO ConcernCodeValues (ConcernCode, LanguageCode, ConcernCodeValue)
	VALUES (concern_code, coalesce(language_code, ''), concern_code_value);
$$;

-- Delete_ConditionCodes: clears the condition codes. Caller: the standard codes job.
CREATE OR REPLACE FUNCTION Delete_ConditionCodes()
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM ConditionCodes;
$$;

-- Insert_ConditionCodes: one condition code. Caller: the standard codes job.
CREATE OR REPLACE FUNCTION Insert_ConditionCodes(condition_code varchar DEFAULT NULL,
	language_code varchar DEFAULT NULL, condition_code_desc varchar DEFAULT NULL, updated_date timestamp DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO ConditionCodes (ConditionCode, LanguageCode, ConditionCodeDesc, UpdatedDate)
	VALUES (condition_code, coalesce(language_code, ''), coalesce(condition_code_desc, ''), updated_date);
$$;

-- Delete_DamageCodes: clears the damage codes. Caller: the standard codes job.
CREATE OR REPLACE FUNCTION Delete_DamageCodes()
RETURNS void
LANGUAGE sql AS $$
	DELETE FROM DamageCodes;
$$;

-- Insert_DamageCodes: one damage code with its type (the code's value). Caller: the standard codes job.
CREATE OR REPLACE FUNCTION Insert_DamageCodes(damage_code varchar DEFAULT NULL, damage_code_type varchar DEFAULT NULL,
	language_code varchar DEFAULT NULL, damage_code_desc varchar DEFAULT NULL, updated_date timestamp DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
	INSERT INTO DamageCodes (DamageCode, DamageCodeType, LanguageCode, DamageCodeDesc, UpdatedDate)
	VALUES (damage_code, coalesce(damage_code_type, ''), coalesce(language_code, ''), coalesce(damage_code_desc, ''),
		updated_date);
$$;

-------------------------------------------------------------------------------------------------
-- Walking the concern code tree
-- FrmJob passes codes cut from "CODE - text" with the space before the dash, so trailing blanks
-- are ignored, as SQL Server ignores them in comparisons.
-------------------------------------------------------------------------------------------------

-- Select_ConcernCode_Children: the child codes of one concern code (ConcernCode,
-- ConcernCodeDesc). Callers: FrmJob (top and middle complaint lists), printConcernCodes.
CREATE OR REPLACE FUNCTION Select_ConcernCode_Children(concern_code varchar DEFAULT NULL)
RETURNS TABLE (ConcernCode varchar, ConcernCodeDesc varchar)
LANGUAGE sql STABLE AS $$
	SELECT v.ConcernCodeValue, coalesce(c.ConcernCodeDesc, '')
	FROM ConcernCodeValues v
	LEFT JOIN ConcernCodes c ON c.ConcernCode = v.ConcernCodeValue AND c.LanguageCode = v.LanguageCode
	WHERE v.ConcernCode = rtrim(concern_code)
	ORDER BY v.ConcernCodeValue;
$$;

-- Select_ConcernCode_Parent: the concern code that has the given code as a value (ConcernCode).
-- Caller: FrmJob.GetParentCode.
CREATE OR REPLACE FUNCTION Select_ConcernCode_Parent(concern_code_value varchar DEFAULT NULL)
RETURNS TABLE (ConcernCode varchar)
LANGUAGE sql STABLE AS $$
	SELECT v.ConcernCode FROM ConcernCodeValues v WHERE v.ConcernCodeValue = rtrim(concern_code_value);
$$;
