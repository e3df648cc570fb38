-- Sales returns: a return (header SalesReturn, lines History TTYPE 'R' with BILLNO2 = the sales bill) gives stock back to the
-- batch it was sold from (Stockmaster SRQty); the form posts its ledger lines (PASSEDFROM 'SALESRTN').

-- The next free return number of the year: R1, R2, R3 ... (apart from the sales bill numbers, which share SalesRemarks).
CREATE OR REPLACE FUNCTION SalesReturn_NextNumber(p_fy citext) RETURNS citext LANGUAGE sql AS $$
    SELECT Next_Number(array_agg(Billno), 'R') FROM SalesReturn WHERE FY = p_fy
$$;

-- The number the form proposes for a new return (SalesReturn_Insert allocates the real one).
CREATE OR REPLACE FUNCTION SalesReturn_NextBillno(p_fy citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT SalesReturn_NextNumber(p_fy) AS BILLNO;
    RETURN NEXT c;
END $$;

-- The year's returns (of every shop) whose number or customer holds the search text, latest first.
CREATE OR REPLACE FUNCTION Lov_SalesReturn(p_fy citext, p_skey citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT r.Shopno, r.Billno, r.Transdate, NULL::citext AS IRN, r.PymtType, r.Accountcode, r.Accountname, d.CCNO, r.SaleAmt,
                      r.DiscAmt, r.CD1Amt, r.gstamt, r.cessamt, r.BillAmt, r.Itcount
               FROM SalesReturn r LEFT JOIN AccountDetails d ON d.ACCOUNTCODE = r.Accountcode
               WHERE r.FY = p_fy
                 AND (coalesce(p_skey, '') = '' OR r.Billno LIKE p_skey || '%' OR r.Accountcode LIKE p_skey || '%' OR r.Accountname LIKE '%' || p_skey || '%')
               ORDER BY r.Transdate DESC, length(r.Billno) DESC, r.Billno DESC;
    RETURN NEXT c;
END $$;

-- The sales lines of an item billed to the account in the shop up to the date, with the quantity already returned on
-- other returns (rtnqty); pymttype is the bill's, as the form's payment list shows it.
CREATE OR REPLACE FUNCTION SalesReturn_ItemPurchased(p_fy citext, p_shopno int, p_billno citext, p_accountcode citext, p_itemcode citext,
    p_dt1 timestamp DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT h.BILLNO, m.Transdate, h.PurchRate, h.SaleRate, h.BasicRate, sum(h.QTY) AS BilledQty,
                      coalesce((SELECT sum(r.QTY) FROM History r WHERE r.FY = h.FY AND r.TTYPE = 'R' AND r.BILLNO2 = h.BILLNO
                                AND r.ITEMCODE = h.ITEMCODE AND r.PurchRate = h.PurchRate AND r.BILLNO IS DISTINCT FROM p_billno), 0) AS RtnQty,
                      max(h.DiscPerc) AS DiscPerc, sum(h.DiscAmt) AS DiscAmt, h.gst, h.cess,
                      CASE WHEN m.PymtType = 0 THEN 'Cash' ELSE 'Credit' END AS PymtType
               FROM History h JOIN SalesMaster m ON m.FY = h.FY AND m.Billno = h.BILLNO
               WHERE h.FY = p_fy AND h.TTYPE = 'S' AND h.Shopno = p_shopno AND h.ITEMCODE = p_itemcode AND m.Accountcode = p_accountcode
                 AND (p_dt1 IS NULL OR m.Transdate < p_dt1::date + 1)
               GROUP BY h.FY, h.BILLNO, h.ITEMCODE, m.Transdate, m.PymtType, h.PurchRate, h.SaleRate, h.BasicRate, h.gst, h.cess
               ORDER BY m.Transdate DESC, h.BILLNO DESC;
    RETURN NEXT c;
END $$;

-- A return's header: the customer's address, state and contact, its remarks, and the QR text (as for a sales bill without
-- an IRN: seller and buyer GSTIN, number, date, value, number of lines); QRImg (empty) takes the image the QR note makes.
CREATE OR REPLACE FUNCTION SalesReturn_SalesDetails(p_fy citext, p_billno citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT r.Billno, r.Shopno, r.Userid, r.Accountcode, r.LockedYN, r.Transdate, r.Accountname, a.Address1, a.Address2, a.Address3,
                      s.StateCode, s.StateName, coalesce(r.GSTIN, a.gstin) AS gstin, d.MOBILENO, d.EMAILID, k.Remarks, r.PymtType,
                      r.SaleAmt, r.DiscAmt, r.CD1Perc, r.CD1Amt, r.gstamt, r.cgstamt, r.sgstamt, r.igstamt, r.cessamt, r.BillAmt, r.RndAmt,
                      r.Itcount, 'SellerGstin:' || coalesce(f.GSTIN, '') || ';BuyerGstin:' || coalesce(r.GSTIN, a.gstin, '') || ';DocNo:' || r.Billno
                          || ';DocDt:' || to_char(r.Transdate, 'DD/MM/YYYY') || ';TotInvVal:' || r.RndAmt || ';ItemCnt:' || coalesce(r.Itcount, 0) AS QRCode,
                      NULL::bytea AS QRImg
               FROM SalesReturn r
               LEFT JOIN AccountMaster a ON a.AccountCode = r.Accountcode
               LEFT JOIN LATERAL Account_State(p_fy, a.StateCode) s ON true
               LEFT JOIN AccountDetails d ON d.ACCOUNTCODE = r.Accountcode
               LEFT JOIN SalesRemarks k ON k.FY = r.FY AND k.Billno = r.Billno
               LEFT JOIN Setup f ON f.fy = r.FY
               WHERE r.FY = p_fy AND r.Billno = p_billno;
    RETURN NEXT c;
END $$;

-- A return's lines with the sales bill each came from (its date and the quantity billed on it).
CREATE OR REPLACE FUNCTION SalesReturn_SalesDetails2(p_fy citext, p_billno citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT h.ITEMCODE, i.ItemName, i.hsncode, h.BILLNO2, m.Transdate,
                      (SELECT sum(s.QTY) FROM History s WHERE s.FY = h.FY AND s.TTYPE = 'S' AND s.BILLNO = h.BILLNO2 AND s.ITEMCODE = h.ITEMCODE
                       AND s.PurchRate = h.PurchRate) AS BilledQty,
                      h.PurchRate, h.SaleRate, h.BasicRate, h.QTY, h.DiscPerc, h.DiscAmt, h.CD1Amt, h.gst, h.cgst, h.cgstamt, h.sgst, h.sgstamt,
                      h.igst, h.igstamt, h.cess, h.cessamt, h.AMOUNT
               FROM History h
               JOIN ItemMaster i ON i.ItemCode = h.ITEMCODE
               LEFT JOIN SalesMaster m ON m.FY = h.FY AND m.Billno = h.BILLNO2
               WHERE h.FY = p_fy AND h.BILLNO = p_billno AND h.TTYPE = 'R'
               ORDER BY h.ordinalno;
    RETURN NEXT c;
END $$;

-- A new return: takes the next number, writes the header (GSTIN from the account) and its remarks, and leaves the number
-- as the one row of TempBillno for the form to read back.
CREATE OR REPLACE PROCEDURE SalesReturn_Insert(p_fy citext, p_shopno int, p_billno citext, p_transdate timestamp, p_accountcode citext,
    p_accountname citext, p_pymttype citext, p_saleamt numeric, p_discamt numeric, p_cd1perc numeric, p_cd1amt numeric, p_cgstamt numeric,
    p_sgstamt numeric, p_igstamt numeric, p_cessamt numeric, p_billamt numeric, p_itcount int, p_userid citext, p_userid2 citext DEFAULT NULL,
    p_remarks citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE v_billno citext := SalesReturn_NextNumber(p_fy);
BEGIN
    INSERT INTO SalesReturn(FY, Shopno, Billno, Transdate, PymtType, Accountcode, Accountname, GSTIN, SaleAmt, DiscAmt, CD1Perc, CD1Amt,
                            gstamt, cgstamt, sgstamt, igstamt, cessamt, BillAmt, RndAmt, Itcount, Userid, userid2)
    SELECT p_fy, p_shopno, v_billno, p_transdate, p_pymttype, p_accountcode, p_accountname, nullif(a.gstin, ''), p_saleamt, p_discamt,
           p_cd1perc, p_cd1amt, p_cgstamt + p_sgstamt + p_igstamt, p_cgstamt, p_sgstamt, p_igstamt, p_cessamt, p_billamt, round(p_billamt, 0),
           p_itcount, p_userid, p_userid2
    FROM (SELECT 1) x LEFT JOIN AccountMaster a ON a.AccountCode = p_accountcode;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
    INSERT INTO SalesRemarks(Billno, Remarks, FY) SELECT v_billno, p_remarks, p_fy WHERE p_remarks IS NOT NULL;
    DELETE FROM TempBillno;
    INSERT INTO TempBillno(BILLNO, BT, USERID) VALUES (v_billno, 'R', p_userid2);
END $$;

-- An edited or deleted return (deleted: all amounts 0): the header's figures and remarks.
CREATE OR REPLACE PROCEDURE SalesReturn_Update(p_fy citext, p_shopno int, p_billno citext, p_transdate timestamp, p_accountcode citext,
    p_accountname citext, p_pymttype citext, p_saleamt numeric, p_discamt numeric, p_cd1perc numeric, p_cd1amt numeric, p_cgstamt numeric,
    p_sgstamt numeric, p_igstamt numeric, p_cessamt numeric, p_billamt numeric, p_itcount int, p_userid citext, p_userid2 citext DEFAULT NULL,
    p_remarks citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE SalesReturn SET Shopno = p_shopno, Transdate = p_transdate, PymtType = p_pymttype, Accountcode = p_accountcode,
           Accountname = p_accountname, GSTIN = (SELECT nullif(gstin, '') FROM AccountMaster WHERE AccountCode = p_accountcode),
           SaleAmt = p_saleamt, DiscAmt = p_discamt, CD1Perc = p_cd1perc, CD1Amt = p_cd1amt, gstamt = p_cgstamt + p_sgstamt + p_igstamt,
           cgstamt = p_cgstamt, sgstamt = p_sgstamt, igstamt = p_igstamt, cessamt = p_cessamt, BillAmt = p_billamt, RndAmt = round(p_billamt, 0),
           Itcount = p_itcount, Userid = p_userid, userid2 = p_userid2
    WHERE FY = p_fy AND Billno = p_billno;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
    DELETE FROM SalesRemarks WHERE FY = p_fy AND Billno = p_billno;
    INSERT INTO SalesRemarks(Billno, Remarks, FY) SELECT p_billno, p_remarks, p_fy WHERE p_remarks IS NOT NULL;
END $$;

-- One returned line (History TTYPE 'R', BILLNO2 = the sales bill it came from).
CREATE OR REPLACE PROCEDURE SalesReturn_InsertHistory(p_fy citext, p_shopno int, p_billno citext, p_billno2 citext, p_transdate timestamp,
    p_accountcode citext, p_itemcode citext, p_purchrate numeric, p_salerate numeric, p_basicrate numeric, p_qty numeric, p_discperc numeric,
    p_discamt numeric, p_cd1perc numeric, p_cd1amt numeric, p_gst numeric, p_cgst numeric, p_cgstamt numeric, p_sgst numeric,
    p_sgstamt numeric, p_igst numeric, p_igstamt numeric, p_cess numeric, p_cessamt numeric, p_amount numeric, p_userid citext,
    p_ordinalno int, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO History(FY, BILLNO, BILLNO2, TRANSDATE, TTYPE, ACCOUNTCODE, ITEMCODE, Shopno, PurchRate, SaleRate, BasicRate, QTY, DiscPerc,
                        DiscAmt, CD1Perc, CD1Amt, gst, gstamt, cgst, cgstamt, sgst, sgstamt, igst, igstamt, cess, cessamt, AMOUNT, ordinalno, USERID)
    VALUES (p_fy, p_billno, p_billno2, p_transdate, 'R', p_accountcode, p_itemcode, p_shopno, p_purchrate, p_salerate, p_basicrate, p_qty,
            p_discperc, p_discamt, p_cd1perc, p_cd1amt, p_gst, p_cgstamt + p_sgstamt + p_igstamt, p_cgst, p_cgstamt, p_sgst, p_sgstamt,
            p_igst, p_igstamt, p_cess, p_cessamt, p_amount, p_ordinalno, p_userid);
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- After a return's lines are written: their quantities come back into stock.
CREATE OR REPLACE PROCEDURE SalesReturn_UpdateStock_Forward(p_fy citext, p_billno citext)
LANGUAGE plpgsql AS $$
BEGIN
    CALL Stock_Move(p_fy, p_billno, '{R}', 1);
END $$;

-- Before a return is rewritten or deleted: its quantities leave stock again and its lines are removed.
CREATE OR REPLACE PROCEDURE SalesReturn_UpdateStock_Reverse(p_fy citext, p_billno citext)
LANGUAGE plpgsql AS $$
BEGIN
    CALL Stock_Move(p_fy, p_billno, '{R}', -1);
    DELETE FROM History WHERE FY = p_fy AND BILLNO = p_billno AND TTYPE = 'R';
END $$;
