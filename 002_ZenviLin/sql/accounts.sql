-- Trial balance and the account ledger.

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
