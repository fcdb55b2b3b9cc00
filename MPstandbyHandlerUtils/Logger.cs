namespace MPstandbyHandlerUtils
{
    using System;
    using System.Collections.Generic;

    // A handler interface for processing log messages
    public interface ILogHandler
    {
        void Log(String message, Logger.Level level);
        void Close();
    }

    /// <summary>
    /// Naive implementation of a static Logger
    /// </summary>
    public static class Logger
    {
        // The log levels
        public enum Level
        {
            /// <summary>
            /// The numeric values set the order of severity; filtering compares them with &gt;=
            /// against reportLevel.
            /// </summary>
            DEBUG = 50,
            INFO = 100,
            WARNING = 200,
            ERROR = 300
        }

        // Current log level, set to INFO as default
        private static Logger.Level reportLevel = Logger.Level.INFO;

        /// <summary>
        /// Try to parse a log level from given string
        /// </summary>
        /// <param name="level">String value to parse</param>
        /// <returns>Given level's corresponding Logger.Level or Logger.Level.Info in case parsing failed</returns>
        public static Logger.Level ParseLevel(String level)
        {
            try
            {
                // Parsing ignores letter case because the input is upper-cased first, so "warning"
                // is accepted. A null level throws inside the try and ends up as INFO.
                return (Logger.Level)Enum.Parse(typeof(Logger.Level), level.ToUpper());
            }
            catch (Exception)
            {
                // This warning is logged through the current handlers at the current level, so
                // during settings load it may go to no handler at all.
                Warn("Unkown log level from given string - Possible levels are: DEBUG, INFO, WARNING, ERROR");
                return Logger.Level.INFO;
            }
        }

        /// <summary>
        /// Get a Logger Level's corresponding String
        /// </summary>
        /// <param name="level">Level to get the String for</param>
        /// <returns>String of the given Logger Level</returns>
        public static String GetLevelName(Logger.Level level)
        {
            return level.ToString("G");
        }

        // list of registered log handlers
        private static List<ILogHandler> logHandler = new List<ILogHandler>();

        /// <summary>
        /// Get or set the report log level.
        /// </summary>
        public static Logger.Level ReportLevel
        {
            get { return reportLevel; }
            set { reportLevel = value; }
        }

        /// <summary>
        /// Check if a specific log level can be reported based on the current report log level
        /// </summary>
        /// <param name="level">Level to check for reportability</param>
        /// <returns>True if level can be reported, false otherwise</returns>
        public static bool IsLoggable(Logger.Level level)
        {
            if (level >= reportLevel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Add a new log handler
        /// </summary>
        /// <param name="lh">Log handler instance</param>
        public static void AddLogHandler(ILogHandler lh)
        {
            // The check prevents the same handler being registered twice, which would duplicate
            // every message.
            if (lh != null && !logHandler.Contains(lh))
            {
                logHandler.Add(lh);
            }
        }

        /// <summary>
        /// Removes the given log handler
        /// </summary>
        /// <param name="lh">Handler to remove</param>
        public static void RemoveLogHandler(ILogHandler lh)
        {
            if (lh != null)
            {
                logHandler.Remove(lh);
            }
        }

        /// <summary>
        /// Remove all log handlers
        /// </summary>
        public static void RemoveAllHandlers()
        {
            logHandler.Clear();
        }

        /// <summary>
        /// Close all handler.
        /// </summary>
        public static void Close()
        {
            // Handlers stay registered after Close; call RemoveAllHandlers if none should receive
            // messages afterwards.
            foreach (ILogHandler lh in logHandler)
            {
                if (lh != null)
                {
                    lh.Close();
                }
            }
        }

        /// <summary>
        /// Log a message if log level is high enough
        /// </summary>
        /// <param name="logMessage">The message to log</param>
        /// <param name="level">The level to log</param>
        public static void Log(String logMessage, Logger.Level level)
        {
            // This is the same check as IsLoggable; messages below the report level never reach
            // any handler.
            if (level < reportLevel)
            {
                return;
            }

            // log with each registered log handler
            foreach (ILogHandler lh in logHandler)
            {
                if (lh != null)
                {
                   lh.Log(logMessage, level);
                }
            }
        }

        /// <summary>
        /// Log info message
        /// </summary>
        /// <param name="logMessage">The message to log</param>
        public static void Info(String logMessage)
        {
            Log(logMessage, Logger.Level.INFO);
        }

        /// <summary>
        /// Log warn message
        /// </summary>
        /// <param name="logMessage">The message to log</param>
        public static void Warn(String logMessage)
        {
            Log(logMessage, Logger.Level.WARNING);
        }

        /// <summary>
        /// Log error message
        /// </summary>
        /// <param name="logMessage">The message to log</param>
        public static void Error(String logMessage)
        {
            Log(logMessage, Logger.Level.ERROR);
        }

        /// <summary>
        /// Log debug message
        /// </summary>
        /// <param name="logMessage">The message to log</param>
        public static void Debug(String logMessage)
        {
            Log(logMessage, Logger.Level.DEBUG);
        }
    }
}
