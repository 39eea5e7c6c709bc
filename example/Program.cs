using System;
using System.ComponentModel;
using Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Objects;

namespace LineControlExample
{
    /// <summary>
    /// Connects to the LineControl service named in App.config and prints its product version and the
    /// active production schedule of the line named by the first argument.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string strLineName = args.Length > 0 ? args[0] : "Line1";
            try
            {
                using (LineControl lineControl = new LineControl())
                {
                    lineControl.ServiceUnreachable += (strEndpoint, strComment) => Console.WriteLine("Service unreachable: " + strEndpoint);
                    lineControl.ServiceReconnect += (strEndpoint, strComment) => Console.WriteLine("Service reconnected: " + strEndpoint);

                    Console.WriteLine("Product version: " + lineControl.ProductVersion);
                    Console.WriteLine("Active production schedule of " + strLineName + ": " +
                                      lineControl.GetActiveProductionSchedule(strLineName));
                }
                return 0;
            }
            catch (LicenseException ex)
            {
                Console.WriteLine("LineControl refused: " + ex.Message);
                return 1;
            }
        }
    }
}
