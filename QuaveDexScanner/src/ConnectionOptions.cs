internal sealed class ConnectionOptions
{
    public bool Succeeded = true;
    public string ErrorMessage = StringTable.Get(284411126);
    public string FilePath = string.Empty;
    public string FileName = string.Empty;
}
