using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using RenlaVelPal;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    public class SalesReturnTests : FormTest
    {
        /// <summary>An item (GST %) with one stock batch {purchRate, saleRate, basicRate, opening qty} in the session's shop.</summary>
        private static string NewItem(decimal gst, decimal purchRate, decimal saleRate, decimal basicRate, decimal qty)
        {
            string code = Db.Unique("RI");
            Db.Exec("INSERT INTO ItemMaster(ItemCode, ItemName, ItemGroup, Uom, gst, cess) VALUES (@p0, @p1, 'MISC', 'NOS', @p2, 0)", code, "ITEM " + code, gst);
            Db.Exec("INSERT INTO Stockmaster(FY, Itemcode, shopno, PurchRate, Salerate, Basicrate, gst, cess, OQty, BQty, EffDate) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 0, @p7, @p7, @p8)",
                MyGlobals.G_FY, code, MyGlobals.G_SHOPNO, purchRate, saleRate, basicRate, gst, qty, DateTime.Today);
            return code;
        }

        private static string NewCustomer(string gstin)
        {
            string code = Db.Unique("RC");
            Db.Exec("INSERT INTO AccountMaster(AccountCode, AccountName, ActGroupCode, StateCode, GSTIN, MaxCrdAmt) VALUES (@p0, @p1, '100206', @p2, @p3, 100000)", code, "CUSTOMER " + code, MyGlobals.G_STATECODE, gstin);
            return code;
        }

        /// <summary>A credit sales bill through Transactions > Sales: lines of {item, qty, disc %}; gives its number.</summary>
        private static string SalesBill(string customer, params object[][] lines)
        {
            Sales f = new Sales();
            f.Show();
            Ui.Call(f, "txtBillno_Enter", f, EventArgs.Empty);
            Ui.Call(f, "txtBillno_Leave", f, EventArgs.Empty);
            Ui.Get<TextBox>(f, "txtAccountCode").Text = customer;
            Ui.Call(f, "txtAccountCode_Leave", f, EventArgs.Empty);
            Ui.OnDialog = d => { if (!(d is StockSales)) return false; ((HelpForm)d).Pick("ENTER"); return true; };
            DataGridView g = Ui.Get<DataGridView>(f, "dataGridView1");
            for (int row = 0; row < lines.Length; row++)
            {
                foreach (string col in new[] { "ITEMCODE", "QTY", "DISCperc" })
                {
                    g.CurrentCell = g[col, row];
                    g.CurrentCell.Value = lines[row][col == "ITEMCODE" ? 0 : col == "QTY" ? 1 : 2];
                    Ui.Call(f, "dataGridView1_CellEndEdit", g, new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, row));
                }
            }
            Ui.Answer = text => text.StartsWith("Print Bill") ? DialogResult.No : DialogResult.Yes;
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
            f.Dispose();
            return Convert.ToString(Db.Scalar("SELECT max(BILLNO) FROM History WHERE ITEMCODE = @p0 AND TTYPE = 'S'", lines[0][0]));
        }

        /// <summary>Opens Transactions > Sales Return on a new return, or on the return given.</summary>
        private static SalesReturn Open(string billno = null)
        {
            SalesReturn f = new SalesReturn();
            f.Show();
            Ui.Call(f, "txtBillno_Enter", f, EventArgs.Empty);
            if (billno != null) Ui.Get<TextBox>(f, "txtBillno").Text = billno;
            Ui.Call(f, "txtBillno_Leave", f, EventArgs.Empty);
            return f;
        }

        private static SalesReturn NewReturn(string customer)
        {
            SalesReturn f = Open();
            Ui.Get<TextBox>(f, "txtAccountCode").Text = customer;
            Ui.Call(f, "txtAccountCode_Leave", f, EventArgs.Empty);
            return f;
        }

        /// <summary>Types the item on a row, takes the line of that sales bill from the picker, then types the quantity.</summary>
        private static void Line(SalesReturn f, int row, string item, string salesBill, decimal qty)
        {
            Ui.Pump(); // the keys the form queued with SendKeys land before the next line is typed
            DataGridView g = Ui.Get<DataGridView>(f, "dataGridView1");
            Ui.OnDialog = d =>
            {
                if (!(d is StockSalesReturn)) return false;
                DataGridView p = Ui.Get<DataGridView>(d, "dataGridView1");
                p.CurrentCell = p.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["BILLNO"].Value) == salesBill).Cells[0];
                // picked after this returns: the form's Closing handler may show a message box, answered by the next tick
                d.BeginInvoke((Action)(() => ((HelpForm)d).Pick("ENTER")));
                return true;
            };
            g.CurrentCell = g["ITEMCODE", row];
            g.CurrentCell.Value = item;
            Ui.Call(f, "dataGridView1_CellEndEdit", g, new DataGridViewCellEventArgs(0, row));
            Quantity(f, row, qty);
        }

        private static void Quantity(SalesReturn f, int row, decimal qty)
        {
            DataGridView g = Ui.Get<DataGridView>(f, "dataGridView1");
            g.CurrentCell = g["QTY", row];
            g.CurrentCell.Value = qty;
            Ui.Call(f, "dataGridView1_CellEndEdit", g, new DataGridViewCellEventArgs(g.Columns["QTY"].Index, row));
        }

        /// <summary>Saves, declining the print.</summary>
        private static void Save(SalesReturn f)
        {
            Ui.Answer = text => text.StartsWith("Print Bill") ? DialogResult.No : DialogResult.Yes;
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
        }

        private static string ReturnOf(string item)
        {
            return Convert.ToString(Db.Scalar("SELECT max(BILLNO) FROM History WHERE ITEMCODE = @p0 AND TTYPE = 'R'", item));
        }

        private static decimal Stock(string item, string column)
        {
            return Convert.ToDecimal(Db.Scalar("SELECT coalesce(" + column + ", 0) FROM Stockmaster WHERE FY = @p0 AND Itemcode = @p1", MyGlobals.G_FY, item));
        }

        private static decimal Text(SalesReturn f, string box)
        {
            return Convert.ToDecimal(Ui.Get<TextBox>(f, box).Text);
        }

        /// <summary>The return's ledger lines as "ACCOUNT D|C amount", sorted.</summary>
        private static string[] Ledger(string billno)
        {
            return Db.Table("SELECT AccountCode, TType, Amount FROM AccountLedger WHERE FY = @p0 AND VoucherNo = @p1 AND PassedFrom = 'SALESRTN'", MyGlobals.G_FY, billno)
                .Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + Convert.ToDecimal(r[2]).ToString("0.00")).OrderBy(s => s).ToArray();
        }

        /// <summary>
        /// A bill of 4 of item A (100 + 18 % GST, 10 % off) and 3 of item B (10.50 + 12 % GST), then a return of 2 A and 1 B:
        /// 210.50 sale, 20 off, 16.83 CGST and SGST, 224.16 rounded to 224.
        /// </summary>
        private static string[] BillAndReturn(string customer, out string salesBill)
        {
            string[] items = { NewItem(18, 50, 118, 100, 10), NewItem(12, 9, 11.76m, 10.50m, 5) };
            salesBill = SalesBill(customer, new object[] { items[0], 4m, 10m }, new object[] { items[1], 3m, 0m });
            SalesReturn f = NewReturn(customer);
            Line(f, 0, items[0], salesBill, 2);
            Line(f, 1, items[1], salesBill, 1);
            Save(f);
            return items;
        }

        /// <summary>Opens the return, ticks the print kind and presses Print Bill; gives the report form shown (read, then closed).</summary>
        private static LocalReport Print(string billno, string kind)
        {
            SalesReturn f = Open(billno);
            Ui.Call(f, "txtAccountCode_Leave", f, EventArgs.Empty); // passing the account shows its GSTIN
            Ui.Get<RadioButton>(f, kind).Checked = true;
            LocalReport shown = null;
            Ui.OnDialog = d =>
            {
                if (d.GetType().Namespace != "RenlaVel.Reports") return false;
                shown = Ui.Get<ReportViewer>(d, "reportViewer1").LocalReport;
                d.Close();
                return true;
            };
            Ui.Messages.Clear();
            Ui.Answer = text => DialogResult.Yes;
            Ui.Call(f, "btnPrintBill_Click", f, EventArgs.Empty);
            Assert.Equal(new[] { "Print Bill ? " }, Ui.Messages);
            return shown;
        }

        [Fact]
        public void ReturnOfPartOfASalesBillPostsHistoryStockAndLedgerAgreeingWithTheScreen()
        {
            string customer = NewCustomer(null);
            string[] items = { NewItem(18, 50, 118, 100, 10), NewItem(12, 9, 11.76m, 10.50m, 5) };
            string salesBill = SalesBill(customer, new object[] { items[0], 4m, 10m }, new object[] { items[1], 3m, 0m });
            string next = Convert.ToString(Db.Scalar("SELECT SalesReturn_NextNumber(@p0)", MyGlobals.G_FY));
            Ui.Messages.Clear();
            SalesReturn f = NewReturn(customer);
            Assert.Equal(next, Ui.Get<TextBox>(f, "txtBillno").Text);
            Line(f, 0, items[0], salesBill, 2);
            Line(f, 1, items[1], salesBill, 1);
            Assert.Equal("Credit", Ui.Get<ComboBox>(f, "ddlPymtType").SelectedItem);
            Assert.Equal(new[] { 210.50m, 20m, 16.83m, 16.83m, 224m }, new[] { Text(f, "txtSaleAmt"), Text(f, "txtDiscAmt"), Text(f, "txtCGSTAMT"), Text(f, "txtSGSTAMT"), Text(f, "txtBillAmt") });
            Save(f);

            Assert.Equal(new[] { "Print Bill ? " }, Ui.Messages);
            Assert.Equal(next, ReturnOf(items[0]));
            DataRow m = Db.Table("SELECT * FROM SalesReturn WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, next).Rows[0];
            Assert.Equal(new object[] { customer, "C", 210.50m, 20m, 224.16m, 224m, 2m, DateTime.Today }, new object[] { m["Accountcode"], m["PymtType"], m["SaleAmt"], m["DiscAmt"], m["BillAmt"], m["RndAmt"], m["Itcount"], m["Transdate"] });
            DataTable h = Db.Table("SELECT ITEMCODE, BILLNO2, QTY, AMOUNT FROM History WHERE FY = @p0 AND BILLNO = @p1 AND TTYPE = 'R' ORDER BY ordinalno", MyGlobals.G_FY, next);
            Assert.Equal(new[] { items[0] + " " + salesBill + " 2 212.40", items[1] + " " + salesBill + " 1 11.76" },
                h.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + Convert.ToDecimal(r[2]).ToString("0.##") + " " + r[3]));
            Assert.Equal(new[] { 2m, 8m, 1m, 3m }, new[] { Stock(items[0], "SRQty"), Stock(items[0], "BQty"), Stock(items[1], "SRQty"), Stock(items[1], "BQty") });
            Assert.Equal(new[] { "CGST D 16.83", "DISC C 20.00", customer + " C 224.00", "ROUNDOFF C 0.16", "SALE D 210.50", "SGST D 16.83" }, Ledger(next));
        }

        [Fact]
        public void ChangedReturnIsReversedAndRewritten()
        {
            string customer = NewCustomer(null), salesBill;
            string[] items = BillAndReturn(customer, out salesBill);
            string billno = ReturnOf(items[0]);

            SalesReturn f = Open(billno);
            Assert.Equal(new object[] { items[0], salesBill }, new[] { Ui.Get<DataGridView>(f, "dataGridView1")["ITEMCODE", 0].Value, Ui.Get<DataGridView>(f, "dataGridView1")["Billno2", 0].Value });
            Quantity(f, 0, 1);
            Save(f);

            Assert.Equal(new[] { 1m, 7m, 1m, 3m }, new[] { Stock(items[0], "SRQty"), Stock(items[0], "BQty"), Stock(items[1], "SRQty"), Stock(items[1], "BQty") });
            Assert.Equal(new[] { "1", "1" }, Db.Table("SELECT QTY FROM History WHERE FY = @p0 AND BILLNO = @p1 AND TTYPE = 'R' ORDER BY ordinalno", MyGlobals.G_FY, billno).Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r[0]).ToString("0.##")));
            Assert.Equal(new[] { "CGST D 8.73", "DISC C 10.00", customer + " C 118.00", "ROUNDOFF D 0.04", "SALE D 110.50", "SGST D 8.73" }, Ledger(billno));
            Assert.Equal(118m, Convert.ToDecimal(Db.Scalar("SELECT RndAmt FROM SalesReturn WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno)));
        }

        [Fact]
        public void DeletedReturnTakesItsStockBackAndReversesItsLedgerAndTotals()
        {
            string customer = NewCustomer(null), salesBill;
            string[] items = BillAndReturn(customer, out salesBill);
            string billno = ReturnOf(items[0]);

            SalesReturn f = Open(billno);
            Ui.Call(f, "btnDelete_Click", f, EventArgs.Empty);

            Assert.Contains("Delete invoice ?", Ui.Messages);
            Assert.Equal(new[] { 0m, 6m, 0m, 2m }, new[] { Stock(items[0], "SRQty"), Stock(items[0], "BQty"), Stock(items[1], "SRQty"), Stock(items[1], "BQty") });
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT count(*) FROM History WHERE FY = @p0 AND BILLNO = @p1", MyGlobals.G_FY, billno)));
            Assert.Empty(Ledger(billno));
            Assert.Equal(new object[] { 0m, 0m, 0m }, Db.Table("SELECT SaleAmt, BillAmt, RndAmt FROM SalesReturn WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno).Rows[0].ItemArray);
        }

        [Fact]
        public void ReturnAboveWhatIsStillOpenLinesOfTwoBillsAndAClerksLockedReturnAreRefused()
        {
            string customer = NewCustomer(null), salesBill;
            string[] items = BillAndReturn(customer, out salesBill);
            string billno = ReturnOf(items[0]);
            DataGridView g;

            // 4 billed, 2 returned: 3 more is refused and the row cleared, 2 is taken
            SalesReturn f = NewReturn(customer);
            Line(f, 0, items[0], salesBill, 3);
            Assert.Contains(Ui.Messages, m => m.StartsWith("Party cannot return more than purchased Qty 4"));
            g = Ui.Get<DataGridView>(f, "dataGridView1");
            Assert.Equal("", g["Billno2", 0].FormattedValue.ToString());
            Line(f, 0, items[0], salesBill, 2);
            Assert.Single(Ui.Messages, m => m.StartsWith("Party cannot return"));
            Assert.Equal(salesBill, g["Billno2", 0].Value);

            // a line of another bill of the customer's is refused on the second row
            string other = SalesBill(customer, new object[] { items[1], 1m, 0m });
            Line(f, 1, items[1], other, 1);
            Assert.Contains("Allowed only for sales billno " + salesBill, Ui.Messages);
            Assert.Equal("", g["Billno2", 1].FormattedValue.ToString());

            // a clerk opening a return dated before the last return date (LTD_SALESRTN) can't change it
            Db.Exec("UPDATE DrarobexConfig SET cfgvarvalue = @p0 WHERE cfgvarname = 'LTD_SALESRTN'", DateTime.Today.AddDays(1).ToString("dd-MMM-yyyy"));
            string clerk = Db.Unique("CLK");
            Db.Exec("INSERT INTO UserMaster(USERID, UserName, PASSWORD, ACTIVEYN, Shopno) VALUES (@p0, 'CLERK', 'clerk', 'Y', @p1)", clerk, MyGlobals.G_SHOPNO);
            try
            {
                Assert.True(Program.LogIn(clerk, "clerk"));
                MyGlobals.G_READONLY = false;
                f = Open(billno);
                Assert.Equal(new[] { false, false }, new[] { Ui.Get<Button>(f, "btnSave").Enabled, Ui.Get<Button>(f, "btnDelete").Enabled });
                Assert.EndsWith("SalesReturn locked for editing", f.Text);
            }
            finally { Assert.True(Program.LogIn("ADMIN", "admin")); }
        }
        [Fact]
        public void PrintSendsTheDosNoteToThePrinterOrShowsTheQrNoteOrThePlainNote()
        {
            string customer = NewCustomer(null), salesBill;
            string[] items = BillAndReturn(customer, out salesBill);
            string billno = ReturnOf(items[0]);

            Assert.Null(Print(billno, "rbtnDosPrint"));
            string path = Path.Combine(Path.GetTempPath(), "printer", MyGlobals.G_DEFAULTPRN.Length == 0 ? "default" : MyGlobals.G_DEFAULTPRN, "SalesReturn_ADMIN.TXT");
            string[] note = File.ReadAllLines(path);
            File.Delete(path);
            Assert.Contains(note, l => l.EndsWith("| Return " + billno + " Dated " + DateTime.Today.ToString("dd.MM.yyyy")));
            Assert.Equal(new[] { salesBill + " 2.000 180.00 212.40", salesBill + " 1.000 10.50 11.76" },
                note.Where(l => l.StartsWith("1 |") || l.StartsWith("2 |")).Select(l => l.Split('|')).Select(c => c[4] + " " + c[6].Trim() + " " + c[8].Trim() + " " + c[11].Trim()));
            Assert.Contains(note, l => l.EndsWith("GRAND TOTAL(-0.16):   224.00"));
            Assert.Contains("12.00      10.50   6.00       0.63   6.00       0.63   0.00       0.00   0.00       0.00     1", note);
            Assert.Contains("18.00     180.00   9.00      16.20   9.00      16.20   0.00       0.00   0.00       0.00     1", note);

            LocalReport plain = Print(billno, "rbtnLASERPrint");
            Assert.Equal("RenlaVel.Reports.Report_SalesRtnInvoice.rdlc", plain.ReportEmbeddedResource);
            Assert.Equal(" Two Hundred Twenty Four Only", plain.ParameterValues["amtinwords"]);
            Assert.Equal(new[] { items[0] + " 2.000 212.40", items[1] + " 1.000 11.76" }, plain.RenderedTables[0].Rows.Cast<DataRow>().Select(r => r["ITEMCODE"] + " " + r["QTY"] + " " + r["AMOUNT"]));
            Assert.Equal(new[] { "12.00 10.50", "18.00 180.00" }, plain.RenderedTables[1].Rows.Cast<DataRow>().Select(r => r["gst"] + " " + r["taxableamt"]));

            string gstin = "27ABCDE1234F1Z5";
            items = BillAndReturn(NewCustomer(gstin), out salesBill);
            billno = ReturnOf(items[0]);
            LocalReport qr = Print(billno, "rbtnLASERPrint");
            Assert.Equal("RenlaVel.Reports.Report_SalesRtnInvoiceQR.rdlc", qr.ReportEmbeddedResource);
            Assert.Equal(new[] { billno, gstin, "Rs. Two Hundred Twenty Four Only", "224" },
                new[] { qr.ParameterValues["billno"], qr.ParameterValues["gstin"], qr.ParameterValues["amtinwords"], qr.ParameterValues["rndamt"] });
            DataRow header = qr.RenderedTables[0].Rows[0];
            string text = "SellerGstin:" + MyGlobals.G_GSTIN + ";BuyerGstin:" + gstin + ";DocNo:" + billno + ";DocDt:" + DateTime.Today.ToString("dd'/'MM'/'yyyy") + ";TotInvVal:224;ItemCnt:2";
            Assert.Equal(text, header["QRCode"]);
            Assert.Equal(Utility.CreateQRImage(text), (byte[])header["QRImg"]);
            Assert.Equal(new[] { 21, 2 }, new[] { qr.RenderedTables[1].Rows.Count, qr.RenderedTables[2].Rows.Count });
        }
    }
}
