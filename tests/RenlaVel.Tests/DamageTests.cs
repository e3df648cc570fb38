using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    public class DamageTests : FormTest
    {
        /// <summary>An item (GST %) with one stock batch per {purchRate, opening qty} in the user's shop, sold at twice the purchase rate.</summary>
        private static string NewItem(decimal gst, params decimal[][] batches)
        {
            // Each batch {purchase rate, qty} becomes {rate, 2 x rate, 2 x rate, qty}, so {50, 10}
            // gives {50, 100, 100, 10}.
            return SalesTests.NewItem(MyGlobals.G_SHOPNO, gst, batches.Select(b => new[] { b[0], b[0] * 2, b[0] * 2, b[1] }).ToArray());
        }

        private static DataGridView Grid(DmgShtExcess f)
        {
            return Ui.Get<DataGridView>(f, "dataGridView1");
        }

        /// <summary>On a row: picks the type from its list (Damage, Shortage, Excess), types the item code, picks its batch, then types the quantity.</summary>
        private static void Line(DmgShtExcess f, int row, string ttype, string item, decimal purchRate, decimal qty)
        {
            DataGridView g = Grid(f);
            g.CurrentCell = g["ttype", row];
            g.CurrentCell.Value = ttype;
            // The batch choice is queued before the code is typed, because typing the code is what
            // asks for it.
            SalesTests.PickBatch(purchRate);
            Ui.Enter(f, row, "ITEMCODE", item);
            Ui.Enter(f, row, "QTY", qty);
        }

        private static decimal[] Totals(DmgShtExcess f)
        {
            return new[] { "txtDmgAmt", "txtShtAmt", "txtExcAmt" }.Select(t => SalesTests.Text(f, t)).ToArray();
        }

        /// <summary>Saves, answering the print question, and gives the number the entry of the item was saved under.</summary>
        private static string Save(DmgShtExcess f, string item, bool print = false)
        {
            // Every question is answered Yes, except the print question, which gets No unless
            // print is set.
            Ui.Answer = text => text.StartsWith("Print this transaction") && !print ? DialogResult.No : DialogResult.Yes;
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
            // Item codes are new in each test, so the highest bill number holding the item is the
            // entry just saved.
            return Convert.ToString(Db.Scalar("SELECT max(BILLNO) FROM History WHERE ITEMCODE = @p0", item));
        }

        [Fact]
        public void DamageShortageAndExcessPostHistoryStockAndLedgerAgreeingWithTheScreen()
        {
            string a = NewItem(18, new[] { 50m, 10m }, new[] { 60m, 10m }), b = NewItem(12, new[] { 9m, 5m });
            DmgShtExcess f = Ui.Open<DmgShtExcess>();
            string next = Ui.Get<TextBox>(f, "txtBillno").Text;
            Line(f, 0, "Damage", a, 60, 2);
            Line(f, 1, "Shortage", b, 9, 1);
            Line(f, 2, "Excess", a, 50, 3);
            // 2 x 60 = 120, plus 18 % = 141.60; 1 x 9 = 9, plus 12 % = 10.08; 3 x 50 = 150, plus
            // 18 % = 177.00.
            Assert.Equal(new[] { 141.60m, 10.08m, 177.00m }, Totals(f));
            string billno = Save(f, a);

            // The number shown on the empty form is the one the entry is saved under.
            Assert.Equal(next, billno);
            Assert.Equal(new[] { "Excess / Shortage / Damage saved successfully", "Print this transaction ? " }, Ui.Messages);
            DataRow m = Db.Table("SELECT * FROM DmgMaster WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno).Rows[0];
            // BillAmt adds all three kinds, excess included: 141.60 + 10.08 + 177.00 = 328.68.
            Assert.Equal(new object[] { 141.60m, 10.08m, 177.00m, 328.68m, 3m, "N", DateTime.Today }, new object[] { m["DmgAmt"], m["ShtAmt"], m["ExcAmt"], m["BillAmt"], m["Itcount"], m["LockedYN"], m["Transdate"] });
            DataTable h = Db.Table("SELECT TTYPE, ITEMCODE, PurchRate, QTY, AMOUNT, ACCOUNTCODE FROM History WHERE FY = @p0 AND BILLNO = @p1 ORDER BY ordinalno", MyGlobals.G_FY, billno);
            // Damage, Shortage and Excess are stored as TTYPE D, H and X, all against CLAIM.
            Assert.Equal(new[] { "D " + a + " 60 2 141.60 CLAIM", "H " + b + " 9 1 10.08 CLAIM", "X " + a + " 50 3 177.00 CLAIM" },
                h.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + Convert.ToDecimal(r[2]).ToString("0.##") + " " + Convert.ToDecimal(r[3]).ToString("0.##") + " " + r[4] + " " + r[5]));
            // Damage and shortage take from the batch (10 - 2 = 8, 5 - 1 = 4), while excess adds
            // to it (10 + 3 = 13).
            Assert.Equal(new[] { 2m, 8m, 1m, 4m, 3m, 13m }, new[] { SalesTests.Stock(a, 60, "DQty"), SalesTests.Stock(a, 60, "BQty"), SalesTests.Stock(b, 9, "HQty"), SalesTests.Stock(b, 9, "BQty"), SalesTests.Stock(a, 50, "EQty"), SalesTests.Stock(a, 50, "BQty") });
            // Damage and shortage debit CLAIM and credit PURCH, and excess does the reverse.
            Assert.Equal(new[] { "CLAIM C 177.00", "CLAIM D 10.08", "CLAIM D 141.60", "PURCH C 10.08", "PURCH C 141.60", "PURCH D 177.00" }, Db.Ledger("DMGSHTEXC", billno));
        }

        [Fact]
        public void ChangedEntryIsRewrittenAndADeleteClickReversesIt()
        {
            string a = NewItem(18, new[] { 60m, 10m });
            DmgShtExcess f = Ui.Open<DmgShtExcess>();
            Line(f, 0, "Damage", a, 60, 2);
            string billno = Save(f, a);

            f = Ui.Open<DmgShtExcess>(billno);
            Assert.Equal(a, Grid(f)["ITEMCODE", 0].Value);
            DataGridView g = Grid(f);
            // As in Line, the batch choice is queued before the Tab that asks for it.
            SalesTests.PickBatch(60);
            g.CurrentCell = g["ITEMCODE", 0];
            Ui.Call(f, "dataGridView1_KeyDown", g, new KeyEventArgs(Keys.Tab));
            Ui.Enter(f, 0, "QTY", 9m); // the batch holds 8 besides this entry's own 2
            // 9 x 60 = 540, plus 18 % = 637.20.
            Assert.Equal(new[] { 637.20m, 0m, 0m }, Totals(f));
            Save(f, a);
            Assert.Contains("Excess / Shortage / Damage updated successfully", Ui.Messages);
            // The saved 2 goes back to the batch before the 9 is taken, so the batch holds 10 - 9
            // = 1 rather than 8 - 9.
            Assert.Equal(new[] { 9m, 1m }, new[] { SalesTests.Stock(a, 60, "DQty"), SalesTests.Stock(a, 60, "BQty") });
            // The rewrite replaces the old line, so History sums to 9, not 11.
            Assert.Equal(9m, Convert.ToDecimal(Db.Scalar("SELECT sum(QTY) FROM History WHERE FY = @p0 AND BILLNO = @p1", MyGlobals.G_FY, billno)));
            Assert.Equal(new[] { "CLAIM D 637.20", "PURCH C 637.20" }, Db.Ledger("DMGSHTEXC", billno));

            f = Ui.Open<DmgShtExcess>(billno);
            Ui.Call(f, "btnDelete_Click", f, EventArgs.Empty);
            Assert.Contains("Excess / Shortage / Damage deleted successfully", Ui.Messages);
            // Deleting returns the full 10 to the batch.
            Assert.Equal(new[] { 0m, 10m }, new[] { SalesTests.Stock(a, 60, "DQty"), SalesTests.Stock(a, 60, "BQty") });
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT count(*) FROM History WHERE FY = @p0 AND BILLNO = @p1", MyGlobals.G_FY, billno)));
            Assert.Empty(Db.Ledger("DMGSHTEXC", billno));
            // The master row stays, with its amount set to 0.
            Assert.Equal(0m, Convert.ToDecimal(Db.Scalar("SELECT BillAmt FROM DmgMaster WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno)));
        }

        [Fact]
        public void LockedEntryOpensReadOnly()
        {
            string a = NewItem(18, new[] { 60m, 10m });
            DmgShtExcess f = Ui.Open<DmgShtExcess>();
            Line(f, 0, "Shortage", a, 60, 1);
            string billno = Save(f, a);
            Db.Exec("UPDATE DmgMaster SET LockedYN = 'Y' WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno);

            f = Ui.Open<DmgShtExcess>(billno);
            Assert.Equal(a, Grid(f)["ITEMCODE", 0].Value);
            // A locked entry still loads its lines but cannot be saved, deleted or edited.
            Assert.Equal(new[] { false, false, true }, new[] { Ui.Get<Button>(f, "btnSave").Enabled, Ui.Get<Button>(f, "btnDelete").Enabled, Grid(f).ReadOnly });
        }

        [Fact]
        public void PrintedSlipShowsEachSavedLineInTwoCopies()
        {
            string a = NewItem(18, new[] { 60m, 10m }), b = NewItem(12, new[] { 9m, 5m });
            string slip = Ui.PrinterFile("Dmg_ADMIN.TXT");
            // Removed first so the lines read below come only from this save.
            if (File.Exists(slip)) File.Delete(slip);
            DmgShtExcess f = Ui.Open<DmgShtExcess>();
            Line(f, 0, "Damage", a, 60, 2);
            Line(f, 2, "Shortage", b, 9, 1); // a blank row between the lines
            string billno = Save(f, a, print: true);

            string[] lines = File.ReadAllLines(slip);
            Assert.Contains(lines, l => l.Contains("(Office Copy)") && l.Contains("(Customer Copy)"));
            Assert.Contains(lines, l => l.Contains(billno));
            string line = lines.Single(l => l.Contains("ITEM " + b));
            // Both copies share one printed line, split by '|'. The shortage is numbered 2
            // although it sits on the third row: 1 x 9 = 9, tax 1.08 at 12 %, 10.08.
            Assert.Equal(2, line.Split('|').Count(c => c.Contains("2  ITEM " + b) && c.Contains("1.000    9.0000 12.00     1.08     10.08")));
            // Tran Amt is before tax (120 + 9 = 129) and Bill Amt is after it (141.60 + 10.08 =
            // 151.68).
            Assert.Contains(lines, l => l.Contains("Tran Amt 129.00") && l.Contains("Bill Amt  151.68"));
        }

        [Fact]
        public void DamageAboveStockIsRefusedButExcessIsNot()
        {
            string a = NewItem(18, new[] { 60m, 3m }), b = NewItem(18, new[] { 60m, 0m });
            DmgShtExcess f = Ui.Open<DmgShtExcess>();
            Line(f, 0, "Damage", a, 60, 4);
            Assert.Contains(Ui.Messages, m => m.StartsWith("Cannot declare shortage/damage more than available stock of 3"));
            // A refused quantity also clears the row's rate.
            Assert.Equal(new[] { "", "" }, new[] { Grid(f)["QTY", 0].FormattedValue.ToString(), Grid(f)["PurchRate", 0].FormattedValue.ToString() });

            DataGridView g = Grid(f);
            SalesTests.PickBatch(60);
            g.CurrentCell = g["ITEMCODE", 0];
            Ui.Call(f, "dataGridView1_KeyDown", g, new KeyEventArgs(Keys.Tab));
            // Exactly the stock of 3 is allowed.
            Ui.Enter(f, 0, "QTY", 3m);
            // Excess needs no stock, since this batch holds 0.
            Line(f, 1, "Excess", b, 60, 5);
            // 3 x 60 = 180, plus 18 % = 212.40; 5 x 60 = 300, plus 18 % = 354.00.
            Assert.Equal(new[] { 212.40m, 0m, 354.00m }, Totals(f));
        }
    }
}
