/*
 * Checks the SalesReturn form against the database: a return of part of a credit sales bill, its
 * change and deletion, the limits on what may be returned, and its print kinds. Each test makes
 * fresh items and a fresh customer and posts a sales bill through the Sales form. It then enters
 * return lines through the StockSalesReturn picker, which ties each line to that bill. Results are
 * read straight from History, Stockmaster, SalesReturn and the SALESRTN ledger rows, so each
 * figure on screen is matched with what was posted.
 */
using System;
using System.Data;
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
        /// <summary>Item A (GST 18 %: purchase rate 50, sale rate 118, basic rate 100, 10 in stock) and item B (GST 12 %: 9, 11.76, 10.50, 5 in stock).</summary>
        private static string[] Items()
        {
            // The sale rates are the basic rates with tax added: 100 x 1.18 = 118 and 10.50 x 1.12
            // = 11.76.
            return new[] { SalesTests.NewItem(MyGlobals.G_SHOPNO, 18, new[] { 50m, 118m, 100m, 10m }), SalesTests.NewItem(MyGlobals.G_SHOPNO, 12, new[] { 9m, 11.76m, 10.50m, 5m }) };
        }

        private static string NewCustomer(string gstin)
        {
            // A customer in the firm's state, so the tax splits into CGST and SGST, as the ledger
            // checks expect.
            return SalesTests.NewCustomer(MyGlobals.G_STATECODE, gstin, 100000, "RC");
        }

        /// <summary>A credit sales bill through Transactions > Sales: lines of {item, purchase rate, qty, disc %}; gives its number.</summary>
        private static string SalesBill(string customer, params object[][] lines)
        {
            Sales f = SalesTests.Open();
            SalesTests.Account(f, customer);
            for (int row = 0; row < lines.Length; row++)
            {
                SalesTests.Line(f, row, (string)lines[row][0], (decimal)lines[row][1], (decimal)lines[row][2]);
                // The discount percent is typed into the grid as text once the line is entered.
                Ui.Type(Ui.Get<DataGridView>(f, "dataGridView1"), row, "DISCperc", lines[row][3].ToString());
            }
            // The saved bill is found back through the first line's item.
            string billno = SalesTests.Save(f, (string)lines[0][0]);
            f.Dispose();
            return billno;
        }

        /// <summary>Types the item on a row, takes the line of that sales bill from the picker, then types the quantity.</summary>
        private static void Line(SalesReturn f, int row, string item, string salesBill, decimal qty)
        {
            Ui.Pump(); // the form's pending messages are processed before the next line is typed (its SendKeys keys land only in Ui.Loop)
            Ui.OnDialog = d =>
            {
                // Returning false leaves any other dialog alone, so only the picker is answered
                // here.
                if (!(d is StockSalesReturn)) return false;
                DataGridView p = Ui.Get<DataGridView>(d, "dataGridView1");
                // First throws when the picker lists no line of that bill, so the test fails here.
                p.CurrentCell = p.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["BILLNO"].Value) == salesBill).Cells[0];
                // picked after this returns: the form's Closing handler may show a message box, answered by the next tick
                d.BeginInvoke((Action)(() => ((HelpForm)d).Pick("ENTER")));
                return true;
            };
            Ui.Enter(f, row, "ITEMCODE", item);
            Ui.Enter(f, row, "QTY", qty);
        }

        /// <summary>Saves, declining the print.</summary>
        private static void Save(SalesReturn f)
        {
            // Only the print question gets No; every other prompt gets Yes.
            Ui.Answer = text => text.StartsWith("Print Bill") ? DialogResult.No : DialogResult.Yes;
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
        }

        private static string ReturnOf(string item)
        {
            // Each test makes new items, so the highest return number for the item is the return
            // the test just saved.
            return Convert.ToString(Db.Scalar("SELECT max(BILLNO) FROM History WHERE ITEMCODE = @p0 AND TTYPE = 'R'", item));
        }

        private static decimal Stock(string item, string column)
        {
            // The column name is part of the SQL text, not a parameter; coalesce turns a null
            // quantity into 0.
            return Convert.ToDecimal(Db.Scalar("SELECT coalesce(" + column + ", 0) FROM Stockmaster WHERE FY = @p0 AND Itemcode = @p1", MyGlobals.G_FY, item));
        }

        /// <summary>
        /// A bill of 4 of item A (100 + 18 % GST, 10 % off) and 3 of item B (10.50 + 12 % GST), then a return of 2 A and 1 B:
        /// 210.50 sale, 20 off, 16.83 CGST and SGST, 224.16 rounded to 224.
        /// </summary>
        private static string[] BillAndReturn(string customer, out string salesBill)
        {
            string[] items = Items();
            salesBill = SalesBill(customer, new object[] { items[0], 50m, 4m, 10m }, new object[] { items[1], 9m, 3m, 0m });
            SalesReturn f = Ui.Open<SalesReturn>(account: customer);
            // A: 2 x 100 = 200 less 10 % = 180, with 16.20 of each tax; B: 10.50 with 0.63 of
            // each. That gives 190.50 + 2 x 16.83 = 224.16.
            Line(f, 0, items[0], salesBill, 2);
            Line(f, 1, items[1], salesBill, 1);
            Save(f);
            return items;
        }

        /// <summary>Opens the return, ticks the print kind and presses Print Bill; gives the report form shown (read, then closed).</summary>
        private static LocalReport Print(string billno, string kind)
        {
            SalesReturn f = Ui.Open<SalesReturn>(billno);
            Ui.Call(f, "txtAccountCode_Leave", f, EventArgs.Empty); // passing the account shows its GSTIN
            Ui.Get<RadioButton>(f, kind).Checked = true;
            LocalReport shown = null;
            Ui.OnDialog = Ui.Report(r => shown = r);
            // Cleared so that the check below sees only this print's messages.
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
            string[] items = Items();
            string salesBill = SalesBill(customer, new object[] { items[0], 50m, 4m, 10m }, new object[] { items[1], 9m, 3m, 0m });
            // Read before the form opens, because the form shows the next number as soon as it
            // opens.
            string next = Convert.ToString(Db.Scalar("SELECT SalesReturn_NextNumber(@p0)", MyGlobals.G_FY));
            Ui.Messages.Clear();
            SalesReturn f = Ui.Open<SalesReturn>(account: customer);
            Assert.Equal(next, Ui.Get<TextBox>(f, "txtBillno").Text);
            Line(f, 0, items[0], salesBill, 2);
            Line(f, 1, items[1], salesBill, 1);
            Assert.Equal("Credit", Ui.Get<ComboBox>(f, "ddlPymtType").SelectedItem);
            Assert.Equal(new[] { 210.50m, 20m, 16.83m, 16.83m, 224m }, new[] { SalesTests.Text(f, "txtSaleAmt"), SalesTests.Text(f, "txtDiscAmt"), SalesTests.Text(f, "txtCGSTAMT"), SalesTests.Text(f, "txtSGSTAMT"), SalesTests.Text(f, "txtBillAmt") });
            Save(f);

            Assert.Equal(new[] { "Print Bill ? " }, Ui.Messages);
            Assert.Equal(next, ReturnOf(items[0]));
            DataRow m = Db.Table("SELECT * FROM SalesReturn WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, next).Rows[0];
            // The payment type is stored as "C", the unrounded 224.16 sits beside the rounded 224,
            // and Itcount counts the two lines.
            Assert.Equal(new object[] { customer, "C", 210.50m, 20m, 224.16m, 224m, 2m, DateTime.Today }, new object[] { m["Accountcode"], m["PymtType"], m["SaleAmt"], m["DiscAmt"], m["BillAmt"], m["RndAmt"], m["Itcount"], m["Transdate"] });
            DataTable h = Db.Table("SELECT ITEMCODE, BILLNO2, QTY, AMOUNT FROM History WHERE FY = @p0 AND BILLNO = @p1 AND TTYPE = 'R' ORDER BY ordinalno", MyGlobals.G_FY, next);
            // BILLNO2 links each return line to its sales bill; the amounts include tax: 180 + 2 x
            // 16.20 = 212.40 and 10.50 + 1.26 = 11.76.
            Assert.Equal(new[] { items[0] + " " + salesBill + " 2 212.40", items[1] + " " + salesBill + " 1 11.76" },
                h.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + Convert.ToDecimal(r[2]).ToString("0.##") + " " + r[3]));
            // BQty after the return: A is 10 - 4 + 2 = 8 and B is 5 - 3 + 1 = 3; SRQty holds the
            // quantities returned.
            Assert.Equal(new[] { 2m, 8m, 1m, 3m }, new[] { Stock(items[0], "SRQty"), Stock(items[0], "BQty"), Stock(items[1], "SRQty"), Stock(items[1], "BQty") });
            // The sale's sides are reversed: sale and both taxes debited, discount and customer
            // credited, and 0.16 of round-off credited as 224.16 is cut to 224.
            Assert.Equal(new[] { "CGST D 16.83", "DISC C 20.00", customer + " C 224.00", "ROUNDOFF C 0.16", "SALE D 210.50", "SGST D 16.83" }, Db.Ledger("SALESRTN", next));
        }

        [Fact]
        public void ChangedReturnIsReversedAndRewritten()
        {
            string customer = SalesTests.NewCustomer(null, null, 100000, "RC"), salesBill; // without a state: in the firm's
            string[] items = BillAndReturn(customer, out salesBill);
            string billno = ReturnOf(items[0]);

            SalesReturn f = Ui.Open<SalesReturn>(billno);
            Assert.Equal(new object[] { items[0], salesBill }, new[] { Ui.Get<DataGridView>(f, "dataGridView1")["ITEMCODE", 0].Value, Ui.Get<DataGridView>(f, "dataGridView1")["Billno2", 0].Value });
            // With one A: 100 less 10 = 90 and 8.10 of tax, plus B's 0.63 = 8.73; 100.50 + 17.46 =
            // 117.96, rounded up to 118 with a 0.04 debit round-off.
            Ui.Enter(f, 0, "QTY", 1m);
            Save(f);

            // Stock moves only by the change (A's SRQty 2 to 1, BQty 8 to 7, B unchanged), so the
            // old posting was reversed before the new one was written.
            Assert.Equal(new[] { 1m, 7m, 1m, 3m }, new[] { Stock(items[0], "SRQty"), Stock(items[0], "BQty"), Stock(items[1], "SRQty"), Stock(items[1], "BQty") });
            // Still two History rows, not four: the old lines were replaced.
            Assert.Equal(new[] { "1", "1" }, Db.Table("SELECT QTY FROM History WHERE FY = @p0 AND BILLNO = @p1 AND TTYPE = 'R' ORDER BY ordinalno", MyGlobals.G_FY, billno).Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r[0]).ToString("0.##")));
            Assert.Equal(new[] { "CGST D 8.73", "DISC C 10.00", customer + " C 118.00", "ROUNDOFF D 0.04", "SALE D 110.50", "SGST D 8.73" }, Db.Ledger("SALESRTN", billno));
            Assert.Equal(118m, Convert.ToDecimal(Db.Scalar("SELECT RndAmt FROM SalesReturn WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, billno)));
        }

        [Fact]
        public void DeletedReturnTakesItsStockBackAndReversesItsLedgerAndTotals()
        {
            string customer = NewCustomer(null), salesBill;
            string[] items = BillAndReturn(customer, out salesBill);
            string billno = ReturnOf(items[0]);

            SalesReturn f = Ui.Open<SalesReturn>(billno);
            Ui.Call(f, "btnDelete_Click", f, EventArgs.Empty);

            Assert.Contains("Delete invoice ?", Ui.Messages);
            // Stock returns to what the sale alone left: A is 10 - 4 = 6 and B is 5 - 3 = 2.
            Assert.Equal(new[] { 0m, 6m, 0m, 2m }, new[] { Stock(items[0], "SRQty"), Stock(items[0], "BQty"), Stock(items[1], "SRQty"), Stock(items[1], "BQty") });
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT count(*) FROM History WHERE FY = @p0 AND BILLNO = @p1", MyGlobals.G_FY, billno)));
            Assert.Empty(Db.Ledger("SALESRTN", billno));
            // The SalesReturn row itself stays, with its amounts zeroed.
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
            SalesReturn f = Ui.Open<SalesReturn>(account: customer);
            // Of 4 billed, 2 were already returned and 2 remain, so 3 is refused; the message
            // quotes the 4 bought.
            Line(f, 0, items[0], salesBill, 3);
            Assert.Contains(Ui.Messages, m => m.StartsWith("Party cannot return more than purchased Qty 4"));
            g = Ui.Get<DataGridView>(f, "dataGridView1");
            // The refused line loses its link to the sales bill.
            Assert.Equal("", g["Billno2", 0].FormattedValue.ToString());
            Line(f, 0, items[0], salesBill, 2);
            // Single shows that the second try, of 2, raised no new refusal.
            Assert.Single(Ui.Messages, m => m.StartsWith("Party cannot return"));
            Assert.Equal(salesBill, g["Billno2", 0].Value);

            // a line of another bill of the customer's is refused on the second row
            string other = SalesBill(customer, new object[] { items[1], 9m, 1m, 0m });
            // The return is bound to the first row's bill, so a line from the customer's other
            // bill is refused.
            Line(f, 1, items[1], other, 1);
            Assert.Contains("Allowed only for sales billno " + salesBill, Ui.Messages);
            Assert.Equal("", g["Billno2", 1].FormattedValue.ToString());

            // a clerk opening a return dated before the last return date (LTD_SALESRTN) can't change it
            Db.Exec("UPDATE DrarobexConfig SET cfgvarvalue = @p0 WHERE cfgvarname = 'LTD_SALESRTN'", DateTime.Today.AddDays(1).ToString("dd-MMM-yyyy"));
            string clerk = Db.Unique("CLK");
            Db.Exec("INSERT INTO UserMaster(USERID, UserName, PASSWORD, ACTIVEYN, Shopno) VALUES (@p0, 'CLERK', 'clerk', 'Y', @p1)", clerk, MyGlobals.G_SHOPNO);
            // The finally logs ADMIN back in; that ID also names the DOS note file
            // SalesReturn_ADMIN.TXT in the print test.
            try
            {
                Assert.True(Program.LogIn(clerk, "clerk"));
                // With read-only off, the lock can come only from the date rule.
                MyGlobals.G_READONLY = false;
                f = Ui.Open<SalesReturn>(billno);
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

            // The DOS print opens no report form, so the callback never runs and the result stays
            // null.
            Assert.Null(Print(billno, "rbtnDosPrint"));
            string[] note = SalesPrintTests.Printed("SalesReturn_ADMIN.TXT");
            Assert.Contains(note, l => l.EndsWith("| Return " + billno + " Dated " + DateTime.Today.ToString("dd.MM.yyyy")));
            // Columns 4, 6, 8 and 11 are the sales bill, quantity, taxable value and amount.
            Assert.Equal(new[] { salesBill + " 2.000 180.00 212.40", salesBill + " 1.000 10.50 11.76" },
                note.Where(l => l.StartsWith("1 |") || l.StartsWith("2 |")).Select(l => l.Split('|')).Select(c => c[4] + " " + c[6].Trim() + " " + c[8].Trim() + " " + c[11].Trim()));
            // 224.16 is rounded to 224.00 with a -0.16 round-off.
            Assert.Contains(note, l => l.EndsWith("GRAND TOTAL(-0.16):   224.00"));
            Assert.Contains("12.00      10.50   6.00       0.63   6.00       0.63   0.00       0.00   0.00       0.00     1", note);
            Assert.Contains("18.00     180.00   9.00      16.20   9.00      16.20   0.00       0.00   0.00       0.00     1", note);

            // A customer without a GSTIN gets the plain note from the laser kind.
            LocalReport plain = Print(billno, "rbtnLASERPrint");
            Assert.Equal("RenlaVel.Reports.Report_SalesRtnInvoice.rdlc", plain.ReportEmbeddedResource);
            Assert.Equal(" Two Hundred Twenty Four Only", plain.ParameterValues["amtinwords"]);
            Assert.Equal(new[] { items[0] + " 2.000 212.40", items[1] + " 1.000 11.76" }, plain.RenderedTables[0].Rows.Cast<DataRow>().Select(r => r["ITEMCODE"] + " " + r["QTY"] + " " + r["AMOUNT"]));
            Assert.Equal(new[] { "12.00 10.50", "18.00 180.00" }, plain.RenderedTables[1].Rows.Cast<DataRow>().Select(r => r["gst"] + " " + r["taxableamt"]));

            string gstin = "27ABCDE1234F1Z5";
            // The same bill and return for a customer with a GSTIN turn the laser kind into the QR
            // note.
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
            // The QR note has a third table: the second holds 18 rows and the third holds two.
            Assert.Equal(new[] { 18, 2 }, new[] { qr.RenderedTables[1].Rows.Count, qr.RenderedTables[2].Rows.Count });
        }
    }
}
