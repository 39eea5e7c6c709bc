namespace Cyretix.As.Oib.SiplacePro.LineControl.Proxy.Business.Interfaces
{
    /// <summary>
    /// Lets the service address be given after construction; Configure replaces the proxy, so
    /// EndpointAddress reflects the most recent call, and SubscriptionManagerEndpoint is kept
    /// separately for the event subscription side.
    /// </summary>
    public interface IConfigure
    {
        /// <summary>
        /// Allow for late binding in cases where the endpoint address is not known during class instantiation.
        /// The configure call re-instantiates the proxy with the specified endpoint address.
        /// </summary>
        /// <param name="strEndpoint">The endpoint address.</param>
        /// <param name="strBinding">The protocol binding.</param>
        void Configure(string strEndpoint, string strBinding);

        /// <summary>
        /// Override the proxy default configuration.
        /// </summary>
        /// <param name="strEndpoinConfigurationName">Name of the endpoint configuration.</param>
        void Configure(string strEndpoinConfigurationName);

        /// <summary>
        /// Gets the endpoint address.
        /// </summary>
        string EndpointAddress { get; }

        /// <summary>
        /// Gets/sets the event manager Uri
        /// </summary>
        /// <value>
        /// The subscription manager endpoint.
        /// </value>
        string SubscriptionManagerEndpoint { get; set; }
    }
}
