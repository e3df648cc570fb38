using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json.Linq;
using RenlaVel.Efiling;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    /// <summary>
    /// E-Filling: GST sales / sales-return reports and GSTR-1, over bills and returns the test enters itself (SalesMaster or
    /// SalesReturn with History lines TTYPE 'S' / 'R') on a day 150 days from today, so other tests' bills stay out of it.
    /// </summary>
    public class EfilingTests : FormTest
    {
        private readonly DateTime day;
        private readonly string firmState, firmGstin;
        /// <summary>
        /// A GSTIN is 15 characters, so the unique part after the two-digit prefix is padded with
        /// 'Z' to that length.
        /// </summary>
        private readonly string item = Db.Unique("IT"), hsn = Db.Unique("HS"), gstin = ("27" + Db.Unique("GSTIN")).PadRight(15, 'Z');
        private readonly List<string> bills = new List<string>();
        private string registered, cashParty, b2b, cash, large, note;

        public EfilingTests()
        {
            // Kept so Dispose can put them back after the JSON test overwrites them.
            firmState = MyGlobals.G_STATECODE;
            firmGstin = MyGlobals.G_GSTIN;
            // The day is 150 days back unless that falls before the financial year starts, and
            // then 150 days ahead.
            day = DateTime.Today.AddDays(DateTime.Today.AddDays(-150) >= Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM) ? -150 : 150);
        }

        /// <summary>An item of its own HSN code; a registered customer of the firm's state (2 x 100 at 18 %, returned 1 x 100), a
        /// cash bill of an unregistered one (100 at 18 %, 50 nil-rated), a large bill to another state (3000 x 100, IGST) and a
        /// cancelled bill (no lines).</summary>
        private void Enter()
        {
            Db.Exec("INSERT INTO CommodityMaster(hsncode, hsndesc) VALUES (@p0, 'TEST GOODS')", hsn);
            Db.Exec("INSERT INTO ItemMaster(ItemCode, ItemName, ItemGroup, hsncode, Uom, gst) VALUES (@p0, @p0, 'MISC', @p1, 'KG', 18)", item, hsn);
            Db.Exec("INSERT INTO Stockmaster(FY, Itemcode, shopno, PurchRate, Salerate) VALUES (@p0, @p1, 1, 50, 118)", MyGlobals.G_FY, item);
            // Only the registered party has a GSTIN; both parties are of the firm's state.
            registered = Party(MyGlobals.G_STATECODE, gstin);
            cashParty = Party(MyGlobals.G_STATECODE, null);
            b2b = Bill("S", registered, false, null, new[] { 2m, 100, 18 });
            cash = Bill("S", cashParty, false, null, new[] { 1m, 100, 18 }, new[] { 1m, 50, 0 });
            // 3000 x 100 = 300,000 taxable between states, so all 54,000 of tax is IGST.
            large = Bill("S", Party("KR", null), true, null, new[] { 3000m, 100, 18 });
            // A bill with no lines is what the document summary counts as cancelled.
            Bill("S", cashParty, false, null);
            // The return names b2b as its original bill through BILLNO2.
            note = Bill("R", registered, false, b2b, new[] { 1m, 100, 18 });
        }

        private static string Party(string state, string gstin)
        {
            string code = Db.Unique("EF");
            Db.Exec("INSERT INTO AccountMaster(AccountCode, AccountName, ActGroupCode, StateCode, gstin) VALUES (@p0, @p0, '100206', @p1, @p2)", code, state, gstin);
            return code;
        }

        /// <summary>A sales bill ("S") or a return ("R") of billno2, shop 1, lines {qty, basic rate, GST %} taxed within or between states.</summary>
        private string Bill(string ttype, string account, bool inter, string billno2, params decimal[][] lines)
        {
            string billno = Db.Unique(ttype == "S" ? "GB" : "GR");
            bills.Add(billno);
            // Totals include tax, e.g. 2 x 100 x 1.18 = 236.
            decimal total = lines.Sum(l => l[0] * l[1] * (1 + l[2] / 100));
            if (ttype == "S")
                Db.Exec("INSERT INTO SalesMaster(FY, Billno, Shopno, Bt, Transdate, PymtType, Credittype, Accountcode, Accountname, BillAmt, RndAmt) VALUES (@p0, @p1, 1, 'S', @p2, 0, 0, @p3, @p3, @p4, @p4)", MyGlobals.G_FY, billno, day, account, total);
            else
                Db.Exec("INSERT INTO SalesReturn(FY, Billno, Shopno, Transdate, PymtType, Accountcode, Accountname, BillAmt, RndAmt) VALUES (@p0, @p1, 1, @p2, 'P', @p3, @p3, @p4, @p4)", MyGlobals.G_FY, billno, day, account, total);
            foreach (decimal[] l in lines)
            {
                // Within a state the tax is halved into CGST and SGST (200 x 18 % = 36, so 18
                // each); between states it all goes to IGST.
                decimal tax = l[0] * l[1] * l[2] / 100, half = inter ? 0 : tax / 2;
                // AMOUNT is the line value with tax. PurchRate is always 50, and the sale and
                // basic rate both take the line's rate.
                Db.Exec("INSERT INTO History(FY, BILLNO, BILLNO2, TRANSDATE, TTYPE, ACCOUNTCODE, ITEMCODE, Shopno, PurchRate, SaleRate, BasicRate, QTY, gst, cgstamt, sgstamt, igstamt, AMOUNT) " +
                        "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 1, 50, @p7, @p7, @p8, @p9, @p10, @p10, @p11, @p12)",
                        MyGlobals.G_FY, billno, billno2, day, ttype, account, item, l[1], l[0], l[2], half, inter ? tax : 0, l[0] * l[1] + tax);
            }
            return billno;
        }

        public override void Dispose()
        {
            // A bill number is in only one of the two master tables, so deleting from both covers
            // sales and returns alike.
            foreach (string b in bills)
            {
                Db.Exec("DELETE FROM History WHERE FY = @p0 AND BILLNO = @p1 AND TTYPE IN ('S', 'R')", MyGlobals.G_FY, b);
                Db.Exec("DELETE FROM SalesMaster WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, b);
                Db.Exec("DELETE FROM SalesReturn WHERE FY = @p0 AND Billno = @p1", MyGlobals.G_FY, b);
            }
            MyGlobals.G_STATECODE = firmState;
            MyGlobals.G_GSTIN = firmGstin;
            base.Dispose();
        }

        private static T Open<T>(DateTime from, DateTime to) where T : Form, new()
        {
            T f = new T();
            f.Show();
            // Set after Show, so values the form sets while loading do not override them.
            Ui.Get<DateTimePicker>(f, "dtpFromDate").Value = from;
            Ui.Get<DateTimePicker>(f, "dtpToDate").Value = to;
            return f;
        }

        private static void Account(Form f, string code)
        {
            Ui.Get<TextBox>(f, "txtAccountID").Text = code;
            // Setting the text raises no Leave event, so the handler is called directly.
            Ui.Call(f, "txtAccountCode_Leave", f, EventArgs.Empty);
        }

        private static LocalReport Show(Form f, string handler)
        {
            Ui.Call(f, handler, f, EventArgs.Empty);
            return Ui.Get<ReportViewer>(f, "reportViewer1").LocalReport;
        }

        private static DataRow Row(DataTable t, string column, object value)
        {
            // Compared as text so the value matches whatever type the column holds; Single fails
            // on no match or several.
            return t.Rows.Cast<DataRow>().Single(r => r[column].ToString() == value.ToString());
        }

        /// <summary>The grid's rows as cell values by column name.</summary>
        private static List<Dictionary<string, string>> Grid(Form f, string grid)
        {
            DataGridView g = Ui.Get<DataGridView>(f, grid);
            // Convert.ToString turns empty cells into "", so missing values compare as empty
            // strings.
            return g.Rows.Cast<DataGridViewRow>().Select(r => g.Columns.Cast<DataGridViewColumn>().ToDictionary(c => c.Name, c => Convert.ToString(r.Cells[c.Index].Value))).ToList();
        }

        [Fact]
        public void GstSalesReportShowsTheBillsOfAPeriodShopAccountAndBillType()
        {
            Enter();
            GSTSales f = Open<GSTSales>(day, day);
            Ui.Get<ComboBox>(f, "ddlShopno").SelectedValue = "1";
            Ui.Get<ComboBox>(f, "ddlSummaryYN").SelectedIndex = 0;
            // The second bill type reaches the report as "GST" and leaves out the unregistered
            // party's cash bill.
            Ui.Get<ComboBox>(f, "ddlbilltype").SelectedIndex = 1;
            LocalReport r = Show(f, "button1_Click");
            DataTable billWise = r.RenderedTables[0];
            DataRow bill = Row(billWise, "billno", b2b);
            // 2 x 100 = 200, with 9 % each way giving 18 and 18, 236 in all.
            Assert.Equal(new[] { 200m, 18m, 18m, 236m }, new[] { "amount", "cgstamt", "sgstamt", "netamt" }.Select(c => Convert.ToDecimal(bill[c])));
            Assert.DoesNotContain(billWise.Rows.Cast<DataRow>(), x => x["billno"].ToString() == cash);
            Assert.Equal("GST", r.ParameterValues["billtype"]);
            Assert.Equal("N", r.ParameterValues["ddlsummaryyn"]);

            Ui.Get<ComboBox>(f, "ddlSummaryYN").SelectedIndex = 1;
            Ui.Get<ComboBox>(f, "ddlbilltype").SelectedIndex = 0;
            Account(f, cashParty);
            // Narrowed to the cash party, the day-wise table has one row per rate: the nil-rated
            // 50 and the 100 taxed at 18 %.
            DataTable dayWise = Show(f, "button1_Click").RenderedTables[1];
            Assert.Equal(new[] { "0.00 50.00 0.00", "18.00 100.00 18.00" },
                dayWise.Rows.Cast<DataRow>().Select(x => string.Join(" ", Convert.ToDecimal(x["gst"]).ToString("0.00"), Convert.ToDecimal(x["amount"]).ToString("0.00"), Convert.ToDecimal(x["gstamt"]).ToString("0.00"))));
        }

        [Fact]
        public void GstSalesReturnReportShowsTheReturnsOfThePeriod()
        {
            Enter();
            GSTSalesReturn f = Open<GSTSalesReturn>(day, day);
            Ui.Get<ComboBox>(f, "ddlSummaryYN").SelectedIndex = 0;
            DataRow r = Row(Show(f, "button1_Click").RenderedTables[0], "billno", note);
            // The return of 1 x 100 gives 100, 9 and 9, 118.
            Assert.Equal(new[] { 100m, 9m, 9m, 118m }, new[] { "amount", "cgstamt", "sgstamt", "netamt" }.Select(c => Convert.ToDecimal(r[c])));

            Ui.Get<ComboBox>(f, "ddlSummaryYN").SelectedIndex = 1;
            Account(f, registered);
            DataRow d = Show(f, "button1_Click").RenderedTables[1].Rows.Cast<DataRow>().Single();
            Assert.Equal(new[] { 18m, 1m, 100m, 18m }, new[] { "gst", "noofbills", "amount", "gstamt" }.Select(c => Convert.ToDecimal(d[c])));
        }

        [Fact]
        public void Gstr1ShowFillsTheSectionGridsAndADateChangeClearsThem()
        {
            Enter();
            // The day after holds no bills, so nothing shows and JSON stays disabled.
            Report2_GSTR1 f = Open<Report2_GSTR1>(day.AddDays(1), day.AddDays(1));
            Ui.Call(f, "btnShow_Click", f, EventArgs.Empty);
            Assert.Contains("No data found for selected month", Ui.Messages);
            Assert.False(Ui.Get<Button>(f, "btnJSON").Enabled);

            Ui.Get<DateTimePicker>(f, "dtpFromDate").Value = day;
            Ui.Get<DateTimePicker>(f, "dtpToDate").Value = day;
            Ui.Call(f, "btnShow_Click", f, EventArgs.Empty);
            Dictionary<string, string> b = Grid(f, "dataGridViewB2B").Single(x => x["INVOICENO"] == b2b);
            Assert.Equal(new[] { gstin, "200.00", "18.00" }, new[] { b["GSTIN"], b["TaxableValue"], b["Rate"] });
            // Only the large bill, to another state's unregistered party, lands in B2CL.
            Assert.Equal(new[] { large }, Grid(f, "dataGridViewB2CL").Select(x => x["b2cl_billno"]));
            Dictionary<string, string> s = Grid(f, "dataGridViewB2CS").Single();
            // The cash bill's taxed 100 is the single B2CS row, and its nil-rated 50 goes to EXEMP
            // instead.
            Assert.Equal(new[] { MyGlobals.G_STATECODE + "-" + MyGlobals.G_STATENAME, "18.00", "100.00" }, new[] { s["b2cs_PlaceOfSupply"], s["b2cs_gst"], s["b2cs_taxablevalue"] });
            Dictionary<string, string> n = Grid(f, "dataGridViewCDNR").Single();
            Assert.Equal(new[] { note, b2b, gstin, "100.00" }, new[] { n["cdnr_NoteRefundVoucherNumber"], n["cdnr_InvoiceAdvanceReceiptNumber"], n["cdnr_GSTINUINofRecipient"], n["cdnr_taxablevalue"] });
            // HSN: sales less the return per rate; EXEMP: the nil-rated 50 of the cash bill
            Assert.Equal(new[] { hsn + " KGS 0.00 1.000", hsn + " KGS 18.00 3002.000" },
                Grid(f, "dataGridViewHSN").Where(x => x["hsn_hsncode"] == hsn).Select(x => string.Join(" ", x["hsn_hsncode"], x["hsn_UQC"], x["hsn_gst"], x["hsn_TotalQty"])));
            Assert.Equal("50.00", Grid(f, "dataGridViewEXEMP").Single(x => x["exemp_Description"] == "Intra-State supplies to unregistered persons")["exemp_NilRatedSupplies"]);
            // Four sales bills are issued and the one without lines counts as cancelled; the
            // return is the single credit note.
            Assert.Equal(new[] { "Invoices for outward supply 4 1", "Credit Note 1 0" },
                Grid(f, "dataGridViewDOCS").Select(x => string.Join(" ", x["NatureofDocument"], x["TotalNumber"], x["Cancelled"])));

            // Leaving the from date clears the shown sections and disables Excel.
            Ui.Call(f, "dtpFromDate_Leave", f, EventArgs.Empty);
            Assert.Empty(Grid(f, "dataGridViewB2B"));
            Assert.False(Ui.Get<Button>(f, "btnExcel").Enabled);
        }

        [Fact]
        public void Gstr1B2BSummaryReportTotalsEachRegisteredParty()
        {
            Enter();
            Report2_GSTR1 f = Open<Report2_GSTR1>(day, day);
            LocalReport r = Show(f, "btnB2BSummary_Click");
            DataRow p = Row(r.RenderedTables[0], "gstin", gstin);
            // One bill of 200 with 18 and 18, 236 in all; the return is not taken off here.
            Assert.Equal(new[] { 1m, 200m, 18m, 18m, 0m, 236m }, new[] { "noofbills", "taxablevalue", "cgstamt", "sgstamt", "igstamt", "invoicevalue" }.Select(c => Convert.ToDecimal(p[c])));
            Assert.Equal(day.ToString("dd-MMM-yyyy"), r.ParameterValues["fromdate"]);
        }

        [Fact]
        public void Gstr1ExcelWritesOneSheetPerSection()
        {
            Enter();
            Report2_GSTR1 f = Open<Report2_GSTR1>(day, day);
            Ui.Call(f, "btnShow_Click", f, EventArgs.Empty);
            Ui.Call(f, "button1_Click", f, EventArgs.Empty);
            // The file name carries both ends of the period as ddMMMyyyy.
            string file = "c:\\asplreports\\GST_Reports\\GSTR1_" + day.ToString("ddMMMyyyy") + "_" + day.ToString("ddMMMyyyy") + ".xls";
            // the stand-in's sheets are no COM objects: each of the 8 releaseObject calls shows its message
            Assert.Equal(9, Ui.Messages.Count);
            Assert.Equal("Excel file created as " + file, Ui.Messages.Last());
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            Assert.Equal(new[] { "[b2b]", "[b2cl]", "[b2cs]", "[cdnr]", "[hsn]", "[exemp]", "[docs]" }, lines.Where(l => l.StartsWith("[")));
            // A sheet's lines run from its header up to the next header.
            string b2bSheet = string.Join("\n", lines.SkipWhile(l => l != "[b2b]").Skip(1).TakeWhile(l => !l.StartsWith("[")));
            Assert.Contains(gstin + "\t", b2bSheet);
            Assert.Contains("\t" + b2b + "\t", b2bSheet);
        }

        [Fact]
        public void Gstr1JsonHoldsTheTickedSectionsWithTheFirmsGstinAndPeriod()
        {
            // a firm whose state code has three letters: intra-state tax is still split into central and state halves
            MyGlobals.G_STATECODE = "GUJ";
            MyGlobals.G_GSTIN = "24AAACG1234A1Z5";
            Enter();
            Report2_GSTR1 f = Open<Report2_GSTR1>(day, day);
            Ui.Call(f, "btnShow_Click", f, EventArgs.Empty);
            CheckedListBox options = Ui.Get<CheckedListBox>(f, "clbOptions");
            // Unticking HSN leaves the hsn key out of the JSON.
            options.SetItemChecked(options.Items.IndexOf("HSN"), false);
            Ui.Call(f, "btnJSON_Click", f, EventArgs.Empty);
            // The single message names the written file.
            string file = Ui.Messages.Single().Substring("JSON file created as ".Length);
            Assert.EndsWith("_R1_24AAACG1234A1Z5_Offline.json", file);
            JObject json = JObject.Parse(File.ReadAllText(file));
            File.Delete(file);

            Assert.Equal("24AAACG1234A1Z5", (string)json["gstin"]);
            // The filing period is the month and year as MMyyyy.
            Assert.Equal(day.ToString("MMyyyy"), (string)json["fp"]);
            JToken inv = json["b2b"].Single(x => (string)x["ctin"] == gstin)["inv"].Single();
            Assert.Equal(new[] { 200m, 18m, 18m }, new[] { "txval", "camt", "samt" }.Select(k => (decimal)inv["itms"][0]["itm_det"][k]));
            JToken bcl = json["b2cl"].Single()["inv"].Single();
            Assert.Equal(large, (string)bcl["inum"]);
            // 300,000 x 18 % = 54,000, all IGST.
            Assert.Equal(54000m, (decimal)bcl["itms"][0]["itm_det"]["iamt"]);
            // The cash bill stays intra-state even with the firm's three-letter state code.
            Assert.Equal("INTRA", (string)json["b2cs"].Single()["sply_ty"]);
            Assert.Equal(note, (string)json["cdnr"].Single()["nt"][0]["nt_num"]);
            // The fourth nil entry holds the cash bill's nil-rated 50.
            Assert.Equal(50m, (decimal)json["nil"]["inv"][3]["nil_amt"]);
            Assert.NotNull(json["doc_issue"]);
            Assert.Null(json["hsn"]);
        }
    }
}
