internal sealed class ConnectionOptions
{
    public bool IsEnabled = true;
    public string Caption = StringTable.Get(284411126);
    public string Description = string.Empty;
    public string Remarks = string.Empty;
}
