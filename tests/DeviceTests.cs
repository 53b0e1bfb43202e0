using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using LibWIA;
using PdfSharp.Pdf.IO;
using Xunit;

public class DeviceTests
{
    /// <summary>
    /// Writes page images for the scanner stand-in to feed.
    /// </summary>
    private static string Pages(int count)
    {
        string folder = App.Folder("pages");
        for (int i = 0; i < count; i++)
        {
            using (Bitmap page = new Bitmap(120, 160))
            {
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    graphics.FillRectangle(Brushes.Black, 10, 10, 20 + 10 * i, 30);
                }
                page.Save(Path.Combine(folder, "page" + i + ".png"), System.Drawing.Imaging.ImageFormat.Png);
            }
        }
        return folder;
    }

    /// <summary>
    /// Runs the action with one end of a socat pseudo-terminal pair as the serial port, and
    /// returns what reached the other end.
    /// </summary>
    private static string OverSerialPair(Action<string, FileStream> action)
    {
        string folder = App.Folder("serial");
        using (Process socat = Process.Start("socat", "pty,raw,echo=0,link=" + folder + "/port pty,raw,echo=0,link=" + folder + "/device"))
        {
            try
            {
                while (!File.Exists(folder + "/device"))
                {
                    Thread.Sleep(50);
                }
                using (FileStream device = new FileStream(folder + "/device", FileMode.Open, FileAccess.ReadWrite))
                {
                    byte[] buffer = new byte[100];
                    Task<int> read = device.ReadAsync(buffer, 0, buffer.Length);
                    action(folder + "/port", device);
                    return read.Wait(3000) ? System.Text.Encoding.ASCII.GetString(buffer, 0, read.Result) : string.Empty;
                }
            }
            finally
            {
                socat.Kill();
            }
        }
    }

    /// <summary>
    /// Empties the printer stand-in's folder, runs the action and returns the jobs that reached the
    /// printer, in the order printed, once there are as many as expected.
    /// </summary>
    private static string[] PrintedJobs(int count, Action action)
    {
        string folder = "/tmp/quavedex-printer";
        foreach (string job in Directory.GetFiles(folder))
        {
            File.Delete(job);
        }
        action();
        string[] jobs = Directory.GetFiles(folder);
        for (int i = 0; i < 300 && jobs.Length < count; i++)
        {
            Thread.Sleep(100);
            jobs = Directory.GetFiles(folder);
        }
        Array.Sort(jobs);
        return Array.ConvertAll(jobs, File.ReadAllText);
    }

    [Fact]
    public void ScanFeedsEveryPageIntoOnePdfAndStopsAtTheHiddenSeparator()
    {
        App.Start();
        Environment.SetEnvironmentVariable("QUAVEDEX_SCANNER_PAGES", Pages(3));
        MivoRo.Properties.Settings.Default.TempFolder = App.Folder("temp");
        decimal pages = Logger.MainWindow.PageCounter.Value;
        Assert.Equal("284413885284417716284420453", App.Send("284417652;scan.pdf;job1;" + App.WebApplication + "scan"));
        Assert.Equal(pages + 3, Logger.MainWindow.PageCounter.Value);
        using (PdfSharp.Pdf.PdfDocument pdf = PdfReader.Open("284417016", PdfDocumentOpenMode.Import))
        {
            Assert.Equal(3, pdf.PageCount);
        }
    }

    [Fact]
    public void ScanWithPathAnswersTheUploadError()
    {
        App.Start();
        Environment.SetEnvironmentVariable("QUAVEDEX_SCANNER_PAGES", Pages(1));
        MivoRo.Properties.Settings.Default.TempFolder = App.Folder("temp");
        Assert.Equal("284416439284420453", App.Send("284416318;/a/284413557/b;scan.pdf;job2;" + App.WebApplication + "scan"));

        // A PDF that cannot be saved (a folder stands at its path) is an error, not an empty name.
        File.Delete("284417016");
        Directory.CreateDirectory("284417016");
        try
        {
            Assert.ThrowsAny<Exception>(() => new ScanUploader().CreatePdf("scan.pdf", new System.Collections.Generic.List<string> { Path.Combine(Pages(1), "page0.png") }));
        }
        finally
        {
            Directory.Delete("284417016");
        }
    }

    [Fact]
    public void BarcodeStripsAreCappedAndCodesKeptOnce()
    {
        ArrayList codes = new ArrayList();
        using (Bitmap bitmap = new Bitmap(3, 2))
        {
            BitmapSplitter.DecodeBothDirections(ref codes, bitmap, 100);
        }
        Assert.Equal(new System.Collections.Generic.HashSet<object>(codes.ToArray()).Count, codes.Count);
    }

    [Fact]
    public void EachScanSegmentCodesOnlyItsOwnBars()
    {
        // Two groups of bars 200 pixels apart make two segments of the scan line; narrow runs are
        // 2 pixels and wide ones 6.
        int[] runs = { 2, 2, 6, 2, 2, 6, 2, 2, 6, 2, 2 };
        using (Bitmap bitmap = new Bitmap(284, 4))
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                int x = 10;
                for (int group = 0; group < 2; group++)
                {
                    for (int i = 0; i < runs.Length; i++)
                    {
                        if (i % 2 == 0)
                        {
                            graphics.FillRectangle(Brushes.Black, x, 0, runs[i], 4);
                        }
                        x += runs[i];
                    }
                    x += 200;
                }
            }
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
            object profile = typeof(BitmapSplitter).GetMethod("ExtractScanProfile", flags).Invoke(null, new object[] { bitmap, 0, 4, ScanDirection.Portrait });
            object[] arguments = { profile, null, null };
            typeof(BitmapSplitter).GetMethod("BuildRunCodes", flags).Invoke(null, arguments);
            Assert.Equal("|wnnwnnwnnwnn||nnwnnwnnwnn", arguments[1].ToString());
        }
    }

    [Fact]
    public void MessageIsSentToTheSerialPort()
    {
        App.Start();
        string answer = null;
        string received = OverSerialPair((port, device) => answer = App.Send("284415172;hello;" + port + ";9600"));
        Assert.Equal("284413629284420453", answer);
        Assert.Equal("284411580", received);
        Assert.StartsWith("284413885", App.Send("284415172;hello;/dev/quavedex-missing;9600"));
    }

    [Fact]
    public void SerialDeviceIsAskedAndItsReplyParsed()
    {
        string received = OverSerialPair((port, device) => DeviceController.ExecuteDeviceCommand("284411563", port + ";9600", "284411605"));
        Assert.Equal("\u0005", received);

        OverSerialPair((port, device) =>
        {
            DeviceController.Port = new SerialPort(port);
            DeviceController.Port.Open();
            byte[] reply = System.Text.Encoding.ASCII.GetBytes("A12345678901234");
            device.Write(reply, 0, reply.Length);
            device.Flush();
            Thread.Sleep(200);
            DeviceController.OnDataReceived(null, null);
            DeviceController.Port.Close();
        });
        Assert.Equal(new[] { "89284421821012", "345284421821" + "67", "12" }, DeviceController.readings);
    }

    [Fact]
    public void ScaleIsReadAndZeroed()
    {
        Environment.SetEnvironmentVariable("QUAVEDEX_SCALE_WEIGHT", "12345");
        DeviceController.ExecuteDeviceCommand("284411590", "scale", "284411614");
        Assert.Equal("284413512284411647000", DeviceController.ExecuteDeviceCommand("284411590", "scale", "284411605"));
        Environment.SetEnvironmentVariable("QUAVEDEX_SCALE_WEIGHT", "14345");
        Assert.Equal("2844135122284411526000", DeviceController.ExecuteDeviceCommand("284411590", "scale", "284411605"));
    }

    [Fact]
    public void PrintRequestFilesAreReadAndRouted()
    {
        App.Start();
        string request = Path.Combine(App.Folder("print"), "request.txt");
        string[] jobs = PrintedJobs(4, () =>
        {
            File.WriteAllText(request, "284417303;Elsewhere;NoSuchPrinter;68;69");
            Assert.Equal("284413629284420453", App.Send("284415437;" + request));
            File.WriteAllText(request, "284417303;Hello;QuaveDexPrinter;65,66;67");
            Assert.Equal("284413629284420453", App.Send("284415437;" + request));
            File.WriteAllText(request, "284417303;Hi;QuaveDexPrinter;;");
            Assert.Equal("284413629284420453", App.Send("284415437;" + request));
        });
        Assert.Equal(new[] { "AB", "Hello", "C", "Hi" }, jobs);
        File.WriteAllText(request, "284417291;" + App.WebApplication + "f/missing.png");
        Assert.Equal("284411952284420453", App.Send("284415437;" + request));
        Assert.Equal("284411002284420453", App.Send("284415437;" + request + ".missing"));
        File.WriteAllText(request, "other;x");
        Assert.Equal("284411002284420453", App.Send("284415437;" + request));
    }

    [Fact]
    public void RawPrintBuffersMustHoldByteValues()
    {
        App.Start();
        Assert.Throws<FormatException>(() => new PrinterService().PrintRawData("1,x", string.Empty, "text", "QuaveDexPrinter"));
        Assert.Throws<OverflowException>(() => new PrinterService().PrintRawData(string.Empty, "256", "text", "QuaveDexPrinter"));
    }

    [Fact]
    public void DownloadedDocumentStopsAtTheHiddenExtensions()
    {
        App.Start();
        App.Pdf("print.pdf", null);
        Assert.Equal("284413885284418009.pdf284420453", App.Send("284417291;" + App.WebApplication + "f/print.pdf;QuaveDexPrinter"));
    }

    [Fact]
    public void ImageFileIsPrintedThroughTheSpooler()
    {
        string image = Path.Combine(Pages(1), "page0.png");
        Assert.NotEmpty(Assert.Single(PrintedJobs(1, () => PrinterService.PrintImageFile(image, "QuaveDexPrinter"))));
    }

    [Fact]
    public void PrinterListStartsWithTheDefaultPrinter()
    {
        App.Start();
        App.Run("lpadmin", "-p QuaveDexSecond -E -v quavedex:/");
        try
        {
            Assert.Equal("QuaveDexPrinter284420453", App.Send("284415463"));
            Assert.Equal("[\"QuaveDexPrinter\",\"QuaveDexSecond\"]284420453", App.Send("284415387"));
        }
        finally
        {
            App.Run("lpadmin", "-x QuaveDexSecond");
        }
    }

    [Fact]
    public void ScannerTabListsTheImagingDevices()
    {
        App.Start();
        Environment.SetEnvironmentVariable("QUAVEDEX_WIA_DEVICES", "dev-1=Scanner One;dev-2=Scanner Two");
        typeof(ConfigurationForm).GetMethod("LoadScannerDevices", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Logger.MainWindow, null);
        ComboBox scanners = App.Field<ComboBox>(Logger.MainWindow, "scanner_port");
        Assert.Equal(3, scanners.Items.Count);
        Assert.Equal("dev-2", ((DeviceInformation)scanners.Items[2]).ID);
        Assert.Equal("Scanner Two", scanners.Items[2].ToString());
    }
}
