/*
 * Recalculates a sales bill from its item grid and writes it out as a fixed-width text invoice.
 * RowCalculations reads each grid row, works out line discount, cash discount and GST, writes the
 * results back into the cells, and adds them into the form's x_ totals. It then rounds the bill
 * and derives down payment balance, payable amount and instalments. PrintDetails prints item rows
 * from ds.Tables[1], then the x_ totals, the dtbreakup tax table and a footer to sw. The v_ fields
 * are scratch values that both methods overwrite. PymtTypeToggle locks or unlocks the credit
 * fields that RowCalculations reads and fills.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZenviLin;

namespace RenlaVel
{
    public partial class Sales : Form
    {
        /// <summary>
        /// Writes the body of the invoice to sw: numbered item lines, a summary block with remarks
        /// on the left, the GST breakup table, and the signature footer. Item values come from
        /// ds.Tables[1], which must exist and hold every column named below. The summary figures
        /// are the x_ fields as they stand when this runs, such as those RowCalculations sets.
        /// </summary>
        private void PrintDetails(DataSet ds)
        {
            // cnt is the printed serial number and counts only the rows that are printed; tctr is
            // the row index, and later loops reuse it.
            int cnt;
            int tctr;

            cnt = 0;
            tctr = 0;

            for (tctr = 0; tctr < ds.Tables[1].Rows.Count; tctr++)
            {
                if (string.IsNullOrEmpty(ds.Tables[1].Rows[tctr]["ITEMCODE"].ToString().Trim()))
                {
                    continue;
                }
                // Rows with a blank item code or zero quantity get no invoice line and do not
                // advance the serial number.
                if (Convert.ToDecimal(ds.Tables[1].Rows[tctr]["QTY"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["QTY"].ToString() : "0") == 0)
                {
                    continue;
                }
                cnt = cnt + 1;
                // Every value uses the same guard: blank or whitespace text becomes "0" before
                // parsing, so empty cells read as zero. Any other text must be a valid decimal or
                // Convert.ToDecimal throws.
                v_brate = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["BASICRATE"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["BASICRATE"].ToString() : "0");
                v_srate = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["SALERATE"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["SALERATE"].ToString() : "0");
                v_Qty = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["QTY"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["QTY"].ToString() : "0");
                v_DiscPerc = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["DISCPERC"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["DISCPERC"].ToString() : "0");
                v_DiscAmt = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["DISCAMT"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["DISCAMT"].ToString() : "0");
                v_GST = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["gst"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["gst"].ToString() : "0");
                v_CGST = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["cgst"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["cgst"].ToString() : "0");
                v_SGST = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["Sgst"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["Sgst"].ToString() : "0");
                v_IGST = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["Igst"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["Igst"].ToString() : "0");
                v_CGSTAMT = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["CGSTAMT"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["CGSTAMT"].ToString() : "0");
                v_SGSTAMT = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["SGSTAMT"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["SGSTAMT"].ToString() : "0");
                v_IGSTAMT = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["IGSTAMT"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["IGSTAMT"].ToString() : "0");
                v_Amount = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["AMOUNT"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["AMOUNT"].ToString() : "0");
                v_CD1Amt = Convert.ToDecimal(ds.Tables[1].Rows[tctr]["CD1AMT"].ToString().Trim().Length > 0 ? ds.Tables[1].Rows[tctr]["CD1AMT"].ToString() : "0");

                // Serial 1 becomes "1  |". Each column is followed by "|" so the fields line up
                // under the invoice header.
                v_dline = cnt.ToString().PadRight(3, ' ') + "|";
                // Item code is padded to 20 characters and then cut to 5, so longer codes are
                // truncated on print. Padding first keeps Substring from throwing on short values.
                v_dline = v_dline + ds.Tables[1].Rows[tctr]["ITEMCODE"].ToString().PadRight(20, ' ').Substring(0, 5) + "|";
                // Item name is cut to 25 characters and HSN code to 8; padding before Substring
                // keeps short values in range.
                v_dline = v_dline + ds.Tables[1].Rows[tctr]["ITEMNAME"].ToString().PadRight(30, ' ').Substring(0, 25) + "|";
                v_dline = v_dline + ds.Tables[1].Rows[tctr]["HSNCODE"].ToString().PadRight(8, ' ').Substring(0, 8) + "|";
                // Quantity is right-aligned in 8 characters and followed by a space rather than
                // "|", so the unit of measure shares its column.
                v_dline = v_dline + ((v_Qty != 0) ? v_Qty.ToString() : "").PadLeft(8, ' ')+" ";
                // Unit of measure is cut to 3 characters.
                v_dline = v_dline + ds.Tables[1].Rows[tctr]["uom"].ToString().PadRight(5, ' ').Substring(0, 3) + "|";
                // Sale rate prints with three decimals, so 12.5 gives "   12.500"; zero prints as
                // blanks.
                v_dline = v_dline + ((v_srate != 0) ? v_srate.ToString("0.000") : "").PadLeft(9, ' ') + "|";
                v_dline = v_dline + ((v_DiscPerc != 0) ? v_DiscPerc.ToString() : "").PadLeft(5, ' ') + "|";
                // Taxable value is quantity times basic rate less line discount and cash discount.
                // Example: qty 2, rate 500, discount 100, cash discount 18 gives "882.00". It is
                // blank when quantity times rate is zero.
                v_dline = v_dline + ((v_Qty * v_brate) != 0 ? (v_Qty * v_brate - v_DiscAmt - v_CD1Amt).ToString("0.00") : "").PadLeft(8, ' ') + "|";
                // CGST and SGST rates print with two decimals in 5 columns, or as 5 blanks when
                // zero.
                v_dline = v_dline + ((v_CGST != 0) ? v_CGST.ToString("0.00").PadLeft(5, ' ') : "".PadLeft(5, ' ')) + "|";
                v_dline = v_dline + ((v_SGST != 0) ? v_SGST.ToString("0.00").PadLeft(5, ' ') : "".PadLeft(5, ' ')) + "|";
                // Line total adds the CGST, SGST and IGST amounts to the taxable value; cess is
                // not added here. Example: 882 with 9% CGST and 9% SGST (79.38 each) gives
                // "1040.76".
                v_dline = v_dline + ((v_Qty * v_brate) != 0 ? (v_Qty * v_brate - v_DiscAmt - v_CD1Amt + v_CGSTAMT + v_SGSTAMT + v_IGSTAMT).ToString("0.00") : "").PadLeft(9, ' ');

                sw.WriteLine(v_dline);
            }

            // Blank lines pad the item area out to at least two lines; when lctr is 2 or more,
            // nothing is added.
            for (tctr = lctr; tctr < 2; tctr++)
            {
                sw.WriteLine();
            }

            sw.WriteLine(v_hll);

            v_remarks = txtRemarks.Text;
            // Remarks are padded to 330 characters so that every fixed-width Substring slice below
            // stays in range.
            v_remarks = v_remarks.PadRight(330, ' ');
            // Each summary line has a 66-character slice of the remarks on the left, then a label
            // right-aligned in 29 columns and a value in 9. That makes 104 columns. The slices
            // start at 0, 66, 132, 198 and 264.
            v_dline = v_remarks.Substring(0, 66);
            v_dline = v_dline + "SUB TOTAL  AMT    :".PadLeft(29, ' ') + x_SaleAmt.ToString().PadLeft(9, ' ');
            sw.WriteLine(v_dline);

            v_dline = v_remarks.Substring(66, 66);
            v_dline = v_dline + "DISCOUNT   AMT    :".PadLeft(29, ' ') + x_DiscAmt.ToString().PadLeft(9, ' ');
            sw.WriteLine(v_dline);

            v_dline = v_remarks.Substring(132, 66);
            if(x_cd1perc != 0)
            {
                // The label with percentage is 19 + 1 + 5 + 4 = 29 characters, the same width as
                // the plain label. A rate of 2 prints "(    2%) :".
                v_dline = v_dline+ "CASH DISC".PadLeft(19,' ');
                v_dline = v_dline +"(" + txtCD1Perc.Text.Trim().ToString().PadLeft(5, ' ') + "%) :";
            }
            else
                v_dline = v_dline + "CASH  DISCOUNT    :".PadLeft(29, ' ');

            v_dline = v_dline + x_CD1Amt.ToString().PadLeft(9, ' ');
            sw.WriteLine(v_dline);

            // Taxable amount is recomputed from the totals. Example: sale 1000, discount 100, cash
            // discount 18 gives 882.
            x_netamt = x_SaleAmt - x_DiscAmt - x_CD1Amt;
            v_dline = v_remarks.Substring(198, 66);
            v_dline = v_dline + "TAXABLE    AMT    :".PadLeft(29, ' ') + x_netamt.ToString().PadLeft(9, ' ');
            sw.WriteLine(v_dline);

            v_dline = v_remarks.Substring(264, 66);
            v_dline = v_dline + "GST        AMT    :".PadLeft(29, ' ') + (x_CGSTAMT + x_SGSTAMT + x_IGSTAMT).ToString("0.00").PadLeft(9, ' ');
            sw.WriteLine(v_dline);

            // Cess has no remark slice, so the label is padded to 95 (66 + 29) to keep its value
            // under the others.
            v_dline = "CESS       AMT    :".PadLeft(95, ' ') + x_CESSAMT.ToString("0.00").PadLeft(9, ' ');
            sw.WriteLine(v_dline);

            // The grand total line prints this value, so it already has the down payment taken off
            // and the processing fee added, not the bare rounded bill.
            v_Amount = x_RndAmt - x_downpaymentamt + x_processingfeeamt;

            // Credit type 1 with a non-zero instalment amount prints the instalment plan. Its
            // sentence replaces the remarks text for the next two lines.
            if (x_installmentamt != 0 && ddlCreditType.SelectedIndex == 1)
            {
                v_remarks = "Amount Payable Rs." + v_Amount.ToString() + " (Inclusive of Rs." + x_processingfeeamt.ToString() + " Processing Fee) in " + x_noofinstallments.ToString() + " Intallments of Rs." + x_installmentamt.ToString() + " each.";
                // Padding to 134 keeps both 66-character slices in range when the sentence is
                // short.
                v_remarks = v_remarks.PadRight(134, ' ');
                // The first 66 characters of the plan sentence sit beside the down payment line.
                v_dline = v_remarks.Substring(0, 66) + "DOWN PAYMENT      :".PadLeft(29, ' ') + x_downpaymentamt.ToString("0.00").PadLeft(9, ' ');
                sw.WriteLine(v_dline);

                // With the remark padded to 134, characters 66 to 131 fill the second line.
                v_dline = v_remarks.PadRight(66, ' ').Substring(66, 66) + "PROCESSING AMT    :".PadLeft(29, ' ') + x_processingfeeamt.ToString().PadLeft(9, ' ');
                sw.WriteLine(v_dline);
            }

            else if (ddlCreditType.SelectedIndex == 0 && x_downpaymentamt != 0)
            {
                // Here v_remarks still holds the 330-character padded remarks, so the first 66
                // remark characters print again beside the down payment.
                v_dline = v_remarks.Substring(0, 66) + "DOWN PAYMENT      :".PadLeft(29, ' ') + x_downpaymentamt.ToString().PadLeft(9, ' ');
                sw.WriteLine(v_dline);
            }
            if (x_disc2couponamt != 0)
            {
                // The coupon line quotes the amount text box and the coupon percentage, and prints
                // the coupon discount computed from them.
                v_remarks = "Coupon Discount of Rs." + txtDisc1CouponAmt.Text;
                v_remarks = v_remarks + " @ " + x_disc1couponperc.ToString().Trim() + "% Discount availed.";
                // PadRight only pads, so a sentence longer than 66 characters pushes the label and
                // amount to the right.
                v_dline = v_remarks.PadRight(66, ' ');
                v_dline = v_dline + "COUPON DISCOUNT   :".PadLeft(29, ' ') + x_disc2couponamt.ToString().PadLeft(9, ' ');
                sw.WriteLine(v_dline);
            }
            if (x_cd2amt != 0)
            {
                // CD2 and other charges print only when non-zero, aligned at column 95 like the
                // cess line.
                v_dline = "CD2        AMT    :".PadLeft(95, ' ') + x_cd2amt.ToString("0.00").PadLeft(9, ' ');
                sw.WriteLine(v_dline);
            }
            if (x_frtamt != 0)
            {
                v_dline = "OTHER CHARGES     :".PadLeft(95, ' ') + x_frtamt.ToString("0.00").PadLeft(9, ' ');
                sw.WriteLine(v_dline);
            }
            // "GRAND TOTAL" padded to 87, plus "(", 5 characters of round-off and "):", reaches
            // column 95, where the 9-column amount starts.
            v_dline = "GRAND TOTAL".PadLeft(87, ' ');
            if (x_RndAmt != 0)
            {
                // The bracketed figure is the round-off, rounded amount minus unrounded bill.
                // Example: bill 1234.60 rounds to 1235, so "0.40" prints; bill 1234.30 prints
                // "-0.30".
                v_dline = v_dline + "(" + (x_RndAmt - x_BillAmt).ToString().PadLeft(5, ' ') + "):";
                v_dline = v_dline + v_Amount.ToString("0.00").PadLeft(9, ' ');
            }
            else
            {
                // With no rounded amount, the line ends with blanks and a colon, and no amount is
                // printed.
                v_dline = v_dline + " ".PadLeft(8, ' ') + ":";
            }

            sw.WriteLine(v_dline);

            sw.WriteLine(v_hl);
            // The header columns match the widths used for each breakup row below: 5, 11, 7, 11,
            // 7, 11, 7, 11, 7, 11 and 6.
            v_dline = " GST% TaxableAmt  CGST%    CGSTAmt  SGST%    SGSTAmt  IGST%    IGSTAmt  Cess%    CessAmt  ITEMS";
            v_dline = v_dline + "".PadRight(8, ' ');
            sw.WriteLine(v_dline);

            for(tctr = 0; tctr < dtbreakup.Rows.Count; tctr++)
            {
                v_dline = string.Empty;
                // Breakup rows with a blank bill number are skipped.
                if (!string.IsNullOrEmpty(dtbreakup.Rows[tctr]["billno"].ToString().Trim()))
                {
                    // These values are parsed with no blank-to-zero guard, so every column of a
                    // kept breakup row must hold a number.
                    v_dline = Convert.ToDecimal(dtbreakup.Rows[tctr]["gst"].ToString()).ToString("0.00").PadLeft(5, ' ');
                    v_dline = v_dline + Convert.ToDecimal(dtbreakup.Rows[tctr]["taxableamt"].ToString()).ToString("0.00").PadLeft(11, ' ');
                    v_dline = v_dline + Convert.ToDecimal(dtbreakup.Rows[tctr]["cgst"].ToString()).ToString("0.00").PadLeft(7, ' ');
                    v_dline = v_dline + Convert.ToDecimal(dtbreakup.Rows[tctr]["cgstamt"].ToString()).ToString("0.00").PadLeft(11, ' ');
                    v_dline = v_dline + Convert.ToDecimal(dtbreakup.Rows[tctr]["sgst"].ToString()).ToString("0.00").PadLeft(7, ' ');
                    v_dline = v_dline + Convert.ToDecimal(dtbreakup.Rows[tctr]["sgstamt"].ToString()).ToString("0.00").PadLeft(11, ' ');
                    v_dline = v_dline + Convert.ToDecimal(dtbreakup.Rows[tctr]["igst"].ToString()).ToString("0.00").PadLeft(7, ' ');
                    v_dline = v_dline + Convert.ToDecimal(dtbreakup.Rows[tctr]["igstamt"].ToString()).ToString("0.00").PadLeft(11, ' ');
                    v_dline = v_dline + Convert.ToDecimal(dtbreakup.Rows[tctr]["cess"].ToString()).ToString("0.00").PadLeft(7, ' ');
                    v_dline = v_dline + Convert.ToDecimal(dtbreakup.Rows[tctr]["cessamt"].ToString()).ToString("0.00").PadLeft(11, ' ');
                    // The item count prints as a whole number.
                    v_dline = v_dline + Convert.ToDecimal(dtbreakup.Rows[tctr]["itcount"].ToString()).ToString("0").PadLeft(6, ' ');
                    sw.WriteLine(v_dline);
                }
            }

            sw.WriteLine();
            // The full remarks print again below the tax table, wrapped at the same 104-column
            // width as the summary block.
            if (txtRemarks.Text.Trim().Length > 0)
            {
                // The remark is split at 104 characters; the rest goes on a second line only if it
                // is not blank.
                v_remarks = txtRemarks.Text.PadRight(134, ' ');
                v_dline = v_remarks.Substring(0, 104);
                sw.WriteLine(v_dline);
                // Substring(104) takes everything after the first 104 characters, so a remark
                // longer than 134 still prints whole on the second line.
                if (v_remarks.Substring(104).Trim().Length > 0)
                {
                    sw.WriteLine(v_remarks.Substring(104));
                }
                sw.WriteLine();
            }
            sw.WriteLine("Authorised Signature                               Customer's Signature");
            sw.WriteLine("All Disputes subject to Robertsganj Jurisdiction.");
            sw.WriteLine();
            // ESC E and ESC F put the firm name in bold on an ESC/P printer and then switch bold
            // off.
            v_dline = "for " + '\u001b' + "E" + MyGlobals.G_FIRMNAME + '\u001b' + "F";
            // The four escape characters count toward the padded length, so the visible firm name
            // ends four columns short of v_len.
            v_dline = v_dline.PadLeft(v_len, ' ');
            sw.WriteLine(v_dline);
            // The signature block ends with the logged-in user name and the current local date and
            // time.
            sw.WriteLine(MyGlobals.G_USERNAME + " " + DateTime.Now.ToString());

            sw.WriteLine(" ");
            sw.WriteLine(" ");
        }

        private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a double click in the first column, the item code column, opens the item list.
            if (dataGridView1.CurrentCell.ColumnIndex == 0)
            {
                DisplayItemList();
            }
        }
        /// <summary>
        /// Sets which payment and credit fields can be edited. Processing fee, instalment count and
        /// instalment amount start read-only on every call, and the branch that matches then
        /// unlocks some of them. The account-code test runs first, so a cash account wins over any
        /// credit type. The code "CS" or "CASH" is matched after trimming and upper-casing.
        /// </summary>
        private void PymtTypeToggle()
        {
            txtProcessingFeeAmt.ReadOnly = true;
            txtNoOfInstallments.ReadOnly = true;
            txtInstallmentAmt.ReadOnly = true;

            // Cash accounts are fixed to the first payment and credit type, with every credit
            // field cleared and locked.
            if (txtAccountCode.Text.Trim().ToUpper() == "CS" || txtAccountCode.Text.Trim().ToUpper() == "CASH")
            {
                ddlPymtType.SelectedIndex = 0;
                ddlCreditType.SelectedIndex = 0;
                ddlPymtType.Enabled = false;
                ddlCreditType.Enabled = false;
                txtDownPaymentAmt.Clear();
                txtProcessingFeeAmt.Clear();
                txtNoOfInstallments.Clear();
                txtInstallmentAmt.Clear();
                txtDownPaymentAmt.ReadOnly = true;
            }
            else if (ddlCreditType.SelectedIndex == 0)
            {
                // Credit type 0 forces payment type index 1 and locks it; only down payment and
                // processing fee are opened.
                ddlPymtType.SelectedIndex = 1;
                ddlPymtType.Enabled = false;
                txtDownPaymentAmt.ReadOnly = false;
                txtProcessingFeeAmt.ReadOnly = false;
                txtNoOfInstallments.ReadOnly = true;
                txtInstallmentAmt.ReadOnly = true;
            }
            else if (ddlCreditType.SelectedIndex == 1)
            {
                // Credit type 1 also opens the instalment count. The instalment amount stays
                // read-only because RowCalculations derives it from the payable amount.
                txtDownPaymentAmt.ReadOnly = false;
                txtProcessingFeeAmt.ReadOnly = false;
                txtNoOfInstallments.ReadOnly = false;
                txtInstallmentAmt.ReadOnly = true;
                // Turning _CheckMaxCrdYN off stops RowCalculations from showing the credit-limit
                // message for instalment sales.
                _CheckMaxCrdYN = false;
            }
        }

        private void ddlPymtType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Each committed payment-type choice re-runs the lock rules.
            PymtTypeToggle();
        }

        /// <summary>
        /// Rebuilds every line and bill total from the grid and the header text boxes, then writes
        /// them back to both. The whole pass runs inside try. A parse failure shows the message and
        /// stops, leaving the x_ totals and the cells as far as the loop had reached.
        /// </summary>
        private void RowCalculations()
        {
            try
            {
                // All running totals start at zero so that repeated calls never add onto the
                // previous pass.
                x_SaleAmt = x_DiscAmt = x_CD1Amt = x_CGSTAMT = x_SGSTAMT = x_IGSTAMT = x_CESSAMT = x_cd2amt = x_disc1couponamt = x_disc1couponperc = x_disc2couponamt = x_RndAmt = x_BillAmt = x_ItCount = 0;

                // Blank text boxes read as zero. x_processingfeeamt and x_noofinstallments are
                // neither reset nor read here; they keep whatever values they already held.
                x_cd1perc = Convert.ToDecimal(txtCD1Perc.Text.ToString().Trim().Length > 0 ? txtCD1Perc.Text.ToString().Trim() : "0");
                x_cd2perc = Convert.ToDecimal(txtCD2Perc.Text.ToString().Trim().Length > 0 ? txtCD2Perc.Text.ToString().Trim() : "0");
                // The typed CD2 amount is used only when the CD2 percentage is zero; otherwise it
                // is replaced further down.
                x_cd2amt = Convert.ToDecimal(txtCD2Amt.Text.ToString().Trim().Length > 0 ? txtCD2Amt.Text.ToString().Trim() : "0");
                x_disc1couponamt = Convert.ToDecimal(txtDisc1CouponAmt.Text.ToString().Trim().Length > 0 ? txtDisc1CouponAmt.Text.ToString().Trim() : "0");
                x_disc1couponperc = Convert.ToDecimal(txtDisc1CouponPerc.Text.ToString().Trim().Length > 0 ? txtDisc1CouponPerc.Text.ToString().Trim() : "0");
                x_downpaymentamt = Convert.ToDecimal(txtDownPaymentAmt.Text.ToString().Trim().Length > 0 ? txtDownPaymentAmt.Text.ToString().Trim() : "0");

                for (int ctr = 0; ctr < dataGridView1.Rows.Count; ctr++)
                {
                    // EditedFormattedValue includes text still being typed in the current cell, so
                    // an unfinished edit is counted. Rows with a blank item code are skipped.
                    if (string.IsNullOrEmpty(dataGridView1.Rows[ctr].Cells["ITEMCODE"].EditedFormattedValue.ToString().Trim()))
                    {
                        continue;
                    }
                    // Per-row scratch values are cleared so a missing cell never carries a value
                    // from the row before.
                    v_Qty = v_srate = v_brate = v_Amount = v_GST = v_CD1Amt = v_CD1Perc = v_DiscAmt = 0;
                    v_Qty = Convert.ToDecimal(dataGridView1.Rows[ctr].Cells["QTY"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.Rows[ctr].Cells["QTY"].EditedFormattedValue.ToString().Trim());
                    v_brate = Convert.ToDecimal(dataGridView1.Rows[ctr].Cells["BASICRATE"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[ctr].Cells["BASICRATE"].EditedFormattedValue.ToString().Trim() : "0");
                    v_GST = Convert.ToDecimal(dataGridView1.Rows[ctr].Cells["GST"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[ctr].Cells["GST"].EditedFormattedValue.ToString().Trim() : "0");
                    v_CESS = Convert.ToDecimal(dataGridView1.Rows[ctr].Cells["CESS"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[ctr].Cells["CESS"].EditedFormattedValue : "0");
                    v_DiscPerc = Convert.ToDecimal(dataGridView1.Rows[ctr].Cells["DISCPERC"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[ctr].Cells["DISCPERC"].EditedFormattedValue.ToString().Trim() : "0");
                    v_DiscAmt = Convert.ToDecimal(dataGridView1.Rows[ctr].Cells["DISCAMT"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[ctr].Cells["DISCAMT"].EditedFormattedValue.ToString().Trim() : "0");
                    // Example: qty 2.5 at basic rate 40.25 gives 100.625, kept to 4 decimals.
                    v_Amount = Math.Round(v_Qty * v_brate, 4);
                    // Without the x_ExUP flag the GST rate splits evenly into CGST and SGST (18
                    // gives 9 and 9); with it the whole rate goes to IGST.
                    if (!x_ExUP)
                    {
                        v_CGST = v_GST / 2;
                        v_SGST = v_GST / 2;
                        v_IGST = 0;
                    }
                    else
                    {
                        v_IGST = v_GST;
                        v_CGST = v_SGST = 0;
                    }
                    // A non-zero percentage overrides any discount amount typed into the grid;
                    // with zero percent the typed amount is kept as is.
                    if (v_DiscPerc != 0) v_DiscAmt = (v_Amount) * (v_DiscPerc / 100);
                    // Cash discount applies after the line's own discount. Example: amount 1000,
                    // line discount 10% gives 100, cash discount 2% gives 2% of 900 = 18.
                    v_CD1Amt = ((v_Amount - v_DiscAmt)) * (x_cd1perc / 100);
                    // GST and cess are charged on the amount left after both the line discount and
                    // the cash discount.
                    v_CGSTAMT = (v_Amount - v_DiscAmt - v_CD1Amt) * (v_CGST / 100);
                    v_SGSTAMT = (v_Amount - v_DiscAmt - v_CD1Amt) * (v_SGST / 100);
                    v_IGSTAMT = (v_Amount - v_DiscAmt - v_CD1Amt) * (v_IGST / 100);
                    v_CESSAMT = (v_Amount - v_DiscAmt - v_CD1Amt) * (v_CESS / 100);

                    // Line amounts are added unrounded. Only sale, discount and cash-discount
                    // totals are rounded, after the loop.
                    x_SaleAmt += v_Amount;
                    x_DiscAmt += v_DiscAmt;
                    x_CD1Amt += v_CD1Amt;
                    x_CGSTAMT += v_CGSTAMT;
                    x_SGSTAMT += v_SGSTAMT;
                    x_IGSTAMT += v_IGSTAMT;
                    x_CESSAMT += v_CESSAMT;
                
                    // The line amount written to the grid includes cess. Example: 882 + 79.38 +
                    // 79.38 with no cess gives 1040.76.
                    v_NetAmount = Math.Round(v_Amount - v_DiscAmt - v_CD1Amt + v_CGSTAMT + v_SGSTAMT + v_IGSTAMT + v_CESSAMT, 2);

                    // Cells are rewritten in fixed formats: quantity with three decimals, money
                    // and rates with two.
                    dataGridView1.Rows[ctr].Cells["QTY"].Value = v_Qty.ToString("0.000");
                    dataGridView1.Rows[ctr].Cells["AMOUNT"].Value = Math.Round(v_NetAmount, 2).ToString("0.00");
                    dataGridView1.Rows[ctr].Cells["DISCPERC"].Value = v_DiscPerc.ToString("0.00");
                    dataGridView1.Rows[ctr].Cells["DISCAMT"].Value = v_DiscAmt.ToString("0.00");
                    dataGridView1.Rows[ctr].Cells["cd1AMT"].Value = v_CD1Amt.ToString("0.00");
                    dataGridView1.Rows[ctr].Cells["cgst"].Value = v_CGST.ToString("0.00");
                    dataGridView1.Rows[ctr].Cells["sgst"].Value = v_SGST.ToString("0.00");
                    dataGridView1.Rows[ctr].Cells["igst"].Value = v_IGST.ToString("0.00");
                    dataGridView1.Rows[ctr].Cells["CGSTAMT"].Value = v_CGSTAMT.ToString("0.00");
                    dataGridView1.Rows[ctr].Cells["SGSTAMT"].Value = v_SGSTAMT.ToString("0.00");
                    dataGridView1.Rows[ctr].Cells["IGSTAMT"].Value = v_IGSTAMT.ToString("0.00");
                    dataGridView1.Rows[ctr].Cells["CESSAMT"].Value = v_CESSAMT.ToString("0.00");

                    // Item count includes only rows with a non-zero quantity.
                    if (v_Qty != 0) x_ItCount = x_ItCount + 1;
                }

                // GST and cess totals are not rounded here; they enter the bill amount, which is
                // rounded as a whole.
                x_SaleAmt = Math.Round(x_SaleAmt, 2);
                x_DiscAmt = Math.Round(x_DiscAmt, 2);
                x_CD1Amt = Math.Round(x_CD1Amt, 2);

                // The coupon discount is a percentage of the coupon amount. Example: coupon 500 at
                // 10% gives 50.00.
                x_disc2couponamt = Math.Round((x_disc1couponamt * x_disc1couponperc) / 100, 2);

                if (x_cd2perc != 0)
                {
                    // With a CD2 percentage, CD2 is worked out on the gross bill after coupon and
                    // before freight; with zero percent the typed CD2 amount is used.
                    x_cd2amt = Math.Round(((x_SaleAmt - x_DiscAmt - x_CD1Amt + x_CGSTAMT + x_SGSTAMT + x_IGSTAMT + x_CESSAMT - x_disc2couponamt) * x_cd2perc) / 100, 2);
                }

                // Freight text is read here and printed on the invoice as "OTHER CHARGES".
                x_frtamt = Convert.ToDecimal(txtFrtAmt.Text.Trim().Length > 0 ? txtFrtAmt.Text : "0");
                // Example: sale 1000 − discount 100 − cash discount 18 + CGST 79.38 + SGST 79.38
                // gives 1040.76, which rounds to 1041 below.
                x_BillAmt = Math.Round(x_SaleAmt - x_DiscAmt - x_CD1Amt + x_CGSTAMT + x_SGSTAMT + x_IGSTAMT + x_CESSAMT - x_cd2amt - x_disc2couponamt + x_frtamt, 2);
                // Fractional part of the bill decides rounding: 0.50 and above goes up to the next
                // rupee, below 0.50 drops to the integer part. Example: 1234.49 becomes 1234,
                // 1234.50 becomes 1235. The (int) cast truncates toward zero.
                x_RndAmt = x_BillAmt - (int)x_BillAmt;
                if (x_RndAmt < 0.5m)
                {
                    x_RndAmt = (int)x_BillAmt;
                }
                else
                {
                    x_RndAmt = (int)x_BillAmt;
                    x_RndAmt += 1;
                }

                // Example: rounded 1041, down payment 200 and fee 50 give balance 841 and payable
                // 891.
                x_balanceamt = x_RndAmt - x_downpaymentamt;
                x_payableamt = x_RndAmt - x_downpaymentamt + x_processingfeeamt;
                // A count of zero is treated as one instalment so that the division below never
                // divides by zero.
                x_noofinstallments = x_noofinstallments == 0 ? 1 : x_noofinstallments;
                // Decimal division is left unrounded; 891 over 3 instalments gives 297, shown as
                // "297.00".
                x_installmentamt = x_payableamt / x_noofinstallments;
                // Processing fee, instalment count and instalment amount are cleared only after
                // the payable amount is worked out, so a fee present on this pass still counts in
                // payable and balance.
                if (ddlCreditType.SelectedIndex == 0)
                {
                    x_processingfeeamt = x_noofinstallments = x_installmentamt = 0;
                }

                // Computed values go back into the text boxes. txtCD2Amt now holds the computed
                // CD2, so the next pass reads it back as the typed amount.
                txtSaleAmt.Text = x_SaleAmt.ToString("0.00");
                txtDiscAmt.Text = x_DiscAmt.ToString("0.00");
                txtCD1Amt.Text = x_CD1Amt.ToString("0.00");
                txtCGSTAMT.Text = x_CGSTAMT.ToString("0.00");
                txtSGSTAMT.Text = x_SGSTAMT.ToString("0.00");
                txtIGSTAMT.Text = x_IGSTAMT.ToString("0.00");
                txtCessAmt.Text = x_CESSAMT.ToString("0.00");
                txtCD2Amt.Text = x_cd2amt.ToString("0.00");
                txtDisc1CouponAmt.Text = x_disc1couponamt.ToString("0.00");
                txtDisc1CouponPerc.Text = x_disc1couponperc.ToString("0.00");
                txtDisc2CouponAmt.Text = x_disc2couponamt.ToString("0.00");
                txtBillAmt.Text = x_BillAmt.ToString("0.00");
                txtDownPaymentAmt.Text = x_downpaymentamt.ToString("0.00");
                txtBalanceAmt.Text = x_balanceamt.ToString("0.00");
                txtProcessingFeeAmt.Text = x_processingfeeamt.ToString("0.00");
                txtPayableAmt.Text = x_payableamt.ToString("0.00");
                // Instalment count is shown with two decimals.
                txtNoOfInstallments.Text = x_noofinstallments.ToString("0.00");
                txtInstallmentAmt.Text = x_installmentamt.ToString("0.00");
                // The final amount box shows the same figure as payable.
                txtfinalamt.Text = x_payableamt.ToString("0.00");

                // The credit limit is checked against the rounded bill, and only when the limit is
                // non-zero and checking is switched on.
                if (_CheckMaxCrdYN && x_MaxCrdAmtAllowed != 0 && x_RndAmt >= x_MaxCrdAmtAllowed)
                {
                    toolStripStatusLabel1.Text = "Max credit limit allowed " + x_MaxCrdAmtAllowed.ToString();
                }
                else
                {
                    toolStripStatusLabel1.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; nothing after the failing step is written.
                MessageBox.Show(ex.Message);
            }
        }

        private void dataGridView1_Leave(object sender, EventArgs e)
        {
            // Totals are rebuilt each time focus leaves the grid.
            RowCalculations();
        }

        /// <summary>
        /// Asks for confirmation, with Yes as the default button. DOS print uses PrintInvoice.
        /// Otherwise a customer with a GSTIN gets the QR invoice report, opened by bill number. Any
        /// other customer gets the plain invoice report, given the bill number, x_Recno and the
        /// rbtnPrint choice. Both reports open modally.
        /// </summary>
        private void btnPrintBill_Click(object sender, EventArgs e)
        {
            DialogResult _res = MessageBox.Show("Print Bill ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (_res == DialogResult.Yes)
            {
                if (rbtnDosPrint.Checked)
                {
                    PrintInvoice();
                }
                else if (txtGSTIN.Text.Trim().Length > 0)
                {
                    Reports.Report_SalesInvoiceQR _R = new Reports.Report_SalesInvoiceQR(txtBillno.Text);
                    _R.ShowDialog();
                }
                else
                {
                    Reports.Report_SalesInvoice _R = new Reports.Report_SalesInvoice(txtBillno.Text, x_Recno, rbtnPrint.Checked);
                    _R.ShowDialog();
                }
            }
            // The form is cancelled whether or not the bill was printed.
            btnCancel.PerformClick();
        }
    }
}
