-- Damage / shortage / excess entries: DmgMaster header, History lines TTYPE 'D' damage, 'H' shortage, 'X' excess.

-- The next free entry number of the year: year code + a 5-digit serial (e.g. 2600001).
CREATE OR REPLACE FUNCTION Dmg_NextNumber(p_fy citext) RETURNS citext LANGUAGE sql AS $$
    SELECT Next_Number(array_agg(Billno), p_fy, 5) FROM DmgMaster WHERE FY = p_fy
$$;

-- The number the form proposes for a new entry (Dmg_Insert allocates the real one).
CREATE OR REPLACE FUNCTION Dmg_NextBillno(p_fy citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT Dmg_NextNumber(p_fy) AS BILLNO;
    RETURN NEXT c;
END $$;

-- An entry: its header, then its lines.
CREATE OR REPLACE FUNCTION Dmg_Details(p_fy citext, p_billno citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor; c2 refcursor;
BEGIN
    OPEN c1 FOR SELECT Billno, Transdate, Shopno, Itcount, LockedYN FROM DmgMaster WHERE FY = p_fy AND Billno = p_billno;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT h.TTYPE, h.ITEMCODE, i.ItemName, h.Shopno, h.PurchRate, h.SaleRate, h.BasicRate, h.QTY, h.mrg, h.gst, h.cgst, h.cgstamt,
                       h.sgst, h.sgstamt, h.igst, h.igstamt, h.AMOUNT
                FROM History h JOIN ItemMaster i ON i.ItemCode = h.ITEMCODE
                WHERE h.FY = p_fy AND h.BILLNO = p_billno AND h.TTYPE IN ('D', 'H', 'X')
                ORDER BY h.ordinalno;
    RETURN NEXT c2;
END $$;

-- The latest topN entries of the year whose number holds the search text.
CREATE OR REPLACE FUNCTION Lov_Dmg(p_fy citext, p_topn int DEFAULT NULL, p_skey citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT Billno, Transdate, Shopno, DmgAmt, ShtAmt, ExcAmt FROM DmgMaster
               WHERE FY = p_fy AND (coalesce(p_skey, '') = '' OR Billno LIKE '%' || p_skey || '%')
               ORDER BY Transdate DESC, Billno DESC
               LIMIT p_topn;
    RETURN NEXT c;
END $$;

-- A new entry: takes the next number, writes the header and leaves the number as the one row of TempBillno for the form to read back.
CREATE OR REPLACE PROCEDURE Dmg_Insert(p_fy citext, p_shopno int, p_billno citext, p_transdate timestamp, p_cgstamt numeric, p_sgstamt numeric,
    p_igstamt numeric, p_excamt numeric, p_shtamt numeric, p_dmgamt numeric, p_itcount int, p_userid citext, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE v_billno citext := Dmg_NextNumber(p_fy);
BEGIN
    INSERT INTO DmgMaster(FY, Billno, Transdate, Shopno, SaleAmt, cgstamt, sgstamt, igstamt, ExcAmt, ShtAmt, DmgAmt, BillAmt, Itcount, Userid, LockedYN)
    VALUES (p_fy, v_billno, p_transdate, p_shopno, p_excamt + p_shtamt + p_dmgamt - p_cgstamt - p_sgstamt - p_igstamt, p_cgstamt, p_sgstamt,
            p_igstamt, p_excamt, p_shtamt, p_dmgamt, p_excamt + p_shtamt + p_dmgamt, p_itcount, p_userid, 'N');
    GET DIAGNOSTICS rowcount = ROW_COUNT;
    DELETE FROM TempBillno;
    INSERT INTO TempBillno(BILLNO, BT, USERID) VALUES (v_billno, 'D', p_userid);
END $$;

-- An edited or deleted entry (deleted: amounts 0): the header's date, shop and figures.
CREATE OR REPLACE PROCEDURE Dmg_Update(p_fy citext, p_shopno int, p_billno citext, p_transdate timestamp, p_cgstamt numeric, p_sgstamt numeric,
    p_igstamt numeric, p_excamt numeric, p_shtamt numeric, p_dmgamt numeric, p_itcount int, p_userid citext, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE DmgMaster SET Transdate = p_transdate, Shopno = p_shopno, SaleAmt = p_excamt + p_shtamt + p_dmgamt - p_cgstamt - p_sgstamt - p_igstamt,
           cgstamt = p_cgstamt, sgstamt = p_sgstamt, igstamt = p_igstamt, ExcAmt = p_excamt, ShtAmt = p_shtamt, DmgAmt = p_dmgamt,
           BillAmt = p_excamt + p_shtamt + p_dmgamt, Itcount = p_itcount, Userid = p_userid
    WHERE FY = p_fy AND Billno = p_billno;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- One line of an entry (History TTYPE 'D', 'H' or 'X').
CREATE OR REPLACE PROCEDURE Dmg_InsertHistory(p_fy citext, p_shopno int, p_billno citext, p_transdate timestamp, p_accountcode citext,
    p_itemcode citext, p_ttype citext, p_purchrate numeric, p_salerate numeric, p_basicrate numeric, p_qty numeric, p_gst numeric,
    p_cgst numeric, p_cgstamt numeric, p_sgst numeric, p_sgstamt numeric, p_igst numeric, p_igstamt numeric, p_mrg numeric, p_amount numeric,
    p_userid citext, p_ordinalno int, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO History(FY, BILLNO, TRANSDATE, TTYPE, ACCOUNTCODE, ITEMCODE, Shopno, PurchRate, SaleRate, BasicRate, QTY, mrg, gst, gstamt,
                        cgst, cgstamt, sgst, sgstamt, igst, igstamt, AMOUNT, ordinalno, USERID)
    VALUES (p_fy, p_billno, p_transdate, upper(p_ttype), p_accountcode, p_itemcode, p_shopno, p_purchrate, p_salerate, p_basicrate, p_qty, p_mrg,
            p_gst, p_cgstamt + p_sgstamt + p_igstamt, p_cgst, p_cgstamt, p_sgst, p_sgstamt, p_igst, p_igstamt, p_amount, p_ordinalno, p_userid);
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- After an entry's lines are written: damage and shortage leave stock, excess comes in.
CREATE OR REPLACE PROCEDURE Dmg_UpdateStock_Forward(p_fy citext, p_billno citext)
LANGUAGE plpgsql AS $$
BEGIN
    CALL Stock_Move(p_fy, p_billno, '{D,H,X}', 1);
END $$;

-- Before an entry is rewritten or deleted: its quantities are taken back and its lines removed.
CREATE OR REPLACE PROCEDURE Dmg_UpdateStock_Reverse(p_fy citext, p_billno citext)
LANGUAGE plpgsql AS $$
BEGIN
    CALL Stock_Move(p_fy, p_billno, '{D,H,X}', -1);
    DELETE FROM History WHERE FY = p_fy AND BILLNO = p_billno AND TTYPE IN ('D', 'H', 'X');
END $$;
