// STAND-IN: a small replacement for the user-session program MPstandbyHandlerUser, which is not in
// this code. It listens on 127.0.0.1:15677 for the service's RemoteClient, shows splash texts on its
// console and runs the jobs it is sent, answering each line with 0 (identified) or 1 (not). Before
// each job it reads the flags the service records at suspend, from the service's Flags-Service.xml.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using MPstandbyHandlerUtils;

namespace MPstandbyHandlerUser
{
    /// <summary>
    /// Log handler which writes the log messages to the console
    /// </summary>
    public class ConsoleLogHandler : ILogHandler
    {
        public void Log(string message, Logger.Level level)
        {
            Console.WriteLine(DateTime.Now + " - " + level.ToString("G") + "\t" + message);
        }

        public void Close()
        { }
    }

    /// <summary>
    /// Runs the remote actions of the service in the user's session
    /// </summary>
    public static class UserProcess
    {
        public static void Main()
        {
            Logger.AddLogHandler(new ConsoleLogHandler());
            Flags.Filename = "Flags-Service.xml";
            TcpListener listener = new TcpListener(IPAddress.Parse("127.0.0.1"), 15677);
            listener.Start();
            Logger.Info("MPstandbyHandlerUser - Listening on 127.0.0.1:15677");
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        stream.WriteByte(Handle(line) ? (byte)0 : (byte)1);
                    }
                }
            }
        }

        /// <summary>
        /// Performs one action
        /// </summary>
        /// <param name="line">The action and its value, separated by "=="</param>
        /// <returns>True if the action was identified</returns>
        private static bool Handle(string line)
        {
            Logger.Info("MPstandbyHandlerUser - Received: " + line);
            int separator = line.IndexOf("==");
            if (separator < 0)
            {
                return false;
            }
            string action = line.Substring(0, separator);
            string value = line.Substring(separator + 2);
            if (action == Flags.REMOTE_ACTION_SHOWSPLASH)
            {
                Console.WriteLine("SPLASH: " + value);
                return true;
            }
            if (action != Flags.REMOTE_ACTION_RUNJOB)
            {
                return false;
            }
            Job job;
            try
            {
                job = JobTools.Load(new JobIdentification(value).Usage).Find(j => j.GetIdentification() == value);
            }
            catch (Exception e)
            {
                Logger.Warn("MPstandbyHandlerUser - Bad job identification " + value + ": " + e.Message);
                return false;
            }
            if (job == null)
            {
                Logger.Warn("MPstandbyHandlerUser - No such job: " + value);
                return false;
            }
            try
            {
                Logger.Info("MPstandbyHandlerUser - Running job " + value);
                // The service may have recorded new flags at a suspend since the last job
                Flags.InitialLoading();
                job.Run(false);
            }
            catch (Exception e)
            {
                Logger.Warn("MPstandbyHandlerUser - Job " + value + " failed: " + e.Message);
            }
            return true;
        }
    }
}
