/*
 * Runs installutil under mono on the built proxy assembly and checks that its installer writes two
 * TCP parameters under HKEY_LOCAL_MACHINE. The values are preset to different numbers first, so
 * only the installer can have produced the expected ones. The test needs write access to that
 * registry key and mono at the given path.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using Xunit;

namespace Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Tests
{
    public class ProxyInstallerTests
    {
        private const string TcpParameters = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters";

        /// <summary>
        /// Installs the built proxy with installutil, over values that differ from the enforced ones.
        /// </summary>
        [Fact]
        public void InstallutilEnforcesTheTcpSettings()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(TcpParameters))
            {
                key.SetValue("MaxUserPort", 5000, RegistryValueKind.DWord);
                key.SetValue("TcpTimedWaitDelay", 240, RegistryValueKind.DWord);
                // Flushes the preset values before the separate installutil process reads or
                // overwrites them.
                key.Flush();
            }

            ProcessStartInfo start = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/installutil.exe Cyretix.As.Oib.SiplacePro.LineControl.Proxy.dll")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false
            };
            using (Process installutil = Process.Start(start))
            {
                installutil.WaitForExit();
                // A non-zero exit code means installutil failed, and the registry assertions below
                // would not be meaningful.
                Assert.Equal(0, installutil.ExitCode);
            }

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(TcpParameters))
            {
                // DWORD values come back as boxed ints, so they compare equal to the integer
                // literals.
                Assert.Equal(65534, key.GetValue("MaxUserPort"));
                Assert.Equal(30, key.GetValue("TcpTimedWaitDelay"));
            }
        }
    }
}
