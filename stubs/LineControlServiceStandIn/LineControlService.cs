// Stand-in for the LineControl service, which commands the machines of a placement line and is not
// rebuilt here. It checks the adapter licence, which is never granted: every request is answered with
// the licence fault (ErrorCode 100100). No setting, argument or call changes that.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts.Faults;

namespace Cyretix.As.Oib.SiplacePro.LineControl.ServiceStandIn
{
    /// <summary>
    /// One operation takes every request of every LineControl contract.
    /// </summary>
    [ServiceContract]
    public interface IAnyRequest
    {
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message Process(Message request);
    }

    /// <summary>
    /// Hosts the stand-in on http://127.0.0.1:&lt;port&gt;/LineControl and on its "/Internal" address.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LineControlService : IAnyRequest, IDisposable
    {
        public const int AdapterLicenceErrorCode = 100100;
        public const string AdapterLicenceMessage = "The LineControl adapter has no licence.";

        private readonly ServiceHost _host;

        public LineControlService(int nPort)
        {
            Address = string.Format("http://127.0.0.1:{0}/LineControl", nPort);
            _host = new ServiceHost(this);
            // The longer address first: Mono hands a request to the first listener whose address
            // begins the request's.
            _host.AddServiceEndpoint(typeof(IAnyRequest), new BasicHttpBinding(), Address + "/Internal");
            _host.AddServiceEndpoint(typeof(IAnyRequest), new BasicHttpBinding(), Address);
            _host.Open();
        }

        public string Address { get; private set; }

        public Message Process(Message request)
        {
            SiplaceProLineControlFault detail = new SiplaceProLineControlFault
            {
                ErrorCode = AdapterLicenceErrorCode,
                ExtendedMessage = AdapterLicenceMessage
            };
            MessageFault fault = MessageFault.CreateFault(FaultCode.CreateSenderFaultCode(null),
                                                          new FaultReason(AdapterLicenceMessage), detail);
            return Message.CreateMessage(request.Version, fault, "http://www.w3.org/2005/08/addressing/soap/fault");
        }

        public void Dispose()
        {
            try
            {
                _host.Close();
            }
            catch (CommunicationException)
            {
                _host.Abort();
            }
        }
    }
}
