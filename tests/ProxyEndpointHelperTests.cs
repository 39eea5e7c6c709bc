/*
 * Checks how ProxyEndpointHelper builds channel factories and callback addresses from its
 * arguments and the test project's App.config. An explicit address overrides the configured one.
 * An address ending in "Reliable" gets a WSHttpBinding with reliable session, while other
 * addresses get a BasicHttpBinding. An appender is added as a path segment to the configured
 * address. The expected ports and timeouts depend on what that App.config holds.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Service;
using Xunit;

namespace Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Tests
{
    /// <summary>
    /// The endpoint rules the LineControl constructors rest on, with the test project's App.config.
    /// </summary>
    public class ProxyEndpointHelperTests
    {
        private const string ExplicitEndpoint = "http://127.0.0.1:8740/Elsewhere";

        [Fact]
        public void ExplicitEndpointWinsOverConfiguration()
        {
            ChannelFactory<ILineControl> factory = ProxyEndpointHelper.GetChannelFactory<ILineControl>("LineControl", ExplicitEndpoint);

            Assert.Equal(new Uri(ExplicitEndpoint), factory.Endpoint.Address.Uri);
        }

        [Fact]
        public void ReliableSessionOnlyForAnAddressEndingInReliable()
        {
            Binding reliable = ProxyEndpointHelper.GetChannelFactory<ILineControl>(null, ExplicitEndpoint + "Reliable").Endpoint.Binding;
            // The two addresses differ only in the "Reliable" suffix, so the binding type depends
            // on that suffix alone.
            Binding plain = ProxyEndpointHelper.GetChannelFactory<ILineControl>(null, ExplicitEndpoint).Endpoint.Binding;

            Assert.True(Assert.IsType<WSHttpBinding>(reliable).ReliableSession.Enabled);
            Assert.IsType<BasicHttpBinding>(plain);
        }

        [Fact]
        public void ConfiguredPathAppendsTheAppenderToTheConfiguredAddress()
        {
            // A plain ChannelFactory with "*" takes the first configured endpoint for the
            // contract. The expected address therefore follows the App.config instead of being
            // written into the test.
            Uri configured = new ChannelFactory<ILineControlInternal>("*").Endpoint.Address.Uri;

            ChannelFactory<ILineControlInternal> factory = ProxyEndpointHelper.GetChannelFactory<ILineControlInternal>("*", null, "Internal");

            Assert.Equal(new Uri(configured + "/Internal"), factory.Endpoint.Address.Uri);
        }

        [Fact]
        public void CallbackAddressIsTheReceiverNameUnderTheConfiguredBase()
        {
            // The base part of this expected address comes from the App.config, and the receiver
            // name is appended as the last path segment.
            Assert.Equal("http://127.0.0.1:8742/Callbacks/DownloadReceiver", ProxyEndpointHelper.GetCallbackAddress("DownloadReceiver"));
        }

        [Fact]
        public void TimeoutsComeFromAppSettingsElseFromTheDefaults()
        {
            Binding binding = ProxyEndpointHelper.GetChannelFactory<ILineControl>(null, ExplicitEndpoint).Endpoint.Binding;

            // These four values match the App.config settings combined with the helper's defaults,
            // so changing either one changes what is expected here.
            Assert.Equal(TimeSpan.FromSeconds(20), binding.OpenTimeout);
            Assert.Equal(TimeSpan.FromSeconds(15), binding.CloseTimeout);
            Assert.Equal(TimeSpan.MaxValue, binding.ReceiveTimeout);
            Assert.Equal(TimeSpan.FromHours(1), binding.SendTimeout);
        }
    }
}
