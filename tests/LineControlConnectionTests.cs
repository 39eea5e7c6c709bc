/*
 * Tests that every LineControl proxy constructor ends in the same licence refusal from a
 * LineControlService listening on a free loopback port, and that an unreachable address is
 * reported by the service check, not thrown. A class fixture starts the service once for the test
 * class and disposes it afterwards. For the constructors that read client endpoints from the
 * App.config, the fixture writes a copy of the App.config that points at the service. It builds
 * the proxy in a separate application domain that loads that copy, and only the refusal message
 * comes back across the domain boundary.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Cyretix.As.Oib.SiplacePro.LineControl.ServiceStandIn;
using Xunit;
using LineControlProxy = Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Objects.LineControl;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Tests
{
    /// <summary>
    /// Starts the LineControl service stand-in on a free loopback port.
    /// </summary>
    public sealed class StandInFixture : IDisposable
    {
        public StandInFixture()
        {
            Service = new LineControlService(FreePort());
        }

        public LineControlService Service { get; private set; }

        /// <summary>
        /// Binding to port 0 lets the operating system pick an unused port. The listener stops
        /// before the number is returned, so the port is free only at that moment, and nothing is
        /// listening on it afterwards.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int nPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return nPort;
        }

        /// <summary>
        /// Runs a constructor that reads the client endpoints of the App.config in an application
        /// domain whose copy of the App.config points them at the stand-in.
        /// </summary>
        public string LicenceRefusalFromConfiguration(string strEndpointConfigurationName)
        {
            string strConfig = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            // The replacement matches the literal text, so only endpoints written exactly as that
            // address in the App.config are redirected to the service. Any other address stays as
            // it is.
            File.WriteAllText(strConfig, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                                            .Replace("http://127.0.0.1:8731/LineControl", Service.Address));
            // A configuration file is read per application domain, so a new domain is needed to
            // load the copy. It shares the base directory so it can load this assembly and the
            // proxy.
            AppDomain domain = AppDomain.CreateDomain("ConfiguredClient", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = strConfig
            });
            try
            {
                // ConfiguredClient derives from MarshalByRefObject, so the call returns a proxy
                // and LicenceRefusal runs inside the new domain against the copied configuration.
                ConfiguredClient client = (ConfiguredClient)domain.CreateInstanceAndUnwrap(
                    typeof(ConfiguredClient).Assembly.FullName, typeof(ConfiguredClient).FullName);
                return client.LicenceRefusal(strEndpointConfigurationName);
            }
            finally
            {
                // Runs even when the constructor throws something other than LicenseException, so
                // the domain is unloaded and the temporary file deleted either way.
                AppDomain.Unload(domain);
                File.Delete(strConfig);
            }
        }

        public void Dispose()
        {
            Service.Dispose();
        }
    }

    /// <summary>
    /// A LicenseException holds the refused LineControl, which cannot cross an application domain,
    /// so only its message is handed back.
    /// </summary>
    public class ConfiguredClient : MarshalByRefObject
    {
        public string LicenceRefusal(string strEndpointConfigurationName)
        {
            // A null name selects the parameterless constructor, and any other name selects the
            // constructor that takes an endpoint configuration name.
            return LicenceRefusal(() => strEndpointConfigurationName == null
                                            ? new LineControlProxy()
                                            : new LineControlProxy(strEndpointConfigurationName));
        }

        public static string LicenceRefusal(Func<LineControlProxy> construct)
        {
            try
            {
                // A proxy that constructs is disposed at once and the sentinel text is returned,
                // which cannot equal the expected message. Exceptions other than LicenseException
                // propagate to the caller.
                construct().Dispose();
            }
            catch (LicenseException ex)
            {
                return ex.Message;
            }
            return "constructed without a licence";
        }
    }

    public class LineControlConnectionTests : IClassFixture<StandInFixture>
    {
        private readonly StandInFixture _fixture;

        public LineControlConnectionTests(StandInFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void EveryConstructorEndsInTheAdapterLicenceRefusal()
        {
            EndpointAddress address = new EndpointAddress(_fixture.Service.Address);

            // Covers four paths: the default configured endpoint, the endpoint named
            // "LineControl", an explicit address with a binding, and an explicit address with a
            // null binding.
            string[] refusals =
            {
                _fixture.LicenceRefusalFromConfiguration(null),
                _fixture.LicenceRefusalFromConfiguration("LineControl"),
                ConfiguredClient.LicenceRefusal(() => new LineControlProxy(address, new BasicHttpBinding())),
                ConfiguredClient.LicenceRefusal(() => new LineControlProxy(address, null))
            };

            Assert.All(refusals, refusal => Assert.Equal(LineControlService.AdapterLicenceMessage, refusal));
        }

        /// <summary>
        /// An unreachable service is no licence refusal: the constructor returns, its first check
        /// marks the service down and the calls fail with the communication error.
        /// </summary>
        [Fact]
        public void NothingListeningIsReportedByTheCheckNotThrownByTheConstructor()
        {
            using (LineControlProxy lineControl = new LineControlProxy(Unreachable(), new BasicHttpBinding()))
            {
                Assert.False(lineControl.ServiceAlive);
                Assert.Throws<EndpointNotFoundException>(() => lineControl.ProductVersion);
            }
        }

        public static EndpointAddress Unreachable()
        {
            // FreePort leaves nothing listening on the returned port, so calls to this address are
            // refused.
            return new EndpointAddress(string.Format("http://127.0.0.1:{0}/LineControl", StandInFixture.FreePort()));
        }
    }
}
