internal sealed class UploadClient : ClientBase {
	public UploadClient() {
	}
	public bool Download(string url, string path) {
		return RuntimeService.DownloadFile(url, path);
	}
	public bool SubmitWithFields(string token, int version, string id, string dispatchFolder, string folder, string fileName, string name) {
		return RuntimeService.SubmitDocument(RuntimeService.GetCacheFolder() + StringTable.Get(284426131), name, token, version, id, dispatchFolder, fileName + StringTable.Get(284426131));
	}
	public bool UploadFile(string address, string filePath) {
		string content = System.Convert.ToBase64String(System.IO.File.ReadAllBytes(filePath));
		return RuntimeService.UploadBase64File(address, filePath, content, null);
	}
}
