/*
 * Reads the proxy's endpoint and timeout settings from application settings and builds WCF channel
 * factories and bindings from them. Each setting is looked up on first access and cached in a
 * static field. The timeouts feed every binding this class creates, and CallbackEndpointBase also
 * decides the default callback address used by DownloadEventListener.
 */
using System;
using System.ServiceModel;
using Cyretix.As.Oib.Common.Utilities;


namespace Cyretix.As.Oib.SiplacePro.LineControl.Proxy
{
    #region ProxyEndpointHelper
    internal class ProxyEndpointHelper : EndpointHelper
    {
        /// <summary>
        /// null means not read yet; after the first read the field holds the setting, with an empty
        /// string as the lookup default.
        /// </summary>
        private static string strGlobalServiceEndpoint;
        private static string strCallbackEndpointBase;
        internal static ChannelFactory<T> GetChannelFactoryForCallback<T>(string strName, string strAppender)
        {
            return GetChannelFactoryInternal<T>(strName, CallbackEndpointBase, true);
        }
        /// <summary>
        /// With a callback base configured the result is base + "/" + appender. Without one, only
        /// "DownloadReceiver" maps to a service endpoint setting, and any other appender yields
        /// null.
        /// </summary>
        internal static string GetCallbackAddress(string strAppender)
        {
            string strAddress = null;
            if (string.IsNullOrEmpty(CallbackEndpointBase))
            {

                switch (strAppender)
                {
                    case "DownloadReceiver":
                        strAddress = GetServiceEndpoint("Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Services.DownloadReceiver");
                        break;
                }
            }
            else
            {
                strAddress = CallbackEndpointBase + "/" + strAppender;
            }

            return strAddress;
        }
        /// <summary>
        /// An explicit endpoint builds its own binding, reliable when the address ends in
        /// "Reliable". Otherwise the global endpoint is used with "/appender" added, e.g. global
        /// &lt;g&gt; and appender X give &lt;g&gt;/X.
        /// </summary>
        internal static ChannelFactory<T> GetChannelFactory<T>(string strName, string strEndpoint = null, string appender = null)
        {
            ChannelFactory<T> factory = null;

            if (strEndpoint != null)
            {
                bool bReliable = strEndpoint.EndsWith("Reliable");
                var binding = CreateBindingFromEndpointString(strEndpoint, "", CloseTimeout, OpenTimeout, ReceiveTimeout, SendTimeout, bReliable);

                factory = new ChannelFactory<T>(binding, strEndpoint);
            }
            else
            {
                string strAppSetting;
                bool bReliable = !string.IsNullOrEmpty(GlobalServiceEndpoint) && GlobalServiceEndpoint.EndsWith("Reliable");
                strAppSetting = GlobalServiceEndpoint;
                if (!string.IsNullOrEmpty(appender))
                {
                    strAppSetting = strAppSetting + "/" + appender;
                }
                factory = GetChannelFactoryInternal<T>(strName, strAppSetting, bReliable, CloseTimeout, OpenTimeout,
                    ReceiveTimeout, SendTimeout);
            }

            // Applied to factories from both branches.
            AddWellKnownApplicationBehavior(factory.Endpoint);

            return factory;
        }
        internal static string CallbackEndpointBase
        {
            get
            {
                if (strCallbackEndpointBase == null)
                {
                    strCallbackEndpointBase = GetAppSettingString("Cyretix.As.Oib.SiplacePro.LineControl.Proxy.CallbackEndpointBase", "");
                }
                return strCallbackEndpointBase;
            }
        }

        internal static string GlobalServiceEndpoint
        {
            get
            {
                if (strGlobalServiceEndpoint == null)
                {
                    strGlobalServiceEndpoint = GetAppSettingString("Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Endpoint", "");
                }
                return strGlobalServiceEndpoint;
            }
        }
        /// <summary>
        /// TimeSpan.Zero marks an unread value, so a setting that itself yields zero is read again
        /// on every access.
        /// </summary>
        private static TimeSpan tsReceiveTimeout = TimeSpan.Zero;
        private static TimeSpan tsOpenTimeout = TimeSpan.Zero;
        private static TimeSpan tsCloseTimeout = TimeSpan.Zero;
        private static TimeSpan tsSendTimeout = TimeSpan.Zero;

        internal static TimeSpan ReceiveTimeout
        {
            get
            {
                if (tsReceiveTimeout == TimeSpan.Zero)
                {
                    // Defaults: receive is unlimited, open and close are one minute each, and send
                    // is one hour.
                    tsReceiveTimeout = GetTS("Cyretix.As.Oib.SiplacePro.LineControl.Proxy.ReceiveTimeout", TimeSpan.MaxValue);
                }
                return tsReceiveTimeout;
            }
        }

        internal static TimeSpan OpenTimeout
        {
            get
            {
                if (tsOpenTimeout == TimeSpan.Zero)
                {
                    tsOpenTimeout = GetTS("Cyretix.As.Oib.SiplacePro.LineControl.Proxy.OpenTimeout", TimeSpan.FromMinutes(1));
                }
                return tsOpenTimeout;
            }
        }

        internal static TimeSpan CloseTimeout
        {
            get
            {
                if (tsCloseTimeout == TimeSpan.Zero)
                {
                    tsCloseTimeout = GetTS("Cyretix.As.Oib.SiplacePro.LineControl.Proxy.CloseTimeout", TimeSpan.FromMinutes(1));
                }
                return tsCloseTimeout;
            }
        }

        internal static TimeSpan SendTimeout
        {
            get
            {
                if (tsSendTimeout == TimeSpan.Zero)
                {
                    tsSendTimeout = GetTS("Cyretix.As.Oib.SiplacePro.LineControl.Proxy.SendTimeout", TimeSpan.FromHours(1));
                }
                return tsSendTimeout;
            }
        }

        /// <summary>
        /// Shortcut that passes the four cached timeouts to the base overload.
        /// </summary>
        internal static System.ServiceModel.Channels.Binding CreateBindingFromEndpointString(string strEndpoint, string strBinding, bool bReliable)
        {
            return CreateBindingFromEndpointString(strEndpoint, strBinding, CloseTimeout, OpenTimeout, ReceiveTimeout, SendTimeout, bReliable);
        }
    }
    #endregion ProxyEndpointHelper
}
