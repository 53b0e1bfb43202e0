// Stand-in for the scanner driver, a device that this machine lacks. Each scan session takes the
// image files of the folder that the variable QUAVEDEX_SCANNER_PAGES names, in name order, and
// Scan(IntPtr, path) writes the next one to the path; the feeder is empty when they run out.
using System;
using System.Collections.Generic;
using System.IO;

public static class ScannerApi
{
    private static readonly Queue<string> pages = new Queue<string>();
    private static string device = string.Empty;
    private static string lastError = string.Empty;

    private static string Folder
    {
        get { return Environment.GetEnvironmentVariable("QUAVEDEX_SCANNER_PAGES") ?? string.Empty; }
    }

    public static void SelectDevice(string name)
    {
        device = name;
    }

    // The stand-in has a single mode: flags, automatic feed and feeder mode change nothing.
    public static void SetFlags(int flags)
    {
    }

    public static void SetAutoFeed(bool enabled)
    {
    }

    public static void SetFeederMode(bool enabled)
    {
    }

    public static int SetStandardColorMode()
    {
        return 0;
    }

    /// <summary>
    /// Starts a scan session: loads the folder's pages into the feeder.
    /// </summary>
    public static int Scan(bool showUI)
    {
        pages.Clear();
        if (!Directory.Exists(Folder))
        {
            lastError = "Scanner " + device + ": no page folder " + Folder;
            return 1;
        }
        string[] files = Directory.GetFiles(Folder);
        Array.Sort(files, StringComparer.Ordinal);
        foreach (string file in files)
        {
            pages.Enqueue(file);
        }
        return 0;
    }

    public static int Scan(IntPtr window, string path)
    {
        if (pages.Count == 0)
        {
            lastError = "Scanner " + device + ": the feeder is empty";
            return 2;
        }
        File.Copy(pages.Dequeue(), path, true);
        return 0;
    }

    public static bool IsDeviceReady()
    {
        return Directory.Exists(Folder);
    }

    public static bool IsFeederEnabled(int feeder)
    {
        return true;
    }

    public static bool HasFeeder()
    {
        return true;
    }

    public static bool IsFeederEmpty()
    {
        return pages.Count == 0;
    }

    public static string GetLastError()
    {
        return lastError;
    }

    public static void Close()
    {
        pages.Clear();
    }
}
