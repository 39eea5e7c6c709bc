// Stand-in for the maker's LineControl contracts library, which cannot be had: the service's fault
// detail.
using System.Runtime.Serialization;

namespace Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Faults
{
    /// <summary>
    /// Detail of every fault the LineControl service sends; ErrorCode 100100 means that the adapter
    /// has no licence.
    /// </summary>
    [DataContract]
    public class SiplaceProLineControlFault
    {
        [DataMember]
        public int ErrorCode { get; set; }

        [DataMember]
        public string ExtendedMessage { get; set; }
    }
}
