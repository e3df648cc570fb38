/*
 * Shows one account's ledger in a grid for a date range. The code comes from the constructor, from
 * typing, or from the Help_Accounts picker, and ShowLedger does all the loading. ShowLedger first
 * fetches the account name through Common_AccountDetails. It then fills the grid from
 * Report_AccountLedger, using the same Property object, which by then carries FY, code and both
 * dates. The grid columns are fixed and bound by name, so the report table must supply TRANSDATE,
 * VOUCHERNO, PASSEDFROM, NARRATION and the three amount columns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RenlaVelPal;
using ZenviLin;

namespace RenlaVel.Accounts
{
    /// <summary>
    /// The ledger of one account for a period through Report_AccountLedger: the opening balance,
    /// then each entry (date, voucher, narration, debit, credit) with the running balance; the last
    /// balance is the closing one. Opened from the menu (account F1 or double-click → Help_Accounts)
    /// or by the trial balance for an account, FY start to its date. Esc closes.
    /// </summary>
    public class AccountLedger : Form
    {
        private SelectFromMasterList ObjSml = new SelectFromMasterList();
        private PropertyCls Property = new PropertyCls();
        private TextBox txtAccountCode = new TextBox();
        private Label lblAccountName = new Label();
        private DateTimePicker dtpFromDate = new DateTimePicker();
        private DateTimePicker dtpToDate = new DateTimePicker();
        private Button btnShow = new Button();
        private DataGridView dataGridView1 = new DataGridView();

        /// <summary>
        /// The parameterless form runs from the financial year's first day in MyGlobals to today,
        /// with no account chosen.
        /// </summary>
        public AccountLedger() : this(string.Empty, Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM), DateTime.Today)
        {
        }

        public AccountLedger(string accountCode, DateTime from, DateTime to)
        {
            Text = "Account Ledger";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(900, 560);
            KeyPreview = true;
            Controls.Add(new Label { Text = "Account", Location = new Point(8, 11), AutoSize = true });
            txtAccountCode.SetBounds(65, 8, 90, 20);
            lblAccountName.SetBounds(160, 11, 250, 20);
            Controls.Add(new Label { Text = "From", Location = new Point(420, 11), AutoSize = true });
            dtpFromDate.SetBounds(460, 8, 100, 20);
            Controls.Add(new Label { Text = "To", Location = new Point(570, 11), AutoSize = true });
            dtpToDate.SetBounds(595, 8, 100, 20);
            // Both pickers share one custom format, so dates read dd/MM/yyyy whatever the system
            // culture.
            dtpFromDate.Format = dtpToDate.Format = DateTimePickerFormat.Custom;
            dtpFromDate.CustomFormat = dtpToDate.CustomFormat = "dd/MM/yyyy";
            btnShow.Text = "&Show";
            btnShow.Location = new Point(710, 7);
            dataGridView1.SetBounds(0, 36, 900, 524);
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            // With AutoGenerateColumns off, only the seven columns defined below appear. Each is
            // bound through DataPropertyName to the report column of the same name.
            dataGridView1.AutoGenerateColumns = false;
            // Each entry gives column name, header text and width in pixels. The width string is
            // read with int.Parse.
            foreach (string[] c in new[] { new[] { "TRANSDATE", "Date", "80" }, new[] { "VOUCHERNO", "Voucher", "70" }, new[] { "PASSEDFROM", "From", "90" },
                new[] { "NARRATION", "Narration", "250" }, new[] { "DEBITAMT", "Debit", "110" }, new[] { "CREDITAMT", "Credit", "110" }, new[] { "BALANCEAMT", "Balance", "120" } })
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn { Name = c[0], DataPropertyName = c[0], HeaderText = c[1], Width = int.Parse(c[2]) };
                if (c[0] == "TRANSDATE") col.DefaultCellStyle.Format = "dd/MM/yyyy";
                // Any column whose name ends in AMT (debit, credit, balance) is right-aligned.
                if (c[0].EndsWith("AMT")) col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridView1.Columns.Add(col);
            }
            Controls.AddRange(new Control[] { txtAccountCode, lblAccountName, dtpFromDate, dtpToDate, btnShow, dataGridView1 });
            // F1 or a double-click on the code opens the account picker and passes it the current
            // text.
            txtAccountCode.KeyDown += (s, e) => { if (e.KeyCode == Keys.F1) DisplayAccountList(); };
            txtAccountCode.MouseDoubleClick += (s, e) => DisplayAccountList();
            btnShow.Click += btnShow_Click;
            KeyDown += AccountLedger_KeyDown;
            txtAccountCode.Text = accountCode;
            dtpFromDate.Value = from;
            dtpToDate.Value = to;
            // Opening with a code shows the ledger at once. Without one, the user must pick or
            // type a code and press Show.
            Load += (s, e) => { if (txtAccountCode.Text.Trim().Length > 0) ShowLedger(); };
        }

        private void AccountLedger_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
        }

        private void DisplayAccountList()
        {
            Help_Accounts objAccountHelpList = new Help_Accounts(txtAccountCode.Text, null);
            objAccountHelpList.Closing += new CancelEventHandler(objAccountHelpList_Closing);
            objAccountHelpList.ShowDialog();
        }

        private void objAccountHelpList_Closing(object sender, CancelEventArgs e)
        {
            Help_Accounts c = (Help_Accounts)sender;
            // Only a picker closed by Enter or double-click supplies a code. Any other way of
            // closing leaves the current account and grid untouched.
            if (c.v_KeyPressed == "ENTER" || c.v_KeyPressed == "DOUBLECLICK")
            {
                txtAccountCode.Text = c.v_AccountCode;
                ShowLedger();
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            ShowLedger();
        }

        private void ShowLedger()
        {
            Property.FY = MyGlobals.G_FY;
            Property.ACCOUNTCODE = txtAccountCode.Text.Trim();
            DataTable dt = ObjSml.Common_AccountDetails(Property);
            // An unknown code gives an empty name, but the ledger report still runs for that code.
            lblAccountName.Text = dt.Rows.Count > 0 ? dt.Rows[0]["ACCOUNTNAME"].ToString() : "";
            // Only the date part of each picker is sent, so the range runs on whole days.
            Property.XDT1 = dtpFromDate.Value.Date;
            Property.XDT2 = dtpToDate.Value.Date;
            dataGridView1.DataSource = ObjSml.Report_AccountLedger(Property);
            // The window title repeats the code and name shown in the header.
            Text = "Account Ledger - " + txtAccountCode.Text.Trim() + " " + lblAccountName.Text;
        }
    }
}
