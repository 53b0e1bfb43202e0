using System;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program's parts once, as Program.Main does, with the window shown so that its Load
/// handler starts the socket and web servers; the tests then talk to them.
/// </summary>
internal static class App
{
    public const int SocketPort = 19999;
    public const string WebPrefix = "http://127.0.0.1:18089/lls/";

    private static bool started;

    public static void Start()
    {
        if (started)
        {
            return;
        }
        started = true;
        MivoRo.Properties.Settings.GetInstance().PHPPort = SocketPort;
        MivoRo.Properties.Settings.GetInstance().webserver_links = WebPrefix;
        MivoRo.Properties.Settings.GetInstance().PrinterPort = System.Drawing.Printing.PrinterSettings.InstalledPrinters[0];
        Logger.sk = new LibLogger.Logger(RuntimeService.GetAppDataPath());
        Logger.sn = new SplashForm();
        Logger.MainWindow = new ConfigurationForm();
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

    /// <summary>
    /// A private member of an object, for the window's controls and handlers.
    /// </summary>
    public static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
    }
}
