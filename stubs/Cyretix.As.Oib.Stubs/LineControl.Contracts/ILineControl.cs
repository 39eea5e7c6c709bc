// Stand-in for the maker's LineControl contracts library, which cannot be had: the service contract
// holds every member that the proxy calls through its channel, in the proxy's own order.
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Data;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Faults;

namespace Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Service
{
    /// <summary>
    /// The LineControl service contract; overloads carry distinct operation names.
    /// </summary>
    [ServiceContract]
    public interface ILineControl
    {
        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        int CheckAlive();

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool HasAdapterLicense();

        [OperationContract(Name = "DownloadWithRequest")]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        DownloadResult Download(DownloadRequest request);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        GetRecipeForAutoProgramDownloadResult GetRecipeForAutoProgramDownload(GetRecipeForAutoProgramDownloadRequest request);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        DownloadResult Download(string strProductionScheduleName, int nProductionScheduleElementIndex, ConveyorLanes nLanes);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool StopLine(string lineName);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool StopLineConveyor(string lineName, ConveyorLanes nLanes);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool ContinueLine(string lineName);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool ContinueLineConveyor(string lineName, ConveyorLanes nLanes);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool BlockStationInputConveyor(string station, bool bLock, string strBlockingApplicationName);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool UnBlockStationInputConveyor(string station, string strUnblockingApplicationName);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        string GetActiveProductionSchedule(string lineName);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool SetActiveProductionSchedule(string lineName, string productionScheduleName);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        LineControlLineStatus GetLineStatus(string lineName);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        string AppendProductionScheduleElement(string productionSchedule, ProductionScheduleElement element);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        List<OptimizerMessage> CheckDownloadData(string lineName, string productionSchedule, string productionScheduleElementId, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        List<OptimizerMessage> GetIntegrityCheckMessages(string recipeName);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        List<OptimizerMessage> CheckDownloadData2(string lineName, string recipeName, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        ProductionSchedule GetProductionSchedule(string name);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool SetConveyorWidth(string lineName, ConveyorLanes nLanes, double width);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool ReconnectStations(string lineName);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        List<DownloadMessage> ReconnectStationsMsg(string lineName);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        DownloadResult Download2(string strProductionScheduleName, string productionScheduleElementId, ConveyorLanes nLanes);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        List<OptimizerMessage> CheckDownloadData3(string lineName, string productionSchedule, int productionScheduleElementIndex, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        void InitializeDownloadEventSender();

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        DownloadResult DownloadIC(string strProductionScheduleName, int nProductionScheduleElementIndex, string productionScheduleElementId, ConveyorLanes nLanes, IntegrityCheckMode ICMode, IntegrityCheckModeForRepartitioning ICRepMode, DownloadProcessingOptions options);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        DownloadResult Download_OID(int productionScheduleOID, int nProductionScheduleElementIndex, ConveyorLanes nLanes);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        DownloadResult Download2_OID(int productionScheduleOID, string productionScheduleElementId, ConveyorLanes nLanes);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        DownloadResult DownloadIC_OID(int productionScheduleOID, int nProductionScheduleElementIndex, string productionScheduleElementId, ConveyorLanes nLanes, IntegrityCheckMode ICMode, IntegrityCheckModeForRepartitioning ICRepMode, DownloadProcessingOptions options);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool StopLine_OID(int lineOID);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool StopLineConveyor_OID(int lineOID, ConveyorLanes nLanes);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool ContinueLine_OID(int lineOID);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool ContinueLineConveyor_OID(int lineOID, ConveyorLanes nLanes);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool SetConveyorWidth_OID(int lineOID, ConveyorLanes nLanes, double width);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool BlockStationInputConveyor_OID(int stationOID, bool bLock, string strBlockingApplicationName);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool UnBlockStationInputConveyor_OID(int stationOID, string strUnblockingApplicationName);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool ReconnectStations_OID(int lineOID);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        List<DownloadMessage> ReconnectStationsMsg_OID(int lineOID);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        string GetActiveProductionSchedule_OID(int lineOID);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool SetActiveProductionSchedule_OID(int lineOID, int productionScheduleOID);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        LineControlLineStatus GetLineStatus_OID(int lineOID);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        ProductionSchedule GetProductionSchedule_OID(int productionScheduleOID);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        string AppendProductionScheduleElement_OID(int productionScheduleOID, ProductionScheduleElement element);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        List<OptimizerMessage> CheckDownloadData_OID(int lineOID, int productionScheduleOID, string productionScheduleElementId, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        List<OptimizerMessage> CheckDownloadData2_OID(int lineOID, int recipeOID, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        List<OptimizerMessage> CheckDownloadData3_OID(int lineOID, int productionScheduleOID, int productionScheduleElementIndex, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        List<OptimizerMessage> GetIntegrityCheckMessages_OID(int recipeOID);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        OptimizerMessage[] CheckDownloadDataArray_OID(int lineOID, int productionScheduleOID, string productionScheduleElementId, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        OptimizerMessage[] CheckDownloadDataArray2_OID(int lineOID, int recipeOID, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        OptimizerMessage[] CheckDownloadDataArray3_OID(int lineOID, int productionScheduleOID, int productionScheduleElementIndex, IntegrityCheckMode integrityCheckMode, bool allowRepartitioningInIntegrityCheck);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        OptimizerMessage[] GetIntegrityCheckMessagesArray_OID(int recipeOID);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        [ServiceKnownType(typeof(OptimizerMessage))]
        IList GetIntegrityCheckMessagesList_OID(int recipeOID);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        List<ProductionSchedule> GetProductionSchedules(string FolderPath);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        string GetAdapterTimeZone();

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool LogonUser(string bstrUserID, string bstrPassword, bool bJustCheckPassword);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        void ExternalStopOperation(string stationPath, string strDetails);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        void ExternalStopOperation_OID(int stationOID, string strDetails);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        DownloadResult DownloadIC2(string strProductionScheduleName, int nProductionScheduleElementIndex, string productionScheduleElementId, ConveyorLanes nLanes, IntegrityCheckMode ICMode, IntegrityCheckModeForRepartitioning ICRepMode, DownloadProcessingOptions options, bool addMissingComponents, UpdateModeComponentLibrary missingFeedersMode, out MissingComponents missingComponents, out List<MissingFeeder> missingFeeders);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        DownloadResult DownloadIC2_OID(int productionScheduleOID, int nProductionScheduleElementIndex, string productionScheduleElementId, ConveyorLanes nLanes, IntegrityCheckMode ICMode, IntegrityCheckModeForRepartitioning ICRepMode, DownloadProcessingOptions options, bool addMissingComponents, UpdateModeComponentLibrary missingFeedersMode, out MissingComponents missingComponents, out List<MissingFeeder> missingFeeders);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        LineControlLineStatus GetLineStatusForStation(string lineName, int stationIndex);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        LineControlLineStatus GetLineStatusForStationOID(int lineOID, int stationIndex);

        [OperationContract(Name = "GetLineStatusForStationWithRequest")]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        LineControlLineStatus GetLineStatusForStation(GetLineStatusForStationRequest request);

        [OperationContract(Name = "StopLineWithRequest")]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        StopLineResult StopLine(StopLineRequest request);

        [OperationContract(Name = "ContinueLineWithRequest")]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        ContinueLineResult ContinueLine(ContinueLineRequest request);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool BlockStationConveyor_OID(int stationOID, ConveyorLanes nLanes, string strDetails);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool BlockStationConveyor(string stationPath, ConveyorLanes nLanes, string strDetails);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool UnblockStationConveyor_OID(int stationOID, ConveyorLanes nLanes, string strDetails);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool UnblockStationConveyor(string stationPath, ConveyorLanes nLanes, string strDetails);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        void IsStationConveyorBlocked(string stationPath, out bool rightConveyorBlocked, out bool leftConveyorBlocked);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        void IsStationConveyorBlocked_OID(int stationOID, out bool rightConveyorBlocked, out bool leftConveyorBlocked);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool IsStationConveyorBlockSupported_OID(int stationOID);

        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        bool IsStationConveyorBlockSupported(string stationPath);

        string DatabaseId
        {
            [OperationContract]
            [FaultContract(typeof(SiplaceProLineControlFault))]
            get;
        }

        string ProductVersion
        {
            [OperationContract]
            [FaultContract(typeof(SiplaceProLineControlFault))]
            get;
        }

        string CurrentUser
        {
            [OperationContract]
            [FaultContract(typeof(SiplaceProLineControlFault))]
            get;
        }
    }
}
