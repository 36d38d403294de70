using System;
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
        /// The name the service runs under (NorbetecService.Designer sets it).
        /// </summary>
        public const string ServiceName = "Norbetec.Service";

        /// <summary>
        /// Act! versions below this one are reported as not supported.
        /// </summary>
        public static readonly Version MinimumApiVersion = new Version(1, 1, 596, 1);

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
