-- Sales bills; and the ledger posting every posting form shares (LedgerInsert_Forward / _Reverse).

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
