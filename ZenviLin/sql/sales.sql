-- Sales bills; and the ledger posting and stock moves every posting form shares (LedgerInsert_Forward / _Reverse, Stock_Move).

-- One AccountLedger line of a document (voucher number + PASSEDFROM series).
CREATE OR REPLACE PROCEDURE LedgerInsert_Forward(p_fy citext, p_transdate timestamp, p_voucherno citext, p_accountcode citext,
    p_ttype citext, p_amount numeric, p_passedfrom citext, p_userid citext DEFAULT NULL, p_narration citext DEFAULT NULL,
    p_postedyn citext DEFAULT NULL, p_postedon timestamp DEFAULT NULL, p_credittype citext DEFAULT NULL, p_paccountcode citext DEFAULT NULL,
    p_transid citext DEFAULT NULL, p_accountcode2 citext DEFAULT NULL, p_ordinalno int DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO AccountLedger(FY, TransDate, VoucherNo, PAccountCode, AccountCode, TType, Amount, Narration, PassedFrom, TransID,
                              AccountCode2, PostedYN, PostedOn, Ordinalno, UserID, credittype)
    VALUES (p_fy, p_transdate, p_voucherno, p_paccountcode, p_accountcode, upper(p_ttype), p_amount, p_narration, p_passedfrom, p_transid,
            p_accountcode2, p_postedyn, p_postedon, p_ordinalno, p_userid, nullif(p_credittype, '')::int);
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- Removes every ledger line of a document before it is posted again or deleted.
CREATE OR REPLACE PROCEDURE LedgerInsert_Reverse(p_fy citext, p_voucherno citext, p_passedfrom citext, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM AccountLedger WHERE FY = p_fy AND VoucherNo = p_voucherno AND PassedFrom = p_passedfrom;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- Moves the quantities of a document's History lines (FY + BILLNO, TTYPE one of p_ttypes) into their batches' buckets:
-- S sale SQty, R sales return SRQty, B purchase return PRQty, D damage DQty, H shortage HQty, X excess EQty; p_sign 1
-- adds them, -1 takes them back. The balance moves with them (BQty = OQty + PQty - PRQty - SQty + SRQty - HQty - DQty + EQty - GTOQty + GTIQty).
CREATE OR REPLACE PROCEDURE Stock_Move(p_fy citext, p_billno citext, p_ttypes citext[], p_sign int)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE Stockmaster s SET SQty = coalesce(s.SQty, 0) + p_sign * h.s, SRQty = coalesce(s.SRQty, 0) + p_sign * h.r,
           PRQty = coalesce(s.PRQty, 0) + p_sign * h.b, DQty = coalesce(s.DQty, 0) + p_sign * h.d,
           HQty = coalesce(s.HQty, 0) + p_sign * h.h, EQty = coalesce(s.EQty, 0) + p_sign * h.x,
           BQty = coalesce(s.OQty, 0) + coalesce(s.PQty, 0) - coalesce(s.PRQty, 0) - coalesce(s.SQty, 0) + coalesce(s.SRQty, 0)
                - coalesce(s.HQty, 0) - coalesce(s.DQty, 0) + coalesce(s.EQty, 0) - coalesce(s.GTOQty, 0) + coalesce(s.GTIQty, 0)
                + p_sign * (h.r + h.x - h.s - h.b - h.d - h.h)
    FROM (SELECT ITEMCODE, Shopno, PurchRate, coalesce(sum(QTY) FILTER (WHERE TTYPE = 'S'), 0) AS s,
                 coalesce(sum(QTY) FILTER (WHERE TTYPE = 'R'), 0) AS r, coalesce(sum(QTY) FILTER (WHERE TTYPE = 'B'), 0) AS b,
                 coalesce(sum(QTY) FILTER (WHERE TTYPE = 'D'), 0) AS d, coalesce(sum(QTY) FILTER (WHERE TTYPE = 'H'), 0) AS h,
                 coalesce(sum(QTY) FILTER (WHERE TTYPE = 'X'), 0) AS x
          FROM History WHERE FY = p_fy AND BILLNO = p_billno AND TTYPE = ANY (p_ttypes)
          GROUP BY ITEMCODE, Shopno, PurchRate) h
    WHERE s.FY = p_fy AND s.Itemcode = h.ITEMCODE AND s.shopno = h.Shopno AND s.PurchRate = h.PurchRate;
END $$;

-- Items with stock rows in the shop this year whose code or name holds the search text.
CREATE OR REPLACE FUNCTION Lov_Items(p_fy citext DEFAULT NULL, p_shopno int DEFAULT NULL, p_skey citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT i.ItemCode, i.ItemName, sum(s.BQty) AS BQty, max(s.Salerate) AS SaleRate
               FROM ItemMaster i JOIN Stockmaster s ON s.Itemcode = i.ItemCode AND s.FY = p_fy AND (p_shopno IS NULL OR s.shopno = p_shopno)
               WHERE coalesce(p_skey, '') = '' OR i.ItemCode LIKE p_skey || '%' OR i.ItemName LIKE '%' || p_skey || '%'
               GROUP BY i.ItemCode, i.ItemName
               ORDER BY i.ItemName;
    RETURN NEXT c;
END $$;

-- The next number of a series: p_prefix, then one more than the highest serial that follows p_prefix among p_numbers (the
-- series' numbers so far; numbers of another form are passed over), zero-padded to p_width digits.
CREATE OR REPLACE FUNCTION Next_Number(p_numbers citext[], p_prefix text DEFAULT '', p_width int DEFAULT 1) RETURNS citext LANGUAGE sql AS $$
    SELECT (p_prefix || lpad(n::text, greatest(p_width, length(n::text)), '0'))::citext
    FROM (SELECT coalesce(max(substr(x, length(p_prefix) + 1)::numeric), 0) + 1 AS n FROM unnest(p_numbers) x
          WHERE x ~ ('^' || p_prefix || '[0-9]+$')) s
$$;

-- The next free sales bill number of the year: 10 characters, the year's code then an 8-digit serial
-- (the GST sales register opens only 10-character bill numbers).
CREATE OR REPLACE FUNCTION Sales_NextNumber(p_fy citext) RETURNS citext LANGUAGE sql AS $$
    SELECT Next_Number(array_agg(Billno), p_fy, 8) FROM SalesMaster WHERE FY = p_fy
$$;

-- The number the form proposes for a new bill (Sales_Insert allocates the real one).
CREATE OR REPLACE FUNCTION Sales_NextBillno(p_fy citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT Sales_NextNumber(p_fy) AS BILLNO;
    RETURN NEXT c;
END $$;

-- A bill: its header (with the customer's address and state, and its remarks), then its lines.
CREATE OR REPLACE FUNCTION Sales_SalesDetails(p_fy citext, p_billno citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor; c2 refcursor;
BEGIN
    OPEN c1 FOR SELECT m.Shopno, m.Userid, m.Bt, m.Accountcode, m.Transdate, m.Accountname, a.Address1, a.Address2, a.Address3,
                       s.StateCode, s.StateName, r.Remarks, m.PymtType, m.Credittype, m.CD1Perc, m.CD2Perc, m.CD2Amt, m.Disc1couponamt,
                       m.Disc1couponperc, m.Disc2couponamt, m.FrtAmt, m.Downpaymentamt, m.Processingfeeamt, m.Noofinstallments, m.Installmentamt, m.Itcount
                FROM SalesMaster m
                LEFT JOIN AccountMaster a ON a.AccountCode = m.Accountcode
                LEFT JOIN LATERAL Account_State(p_fy, a.StateCode) s ON true
                LEFT JOIN SalesRemarks r ON r.FY = m.FY AND r.Billno = m.Billno
                WHERE m.FY = p_fy AND m.Billno = p_billno;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT h.ITEMCODE, i.ItemName, i.hsncode, i.Uom, h.PurchRate, h.SaleRate, h.BasicRate, h.QTY, h.DiscPerc, h.DiscAmt,
                       h.CD1Amt, h.gst, h.cgst, h.cgstamt, h.sgst, h.sgstamt, h.igst, h.igstamt, h.cess, h.cessamt, h.AMOUNT
                FROM History h JOIN ItemMaster i ON i.ItemCode = h.ITEMCODE
                WHERE h.FY = p_fy AND h.BILLNO = p_billno AND h.TTYPE = 'S'
                ORDER BY h.ordinalno;
    RETURN NEXT c2;
END $$;

-- The stock batches (rate rows) of an item in a shop with their balance; a bill (or damage/shortage entry) being edited gets its own quantity back.
-- p_selectallyn 'Y' lists batches without a balance too.
CREATE OR REPLACE FUNCTION Sales_StockinHand(p_fy citext, p_billno citext DEFAULT NULL, p_itemcode citext DEFAULT NULL, p_shopno int DEFAULT NULL,
    p_transdate timestamp DEFAULT NULL, p_selectallyn citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT * FROM (
                   SELECT s.Itemcode, s.PurchRate, s.Salerate,
                          coalesce(s.BQty, 0) + coalesce((SELECT sum(h.QTY) FROM History h WHERE h.FY = s.FY AND h.BILLNO = p_billno AND h.TTYPE IN ('S', 'D', 'H')
                                                          AND h.ITEMCODE = s.Itemcode AND h.Shopno = s.shopno AND h.PurchRate = s.PurchRate), 0) AS BQty,
                          s.Basicrate, s.gst, s.cess, s.mrg, s.EffDate, s.shopno
                   FROM Stockmaster s
                   WHERE s.FY = p_fy AND s.Itemcode = p_itemcode AND (p_shopno IS NULL OR s.shopno = p_shopno)) x
               WHERE p_selectallyn = 'Y' OR x.BQty > 0
               ORDER BY x.EffDate, x.PurchRate;
    RETURN NEXT c;
END $$;

-- The processing fee of an instalment balance: the latest slab holding the amount.
CREATE OR REPLACE FUNCTION Sales_ProcessFee(p_amount numeric) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT processfee FROM ProcessFeeMaster WHERE p_amount BETWEEN loamt AND hoamt ORDER BY Effdate DESC NULLS LAST LIMIT 1;
    RETURN NEXT c;
END $$;

-- The customer's one-time credit (ledger lines of credit type 0) up to the date, leaving out the bill being edited.
CREATE OR REPLACE FUNCTION Accounts_OpeningBalance1Time2(p_fy citext, p_accountcode citext, p_billno citext DEFAULT NULL, p_dt1 timestamp DEFAULT NULL,
    p_dt2 timestamp DEFAULT NULL, p_userid citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT coalesce(sum(CASE WHEN TType = 'D' THEN Amount ELSE -Amount END), 0) AS opbalamt
               FROM AccountLedger
               WHERE FY = p_fy AND AccountCode = p_accountcode AND credittype = 0 AND (p_dt2 IS NULL OR TransDate < p_dt2::date + 1)
                 AND NOT (PassedFrom = 'SALE' AND VoucherNo IS NOT DISTINCT FROM p_billno);
    RETURN NEXT c;
END $$;

-- A new bill: takes the next number, writes the header (dated today; Sales_UpdateStock_Forward sets the lines' date) and
-- its remarks, and leaves the number as the one row of TempBillno for the form to read back.
CREATE OR REPLACE PROCEDURE Sales_Insert(p_bt citext, p_fy citext, p_shopno int, p_billno citext, p_accountcode citext, p_accountname citext,
    p_pymttype int, p_credittype int, p_saleamt numeric, p_discamt numeric, p_cd1perc numeric, p_cd1amt numeric, p_cgstamt numeric,
    p_sgstamt numeric, p_igstamt numeric, p_cessamt numeric, p_cd2perc numeric, p_cd2amt numeric, p_disc1couponamt numeric,
    p_disc1couponperc numeric, p_disc2couponamt numeric, p_billamt numeric, p_rndamt numeric, p_downpaymentamt numeric,
    p_processingfeeamt numeric, p_noofinstallments numeric, p_installmentamt numeric, p_frtamt numeric, p_itcount int,
    p_userid citext, p_userid2 citext DEFAULT NULL, p_gstin citext DEFAULT NULL, p_remarks citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE v_billno citext := Sales_NextNumber(p_fy);
BEGIN
    INSERT INTO SalesMaster(FY, Billno, Shopno, Bt, Transdate, PymtType, Credittype, Accountcode, Accountname, GSTIN, SaleAmt, DiscAmt,
                            CD1Perc, CD1Amt, cgstamt, sgstamt, igstamt, gstamt, cessamt, CD2Perc, CD2Amt, Disc1couponamt, Disc1couponperc,
                            Disc2couponamt, BillAmt, RndAmt, Downpaymentamt, Processingfeeamt, Noofinstallments, Installmentamt, FrtAmt,
                            Itcount, Userid, userid2)
    VALUES (p_fy, v_billno, p_shopno, p_bt, now()::date, p_pymttype, p_credittype, p_accountcode, p_accountname, p_gstin, p_saleamt, p_discamt,
            p_cd1perc, p_cd1amt, p_cgstamt, p_sgstamt, p_igstamt, p_cgstamt + p_sgstamt + p_igstamt, p_cessamt, p_cd2perc, p_cd2amt,
            p_disc1couponamt, p_disc1couponperc, p_disc2couponamt, p_billamt, p_rndamt, p_downpaymentamt, p_processingfeeamt,
            p_noofinstallments, p_installmentamt, p_frtamt, p_itcount, p_userid, p_userid2);
    GET DIAGNOSTICS rowcount = ROW_COUNT;
    INSERT INTO SalesRemarks(Billno, Remarks, FY) SELECT v_billno, p_remarks, p_fy WHERE p_remarks IS NOT NULL;
    DELETE FROM TempBillno;
    INSERT INTO TempBillno(BILLNO, BT, USERID) VALUES (v_billno, p_bt, p_userid2);
END $$;

-- An edited or deleted bill (deleted: all amounts 0): the header's figures, shop and remarks; its date stays.
CREATE OR REPLACE PROCEDURE Sales_Update(p_bt citext, p_fy citext, p_shopno int, p_billno citext, p_accountcode citext, p_accountname citext,
    p_pymttype int, p_credittype int, p_saleamt numeric, p_discamt numeric, p_cd1perc numeric, p_cd1amt numeric, p_cgstamt numeric,
    p_sgstamt numeric, p_igstamt numeric, p_cessamt numeric, p_cd2perc numeric, p_cd2amt numeric, p_disc1couponamt numeric,
    p_disc1couponperc numeric, p_disc2couponamt numeric, p_billamt numeric, p_rndamt numeric, p_downpaymentamt numeric,
    p_processingfeeamt numeric, p_noofinstallments numeric, p_installmentamt numeric, p_frtamt numeric, p_itcount int,
    p_userid citext, p_userid2 citext DEFAULT NULL, p_gstin citext DEFAULT NULL, p_remarks citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE SalesMaster SET Shopno = p_shopno, Bt = p_bt, PymtType = p_pymttype, Credittype = p_credittype, Accountcode = p_accountcode,
           Accountname = p_accountname, GSTIN = p_gstin, SaleAmt = p_saleamt, DiscAmt = p_discamt, CD1Perc = p_cd1perc, CD1Amt = p_cd1amt,
           cgstamt = p_cgstamt, sgstamt = p_sgstamt, igstamt = p_igstamt, gstamt = p_cgstamt + p_sgstamt + p_igstamt, cessamt = p_cessamt,
           CD2Perc = p_cd2perc, CD2Amt = p_cd2amt, Disc1couponamt = p_disc1couponamt, Disc1couponperc = p_disc1couponperc,
           Disc2couponamt = p_disc2couponamt, BillAmt = p_billamt, RndAmt = p_rndamt, Downpaymentamt = p_downpaymentamt,
           Processingfeeamt = p_processingfeeamt, Noofinstallments = p_noofinstallments, Installmentamt = p_installmentamt,
           FrtAmt = p_frtamt, Itcount = p_itcount, Userid = p_userid, userid2 = p_userid2
    WHERE FY = p_fy AND Billno = p_billno;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
    DELETE FROM SalesRemarks WHERE FY = p_fy AND Billno = p_billno;
    INSERT INTO SalesRemarks(Billno, Remarks, FY) SELECT p_billno, p_remarks, p_fy WHERE p_remarks IS NOT NULL;
END $$;

-- One sold line of a bill (History TTYPE 'S').
CREATE OR REPLACE PROCEDURE Sales_InsertHistory(p_fy citext, p_shopno int, p_billno citext, p_transdate timestamp, p_accountcode citext,
    p_itemcode citext, p_purchrate numeric, p_salerate numeric, p_basicrate numeric, p_qty numeric, p_discperc numeric, p_discamt numeric,
    p_cd1perc numeric, p_cd1amt numeric, p_gst numeric, p_cgst numeric, p_cgstamt numeric, p_sgst numeric, p_sgstamt numeric,
    p_igst numeric, p_igstamt numeric, p_cess numeric, p_cessamt numeric, p_amount numeric, p_userid citext, p_ordinalno int,
    INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO History(FY, BILLNO, TRANSDATE, TTYPE, ACCOUNTCODE, ITEMCODE, Shopno, PurchRate, SaleRate, BasicRate, QTY, DiscPerc, DiscAmt,
                        CD1Perc, CD1Amt, gst, gstamt, cgst, cgstamt, sgst, sgstamt, igst, igstamt, cess, cessamt, AMOUNT, ordinalno, USERID)
    VALUES (p_fy, p_billno, p_transdate, 'S', p_accountcode, p_itemcode, p_shopno, p_purchrate, p_salerate, p_basicrate, p_qty, p_discperc,
            p_discamt, p_cd1perc, p_cd1amt, p_gst, p_cgstamt + p_sgstamt + p_igstamt, p_cgst, p_cgstamt, p_sgst, p_sgstamt, p_igst, p_igstamt,
            p_cess, p_cessamt, p_amount, p_ordinalno, p_userid);
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- After a bill's lines are written: their quantities leave stock, the header takes the lines' date, and a credit bill
-- (PymtType 1) leaves what the customer owes on it (bill less down payment plus processing fee) in AccountPendings.
CREATE OR REPLACE PROCEDURE Sales_UpdateStock_Forward(p_fy citext, p_billno citext)
LANGUAGE plpgsql AS $$
BEGIN
    CALL Stock_Move(p_fy, p_billno, '{S}', 1);
    UPDATE SalesMaster m SET Transdate = h.transdate
    FROM (SELECT min(TRANSDATE) AS transdate FROM History WHERE FY = p_fy AND BILLNO = p_billno AND TTYPE = 'S') h
    WHERE m.FY = p_fy AND m.Billno = p_billno AND h.transdate IS NOT NULL;
    UPDATE AccountPendings p SET Shopno = m.Shopno, TransDate = m.Transdate,
           BillAmt = m.RndAmt - coalesce(m.Downpaymentamt, 0) + coalesce(m.Processingfeeamt, 0)
    FROM SalesMaster m
    WHERE m.FY = p_fy AND m.Billno = p_billno AND m.PymtType = 1 AND p.FY = m.FY AND p.AccountCode = m.Accountcode AND p.Billno = m.Billno;
    INSERT INTO AccountPendings(FY, AccountCode, Billno, Shopno, TransDate, BillAmt, ReceiptAmt, UserID)
    SELECT m.FY, m.Accountcode, m.Billno, m.Shopno, m.Transdate, m.RndAmt - coalesce(m.Downpaymentamt, 0) + coalesce(m.Processingfeeamt, 0), 0, m.Userid
    FROM SalesMaster m
    WHERE m.FY = p_fy AND m.Billno = p_billno AND m.PymtType = 1
      AND NOT EXISTS (SELECT 'x' FROM AccountPendings p WHERE p.FY = m.FY AND p.AccountCode = m.Accountcode AND p.Billno = m.Billno);
END $$;

-- Before a bill is rewritten or deleted: its quantities go back to stock, its lines are removed and it owes nothing.
CREATE OR REPLACE PROCEDURE Sales_UpdateStock_Reverse(p_fy citext, p_billno citext)
LANGUAGE plpgsql AS $$
BEGIN
    CALL Stock_Move(p_fy, p_billno, '{S}', -1);
    DELETE FROM History WHERE FY = p_fy AND BILLNO = p_billno AND TTYPE = 'S';
    UPDATE AccountPendings SET BillAmt = 0 WHERE FY = p_fy AND Billno = p_billno;
END $$;

-- The latest topN bills of a shop this year whose number or customer holds the search text.
CREATE OR REPLACE FUNCTION Lov_SalesList(p_fy citext, p_topn int DEFAULT NULL, p_shopno int DEFAULT NULL, p_skey citext DEFAULT NULL)
    RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT Billno, Transdate, Accountcode, Accountname, RndAmt FROM SalesMaster
               WHERE FY = p_fy AND (p_shopno IS NULL OR Shopno = p_shopno)
                 AND (coalesce(p_skey, '') = '' OR Billno LIKE p_skey || '%' OR Accountcode LIKE p_skey || '%' OR Accountname LIKE '%' || p_skey || '%')
               ORDER BY Transdate DESC, length(Billno) DESC, Billno DESC
               LIMIT p_topn;
    RETURN NEXT c;
END $$;

-- GST rate-wise breakup of the lines of bills p_billno..p_billno2 (sales bills, History TTYPE 'S', or sales returns, 'R'):
-- per bill and rate the taxable value (quantity x basic rate less discounts), the taxes and the number of lines.
CREATE OR REPLACE FUNCTION Sales_Breakup(p_fy citext, p_billno citext, p_billno2 citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT BILLNO AS billno, gst, sum(round(QTY * BasicRate - coalesce(DiscAmt, 0) - coalesce(CD1Amt, 0), 2)) AS taxableamt,
                      cgst, sum(cgstamt) AS cgstamt, sgst, sum(sgstamt) AS sgstamt, igst, sum(igstamt) AS igstamt,
                      coalesce(cess, 0) AS cess, sum(coalesce(cessamt, 0)) AS cessamt, count(*)::int AS itcount
               FROM History
               WHERE FY = p_fy AND BILLNO BETWEEN p_billno AND p_billno2 AND TTYPE IN ('S', 'R')
               GROUP BY BILLNO, gst, cgst, sgst, igst, coalesce(cess, 0)
               ORDER BY BILLNO, gst;
    RETURN NEXT c;
END $$;

-- A bill for printing, one row per line with the header repeated: the customer (address, state, GSTIN, contact), the
-- totals, finalamt (what is payable: rounded bill less down payment plus processing fee), and the QR text. Without an
-- e-invoice IRN (the schema holds none) the QR text carries the bill's own details: seller and buyer GSTIN, number,
-- date, value and number of lines. QRImg (empty) takes the QR image the invoice form makes from it.
CREATE OR REPLACE FUNCTION Sales_SalesDetails2(p_fy citext, p_billno citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT m.Billno, m.Transdate, m.Accountcode, m.Accountname, a.Address1, a.Address2, a.Address3, s.StateName, s.StateCode,
                      coalesce(m.GSTIN, a.gstin) AS gstin, d.MOBILENO, d.EMAILID, m.RndAmt, m.SaleAmt, m.DiscAmt, m.CD1Perc, m.CD1Amt,
                      m.gstamt, m.cgstamt, m.sgstamt, m.igstamt, m.cessamt, m.BillAmt,
                      m.RndAmt - coalesce(m.Downpaymentamt, 0) + coalesce(m.Processingfeeamt, 0) AS finalamt,
                      'SellerGstin:' || coalesce(f.GSTIN, '') || ';BuyerGstin:' || coalesce(m.GSTIN, a.gstin, '') || ';DocNo:' || m.Billno
                          || ';DocDt:' || to_char(m.Transdate, 'DD/MM/YYYY') || ';TotInvVal:' || m.RndAmt || ';ItemCnt:' || coalesce(m.Itcount, 0) AS QRCode,
                      NULL::bytea AS QRImg,
                      h.ordinalno, h.ITEMCODE, i.ItemName, i.hsncode, i.Uom, h.QTY, h.SaleRate, h.BasicRate, h.DiscPerc, h.DiscAmt AS itemdiscamt,
                      round(h.QTY * h.BasicRate - coalesce(h.DiscAmt, 0) - coalesce(h.CD1Amt, 0), 2) AS taxableamt, h.gst, h.cess, h.AMOUNT
               FROM SalesMaster m
               JOIN History h ON h.FY = m.FY AND h.BILLNO = m.Billno AND h.TTYPE = 'S'
               JOIN ItemMaster i ON i.ItemCode = h.ITEMCODE
               LEFT JOIN AccountMaster a ON a.AccountCode = m.Accountcode
               LEFT JOIN AccountDetails d ON d.ACCOUNTCODE = m.Accountcode
               LEFT JOIN LATERAL Account_State(p_fy, a.StateCode) s ON true
               LEFT JOIN Setup f ON f.fy = m.FY
               WHERE m.FY = p_fy AND m.Billno = p_billno
               ORDER BY h.ordinalno;
    RETURN NEXT c;
END $$;
