/*
 * Enumerates log levels; implicit values run from DEBUG as 0 to FATAL as 4.
 */
namespace Norreren.Utilities
{
    public enum LogLevel
    {
        DEBUG,
        INFO,
        WARNING,
        ERROR,
        FATAL
    }
}
