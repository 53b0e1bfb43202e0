/// <summary>
/// Dispatches a file to a converter by its extension, compared exactly and case-sensitively against
/// string-table values. Three extensions go to ImageConverter, two to ComConverter and two to
/// ComRegistrar, and each returns its own RegistrationResult. Any other extension, including none,
/// gets a new failed result with a fixed message instead of an exception.
/// </summary>
internal sealed class ConverterFactory
{
    public ConverterFactory()
    {
    }

    public RegistrationResult GetConverterForFile(string filePath, string target)
    {
        string extension = System.IO.Path.GetExtension(filePath);
        if (extension == StringTable.Get(284410886) || extension == StringTable.Get(284410899) || extension == StringTable.Get(284410911))
        {
            return new ImageConverter().ProcessFiles(filePath, target);
        }
        if (extension == StringTable.Get(284410923) || extension == StringTable.Get(284410932))
        {
            return new ComConverter().ProcessFiles(filePath, target);
        }
        if (extension == StringTable.Get(284411072) || extension == StringTable.Get(284411085))
        {
            return new ComRegistrar().ProcessFiles(filePath, target);
        }
        RegistrationResult result = new RegistrationResult();
        result.SetSucceeded(false);
        result.SetErrorMessage(StringTable.Get(284411097));
        return result;
    }
}
