using System;

internal abstract class FileTaskBase
{
    public abstract RegistrationResult ProcessFiles(string sourceFile, string renamedFile);

    protected RegistrationResult PrepareOutputFile(string path, string renamedFile)
    {
        RegistrationResult commonResult = new RegistrationResult();
        if (!System.IO.File.Exists(path))
        {
            commonResult.SetSucceeded(false);
            commonResult.SetErrorMessage(StringTable.Get(284411009));
            return commonResult;
        }
        if (System.IO.File.Exists(renamedFile))
        {
            try
            {
                System.IO.File.Delete(renamedFile);
            }
            catch (Exception ex)
            {
                commonResult.SetSucceeded(false);
                commonResult.SetErrorMessage(StringTable.Get(284411040) + ex.Message);
                return commonResult;
            }
        }
        return commonResult;
    }
}
