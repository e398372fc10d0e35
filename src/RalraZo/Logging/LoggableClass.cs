/*
 * Base class that sends date-prefixed info, warning and error messages to the shared LogEvent,
 * naming the derived object as sender.
 */
using System;

namespace RalraZo.Logging;

public abstract class LoggableClass
{
    public void LogInfo(DateTime date, string message)
    {
        LogEvent.LogAnEvent(date, message, LogLevel.Info, this);
    }

    public void LogWarning(DateTime date, string message)
    {
        LogEvent.LogAnEvent(date, message, LogLevel.Warning, this);
    }

    public void LogError(DateTime date, string message)
    {
        LogEvent.LogAnEvent(date, message, LogLevel.Error, this);
    }
}
