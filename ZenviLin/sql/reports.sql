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

-- The purchase register: the year's bills dated P_DT1..P_DT2, of one supplier and one shop when given (NULL or '' = all),
-- with the supplier's name, first address line and GSTIN; shtamt is the shortage (History TTYPE 'H') written against
-- the bill (BILLNO2). Billno is text: the form appends a 'Total' row.
CREATE OR REPLACE FUNCTION Report_PurchRegister(p_fy citext, p_accountcode citext DEFAULT NULL, p_dt1 timestamp DEFAULT NULL,
    p_dt2 timestamp DEFAULT NULL, p_shopno citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT p.Billno, p.Transdate, p.PostedYN, p.shopno, p.Accountcode, a.AccountName, a.Address1, a.gstin, p.Invoiceno,
                      p.Invoicedate, p.Purchamt, p.Discamt, p.gstamt, p.cessamt, p.Othamt, p.Invamt, p.ItCount,
                      (SELECT sum(h.AMOUNT) FROM History h WHERE h.FY = p.FY AND h.BILLNO2 = p.Billno AND h.TTYPE = 'H') shtamt
               FROM PurchaseMaster p LEFT JOIN AccountMaster a ON a.AccountCode = p.Accountcode
               WHERE p.FY = p_fy AND p.Transdate::date BETWEEN p_dt1::date AND p_dt2::date
                 AND (coalesce(p_accountcode, '') = '' OR p.Accountcode = p_accountcode)
                 AND (coalesce(p_shopno, '') = '' OR p.shopno::text = p_shopno)
               ORDER BY p.Transdate, p.Billno;
    RETURN NEXT c;
END $$;

-- The HSN breakup of the year's sales bills dated P_DT1..P_DT2: one row per bill, HSN code and GST rate, with the customer,
-- the quantity, the taxable value (basic rate x quantity less the discounts, as in the GST sales register), the taxes and
-- the total; p_gstyn 'Y' only customers with a GSTIN, 'N' only those without, NULL all. The first six columns are text
-- (billno: the form appends a 'Total' row), the amounts follow.
CREATE OR REPLACE FUNCTION Efile_HSNBreakup(p_fy citext, p_dt1 timestamp, p_dt2 timestamp, p_gstyn citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT billno, transdate, accountname, gstin "GSTIN", hsncode, hsndesc, gst, TotalQty, TaxableValue, cgstamt, sgstamt, igstamt, cessamt,
                      TaxableValue + cgstamt + sgstamt + igstamt + cessamt TotalValue
               FROM (SELECT h.BILLNO billno, h.TRANSDATE transdate, a.AccountName accountname, a.gstin, i.hsncode, c.hsndesc,
                            coalesce(h.cgst, 0) + coalesce(h.sgst, 0) + coalesce(h.igst, 0) gst, sum(h.QTY) TotalQty,
                            round(sum(h.BasicRate * h.QTY - coalesce(h.DiscAmt, 0) - coalesce(h.CD1Amt, 0)), 2) TaxableValue,
                            sum(coalesce(h.cgstamt, 0)) cgstamt, sum(coalesce(h.sgstamt, 0)) sgstamt, sum(coalesce(h.igstamt, 0)) igstamt,
                            sum(coalesce(h.cessamt, 0)) cessamt
                     FROM History h JOIN SalesMaster s ON s.FY = h.FY AND s.Billno = h.BILLNO
                     JOIN AccountMaster a ON a.AccountCode = s.Accountcode
                     JOIN ItemMaster i ON i.ItemCode = h.ITEMCODE
                     LEFT JOIN CommodityMaster c ON c.hsncode = i.hsncode
                     WHERE h.TTYPE = 'S' AND h.FY = p_fy AND h.TRANSDATE::date BETWEEN p_dt1::date AND p_dt2::date
                       AND (p_gstyn IS NULL OR (p_gstyn = 'Y') = (coalesce(a.gstin, '') <> ''))
                     GROUP BY h.BILLNO, h.TRANSDATE, a.AccountName, a.gstin, i.hsncode, c.hsndesc, 7) t
               ORDER BY transdate, billno, hsncode, gst;
    RETURN NEXT c;
END $$;
