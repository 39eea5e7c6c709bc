using System.Timers;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using Cyretix.As.Oib.WS.Eventing;
using Cyretix.As.Oib.WS.Eventing.Contracts;
using Cyretix.As.Oib.SiplacePro.LineControl.Contracts;
using Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Objects;

namespace Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Interfaces
{
    /// <summary>
    /// Interface for download event listener.
    /// </summary>
    public interface IDownloadEventListener
    {
        /// <summary>
        /// Starts Listener for download requests
        /// </summary>
        void StartListener();

        /// <summary>
        /// Starts Listener for download requests
        /// </summary>
        /// <param name="strCallbackEndpoint">The registration callback endpoint.</param>
        void StartListener(string strCallbackEndpoint);

        /// <summary>
        /// Stops listener
        /// </summary>
        void StopListener();
    }
}
