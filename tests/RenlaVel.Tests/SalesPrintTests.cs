/*
 * Drives the Sales form through a save with printing and checks each print kind's output: the DOS
 * text file, the laser invoice shown in a report form, the QR invoice for a customer with a GSTIN,
 * and direct printing with no preview. SaveAndPrint enters the same two-line bill each time, sets
 * Ui.OnDialog to catch the report form before the save click, and returns the bill number. Printed
 * reads and deletes a file sent to the printer, and SalesReturnTests uses it too. Without a
 * discount the bill is 2 x 118 = 236.00 plus 3 x 11.76 = 35.28, 271.28 rounded to 271.
 */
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
    public class SalesPrintTests : FormTest
    {
        /// <summary>
        /// Enters SalesTests' two-line bill (2 x 100 basic at 18 %, 3 x 10.50 at 12 %) for the account, ticks the print kind and
        /// saves, answering "Print Bill ?" Yes; a report form the print opens is read before it is closed. Gives the bill number.
        /// </summary>
        private static string SaveAndPrint(string account, string print, Action<Sales> more = null, Action<LocalReport> report = null)
        {
            string[] items = SalesTests.TwoItems(MyGlobals.G_SHOPNO);
            Sales f = SalesTests.Open();
            SalesTests.Account(f, account);
            // The fourth argument is the purchase rate and the fifth the quantity, the order
            // SalesReturnTests' SalesBill passes them in.
            SalesTests.Line(f, 0, items[0], 60, 2);
            SalesTests.Line(f, 1, items[1], 9, 3);
            if (more != null) more(f);
            Ui.Get<RadioButton>(f, print).Checked = true;
            // Set before the click, because the report form opens inside btnSave_Click.
            Ui.OnDialog = Ui.Report(report);
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
            Assert.Contains("Print Bill ? ", Ui.Messages);
            // The number is read back through the first item's bill rather than from the form.
            return SalesTests.BillOf(items[0]);
        }

        /// <summary>The lines of a file sent to the default printer; the file is deleted.</summary>
        internal static string[] Printed(string file)
        {
            string path = Ui.PrinterFile(file);
            string[] lines = File.ReadAllLines(path);
            // Deleting the file keeps a later print of the same name from being read as this one.
            File.Delete(path);
            return lines;
        }

        [Fact]
        public void DosPrintSendsTheBillsLinesTotalsAndBreakupToThePrinter()
        {
            // a 10 % cash discount (each line's own: 20.00 and 3.15) and a remark long enough for four of the lines beside the totals
            string remark = string.Concat(Enumerable.Range(1, 50).Select(i => i.ToString("000") + " "));
            // The remark is fifty entries "001 " to "050 " of four characters each, 200 characters
            // in all.
            string billno = SaveAndPrint("CASH", "rbtnDosPrint", f =>
            {
                Ui.Get<TextBox>(f, "txtCD1Perc").Text = "10";
                Ui.Get<TextBox>(f, "txtRemarks").Text = remark;
            });

            // The file name carries the user ID in upper case, so it follows the logged-in user.
            string[] bill = Printed("Bill_" + MyGlobals.G_USERID.ToUpper() + ".TXT");
            Assert.Contains(bill, l => l.Contains("| Bill no " + billno + " Dated " + DateTime.Today.ToString("dd.MM.yyyy")));
            string[] lines = bill.Where(l => l.StartsWith("1  |") || l.StartsWith("2  |")).ToArray();
            // Columns 7 and 10 are the taxable value and amount: 200 less 20.00 = 180.00, plus 18
            // % = 212.40; 31.50 less 3.15 = 28.35, plus 12 % = 31.752, printed 31.75.
            Assert.Equal(new[] { "  180.00|   212.40", "   28.35|    31.75" }, lines.Select(l => l.Split('|')[7] + "|" + l.Split('|')[10]));
            Assert.Contains(bill, l => l.EndsWith("TAXABLE    AMT    :   208.35"));
            // 208.35 plus 2 x 16.20 and 2 x 1.70 of tax gives 244.15, rounded to 244.00 with a
            // -0.15 round-off.
            Assert.Contains(bill, l => l.EndsWith("GRAND TOTAL(-0.15):   244.00"));
            // Each breakup row gives the rate, the taxable value, then a rate and amount for four
            // tax columns (two at half the rate, two at zero) and a final 1; Contains does not
            // check the rows' order.
            Assert.Contains("12.00      28.35   6.00       1.70   6.00       1.70   0.00       0.00   0.00       0.00     1", bill);
            Assert.Contains("18.00     180.00   9.00      16.20   9.00      16.20   0.00       0.00   0.00       0.00     1", bill);
            int sub = Array.FindIndex(bill, l => l.Contains("SUB TOTAL  AMT    :"));
            // Five lines of 66 characters (330) hold the 200-character remark: 66 + 66 + 66 + 2
            // fills four lines, and the fifth line's first 66 characters are blank.
            Assert.Equal(remark.Trim(), string.Concat(bill.Skip(sub).Take(5).Select(l => l.Substring(0, 66))).Trim());
            // The first line starting "001" is the one beside the totals. The remark is then
            // printed again as 104 characters ("001 " to "026 ") and the remaining 96, which start
            // "027 ".
            Assert.Equal(new[] { remark.Substring(0, 104), remark.Substring(104) }, bill.Where(l => l.StartsWith("001") || l.StartsWith("027")).Skip(1));
        }

        [Fact]
        public void LaserInvoiceOfACashBillShowsItsLinesBreakupAndAmountInWords()
        {
            LocalReport shown = null;
            string billno = SaveAndPrint("CASH", "rbtnDisplaynPrint", null, r => shown = r);

            // A cash bill gets Report_SalesInvoice2; the QR test shows that a customer with a
            // GSTIN gets the QR report.
            Assert.Equal("RenlaVel.Reports.Report_SalesInvoice2.rdlc", shown.ReportEmbeddedResource);
            // Here the amount in words starts with a space and has no "Rs." prefix, unlike the QR
            // report's.
            Assert.Equal(" Two Hundred Seventy One Only", shown.ParameterValues["amtinwords"]);
            Assert.Equal(MyGlobals.G_FIRMNAME, shown.ParameterValues["firmname"]);
            DataTable lines = shown.RenderedTables[0], breakup = shown.RenderedTables[1];
            Assert.Equal(new[] { billno, billno }, lines.Rows.Cast<DataRow>().Select(r => r["Billno"].ToString()));
            Assert.Equal(new[] { "2.000 236.00", "3.000 35.28" }, lines.Rows.Cast<DataRow>().Select(r => r["QTY"] + " " + r["AMOUNT"]));
            // Each half-rate tax is taken on the undiscounted value: 6 % of 31.50 = 1.89 and 9 %
            // of 200.00 = 18.00.
            Assert.Equal(new[] { "12.00 31.50 1.89 1.89", "18.00 200.00 18.00 18.00" },
                breakup.Rows.Cast<DataRow>().Select(r => r["gst"] + " " + r["taxableamt"] + " " + r["cgstamt"] + " " + r["sgstamt"]));
        }

        [Fact]
        public void QrInvoiceOfABillToACustomerWithAGstinCarriesTheQrImageOfTheBillsQrText()
        {
            string gstin = "27ABCDE1234F1Z5";
            string customer = SalesTests.NewCustomer(MyGlobals.G_STATECODE, gstin, 0);
            LocalReport shown = null;
            string billno = SaveAndPrint(customer, "rbtnDisplaynPrint", null, r => shown = r);

            // The customer is in the firm's own state code.
            Assert.Equal("RenlaVel.Reports.Report_SalesInvoiceQR.rdlc", shown.ReportEmbeddedResource);
            Assert.Equal(new[] { billno, gstin, "Rs. Two Hundred Seventy One Only", "271" },
                new[] { shown.ParameterValues["billno"], shown.ParameterValues["gstin"], shown.ParameterValues["amtinwords"], shown.ParameterValues["rndamt"] });
            DataTable lines = shown.RenderedTables[0];
            // The first table has 18 rows for a two-line bill; only its first row's QR columns are
            // checked.
            Assert.Equal(18, lines.Rows.Count);
            // The quoted slashes keep the separator literal whatever the culture's date separator
            // is; TotInvVal is the rounded amount and ItemCnt the two bill lines.
            string qr = "SellerGstin:" + MyGlobals.G_GSTIN + ";BuyerGstin:" + gstin + ";DocNo:" + billno + ";DocDt:" + DateTime.Today.ToString("dd'/'MM'/'yyyy") + ";TotInvVal:271;ItemCnt:2";
            Assert.Equal(qr, lines.Rows[0]["QRCode"]);
            // The byte-for-byte comparison relies on CreateQRImage giving the same bytes for the
            // same text.
            Assert.Equal(Utility.CreateQRImage(qr), (byte[])lines.Rows[0]["QRImg"]);
            Assert.Equal(2, shown.RenderedTables[1].Rows.Count);
        }

        [Fact]
        public void DirectPrintSendsTheLaserInvoiceToThePrinterWithoutPreview()
        {
            // The callback fails the test if any report form is shown.
            string billno = SaveAndPrint("CASH", "rbtnPrint", null, r => Assert.Fail("the invoice was shown"));

            string[] printed = Printed("SalesInvoice.prn");
            // The .prn file lists parameters as "name = value", then from "[DataSet1]" on each
            // dataset's rows, with the bill number as the first tab-separated field.
            Assert.Contains("amtinwords =  Two Hundred Seventy One Only", printed);
            Assert.Equal(new[] { "[DataSet1]", billno, billno, "[DataSet2]", billno, billno }, printed.SkipWhile(l => l != "[DataSet1]").Select(l => l.Split('\t')[0]));
        }
    }
}
