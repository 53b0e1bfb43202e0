// Stand-in for the web application that drives the program, a server that can't be had here.
// It serves the files of one folder for download (GET /any/path/NAME gives the file NAME), saves
// each uploaded file (multipart parts, or the Base64 form field "file" under the field "name") into
// another folder, writes each post's other fields to posts.log there, and answers every post with
// the status 1. Start: mono Stubs.exe PORT FILES_FOLDER UPLOADS_FOLDER (it listens on 127.0.0.1).
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public sealed class StubWebApplication
{
    private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

    private readonly HttpListener listener = new HttpListener();
    private readonly string files;
    private readonly string uploads;

    public StubWebApplication(int port, string files, string uploads)
    {
        this.files = files;
        this.uploads = uploads;
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
    }

    public static void Main(string[] args)
    {
        new StubWebApplication(int.Parse(args[0]), args[1], args[2]).Start();
        Console.WriteLine("Stub web application on http://127.0.0.1:" + args[0] + "/");
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        Directory.CreateDirectory(uploads);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    private void Serve()
    {
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                Answer(context);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                context.Response.StatusCode = 500;
            }
            finally
            {
                context.Response.Close();
            }
        }
    }

    private void Answer(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        byte[] answer;
        if (request.HttpMethod == "GET")
        {
            string path = Path.Combine(files, Path.GetFileName(request.Url.AbsolutePath));
            if (!File.Exists(path))
            {
                context.Response.StatusCode = 404;
                return;
            }
            answer = File.ReadAllBytes(path);
        }
        else
        {
            string body = new StreamReader(request.InputStream, Latin1).ReadToEnd();
            NameValueCollection fields = request.ContentType.StartsWith("multipart/form-data") ? ReadParts(body, request.ContentType) : HttpUtility.ParseQueryString(body);
            if (fields["file"] != null)
            {
                Save(fields["name"], Convert.FromBase64String(fields["file"]));
                fields.Remove("file");
            }
            StringBuilder line = new StringBuilder(request.Url.PathAndQuery);
            foreach (string key in fields)
            {
                line.Append(' ').Append(key).Append('=').Append(fields[key]);
            }
            File.AppendAllText(Path.Combine(uploads, "posts.log"), line + Environment.NewLine);
            answer = Encoding.ASCII.GetBytes("1");
        }
        context.Response.OutputStream.Write(answer, 0, answer.Length);
    }

    /// <summary>
    /// Saves the file parts of a multipart body and returns its other fields.
    /// </summary>
    private NameValueCollection ReadParts(string body, string contentType)
    {
        NameValueCollection fields = new NameValueCollection();
        string boundary = "--" + contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"');
        foreach (string part in body.Split(new[] { boundary }, StringSplitOptions.None))
        {
            int split = part.IndexOf("\r\n\r\n");
            if (split < 0)
            {
                continue;
            }
            string headers = part.Substring(0, split);
            string content = part.Substring(split + 4, part.Length - split - 6);
            string fileName = Attribute(headers, "filename");
            if (fileName != null)
            {
                Save(fileName, Latin1.GetBytes(content));
            }
            else
            {
                fields[Attribute(headers, "name")] = content;
            }
        }
        return fields;
    }

    private static string Attribute(string headers, string name)
    {
        int start = headers.IndexOf(" " + name + "=\"");
        if (start < 0)
        {
            return null;
        }
        start += name.Length + 3;
        return headers.Substring(start, headers.IndexOf('"', start) - start);
    }

    private void Save(string name, byte[] content)
    {
        File.WriteAllBytes(Path.Combine(uploads, Path.GetFileName(name.Replace('\\', '/'))), content);
    }
}
