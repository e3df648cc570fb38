using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    public class SalesTests : FormTest
    {
        /// <summary>An item (GST %) with one stock batch per {purchRate, saleRate, basicRate, opening qty} in the shop.</summary>
        internal static string NewItem(string shop, decimal gst, params decimal[][] batches)
        {
            string code = Db.Unique("IT");
            // The GST rate is stored on each batch as well as on the item.
            Db.Exec("INSERT INTO ItemMaster(ItemCode, ItemName, ItemGroup, Uom, gst, cess) VALUES (@p0, @p1, 'MISC', 'NOS', @p2, 0)", code, "ITEM " + code, gst);
            // OQty and BQty both start at the opening quantity.
            foreach (decimal[] b in batches)
                Db.Exec("INSERT INTO Stockmaster(FY, Itemcode, shopno, PurchRate, Salerate, Basicrate, gst, cess, OQty, BQty, EffDate) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 0, @p7, @p7, @p8)",
                    MyGlobals.G_FY, code, shop, b[0], b[1], b[2], gst, b[3], DateTime.Today);
            return code;
        }

        /// <summary>A customer; the code begins with the prefix given (ledger lines are compared sorted by account).</summary>
        internal static string NewCustomer(string state, string gstin, decimal maxCrdAmt, string prefix = "CU")
        {
            string code = Db.Unique(prefix);
            // A null state counts as the firm's state and gives CGST and SGST; "KR" below gives
            // IGST.
            Db.Exec("INSERT INTO AccountMaster(AccountCode, AccountName, ActGroupCode, StateCode, GSTIN, MaxCrdAmt) VALUES (@p0, @p1, '100206', @p2, @p3, @p4)", code, "CUSTOMER " + code, state, gstin, maxCrdAmt);
            return code;
        }

        /// <summary>Opens Transactions > Sales (the bill number field takes the focus: a new number), types the bill given and moves on.</summary>
        internal static Sales Open(string billno = null)
        {
            Sales f = new Sales();
            f.Show();
            // A new bill's number is taken in this box, so the box must have the focus when the
            // form opens.
            Assert.True(Ui.Get<TextBox>(f, "txtBillno").Focused);
            if (billno != null) Ui.Get<TextBox>(f, "txtBillno").Text = billno;
            // The focus is moved on as a user would move it, rather than by calling the form's
            // handlers.
            Ui.Get<TextBox>(f, "txtAccountCode").Focus();
            return f;
        }

        /// <summary>Types the account and moves on to the items.</summary>
        internal static void Account(Sales f, string code)
        {
            Ui.Get<TextBox>(f, "txtAccountCode").Text = code;
            // The focus moves on from the account in the same way.
            Grid(f).Focus();
        }

        private static DataGridView Grid(Sales f)
        {
            return Ui.Get<DataGridView>(f, "dataGridView1");
        }

        /// <summary>The stock picker takes the batch of this purchase rate.</summary>
        internal static void PickBatch(decimal purchRate)
        {
            // This handler must be set before the item is typed, because the picker opens during
            // typing. Other dialogs return false and are not handled here.
            Ui.OnDialog = d =>
            {
                if (!(d is StockSales)) return false;
                DataGridView g = Ui.Get<DataGridView>(d, "dataGridView1");
                // This fails if no batch has that purchase rate.
                g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToDecimal(r.Cells["PURCHRATE"].Value) == purchRate).Cells[0];
                ((HelpForm)d).Pick("ENTER");
                return true;
            };
        }

        /// <summary>Types the item code on a row, picks its batch, then types the quantity.</summary>
        internal static void Line(Sales f, int row, string item, decimal purchRate, decimal qty)
        {
            PickBatch(purchRate);
            Ui.Type(Grid(f), row, "ITEMCODE", item);
            Ui.Type(Grid(f), row, "QTY", qty.ToString());
        }

        internal static decimal Text(Form f, string box)
        {
            return Convert.ToDecimal(Ui.Get<TextBox>(f, box).Text);
        }

        /// <summary>Saves (declining the print) and gives the number the bill of the item was saved under.</summary>
        internal static string Save(Sales f, string item)
        {
            Ui.Answer = text => text.StartsWith("Print Bill") ? DialogResult.No : DialogResult.Yes;
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
            return BillOf(item);
        }

        /// <summary>The last sales bill of the item.</summary>
        internal static string BillOf(string item)
        {
            // Items are new to each test, so the highest number is the bill just saved.
            return Convert.ToString(Db.Scalar("SELECT max(BILLNO) FROM History WHERE ITEMCODE = @p0 AND TTYPE = 'S'", item));
        }

        internal static decimal Stock(string item, decimal purchRate, string column)
        {
            // The batch is chosen by purchase rate, and a null column value reads as 0.
            return Convert.ToDecimal(Db.Scalar("SELECT coalesce(" + column + ", 0) FROM Stockmaster WHERE FY = @p0 AND Itemcode = @p1 AND PurchRate = @p2", MyGlobals.G_FY, item, purchRate));
        }

        /// <summary>The bill's ledger lines as "ACCOUNT D|C amount credittype", sorted.</summary>
        private static string[] Ledger(string billno)
        {
            // credittype is 9 on the cash bills, 0 on the credit bill and 1 on the instalment
            // bill. The lines are sorted, so posting order doesn't matter.
            return Db.Table("SELECT AccountCode, TType, Amount, credittype FROM AccountLedger WHERE FY = @p0 AND VoucherNo = @p1 AND PassedFrom = 'SALE'", MyGlobals.G_FY, billno)
                .Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + Convert.ToDecimal(r[2]).ToString("0.00") + " " + r[3]).OrderBy(s => s).ToArray();
        }

        /// <summary>What the customer owes on the bill (Sales Receipts' pending bills).</summary>
        private static decimal Pending(string customer, string billno)
        {
            return Convert.ToDecimal(Db.Scalar("SELECT BillAmt - ReceiptAmt FROM AccountPendings WHERE FY = @p0 AND AccountCode = @p1 AND Billno = @p2", MyGlobals.G_FY, customer, billno));
        }

        /// <summary>Two lines of 118.00 (GST 18 %) and 11.76 (GST 12 %): 200 + 31.50 taxable, 19.89 CGST and SGST, 271.28 rounded to 271.</summary>
        internal static string[] TwoItems(string shop)
        {
            // Item A's two batches differ only in purchase rate (50 and 60), so the pick alone
            // decides which batch the stock leaves.
            return new[] { NewItem(shop, 18, new[] { 50m, 118m, 100m, 10m }, new[] { 60m, 118m, 100m, 10m }), NewItem(shop, 12, new[] { 9m, 11.76m, 10.50m, 5m }) };
        }

        private static string CashBill(string[] items)
        {
            Sales f = Open();
            Account(f, "CASH");
            Line(f, 0, items[0], 60, 2);
            Line(f, 1, items[1], 9, 3);
            return Save(f, items[0]);
        }

        [Fact]
        public void CashBillOfTwoBatchesPostsStockHistoryAndLedgerAgreeingWithTheScreen()
        {
            string[] items = TwoItems(MyGlobals.G_SHOPNO);
            Sales f = Open();
            // This is the number shown on opening, which no bill uses yet.
            string next = Ui.Get<TextBox>(f, "txtBillno").Text;
            Assert.Null(Db.Scalar("SELECT Billno FROM SalesMaster WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, next));
            Account(f, "CASH");
            Line(f, 0, items[0], 60, 2);
            Line(f, 1, items[1], 9, 3);
            // Sale is 200 + 31.50. CGST is 9 % of 200 = 18 plus 6 % of 31.50 = 1.89, giving 19.89.
            // Bill is 231.50 + 2 × 19.89 = 271.28.
            Assert.Equal(new[] { 231.50m, 19.89m, 19.89m, 271.28m }, new[] { Text(f, "txtSaleAmt"), Text(f, "txtCGSTAMT"), Text(f, "txtSGSTAMT"), Text(f, "txtBillAmt") });
            string billno = Save(f, items[0]);

            Assert.Equal(next, billno);
            DataRow m = Db.Table("SELECT * FROM SalesMaster WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno).Rows[0];
            // PymtType is 0 for cash. BillAmt keeps 271.28, while RndAmt holds the rounded 271.
            Assert.Equal(new object[] { "CASH", 0, 231.50m, 271.28m, 271m, 2m, DateTime.Today }, new object[] { m["Accountcode"], m["PymtType"], m["SaleAmt"], m["BillAmt"], m["RndAmt"], m["Itcount"], m["Transdate"] });
            DataTable h = Db.Table("SELECT ITEMCODE, PurchRate, QTY, AMOUNT, TTYPE FROM History WHERE BILLNO = @p0 AND FY = @p1 ORDER BY ordinalno", billno, MyGlobals.G_FY);
            // AMOUNT includes GST: 2 × 118 and 3 × 11.76.
            Assert.Equal(new[] { items[0] + " 60 2 236.00 S", items[1] + " 9 3 35.28 S" },
                h.Rows.Cast<DataRow>().Select(r => r[0] + " " + Convert.ToDecimal(r[1]).ToString("0.##") + " " + Convert.ToDecimal(r[2]).ToString("0.##") + " " + r[3] + " " + r[4]));
            // Only the batch at 60 moves, to 10 − 2; the batch at 50 stays at 10. Item B: 5 − 3.
            Assert.Equal(new[] { 2m, 8m, 0m, 10m, 3m, 2m }, new[] { Stock(items[0], 60, "SQty"), Stock(items[0], 60, "BQty"), Stock(items[0], 50, "SQty"), Stock(items[0], 50, "BQty"), Stock(items[1], 9, "SQty"), Stock(items[1], 9, "BQty") });
            // CASH is debited the rounded 271 and ROUNDOFF the 0.28 dropped. Together these equal
            // 231.50 + 2 × 19.89.
            Assert.Equal(new[] { "CASH D 271.00 9", "CGST C 19.89 9", "ROUNDOFF D 0.28 9", "SALE C 231.50 9", "SGST C 19.89 9" }, Ledger(billno));
        }

        [Fact]
        public void CreditBillToAnotherStatePostsIgstToTheCustomer()
        {
            string[] items = TwoItems(MyGlobals.G_SHOPNO);
            // A state other than the firm's sends 2 × 19.89 to IGST.
            string customer = NewCustomer("KR", "29ABCDE1234F1Z5", 0);
            Sales f = Open();
            Account(f, customer);
            Line(f, 0, items[0], 50, 2);
            Line(f, 1, items[1], 9, 3);
            Assert.Equal(new[] { 0m, 39.78m, 271.28m }, new[] { Text(f, "txtCGSTAMT"), Text(f, "txtIGSTAMT"), Text(f, "txtBillAmt") });
            string billno = Save(f, items[0]);

            DataRow m = Db.Table("SELECT * FROM SalesMaster WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno).Rows[0];
            // A credit bill has PymtType 1 and Credittype 0. The customer's GSTIN is copied onto
            // the bill.
            Assert.Equal(new object[] { customer, 1, 0, "29ABCDE1234F1Z5", 39.78m, 0m }, new object[] { m["Accountcode"], m["PymtType"], m["Credittype"], m["GSTIN"], m["igstamt"], m["cgstamt"] });
            Assert.Equal(new[] { customer + " D 271.00 0", "IGST C 39.78 0", "ROUNDOFF D 0.28 0", "SALE C 231.50 0" }, Ledger(billno));
            // The customer owes the rounded 271.
            Assert.Equal(271m, Pending(customer, billno));
        }

        [Fact]
        public void ReopenedBillWithAChangedQuantityIsReversedAndRewrittenInItsOwnShop()
        {
            // The items are stocked only in shop "2".
            string[] items = TwoItems("2");
            string billno;
            try
            {
                // The bill is saved from shop 2 and then reopened from shop 1.
                MyGlobals.G_SHOPNO = "2";
                billno = CashBill(items);
            }
            finally { MyGlobals.G_SHOPNO = "1"; }

            Sales f = Open(billno);
            Assert.Equal(items[0], Grid(f)["ITEMCODE", 0].Value);
            // the seed's CASH has no state: it is in the firm's, so the bill shows CGST and SGST as it was saved with
            Assert.Equal(new[] { 19.89m, 19.89m, 0m }, new[] { Text(f, "txtCGSTAMT"), Text(f, "txtSGSTAMT"), Text(f, "txtIGSTAMT") });
            Account(f, "CASH");
            DataGridView g = Grid(f);
            PickBatch(60);
            g.CurrentCell = g["ITEMCODE", 0];
            // Tab on the item cell brings up the picker again without retyping the item.
            Ui.Call(f, "dataGridView1_KeyDown", g, new KeyEventArgs(Keys.Tab));
            Ui.Type(g, 0, "QTY", "5");
            // 5 × 118 = 590, plus 35.28, gives 625.28.
            Assert.Equal(625.28m, Text(f, "txtBillAmt"));
            Save(f, items[0]);

            // The old 2 is taken back before the 5 are written: 10 − 5, not 10 − 7.
            Assert.Equal(new[] { 5m, 5m, 3m }, new[] { Stock(items[0], 60, "SQty"), Stock(items[0], 60, "BQty"), Stock(items[1], 9, "SQty") });
            Assert.Equal(5m, Convert.ToDecimal(Db.Scalar("SELECT sum(QTY) FROM History WHERE FY = @p0 AND BILLNO = @p1 AND ITEMCODE = @p2", MyGlobals.G_FY, billno, items[0])));
            // Sale is 500 + 31.50 and CGST is 45 + 1.89. 625.28 is again rounded down by 0.28.
            Assert.Equal(new[] { "CASH D 625.00 9", "CGST C 46.89 9", "ROUNDOFF D 0.28 9", "SALE C 531.50 9", "SGST C 46.89 9" }, Ledger(billno));
            // The bill keeps shop 2 even though it was resaved from shop 1.
            Assert.Equal(new object[] { 2, 625m }, Db.Table("SELECT Shopno, RndAmt FROM SalesMaster WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno).Rows[0].ItemArray);
        }

        [Fact]
        public void DeletedBillReturnsItsStockAndReversesItsLedger()
        {
            string[] items = TwoItems(MyGlobals.G_SHOPNO);
            string billno = CashBill(items);
            Sales f = Open(billno);
            Ui.Call(f, "btnDelete_Click", f, EventArgs.Empty);

            Assert.Contains("Delete invoice ?", Ui.Messages);
            // Stock returns to the opening quantities.
            Assert.Equal(new[] { 0m, 10m, 0m, 5m }, new[] { Stock(items[0], 60, "SQty"), Stock(items[0], 60, "BQty"), Stock(items[1], 9, "SQty"), Stock(items[1], 9, "BQty") });
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT count(*) FROM History WHERE FY = @p0 AND BILLNO = @p1 AND TTYPE = 'S'", MyGlobals.G_FY, billno)));
            Assert.Empty(Ledger(billno));
            // The master row stays, with RndAmt zeroed.
            Assert.Equal(0m, Convert.ToDecimal(Db.Scalar("SELECT RndAmt FROM SalesMaster WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno)));
        }

        [Fact]
        public void InstalmentBillPostsDownPaymentAndTheProcessingFeeOfItsSlab()
        {
            // The account is added only when missing, because the database is shared between
            // tests.
            Db.Exec("INSERT INTO AccountMaster(AccountCode, AccountName, ActGroupCode) SELECT 'PROCESSFEE', 'PROCESSING FEE', '300101' WHERE NOT EXISTS (SELECT 'x' FROM AccountMaster WHERE AccountCode = 'PROCESSFEE')");
            // There are two slabs: 0 to 1000 with fee 25, and 1000.01 to 100000 with fee 50.
            Db.Exec("INSERT INTO ProcessFeeMaster(loamt, hoamt, processfee, Effdate) VALUES (0, 1000, 25, @p0), (1000.01, 100000, 50, @p0)", DateTime.Today);
            string[] items = TwoItems(MyGlobals.G_SHOPNO);
            string customer = NewCustomer("MH", null, 0);
            Sales f = Open();
            Account(f, customer);
            // Index 1 selects instalments, saved as Credittype 1.
            Ui.Get<ComboBox>(f, "ddlCreditType").SelectedIndex = 1;
            Line(f, 0, items[0], 60, 2);
            Line(f, 1, items[1], 9, 3);
            Ui.Get<TextBox>(f, "txtDownPaymentAmt").Text = "71";
            // Setting Text raises no Leave event, so the handlers are called directly.
            Ui.Call(f, "txtDownPaymentAmt_Leave", f, EventArgs.Empty);
            Ui.Get<TextBox>(f, "txtNoOfInstallments").Text = "4";
            Ui.Call(f, "txtNoOfInstallments_Leave", f, EventArgs.Empty);
            // The balance is 271 − 71 = 200, which falls in the 0–1000 slab, so the fee is 25.
            // Payable is 225, and 225 / 4 = 56.25.
            Assert.Equal(new[] { 200m, 25m, 225m, 56.25m }, new[] { Text(f, "txtBalanceAmt"), Text(f, "txtProcessingFeeAmt"), Text(f, "txtPayableAmt"), Text(f, "txtInstallmentAmt") });
            string billno = Save(f, items[0]);

            DataRow m = Db.Table("SELECT * FROM SalesMaster WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno).Rows[0];
            Assert.Equal(new object[] { 1, 71m, 25m, 4m, 56.25m }, new object[] { m["Credittype"], m["Downpaymentamt"], m["Processingfeeamt"], m["Noofinstallments"], m["Installmentamt"] });
            // The down payment posts CASH D and customer C 71. The fee posts customer D and
            // PROCESSFEE C 25. The bill posts customer D 271.
            Assert.Equal(new[] { "CASH D 71.00 1", "CGST C 19.89 1", customer + " C 71.00 1", customer + " D 25.00 1", customer + " D 271.00 1",
                "PROCESSFEE C 25.00 1", "ROUNDOFF D 0.28 1", "SALE C 231.50 1", "SGST C 19.89 1" }, Ledger(billno));
            // 271 − 71 + 25 = 225.
            Assert.Equal(225m, Pending(customer, billno));
        }

        [Fact]
        public void QuantityAboveStockAndCreditAboveTheLimitAreRefused()
        {
            string[] items = TwoItems(MyGlobals.G_SHOPNO);
            Sales f = Open();
            Account(f, "CASH");
            // This asks for 6 of item B, which has only 5 in stock.
            Line(f, 0, items[1], 9, 6);
            Assert.Contains(Ui.Messages, m => m.StartsWith("available stock is only 5"));
            // The refused line's batch is cleared.
            Assert.Equal("", Grid(f)["PurchRate", 0].FormattedValue.ToString());

            // the customer's one-time credit already past his limit: the bill turns to cash
            string owing = NewCustomer("MH", null, 100);
            // This is a debit of 150 against a limit of 100, with credittype 0.
            Db.Exec("INSERT INTO AccountLedger(FY, TransDate, VoucherNo, AccountCode, TType, Amount, PassedFrom, credittype) VALUES (@p0, @p1, 'X1', @p2, 'D', 150, 'SALE', 0)", MyGlobals.G_FY, DateTime.Today, owing);
            f = Open();
            Account(f, owing);
            Assert.Contains(Ui.Messages, m => m.StartsWith("Card blocked"));
            // The bill is turned to CASH, with payment type index 0.
            Assert.Equal(new object[] { "CASH", 0 }, new object[] { Ui.Get<TextBox>(f, "txtAccountCode").Text, Ui.Get<ComboBox>(f, "ddlPymtType").SelectedIndex });

            // a clerk's credit bill at or above the limit is not saved
            string clerk = Db.Unique("CLK"), customer = NewCustomer("MH", null, 200);
            Db.Exec("INSERT INTO UserMaster(USERID, UserName, PASSWORD, ACTIVEYN, Shopno) VALUES (@p0, 'CLERK', 'clerk', 'Y', 1)", clerk);
            try
            {
                Assert.True(Program.LogIn(clerk, "clerk"));
                // This is cleared after the login.
                MyGlobals.G_READONLY = false;
                f = Open();
                Account(f, customer);
                // These lines come to 271, against a limit of 200.
                Line(f, 0, items[0], 60, 2);
                Line(f, 1, items[1], 9, 3);
                Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
                Assert.Contains(Ui.Messages, m => m.StartsWith("Max credit limit allowed...200"));
                // No bill is saved for the customer.
                Assert.Null(Db.Scalar("SELECT Billno FROM SalesMaster WHERE Accountcode = @p0", customer));
            }
            finally { Assert.True(Program.LogIn("ADMIN", "admin")); }
        }
    }
}
