using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Timers;
using Cyretix.As.Oib.Common.Utilities;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Data;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Faults;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Service;
using Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Interfaces;
using Cyretix.As.Oib.Common.Proxy.Logging;

namespace Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Objects
{
    /// <summary>
    /// Summary description for LineControl.
    /// </summary>
    public class LineControl : ILineControl, IConfigure, IDisposable
    {
        #region Fields

        /// <summary>
        /// Captured on the constructing thread. It is null on thread-pool and console threads, and
        /// then both service events are raised on the timer thread instead.
        /// </summary>
        private readonly SynchronizationContext _sync = SynchronizationContext.Current;

        /// <summary>
        /// Filled on first use by ToLocalProxyTime or ToUtcTime and then kept for the lifetime of
        /// the instance. A later change of the adapter's time zone is not picked up.
        /// </summary>
        private TimeZoneInfo _adapterTimeZone;
        /// <summary>
        /// Cache for DatabaseId. A null or empty value means "not yet fetched", so an empty answer
        /// from the service is fetched again on every read.
        /// </summary>
        private string _dataBaseId;
        private bool _disposed;
        private DownloadEventListener _downloadEventListener;
        private ChannelFactory<ILineControl> _factory;
        private ChannelFactory<ILineControlInternal> _factoryInternal;
        private ILineControl _proxy;
        private ILineControlInternal _proxyInternal;
        private string _productVersion;

        /// <summary>
        /// A System.Timers.Timer starts disabled. It is only switched on in the finally block of
        /// timerCheckAlive_OnElapsed, after the first check has run synchronously.
        /// </summary>
        private readonly System.Timers.Timer _timerCheckAlive = new System.Timers.Timer();
        /// <summary>
        /// Cleared for good when the service answers CheckAlive with ActionNotSupportedException.
        /// After that the timer stays off and CheckAlive() returns -1 without calling the service.
        /// </summary>
        private bool _checkAliveImplemented = true;

        /// <summary>
        /// Serialises the timer's check with CheckAlive() and IsServiceAlive(), so ServiceAlive,
        /// _workerProcessId and the reconnect decision change as one step.
        /// </summary>
        private readonly object _connectionCheckLock = new object();
        /// <summary>
        /// -1 means no worker process id has been seen yet. It is also the value stored when the
        /// service does not implement CheckAlive.
        /// </summary>
        private int _workerProcessId = -1;

        /// <summary>
        /// Gets a bool indicating if the service is alive.
        /// </summary>
        public bool ServiceAlive { get; private set; }

        /// <summary>
        /// <para>
        /// Controls how events are marshaled to the session creator thread. By default,
        /// only the ServiceUnreachableEvent and the ServiceReconnectEvent are marshaled to
        /// the session creator thread where the instance of this type was created. Other events
        /// are allways marshaled to background threads.
        /// </para>
        /// <para>
        /// Setting the MarshalEventsToSessionCreatorThread property to false, results in
        /// all events being allways fired on background thread.
        /// </para>
        /// <para>
        /// As using session creator thread for events fires the risk of deadlock with GUI
        /// applications since GUI events usually leave the session creator thread in a blocking
        /// operation while calling methods on this type would effectively wait for the blocking
        /// operation to complete. Such deadlock could only be solved by disabling this behavior.
        /// </para>
        /// </summary>
        public bool MarshalEventsToSessionCreatorThread = true;

        /// <summary>
        /// Gets the download event listener.
        /// </summary>
        /// <value>The download event listener.</value>
        public DownloadEventListener DownloadEventListener
        {
            // Created lazily on first access. Dispose releases it, and a later access after
            // Dispose creates a new one.
            get { return _downloadEventListener ?? (_downloadEventListener = new DownloadEventListener(this)); }
        }

        /// <summary>
        /// Calls CheckAlive() by using the internal remotable method which is resilient against the service being
        /// temporarily (less than 30 seconds) unreachable.
        /// </summary>
        /// <returns></returns>
        public bool IsServiceAlive()
        {
            // Don't use the ServiceAlive bool but perform a proper call to the service.
            try
            {
                // Unlike the timer path, a failure here is only logged. ServiceAlive is not set to
                // false and no unreachable event is raised.
                InternalCallCheckAlive();
            }
            catch (Exception ex)
            {
                Logger.DoLog(Logger.LogLevel.Normal, "InternalCallCheckAlive got exception: " + ex);
            }

            // After a failed call this is the last state set by the timer, not the result of this
            // call.
            return ServiceAlive;
        }

        /// <summary>
        /// Converts the given serverTime (which is a DateTime value within the LineControl service)
        /// to the local proxy time.
        /// </summary>
        /// <param name="serverTime">The server time.</param>
        /// <returns></returns>
        public DateTime ToLocalProxyTime(DateTime serverTime)
        {
            DateTime localTime;

            try
            {
                CheckDisposed();

                if (_adapterTimeZone == null)
                {
                    // Fetched on first use only. Two threads arriving together may both fetch it;
                    // the last assignment wins and both values describe the same zone.
                    _adapterTimeZone = TimeZoneInfo.FromSerializedString(GetProxy().GetAdapterTimeZone());
                }

                // The incoming Kind is dropped, so even a Utc or Local value is read as wall-clock
                // time in the adapter's zone. ConvertTime would otherwise reject a Kind that does
                // not match the source zone.
                DateTime unspecifiedAdapterTime = new DateTime(serverTime.Ticks, DateTimeKind.Unspecified);
                // Example: adapter zone UTC+1 and proxy zone UTC+0, with no daylight saving in
                // effect. Server 10:00 becomes local 09:00. A time that does not exist in the
                // adapter zone, such as one inside a spring-forward gap, makes ConvertTime throw
                // ArgumentException, which is logged and rethrown.
                localTime = TimeZoneInfo.ConvertTime(unspecifiedAdapterTime, _adapterTimeZone, TimeZoneInfo.Local);

                Logger.DoLog("LineControl:ToLocalProxyTime() returning " + localTime);
            }
            catch (Exception ex)
            {
                Logger.DoLog("LineControl:ToLocalProxyTime(): Got exception!", Logger.LogLevel.Error, ex);
                // Rethrown unchanged after logging, so callers see the original exception type.
                throw;
            }

            return localTime;
        }

        /// <summary>
        /// Converts the given serverTime (which is a DateTime value within the LineControl service)
        /// and returns the corresponding UTC time.
        /// </summary>
        /// <param name="serverTime">The server time.</param>
        /// <returns></returns>
        public DateTime ToUtcTime(DateTime serverTime)
        {
            DateTime utcTime;

            try
            {
                CheckDisposed();

                if (_adapterTimeZone == null)
                {
                    _adapterTimeZone = TimeZoneInfo.FromSerializedString(GetProxy().GetAdapterTimeZone());
                }

                // Same reinterpretation as in ToLocalProxyTime. The ticks are taken as adapter
                // wall-clock time whatever their Kind.
                DateTime unspecifiedAdapterTime = new DateTime(serverTime.Ticks, DateTimeKind.Unspecified);
                // Example: adapter zone UTC+1 with server 10:00 gives 09:00 UTC, whatever the
                // proxy's own zone.
                utcTime = TimeZoneInfo.ConvertTimeToUtc(unspecifiedAdapterTime, _adapterTimeZone);

                Logger.DoLog("LineControl:ToUtcTime() returning " + utcTime);
            }
            catch (Exception ex)
            {
                Logger.DoLog("LineControl:ToUtcTime(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }

            return utcTime;
        }

        /// <summary>
        /// Returns the String that represents this Instance.
        /// </summary>
        /// <returns>Returns a String that represents the object.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Any exception while formatting is swallowed, because this text is embedded in log
            // messages such as the one in timerCheckAlive_OnElapsed. A partial string is returned
            // in that case.
            try
            {
                // Null-conditional access keeps this usable before a factory exists.
                sb.AppendFormatSafe("AdapterEndpoint: {0}, ", _factory?.Endpoint?.Address);
                sb.AppendFormatSafe("AdapterTimeZone: {0}, ", _adapterTimeZone); 
                sb.AppendFormatSafe("DatabaseId: {0}, ", _dataBaseId);
                sb.AppendFormatSafe("IsServiceAlive: {0}, ", ServiceAlive);
                sb.AppendFormatSafe("ProductVersion: {0}, ", _productVersion);
                // True only when events really are marshalled: a context was captured and
                // marshalling was not switched off.
                sb.AppendFormatSafe("IsSynchronizationContextSetAndUsed: {0}, ", _sync != null && MarshalEventsToSessionCreatorThread);
                sb.AppendFormatSafe("WorkerProcessId: {0}, ", _workerProcessId);
                sb.AppendFormatSafe("IsServiceAlive: {0}, ", ServiceAlive);                
                sb.AppendFormatSafe("IsDisposed: {0}, ", _disposed);

            }
            catch { }           

            return sb.ToString();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Called once at the end of every constructor. The first check runs synchronously on the
        /// constructing thread, so a reconnect or unreachable event can fire before the constructor
        /// returns.
        /// </summary>
        private void StartCheckAliveTimer()
        {
            // Starting as "alive" means an initial success raises no reconnect event, while an
            // initial failure raises exactly one unreachable event.
            ServiceAlive = true;

            try
            {
                string dummy = DatabaseId; // To force the service to start if it's managed by VS
            }
            catch (Exception)
            {
                // Logged by the getter. The first check below reports the failure, so the
                // constructor still returns and the timer starts.
            }

            // The value comes from EndpointHelper.CheckAliveFrequency. It is the pause between the
            // end of one check and the start of the next, because the timer is stopped while a
            // check runs.
            _timerCheckAlive.Interval = EndpointHelper.CheckAliveFrequency;

            // Subscribed exactly once per instance. Dispose removes the handler.
            _timerCheckAlive.Elapsed += timerCheckAlive_OnElapsed;
            // Called directly with null arguments. The handler must not use sender or e.
            timerCheckAlive_OnElapsed(null, null);
        }

        /// <summary>
        /// Is called when the timer elapses: Calls CheckAlive() and evaluates the return value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerCheckAlive_OnElapsed(object sender, ElapsedEventArgs e)
        {
            // Should not happen as Dispose explicitly stops the timer, but just to be safe:
            if (_disposed) return;

            // Avoid re-entrance to CheckAlive()
            _timerCheckAlive.Enabled = false;

            // The inner try turns a failed check into a state change. The outer finally re-arms
            // the timer even when an event handler or logging throws.
            try
            {
                try
                {
                    InternalCallCheckAlive();
                }
                catch (Exception ex)
                {
                    // Passing this formats the instance through ToString(), so the endpoint,
                    // worker process id and alive state appear in the log.
                    Logger.DoLog(Logger.LogLevel.High, "LineControl {0} CheckAlive() got exception: {1}", this, ex);

                    // Fires only on the transition from alive to not alive. Repeated failures
                    // while already down stay silent.
                    if (ServiceAlive)
                    {
                        FireServiceUnreachableEvent(ex.ToString());
                    }

                    // Cleared after the event is raised, so a handler that reads ServiceAlive
                    // still sees the previous true value.
                    ServiceAlive = false;
                }
            }
            finally
            {
                // Only reenable the CheckAlive timer if an exception other than ActionNotSupportedException
                // was thrown.
                _timerCheckAlive.Enabled = _checkAliveImplemented;

                // Runs after every check, including the first synchronous one and those after a
                // failure.
                Logger.DoLog("Leaving LineControl CheckAlive(), _workerProcessId is now: " + _workerProcessId);
            }
        }

        /// <summary>
        /// Calls CheckAlive() on the service while holding the connection check lock and fires the
        /// reconnect event if the service was not alive before.
        /// </summary>
        private int InternalCallCheckAlive()
        {
            // Stays -1 if the service answers with ActionNotSupportedException. That -1 is then
            // stored and returned as the worker process id.
            int currentWorkerProcessId = -1;

            // The reconnect event is raised after this lock is released. With a captured context,
            // Send blocks until the creator thread runs the handler, and that thread may itself be
            // waiting on this lock through CheckAlive() or IsServiceAlive().
            bool previousServiceAlive;
            lock (_connectionCheckLock)
            {
                // Read inside the lock, so a concurrent check cannot change it between this read
                // and the reconnect decision below.
                previousServiceAlive = ServiceAlive;

                Logger.DoLog("Starting LineControl CheckAlive()");

                try
                {
                    // The proxy is taken before the reliable call, and the delegate is bound to
                    // that instance.
                    ILineControl proxy = GetProxy();
                    currentWorkerProcessId = EndpointCache.DoReliableCall<int, ILineControl>(
                        "LineControlProxy",
                        EndpointAddress,
                        proxy.CheckAlive);
                }
                catch (ActionNotSupportedException)
                {
                    // Disable the CheckAlive timer as it was old service, not providing the CheckAlive function:
                    EndpointHelper.CloseChannel(_proxy);
                    // Nulled so that the next GetProxy() opens a fresh channel instead of reusing
                    // the closed one.
                    _proxy = null;
                    // Disables the timer and short-circuits CheckAlive(). Nothing in this class
                    // sets it back to true.
                    _checkAliveImplemented = false;

                    Logger.DoLog("LineControl.CheckAlive(), got ActionNotSupportedException, disabling CheckAlive calls now...");
                }

                // Only the ActionNotSupportedException case reaches this line after a failure. Any
                // other exception leaves the method before it.
                Logger.DoLog("CheckAlive() got WorkerProcessID: " + currentWorkerProcessId);

                // A -1 on either side is not treated as a restart. It means either no earlier id
                // or an old service that does not implement CheckAlive. A change in the id is only
                // logged; no event is raised for it.
                if (_workerProcessId != currentWorkerProcessId && _workerProcessId != -1)
                {
                    Logger.DoLog(Logger.LogLevel.Normal, "LineControl.CheckAlive() got new WorkerProcessId, service was restarted: {0}", this);

                }

                _workerProcessId = currentWorkerProcessId;
                // An old service that lacks CheckAlive still counts as alive, because it answered
                // the call.
                ServiceAlive = true;
            }

            // Fires only on the transition from not alive to alive. It does not fire for the
            // initial success after construction, because ServiceAlive starts as true.
            if (!previousServiceAlive)
            {
                FireServiceReconnectEvent("");
            }

            // Returns -1 when the service does not implement CheckAlive.
            return currentWorkerProcessId;
        }

        /// <summary>
        /// Bypasses the DatabaseId cache and CheckDisposed, so the constructors can call it before
        /// the timer exists.
        /// </summary>
        private string InternalGetDatabaseId()
        {
            ILineControl proxy = GetProxy();
            return EndpointCache.DoReliableCallGetter<string, ILineControl>(
                "LineControlProxy",
                EndpointAddress,
                () => proxy.DatabaseId);
        }

        private ILineControl GetProxy()
        {
            // Passes the field by ref. The helper may replace or create the cached channel, so
            // _proxy can change on every call.
            ILineControl proxy = EndpointHelper.GetProxyToService(true, _factory, ref _proxy);
            // A null proxy is reported as a configuration problem; connection failures surface
            // from the service call itself.
            if (proxy == null)
                throw new ConfigurationErrorsException("Cannot create Line Control proxy. Please configure the proxy either by editing the application configuration file or programmatically by calling the Configure() methods!");

            return proxy;
        }

        private ILineControlInternal GetProxyLCInternal()
        {
            // Uses its own factory and cached channel, separate from _factory and _proxy.
            ILineControlInternal proxy = EndpointHelper.GetProxyToService(true,
                _factoryInternal,
                ref _proxyInternal);
            if (proxy == null)
                throw new ConfigurationErrorsException("Cannot create Line Control proxy. Please configure the proxy either by editing the application configuration file or programmatically by calling the Configure() methods!");

            return proxy;
        }

        private void CheckDisposed()
        {
            // Every public service call starts with this check. Calls made after Dispose throw
            // before any channel is touched.
            if (_disposed)
                throw new ObjectDisposedException("LineControl");
        }

        #endregion

        #region Public Events And Internal Event Wrappers

        // Declare events.
        public event ServiceUnreachableEvent ServiceUnreachable;
        public event ServiceReconnectEvent ServiceReconnect;

        /// <summary>
        /// Exceptions thrown by subscribers are logged and swallowed. They never reach the timer
        /// loop or the caller of CheckAlive.
        /// </summary>
        internal void FireServiceUnreachableEvent(string strComment)
        {
            try
            {
                // Check if there are any Subscribers
                if (ServiceUnreachable != null)
                {
                    // Without a captured context, or with marshalling turned off, subscribers run
                    // on the current thread. That is a thread-pool thread for timer ticks, or the
                    // caller's thread for CheckAlive() and IsServiceAlive().
                    if (_sync != null && MarshalEventsToSessionCreatorThread)
                    {
                        // Call back to the _sync synchronization context which is usually a GUI thread.
                        SendOrPostCallback callBack = delegate { ServiceUnreachable(_factory.Endpoint.Address.ToString(), strComment); };
                        // Send is synchronous: the check waits until the creator thread has run
                        // the handlers.
                        _sync.Send(callBack, null);
                    }
                    else
                    {
                        ServiceUnreachable(_factory.Endpoint.Address.ToString(), strComment); // Invokes the delegates.
                    }
                }
            }
            catch (Exception e)
            {
                Logger.DoLog("FireServiceUnreachableEvent callback got exception: " + e, Logger.LogLevel.Error);
            }
        }

        /// <summary>
        /// Same rules as FireServiceUnreachableEvent. It is always called with an empty comment
        /// from InternalCallCheckAlive.
        /// </summary>
        internal void FireServiceReconnectEvent(string strComment)
        {
            try
            {
                // Check if there are any Subscribers
                if (ServiceReconnect != null)
                {
                    if (_sync != null && MarshalEventsToSessionCreatorThread)
                    {
                        // Call back to the _sync synchronization context which is usually a GUI thread.
                        SendOrPostCallback callBack = delegate { ServiceReconnect(_factory.Endpoint.Address.ToString(), strComment); };
                        // Synchronous, like the unreachable event. The caller waits for the
                        // creator thread to finish the handlers.
                        _sync.Send(callBack, null);
                    }
                    else
                    {
                        ServiceReconnect(_factory.Endpoint.Address.ToString(), strComment); // Invokes the delegates.
                    }
                }
            }
            catch (Exception e)
            {
                Logger.DoLog("FireServiceReconnectEvent callback got exception: " + e, Logger.LogLevel.Error);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor using the default endpoint configuration in the
        /// App.Config file.
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">If there is
        /// no default endpoint configured in the config file.</exception>
        public LineControl()
        {
            // The wildcard name selects the endpoint configured for ILineControl in the
            // application configuration. Both factories are built before any call, so a missing
            // configuration fails here.
            _factory = ProxyEndpointHelper.GetChannelFactory<ILineControl>("*");
            // The internal contract is looked up with the "Internal" address suffix, which matches
            // the suffix the address-based constructor appends.
            _factoryInternal = ProxyEndpointHelper.GetChannelFactory<ILineControlInternal>("*", null, "Internal");

            // The first service call is made eagerly so that a service started on demand is
            // running by the time the timer's first check runs.
            try
            {
                //To force the service to start if not already started.
                InternalGetDatabaseId();

            }
            catch (FaultException<SiplaceProLineControlFault> ex)
            {
                Logger.DoLog(Logger.LogLevel.High, "LineControl(): Got Exception: " + ex);

                // Only error code 100100 aborts construction, with a LicenseException. Faults with
                // any other code fall out of the switch and construction continues.
                switch (ex.Detail.ErrorCode)
                {
                    case 100100:
                        // Thrown before StartCheckAliveTimer, so an instance that failed the
                        // license check never starts its timer.
                        throw new LicenseException(GetType(), this, ex.Detail.ExtendedMessage);
                }
            }
            catch (Exception ex)
            {
                // Connection and configuration errors here are only logged. The instance is still
                // created and the first timer check reports the failure.
                Logger.DoLog(Logger.LogLevel.High, "LineControl(): Got Exception: " + ex);
            }

            // Runs whether or not the database id could be fetched.
            StartCheckAliveTimer();
        }

        /// <summary>
        /// Binds the endpoint ILineControlEndpointConfigurationBinding.
        /// </summary>
        /// <param name="endpointConfigurationName">Routes to ILineControlEndpointConfigurationBinding the binding is being used.</param>
        public LineControl(string endpointConfigurationName)
        {
            // Only the public contract's factory is created here. _factoryInternal stays null for
            // instances built this way.
            _factory = ProxyEndpointHelper.GetChannelFactory<ILineControl>(endpointConfigurationName);

            try
            {
                //To force the service to start if not already started.
                InternalGetDatabaseId();

            }
            catch (FaultException<SiplaceProLineControlFault> ex)
            {
                Logger.DoLog(Logger.LogLevel.High, "LineControl({0}): Got Exception: " + ex, endpointConfigurationName);

                // Same license handling as the parameterless constructor: only code 100100 aborts.
                switch (ex.Detail.ErrorCode)
                {
                    case 100100:
                        throw new LicenseException(GetType(), this, ex.Detail.ExtendedMessage);
                }
            }
            catch (Exception ex)
            {
                Logger.DoLog(Logger.LogLevel.High, "LineControl({0}): Got Exception: " + ex, endpointConfigurationName);
            }

            // Runs whether or not the database id could be fetched.
            StartCheckAliveTimer();
        }

        /// <summary>
        /// Constructor using separately provided endpoint and binding information. If
        /// the binding parameter is set to null, the binding information will be taken
        /// from the App.Config file if the specified endpoint has a configuration
        /// within the App.Config file. If there is no such configuration, a 
        /// ConfigurationErrorsException will be thrown.
        /// </summary>
        /// <param name="endpointAddress"></param>
        /// <param name="binding">If this parameter is set to null, the binding information
        ///  will be taken from the App.Config file if available.</param>
        /// <exception cref="ConfigurationErrorsException">If the binding parameter is
        /// set to null and there is no binding information within the App.Config file
        /// for the provided endpoint.</exception>
        public LineControl(EndpointAddress endpointAddress, Binding binding)
        {
            // With an explicit binding both factories are built in code. Otherwise the
            // configuration file must hold a matching endpoint, or ConfigurationErrorsException is
            // thrown.
            if (binding != null)
            {
                // Applied to the caller's Binding object itself before it is shared by both
                // factories, so the caller sees the changed values.
                EndpointHelper.SetDefaultBindingParameters(binding);
                _factory = new ChannelFactory<ILineControl>(binding, endpointAddress);
                EndpointHelper.AddWellKnownApplicationBehavior(_factory.Endpoint);

                EndpointAddress endpointAddressInternal = new EndpointAddress(endpointAddress.Uri + "/Internal");

                _factoryInternal = new ChannelFactory<ILineControlInternal>(binding, endpointAddressInternal);
                EndpointHelper.AddWellKnownApplicationBehavior(_factoryInternal.Endpoint);
            }
            else
            {
                //Use the app.config file to create the proxies.
                _factory = ProxyEndpointHelper.GetChannelFactory<ILineControl>(null, endpointAddress.ToString());
                // The same "/Internal" suffix is applied when looking the endpoint up in the
                // configuration.
                _factoryInternal = ProxyEndpointHelper.GetChannelFactory<ILineControlInternal>(null, endpointAddress + "/Internal");
            }

            // Same eager call and license handling as the other constructors.
            try
            {
                //To force the service to start if not already started.
                InternalGetDatabaseId();

            }
            catch (FaultException<SiplaceProLineControlFault> ex)
            {
                Logger.DoLog(Logger.LogLevel.High,
                    "LineControl({0}, {1}): Got Exception: " + ex, endpointAddress, binding);

                switch (ex.Detail.ErrorCode)
                {
                    case 100100:
                        throw new LicenseException(GetType(), this, ex.Detail.ExtendedMessage);
                }
            }
            catch (Exception ex)
            {
                Logger.DoLog(Logger.LogLevel.High,
                    "LineControl({0}, {1}): Got Exception: " + ex, endpointAddress, binding);
            }

            // Runs whether or not the database id could be fetched.
            StartCheckAliveTimer();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the worker process id of the service, or -1 if the service does not provide CheckAlive.
        /// </summary>
        /// <returns>The worker process id of the service.</returns>
        public int CheckAlive()
        {
            // Once the service has been found not to support CheckAlive, no call is made and -1 is
            // returned immediately.
            if (!_checkAliveImplemented)
                return -1;

            // Unlike IsServiceAlive(), exceptions from the service are passed to the caller and
            // ServiceAlive is left unchanged.
            return InternalCallCheckAlive();
        }

        /// <summary>
        /// Any failure, including ObjectDisposedException, a configuration error or an unreachable
        /// service, is reported as false rather than thrown.
        /// </summary>
        public bool HasAdapterLicense()
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl>(
                    "LineControlProxy",
                    EndpointAddress,
                    proxy.HasAdapterLicense);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Downloads a given element of a production schedule to SiplacePro machine(s).
        /// </summary>
        /// <param name="request">DownloadRequest object that contains the parameters for the download processing </param>
        /// <returns>Returns a DownloadResult object, including adapter specific messages. Please see the documentation of the respective
        /// adapter for details about the error code, warning and information messages that can be returned in the messages list of the result object.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception>
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>
        public DownloadResult Download(DownloadRequest request)
        {
            // Pattern shared by every service wrapper below. The disposed check comes first, then
            // the cached proxy is taken, then the call runs through EndpointCache keyed by
            // "LineControlProxy" and the current endpoint address. Any exception is logged and
            // rethrown unchanged.
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                // The address is read by the EndpointAddress property, which also throws
                // ObjectDisposedException after Dispose.
                return EndpointCache.DoReliableCall<DownloadResult, ILineControl, DownloadRequest>(
                    "LineControlProxy", EndpointAddress, proxy.Download, request);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:Download(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the recipe for an auto program download.
        /// </summary>
        /// <param name="request">Request object that contains the parameters for the query.</param>
        /// <returns>Returns a GetRecipeForAutoProgramDownloadResult object.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception>
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>
        public GetRecipeForAutoProgramDownloadResult GetRecipeForAutoProgramDownload(GetRecipeForAutoProgramDownloadRequest request)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<GetRecipeForAutoProgramDownloadResult, ILineControl, GetRecipeForAutoProgramDownloadRequest>(
                    "LineControlProxy", EndpointAddress, proxy.GetRecipeForAutoProgramDownload, request);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetRecipeForAutoProgramDownload(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Downloads a given element of a production schedule to SiplacePro machine(s).
        /// </summary>
        /// <param name="strProductionScheduleName">The production schedule name.</param>
        /// <param name="nProductionScheduleElementIndex">The production schedule element index.</param>
        /// <param name="nLanes">The lanes to download the element.</param>
        /// <returns>Returns a DownloadResult object, including adapter specific messages. Please see the documentation of the respective
        /// adapter for details about the error code, warning and information messages that can be returned in the messages list of the result object.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception>
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>
        public DownloadResult Download(string strProductionScheduleName, int nProductionScheduleElementIndex,
            ConveyorLanes nLanes)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<DownloadResult, ILineControl, string, int, ConveyorLanes>(
                    "LineControlProxy", EndpointAddress, proxy.Download,
                    strProductionScheduleName, nProductionScheduleElementIndex,
                    nLanes);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:Download(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        public bool StopLine(string lineName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.StopLine, lineName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:StopLine(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        public bool StopLineConveyor(string lineName, ConveyorLanes nLanes)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, string, ConveyorLanes>(
                    "LineControlProxy", EndpointAddress, proxy.StopLineConveyor, lineName, nLanes);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:StopLineConveyor(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        public bool ContinueLine(string lineName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.ContinueLine, lineName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:ContinueLine(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        public bool ContinueLineConveyor(string lineName, ConveyorLanes nLanes)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, string, ConveyorLanes>(
                    "LineControlProxy", EndpointAddress, proxy.ContinueLineConveyor, lineName, nLanes);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:ContinueLineConveyor(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        public bool BlockStationInputConveyor(string station, bool bLock, string strBlockingApplicationName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, string, bool, string>(
                    "LineControlProxy", EndpointAddress, proxy.BlockStationInputConveyor, station, bLock, strBlockingApplicationName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:BlockStationInputConveyor(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        public bool UnBlockStationInputConveyor(string station, string strUnblockingApplicationName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, string, string>(
                    "LineControlProxy", EndpointAddress, proxy.UnBlockStationInputConveyor, station, strUnblockingApplicationName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:UnBlockStationInputConveyor(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the active production schedule of the specified line.
        /// </summary>
        /// <param name="lineName">Name of the line.</param>
        /// <returns>Returns the name of the active production schedule. It can return null if no active production schedule found
        /// with the given name.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>  
        public string GetActiveProductionSchedule(string lineName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<string, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.GetActiveProductionSchedule, lineName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetActiveProductionSchedule(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Sets the active production schedule of the specified line.
        /// </summary>
        /// <param name="lineName">Name of the line.</param>
        /// <param name="productionScheduleName">Name of the production schedule.</param>
        /// <returns>Returns true if operation is successfull.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public bool SetActiveProductionSchedule(string lineName, string productionScheduleName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, string, string>(
                    "LineControlProxy", EndpointAddress, proxy.SetActiveProductionSchedule, lineName, productionScheduleName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:SetActiveProductionSchedule(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the status of the line.
        /// </summary>
        /// <param name="lineName">Name of the line.</param>
        /// <returns>Returns a list of all Stations in the given line.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public LineControlLineStatus GetLineStatus(string lineName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<LineControlLineStatus, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.GetLineStatus, lineName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetLineStatus(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Appends the production schedule element to the end of the specified production schedule.
        /// </summary>
        /// <param name="productionSchedule">The production schedule.</param>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public string AppendProductionScheduleElement(string productionSchedule, ProductionScheduleElement element)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<string, ILineControl, string, ProductionScheduleElement>(
                    "LineControlProxy", EndpointAddress, proxy.AppendProductionScheduleElement, productionSchedule, element);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:AppendProductionScheduleElement(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the ScheduleElement Integrity check messages for the selected element.
        /// </summary>
        /// <param name="lineName">Name of the line for the element or null to check all lines.</param>
        /// <param name="productionSchedule">The production schedule.</param>
        /// <param name="productionScheduleElementId">The production schedule element Id.</param>
        /// <param name="integrityCheckMode">The integrity check mode.</param>
        /// <param name="allowRepartitioningInIntegrityCheck">Flag that indicates whether Integrity Check  is allowed to repartition.</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public List<OptimizerMessage> CheckDownloadData(string lineName, string productionSchedule,
            string productionScheduleElementId, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, string, string, string, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData,
                    lineName, productionSchedule, productionScheduleElementId,
                    integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadData(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the integrity check messages for the given recipe.
        /// </summary>
        /// <param name="recipeName">The name of the recipe.</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public List<OptimizerMessage> GetIntegrityCheckMessages(string recipeName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.GetIntegrityCheckMessages, recipeName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetIntegrityCheckMessages(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        [Obsolete("Please use the CheckDownloadData() method instead. This method was provided for COM clients which are not supported any more.")]
        public OptimizerMessage[] CheckDownloadDataArray(string lineName, string productionSchedule,
            string productionScheduleElementId, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                // The service returns a List, which is copied into a new array for this variant.
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, string, string, string, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData,
                    lineName, productionSchedule, productionScheduleElementId,
                    integrityCheckMode, allowRepartitioningInIntegrityCheck).ToArray();
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadDataArray(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        [Obsolete("Please use the CheckDownloadData() method instead. This method was provided for COM clients which are not supported any more.")]
        public IList CheckDownloadDataList(string lineName, string productionSchedule,
            string productionScheduleElementId, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                // The List from the service is returned as the non-generic IList without copying.
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, string, string, string, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData,
                    lineName, productionSchedule, productionScheduleElementId,
                    integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadDataList(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// 2nd version of ScheduleElement integrity check messages retrieval for the selected element.
        /// </summary>
        /// <param name="lineName">Name of the line for the element or null to check all lines.</param>
        /// <param name="recipeName">The name of the recipe to be checked (instead of a element of a production schedule.</param>
        /// <param name="integrityCheckMode">The integrity check mode.</param>
        /// <param name="allowRepartitioningInIntegrityCheck">Flag that indicates whether Integrity Check is allowed to repartition.</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public List<OptimizerMessage> CheckDownloadData2(string lineName,
            string recipeName, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, string, string, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData2,
                    lineName, recipeName, integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadData(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// 2nd version of ScheduleElement integrity check messages retrieval for the selected element.
        /// </summary>
        /// <param name="lineName">Name of the line for the element or null to check all lines.</param>
        /// <param name="recipeName">The name of the recipe to be checked (instead of a element of a production schedule.</param>
        /// <param name="integrityCheckMode">The integrity check mode.</param>
        /// <param name="allowRepartitioningInIntegrityCheck">Flag that indicates whether Integrity Check is allowed to repartition.</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        [Obsolete("Please use the CheckDownloadData2() method instead. This method was provided for COM clients which are not supported any more.")]
        public OptimizerMessage[] CheckDownloadDataArray2(string lineName,
            string recipeName, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, string, string, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData2,
                    lineName, recipeName, integrityCheckMode, allowRepartitioningInIntegrityCheck).ToArray();
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadDataArray(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// 2nd version of ScheduleElement integrity check messages retrieval for the selected element.
        /// </summary>
        /// <param name="lineName">Name of the line for the element or null to check all lines.</param>
        /// <param name="recipeName">The name of the recipe to be checked (instead of a element of a production schedule.</param>
        /// <param name="integrityCheckMode">The integrity check mode.</param>
        /// <param name="allowRepartitioningInIntegrityCheck">Flag that indicates whether Integrity Check is allowed to repartition.</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        [Obsolete("Please use the CheckDownloadData2() method instead. This method was provided for COM clients which are not supported any more.")]
        public IList CheckDownloadDataList2(string lineName,
            string recipeName, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, string, string, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData2,
                    lineName, recipeName, integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadDataList(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// 2nd version of Scheduled integrity check messages retrieval.
        /// </summary>
        /// <param name="recipeName">The name of the recipe to be checked</param>        
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        [Obsolete("Please use the GetIntegrityCheckMessages() method instead. This method was provided for COM clients which are not supported any more.")]
        public OptimizerMessage[] GetIntegrityCheckMessagesArray(string recipeName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.GetIntegrityCheckMessages, recipeName).ToArray();
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetIntegrityCheckMessagesArray(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// 2nd version of Scheduled integrity check messages retrieval.
        /// </summary>
        /// <param name="recipeName">The name of the recipe to be checked</param>        
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        [Obsolete("Please use the GetIntegrityCheckMessages() method instead. This method was provided for COM clients which are not supported any more.")]
        public IList GetIntegrityCheckMessagesList(string recipeName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.GetIntegrityCheckMessages, recipeName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetIntegrityCheckMessagesList(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the production schedule.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public ProductionSchedule GetProductionSchedule(string name)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<ProductionSchedule, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.GetProductionSchedule, name);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetProductionSchedule(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Sets the width of the conveyor.
        /// </summary>
        /// <param name="lineName">Name of the line.</param>
        /// <param name="nLanes">The lanes to set the width.</param>
        /// <param name="width">The width.</param>
        /// <returns></returns>
        public bool SetConveyorWidth(string lineName, ConveyorLanes nLanes, double width)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, string, ConveyorLanes, double>(
                    "LineControlProxy", EndpointAddress, proxy.SetConveyorWidth, lineName, nLanes, width);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:SetConveyorWidth(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Reconnects the stations of the line.
        /// </summary>
        /// <param name="lineName">Name of the line.</param>
        /// <returns></returns>
        public bool ReconnectStations(string lineName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.ReconnectStations, lineName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:ReconnectStations(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Reconnects the stations of the line and returns list of messages after LINE is re-connected.
        /// </summary>
        /// <param name="lineName">Name of the line to re-connect.</param>
        /// <returns>queue of messages to return</returns>
        public List<DownloadMessage> ReconnectStationsMsg(string lineName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<DownloadMessage>, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.ReconnectStationsMsg, lineName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:ReconnectStationsMsg(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Downloads a given element of a production schedule to SiplacePro machines.
        /// </summary>
        /// <param name="strProductionScheduleName">The production schedule name.</param>
        /// <param name="productionScheduleElementId">The production schedule element id.</param>
        /// <param name="nLanes">The lanes to download the element.</param>
        /// <returns>Returns a DownloadResult object, including adapter specific messages. Please see the documentation of the respective
        /// adapter for details about the error code, warning and information messages that can be returned in the messages list of the result object.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception>
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>
        public DownloadResult Download2(string strProductionScheduleName, string productionScheduleElementId,
            ConveyorLanes nLanes)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<DownloadResult, ILineControl, string, string, ConveyorLanes>(
                    "LineControlProxy", EndpointAddress, proxy.Download2,
                    strProductionScheduleName, productionScheduleElementId,
                    nLanes);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:Download2(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the ScheduleElement Integrity check messages for the selected element.
        /// </summary>
        /// <param name="lineName">Name of the line for the element or null to check all lines.</param>
        /// <param name="productionSchedule">The production schedule.</param>
        /// <param name="productionScheduleElementIndex">The index of the production schedule element</param>
        /// <param name="integrityCheckMode">The integrity check mode.</param>
        /// <param name="allowRepartitioningInIntegrityCheck">Flag that indicates whether Integrity Check  is allowed to repartition.</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public List<OptimizerMessage> CheckDownloadData3(string lineName, string productionSchedule,
            int productionScheduleElementIndex, IntegrityCheckMode integrityCheckMode,
            bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, string, string, int, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData3,
                    lineName, productionSchedule, productionScheduleElementIndex,
                    integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadData3(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the ScheduleElement Integrity check messages for the selected element.
        /// </summary>
        /// <param name="lineName">Name of the line for the element or null to check all lines.</param>
        /// <param name="productionSchedule">The production schedule.</param>
        /// <param name="productionScheduleElementIndex">The index of the production schedule element</param>
        /// <param name="integrityCheckMode">The integrity check mode.</param>
        /// <param name="allowRepartitioningInIntegrityCheck">Flag that indicates whether Integrity Check  is allowed to repartition.</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        [Obsolete("Please use the CheckDownloadData3() method instead. This method was provided for COM clients which are not supported any more.")]
        public OptimizerMessage[] CheckDownloadDataArray3(string lineName, string productionSchedule,
            int productionScheduleElementIndex, IntegrityCheckMode integrityCheckMode,
            bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, string, string, int, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData3,
                    lineName, productionSchedule, productionScheduleElementIndex,
                    integrityCheckMode, allowRepartitioningInIntegrityCheck).ToArray();
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadDataArray3(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the ScheduleElement Integrity check messages for the selected element.
        /// </summary>
        /// <param name="lineName">Name of the line for the element or null to check all lines.</param>
        /// <param name="productionSchedule">The production schedule.</param>
        /// <param name="productionScheduleElementIndex">The index of the production schedule element</param>
        /// <param name="integrityCheckMode">The integrity check mode.</param>
        /// <param name="allowRepartitioningInIntegrityCheck">Flag that indicates whether Integrity Check  is allowed to repartition.</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        [Obsolete("Please use the CheckDownloadData3() method instead. This method was provided for COM clients which are not supported any more.")]
        public IList CheckDownloadDataList3(string lineName, string productionSchedule,
            int productionScheduleElementIndex, IntegrityCheckMode integrityCheckMode,
            bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, string, string, int, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData3,
                    lineName, productionSchedule, productionScheduleElementIndex,
                    integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadDataList3(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// The service operation returns nothing, so DoReliableCallVoid is used.
        /// </summary>
        public void InitializeDownloadEventSender()
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                EndpointCache.DoReliableCallVoid<ILineControl>(
                    "LineControlProxy", EndpointAddress, proxy.InitializeDownloadEventSender);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:InitializeDownloadEventSender(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        public DownloadResult DownloadIC(string strProductionScheduleName, int nProductionScheduleElementIndex, string productionScheduleElementId, ConveyorLanes nLanes, IntegrityCheckMode ICMode, IntegrityCheckModeForRepartitioning ICRepMode, DownloadProcessingOptions options)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<DownloadResult, ILineControl, string, int, string, ConveyorLanes, IntegrityCheckMode, IntegrityCheckModeForRepartitioning, DownloadProcessingOptions>(
                    "LineControlProxy", EndpointAddress, proxy.DownloadIC,
                    strProductionScheduleName, nProductionScheduleElementIndex, productionScheduleElementId,
                    nLanes, ICMode, ICRepMode, options);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:DownloadIC(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Cached after the first non-empty answer. Unlike ProductVersion, the constructors fill it
        /// eagerly through InternalGetDatabaseId, but only via the getter call in
        /// StartCheckAliveTimer.
        /// </summary>
        public string DatabaseId
        {
            get
            {
                try
                {
                    CheckDisposed();

                    // An empty string is treated like "not fetched", so an empty id from the
                    // service is requested again on every read.
                    if (string.IsNullOrEmpty(_dataBaseId))
                    {
                        _dataBaseId = InternalGetDatabaseId();
                    }

                    return _dataBaseId;
                }
                catch (Exception ex)
                {
                    Logger.DoLog("ILineControl:get DatabaseId: Got exception!", Logger.LogLevel.Error, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Releases the timer, both channels, both factories and the download listener.
        /// </summary>
        public void Dispose()
        {
            // Set before the timer is stopped, so a tick that is already queued returns at its
            // _disposed check instead of calling the service.
            _disposed = true;

            // Cleanup the timer
            try
            {
                if (_timerCheckAlive != null)
                {
                    // Disabling does not wait for a tick already running. Such a tick may still
                    // finish its check and raise an event.
                    _timerCheckAlive.Enabled = false;
                    _timerCheckAlive.Elapsed -= timerCheckAlive_OnElapsed;
                    _timerCheckAlive.Dispose();
                }

                EndpointHelper.CloseChannel(_proxy);
                _proxy = null;
                EndpointHelper.CloseChannel(_proxyInternal);
                _proxyInternal = null;
                EndpointHelper.CloseChannel(_factory);
                EndpointHelper.CloseChannel(_factoryInternal);

                if (_downloadEventListener != null)
                {
                    _downloadEventListener.Dispose();
                    _downloadEventListener = null;
                }
            }
            catch (Exception ex)
            {
                // Cleanup errors are only logged. Dispose never throws, and _disposed stays true
                // either way.
                Logger.DoLog(Logger.LogLevel.High, "LineControl.Dispose() got exception: " + ex);
            }
        }

        #endregion

        #region ILineControl 1.0.3.1
        //------------------------------------------------------------------
        /// <summary>
        /// Downloads a given element of a production schedule to SiplacePro machines.
        /// </summary>
        /// <param name="productionScheduleOID">The production schedule object identifier.</param>
        /// <param name="nProductionScheduleElementIndex">The production schedule element index.</param>
        /// <param name="nLanes">The lanes to download the element.</param>
        /// <returns>Returns a DownloadResult object, including adapter specific messages. Please see the documentation of the respective
        /// adapter for details about the error code, warning and information messages that can be returned in the messages list of the result object.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception>
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>
        public DownloadResult Download_OID(int productionScheduleOID,
            int nProductionScheduleElementIndex,
            ConveyorLanes nLanes)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<DownloadResult, ILineControl, int, int, ConveyorLanes>(
                    "LineControlProxy", EndpointAddress, proxy.Download_OID,
                    productionScheduleOID, nProductionScheduleElementIndex,
                    nLanes);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:Download_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }
        //------------------------------------------------------------------
        /// <summary>
        /// Downloads a given element (first found if more than one are existing) a recipe by recipeId
        /// </summary>
        /// <param name="productionScheduleOID">The production schedule.</param>
        /// <param name="productionScheduleElementId">The id of production schedule element.</param>
        /// <param name="nLanes">The lanes to download the element.</param>
        /// <returns>Returns a DownloadResult object, including adapter specific messages. Please see the documentation of the respective
        /// adapter for details about the error code, warning and information messages that can be returned in the messages list of the result object.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception>
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>
        public DownloadResult Download2_OID(int productionScheduleOID, string productionScheduleElementId, ConveyorLanes nLanes)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<DownloadResult, ILineControl, int, string, ConveyorLanes>(
                    "LineControlProxy", EndpointAddress, proxy.Download2_OID,
                    productionScheduleOID, productionScheduleElementId,
                    nLanes);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:Download2_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Downloads a given element of a production schedule to SiplacePro machines.
        /// </summary>
        /// <param name="productionScheduleOID">The production schedule OID.</param>
        /// <param name="nProductionScheduleElementIndex">The production schedule element index.</param>
        /// <param name="productionScheduleElementId">The production element id.</param>
        /// <param name="nLanes">The lanes to download the element.</param>
        /// <returns>Returns a DownloadResult object, including adapter specific messages. Please see the documentation of the respective
        /// adapter for details about the error code, warning and information messages that can be returned in the messages list of the result object.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception>
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>
        public DownloadResult DownloadIC_OID(int productionScheduleOID,
            int nProductionScheduleElementIndex,
            string productionScheduleElementId,
            ConveyorLanes nLanes,
            IntegrityCheckMode ICMode,
            IntegrityCheckModeForRepartitioning ICRepMode,
            DownloadProcessingOptions options)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<DownloadResult, ILineControl, int, int, string, ConveyorLanes, IntegrityCheckMode, IntegrityCheckModeForRepartitioning, DownloadProcessingOptions>(
                    "LineControlProxy", EndpointAddress, proxy.DownloadIC_OID,
                    productionScheduleOID, nProductionScheduleElementIndex,
                    productionScheduleElementId,
                    nLanes, ICMode,
                    ICRepMode, options);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:DownloadIC_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Stops the line given by lineOID
        /// </summary>
        /// <param name="lineOID">Object identifier of the line.</param>
        /// <returns></returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception>
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>
        public bool StopLine_OID(int lineOID)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, int>(
                    "LineControlProxy", EndpointAddress, proxy.StopLine_OID, lineOID);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:StopLine_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        public bool StopLineConveyor_OID(int lineOID, ConveyorLanes nLanes)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, int, ConveyorLanes>(
                    "LineControlProxy", EndpointAddress, proxy.StopLineConveyor_OID, lineOID, nLanes);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:StopLineConveyor_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        public bool ContinueLine_OID(int lineOID)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, int>(
                    "LineControlProxy", EndpointAddress, proxy.ContinueLine_OID, lineOID);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:ContinueLine_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        public bool ContinueLineConveyor_OID(int lineOID, ConveyorLanes nLanes)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, int, ConveyorLanes>(
                    "LineControlProxy", EndpointAddress, proxy.ContinueLineConveyor_OID, lineOID, nLanes);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:ContinueLineConveyor_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Sets the width of the conveyor.
        /// </summary>
        /// <param name="lineOID">Object identifier of the line.</param>
        /// <param name="nLanes">The lanes to set the width.</param>
        /// <param name="width">The width.</param>
        /// <returns></returns>
        public bool SetConveyorWidth_OID(int lineOID, ConveyorLanes nLanes, double width)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, int, ConveyorLanes, double>(
                    "LineControlProxy", EndpointAddress, proxy.SetConveyorWidth_OID, lineOID, nLanes, width);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:SetConveyorWidth_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        public bool BlockStationInputConveyor_OID(int stationOID, bool bLock, string strBlockingApplicationName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, int, bool, string>(
                    "LineControlProxy", EndpointAddress, proxy.BlockStationInputConveyor_OID, stationOID, bLock,
                    strBlockingApplicationName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:BlockStationInputConveyor_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        public bool UnBlockStationInputConveyor_OID(int stationOID, string strUnblockingApplicationName)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, int, string>(
                    "LineControlProxy", EndpointAddress, proxy.UnBlockStationInputConveyor_OID, stationOID, strUnblockingApplicationName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:UnBlockStationInputConveyor_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Reconnects the stations of the line.
        /// </summary>
        /// <param name="lineOID">The lines object identifier.</param>
        /// <returns></returns>
        public bool ReconnectStations_OID(int lineOID)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, int>(
                    "LineControlProxy", EndpointAddress, proxy.ReconnectStations_OID, lineOID);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:ReconnectStations_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Reconnects the stations of the line and returns list of messages after LINE is re-connected.
        /// </summary>
        /// <param name="lineOID">Object identiefier of the line to re-connect.</param>
        /// <returns>queue of messages to return</returns>
        public List<DownloadMessage> ReconnectStationsMsg_OID(int lineOID)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<DownloadMessage>, ILineControl, int>(
                    "LineControlProxy", EndpointAddress, proxy.ReconnectStationsMsg_OID, lineOID);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:ReconnectStationsMsg_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Gets the active production schedule of the specified line by knowing the LineOID.
        /// </summary>
        /// <param name="lineOID">The Line object identifier .</param>
        /// <returns>Returns the name of the active production schedule. It can return null if no active production schedule found
        /// with the given lineOID.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>  
        public string GetActiveProductionSchedule_OID(int lineOID)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<string, ILineControl, int>(
                    "LineControlProxy", EndpointAddress, proxy.GetActiveProductionSchedule_OID, lineOID);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetActiveProductionSchedule_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Sets the active production schedule of the specified line.
        /// </summary>
        /// <param name="lineOID">The Line id.</param>
        /// <param name="productionScheduleOID">The object id of the production schedule to set as active for this line.</param>
        /// <returns>Returns true if operation is successfull.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public bool SetActiveProductionSchedule_OID(int lineOID, int productionScheduleOID)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, int, int>(
                    "LineControlProxy", EndpointAddress, proxy.SetActiveProductionSchedule_OID, lineOID, productionScheduleOID);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:SetActiveProductionSchedule_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Gets the status of the line.
        /// </summary>
        /// <param name="lineOID">Object identifier of the line.</param>
        /// <returns>Returns a list of all Stations in the given line.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public LineControlLineStatus GetLineStatus_OID(int lineOID)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<LineControlLineStatus, ILineControl, int>(
                    "LineControlProxy", EndpointAddress, proxy.GetLineStatus_OID, lineOID);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetLineStatus_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Gets the production schedule.
        /// </summary>
        /// <param name="productionScheduleOID">The object id of the production schedule.</param>
        /// <returns></returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public ProductionSchedule GetProductionSchedule_OID(int productionScheduleOID)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<ProductionSchedule, ILineControl, int>(
                    "LineControlProxy", EndpointAddress, proxy.GetProductionSchedule_OID, productionScheduleOID);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetProductionSchedule_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Appends the production schedule element to the end of the specified production schedule.
        /// </summary>
        /// <param name="productionScheduleOID">The production schedule object id.</param>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public string AppendProductionScheduleElement_OID(int productionScheduleOID, ProductionScheduleElement element)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<string, ILineControl, int, ProductionScheduleElement>(
                    "LineControlProxy", EndpointAddress, proxy.AppendProductionScheduleElement_OID, productionScheduleOID, element);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:AppendProductionScheduleElement_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Returns the ScheduleElement Integrity check messages for the selected element.
        /// </summary>
        /// <param name="lineOID">Name of the line for the element or null to check all lines.</param>
        /// <param name="productionScheduleOID">The production schedule object id.</param>
        /// <param name="productionScheduleElementId">The production schedule element id.</param>
        /// <param name="integrityCheckMode">The integrity check mode.</param>
        /// <param name="allowRepartitioningInIntegrityCheck">Flag that indicates whether Integrity Check  is allowed to repartition.</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public List<OptimizerMessage> CheckDownloadData_OID(int lineOID, int productionScheduleOID,
            string productionScheduleElementId, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, int, int, string, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData_OID,
                    lineOID, productionScheduleOID, productionScheduleElementId,
                    integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadData_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// 2nd version of ScheduleElement integrity check messages retrieval for the selected element.
        /// </summary>
        /// <param name="lineOID">Name of the line for the element or null to check all lines.</param>
        /// <param name="recipeOID">The recipe object identifier to be checked (instead of a element of a production schedule.</param>
        /// <param name="integrityCheckMode">The integrity check mode.</param>
        /// <param name="allowRepartitioningInIntegrityCheck">Flag that indicates whether Integrity Check is allowed to repartition.</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public List<OptimizerMessage> CheckDownloadData2_OID(int lineOID, int recipeOID, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, int, int, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData2_OID,
                    lineOID, recipeOID, integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadData2_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Returns the ScheduleElement Integrity check messages for the selected element.
        /// </summary>
        /// <param name="lineOID">Name of the line for the element or null to check all lines.</param>
        /// <param name="productionScheduleOID">The production schedule object id.</param>
        /// <param name="productionScheduleElementIndex">The index of the production schedule element</param>
        /// <param name="integrityCheckMode">The integrity check mode.</param>
        /// <param name="allowRepartitioningInIntegrityCheck">Flag that indicates whether Integrity Check  is allowed to repartition.</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public List<OptimizerMessage> CheckDownloadData3_OID(int lineOID, int productionScheduleOID,
            int productionScheduleElementIndex, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, int, int, int, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData3_OID,
                    lineOID, productionScheduleOID, productionScheduleElementIndex,
                    integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadData3_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Returns the ScheduleElement Integrity check messages for the selected element.
        /// </summary>
        /// <param name="recipeOID">The object id of the selected recipe</param>        
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public List<OptimizerMessage> GetIntegrityCheckMessages_OID(int recipeOID)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, int>(
                    "LineControlProxy", EndpointAddress, proxy.GetIntegrityCheckMessages_OID, recipeOID);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetIntegrityCheckMessages_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        [Obsolete("Please use the CheckDownloadData_OID() method instead. This method was provided for COM clients which are not supported any more.")]
        public OptimizerMessage[] CheckDownloadDataArray_OID(int lineOID, int productionScheduleOID, string productionScheduleElementId, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                // Unlike the non-OID array variants, these call dedicated array operations on the
                // service rather than converting a List locally.
                return EndpointCache.DoReliableCall<OptimizerMessage[], ILineControl, int, int, string, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadDataArray_OID,
                    lineOID, productionScheduleOID, productionScheduleElementId,
                    integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadDataArray_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        [Obsolete("Please use the CheckDownloadData2_OID() method instead. This method was provided for COM clients which are not supported any more.")]
        public OptimizerMessage[] CheckDownloadDataArray2_OID(int lineOID, int recipeOID, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<OptimizerMessage[], ILineControl, int, int, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadDataArray2_OID,
                    lineOID, recipeOID, integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadDataArray2_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        [Obsolete("Please use the CheckDownloadData3_OID() method instead. This method was provided for COM clients which are not supported any more.")]
        public OptimizerMessage[] CheckDownloadDataArray3_OID(int lineOID, int productionScheduleOID, int productionScheduleElementIndex, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<OptimizerMessage[], ILineControl, int, int, int, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadDataArray3_OID,
                    lineOID, productionScheduleOID, productionScheduleElementIndex,
                    integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadDataArray3_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        [Obsolete("Please use the CheckDownloadData_OID() method instead. This method was provided for COM clients which are not supported any more.")]
        public IList CheckDownloadDataList_OID(int lineOID, int productionScheduleOID, string productionScheduleElementId, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, int, int, string, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData_OID,
                    lineOID, productionScheduleOID, productionScheduleElementId,
                    integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadDataList_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        [Obsolete("Please use the CheckDownloadData2_OID() method instead. This method was provided for COM clients which are not supported any more.")]
        public IList CheckDownloadDataList2_OID(int lineOID, int recipeOID, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, int, int, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData2_OID,
                    lineOID, recipeOID, integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadDataList2_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        [Obsolete("Please use the CheckDownloadData3_OID() method instead. This method was provided for COM clients which are not supported any more.")]
        public IList CheckDownloadDataList3_OID(int lineOID, int productionScheduleOID, int productionScheduleElementIndex, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<OptimizerMessage>, ILineControl, int, int, int, IntegrityCheckMode, bool>(
                    "LineControlProxy", EndpointAddress, proxy.CheckDownloadData3_OID,
                    lineOID, productionScheduleOID, productionScheduleElementIndex,
                    integrityCheckMode, allowRepartitioningInIntegrityCheck);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:CheckDownloadDataList3_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        [Obsolete("Please use the GetIntegrityCheckMessages_OID() method instead. This method was provided for COM clients which are not supported any more.")]
        public OptimizerMessage[] GetIntegrityCheckMessagesArray_OID(int recipeOID)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<OptimizerMessage[], ILineControl, int>(
                    "LineControlProxy", EndpointAddress, proxy.GetIntegrityCheckMessagesArray_OID, recipeOID);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetIntegrityCheckMessagesArray_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        [Obsolete("Please use the GetIntegrityCheckMessages_OID() method instead. This method was provided for COM clients which are not supported any more.")]
        public IList GetIntegrityCheckMessagesList_OID(int recipeOID)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                // The non-generic IList comes straight from the service operation.
                return EndpointCache.DoReliableCall<IList, ILineControl, int>(
                    "LineControlProxy", EndpointAddress, proxy.GetIntegrityCheckMessagesList_OID, recipeOID);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetIntegrityCheckMessagesList_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the ProductionSchedule name list of 1st level schedules from a Folder as a generic List of strings, which can be navigated through using a recursive tree structure!
        /// </summary>
        /// <param name="FolderPath">Folder path is the name of hosting folder pathname to query for 1st level production schedule objects</param>
        /// <returns>Returns a list of generic P/S 1st level objects from P/S base folder</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public List<ProductionSchedule> GetProductionSchedules(string FolderPath)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<ProductionSchedule>, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.GetProductionSchedules, FolderPath);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetProductionSchedules(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the ProductionSchedule name list of 1st level schedules from a Folder as an IList of ProductionSchedule objects, which can be navigated through using a recursive tree structure!
        /// </summary>
        /// <param name="FolderPath">Folder path is the name of hosting folder pathname to query for 1st level production schedule objects</param>
        /// <returns>Returns an IList of P/S 1st level objects from P/S base folder</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        [Obsolete("Please use the GetProductionSchedules() method instead. This method was provided for COM clients which are not supported any more.")]
        public IList GetProductionSchedulesList(string FolderPath)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<List<ProductionSchedule>, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.GetProductionSchedules, FolderPath);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetProductionSchedulesList(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the ProductionSchedule name list of 1st level schedules from a Folder as an Array of ProductionSchedule objects, which can be navigated through using a recursive tree structure!
        /// </summary>
        /// <param name="FolderPath">Folder path is the name of hosting folder pathname to query for 1st level production schedule objects</param>
        /// <returns>Returns an array of generic P/S 1st level objects from P/S base folder</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        [Obsolete("Please use the GetProductionSchedules() method instead. This method was provided for COM clients which are not supported any more.")]
        public ProductionSchedule[] GetProductionSchedulesArray(string FolderPath)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                // The List from the service is copied into a new array.
                return EndpointCache.DoReliableCall<List<ProductionSchedule>, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.GetProductionSchedules, FolderPath).ToArray();
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetProductionSchedulesArray(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Provides Clients with a low level mechanism to register initial version numbers.
        /// Can never be reached from outside. Service Proxy will always stop connecting in
        /// case of failing Downscale checks! 
        /// </summary>
        /// <param name="arrVersionNumbers">Client version numbers array</param>
        public void SetProxyVersion(int[] arrVersionNumbers)
        {
            // Always throws. The adapter version handshake is not carried out through this class.
            throw new NotSupportedException("This method is only called internally!");
        }

        /// <summary>
        /// Retrieves the timezone object corresponding to the Host Computer where the SiPlace NX LC Adapter resides.
        /// </summary>
        /// <returns>Serialized TimeZoneInfo of adapter`s host</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException">Thrown when there is any problem when interact to the service.</exception>        
        public string GetAdapterTimeZone()
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<string, ILineControl>(
                    "LineControlProxy", EndpointAddress, proxy.GetAdapterTimeZone);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetAdapterTimeZone(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        #endregion

        #region NX 5.1 ILineControl version 1.0.3.2 implementations


        /// <summary>
        /// Gets the Product Version from Service!
        /// </summary>
        public string ProductVersion
        {
            get
            {
                try
                {
                    CheckDisposed();

                    // Fetched once and cached. An empty or null answer is requested again on every
                    // read.
                    if (string.IsNullOrEmpty(_productVersion))
                    {
                        ILineControl proxy = GetProxy();
                        _productVersion = EndpointCache.DoReliableCallGetter<string, ILineControl>(
                            "LineControlProxy",
                            EndpointAddress,
                            () => proxy.ProductVersion);
                    }

                    return _productVersion;
                }
                catch (Exception ex)
                {
                    Logger.DoLog("ILineControl:get ProductVersion: Got exception!", Logger.LogLevel.Error, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Calling this method will logon to the adapter in the name of the given user. For that,
        /// the engine user identification (token) is set, any user specific settings get activated
        /// and the user view is activated. Any clients still connected to the adapter may loose any
        /// user defined tokens as they are reset. The location for the user’s decision (DecID) is
        /// reset. Any clients that want to maintain their user identification have to keep track of
        /// their user tokens and re-submit those once they detect that the adapter’s user token has changed.
        /// </summary>
        /// <param name="bstrUserID">User's ID (number starting with 0) or name to assume the identity of, or an empty string to switch these off.</param>
        /// <param name="bstrPassword">Password of User to prevent unauthorized use (no plain text) or an empty string, if none.</param>
        /// <param name="bJustCheckPassword">Set this to true, if you plan to logon to the adapter right after this call. Otherwise set it to false.</param>
        /// <returns>True if login was successful, false if failed hence user should try again</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException">Thrown when there is any problem when interact to the service.</exception>        
        public bool LogonUser(string bstrUserID, string bstrPassword, bool bJustCheckPassword)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, string, string, bool>(
                    "LineControlProxy", EndpointAddress, proxy.LogonUser, bstrUserID, bstrPassword, bJustCheckPassword);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:LogonUser(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets name of the current user
        /// </summary>
        /// <returns>User name as it is saved in DB</returns>
        public string CurrentUser
        {
            get
            {
                try
                {
                    CheckDisposed();

                    // Not cached, because the current user can change through LogonUser or another
                    // client.
                    ILineControl proxy = GetProxy();
                    return EndpointCache.DoReliableCallGetter<string, ILineControl>(
                        "LineControlProxy",
                        EndpointAddress,
                        () => proxy.CurrentUser);
                }
                catch (Exception ex)
                {
                    Logger.DoLog("ILineControl:get CurrentUser: Got exception!", Logger.LogLevel.Error, ex);
                    throw;
                }
            }
        }
        #endregion

        #region NX 5.1 ILineControl 1.0.4.0 implementations
        // -- Methods -- 
        /// <summary>
        /// Logically puts the given Station to Error state (Called by the Monitors to set Stations to
        /// either User- or Error-Stop state)
        /// </summary>
        /// <param name="stationPath">Station to stop</param>
        /// <param name="strDetails">Description about why is that station is to be stopped!</param>
        public void ExternalStopOperation(string stationPath, string strDetails)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                EndpointCache.DoReliableCallVoid<ILineControl, string, string>(
                    "LineControlProxy", EndpointAddress, proxy.ExternalStopOperation, stationPath, strDetails);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:ExternalStopOperation(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Logically puts the given Station to Error state (Called by the Monitors to set Stations to
        /// either User- or Error-Stop state)
        /// </summary>
        /// <param name="stationOID">Station to stop object id</param>
        /// <param name="strDetails">Details to external Stop Speciality for traceability not functional!</param>
        public void ExternalStopOperation_OID(int stationOID, string strDetails)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                EndpointCache.DoReliableCallVoid<ILineControl, int, string>(
                    "LineControlProxy", EndpointAddress, proxy.ExternalStopOperation_OID, stationOID, strDetails);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:ExternalStopOperation_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Downloads a given element of a production schedule to SiplacePro machines (extended version)
        /// </summary>
        /// <param name="strProductionScheduleName">The production schedule name.</param>
        /// <param name="nProductionScheduleElementIndex">The production schedule element index.</param>
        /// <param name="productionScheduleElementId">The element Id especially optimized Nozzle Programs.</param>
        /// <param name="nLanes">The lanes to download the element.</param>
        /// <param name="ICMode">Type of Integrity Check to perform.</param>
        /// <param name="ICRepMode">Type of Integrity Check for Repartitioning.</param>
        /// <param name="options">Specifies how messages from adapter are handled!</param>
        /// <param name="addMissingComponents">Operator wants to add Missing Components to CL.</param>
        /// <param name="missingFeedersMode">Missing Component expansion method selector.</param>
        /// <param name="missingComponents">Missing Components Operator decision container.</param>
        /// <param name="missingFeeders">Missing Feeder sizes, which gets sent to in out.</param>
        /// <returns>Returns a DownloadResult object, containing a list with adapter specific messages.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception>
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>
        public DownloadResult DownloadIC2(string strProductionScheduleName, int nProductionScheduleElementIndex,
            string productionScheduleElementId,
            ConveyorLanes nLanes,
            IntegrityCheckMode ICMode,
            IntegrityCheckModeForRepartitioning ICRepMode,
            DownloadProcessingOptions options,
            bool addMissingComponents,
            UpdateModeComponentLibrary missingFeedersMode,
            out MissingComponents missingComponents,
            out List<MissingFeeder> missingFeeders)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                // The out values are filled by DoReliableCallOut. On an exception they are never
                // returned to the caller, because the exception propagates.
                return EndpointCache.DoReliableCallOut<DownloadResult, ILineControl, string, int, string, ConveyorLanes, IntegrityCheckMode, IntegrityCheckModeForRepartitioning,
                    DownloadProcessingOptions, bool, UpdateModeComponentLibrary, MissingComponents, List<MissingFeeder>>(
                        "LineControlProxy", EndpointAddress, proxy.DownloadIC2,
                         strProductionScheduleName, nProductionScheduleElementIndex, productionScheduleElementId,
                        nLanes, ICMode, ICRepMode, options, addMissingComponents, missingFeedersMode,
                        out missingComponents, out missingFeeders);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:DownloadIC2(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Downloads a given element of a production schedule to SiplacePro machines (extended version)
        /// </summary>
        /// <param name="productionScheduleOID">The production schedule Object IDentifier.</param>
        /// <param name="nProductionScheduleElementIndex">The production schedule element index.</param>
        /// <param name="productionScheduleElementId">The element Id especially optimized Nozzle Programs.</param>
        /// <param name="nLanes">The lanes to download the element.</param>
        /// <param name="ICMode">Type of Integrity Check to perform.</param>
        /// <param name="ICRepMode">Type of Integrity Check for Repartitioning.</param>
        /// <param name="options">Specifies how messages from adapter are handled!</param>
        /// <param name="addMissingComponents">Operator wants to add Missing Components to CL.</param>
        /// <param name="missingFeedersMode">Missing Component expansion method selector.</param>
        /// <param name="missingComponents">Missing Components Operator decision container.</param>
        /// <param name="missingFeeders">Missing Feeder sizes, which gets sent to in out.</param>
        /// <returns>Returns a DownloadResult object, containing a list with adapter specific messages.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception>
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>
        public DownloadResult DownloadIC2_OID(int productionScheduleOID,
            int nProductionScheduleElementIndex,
            string productionScheduleElementId,
            ConveyorLanes nLanes,
            IntegrityCheckMode ICMode,
            IntegrityCheckModeForRepartitioning ICRepMode,
            DownloadProcessingOptions options,
            bool addMissingComponents,
            UpdateModeComponentLibrary missingFeedersMode,
            out MissingComponents missingComponents,
            out List<MissingFeeder> missingFeeders)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCallOut<DownloadResult, ILineControl, int, int, string, ConveyorLanes, IntegrityCheckMode, IntegrityCheckModeForRepartitioning, DownloadProcessingOptions, bool, UpdateModeComponentLibrary, MissingComponents, List<MissingFeeder>>(
                    "LineControlProxy", EndpointAddress, proxy.DownloadIC2_OID,
                    productionScheduleOID, nProductionScheduleElementIndex,
                    productionScheduleElementId,
                    nLanes, ICMode, ICRepMode, options, addMissingComponents, missingFeedersMode, out missingComponents, out missingFeeders);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:DownloadIC2_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }
        // GetLineStatusForStation, GetLineStatsForStationOID
        /// <summary>
        /// Gets the status of the line within the specified station.
        /// </summary>
        /// <param name="lineName">Name of the line.</param>
        /// <param name="stationIndex">Station Index of expected Station to query for line Status.</param>
        /// <returns>Returns a list of all Stations in the given line.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public LineControlLineStatus GetLineStatusForStation(string lineName, int stationIndex)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<LineControlLineStatus, ILineControl, string, int>(
                    "LineControlProxy", EndpointAddress, proxy.GetLineStatusForStation, lineName, stationIndex);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetLineStatusForStation(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the status of the line.
        /// </summary>
        /// <param name="lineOID">The object ID of the line obtained previously from Service.</param>
        /// <param name="stationIndex">Conveyor-slot index number used for references!</param>
        /// <returns>Returns a list of all Stations in the given line.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public LineControlLineStatus GetLineStatusForStationOID(int lineOID, int stationIndex)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<LineControlLineStatus, ILineControl, int, int>(
                    "LineControlProxy", EndpointAddress, proxy.GetLineStatusForStationOID, lineOID, stationIndex);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetLineStatusForStationOID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the line status of the station within the specified line.
        /// </summary>
        /// <param name="request">GetLineStatusForStationRequest object that contains the parameters for the LineStatus query</param>
        /// <returns>Returns a LineControlLineStatus from the queried Station.</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public LineControlLineStatus GetLineStatusForStation(GetLineStatusForStationRequest request)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<LineControlLineStatus, ILineControl, GetLineStatusForStationRequest>(
                    "LineControlProxy", EndpointAddress, proxy.GetLineStatusForStation, request);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:GetLineStatusForStation(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Stop the line (production)
        /// </summary>
        /// <param name="request">StopLine request object that contains the parameters for the call</param>
        /// <returns>Returns a StopLineResult object!</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public StopLineResult StopLine(StopLineRequest request)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<StopLineResult, ILineControl, StopLineRequest>(
                    "LineControlProxy", EndpointAddress, proxy.StopLine, request);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:StopLine(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }
        /// <summary>
        /// Continue the line (production)
        /// </summary>
        /// <param name="request">ContinueLine request object that contains the parameters for the call</param>
        /// <returns>Returns a ContinueLineResult object!</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public ContinueLineResult ContinueLine(ContinueLineRequest request)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<ContinueLineResult, ILineControl, ContinueLineRequest>(
                    "LineControlProxy", EndpointAddress, proxy.ContinueLine, request);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:ContinueLine(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Blocks an input conveyor of a station (calls ExternalStopOperation_OID internally!)
        /// </summary>
        /// <param name="stationOID">Station object identifier</param>
        /// <param name="nLanes">Indicates for which lanes the conveyor should be blocked.</param>
        /// <param name="strDetails">Details to external Stop Speciality for traceability not functional!</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public bool BlockStationConveyor_OID(int stationOID, ConveyorLanes nLanes, string strDetails)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, int, ConveyorLanes, string>(
                    "LineControlProxy", EndpointAddress, proxy.BlockStationConveyor_OID, stationOID, nLanes, strDetails);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:BlockStationConveyor_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Blocks a conveyor of a station  (calls ExternalStopOperation internally!)
        /// </summary>
        /// <param name="stationPath">Station to block by path.</param>
        /// <param name="nLanes">Indicates for which lanes the conveyor should be blocked.</param>
        /// <param name="strDetails">Details to external Stop Speciality for traceability not functional!</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public bool BlockStationConveyor(string stationPath, ConveyorLanes nLanes, string strDetails)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, string, ConveyorLanes, string>(
                    "LineControlProxy", EndpointAddress, proxy.BlockStationConveyor, stationPath, nLanes, strDetails);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:BlockStationConveyor(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Unblocks an input conveyor of a station  (calls ExternalStopOperation_OID internally!)
        /// </summary>
        /// <param name="stationOID">Station object identifier</param>
        /// <param name="nLanes">Indicates for which lanes the conveyor should be unblocked.</param>
        /// <param name="strDetails">Details to external Stop Speciality for traceability not functional!</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public bool UnblockStationConveyor_OID(int stationOID, ConveyorLanes nLanes, string strDetails)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, int, ConveyorLanes, string>(
                    "LineControlProxy", EndpointAddress, proxy.UnblockStationConveyor_OID, stationOID, nLanes, strDetails);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:UnblockStationConveyor_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Unblocks a conveyor of a station (calls ExternalStopOperation internally!)
        /// </summary>
        /// <param name="stationPath">Station to unblock by path.</param>
        /// <param name="nLanes">Indicates for which lanes the conveyor should be unblocked.</param>
        /// <param name="strDetails">Details to external Stop Speciality for traceability not functional!</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public bool UnblockStationConveyor(string stationPath, ConveyorLanes nLanes, string strDetails)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, string, ConveyorLanes, string>(
                    "LineControlProxy", EndpointAddress, proxy.UnblockStationConveyor, stationPath, nLanes, strDetails);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:UnblockStationConveyor(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets whether the input conveyor status by Path!
        /// </summary>
        /// <param name="stationPath">The selected station Path!</param>
        /// <param name="rightConveyorBlocked">When true, the left lane is blocked.</param>
        /// <param name="leftConveyorBlocked">When true, the right lane is blocked.</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public void IsStationConveyorBlocked(string stationPath, out bool rightConveyorBlocked, out bool leftConveyorBlocked)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                // Both out flags are assigned only through the reliable call. If it throws, the
                // caller never reads them.
                EndpointCache.DoReliableCallVoidOut<ILineControl, string, bool, bool>(
                    "LineControlProxy", EndpointAddress, proxy.IsStationConveyorBlocked,
                    stationPath, out rightConveyorBlocked, out leftConveyorBlocked);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:IsStationConveyorBlocked(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets whether the input slot of the Station is blocked!
        /// </summary>
        /// <param name="stationOID">The selected station object Id.</param>
        /// <param name="rightConveyorBlocked">When true, the left lane is blocked.</param>
        /// <param name="leftConveyorBlocked">When true, the right lane is blocked.</param>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public void IsStationConveyorBlocked_OID(int stationOID, out bool rightConveyorBlocked, out bool leftConveyorBlocked)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                EndpointCache.DoReliableCallVoidOut<ILineControl, int, bool, bool>(
                    "LineControlProxy", EndpointAddress, proxy.IsStationConveyorBlocked_OID,
                    stationOID, out rightConveyorBlocked, out leftConveyorBlocked);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:IsStationConveyorBlocked_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets whether the selected station supports the block feature.
        /// </summary>
        /// <param name="stationOID">The selected station object Id.</param>
        /// <returns>True if supported (parameter supportBlockFeature is set to &quot;Y&quot; in SiplacePro adapter ini file).</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public bool IsStationConveyorBlockSupported_OID(int stationOID)
        {            
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, int>(
                    "LineControlProxy", EndpointAddress, proxy.IsStationConveyorBlockSupported_OID, stationOID);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:IsStationConveyorBlockSupported_OID(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Gets whether the selected station supports the block feature.
        /// </summary>
        /// <param name="stationPath">The selected station path to be queried for support of BlockFeature!</param>
        /// <returns>True if supported (parameter supportBlockFeature is set to &quot;Y&quot; in SiplacePro adapter ini file).</returns>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        /// <exception cref="ArgumentException">Thrown if given parameters are not valid.</exception> 
        /// <exception cref="FaultException{T}">Thrown when there is any problem when interact to the service. T can be SiplaceProLineControlFault.</exception>   
        public bool IsStationConveyorBlockSupported(string stationPath)
        {
            try
            {
                CheckDisposed();

                ILineControl proxy = GetProxy();
                return EndpointCache.DoReliableCall<bool, ILineControl, string>(
                    "LineControlProxy", EndpointAddress, proxy.IsStationConveyorBlockSupported, stationPath);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:IsStationConveyorBlockSupported(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }
        #endregion

        #region IConfigure Members
        //------------------------------------------------------------------
        public void Configure(string strEndpoint, string strBinding)
        {
            try
            {
                CheckDisposed();

                // The old channels are closed first, so the next call builds them from the new
                // factories.
                EndpointHelper.CloseChannel(_proxy);
                _proxy = null;
                EndpointHelper.CloseChannel(_proxyInternal);
                _proxyInternal = null;

                // A "/Reliable" segment anywhere in the address switches on reliable sessions in
                // the built binding.
                bool reliableSession = strEndpoint.Contains("/Reliable");
                Binding binding = ProxyEndpointHelper.CreateBindingFromEndpointString(strEndpoint, strBinding, reliableSession);

                // The previous factories are replaced without being closed. The timer keeps
                // running and its next check uses the new endpoint.
                _factory = new ChannelFactory<ILineControl>(binding, strEndpoint);
                // This factory gets the "/Internal" suffix that the constructors append.
                _factoryInternal = new ChannelFactory<ILineControlInternal>(binding, strEndpoint + "/Internal");
            }
            catch (Exception ex)
            {
                Logger.DoLog("IConfigure:Configure(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        //------------------------------------------------------------------
        public void Configure(string strEndpoinConfigurationName)
        {
            try
            {
                CheckDisposed();

                EndpointHelper.CloseChannel(_proxy);
                _proxy = null;

                // Only the public factory is replaced. _factoryInternal keeps whatever the
                // constructor or an earlier Configure call set.
                _factory = new ChannelFactory<ILineControl>(strEndpoinConfigurationName);
            }
            catch (Exception ex)
            {
                Logger.DoLog("IConfigure:Configure(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }
        }

        /// <summary>
        /// Provides the endpoint address of the SiPlace NXLC Adapter being used.
        /// </summary>
        /// <value>Service Endpoint reference.</value>
        /// <exception cref="ObjectDisposedException">Thrown when interacting with the disposed object.</exception>        
        public string EndpointAddress
        {
            get
            {
                CheckDisposed();
                // Returns an empty string when no factory exists. That string is then passed to
                // EndpointCache as the endpoint key.
                if (_factory != null)
                    return _factory.Endpoint.Address.ToString();
                
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the subscription manager endpoint.
        /// </summary>
        /// <value>Subscription manager endpoint reference.</value>
        public string SubscriptionManagerEndpoint { get; set; }
        #endregion

        #region ILineControlInternal

        /// <summary>
        /// Processes the specified current Setup and saves it in the Log2.dmp file. Using this
        /// setup, the LineControl service stub sets up a virtual line that can be used to test
        /// scenarios exactly identical to the real Line that initially produced the setup.
        /// </summary>
        /// <param name="setupFullPath">The Setup full path.</param>
        internal void TestUpdateSetupFromLine(string setupFullPath)
        {
            try
            {
                CheckDisposed();

                // Uses the internal contract's factory and channel. For instances built with only
                // an endpoint configuration name, _factoryInternal is null.
                ILineControlInternal proxy = GetProxyLCInternal();
                EndpointCache.DoReliableCallVoid<ILineControlInternal, string>(
                    "LineControlProxy", EndpointAddress, proxy.TestUpdateSetupFromLine, setupFullPath);
            }
            catch (Exception ex)
            {
                Logger.DoLog("ILineControl:IsStationConveyorBlockSupported(): Got exception!", Logger.LogLevel.Error, ex);
                throw;
            }

        }
        #endregion


    }
}
