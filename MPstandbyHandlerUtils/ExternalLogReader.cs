using System.IO;
using System.Threading;

namespace MPstandbyHandlerUtils
{
    /// <summary>
    /// Follows a log file written by another process and sends its text via delegate to a gui
    /// </summary>
    public class ExternalLogReader
    {
        #region fields

        private GuiLogHandler.SendMessage sendMessage;

        private string logFile;

        private volatile bool stopRequested;

        #endregion

        /// <summary>
        /// Creates a reader which sends the text of the given logfile to the sendMessage delegate
        /// </summary>
        /// <param name="sendMessage">The delegate which should be used to send the text</param>
        /// <param name="logFile">Logfile to follow</param>
        public ExternalLogReader(GuiLogHandler.SendMessage sendMessage, string logFile)
        {
            this.sendMessage = sendMessage;
            this.logFile = logFile;
        }

        /// <summary>
        /// Reads the logfile from its beginning and sends each new text until RequestStop is called
        /// </summary>
        public void Start()
        {
            try
            {
                // the logfile may not exist until the service writes its first message
                while (!stopRequested && !File.Exists(logFile))
                {
                    Thread.Sleep(500);
                }
                if (stopRequested)
                {
                    return;
                }
                // the writer keeps the file open, so it must be shared for reading and writing
                using (StreamReader reader = new StreamReader(new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!stopRequested)
                    {
                        string text = reader.ReadToEnd();
                        if (text.Length > 0)
                        {
                            sendMessage(text);
                        }
                        else
                        {
                            Thread.Sleep(500);
                        }
                    }
                }
            }
            catch (IOException e)
            {
                Logger.Warn("ExternalLogReader - Error reading " + logFile + ": " + e.Message);
            }
        }

        /// <summary>
        /// Asks the reader to stop after its current step
        /// </summary>
        public void RequestStop()
        {
            stopRequested = true;
        }
    }
}
