/*
 * Installer that installation tools pick up through RunInstaller; before installation starts it
 * calls RegistryHelper.EnforceTcpSettings, and otherwise it only manages its component container.
 */
using System.ComponentModel;
using System.Configuration.Install;
using Cyretix.As.Oib.Common.Utilities;


namespace Cyretix.As.Oib.SiplacePro.LineControl.Proxy
{
    [RunInstaller(true)]
    public class ProxyInstaller : Installer
    {
        private IContainer components = null;

        public ProxyInstaller()
        {
            InitializeComponent();
            // Registered in the constructor so the hook is in place before the install runs.
            this.BeforeInstall += new InstallEventHandler(ProxyInstaller_BeforeInstall);
        }

        void ProxyInstaller_BeforeInstall(object sender, InstallEventArgs e)
        {
            RegistryHelper.EnforceTcpSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
