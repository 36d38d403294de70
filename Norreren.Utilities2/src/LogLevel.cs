/*
 * Declares five log levels, numbered implicitly from DEBUG as zero to FATAL as four.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace Norreren.Utilities2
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
