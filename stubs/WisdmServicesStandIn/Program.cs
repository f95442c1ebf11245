// A stand-in for the WISDM services, for running and testing the programs on this machine: it
// hosts the services on loopback, keeps their records in memory and applies the rules the
// programs rely on. It is not the real service.
using System;
using System.Threading;

namespace WisdmServicesStandIn
{
    public static class Program
    {
        /// <summary>Usage: WisdmServicesStandIn.exe [port] (default 9248) [SMV WisdmSchemas folder]; stop with Ctrl+C.</summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : StandInServer.DefaultPort;
            using (StandInServer server = StandInServer.Start(port, args.Length > 1 ? args[1] : null))
            {
                foreach (Uri address in server.Addresses)
                {
                    Console.WriteLine("Listening at " + address);
                }
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
