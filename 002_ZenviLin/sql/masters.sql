-- Masters: accounts, items, HSN codes, groups and units; the account and item lookups.

-- Accounts of the groups in a comma list (null: every account) whose code or name holds the search text.
CREATE OR REPLACE FUNCTION Lov_AccountList(p_actgroupcode citext DEFAULT NULL, p_skey citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT a.AccountCode, a.AccountName, a.ActGroupCode, a.Address1, a.Address2, a.Address3, a.GSTIN
               FROM AccountMaster a
               WHERE (coalesce(p_actgroupcode, '') = '' OR a.ActGroupCode::text = ANY (string_to_array(replace(p_actgroupcode::text, ' ', ''), ',')))
                 AND (coalesce(p_skey, '') = '' OR a.AccountCode LIKE p_skey || '%' OR a.AccountName LIKE '%' || p_skey || '%')
               ORDER BY a.AccountName;
    RETURN NEXT c;
END $$;

-- One account with its state name, card number and current credit card (blocked flag, remarks).
CREATE OR REPLACE FUNCTION Common_AccountDetails(p_fy citext DEFAULT NULL, p_accountcode citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT a.AccountCode, a.AccountName, a.Address1, a.Address2, a.Address3, a.StateCode, s.StateName, a.GSTIN,
                      d.CCNO, d.MOBILENO, d.EMAILID, a.AccountType, coalesce(a.MaxCrdAmt, 0) AS MaxCrdAmt, cc.BlockedYN, a.AccountStatus,
                      cc.Remarks AS ccnoremarks, a.ActGroupCode, a.DeptCode, a.StartDate
               FROM AccountMaster a
               LEFT JOIN StateMaster s ON s.StateCode = a.StateCode
               LEFT JOIN AccountDetails d ON d.AccountCode = a.AccountCode
               LEFT JOIN LATERAL (SELECT k.BlockedYN, k.Remarks FROM AccountCreditCards k WHERE k.AccountCode = a.AccountCode
                                  ORDER BY k.StartDate DESC LIMIT 1) cc ON true
               WHERE a.AccountCode = p_accountcode;
    RETURN NEXT c;
END $$;

-- Balance (Dr positive) of one account as on a date: the year's opening (AccountBalances.BAL1) and the ledger up to that day.
CREATE OR REPLACE FUNCTION Accounts_OpeningBalance(p_fy citext, p_accountcode citext, p_dt1 timestamp DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT coalesce((SELECT sum(BAL1) FROM AccountBalances WHERE FY = p_fy AND AccountCode = p_accountcode), 0)
                    + coalesce((SELECT sum(CASE WHEN TType = 'D' THEN Amount ELSE -Amount END) FROM AccountLedger
                                WHERE FY = p_fy AND AccountCode = p_accountcode
                                  AND (p_dt1 IS NULL OR TransDate < p_dt1::date + 1)), 0) AS OPBALAMT
               FROM AccountMaster WHERE AccountCode = p_accountcode;
    RETURN NEXT c;
END $$;

CREATE OR REPLACE PROCEDURE AccountMaster_Insert(p_accountcode citext, p_accountname citext, p_actgroupcode citext,
    p_address1 citext DEFAULT NULL, p_address2 citext DEFAULT NULL, p_address3 citext DEFAULT NULL, p_statecode citext DEFAULT NULL,
    p_gstin citext DEFAULT NULL, p_maxcrdamt numeric DEFAULT 0, p_userid citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO AccountMaster(AccountCode, AccountName, ActGroupCode, Address1, Address2, Address3, StateCode, GSTIN, MaxCrdAmt, StartDate, UserID)
    VALUES (p_accountcode, p_accountname, p_actgroupcode, p_address1, p_address2, p_address3, p_statecode, nullif(p_gstin, ''), p_maxcrdamt, now()::date, p_userid);
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

CREATE OR REPLACE PROCEDURE AccountMaster_Update(p_accountcode citext, p_accountname citext, p_actgroupcode citext,
    p_address1 citext DEFAULT NULL, p_address2 citext DEFAULT NULL, p_address3 citext DEFAULT NULL, p_statecode citext DEFAULT NULL,
    p_gstin citext DEFAULT NULL, p_maxcrdamt numeric DEFAULT 0, p_userid citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE AccountMaster SET AccountName = p_accountname, ActGroupCode = p_actgroupcode, Address1 = p_address1, Address2 = p_address2,
           Address3 = p_address3, StateCode = p_statecode, GSTIN = nullif(p_gstin, ''), MaxCrdAmt = p_maxcrdamt, UserID = p_userid
    WHERE AccountCode = p_accountcode;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- One item with its HSN description.
CREATE OR REPLACE FUNCTION Common_ItemDetails(p_itemcode citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT i.ItemCode, i.ItemName, i.ItemGroup, i.mrg, i.gst, i.cess, i.hsncode, h.hsndesc, i.ReorderPoint, i.Uom
               FROM ItemMaster i LEFT JOIN CommodityMaster h ON h.hsncode = i.hsncode
               WHERE i.ItemCode = p_itemcode;
    RETURN NEXT c;
END $$;

-- Items whose code or name holds the search text; unless p_showallitems is 'Y', only those with a rate row in the year (and shop, when given).
CREATE OR REPLACE FUNCTION Lov_ItemsAll(p_fy citext DEFAULT NULL, p_shopno int DEFAULT NULL, p_skey citext DEFAULT NULL, p_showallitems citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT i.ItemCode, i.ItemName, i.ItemGroup, i.hsncode, i.gst, i.Uom
               FROM ItemMaster i
               WHERE (coalesce(p_skey, '') = '' OR i.ItemCode LIKE p_skey || '%' OR i.ItemName LIKE '%' || p_skey || '%')
                 AND (p_showallitems = 'Y' OR EXISTS (SELECT 'x' FROM Stockmaster s WHERE s.Itemcode = i.ItemCode AND s.FY = p_fy
                                                     AND (p_shopno IS NULL OR s.shopno = p_shopno)))
               ORDER BY i.ItemName;
    RETURN NEXT c;
END $$;
