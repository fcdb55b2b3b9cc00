using System;
using System.Text;

namespace MPstandbyHandlerUtils
{
    /// <summary>
    /// A Log handler which sends the log messages via delegate to a gui
    /// </summary>
    public class GuiLogHandler : ILogHandler
    {
        #region delegate

        /// <summary>
        /// Delegate, used to send formated log message to the gui
        /// </summary>
        /// <param name="message">Formated log message</param>
        public delegate void SendMessage(string message);

        #endregion
        #region field

        private SendMessage sendMessage;

        #endregion
        /// <summary>
        /// Creates a GuiLogHandle which on a log message call the sendMessage delegate
        /// </summary>
        /// <param name="sendMessage">The delegate which should be used to send log messages</param>
        public GuiLogHandler(SendMessage sendMessage)
        {
            if (sendMessage == null)
            {
                throw new ArgumentException("SendMessage can't be null");
            }
            this.sendMessage = sendMessage;
            Logger.AddLogHandler(this);
        }

        #region ILogHandler Members

        /// <summary>
        /// Formats the messages to a gui readable form and sends it to the gui with the delegate
        /// </summary>
        /// <param name="message">Message to log</param>
        /// <param name="level">Log level</param>
        public void Log(string message, Logger.Level level)
        {
            string tl;
            // Only INFO, WARNING and ERROR reach the GUI. Any other level returns in the default
            // branch without calling the delegate.
            switch (level)
            {
                case Logger.Level.INFO:
                    tl = "Info";
                    break;
                case Logger.Level.WARNING:
                    tl = "Warning";
                    break;
                case Logger.Level.ERROR:
                    tl = "Error";
                    break;
                default:
                    tl = "Unknow";
                    return;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(DateTime.Now.ToString());
            sb.Append(" :: ");
            sb.Append(tl);
            sb.Append(" :: ");
            sb.Append(message);
            sb.Append(Environment.NewLine);
            // The delegate runs on the logging thread. Each message ends with a newline, so the
            // GUI can append messages one after another.
            sendMessage(sb.ToString());
        }

        /// <summary>
        /// Does nothing
        /// </summary>
        public void Close()
        { }
        #endregion
    }
}
