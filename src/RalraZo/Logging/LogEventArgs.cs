/*
 * Carries a log level and a message, stamped with the real UTC time when the args are created; any
 * simulation date travels inside the message text.
 */
using System;

namespace RalraZo.Logging;

public class LogEventArgs : EventArgs
{
    public LogEventArgs(LogLevel logLevel, string message)
    {
        LogLevel = logLevel;
        DateTimeUTC0 = DateTime.UtcNow;
        Message = message;
    }

    public LogLevel LogLevel { get; set; }
    public DateTime DateTimeUTC0 { get; set; }
    public string Message { get; set; }
}
