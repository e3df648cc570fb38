using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    public class ReceiptsTests : FormTest
    {
        /// <summary>
        /// Every test that needs a buyer calls this, so the bills it makes go against an account of
        /// its own.
        /// </summary>
        private static string Customer()
        {
            return SalesTests.NewCustomer(null, null, 0, "RC");
        }

        /// <summary>A credit sales bill as the Sales procedures leave it: its SalesMaster row and its AccountPendings row.</summary>
        private static string CreditBill(string account, decimal amount)
        {
            string billno = Db.Unique("B");
            Db.Exec("INSERT INTO SalesMaster(FY, Billno, Shopno, Bt, Transdate, PymtType, Credittype, Accountcode, Accountname, SaleAmt, BillAmt, RndAmt, Userid) " +
                    "VALUES (@p0, @p1, 1, 'S', @p2, 1, 0, @p3, @p3, @p4, @p4, @p4, 'ADMIN')", MyGlobals.G_FY, billno, DateTime.Today, account, amount);
            // ReceiptAmt starts at 0, so Pending() reads the whole bill amount as still open.
            Db.Exec("INSERT INTO AccountPendings(FY, AccountCode, Billno, Shopno, TransDate, BillAmt, ReceiptAmt, UserID) VALUES (@p0, @p1, @p2, 1, @p3, @p4, 0, 'ADMIN')",
                    MyGlobals.G_FY, account, billno, DateTime.Today, amount);
            return billno;
        }

        private SalesReceipts Open()
        {
            SalesReceipts f = new SalesReceipts();
            f.Show();
            Ui.Pump();
            // Raised by hand before any caller reads the receipt number from txtReceiptno.
            Ui.Call(f, "txtReceiptno_Enter", f, EventArgs.Empty);
            return f;
        }

        private static DataGridView Grid(SalesReceipts f)
        {
            return Ui.Get<DataGridView>(f, "dataGridView1");
        }

        private static decimal Cell(SalesReceipts f, int row, string column)
        {
            return Convert.ToDecimal(Grid(f)[column, row].Value);
        }

        private static decimal Pending(string billno)
        {
            return Convert.ToDecimal(Db.Scalar("SELECT BillAmt - ReceiptAmt FROM AccountPendings WHERE Billno = @p0", billno));
        }

        /// <summary>A row's values, space separated, amounts without trailing zeros.</summary>
        private static string Row(DataRow row)
        {
            // Amounts print without trailing zeros, so 1500.00 reads "1500" and 0.00 reads "0".
            return string.Join(" ", row.ItemArray.Select(v => v is decimal ? ((decimal)v).ToString("0.##") : v.ToString()));
        }

        private static DataTable Ledger(string receiptno)
        {
            // Holds only the postings this receipt made, picked by voucher number and PassedFrom.
            return Db.Table("SELECT AccountCode, TType, Amount FROM AccountLedger WHERE FY = @p0 AND VoucherNo = @p1 AND PassedFrom = 'SALESRECEIPT' ORDER BY TType, AccountCode",
                            MyGlobals.G_FY, receiptno);
        }

        [Fact]
        public void CashAgainstTwoPendingBillsIsSpreadAndPosted()
        {
            string cust = Customer();
            string b1 = CreditBill(cust, 1000), b2 = CreditBill(cust, 800);
            // Another customer's open bill, which must stay out of this customer's list.
            CreditBill(Customer(), 400);
            // A bill already fully received (ReceiptAmt = BillAmt), which must also stay out of
            // the list.
            Db.Exec("UPDATE AccountPendings SET ReceiptAmt = BillAmt WHERE Billno = @p0", CreditBill(cust, 200));
            SalesReceipts f = Open();
            string receiptno = Ui.Get<TextBox>(f, "txtReceiptno").Text;
            // The 1500 is spread over the bills in the order they are picked. b1 takes its whole
            // 1000 and b2 the other 500, which leaves it 300 open.
            Ui.Get<TextBox>(f, "txtMultiBillAmt").Text = "1500";
            List<string> lists = new List<string>();
            Ui.OnDialog = dlg =>
            {
                DataGridView list = Ui.Get<DataGridView>(dlg, "dataGridView1");
                lists.Add(string.Join(" ", list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["billno"].Value.ToString()).OrderBy(x => x)));
                // The first dialog picks b1 and the second picks b2, because lists.Count is
                // already 1 on the first call.
                list.CurrentCell = list.Rows.Cast<DataGridViewRow>().First(r => r.Cells["billno"].Value.ToString() == (lists.Count == 1 ? b1 : b2)).Cells[0];
                ((HelpForm)dlg).Pick("ENTER");
                return true;
            };
            // each row: the account typed and Tab (on row 1 over the account filled in from row 0) open the pending bills;
            // Enter on one, and the keys the list's Closing sends (F2, four Tabs) load the bill and go on to the receipt
            Ui.Loop();
            for (int row = 0; row < 2; row++)
            {
                Ui.Type(Grid(f), row, "AccountCode");
                Ui.Loop();
                Ui.TypeTab(Grid(f), cust);
                Assert.Same(Grid(f)["Receiptamt", row], Grid(f).CurrentCell);
            }
            Assert.Equal(new[] { b1 + " " + b2, b2 }, lists);   // a bill on the grid is kept out of the list
            Assert.Equal("CUSTOMER " + cust, Grid(f)["AccountName", 0].Value);
            Assert.Equal(1000m, Cell(f, 0, "Receiptamt"));
            Assert.Equal(0m, Cell(f, 0, "BalanceAmt"));
            Assert.Equal(500m, Cell(f, 1, "Receiptamt"));
            Assert.Equal(300m, Cell(f, 1, "BalanceAmt"));
            Assert.Equal("1500.00", Ui.Get<TextBox>(f, "txtTotalAmt").Text);

            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
            Assert.Equal(new[] { "Receipt saved successfully" }, Ui.Messages);
            DataTable m = Db.Table("SELECT PymtMode, MultiBillAmt, ReceiptAmt, DiscAmt FROM ReceiptMaster WHERE FY = @p0 AND Receiptno = @p1", MyGlobals.G_FY, receiptno);
            Assert.Equal("CASH 1500 1500 0", Row(m.Rows[0]));
            DataTable d = Db.Table("SELECT Accountcode, Billno, ReceiptAmt, DiscAmt, Ordinalno FROM ReceiptDetails WHERE FY = @p0 AND Receiptno = @p1 ORDER BY Ordinalno", MyGlobals.G_FY, receiptno);
            Assert.Equal(new[] { cust + " " + b1 + " 1000 0 1", cust + " " + b2 + " 500 0 2" }, d.Rows.Cast<DataRow>().Select(Row));
            Assert.Equal(0m, Pending(b1));
            Assert.Equal(300m, Pending(b2));
            // Sorted as strings on both sides, so the check does not depend on how the customer
            // code sorts against CASH. There is one CASH debit for the total and one customer
            // credit per bill.
            Assert.Equal(new[] { "CASH D 1500", cust + " C 1000", cust + " C 500" }, Ledger(receiptno).Rows.Cast<DataRow>().Select(Row).OrderBy(x => x));
            // The postings carry the receipt's date, which is today.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(Db.Scalar("SELECT min(TransDate) FROM AccountLedger WHERE VoucherNo = @p0 AND PassedFrom = 'SALESRECEIPT'", receiptno)));
        }

        /// <summary>Receives the amounts (receipt, discount) against the customer's bills through the form; returns the receipt number.</summary>
        private string Receive(string cust, params object[] billReceiptDisc)
        {
            SalesReceipts f = Open();
            // The arguments come in triples of bill, receipt and discount. Integer division drops
            // any partial triple at the end.
            for (int i = 0; i < billReceiptDisc.Length / 3; i++)
            {
                Ui.Enter(f, i, "AccountCode", cust);
                Ui.Enter(f, i, "billno", billReceiptDisc[3 * i]);
                Ui.Enter(f, i, "Receiptamt", billReceiptDisc[3 * i + 1]);
                Ui.Enter(f, i, "DiscAmt", billReceiptDisc[3 * i + 2]);
            }
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
            // Returned even when the save is refused, so callers can check that nothing was stored
            // under this number.
            return Ui.Get<TextBox>(f, "txtReceiptno").Text;
        }

        [Fact]
        public void AnotherCustomersBillOrAnAmountAboveTheBalanceIsRefused()
        {
            string cust = Customer(), other = Customer();
            string b1 = CreditBill(cust, 800), theirs = CreditBill(other, 400);
            SalesReceipts f = Open();
            Ui.Enter(f, 0, "AccountCode", cust);
            Ui.Enter(f, 0, "billno", theirs);
            Assert.Contains("Bill doesnot belong to CUSTOMER " + cust + ".\nBill belongs to CUSTOMER " + other, Ui.Messages);
            // A bill of another customer is refused and both the bill cell and the account cell
            // are cleared.
            Assert.Equal("", Grid(f)["billno", 0].FormattedValue);
            Assert.Equal("", Grid(f)["AccountCode", 0].FormattedValue);

            // 850 is more than b1's open 800. The save is refused as a whole, with no master row,
            // no postings and the pending amount unchanged.
            string receiptno = Receive(cust, b1, 850m, 0m);
            Assert.Contains(Ui.Messages, m => m.Contains("Bill " + b1 + ": 850 is above its balance 800.00"));
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT count(*) FROM ReceiptMaster WHERE FY = @p0 AND Receiptno = @p1", MyGlobals.G_FY, receiptno)));
            Assert.Empty(Ledger(receiptno).Rows);
            Assert.Equal(800m, Pending(b1));
        }

        [Fact]
        public void AReceiptIsReopenedChangedAndDeleted()
        {
            string cust = Customer();
            string b1 = CreditBill(cust, 1000), b2 = CreditBill(cust, 800);
            string receiptno = Receive(cust, b1, 1000m, 0m, b2, 500m, 0m);

            SalesReceipts f = Open();
            Ui.OnDialog = Ui.Pick("receiptno", receiptno);
            Ui.Call(f, "DisplaySalesReceipt");
            Assert.Equal(receiptno, Ui.Get<TextBox>(f, "txtReceiptno").Text);
            Ui.Call(f, "txtReceiptno_Leave", f, EventArgs.Empty);
            Assert.Equal(b2, Grid(f)["billno", 1].Value);
            Assert.Equal(new[] { 800m, 0m, 500m, 300m }, new[] { "billamt", "PayedAmt", "Receiptamt", "BalanceAmt" }.Select(c => Cell(f, 1, c)));
            Assert.Equal("1500.00", Ui.Get<TextBox>(f, "txtTotalAmt").Text);

            // Row 0 drops from 1000 to 400. b1 is then 1000 - 400 = 600 open, and the CASH debit
            // becomes 400 + 500 = 900.
            Ui.Enter(f, 0, "Receiptamt", 400m);
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
            Assert.Contains("Receipt updated successfully", Ui.Messages);
            Assert.Equal(600m, Pending(b1));
            Assert.Equal(300m, Pending(b2));
            Assert.Equal(new[] { "CASH D 900", cust + " C 400", cust + " C 500" }, Ledger(receiptno).Rows.Cast<DataRow>().Select(Row).OrderBy(x => x));
            Assert.Equal("900", Row(Db.Table("SELECT ReceiptAmt FROM ReceiptMaster WHERE FY = @p0 AND Receiptno = @p1", MyGlobals.G_FY, receiptno).Rows[0]));

            f = Open();
            Ui.Get<TextBox>(f, "txtReceiptno").Text = receiptno;
            Ui.Call(f, "txtReceiptno_Leave", f, EventArgs.Empty);
            // Deleting restores both pending amounts and removes the postings and the detail rows.
            Ui.Call(f, "btnDelete_Click", f, EventArgs.Empty);
            Assert.Contains("Receipt deleted successfully", Ui.Messages);
            Assert.Equal(1000m, Pending(b1));
            Assert.Equal(800m, Pending(b2));
            Assert.Empty(Ledger(receiptno).Rows);
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT count(*) FROM ReceiptDetails WHERE FY = @p0 AND Receiptno = @p1", MyGlobals.G_FY, receiptno)));
        }

        [Fact]
        public void ADiscountIsPostedToTheDiscpercAccountWhichMustExist()
        {
            string cust = Customer();
            string b1 = CreditBill(cust, 800);
            // Without the DISCPERC account the save fails with a message about accountledger.
            // Nothing is posted and the bill stays open.
            Db.Exec("DELETE FROM AccountMaster WHERE AccountCode = 'DISCPERC'");
            string receiptno = Receive(cust, b1, 700m, 100m);
            Assert.Contains(Ui.Messages, m => m.Contains("accountledger"));
            Assert.Empty(Ledger(receiptno).Rows);
            Assert.Equal(800m, Pending(b1));

            Db.Exec("INSERT INTO AccountMaster(AccountCode, AccountName, ActGroupCode) VALUES ('DISCPERC', 'DISCOUNT ON RECEIPTS', '300202')");
            receiptno = Receive(cust, b1, 700m, 100m);
            // The 700 CASH and 100 DISCPERC debits balance the 800 credit. The discount counts
            // against the bill, so 800 - 700 - 100 = 0 is left open.
            Assert.Equal(new[] { "CASH D 700", "DISCPERC D 100", cust + " C 800" }, Ledger(receiptno).Rows.Cast<DataRow>().Select(Row).OrderBy(x => x));
            Assert.Equal("700 100", Row(Db.Table("SELECT ReceiptAmt, DiscAmt FROM ReceiptDetails WHERE FY = @p0 AND Receiptno = @p1", MyGlobals.G_FY, receiptno).Rows[0]));
            Assert.Equal(0m, Pending(b1));
        }
    }
}
