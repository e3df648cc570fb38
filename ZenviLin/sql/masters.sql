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

-- An account's state code and name: its own, or (an account without a state) the firm's state of the year.
CREATE OR REPLACE FUNCTION Account_State(p_fy citext, p_statecode citext) RETURNS TABLE(StateCode citext, StateName citext) LANGUAGE sql AS $$
    SELECT code, (SELECT StateName FROM StateMaster WHERE StateCode = code)
    FROM coalesce(p_statecode, (SELECT statecode FROM Setup ORDER BY (fy = p_fy) DESC, yearfrom DESC LIMIT 1)) code
$$;

-- One account with its state (Account_State), card number and current credit card (blocked flag, remarks).
CREATE OR REPLACE FUNCTION Common_AccountDetails(p_fy citext DEFAULT NULL, p_accountcode citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT a.AccountCode, a.AccountName, a.Address1, a.Address2, a.Address3, s.StateCode, s.StateName, a.GSTIN,
                      d.CCNO, a.AccountType, coalesce(a.MaxCrdAmt, 0) AS MaxCrdAmt, cc.BlockedYN, a.AccountStatus, cc.Remarks AS ccnoremarks, a.ActGroupCode
               FROM AccountMaster a
               LEFT JOIN LATERAL Account_State(p_fy, a.StateCode) s ON true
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

-- Credit cards of one account, the current one first.
CREATE OR REPLACE FUNCTION Common_AccountCreditCards(p_accountcode citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT AccountCode, Ccno, StartDate, EndDate, BlockedYN, Remarks FROM AccountCreditCards
               WHERE AccountCode = p_accountcode ORDER BY StartDate DESC;
    RETURN NEXT c;
END $$;

-- HSN codes (CommodityMaster).
CREATE OR REPLACE FUNCTION Common_HSNDESC(p_hsncode citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT hsncode, hsndesc FROM CommodityMaster WHERE hsncode = p_hsncode;
    RETURN NEXT c;
END $$;

-- HSN codes whose code starts with, or description holds, the search text.
CREATE OR REPLACE FUNCTION Lov_HSNCODEs(p_skey citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT hsncode, hsndesc FROM CommodityMaster
               WHERE coalesce(p_skey, '') = '' OR hsncode LIKE p_skey || '%' OR hsndesc LIKE '%' || p_skey || '%'
               ORDER BY hsncode;
    RETURN NEXT c;
END $$;

CREATE OR REPLACE PROCEDURE CommodityMaster_Insert(p_hsncode citext, p_hsndesc citext, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO CommodityMaster(hsncode, hsndesc) VALUES (p_hsncode, p_hsndesc);
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

CREATE OR REPLACE PROCEDURE CommodityMaster_Update(p_hsncode citext, p_hsndesc citext, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE CommodityMaster SET hsndesc = p_hsndesc WHERE hsncode = p_hsncode;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- Refused (foreign key) while an item still carries the code.
CREATE OR REPLACE PROCEDURE CommodityMaster_Delete(p_hsncode citext, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM CommodityMaster WHERE hsncode = p_hsncode;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- An item tagged under an HSN code takes the code, GST and margin given.
CREATE OR REPLACE PROCEDURE CommodityMaster_UpdateItems(p_itemcode citext, p_hsncode citext, p_gst numeric DEFAULT 0, p_mrg numeric DEFAULT 0, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE ItemMaster SET hsncode = p_hsncode, gst = p_gst, mrg = p_mrg WHERE ItemCode = p_itemcode;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- Units and item groups for the Item Master's lists.
CREATE OR REPLACE FUNCTION Lov_Uom() RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT UOM, UOMDESC FROM UnitOfMeasure ORDER BY UOM;
    RETURN NEXT c;
END $$;

CREATE OR REPLACE FUNCTION Lov_ItemGroups(p_skey citext DEFAULT NULL, p_selectallyn citext DEFAULT NULL, p_mainitemgroupid citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT ItemGroup, ItemGroupName FROM ItemGroups
               WHERE coalesce(p_skey, '') = '' OR ItemGroup LIKE p_skey || '%' OR ItemGroupName LIKE '%' || p_skey || '%'
               ORDER BY ItemGroupName;
    RETURN NEXT c;
END $$;

-- Every rate row (all shops) of one item in the year.
CREATE OR REPLACE FUNCTION Common_ItemStock(p_fy citext, p_itemcode citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT PurchRate, shopno, mrg, gst, cess, AM, Salerate, Basicrate, BQty, OQty, PQty, PRQty, SQty, SRQty,
                      HQty, DQty, EQty, GTOQty, GTIQty, EffDate, Pfr
               FROM Stockmaster WHERE FY = p_fy AND Itemcode = p_itemcode
               ORDER BY shopno, PurchRate;
    RETURN NEXT c;
END $$;

CREATE OR REPLACE PROCEDURE ItemMaster_Insert(p_itemcode citext, p_itemname citext, p_itemgroup citext, p_hsncode citext DEFAULT NULL,
    p_gst numeric DEFAULT 0, p_cess numeric DEFAULT 0, p_mrg numeric DEFAULT 0, p_uom citext DEFAULT NULL, p_reorderpoint numeric DEFAULT 0,
    p_userid citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO ItemMaster(ItemCode, ItemName, ItemGroup, hsncode, gst, cess, mrg, Uom, ReorderPoint, UserId)
    VALUES (p_itemcode, p_itemname, p_itemgroup, p_hsncode, p_gst, p_cess, p_mrg, p_uom, p_reorderpoint, p_userid);
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

CREATE OR REPLACE PROCEDURE ItemMaster_Update(p_itemcode citext, p_itemname citext, p_itemgroup citext, p_hsncode citext DEFAULT NULL,
    p_gst numeric DEFAULT 0, p_cess numeric DEFAULT 0, p_mrg numeric DEFAULT 0, p_uom citext DEFAULT NULL, p_reorderpoint numeric DEFAULT 0,
    p_userid citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE ItemMaster SET ItemName = p_itemname, ItemGroup = p_itemgroup, hsncode = p_hsncode, gst = p_gst, cess = p_cess, mrg = p_mrg,
           Uom = p_uom, ReorderPoint = p_reorderpoint, UserId = p_userid
    WHERE ItemCode = p_itemcode;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- The item and its rate rows; refused (foreign key) once a rate row has History lines.
CREATE OR REPLACE PROCEDURE ItemMaster_Delete(p_itemcode citext, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM Stockmaster WHERE Itemcode = p_itemcode;
    DELETE FROM ItemMaster WHERE ItemCode = p_itemcode;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- Adds or updates one rate row (FY, item, shop, purchase rate): rates, taxes, A/M, opening quantity, and the balance.
CREATE OR REPLACE PROCEDURE ITEMMASTER_STOCKMASTER_UPDATE(p_fy citext, p_itemcode citext, p_purchrate numeric, p_shopno numeric,
    p_mrg numeric DEFAULT 0, p_gst numeric DEFAULT 0, p_cess numeric DEFAULT 0, p_am citext DEFAULT 'M', p_salerate numeric DEFAULT 0,
    p_basicrate numeric DEFAULT 0, p_oqty numeric DEFAULT 0, p_effdate timestamp DEFAULT NULL, p_userid citext DEFAULT NULL,
    INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE Stockmaster SET mrg = p_mrg, gst = p_gst, cess = p_cess, AM = p_am, Salerate = p_salerate, Basicrate = p_basicrate,
           OQty = p_oqty, EffDate = coalesce(p_effdate, now()::date), Userid = p_userid,
           BQty = p_oqty + coalesce(PQty, 0) - coalesce(PRQty, 0) - coalesce(SQty, 0) + coalesce(SRQty, 0) - coalesce(HQty, 0)
                - coalesce(DQty, 0) + coalesce(EQty, 0) - coalesce(GTOQty, 0) + coalesce(GTIQty, 0)
    WHERE FY = p_fy AND Itemcode = p_itemcode AND shopno = p_shopno AND PurchRate = p_purchrate;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
    IF rowcount = 0 THEN
        INSERT INTO Stockmaster(FY, Itemcode, shopno, PurchRate, mrg, gst, cess, AM, Salerate, Basicrate, OQty, BQty,
                                PQty, PRQty, SQty, SRQty, HQty, DQty, EQty, GTOQty, GTIQty, EffDate, Userid)
        VALUES (p_fy, p_itemcode, p_shopno, p_purchrate, p_mrg, p_gst, p_cess, p_am, p_salerate, p_basicrate, p_oqty, p_oqty,
                0, 0, 0, 0, 0, 0, 0, 0, 0, coalesce(p_effdate, now()::date), p_userid);
        GET DIAGNOSTICS rowcount = ROW_COUNT;
    END IF;
END $$;

-- One rate row; the form allows it only while the row has no movement.
CREATE OR REPLACE PROCEDURE ItemMaster_StockMaster_Delete(p_fy citext, p_itemcode citext, p_purchrate numeric, p_shopno int, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM Stockmaster WHERE FY = p_fy AND Itemcode = p_itemcode AND shopno = p_shopno AND PurchRate = p_purchrate;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;
