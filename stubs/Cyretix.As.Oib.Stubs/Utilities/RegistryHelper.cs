// Stand-in for the maker's utilities library (Cyretix.As.Oib.Common.Utilities), which cannot be had:
// the machine's TCP settings that the proxy's installer enforces.
using Microsoft.Win32;

namespace Cyretix.As.Oib.Common.Utilities
{
    public static class RegistryHelper
    {
        private const string TcpParametersKey = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";

        /// <summary>
        /// Widens the range of client ports and shortens the TIME_WAIT delay, writing each value only
        /// where it is missing or different.
        /// </summary>
        public static void EnforceTcpSettings()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(TcpParametersKey))
            {
                SetDword(key, "MaxUserPort", 65534);
                SetDword(key, "TcpTimedWaitDelay", 30);
            }
        }

        private static void SetDword(RegistryKey key, string strName, int nValue)
        {
            object current = key.GetValue(strName);
            if (!(current is int) || (int)current != nValue)
            {
                key.SetValue(strName, nValue, RegistryValueKind.DWord);
            }
        }
    }
}
