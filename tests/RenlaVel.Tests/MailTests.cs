using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviLin;

namespace RenlaVel.Tests
{
    /// <summary>
    /// The daily totals mail, received by the SMTP stand-in that tests/run.sh starts (stubs/Smtp, writing to
    /// &lt;temp&gt;/mail/). Mails of other runs may land there too: each test reads only the files it caused.
    /// </summary>
    public class MailTests : FormTest
    {
        /// <summary>
        /// Each received mail is written as a file in this folder.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "mail");
        private static readonly DateTime Yesterday = DateTime.Today.AddDays(-1);
        /// <summary>
        /// Only mails with this subject are counted, which keeps unrelated mails out.
        /// </summary>
        private static readonly string Subject = "Subject: Total Transaction of " + Yesterday.ToString("dd-MMM-yyyy");
        /// <summary>
        /// Order matters: BillsOfYesterday and Dispose take the purchase, the two sales and the
        /// return by index.
        /// </summary>
        private readonly string[] bills = { Db.Unique("MP"), Db.Unique("MS"), Db.Unique("MS"), Db.Unique("MR") };

        private static void StoredDate(DateTime day)
        {
            // Deleted first so exactly one row holds the date, stored as yyyy.MM.dd.
            Db.Exec("DELETE FROM asplconfig WHERE cfgvarname = 'LTD_TOTALTRANSACTION'");
            Db.Exec("INSERT INTO asplconfig VALUES ('LTD_TOTALTRANSACTION', @p0)", day.ToString("yyyy.MM.dd"));
        }

        private static DateTime StoredDate()
        {
            return Convert.ToDateTime(Db.Scalar("SELECT cfgvarvalue FROM asplconfig WHERE cfgvarname = 'LTD_TOTALTRANSACTION'").ToString());
        }

        /// <summary>A purchase (registered), two sales bills of shop 1 and a sales return, all of yesterday.</summary>
        private void BillsOfYesterday()
        {
            string fy = MyGlobals.G_FY;
            // Invamt 1085 = 1000 - 10 + 90 + 0 + 5 + 0.
            Db.Exec("INSERT INTO PurchaseMaster(FY, Billno, BT, shopno, Transdate, Accountcode, Purchamt, Discamt, Taxamt, Taxamt2, Frtamt, Othamt, Invamt) VALUES (@p0, @p1, 'Y', 1, @p2, 'CASH', 1000, 10, 90, 0, 5, 0, 1085)", fy, bills[0], Yesterday);
            Db.Exec("INSERT INTO SalesMaster(FY, Billno, Shopno, Bt, PymtType, Credittype, Transdate, Accountcode, Accountname, Userid, SaleAmt, cgstamt, sgstamt, BillAmt, RndAmt) VALUES (@p0, @p1, 1, 'S', 0, 0, @p2, 'CASH', 'CASH', 'ADMIN', 100, 9, 9, 118.40, 118)", fy, bills[1], Yesterday);
            Db.Exec("INSERT INTO SalesMaster(FY, Billno, Shopno, Bt, PymtType, Credittype, Transdate, Accountcode, Accountname, Userid, SaleAmt, cgstamt, sgstamt, BillAmt, RndAmt) VALUES (@p0, @p1, 1, 'S', 0, 0, @p2, 'CASH', 'CASH', 'ADMIN', 50, 2.5, 2.5, 55, 55)", fy, bills[2], Yesterday);
            Db.Exec("INSERT INTO SalesReturn(FY, Billno, Shopno, PymtType, Transdate, Accountcode, Accountname, Userid, SaleAmt, igstamt, BillAmt, RndAmt) VALUES (@p0, @p1, 1, 'P', @p2, 'CASH', 'CASH', 'ADMIN', 20, 3.6, 23.60, 24)", fy, bills[3], Yesterday);
        }

        public override void Dispose()
        {
            Db.Exec("DELETE FROM PurchaseMaster WHERE Billno = @p0", bills[0]);
            Db.Exec("DELETE FROM SalesMaster WHERE Billno IN (@p0, @p1)", bills[1], bills[2]);
            Db.Exec("DELETE FROM SalesReturn WHERE Billno = @p0", bills[3]);
            base.Dispose();
        }

        /// <summary>Starts the main menu (as the program does after login) and waits for its mail worker.</summary>
        private static void StartProgram()
        {
            MainMenu menu = new MainMenu();
            menu.Show();
            BackgroundWorker worker = Ui.Get<BackgroundWorker>(menu, "backgroundWorker1");
            // Messages are pumped while waiting, for up to 60 seconds, so the worker's completion
            // posted to this thread can run.
            for (DateTime until = DateTime.Now.AddSeconds(60); worker.IsBusy && DateTime.Now < until; ) Ui.Pump();
            Assert.False(worker.IsBusy, "the mail worker did not finish");
        }

        /// <summary>The texts of the mails of yesterday's totals the action caused.</summary>
        private static string[] MailsOf(Action action)
        {
            Directory.CreateDirectory(Folder);
            string[] before = Directory.GetFiles(Folder);
            action();
            // Only files that are new since the snapshot and carry yesterday's subject count.
            return Directory.GetFiles(Folder).Except(before).Select(File.ReadAllText).Where(m => m.Contains(Subject)).ToArray();
        }

        /// <summary>The amounts on the mail's first line that begins with the label.</summary>
        private static decimal[] Line(string mail, string label)
        {
            string line = mail.Split('\n').First(l => l.StartsWith(label));
            // Parsed with the invariant culture; '\r' is split off so CRLF line ends leave no
            // stray characters.
            return line.Substring(label.Length).Split(new[] { ' ', '\r' }, StringSplitOptions.RemoveEmptyEntries).Select(s => decimal.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void StartingTheProgramMailsYesterdaysTotalsOnceADay()
        {
            BillsOfYesterday();
            // A stored date before yesterday makes the start send the mail and move the date to
            // today, so the second start sends none.
            StoredDate(Yesterday.AddDays(-3));
            string[] mails = MailsOf(StartProgram);
            string mail = Assert.Single(mails);
            Assert.Contains("X-Envelope-To: <reports1@vendor.example>, <reports2@vendor.example>, <reports3@vendor.example>", mail);
            Assert.Equal(new[] { 1000m, 10, 90, 0, 5, 0, 1085 }, Line(mail, "RegPurch"));
            Assert.Equal(new[] { 1000m, 10, 90, 0, 5, 0, 1085 }, Line(mail, "Total"));
            // 100 + 50 = 150; 9 + 9 + 2.5 + 2.5 = 23; 118.40 + 55 = 173.40, rounded by -0.40 to
            // 173.
            Assert.Equal(new[] { 150m, 23, 173.40m, -0.40m, 173 }, Line(mail, "Sales Shop 1"));
            // 20 + 3.60 IGST = 23.60, rounded by +0.40 to 24.
            Assert.Equal(new[] { 20m, 3.60m, 23.60m, 0.40m, 24 }, Line(mail, "Return Shop 1"));
            Assert.Equal(DateTime.Today, StoredDate());

            Assert.Empty(MailsOf(StartProgram));
        }

        [Fact]
        public void OpeningMailSalesFigureMailsTheStoredDaysTotals()
        {
            BillsOfYesterday();
            StoredDate(Yesterday);
            // Opening the form mails the totals of the stored day (yesterday) and then stores
            // today.
            string mail = Assert.Single(MailsOf(() => new MailSalesFigure().Show()));
            Assert.Contains("X-Envelope-To: <recipient@sender.example>", mail);
            Assert.Equal(new[] { 150m, 23, 173.40m, -0.40m, 173 }, Line(mail, "Sales Shop 1"));
            Assert.Equal(DateTime.Today, StoredDate());
        }

        [Fact]
        public void WithoutTransactionsNoMailIsSentAndTheStoredDateStays()
        {
            StoredDate(Yesterday);
            // With no bills of yesterday, neither path sends mail and the stored date is left as
            // it was.
            Assert.Empty(MailsOf(StartProgram));
            Assert.Empty(MailsOf(() => new MailSalesFigure().Show()));
            Assert.Equal(Yesterday, StoredDate());
        }
    }
}
