-- Purchase orders: the proposal from re-order levels, the order header and lines, the order lookup.

-- The next order number of the year: the year's code and a 5-digit serial (e.g. 2500001), so a number names one order in every year.
CREATE OR REPLACE FUNCTION Order_NextOrderno(p_fy citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT Next_Number(array_agg(Orderno), p_fy, 5) AS orderno FROM OrderMaster WHERE Fy = p_fy;
    RETURN NEXT c;
END $$;

-- Proposed order lines for a shop and supplier: the shop's items last bought from that supplier or never bought, with
-- the quantity sold over the p_avgsaledays days up to p_dt2, the stock in the shop and in the other shops, the
-- re-order point (MINQTY), and OrderQty = sales + re-order point - stock (not below 0, whole units) at the last purchase rate.
CREATE OR REPLACE FUNCTION Order_ReOrderPoint(p_fy citext DEFAULT NULL, p_shopno citext DEFAULT NULL, p_accountcode citext DEFAULT NULL,
    p_dt2 timestamp DEFAULT NULL, p_avgsaledays int DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR
        WITH x AS (
            SELECT i.ItemCode, i.ItemName, coalesce(i.gst, 0) AS gst, coalesce(i.ReorderPoint, 0) AS minqty, lp.BILLNO, lp.TRANSDATE, lp.QTY,
                   coalesce(lp.PurchRate, (SELECT s.PurchRate FROM Stockmaster s WHERE s.FY = p_fy AND s.Itemcode = i.ItemCode AND s.shopno = p_shopno::int
                                           ORDER BY s.EffDate DESC NULLS LAST, s.PurchRate DESC LIMIT 1), 0) AS purchrate,
                   coalesce((SELECT sum(h.QTY) FROM History h WHERE h.TTYPE = 'S' AND h.ITEMCODE = i.ItemCode AND h.Shopno = p_shopno::int
                              AND h.TRANSDATE >= p_dt2::date - (coalesce(p_avgsaledays, 0) - 1) AND h.TRANSDATE < p_dt2::date + 1), 0) AS saleqty,
                   coalesce((SELECT sum(s.BQty) FROM Stockmaster s WHERE s.FY = p_fy AND s.Itemcode = i.ItemCode AND s.shopno = p_shopno::int), 0) AS balqty,
                   coalesce((SELECT sum(s.BQty) FROM Stockmaster s WHERE s.FY = p_fy AND s.Itemcode = i.ItemCode AND s.shopno <> p_shopno::int), 0) AS othbalqty
            FROM ItemMaster i
            LEFT JOIN LATERAL (SELECT h.BILLNO, h.TRANSDATE, h.QTY, h.PurchRate, h.ACCOUNTCODE FROM History h
                               WHERE h.TTYPE = 'P' AND h.ITEMCODE = i.ItemCode
                               ORDER BY h.TRANSDATE DESC, h.BILLNO DESC LIMIT 1) lp ON true
            WHERE EXISTS (SELECT 'x' FROM Stockmaster s WHERE s.FY = p_fy AND s.Itemcode = i.ItemCode AND s.shopno = p_shopno::int)
              AND (lp.ACCOUNTCODE IS NULL OR lp.ACCOUNTCODE = p_accountcode)),
        y AS (SELECT x.*, greatest(ceil(x.saleqty + x.minqty - x.balqty), 0) AS orderqty FROM x)
        SELECT p_shopno::int AS Shopno, y.ItemCode, y.ItemName, y.BILLNO AS LastPurchNo, y.TRANSDATE AS LastPurchdate, y.QTY AS LastPurchQty,
               y.saleqty, y.balqty, y.minqty, y.orderqty, y.purchrate, y.gst, round(y.orderqty * y.purchrate, 2) AS amount,
               round(y.orderqty * y.purchrate * y.gst / 100, 2) AS gstamt,
               round(y.orderqty * y.purchrate, 2) + round(y.orderqty * y.purchrate * y.gst / 100, 2) AS GrossAmt, y.othbalqty
        FROM y ORDER BY y.ItemName;
    RETURN NEXT c;
END $$;

-- The order header with the supplier's name and address and the shop's name; the date as dd/MM/yyyy text, as the form's date picker takes it.
CREATE OR REPLACE FUNCTION Order_Details(p_orderno citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT m.Fy, m.transid, m.Orderno, to_char(m.Transdate, 'DD/MM/YYYY') AS Transdate, m.Accountcode, a.AccountName, a.Address1, a.Address2, a.Address3, a.GSTIN,
                      m.AvgSaledays, m.Orderamt, m.Shopno, sh.ShopName, m.Userid
               FROM OrderMaster m
               LEFT JOIN AccountMaster a ON a.AccountCode = m.Accountcode
               LEFT JOIN ShopMaster sh ON sh.Shopno = m.Shopno
               WHERE m.Orderno = p_orderno;
    RETURN NEXT c;
END $$;

-- The order lines in their order, with item names and the GST and gross amounts.
CREATE OR REPLACE FUNCTION Order_Details2(p_orderno citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT d.Shopno, d.Itemcode, i.ItemName, d.LastPurchno, d.LastPurchdate, d.LastPurchQty, d.SaleQty, d.BalQty, d.MinQty,
                      d.OrderQty, d.PurchRate, d.gst, d.Amount, round(d.Amount * coalesce(d.gst, 0) / 100, 2) AS gstamt,
                      d.Amount + round(d.Amount * coalesce(d.gst, 0) / 100, 2) AS GrossAmt, d.OthBalQty
               FROM OrderDetails d LEFT JOIN ItemMaster i ON i.ItemCode = d.Itemcode
               WHERE d.Orderno = p_orderno
               ORDER BY d.Ordinalno;
    RETURN NEXT c;
END $$;

CREATE OR REPLACE PROCEDURE Order_Insert(p_fy citext, p_shopno int, p_orderno citext, p_transdate timestamp, p_accountcode citext,
    p_avgsaledays numeric DEFAULT NULL, p_orderamt numeric DEFAULT NULL, p_deletedyn numeric DEFAULT 0, p_mailsentyn numeric DEFAULT 0,
    p_smssentyn citext DEFAULT '0', p_userid citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO OrderMaster(Fy, Orderno, Transdate, Accountcode, AvgSaledays, Orderamt, Deletedyn, MailSentyn, SmsSentyn, Shopno, Userid)
    VALUES (p_fy, p_orderno, p_transdate, p_accountcode, p_avgsaledays, p_orderamt, p_deletedyn, p_mailsentyn, p_smssentyn::text::int, p_shopno, p_userid);
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- Rewrites the header; the lines are dropped here and written again by Order_InsertHistory.
CREATE OR REPLACE PROCEDURE Order_Update(p_fy citext, p_shopno int, p_orderno citext, p_transdate timestamp, p_accountcode citext,
    p_avgsaledays numeric DEFAULT NULL, p_orderamt numeric DEFAULT NULL, p_deletedyn numeric DEFAULT 0, p_mailsentyn numeric DEFAULT 0,
    p_smssentyn citext DEFAULT '0', p_userid citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM OrderDetails WHERE Orderno = p_orderno;
    UPDATE OrderMaster SET Shopno = p_shopno, Transdate = p_transdate, Accountcode = p_accountcode, AvgSaledays = p_avgsaledays,
           Orderamt = p_orderamt, Deletedyn = p_deletedyn, MailSentyn = p_mailsentyn, SmsSentyn = p_smssentyn::text::int, Userid = p_userid
    WHERE Orderno = p_orderno;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

CREATE OR REPLACE PROCEDURE Order_InsertHistory(p_fy citext, p_shopno int, p_orderno citext, p_itemcode citext,
    p_lastpurchno citext DEFAULT NULL, p_lastpurchdate timestamp DEFAULT NULL, p_lastpurchqty int DEFAULT NULL,
    p_saleqty numeric DEFAULT 0, p_minqty numeric DEFAULT 0, p_balqty numeric DEFAULT 0, p_orderqty numeric DEFAULT 0,
    p_purchrate numeric DEFAULT 0, p_gst numeric DEFAULT 0, p_amount numeric DEFAULT 0, p_othbalqty numeric DEFAULT 0,
    p_ordinalno int DEFAULT NULL, p_userid citext DEFAULT NULL, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO OrderDetails(FY, Orderno, Shopno, Itemcode, LastPurchno, LastPurchdate, LastPurchQty, SaleQty, MinQty, BalQty, OrderQty,
                             PurchRate, gst, Amount, OthBalQty, Ordinalno, Userid)
    VALUES (p_fy, p_orderno, p_shopno, p_itemcode, p_lastpurchno, p_lastpurchdate, p_lastpurchqty, p_saleqty, p_minqty, p_balqty, p_orderqty,
            p_purchrate, p_gst, p_amount, p_othbalqty, p_ordinalno, p_userid);
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

CREATE OR REPLACE PROCEDURE Order_Delete(p_fy citext, p_orderno citext, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM OrderDetails WHERE Orderno = p_orderno;
    DELETE FROM OrderMaster WHERE Orderno = p_orderno;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
END $$;

-- The year's orders whose number or supplier holds the search text, newest first; at most p_topn of them when it is above 0.
CREATE OR REPLACE FUNCTION Lov_Orders(p_fy citext DEFAULT NULL, p_topn int DEFAULT NULL, p_skey citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT m.Orderno, m.Transdate, m.Accountcode, a.AccountName, m.Orderamt, m.Shopno
               FROM OrderMaster m LEFT JOIN AccountMaster a ON a.AccountCode = m.Accountcode
               WHERE m.Fy = p_fy
                 AND (coalesce(p_skey, '') = '' OR m.Orderno LIKE p_skey || '%' OR a.AccountName LIKE '%' || p_skey || '%')
               ORDER BY m.Orderno DESC
               LIMIT CASE WHEN p_topn > 0 THEN p_topn END;
    RETURN NEXT c;
END $$;
