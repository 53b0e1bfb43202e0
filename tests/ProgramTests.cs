using System.Net;
using System.Windows.Forms;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void SocketCommandsAreRoutedAndAnswered()
    {
        Assert.Equal("284413629284420453", App.Send("284416748"));
        Assert.Equal("2844135121.0.0.0284420453", App.Send("284416760"));
    }

    [Fact]
    public void WebCommandsAreAnsweredInTheWrapper()
    {
        App.Start();
        string answer = new WebClient().DownloadString(App.WebPrefix + "?284416748");
        Assert.Equal("284418291284413629284418185", answer);
    }

    [Fact]
    public void SettingsSavedFromTheWindowAreReadAfterARestart()
    {
        App.Start();
        App.Field<TextBox>(Logger.MainWindow, "UpdateServerURL").Text = "http://127.0.0.1/updates";
        App.Click("buttonUpdate_Click");
        Assert.Equal("http://127.0.0.1/updates", new MivoRo.Properties.Settings().UpdateServerURL);
    }
}
