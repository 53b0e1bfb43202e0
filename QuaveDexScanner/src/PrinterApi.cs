using System;

internal static class PrinterApi
{
    [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "WritePrinter", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    private static extern bool WritePrinter(IntPtr printerHandle, IntPtr bytes, int count, ref int written);

    /// <summary>
    /// Sends raw bytes to the printer through the spooler, as RawPrinter does with text. True when
    /// every byte was written.
    /// </summary>
    public static bool SendBytesToPrinter(string printerName, IntPtr bytes, int count)
    {
        IntPtr printerHandle = default(IntPtr);
        RawPrinter.DocInfo docInfo = default(RawPrinter.DocInfo);
        int written = 0;
        docInfo.DataType = StringTable.Get(284415570);
        RawPrinter.PrinterNativeMethods.OpenPrinter(printerName, ref printerHandle, 0);
        RawPrinter.PrinterNativeMethods.StartDocPrinter(printerHandle, 1, ref docInfo);
        RawPrinter.PrinterNativeMethods.StartPagePrinter(printerHandle);
        WritePrinter(printerHandle, bytes, count, ref written);
        RawPrinter.PrinterNativeMethods.EndPagePrinter(printerHandle);
        RawPrinter.PrinterNativeMethods.EndDocPrinter(printerHandle);
        RawPrinter.PrinterNativeMethods.ClosePrinter(printerHandle);
        return written == count;
    }
}
