// Stand-in for the maker's utilities library (Cyretix.As.Oib.Common.Utilities), which cannot be had:
// settings, bindings, channel factories and channels for the proxies.
using System;
using System.Configuration;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.Xml;

namespace Cyretix.As.Oib.Common.Utilities
{
    /// <summary>
    /// Static helpers that proxies derive their own endpoint helpers from.
    /// </summary>
    public class EndpointHelper
    {
        private static readonly TimeSpan DefaultOpenCloseTimeout = TimeSpan.FromMinutes(1);
        private static readonly TimeSpan DefaultReceiveTimeout = TimeSpan.MaxValue;
        private static readonly TimeSpan DefaultSendTimeout = TimeSpan.FromHours(1);

        /// <summary>
        /// Milliseconds between two liveness checks (app setting, default 10000).
        /// </summary>
        public static int CheckAliveFrequency
        {
            get
            {
                int nFrequency;
                return int.TryParse(ConfigurationManager.AppSettings["Cyretix.As.Oib.Common.Utilities.CheckAliveFrequency"],
                                    out nFrequency) ? nFrequency : 10000;
            }
        }

        public static string GetAppSettingString(string strKey, string strDefault)
        {
            return ConfigurationManager.AppSettings[strKey] ?? strDefault;
        }

        public static TimeSpan GetTS(string strKey, TimeSpan tsDefault)
        {
            TimeSpan ts;
            return TimeSpan.TryParse(ConfigurationManager.AppSettings[strKey], CultureInfo.InvariantCulture, out ts) ? ts : tsDefault;
        }

        public static Binding CreateBindingFromEndpointString(string strEndpoint, string strBinding, bool bReliable)
        {
            return CreateBindingFromEndpointString(strEndpoint, strBinding, DefaultOpenCloseTimeout, DefaultOpenCloseTimeout,
                                                   DefaultReceiveTimeout, DefaultSendTimeout, bReliable);
        }

        /// <summary>
        /// strBinding names the binding kind; when it is empty the address's scheme chooses it.
        /// </summary>
        public static Binding CreateBindingFromEndpointString(string strEndpoint, string strBinding, TimeSpan tsClose,
                                                              TimeSpan tsOpen, TimeSpan tsReceive, TimeSpan tsSend, bool bReliable)
        {
            Uri uri;
            string strKind = !string.IsNullOrEmpty(strBinding)
                                 ? strBinding.ToLowerInvariant()
                                 : Uri.TryCreate(strEndpoint, UriKind.Absolute, out uri) ? uri.Scheme : string.Empty;
            Binding binding;
            switch (strKind)
            {
                case "net.tcp":
                case "nettcpbinding":
                    binding = new NetTcpBinding(SecurityMode.None, bReliable);
                    break;
                case "http":
                    binding = bReliable ? (Binding)new WSHttpBinding(SecurityMode.None, true) : new BasicHttpBinding();
                    break;
                case "basichttpbinding":
                    binding = new BasicHttpBinding();
                    break;
                case "wshttpbinding":
                    binding = new WSHttpBinding(SecurityMode.None, bReliable);
                    break;
                default:
                    throw new ArgumentException(string.Format("No binding for endpoint '{0}' and binding '{1}'.", strEndpoint, strBinding));
            }

            SetDefaultBindingParameters(binding);
            binding.CloseTimeout = tsClose;
            binding.OpenTimeout = tsOpen;
            binding.ReceiveTimeout = tsReceive;
            binding.SendTimeout = tsSend;
            return binding;
        }

        public static ChannelFactory<T> GetChannelFactoryInternal<T>(string strName, string strEndpoint, bool bReliable)
        {
            return GetChannelFactoryInternal<T>(strName, strEndpoint, bReliable, DefaultOpenCloseTimeout, DefaultOpenCloseTimeout,
                                                DefaultReceiveTimeout, DefaultSendTimeout);
        }

        /// <summary>
        /// An absolute strEndpoint gives a factory on that address; otherwise the client endpoint
        /// configured as strName ("*": the one for T), with a relative strEndpoint appended to its address.
        /// </summary>
        public static ChannelFactory<T> GetChannelFactoryInternal<T>(string strName, string strEndpoint, bool bReliable,
                                                                     TimeSpan tsClose, TimeSpan tsOpen, TimeSpan tsReceive, TimeSpan tsSend)
        {
            if (!string.IsNullOrEmpty(strEndpoint) && strEndpoint.Contains("://"))
            {
                Binding binding = CreateBindingFromEndpointString(strEndpoint, string.Empty, tsClose, tsOpen, tsReceive, tsSend, bReliable);
                return new ChannelFactory<T>(binding, strEndpoint);
            }

            ChannelFactory<T> factory = new ChannelFactory<T>(strName);
            if (!string.IsNullOrEmpty(strEndpoint))
            {
                factory.Endpoint.Address = new EndpointAddress(factory.Endpoint.Address.Uri.ToString().TrimEnd('/') + strEndpoint);
            }
            return factory;
        }

        /// <summary>
        /// The address of the first endpoint of the configured service, joined to its base address when
        /// relative; null when there is none.
        /// </summary>
        public static string GetServiceEndpoint(string strServiceName)
        {
            ServicesSection services = ConfigurationManager.GetSection("system.serviceModel/services") as ServicesSection;
            if (services == null)
                return null;

            foreach (ServiceElement service in services.Services)
            {
                if (service.Name != strServiceName || service.Endpoints.Count == 0)
                    continue;

                string strAddress = service.Endpoints[0].Address == null ? string.Empty : service.Endpoints[0].Address.OriginalString;
                if (strAddress.Contains("://") || service.Host.BaseAddresses.Count == 0)
                    return strAddress;

                string strBase = service.Host.BaseAddresses[0].BaseAddress;
                return strAddress.Length == 0 ? strBase : strBase.TrimEnd('/') + "/" + strAddress.TrimStart('/');
            }
            return null;
        }

        /// <summary>
        /// Lets every operation of the endpoint serialize object graphs of any size.
        /// </summary>
        public static void AddWellKnownApplicationBehavior(ServiceEndpoint endpoint)
        {
            foreach (OperationDescription operation in endpoint.Contract.Operations)
            {
                DataContractSerializerOperationBehavior behavior = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (behavior != null)
                {
                    behavior.MaxItemsInObjectGraph = int.MaxValue;
                }
            }
        }

        /// <summary>
        /// Raises message sizes and reader quotas to their maximum.
        /// </summary>
        public static void SetDefaultBindingParameters(Binding binding)
        {
            XmlDictionaryReaderQuotas quotas = null;
            if (binding is BasicHttpBinding basic)
            {
                basic.MaxReceivedMessageSize = int.MaxValue;
                basic.MaxBufferSize = int.MaxValue;
                quotas = basic.ReaderQuotas;
            }
            else if (binding is WSHttpBinding wsHttp)
            {
                wsHttp.MaxReceivedMessageSize = int.MaxValue;
                quotas = wsHttp.ReaderQuotas;
            }
            else if (binding is NetTcpBinding netTcp)
            {
                netTcp.MaxReceivedMessageSize = int.MaxValue;
                netTcp.MaxBufferSize = int.MaxValue;
                quotas = netTcp.ReaderQuotas;
            }

            if (quotas != null)
            {
                XmlDictionaryReaderQuotas.Max.CopyTo(quotas);
            }
        }

        /// <summary>
        /// Returns the cached channel, or a new one from the factory when the cached one is missing,
        /// faulted or closed; null when there is no factory.
        /// </summary>
        public static T GetProxyToService<T>(bool bReliable, ChannelFactory<T> factory, ref T proxy)
        {
            if (factory == null)
                return default(T);

            ICommunicationObject channel = proxy as ICommunicationObject;
            if (channel == null || channel.State == CommunicationState.Faulted || channel.State == CommunicationState.Closed)
            {
                if (channel != null && channel.State == CommunicationState.Faulted)
                {
                    channel.Abort();
                }
                proxy = factory.CreateChannel();
            }
            return proxy;
        }

        /// <summary>
        /// Closes an open channel and aborts a faulted one, or one whose Close fails; never throws.
        /// </summary>
        public static void CloseChannel(object oChannel)
        {
            ICommunicationObject channel = oChannel as ICommunicationObject;
            if (channel == null)
                return;

            try
            {
                if (channel.State == CommunicationState.Faulted)
                    channel.Abort();
                else if (channel.State == CommunicationState.Opened)
                    channel.Close();
            }
            catch
            {
                try
                {
                    channel.Abort();
                }
                catch
                {
                    // Nothing more can be done for this channel.
                }
            }
        }
    }
}
