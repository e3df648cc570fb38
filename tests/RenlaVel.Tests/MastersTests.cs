using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    /// <summary>
    /// Drives the HSN, item and account master forms by calling their handlers directly, then
    /// checks the rows they write.
    /// </summary>
    public class MastersTests : FormTest
    {
        /// <summary>
        /// Db.Unique gives each test its own codes, so tests sharing the database never see each
        /// other's rows.
        /// </summary>
        private static string NewHsn(string desc)
        {
            string hsn = Db.Unique("H");
            Db.Exec("INSERT INTO CommodityMaster(hsncode, hsndesc) VALUES (@p0, @p1)", hsn, desc);
            return hsn;
        }

        private static string NewItem(string hsn, decimal gst, decimal mrg)
        {
            string item = Db.Unique("IT");
            Db.Exec("INSERT INTO ItemMaster(ItemCode, ItemName, ItemGroup, hsncode, gst, mrg, cess, Uom) VALUES (@p0, @p1, 'MISC', @p2, @p3, @p4, 0, 'Pcs')", item, "ITEM " + item, hsn, gst, mrg);
            return item;
        }

        /// <summary>
        /// Setting Text raises no Leave, so the handler is called by hand; it loads an existing
        /// code or prompts to add a new one.
        /// </summary>
        private static CommodityMaster OpenHsn(string code)
        {
            CommodityMaster f = new CommodityMaster();
            f.Show();
            Ui.Get<TextBox>(f, "txtHSNCODE").Text = code;
            Ui.Call(f, "txtHSNCODE_Leave", f, EventArgs.Empty);
            return f;
        }

        [Fact]
        public void HsnMasterAddsChangesAndDeletesACode()
        {
            string hsn = Db.Unique("H");
            CommodityMaster f = OpenHsn(hsn);
            Assert.Contains("HSN CODE not found. Add ? ", Ui.Messages);
            Ui.Get<TextBox>(f, "txtHSNDESC").Text = "Cotton shirts";
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
            Assert.Equal("Cotton shirts", Db.Scalar("SELECT hsndesc FROM CommodityMaster WHERE hsncode = @p0", hsn));

            // Each step opens a fresh form, so the description is read back from the table and not
            // left over from the last screen.
            f = OpenHsn(hsn);
            Assert.Equal("Cotton shirts", Ui.Get<TextBox>(f, "txtHSNDESC").Text);
            Ui.Get<TextBox>(f, "txtHSNDESC").Text = "Cotton shirts, knitted";
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
            Assert.Equal("Cotton shirts, knitted", Db.Scalar("SELECT hsndesc FROM CommodityMaster WHERE hsncode = @p0", hsn));

            f = OpenHsn(hsn);
            Ui.Call(f, "btnDelete_Click", f, EventArgs.Empty);
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT count(*) FROM CommodityMaster WHERE hsncode = @p0", hsn)));
            // One confirmation per action, in this order; the filter ignores every other message.
            Assert.Equal(new[] { "HSN created successfully", "HSN updated successfully", "HSN deleted successfully" },
                Ui.Messages.Where(m => m.EndsWith("successfully")).ToArray());
        }

        [Fact]
        public void HsnMasterSavesTheGstAndMarginOfTheTaggedItems()
        {
            string hsn = NewHsn("Soaps");
            string tagged = NewItem(hsn, 12, 10), untagged = NewItem(hsn, 12, 10);
            CommodityMaster f = OpenHsn(hsn);
            DataGridView grid = Ui.Get<DataGridView>(f, "dataGridView1");
            grid.Focus();
            Assert.Equal(2, grid.Rows.Count);
            for (int i = 0; i < 2; i++)
            {
                // Every item of the code starts out tagged.
                Assert.True(Convert.ToBoolean(grid.Rows[i].Cells["tag"].EditedFormattedValue));
                Ui.Type(grid, i, "GST", "18");
                Ui.Type(grid, i, "MRG", "15");
                // Both rows get 18/15 typed, but only the untagged one then gets Return. The final
                // check shows it keeps 12/10 through the save while the tagged one takes 18/15.
                if (grid.Rows[i].Cells["ItemCode"].Value.ToString() != untagged) continue;
                Ui.Call(f, "dataGridView1_KeyDown", grid, new KeyEventArgs(Keys.Return));
            }
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
            Assert.Contains("HSN updated successfully", Ui.Messages);
            // ORDER BY ItemCode = @p0 DESC lists the tagged item first; 0.## drops trailing zeros,
            // so 18.00 reads 18.
            Assert.Equal(hsn + " 18 15|" + hsn + " 12 10", string.Join("|", Db.Table("SELECT hsncode, gst, mrg FROM ItemMaster WHERE ItemCode IN (@p0, @p1) ORDER BY ItemCode = @p0 DESC", tagged, untagged)
                .Rows.Cast<DataRow>().Select(r => string.Format("{0} {1:0.##} {2:0.##}", r[0], r[1], r[2]))));
        }

        [Fact]
        public void CalculateBasicRateTakesGstAndCessOutOfTheSaleRateForTheYear()
        {
            // Three rates: two in year ZM, and one in ZN that must be left alone.
            string item = NewItem(NewHsn("Biscuits"), 12, 0), fy = MyGlobals.G_FY;
            Db.Exec("INSERT INTO Stockmaster(FY, Itemcode, shopno, PurchRate, Salerate, Basicrate, gst, cess, AM) VALUES ('ZM', @p0, 1, 80, 118, 0, 12, 6, 'A'), ('ZM', @p0, 1, 70, 112, 0, 12, NULL, 'A'), ('ZN', @p0, 1, 80, 118, 0, 12, 6, 'A')", item);
            // The button works on G_FY only. The year is swapped to ZM and restored in finally, so
            // a failure cannot leak it into other tests.
            MyGlobals.G_FY = "ZM";
            try
            {
                CommodityMaster f = new CommodityMaster();
                f.Show();
                Ui.Call(f, "button1_Click", f, EventArgs.Empty);
            }
            finally { MyGlobals.G_FY = fy; }
            // Tax is taken out of the sale rate. With cess 6, 118 / 1.18 = 100. With a NULL cess,
            // counted as zero, 112 / 1.12 = 100. Only the two ZM rows count, and each is marked M.
            Assert.Contains("2 basic rate updated", Ui.Messages);
            DataTable rows = Db.Table("SELECT FY, PurchRate, Basicrate, AM FROM Stockmaster WHERE Itemcode = @p0 ORDER BY FY, PurchRate", item);
            // Rows come as ZM 70, ZM 80, ZN 80; the ZN rate keeps basic 0 and AM 'A'.
            Assert.Equal("100.00 M|100.00 M|0.00 A", string.Join("|", rows.Rows.Cast<DataRow>().Select(r => ((decimal)r["Basicrate"]).ToString("0.00") + " " + r["AM"])));
        }

        /// <summary>
        /// Enter, then Leave, as a user tabbing through the code box; Leave loads the item or
        /// prompts to add it.
        /// </summary>
        private static ItemMaster OpenItem(string code)
        {
            ItemMaster f = new ItemMaster();
            f.Show();
            Ui.Call(f, "txtItemCode_Enter", f, EventArgs.Empty);
            Ui.Get<TextBox>(f, "txtItemCode").Text = code;
            Ui.Call(f, "txtItemCode_Leave", f, EventArgs.Empty);
            return f;
        }

        /// <summary>
        /// With no text the cell is passed through untyped, so the form fills it itself; row 1
        /// below relies on this.
        /// </summary>
        private static void Cell(ItemMaster f, int row, string column, string text = null)
        {
            Ui.Type(Ui.Get<DataGridView>(f, "dataGridView1"), row, column, text);
        }

        [Fact]
        public void ItemMasterAddsAnItemWithTwoRatesAndDeletesOnlyARateWithoutMovement()
        {
            string hsn = NewHsn("Tea"), item = Db.Unique("IT");
            ItemMaster f = OpenItem(item);
            Assert.Contains("Item Code not found. Add ? ", Ui.Messages);
            Ui.Get<TextBox>(f, "txtItemName").Text = "Green tea 100g";
            // F1 opens the HSN lookup; the handler moves to this code's row and presses Return
            // there to pick it.
            Ui.OnDialog = d =>
            {
                DataGridView list = Ui.Get<DataGridView>(d, "dataGridView1");
                list.CurrentCell = list.Rows.Cast<DataGridViewRow>().First(r => r.Cells["HSNCODE"].Value.ToString() == hsn).Cells["HSNDESC"];
                Ui.Call(d, "dataGridView1_KeyDown", list, new KeyEventArgs(Keys.Return));
                return true;
            };
            Ui.Call(f, "txtHSNCODE_KeyDown", f, new KeyEventArgs(Keys.F1));
            // Leave after the pick is what fills the description from the chosen code.
            Ui.Call(f, "txtHSNCODE_Leave", f, EventArgs.Empty);
            Assert.Equal("Tea", Ui.Get<TextBox>(f, "txtHSNDESC").Text);
            Ui.Get<TextBox>(f, "txtgst").Text = "12";
            Ui.Get<TextBox>(f, "txtcess").Text = "0";
            Ui.Get<TextBox>(f, "txtMrg").Text = "10";
            // Row 1, automatic: margin, GST from the header; sale rate = (100 + 10%) + 12% GST.
            Cell(f, 0, "PurchRate", "100");
            Cell(f, 0, "shopno", "1");
            Cell(f, 0, "MRG");
            Cell(f, 0, "GST");
            Cell(f, 0, "CESS");
            Cell(f, 0, "AM");
            Cell(f, 0, "SALERATE");
            Cell(f, 0, "OQTY", "10");
            // Row 2, manual sale rate 112 -> basic 100.
            Cell(f, 1, "PurchRate", "90");
            Cell(f, 1, "shopno", "1");
            Cell(f, 1, "GST");
            Cell(f, 1, "AM", "m");
            Cell(f, 1, "SALERATE", "112");
            Cell(f, 1, "OQTY", "5");
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
            Assert.Contains("Item created successfully", Ui.Messages);
            Assert.Equal("Green tea 100g", Db.Scalar("SELECT ItemName FROM ItemMaster WHERE ItemCode = @p0 AND hsncode = @p1 AND gst = 12 AND mrg = 10 AND Uom = 'Pcs'", item, hsn));
            DataTable rates = Db.Table("SELECT PurchRate, AM, Salerate, Basicrate, OQty, BQty, gst FROM Stockmaster WHERE FY = @p0 AND Itemcode = @p1 ORDER BY PurchRate", MyGlobals.G_FY, item);
            // Sorted by purchase rate. The manual row keeps 112, typed m is stored as M, and basic
            // is 112 / 1.12 = 100. The automatic row gets 100 + 10% = 110 basic and 110 + 12% =
            // 123.20 sale. The opening quantity also becomes the balance.
            Assert.Equal("90 M 112.00 100.00 5 5 12|100 A 123.20 110.00 10 10 12", string.Join("|", rates.Rows.Cast<DataRow>().Select(r =>
                string.Format("{0:0.##} {1} {2:0.00} {3:0.00} {4:0} {5:0} {6:0}", r["PurchRate"], r["AM"], r["Salerate"], r["Basicrate"], r["OQty"], r["BQty"], r["gst"]))));

            // The 90 rate is sold from; reload the item and select each rate for Delete (from its row header, the current row elsewhere).
            Db.Exec("UPDATE Stockmaster SET SQty = 2, BQty = 3 WHERE FY = @p0 AND Itemcode = @p1 AND PurchRate = 90", MyGlobals.G_FY, item);
            f = new ItemMaster();
            f.Show();
            Ui.Call(f, "txtItemCode_Enter", f, EventArgs.Empty);
            // This time the item is found through the F1 list instead of being typed.
            Ui.OnDialog = Ui.Pick("ITEMCODE", item);
            Ui.Call(f, "txtItemCode_KeyDown", f, new KeyEventArgs(Keys.F1));
            Ui.Call(f, "txtItemCode_Leave", f, EventArgs.Empty);
            DataGridView grid = Ui.Get<DataGridView>(f, "dataGridView1");
            // An existing item turns Save into Update.
            Assert.Equal("&Update", Ui.Get<Button>(f, "btnSave").Text);
            Assert.Equal(90m, grid.Rows[0].Cells["PurchRate"].Value);
            Assert.Equal(2m, grid.Rows[0].Cells["SQTY"].Value);
            grid.Focus();
            int rows = grid.Rows.Count;
            // Row 1 (the 100 rate, no movement) goes first, so row 0 still holds the 90 rate on
            // its turn. The current cell sits on row 2, so Delete has to act on the selected row.
            foreach (int row in new[] { 1, 0 })
            {
                grid.CurrentCell = grid.Rows[2].Cells["PurchRate"];
                grid.Rows[row].Selected = true;
                Ui.Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            }
            // Only one row is gone: the 90 rate, with 2 sold, is refused and stays first.
            Assert.Equal(rows - 1, grid.Rows.Count);
            Assert.Equal(90m, grid.Rows[0].Cells["PurchRate"].Value);
            Assert.Contains("Child record available against this rate", Ui.Messages);
            Assert.Contains("Rate Deleted Successfully", Ui.Messages);
            Assert.Equal("90", string.Join("|", Db.Table("SELECT PurchRate FROM Stockmaster WHERE Itemcode = @p0", item).Rows.Cast<DataRow>().Select(r => ((decimal)r[0]).ToString("0.##"))));
        }

        [Fact]
        public void ItemMasterRefusesAZeroPurchaseRateOrASaleRateBelowIt()
        {
            // An item without an HSN code is enough for the rate checks.
            string item = NewItem(null, 12, 0);
            Db.Exec("INSERT INTO Stockmaster(FY, Itemcode, shopno, PurchRate, Salerate, Basicrate, gst, cess, AM, BQty) VALUES (@p0, @p1, 1, 50, 56, 50, 12, 0, 'M', 0)", MyGlobals.G_FY, item);
            ItemMaster f = OpenItem(item);
            DataGridView grid = Ui.Get<DataGridView>(f, "dataGridView1");
            Cell(f, 0, "PurchRate", "0");
            Assert.Contains("Purchase rate cannot be less 0", Ui.Messages);
            // A zero purchase rate is refused and the cell goes back to 50.
            Assert.Equal(50m, Convert.ToDecimal(grid.Rows[0].Cells["PurchRate"].Value));
            Cell(f, 0, "SALERATE", "40");
            Assert.Contains("Sale rate cannot be less than purchase rate", Ui.Messages);
            // After refusing 40, the cell holds 50, the purchase rate, not the stored 56.
            Assert.Equal(50m, Convert.ToDecimal(grid.Rows[0].Cells["SALERATE"].Value));
        }

        [Fact]
        public void AnHsnCodeInUseCannotBeDeleted()
        {
            string hsn = NewHsn("Pens"), item = NewItem(hsn, 12, 0);
            CommodityMaster f = OpenHsn(hsn);
            Ui.Call(f, "btnDelete_Click", f, EventArgs.Empty);
            // An item still carries this code, so the delete is refused and the row stays.
            Assert.DoesNotContain("HSN deleted successfully", Ui.Messages);
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT count(*) FROM CommodityMaster WHERE hsncode = @p0", hsn)));
        }

        private static AccountMaster OpenAccount(string code)
        {
            // An empty code opens a blank form for a new account; a code loads that account.
            AccountMaster f = new AccountMaster(code);
            f.Show();
            return f;
        }

        [Fact]
        public void AccountMasterAddsAndUpdatesAnAccount()
        {
            string code = Db.Unique("AC");
            AccountMaster f = OpenAccount("");
            Ui.Get<TextBox>(f, "txtAccountCode").Text = code;
            Ui.Call(f, "txtAccountCode_Leave", f, EventArgs.Empty);
            Ui.Get<TextBox>(f, "txtAccountName").Text = "Ravi Traders";
            Ui.Get<TextBox>(f, "txtActGroupCode").Text = "100206";
            Ui.Get<TextBox>(f, "txtAddress1").Text = "12 Market Road";
            Ui.Get<TextBox>(f, "txtGSTIN").Text = "27ABCDE1234F1Z5";
            Ui.Get<TextBox>(f, "txtMaxCrdAmt").Text = "5000";
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);

            f = OpenAccount(code);
            Assert.Equal("Ravi Traders", Ui.Get<TextBox>(f, "txtAccountName").Text);
            Ui.Get<TextBox>(f, "txtAccountName").Text = "Ravi Traders & Sons";
            Ui.Get<TextBox>(f, "txtMaxCrdAmt").Text = "7500";
            Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
            // Exactly these two messages: neither save may raise any other prompt.
            Assert.Equal(new[] { "Account saved", "Account saved" }, Ui.Messages.ToArray());
            DataRow r = Db.Table("SELECT AccountName, ActGroupCode, Address1, StateCode, gstin, MaxCrdAmt FROM AccountMaster WHERE AccountCode = @p0", code).Rows[0];
            // The state code is never typed; it is saved as the firm's G_STATECODE.
            Assert.Equal("Ravi Traders & Sons|100206|12 Market Road|" + MyGlobals.G_STATECODE + "|27ABCDE1234F1Z5|7500.00",
                string.Join("|", r.ItemArray.Select(v => v is decimal ? ((decimal)v).ToString("0.00") : v.ToString())));
        }

        [Fact]
        public void F1OnAnotherFormsAccountFieldListsItsGroupsAndPicksTheAccount()
        {
            string creditor = Db.Unique("AC"), debtor = Db.Unique("AC");
            Db.Exec("INSERT INTO AccountMaster(AccountCode, AccountName, ActGroupCode) VALUES (@p0, 'LOOKUP CREDITOR', '500102'), (@p1, 'LOOKUP DEBTOR', '100206')", creditor, debtor);
            string[] listed = null;
            // The picker is wrapped so the listed codes can be recorded before the pick.
            Func<Form, bool> pick = Ui.Pick("ACCOUNTCODE", creditor);
            Ui.OnDialog = d =>
            {
                listed = Ui.Get<DataGridView>(d, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ACCOUNTCODE"].Value.ToString()).ToArray();
                return pick(d);
            };
            PurchaseOrder f = new PurchaseOrder();
            f.Show();
            Ui.Call(f, "txtAccountCode_KeyDown", f, new KeyEventArgs(Keys.F1));
            Assert.Equal(creditor, Ui.Get<TextBox>(f, "txtAccountCode").Text);
            // From a purchase order only the 500102 group is offered; the 100206 account is left
            // out.
            Assert.DoesNotContain(debtor, listed);
        }
    }
}
