-- E-filing: GST sales and sales-return reports, GSTR-1.

-- The lines of the sales bills (p_ttype 'S': History TTYPE 'S', header SalesMaster) or of the sales returns ('R': History TTYPE 'R',
-- header SalesReturn, BILLNO2 = the sales bill) dated in the period, with their bill. amount = taxable value (BasicRate * QTY less
-- the line and cash discounts, what GST is charged on); gstin = the bill's, else the account's; place of supply = the account's
-- state (the firm's, p_mystatecode, when it has none) as "<StateCode>-<StateName>", the form of the firm's state code G_STATECODE.
CREATE OR REPLACE FUNCTION Efile_Lines(p_ttype citext, p_fy citext, p_dt1 timestamp, p_dt2 timestamp, p_mystatecode citext DEFAULT NULL)
    RETURNS TABLE(billno citext, transdate date, shopno int, accountcode citext, accountname citext, gstin citext, placeofsupply text,
                  interstate boolean, billamt numeric, billno2 citext, itemcode citext, gst numeric, qty numeric, amount numeric,
                  cgstamt numeric, sgstamt numeric, igstamt numeric, cessamt numeric, netamt numeric)
LANGUAGE sql AS $$
    SELECT m.Billno, m.Transdate::date, m.Shopno, m.Accountcode, m.Accountname, coalesce(nullif(m.GSTIN, ''), nullif(a.gstin, '')),
           s.StateCode || '-' || s.StateName, coalesce(coalesce(nullif(a.StateCode, ''), p_mystatecode) <> p_mystatecode, false), coalesce(m.RndAmt, m.BillAmt), h.BILLNO2, h.ITEMCODE,
           coalesce(h.gst, 0), h.QTY, round(h.BasicRate * h.QTY - coalesce(h.DiscAmt, 0) - coalesce(h.CD1Amt, 0), 2), coalesce(h.cgstamt, 0),
           coalesce(h.sgstamt, 0), coalesce(h.igstamt, 0), coalesce(h.cessamt, 0), h.AMOUNT
    FROM History h
    JOIN (SELECT 'S' t, FY, Billno, Transdate, Shopno, Accountcode, Accountname, GSTIN, RndAmt, BillAmt FROM SalesMaster
          UNION ALL
          SELECT 'R', FY, Billno, Transdate, Shopno, Accountcode, Accountname, GSTIN, RndAmt, BillAmt FROM SalesReturn) m
      ON m.t = h.TTYPE AND m.FY = h.FY AND m.Billno = h.BILLNO
    LEFT JOIN AccountMaster a ON a.AccountCode = m.Accountcode
    LEFT JOIN StateMaster s ON s.StateCode = coalesce(nullif(a.StateCode, ''), p_mystatecode)
    WHERE h.TTYPE = p_ttype AND h.FY = p_fy AND m.Transdate::date BETWEEN p_dt1::date AND p_dt2::date
$$;

-- Bill-wise GST sales or returns (one row per bill and rate) of a shop and an account (null: all); bill type 0 all bills,
-- 1 GST bills (with a GSTIN), 2 non-GST bills.
CREATE OR REPLACE FUNCTION Efile_BillWise(p_ttype citext, p_fy citext, p_shopno int, p_accountcode citext, p_dt1 timestamp, p_dt2 timestamp, p_billtype int)
    RETURNS TABLE(transdate date, billno citext, shopno int, accountcode citext, accountname citext, gstin citext, gst numeric,
                  amount numeric, cgstamt numeric, sgstamt numeric, igstamt numeric, cessamt numeric, gstamt numeric, netamt numeric)
LANGUAGE sql AS $$
    SELECT l.transdate, l.billno, l.shopno, l.accountcode, l.accountname, l.gstin, l.gst, sum(l.amount), sum(l.cgstamt), sum(l.sgstamt),
           sum(l.igstamt), sum(l.cessamt), sum(l.cgstamt + l.sgstamt + l.igstamt), sum(l.netamt)
    FROM Efile_Lines(p_ttype, p_fy, p_dt1, p_dt2) l
    WHERE (p_shopno IS NULL OR l.shopno = p_shopno) AND (coalesce(p_accountcode, '') = '' OR l.accountcode = p_accountcode)
      AND (coalesce(p_billtype, 0) = 0 OR (l.gstin IS NOT NULL) = (p_billtype = 1))
    GROUP BY l.transdate, l.billno, l.shopno, l.accountcode, l.accountname, l.gstin, l.gst
    ORDER BY l.transdate, length(l.billno), l.billno, l.gst
$$;

-- The same per day and rate.
CREATE OR REPLACE FUNCTION Efile_DayWise(p_ttype citext, p_fy citext, p_shopno int, p_accountcode citext, p_dt1 timestamp, p_dt2 timestamp, p_billtype int)
    RETURNS TABLE(transdate date, gst numeric, noofbills bigint, amount numeric, cgstamt numeric, sgstamt numeric, igstamt numeric,
                  cessamt numeric, gstamt numeric, netamt numeric)
LANGUAGE sql AS $$
    SELECT b.transdate, b.gst, count(*), sum(b.amount), sum(b.cgstamt), sum(b.sgstamt), sum(b.igstamt), sum(b.cessamt), sum(b.gstamt), sum(b.netamt)
    FROM Efile_BillWise(p_ttype, p_fy, p_shopno, p_accountcode, p_dt1, p_dt2, p_billtype) b
    GROUP BY b.transdate, b.gst ORDER BY b.transdate, b.gst
$$;

CREATE OR REPLACE FUNCTION Report_GSTSalesBillWise(p_fy citext, p_shopno int DEFAULT NULL, p_accountcode citext DEFAULT NULL,
    p_dt1 timestamp DEFAULT NULL, p_dt2 timestamp DEFAULT NULL, p_billtype int DEFAULT 0) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT * FROM Efile_BillWise('S', p_fy, p_shopno, p_accountcode, p_dt1, p_dt2, p_billtype);
    RETURN NEXT c;
END $$;

CREATE OR REPLACE FUNCTION Report_GSTSalesSummary(p_fy citext, p_shopno int DEFAULT NULL, p_accountcode citext DEFAULT NULL,
    p_dt1 timestamp DEFAULT NULL, p_dt2 timestamp DEFAULT NULL, p_billtype int DEFAULT 0) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT * FROM Efile_DayWise('S', p_fy, p_shopno, p_accountcode, p_dt1, p_dt2, p_billtype);
    RETURN NEXT c;
END $$;

CREATE OR REPLACE FUNCTION Report_GSTSalesReturnBillWise(p_fy citext, p_shopno int DEFAULT NULL, p_accountcode citext DEFAULT NULL,
    p_dt1 timestamp DEFAULT NULL, p_dt2 timestamp DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT * FROM Efile_BillWise('R', p_fy, p_shopno, p_accountcode, p_dt1, p_dt2, 0);
    RETURN NEXT c;
END $$;

CREATE OR REPLACE FUNCTION Report_GSTSalesReturnSummary(p_fy citext, p_shopno int DEFAULT NULL, p_accountcode citext DEFAULT NULL,
    p_dt1 timestamp DEFAULT NULL, p_dt2 timestamp DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT * FROM Efile_DayWise('R', p_fy, p_shopno, p_accountcode, p_dt1, p_dt2, 0);
    RETURN NEXT c;
END $$;

-- GSTR-1 of the period, seven tables: B2B (bills of parties with a GSTIN), B2CL (other bills to another state above p_maxlimit),
-- B2CS (the other unregistered sales less their returns, per place of supply and rate), CDNR (returns of parties with a GSTIN),
-- HSN (sales less returns per HSN code and rate), EXEMP (nil-rated sales: inter/intra-state to registered, then to unregistered
-- persons) and DOCS (bills and returns issued, those without lines cancelled). B2B, B2CL, B2CS and CDNR hold the taxed lines
-- (rate above 0), one row per bill (note) and rate, ordered by bill (note) number.
CREATE OR REPLACE FUNCTION Efile2_GSTR1(p_fy citext, p_dt1 timestamp, p_dt2 timestamp, p_mystatecode citext DEFAULT NULL, p_maxlimit numeric DEFAULT 250000)
    RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor; c2 refcursor; c3 refcursor; c4 refcursor; c5 refcursor; c6 refcursor; c7 refcursor;
BEGIN
    OPEN c1 FOR SELECT l.gstin, l.accountname, l.billno, l.transdate, l.billamt, l.placeofsupply, 'N' AS reversecharge, '' AS applicablepercoftaxrate,
                       'Regular' AS invoicetype, '' AS ecommercegstin, l.gst, sum(l.amount) AS taxablevalue, sum(l.cessamt) AS cessamt
                FROM Efile_Lines('S', p_fy, p_dt1, p_dt2, p_mystatecode) l
                WHERE l.gstin IS NOT NULL AND l.gst <> 0
                GROUP BY l.gstin, l.accountname, l.billno, l.transdate, l.billamt, l.placeofsupply, l.gst
                ORDER BY length(l.billno), l.billno, l.gst;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT l.billno, l.transdate, l.billamt, l.placeofsupply, l.gst, sum(l.amount) AS taxablevalue, sum(l.cessamt) AS cessamt, '' AS ecommercegstin
                FROM Efile_Lines('S', p_fy, p_dt1, p_dt2, p_mystatecode) l
                WHERE l.gstin IS NULL AND l.gst <> 0 AND l.interstate AND l.billamt > p_maxlimit
                GROUP BY l.billno, l.transdate, l.billamt, l.placeofsupply, l.gst
                ORDER BY length(l.billno), l.billno, l.gst;
    RETURN NEXT c2;
    OPEN c3 FOR SELECT 'OE' AS invtype, l.placeofsupply, '' AS applicablepercoftaxrate, l.gst, sum(l.amount) AS taxablevalue, sum(l.cessamt) AS cessamt,
                       '' AS ecommercegstin
                FROM (SELECT gstin, placeofsupply, gst, amount, cessamt FROM Efile_Lines('S', p_fy, p_dt1, p_dt2, p_mystatecode)
                      WHERE NOT (interstate AND billamt > p_maxlimit)
                      UNION ALL
                      SELECT gstin, placeofsupply, gst, -amount, -cessamt FROM Efile_Lines('R', p_fy, p_dt1, p_dt2, p_mystatecode)) l
                WHERE l.gstin IS NULL AND l.gst <> 0
                GROUP BY l.placeofsupply, l.gst
                ORDER BY l.placeofsupply, l.gst;
    RETURN NEXT c3;
    OPEN c4 FOR SELECT l.gstin AS gstinuinofrecipient, l.accountname, l.billno2 AS invoiceadvancereceiptnumber,
                       coalesce(b.Transdate::date, l.transdate) AS invoiceadvancereceiptdate, l.billno AS noterefundvouchernumber,
                       l.transdate AS noterefundvoucherdate, 'C' AS documenttype, '' AS applicablepercoftaxrate, l.placeofsupply,
                       l.billamt AS noterefundvouchervalue, l.gst, sum(l.amount) AS taxablevalue, sum(l.cessamt) AS cessamt, 'N' AS pregst
                FROM Efile_Lines('R', p_fy, p_dt1, p_dt2, p_mystatecode) l
                LEFT JOIN SalesMaster b ON b.FY = p_fy AND b.Billno = l.billno2
                WHERE l.gstin IS NOT NULL AND l.gst <> 0
                GROUP BY l.gstin, l.accountname, l.billno2, b.Transdate, l.billno, l.transdate, l.placeofsupply, l.billamt, l.gst
                ORDER BY length(l.billno), l.billno, l.gst;
    RETURN NEXT c4;
    OPEN c5 FOR SELECT i.hsncode, max(c.hsndesc) AS hsndesc, rpad(upper(coalesce(nullif(trim(i.Uom), ''), 'OTH')), 3, 'S') AS uqc, -- UQC: 3 letters (KG -> KGS)
                       sum(l.qty) AS totalqty, sum(l.amount + l.cgstamt + l.sgstamt + l.igstamt + l.cessamt) AS totalvalue, sum(l.amount) AS taxablevalue,
                       sum(l.igstamt) AS igstamt, sum(l.cgstamt) AS cgstamt, sum(l.sgstamt) AS sgstamt, sum(l.cessamt) AS cessamt, l.gst
                FROM (SELECT itemcode, gst, qty, amount, cgstamt, sgstamt, igstamt, cessamt FROM Efile_Lines('S', p_fy, p_dt1, p_dt2)
                      UNION ALL
                      SELECT itemcode, gst, -qty, -amount, -cgstamt, -sgstamt, -igstamt, -cessamt FROM Efile_Lines('R', p_fy, p_dt1, p_dt2)) l
                JOIN ItemMaster i ON i.ItemCode = l.itemcode
                LEFT JOIN CommodityMaster c ON c.hsncode = i.hsncode
                GROUP BY i.hsncode, 3, l.gst
                ORDER BY i.hsncode, l.gst;
    RETURN NEXT c5;
    OPEN c6 FOR SELECT d.description, coalesce(sum(l.amount) FILTER (WHERE (l.gstin IS NOT NULL) = d.registered AND l.interstate = d.inter), 0) AS nilratedsupplies,
                       0 AS exempted, 0 AS nongstsupplies
                FROM (VALUES (1, 'Inter-State supplies to registered persons', true, true), (2, 'Intra-State supplies to registered persons', true, false),
                             (3, 'Inter-State supplies to unregistered persons', false, true), (4, 'Intra-State supplies to unregistered persons', false, false))
                     d(n, description, registered, inter)
                CROSS JOIN (SELECT gstin, interstate, amount FROM Efile_Lines('S', p_fy, p_dt1, p_dt2, p_mystatecode) WHERE gst = 0
                            UNION ALL
                            SELECT gstin, interstate, -amount FROM Efile_Lines('R', p_fy, p_dt1, p_dt2, p_mystatecode) WHERE gst = 0) l
                GROUP BY d.n, d.description ORDER BY d.n;
    RETURN NEXT c6;
    OPEN c7 FOR SELECT d.natureofdocument, (array_agg(d.Billno ORDER BY length(d.Billno), d.Billno))[1] AS srnofrom,
                       (array_agg(d.Billno ORDER BY length(d.Billno) DESC, d.Billno DESC))[1] AS srnoto, count(*) AS totalnumber,
                       count(*) FILTER (WHERE NOT EXISTS (SELECT 1 FROM History h WHERE h.FY = p_fy AND h.BILLNO = d.Billno AND h.TTYPE = d.t)) AS cancelled
                FROM (SELECT 1 n, 'Invoices for outward supply' natureofdocument, 'S' t, Billno, Transdate FROM SalesMaster WHERE FY = p_fy
                      UNION ALL
                      SELECT 2, 'Credit Note', 'R', Billno, Transdate FROM SalesReturn WHERE FY = p_fy) d
                WHERE d.Transdate::date BETWEEN p_dt1::date AND p_dt2::date
                GROUP BY d.n, d.natureofdocument ORDER BY d.n;
    RETURN NEXT c7;
END $$;

-- B2B summary of GSTR-1: per party with a GSTIN, its taxed bills of the period (p_maxlimit is not used).
CREATE OR REPLACE FUNCTION Efile2_GSTR1B2BSummary(p_fy citext, p_dt1 timestamp, p_dt2 timestamp, p_mystatecode citext DEFAULT NULL, p_maxlimit numeric DEFAULT NULL)
    RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT b.gstin, b.accountname, b.placeofsupply, count(*) AS noofbills, sum(b.taxablevalue) AS taxablevalue, sum(b.igstamt) AS igstamt,
                      sum(b.cgstamt) AS cgstamt, sum(b.sgstamt) AS sgstamt, sum(b.cessamt) AS cessamt, sum(b.billamt) AS invoicevalue
               FROM (SELECT l.gstin, l.accountname, l.placeofsupply, l.billno, max(l.billamt) AS billamt, sum(l.amount) AS taxablevalue,
                            sum(l.igstamt) AS igstamt, sum(l.cgstamt) AS cgstamt, sum(l.sgstamt) AS sgstamt, sum(l.cessamt) AS cessamt
                     FROM Efile_Lines('S', p_fy, p_dt1, p_dt2, p_mystatecode) l
                     WHERE l.gstin IS NOT NULL AND l.gst <> 0
                     GROUP BY l.gstin, l.accountname, l.placeofsupply, l.billno) b
               GROUP BY b.gstin, b.accountname, b.placeofsupply
               ORDER BY b.accountname, b.gstin;
    RETURN NEXT c;
END $$;
