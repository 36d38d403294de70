using System;
using System.IO;

namespace Norbetec.Config
{
    /// <summary>
    /// Where the settings live and the texts ConfigManager reports.
    /// </summary>
    public static class ConfigurationManagerConstants
    {
        /// <summary>
        /// The folder the desktop program and the service share (ProgramData on Windows,
        /// /usr/share under Mono), beside the service's logs.
        /// </summary>
        public static readonly string CONFIG_FOLDER = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Norreren", "Norbetec");
        public const string JSON_CONFIG_FILE_PATH = "Norbetec.json";
        public const string TOKEN_FILE_PATH = "Tokens.json";
        public const string TRIGGER_FOLDER = "ManualRun";
        public const string GET_CONGIFURATION_SETTINGS_ERROR = "Could not load the configuration file: ";
        public const string SAVING_CONFIGURATION_FILE_ERROR = "Could not save the configuration file: ";
    }
}
