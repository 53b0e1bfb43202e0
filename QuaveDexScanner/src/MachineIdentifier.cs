public sealed class MachineIdentifier {
	public MachineIdentifier() {
	}
	public static string ComputeId() {
		return Hash(string.Concat(new string[]
		{
			StringTable.Get(284403226),
			ReadComponentA(),
			StringTable.Get(284403240),
			ReadComponentB(),
			StringTable.Get(284403256),
			ReadComponentC(),
			StringTable.Get(284403400),
			ReadComponentD()
		}));
	}
	private static string Hash(string input) {
		System.Security.Cryptography.MD5CryptoServiceProvider mD5CryptoServiceProvider = new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] bytes = new System.Text.ASCIIEncoding().GetBytes(input);
		return ToHexString(mD5CryptoServiceProvider.ComputeHash(bytes));
	}
	private static string ToHexString(byte[] data) {
		string hex = string.Empty;
		for (int i = 0; i < data.Length; i++) {
			int value = data[i];
			int low = value & 15;
			int high = (value >> 4) & 15;
			if (high > 9) {
				hex += ((char)(high - 10 + 65)).ToString();
			} else {
				hex += high.ToString();
			}
			if (low > 9) {
				hex += ((char)(low - 10 + 65)).ToString();
			} else {
				hex += low.ToString();
			}
			if (i + 1 != data.Length && (i + 1) % 2 == 0) {
				hex += StringTable.Get(284421813);
			}
		}
		return hex;
	}
	private static string GetWmiValue(string className, string propertyName) {
		string result = string.Empty;
		System.Management.ManagementClass managementClass = new System.Management.ManagementClass(className);
		foreach (System.Management.ManagementObject managementObject in managementClass.GetInstances()) {
			if (result == string.Empty) {
				try {
					result = managementObject[propertyName].ToString();
					break;
				} catch {
				}
			}
		}
		return result;
	}
	private static string ReadComponentA() {
		string value = GetWmiValue(StringTable.Get(284403429), StringTable.Get(284403451));
		if (value == string.Empty) {
			value = GetWmiValue(StringTable.Get(284403429), StringTable.Get(284403336));
			if (value == string.Empty) {
				value = GetWmiValue(StringTable.Get(284403429), StringTable.Get(284403354));
				if (value == string.Empty) {
					value = GetWmiValue(StringTable.Get(284403429), StringTable.Get(284403367));
				}
			}
		}
		System.Console.WriteLine(StringTable.Get(284403384) + value);
		return value;
	}
	private static string ReadComponentB() {
		string h = GetWmiValue(StringTable.Get(284401991), StringTable.Get(284403367)) + GetWmiValue(StringTable.Get(284401991), StringTable.Get(284402006)) + GetWmiValue(StringTable.Get(284401991), StringTable.Get(284402033));
		System.Console.WriteLine(StringTable.Get(284401922) + h);
		return h;
	}
	private static string ReadComponentD() {
		string h = GetWmiValue(StringTable.Get(284401938), StringTable.Get(284401960)) + GetWmiValue(StringTable.Get(284401938), StringTable.Get(284403367)) + GetWmiValue(StringTable.Get(284401938), StringTable.Get(284401972));
		System.Console.WriteLine(StringTable.Get(284402116) + h);
		return h;
	}
	private static string ReadComponentC() {
		string h = GetWmiValue(StringTable.Get(284402132), StringTable.Get(284401960)) + GetWmiValue(StringTable.Get(284402132), StringTable.Get(284403367)) + GetWmiValue(StringTable.Get(284402132), StringTable.Get(284403354)) + GetWmiValue(StringTable.Get(284402132), StringTable.Get(284402033));
		System.Console.WriteLine(StringTable.Get(284402154) + h);
		return h;
	}
}
