/*
 * Runs a TCP listener on a background thread that serves one connection at a time. For each client
 * it reads a request, cuts it at a terminator string and passes it to CommandRouter. It then sends
 * back the answer with a suffix appended. An error while handling a connection is logged and the
 * loop goes on; a bind or listen failure ends the thread.
 */
using System;

internal sealed class SocketServer
{
    public SocketServer()
    {
        // A background thread does not keep the process alive on exit.
        new System.Threading.Thread(Listen) { IsBackground = true }.Start();
    }

    private void Listen()
    {
        Logger.LogMessage(StringTable.Get(284416624));
        System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        try
        {
            // Binds to the configured IP only when dynamic IP is off and the setting is non-blank;
            // otherwise it binds to all interfaces on the same port.
            if (!MivoRo.Properties.Settings.Default.UsePHPDynamicIP && MivoRo.Properties.Settings.Default.PHPIP.Trim() != string.Empty)
            {
                socket.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Parse(MivoRo.Properties.Settings.Default.PHPIP), MivoRo.Properties.Settings.Default.PHPPort));
            }
            else
            {
                socket.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Any, MivoRo.Properties.Settings.Default.PHPPort));
            }
            // Up to 4 pending connections can queue while one client is being handled.
            socket.Listen(4);
        }
        catch (Exception ex)
        {
            Logger.LogMessage(ex.Message);
            socket.Close();
            // Returning here ends the listener thread for good.
            return;
        }
        while (true)
        {
            try
            {
                using (System.Net.Sockets.Socket clientSocket = socket.Accept())
                {
                    Logger.LogMessage(StringTable.Get(284416520));
                    Logger.LogMessage(StringTable.Get(284416540));
                    byte[] buffer = new byte[1000000];
                    ReceiveWithTimeout(clientSocket, buffer, 0, buffer.Length, 100000);
                    // All 1,000,000 bytes are decoded, so unfilled zero bytes follow the request;
                    // the Substring below drops them along with the terminator.
                    string s = System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                    // If the terminator is missing, IndexOf returns -1 and Substring throws, which
                    // the outer catch logs.
                    int length = s.IndexOf(StringTable.Get(284416575));
                    string requisition = s.Substring(0, length);
                    CommandRouter router = new CommandRouter();
                    string answer = router.RouteCommand(requisition);
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(answer + StringTable.Get(284420453));
                    clientSocket.Send(data, System.Net.Sockets.SocketFlags.None);
                    clientSocket.Close();
                }
            }
            catch (Exception ex2)
            {
                Logger.LogMessage(ex2.Message);
            }
        }
    }

    /// <summary>
    /// Makes a single Receive call into the buffer at offset. WouldBlock, IOPending and
    /// NoBufferSpaceAvailable errors are logged, followed by a 30 ms sleep, and the method returns;
    /// any other socket error is rethrown.
    /// </summary>
    public static void ReceiveWithTimeout(System.Net.Sockets.Socket socket, byte[] receiveBuffer, int offset, int size, int timeout)
    {
        int tickCount = Environment.TickCount;
        int received = 0;
        if (Environment.TickCount > tickCount + timeout)
        {
            throw new System.Exception(StringTable.Get(284416711));
        }
        try
        {
            received += socket.Receive(receiveBuffer, offset + received, size - received, System.Net.Sockets.SocketFlags.None);
        }
        catch (System.Net.Sockets.SocketException ex)
        {
            if (ex.SocketErrorCode == System.Net.Sockets.SocketError.WouldBlock || ex.SocketErrorCode == System.Net.Sockets.SocketError.IOPending || ex.SocketErrorCode == System.Net.Sockets.SocketError.NoBufferSpaceAvailable)
            {
                Logger.LogException(ex);
                System.Threading.Thread.Sleep(30);
            }
            else
            {
                throw ex;
            }
        }
    }
}
