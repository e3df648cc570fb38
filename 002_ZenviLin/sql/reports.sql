-- Reports.

-- Daily totals (the mail of MainMenu and MailSalesFigure) of P_DT1..P_DT2 in the year: purchases by PurchaseMaster.BT
-- (Y registered, N unregistered) and a Total row; sales bills and sales returns by transaction type and shop.
CREATE OR REPLACE FUNCTION Report_TotalTransactions(p_fy citext, p_dt1 timestamp, p_dt2 timestamp) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor; c2 refcursor;
BEGIN
    OPEN c1 FOR SELECT CASE WHEN grouping(BT) = 1 THEN 'Total' ELSE BT END bt, sum(Purchamt) purchamt, sum(Discamt) discamt,
                       sum(Taxamt) taxamt, sum(Taxamt2) taxamt2, sum(Frtamt) Frtamt, sum(Othamt) Othamt, sum(Invamt) Invamt
                FROM PurchaseMaster
                WHERE FY = p_fy AND Transdate::date BETWEEN p_dt1::date AND p_dt2::date
                GROUP BY GROUPING SETS ((BT), ()) HAVING count(*) > 0
                ORDER BY grouping(BT), BT DESC;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT transtype, Shopno shopno, coalesce(sum(SaleAmt), 0) saleamt,
                       sum(coalesce(cgstamt, 0) + coalesce(sgstamt, 0) + coalesce(igstamt, 0) + coalesce(cessamt, 0)) taxamt,
                       coalesce(sum(BillAmt), 0) billamt, coalesce(sum(RndAmt), 0) - coalesce(sum(BillAmt), 0) roundoff, coalesce(sum(RndAmt), 0) rndamt
                FROM (SELECT 'Sales' transtype, Shopno, FY, Transdate, SaleAmt, cgstamt, sgstamt, igstamt, cessamt, BillAmt, RndAmt FROM SalesMaster
                      UNION ALL
                      SELECT 'Return', Shopno, FY, Transdate, SaleAmt, cgstamt, sgstamt, igstamt, cessamt, BillAmt, RndAmt FROM SalesReturn) t
                WHERE FY = p_fy AND Transdate::date BETWEEN p_dt1::date AND p_dt2::date
                GROUP BY transtype, Shopno
                ORDER BY transtype DESC, Shopno;
    RETURN NEXT c2;
END $$;
