// Stand-in for the LineControl service, which is not rebuilt here: starts LineControlService, which
// refuses the adapter licence on every request, and serves until the program is ended.
using System;
using System.Threading;

namespace Cyretix.As.Oib.SiplacePro.LineControl.ServiceStandIn
{
    internal static class Program
    {
        /// <summary>
        /// The first argument is the port, 8731 by default.
        /// </summary>
        private static void Main(string[] args)
        {
            int nPort = args.Length > 0 ? int.Parse(args[0]) : 8731;
            LineControlService service = new LineControlService(nPort);
            Console.WriteLine("LineControl service stand-in listening on " + service.Address);
            Thread.Sleep(Timeout.Infinite);
            GC.KeepAlive(service);
        }
    }
}
