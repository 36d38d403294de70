namespace KQC.Logging
{
    public enum LogLevel
    {
        Info = (int)EVLEVAN.Logging.LogLevel.Info,
        Error = (int)EVLEVAN.Logging.LogLevel.Error,
        ERROR = Error,
        High = Error
    }

    /// <summary>
    /// The name the Act! access code gives the program's log: every line goes to
    /// EVLEVAN.Logging.Logger, so both names write the same files.
    /// </summary>
    public class Logger
    {
        private static readonly Logger instance = new Logger();

        public static Logger Instance
        {
            get { return instance; }
        }

        public void Log(string text, LogLevel level = LogLevel.Info)
        {
            EVLEVAN.Logging.Logger.Instance.Log(text, (EVLEVAN.Logging.LogLevel)level);
        }
    }
}
