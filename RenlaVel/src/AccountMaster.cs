/*
 * Edits one account row in the database, keyed by the account code. Leaving the code field, or
 * opening the form with a code, calls ShowAccount, which asks Common_AccountDetails for that code
 * in the current financial year. Whether a row came back sets v_Update. That flag is the only
 * state linking load to save: btnSave_Click reads it to choose between the update and insert
 * procedures. A save that affects rows sets the flag, so saving again without re-entering the code
 * updates the row just written.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using RenlaVelPal;
using ZenviLin;

namespace RenlaVel
{
    /// <summary>
    /// Shows, adds and updates one AccountMaster row: code, name, group, address, state, GSTIN and
    /// credit limit. Leaving the code loads the account (update) or starts a new one (insert); Save
    /// writes through AccountMaster_Insert / AccountMaster_Update.
    /// </summary>
    public class AccountMaster : Form
    {
        private SelectFromMasterList ObjSml = new SelectFromMasterList();
        private PropertyCls Property = new PropertyCls();
        private TextBox txtAccountCode = new TextBox();
        private TextBox txtAccountName = new TextBox();
        private TextBox txtActGroupCode = new TextBox();
        private TextBox txtAddress1 = new TextBox();
        private TextBox txtAddress2 = new TextBox();
        private TextBox txtAddress3 = new TextBox();
        private TextBox txtStateCode = new TextBox();
        private TextBox txtGSTIN = new TextBox();
        private TextBox txtMaxCrdAmt = new TextBox();
        private Button btnSave = new Button();
        private Button btnCancel = new Button();
        /// <summary>
        /// True when the code matched an existing row at the last lookup, or after a save that
        /// affected rows. It makes btnSave_Click call AccountMaster_Update instead of
        /// AccountMaster_Insert.
        /// </summary>
        private bool v_Update;

        public AccountMaster() : this(string.Empty)
        {
        }

        public AccountMaster(string accountCode)
        {
            Text = "Account Master";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(430, 330);
            // KeyPreview lets the form's KeyDown see Escape before the focused box does, so Esc
            // closes the form from any field.
            KeyPreview = true;
            // Each label and box pair takes its own 30-pixel row starting at y = 12. Nine pairs
            // leave y at 282, so the buttons sit at 292, inside the 330-pixel client height.
            int y = 12;
            foreach (Control[] pair in new[] {
                new Control[] { new Label { Text = "Account Code" }, txtAccountCode },
                new Control[] { new Label { Text = "Account Name" }, txtAccountName },
                new Control[] { new Label { Text = "Group Code" }, txtActGroupCode },
                new Control[] { new Label { Text = "Address 1" }, txtAddress1 },
                new Control[] { new Label { Text = "Address 2" }, txtAddress2 },
                new Control[] { new Label { Text = "Address 3" }, txtAddress3 },
                new Control[] { new Label { Text = "State Code" }, txtStateCode },
                new Control[] { new Label { Text = "GSTIN" }, txtGSTIN },
                new Control[] { new Label { Text = "Credit Limit" }, txtMaxCrdAmt } })
            {
                // Labels sit 3 pixels lower than their boxes. Every box starts at x = 120 and is
                // 290 pixels wide.
                pair[0].Location = new Point(12, y + 3);
                pair[0].AutoSize = true;
                pair[1].Location = new Point(120, y);
                pair[1].Width = 290;
                Controls.AddRange(pair);
                y += 30;
            }
            btnSave.Text = "&Save";
            btnSave.Location = new Point(120, y + 10);
            btnCancel.Text = "&Cancel";
            btnCancel.Location = new Point(210, y + 10);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            txtAccountCode.Leave += txtAccountCode_Leave;
            btnSave.Click += btnSave_Click;
            btnCancel.Click += (s, e) => Close();
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            // The code is set before Load runs, so the Load handler can fetch an account passed to
            // the constructor. An empty code leaves the form blank for typing.
            txtAccountCode.Text = accountCode;
            Load += (s, e) => { if (txtAccountCode.Text.Trim().Length > 0) ShowAccount(); };
        }

        private void txtAccountCode_Leave(object sender, EventArgs e)
        {
            // A blank code skips the lookup, so tabbing past an empty code field leaves v_Update
            // and the other fields as they were.
            if (txtAccountCode.Text.Trim().Length > 0) ShowAccount();
        }

        /// <summary>Loads the account of the code typed, or clears the fields for a new one.</summary>
        private void ShowAccount()
        {
            // The lookup is scoped by the current financial year from MyGlobals as well as by the
            // trimmed code.
            Property.FY = MyGlobals.G_FY;
            Property.ACCOUNTCODE = txtAccountCode.Text.Trim();
            DataTable dt = ObjSml.Common_AccountDetails(Property);
            // Only the first returned row is used. With no row the account is new: the fields are
            // cleared, except State Code, which takes the firm's own state code, and Credit Limit,
            // which starts at "0".
            v_Update = dt.Rows.Count > 0;
            DataRow r = v_Update ? dt.Rows[0] : null;
            txtAccountName.Text = v_Update ? r["ACCOUNTNAME"].ToString() : "";
            txtActGroupCode.Text = v_Update ? r["ACTGROUPCODE"].ToString() : "";
            txtAddress1.Text = v_Update ? r["ADDRESS1"].ToString() : "";
            txtAddress2.Text = v_Update ? r["ADDRESS2"].ToString() : "";
            txtAddress3.Text = v_Update ? r["ADDRESS3"].ToString() : "";
            txtStateCode.Text = v_Update ? r["STATECODE"].ToString() : MyGlobals.G_STATECODE;
            txtGSTIN.Text = v_Update ? r["GSTIN"].ToString() : "";
            txtMaxCrdAmt.Text = v_Update ? r["MAXCRDAMT"].ToString() : "0";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            decimal limit;
            // Code, name and group are required, and entries made only of spaces count as empty.
            if (txtAccountCode.Text.Trim().Length == 0 || txtAccountName.Text.Trim().Length == 0 || txtActGroupCode.Text.Trim().Length == 0)
            {
                MessageBox.Show("Account Code, Name and Group Code are required", "Account Master", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // An empty credit limit is read as 0. Any other text must parse as a decimal in the
            // current culture, or the save stops with a message.
            if (!decimal.TryParse(txtMaxCrdAmt.Text.Trim().Length == 0 ? "0" : txtMaxCrdAmt.Text, out limit))
            {
                MessageBox.Show("Invalid Credit Limit", "Account Master", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                using (SqlConnection conn = MyGlobals.G_Conn())
                using (SqlCommand cmd = new SqlCommand(v_Update ? "AccountMaster_Update" : "AccountMaster_Insert", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The code is stored upper-cased, while ShowAccount looks it up only trimmed,
                    // exactly as typed.
                    cmd.Parameters.AddWithValue("@P_AccountCode", txtAccountCode.Text.Trim().ToUpper());
                    cmd.Parameters.AddWithValue("@P_AccountName", txtAccountName.Text.Trim());
                    cmd.Parameters.AddWithValue("@P_ActGroupCode", txtActGroupCode.Text.Trim());
                    cmd.Parameters.AddWithValue("@P_Address1", txtAddress1.Text.Trim());
                    cmd.Parameters.AddWithValue("@P_Address2", txtAddress2.Text.Trim());
                    cmd.Parameters.AddWithValue("@P_Address3", txtAddress3.Text.Trim());
                    // A blank state code reaches the procedure as DBNull. Other blank text fields
                    // are sent as empty strings.
                    cmd.Parameters.AddWithValue("@P_StateCode", txtStateCode.Text.Trim().Length == 0 ? (object)DBNull.Value : txtStateCode.Text.Trim());
                    cmd.Parameters.AddWithValue("@P_GSTIN", txtGSTIN.Text.Trim());
                    cmd.Parameters.AddWithValue("@P_MaxCrdAmt", limit);
                    cmd.Parameters.AddWithValue("@P_UserID", MyGlobals.G_USERID);
                    conn.Open();
                    // The success message and the switch to update mode happen only when the
                    // procedure reports at least one affected row. A count of zero shows nothing
                    // at all.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        v_Update = true;
                        MessageBox.Show("Account saved", "Account Master", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here, and only the message of its first error is
                // shown.
                MessageBox.Show(ex.Errors[0].Message, "Account Master", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
