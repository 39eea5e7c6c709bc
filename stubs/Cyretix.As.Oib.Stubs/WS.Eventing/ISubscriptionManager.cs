// Stand-in for the maker's WS-Eventing library (Cyretix.As.Oib.WS.Eventing.Contracts), which cannot
// be had: the subscription manager's service contract.
using System.ServiceModel;
using Cyretix.As.Oib.WS.Eventing.Contracts.Messages;

namespace Cyretix.As.Oib.WS.Eventing.Contracts.Service
{
    [ServiceContract]
    public interface ISubscriptionManager
    {
        [OperationContract]
        SubscribeResponse Subscribe(SubscribeRequest request);

        [OperationContract]
        void Unsubscribe(UnsubscribeRequest request);
    }
}
