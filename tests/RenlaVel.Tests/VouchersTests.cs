/*
 * Drives the Journal, Receipts, Payments and Contra forms and reads back the AccountLedger rows
 * each save posts under its series name. Every voucher is dated Day, and a new voucher is expected
 * under NextNumber, which is worked out from the ledger before the form opens. Open puts a form on
 * a new voucher, and Save answers its prompts and declines any print. Post writes ledger rows
 * straight to the table, so that reopening and printing can be tried on a known voucher. Lines
 * returns the posted rows in a fixed order for comparison with an array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RenlaVel.Accounts;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    public class VouchersTests : FormTest
    {
        /// <summary>
        /// Four days after the start of the financial year, so the date always falls inside the
        /// year.
        /// </summary>
        private static DateTime Day { get { return Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM).AddDays(4); } }

        private static string NewAccount(string group)
        {
            // Db.Unique keeps the code apart from other tests' accounts, and the account name is
            // built from it.
            string code = Db.Unique("AC");
            Db.Exec("INSERT INTO AccountMaster(AccountCode, AccountName, ActGroupCode) VALUES (@p0, @p1, @p2)", code, "ACCOUNT " + code, group);
            return code;
        }

        /// <summary>The voucher's lines as "ACCOUNT TTYPE AMOUNT", in posting order.</summary>
        private static string[] Lines(string series, string voucherNo)
        {
            // TType DESC puts D before C within one ordinal; a receipt's or payment's two rows
            // share an ordinal (see Post), so the debit comes first.
            return Db.Table("SELECT AccountCode, TType, Amount FROM AccountLedger WHERE FY = @p0 AND PassedFrom = @p1 AND VoucherNo = @p2 ORDER BY Ordinalno, TType DESC",
                            MyGlobals.G_FY, series, voucherNo).Rows.Cast<DataRow>()
                     .Select(r => r[0] + " " + r[1] + " " + Convert.ToDecimal(r[2]).ToString("0.00")).ToArray();
        }

        private static string NextNumber(string series)
        {
            // Only all-digit numbers count (~ is a PostgreSQL regular-expression match and ::int a
            // cast): with "7" and "A1" posted the result is "8", and with none it is "1".
            return (Convert.ToInt32(Db.Scalar("SELECT coalesce(max(CASE WHEN VoucherNo ~ '^[0-9]+$' THEN VoucherNo::int END), 0) FROM AccountLedger WHERE FY = @p0 AND PassedFrom = @p1", MyGlobals.G_FY, series)) + 1).ToString();
        }

        /// <summary>Opens a voucher form on a new voucher dated Day.</summary>
        private static T Open<T>() where T : Form, new()
        {
            T f = new T();
            f.Show();
            // The Enter handler fills txtVoucherNo with the next number, which the tests compare
            // with NextNumber.
            Ui.Call(f, "txtVoucherNo_Enter", f, EventArgs.Empty);
            Ui.Get<DateTimePicker>(f, "dtpTransdate").Value = Day;
            return f;
        }

        private static void Save(Form f)
        {
            // Prints are declined with No; every other prompt gets OK.
            Ui.Answer = text => text.StartsWith("Print") ? DialogResult.No : DialogResult.OK;
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
        }

        [Fact]
        public void JournalPostsABalancedVoucherUnderTheNextNumber()
        {
            string a = NewAccount("400200"), b = NewAccount("500102"), c = NewAccount("300202");
            string number = NextNumber("JOURNAL");
            Journal f = Open<Journal>();
            Assert.Equal(number, Ui.Get<TextBox>(f, "txtVoucherNo").Text);
            DataGridView g = Ui.Get<DataGridView>(f, "dataGridView1");
            Ui.Loop();
            // Cell by cell: a is credited 500, b is debited 300, and c's D leaves the amount for
            // the form to fill.
            Ui.Type(g, 0, "ACCOUNTCODE");
            // typed cell by cell with Tab, as a user does: account, Dr/Cr, amount, narration (its Tab goes on to the next row's account)
            foreach (string text in new[] { a, "C", "500", "X", b, "D", "300", "Y", c, "D" })
                Ui.TypeTab(g, text);   // the form's keys land: Tab on past the account name, F2 on a balancing fill
            Assert.Same(g["AMOUNTDEBIT", 2], g.CurrentCell);
            // The balance is 500 credited less 300 debited, which gives 200.
            Assert.Equal("200", g.EditingControl.Text);   // the balancing debit, in the cell's edit
            Save(f);
            Assert.Equal(new[] { a + " C 500.00", b + " D 300.00", c + " D 200.00" }, Lines("JOURNAL", number));
            Assert.Equal(Day, Convert.ToDateTime(Db.Scalar("SELECT max(TransDate) FROM AccountLedger WHERE FY = @p0 AND PassedFrom = 'JOURNAL' AND VoucherNo = @p1", MyGlobals.G_FY, number)));
        }
        [Fact]
        public void JournalRefusesAnUnbalancedOrEmptyVoucher()
        {
            string a = NewAccount("400200"), b = NewAccount("500102");
            string number = NextNumber("JOURNAL");
            Journal f = Open<Journal>();
            // Saving the empty voucher gives the first message below.
            Save(f);
            Ui.Loop();
            Ui.Enter(f, 0, "ACCOUNTCODE", a); Ui.Enter(f, 0, "TTYPE", "D"); Ui.Enter(f, 0, "AMOUNTDEBIT", 500m);
            // A 500 debit against a 300 credit does not balance.
            Ui.Enter(f, 1, "ACCOUNTCODE", b); Ui.Enter(f, 1, "TTYPE", "C"); Ui.Enter(f, 1, "AMOUNTCREDIT", 300m);
            Save(f);
            Ui.Loop();
            Assert.Equal(b, Ui.Get<DataGridView>(f, "dataGridView1")["ACCOUNTCODE", 1].Value);   // the lines stay on screen for the user to mend
            // Exactly these two messages, in this order.
            Assert.Equal(new[] { "Cannot save null enteries", "Total Debit Amount Should be Equal to Total Credit Amount" }, Ui.Messages.ToArray());
            Assert.Empty(Lines("JOURNAL", number));
        }

        [Fact]
        public void ReceiptsPostsACashReceiptOnBothSides()
        {
            string party = NewAccount("100206");
            string number = NextNumber("RECEIPTS");
            Receipts f = Open<Receipts>();
            // Receipts opens on CASH; the Leave call runs as if the user had moved out of the
            // field.
            Assert.Equal("CASH", Ui.Get<TextBox>(f, "txtAccountCode").Text);
            Ui.Call(f, "txtAccountCode_Leave", f, EventArgs.Empty);
            Ui.Enter(f, 0, "ACCOUNTCODE", party); Ui.Enter(f, 0, "AMOUNT", "750");
            Save(f);
            // One grid line posts two rows: CASH debited and the party credited.
            Assert.Equal(new[] { "CASH D 750.00", party + " C 750.00" }, Lines("RECEIPTS", number));
            Assert.Equal(new object[] { Day }, Db.Table("SELECT DISTINCT TransDate FROM AccountLedger WHERE FY = @p0 AND PassedFrom = 'RECEIPTS' AND VoucherNo = @p1", MyGlobals.G_FY, number).Rows.Cast<DataRow>().Select(r => r[0]).ToArray());
        }

        [Fact]
        public void PaymentsPostsABankPaymentOfAPurchaseBillWithThePostedFlagAndDate()
        {
            string bank = NewAccount("100201"), supplier = NewAccount("500102"), bill = Db.Unique("PB2526");
            // A purchase bill of 1180 from the supplier, for the F1 picker to offer.
            Db.Exec("INSERT INTO PurchaseMaster(FY, Billno, Accountcode, Transdate, Invoiceno, Invoicedate, Invamt) VALUES (@p0, @p1, @p2, @p3, 'INV77', @p3, 1180)", MyGlobals.G_FY, bill, supplier, Day);
            string number = NextNumber("PAYMENTS");
            Payments f = Open<Payments>();
            Ui.Get<TextBox>(f, "txtAccountCode").Text = bank;
            Ui.Call(f, "txtAccountCode_Leave", f, EventArgs.Empty);
            Ui.Get<CheckBox>(f, "cbPostedYN").Checked = true;
            // Posted two days after the voucher date, so PostedOn and TransDate can be told apart.
            Ui.Get<DateTimePicker>(f, "dtpPostedOn").Value = Day.AddDays(2);
            Ui.Enter(f, 0, "ACCOUNTCODE", supplier);
            DataGridView grid = Ui.Get<DataGridView>(f, "dataGridView1");
            grid.CurrentCell = grid["TRANSID", 0];
            Ui.OnDialog = Ui.Pick("billno", bill);
            // F1 on the TRANSID cell opens the bill picker, which Ui.Pick answers with this bill.
            Ui.Call(f, "dataGridView1_KeyDown", grid, new KeyEventArgs(Keys.F1));
            Assert.Equal(1180m, Convert.ToDecimal(grid["AMOUNT", 0].Value));
            // The bill number is "PB2526" plus a unique part, and Substring(6) keeps only that
            // unique part.
            Assert.StartsWith("SRV " + bill.Substring(6) + ",Dt ", grid["NARRATION", 0].Value.ToString());
            Save(f);
            Assert.Equal(new[] { supplier + " D 1180.00", bank + " C 1180.00" }, Lines("PAYMENTS", number));
            DataTable rows = Db.Table("SELECT DISTINCT TransID, PostedYN, PostedOn, TransDate FROM AccountLedger WHERE FY = @p0 AND PassedFrom = 'PAYMENTS' AND VoucherNo = @p1", MyGlobals.G_FY, number);
            // DISTINCT gives a single row: both ledger rows carry the bill as TransID and the same
            // flag, PostedOn and TransDate.
            Assert.Equal(new object[] { bill, "Y", Day.AddDays(2), Day }, rows.Rows.Cast<DataRow>().Single().ItemArray);
        }

        [Fact]
        public void PaymentsPutCashBackForACodeThatIsNotCashOrBank()
        {
            Payments f = Open<Payments>();
            Ui.Get<TextBox>(f, "txtAccountCode").Text = "PURCH";
            Ui.Call(f, "txtAccountCode_Leave", f, EventArgs.Empty);
            Assert.Contains("Payment can me made through 'CASH' and 'BANK' only", Ui.Messages);
            // The refused code is put back to CASH.
            Assert.Equal("CASH", Ui.Get<TextBox>(f, "txtAccountCode").Text);
        }

        [Fact]
        public void ContraMovesCashToBankAndRefusesAnotherAccount()
        {
            string bank = NewAccount("100201");
            string number = NextNumber("CONTRA");
            Contra f = Open<Contra>();
            Ui.Enter(f, 0, "ACCOUNTCODE", "PURCH");
            Assert.Contains("Only Cash and Bank transaction are permitted", Ui.Messages);
            Ui.Enter(f, 0, "ACCOUNTCODE", "CASH"); Ui.Enter(f, 0, "TTYPE", "C"); Ui.Enter(f, 0, "AMOUNTCREDIT", "1000");
            // The bank's debit amount is never typed; the 1000 posted shows that the form fills it
            // from the cash credit.
            Ui.Enter(f, 1, "ACCOUNTCODE", bank); Ui.Enter(f, 1, "TTYPE", "D");
            Save(f);
            Assert.Equal(new[] { "CASH C 1000.00", bank + " D 1000.00" }, Lines("CONTRA", number));
        }

        /// <summary>Posts a voucher dated Day from lines "ACCOUNT TTYPE AMOUNT PACCOUNT" (ordinal: the line's pair for RECEIPTS/PAYMENTS).</summary>
        private static string Post(string series, params string[] lines)
        {
            string number = NextNumber(series);
            for (int i = 0; i < lines.Length; i++)
            {
                string[] l = lines[i].Split(' ');
                // PostedOn is set to TransDate; JOURNAL rows get ordinals 1, 2, ..., while the two
                // rows of a receipt or payment share ordinal 1, as Lines orders them.
                Db.Exec("INSERT INTO AccountLedger(FY, TransDate, VoucherNo, PAccountCode, AccountCode, TType, Amount, PassedFrom, PostedYN, PostedOn, Ordinalno, credittype) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, 'Y', @p1, @p8, 9)",
                        MyGlobals.G_FY, Day, number, l[3], l[0], l[1], decimal.Parse(l[2]), series, series == "JOURNAL" ? i + 1 : 1);
            }
            return number;
        }

        [Fact]
        public void AReopenedVoucherIsReversedAndPostedAgain()
        {
            string bank = NewAccount("100201"), supplier = NewAccount("500102");
            string number = Post("PAYMENTS", supplier + " D 600 " + bank, bank + " C 600 " + bank);
            Payments f = Open<Payments>();
            Ui.OnDialog = Ui.Pick("voucherno", number);
            Ui.Call(f, "txtVoucherNo_KeyDown", f, new KeyEventArgs(Keys.F1));
            Assert.Equal(number, Ui.Get<TextBox>(f, "txtVoucherNo").Text);
            // Leaving the number field loads the voucher and turns Save into &Update.
            Ui.Call(f, "txtVoucherNo_Leave", f, EventArgs.Empty);
            Assert.Equal("&Update", Ui.Get<Button>(f, "btnSave").Text);
            Assert.Equal(bank, Ui.Get<TextBox>(f, "txtAccountCode").Text);
            Ui.Enter(f, 0, "AMOUNT", "650");
            Save(f);
            // Still two rows, now 650 rather than 600: the old rows were replaced, not added to.
            Assert.Equal(new[] { supplier + " D 650.00", bank + " C 650.00" }, Lines("PAYMENTS", number));
            // The posted flag and date that Post wrote are kept through the update.
            Assert.Equal(new object[] { "Y", Day }, Db.Table("SELECT DISTINCT PostedYN, PostedOn FROM AccountLedger WHERE FY = @p0 AND PassedFrom = 'PAYMENTS' AND VoucherNo = @p1", MyGlobals.G_FY, number).Rows.Cast<DataRow>().Single().ItemArray);
        }

        [Fact]
        public void PrintShowsTheVoucherLines()
        {
            string a = NewAccount("400200"), b = NewAccount("500102");
            string number = Post("JOURNAL", a + " D 250 " + a, b + " C 250 " + b);
            Journal f = Open<Journal>();
            Ui.Get<TextBox>(f, "txtVoucherNo").Text = number;
            // Leaving the field after typing the number loads the voucher without the picker.
            Ui.Call(f, "txtVoucherNo_Leave", f, EventArgs.Empty);
            IList<DataTable> shown = null;
            Ui.OnDialog = Ui.Report(r => shown = r.RenderedTables);
            Ui.Call(f, "btnPrint_Click", f, EventArgs.Empty);
            // DBNull prints as "-", so a debit line reads "250.00 -" and a credit line "- 250.00".
            Func<object, string> amount = v => v is DBNull ? "-" : Convert.ToDecimal(v).ToString("0.00");
            // The first table holds one header row carrying the voucher's amount.
            Assert.Equal(new[] { number + " 250.00" }, shown[0].Rows.Cast<DataRow>().Select(r => r["VOUCHERNO"] + " " + amount(r["AMOUNT"])).ToArray());
            Assert.Equal(new[] { a + " D 250.00 -", b + " C - 250.00" }, shown[1].Rows.Cast<DataRow>().Select(r => r["ACCOUNTCODE"] + " " + r["TTYPE"] + " " + amount(r["AMOUNTDEBIT"]) + " " + amount(r["AMOUNTCREDIT"])).ToArray());
        }
    }
}
