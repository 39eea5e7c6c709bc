// Stand-in for the maker's WS-Eventing library (Cyretix.As.Oib.WS.Eventing.Contracts), which cannot
// be had: the data of a subscription.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Cyretix.As.Oib.WS.Eventing.Contracts.Data
{
    /// <summary>
    /// How and until when notifications are to be delivered.
    /// </summary>
    [DataContract]
    public class Subscribe
    {
        [DataMember]
        public Delivery Delivery { get; set; }

        [DataMember]
        public Expires Expires { get; set; }
    }

    /// <summary>
    /// The delivery mode and the address notifications are pushed to; the address travels as its URI.
    /// </summary>
    [DataContract]
    public class Delivery
    {
        [DataMember]
        public string DeliveryMode { get; set; }

        public EndpointAddress NotifyTo { get; set; }

        [DataMember(Name = "NotifyTo")]
        private string NotifyToUri
        {
            get { return NotifyTo == null ? null : NotifyTo.Uri.ToString(); }
            set { NotifyTo = value == null ? null : new EndpointAddress(value); }
        }
    }

    [DataContract]
    public class Expires
    {
        public Expires(DateTime value)
        {
            Value = value;
        }

        [DataMember]
        public DateTime Value { get; set; }
    }

    /// <summary>
    /// The subscription manager's answer to a subscribe; Identifier names the subscription.
    /// </summary>
    [DataContract]
    public class SubscribeResponseBody
    {
        [DataMember]
        public SubscriptionManagerReference SubscriptionManager { get; set; }
    }

    [DataContract]
    public class SubscriptionManagerReference
    {
        [DataMember]
        public string Identifier { get; set; }
    }
}
