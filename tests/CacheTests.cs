using System;
using System.IO;
using System.Xml;
using Xunit;

public class CacheTests
{
    private static string Cache(string name)
    {
        return RuntimeService.GetAppDataPath() + "quavedex_cache/" + name;
    }

    [Fact]
    public void PendingSignatureIsCachedRecordedAndOpened()
    {
        App.Start();
        App.Pdf("pending.docx", null);
        Assert.Equal("SUCCESS284420453", App.Send("284415001;" + App.WebApplication + "f/pending.docx;pending.docx;REC-1;/local/pending.docx"));
        Assert.True(File.Exists(Cache("pending.docx")));
        Assert.Equal("pending.pdf;" + App.WebApplication + "f/pending.docx;pending.docx;REC-1", RuntimeService.GetLastOpenedDocument("pending.pdf"));
        Assert.Equal("ERROR-Invalid file name284420453", App.Send("284415001;" + App.WebApplication + "f/pending.docx;../outside.docx;REC-2;x"));
        Assert.Equal("PDF Download ERROR284420453", App.Send("284415001;" + App.WebApplication + "f/missing.docx;missing.docx;REC-3;x"));
    }

    [Fact]
    public void CacheIndexPurgesRecordsOlderThanAWeek()
    {
        App.Start();
        App.Pdf("fresh.pdf", null);
        XmlDocument index = new XmlDocument();
        index.LoadXml("<DocumentCache>"
            + "<DocumentFile><FilePath>old.pdf</FilePath><DownloadDateTime>" + DateTime.Now.AddDays(-8).ToString("yyyy-MM-dd") + "</DownloadDateTime></DocumentFile>"
            + "<DocumentFile><FilePath>recent.pdf</FilePath><DownloadDateTime>" + DateTime.Now.AddDays(-6).ToString("yyyy-MM-dd") + "</DownloadDateTime></DocumentFile>"
            + "</DocumentCache>");
        index.Save(Cache("documentIndex.xml"));
        App.Send("284415001;" + App.WebApplication + "f/fresh.pdf;fresh.pdf;REC-4;x");
        index.Load(Cache("documentIndex.xml"));
        Assert.Equal(new[] { "recent.pdf", Cache("fresh.pdf") }, Array.ConvertAll(new XmlNode[] { index.SelectNodes("//FilePath")[0], index.SelectNodes("//FilePath")[1] }, node => node.InnerText));
        Assert.Equal(2, index.SelectNodes("//DocumentFile").Count);
    }

    [Fact]
    public void PdfIsOpenedInTheReader()
    {
        App.Start();
        App.Pdf("open.pdf", null);
        Assert.Equal("SUCCESS284420453", App.Send("284415292;" + App.WebApplication + "f/open.pdf;open.pdf;true"));
        Assert.True(File.Exists(Cache("open.pdf")));
        Assert.Equal("File cannot be downloaded or does not exists.284420453", App.Send("284415079;" + App.WebApplication + "f/missing.pdf;missing.pdf"));
        Assert.Equal("ERROR: Invalid file name284420453", App.Send("284415292;" + App.WebApplication + "f/open.pdf;../open.pdf;true"));
    }

    [Fact]
    public void ConversionFindsTheStoredRequestAndStopsAtTheHiddenExtensions()
    {
        App.Start();
        App.Pdf("letter.docx", null);
        App.Send("284415001;" + App.WebApplication + "f/letter.docx;letter.docx;REC-5;x");
        Assert.Equal("284411097284420453", App.Send("284415094;letter.pdf"));
        Assert.Equal("ERROR-Error uploading file284420453", App.Send("284415094;" + App.WebApplication + "f/letter.docx;../letter.docx"));
    }

    [Fact]
    public void ComSigningChecksTheNameAndTheDownload()
    {
        App.Start();
        Assert.Equal("ERROR-Invalid file name284420453", App.Send("284414985;" + App.WebApplication + "f/com.pdf;../com.pdf"));
        Assert.Equal("File cannot be downloaded or does not exists.284420453", App.Send("284414985;" + App.WebApplication + "f/missing.pdf;missing.pdf"));
    }

    [Fact]
    public void MissingFolderIsNotOpened()
    {
        Assert.Equal("284413885284410182284420453", App.Send("284416664;/quavedex/missing"));
    }

    [Fact]
    public void RecordsCheckTheirParameterCountAndStopAtTheHiddenKey()
    {
        Assert.Equal("2844157903284415972284420453", App.Send("284415404;1;2"));
        Assert.Equal("28441579012284415982284420453", App.Send("284415023;1;2;3;4;5;6;7;8;9;10;11"));
        Assert.Equal("2844157902284415992284420453", App.Send("284415041;1"));
        Assert.StartsWith("284413885Specified key is not a valid size", App.Send("284415404;1;2;3;4;5;6;7;8;9;10"));
        MivoRo.Properties.Settings.Default.UseEmbebedCubeSoftware = false;
        MivoRo.Properties.Settings.Default.CubeSoftwarePath = "/quavedex/missing";
        Assert.Equal("284410681284420453", App.Send("284415315;1;2;3;4;5;6;7;8;9;10"));
        MivoRo.Properties.Settings.Default.UseEmbebedCubeSoftware = true;
    }

    [Fact]
    public void CubeProgramIsOpenedOnceAndClosedBeforeAnother()
    {
        App.Start();
        string program = Path.Combine(App.Folder("cube"), "cube.sh");
        File.WriteAllText(program, "#!/bin/sh\nsleep 30\n");
        App.Run("chmod", "+x " + program);
        MivoRo.Properties.Settings.Default.UseEmbebedCubeSoftware = false;
        MivoRo.Properties.Settings.Default.CubeSoftwarePath = program;
        App.Click("buttonDispatch_Click");
        Assert.False(RuntimeService.LastOpenedProcessHasExited());
        Assert.False(RuntimeService.TryLaunchCubeSoftware());
        for (int i = 0; i < 50 && !RuntimeService.LastOpenedProcessHasExited(); i++)
        {
            System.Threading.Thread.Sleep(100);
        }
        Assert.True(RuntimeService.LastOpenedProcessHasExited());
        MivoRo.Properties.Settings.Default.UseEmbebedCubeSoftware = true;
    }

    [Fact]
    public void WindowTestButtonsSendTheirCommands()
    {
        App.Start();
        decimal requests = Logger.Counters.Requests.Value;
        App.Click("handoff_server_restart_button_Click");
        App.Click("button5_Click");
        Assert.Equal(requests + 2, Logger.Counters.Requests.Value);
    }

    [Fact]
    public void WindowAnnotationButtonShowsTheReadAnnotationAndSigner()
    {
        App.Start();
        App.Card("digitalSignature");
        App.Pdf("button.pdf", "1269597693-P-EM0");
        App.Send("284415361;" + App.WebApplication + "f/button.pdf");
        int start = App.LogText().Length;
        App.Click("upload_Click");
        string log = App.LogText().Substring(start);
        Assert.Contains("  -> Numero pagina:1 X: 100 Y: 100 W: 200 H: 60", log);
        Assert.Contains("  -> Nome do signatário: Card", log);
    }
}
