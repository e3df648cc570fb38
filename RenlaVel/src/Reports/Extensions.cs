using System.IO;
using Microsoft.Reporting.WinForms;
using ZenviLin;

namespace RenlaVel.Reports.Extensions
{
    /// <summary>
    /// Prints a local report without showing the viewer.
    /// </summary>
    public static class LocalReportExtensions
    {
        /// <summary>
        /// Renders the report and sends it to the default printer (MyGlobals.G_DEFAULTPRN).
        /// </summary>
        public static void Print(this LocalReport report)
        {
            string file = Path.Combine(Path.GetTempPath(), (report.DisplayName ?? "Report") + ".prn");
            File.WriteAllBytes(file, report.Render("Image"));
            RawPrinterHelper.SendFileToPrinter(MyGlobals.G_DEFAULTPRN, file);
        }
    }
}
