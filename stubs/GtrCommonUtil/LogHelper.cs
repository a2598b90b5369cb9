// Stand-in for the maker's GtrCommonUtil library (not served anywhere): written from the program's calls.
using System;
using System.IO;

namespace GtrCommonUtil.LogUtil
{
    /// <summary>
    /// Appends dated lines to a daily file in the Logs folder of the program folder.
    /// </summary>
    public static class LogHelper
    {
        private static readonly object FileLock = new object();

        public static void LogInfo(string message)
        {
            Write("INFO", message);
        }

        public static void LogError(string message)
        {
            Write("ERROR", message);
        }

        public static void LogError(string message, Exception exception)
        {
            Write("ERROR", message + Environment.NewLine + exception);
        }

        private static void Write(string level, string message)
        {
            try
            {
                var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
                lock (FileLock)
                {
                    Directory.CreateDirectory(folder);
                    File.AppendAllText(Path.Combine(folder, DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                        $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}{Environment.NewLine}");
                }
            }
            catch (IOException)
            {
                // A log line that cannot be written is dropped; logging never stops the program.
            }
        }
    }
}
