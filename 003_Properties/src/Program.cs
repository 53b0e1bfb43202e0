using System;
using System.Windows.Forms;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Logger.sk = new LibLogger.Logger(RuntimeService.GetAppDataPath());
        Logger.sn = new SplashForm();
        Logger.sn.Show();
        Logger.MainWindow = new ConfigurationForm();
        Application.Run(Logger.MainWindow);
    }
}
