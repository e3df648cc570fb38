using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    public class PurchaseOrderTests : FormTest
    {
        private string supplier, other, itemA, itemB, itemC, itemD;

        /// <summary>
        /// A supplier and, in shop 1: A (re-order point 5, stock 4, 10 sold in the last 30 days and 2 before that),
        /// B (re-order point 2, stock 20, 3 sold), C last bought from another supplier, D last bought from this one.
        /// </summary>
        public PurchaseOrderTests()
        {
            supplier = Db.Unique("SUP"); other = Db.Unique("SUP");
            foreach (string s in new[] { supplier, other })
                Db.Exec("INSERT INTO AccountMaster(AccountCode, AccountName, ActGroupCode, Address1) VALUES (@p0, @p1, '500102', 'MARKET ROAD')", s, "SUPPLIER " + s);
            itemA = Db.Unique("POA"); itemB = Db.Unique("POB"); itemC = Db.Unique("POC"); itemD = Db.Unique("POD");
            Item(itemA, 5, 4); Item(itemB, 2, 20); Item(itemC, 5, 0); Item(itemD, 1, 0);
            string bill = Db.Unique("S");
            Db.Exec("INSERT INTO SalesMaster(FY, Billno, Shopno, Bt, Transdate, PymtType, Credittype, Accountcode, Accountname, Userid) VALUES (@p0, @p1, 1, 'S', @p2, 0, 0, 'CASH', 'CASH', 'ADMIN')", MyGlobals.G_FY, bill, DateTime.Today.AddDays(-3));
            History(bill, "S", "CASH", itemA, 10, DateTime.Today.AddDays(-3));
            History(bill, "S", "CASH", itemA, 2, DateTime.Today.AddDays(-40));
            History(bill, "S", "CASH", itemB, 3, DateTime.Today.AddDays(-3));
            History(Db.Unique("P"), "P", other, itemC, 6, DateTime.Today.AddDays(-20));
            History(Db.Unique("P"), "P", supplier, itemD, 7, DateTime.Today.AddDays(-10));
        }

        /// <summary>
        /// Stock goes into both opening and balance quantity, at purchase rate 40.
        /// </summary>
        private static void Item(string code, decimal reorder, decimal stock)
        {
            Db.Exec("INSERT INTO ItemMaster(ItemCode, ItemName, ItemGroup, gst, ReorderPoint) VALUES (@p0, @p1, 'MISC', 12, @p2)", code, "ITEM " + code, reorder);
            Db.Exec("INSERT INTO Stockmaster(FY, Itemcode, shopno, PurchRate, Salerate, OQty, BQty) VALUES (@p0, @p1, 1, 40, 50, @p2, @p2)", MyGlobals.G_FY, code, stock);
        }

        /// <summary>
        /// All history is at rate 40 in shop 1: S rows are sales, P rows are purchases from the
        /// given account.
        /// </summary>
        private static void History(string bill, string ttype, string account, string item, decimal qty, DateTime date)
        {
            Db.Exec("INSERT INTO History(FY, BILLNO, TRANSDATE, TTYPE, ACCOUNTCODE, ITEMCODE, Shopno, PurchRate, QTY) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 1, 40, @p6)", MyGlobals.G_FY, bill, date, ttype, account, item, qty);
        }

        /// <summary>
        /// The supplier is loaded by its Leave before Generate, which proposes lines for that
        /// supplier.
        /// </summary>
        private PurchaseOrder CreateOrder(string account)
        {
            PurchaseOrder form = new PurchaseOrder();
            form.Show();
            Ui.Call(form, "txtOrderNo_Enter", form, EventArgs.Empty);
            Ui.Get<TextBox>(form, "txtAccountCode").Text = account;
            Ui.Call(form, "txtAccountCode_Leave", form, EventArgs.Empty);
            Ui.Call(form, "btnGenerateOrder_Click", form, EventArgs.Empty);
            return form;
        }

        /// <summary>Reopens an order through the order lookup (F1 on the order number).</summary>
        private static PurchaseOrder Reopen(string orderno)
        {
            PurchaseOrder form = new PurchaseOrder();
            form.Show();
            Ui.OnDialog = Ui.Pick("ORDERNO", orderno);
            Ui.Call(form, "txtOrderNo_KeyDown", form, new KeyEventArgs(Keys.F1));
            Assert.Equal(orderno, Ui.Get<TextBox>(form, "txtOrderNo").Text);
            Ui.Call(form, "txtOrderNo_Leave", form, EventArgs.Empty);
            return form;
        }

        /// <summary>
        /// Scalar takes the first row, so this assumes the supplier has a single order.
        /// </summary>
        private string SavedOrder()
        {
            return Db.Scalar("SELECT Orderno FROM OrderMaster WHERE Accountcode = @p0", supplier).ToString();
        }

        private static DataGridViewRow Line(PurchaseOrder form, string item)
        {
            return Ui.Get<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells["ITEMCODE"].Value.ToString() == item);
        }

        private static decimal Cell(DataGridViewRow row, string column)
        {
            return Convert.ToDecimal(row.Cells[column].Value);
        }

        [Fact]
        public void CreateOrderProposesLinesFromSalesStockAndReorderPoint()
        {
            PurchaseOrder form = CreateOrder(supplier);
            Assert.Equal("SUPPLIER " + supplier, Ui.Get<TextBox>(form, "txtAccountName").Text);
            DataGridViewRow a = Line(form, itemA);
            // Only the last 30 days count, so A sold 10, not 12. Order = sold + re-order point -
            // stock = 10 + 5 - 4 = 11; at 40 that is 440.
            Assert.Equal(new[] { 10m, 4m, 5m, 11m, 40m, 440m }, new[] { "saleqty", "BALQTY", "MINQTY", "OrderQty", "purchrate", "amount" }.Select(c => Cell(a, c)));
            // For B, 3 + 2 - 20 falls below zero, so nothing is ordered.
            Assert.Equal(0m, Cell(Line(form, itemB), "OrderQty"));
        }

        [Fact]
        public void ChangingAnOrderQuantityRecalculatesTheAmounts()
        {
            PurchaseOrder form = CreateOrder(supplier);
            decimal total = Convert.ToDecimal(Ui.Get<TextBox>(form, "txtOrderAmt").Text);
            DataGridViewRow a = Line(form, itemA);
            a.Cells["OrderQty"].Value = 20;
            // Setting Value raises no event; CellEndEdit is called so the form recalculates.
            Ui.Call(form, "dataGridView1_CellEndEdit", form, new DataGridViewCellEventArgs(a.Cells["OrderQty"].ColumnIndex, a.Index));
            Assert.Equal(800m, Cell(a, "amount"));
            // 20 x 40 = 800, so the total rises by 800 - 440 = 360.
            Assert.Equal(total + 360m, Convert.ToDecimal(Ui.Get<TextBox>(form, "txtOrderAmt").Text));
        }

        [Fact]
        public void SaveWritesTheOrderAndItsLines()
        {
            PurchaseOrder form = CreateOrder(supplier);
            decimal total = Convert.ToDecimal(Ui.Get<TextBox>(form, "txtOrderAmt").Text);
            Ui.Call(form, "btnSave_Click", form, EventArgs.Empty);
            Assert.Contains("Order created successfully", Ui.Messages);
            DataTable m = Db.Table("SELECT Orderno, Fy, Shopno, Orderamt, AvgSaledays, Userid FROM OrderMaster WHERE Accountcode = @p0", supplier);
            Assert.Single(m.Rows);
            Assert.StartsWith(MyGlobals.G_FY, m.Rows[0]["Orderno"].ToString());
            // The 30-day sales window is stored with the order.
            Assert.Equal(new object[] { MyGlobals.G_FY, 1m, total, 30, "ADMIN" }, m.Rows[0].ItemArray.Skip(1));
            DataTable d = Db.Table("SELECT Itemcode, OrderQty, Amount, LastPurchno FROM OrderDetails WHERE Orderno = @p0 AND Itemcode IN (@p1, @p2) ORDER BY Itemcode", m.Rows[0]["Orderno"], itemA, itemD);
            // A was never bought, so it has no last purchase; D was bought from this supplier, so
            // it has one.
            Assert.Equal(new object[] { itemA, 11m, 440m, DBNull.Value }, d.Rows[0].ItemArray);
            Assert.Equal(itemD, d.Rows[1]["Itemcode"]);
            Assert.NotEqual(DBNull.Value, d.Rows[1]["LastPurchno"]);
        }

        [Fact]
        public void AReopenedOrderPrintsItsLinesAndTheFirm()
        {
            Ui.Call(CreateOrder(supplier), "btnSave_Click", null, EventArgs.Empty);
            PurchaseOrder form = Reopen(SavedOrder());
            Assert.Equal(supplier, Ui.Get<TextBox>(form, "txtAccountCode").Text);
            Assert.Equal(11m, Cell(Line(form, itemA), "OrderQty"));
            Assert.True(Ui.Get<Button>(form, "btnPrint").Enabled);
            Ui.Call(form, "btnPrint_Click", form, EventArgs.Empty);

            LocalReport report = Ui.Get<ReportViewer>(form, "reportViewer1").LocalReport;
            Assert.Equal(MyGlobals.G_FIRMNAME, report.ParameterValues["companyname"]);
            // address3 joins the firm's third address line and state code with a dash.
            Assert.Equal(MyGlobals.G_ADDRESS3 + "-" + MyGlobals.G_STATECODE, report.ParameterValues["address3"]);
            Assert.Equal("SUPPLIER " + supplier, report.RenderedTables[0].Rows[0]["AccountName"]);
            DataTable lines = report.RenderedTables[1];
            Assert.Equal(30, lines.Rows.Count);
            Assert.Contains(lines.Rows.Cast<DataRow>(), r => r["Itemcode"].ToString() == itemA && (decimal)r["OrderQty"] == 11m);
            // B, with nothing ordered, is left off the printout.
            Assert.DoesNotContain(lines.Rows.Cast<DataRow>(), r => r["Itemcode"].ToString() == itemB);
        }

        [Fact]
        public void AZeroAmountOrderIsNotSaved()
        {
            PurchaseOrder form = CreateOrder(supplier);
            // Every line is zeroed; Save must refuse and write no order.
            foreach (DataGridViewRow r in Ui.Get<DataGridView>(form, "dataGridView1").Rows) r.Cells["OrderQty"].Value = 0;
            Ui.Call(form, "btnSave_Click", form, EventArgs.Empty);
            Assert.Contains("Nil Order cannot be saved", Ui.Messages);
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT count(*) FROM OrderMaster WHERE Accountcode = @p0", supplier)));
        }

        [Fact]
        public void ProposalsKeepToTheSupplierAndNeedOne()
        {
            PurchaseOrder form = CreateOrder(supplier);
            // C was last bought from another supplier, so it is not proposed here.
            Assert.Null(Line(form, itemC));
            DataGridViewRow d = Line(form, itemD);
            Assert.Equal(7m, Cell(d, "LastPurchQty"));
            // For D, 0 sold + re-order point 1 - stock 0 = 1; its last purchase of 7 is shown.
            Assert.Equal(1m, Cell(d, "OrderQty"));
            // D's last purchase is from this supplier, so the other supplier is not offered it.
            Assert.Null(Line(CreateOrder(other), itemD));

            PurchaseOrder blank = CreateOrder("");
            Assert.Contains("Invalid supplier code", Ui.Messages);
            Assert.Equal(0, Ui.Get<DataGridView>(blank, "dataGridView1").Rows.Count);
        }

        [Fact]
        public void SavingAReopenedOrderUpdatesItInPlace()
        {
            Ui.Call(CreateOrder(supplier), "btnSave_Click", null, EventArgs.Empty);
            string orderno = SavedOrder();
            PurchaseOrder form = Reopen(orderno);
            // Only the quantity is set and no CellEndEdit runs; the saved 800 = 20 x 40 shows Save
            // prices the line itself.
            Line(form, itemA).Cells["OrderQty"].Value = 20;
            Ui.Call(form, "btnSave_Click", form, EventArgs.Empty);
            Assert.Contains("Order updated successfully", Ui.Messages);
            // Same order number, and still only one order for the supplier.
            Assert.Equal(orderno, SavedOrder());
            DataTable d = Db.Table("SELECT OrderQty, Amount FROM OrderDetails WHERE Orderno = @p0 AND Itemcode = @p1", orderno, itemA);
            Assert.Equal(new object[] { 20m, 800m }, d.Rows.Cast<DataRow>().Single().ItemArray);
            // After the update the header total must equal the sum of its lines.
            Assert.Equal(Db.Scalar("SELECT sum(Amount) FROM OrderDetails WHERE Orderno = @p0", orderno), Db.Scalar("SELECT Orderamt FROM OrderMaster WHERE Orderno = @p0", orderno));
        }

        [Fact]
        public void AReadOnlySessionCannotSaveAProposal()
        {
            MyGlobals.G_READONLY = true;
            Assert.False(Ui.Get<Button>(CreateOrder(supplier), "btnSave").Enabled);
        }
    }
}
