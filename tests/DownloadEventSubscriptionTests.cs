/*
 * Checks that disposing a LineControl unsubscribes each download topic under its own name, and
 * that a failed unsubscribe of one topic does not stop the other. RecordingSubscriptionManager
 * answers subscribe and unsubscribe over basic HTTP on a free loopback port. For each unsubscribe
 * it keeps the topic the subscription was made for and the topic the request names. The test class
 * constructor subscribes both topics; each test then disposes the LineControl and inspects that
 * record.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Objects;
using Cyretix.As.Oib.WS.Eventing.Contracts.Data;
using Cyretix.As.Oib.WS.Eventing.Contracts.Messages;
using Cyretix.As.Oib.WS.Eventing.Contracts.Service;
using Xunit;
using LineControlProxy = Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Objects.LineControl;

namespace Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Tests
{
    /// <summary>
    /// A subscription manager on a free loopback port that records, for every unsubscribe, the
    /// topic its subscription was made for and the topic the unsubscribe names.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public sealed class RecordingSubscriptionManager : ISubscriptionManager, IDisposable
    {
        private readonly ServiceHost _host;
        /// <summary>
        /// Maps each identifier handed out by Subscribe to its topic, so Unsubscribe can recover
        /// the original topic from the identifier alone.
        /// </summary>
        private readonly Dictionary<string, string> _subscribedTopics = new Dictionary<string, string>();

        public RecordingSubscriptionManager()
        {
            Address = string.Format("http://127.0.0.1:{0}/SubscriptionManager", StandInFixture.FreePort());
            _host = new ServiceHost(this);
            _host.AddServiceEndpoint(typeof(ISubscriptionManager), new BasicHttpBinding(), Address);
            _host.Open();
        }

        public string Address { get; private set; }

        public readonly List<Tuple<string, string>> Unsubscribed = new List<Tuple<string, string>>();

        /// <summary>
        /// The unsubscribe of the subscription made for this topic fails.
        /// </summary>
        public string FailingTopic;

        public SubscribeResponse Subscribe(SubscribeRequest request)
        {
            // Identifiers count from one in subscribe order, so the first is "Subscription1" and
            // the second "Subscription2". They stay unique because the count grows by one with
            // every Add.
            string strIdentifier = "Subscription" + (_subscribedTopics.Count + 1);
            _subscribedTopics.Add(strIdentifier, request.SubscriptionTopic);
            return new SubscribeResponse
            {
                Body = new SubscribeResponseBody { SubscriptionManager = new SubscriptionManagerReference { Identifier = strIdentifier } }
            };
        }

        public void Unsubscribe(UnsubscribeRequest request)
        {
            // An identifier never handed out makes the indexer throw KeyNotFoundException.
            string strTopic = _subscribedTopics[request.Identifier];
            Unsubscribed.Add(Tuple.Create(strTopic, request.SubscriptionTopic));
            // The entry is added before the fault is thrown, so a failing unsubscribe still shows
            // in the record while the client gets a SOAP fault.
            if (strTopic == FailingTopic)
                throw new FaultException("Unsubscribe failed.");
        }

        public void Dispose()
        {
            _host.Close();
        }
    }

    /// <summary>
    /// Both topics subscribed at a subscription manager while the LineControl service is
    /// unreachable, then stopped by disposing the LineControl.
    /// </summary>
    public class DownloadEventSubscriptionTests : IDisposable
    {
        private const string RecipeTopic = "OIB:LineControl:Download";
        private const string SetupTopic = "OIB:LineControl:SetupDownload";

        private readonly RecordingSubscriptionManager _manager = new RecordingSubscriptionManager();
        /// <summary>
        /// The endpoint is one the constructor's Assert.Throws calls expect to be unreachable, so
        /// only the subscription manager answers.
        /// </summary>
        private readonly LineControlProxy _lineControl = new LineControlProxy(LineControlConnectionTests.Unreachable(), new BasicHttpBinding());

        public DownloadEventSubscriptionTests()
        {
            _lineControl.SubscriptionManagerEndpoint = _manager.Address;
            string strCallbackEndpoint = string.Format("http://127.0.0.1:{0}/DownloadReceiver", StandInFixture.FreePort());
            DownloadEventListener listener = _lineControl.DownloadEventListener;
            // Each subscribe is kept; the service's InitializeDownloadEventSender that follows it
            // fails, so each call subscribes one topic more.
            Assert.Throws<EndpointNotFoundException>(() => listener.StartListener(false, strCallbackEndpoint));
            Assert.Throws<EndpointNotFoundException>(() => listener.StartListener(true, strCallbackEndpoint));
        }

        [Fact]
        public void DisposeUnsubscribesEachTopicUnderItsOwnName()
        {
            _lineControl.Dispose();

            // The order must be recipe, then setup. Each pair must hold the same topic twice, so a
            // swapped or shared name fails the test.
            Assert.Equal(new[] { Tuple.Create(RecipeTopic, RecipeTopic), Tuple.Create(SetupTopic, SetupTopic) },
                         _manager.Unsubscribed);
        }

        [Fact]
        public void SetupTopicIsUnsubscribedEvenWhenTheRecipeUnsubscribeFails()
        {
            // Makes the recipe unsubscribe fault, after it has been recorded.
            _manager.FailingTopic = RecipeTopic;

            _lineControl.Dispose();

            // Exactly one unsubscribe must belong to the setup subscription, and it must name its
            // own topic. The recipe entry is recorded but not checked here.
            Assert.Equal(Tuple.Create(SetupTopic, SetupTopic), Assert.Single(_manager.Unsubscribed, u => u.Item1 == SetupTopic));
        }

        public void Dispose()
        {
            // Tests have already disposed the LineControl, so this is a second dispose. The
            // manager is closed last so that any unsubscribe made during this dispose can still
            // reach it.
            _lineControl.Dispose();
            _manager.Dispose();
        }
    }
}
