/*
 * Appends framed, timestamped entries for exceptions or plain text to a per-day log file and
 * returns the text it wrote. Both Log overloads take a shared static lock, open the file in append
 * mode, build the entry in a StringBuilder, write it as UTF-8 and return the same string. FilePath
 * is recomputed from the current date on every call, so entries move to a new file when the date
 * changes.
 */
using System;
using System.IO;
using System.Text;
using System.Net.Sockets;

namespace LibLogger
{
    public class Logger
    {
        /// <summary>
        /// Static, so writes from every Logger instance in the process are serialized, even for
        /// instances with different paths.
        /// </summary>
        private static readonly object lockObject = new object();

        private string path;

        public Logger(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Unlike the string overload, any failure opening or writing the file propagates to the
        /// caller.
        /// </summary>
        public string Log(Exception exception)
        {
            lock (lockObject)
            {
                using (FileStream fileStream = new FileStream(FilePath, FileMode.Append, FileAccess.Write))
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.AppendLine();
                    // The begin and end markers each read DateTime.Now on their own, so their
                    // times can differ.
                    stringBuilder.AppendLine(string.Format("------------------ Begin Entry: {0} @ {1} ------------------", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()));

                    // A SocketException gets an extra line with its ErrorCode before the message.
                    if (exception is SocketException) {
                        stringBuilder.AppendLine(string.Format("Error Code: {0}", ((SocketException)exception).ErrorCode));
                    }

                    stringBuilder.AppendLine($"{exception.Message}");
                    stringBuilder.AppendLine($"{exception.StackTrace}");
                    stringBuilder.AppendLine(string.Format("------------------ End Entry: {0} @ {1} --------------------", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()));
                    stringBuilder.AppendLine();

                    byte[] bytes = Encoding.UTF8.GetBytes(stringBuilder.ToString());
                    fileStream.Write(bytes, 0, bytes.Length);
                    fileStream.Close();

                    return stringBuilder.ToString();
                }
            }
        }

        public string Log(string value)
        {
            lock (lockObject)
            {
                // Any failure, such as a missing directory, is swallowed, and the method falls
                // through to return an empty string.
                try
                {
                    using (FileStream fileStream = new FileStream(FilePath, FileMode.Append, FileAccess.Write))
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        stringBuilder.AppendLine();
                        stringBuilder.AppendLine(string.Format("------------------ Begin Entry: {0} @ {1} ------------------", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()));

                        stringBuilder.AppendLine($"{value}");

                        stringBuilder.AppendLine(string.Format("------------------ End Entry: {0} @ {1} --------------------", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()));
                        stringBuilder.AppendLine();

                        byte[] bytes = Encoding.UTF8.GetBytes(stringBuilder.ToString());
                        fileStream.Write(bytes, 0, bytes.Length);
                        fileStream.Close();

                        return stringBuilder.ToString();
                    }
                }
                catch (Exception)
                { }
            }

            return "";
        }

        string FilePath
        {
            get
            {
                // A null or empty path puts the file in the current working directory.
                if (string.IsNullOrEmpty(path))
                {
                    // Only '/' is removed, so a culture whose short date uses '.' or '-' keeps
                    // those characters in the file name.
                    return $"{DateTime.Now.ToShortDateString().Replace("/", "")}.log";
                }
                return $"{path}/{DateTime.Now.ToShortDateString().Replace("/", "")}.log";
            }
        }
    }
}
