/*
 * Shows a fixed-size modal dialog that collects a user id and a masked password and passes them to
 * Program.LogIn. Only a successful check sets DialogResult.OK, and that is what lets Main go on to
 * the main menu. A refused pair or a thrown error shows a message box and keeps the dialog open
 * for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenlaVel
{
    /// <summary>
    /// The login dialog of the start: user id and password, checked by Program.LogIn. A wrong pair
    /// is refused and may be tried again; Cancel ends the program.
    /// </summary>
    public class Login : Form
    {
        private TextBox txtUserId = new TextBox();
        private TextBox txtPassword = new TextBox();
        private Button btnOk = new Button();
        private Button btnCancel = new Button();

        public Login()
        {
            Text = "Login";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 130);
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(new Label { Text = "User Id", Location = new Point(15, 18), AutoSize = true });
            Controls.Add(new Label { Text = "Password", Location = new Point(15, 50), AutoSize = true });
            txtUserId.Location = new Point(100, 15);
            txtUserId.Width = 180;
            txtPassword.Location = new Point(100, 47);
            txtPassword.Width = 180;
            txtPassword.UseSystemPasswordChar = true;
            btnOk.Text = "&Login";
            btnOk.Location = new Point(100, 85);
            btnCancel.Text = "&Cancel";
            btnCancel.Location = new Point(190, 85);
            // Giving Cancel a DialogResult closes the modal dialog with Cancel, which Main treats
            // as quitting. The Login button has none, so the dialog stays open until btnOk_Click
            // sets OK.
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { txtUserId, txtPassword, btnOk, btnCancel });
            // AcceptButton makes Enter in either box run the check, and CancelButton makes Esc
            // cancel.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            btnOk.Click += btnOk_Click;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (Program.LogIn(txtUserId.Text, txtPassword.Text))
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
                MessageBox.Show("Invalid User Id or Password", "Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached only on failure: the user id is kept and the password is cleared for
            // retyping.
            txtPassword.Clear();
            txtPassword.Focus();
        }
    }
}
