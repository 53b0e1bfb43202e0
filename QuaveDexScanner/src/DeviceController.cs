internal sealed class DeviceController {
	public static System.IO.Ports.SerialPort Port;
	public DeviceController() {
	}
	public static bool PortReady = true;
	private static string lastResponse = string.Empty;
	private static string currentDevice = string.Empty;
	public static string[] readings = new string[3];
	public static string ExecuteDeviceCommand(string device, string settings, string action) {
		Logger.LogMessage(StringTable.Get(284411416) + device);
		Logger.LogMessage(StringTable.Get(284411432) + settings);
		Logger.LogMessage(StringTable.Get(284411447) + action);
		string response;
		if (device.ToUpper() == StringTable.Get(284411590)) {
			int weight = 0;
			AxOposScale_CCO.AxOPOSScale axOPOSScale = new AxOposScale_CCO.AxOPOSScale();
			weight = axOPOSScale.Open(settings);
			axOPOSScale.ClaimDevice(10);
			if (axOPOSScale.ResultCode == 0) {
				axOPOSScale.DeviceEnabled = true;
				axOPOSScale.AsyncMode = false;
			}
			string result = string.Empty;
			if (action == StringTable.Get(284411605)) {
				axOPOSScale.ReadWeight(out weight, 10);
				Logger.LogMessage(StringTable.Get(284411627) + weight.ToString());
				string formatted = string.Empty;
				if (weight.ToString().Length <= 3) {
					formatted = StringTable.Get(284411647) + weight.ToString().PadLeft(3, '0');
				} else {
					formatted = weight.ToString().Substring(0, weight.ToString().Length - 3) + StringTable.Get(284411526) + weight.ToString().Substring(weight.ToString().Length - 3, 3);
				}
				Logger.LogMessage(StringTable.Get(284411534) + formatted);
				result = StringTable.Get(284413512) + formatted;
			} else if (action == StringTable.Get(284411614)) {
				axOPOSScale.ZeroScale();
				result = StringTable.Get(284411546);
			}
			axOPOSScale.Close();
			response = result;
		} else {
			try {
				Port = new System.IO.Ports.SerialPort();
				currentDevice = device;
				string[] parts = settings.Split(new char[]{
					';'
				});
				Port.PortName = parts[0];
				Port.ReadTimeout = 500;
				Port.WriteTimeout = 500;
				Port.DataReceived += OnDataReceived;
				Port.Open();
				Port.DtrEnable = true;
				Port.RtsEnable = true;
				PortReady = true;
				Port.DiscardOutBuffer();
				byte[] buffer = BuildCommand(device);
				if (device == StringTable.Get(284411563)) {
					Port.Write(buffer, 0, buffer.Length);
				}
				System.Threading.Thread.Sleep(1000);
				Port.Close();
			} catch (System.Exception) {
				Port.Close();
				return StringTable.Get(284413885) + readings[0] + StringTable.Get(284425453) + readings[1] + StringTable.Get(284425453) + readings[2];
			}
			response = StringTable.Get(284413512) + readings[0] + StringTable.Get(284425453) + readings[1] + StringTable.Get(284425453) + readings[2];
		}
		return response;
	}
	private static byte[] BuildCommand(string device) {
		byte[] command = new byte[1];
		if (device == StringTable.Get(284411563)) {
			command = new byte[1];
			command[0] = 5;
		}
		return command;
	}
	public static void OnDataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e) {
		System.Threading.Thread.Sleep(500);
		lastResponse = Port.ReadExisting();
		if (lastResponse != string.Empty) {
			readings[0] = lastResponse.Substring(8, 2) + StringTable.Get(284421821) + lastResponse.Substring(10, 3);
			readings[1] = lastResponse.Substring(3, 3) + StringTable.Get(284421821) + lastResponse.Substring(6, 2);
			readings[2] = lastResponse.Substring(1, 2);
		}
	}
	public string SendToPort(string message, string settings) {
		try {
			Port = new System.IO.Ports.SerialPort();
			string[] parts = settings.Split(new char[]{
				';'
			});
			Port.PortName = parts[0];
			Port.ReadTimeout = 500;
			Port.WriteTimeout = 500;
			Port.Open();
			PortReady = true;
			Port.DiscardOutBuffer();
			Port.Write(string.Format(StringTable.Get(284411580), message));
			Port.Close();
		} catch (System.Exception ex) {
			return StringTable.Get(284413885) + ex.Message;
		}
		return StringTable.Get(284413629);
	}
	public string OpenDirectory(string path) {
		try {
			if (!System.IO.Directory.Exists(path)) {
				throw new System.Exception(StringTable.Get(284410182));
			}
			System.Diagnostics.Process.Start(path);
		} catch (System.Exception ex) {
			return StringTable.Get(284413885) + ex.Message;
		}
		return StringTable.Get(284413629);
	}
	internal void LaunchCubeSoftware() {
		if (!RuntimeService.LastOpenedProcessHasExited()) {
			RuntimeService.CloseLastOpenedProcess();
			throw new System.Exception(StringTable.Get(284410210));
		}
		string path = null;
		if (MivoRo.Properties.Settings.Default.UseEmbebedCubeSoftware) {
			path = System.AppDomain.CurrentDomain.BaseDirectory + StringTable.Get(284410156);
		} else {
			if (!System.IO.File.Exists(MivoRo.Properties.Settings.Default.CubeSoftwarePath)) {
				throw new System.Exception(StringTable.Get(284410307));
			}
			path = MivoRo.Properties.Settings.Default.CubeSoftwarePath;
		}
		System.Diagnostics.Process process = new System.Diagnostics.Process();
		process.StartInfo.FileName = path;
		process.StartInfo.UseShellExecute = false;
		process.StartInfo.RedirectStandardOutput = true;
		process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
		process.StartInfo.CreateNoWindow = false;
		process.Start();
		System.Threading.Thread.Sleep(3000);
		RuntimeService.SetLastOpenedDocumentProcess(process);
	}
	public byte[] EncryptAes(byte[] data, string key, string iv) {
		byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(key);
		byte[] ivBytes = System.Text.Encoding.UTF8.GetBytes(iv);
		System.Security.Cryptography.RijndaelManaged rijndaelManaged = new System.Security.Cryptography.RijndaelManaged();
		rijndaelManaged.Key = keyBytes;
		rijndaelManaged.IV = ivBytes;
		rijndaelManaged.BlockSize = 128;
		rijndaelManaged.Mode = System.Security.Cryptography.CipherMode.CBC;
		System.Security.Cryptography.ICryptoTransform transform = rijndaelManaged.CreateEncryptor(rijndaelManaged.Key, rijndaelManaged.IV);
		byte[] result = null;
		using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream()) {
			using (System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, transform, System.Security.Cryptography.CryptoStreamMode.Write)) {
				cryptoStream.Write(data, 0, data.Length);
				cryptoStream.FlushFinalBlock();
				result = memoryStream.ToArray();
			}
		}
		return result;
	}
	public string SaveRecord(string field1, string field2, string field3, string field4, string field5, string field6, string field7, string field8, string field9, string field10) {
		string filename = RuntimeService.GetCacheFolder() + StringTable.Get(284410347);
		try {
			string content = StringTable.Get(284410367) + field1 + StringTable.Get(284410258) + field2 + StringTable.Get(284410282) + field3 + StringTable.Get(284409927) + field4 + StringTable.Get(284409954) + field5 + StringTable.Get(284409981) + field6 + StringTable.Get(284409874) + field7 + StringTable.Get(284409903) + field8 + StringTable.Get(284410058) + field9 + StringTable.Get(284410087) + field10 + StringTable.Get(284410003);
			using (System.IO.FileStream fileStream = System.IO.File.Create(filename)) {
				byte[] bytes = null;
				byte[] plainBytes = System.Text.Encoding.ASCII.GetBytes(content);
				content = System.Convert.ToBase64String(EncryptAes(plainBytes, StringTable.Get(284410026), StringTable.Get(284410691)));
				bytes = new System.Text.UTF8Encoding(true).GetBytes(content);
				fileStream.Write(bytes, 0, bytes.Length);
			}
			LaunchCubeSoftware();
		} catch (System.Exception ex) {
			return StringTable.Get(284413885) + ex.Message;
		}
		return StringTable.Get(284413629);
	}
	public string SaveRecordBasic(string field1, string field2, string field3, string field4, string field5, string field6, string field7) {
		string filename = RuntimeService.GetCacheFolder() + StringTable.Get(284410347);
		try {
			string content = StringTable.Get(284410367) + field1 + StringTable.Get(284410258) + field2 + StringTable.Get(284410282) + field3 + StringTable.Get(284409927) + field4 + StringTable.Get(284410712) + field5 + StringTable.Get(284410738) + field6 + StringTable.Get(284410637) + field7 + StringTable.Get(284410003);
			using (System.IO.FileStream fileStream = System.IO.File.Create(filename)) {
				byte[] bytes = null;
				byte[] plainBytes = System.Text.Encoding.ASCII.GetBytes(content);
				content = System.Convert.ToBase64String(EncryptAes(plainBytes, StringTable.Get(284410026), StringTable.Get(284410691)));
				bytes = new System.Text.UTF8Encoding(true).GetBytes(content);
				fileStream.Write(bytes, 0, bytes.Length);
			}
			LaunchCubeSoftware();
		} catch (System.Exception ex) {
			return StringTable.Get(284413885) + ex.Message;
		}
		return StringTable.Get(284413629);
	}
	public string SaveRecordChecked(string field1, string field2, string field3, string field4, string field5, string field6, string field7, string field8, string field9, string field10) {
		if (!MivoRo.Properties.Settings.Default.UseEmbebedCubeSoftware && !System.IO.File.Exists(MivoRo.Properties.Settings.Default.CubeSoftwarePath)) {
			return StringTable.Get(284410681);
		}
		string filename = RuntimeService.GetCacheFolder() + StringTable.Get(284410347);
		try {
			string content = StringTable.Get(284410367) + field1 + StringTable.Get(284410258) + field2 + StringTable.Get(284410282) + field3 + StringTable.Get(284409927) + field4 + StringTable.Get(284409954) + field5 + StringTable.Get(284409981) + field6 + StringTable.Get(284409874) + field7 + StringTable.Get(284409903) + field8 + StringTable.Get(284410058) + field9 + StringTable.Get(284410855) + field10 + StringTable.Get(284410772);
			using (System.IO.FileStream fileStream = System.IO.File.Create(filename)) {
				byte[] bytes = null;
				byte[] plainBytes = System.Text.Encoding.ASCII.GetBytes(content);
				content = System.Convert.ToBase64String(EncryptAes(plainBytes, StringTable.Get(284410026), StringTable.Get(284410691)));
				bytes = new System.Text.UTF8Encoding(true).GetBytes(content);
				fileStream.Write(bytes, 0, bytes.Length);
			}
			LaunchCubeSoftware();
		} catch (System.Exception ex) {
			return StringTable.Get(284413885) + ex.Message;
		}
		return StringTable.Get(284413629);
	}
	public string SaveRecordFull(string field1, string field2, string field3, string field4, string field5, string field6, string field7, string field8, string field9, string field10, string field11, string field12) {
		if (!MivoRo.Properties.Settings.Default.UseEmbebedCubeSoftware && !System.IO.File.Exists(MivoRo.Properties.Settings.Default.CubeSoftwarePath)) {
			return StringTable.Get(284410681);
		}
		string filename = RuntimeService.GetCacheFolder() + StringTable.Get(284410347);
		try {
			string content = StringTable.Get(284410367) + field1 + StringTable.Get(284410258) + field2 + StringTable.Get(284410282) + field3 + StringTable.Get(284409927) + field4 + StringTable.Get(284409954) + field5 + StringTable.Get(284409981) + field6 + StringTable.Get(284409874) + field7 + StringTable.Get(284409903) + field8 + StringTable.Get(284410058) + field9 + StringTable.Get(284410799) + field11 + StringTable.Get(284410460) + field12 + StringTable.Get(284410491);
			using (System.IO.FileStream fileStream = System.IO.File.Create(filename)) {
				byte[] bytes = null;
				byte[] plainBytes = System.Text.Encoding.ASCII.GetBytes(content);
				content = System.Convert.ToBase64String(EncryptAes(plainBytes, StringTable.Get(284410026), StringTable.Get(284410691)));
				bytes = new System.Text.UTF8Encoding(true).GetBytes(content);
				fileStream.Write(bytes, 0, bytes.Length);
			}
			LaunchCubeSoftware();
		} catch (System.Exception ex) {
			return StringTable.Get(284413885) + ex.Message;
		}
		return StringTable.Get(284413629);
	}
}
