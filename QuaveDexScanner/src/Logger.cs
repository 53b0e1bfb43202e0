using System;
using System.Windows.Forms;

/// <summary>
/// The program's shared parts, which Program.Main sets up: the log file, the splash form and the
/// configuration window with its counters, and the logging calls that the other classes make.
/// </summary>
internal static class Logger
{
    public static LibLogger.Logger LogFile;
    public static Form Splash;
    public static ConfigurationForm MainWindow;

    /// <summary>
    /// The counters that the configuration window shows.
    /// </summary>
    internal static class Counters
    {
        public static NumericUpDown Requests { get { return MainWindow.NumInfo1; } }
        public static NumericUpDown Signatures { get { return MainWindow.NumInfo2; } }
        public static NumericUpDown AlternateSignatures { get { return MainWindow.NumInfo3; } }
        public static NumericUpDown Scans { get { return MainWindow.NumInfo4; } }
        public static NumericUpDown Prints { get { return MainWindow.NumInfo5; } }
    }

    /// <summary>
    /// Shows the text in the configuration window's log, which also writes it to the log file.
    /// </summary>
    public static void LogMessage(string text)
    {
        MainWindow.LogMessage(text);
    }

    public static void LogException(Exception e)
    {
        MainWindow.LogException(e);
    }

    /// <summary>
    /// Writes the text to the log file only.
    /// </summary>
    public static void Log(string text)
    {
        LogFile.Log(text);
    }

    /// <summary>
    /// Writes the text to the trace listeners (the debugger's output).
    /// </summary>
    public static void DebugOutput(string text)
    {
        System.Diagnostics.Trace.WriteLine(text);
    }

    /// <summary>
    /// Paints a form that is shown while a long task blocks its thread.
    /// </summary>
    public static void RefreshForm(Form form, bool topMost)
    {
        form.TopMost = topMost;
        form.Refresh();
    }

    /// <summary>
    /// Minimises the configuration window, so a program it opened comes to the front.
    /// </summary>
    public static void MinimizeMainWindow()
    {
        MainWindow.WindowState = FormWindowState.Minimized;
    }

    /// <summary>
    /// Releases the splash form before the program exits.
    /// </summary>
    public static void DisposeSplash()
    {
        Splash.Dispose();
    }
}
