/*
 * Declares the callback signatures a subscriber implements to receive download notifications and
 * changes in service reachability. There are three download shapes: a basic one identified by
 * names, an extended one that adds integer object IDs, and a setup-level one keyed by paths and
 * IDs. The other two carry only an endpoint and a comment.
 */
using System;
using System.Timers;
using System.ServiceModel;
using System.ServiceModel.Description;
using Cyretix.As.Oib.WS.Eventing;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts;
using Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Interfaces;

namespace Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Objects
{
    /// <summary>
    /// Handler for a download identified by names only; the first parameter is the service
    /// computer, and Lanes gives the conveyor lanes involved.
    /// </summary>
    public delegate void DownloadEvent(string strServiceComputer, 
                                       DateTime DownloadTime,
                                       string LineName, 
                                       string StationName,
                                       ConveyorLanes Lanes,
                                       string JobName,
                                       string RecipeName,
                                       string ProductionScheduleName, 
                                       string ProductionScheduleElementId);

    /// <summary>
    /// Same parameters as DownloadEvent in the same order, followed by one OID per named entity, so
    /// a handler can pair each name with its ID.
    /// </summary>
    public delegate void DownloadExtendedEvent(string strServiceComputer,
                                               DateTime DownloadTime,
                                               string LineName,
                                               string StationName,
                                               ConveyorLanes Lanes,
                                               string JobName,
                                               string RecipeName,
                                               string ProductionScheduleName,
                                               string ProductionScheduleElementId,
                                               int LineOID, 
                                               int StationOID, 
                                               int JobOID, 
                                               int RecipOID, 
                                               int ProductionScheduleOID);

    /// <summary>
    /// Identifies the line, device and device setup each by a path plus an OID, instead of by
    /// station, job and recipe names.
    /// </summary>
    public delegate void SetupDownloadEvent(string serviceComputer, 
                                            DateTime downloadTime,
                                            string linePath, 
                                            int lineOID, 
                                            string fullyTypedDevicePath, 
                                            int deviceOID, 
                                            string fullyTypedDeviceSetupPath, 
                                            int deviceSetupOID);

    /// <summary>
    /// Has the same parameters as ServiceUnreachableEvent, so only the delegate type tells a
    /// reconnect apart from an outage.
    /// </summary>
    public delegate void ServiceReconnectEvent(string strServiceEndpoint, string strComment);

    public delegate void ServiceUnreachableEvent(string strServiceEndpoint, string strComment);
}
