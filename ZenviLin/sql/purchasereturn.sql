-- Purchase returns (debit notes): goods of a purchase batch sent back to the supplier.
-- Header in PurchaseReturn; lines in History with TTYPE 'B' (back to the supplier) and BILLNO2 = the purchase bill;
-- Stockmaster PRQty / BQty of each line's batch; ledger lines under PASSEDFROM 'PURCHRTN' (posted by the form).

-- The next return number of the year (one more than the highest numeric number so far).
CREATE OR REPLACE FUNCTION PurchaseReturn_NextBillno(p_fy citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT Next_Number(array_agg(Billno)) AS BILLNO FROM PurchaseReturn WHERE FY = p_fy;
    RETURN NEXT c;
END $$;

-- Returns of the year whose number or supplier holds the search text, latest first.
CREATE OR REPLACE FUNCTION Lov_PurchaseReturn(p_fy citext DEFAULT NULL, p_skey citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT r.Billno, r.Transdate, r.Accountcode, a.AccountName, r.Invamt
               FROM PurchaseReturn r JOIN AccountMaster a ON a.AccountCode = r.Accountcode
               WHERE r.FY = p_fy AND (coalesce(p_skey, '') = '' OR r.Billno LIKE p_skey || '%' OR a.AccountName LIKE '%' || p_skey || '%')
               ORDER BY r.Transdate DESC, r.Billno DESC;
    RETURN NEXT c;
END $$;

-- The supplier's purchases of the item up to the return date, per purchase bill and batch, with the quantity that
-- can still go back: purchased less returned by other returns, and no more than the batch holds (plus what this return took).
CREATE OR REPLACE FUNCTION PurchaseReturn_ItemPurchased(p_fy citext, p_billno citext, p_accountcode citext, p_itemcode citext,
    p_dt1 timestamp DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT h.Shopno, h.BILLNO, h.TRANSDATE, h.PurchRate, sum(h.QTY) AS PurchQty,
                      least(sum(h.QTY) - coalesce((SELECT sum(r.QTY) FROM History r WHERE r.FY = h.FY AND r.TTYPE = 'B' AND r.BILLNO2 = h.BILLNO
                                                     AND r.ITEMCODE = h.ITEMCODE AND r.Shopno = h.Shopno AND r.PurchRate = h.PurchRate
                                                     AND r.BILLNO <> coalesce(p_billno, '')), 0),
                            max(s.BQty) + coalesce((SELECT sum(r.QTY) FROM History r WHERE r.FY = h.FY AND r.TTYPE = 'B' AND r.BILLNO = p_billno
                                                      AND r.ITEMCODE = h.ITEMCODE AND r.Shopno = h.Shopno AND r.PurchRate = h.PurchRate), 0)) AS BQty,
                      max(h.gst) AS GST, max(h.cess) AS CESS, max(h.DiscPerc) AS DiscPerc, sum(h.DiscAmt) AS DiscAmt
               FROM History h
               JOIN PurchaseMaster p ON p.FY = h.FY AND p.Billno = h.BILLNO
               JOIN Stockmaster s ON s.FY = h.FY AND s.Itemcode = h.ITEMCODE AND s.shopno = h.Shopno AND s.PurchRate = h.PurchRate
               WHERE h.FY = p_fy AND h.TTYPE = 'P' AND h.ITEMCODE = p_itemcode AND p.Accountcode = p_accountcode
                 AND (p_dt1 IS NULL OR h.TRANSDATE < p_dt1::date + 1)
               GROUP BY h.FY, h.ITEMCODE, h.Shopno, h.BILLNO, h.TRANSDATE, h.PurchRate
               ORDER BY h.TRANSDATE DESC, h.BILLNO DESC;
    RETURN NEXT c;
END $$;

-- The return's header with the supplier's name, address and state.
CREATE OR REPLACE FUNCTION PurchaseReturn_Details(p_fy citext, p_billno citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT r.Billno, r.Transdate, r.Accountcode, a.AccountName, a.Address1, a.Address2, a.Address3, s.StateCode, s.StateName,
                      a.GSTIN, r.Purchamt, r.Discamt, r.cgstamt, r.sgstamt, r.igstamt, r.cessamt, r.Othamt, r.Invamt, r.ItCount
               FROM PurchaseReturn r JOIN AccountMaster a ON a.AccountCode = r.Accountcode
               LEFT JOIN LATERAL Account_State(p_fy, a.StateCode) s ON true
               WHERE r.FY = p_fy AND r.Billno = p_billno;
    RETURN NEXT c;
END $$;

-- The return's lines (the form's grid columns), with the purchase each came from.
CREATE OR REPLACE FUNCTION PurchaseReturn_Details2(p_fy citext, p_billno citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT h.ITEMCODE, i.ItemName, i.hsncode, h.Shopno, h.BILLNO2,
                      (SELECT sum(p.QTY) FROM History p WHERE p.FY = h.FY AND p.TTYPE = 'P' AND p.BILLNO = h.BILLNO2 AND p.ITEMCODE = h.ITEMCODE
                         AND p.Shopno = h.Shopno AND p.PurchRate = h.PurchRate) AS PurchQty,
                      (SELECT max(p.TRANSDATE) FROM PurchaseMaster p WHERE p.FY = h.FY AND p.Billno = h.BILLNO2) AS Transdate,
                      h.PurchRate, h.QTY, h.DiscPerc, h.DiscAmt, h.gst, h.cgst, h.cgstamt, h.sgst, h.sgstamt, h.igst, h.igstamt,
                      h.cess, h.cessamt, h.AMOUNT
               FROM History h JOIN ItemMaster i ON i.ItemCode = h.ITEMCODE
               WHERE h.FY = p_fy AND h.TTYPE = 'B' AND h.BILLNO = p_billno
               ORDER BY h.ordinalno;
    RETURN NEXT c;
END $$;

CREATE OR REPLACE PROCEDURE PurchaseReturn_Insert(p_fy citext, p_billno citext, p_transdate timestamp, p_accountcode citext,
    p_purchamt numeric, p_discamt numeric, p_cgstamt numeric, p_sgstamt numeric, p_igstamt numeric, p_cessamt numeric,
    p_othamt numeric, p_invamt numeric, p_itcount int, p_userid citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO PurchaseReturn(FY, Billno, Transdate, Accountcode, Purchamt, Discamt, gstamt, cgstamt, sgstamt, igstamt, cessamt,
                               Othamt, Invamt, ItCount, Userid, gstin)
    SELECT p_fy, p_billno, p_transdate, p_accountcode, p_purchamt, p_discamt, p_cgstamt + p_sgstamt + p_igstamt, p_cgstamt, p_sgstamt,
           p_igstamt, p_cessamt, p_othamt, p_invamt, p_itcount, p_userid, a.gstin
    FROM AccountMaster a WHERE a.AccountCode = p_accountcode;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- Rewrites the header of a return being changed or deleted (a deleted return keeps its header).
CREATE OR REPLACE PROCEDURE PurchaseReturn_Update(p_fy citext, p_billno citext, p_transdate timestamp, p_accountcode citext,
    p_purchamt numeric, p_discamt numeric, p_cgstamt numeric, p_sgstamt numeric, p_igstamt numeric, p_cessamt numeric,
    p_othamt numeric, p_invamt numeric, p_itcount int, p_userid citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE PurchaseReturn SET Transdate = p_transdate, Accountcode = p_accountcode, Purchamt = p_purchamt, Discamt = p_discamt,
           gstamt = p_cgstamt + p_sgstamt + p_igstamt, cgstamt = p_cgstamt, sgstamt = p_sgstamt, igstamt = p_igstamt, cessamt = p_cessamt,
           Othamt = p_othamt, Invamt = p_invamt, ItCount = p_itcount, Userid = p_userid,
           gstin = (SELECT a.gstin FROM AccountMaster a WHERE a.AccountCode = p_accountcode)
    WHERE FY = p_fy AND Billno = p_billno;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- One line of the return.
CREATE OR REPLACE PROCEDURE PurchaseReturn_InsertHistory(p_fy citext, p_shopno citext, p_billno citext, p_billno2 citext, p_transdate timestamp,
    p_accountcode citext, p_itemcode citext, p_purchrate numeric, p_qty numeric, p_discperc numeric, p_discamt numeric, p_gst numeric,
    p_cgst numeric, p_cgstamt numeric, p_sgst numeric, p_sgstamt numeric, p_igst numeric, p_igstamt numeric, p_cess numeric,
    p_cessamt numeric, p_amount numeric, p_userid citext DEFAULT NULL, p_ordinalno int DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO History(FY, BILLNO, TRANSDATE, TTYPE, ACCOUNTCODE, ITEMCODE, Shopno, PurchRate, QTY, DiscPerc, DiscAmt, gst, gstamt,
                        cgst, cgstamt, sgst, sgstamt, igst, igstamt, cess, cessamt, AMOUNT, BILLNO2, ordinalno, USERID)
    VALUES (p_fy, p_billno, p_transdate, 'B', p_accountcode, p_itemcode, p_shopno::text::int, p_purchrate, p_qty, p_discperc, p_discamt, p_gst,
            p_cgstamt + p_sgstamt + p_igstamt, p_cgst, p_cgstamt, p_sgst, p_sgstamt, p_igst, p_igstamt, p_cess, p_cessamt, p_amount,
            p_billno2, p_ordinalno, p_userid);
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- Takes the return's lines out of their batches (PRQty up, BQty down).
DROP PROCEDURE IF EXISTS PurchaseReturn_UpdateStock_Forward(citext, citext, int);
CREATE OR REPLACE PROCEDURE PurchaseReturn_UpdateStock_Forward(p_fy citext, p_billno citext)
LANGUAGE plpgsql AS $$
BEGIN
    CALL Stock_Move(p_fy, p_billno, '{B}', 1);
END $$;

-- Puts the return's lines back into their batches and removes the lines (a change writes them again).
DROP PROCEDURE IF EXISTS PurchaseReturn_UpdateStock_Reverse(citext, citext, int);
CREATE OR REPLACE PROCEDURE PurchaseReturn_UpdateStock_Reverse(p_fy citext, p_billno citext)
LANGUAGE plpgsql AS $$
BEGIN
    CALL Stock_Move(p_fy, p_billno, '{B}', -1);
    DELETE FROM History WHERE FY = p_fy AND BILLNO = p_billno AND TTYPE = 'B';
END $$;
