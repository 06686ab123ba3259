-- GarbeTro database: the rows a fresh install of the sample dealer needs to start
-- (loaded by "load.sh --sample").
-- Only the dealer row of the BACCode in OWS.xml (12345!01), which Select_Bac returns with its
-- DealerName. CacheManager.LoadCachedTables needs no rows: the job statuses are built in memory
-- and the concern, condition and damage code lists start empty until the standard codes job
-- downloads them. No passwords are stored, so none is asked for.

SET search_path = dbo, public;

INSERT INTO BACs (BAC, DealerName, Address1, City, State, Zip)
VALUES ('12345!01', 'Sample Motors', '100 Main Street', 'Dearborn', 'MI', '48120');
