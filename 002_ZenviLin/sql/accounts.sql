-- Account vouchers (journal, receipts, payments, contra): numbers, lookups, loading a voucher and its print.
-- A voucher is its AccountLedger lines of one FY + VOUCHERNO + PASSEDFROM series (JOURNAL, RECEIPTS, PAYMENTS, CONTRA).

-- The next number of a series (the highest so far + 1).
CREATE OR REPLACE FUNCTION Accounts_MaxVoucherNo(p_fy citext DEFAULT NULL, p_passedfrom citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT coalesce(max(CASE WHEN VoucherNo ~ '^[0-9]+$' THEN VoucherNo::numeric END), 0)::int + 1 AS VOUCHERNO
               FROM AccountLedger WHERE FY = p_fy AND PassedFrom = p_passedfrom;
    RETURN NEXT c;
END $$;

-- Receipts/Payments voucher: the cash/bank side (lines not of p_ttype), then the party lines (of p_ttype).
CREATE OR REPLACE FUNCTION Accounts_VoucherDetails(p_fy citext DEFAULT NULL, p_voucherno citext DEFAULT NULL, p_passedfrom citext DEFAULT NULL,
    p_ttype citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor; c2 refcursor;
BEGIN
    OPEN c1 FOR SELECT l.PAccountCode, l.TransDate, l.PostedYN, l.PostedOn
                FROM AccountLedger l
                WHERE l.FY = p_fy AND l.VoucherNo = p_voucherno AND l.PassedFrom = p_passedfrom AND l.TType <> p_ttype
                ORDER BY l.Ordinalno LIMIT 1;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT l.AccountCode, a.AccountName, l.Amount, l.credittype, l.TransID, l.Narration
                FROM AccountLedger l LEFT JOIN AccountMaster a ON a.AccountCode = l.AccountCode
                WHERE l.FY = p_fy AND l.VoucherNo = p_voucherno AND l.PassedFrom = p_passedfrom AND l.TType = p_ttype
                ORDER BY l.Ordinalno;
    RETURN NEXT c2;
END $$;

-- Voucher header: one row (date, total debit) when the voucher exists.
CREATE OR REPLACE FUNCTION Accounts_VoucherDetails2(p_fy citext DEFAULT NULL, p_voucherno citext DEFAULT NULL, p_passedfrom citext DEFAULT NULL)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT l.VoucherNo, min(l.TransDate) AS TransDate, l.PassedFrom,
                      sum(CASE WHEN l.TType = 'D' THEN l.Amount ELSE 0 END) AS Amount
               FROM AccountLedger l
               WHERE l.FY = p_fy AND l.VoucherNo = p_voucherno AND l.PassedFrom = p_passedfrom
               GROUP BY l.VoucherNo, l.PassedFrom;
    RETURN NEXT c;
END $$;

-- Voucher lines in posting order, the amount in a debit or a credit column.
CREATE OR REPLACE FUNCTION Accounts_VoucherDetails3(p_fy citext DEFAULT NULL, p_voucherno citext DEFAULT NULL, p_passedfrom citext DEFAULT NULL)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT l.TransDate, l.AccountCode, a.AccountName, l.TType,
                      CASE WHEN l.TType = 'D' THEN l.Amount END AS AmountDebit,
                      CASE WHEN l.TType = 'C' THEN l.Amount END AS AmountCredit,
                      l.credittype, l.Narration, l.editableyn
               FROM AccountLedger l LEFT JOIN AccountMaster a ON a.AccountCode = l.AccountCode
               WHERE l.FY = p_fy AND l.VoucherNo = p_voucherno AND l.PassedFrom = p_passedfrom
               ORDER BY l.Ordinalno, l.TType DESC;
    RETURN NEXT c;
END $$;

-- Vouchers of a series, latest first, whose number starts with (or a line's narration holds) the search text.
CREATE OR REPLACE FUNCTION Accounts_VoucherList(p_fy citext DEFAULT NULL, p_passedfrom citext DEFAULT NULL, p_searchcolumn citext DEFAULT NULL,
    p_skey citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT l.VoucherNo, min(l.TransDate) AS TransDate, sum(CASE WHEN l.TType = 'D' THEN l.Amount ELSE 0 END) AS Amount,
                      min(l.Narration) AS Narration
               FROM AccountLedger l
               WHERE l.FY = p_fy AND l.PassedFrom = p_passedfrom
               GROUP BY l.VoucherNo
               HAVING coalesce(p_skey, '') = '' OR l.VoucherNo LIKE p_skey || '%' OR bool_or(l.Narration LIKE '%' || p_skey || '%')
               ORDER BY min(l.TransDate) DESC, l.VoucherNo DESC;
    RETURN NEXT c;
END $$;

-- Balance (Dr positive) of an account as on a date, split by credit type 0 (one-time) and 1 (instalment),
-- leaving out the voucher being entered (its number in the voucher series of the callers: journal, receipts, payments).
CREATE OR REPLACE FUNCTION Accounts_OpeningBalance1TimeandInst(p_fy citext DEFAULT NULL, p_accountcode citext DEFAULT NULL,
    p_voucherno citext DEFAULT NULL, p_dt1 timestamp DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT l.credittype, sum(CASE WHEN l.TType = 'D' THEN l.Amount ELSE -l.Amount END) AS amount
               FROM AccountLedger l
               WHERE l.FY = p_fy AND l.AccountCode = p_accountcode AND l.credittype IN (0, 1)
                 AND NOT coalesce(l.VoucherNo = p_voucherno AND l.PassedFrom IN ('JOURNAL', 'RECEIPTS', 'PAYMENTS'), false)
                 AND (p_dt1 IS NULL OR l.TransDate < p_dt1::date + 1)
               GROUP BY l.credittype
               ORDER BY l.credittype;
    RETURN NEXT c;
END $$;

-- A supplier's purchase bills up to a date that no other payment voucher has settled (TransID of a PAYMENTS line),
-- leaving out the bills of p_billno (a list joined by "','").
CREATE OR REPLACE FUNCTION Lov_AccountLedgerPurchaseList(p_fy citext DEFAULT NULL, p_accountcode citext DEFAULT NULL, p_dt1 timestamp DEFAULT NULL,
    p_billno citext DEFAULT NULL, p_voucherno citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT p.Billno, p.Transdate, p.Invoiceno, p.Invoicedate, p.Invamt, p.FY
               FROM PurchaseMaster p
               WHERE p.Accountcode = p_accountcode
                 AND (p_dt1 IS NULL OR p.Transdate < p_dt1::date + 1)
                 AND NOT p.Billno::text = ANY (string_to_array(coalesce(p_billno::text, ''), ''','''))
                 AND NOT EXISTS (SELECT 1 FROM AccountLedger l WHERE l.PassedFrom = 'PAYMENTS' AND l.TransID = p.Billno
                                 AND NOT coalesce(l.FY = p_fy AND l.VoucherNo = p_voucherno, false))
               ORDER BY p.Transdate, p.Billno;
    RETURN NEXT c;
END $$;

-- A purchase bill: its header with the supplier, then its lines (History, TTYPE 'P').
CREATE OR REPLACE FUNCTION Purchase_PurchDetails(p_fy citext DEFAULT NULL, p_billno citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor; c2 refcursor;
BEGIN
    OPEN c1 FOR SELECT p.Billno, p.Transdate, p.Accountcode, a.AccountName, a.Address1, a.Address2, a.Address3, p.Invoiceno, p.Invoicedate,
                       p.Purchamt, p.Discamt, p.gstamt, p.cgstamt, p.sgstamt, p.igstamt, p.cessamt, p.Frtamt, p.Othamt, p.Invamt, p.shopno
                FROM PurchaseMaster p LEFT JOIN AccountMaster a ON a.AccountCode = p.Accountcode
                WHERE p.FY = p_fy AND p.Billno = p_billno;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT h.ITEMCODE, i.ItemName, h.PurchRate, h.QTY, h.DiscPerc, h.DiscAmt, h.gst, h.cgstamt, h.sgstamt, h.igstamt,
                       h.cessamt, h.AMOUNT, h.mrg, h.SaleRate
                FROM History h LEFT JOIN ItemMaster i ON i.ItemCode = h.ITEMCODE
                WHERE h.FY = p_fy AND h.BILLNO = p_billno AND h.TTYPE = 'P'
                ORDER BY h.ordinalno;
    RETURN NEXT c2;
END $$;
