/*
 * Converts a source document into a target file through a COM automation server. It runs only
 * after PrepareOutputFile succeeds, then creates the server from a CLSID held in the string table
 * and opens the source. Two Execute calls follow on the opened document; the first passes
 * ComValue.Pdf and the target path. The server is then quit, and the file name and target path are
 * recorded on the result. Any exception marks the result failed, with a prefixed message.
 */
using System;

internal sealed class ComConverter : FileTaskBase
{
    public ComConverter()
    {
    }

    public override RegistrationResult ProcessFiles(string sourcePath, string targetPath)
    {
        RegistrationResult result = PrepareOutputFile(sourcePath, targetPath);
        // A failed preparation result is returned unchanged, so no COM server is started for it.
        if (!result.Succeeded())
        {
            return result;
        }
        try
        {
            ComApplication application = (ComApplication)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid(StringTable.Get(284411701))));
            ComDocument document = ((ComDocumentHost)application).Documents.Open(sourcePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            ((IComDocument)document).Execute(ComValue.Pdf, targetPath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            ((IComDocument)document).Execute(false, Type.Missing, Type.Missing);
            ((ComDocumentHost)application).Quit();
            result.SetFileName(System.IO.Path.GetFileName(sourcePath));
            result.SetFilePath(targetPath);
        }
        catch (Exception ex)
        {
            result.SetSucceeded(false);
            result.SetErrorMessage(string.Concat(StringTable.Get(284411870), ex.Message));
        }
        return result;
    }
}
