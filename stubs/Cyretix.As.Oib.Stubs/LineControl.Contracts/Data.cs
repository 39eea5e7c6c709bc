// Stand-in for the maker's LineControl contracts library, which cannot be had: the data contracts.
// The two download reports hold the members the proxy reads; the others are empty, since the proxy
// only passes them on.
using System;
using System.Runtime.Serialization;

namespace Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Data
{
    /// <summary>
    /// A recipe download to a line machine, as the service reports it.
    /// </summary>
    [DataContract]
    public class DownloadReport
    {
        [DataMember] public string ServiceComputer { get; set; }
        [DataMember] public DateTime DownloadTime { get; set; }
        [DataMember] public string LineName { get; set; }
        [DataMember] public string StationName { get; set; }
        [DataMember] public ConveyorLanes Lanes { get; set; }
        [DataMember] public string JobName { get; set; }
        [DataMember] public string RecipeName { get; set; }
        [DataMember] public string ProductionScheduleName { get; set; }
        [DataMember] public string ProductionScheduleElementId { get; set; }
        [DataMember] public int LineOID { get; set; }
        [DataMember] public int StationOID { get; set; }
        [DataMember] public int JobOID { get; set; }
        [DataMember] public int RecipeOID { get; set; }
        [DataMember] public int ProductionScheduleOID { get; set; }
    }

    /// <summary>
    /// A setup download to a single device, as the service reports it.
    /// </summary>
    [DataContract]
    public class SetupDownloadReport
    {
        [DataMember] public string ServiceComputer { get; set; }
        [DataMember] public DateTime DownloadTime { get; set; }
        [DataMember] public string LinePath { get; set; }
        [DataMember] public int LineOID { get; set; }
        [DataMember] public string FullyTypedDevicePath { get; set; }
        [DataMember] public int DeviceOID { get; set; }
        [DataMember] public string FullyTypedDeviceSetupPath { get; set; }
        [DataMember] public int DeviceSetupOID { get; set; }
    }

    [DataContract] public class DownloadRequest { }
    [DataContract] public class DownloadResult { }
    [DataContract] public class GetRecipeForAutoProgramDownloadRequest { }
    [DataContract] public class GetRecipeForAutoProgramDownloadResult { }
    [DataContract] public class GetLineStatusForStationRequest { }
    [DataContract] public class LineControlLineStatus { }
    [DataContract] public class ProductionSchedule { }
    [DataContract] public class ProductionScheduleElement { }
    [DataContract] public class OptimizerMessage { }
    [DataContract] public class DownloadMessage { }
    [DataContract] public class MissingComponents { }
    [DataContract] public class MissingFeeder { }
    [DataContract] public class StopLineRequest { }
    [DataContract] public class StopLineResult { }
    [DataContract] public class ContinueLineRequest { }
    [DataContract] public class ContinueLineResult { }
}
