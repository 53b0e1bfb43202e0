// Declarations of the Office and PDF COM components that ImageConverter, ComConverter, ComRegistrar
// and SigningService.SignPdfViaComComponent drive, with the called members only. Windows creates
// them from their CLSIDs; Mono has no COM, so nothing here is ever implemented.
public interface ComApplication
{
}

public interface ComDocument
{
}

public interface ComDocumentHost
{
    IComDocuments Documents { get; }

    void Quit();
}

public interface IComApplication
{
    IComDocuments Documents { get; }
}

public interface IComDocuments
{
    ComDocument Open(object fileName, object a2, object a3, object a4, object a5, object a6, object a7, object a8, object a9, object a10, object a11, object a12, object a13, object a14, object a15);

    ComDocument Open(ref object fileName, ref object a2, ref object a3, ref object a4, ref object a5, ref object a6, ref object a7, ref object a8, ref object a9, ref object a10, ref object a11, ref object a12, ref object a13, ref object a14, ref object a15, ref object a16);
}

public interface IComDocument
{
    void Execute(object format, object fileName, object a3, object a4, object a5, object a6, object a7, object a8, object a9);

    void Execute(object saveChanges, object a2, object a3);

    void Sign();
}

public enum ComValue
{
    Pdf
}

public interface IControlInfo
{
    IItemCollection Owner { get; }

    void Invoke(ref object a1, ref object a2, ref object a3);
}

public interface IItemCollection
{
    object Open(ref object fileName, ref object a2, ref object a3, ref object a4, ref object a5, ref object a6, ref object a7, ref object a8, ref object a9, ref object a10, ref object a11, ref object a12, ref object a13, ref object a14, ref object a15, ref object a16);
}

public interface IDocumentHandle
{
    void ExportAsFixedFormat(string outputFileName, ExportFormat format, bool openAfterExport, ExportFlags optimizeFor, ExportRange range, int from, int to, ExportQuality item, bool includeDocProps, bool keepIrm, ExportMode createBookmarks, bool docStructureTags, bool bitmapMissingFonts, bool useIso19005, ref object fixedFormatExtClassPtr);

    void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument);
}

public enum ExportFormat
{
    Pdf
}

public enum ExportFlags
{
    OptimizeForPrint
}

public enum ExportRange
{
    AllDocument
}

public enum ExportQuality
{
    DocumentContent
}

public enum ExportMode
{
    NoBookmarks
}

public interface PDFt
{
    PDFtDocuments Documents { get; }

    void Quit();
}

public interface PDFtDocuments
{
    ITextSignature Open(string fileName, TriState a2, TriState a3, TriState a4);
}

public interface ITextSignature
{
    void Sign(string outputFileName, PdfSecurityPolicy securityPolicy, PdfSignatureType signatureType, TriState a4, UserProtectionPermission protection, UserPrintingPermission printing, TriState a7, object a8, SignatureLocation location, string a10, bool a11, bool a12, bool a13, bool a14, bool a15, object a16);

    void Close();
}

public enum TriState
{
    False,
    True
}

public enum PdfSecurityPolicy
{
    EncryptAES128_AllExceptMetadata
}

public enum PdfSignatureType
{
    AdobeSeal_A_4
}

public enum UserProtectionPermission
{
    Modification_AllowInsertOrRotateOrDeleteOrCreateOrFillInForm
}

public enum UserPrintingPermission
{
    HighLevel
}

public enum SignatureLocation
{
    UseProperties
}
