/*
 * Declares the controls and working fields of a sales billing form, and releases the form's
 * component container when the form is disposed. The controls cover the customer account, an item
 * grid with per-line rate, discount and tax columns, bill totals, instalment details and
 * print-mode choices. The decimal fields hold per-line and per-bill amounts, and the string and
 * StreamWriter fields hold print text. The SqlTransaction field keeps one transaction reachable
 * across the form's methods.
 */
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;

using Microsoft.Reporting.WinForms;
using System.Drawing.Printing;
using QRCoder;
using Newtonsoft.Json;
using ZenviLin;

namespace RenlaVel
{
    public partial class Sales : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds any non-control components attached to the form, so they can be disposed together;
        /// it stays null if none were added.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from the finalizer, where managed objects
            // must not be touched, so the container is released only on an explicit Dispose; the
            // null check covers a form with no container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths so that the Form base class releases its window handle and child
            // controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid of sale lines; its columns are the DataGridViewTextBoxColumn fields declared below.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        /// <summary>
        /// Bill-level amount boxes; values typed or shown here are text and have to be parsed
        /// before any arithmetic.
        /// </summary>
        private System.Windows.Forms.TextBox txtSaleAmt;
        private System.Windows.Forms.TextBox txtBillAmt;
        private System.Windows.Forms.TextBox txtDiscAmt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSave;
        /// <summary>
        /// Customer account fields: code, name, three address lines, GSTIN, state, type and opening
        /// balances.
        /// </summary>
        private System.Windows.Forms.TextBox txtOpBalAmt;
        private System.Windows.Forms.TextBox txtAddress3;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.TextBox txtAddress1;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.TextBox txtAccountCode;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtBillno;
        private System.Windows.Forms.TextBox txtSGSTAMT;
        private System.Windows.Forms.TextBox txtCGSTAMT;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtGSTIN;
        private System.Windows.Forms.ComboBox ddlPymtType;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Button btnAutoItemHelpYN;
        /// <summary>
        /// Each tax appears as a pair of columns, a rate (GST, CGST, SGST, IGST, cess) followed by
        /// its amount, so a line's taxes can be read without recomputing them.
        /// </summary>
        private DataGridViewTextBoxColumn ITEMCODE;
        private DataGridViewTextBoxColumn ITEMNAME;
        private DataGridViewTextBoxColumn HSNCODE;
        private DataGridViewTextBoxColumn uom;
        private DataGridViewTextBoxColumn PurchRate;
        private DataGridViewTextBoxColumn SALERATE;
        private DataGridViewTextBoxColumn BASICRATE;
        private DataGridViewTextBoxColumn QTY;
        private DataGridViewTextBoxColumn DISCperc;
        private DataGridViewTextBoxColumn DISCAMT;
        private DataGridViewTextBoxColumn cd1amt;
        private DataGridViewTextBoxColumn GST;
        private DataGridViewTextBoxColumn CGST;
        private DataGridViewTextBoxColumn CGSTAMT;
        private DataGridViewTextBoxColumn SGST;
        private DataGridViewTextBoxColumn SGSTAMT;
        private DataGridViewTextBoxColumn IGST;
        private DataGridViewTextBoxColumn IGSTAMT;
        private DataGridViewTextBoxColumn cess;
        private DataGridViewTextBoxColumn cessamt;
        private DataGridViewTextBoxColumn AMOUNT;
        private System.Windows.Forms.DateTimePicker dtpTransdate;
        private System.Windows.Forms.TextBox txtCCNO;
        private System.Windows.Forms.TextBox txtCcnoRemarks;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtDisc2CouponAmt;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtDisc1CouponPerc;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtDisc1CouponAmt;
        private System.Windows.Forms.TextBox txtCD1Amt;
        private System.Windows.Forms.Label lblCd1Amt;
        private System.Windows.Forms.TextBox txtIGSTAMT;
        private System.Windows.Forms.Label lblDisc2Amt;
        private System.Windows.Forms.TextBox txtCD1Perc;
        private System.Windows.Forms.Label lblCd1Perc;
        private System.Windows.Forms.Label lblDisc1Amt;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtFrtAmt;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtBalanceAmt;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        /// <summary>
        /// Instalment section: down payment, processing fee, payable amount, number of instalments
        /// and instalment amount.
        /// </summary>
        private System.Windows.Forms.TextBox txtNoOfInstallments;
        private System.Windows.Forms.TextBox txtPayableAmt;
        private System.Windows.Forms.TextBox txtProcessingFeeAmt;
        private System.Windows.Forms.TextBox txtInstallmentAmt;
        private System.Windows.Forms.TextBox txtDownPaymentAmt;
        private System.Windows.Forms.TextBox txtCD2Amt;
        private System.Windows.Forms.Label lblCD2Amt;
        private System.Windows.Forms.TextBox txtCD2Perc;
        private System.Windows.Forms.Label lblCD2Perc;
        private System.Windows.Forms.Label lblCreditType;
        private System.Windows.Forms.ComboBox ddlCreditType;
        private System.Windows.Forms.TextBox txtStateName;
        private System.Windows.Forms.TextBox txtStateCode;
        private System.Windows.Forms.TextBox txtMaxCrdAllowed;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCessAmt;
        private System.Windows.Forms.TextBox txtfinalamt;
        private System.Windows.Forms.TextBox txtOpBal1Time;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;

        /// <summary>
        /// Integer counters shared across the form's methods; as fields they start at zero for each
        /// new form.
        /// </summary>
        private int x_Recno;
        private int v_Count;
        private int x_ItCount;
        /// <summary>
        /// Working values for a single item line; decimal keeps currency arithmetic free of binary
        /// rounding, for example 0.1m + 0.2m is exactly 0.3m.
        /// </summary>
        decimal v_srate, v_brate, v_BQty, v_Qty, v_DiscPerc, v_DiscAmt, v_CD1Perc, v_CD1Amt;
        decimal v_GST, v_GSTAMT, v_CGST, v_CGSTAMT, v_SGST, v_SGSTAMT;
        decimal v_IGST, v_IGSTAMT;
        decimal v_CESS, v_CESSAMT;
        decimal v_Amount, v_NetAmount;
        /// <summary>
        /// Bill-level totals and credit limits, kept apart from the per-line v_ fields so line work
        /// does not overwrite bill values.
        /// </summary>
        decimal x_OpBalAmt;
        decimal x_MaxPurchAmtGlobal, x_MaxCrdAmtAct, x_MaxCrdAmtLed, x_MaxCrdAmtAllowed;
        decimal x_SaleAmt;
        decimal x_DiscAmt, x_cd1perc, x_CD1Amt, x_cd2perc, x_cd2amt;
        decimal x_CGSTAMT, x_SGSTAMT, x_IGSTAMT, x_CESSAMT, x_frtamt;
        /// <summary>
        /// Rounding, coupon, down-payment and instalment totals for the whole bill; all start at
        /// zero until assigned.
        /// </summary>
        decimal x_BillAmt, x_RndAmt, x_netamt, x_disc1couponamt, x_disc1couponperc, x_disc2couponamt, x_downpaymentamt, x_balanceamt, x_processingfeeamt, x_payableamt, x_noofinstallments, x_installmentamt;


        /// <summary>
        /// These strings stay null until assigned, so code that reads them before then gets null
        /// rather than an empty string.
        /// </summary>
        string x_UserID;
        string x_Shopno;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Button btnPrintBill;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtAccounttype;
        /// <summary>
        /// Print-mode choices; radio buttons that share a parent container are mutually exclusive
        /// in WinForms, so only one of these three can be checked at a time.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtnDisplaynPrint;
        private System.Windows.Forms.RadioButton rbtnDosPrint;
        private System.Windows.Forms.RadioButton rbtnPrint;
        string v_ProcedureName;
        string v_remarks;
        int v_len;
        int lctr;
        /// <summary>
        /// Text pieces and counters used to build printed output line by line.
        /// </summary>
        string v_head1, v_hl, v_hll, v_dline;
        string v_prnfilename;
        /// <summary>
        /// Writer kept as a field so several methods can append to the same file; StreamWriter
        /// buffers, so output is complete only after it is flushed or closed.
        /// </summary>
        StreamWriter sw;

        /// <summary>
        /// Shared transaction; while a SqlConnection has a pending local transaction, each
        /// SqlCommand on it must have its Transaction property set to that transaction or
        /// ExecuteNonQuery and similar calls throw.
        /// </summary>
        SqlTransaction Tran;

    }
}
