/*
 * Turns WS-Eventing push notifications about recipe and setup downloads into .NET events for
 * client code. StartListener hosts a DownloadNotify receiver on a callback endpoint and subscribes
 * that endpoint with the subscription manager for one or two topics. Each topic keeps its own
 * subscription response, callback host id and callback URI in a separate set of fields. Incoming
 * reports reach FireDownloadEvent or FireSetupDownloadEvent, which raise the events either
 * directly or through the synchronization context captured at construction. StopListener, Dispose
 * and the finalizer unsubscribe and tear down both hosts; no event can arrive before StartListener
 * has run.
 */
using System;
using System.ServiceModel;
using System.Threading;
using Cyretix.As.Oib.Common.Proxy.Logging;
using Cyretix.As.Oib.Common.Utilities;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Data;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Service;
using Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Interfaces;
using Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Services;
using Cyretix.As.Oib.WS.Eventing.Contracts.Data;
using Cyretix.As.Oib.WS.Eventing.Contracts.Messages;
using Cyretix.As.Oib.WS.Eventing.Contracts.Service;


namespace Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Objects
{
    /// <summary>
    /// Each instance belongs to one LineControl and holds at most two subscriptions: recipe
    /// downloads and, optionally, setup downloads.
    /// </summary>
    public class DownloadEventListener : IDownloadEventListener, IDisposable
    {
        #region Event Handling
        /// <summary>
        /// Raised once per download report with names only; when DownloadExtended also has
        /// handlers, both fire for the same report, this one first.
        /// </summary>
        public event DownloadEvent Download;
        /// <summary>
        /// Carries the same data as Download plus the five OID values from the report.
        /// </summary>
        public event DownloadExtendedEvent DownloadExtended;
        public event SetupDownloadEvent SetupDownloaded;

        /// <summary>
        /// Captured on the constructing thread; it is null when that thread has no context, and
        /// then handlers run directly on the callback thread.
        /// </summary>
        private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;
        /// <summary>
        /// -1 means no callback host is running for the recipe topic; any other value is the id
        /// from ThreadedCallbackHost, which is needed to stop that host.
        /// </summary>
        private int _callbackThreadId = -1;
        /// <summary>
        /// Same rule as _callbackThreadId, for the setup-download topic.
        /// </summary>
        private int _callbackThreadIdSetups = -1;

        private readonly LineControl _lineControl;
        /// <summary>
        /// Non-null while the recipe topic is subscribed; its SubscriptionManager identifier is
        /// what StopListener sends to unsubscribe, and a non-null value turns a repeated start into
        /// a no-op.
        /// </summary>
        private SubscribeResponse _recipeDownloadSubscription;
        private SubscribeResponse _setupDownloadSubscription;

        #endregion Event Handling

        /// <summary>
        /// The URI the recipe callback host listens on; it is empty before start and after stop.
        /// </summary>
        public string CallbackEndpoint
        {
            get { return _strUri; }
        }
        public string CallbackEndpointSetupDownload
        {
            get { return _strUriSetupEvents; }
        }

        private string _strUri = string.Empty;
        private string _strUriSetupEvents = string.Empty;
        /// <summary>
        /// When true (the default) and a context was captured, handlers run on the creator's
        /// thread; set it to false to run them on the callback thread instead.
        /// </summary>
        public bool MarshalEventsToSessionCreatorThread = true;

        /// <summary>
        /// Only stores the LineControl; nothing listens until StartListener is called.
        /// </summary>
        internal DownloadEventListener(LineControl lc)
        {
            this._lineControl = lc;
        }

        /// <summary>
        /// Called by DownloadNotify on the callback host's thread. Send blocks that thread until
        /// the handlers have returned on the creator's thread, so reports are handled one at a time
        /// and in arrival order.
        /// </summary>
        internal void FireDownloadEvent(string strServiceComputer,
                                        DateTime downloadTime,
                                        string lineName,
                                        string stationName,
                                        ConveyorLanes lanes,
                                        string jobName,
                                        string recipeName,
                                        string productionScheduleName,
                                        string productionScheduleElementId,
                                        int nLineOID,
                                        int nStationOID,
                                        int nJobOID,
                                        int nRecipeOID,
                                        int nProductionScheduleOID)
        {
            
            // One try covers both events: if a Download handler throws, the exception is logged as
            // a warning and DownloadExtended is not raised for that report.
            try
            {
                if (Download != null)
                {
                    if (_synchronizationContext != null && MarshalEventsToSessionCreatorThread)
                    {
                        // Marshal event to synchronization context which was active when DownloadEventListener was created.
                        // Use synchronized sender, to guarantee the order of client side processing (callback thread).
                        SendOrPostCallback cb = delegate
                                                    {
                                                        this.Download(strServiceComputer,
                                                                      downloadTime,
                                                                      lineName,
                                                                      stationName,
                                                                      lanes,
                                                                      jobName,
                                                                      recipeName,
                                                                      productionScheduleName,
                                                                      productionScheduleElementId);
                                                    };
                        _synchronizationContext.Send(cb, null);
                    }
                    else
                    {
                        this.Download(strServiceComputer, downloadTime, lineName, stationName, lanes, jobName, recipeName,
                                      productionScheduleName, productionScheduleElementId);
                    }
                }

                if (DownloadExtended != null)
                {
                    if (_synchronizationContext != null && MarshalEventsToSessionCreatorThread)
                    {
                        // Marshal event to synchronization context which was active when DownloadEventListener was created.
                        // Use synchronized sender, to guarantee the order of client side processing (callback thread).
                        SendOrPostCallback cb = delegate
                                                    {
                                                        this.DownloadExtended(strServiceComputer,
                                                                              downloadTime,
                                                                              lineName,
                                                                              stationName,
                                                                              lanes,
                                                                              jobName,
                                                                              recipeName,
                                                                              productionScheduleName,
                                                                              productionScheduleElementId,
                                                                              nLineOID,
                                                                              nStationOID,
                                                                              nJobOID,
                                                                              nRecipeOID,
                                                                              nProductionScheduleOID);
                                                    };
                        _synchronizationContext.Send(cb, null);
                    }
                    else
                    {
                        this.DownloadExtended(strServiceComputer, downloadTime, lineName, stationName, lanes, jobName,
                                              recipeName, productionScheduleName, productionScheduleElementId, nLineOID,
                                              nStationOID, nJobOID, nRecipeOID, nProductionScheduleOID);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DoLog("FireDownloadEvent callback got exception: " + ex, Logger.LogLevel.Warning);
            }
        }
        /// <summary>
        /// Unpacks the report into the eight SetupDownloaded arguments; delivery and exception
        /// handling follow the same rules as FireDownloadEvent.
        /// </summary>
        internal void FireSetupDownloadEvent(SetupDownloadReport report)
        {
            try
            {
                if (SetupDownloaded != null)
                {
                    if (_synchronizationContext != null && MarshalEventsToSessionCreatorThread)
                    {
                        // Marshal event to synchronization context which was active when DownloadEventListener was created.
                        // Use synchronized sender, to guarantee the order of client side processing (callback thread).
                        SendOrPostCallback cb = delegate
                                                    {
                                                        this.SetupDownloaded(report.ServiceComputer,
                                                                                report.DownloadTime,
                                                                                report.LinePath,
                                                                                report.LineOID,
                                                                                report.FullyTypedDevicePath,
                                                                                report.DeviceOID,
                                                                                report.FullyTypedDeviceSetupPath,
                                                                                report.DeviceSetupOID);
                                                    };
                        _synchronizationContext.Send(cb, null);
                    }
                    else
                    {
                        this.SetupDownloaded(report.ServiceComputer,
                                                report.DownloadTime,
                                                report.LinePath,
                                                report.LineOID,
                                                report.FullyTypedDevicePath,
                                                report.DeviceOID,
                                                report.FullyTypedDeviceSetupPath,
                                                report.DeviceSetupOID);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DoLog("FireSetupDownloadEvent callback got exception: " + ex, Logger.LogLevel.Warning);
            }
        }

        /// <summary>
        /// Runs only when Dispose was not called and stops both topics as a last resort; it logs
        /// rather than throws, because an exception escaping a finalizer ends the process.
        /// </summary>
        ~DownloadEventListener()
        {
            try
            {
                StopListener();
            }
            catch (Exception ex)
            {
                Logger.DoLog(Logger.LogLevel.Warning,
                    "DownloadEventListener.Finalizer --> StopListener() got exception: " + ex);
            }
        }

       /// <summary>
       /// Stops both topics and suppresses finalization; a failing StopListener is logged as a
       /// warning and not passed to the caller.
       /// </summary>
       public void Dispose()
        {
            try
            {
                StopListener();
            }
            catch (Exception ex)
            {
                Logger.DoLog(Logger.LogLevel.Warning,
                    "DownloadEventListener.Dispose --> StopListener() got exception: " + ex);
            }
            // Finalizer will not be called after this call
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Subscribes only the recipe topic, at the default callback address.
        /// </summary>
        public void StartListener()
        {
            StartListener(null);
        }

        public void StartListener(string strEndpoint)
        {
            StartListener(false, strEndpoint);
        }

        public void StartListener(bool subscribeToSetupDownloads)
        {
            StartListener(subscribeToSetupDownloads, null);
        }

        /// <summary>
        /// The recipe topic is started first; if the setup subscription then fails, its exception
        /// propagates while the recipe subscription stays active. If the recipe start fails, the
        /// setup topic is not tried.
        /// </summary>
        public void StartListener(bool subscribeToSetupDownloads, string strEndpoint)
        {
            StartListener(strEndpoint, ref _recipeDownloadSubscription, ref _callbackThreadId, ref _strUri,
                this, _lineControl, typeof(IDownload), "OIB:LineControl:Download");

            if (subscribeToSetupDownloads)
            {
                // Gets the same base endpoint, but its own GUID segment, receiver and callback
                // host.
                StartListener(strEndpoint, ref _setupDownloadSubscription, ref _callbackThreadIdSetups, ref _strUriSetupEvents,
    this, _lineControl, typeof(ISetupDownload), "OIB:LineControl:SetupDownload");
            }
        }

        public void StopListener()
        {
            // Both topics are stopped, the setup topic even when the recipe unsubscribe fails; an
            // inactive one is skipped because its subscription is null.
            try
            {
                StopListener(ref _recipeDownloadSubscription, ref _callbackThreadId, ref _strUri, _lineControl, "OIB:LineControl:Download");
            }
            finally
            {
                StopListener(ref _setupDownloadSubscription, ref _callbackThreadIdSetups, ref _strUriSetupEvents, _lineControl, "OIB:LineControl:SetupDownload");
            }
        }

        /// <summary>
        /// Does nothing when the topic is not subscribed. The subscription manager address is
        /// resolved in the same order as in the start method: LineControl's own setting, then the
        /// app setting, then a configured client endpoint.
        /// </summary>
        private static void StopListener(ref SubscribeResponse subscription, ref int callBackThreadId, ref string callbackUri, LineControl lineControl, string topic)
        {
            ISubscriptionManager channel = null;
            if (subscription != null)
            {
                try
                {
                    string strSubscriptionManagerEndpoint = !string.IsNullOrEmpty(lineControl.SubscriptionManagerEndpoint) ? lineControl.SubscriptionManagerEndpoint : EndpointHelper.GetAppSettingString("Cyretix.As.Oib.SiplacePro.Proxies.SubscriptionManagerEndpoint", "");
                    ChannelFactory<ISubscriptionManager> factory;
                    if (!string.IsNullOrEmpty(strSubscriptionManagerEndpoint))
                    {
                        var binding = EndpointHelper.CreateBindingFromEndpointString(strSubscriptionManagerEndpoint, "",
                                                                                     strSubscriptionManagerEndpoint.
                                                                                         Contains("Reliable"));
                        factory = new ChannelFactory<ISubscriptionManager>(binding, strSubscriptionManagerEndpoint);
                    }
                    else
                    {
                        // With "*" as the configuration name, WCF takes the client endpoint for
                        // ISubscriptionManager from the application configuration.
                        factory = new ChannelFactory<ISubscriptionManager>("*");
                    }
                    channel = factory.CreateChannel();

                    UnsubscribeRequest request = new UnsubscribeRequest()
                                                     {
                                                         Identifier =
                                                             subscription.Body.SubscriptionManager.
                                                             Identifier,
                                                         SubscriptionTopic = topic
                                                     };

                    // If this throws, the finally block still resets the local state before the
                    // exception reaches the caller, so the topic counts as stopped either way.
                    channel.Unsubscribe(request);
                }
                finally
                {
                    // Stopping the host here ends delivery for this topic even when the server
                    // never received the unsubscribe.
                    if (callBackThreadId != -1)
                    {
                        ThreadedCallbackHost.StopCallback(callBackThreadId);
                        callBackThreadId = -1;
                    }
                    subscription = null;
                    EndpointHelper.CloseChannel(channel);
                    callbackUri = string.Empty;
                }
            }
        }

        /// <summary>
        /// Idempotent per topic: with an existing subscription it does nothing beyond the finally
        /// block. The ref parameters let one static routine fill whichever set of fields belongs to
        /// the topic.
        /// </summary>
        private static void StartListener(string strEndpoint,
            ref SubscribeResponse subscription, 
            ref int callBackThreadId, 
            ref string callbackUri, 
            DownloadEventListener eventListener, 
            LineControl lineControl,
            Type interfaceType,
            string topic)
        {
            ISubscriptionManager channel = null;
            try
            {
                if (subscription == null)
                {
                    // A host already registered for this topic is reused, and only a new
                    // subscription is made.
                    if (callBackThreadId == -1)
                    {
                        // Without an explicit endpoint the address becomes CallbackEndpointBase
                        // plus "/DownloadReceiver"; when the base is empty too, strEndpoint stays
                        // null and is passed on to ThreadedCallbackHost as null.
                        if (strEndpoint == null)
                        {
                            if (!string.IsNullOrEmpty(ProxyEndpointHelper.CallbackEndpointBase))
                            {
                                strEndpoint = ProxyEndpointHelper.CallbackEndpointBase + "/DownloadReceiver";
                            }
                        }
                        if (strEndpoint != null ||
                            !string.IsNullOrEmpty(ProxyEndpointHelper.CallbackEndpointBase))
                        {
                            // A fresh GUID segment gives every host its own path, e.g. a base
                            // <base> gives <base>/DownloadReceiver/<guid>, and a second topic or
                            // listener gets a different guid.
                            strEndpoint = strEndpoint + "/" + Guid.NewGuid();
                        }

                        // Each topic gets its own receiver, which holds the listener only weakly.
                        DownloadNotify receiver = new DownloadNotify(eventListener);

                        // callbackUri receives the address actually hosted, and it becomes the
                        // NotifyTo address below.
                        callBackThreadId = ThreadedCallbackHost.StartCallback(strEndpoint, receiver, interfaceType, false, out callbackUri);
                    }


                    SubscribeRequest request = new SubscribeRequest { SubscriptionTopic = topic };
                    // In push mode the event source itself calls the NotifyTo address for each
                    // event.
                    request.Subscribe.Delivery.DeliveryMode = "http://schemas.xmlsoap.org/ws/2004/08/eventing/DeliveryModes/Push";
                    request.Subscribe.Delivery.NotifyTo = new EndpointAddress(callbackUri);

                    // Subscribe forever
                    request.Subscribe.Expires = new Expires(DateTime.MaxValue);

                    string strSubscriptionManagerEndpoint = !string.IsNullOrEmpty(lineControl.SubscriptionManagerEndpoint) ? lineControl.SubscriptionManagerEndpoint : EndpointHelper.GetAppSettingString("Cyretix.As.Oib.SiplacePro.Proxies.SubscriptionManagerEndpoint", "");
                    ChannelFactory<ISubscriptionManager> factory;
                    if (!string.IsNullOrEmpty(strSubscriptionManagerEndpoint))
                    {
                        var binding = EndpointHelper.CreateBindingFromEndpointString(strSubscriptionManagerEndpoint, "",
                                                                                     strSubscriptionManagerEndpoint.
                                                                                         Contains("Reliable"));
                        factory = new ChannelFactory<ISubscriptionManager>(binding, strSubscriptionManagerEndpoint);
                    }
                    else
                    {
                        factory = new ChannelFactory<ISubscriptionManager>("*");
                    }
                    channel = factory.CreateChannel();

                    // Performs soap based subscription and remembers the subscriptions
                    // subscription identifier
                    subscription = channel.Subscribe(request);
                    // Runs only after Subscribe has returned, so it is skipped when subscribing
                    // fails.
                    lineControl.InitializeDownloadEventSender();
                }
            }
            catch
            {
                // A failed start stops the host for this topic and resets its id, so a retry
                // begins with a fresh host; the exception is then rethrown.
                if (callBackThreadId != -1)
                {
                    ThreadedCallbackHost.StopCallback(callBackThreadId);
                    callBackThreadId = -1;
                }

                throw;
            }

            finally
            {
                // Runs on success and on failure; the subscription outlives this channel because
                // unsubscribing opens a new one.
                EndpointHelper.CloseChannel(channel);
            }
        }
    }
}
