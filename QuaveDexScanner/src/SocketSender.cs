internal sealed class SocketSender {
	public SocketSender(System.Net.Sockets.Socket socket) {
		NetworkHelper.kn(StringTable.Get(284415910), socket);
		System.Console.WriteLine(StringTable.Get(284415926) + NetworkHelper.kn(socket).Length.ToString());
		NetworkHelper.kn(StringTable.Get(284415561), socket);
	}
}
