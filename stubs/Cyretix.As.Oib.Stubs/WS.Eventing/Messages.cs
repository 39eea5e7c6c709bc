// Stand-in for the maker's WS-Eventing library (Cyretix.As.Oib.WS.Eventing.Contracts), which cannot
// be had: the subscribe and unsubscribe messages.
using System.ServiceModel;
using Cyretix.As.Oib.WS.Eventing.Contracts.Data;

namespace Cyretix.As.Oib.WS.Eventing.Contracts.Messages
{
    /// <summary>
    /// Subscribes to one topic; Subscribe and its Delivery are created with the request.
    /// </summary>
    [MessageContract]
    public class SubscribeRequest
    {
        public SubscribeRequest()
        {
            Subscribe = new Subscribe { Delivery = new Delivery() };
        }

        [MessageHeader]
        public string SubscriptionTopic { get; set; }

        [MessageBodyMember]
        public Subscribe Subscribe { get; set; }
    }

    [MessageContract]
    public class SubscribeResponse
    {
        [MessageBodyMember]
        public SubscribeResponseBody Body { get; set; }
    }

    [MessageContract]
    public class UnsubscribeRequest
    {
        [MessageHeader]
        public string Identifier { get; set; }

        [MessageHeader]
        public string SubscriptionTopic { get; set; }
    }
}
