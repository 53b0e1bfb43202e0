/*
 * Handles print requests read from a request file, where the first semicolon-separated field picks
 * the job. A document job downloads the referenced file to the temp folder, resolves a printer
 * name, then prints it as an image or through an external program. A raw job sends comma-separated
 * byte lists and text content straight to a printer port. Installed printers can also be listed as
 * JSON with the default printer first. Results are status strings from the string table, and most
 * failures are logged and mapped to them rather than thrown.
 */
using System;
using System.Web.Script.Serialization;

internal sealed partial class PrinterService
{
    /// <summary>
    /// Win32 call that fills printerName with the default printer's name; nameLength carries the
    /// buffer size in.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("winspool.Drv", EntryPoint = "GetDefaultPrinter")]
    public static extern bool GetDefaultPrinter(System.Text.StringBuilder printerName, ref int nameLength);

    public PrinterService()
    {
    }

    /// <summary>
    /// Folds PrintToPort's bool into one of two status strings for the raw-job path.
    /// </summary>
    public string PrintRawData(string pdfBuffer, string postScriptBuffer, string printPath, string printerPort)
    {
        if (PrintToPort(printPath, printerPort, pdfBuffer, postScriptBuffer))
        {
            return StringTable.Get(284413629);
        }
        return StringTable.Get(284411952);
    }

    /// <summary>
    /// Decodes both buffers and resolves the text content and the port. It then sends up to three
    /// writes in a fixed order: PDF bytes, text content, PostScript bytes. Returns false when the
    /// download fails, the port resolves empty, or any send throws.
    /// </summary>
    private bool PrintToPort(string printPath, string printerPort, string pdfBuffer, string postScriptBuffer)
    {
        Logger.Log(printPath);
        Logger.Log(printerPort);
        string port;
        int index;
        byte[] pdfBytes, postScriptBytes;
        string content = string.Empty;
        index = 0;
        // Each buffer is a comma-separated list of decimal bytes. For example "37,80,,68" splits
        // into 4 fields; the empty one is skipped, index ends at 3, and the array becomes
        // [37,80,68]. A non-numeric value or one outside 0 to 255 makes byte.Parse throw, and that
        // is not caught in this method.
        string[] pdfValues = pdfBuffer.Split(new char[] { ',' });
        pdfBytes = new byte[pdfValues.Length];
        IntPtr pdfMemory, postScriptMemory;
        foreach (string value in pdfValues)
        {
            if (value != string.Empty)
            {
                pdfBytes[index++] = byte.Parse(value, System.Globalization.NumberStyles.Integer);
            }
        }
        // Trims the array to the number of fields actually parsed, so doubled or trailing commas
        // add no zero bytes.
        Array.Resize(ref pdfBytes, index);
        string[] postScriptValues = postScriptBuffer.Split(new char[] { ',' });
        postScriptBytes = new byte[postScriptValues.Length];
        index = 0;
        foreach (string value in postScriptValues)
        {
            if (value != string.Empty)
            {
                postScriptBytes[index++] = byte.Parse(value, System.Globalization.NumberStyles.Integer);
            }
        }
        Array.Resize(ref postScriptBytes, index);
        // The last three characters of printPath (all of it when shorter) decide whether it is
        // fetched as a URL or used as the content itself.
        Logger.Log(StringTable.Get(284410385) + printPath.Substring(Math.Max(printPath.Length - 3, 0)));
        if (printPath.Substring(Math.Max(printPath.Length - 3, 0)) == StringTable.Get(284410400))
        {
            try
            {
                Logger.Log(StringTable.Get(284410410));
                using System.Net.WebClient client = new System.Net.WebClient();
                Logger.Log(StringTable.Get(284410426));
                // The certificate callback is set process-wide on ServicePointManager before
                // OpenRead, so it applies to this and later HTTPS requests in the process.
                System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(RuntimeService.ValidateServerCertificate);
                Logger.Log(StringTable.Get(284410575));
                using System.IO.Stream stream = client.OpenRead(printPath);
                Logger.Log(StringTable.Get(284410588));
                using System.IO.StreamReader reader = new System.IO.StreamReader(stream, System.Text.Encoding.GetEncoding(StringTable.Get(284410609)), true);
                Logger.Log(StringTable.Get(284410499));
                // The reader has byte-order-mark detection enabled, so a BOM in the response
                // overrides the named encoding.
                content = reader.ReadToEnd();
                Logger.Log(StringTable.Get(284410515));
            }
            catch (System.Exception ex)
            {
                Logger.Log(ex.Message);
                // A failed download returns before anything reaches the printer.
                return false;
            }
        }
        else
        {
            // Otherwise the path string itself is printed as raw content.
            content = printPath;
        }
        port = string.Empty;
        // A blank printerPort argument falls back to the PrinterPort setting; a non-blank one is
        // used untrimmed.
        if (printerPort.Trim() != string.Empty)
        {
            port = printerPort;
        }
        else
        {
            port = MivoRo.Properties.Settings.Default.PrinterPort.ToString();
        }
        Logger.Log(StringTable.Get(284410526) + port);
        Logger.Log(StringTable.Get(284410543) + content);
        // With no port from either source nothing is printed and the result is false.
        if (port != string.Empty)
        {
            try
            {
                RawPrinter rawPrinter = new RawPrinter();
                // PDF bytes are sent only when the original buffer text is non-blank. They are
                // copied to unmanaged memory because SendBytesToPrinter takes a pointer and a
                // length, and the block is freed right after the send.
                if (pdfBuffer.Trim() != string.Empty)
                {
                    Logger.Log(StringTable.Get(284410555));
                    pdfMemory = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(pdfBytes.Length);
                    System.Runtime.InteropServices.Marshal.Copy(pdfBytes, 0, pdfMemory, pdfBytes.Length);
                    PrinterApi.SendBytesToPrinter(port, pdfMemory, pdfBytes.Length);
                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pdfMemory);
                }
                Logger.Log(StringTable.Get(284417354));
                // The text content is sent between the two byte sends even when it is empty.
                rawPrinter.SendRawDocument(content, port);
                if (postScriptBuffer.Trim() != string.Empty)
                {
                    Logger.Log(StringTable.Get(284417372));
                    postScriptMemory = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(postScriptBytes.Length);
                    System.Runtime.InteropServices.Marshal.Copy(postScriptBytes, 0, postScriptMemory, postScriptBytes.Length);
                    PrinterApi.SendBytesToPrinter(port, postScriptMemory, postScriptBytes.Length);
                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(postScriptMemory);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(StringTable.Get(284417388) + ex.ToString());
                Logger.LogException(ex);
                return false;
            }
            // True means only that no step threw; the return values of the sends are not
            // inspected.
            return true;
        }
        return false;
    }

    /// <summary>
    /// Splits the request on semicolons, and field 0 selects the operation. The document operation
    /// uses field 1 as the file and an optional field 2 as the printer. The raw operation uses
    /// fields 1 to 4 as path, port, PDF buffer and PostScript buffer. An empty request or an
    /// unrecognized operation returns the same default string.
    /// </summary>
    public string ProcessPrintRequest(string printFile)
    {
        string request = RuntimeService.ReadRequestFile(printFile);
        if (request != string.Empty)
        {
            // A two-field document request leaves printerName empty, so ProcessDocument picks a
            // printer from settings.
            string[] parts = request.Split(new char[] { ';' });
            string result = StringTable.Get(284411002);
            string operation = parts[0];
            if (operation == StringTable.Get(284417291))
            {
                string printerName = string.Empty;
                if (parts.Length > 2)
                {
                    printerName = parts[2];
                }
                result = ProcessDocument(parts[1], printerName);
            }
            else if (operation == StringTable.Get(284417303))
            {
                // The raw operation indexes parts[1] to parts[4] directly, so it needs at least
                // five fields.
                result = PrintRawData(parts[3], parts[4], parts[1], parts[2]);
            }
            return result;
        }
        return StringTable.Get(284411002);
    }

    /// <summary>
    /// Prints a local file on the named printer through System.Drawing, with zero margins and the
    /// origin at the margins. The path reaches the PrintPage handler through the PrintJobState
    /// object. A missing file is logged and nothing is printed.
    /// </summary>
    public static void PrintImageFile(string filePath, string printerName)
    {
        PrintJobState state = new PrintJobState();
        state.FilePath = filePath;
        if (!System.IO.File.Exists(state.FilePath))
        {
            Logger.Log(StringTable.Get(284417323) + state.FilePath);
            return;
        }
        Logger.Log(StringTable.Get(284417482) + state.FilePath + StringTable.Get(284417508) + printerName);
        System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument()
        {
            PrinterSettings = { PrinterName = printerName },
            OriginAtMargins = true,
            DefaultPageSettings = { Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0) }
        };
        document.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(state.PrintPage);
        // Print runs synchronously, raising PrintPage for each page until the handler reports no
        // more pages.
        document.Print();
    }

    /// <summary>
    /// Runs a program from the application's startup folder with the file path and printer name
    /// formatted into its arguments, and blocks until it exits.
    /// </summary>
    public static void PrintWithExternalProgram(string filePath, string printerName)
    {
        if (!System.IO.File.Exists(filePath))
        {
            Logger.Log(StringTable.Get(284417323) + filePath);
            return;
        }
        bool started = false;
        // Double quotes are removed from the printer name before it goes into the argument string;
        // a null name stays null and formats as empty.
        string safePrinterName = printerName == null ? null : printerName.Replace("\"", string.Empty);
        System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
        startInfo.Arguments = string.Format(StringTable.Get(284417527), filePath, safePrinterName);
        startInfo.FileName = string.Format(StringTable.Get(284417418), System.Windows.Forms.Application.StartupPath, StringTable.Get(284417443));
        using (System.Diagnostics.Process process = new System.Diagnostics.Process())
        {
            process.StartInfo = startInfo;
            try
            {
                // If Start throws, the exception is logged and started stays false, so the second
                // log line also reports the program path.
                started = process.Start();
                Logger.Log(StringTable.Get(284417465));
                process.WaitForExit();
            }
            catch (System.Exception ex)
            {
                Logger.Log(string.Format(StringTable.Get(284417099), ex.Message));
            }
            if (!started)
            {
                Logger.Log(string.Format(StringTable.Get(284417031), startInfo.FileName));
            }
        }
    }

    /// <summary>
    /// Downloads printFile to a uniquely named temp file that keeps the original extension, picks a
    /// printer, then prints by extension. One extension goes to PrintImageFile and another to
    /// PrintWithExternalProgram. Any other extension throws into the catch, which returns an error
    /// prefix plus the message. Download failures return the generic failure string.
    /// </summary>
    public string ProcessDocument(string printFile, string printerName)
    {
        Logger.Log(StringTable.Get(284417221));
        string extension = System.IO.Path.GetExtension(printFile);
        string tempFile;
        bool isLabel;
        string fileId = System.Guid.NewGuid().ToString();
        // A new GUID in the name keeps repeated downloads of the same file from overwriting each
        // other.
        tempFile = string.Format(StringTable.Get(284417250), RuntimeService.GetTempFolder(), fileId, extension);
        try
        {
            if (!RuntimeService.DownloadFile(printFile, tempFile))
            {
                return StringTable.Get(284411952);
            }
        }
        catch (System.Net.WebException ex)
        {
            Logger.Log(StringTable.Get(284417269) + ex.Message);
            return StringTable.Get(284411952);
        }
        isLabel = false;
        // A configured marker substring in the source path marks a label job, which steers the
        // default printer choice below.
        if (printFile.Contains(StringTable.Get(284417177)))
        {
            isLabel = true;
        }
        try
        {
            // The result is discarded and any exception is only logged, so an unknown printer name
            // does not stop the job.
            IsInstalledPrinter(printerName, isLabel);
        }
        catch (System.Exception ex)
        {
            Logger.Log(StringTable.Get(284417187) + ex.Message);
        }
        try
        {
            // An empty name, or one that trims to a configured placeholder, is replaced from
            // settings. Label jobs get the label printer, paths holding another marker get the A5
            // document printer, and all others get the default document printer.
            if (printerName == string.Empty || printerName.Trim() == StringTable.Get(284417864))
            {
                if (isLabel)
                {
                    printerName = MivoRo.Properties.Settings.Default.LabelPrinter;
                }
                else if (printFile.Contains(StringTable.Get(284417879)))
                {
                    printerName = MivoRo.Properties.Settings.Default.DocsPrinterA5;
                }
                else
                {
                    printerName = MivoRo.Properties.Settings.Default.DocsPrinter;
                }
            }
        }
        catch (System.Exception ex)
        {
            Logger.Log(StringTable.Get(284417889) + ex.Message);
        }
        try
        {
            Logger.Log(StringTable.Get(284417808));
            Logger.Log(StringTable.Get(284417832) + tempFile + StringTable.Get(284417852) + printerName);
            // The extension is lower-cased before each comparison, so matching depends on the
            // configured values being lower-case.
            if (extension.ToLower() == StringTable.Get(284417996))
            {
                PrintImageFile(tempFile, printerName);
            }
            else if (extension.ToLower() == StringTable.Get(284412370))
            {
                PrintWithExternalProgram(tempFile, printerName);
            }
            else
            {
                throw new Exception(StringTable.Get(284418009) + extension.ToLower());
            }
            Logger.Log(StringTable.Get(284417934));
        }
        catch (System.Exception ex)
        {
            Logger.Log(StringTable.Get(284417958) + ex.Message);
            return StringTable.Get(284413885) + ex.Message;
        }
        return StringTable.Get(284413629);
    }

    /// <summary>
    /// Compares the name with each installed printer after turning hyphens into spaces on both
    /// sides, so "Office-Printer" matches an installed "Office Printer". The result is true only if
    /// a match is found and PrinterSettings then reports the name valid.
    /// </summary>
    private bool IsInstalledPrinter(string printerName, bool isLabel)
    {
        System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
        bool found = false;
        for (int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; i++)
        {
            string installedName = System.Drawing.Printing.PrinterSettings.InstalledPrinters[i].Replace('-', ' ');
            string normalizedName = printerName.Replace('-', ' ');
            if (installedName.Equals(normalizedName))
            {
                // The caller's spelling, not the installed one, is assigned, so validity is
                // checked against the name as given.
                settings.PrinterName = printerName;
                found = true;
            }
        }
        if (!found)
        {
            return false;
        }
        if (settings.IsValid)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds a JSON array of printer names with the default first, then each other installed
    /// printer once; default B with installed A, B, C gives [B, A, C]. After serializing, one
    /// configured substring is replaced with another, and the JSON is logged before and after. Any
    /// exception returns the generic failure string.
    /// </summary>
    public string GetPrinterListJson()
    {
        try
        {
            System.Collections.Generic.List<string> printers = new System.Collections.Generic.List<string>();
            string defaultPrinter = GetDefaultPrinterName();
            printers.Add(defaultPrinter);
            foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                if (printer != defaultPrinter)
                    printers.Add(printer);
            }
            string json;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            json = serializer.Serialize(printers.ToArray());
            Logger.Log(StringTable.Get(284417614) + json);
            json = json.Replace(StringTable.Get(284417633), StringTable.Get(284426131));
            Logger.Log(StringTable.Get(284417614) + json);
            return json;
        }
        catch (System.Exception ex)
        {
            Logger.Log(ex.Message);
            return StringTable.Get(284411952);
        }
    }

    /// <summary>
    /// The builder's capacity is passed as the buffer size. The API's result and the returned
    /// length are not used, and the builder's contents are returned as they stand.
    /// </summary>
    public string GetDefaultPrinterName()
    {
        System.Text.StringBuilder name = new System.Text.StringBuilder() { Capacity = 56 };
        int length = name.Capacity;
        GetDefaultPrinter(name, ref length);
        return name.ToString();
    }

    private sealed partial class PrintJobState
    {
        /// <summary>
        /// Set by PrintImageFile before the handler is attached and printing starts.
        /// </summary>
        public string FilePath;

        public PrintJobState()
        {
        }
    }
}
