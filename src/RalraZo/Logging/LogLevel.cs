namespace RalraZo.Logging
{
    /// <summary>
    /// Represents the logging messages level.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Informational message.
        /// </summary>
        Info,
        Normal = Info,
        /// <summary>
        /// Warning message.
        /// </summary>
        Warning,
        /// <summary>
        /// Error message.
        /// </summary>
        Error,
        Exception = Error,
        Critical = Error
    }
}
