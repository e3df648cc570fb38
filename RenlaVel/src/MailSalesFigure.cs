/*
 * On load, this form reads a stored date from the config table, fetches a two-table transaction
 * report for that date, lays it out as fixed-width plain text and emails it over SMTP. A
 * successful send then writes today's date back into the same config row. That row is read at the
 * start and written after the send, so the next load reports from the date saved by the last
 * successful run. Nothing is shown to the user, and the whole job runs inside the Load handler.
 */
using ZenviLin;
using RenlaVelPal;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace RenlaVel {
    public class MailSalesFigure : Form {
        SqlHelp ObjSqlHelp = new SqlHelp();
        SelectFromMasterList ObjSml = new SelectFromMasterList();

        /// <summary>
        /// This holds the fiscal year and date range for the report call; it is filled anew on each
        /// load.
        /// </summary>
        PropertyCls Property = new PropertyCls();

        private IContainer components = null;

        public MailSalesFigure() {
            InitializeComponent();
        }

        private void MailSalesFigure_Load(object sender, EventArgs e) {

            DateTime DateToBeConsider = DateTime.Today;

            DataTable dt = ObjSqlHelp.U_ExecuteQueryDataTable("select * from asplconfig where cfgvarname='LTD_TOTALTRANSACTION'");
            if (dt.Rows.Count > 0) {
                DateToBeConsider = Convert.ToDateTime(dt.Rows[0]["cfgvarvalue"].ToString());
                // If the stored date is today, the report moves back nineteen days, so a second
                // run on the same day reports on that earlier date.
                if (DateToBeConsider == DateTime.Today)
                   DateToBeConsider=DateToBeConsider.AddDays(-19);
            }
            DataSet ResultDs = new DataSet();
            
            Property.FY = MyGlobals.G_FY;
            Property.XDT1 = DateToBeConsider;
            Property.XDT2 = DateToBeConsider;
            
            ResultDs = ObjSml.Report_TotalTransactions(Property);            

            // Mail is sent only when either table has rows. Otherwise the config row is left
            // alone, so the next load retries the same date.
            if (ResultDs.Tables[0].Rows.Count > 0 || ResultDs.Tables[1].Rows.Count>0) {
                String TType = string.Empty;
                String Subj = "Total Transaction of " + DateToBeConsider.ToString("dd-MMM-yyyy");
                String Body1 = string.Empty;
                String Body2 = string.Empty;

                MailMessage Msg = new MailMessage();

                // Recepient E-Mail Address.  
                Msg.To.Add("recipient@sender.example");

                Body2 = "Daily Transaction details - " + DateToBeConsider.ToString("dd-MMM-yyyy");
                Body2 += "\n\nPurType   Purchamt   Discamt    VATAmt    SATAmt    Frtamt    Othamt    Invamt\n";
                Body2 += "".PadRight(78, '-') + "\n";
                // Each purchase row gets an 8-character label and seven 10-wide columns, 78
                // characters in all, which matches the separator width. A bt of Y or N maps to a
                // label, and any other value prints as Total.
                foreach (DataRow dr in ResultDs.Tables[0].Rows) {
                    if (dr["bt"].ToString() == "Total")
                        Body2 += "".PadRight(78, '-') + "\n";

                    Body2 +=(dr["bt"].ToString() == "Y" ? "RegPurch" : (dr["bt"].ToString() == "N" ? "NonRegis" : "Total")).PadRight(8, ' ');

                    Body2 += dr["purchamt"].ToString().PadLeft(10, ' ') + dr["discamt"].ToString().PadLeft(10, ' ');
                    Body2 += dr["taxamt"].ToString().PadLeft(10, ' ') + dr["taxamt2"].ToString().PadLeft(10, ' ');
                    Body2 += dr["Frtamt"].ToString().PadLeft(10, ' ') + dr["Othamt"].ToString().PadLeft(10, ' ');
                    Body2 += dr["Invamt"].ToString().PadLeft(10, ' ') + "\n";
                }

                decimal SaleAmtT = 0, TaxAmtT = 0, BillAmtT = 0, RoundOffT = 0, RndAmtT = 0;
                // The outer loop has no increment of its own. The inner loop advances i with j,
                // consuming one run of consecutive rows that share a transtype. Non-adjacent rows
                // of the same type therefore form separate groups, each with its own subtotal.
                for (int i = 0; i < ResultDs.Tables[1].Rows.Count; ) {
                    if (i == 0) {
                        Body2 += "\nTransactionType       SaleAmt    TaxAmt   BillAmt  RoundOff    RndAmt\n";
                        Body2 += "".PadRight(69, '-') + "\n";
                    }

                    TType = ResultDs.Tables[1].Rows[i]["transtype"].ToString();
                    for (int j = i; j <ResultDs.Tables[1].Rows.Count && ResultDs.Tables[1].Rows[j]["transtype"].ToString() == TType; j++,i++) {                        
                        // The 18-wide label plus an 11-wide column and four 10-wide columns give
                        // 69 characters, the width of these separators.
                        Body2 += (ResultDs.Tables[1].Rows[j]["transtype"].ToString() + " Shop " + ResultDs.Tables[1].Rows[j]["shopno"].ToString()).PadRight(18, ' ');
                        Body2 += ResultDs.Tables[1].Rows[j]["saleamt"].ToString().PadLeft(11, ' ') + ResultDs.Tables[1].Rows[j]["taxamt"].ToString().PadLeft(10, ' ');
                        Body2 += ResultDs.Tables[1].Rows[j]["billamt"].ToString().PadLeft(10, ' ') + ResultDs.Tables[1].Rows[j]["roundoff"].ToString().PadLeft(10, ' ');
                        Body2 += ResultDs.Tables[1].Rows[j]["rndamt"].ToString().PadLeft(10, ' ') + "\n";

                        // Each value is converted from its string form, so a null cell (empty
                        // string) throws a FormatException and stops the whole load.
                        SaleAmtT += Convert.ToDecimal(ResultDs.Tables[1].Rows[j]["saleamt"].ToString());
                        TaxAmtT  += Convert.ToDecimal(ResultDs.Tables[1].Rows[j]["taxamt"].ToString());
                        BillAmtT += Convert.ToDecimal(ResultDs.Tables[1].Rows[j]["billamt"].ToString());
                        RoundOffT += Convert.ToDecimal(ResultDs.Tables[1].Rows[j]["roundoff"].ToString());
                        RndAmtT += Convert.ToDecimal(ResultDs.Tables[1].Rows[j]["rndamt"].ToString());
                    }
                                       
                    Body2 += "".PadRight(69, '-') + "\n";
                    Body2 += "Total".PadRight(18, ' ');
                    Body2 += SaleAmtT.ToString().PadLeft(11, ' ') + TaxAmtT.ToString().PadLeft(10, ' ');
                    Body2 += BillAmtT.ToString().PadLeft(10, ' ') + RoundOffT.ToString().PadLeft(10, ' ');
                    Body2 += RndAmtT.ToString().PadLeft(10, ' ') + "\n\n";

                    // The group totals are reset here so the next transtype run starts from zero.
                    SaleAmtT = RndAmtT = BillAmtT = TaxAmtT = RoundOffT = 0;
                }

                if (ResultDs.Tables[0].Rows.Count > 0) {
                    // (78 − 17) / 2 = 30, giving 31 dashes, the 17-character text, then 30 dashes,
                    // 78 characters in all.
                    int rpad1 = (78 - "End of the Report".Length) / 2;
                    Body2 += "".PadRight(rpad1 + 1, '-');
                    Body2 += "End of the Report" +"".PadRight(rpad1,'-');
                }else if (ResultDs.Tables[1].Rows.Count > 0) {
                    // (68 − 17) / 2 = 25, giving 25 + 17 + 25 = 67 characters.
                    int rpad1 = (68 - "End of the Report".Length) / 2;
                    Body2 += "".PadRight(rpad1, '-');
                    Body2 += "End of the Report" + "".PadRight(rpad1, '-');
                }

                Body2 +="\n"+ DateTime.Now.ToString()+ "\n\n\n";
                
                Msg.Subject = Subj;
                Msg.From = new MailAddress("support@sender.example");
                // Body1 is never assigned, so the body is just Body2.
                Msg.Body += Body1 + Body2;

                SmtpClient smtp = new SmtpClient("mail.sender.example");
                // The password comes from the SalesFigureMailPassword app setting.
                smtp.Credentials = new NetworkCredential("support@sender.example", System.Configuration.ConfigurationManager.AppSettings["SalesFigureMailPassword"]);

                // If Send throws, the config update below is skipped and the stored date does not
                // advance.
                smtp.Send(Msg);

                // Today is stored as yyyy.MM.dd, which Convert.ToDateTime parses on the next load.
                string updstr = "Update Asplconfig set cfgvarvalue='" + DateTime.Today.ToString("yyyy.MM.dd") + "' where cfgvarname='LTD_TOTALTRANSACTION'";
                int k=ObjSqlHelp.U_ExecuteNonQuery(updstr);
            }


        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hooking Load here is what starts the mail run when the form is shown.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "MailSalesFigure";
            this.Text = "MailSalesFigure";
            this.Load += new System.EventHandler(this.MailSalesFigure_Load);
            this.ResumeLayout(false);
        }

    }
}
