using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Annotations;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program's parts once, as Program.Main does, with test ports and the stand-ins in its
/// settings, and shows the window so that its Load handler starts the socket and web servers.
/// </summary>
internal static class App
{
    public const int SocketPort = 19999;
    public const string WebPrefix = "http://127.0.0.1:18089/lls/";
    public const string WebApplication = "http://127.0.0.1:18090/";

    public static readonly string Files = Folder("files");
    public static readonly string Uploads = Folder("uploads");
    public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));

    private static bool started;

    public static void Start()
    {
        if (started)
        {
            return;
        }
        started = true;
        MivoRo.Properties.Settings.Default.PHPPort = SocketPort;
        MivoRo.Properties.Settings.Default.webserver_links = WebPrefix;
        MivoRo.Properties.Settings.Default.PrinterPort = System.Drawing.Printing.PrinterSettings.InstalledPrinters[0];
        MivoRo.Properties.Settings.Default.AdobeReaderPath = Path.Combine(Stubs, "reader.sh");
        MivoRo.Properties.Settings.Default.RemoteURIPDFDispatch = WebApplication + "dispatch";
        new StubWebApplication(18090, Files, Uploads).Start();
        Program.Start();
        Logger.MainWindow.Show();
        System.Threading.Thread.Sleep(500);
    }

    /// <summary>
    /// Sends one command over the socket, as the web application does, and returns the answer.
    /// </summary>
    public static string Send(string command)
    {
        Start();
        using (TcpClient client = new TcpClient("127.0.0.1", SocketPort))
        {
            NetworkStream stream = client.GetStream();
            byte[] data = Encoding.UTF8.GetBytes(command + "284416575");
            stream.Write(data, 0, data.Length);
            return new StreamReader(stream, Encoding.UTF8).ReadToEnd();
        }
    }

    public static string Folder(string name)
    {
        string path = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(path);
        return path;
    }

    /// <summary>
    /// Runs a program to its end and returns what it printed.
    /// </summary>
    public static string Run(string program, string arguments)
    {
        ProcessStartInfo info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        using (Process process = Process.Start(info))
        {
            string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    /// <summary>
    /// Leaves only a new certificate with this key usage, and its private key, in the user's
    /// "My" store, as the card's middleware does; none for an empty usage.
    /// </summary>
    public static void Card(string keyUsage)
    {
        // Mono's store now and then never shows the key that certmgr imported: then try again.
        for (int attempt = 0; attempt < 5; attempt++)
        {
            string store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono/certs/My");
            if (Directory.Exists(store))
            {
                Directory.Delete(store, true);
            }
            if (keyUsage.Length == 0)
            {
                return;
            }
            string folder = Folder("card");
            Run("openssl", "req -x509 -newkey rsa:2048 -nodes -days 30 -subj /CN=Card -addext keyUsage=critical," + keyUsage + " -keyout " + folder + "/key.pem -out " + folder + "/cert.pem");
            Run("openssl", "pkcs12 -export -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -passout pass:card -in " + folder + "/cert.pem -inkey " + folder + "/key.pem -out " + folder + "/card.pfx");
            Run("certmgr", "-add -c -p card My " + folder + "/card.pfx");
            Run("certmgr", "-importKey -c -p card My " + folder + "/card.pfx");
            for (int i = 0; i < 10; i++)
            {
                if (HasCardKey())
                {
                    return;
                }
                System.Threading.Thread.Sleep(100);
            }
        }
    }

    private static bool HasCardKey()
    {
        X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadOnly);
        try
        {
            return store.Certificates.Count == 1 && store.Certificates[0].HasPrivateKey;
        }
        finally
        {
            store.Close();
        }
    }

    /// <summary>
    /// Writes a one-page PDF for the stub web application to serve, with an annotation that
    /// names a subject, and one that names none, where a subject is given.
    /// </summary>
    public static void Pdf(string name, string subject)
    {
        using (PdfDocument document = new PdfDocument())
        {
            PdfPage page = document.AddPage();
            if (subject != null)
            {
                page.Annotations.Add(new PdfTextAnnotation { Subject = subject, Rectangle = new PdfRectangle(new XRect(100, 100, 200, 60)) });
                page.Annotations.Add(new PdfTextAnnotation { Rectangle = new PdfRectangle(new XRect(10, 10, 20, 20)) });
            }
            document.Save(Path.Combine(Files, name));
        }
    }

    /// <summary>
    /// The log file's text, which the window's log also writes to.
    /// </summary>
    public static string LogText()
    {
        string text = string.Empty;
        foreach (string file in Directory.GetFiles(RuntimeService.GetAppDataPath(), "*.log"))
        {
            text += File.ReadAllText(file);
        }
        return text;
    }

    /// <summary>
    /// Runs the window's click handler of that name, as a click on its button does.
    /// </summary>
    public static void Click(string handler)
    {
        Start();
        Logger.MainWindow.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Logger.MainWindow, new object[] { null, EventArgs.Empty });
    }

    /// <summary>
    /// A private field of an object, for the window's controls.
    /// </summary>
    public static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
    }
}
