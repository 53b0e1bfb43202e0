using System;
using System.Configuration;
using System.Windows.Forms;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Start();
        Logger.Splash.Show();
        Application.Run(Logger.MainWindow);
    }

    /// <summary>
    /// Creates the log file, the splash form and the configuration window.
    /// </summary>
    internal static void Start()
    {
        // Mono saves a setting that was not set as an empty value, so each is set to its own here.
        foreach (SettingsProperty property in MivoRo.Properties.Settings.Default.Properties)
        {
            MivoRo.Properties.Settings.Default[property.Name] = MivoRo.Properties.Settings.Default[property.Name];
        }
        Logger.LogFile = new LibLogger.Logger(RuntimeService.GetAppDataPath());
        Logger.Splash = new SplashForm();
        Logger.MainWindow = new ConfigurationForm();
    }
}
