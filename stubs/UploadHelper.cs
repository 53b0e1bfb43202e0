// Stand-in for the Krystalware UploadHelper library, which no registry serves: a multipart/form-data
// POST of the form fields and the files.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace Krystalware.UploadHelper
{
    public class UploadFile
    {
        public UploadFile(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }

    public static class HttpUploadHelper
    {
        public static HttpWebResponse Upload(HttpWebRequest request, UploadFile[] files, NameValueCollection fields)
        {
            string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            using (Stream stream = request.GetRequestStream())
            {
                foreach (string key in fields)
                {
                    Write(stream, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + fields[key] + "\r\n");
                }
                foreach (UploadFile file in files)
                {
                    Write(stream, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + Path.GetFileName(file.FileName) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                    byte[] content = File.ReadAllBytes(file.FileName);
                    stream.Write(content, 0, content.Length);
                    Write(stream, "\r\n");
                }
                Write(stream, "--" + boundary + "--\r\n");
            }
            return (HttpWebResponse)request.GetResponse();
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
