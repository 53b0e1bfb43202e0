using System;
using System.IO;
using LibWIA.Exceptions;
using Xunit;

public class LibraryTests
{
    [Fact]
    public void LoggerAppendsFramedEntriesToTheDaysFile()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        LibLogger.Logger logger = new LibLogger.Logger(folder);
        logger.Log("first entry");
        logger.Log(new InvalidOperationException("broken"));
        string[] files = Directory.GetFiles(folder, "*.log");
        Assert.Single(files);
        string text = File.ReadAllText(files[0]);
        Assert.Contains("first entry", text);
        Assert.Contains("broken", text);
        Assert.Equal(2, text.Split(new[] { "Begin Entry" }, StringSplitOptions.None).Length - 1);
    }

    [Fact]
    public void ExceptionFactoryMapsEveryKindToItsException()
    {
        foreach (WIAScannerError kind in Enum.GetValues(typeof(WIAScannerError)))
        {
            WIAException exception = WIAException.ExceptionFactory(kind);
            string expected = kind == WIAScannerError.DriverException ? "WIADriverException" : "WIA" + kind + "Exception";
            Assert.Equal(expected, exception.GetType().Name);
        }
        Assert.Equal("Unknown scanner exception", WIAException.ExceptionFactory((WIAScannerError)99).Message);
    }
}
