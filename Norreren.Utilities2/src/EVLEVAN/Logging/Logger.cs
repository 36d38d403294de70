using System;
using System.IO;

namespace EVLEVAN.Logging
{
    public enum LogLevel
    {
        Info,
        Warning,
        Error,
        Warn = Warning,
        Err = Error
    }

    /// <summary>
    /// The program's log: one file a day, named after the log and the date, in the folder given to
    /// Initialize. Before Initialize nothing is written. A folder that cannot be written to loses the
    /// lines rather than stopping the program.
    /// </summary>
    public class Logger
    {
        private static readonly Logger instance = new Logger();
        private static readonly string[] levelNames = { "Info", "Warning", "Error" };
        private readonly object fileLock = new object();
        private string logName;
        private int daysToKeep;
        private bool writeToConsole;
        private string logFolder;
        private string logFile;

        public static Logger Instance
        {
            get { return instance; }
        }

        public void Initialize(string name, int keepDays, bool console, string folder)
        {
            logName = name;
            daysToKeep = keepDays;
            writeToConsole = console;
            logFolder = folder;
            RegenLogFile();
        }

        /// <summary>
        /// Points the log at today's file and deletes the log files last written more than the kept
        /// days ago.
        /// </summary>
        public void RegenLogFile()
        {
            if (logFolder == null)
            {
                return;
            }
            lock (fileLock)
            {
                try
                {
                    Directory.CreateDirectory(logFolder);
                    logFile = Path.Combine(logFolder, logName + "_" + DateTime.Today.ToString("yyyy-MM-dd") + ".log");
                    foreach (string file in Directory.GetFiles(logFolder, "*.log"))
                    {
                        if (File.GetLastWriteTime(file) < DateTime.Now.AddDays(-daysToKeep))
                        {
                            File.Delete(file);
                        }
                    }
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }

        public void Log(string text, LogLevel level = LogLevel.Info)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + levelNames[(int)level] + "] " + text;
            lock (fileLock)
            {
                if (writeToConsole)
                {
                    Console.WriteLine(line);
                }
                if (logFile == null)
                {
                    return;
                }
                try
                {
                    File.AppendAllText(logFile, line + Environment.NewLine);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }
    }
}
