/*
 * Appends log lines to one file in a folder that is created at construction, with one lock per
 * instance.
 */
using System;
using System.IO;

namespace Utils
{
    /// <summary>
    /// Appends time-stamped lines to a log file, starting it afresh once it passes maxBytes.
    /// </summary>
    public class FileLog
    {
        private readonly string path;
        private readonly long maxBytes;

        public FileLog(string dir, string name, long maxBytes)
        {
            Directory.CreateDirectory(dir);
            path = Path.Combine(dir, name);
            this.maxBytes = maxBytes;
        }

        public void WriteLog(string msg)
        {
            // Locking on the instance serialises threads that share this log, so the size check
            // and the append happen together.
            lock (this)
            {
                // Once the file exceeds maxBytes it is deleted before the append, so older entries
                // are lost; with AppConfig's 0x100000 * 10 = 10,485,760 bytes, a file of
                // 10,485,761 bytes starts over.
                if (File.Exists(path) && new FileInfo(path).Length > maxBytes)
                {
                    File.Delete(path);
                }
                File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
            }
        }

        public void WriteLineLog(string where, string msg)
        {
            WriteLog(where + ": " + msg);
        }
    }
}
