/*
 * Sends a string straight to a Windows spooler queue through the winspool API, in order. That
 * order is: open the printer, start a document and a page, write the data, end the page and
 * document, then close. The document's data type comes from the string table, and the other
 * DocInfo fields stay null. Return values of the native calls are not checked, and the method
 * returns the same string each time.
 */
using System;

internal sealed class RawPrinter
{
    public RawPrinter()
    {
    }

    public string SendRawDocument(string content, string printerName)
    {
        IntPtr printerHandle = default(IntPtr);
        DocInfo docInfo = default(DocInfo);
        int bytesWritten = 0;
        docInfo.DataType = StringTable.Get(284415570);
        // 0 is passed for the defaults argument, so the printer opens with default access.
        PrinterNativeMethods.OpenPrinter(printerName, ref printerHandle, 0);
        // Level 1 selects the DOC_INFO_1 layout for reading docInfo.
        PrinterNativeMethods.StartDocPrinter(printerHandle, 1, ref docInfo);
        PrinterNativeMethods.StartPagePrinter(printerHandle);
        // WritePrinter is declared with ANSI marshaling, so the string is converted through the
        // system code page and count is its character length. For example "ABC" writes 3 bytes.
        PrinterNativeMethods.WritePrinter(printerHandle, content, content.Length, ref bytesWritten);
        PrinterNativeMethods.EndPagePrinter(printerHandle);
        PrinterNativeMethods.EndDocPrinter(printerHandle);
        PrinterNativeMethods.ClosePrinter(printerHandle);
        return StringTable.Get(284415588);
    }

    /// <summary>
    /// P/Invoke declarations for the spooler functions used by SendRawDocument, all stdcall.
    /// WritePrinter alone marshals its string as ANSI.
    /// </summary>
    public sealed class PrinterNativeMethods
    {
        [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "OpenPrinter", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long OpenPrinter(string printerName, ref IntPtr printerHandle, int defaults);

        [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "StartDocPrinter", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long StartDocPrinter(IntPtr printerHandle, int level, ref DocInfo docInfo);

        [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "StartPagePrinter", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long StartPagePrinter(IntPtr printerHandle);

        [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "WritePrinter", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long WritePrinter(IntPtr printerHandle, string data, int count, ref int written);

        [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "EndPagePrinter", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long EndPagePrinter(IntPtr printerHandle);

        [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "EndDocPrinter", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long EndDocPrinter(IntPtr printerHandle);

        [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "ClosePrinter", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long ClosePrinter(IntPtr printerHandle);

        public PrinterNativeMethods()
        {
        }
    }

    /// <summary>
    /// Passed by reference to StartDocPrinter; each string is marshaled as a null-terminated UTF-16
    /// pointer, and unset fields go as null pointers.
    /// </summary>
    public struct DocInfo
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        public string DataType;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        public string DocumentName;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        public string OutputFile;
    }
}
