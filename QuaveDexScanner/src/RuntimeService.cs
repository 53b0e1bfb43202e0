using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

/// <summary>
/// The program's folders, its transfers to and from the web application, the document cache and
/// the program that it opened last.
/// </summary>
internal static class RuntimeService
{
    private static Process lastProcess;

    /// <summary>
    /// The program's data folder, with a trailing separator; it and its document cache are
    /// created when missing.
    /// </summary>
    public static string GetAppDataPath()
    {
        string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "QuaveDexScanner") + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(path + "quavedex_cache");
        return path;
    }

    /// <summary>
    /// The document cache folder, without a trailing separator.
    /// </summary>
    public static string GetCacheFolder()
    {
        return GetAppDataPath() + "quavedex_cache";
    }

    /// <summary>
    /// The temporary folder of the TempFolder setting; it is created when missing.
    /// </summary>
    public static string GetTempFolder()
    {
        Directory.CreateDirectory(MivoRo.Properties.Settings.Default.TempFolder);
        return MivoRo.Properties.Settings.Default.TempFolder;
    }

    public static bool DownloadFile(string url, string path)
    {
        try
        {
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(url, path);
            }
            return File.Exists(path);
        }
        catch (Exception ex)
        {
            Logger.Log("Download of " + url + " failed: " + ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Sends the file as a multipart upload; a bare file name is taken from the cache folder. The
    /// headers' Content-Type becomes the file part's type.
    /// </summary>
    public static bool UploadFile(string url, string path, string name, NameValueCollection headers)
    {
        try
        {
            using (WebClient client = new WebClient())
            {
                client.Headers.Add(headers);
                client.UploadFile(url, Path.Combine(GetCacheFolder(), path));
            }
            return true;
        }
        catch (Exception ex)
        {
            Logger.Log("Upload of " + name + " failed: " + ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Posts the file's name and its Base64 content as the form fields "name" and "file".
    /// </summary>
    public static bool UploadBase64File(string url, string path, string base64, NameValueCollection headers)
    {
        NameValueCollection fields = new NameValueCollection();
        fields["name"] = Path.GetFileName(path);
        fields["file"] = base64;
        try
        {
            SendForm(url, fields, headers);
            return true;
        }
        catch (Exception ex)
        {
            Logger.Log("Upload of " + path + " failed: " + ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Submits the file folder + name to the dispatch web service (setting RemoteURIPDFDispatch)
    /// with the dispatch fields.
    /// </summary>
    public static bool SubmitDocument(string folder, string name, string token, int version, string id, string dispatchFolder, string fileName)
    {
        try
        {
            NameValueCollection fields = new NameValueCollection();
            fields["token"] = token;
            fields["version"] = version.ToString();
            fields["id"] = id;
            fields["folder"] = dispatchFolder;
            fields["filename"] = fileName;
            fields["name"] = name;
            fields["file"] = Convert.ToBase64String(File.ReadAllBytes(folder + name));
            SendForm(MivoRo.Properties.Settings.Default.RemoteURIPDFDispatch, fields, null);
            return true;
        }
        catch (Exception ex)
        {
            Logger.Log("Submit of " + name + " failed: " + ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Posts the fields as a form and returns the answer.
    /// </summary>
    public static string PostForm(string url, NameValueCollection fields)
    {
        return SendForm(url, fields, null);
    }

    private static string SendForm(string url, NameValueCollection fields, NameValueCollection headers)
    {
        using (WebClient client = new WebClient())
        {
            if (headers != null)
            {
                client.Headers.Add(headers);
            }
            return Encoding.UTF8.GetString(client.UploadValues(url, fields));
        }
    }

    /// <summary>
    /// Copies a scanned file into the target folder under the given name.
    /// </summary>
    public static void CopyToRemote(string file, string name, string targetFolder, int width, string backColor, string userToken, string userHost)
    {
        File.Copy(file, Path.Combine(targetFolder, name), true);
    }

    /// <summary>
    /// Opens the cached document in the reader of the AdobeReaderPath setting.
    /// </summary>
    public static string OpenCachedDocument(string path)
    {
        Process process = new Process();
        process.StartInfo.FileName = MivoRo.Properties.Settings.Default.AdobeReaderPath;
        process.StartInfo.Arguments = "\"" + path + "\"";
        process.StartInfo.UseShellExecute = false;
        process.Start();
        SetLastOpenedDocumentProcess(process);
        return "SUCCESS";
    }

    public static void SetLastOpenedDocumentProcess(Process process)
    {
        lastProcess = process;
    }

    /// <summary>
    /// True when no program that this one opened is still running.
    /// </summary>
    public static bool LastOpenedProcessHasExited()
    {
        return lastProcess == null || lastProcess.HasExited;
    }

    /// <summary>
    /// Asks the program that is still running to close.
    /// </summary>
    public static void CloseLastOpenedProcess()
    {
        lastProcess.CloseMainWindow();
    }

    /// <summary>
    /// Opens the Cube program; false when it cannot start.
    /// </summary>
    public static bool TryLaunchCubeSoftware()
    {
        try
        {
            new DeviceController().LaunchCubeSoftware();
            return true;
        }
        catch (Exception ex)
        {
            Logger.LogMessage(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// The stored request of the cached document with the same name, whatever its extension, as
    /// "name;download link;cache file name;record id"; empty when there is none. The latest record
    /// wins.
    /// </summary>
    public static string GetLastOpenedDocument(string name)
    {
        string request = string.Empty;
        string indexPath = GetCacheFolder() + "/documentIndex.xml";
        if (File.Exists(indexPath))
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(indexPath);
            foreach (XmlNode record in doc.SelectNodes("/DocumentCache/DocumentFile"))
            {
                string filePath = record.SelectSingleNode("FilePath").InnerText;
                if (Path.GetFileNameWithoutExtension(filePath) == Path.GetFileNameWithoutExtension(name))
                {
                    request = string.Join(";", name, record.SelectSingleNode("DownloadBase64").InnerText, Path.GetFileName(filePath), record.SelectSingleNode("RecordID").InnerText);
                }
            }
        }
        return request;
    }

    /// <summary>
    /// The file name's extension, without the dot.
    /// </summary>
    public static string GetExtension(string name)
    {
        return name.Substring(name.LastIndexOf('.') + 1);
    }

    /// <summary>
    /// The card's signing certificate, else its other certificate; null without a card.
    /// </summary>
    public static X509Certificate2 GetSignCertificate()
    {
        AssinaturaDocumentos.CardManager cardManager = new AssinaturaDocumentos.CardManager();
        return cardManager.getECCECertificate() ?? cardManager.getCitizenCardCertificate();
    }

    /// <summary>
    /// The web application may use a certificate of its own, so every server certificate is
    /// accepted.
    /// </summary>
    public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
    {
        return true;
    }

    /// <summary>
    /// The text of a request file; empty when there is no such file.
    /// </summary>
    public static string ReadRequestFile(string path)
    {
        return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
    }
}
