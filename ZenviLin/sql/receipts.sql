-- Sales receipts: cash/bank received against customers' pending bills.
-- A bill is pending while its AccountPendings row (written with the credit sales bill: FY, AccountCode, Billno, Shopno,
-- TransDate, BillAmt, ReceiptAmt 0, UserID) has BillAmt above ReceiptAmt; ReceiptAmt is the receipts and discounts
-- of every ReceiptDetails line on the bill, kept by SalesReceipts_InsertDetails and SalesReceipts_UpdateMaster.

-- The next receipt number of the year.
CREATE OR REPLACE FUNCTION SalesReceipts_NextReceiptno(p_fy citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT Next_Number(array_agg(Receiptno)) AS RECEIPTNO FROM ReceiptMaster WHERE FY = p_fy;
    RETURN NEXT c;
END $$;

-- A receipt: its header, then its bills with the bill amount, what other receipts paid, this receipt's amounts and the balance.
-- The header's dates come as dd/MM/yyyy text, which the form puts into its date pickers' Text.
CREATE OR REPLACE FUNCTION SalesReceipts_ReceiptDetails(p_fy citext, p_receiptno citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor; c2 refcursor;
BEGIN
    OPEN c1 FOR SELECT to_char(Transdate, 'DD/MM/YYYY') AS Transdate, PymtMode, MultiBillAmt, Chequeno, to_char(ChequeRcptDate, 'DD/MM/YYYY') AS ChequeRcptDate
                FROM ReceiptMaster WHERE FY = p_fy AND Receiptno = p_receiptno;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT d.Accountcode, a.AccountName, d.Billno, p.TransDate, p.BillAmt,
                       coalesce(p.ReceiptAmt, 0) - coalesce(d.ReceiptAmt, 0) - coalesce(d.DiscAmt, 0) AS PayedAmt,
                       d.ReceiptAmt, d.DiscAmt, p.BillAmt - coalesce(p.ReceiptAmt, 0) AS BalanceAmt
                FROM ReceiptDetails d
                JOIN AccountMaster a ON a.AccountCode = d.Accountcode
                LEFT JOIN AccountPendings p ON p.FY = d.FY AND p.AccountCode = d.Accountcode AND p.Billno = d.Billno
                WHERE d.FY = p_fy AND d.Receiptno = p_receiptno
                ORDER BY d.Ordinalno;
    RETURN NEXT c2;
END $$;

-- The account's bills of the year, dated up to p_dt1, with a balance left; p_billno lists bills to leave out (A1','A2).
CREATE OR REPLACE FUNCTION SalesReceipts_PendingBills(p_fy citext, p_billno citext DEFAULT NULL, p_accountcode citext DEFAULT NULL,
    p_dt1 timestamp DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT p.Billno, p.TransDate, p.BillAmt, coalesce(p.ReceiptAmt, 0) AS PayedAmt, p.BillAmt - coalesce(p.ReceiptAmt, 0) AS BalanceAmt
               FROM AccountPendings p
               WHERE p.FY = p_fy AND p.AccountCode = p_accountcode AND p.BillAmt - coalesce(p.ReceiptAmt, 0) > 0
                 AND (p_dt1 IS NULL OR p.TransDate < p_dt1::date + 1)
                 AND NOT upper(p.Billno::text) = ANY (string_to_array(upper(coalesce(p_billno, '')::text), ''','''))
               ORDER BY p.TransDate, p.Billno;
    RETURN NEXT c;
END $$;

-- One bill dated up to p_dt1 (the latest year's, the number alone naming it): its customer, amount, what other
-- receipts paid, what receipt p_receiptno holds on it and the balance.
CREATE OR REPLACE FUNCTION SalesReceipts_BillDetails(p_billno citext, p_receiptno citext DEFAULT NULL, p_dt1 timestamp DEFAULT NULL)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT p.AccountCode, a.AccountName, p.BillAmt, p.TransDate,
                      coalesce(p.ReceiptAmt, 0) - coalesce(r.ReceiptAmt, 0) - coalesce(r.DiscAmt, 0) AS PayedAmt,
                      coalesce(r.ReceiptAmt, 0) AS ReceiptAmt, coalesce(r.DiscAmt, 0) AS DiscAmt, p.BillAmt - coalesce(p.ReceiptAmt, 0) AS BalanceAmt
               FROM AccountPendings p
               JOIN AccountMaster a ON a.AccountCode = p.AccountCode
               LEFT JOIN LATERAL (SELECT sum(d.ReceiptAmt) AS ReceiptAmt, sum(d.DiscAmt) AS DiscAmt FROM ReceiptDetails d
                                  WHERE d.FY = p.FY AND d.Receiptno = p_receiptno AND d.Accountcode = p.AccountCode AND d.Billno = p.Billno) r ON true
               WHERE p.Billno = p_billno AND (p_dt1 IS NULL OR p.TransDate < p_dt1::date + 1)
               ORDER BY p.FY DESC
               LIMIT 1;
    RETURN NEXT c;
END $$;

CREATE OR REPLACE PROCEDURE SalesReceipts_InsertMaster(p_fy citext, p_receiptno citext, p_transdate timestamp, p_pymtmode citext,
    p_multibillamt numeric, p_chequercptdate timestamp, p_receiptamt numeric, p_discamt numeric, p_userid citext,
    p_chequeno citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO ReceiptMaster(FY, Receiptno, Transdate, PymtMode, MultiBillAmt, Chequeno, ChequeRcptDate, ReceiptAmt, DiscAmt, Userid)
    VALUES (p_fy, p_receiptno, p_transdate, p_pymtmode, p_multibillamt, p_chequeno, p_chequercptdate, p_receiptamt, p_discamt, p_userid);
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- Takes the receipt's old lines off their bills and drops them (the caller writes the lines again; a delete writes
-- none and leaves the header with zero amounts), then rewrites the header.
CREATE OR REPLACE PROCEDURE SalesReceipts_UpdateMaster(p_fy citext, p_receiptno citext, p_transdate timestamp, p_pymtmode citext,
    p_multibillamt numeric, p_chequercptdate timestamp, p_receiptamt numeric, p_discamt numeric, p_userid citext,
    p_chequeno citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE AccountPendings p SET ReceiptAmt = coalesce(p.ReceiptAmt, 0) - d.Amt
    FROM (SELECT Accountcode, Billno, sum(coalesce(ReceiptAmt, 0) + coalesce(DiscAmt, 0)) AS Amt FROM ReceiptDetails
          WHERE FY = p_fy AND Receiptno = p_receiptno GROUP BY Accountcode, Billno) d
    WHERE p.FY = p_fy AND p.AccountCode = d.Accountcode AND p.Billno = d.Billno;
    DELETE FROM ReceiptDetails WHERE FY = p_fy AND Receiptno = p_receiptno;
    UPDATE ReceiptMaster SET Transdate = p_transdate, PymtMode = p_pymtmode, MultiBillAmt = p_multibillamt, Chequeno = p_chequeno,
           ChequeRcptDate = p_chequercptdate, ReceiptAmt = p_receiptamt, DiscAmt = p_discamt, Userid = p_userid
    WHERE FY = p_fy AND Receiptno = p_receiptno;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- One bill of the receipt; refused when the bill is not the account's pending bill of the year or the amount is above its balance.
CREATE OR REPLACE PROCEDURE SalesReceipts_InsertDetails(p_fy citext, p_receiptno citext, p_accountcode citext, p_billno citext,
    p_receiptamt numeric, p_discamt numeric, p_ordinalno int DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE v_balance numeric;
BEGIN
    SELECT BillAmt - coalesce(ReceiptAmt, 0) INTO v_balance FROM AccountPendings
    WHERE FY = p_fy AND AccountCode = p_accountcode AND Billno = p_billno FOR UPDATE;
    IF NOT FOUND THEN
        RAISE EXCEPTION 'Bill % is not a pending bill of %', p_billno, p_accountcode;
    END IF;
    IF coalesce(p_receiptamt, 0) + coalesce(p_discamt, 0) > v_balance THEN
        RAISE EXCEPTION 'Bill %: % is above its balance %', p_billno, coalesce(p_receiptamt, 0) + coalesce(p_discamt, 0), v_balance;
    END IF;
    INSERT INTO ReceiptDetails(FY, Receiptno, Accountcode, Billno, ReceiptAmt, DiscAmt, Ordinalno)
    VALUES (p_fy, p_receiptno, p_accountcode, p_billno, p_receiptamt, p_discamt, p_ordinalno);
    UPDATE AccountPendings SET ReceiptAmt = coalesce(ReceiptAmt, 0) + coalesce(p_receiptamt, 0) + coalesce(p_discamt, 0)
    WHERE FY = p_fy AND AccountCode = p_accountcode AND Billno = p_billno;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- The year's receipts whose number or customer holds the search text, latest first.
CREATE OR REPLACE FUNCTION Lov_SalesReceipts(p_fy citext, p_skey citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT m.Receiptno, m.Transdate, string_agg(DISTINCT a.AccountName::text, ', ') AS AccountName, m.PymtMode, m.ReceiptAmt, m.DiscAmt
               FROM ReceiptMaster m
               LEFT JOIN ReceiptDetails d ON d.FY = m.FY AND d.Receiptno = m.Receiptno
               LEFT JOIN AccountMaster a ON a.AccountCode = d.Accountcode
               WHERE m.FY = p_fy
               GROUP BY m.Receiptno, m.Transdate, m.PymtMode, m.ReceiptAmt, m.DiscAmt
               HAVING coalesce(p_skey, '') = '' OR m.Receiptno LIKE p_skey || '%' OR string_agg(a.AccountCode || ' ' || a.AccountName, ' ') ILIKE '%' || p_skey || '%'
               ORDER BY m.Transdate DESC, length(m.Receiptno) DESC, m.Receiptno DESC;
    RETURN NEXT c;
END $$;
