// Stand-in for the maker's LineControl contracts library, which cannot be had: the internal service
// contract and the two one-way callback contracts that the proxy hosts for download reports.
using System.ServiceModel;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Faults;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Message;

namespace Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Service
{
    /// <summary>
    /// Operations the service offers below its "/Internal" address.
    /// </summary>
    [ServiceContract]
    public interface ILineControlInternal
    {
        [OperationContract]
        [FaultContract(typeof(SiplaceProLineControlFault))]
        void TestUpdateSetupFromLine(string setupFullPath);
    }

    /// <summary>
    /// Callback through which the service reports a recipe download.
    /// </summary>
    [ServiceContract]
    public interface IDownload
    {
        [OperationContract(IsOneWay = true)]
        void DownloadReport(DownloadReportRequest request);
    }

    /// <summary>
    /// Callback through which the service reports a setup download.
    /// </summary>
    [ServiceContract]
    public interface ISetupDownload
    {
        [OperationContract(IsOneWay = true)]
        void SetupDownloadReport(SetupDownloadReportRequest request);
    }
}
