using System;

namespace MPstandbyHandlerUtils
{
    /// <summary>
    /// Log handler for logs messages in a error logfile
    /// </summary>
    public class ErrorFileLogHandler : FileLogHandler
    {
        /// <summary>
        /// Create a new ErrorFileLogger for the given logfile
        /// </summary>
        /// <param name="logFile"></param>
        /// <exception cref="ArgumentException">If logfile is null</exception>
        public ErrorFileLogHandler(string logFile)
            : base(logFile)
        { }

        /// <summary>
        /// Write a log message
        /// </summary>
        /// <param name="message">Message to write</param>
        /// <param name="level">Log level</param>
        public override void Log(string message, Logger.Level level)
        {
            // This relies on Logger.Level ordering: only ERROR and any levels ranked above it
            // reach the file.
            if (level < Logger.Level.ERROR)
            {
                //skip all but errors
                return;
            }
            // The base class still rotates and appends, so the error log keeps the same three-file
            // history.
            base.Log(message, level);
        }
    }
}
