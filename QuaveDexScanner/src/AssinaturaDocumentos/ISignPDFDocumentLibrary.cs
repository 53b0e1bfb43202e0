using System.Security.Cryptography.X509Certificates;

namespace AssinaturaDocumentos
{
    /// <summary>
    /// Visible signatures of PDF files, with the result the callers show.
    /// </summary>
    internal interface ISignPDFDocumentLibrary
    {
        ConnectionOptions SignPDFDocumentDispatch(X509Certificate2 signCert, string filePath, string fileOutPath, int page, float x, float y, float width, float height, int vMode, string imageCrop, string imgPrint, string user_requested_reason, string user_requested_location);

        ConnectionOptions SignPDFDocumentVisible(X509Certificate2 signCert, string filePath, string fileOutPath, int page, float x, float y, float width, float height, int vMode, string imageCrop, string imgPrint);
    }
}
