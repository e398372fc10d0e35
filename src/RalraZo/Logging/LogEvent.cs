/*
 * Gives the program one lazily created LogEvent whose LogEventHandler event receives every message
 * sent through the static LogAnEvent overloads; with no subscriber, messages are dropped.
 */
#region

using System;

#endregion

namespace RalraZo.Logging;

public class LogEvent
{
    private static LogEvent logEvent;

    public event EventHandler<LogEventArgs> LogEventHandler;

    public static LogEvent LogEventObject => logEvent ??= new LogEvent();

    public static void LogAnEvent(DateTime date, string message, LogLevel logLevel, object sender)
    {
        LogEventObject.LogEventHandler?.Invoke(sender, new LogEventArgs(logLevel, $"{date:yyyy-MM-dd} {message}"));
    }

    public static void LogAnEvent(string message, LogLevel logLevel, object sender = null)
    {
        LogEventObject.LogEventHandler?.Invoke(sender, new LogEventArgs(logLevel, message ?? ""));
    }
}
