/*
 * Converts a document to PDF through COM automation once the base preparation succeeds. It creates
 * the automation object, opens the source file, exports it to the target path, closes it and
 * records the file name and path in the result. Any exception marks the result failed and stores
 * its message.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

internal sealed class ImageConverter : FileTaskBase
{
    public override RegistrationResult ProcessFiles(string sourcePath, string targetPath)
    {
        // A failed preparation is returned as it is, before any automation object is created.
        RegistrationResult result = PrepareOutputFile(sourcePath, targetPath);

        if (!result.Succeeded())
        {
            return result;
        }

        try
        {
            // The class ID comes from StringTable; Owner yields the collection whose Open loads
            // the file.
            IControlInfo application = (IControlInfo)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.Get(284412160))));
            IItemCollection documents = application.Owner;

            // COM optional parameters are passed by ref, so each omitted one needs its own object
            // set to Type.Missing.
            object referencia1 = sourcePath;
            object referencia2 = Type.Missing;
            object referencia3 = Type.Missing;
            object referencia4 = Type.Missing;
            object referencia5 = Type.Missing;
            object referencia6 = Type.Missing;
            object referencia7 = Type.Missing;
            object referencia8 = Type.Missing;
            object referencia9 = Type.Missing;
            object referencia10 = Type.Missing;
            object referencia11 = Type.Missing;
            object referencia12 = Type.Missing;
            object referencia13 = Type.Missing;
            object referencia14 = Type.Missing;
            object referencia15 = Type.Missing;
            object referencia16 = Type.Missing;
            IDocumentHandle document = (IDocumentHandle)documents.Open(ref referencia1, ref referencia2, ref referencia3, ref referencia4, ref referencia5, ref referencia6, ref referencia7, ref referencia8, ref referencia9, ref referencia10, ref referencia11, ref referencia12, ref referencia13, ref referencia14, ref referencia15, ref referencia16);
            ExportFormat exportFormat = ExportFormat.Pdf;
            bool openAfterExport = false;
            ExportFlags optimizeFor = ExportFlags.OptimizeForPrint;
            // The whole document is exported; fromPage and toPage are still passed because the
            // call takes every argument.
            ExportRange range = ExportRange.AllDocument;
            int fromPage = 1;
            int toPage = 1;
            ExportQuality item = ExportQuality.DocumentContent;
            bool includeDocProps = false;
            bool keepIrm = true;
            ExportMode createBookmarks = ExportMode.NoBookmarks;
            bool docStructureTags = true;
            bool bitmapMissingFonts = true;
            bool useIso19005 = false;
            referencia16 = Type.Missing;
            document.ExportAsFixedFormat(targetPath, exportFormat, openAfterExport, optimizeFor, range, fromPage, toPage, item, includeDocProps, keepIrm, createBookmarks, docStructureTags, bitmapMissingFonts, useIso19005, ref referencia16);
            referencia16 = Type.Missing;
            referencia15 = Type.Missing;
            referencia14 = Type.Missing;
            // The document is closed, and Invoke is then called on the automation object, each
            // with all arguments left missing.
            document.Close(ref referencia16, ref referencia15, ref referencia14);
            referencia14 = Type.Missing;
            referencia15 = Type.Missing;
            referencia16 = Type.Missing;
            application.Invoke(ref referencia14, ref referencia15, ref referencia16);
            // Only the file name part of the source is stored, together with the full target path.
            result.SetFileName(Path.GetFileName(sourcePath));
            result.SetFilePath(targetPath);
        }
        catch (Exception ex)
        {
            result.SetSucceeded(false);
            // The message is a fixed prefix from StringTable followed by the exception's message.
            result.SetErrorMessage(StringTable.Get(284411500) + ex.Message);
        }
        return result;
    }
}
