using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    public class StartTests : FormTest
    {
        /// <summary>
        /// The result is reset to None before the OK handler runs, so a result left by an earlier
        /// attempt on the same form is not read as this attempt's result.
        /// </summary>
        private static DialogResult TryLogin(Login login, string user, string password)
        {
            Ui.Get<TextBox>(login, "txtUserId").Text = user;
            Ui.Get<TextBox>(login, "txtPassword").Text = password;
            login.DialogResult = DialogResult.None;
            Ui.Call(login, "btnOk_Click", login, EventArgs.Empty);
            return login.DialogResult;
        }

        [Fact]
        public void LoginAcceptsTheShippedAdminAndRefusesWrongOrInactiveUsers()
        {
            // An inactive user ('N') is inserted with a correct password, to show the active flag
            // alone is enough to refuse a login.
            Db.Exec("INSERT INTO UserMaster(USERID, UserName, PASSWORD, ACTIVEYN, Shopno) VALUES ('OLDUSER', 'OLD', 'old', 'N', 1)");
            using (Login login = new Login())
            {
                Assert.Equal(DialogResult.None, TryLogin(login, "ADMIN", "wrong"));
                Assert.Equal(DialogResult.None, TryLogin(login, "NOBODY", "admin"));
                Assert.Equal(DialogResult.None, TryLogin(login, "OLDUSER", "old"));
                // All three refusals give the same message, so the message does not say whether
                // the id, the password or the active flag failed.
                Assert.Equal(3, Ui.Messages.Count(m => m.Contains("Invalid User Id or Password")));
                Assert.Equal(DialogResult.OK, TryLogin(login, "ADMIN", "admin"));
            }
            Assert.Equal("ADMIN", MyGlobals.G_USERID);
            Assert.Equal("1", MyGlobals.G_SHOPNO);
            Assert.Equal("MAIN SHOP", MyGlobals.G_SHOPNAME);
            Assert.Equal("Maharashtra", MyGlobals.G_STATENAME);
            // G_FY is the two-digit year of the financial year's start; a start in 2024 gives
            // "24". Today has to fall between the start and the end.
            DateTime from = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);
            Assert.True(from <= DateTime.Today && DateTime.Today <= Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO));
            Assert.Equal(from.ToString("yy"), MyGlobals.G_FY);
        }

        private static MainMenu OpenMainMenu()
        {
            MainMenu menu = new MainMenu();
            menu.Show();
            return menu;
        }

        private static ToolStripItemCollection Children(MainMenu menu, string text)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)Ui.Get<MenuStrip>(menu, "menuStrip").Items.Cast<ToolStripItem>().First(i => i.Text == text);
            // The top item is clicked through its handler first, as a user would, and its children
            // are read only after that.
            Ui.Call(menu, "MainMenu_OnClick", item, EventArgs.Empty);
            return item.DropDownItems;
        }

        [Fact]
        public void AdminSeesEveryMenuAndAChildOpensItsForm()
        {
            MainMenu menu = OpenMainMenu();
            string[] top = Ui.Get<MenuStrip>(menu, "menuStrip").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
            Assert.Equal(new[] { "&Master", "&Transactions", "&Reports", "&Accounts", "&E-Filling", "&Admin", "&Help", "&LogOut" }, top);
            ToolStripItemCollection master = Children(menu, "&Master");
            Assert.Equal(9, master.Count);

            Ui.Call(menu, "SelectedChildMenu_OnClick", master.Cast<ToolStripItem>().First(i => i.Text == "&HSN Master"), EventArgs.Empty);
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is CommodityMaster);

            // Choosing Account Groups is expected to leave the number of open forms unchanged and
            // to show no message.
            int open = Application.OpenForms.Count;
            Ui.Call(menu, "SelectedChildMenu_OnClick", master.Cast<ToolStripItem>().First(i => i.Text == "Account &Groups"), EventArgs.Empty);
            Assert.Equal(open, Application.OpenForms.Count);
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void AnotherUserSeesOnlyTheChildrenHisRightsGrant()
        {
            Db.Exec("INSERT INTO UserMaster(USERID, UserName, PASSWORD, ACTIVEYN, Shopno) VALUES ('CLERK', 'CLERK', 'clerk', 'Y', 1)");
            // This is a single view right, and the menu is expected to show only Master, with one
            // child, and LogOut.
            Db.Exec("INSERT INTO UserRights(USERID, MENUID, VVIEW) VALUES ('CLERK', 28, 'Y')");
            try
            {
                Assert.True(Program.LogIn("CLERK", "clerk"));
                MainMenu menu = OpenMainMenu();
                string[] top = Ui.Get<MenuStrip>(menu, "menuStrip").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                Assert.Equal(new[] { "&Master", "&LogOut" }, top);
                Assert.Equal(new[] { "&HSN Master" }, Children(menu, "&Master").Cast<ToolStripItem>().Select(i => i.Text).ToArray());
            }
            finally
            {
                // The later tests share the logged-in globals, because Db.Ready logs in only once,
                // so ADMIN is restored even when an assert fails.
                Assert.True(Program.LogIn("ADMIN", "admin"));
            }
        }

        [Fact]
        public void LogOutCloseAndEscapeAskBeforeExiting()
        {
            MainMenu menu = OpenMainMenu();
            // Answering No to every question keeps the menu open, so all three ways out can be
            // tried on the same form.
            Ui.Answer = text => DialogResult.No;
            Children(menu, "&LogOut");
            Ui.Call(menu, "SelectedChildMenu_OnClick", Children(menu, "&Master").Cast<ToolStripItem>().First(i => i.Text == "&Close"), EventArgs.Empty);
            Ui.Call(menu, "MainMenu_KeyDown", menu, new KeyEventArgs(Keys.Escape));
            // The LogOut question starts with a space. Close and Escape both ask the same exit
            // question.
            Assert.Equal(new[] { " LogOut ?", "Exit Application ?", "Exit Application ?" }, Ui.Messages.ToArray());
            Assert.True(menu.Visible);
        }

        [Fact]
        public void WithoutTheLicenceKeyTheProgramRunsReadOnlyAndTheLicenceServerRefuses()
        {
            // This test needs the licence key to be absent under the current user. It checks the
            // key is still absent at the end, so the refused server wrote none.
            Assert.Null(Registry.CurrentUser.OpenSubKey("SOFTWARE\\MICROSOFT\\PathFinders"));
            Program.LoadLicence();
            Assert.True(MyGlobals.G_READONLY);
            MainMenu menu = OpenMainMenu();
            Assert.True(menu.Visible);
            // Opening the menu read-only shows exactly one message. G_READONLY stays true, and
            // FormTest.Dispose resets it.
            Assert.Single(Ui.Messages);
            Assert.True(MyGlobals.G_READONLY);
            Assert.Null(Registry.CurrentUser.OpenSubKey("SOFTWARE\\MICROSOFT\\PathFinders"));
        }
    }
}
