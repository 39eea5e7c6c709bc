// Stand-in for the maker's LineControl contracts library, which cannot be had: the message contracts
// of the download callbacks.
using System.ServiceModel;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Data;

namespace Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Message
{
    [MessageContract]
    public class DownloadReportRequest
    {
        [MessageBodyMember]
        public DownloadReport DownloadReport { get; set; }
    }

    [MessageContract]
    public class SetupDownloadReportRequest
    {
        [MessageBodyMember]
        public SetupDownloadReport SetupDownloadReport { get; set; }
    }
}
