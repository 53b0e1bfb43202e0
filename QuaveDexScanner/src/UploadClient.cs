internal sealed class UploadClient : ClientBase {
	public UploadClient() {
	}
	public bool Upload(string address, string value) {
		return RuntimeService.DownloadFile(address, value);
	}
	public bool SubmitWithFields(string host, int port, string user, string password, string folder, string name, string data) {
		return RuntimeService.SubmitDocument(RuntimeService.GetCacheFolder() + StringTable.Get(284426131), data, host, port, user, password, name + StringTable.Get(284426131));
	}
	public bool UploadFile(string address, string filePath) {
		string content = System.Convert.ToBase64String(System.IO.File.ReadAllBytes(filePath));
		return RuntimeService.UploadBase64File(address, filePath, content, null);
	}
}
