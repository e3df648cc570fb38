// Stand-in for RawPrinterHelper (the usual helper that sends a file's bytes raw to a Windows printer
// through the spooler API). Here the printer is a folder: the file is copied into
// <temp>/printer/<printer name, or "default" when empty>/ under its own file name (a later print of
// the same name replaces it), and true is returned. A missing file throws, as opening it would.
using System;
using System.IO;

namespace ZenviLin
{
    public class RawPrinterHelper
    {
        public static bool SendFileToPrinter(string szPrinterName, string szFileName)
        {
            string printer = string.IsNullOrEmpty(szPrinterName) ? "default" : szPrinterName;
            foreach (char c in Path.GetInvalidFileNameChars()) printer = printer.Replace(c, '_');
            printer = printer.Replace('\\', '_');
            if (printer.Trim('.').Length == 0) printer = "_";
            string dir = Path.Combine(Path.GetTempPath(), "printer", printer);
            Directory.CreateDirectory(dir);
            // The program names its files Windows-style (C:\ASPLREPORTS\Bill_X.TXT); keep the last part.
            string name = szFileName.Substring(szFileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            File.Copy(szFileName, Path.Combine(dir, name), true);
            return true;
        }
    }
}
