// Stand-in for RawPrinterHelper (the usual helper that sends a file's bytes raw to a Windows printer
// through the spooler API). Here the printer is a folder: the file is copied into
// <temp>/printer/<printer name, or "default" when empty>/ under its own file name (a later print of
// the same name replaces it), and true is returned. A missing file throws, as opening it would.
using System.IO;

namespace ZenviLin
{
    public class RawPrinterHelper
    {
        public static bool SendFileToPrinter(string szPrinterName, string szFileName)
        {
            string dir = Path.Combine(Path.GetTempPath(), "printer", string.IsNullOrEmpty(szPrinterName) ? "default" : szPrinterName);
            Directory.CreateDirectory(dir);
            // The program names its files Windows-style (C:\ASPLREPORTS\Bill_X.TXT); keep the last part.
            string name = szFileName.Substring(szFileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            File.Copy(szFileName, Path.Combine(dir, name), true);
            return true;
        }
    }
}
