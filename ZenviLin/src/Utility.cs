using System;
using System.Data;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using QRCoder;
using Excel = Microsoft.Office.Interop.Excel;
using ZenviLin;

namespace RenlaVelPal
{
    /// <summary>
    /// Helpers the forms share: the connection string, clearing a form, dates within the
    /// financial year, amounts in words, QR images, the network check and grids to Excel.
    /// </summary>
    public class Utility
    {
        public static string AppConnection
        {
            get { return MyGlobals.G_ConnectionString; }
        }

        /// <summary>
        /// Empties every text box on the control and on the controls inside it.
        /// </summary>
        public static void ClearTexBoxes(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is TextBox)
                    ((TextBox)c).Clear();
                else
                    ClearTexBoxes(c);
            }
        }

        /// <summary>
        /// The date as typed, moved into the financial year when it falls outside it; text that is
        /// no date gives today (itself moved into the year); written dd/MM/yyyy, the date pickers'
        /// format (Mono's picker parses its Text in its own format only).
        /// </summary>
        public static string DateValidation(string date)
        {
            DateTime d;
            if (!DateTime.TryParse(date, out d)) d = DateTime.Today;
            DateTime yearFrom = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM).Date;
            DateTime yearTo = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO).Date;
            if (d.Date < yearFrom) d = yearFrom;
            if (d.Date > yearTo) d = yearTo;
            return d.ToString("dd/MM/yyyy");
        }

        private static readonly string[] Ones = { "", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
            "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
        private static readonly string[] Tens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };

        private static string BelowHundred(long n)
        {
            if (n < 20) return Ones[n];
            return (Tens[n / 10] + " " + Ones[n % 10]).Trim();
        }

        /// <summary>
        /// Whole rupees in the Indian system (crore, lakh, thousand, hundred).
        /// </summary>
        private static string Rupees(long n)
        {
            string words = string.Empty;
            if (n >= 10000000) { words += " " + Rupees(n / 10000000) + " Crore"; n %= 10000000; }
            if (n >= 100000) { words += " " + BelowHundred(n / 100000) + " Lakh"; n %= 100000; }
            if (n >= 1000) { words += " " + BelowHundred(n / 1000) + " Thousand"; n %= 1000; }
            if (n >= 100) { words += " " + Ones[n / 100] + " Hundred"; n %= 100; }
            if (n > 0) words += " " + BelowHundred(n);
            return words.Trim();
        }

        /// <summary>
        /// An amount in words for invoices, e.g. 1250.50 gives " One Thousand Two Hundred Fifty
        /// and Fifty Paise Only"; callers put "Rs." in front.
        /// </summary>
        public static string Number2WordsConverter(decimal amount)
        {
            amount = Math.Round(Math.Abs(amount), 2);
            long rupees = (long)Math.Truncate(amount);
            long paise = (long)((amount - rupees) * 100);
            string words = rupees == 0 ? "Zero" : Rupees(rupees);
            if (paise > 0) words += " and " + BelowHundred(paise) + " Paise";
            return " " + words + " Only";
        }

        /// <summary>
        /// True when the DataSet holds a first table with at least one row.
        /// </summary>
        public static bool ValidateDataSet(DataSet ds)
        {
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// A report grid to a new workbook (the GST registers' Excel button): one sheet named
        /// sheetTitle with the heading lines, the column headers, then every row's values, saved as
        /// file + ".xls" (the caller makes the folder); the progress bar follows the rows.
        /// </summary>
        public static void Export2Excel(DataGridView grid, string[] heading, string file, string sheetTitle, ToolStripProgressBar progressBar)
        {
            Microsoft.Office.Interop.Excel.Application app = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook wb = app.Workbooks.Add();
            Microsoft.Office.Interop.Excel.Worksheet ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.ActiveSheet;
            ws.Name = sheetTitle;
            int row = 0;
            foreach (string line in heading) ws.Cells[++row, 1] = line;
            row++;
            for (int c = 0; c < grid.Columns.Count; c++) ws.Cells[row, c + 1] = grid.Columns[c].HeaderText;
            progressBar.Visible = true;
            progressBar.Maximum = grid.Rows.Count;
            foreach (DataGridViewRow r in grid.Rows)
            {
                row++;
                for (int c = 0; c < grid.Columns.Count; c++) ws.Cells[row, c + 1] = r.Cells[c].Value;
                progressBar.Value = r.Index + 1;
            }
            wb.SaveAs(file + ".xls");
            app.Quit();
            progressBar.Visible = false;
            MessageBox.Show("Exported to " + file + ".xls", "Excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// True when the machine has a network interface that is up.
        /// </summary>
        public static bool isConnectionAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// The QR code of the text as a PNG image, for a report's image field.
        /// </summary>
        public static byte[] CreateQRImage(string text)
        {
            QRCodeGenerator generator = new QRCodeGenerator();
            QRCodeData data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q);
            return new PngByteQRCode(data).GetGraphic(4);
        }

        /// <summary>
        /// The grid's visible columns to a new workbook: the three heading lines (address, title,
        /// firm), the column headers when captions is set, then every row, saved as
        /// C:/ASPLREPORTS/TrialBalance_&lt;user&gt;.xls (the folder is created when missing; with
        /// forward slashes it is C:\ASPLREPORTS on Windows and C:/ASPLREPORTS below the working
        /// folder under Mono).
        /// </summary>
        public static void Export2Excel1(DataGridView grid, bool captions, string heading1, string heading2, string heading3, ToolStripProgressBar progressBar)
        {
            string dir = "C:/ASPLREPORTS";
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "TrialBalance_" + MyGlobals.G_USERID + ".xls");
            Excel.Application app = new Excel.Application();
            Excel.Workbook wb = app.Workbooks.Add();
            Excel.Worksheet ws = (Excel.Worksheet)wb.ActiveSheet;
            ws.Cells[1, 1] = heading1;
            ws.Cells[2, 1] = heading2;
            ws.Cells[3, 1] = heading3;
            int row = 4, col = 0;
            if (captions)
            {
                foreach (DataGridViewColumn c in grid.Columns)
                    if (c.Visible) ws.Cells[row, ++col] = c.HeaderText;
                row++;
            }
            progressBar.Maximum = grid.Rows.Count;
            foreach (DataGridViewRow r in grid.Rows)
            {
                col = 0;
                foreach (DataGridViewColumn c in grid.Columns)
                    if (c.Visible) ws.Cells[row, ++col] = Convert.ToString(r.Cells[c.Index].Value);
                row++;
                progressBar.Value = r.Index + 1;
            }
            wb.SaveAs(file);
            app.Quit();
            MessageBox.Show("Exported to " + file, "Excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
