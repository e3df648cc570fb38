-- Trial balance and the account ledger; the account vouchers (journal, receipts, payments, contra): numbers,
-- lookups, loading a voucher and its print. A voucher is its AccountLedger lines of one FY + VOUCHERNO + PASSEDFROM
-- series (JOURNAL, RECEIPTS, PAYMENTS, CONTRA).

-- Each account (or the one given) with its opening as on DT1 (AccountBalances.BAL1 and the year's ledger before
-- DT1) and its debits and credits from DT1 to DT2 (whole days). Shared by the trial balance and the ledger.
CREATE OR REPLACE FUNCTION TrialBalance_Accounts(p_fy citext, p_dt1 timestamp, p_dt2 timestamp, p_accountcode citext DEFAULT NULL)
RETURNS TABLE(ActGroupCode citext, AccountCode citext, AccountName citext, OPENAMT numeric, DEBITAMT numeric, CREDITAMT numeric)
LANGUAGE sql AS $$
    SELECT a.ActGroupCode, a.AccountCode, a.AccountName,
           round(coalesce(o.bal1, 0) + coalesce(l.o, 0), 2), round(coalesce(l.d, 0), 2), round(coalesce(l.c, 0), 2)
    FROM AccountMaster a
    LEFT JOIN (SELECT b.AccountCode, sum(b.BAL1) AS bal1 FROM AccountBalances b WHERE b.FY = p_fy GROUP BY b.AccountCode) o
           ON o.AccountCode = a.AccountCode
    LEFT JOIN (SELECT x.AccountCode,
                      sum(CASE WHEN x.TransDate < p_dt1::date THEN CASE WHEN x.TType = 'D' THEN x.Amount ELSE -x.Amount END END) AS o,
                      sum(CASE WHEN x.TransDate >= p_dt1::date AND x.TType = 'D' THEN x.Amount END) AS d,
                      sum(CASE WHEN x.TransDate >= p_dt1::date AND x.TType = 'C' THEN x.Amount END) AS c
               FROM AccountLedger x WHERE x.FY = p_fy AND x.TransDate < p_dt2::date + 1 GROUP BY x.AccountCode) l
           ON l.AccountCode = a.AccountCode
    WHERE p_accountcode IS NULL OR a.AccountCode = p_accountcode
$$;

-- An amount as the trial balance shows it: "120.00 Dr" (zero and above) or "120.00 Cr".
CREATE OR REPLACE FUNCTION TrialBalance_DrCr(p_amt numeric) RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT abs(p_amt)::text || CASE WHEN p_amt >= 0 THEN ' Dr' ELSE ' Cr' END
$$;

-- Group-wise trial balance of the groups with figures; the first row (no group code) is the difference in the
-- opening balances, which brings the openings' total to nil. BALANCEAMT is text: the form writes "n Dr" into it.
CREATE OR REPLACE FUNCTION Report_TrialBalanceConsolidated(p_fy citext, p_dt1 timestamp, p_dt2 timestamp) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR WITH g AS (SELECT t.ActGroupCode, ag.ActGroupName, sum(t.OPENAMT) AS ob, sum(t.DEBITAMT) AS dr, sum(t.CREDITAMT) AS cr
                          FROM TrialBalance_Accounts(p_fy, p_dt1, p_dt2) t JOIN AccountGroups ag ON ag.ActGroupCode = t.ActGroupCode
                          GROUP BY t.ActGroupCode, ag.ActGroupName
                          HAVING sum(t.OPENAMT) <> 0 OR sum(t.DEBITAMT) <> 0 OR sum(t.CREDITAMT) <> 0)
               SELECT ActGroupCode, ACTGROUPNAME, OPENAMT, DEBITAMT, CREDITAMT, BALANCEAMT FROM (
                   SELECT 0 AS k, ''::citext AS ActGroupCode, 'Difference in Opening Balances'::citext AS ACTGROUPNAME, -sum(ob) AS OPENAMT,
                          NULL::numeric AS DEBITAMT, NULL::numeric AS CREDITAMT, TrialBalance_DrCr(-sum(ob)) AS BALANCEAMT
                   FROM g HAVING count(*) > 0
                   UNION ALL
                   SELECT 1, g.ActGroupCode, g.ActGroupName, ob, dr, cr, TrialBalance_DrCr(ob + dr - cr) FROM g) r
               ORDER BY k, ActGroupCode;
    RETURN NEXT c;
END $$;

-- The accounts with figures of one group (null or '': every group), ordered by group.
CREATE OR REPLACE FUNCTION Report_AccountGroupBalances(p_fy citext, p_actgroupcode citext DEFAULT NULL, p_dt1 timestamp DEFAULT NULL, p_dt2 timestamp DEFAULT NULL)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT t.ActGroupCode, ag.ActGroupName, t.AccountCode, t.AccountName, t.OPENAMT, t.DEBITAMT, t.CREDITAMT,
                      TrialBalance_DrCr(t.OPENAMT + t.DEBITAMT - t.CREDITAMT) AS BALANCEAMT
               FROM TrialBalance_Accounts(p_fy, p_dt1, p_dt2) t JOIN AccountGroups ag ON ag.ActGroupCode = t.ActGroupCode
               WHERE (coalesce(p_actgroupcode, '') = '' OR t.ActGroupCode = p_actgroupcode)
                 AND (t.OPENAMT <> 0 OR t.DEBITAMT <> 0 OR t.CREDITAMT <> 0)
               ORDER BY t.ActGroupCode, t.AccountCode;
    RETURN NEXT c;
END $$;

-- The ledger of one account from DT1 to DT2: the opening balance, then each entry with its running balance.
CREATE OR REPLACE FUNCTION Report_AccountLedger(p_fy citext, p_accountcode citext, p_dt1 timestamp, p_dt2 timestamp) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR WITH r AS (
                   SELECT 0 AS k, p_dt1::date::timestamp AS TRANSDATE, NULL::citext AS VOUCHERNO, NULL::citext AS PASSEDFROM,
                          'Opening Balance'::citext AS NARRATION, CASE WHEN t.OPENAMT >= 0 THEN t.OPENAMT END AS DEBITAMT,
                          CASE WHEN t.OPENAMT < 0 THEN -t.OPENAMT END AS CREDITAMT, NULL::int AS Ordinalno
                   FROM TrialBalance_Accounts(p_fy, p_dt1, p_dt2, p_accountcode) t
                   UNION ALL
                   SELECT 1, l.TransDate, l.VoucherNo, l.PassedFrom, l.Narration, CASE WHEN l.TType = 'D' THEN l.Amount END,
                          CASE WHEN l.TType = 'C' THEN l.Amount END, l.Ordinalno
                   FROM AccountLedger l
                   WHERE l.FY = p_fy AND l.AccountCode = p_accountcode AND l.TransDate >= p_dt1::date AND l.TransDate < p_dt2::date + 1)
               SELECT TRANSDATE, VOUCHERNO, PASSEDFROM, NARRATION, DEBITAMT, CREDITAMT,
                      TrialBalance_DrCr(sum(coalesce(DEBITAMT, 0) - coalesce(CREDITAMT, 0))
                                        OVER (ORDER BY k, TRANSDATE, PASSEDFROM, VOUCHERNO, Ordinalno ROWS UNBOUNDED PRECEDING)) AS BALANCEAMT
               FROM r ORDER BY k, TRANSDATE, PASSEDFROM, VOUCHERNO, Ordinalno;
    RETURN NEXT c;
END $$;


-- The next number of a series (the highest so far + 1).
CREATE OR REPLACE FUNCTION Accounts_MaxVoucherNo(p_fy citext DEFAULT NULL, p_passedfrom citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT Next_Number(array_agg(VoucherNo))::int AS VOUCHERNO FROM AccountLedger WHERE FY = p_fy AND PassedFrom = p_passedfrom;
    RETURN NEXT c;
END $$;

-- Receipts/Payments voucher: the cash/bank side (lines not of p_ttype), then the party lines (of p_ttype).
-- POSTEDON is text dd/MM/yyyy: Payments puts it into its date picker's Text (Mono's picker reads only its own format).
CREATE OR REPLACE FUNCTION Accounts_VoucherDetails(p_fy citext DEFAULT NULL, p_voucherno citext DEFAULT NULL, p_passedfrom citext DEFAULT NULL,
    p_ttype citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor; c2 refcursor;
BEGIN
    OPEN c1 FOR SELECT l.PAccountCode, l.TransDate, l.PostedYN, to_char(l.PostedOn, 'DD/MM/YYYY') AS PostedOn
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
                       p.gstamt, p.cessamt, p.Othamt, p.Invamt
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
