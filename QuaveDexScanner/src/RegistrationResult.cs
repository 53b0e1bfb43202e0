internal sealed class RegistrationResult
{
	private string fileName;

	private string filePath;

	/// <summary>
	/// Starts as success so callers see success unless a step explicitly clears it.
	/// </summary>
	private bool succeeded = true;

	/// <summary>
	/// Default message stays in place on success; only failures replace it.
	/// </summary>
	private string errorMessage = StringTable.Get(284411126);

	public RegistrationResult()
	{
	}

	public bool Succeeded()
	{
		return succeeded;
	}

	public void SetSucceeded(bool value)
	{
		succeeded = value;
	}

	public string GetErrorMessage()
	{
		return errorMessage;
	}

	public void SetErrorMessage(string value)
	{
		errorMessage = value;
	}

	public string GetFileName()
	{
		return fileName;
	}

	public void SetFileName(string value)
	{
		fileName = value;
	}

	public string GetFilePath()
	{
		return filePath;
	}

	public void SetFilePath(string value)
	{
		filePath = value;
	}
}
