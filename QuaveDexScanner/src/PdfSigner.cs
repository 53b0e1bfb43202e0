/*
 * Adapts the signing library's DocumentManager to the ISignPDFDocumentLibrary interface by turning
 * its boolean results into ConnectionOptions. Each method passes its arguments on in the library's
 * order (input path, output path, then certificate) and stores the success flag. On success it
 * reports the output path and the file name after its last forward slash. On failure it sets a
 * fixed error message instead.
 */
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using AssinaturaDocumentos;

internal sealed class PdfSigner : ISignPDFDocumentLibrary
{
    /// <summary>
    /// One DocumentManager, created in the constructor and shared by both signing methods for the
    /// life of this object.
    /// </summary>
    AssinaturaDocumentos.DocumentManager documentManager;


    /// <summary>
    /// Class constructor.
    /// </summary>
    public PdfSigner()
    {
        documentManager = new DocumentManager();
    }


    /// <summary>
    /// Unlike SignPDFDocumentVisible, this also forwards a reason and a location string, and
    /// imageCrop/imgPrint default to null instead of "".
    /// </summary>
    public ConnectionOptions SignPDFDocumentDispatch(
        X509Certificate2 signCert,
        string filePath,
        string fileOutPath,
        int page,
        float x,
        float y,
        float width,
        float height,
        int vMode = 1,
        string imageCrop = null,
        string imgPrint = null,
        string user_requested_reason = "",
        string user_requested_location = "")
    {
        ConnectionOptions returnResult = new ConnectionOptions();


        // The certificate is the first parameter here but goes third in the library call, after
        // the input and output paths.
        returnResult.Succeeded = documentManager.SignPDFDocumentDispatch(filePath, fileOutPath,
        signCert, page, x, y,
        width, height, vMode, imageCrop, imgPrint, user_requested_reason, user_requested_location);

        if (returnResult.Succeeded == false)
        {
            returnResult.ErrorMessage = "Error signing PDF file utility";
        }
        else
        {
            // Only '/' is a separator, so a path written with backslashes comes back whole as
            // FileName. Split always yields at least one element, so the Count() - 1 index is
            // valid. For example, "C:/app/quavedex_cache/signed_x.pdf" gives FileName
            // "signed_x.pdf".
            string[] signedFilePath = fileOutPath.Split('/');
            returnResult.FilePath = fileOutPath;     //New filepath of the signed document
            returnResult.FileName = signedFilePath[signedFilePath.Count() - 1];//New filename of the signed document
        }

        return returnResult;
    }

    /// <summary>
    /// This is the visible-stamp variant with no reason or location. Its image arguments default to
    /// empty strings and are passed straight to the library.
    /// </summary>
    public ConnectionOptions SignPDFDocumentVisible(
        X509Certificate2 signCert,
        string filePath,
        string fileOutPath,
        int page,
        float x,
        float y,
        float width,
        float height,
        int vMode = 1,
        string imageCrop = "",
        string imgPrint = "")
    {
        ConnectionOptions returnResult = new ConnectionOptions();


        returnResult.Succeeded = documentManager.SignPDFDocumentVisible(filePath, fileOutPath,
        signCert, page, x, y, width, height, vMode, imageCrop, imgPrint);

        if (returnResult.Succeeded == false)
        {
            returnResult.ErrorMessage = "Error signing PDF file utility";
        }
        else
        {
            string[] signedFilePath = fileOutPath.Split('/');
            returnResult.FilePath = fileOutPath;     //New filepath of the signed document
            returnResult.FileName = signedFilePath[signedFilePath.Count() - 1];//New filename of the signed document
        }

        return returnResult;
    }
}
