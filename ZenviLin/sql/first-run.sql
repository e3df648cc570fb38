-- The data the first start needs (run by the program when UserMaster has no row): the main shop, the ADMIN user
-- (password "admin"), the Setup row of the current financial year (its code and dates the program passes as @FY,
-- @YEARFROM and @YEARTO), the unit Pcs that Item Master selects by default, and the six config variables naming
-- the damage/shortage/excess ledger accounts (the entries' own CLAIM against PURCH). Firm details and these
-- accounts are the user's to change.
INSERT INTO ShopMaster(Shopno, ShopName) SELECT 1, 'MAIN SHOP' WHERE NOT EXISTS (SELECT 'x' FROM ShopMaster WHERE Shopno = 1);
INSERT INTO UserMaster(USERID, UserName, CREATEDDATE, PASSWORD, ACTIVEYN, Shopno, adminyn) VALUES ('ADMIN', 'ADMINISTRATOR', getdate(), 'admin', 'Y', 1, 'Y');
INSERT INTO Setup(fy, firmname, address1, address2, address3, statecode, Phoneno, yearfrom, yearto, GSTIN, flno) VALUES (@FY, 'MY FIRM', 'ADDRESS LINE 1', 'ADDRESS LINE 2', 'CITY', 'MH', '', @YEARFROM, @YEARTO, '', '');
INSERT INTO UnitOfMeasure(UOM, UOMDESC) VALUES ('Pcs', 'PIECES');
INSERT INTO DrarobexConfig(CFGVARNAME, CFGVARVALUE) VALUES ('DAMAGEDEBIT', 'CLAIM'), ('DAMAGECREDIT', 'PURCH'), ('SHORTAGEDEBIT', 'CLAIM'), ('SHORTAGECREDIT', 'PURCH'), ('EXCESSDEBIT', 'PURCH'), ('EXCESSCREDIT', 'CLAIM');
