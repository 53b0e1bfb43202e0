/*
 * Scans pages from a feeder, groups them into PDFs split at configured separator barcodes, and
 * delivers each PDF. Delivery is either an HTTP upload or a copy to a remote folder followed by a
 * form post. ScanToImageFiles drives the scanner and returns the PDF paths joined by a separator.
 * TransferFile and TransferFiles walk that list; TransferFiles also sends a relative path taken
 * from a slash-separated path. Outcomes are status strings, and a negative or unparsable upload
 * response stops the walk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

internal sealed class ScanUploader
{
    public ScanUploader()
    {
    }

    /// <summary>
    /// Delegates to TransferFile, where null uploadUrl and targetFolder select the defaults.
    /// </summary>
    public string SendScannedFile(string fileName, string jobId, string uploadUrl, string targetFolder, int width, string backColor, string userToken, string userHost)
    {
        return TransferFile(fileName, jobId, uploadUrl, targetFolder, width, backColor, userToken, userHost);
    }

    public string SendScannedFileWithPath(string path, string fileName, string jobId, string uploadUrl, string targetFolder, int width, string backColor, string userToken, string userHost)
    {
        // Keeps only the segments after the first one equal to a configured root name. They are
        // prefixed by a configured start and joined with a configured separator, so a/ROOT/b/c
        // yields start, separator, b, separator, c. A later repeat of the root name is appended
        // like any other segment. If no segment matches, the whole path passes on unchanged.
        string[] segments = path.Split(new char[] { '/' });
        string relativePath = path;
        bool afterRoot = false;
        foreach (string segment in segments)
        {
            if (afterRoot)
            {
                relativePath = relativePath + StringTable.Get(284420437) + segment;
            }
            else if (segment == StringTable.Get(284413557))
            {
                afterRoot = true;
                relativePath = StringTable.Get(284417640);
            }
        }
        return TransferFiles(relativePath, fileName, jobId, uploadUrl, targetFolder, width, backColor, userToken, userHost);
    }

    /// <summary>
    /// Scans, then for each PDF either uploads it with two form fields (a fixed type value and the
    /// file name) or copies it remotely and posts the same fields. The success string carries the
    /// name of the last file handled.
    /// </summary>
    internal string TransferFile(string fileName, string jobId, string uploadUrl, string targetFolder, int width, string backColor, string userToken, string userHost)
    {
        string scannedFiles = ScanToImageFiles(fileName, jobId);
        string[] pathParts = null;
        // Only null falls back to the RemoteScannerURI setting; an empty string is used as given.
        if (uploadUrl == null)
        {
            uploadUrl = MivoRo.Properties.Settings.Default.RemoteScannerURI;
        }
        NameValueCollection uploadFields, remoteFields;
        try
        {
            foreach (string scannedFile in scannedFiles.Split(new char[] { ';' }))
            {
                // Splitting on backslashes and taking the last part gives the bare file name, e.g.
                // C:\t\a_1.pdf gives a_1.pdf.
                pathParts = scannedFile.Split(new char[] { '\\' });
                // A null targetFolder means the file itself is uploaded over HTTP. Otherwise it is
                // copied to the remote folder and uploadUrl is then notified by a form post.
                if (targetFolder == null)
                {
                    Krystalware.UploadHelper.UploadFile[] files = new Krystalware.UploadHelper.UploadFile[] { new Krystalware.UploadHelper.UploadFile(scannedFile) };
                    uploadFields = new NameValueCollection();
                    uploadFields[StringTable.Get(284410947)] = StringTable.Get(284417652);
                    uploadFields[StringTable.Get(284417541)] = pathParts.Last();
                    Logger.Log(StringTable.Get(284417554));
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(RuntimeService.ValidateServerCertificate);
                    System.Net.HttpWebResponse response = Krystalware.UploadHelper.HttpUploadHelper.Upload((System.Net.HttpWebRequest)System.Net.WebRequest.Create(uploadUrl), files, uploadFields);
                    Logger.Log(StringTable.Get(284417595));
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
                    {
                        int status;
                        // The response body must parse as an integer; anything else becomes -2 and
                        // is handled like a failure reported by the server.
                        if (!int.TryParse(reader.ReadToEnd(), out status))
                        {
                            status = -2;
                        }
                        Logger.Log(StringTable.Get(284417775));
                        // On a negative status the local PDF is deleted and the method returns at
                        // once, so later PDFs in the list are not sent. PDFs already sent stay
                        // sent.
                        if (status < 0)
                        {
                            System.IO.File.Delete(scannedFile);
                            return StringTable.Get(284417684);
                        }
                    }
                }
                else
                {
                    RuntimeService.CopyToRemote(scannedFile, pathParts.Last(), targetFolder, width, backColor, userToken, userHost);
                    remoteFields = new NameValueCollection();
                    remoteFields[StringTable.Get(284410947)] = StringTable.Get(284417652);
                    remoteFields[StringTable.Get(284417541)] = pathParts.Last();
                    RuntimeService.PostForm(uploadUrl, remoteFields);
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception from the upload, the copy or the post ends the loop with the error
            // prefix plus a fixed message.
            Logger.Log(StringTable.Get(284416368) + ex.Message);
            return StringTable.Get(284413885) + StringTable.Get(284417716);
        }
        // pathParts still holds the last file's split path, so the reply names the last PDF
        // processed.
        return StringTable.Get(284413512) + pathParts.Last();
    }

    /// <summary>
    /// Delivers the scan the same two ways as TransferFile, but skips empty entries and sends the
    /// relative path as a third field under a different type value. It logs the fields and status,
    /// and returns a plain success string instead of a file name.
    /// </summary>
    internal string TransferFiles(string relativePath, string fileName, string jobId, string uploadUrl, string targetFolder, int width, string backColor, string userToken, string userHost)
    {
        NameValueCollection uploadFields, remoteFields;
        string[] pathParts;
        string scannedFiles = ScanToImageFiles(fileName, jobId);
        Logger.Log(StringTable.Get(284416303) + relativePath);
        if (uploadUrl == null)
        {
            uploadUrl = MivoRo.Properties.Settings.Default.RemoteScannerURI;
        }
        try
        {
            string[] files = scannedFiles.Split(new char[] { ';' });
            foreach (string file in files)
            {
                // Empty entries, such as one left by a trailing list separator, are skipped.
                if (file != string.Empty)
                {
                    if (targetFolder == null)
                    {
                        Krystalware.UploadHelper.UploadFile[] uploadFiles = new Krystalware.UploadHelper.UploadFile[] { new Krystalware.UploadHelper.UploadFile(file) };
                        uploadFields = new NameValueCollection();
                        string[] fileParts = file.Split(new char[] { '\\' });
                        uploadFields[StringTable.Get(284410947)] = StringTable.Get(284416318);
                        uploadFields[StringTable.Get(284417541)] = fileParts.Last();
                        uploadFields[StringTable.Get(284416474)] = relativePath;
                        Logger.Log(StringTable.Get(284416490) + uploadFields[StringTable.Get(284410947)]);
                        Logger.Log(StringTable.Get(284416506) + uploadFields[StringTable.Get(284417541)]);
                        Logger.Log(StringTable.Get(284416397) + uploadFields[StringTable.Get(284416474)]);
                        Logger.Log(StringTable.Get(284417554));
                        System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(RuntimeService.ValidateServerCertificate);
                        System.Net.HttpWebResponse response = Krystalware.UploadHelper.HttpUploadHelper.Upload((System.Net.HttpWebRequest)System.Net.WebRequest.Create(uploadUrl), uploadFiles, uploadFields);
                        Logger.Log(StringTable.Get(284417595));
                        using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
                        {
                            int status;
                            if (!int.TryParse(reader.ReadToEnd(), out status))
                            {
                                status = -2;
                            }
                            Logger.Log(StringTable.Get(284416415) + status.ToString());
                            Logger.Log(StringTable.Get(284417775));
                            // As in TransferFile, a negative status deletes the PDF and stops the
                            // walk; here the generic scan failure string is returned.
                            if (status < 0)
                            {
                                System.IO.File.Delete(file);
                                return StringTable.Get(284416439);
                            }
                        }
                    }
                    else
                    {
                        pathParts = file.Split(new char[] { '\\' });
                        RuntimeService.CopyToRemote(file, pathParts.Last(), targetFolder, width, backColor, userToken, userHost);
                        remoteFields = new NameValueCollection();
                        remoteFields[StringTable.Get(284410947)] = StringTable.Get(284416318);
                        remoteFields[StringTable.Get(284417541)] = pathParts.Last();
                        remoteFields[StringTable.Get(284416474)] = relativePath;
                        RuntimeService.PostForm(uploadUrl, remoteFields);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Log(StringTable.Get(284416368) + ex.Message);
            return StringTable.Get(284416439);
        }
        return StringTable.Get(284413629);
    }

    /// <summary>
    /// Configures the scanner and, when a feeder is present, scans images until the feeder is
    /// empty, then groups them into PDFs. Returns the PDF paths joined by a separator, or the
    /// failure string.
    /// </summary>
    internal string ScanToImageFiles(string fileName, string jobId)
    {
        string fileList;
        string pdfName = string.Empty;
        List<string> currentPages;
        List<string> scannedPages = new List<string>();
        Logger.Log(StringTable.Get(284416067) + fileName);
        Logger.Log(StringTable.Get(284416082) + jobId);
        string frontPath, backPath;
        try
        {
            // The device is selected and configured before the ready and feeder checks below,
            // which are only logged and not acted on.
            ScannerApi.SelectDevice(StringTable.Get(284416104));
            ScannerApi.SetFlags(927892967);
            ScannerApi.SetAutoFeed(true);
            ScannerApi.Scan(true);
            int scanResult;
            Guid pageId;
            int fileIndex;
            ArrayList barcodes;
            System.Drawing.Bitmap page;
            bool deviceReady = ScannerApi.IsDeviceReady();
            Logger.Log(StringTable.Get(284416040) + deviceReady.ToString());
            bool feederEnabled = ScannerApi.IsFeederEnabled(1);
            Logger.Log(StringTable.Get(284416057) + feederEnabled.ToString());
            if (ScannerApi.HasFeeder())
            {
                // Images are scanned in pairs with different name suffixes. The second of a pair
                // is tried only if the feeder still has paper after the first, and the loop
                // repeats while the feeder is not empty.
                ScannerApi.SetFeederMode(true);
                do
                {
                    pageId = Guid.NewGuid();
                    frontPath = RuntimeService.GetTempFolder() + StringTable.Get(284426131) + pageId.ToString() + StringTable.Get(284416199);
                    Logger.Log(StringTable.Get(284416214));
                    // Each image goes to a new GUID-named file in the temp folder, and the main
                    // window's page counter rises on every attempt, including failed ones.
                    scanResult = ScannerApi.Scan(IntPtr.Zero, frontPath);
                    Logger.MainWindow.PageCounter.Value += decimal.One;
                    Logger.Log(StringTable.Get(284416241));
                    if (scanResult == 0)
                    {
                        scannedPages.Add(frontPath);
                        Logger.Log(StringTable.Get(284416139));
                        if (!ScannerApi.IsFeederEmpty())
                        {
                            pageId = Guid.NewGuid();
                            backPath = RuntimeService.GetTempFolder() + StringTable.Get(284426131) + pageId.ToString() + StringTable.Get(284416165);
                            Logger.Log(StringTable.Get(284416214));
                            scanResult = ScannerApi.Scan(IntPtr.Zero, backPath);
                            Logger.MainWindow.PageCounter.Value += decimal.One;
                            Logger.Log(StringTable.Get(284416241));
                            if (scanResult == 0)
                            {
                                scannedPages.Add(backPath);
                                Logger.Log(StringTable.Get(284416181));
                            }
                            else
                            {
                                Logger.Log(StringTable.Get(284416844) + scanResult.ToString() + StringTable.Get(284416866) + backPath);
                            }
                        }
                    }
                    else
                    {
                        Logger.Log(StringTable.Get(284416844) + scanResult.ToString() + StringTable.Get(284416866) + frontPath);
                        // A failed first scan of a pair ends the loop, and images already scanned
                        // are still grouped below. A failed second scan is only logged and the
                        // loop goes on.
                        break;
                    }
                } while (!ScannerApi.IsFeederEmpty());
                Logger.Log(StringTable.Get(284416885) + scannedPages.Count.ToString());
                // With no images at all, the last scanner error is logged and the failure string
                // returned.
                if (scannedPages.Count > 0)
                {
                    currentPages = new List<string>();
                    fileList = string.Empty;
                    fileIndex = 1;
                    // Each image is decoded for barcodes, then its bitmap is disposed. With
                    // separators enabled, an image carrying a configured separator closes the
                    // current group into a PDF and is left out itself; every other image joins the
                    // current group. Images A, S, B, C with S a separator give PDFs 1 [A] and 2
                    // [B, C]. A separator with no pending images is dropped without advancing the
                    // number.
                    foreach (string pagePath in scannedPages)
                    {
                        page = new System.Drawing.Bitmap(pagePath);
                        barcodes = new ArrayList();
                        BitmapSplitter.DecodeBothDirections(ref barcodes, page, 100);
                        page.Dispose();
                        if (barcodes.Count > 0)
                        {
                            if (ContainsAny(barcodes, StringTable.Get(284416778)) && MivoRo.Properties.Settings.Default.ScannerUseSeparator)
                            {
                                if (currentPages.Count > 0)
                                {
                                    if (jobId != string.Empty)
                                    {
                                        // A PDF name joins the source file's base name, the job id
                                        // (or a fresh GUID when jobId is empty) and the group
                                        // number with a configured separator.
                                        pdfName = System.IO.Path.GetFileNameWithoutExtension(fileName) + StringTable.Get(284416804) + jobId + StringTable.Get(284416804) + fileIndex.ToString() + StringTable.Get(284412370);
                                    }
                                    else
                                    {
                                        pdfName = System.IO.Path.GetFileNameWithoutExtension(fileName) + StringTable.Get(284416804) + Guid.NewGuid().ToString() + StringTable.Get(284416804) + fileIndex.ToString() + StringTable.Get(284412370);
                                    }
                                    fileList = fileList + CreatePdf(pdfName, currentPages) + StringTable.Get(284425453);
                                    currentPages = new List<string>();
                                    fileIndex++;
                                }
                            }
                            else
                            {
                                currentPages.Add(pagePath);
                            }
                        }
                        else
                        {
                            currentPages.Add(pagePath);
                        }
                    }
                    if (currentPages.Count > 0)
                    {
                        if (jobId != string.Empty)
                        {
                            pdfName = System.IO.Path.GetFileNameWithoutExtension(fileName) + StringTable.Get(284416804) + jobId + StringTable.Get(284416804) + fileIndex.ToString() + StringTable.Get(284412370);
                        }
                        else
                        {
                            pdfName = System.IO.Path.GetFileNameWithoutExtension(fileName) + StringTable.Get(284416804) + Guid.NewGuid().ToString() + StringTable.Get(284416804) + fileIndex.ToString() + StringTable.Get(284412370);
                        }
                        // The final group is written after the loop, since no separator closes it.
                        fileList = fileList + CreatePdf(pdfName, currentPages) + StringTable.Get(284425453);
                    }
                    ScannerApi.Close();
                    // Removes the last character to drop the separator appended after the final
                    // PDF path.
                    if (fileList.EndsWith(StringTable.Get(284425453)))
                    {
                        fileList = fileList.Substring(0, fileList.Length - 1);
                    }
                    Logger.Log(StringTable.Get(284416812) + fileList);
                    return fileList;
                }
                Logger.Log(StringTable.Get(284416844) + ScannerApi.GetLastError());
                ScannerApi.Close();
                return StringTable.Get(284416439);
            }
            // Without a feeder no scan is made. A nonzero result from setting the standard colour
            // mode fails; otherwise the method falls through and returns pdfName, which is still
            // empty.
            if (ScannerApi.SetStandardColorMode() != 0)
            {
                Logger.Log(StringTable.Get(284416844) + ScannerApi.GetLastError());
                ScannerApi.Close();
                return StringTable.Get(284416439);
            }
        }
        catch (Exception ex)
        {
            Logger.Log(StringTable.Get(284416964) + ex.ToString());
            ScannerApi.Close();
            return StringTable.Get(284416439);
        }
        ScannerApi.Close();
        return pdfName;
    }

    /// <summary>
    /// Compares every found barcode with each semicolon-separated configured value, exact and
    /// case-sensitive; found [X1, Z9] against "A;Z9" gives true.
    /// </summary>
    internal bool ContainsAny(ArrayList barcodesFound, string barcodesConfigured)
    {
        string[] configured = barcodesConfigured.Split(new char[] { ';' });
        foreach (string found in barcodesFound)
        {
            foreach (string code in configured)
            {
                if (found == code)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Draws each image stretched to fill one default-size page in list order, so aspect ratio is
    /// not kept. It then saves the document in the temp folder under pdfName and returns the full
    /// path. A save failure is logged and rethrown, and ScanToImageFiles' catch turns it into the
    /// failure string.
    /// </summary>
    internal string CreatePdf(string pdfName, List<string> imagePaths)
    {
        string path = string.Empty;
        using (PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument())
        {
            PdfSharp.Pdf.PdfPage page;
            Logger.Log(StringTable.Get(284416987));
            PdfSharp.Drawing.XImage image;
            foreach (string imagePath in imagePaths)
            {
                page = document.AddPage();
                PdfSharp.Drawing.XGraphics graphics = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                image = PdfSharp.Drawing.XImage.FromFile(imagePath);
                graphics.DrawImage(image, 0d, 0d, page.Width, page.Height);
                // Image and graphics are disposed per page so each source image is released before
                // the next page is drawn.
                image.Dispose();
                graphics.Dispose();
            }
            path = string.Format(StringTable.Get(284417016), RuntimeService.GetTempFolder(), System.IO.Path.DirectorySeparatorChar, pdfName);
            Logger.Log(string.Format(StringTable.Get(284416904), path));
            try
            {
                document.Save(path);
                document.Close();
                return path;
            }
            catch (Exception ex)
            {
                Logger.Log(StringTable.Get(284416931) + ex.Message);
                throw;
            }
        }
    }
}
