using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using RenlaVel.Accounts;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    public class TrialBalanceTests : FormTest
    {
        private readonly DateTime d0;
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets fresh codes and its own
        /// groups, accounts and vouchers.
        /// </summary>
        private readonly string g1 = Db.Unique("TG"), g2 = Db.Unique("TG"), a = Db.Unique("TA"), b = Db.Unique("TB"), c = Db.Unique("TC");
        private TrialBalance tb;

        /// <summary>
        /// Group g1 holds a (opening 1000 Dr) and b, group g2 holds c (opening 1000 Cr). Vouchers: day 0 a Dr 300 / b Cr 300;
        /// day 1 c Dr 200 / a Cr 200; day 2 (after the as-on date, day 1) b Dr 50 / c Cr 50.
        /// As on day 1: g1 opening 1000, debit 300, credit 500 (800 Dr); g2 opening -1000, debit 200 (800 Cr); a 1100 Dr, b 300 Cr.
        /// </summary>
        public TrialBalanceTests()
        {
            // The days are counted from the start of the financial year, so the vouchers fall
            // within the current FY.
            d0 = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM).Date;
            foreach (string g in new[] { g1, g2 })
                Db.Exec("INSERT INTO AccountGroups(ActGroupCode, ActGroupName, ActMovementCode) VALUES (@p0, @p1, 'B')", g, "Group " + g);
            foreach (string[] ac in new[] { new[] { a, g1 }, new[] { b, g1 }, new[] { c, g2 } })
                Db.Exec("INSERT INTO AccountMaster(AccountCode, AccountName, ActGroupCode) VALUES (@p0, @p1, @p2)", ac[0], "Account " + ac[0], ac[1]);
            // BAL1 is positive for Dr and negative for Cr, giving a 1000 Dr and c 1000 Cr. b has
            // no opening row.
            Db.Exec("INSERT INTO AccountBalances(FY, ACCOUNTCODE, BAL1) VALUES (@p0, @p1, 1000), (@p0, @p2, -1000)", MyGlobals.G_FY, a, c);
            string v1 = Db.Unique("9"), v2 = Db.Unique("9"), v3 = Db.Unique("9");
            // Each voucher is posted one side at a time, and every pair balances.
            Post(v1, d0, a, "D", 300); Post(v1, d0, b, "C", 300);
            Post(v2, d0.AddDays(1), c, "D", 200); Post(v2, d0.AddDays(1), a, "C", 200);
            Post(v3, d0.AddDays(2), b, "D", 50); Post(v3, d0.AddDays(2), c, "C", 50);
            tb = new TrialBalance();
            tb.Show();
            // The as-on date is day 1, so v3, dated day 2, is left out of every total.
            Ui.Get<DateTimePicker>(tb, "dtpToDate").Value = d0.AddDays(1);
            Ui.Call(tb, "btnShow_Click", tb, EventArgs.Empty);
        }

        private static void Post(string vno, DateTime date, string account, string ttype, decimal amount)
        {
            using (SqlConnection conn = MyGlobals.G_Conn())
            using (SqlCommand cmd = new SqlCommand("LedgerInsert_Forward", conn) { CommandType = CommandType.StoredProcedure })
            {
                cmd.Parameters.AddWithValue("@P_FY", MyGlobals.G_FY);
                cmd.Parameters.AddWithValue("@P_TRANSDATE", date);
                cmd.Parameters.AddWithValue("@P_VOUCHERNO", vno);
                cmd.Parameters.AddWithValue("@P_ACCOUNTCODE", account);
                cmd.Parameters.AddWithValue("@P_TTYPE", ttype);
                cmd.Parameters.AddWithValue("@P_AMOUNT", amount);
                cmd.Parameters.AddWithValue("@P_NARRATION", "Voucher " + vno);
                cmd.Parameters.AddWithValue("@P_PASSEDFROM", "JOURNAL");
                cmd.Parameters.AddWithValue("@P_USERID", MyGlobals.G_USERID);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private DataGridView Grid(string name) { return Ui.Get<DataGridView>(tb, name); }

        private static string Cell(DataGridViewRow r, string column) { return Convert.ToString(r.Cells[column].Value); }

        private static DataGridViewRow Row(DataGridView grid, string column, string value)
        {
            return grid.Rows.Cast<DataGridViewRow>().Single(r => Cell(r, column) == value);
        }

        private static decimal Amt(DataGridViewRow r, string column) { return decimal.Parse(Cell(r, column)); }

        private void Key(string grid, Keys key) { Ui.Call(tb, grid + "_KeyDown", Grid(grid), new KeyEventArgs(key)); }

        /// <summary>Enter on the group's row of the first grid.</summary>
        private void OpenGroup(string group)
        {
            Grid("dataGridView1").CurrentCell = Row(Grid("dataGridView1"), "ActGroupCode", group).Cells[0];
            Key("dataGridView1", Keys.Return);
        }

        [Fact]
        public void TrialBalanceAsOnADateShowsGroupTotalsWithEqualDebitAndCreditTotals()
        {
            DataGridView g = Grid("dataGridView1");
            // The openings sum to zero here (1000 - 1000), yet this row is still listed first.
            Assert.Equal("Difference in Opening Balances", Cell(g.Rows[0], "actgroupname"));
            DataGridViewRow r1 = Row(g, "ActGroupCode", g1), r2 = Row(g, "ActGroupCode", g2);
            // For g1, credit is 300 (b) + 200 (a) = 500, and the balance is 1000 + 300 - 500 = 800
            // Dr.
            Assert.Equal(new[] { 1000m, 300m, 500m }, new[] { Amt(r1, "Openamt"), Amt(r1, "debitamt"), Amt(r1, "CreditAmt") });
            // For g2, the balance is -1000 + 200 = -800, shown as 800 Cr. c's day-2 credit of 50
            // is after the as-on date.
            Assert.Equal(new[] { -1000m, 200m, 0m }, new[] { Amt(r2, "Openamt"), Amt(r2, "debitamt"), Amt(r2, "CreditAmt") });
            Assert.Equal(new[] { "800.00 Dr", "800.00 Cr" }, new[] { Cell(r1, "BalanceAmt"), Cell(r2, "BalanceAmt") });
            DataGridViewRow total = g.Rows[g.Rows.Count - 1];
            Assert.Equal("Total", Cell(total, "actgroupname"));
            // The total's opening is 1000 - 1000 = 0. Debits and credits are both 300 + 200 = 500.
            Assert.Equal(0m, Amt(total, "Openamt"));
            Assert.Equal(Amt(total, "debitamt"), Amt(total, "CreditAmt"));
            Assert.Equal(0m, decimal.Parse(Cell(total, "BalanceAmt").Split(' ')[0]));
        }

        [Fact]
        public void EnterOnAGroupListsItsAccountsWithASubtotalAndEscGoesBack()
        {
            OpenGroup(g1);
            DataGridView g = Grid("dataGridView2");
            Assert.True(g.Visible);
            // The row with an empty account code is the group's subtotal line.
            Assert.Equal(new[] { a, b, "" }, g.Rows.Cast<DataGridViewRow>().Select(r => Cell(r, "AccountCode2")).ToArray());
            // a is 1000 + 300 - 200 = 1100 Dr. b is 0 - 300, shown as 300 Cr, and its day-2 debit
            // of 50 is excluded.
            Assert.Equal(new[] { "1100.00 Dr", "300.00 Cr" }, new[] { Cell(g.Rows[0], "BalanceAmt2"), Cell(g.Rows[1], "BalanceAmt2") });
            Assert.Equal("Total - Group " + g1, Cell(g.Rows[2], "actgroupname2"));
            Assert.Equal(new[] { 1000m, 300m, 500m }, new[] { Amt(g.Rows[2], "Openamt2"), Amt(g.Rows[2], "debitamt2"), Amt(g.Rows[2], "CreditAmt2") });
            Assert.Equal("800.00 Dr", Cell(g.Rows[2], "BalanceAmt2"));

            Key("dataGridView2", Keys.Escape);
            Assert.True(Grid("dataGridView1").Visible);
            Assert.False(g.Visible);
            Assert.Equal(g1, Cell(Grid("dataGridView1").CurrentRow, "ActGroupCode"));
        }

        [Fact]
        public void EnterOnAnAccountOpensItsLedgerWhoseClosingBalanceIsTheAccountsLine()
        {
            OpenGroup(g1);
            DataGridView g = Grid("dataGridView2");
            g.CurrentCell = g.Rows[0].Cells["actgroupname2"];
            DataTable ledger = null;
            Ui.OnDialog = f =>
            {
                if (!(f is AccountLedger)) return false;
                // The table is copied before Escape closes the ledger form that owns it.
                ledger = ((DataTable)Ui.Get<DataGridView>(f, "dataGridView1").DataSource).Copy();
                Ui.Call(f, "AccountLedger_KeyDown", f, new KeyEventArgs(Keys.Escape));
                return true;
            };
            Key("dataGridView2", Keys.Return);
            Assert.NotNull(ledger);
            Assert.Equal(new[] { "Opening", "Voucher", "Voucher" }, ledger.Rows.Cast<DataRow>().Select(r => r["NARRATION"].ToString().Split(' ')[0]).ToArray());
            // The running balance is the opening 1000, then 1000 + 300 = 1300, then 1300 - 200 =
            // 1100.
            Assert.Equal(new[] { "1000.00 Dr", "1300.00 Dr", "1100.00 Dr" }, ledger.Rows.Cast<DataRow>().Select(r => r["BALANCEAMT"].ToString()).ToArray());
            Assert.Equal(Cell(Row(Grid("dataGridView2"), "AccountCode2", a), "BalanceAmt2"), ledger.Rows[2]["BALANCEAMT"]);
            Assert.True(Grid("dataGridView2").Visible);
        }

        [Fact]
        public void AccountLedgerFromTheMenuTakesEarlierEntriesIntoTheOpening()
        {
            AccountLedger f = new AccountLedger();
            f.Show();
            // With a from-date of day 1, b's day-0 credit of 300 becomes its opening, and the
            // day-2 debit of 50 leaves 250 Cr.
            Ui.Get<DateTimePicker>(f, "dtpFromDate").Value = d0.AddDays(1);
            Ui.Get<DateTimePicker>(f, "dtpToDate").Value = d0.AddDays(2);
            Ui.OnDialog = Ui.Pick("ACCOUNTCODE", b);
            Ui.Call(f, "DisplayAccountList");
            DataTable ledger = (DataTable)Ui.Get<DataGridView>(f, "dataGridView1").DataSource;
            Assert.Equal(new[] { "300.00 Cr", "250.00 Cr" }, ledger.Rows.Cast<DataRow>().Select(r => r["BALANCEAMT"].ToString()).ToArray());
            // The opening row shows the carried-in balance as its credit amount.
            Assert.Equal(300m, ledger.Rows[0]["CREDITAMT"]);
            Assert.Equal(50m, ledger.Rows[1]["DEBITAMT"]);
        }

        [Fact]
        public void PrintShowsTheConsolidatedAndTheDetailedReport()
        {
            Ui.Call(tb, "btnPrint_Click", tb, EventArgs.Empty);
            LocalReport rep = Ui.Get<ReportViewer>(tb, "reportViewer1").LocalReport;
            DataTable t = rep.RenderedTables[0];
            Assert.Equal(MyGlobals.G_FIRMNAME, rep.ParameterValues["companyname"]);
            // The printed report leaves out the difference row, which the grid shows.
            Assert.DoesNotContain(t.Rows.Cast<DataRow>(), r => r["ACTGROUPNAME"].ToString() == "Difference in Opening Balances");
            Assert.Equal("800.00 Cr", t.Rows.Cast<DataRow>().Single(r => r["ActGroupCode"].ToString() == g2)["BALANCEAMT"]);

            // The second radio button prints the detailed report into reportViewer2.
            Ui.Get<RadioButton>(tb, "radioButton2").Checked = true;
            Ui.Call(tb, "btnPrint_Click", tb, EventArgs.Empty);
            rep = Ui.Get<ReportViewer>(tb, "reportViewer2").LocalReport;
            t = rep.RenderedTables[0];
            Assert.Equal(MyGlobals.G_USERNAME, rep.ParameterValues["username"]);
            // c is -1000 + 200 = -800, shown as 800 Cr.
            Assert.Equal(new[] { "1100.00 Dr", "300.00 Cr", "800.00 Cr" },
                new[] { a, b, c }.Select(x => t.Rows.Cast<DataRow>().Single(r => r["AccountCode"].ToString() == x)["BALANCEAMT"]).ToArray());
        }

        [Fact]
        public void ExcelExportWritesTheAccountGridsRows()
        {
            OpenGroup(g1);
            Ui.Call(tb, "btnExcel_Click", tb, EventArgs.Empty);
            // The export goes to a fixed folder, with one file per user id.
            string file = Path.Combine("C:/ASPLREPORTS", "TrialBalance_" + MyGlobals.G_USERID + ".xls");
            Assert.Contains("Exported to " + file, Ui.Messages);
            string[] lines = File.ReadAllLines(file);
            // The quoted slashes stay literal whatever the culture's date separator is.
            Assert.StartsWith("TRIAL BALANCE AS ON " + d0.AddDays(1).ToString("dd'/'MM'/'yyyy") + "\t", lines[2]);
            // a's exported line: opening 1000, debit 300, credit 200, balance 1100 Dr.
            Assert.Contains(lines, l => l.StartsWith("Group " + g1 + "\t" + a + "\tAccount " + a + "\t1000.00\t300.00\t200.00\t1100.00 Dr"));
            Assert.Contains(lines, l => l.StartsWith("Total - Group " + g1 + "\t\t\t1000.00\t300.00\t500.00\t800.00 Dr"));
        }
    }
}
