/*
 * Receives pushed recipe and setup download reports as a hosted service and hands each one to the
 * DownloadEventListener that created it. The listener is held through a WeakReference, so a report
 * arriving after the listener was collected is dropped silently. Exceptions are logged rather than
 * returned to the sender.
 */
using System;
using System.ServiceModel;
using Cyretix.As.Oib.Common.Proxy.Logging;
using Cyretix.As.Oib.Common.Utilities;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Message;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Service;
using Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Objects;


namespace Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Services
{
    /// <summary>
    /// Single instance mode makes WCF use the very object given to the host for every call, so all
    /// incoming reports share one listener reference.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    internal class DownloadNotify : IDownload, ISetupDownload
    {
        /// <summary>
        /// Weak so that the hosted receiver does not keep an undisposed listener alive; that lets
        /// the listener's finalizer run and stop the host.
        /// </summary>
        private readonly WeakReference _listener;

        internal DownloadNotify(DownloadEventListener listener)
        {
            _listener = new WeakReference(listener);
        }

        /// <summary>
        /// A request without a report is ignored. The result of the Target cast is checked again
        /// because the listener can be collected between IsAlive and Target.
        /// </summary>
        public void DownloadReport(DownloadReportRequest request)
        {
            try
            {
                SiplacePro.LineControl.Contracts.Data.DownloadReport report = request.DownloadReport;
                if (report != null)
                {
                    if (_listener != null && _listener.IsAlive)
                    {
                        var listener = _listener.Target as DownloadEventListener;
                        if (listener != null)
                        {
                            listener.FireDownloadEvent(
                                    report.ServiceComputer,
                                    report.DownloadTime,
                                    report.LineName,
                                    report.StationName,
                                    report.Lanes,
                                    report.JobName,
                                    report.RecipeName,
                                    report.ProductionScheduleName,
                                    report.ProductionScheduleElementId,
                                    report.LineOID,
                                    report.StationOID,
                                    report.JobOID,
                                    report.RecipeOID,
                                    report.ProductionScheduleOID
                                );

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DoLog("IDownloadReceiver:DownloadReport(): Got exception!", Logger.LogLevel.Error, ex);
            }
        }

        /// <summary>
        /// Same pattern as DownloadReport, except that the whole report object is passed on and the
        /// listener unpacks it.
        /// </summary>
        public void SetupDownloadReport(SetupDownloadReportRequest request)
        {
            try
            {
                SiplacePro.LineControl.Contracts.Data.SetupDownloadReport report = request.SetupDownloadReport;
                if (report != null)
                {
                    if (_listener != null && _listener.IsAlive)
                    {
                        var listener = _listener.Target as DownloadEventListener;
                        if (listener != null)
                        {
                            listener.FireSetupDownloadEvent(report);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DoLog("IDownloadReceiver:SetupDownloadReport(): Got exception!", Logger.LogLevel.Error, ex);
            }
        }
    }
}
