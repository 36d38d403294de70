using Norbetec.Config;

namespace Norbetec.Common
{
    /// <summary>
    /// Names and values the desktop program and the service share.
    /// </summary>
    public static class ProgramHelper
    {
        public const string ProgramName = "Norbetec";

        /// <summary>
        /// The manual-run folder: the desktop program drops a file there naming a notice, and the
        /// service runs that notice.
        /// </summary>
        public static string ServiceWatchFolder
        {
            get { return ConfigManager.TriggerFolder; }
        }

        public static string GetVersion()
        {
            return Helpers.GetVersion();
        }
    }
}
