using System;
using System.Net;
using System.Text;

/// <summary>
/// A small HTTP server that answers each request with the text its handler returns.
/// </summary>
internal sealed class WebServerHost
{
    private readonly HttpListener listener = new HttpListener();
    private readonly Func<HttpListenerRequest, string> handler;

    public WebServerHost(Func<HttpListenerRequest, string> handler, string[] prefixes)
    {
        this.handler = handler;
        foreach (string prefix in prefixes)
        {
            listener.Prefixes.Add(prefix);
        }
    }

    /// <summary>
    /// Starts listening and answers the requests, one at a time, on a background thread.
    /// </summary>
    public void Start()
    {
        listener.Start();
        new System.Threading.Thread(Serve) { IsBackground = true }.Start();
    }

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(handler(context.Request));
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.OutputStream.Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.Message);
                context.Response.StatusCode = 500;
            }
            finally
            {
                context.Response.Close();
            }
        }
    }
}
