/*
 * Fetches documents into a quavedex_cache folder under the app data path, then opens, signs or
 * converts them and sends the results back to a server. Most methods first check the file name
 * with StaysInCache and download into the cache. They then look at whether the file exists rather
 * than at the download result. Signing uses a card certificate (ECCE first, then citizen card) or
 * RuntimeService.GetSignCertificate, through either the PdfSigner field or a local
 * DocumentManager. Results come back as status strings, mostly prefixed SUCCESS or ERROR, although
 * a failed download in both SignAndRecord methods throws instead.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web.Script.Serialization;
using System.Xml;
using AssinaturaDocumentos;

internal sealed class SigningService
{
    /// <summary>
    /// Created once in the constructor. Signer signs in the two SignAndRecord methods, Client
    /// downloads and submits, and Converters serves HandleSigningRequest.
    /// </summary>
    public PdfSigner Signer;
    public UploadClient Client;
    public ConverterFactory Converters;

    /// <summary>
    /// Class constructor
    /// </summary>
    public SigningService()
    {
        Signer = new PdfSigner();
        Client = new UploadClient();
        Converters = new ConverterFactory();
    }

    /// <summary>
    /// Both paths go through GetFullPath, which resolves ".." segments, and the name passes only if
    /// the result still starts with the cache root, ignoring case. For example, "../x.pdf" resolves
    /// to the app data folder itself and returns false. Any exception from path normalisation, such
    /// as invalid characters, also returns false.
    /// </summary>
    private static bool StaysInCache(string fileName)
    {
        try
        {
            string cacheRoot = Path.GetFullPath(RuntimeService.GetAppDataPath() + "quavedex_cache/");
            string fullPath = Path.GetFullPath(RuntimeService.GetAppDataPath() + "quavedex_cache/" + fileName);
            return fullPath.StartsWith(cacheRoot, StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Looks up the ECCE certificate first and falls back to the citizen card one. If neither is
    /// found, the exception thrown inside the try is caught and returned as "Certificate ERROR: No
    /// certificates found!".
    /// </summary>
    public string GetCertificateSerialNumber()
    {
        X509Certificate2 signCert;

        try
        {
            CardManager cardManager = new CardManager();

            signCert = cardManager.getECCECertificate();

            
                if (signCert == null)
                {
                    signCert = cardManager.getCitizenCardCertificate();
                    if (signCert == null)
                    {
                        Logger.DebugOutput("No certificates found!");
                        throw new Exception("No certificates found!");
                    }
                }

        }
        catch (Exception ex)
        {
            return "Certificate ERROR: "+ex.Message;
        }

        // Success is signalled by the "SUCCESS-" prefix followed by the serial number string.
        return "SUCCESS-" + signCert.SerialNumber.ToString();
    }

    /// <summary>
    /// Uses the same certificate lookup and error string as GetCertificateSerialNumber and differs
    /// only in returning the thumbprint.
    /// </summary>
    public string GetCertificateThumbprint()
    {
        X509Certificate2 signCert;

        try
        {
            CardManager cardManager = new CardManager();
            signCert = cardManager.getECCECertificate();

            if (signCert == null)
            {
                signCert = cardManager.getCitizenCardCertificate();
                if (signCert == null)
                {
                    Logger.DebugOutput("No certificates found!");
                    throw new Exception("No certificates found!");
                }
            }
        }
        catch (Exception ex)
        {
            return "Certificate ERROR: " + ex.Message;
        }

        return "SUCCESS-" + signCert.Thumbprint;
    }

    /// <summary>
    /// Uses the same lookup again, but returns the whole certificate encoding as a hex string after
    /// "SUCCESS-".
    /// </summary>
    public string GetCertificateRawData()
    {
        X509Certificate2 signCert;

        try
        {
            CardManager cardManager = new CardManager();
            signCert = cardManager.getECCECertificate();

            if (signCert == null)
            {
                signCert = cardManager.getCitizenCardCertificate();
                if (signCert == null)
                {
                    Logger.DebugOutput("No certificates found!");
                    throw new Exception("No certificates found!");
                }
            }
        }
        catch (Exception ex)
        {
            return "Certificate ERROR: " + ex.Message;
        }

        return "SUCCESS-" + signCert.GetRawCertDataString();
    }

    /// <summary>
    /// Makes sure the cached PDF exists, adds a record for it to documentIndex.xml in the cache
    /// folder, and then opens it. The return value is whatever RuntimeService.OpenCachedDocument
    /// returns, or an ERROR string.
    /// </summary>
    public string RecordPendingSignature(string downloadBase64, string fileName, string attachmentCacheFileName, string attachmentCacheLocalFilePath)
    {
        //Create local folder to save fund data
        string lynxCachePath = RuntimeService.GetAppDataPath() + "quavedex_cache/";
        // CreateDirectory does nothing if the folder already exists, so this can run on every call
        // before the name is checked.
        Directory.CreateDirectory(lynxCachePath);

        if (!StaysInCache(fileName))
        {
            return "ERROR-Invalid file name";
        }

        //Read saved data
        XmlDocument doc;
        string filePath_documentIndex = lynxCachePath + "documentIndex.xml";
        doc = new XmlDocument();

        if (File.Exists(filePath_documentIndex))
        {
            // The load happens before the try block, so a malformed index file reaches the caller
            // as an exception rather than as an "ERROR-" string.
            doc.Load(filePath_documentIndex);
        }
        else
        {
            // A new index starts with an empty DocumentCache root, which is the element the purge
            // query and the append below rely on.
            XmlElement nodes = doc.CreateElement("DocumentCache");
            doc.AppendChild(nodes);
        }

        try
        {
            //Download PDF doc if not exists locally
            if (!File.Exists(RuntimeService.GetAppDataPath() + "quavedex_cache/" + fileName))
            {
                // The download happens only when no file of that name is cached, so an existing
                // copy is reused as it is.
                RuntimeService.DownloadFile(downloadBase64, RuntimeService.GetAppDataPath() + "quavedex_cache/" + fileName);
            }

            // This second check decides success because the return value of DownloadFile is not
            // looked at.
            if (!File.Exists(RuntimeService.GetAppDataPath() + "quavedex_cache/" + fileName))
            {
                return "PDF Download ERROR";
            }

            //purge old records that have been in cache for more than 7 days
            DateTime todayDateTime = DateTime.Now;
            // Removes index entries older than seven days. Entries with no date or an unparseable
            // date stay, and only the XML record is removed here, not the file on disk. For
            // example, an entry stored as 2 days plus 8 days ago reads as 8.x days and is dropped.
            foreach (XmlNode nodes in doc.SelectNodes("/DocumentCache/DocumentFile"))
            {
                XmlNode downloadDateTimeNode = nodes.SelectSingleNode("DownloadDateTime");
                if (downloadDateTimeNode != null)
                {
                    DateTime fileDownloadDateTime;
                    if (DateTime.TryParse(downloadDateTimeNode.InnerText, out fileDownloadDateTime))
                    {
                        TimeSpan totalDaysDiff = todayDateTime - fileDownloadDateTime;
                        if (totalDaysDiff.TotalDays > 7)
                        {
                            doc.DocumentElement?.RemoveChild(nodes);
                        }
                    }
                }
            }

            //Create the cache doc record
            XmlElement fileRecord = doc.CreateElement("DocumentFile");

            XmlElement recordFilePath = doc.CreateElement("FilePath");
            recordFilePath.InnerText = RuntimeService.GetAppDataPath() + "quavedex_cache/" + fileName;
            fileRecord.AppendChild(recordFilePath);

            XmlElement recordLocalFileName = doc.CreateElement("LocalFileName");
            recordLocalFileName.InnerText = attachmentCacheLocalFilePath;
            fileRecord.AppendChild(recordLocalFileName);

            XmlElement recordRecordID = doc.CreateElement("RecordID");
            recordRecordID.InnerText = attachmentCacheFileName;
            fileRecord.AppendChild(recordRecordID);

            XmlElement recordBase64 = doc.CreateElement("DownloadBase64");
            recordBase64.InnerText = downloadBase64;
            fileRecord.AppendChild(recordBase64);

            XmlElement recordTimeStamp = doc.CreateElement("DownloadDateTime");
            // Only the date is stored, so the purge measures from midnight of the download day. A
            // record made late on a day is therefore dropped a few hours before a full seven days
            // have passed.
            recordTimeStamp.InnerText = todayDateTime.ToString("yyyy-MM-dd");
            fileRecord.AppendChild(recordTimeStamp);

            XmlNode parentNode = doc.DocumentElement;
            if (parentNode != null)
            {
                parentNode.AppendChild(fileRecord);
            }
            // The index is saved before the document is opened, so the new record persists even if
            // opening throws.
            doc.Save(filePath_documentIndex);

            return RuntimeService.OpenCachedDocument(RuntimeService.GetAppDataPath() + "quavedex_cache/" + fileName);
        }
        catch (Exception ex)
        {
            return "ERROR-" + ex.Message;
        }
    }

    /// <summary>
    /// Opens the cached PDF through a COM application created from a CLSID held in StringTable and
    /// calls Sign on it. Returns "SUCCESS" or "ERROR-" followed by the exception message.
    /// </summary>
    public string SignPdfViaComComponent(string downloadLink, string fileName)
    {
        ComDocument document;
        ComApplication application;
        string returnMessage = "SUCCESS";

        if (!StaysInCache(fileName))
        {
            return "ERROR-Invalid file name";
        }

        if (!File.Exists(string.Concat(RuntimeService.GetAppDataPath(), "quavedex_cache/", fileName)))
        {
            RuntimeService.DownloadFile(downloadLink, string.Concat(RuntimeService.GetAppDataPath(), "quavedex_cache/", fileName));
        }

        if (!File.Exists(string.Concat(RuntimeService.GetAppDataPath(), "quavedex_cache/", fileName)))
        {
            return "File cannot be downloaded or does not exists.";
        }

        // Creating the COM object happens outside the try, so a failure here propagates to the
        // caller instead of becoming an ERROR string.
        application = (ComApplication)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.Get(284412160))));
        document = null;

        try
        {
            IComDocuments documents = ((IComApplication)application).Documents;
            object documentPath = string.Concat(RuntimeService.GetAppDataPath(), "quavedex_cache/", fileName);
            object missing = Type.Missing;
            // Open takes sixteen by-reference arguments. Type.Missing makes COM use the default
            // for every optional one after the path.
            document = documents.Open(ref documentPath, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            ((IComDocument)document).Sign();
        }
        catch (Exception ex)
        {
            returnMessage = string.Concat("ERROR-", ex.Message);
        }
        finally
        {
            // The finally block releases both COM objects whether Sign succeeded or threw, so the
            // runtime wrappers don't hold them until garbage collection.
            if (document != null)
            {
                Marshal.ReleaseComObject(document);
            }
            if (application != null)
            {
                Marshal.ReleaseComObject(application);
            }
        }

        return returnMessage;
    }

    /// <summary>
    /// Starts the reader executable configured in settings on the cached file. The file path is
    /// quoted and followed by /a open parameters for the navigation pane, 80% zoom, fit view and
    /// thumbnails. It returns "SUCCESS" once the process has started, without waiting for it.
    /// </summary>
    public string OpenPdfInReader(string downloadLink, string filename, bool saveStampDate)
    {
        string returnMessage = "SUCCESS";

        if (!StaysInCache(filename))
        {
            return "ERROR: Invalid file name";
        }

        if (!File.Exists(RuntimeService.GetAppDataPath() + "quavedex_cache/" + filename))
        {
            RuntimeService.DownloadFile(downloadLink, RuntimeService.GetAppDataPath() + "quavedex_cache/" + filename);
        }

        if (!File.Exists(RuntimeService.GetAppDataPath() + "quavedex_cache/" + filename))
        {
            return "File cannot be downloaded or does not exists.";
        }

        try
        {
            Process adobeProcess = new Process();

            adobeProcess.StartInfo.FileName = MivoRo.Properties.Settings.Default.AdobeReaderPath;

            // In this branch the method waits three seconds after starting and then hands the
            // process to RuntimeService.SetLastOpenedDocumentProcess. The other branch starts the
            // reader and does not register it.
            if (saveStampDate == true)
            {
                adobeProcess.StartInfo.Arguments = "\"" + RuntimeService.GetAppDataPath() + "quavedex_cache/" + filename + "\" /a \"navpanes=1&zoom=80&view=Fit&pagemode=thumbs\"";
                adobeProcess.StartInfo.UseShellExecute = false;
                adobeProcess.StartInfo.RedirectStandardOutput = true;
                adobeProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                adobeProcess.StartInfo.CreateNoWindow = false;
                adobeProcess.Start();

                Thread.Sleep(3000);
                RuntimeService.SetLastOpenedDocumentProcess(adobeProcess);
            }
            else
            {
                // The leading part of the argument string comes from StringTable. The rest matches
                // the quoted path and open parameters used above.
                adobeProcess.StartInfo.Arguments = StringTable.Get(284412356) + RuntimeService.GetAppDataPath() + "quavedex_cache/" + filename + "\" /a \"navpanes=1&zoom=80&view=Fit&pagemode=thumbs\"";
                adobeProcess.StartInfo.UseShellExecute = false;
                adobeProcess.StartInfo.RedirectStandardOutput = true;
                adobeProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                adobeProcess.StartInfo.CreateNoWindow = false;
                adobeProcess.Start();
            }

        }
        catch (Exception ex)
        {
            returnMessage = "ERROR: Could not start PDF Reader application." + ex.Message;

        }

        return returnMessage;
    }

    /// <summary>
    /// The documentID is used as the download source. The file is stored under a name from
    /// NameGenerator.Create(8) plus ".pdf" rather than a name the caller supplies, which is why no
    /// StaysInCache check is made here.
    /// </summary>
    public string ListSignAnnotations(string documentID)
    {
        string signatureData = "SUCCESS";
        string cacheFileName = NameGenerator.Create(8) + ".pdf";
        if (!File.Exists(RuntimeService.GetAppDataPath() + "quavedex_cache/" + cacheFileName))
        {
            RuntimeService.DownloadFile(documentID, RuntimeService.GetAppDataPath() + "quavedex_cache/" + cacheFileName);
        }
        if (!File.Exists(RuntimeService.GetAppDataPath() + "quavedex_cache/" + cacheFileName))
        {
            return "Download ERROR!";
        }

        try
        {
            DocumentManager assignManager = new DocumentManager();
            // Reads the signature annotations from the downloaded copy and logs each one's page,
            // position, size and subject for debugging.
            List<Annotation> annotations = assignManager.GetSignAnnotations(RuntimeService.GetAppDataPath() + "quavedex_cache/" + cacheFileName);

            if (annotations.Count > 0)
            {
                foreach (Annotation annotation in annotations)
                {
                    Logger.DebugOutput("From external caller page " + annotation.page_num + "... x=" + annotation.x + ",y=" + annotation.y + ";  w=" + annotation.w + ",h=" + annotation.h + "Subject " + annotation.subj);
                }

                //Return signature information to caller in JSON format
                JavaScriptSerializer json_serializer = new JavaScriptSerializer();

                // The result is "SUCCESS-" followed by the annotation list serialised as a JSON
                // array, for example "SUCCESS-[{...}]".
                signatureData = signatureData + "-" + json_serializer.Serialize(annotations);
            }
            else
            {
                // An empty list is reported as an error, so callers get JSON only when at least
                // one annotation was found.
                signatureData = "ERROR-NO_MATCHING_SIGNATURES";
            }
        }
        catch (Exception ex)
        {
            // Unlike the other methods, this one returns the stack trace rather than the exception
            // message after "ERROR-".
            signatureData = "ERROR-" + ex.StackTrace;
        }

        return signatureData;
    }

    /// <summary>
    /// Downloads the PDF and opens it in the configured reader so the user can sign it there. It
    /// blocks until the reader exits and then uploads the file from the same cache path. putMessage
    /// starts as "SUCCESS-" plus tempFileID and changes only to "ERROR".
    /// </summary>
    public string SignAndUploadPdf(string downloadLink, string tempFileID, string uploadLink, string uploadWebApiGuidToken, int sourceVersion, string tempDispatchID, string tempDispatchFolder, string tempDispatchFileName)
    {
        string putMessage = "SUCCESS-" + tempFileID;
        Logger.DebugOutput("LynxSignPDF Request id:" + downloadLink);
        Logger.DebugOutput("tempFileID id:" + tempFileID);

        // Returns before any download if the configured reader executable is missing, because the
        // signing step depends on it.
        if (!File.Exists(MivoRo.Properties.Settings.Default.AdobeReaderPath))
        {
            return "Could not locate installed Adobe Reader software. This is required for pdf file sign.";
        }

        //Download PDF file to my application root
        Logger.DebugOutput("Will Download PDF");

        if (!StaysInCache(tempFileID))
        {
            return "ERROR";
        }

        // DownloadFile is called on every run, unlike the open methods, and a false result goes
        // straight to "ERROR".
        if (RuntimeService.DownloadFile(downloadLink, RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempFileID))
        {
            if (!File.Exists(RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempFileID))
            {
                return "Error downloading PDF file to local folder. Signature aborted.";
            }

            // The file id is added as a query parameter and is used only by the base64 fallback
            // upload below.
            uploadLink = uploadLink + "?file_id=" + tempFileID;

            Process adobeProcess = new Process();
            adobeProcess.StartInfo.FileName = MivoRo.Properties.Settings.Default.AdobeReaderPath;
            adobeProcess.StartInfo.Arguments = "\"" + RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempFileID + "\" /a \"navpanes=1&zoom=80&view=Fit&pagemode=thumbs\"";
            adobeProcess.StartInfo.UseShellExecute = false;
            adobeProcess.StartInfo.RedirectStandardOutput = true;
            adobeProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            adobeProcess.StartInfo.CreateNoWindow = false;

            adobeProcess.Start();

            RuntimeService.SetLastOpenedDocumentProcess(adobeProcess);

            // Reading the redirected output to its end before WaitForExit keeps the process from
            // stalling on a full output pipe. Together the two calls hold this method until the
            // user closes the reader.
            adobeProcess.StandardOutput.ReadToEnd();
            adobeProcess.WaitForExit();

            string overrideDocument = RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempFileID;

            if (uploadWebApiGuidToken != null)
            {
                // With a token, the method first tries SubmitWithFields with the cache folder and
                // file id. It falls back to a base64 upload to uploadLink only when that returns
                // false.
                if (Client.SubmitWithFields(uploadWebApiGuidToken, sourceVersion, tempDispatchID, tempDispatchFolder, RuntimeService.GetAppDataPath() + "quavedex_cache/", tempDispatchFileName, tempFileID) == false)
                {
                    string fileToUploadBase64String = Convert.ToBase64String(File.ReadAllBytes(overrideDocument));
                    if (!RuntimeService.UploadBase64File(uploadLink, overrideDocument, fileToUploadBase64String, null))
                    {
                        putMessage = "ERROR";
                    }
                }
            }
            else
            {
                // Without a token, the file is always sent as base64 to uploadLink.
                string fileToUploadBase64String = Convert.ToBase64String(File.ReadAllBytes(overrideDocument));
                if (!RuntimeService.UploadBase64File(uploadLink, overrideDocument, fileToUploadBase64String, null))
                {
                    putMessage = "ERROR";
                }
            }

        }
        else
        {
            putMessage = "ERROR";
        }

        return putMessage;
    }

    /// <summary>
    /// Downloads the PDF into the cache, signs it with a card certificate through
    /// DocumentManager.signPDFDocument and uploads the "ToBeSigned_" file. Returns
    /// "SUCCESS-Caller=" plus tempFileID or an error string.
    /// </summary>
    public string SignPdfWithCertificate(string downloadLink, string tempFileID, string uploadLink, string uploadWebApiGuidToken, int sourceVersion, string tempDispatchID, string tempDispatchFolder, string tempDispatchFileName)
    {
        string toBeSignedDocumentPath;
        X509Certificate2 signCert;
        SplashForm splashForm;
        CardManager cardManager = new CardManager();
        string returnMessage;
        bool downloadSuccessBool;
        DocumentManager documentManager = new DocumentManager();

        returnMessage = "SUCCESS-Caller=" + tempFileID;

        // Both the downloaded name and the derived "ToBeSigned_" name are checked, because files
        // are written under both.
        if (!StaysInCache(tempFileID) || !StaysInCache("ToBeSigned_" + tempFileID))
        {
            return "ERROR";
        }
        Logger.DebugOutput("LynxSignPDF Request id:" + downloadLink);
        Logger.DebugOutput("tempFileID id:" + tempFileID);

        // The downloaded file sits at signedFilePath and is passed first to signPDFDocument. The
        // "ToBeSigned_" path is passed second, and that is the file uploaded afterwards.
        string signedFilePath = RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempFileID;
        toBeSignedDocumentPath = RuntimeService.GetAppDataPath() + "quavedex_cache/" + "ToBeSigned_" + tempFileID;

        Logger.DebugOutput("Will Download PDF");

        downloadSuccessBool = RuntimeService.DownloadFile(downloadLink, RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempFileID);

        //Download file was successfull?
        if (downloadSuccessBool)
        {
            Logger.DebugOutput("downLoadSucess true");

            uploadLink = uploadLink + "?file_id=" + tempFileID;

            signCert = cardManager.getECCECertificate();
            if (signCert == null)
            {
                signCert = cardManager.getCitizenCardCertificate();
                if (signCert == null)
                {
                    Logger.DebugOutput("No certificates found!");
                    // When no certificate is found, the user sees a message box with text from
                    // StringTable before the method returns "ERROR".
                    System.Windows.Forms.MessageBox.Show(StringTable.Get(284412057), StringTable.Get(284412754), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return "ERROR";
                }
                Logger.DebugOutput(StringTable.Get(284412766));
            }
            else
            {
                Logger.DebugOutput(StringTable.Get(284412678));
            }

            splashForm = new SplashForm();
            splashForm.Show();
            Logger.DebugOutput(StringTable.Get(284412714) + signCert.Issuer);

            try
            {
                splashForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                Logger.RefreshForm(splashForm, false);

                bool signPDFDocumentFlag = documentManager.signPDFDocument(signedFilePath, toBeSignedDocumentPath, signCert, string.Empty);
                // The splash form is closed before the result is checked, and in the catch block
                // as well, so it closes on every path after Show.
                splashForm.Close();

                if (!signPDFDocumentFlag)
                {
                    return "Failed to BypassCitizenCard";
                }
            }
            catch (Exception ex)
            {
                splashForm.Close();
                return "ERROR-" + ex.Message;
            }

            if (uploadWebApiGuidToken != null)
            {
                // This follows the same submit-then-fallback order as SignAndUploadPdf, but the
                // submit goes through RuntimeService.SubmitDocument with the "ToBeSigned_" name.
                if (RuntimeService.SubmitDocument(RuntimeService.GetAppDataPath() + "quavedex_cache/", "ToBeSigned_" + tempFileID, uploadWebApiGuidToken, sourceVersion, tempDispatchID, tempDispatchFolder, tempDispatchFileName) == false)
                {
                    string fileToUploadBase64String = Convert.ToBase64String(File.ReadAllBytes(toBeSignedDocumentPath));
                    if (!RuntimeService.UploadBase64File(uploadLink, toBeSignedDocumentPath, fileToUploadBase64String, null))
                    {
                        returnMessage = "ERROR-Failed to upload ToBeSigned_" + tempFileID;
                    }
                }
            }
            else
            {
                string fileToUploadBase64String = Convert.ToBase64String(File.ReadAllBytes(toBeSignedDocumentPath));
                if (!RuntimeService.UploadBase64File(uploadLink, toBeSignedDocumentPath, fileToUploadBase64String, null))
                {
                    returnMessage = "ERROR-Failed to upload ToBeSigned_" + tempFileID;
                }
            }
        }
        else
        {
            returnMessage = "ERROR=Failed to download file to be signed";
        }

        return returnMessage;
    }

    /// <summary>
    /// Downloads the PDF, optionally downloads a stamp image, signs with a visible stamp into a
    /// "signed_" file and uploads that file. Returns "SUCCESS-" plus the signed name, or "ERROR-"
    /// plus a message.
    /// </summary>
    public string SignAndRecordPdf(string mode, string downloadLink, string tempFileID, string uploadLink, int page, float x, float y, float w, float h, int vMode, string imgPrintName, string imagePrint, string uploadWebApiGuidToken, int sourceVersion, string tempDispatchID, string tempDispatchFolder, string tempDispatchFileName)
    {
        if (!StaysInCache(tempFileID))
        {
            return "ERROR-Invalid file name";
        }

        string tempStampFile = string.Empty;
        // Keeps only the last two dot-separated parts of the name. For example, "report.v2.pdf"
        // splits into [report, v2, pdf] and becomes "signed_v2.pdf", while a name without a dot is
        // rejected.
        string[] tempFileIDArray = tempFileID.Split('.');
        if (tempFileIDArray.Length < 2)
        {
            return "ERROR-Invalid file name";
        }
        tempStampFile = @"signed_" + tempFileIDArray[tempFileIDArray.Count() - 2] + "." + tempFileIDArray[tempFileIDArray.Count() - 1];

        //Download PDF file to my application root
        Logger.DebugOutput("Will Download PDF");
        // This download sits outside the try, so its failure throws to the caller instead of
        // returning an ERROR string, and no splash form has been shown yet.
        if (!Client.Download(downloadLink, RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempFileID))
        {
            throw new Exception("Error processing file to be signed. Document not found");
        }

        SplashForm splashForm = new SplashForm();
        splashForm.Show();

        try
        {
            //First step : Download image file and save to local for later processing
            if (imgPrintName != string.Empty)
            {
                Logger.DebugOutput("Will Download File to be Used as Visible Stamp");
                // The stamp image always goes to the same fixed file name in the cache.
                Client.Download(imgPrintName, RuntimeService.GetAppDataPath() + "quavedex_cache/visibleStampImageFile.png");
            }

            string stampImagePath = string.Empty;
            // The existence check decides whether a stamp image is used, so a
            // visibleStampImageFile.png already in the cache is picked up even when imgPrintName
            // is empty.
            if (File.Exists(RuntimeService.GetAppDataPath() + "quavedex_cache/visibleStampImageFile.png"))
            {
                stampImagePath = RuntimeService.GetAppDataPath() + "quavedex_cache/visibleStampImageFile.png";
            }

            X509Certificate2 signCert = RuntimeService.GetSignCertificate();
            if (signCert == null)
            {
                Logger.DebugOutput(StringTable.Get(284412427));
                throw new Exception(StringTable.Get(284412639));
            }

            Logger.DebugOutput(StringTable.Get(284412559));
            splashForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
            Logger.RefreshForm(splashForm, false);

            // Signs into the "signed_" file. A failed signature, a failed upload or a missing
            // certificate each throws inside the try and is returned as "ERROR-" after the splash
            // form is closed.
            ConnectionOptions signResult = Signer.SignPDFDocumentVisible(signCert, RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempFileID, RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempStampFile, page, x, y, w, h, vMode, stampImagePath, imagePrint);
            if (signResult.Succeeded)
            {
                UploadClient uploadClient = new UploadClient();
                bool uploaded;
                // mode is compared with a StringTable value to choose between a field-based submit
                // and a plain file upload to uploadLink. Both go through a new UploadClient rather
                // than the Client field.
                if (mode == StringTable.Get(284412585))
                {
                    uploaded = uploadClient.SubmitWithFields(uploadWebApiGuidToken, sourceVersion, tempDispatchID, tempDispatchFolder, RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempStampFile, tempDispatchFileName, tempStampFile);
                }
                else
                {
                    uploaded = uploadClient.UploadFile(uploadLink, RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempStampFile);
                }
                if (!uploaded)
                {
                    throw new Exception("Failed to upload " + tempStampFile);
                }
            }
            else
            {
                throw new Exception(StringTable.Get(284412595) + signResult.ErrorMessage);
            }

            splashForm.Close();
        }
        catch (Exception ex)
        {
            splashForm.Close();
            return "ERROR-" + ex.Message;
        }

        return "SUCCESS-" + tempStampFile;
    }

    /// <summary>
    /// Follows the same flow as SignAndRecordPdf but signs through SignPDFDocumentDispatch, which
    /// also receives imageCrop and localization.
    /// </summary>
    public string SignAndRecordPdfAlternate(string mode, string downloadLink, string tempFileID, string uploadLink, int page, float x, float y, float w, float h, int vMode, string imageCrop, string imagePrint, string imgPrintName, string localization, string uploadWebApiGuidToken, int sourceVersion, string tempDispatchID, string tempDispatchFolder, string tempDispatchFileName)
    {
        if (!StaysInCache(tempFileID))
        {
            return "ERROR-Invalid file name";
        }

        string tempStampFile = string.Empty;
        string[] tempFileIDArray = tempFileID.Split('.');
        if (tempFileIDArray.Length < 2)
        {
            return "ERROR-Invalid file name";
        }
        tempStampFile = @"signed_" + tempFileIDArray[tempFileIDArray.Count() - 2] + "." + tempFileIDArray[tempFileIDArray.Count() - 1];

        //Download PDF file to my application root
        Logger.DebugOutput("Will Download PDF");
        if (!Client.Download(downloadLink, RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempFileID))
        {
            throw new Exception("Error processing file to be signed. Document not found");
        }

        SplashForm splashForm = new SplashForm();
        splashForm.Show();

        try
        {
            //First step : Download image file and save to local for later processing
            if (imgPrintName != string.Empty)
            {
                Logger.DebugOutput("Will Download File to be Used as Visible Stamp");
                Client.Download(imgPrintName, RuntimeService.GetAppDataPath() + "quavedex_cache/visibleStampImageFile.png");
            }

            string stampImagePath = string.Empty;
            if (File.Exists(RuntimeService.GetAppDataPath() + "quavedex_cache/visibleStampImageFile.png"))
            {
                stampImagePath = RuntimeService.GetAppDataPath() + "quavedex_cache/visibleStampImageFile.png";
            }

            X509Certificate2 signCert = RuntimeService.GetSignCertificate();
            if (signCert == null)
            {
                Logger.DebugOutput(StringTable.Get(284412427));
                throw new Exception(StringTable.Get(284412639));
            }

            Logger.DebugOutput(StringTable.Get(284412559));
            splashForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
            Logger.RefreshForm(splashForm, false);

            // By position, stampImagePath is passed as user_requested_reason and localization as
            // user_requested_location.
            ConnectionOptions signResult = Signer.SignPDFDocumentDispatch(signCert, RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempFileID, RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempStampFile, page, x, y, w, h, vMode, imageCrop, imagePrint, stampImagePath, localization);
            if (signResult.Succeeded)
            {
                UploadClient uploadClient = new UploadClient();
                bool uploaded;
                if (mode == StringTable.Get(284412585))
                {
                    uploaded = uploadClient.SubmitWithFields(uploadWebApiGuidToken, sourceVersion, tempDispatchID, tempDispatchFolder, RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempStampFile, tempDispatchFileName, tempStampFile);
                }
                else
                {
                    uploaded = uploadClient.UploadFile(uploadLink, RuntimeService.GetAppDataPath() + "quavedex_cache/" + tempStampFile);
                }
                if (!uploaded)
                {
                    throw new Exception("Failed to upload " + tempStampFile);
                }
            }
            else
            {
                // The error prefix comes from a different StringTable entry than the one
                // SignAndRecordPdf uses.
                throw new Exception(StringTable.Get(284411211) + signResult.ErrorMessage);
            }

            splashForm.Close();
        }
        catch (Exception ex)
        {
            splashForm.Close();
            return "ERROR-" + ex.Message;
        }

        return "SUCCESS-" + tempStampFile;
    }


    /// <summary>
    /// Downloads a file named by the request array, converts it with a converter from
    /// ConverterFactory and uploads the converted file. It returns the uploaded file name, "ERROR",
    /// the converter's error message or a generic upload error. The array holds the source URL at
    /// [1], the cache file name at [2], an optional remote file id at [3] and an optional upload
    /// URL at [4]; [0] is not read.
    /// </summary>
    public string HandleSigningRequest(string[] fileToUploadarray)
    {
        string aUploadFile;
        string localFileName;
        string returnMessage;
        string filename;
        NameValueCollection collection;
        string[] urlArray;
        string urlBase;
        int len;
        string templatePDFURL;
        bool templateFileFlag = false;
        Logger.DebugOutput("Upload Call: Received File upload call start");

        try
        {
            Logger.DebugOutput("Upload Call: Received File upload url params " + Path.GetExtension(fileToUploadarray[1]));

            // When [1] ends in ".pdf", the method asks RuntimeService for the last opened
            // document. A non-empty result replaces the whole array, split on ';', but the
            // template flag is set either way.
            if (Path.GetExtension(fileToUploadarray[1]) == ".pdf")
            {
                templatePDFURL = RuntimeService.GetLastOpenedDocument(fileToUploadarray[1]);
                Logger.DebugOutput("Upload Call: templatePDFURL original from download is : " + templatePDFURL);

                if (templatePDFURL != string.Empty)
                {
                    fileToUploadarray = templatePDFURL.Split(';');
                }
                templateFileFlag = true;

            }
            Logger.DebugOutput("Upload Call: Cache file source path : " + fileToUploadarray[1]);

            Logger.DebugOutput("Upload Call: Cache fileToUploadarray 2 remote destination url is : " + fileToUploadarray[2]);

            var sourceFilePath = fileToUploadarray[1];
            filename = fileToUploadarray[2];

            // The default remote file id comes from StringTable and is replaced when [3] is
            // present and non-empty.
            var fileID = StringTable.Get(284411352);

            if (fileToUploadarray.Length > 3 && !string.IsNullOrEmpty(fileToUploadarray[3]))
            {
                fileID = fileToUploadarray[3];
            }

            urlArray = sourceFilePath.Split('/');

            urlBase = urlArray[0] + "//" + urlArray[2] + "/" + urlArray[3] + "/" + MivoRo.Properties.Settings.Default.RemoteURIPDFUpload;

            if (fileToUploadarray.Length > 4 && !string.IsNullOrEmpty(fileToUploadarray[4]))
            {
                urlBase = fileToUploadarray[4];

            }

            localFileName = RuntimeService.GetAppDataPath() + "quavedex_cache/" + filename;

            // len is the length of RuntimeService.GetExtension's result up to any dot, plus one
            // for the separator, and that many trailing characters are cut from filename. For
            // example, a result of "docx" for "memo.docx" gives len 5 and valueToPut "memo.pdf".
            len = RuntimeService.GetExtension(filename).Split('.')[0].Length;
            len++;

            string valueToPut = filename.Substring(0, filename.Length - len) + ".pdf";
            aUploadFile = RuntimeService.GetAppDataPath() + "quavedex_cache/" + valueToPut;

            // Both the downloaded name and the derived ".pdf" name are checked, and this happens
            // before anything in the cache is deleted.
            if (!StaysInCache(filename) || !StaysInCache(valueToPut))
            {
                Logger.DebugOutput("Upload Call: file name outside cache folder");
                return "ERROR-Error uploading file";
            }

            Logger.DebugOutput("Upload Call: Cache file source path : " + localFileName);
            Logger.DebugOutput("Upload Call: aUploadFile is : " + aUploadFile);
            Logger.DebugOutput("Upload Call: file to be saved at remote path is : " + fileID);

            try
            {
                //Delete local reference from previous fetch cache

                if (File.Exists(aUploadFile))
                {
                    File.Delete(aUploadFile);
                }

                if (File.Exists(localFileName))
                {
                    File.Delete(localFileName);
                }
            }
            catch (Exception ex)
            {
                Logger.DebugOutput("ERROR - " + ex.Message);
            }

            // The DownloadFile result is ignored. If the file is absent afterwards, control falls
            // through to the generic error at the end.
            RuntimeService.DownloadFile(sourceFilePath, localFileName);
            if (File.Exists(localFileName))
            {
                // Given the downloaded file and the target path, the converter reports success or
                // an error message through the RegistrationResult.
                RegistrationResult result = Converters.GetConverterForFile(localFileName, aUploadFile);

                if (result.Succeeded())
                {
                    collection = new NameValueCollection();

                    if (templateFileFlag)
                    {
                        // In the template case only the file name of aUploadFile is passed as the
                        // second argument, while the other branch passes the full path. Each
                        // branch sends its own content type, PDF here and a Word document in the
                        // other.
                        collection["Content-Type"] = "application/pdf";
                        if (!RuntimeService.UploadFile(urlBase, Path.GetFileName(aUploadFile), Path.GetFileName(aUploadFile), collection))
                        {
                            Logger.DebugOutput("File upload was not successful. Check for link upload");
                            returnMessage = "ERROR";
                        }
                        else
                        {
                            returnMessage = Path.GetFileName(aUploadFile);
                        }
                    }
                    else
                    {
                        collection["Content-Type"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                        if (!RuntimeService.UploadFile(urlBase, aUploadFile, Path.GetFileName(aUploadFile), collection))
                        {
                            Logger.DebugOutput("File upload was not successful. Check for link upload");
                            returnMessage = "ERROR";
                        }
                        else
                        {
                            returnMessage = Path.GetFileName(aUploadFile);
                        }
                    }

                    return returnMessage;
                }

                returnMessage = result.GetErrorMessage();
                return returnMessage;
            }

        }
        catch (Exception ex)
        {
            // Any exception ends here, including an IndexOutOfRangeException from an array with
            // fewer than three entries or a URL with fewer than four '/'-separated parts. It is
            // logged and the method returns the generic upload error.
            Console.WriteLine(ex.Message);
            Logger.DebugOutput("ERROR-" + ex.Message);
        }

        return "ERROR-Error uploading file";
    }

}
