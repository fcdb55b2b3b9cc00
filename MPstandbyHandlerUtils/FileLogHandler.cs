using System;
using System.IO;

namespace MPstandbyHandlerUtils
{
    /// <summary>
    /// This FileLogHandler can't be deleted during run-time
    /// </summary>
    public class FileLogHandler : ILogHandler
    {
        #region variables

        protected string logFile;

        protected string logDir;

        protected StreamWriter writer;

        protected Object syncAccess = new Object();

        #endregion

        #region public

        /// <summary>
        /// Create a new FileLogHandler for the given logfile
        /// </summary>
        /// <param name="logFile">Logfile to use</param>
        /// <exception cref="ArgumentException">If logfile is null</exception>

        public FileLogHandler(string logFile)
        {
            // A null path is rejected here; an empty one gets past this check, but RotateLogFile
            // and DeleteLogFile then do nothing.
            if (logFile == null)
            {
                throw new ArgumentException("logfile can't be null");
            }
            this.logFile = logFile;
            // GetParent throws on a path it can't parse or one that has no parent. logDir then
            // stays null and construction goes on.
            try
            {
                this.logDir = Directory.GetParent(logFile).FullName;
            }
            catch (Exception) { }
            
            // Rotation must run before Open. Once the writer holds the file (sharing only Read),
            // moving it would fail and the file would not be rotated.
            RotateLogFile();
            Open();
            // The handler is registered as soon as it is built, so it starts getting messages
            // straight away, even if Open failed.
            Logger.AddLogHandler(this);
        }

        #endregion

        #region protected

        /// <summary>
        /// Try to open/create a logfile and the directories
        /// </summary>
        protected void Open()
        {
            // If the file can't be opened, writer stays unset. Log then fails quietly, so messages
            // are lost instead of being reported.
            try
            {
                string logFilePath = Directory.GetParent(logFile).FullName;
                if (!Directory.Exists(logFilePath))
                {
                    Directory.CreateDirectory(logFilePath);
                }
                // Append keeps earlier content. FileShare.Read lets other processes read the log
                // while it is being written.
                writer = new StreamWriter(System.IO.File.Open(logFile, FileMode.Append, FileAccess.Write, FileShare.Read));
            }
            catch (Exception)
            {
                try
                {
                    if (writer != null)
                    {
                        writer.Close();
                    }
                }
                catch (Exception) { }
            }
        }
        #endregion

        #region public

        /// <summary>
        /// Close the logfile
        /// </summary>
        public void Close()
        {
            try
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Rotates the current logfile until 3, the new one will have the configured logfile name
        /// </summary>
        public void RotateLogFile()
        {
            if (string.IsNullOrEmpty(logFile))
            {
                return;
            }
            int maxLogNumber = 3;

            // This counts down so that no file is overwritten before it has moved. With "a.log":
            // a.log.3 is deleted, a.log.2 becomes a.log.3, a.log.1 becomes a.log.2, and a.log
            // becomes a.log.1. At most three old files are kept.
            for (int logNumber = maxLogNumber; logNumber > 0; logNumber--)
            {
                // Each step has its own try, so one locked file doesn't stop the other steps.
                try
                {
                    string currentLogFile = logFile + "." + (logNumber - 1);
                    string nextLogFile = logFile + "." + logNumber;
                    if (logNumber == 1)
                    {
                        currentLogFile = logFile;
                    }

                    if (System.IO.File.Exists(nextLogFile))
                    {
                        System.IO.File.Delete(nextLogFile);
                    }
                    if (System.IO.File.Exists(currentLogFile))
                    {
                        System.IO.File.Move(currentLogFile, nextLogFile);
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Removes the configured logfile, one is generated on a new log message
        /// </summary>
        public void DeleteLogFile()
        {
            if (string.IsNullOrEmpty(logFile))
            {
                return;
            }
            try
            {
                if (System.IO.File.Exists(logFile))
                {
                    System.IO.File.Delete(logFile);
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles the writing of log messages to the logfile
        /// </summary>
        /// <param name="message">Message to write</param>
        /// <param name="level">Log level</param>
        public virtual void Log(string message, Logger.Level level)
        {
            try
            {
                // A failed write, including one on a writer that was never opened, is swallowed so
                // that logging never throws to the caller.
                writer.WriteLine(DateTime.Now + " - " + level.ToString("G") + "\t" + message);
                // Flushing on every line keeps the file up to date if the process ends or the
                // machine suspends.
                writer.Flush();
            }
            catch { }
        }

        #endregion
    }
}
