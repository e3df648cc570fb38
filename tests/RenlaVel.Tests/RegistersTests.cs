/*
 * Tests the purchase register and the GST purchase and sales registers against bills inserted
 * directly into the tables under a financial year of their own. Each test instance switches
 * MyGlobals.G_FY to "RG", deletes that year's rows, and makes one item at 5% GST and one at 18%;
 * Dispose puts the year back. Purchases and SalesBills build fixed sets of bills through Bill. The
 * forms are opened for the period from yesterday to today, and their Show, Enter, print and Excel
 * handlers are called. The resulting grids, printed text, report tables and Excel files are then
 * compared with totals traced from those bills.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RenlaVel.Reports;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    /// <summary>
    /// The purchase register and the GST purchase and sales registers list whole periods, so these tests keep their bills
    /// in a year of their own (FY "RG", emptied before each test): purchases as the missing purchase entry would write
    /// them, sales bills as the Sales procedures write them.
    /// </summary>
    public class RegistersTests : FormTest
    {
        /// <summary>
        /// Yesterday and today. Every bill falls on one of these days and every form's period runs
        /// from Day1 to Day2, so a period starting the day after Day2 holds no bills.
        /// </summary>
        private static readonly DateTime Day1 = DateTime.Today.AddDays(-1), Day2 = DateTime.Today;
        /// <summary>
        /// The year in force before the test, restored by Dispose.
        /// </summary>
        private readonly string fy;
        private readonly string itemA, itemB;
        /// <summary>
        /// Numbers the bills of one test instance. xUnit builds a new instance for each test, so
        /// numbering restarts at 1; the delete in the constructor keeps a reused number such as
        /// PBILL00001 from meeting an older row of year RG.
        /// </summary>
        private int billCount;

        public RegistersTests()
        {
            fy = MyGlobals.G_FY;
            // Set before the delete and before any bill, so every form opened afterwards reads
            // year RG.
            MyGlobals.G_FY = "RG";
            // The registers list whole periods, so that year's bills, history and stock are
            // cleared first. ItemMaster, AccountMaster and CommodityMaster are not in this list.
            foreach (string table in new[] { "History", "PurchaseMaster", "SalesMaster", "Stockmaster" })
                Db.Exec("DELETE FROM " + table + " WHERE FY = 'RG'");
            // Items at two rates, so the GST registers get two column pairs: PUR5.00%/GST5.00% and
            // PUR18.00%/GST18.00% for purchases, SALE… for sales.
            itemA = Item(5, "HA");
            itemB = Item(18, "HB");
        }

        public override void Dispose()
        {
            // The base is disposed first; only then is the saved year restored.
            base.Dispose();
            MyGlobals.G_FY = fy;
        }

        /// <summary>An item of the GST rate with an HSN code of its own (hsn + item code).</summary>
        private static string Item(decimal gst, string hsn)
        {
            string code = Db.Unique("RI");
            // The HSN code is the given prefix followed by the item code, e.g. "HA" + code. The
            // HSN breakup test expects exactly that text in its HSN column.
            Db.Exec("INSERT INTO CommodityMaster(hsncode, hsndesc) VALUES (@p0, @p1)", hsn + code, "HSN OF " + code);
            Db.Exec("INSERT INTO ItemMaster(ItemCode, ItemName, hsncode, ItemGroup, Uom, gst, mrg, cess) VALUES (@p0, @p1, @p2, 'MISC', 'NOS', @p3, 10, 0)", code, "ITEM " + code, hsn + code, gst);
            return code;
        }

        private static string Account(string group, string gstin)
        {
            string code = Db.Unique("RA");
            // gstin may be null. The account without one is the party that bill-type index 2
            // selects in the GST purchase register, while index 1 keeps the sales bills of the
            // account that has one.
            Db.Exec("INSERT INTO AccountMaster(AccountCode, AccountName, ActGroupCode, Address1, StateCode, gstin) VALUES (@p0, @p1, @p2, 'MARKET ROAD', 'MH', @p3)", code, "PARTY " + code, group, gstin);
            return code;
        }

        /// <summary>
        /// A bill of the year: the header and one History line per {item, gst %, qty, rate} (CGST and SGST halves), taxable
        /// amounts qty x rate. Purchases (P) keep the taxable amount in AMOUNT, sales (S) the amount with GST and the rate as
        /// basic rate.
        /// </summary>
        private string Bill(string ttype, string account, int shop, DateTime date, params object[][] lines)
        {
            // e.g. the third bill of a purchase test is "P" + "BILL" + "00003", giving PBILL00003.
            string billno = ttype + "BILL" + (++billCount).ToString("00000");
            decimal taxable = 0, gst = 0;
            int n = 0;
            foreach (object[] l in lines)
            {
                // For {itemA, 5, 10, 100}: amount = 10 × 100 = 1000 and half = round(1000 × 5 /
                // 200, 2) = 25, so CGST and SGST are 25 each and the GST is 50. For {itemB, 18, 2,
                // 500}: amount 1000, half 90, GST 180.
                decimal rate = Convert.ToDecimal(l[3]), amount = Convert.ToDecimal(l[2]) * rate, half = Math.Round(amount * Convert.ToDecimal(l[1]) / 200, 2);
                taxable += amount;
                gst += 2 * half;
                // A stock row is added only when none exists for the year, item, shop and rate, so
                // repeated lines of the same item and rate share one row. It holds 100 as both
                // opening and balance quantity, with the rate as purchase, sale and basic rate.
                Db.Exec("INSERT INTO Stockmaster(FY, Itemcode, shopno, PurchRate, Salerate, Basicrate, gst, OQty, BQty) SELECT 'RG', @p0, @p1, @p2, @p2, @p2, @p3, 100, 100 " +
                    "WHERE NOT EXISTS (SELECT 'x' FROM Stockmaster WHERE FY = 'RG' AND Itemcode = @p0 AND shopno = @p1 AND PurchRate = @p2)", l[0], shop, rate, l[1]);
                // The line's gst column holds the rate, and cgst and sgst hold half the rate each.
                // AMOUNT is the taxable amount for purchases, and taxable plus GST for sales: e.g.
                // 1000 + 50 = 1050, which the HSN breakup's last column shows. ordinalno counts
                // the lines from 1.
                Db.Exec("INSERT INTO History(FY, BILLNO, TRANSDATE, TTYPE, ACCOUNTCODE, ITEMCODE, Shopno, PurchRate, SaleRate, BasicRate, QTY, DiscAmt, gst, gstamt, cgst, cgstamt, sgst, sgstamt, igst, igstamt, cessamt, AMOUNT, mrg, ordinalno, USERID) " +
                    "VALUES ('RG', @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p6, @p6, @p7, 0, @p8, @p9, @p10, @p11, @p10, @p11, 0, 0, 0, @p12, 10, @p13, 'ADMIN')",
                    billno, date, ttype, account, l[0], shop, rate, l[2], l[1], 2 * half, Convert.ToDecimal(l[1]) / 2, half, ttype == "P" ? amount : amount + 2 * half, ++n);
            }
            // Purchase bill 0 gives Purchamt 2000, gstamt 230, cgst and sgst 115 each, Invamt 2230
            // and ItCount 2, with invoice "INV" + billno dated on the bill date. A sales header
            // takes AccountName from AccountMaster, and its BillAmt and RndAmt are both taxable +
            // GST.
            if (ttype == "P")
                Db.Exec("INSERT INTO PurchaseMaster(FY, Billno, BT, shopno, Transdate, Accountcode, Invoiceno, Invoicedate, Purchamt, Discamt, gstamt, cgstamt, sgstamt, cessamt, Othamt, Invamt, ItCount, PostedYN) " +
                    "VALUES ('RG', @p0, 'Y', @p1, @p2, @p3, @p4, @p2, @p5, 0, @p6, @p7, @p7, 0, 0, @p8, @p9, 'N')", billno, shop, date, account, "INV" + billno, taxable, gst, gst / 2, taxable + gst, n);
            else
                Db.Exec("INSERT INTO SalesMaster(FY, Billno, Shopno, Bt, Transdate, PymtType, Credittype, Accountcode, Accountname, SaleAmt, DiscAmt, cgstamt, sgstamt, igstamt, gstamt, cessamt, BillAmt, RndAmt, Itcount, Userid) " +
                    "SELECT 'RG', @p0, @p1, 'B', @p2, 1, 0, @p3, AccountName, @p4, 0, @p5, @p5, 0, @p6, 0, @p7, @p7, @p8, 'ADMIN' FROM AccountMaster WHERE AccountCode = @p3", billno, shop, date, account, taxable, gst / 2, gst, taxable + gst, n);
            return billno;
        }

        /// <summary>
        /// A supplier with a GSTIN: bills 0 (day 1: 10 of A at 100, 2 of B at 500) and 1 (day 1: 4 of A) in shop 1, 2 (day 2: 1 of
        /// B) in shop 2; and a supplier without one: bill 3 (day 2, shop 1: 1 of A).
        /// </summary>
        private string[] Purchases()
        {
            // supplier has a GSTIN and other has none; both use group code 500102.
            string supplier = Account("500102", "27AAAAA0000A1Z5"), other = Account("500102", null);
            // Bill totals (taxable/GST): 0 = 2000/230 and 1 = 400/20 in shop 1 on day 1; 2 =
            // 500/90 in shop 2 on day 2; 3 = 100/5 from other, in shop 1 on day 2.
            return new[] { Bill("P", supplier, 1, Day1, new object[] { itemA, 5, 10, 100 }, new object[] { itemB, 18, 2, 500 }),
                Bill("P", supplier, 1, Day1, new object[] { itemA, 5, 4, 100 }), Bill("P", supplier, 2, Day2, new object[] { itemB, 18, 1, 500 }),
                Bill("P", other, 1, Day2, new object[] { itemA, 5, 1, 100 }) };
        }

        /// <summary>A customer with a GSTIN: bills 0 (day 1: 10 of A at 100, 1 of B at 200) and 2 (day 2: 1 of B); one without: bill 1 (day 1: 2 of A).</summary>
        private string[] SalesBills()
        {
            // registered has a GSTIN and walkin has none; both use group code 100206.
            string registered = Account("100206", "27BBBBB0000B1Z5"), walkin = Account("100206", null);
            // Bill totals (taxable/GST): 0 = 1200/86 on day 1, 1 = 200/10 on day 1, 2 = 200/36 on
            // day 2, all in shop 1.
            return new[] { Bill("S", registered, 1, Day1, new object[] { itemA, 5, 10, 100 }, new object[] { itemB, 18, 1, 200 }),
                Bill("S", walkin, 1, Day1, new object[] { itemA, 5, 2, 100 }), Bill("S", registered, 1, Day2, new object[] { itemB, 18, 1, 200 }) };
        }

        /// <summary>
        /// summary 0 gives the bill-wise grid and 1 the day-wise grid, as the assertions read them.
        /// The form is shown before its controls are set.
        /// </summary>
        private static T Open<T>(T f, int summary) where T : Form
        {
            f.Show();
            Ui.Get<DateTimePicker>(f, "dtpFromDate").Value = Day1;
            Ui.Get<DateTimePicker>(f, "dtpToDate").Value = Day2;
            Ui.Get<ComboBox>(f, "ddlSummaryYN").SelectedIndex = summary;
            return f;
        }

        private static DataGridView Grid(Form f)
        {
            return Ui.Get<DataGridView>(f, "dataGridView1");
        }

        /// <summary>The grid's rows, each as its cells' texts joined by '|' (amounts as 0.00, dates as day and month).</summary>
        private static string[] Rows(Form f)
        {
            // Null or DBNull cells become empty text, so a bill without a given rate shows an
            // empty pair such as "||".
            return Grid(f).Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>()
                .Select(c => c.Value is decimal ? ((decimal)c.Value).ToString("0.00") : c.Value is DateTime ? ((DateTime)c.Value).ToString("dd/MM") : Convert.ToString(c.Value)))).ToArray();
        }

        private static string Printed(string file)
        {
            return File.ReadAllText(Ui.PrinterFile(file));
        }

        /// <summary>Reports > Purchase Register for the period and a shop.</summary>
        private static PurchaseRegister Register(int shopIndex, string supplier = "")
        {
            PurchaseRegister f = new PurchaseRegister();
            f.Show();
            // Index 0 lists every shop (bill 2 of shop 2 appears there) and index 1 lists shop 1
            // only; an empty account code lists every supplier.
            Ui.Get<ComboBox>(f, "ddlShopno").SelectedIndex = shopIndex;
            Ui.Get<TextBox>(f, "txtAccountCode").Text = supplier;
            Ui.Get<DateTimePicker>(f, "dtpFromDate").Value = Day1;
            Ui.Get<DateTimePicker>(f, "dtpToDate").Value = Day2;
            Ui.Call(f, "btnShow_Click", f, EventArgs.Empty);
            return f;
        }

        [Fact]
        public void PurchaseRegisterListsThePeriodsBillsOfTheShopAndATotalRow()
        {
            string[] bills = Purchases();
            PurchaseRegister f = Register(1);
            DataGridView g = Grid(f);
            // Shop 1 holds bills 0, 1 and 3, followed by a Total row.
            Assert.Equal(new[] { bills[0], bills[1], bills[3], "Total" }, g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["billno"].Value));
            Assert.Equal(new object[] { "PARTY", 1, "INV" + bills[0], 2000m, 230m, 2230m, 2 }, new[] { "AccountName", "shopno", "Invoiceno", "Purchamt", "gstamt", "InvAmt", "ItCount" }
                .Select(c => c == "AccountName" ? g[c, 0].Value.ToString().Substring(0, 5) : g[c, 0].Value).ToArray());
            // Total row: 2000 + 400 + 100 = 2500 taxable, 230 + 20 + 5 = 255 GST, and 2755 in all.
            Assert.Equal(new[] { 2500m, 255m, 2755m }, new[] { "Purchamt", "gstamt", "InvAmt" }.Select(c => Convert.ToDecimal(g[c, 3].Value)));
        }

        [Fact]
        public void DosPrintSendsTheTaggedBillsWithTheirLinesAndGstBreakupToThePrinter()
        {
            string[] bills = Purchases();
            PurchaseRegister f = Register(0);
            DataGridView g = Grid(f);
            // With all shops listed, row 2 is bill 2, the only bill of shop 2. Enter on it comes
            // before Print, and only that bill is expected in the printed text.
            g.CurrentCell = g["billno", 2];
            Ui.Call(f, "dataGridView1_KeyDown", g, new KeyEventArgs(Keys.Return));
            Ui.Call(f, "btnPrint_Click", f, EventArgs.Empty);

            Assert.Equal(new[] { "Print Purchase ? ", "Purchase report sent to printer" }, Ui.Messages);
            string text = Printed("PurchaseRegisterADMIN.TXT");
            Assert.Contains("Purchase No   : " + bills[2], text);
            Assert.DoesNotContain(bills[0], text);
            Assert.Contains(" 1|" + itemB.PadRight(6) + "|ITEM " + itemB, text);
            // Bill 2's single line: 18% rate, taxable 500, GST 90.
            Assert.Contains("    18.00     500.00     90.00", text);
        }

        [Fact]
        public void LaserPrintShowsTheShopsBillsInTheReport()
        {
            string[] bills = Purchases();
            PurchaseRegister f = Register(1);
            Ui.Call(f, "btnLaserPrint_Click", f, EventArgs.Empty);

            var report = Ui.Get<Microsoft.Reporting.WinForms.ReportViewer>(f, "reportViewer1").LocalReport;
            Assert.Equal(new object[] { bills[0], bills[1], bills[3] }, report.RenderedTables[0].Rows.Cast<DataRow>().Select(r => r["Billno"]));
            // The report table carries the same three shop-1 bills as the grid, with taxable
            // amounts 2000, 400 and 100.
            Assert.Equal(new object[] { 2000m, 400m, 100m }, report.RenderedTables[0].Rows.Cast<DataRow>().Select(r => r["Purchamt"]));
            Assert.Equal("MAIN SHOP", report.ParameterValues["shopno"]);
            // The quoted slashes make the format write '/' whatever the culture's date separator
            // is.
            Assert.Equal(Day1.ToString("dd'/'MM'/'yyyy"), report.ParameterValues["fromdate"]);
        }

        private static VatPurchaseReport GstPurchase(int summary)
        {
            VatPurchaseReport f = Open(new VatPurchaseReport(), summary);
            Ui.Call(f, "btnShow_Click", f, EventArgs.Empty);
            return f;
        }

        [Fact]
        public void GstPurchaseRegisterFromTheMenuHasAColumnPairPerRateBillWiseAndDayWise()
        {
            MainMenu menu = new MainMenu();
            menu.Show();
            // The register is reached through the E-Filling menu, then its GST Purchase entry, the
            // way a user opens it.
            ToolStripMenuItem efiling = (ToolStripMenuItem)Ui.Get<MenuStrip>(menu, "menuStrip").Items.Cast<ToolStripItem>().First(i => i.Text == "&E-Filling");
            Ui.Call(menu, "MainMenu_OnClick", efiling, EventArgs.Empty);
            Ui.Call(menu, "SelectedChildMenu_OnClick", efiling.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "&GST Purchase"), EventArgs.Empty);
            Assert.Equal("GST Purchase Report", Application.OpenForms.OfType<VatPurchaseReport>().Single().Text);

            string[] bills = Purchases();
            VatPurchaseReport f = GstPurchase(0);
            // The first six columns are bill details; after them come one taxable/GST column pair
            // per rate, then the totals.
            Assert.Equal(new[] { "PUR5.00%", "GST5.00%", "PUR18.00%", "GST18.00%", "TOTPURAMT", "TOTGSTAMT" }, Grid(f).Columns.Cast<DataGridViewColumn>().Skip(6).Select(c => c.Name));
            // Rate totals: 5% is 1000 + 400 + 100 = 1500 with GST 75; 18% is 1000 + 500 = 1500
            // with GST 270; overall 3000 and 345.
            Assert.Equal(new[] { bills[0] + "|1000.00|50.00|1000.00|180.00|2000.00|230.00", bills[1] + "|400.00|20.00|||400.00|20.00",
                bills[2] + "|||500.00|90.00|500.00|90.00", bills[3] + "|100.00|5.00|||100.00|5.00", "Total|1500.00|75.00|1500.00|270.00|3000.00|345.00" },
                Rows(f).Select(r => r.Split('|')[0] + "|" + string.Join("|", r.Split('|').Skip(6))));

            f = GstPurchase(1);
            // Day 1 is bills 0 and 1 (5%: 1400/70; 18%: 1000/180). Day 2 is bills 2 and 3 (5%:
            // 100/5; 18%: 500/90). The total row has an empty date.
            Assert.Equal(new[] { Day1.ToString("dd/MM") + "|1400.00|70.00|1000.00|180.00|2400.00|250.00", Day2.ToString("dd/MM") + "|100.00|5.00|500.00|90.00|600.00|95.00",
                "|1500.00|75.00|1500.00|270.00|3000.00|345.00" }, Rows(f));
        }

        [Fact]
        public void GstPurchaseExcelWritesTheGridUnderItsHeadings()
        {
            string[] bills = Purchases();
            VatPurchaseReport f = GstPurchase(0);
            Ui.Call(f, "btnExcel_Click", f, EventArgs.Empty);

            string file = @"C:\ASPLREPORTS\GST_Reports\GSTPurch_" + Day1.ToString("ddMMMyyyy") + "_" + Day2.ToString("ddMMMyyyy") + "_BillWise.xls";
            // The file is read as tab-separated text, so trailing tabs of short rows are dropped
            // before comparing.
            string[] lines = File.ReadAllLines(file).Select(l => l.TrimEnd('\t')).ToArray();
            Assert.Equal(new[] { "[GST PURCHASE]", "GST PURCHASE REPORT" }, lines.Take(2));
            Assert.StartsWith("BILLNO\tPurchDate\tINVOICENO", lines[4]);
            // Columns 0, 2, 6, 7, 10 and 11 are bill number, invoice, PUR5.00%, GST5.00%,
            // TOTPURAMT and TOTGSTAMT, with ".00" removed.
            Assert.Equal(new[] { bills[0], "INV" + bills[0], "1000", "50", "2000", "230" }, lines[5].Split('\t').Where((c, i) => new[] { 0, 2, 6, 7, 10, 11 }.Contains(i)).Select(c => c.Replace(".00", "")));
            Assert.StartsWith("Total", lines.Last());
        }

        [Fact]
        public void EnterOnAGstPurchaseBillOpensThatPurchase()
        {
            string[] bills = Purchases();
            VatPurchaseReport f = GstPurchase(0);
            string header = null;
            int lines = 0;
            // The handler records the Purchase form's header and line count, then closes it; for
            // any other form it returns false.
            Ui.OnDialog = d =>
            {
                if (!(d is Purchase)) return false;
                header = Ui.Get<Label>(d, "lblHeader").Text;
                lines = Grid(d).Rows.Count;
                d.Close();
                return true;
            };
            DataGridView g = Grid(f);
            // Row 3 of the bill-wise grid is bill 3, which has one line.
            g.CurrentCell = g[0, 3];
            Ui.Call(f, "dataGridView1_KeyDown", g, new KeyEventArgs(Keys.Return));
            Assert.Contains("Purchase No : " + bills[3], header);
            Assert.Contains("Invoice No : INV" + bills[3], header);
            Assert.Equal(1, lines);
            Assert.Equal(3, g.CurrentCell.RowIndex);

            // Show on narrower criteria (the bill without GSTIN and the Total row) starts at the first row.
            Ui.Get<ComboBox>(f, "ddlbilltype").SelectedIndex = 2;
            Ui.Call(f, "btnShow_Click", f, EventArgs.Empty);
            Assert.Equal(0, g.CurrentCell.RowIndex);
            g.CurrentCell = g[0, g.Rows.Count - 1];
            Ui.Call(f, "dataGridView1_KeyDown", g, new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "Please select proper billno" }, Ui.Messages);

            // a bill opened on a later row than the narrowed criteria (day 2 only) give: the reload selects the last row
            f = GstPurchase(0);
            g = Grid(f);
            g.CurrentCell = g[0, 3];
            // The period changes without Show. The reload after Enter lists day 2 only (bills 2
            // and 3 and Total), so the earlier row 3 no longer exists and the last row, index 2,
            // is selected.
            Ui.Get<DateTimePicker>(f, "dtpFromDate").Value = Day2;
            Ui.Call(f, "dataGridView1_KeyDown", g, new KeyEventArgs(Keys.Return));
            Assert.Equal(2, g.CurrentCell.RowIndex);
            Assert.True(Ui.Get<Button>(f, "btnExcel").Enabled);

            // a double-click on the grid before Show opens nothing
            f = Open(new VatPurchaseReport(), 0);
            header = null;
            Ui.Call(f, "dataGridView1_MouseDoubleClick", Grid(f), new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0));
            Assert.Null(header);
        }

        [Fact]
        public void GstPurchaseDosPrintSendsTheRegisterToThePrinter()
        {
            string[] bills = Purchases();
            VatPurchaseReport f = GstPurchase(0);
            Ui.Call(f, "btnPrint_Click", f, EventArgs.Empty);
            string[] text = Printed("GSTPurchaseReport_ADMIN.txt").Split('\n');
            // Amount columns are padded to eleven characters; the bill's date is printed as
            // dd/MM/yy.
            Assert.Contains(text, l => l.StartsWith(bills[0] + "|" + Day1.ToString("dd/MM/yy")) && l.EndsWith("|    1000.00|      50.00|    1000.00|     180.00|    2000.00|     230.00"));
            Assert.Contains(text, l => l.StartsWith("Total") && l.EndsWith("|    3000.00|     345.00"));
        }

        private static VatSalesReport GstSales(int summary, bool hsn = false)
        {
            VatSalesReport f = Open(new VatSalesReport(), summary);
            // The HSN breakup and the GST sales report are chosen by separate radio buttons.
            Ui.Get<RadioButton>(f, hsn ? "rbtGSTHSNBreakup" : "rbtGSTSalesReport").Checked = true;
            Ui.Call(f, "btnShow_Click", f, EventArgs.Empty);
            return f;
        }

        [Fact]
        public void GstSalesRegisterBillWiseDayWiseAndTheHsnBreakup()
        {
            string[] bills = SalesBills();
            VatSalesReport f = GstSales(0);
            // Sales: 5% is 1000 + 200 = 1200 with GST 60; 18% is 200 + 200 = 400 with GST 72;
            // overall 1600 and 132.
            Assert.Equal(new[] { bills[0] + "|1000.00|50.00|200.00|36.00|1200.00|86.00", bills[1] + "|200.00|10.00|||200.00|10.00",
                bills[2] + "|||200.00|36.00|200.00|36.00", "Total|1200.00|60.00|400.00|72.00|1600.00|132.00" },
                Rows(f).Select(r => r.Split('|')[0] + "|" + string.Join("|", r.Split('|').Skip(4))));

            f = GstSales(1);
            Assert.Equal(new[] { "SALE5.00%", "GST5.00%", "SALE18.00%", "GST18.00%", "TOTSALAMT", "TOTGSTAMT" }, Grid(f).Columns.Cast<DataGridViewColumn>().Skip(1).Select(c => c.Name));
            // Day 2 holds only bill 2, so its 5% pair is empty.
            Assert.Equal(new[] { Day1.ToString("dd/MM") + "|1200.00|60.00|200.00|36.00|1400.00|96.00", Day2.ToString("dd/MM") + "|||200.00|36.00|200.00|36.00",
                "|1200.00|60.00|400.00|72.00|1600.00|132.00" }, Rows(f));

            f = GstSales(0, true);
            // One row per history line: bill 0 yields two rows. Totals: quantity 10 + 1 + 2 + 1 =
            // 14; CGST 25 + 18 + 5 + 18 = 66; amount with GST 1050 + 236 + 210 + 236 = 1732.
            Assert.Equal(new[] { bills[0] + "|HA" + itemA + "|5.00|10.00|1000.00|25.00|25.00|0.00|0.00|1050.00", bills[0] + "|HB" + itemB + "|18.00|1.00|200.00|18.00|18.00|0.00|0.00|236.00",
                bills[1] + "|HA" + itemA + "|5.00|2.00|200.00|5.00|5.00|0.00|0.00|210.00", bills[2] + "|HB" + itemB + "|18.00|1.00|200.00|18.00|18.00|0.00|0.00|236.00",
                "Total|||14.00|1600.00|66.00|66.00|0.00|0.00|1732.00" },
                Rows(f).Select(r => r.Split('|')[0] + "|" + r.Split('|')[4] + "|" + string.Join("|", r.Split('|').Skip(6))));
        }

        [Fact]
        public void GstSalesExcelWritesTheDayWiseGrid()
        {
            SalesBills();
            VatSalesReport f = GstSales(1);
            Ui.Call(f, "btnExcel_Click", f, EventArgs.Empty);

            string[] lines = File.ReadAllLines(@"C:\ASPLREPORTS\GST_Reports\GSTSales_" + Day1.ToString("ddMMMyyyy") + "_" + Day2.ToString("ddMMMyyyy") + "_Summary.xls").Select(l => l.TrimEnd('\t')).ToArray();
            Assert.Equal("[GST SALES]", lines[0]);
            Assert.EndsWith("Day wise summary from " + Day1.ToString("dd'/'MM'/'yyyy") + " - " + Day2.ToString("dd'/'MM'/'yyyy"), lines[3]);
            Assert.Equal("SaleDate\tSALE5.00%\tGST5.00%\tSALE18.00%\tGST18.00%\tTOTSALAMT\tTOTGSTAMT", lines[4]);
            // In the Excel file the day is written as yyyy-MM-dd, unlike the grid's own
            // formatting.
            Assert.Equal(Day1.ToString("yyyy-MM-dd") + "\t1200.00\t60.00\t200.00\t36.00\t1400.00\t96.00", lines[5]);
        }

        [Fact]
        public void EnterOnABillOfTheBillWiseGstSalesRegisterOpensThatSalesBill()
        {
            string[] bills = SalesBills();
            VatSalesReport f = GstSales(0);
            string opened = null;
            Ui.OnDialog = d =>
            {
                if (!(d is Sales)) return false;
                opened = Ui.Get<TextBox>(d, "txtBillno").Text;
                d.Close();
                return true;
            };
            DataGridView g = Grid(f);
            g.CurrentCell = g[0, 1];
            Ui.Call(f, "dataGridView1_KeyDown", g, new KeyEventArgs(Keys.Enter));
            Assert.Equal(bills[1], opened);

            // a bill opened on a later row than the narrowed criteria (day 2 only) give: the reload selects the last row
            g.CurrentCell = g[0, 2];
            Ui.Get<DateTimePicker>(f, "dtpFromDate").Value = Day2;
            // Reloaded for day 2 only, bill 2 becomes row 1, followed by the Total row.
            Ui.Call(f, "dataGridView1_KeyDown", g, new KeyEventArgs(Keys.Enter));
            Assert.Equal(bills[2], opened);
            Assert.Equal(1, g.CurrentCell.RowIndex);
            Assert.True(Ui.Get<Button>(f, "btnExcel").Enabled);

            Ui.Messages.Clear();
            f = GstSales(1);
            g = Grid(f);
            g.CurrentCell = g[0, 0];
            // Enter on the day-wise grid opens no bill and shows no message.
            Ui.Call(f, "dataGridView1_KeyDown", g, new KeyEventArgs(Keys.Enter));
            Assert.Empty(Ui.Messages);

            // nor after Bill Wise is chosen, before Show
            Ui.Get<ComboBox>(f, "ddlSummaryYN").SelectedIndex = 0;
            opened = null;
            Ui.Call(f, "dataGridView1_KeyDown", g, new KeyEventArgs(Keys.Enter));
            Assert.Null(opened);
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void GstSalesDosPrintSendsTheRegisterToThePrinter()
        {
            string[] bills = SalesBills();
            VatSalesReport f = GstSales(0);
            Ui.Call(f, "btnPrint_Click", f, EventArgs.Empty);
            string[] text = Printed("GSTSalesReport_ADMIN.txt").Split('\n');
            Assert.Contains(text, l => l.StartsWith(bills[0] + "|" + Day1.ToString("dd/MM/yy") + "|PARTY") && l.EndsWith("|    1000.00|      50.00|     200.00|      36.00|    1200.00|      86.00"));
            Assert.Contains(text, l => l.StartsWith("Total") && l.EndsWith("|    1600.00|     132.00"));
        }

        [Fact]
        public void RegistersFilterBySupplierAndBillTypeAndSayWhenNothingIsFound()
        {
            string[] bills = Purchases();
            // The account of bill 3 is read back from its header, so the register lists only that
            // supplier's bill.
            PurchaseRegister register = Register(0, Db.Scalar("SELECT Accountcode FROM PurchaseMaster WHERE FY = 'RG' AND Billno = @p0", bills[3]).ToString());
            Assert.Equal(new[] { bills[3], "Total" }, Grid(register).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["billno"].Value));

            VatPurchaseReport purchases = Open(new VatPurchaseReport(), 0);
            Ui.Get<ComboBox>(purchases, "ddlbilltype").SelectedIndex = 2;
            Ui.Call(purchases, "btnShow_Click", purchases, EventArgs.Empty);
            Assert.Equal(new[] { bills[3], "Total" }, Rows(purchases).Select(r => r.Split('|')[0]));

            string[] sales = SalesBills();
            VatSalesReport hsn = Open(new VatSalesReport(), 0);
            Ui.Get<RadioButton>(hsn, "rbtGSTHSNBreakup").Checked = true;
            Ui.Get<ComboBox>(hsn, "ddlbilltype").SelectedIndex = 1;
            Ui.Call(hsn, "btnShow_Click", hsn, EventArgs.Empty);
            Assert.Equal(new[] { sales[0], sales[0], sales[2], "Total" }, Rows(hsn).Select(r => r.Split('|')[0]));

            // A period after Day2 holds no bills, so each Show gives the same no-data message,
            // once for each form.
            Ui.Get<DateTimePicker>(hsn, "dtpFromDate").Value = Ui.Get<DateTimePicker>(hsn, "dtpToDate").Value = Day2.AddDays(1);
            Ui.Call(hsn, "btnShow_Click", hsn, EventArgs.Empty);
            Ui.Get<DateTimePicker>(purchases, "dtpFromDate").Value = Ui.Get<DateTimePicker>(purchases, "dtpToDate").Value = Day2.AddDays(1);
            Ui.Call(purchases, "btnShow_Click", purchases, EventArgs.Empty);
            Assert.Equal(new[] { "No data found for selected criteria", "No data found for selected criteria" }, Ui.Messages);
        }
    }
}
