// STAND-IN: takes the place of Windows' service control manager, which delivers the power events to
// the service. It starts the real MpshService, delivers each PowerBroadcastStatus named on the
// command line (for example: QuerySuspend Suspend ResumeAutomatic) in that order, then stops it.
using System;
using System.ServiceProcess;
using MPstandbyHandlerService;

namespace PowerEvents
{
    /// <summary>
    /// Delivers power events to the service
    /// </summary>
    public class PowerEvents : MpshService
    {
        public static void Main(string[] args)
        {
            PowerEvents service = new PowerEvents();
            service.OnStart(new string[0]);
            foreach (string arg in args)
            {
                PowerBroadcastStatus status = (PowerBroadcastStatus)Enum.Parse(typeof(PowerBroadcastStatus), arg);
                Console.WriteLine(status + " returned " + service.OnPowerEvent(status));
            }
            service.OnStop();
        }
    }
}
