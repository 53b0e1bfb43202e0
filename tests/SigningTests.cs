using System.IO;
using AssinaturaDocumentos;
using Xunit;

public class SigningTests
{
    private static string Signature(string file)
    {
        return App.Run("pdfsig", Path.Combine(App.Uploads, file));
    }

    [Fact]
    public void SignInTheReaderDownloadsRunsTheReaderAndUploads()
    {
        App.Start();
        App.Pdf("reader.pdf", null);
        Assert.Equal("SUCCESS-reader.pdf284420453", App.Send("284416646;" + App.WebApplication + "f/reader.pdf;reader.pdf;" + App.WebApplication + "upload"));
        Assert.Equal(File.ReadAllBytes(Path.Combine(App.Files, "reader.pdf")), File.ReadAllBytes(Path.Combine(App.Uploads, "reader.pdf")));
    }

    [Fact]
    public void SignWithTheCardUploadsOrSubmitsAValidSignature()
    {
        App.Start();
        App.Card("nonRepudiation,digitalSignature");
        App.Pdf("card.pdf", null);
        Assert.Equal("SUCCESS-Caller=card.pdf284420453", App.Send("284416700;" + App.WebApplication + "f/card.pdf;card.pdf;" + App.WebApplication + "upload"));
        Assert.Contains("Signature is Valid.", Signature("ToBeSigned_card.pdf"));

        File.Delete(Path.Combine(App.Uploads, "ToBeSigned_card.pdf"));
        App.Send("284416700;" + App.WebApplication + "f/card.pdf;card.pdf;" + App.WebApplication + "upload;token7;3;dispatch9;folder2;name.pdf");
        Assert.Contains("Signature is Valid.", Signature("ToBeSigned_card.pdf"));
        Assert.Contains("/dispatch token=token7 version=3 id=dispatch9 folder=folder2 filename=name.pdf", File.ReadAllText(Path.Combine(App.Uploads, "posts.log")));
        Assert.Equal("ERROR-Failed to upload ToBeSigned_card.pdf284420453", App.Send("284416700;" + App.WebApplication + "f/card.pdf;card.pdf;http://127.0.0.1:1/upload"));
    }

    [Fact]
    public void VisibleSignatureIsUploadedAsSignedCopy()
    {
        App.Start();
        App.Card("nonRepudiation");
        App.Pdf("visible.pdf", null);
        string answer = App.Send("284415334;284415124;" + App.WebApplication + "f/visible.pdf;visible.pdf;" + App.WebApplication + "upload;1;100;100;200;60;1;;data;21;company;street;city;text");
        Assert.Equal("SUCCESS-signed_visible.pdf284420453", answer);
        Assert.Contains("Signature is Valid.", Signature("signed_visible.pdf"));
        // An upload that fails is not a success.
        answer = App.Send("284415334;284415124;" + App.WebApplication + "f/visible.pdf;visible.pdf;http://127.0.0.1:1/upload;1;100;100;200;60;1;;data;21;company;street;city;text");
        Assert.Equal("ERROR-Failed to upload signed_visible.pdf284420453", answer);
    }

    [Fact]
    public void DispatchSignatureIsUploadedAsSignedCopy()
    {
        App.Start();
        App.Card("nonRepudiation");
        App.Pdf("dispatch.pdf", null);
        string answer = App.Send("284415249;284415124;" + App.WebApplication + "f/dispatch.pdf;dispatch.pdf;" + App.WebApplication + "upload;1;100;100;200;60;1;crop;ean;;data;21;company;street;city;Lisboa");
        Assert.Equal("SUCCESS-signed_dispatch.pdf284420453", answer);
        Assert.Contains("Signature is Valid.", Signature("signed_dispatch.pdf"));
    }

    [Fact]
    public void SignatureCommandsCheckOperationAndParameterCount()
    {
        Assert.Equal("2844151344284415819284420453", App.Send("284415334;284415124;a;b"));
        Assert.Equal("2844151345284415773284420453", App.Send("284415249;284412585;a;b;c"));
        Assert.Equal("284415856284420453", App.Send("284415334;other"));
    }

    [Fact]
    public void CertificateCommandsAnswerFromTheStore()
    {
        App.Start();
        App.Card("");
        Assert.Equal("Certificate ERROR: No certificates found!284420453", App.Send("284416682"));
        App.Card("digitalSignature");
        System.Security.Cryptography.X509Certificates.X509Certificate2 card = new CardManager().getCitizenCardCertificate();
        Assert.Equal("SUCCESS-" + card.SerialNumber + "284420453", App.Send("284416682"));
        Assert.Equal("SUCCESS-" + card.Thumbprint + "284420453", App.Send("284415058"));
        Assert.Equal("SUCCESS-" + card.GetRawCertDataString() + "284420453", App.Send("284415197"));
    }

    [Fact]
    public void CardManagerTellsTheSigningCertificateFromTheOther()
    {
        App.Card("digitalSignature");
        Assert.Null(new CardManager().getECCECertificate());
        Assert.NotNull(new CardManager().getCitizenCardCertificate());
        App.Card("nonRepudiation,digitalSignature");
        Assert.NotNull(new CardManager().getECCECertificate());
        Assert.Null(new CardManager().getCitizenCardCertificate());
        App.Card("keyEncipherment");
        Assert.Null(new CardManager().getECCECertificate());
        Assert.Null(new CardManager().getCitizenCardCertificate());
    }

    [Fact]
    public void SignAnnotationsAreListedAsJson()
    {
        App.Start();
        App.Pdf("annotated.pdf", "1269597693-P-EM0");
        App.Pdf("plain.pdf", null);
        Assert.Equal("SUCCESS-[{\"page_num\":1,\"x\":100,\"y\":100,\"w\":200,\"h\":60,\"subj\":\"1269597693-P-EM0\"}]284420453", App.Send("284415361;" + App.WebApplication + "f/annotated.pdf"));
        Assert.Equal("ERROR-NO_MATCHING_SIGNATURES284420453", App.Send("284415361;" + App.WebApplication + "f/plain.pdf"));
        Assert.Equal("Download ERROR!284420453", App.Send("284415361;" + App.WebApplication + "f/missing.pdf"));
    }

    [Fact]
    public void WindowCertificateCheckShowsEachState()
    {
        App.Start();
        App.Card("nonRepudiation");
        int start = App.LogText().Length;
        App.Click("button2_Click");
        string log = App.LogText().Substring(start);
        Assert.Contains("-> Faculty Signing certificate is available!", log);
        Assert.Contains("-> Faculty Smartcard certificate unavaliable...", log);
    }
}
