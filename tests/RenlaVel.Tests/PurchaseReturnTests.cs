using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    public class PurchaseReturnTests : FormTest
    {
        // A supplier of the given state with a purchase of 10 units of an 18% GST item at 100, 10% discount
        // (batch shop 1, rate 100, 10 in stock); returns the supplier, item and purchase bill codes.
        private static string[] Purchase(string state)
        {
            string supplier = Db.Unique("SUP"), item = Db.Unique("PRI"), bill = Db.Unique("PB");
            Db.Exec("INSERT INTO AccountMaster(AccountCode, AccountName, ActGroupCode, StateCode) VALUES (@p0, @p1, '500102', @p2)", supplier, "SUPPLIER " + supplier, state);
            Db.Exec("INSERT INTO ItemMaster(ItemCode, ItemName, ItemGroup, gst, cess) VALUES (@p0, @p1, 'MISC', 18, 0)", item, "ITEM " + item);
            Db.Exec("INSERT INTO Stockmaster(FY, Itemcode, shopno, PurchRate, Salerate, gst, PQty, BQty) VALUES (@p0, @p1, 1, 100, 130, 18, 10, 10)", MyGlobals.G_FY, item);
            Db.Exec("INSERT INTO PurchaseMaster(FY, Billno, shopno, Transdate, Accountcode) VALUES (@p0, @p1, 1, @p2, @p3)", MyGlobals.G_FY, bill, DateTime.Today, supplier);
            Db.Exec("INSERT INTO History(FY, BILLNO, TRANSDATE, TTYPE, ACCOUNTCODE, ITEMCODE, Shopno, PurchRate, QTY, DiscPerc, gst, cess) VALUES (@p0, @p1, @p2, 'P', @p3, @p4, 1, 100, 10, 10, 18, 0)",
                    MyGlobals.G_FY, bill, DateTime.Today, supplier, item);
            return new[] { supplier, item, bill };
        }

        // Types the item on the row, picks the purchase bill in the batch picker, then types the quantity.
        private static void Line(PurchaseReturn f, int row, string item, string purchaseBill, decimal qty)
        {
            Ui.OnDialog = Ui.Pick("BILLNO", purchaseBill);
            Ui.Enter(f, row, "ITEMCODE", item);
            Ui.Enter(f, row, "QTY", qty);
        }

        private static string Save(PurchaseReturn f, DialogResult print)
        {
            // The print prompt gets the given answer; every other question is answered Yes.
            Ui.Answer = text => text.StartsWith("Print") ? print : DialogResult.Yes;
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
            return Ui.Get<TextBox>(f, "txtBillno").Text;
        }

        private static string Text(PurchaseReturn f, string box)
        {
            return Ui.Get<TextBox>(f, box).Text;
        }

        /// <summary>
        /// Keyed by account and side (D or C). ToDictionary throws on a repeated key, so a doubled
        /// posting fails the test.
        /// </summary>
        private static Dictionary<string, decimal> Ledger(string billno)
        {
            return Db.Table("SELECT AccountCode, TType, Amount FROM AccountLedger WHERE FY = @p0 AND VoucherNo = @p1 AND PassedFrom = 'PURCHRTN'", MyGlobals.G_FY, billno)
                     .Rows.Cast<DataRow>().ToDictionary(r => r["AccountCode"] + " " + r["TType"], r => Convert.ToDecimal(r["Amount"]));
        }

        private static DataRow Stock(string item)
        {
            return Db.Table("SELECT PRQty, BQty FROM Stockmaster WHERE FY = @p0 AND Itemcode = @p1", MyGlobals.G_FY, item).Rows[0];
        }

        [Fact]
        public void ReturningPartOfAPurchaseWritesHistoryStockAndLedgerAsOnScreen()
        {
            string[] p = Purchase(MyGlobals.G_STATECODE);
            PurchaseReturn f = Ui.Open<PurchaseReturn>(account: p[0]);
            Line(f, 0, p[1], p[2], 3);
            Ui.Get<TextBox>(f, "txtOthAmt").Text = "0.40";
            Ui.Call(f, "txtOthAmt_Leave", f, EventArgs.Empty);
            // 3 x 100 = 300, less 10% = 270. CGST 9% = 24.30, and SGST the same. 270 + 48.60 +
            // 0.40 = 319.00.
            Assert.Equal("24.30", Text(f, "txtCGSTAMT"));
            Assert.Equal("319.00", Text(f, "txtInvAmt"));
            string billno = Save(f, DialogResult.No);

            Assert.Equal(new[] { "PurchaseReturn saved successfully", "Print Purchase Return ? " }, Ui.Messages);
            DataRow h = Db.Table("SELECT * FROM History WHERE FY = @p0 AND BILLNO = @p1 AND TTYPE = 'B'", MyGlobals.G_FY, billno).Rows[0];
            // BILLNO2 points back to the purchase bill; IGST stays zero in the firm's state.
            Assert.Equal(new object[] { p[2], 3m, 30m, 24.30m, 24.30m, 0m }, new[] { h["BILLNO2"], h["QTY"], h["DiscAmt"], h["cgstamt"], h["sgstamt"], h["igstamt"] }.Select(v => v is decimal ? (object)Convert.ToDecimal(v) : v).ToArray());
            Assert.Equal(319m, Convert.ToDecimal(Db.Scalar("SELECT Invamt FROM PurchaseReturn WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno)));
            // 3 are booked as returned, leaving a balance of 10 - 3 = 7.
            Assert.Equal(new[] { 3m, 7m }, new[] { Convert.ToDecimal(Stock(p[1])["PRQty"]), Convert.ToDecimal(Stock(p[1])["BQty"]) });
            // Debits 319 + 30 = 349 balance credits 300 + 24.30 + 24.30 + 0.40 = 349.
            Assert.Equal(new Dictionary<string, decimal> { { p[0] + " D", 319m }, { "PURCH C", 300m }, { "DISC D", 30m }, { "CGST C", 24.30m }, { "SGST C", 24.30m }, { "ROUNDOFF C", 0.40m } },
                         Ledger(billno));
        }

        [Fact]
        public void ASupplierOfAnotherStateIsChargedIgst()
        {
            string[] p = Purchase("KR");
            PurchaseReturn f = Ui.Open<PurchaseReturn>(account: p[0]);
            Line(f, 0, p[1], p[2], 3);
            // Another state gets one 18% IGST on 270 = 48.60, and no CGST.
            Assert.Equal("48.60", Text(f, "txtIGSTAMT"));
            Assert.Equal("0.00", Text(f, "txtCGSTAMT"));
            string billno = Save(f, DialogResult.No);

            // With no other amount there is no round-off posting: 270 + 48.60 = 318.60.
            Assert.Equal(new Dictionary<string, decimal> { { p[0] + " D", 318.60m }, { "PURCH C", 300m }, { "DISC D", 30m }, { "IGST C", 48.60m } }, Ledger(billno));
            Assert.Equal(48.60m, Convert.ToDecimal(Db.Scalar("SELECT igstamt FROM History WHERE FY = @p0 AND BILLNO = @p1 AND TTYPE = 'B'", MyGlobals.G_FY, billno)));
        }

        [Fact]
        public void AQuantityAboveWhatCanStillGoBackIsRefused()
        {
            string[] p = Purchase(MyGlobals.G_STATECODE);
            PurchaseReturn f = Ui.Open<PurchaseReturn>(account: p[0]);
            Line(f, 0, p[1], p[2], 3);
            Save(f, DialogResult.No);
            f.Dispose();

            // 7 of the purchase are left to return
            f = Ui.Open<PurchaseReturn>(account: p[0]);
            Line(f, 0, p[1], p[2], 8);
            // The purchase of 10 less 3 returned leaves 7; the refused quantity is cleared.
            Assert.Contains("You cannot return more than 7.000 units to party", Ui.Messages);
            DataGridView g = Ui.Get<DataGridView>(f, "dataGridView1");
            Assert.Equal("", g["QTY", 0].FormattedValue.ToString());

            // 6 of the batch sold: only 1 is still in stock
            Db.Exec("UPDATE Stockmaster SET SQty = 6, BQty = BQty - 6 WHERE FY = @p0 AND Itemcode = @p1", MyGlobals.G_FY, p[1]);
            Line(f, 1, p[1], p[2], 2);
            // The balance of 7 - 6 = 1 caps the return below the 7 still owed to the supplier.
            Assert.Contains("You cannot return more than 1.000 units to party", Ui.Messages);

            // an item bought from another supplier
            string[] other = Purchase(MyGlobals.G_STATECODE);
            Ui.Enter(f, 2, "ITEMCODE", other[1]);
            Assert.Contains("Item not purchased from this party", Ui.Messages);
        }

        [Fact]
        public void ChangingAndDeletingAReturnReversesItsPostings()
        {
            string[] p = Purchase(null);
            PurchaseReturn f = Ui.Open<PurchaseReturn>(account: p[0]);
            Line(f, 0, p[1], p[2], 3);
            string billno = Save(f, DialogResult.No);
            f.Dispose();

            // change: the loaded return of a supplier without a state (in the firm's) shows CGST/SGST; its line is typed up to 8
            // and a second line of 2 more is added
            f = Ui.Open<PurchaseReturn>(billno);
            Assert.Equal("24.30", Text(f, "txtCGSTAMT"));
            Ui.Call(f, "txtAccountCode_Leave", f, EventArgs.Empty);
            DataGridView g = Ui.Get<DataGridView>(f, "dataGridView1");
            Ui.OnDialog = Ui.Pick("BILLNO", p[2]);
            g.CurrentCell = g["ITEMCODE", 0];
            // Tab on the loaded item cell goes through the batch picker again, which the Pick
            // above answers.
            Ui.Call(f, "dataGridView1_KeyDown", g, new KeyEventArgs(Keys.Tab));
            Ui.Type(g, 0, "QTY", "8");
            // Editing keeps the return's number.
            Assert.Equal(billno, Text(f, "txtBillno"));
            Line(f, 1, p[1], p[2], 2);
            Save(f, DialogResult.No);
            Assert.Contains("PurchaseReturn updated successfully", Ui.Messages);
            // 10 units: 1000 less 100 = 900, plus 18% = 162, gives 1062. Stock shows all 10
            // returned and none left.
            Assert.Equal(new[] { 8m, 2m }, Db.Table("SELECT QTY FROM History WHERE FY = @p0 AND BILLNO = @p1 AND TTYPE = 'B' ORDER BY ordinalno", MyGlobals.G_FY, billno).Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r[0])));
            Assert.Equal(new[] { 10m, 0m }, new[] { Convert.ToDecimal(Stock(p[1])["PRQty"]), Convert.ToDecimal(Stock(p[1])["BQty"]) });
            Assert.Equal(1062m, Ledger(billno)[p[0] + " D"]);
            Assert.Equal(5, Ledger(billno).Count); // supplier, PURCH, DISC, CGST, SGST once each
            Assert.Equal(1062m, Convert.ToDecimal(Db.Scalar("SELECT Invamt FROM PurchaseReturn WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno)));
            f.Dispose();

            // delete: everything reversed, the header kept with zero totals
            f = Ui.Open<PurchaseReturn>(billno);
            Ui.Call(f, "btnDelete_Click", f, EventArgs.Empty);
            Assert.Contains("PurchaseReturn deleted successfully", Ui.Messages);
            // Deleting puts all 10 units back into the balance.
            Assert.Equal(new[] { 0m, 10m }, new[] { Convert.ToDecimal(Stock(p[1])["PRQty"]), Convert.ToDecimal(Stock(p[1])["BQty"]) });
            Assert.Empty(Ledger(billno));
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT count(*) FROM History WHERE FY = @p0 AND BILLNO = @p1 AND TTYPE = 'B'", MyGlobals.G_FY, billno)));
            Assert.Equal(0m, Convert.ToDecimal(Db.Scalar("SELECT Invamt FROM PurchaseReturn WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno)));
        }

        [Fact]
        public void TheDebitNoteIsPrintedAfterSaving()
        {
            string[] p = Purchase(MyGlobals.G_STATECODE);
            PurchaseReturn f = Ui.Open<PurchaseReturn>(account: p[0]);
            Line(f, 0, p[1], p[2], 3);
            LocalReport report = null;
            Ui.OnDialog = Ui.Report(r => report = r);
            string billno = Save(f, DialogResult.Yes);

            Assert.NotNull(report);
            DataTable header = report.RenderedTables.First(t => t.TableName == "DataSet1"), lines = report.RenderedTables.First(t => t.TableName == "DataSet2");
            Assert.Equal(billno, header.Rows[0]["Billno"]);
            // 3 units in the firm's state: 270 + 24.30 + 24.30 = 318.60.
            Assert.Equal(318.60m, header.Rows[0]["Invamt"]);
            Assert.Equal(51, lines.Rows.Count);
            Assert.Equal(new object[] { p[1], 3m, 318.60m }, new[] { lines.Rows[0]["ITEMCODE"], lines.Rows[0]["QTY"], lines.Rows[0]["AMOUNT"] }.Select(v => v is decimal ? (object)Convert.ToDecimal(v) : v).ToArray());
            // The words spell the 318.60 invoice amount.
            Assert.Equal("Rs. Three Hundred Eighteen and Sixty Paise Only", report.ParameterValues["inwords"]);
        }
    }
}
