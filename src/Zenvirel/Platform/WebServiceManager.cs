namespace Zenvirel.Platform
{
    using System.Web.Services.Protocols;
    using log4net;
    using log4net.Config;
    using Zenvirel.WebServices.Community;
    using Zenvirel.WebServices.Configuration;
    using Zenvirel.WebServices.Discovery;
    using Zenvirel.WebServices.Fulfillment;

    /// <summary>
    /// Thread-safe singleton that provides various Zenvirel services via their
    /// Web Service interface.
    /// </summary>
    public class WebServiceManager
    {
        private static ILog log_ = LogManager.GetLogger ("WebServiceManager");

        private WebServiceManager ()
        {
        }
        
        private Configurator configurator_;

        private Configurator Configurator
        {
            get
            {
                // The Configurator is created lazily from the application settings unless Init has
                // already set one.
                lock(this)
                {
                    if (configurator_ == null)
                    {
                        configurator_ = new Configurator();
                    }
                    return configurator_;
                }
            }
        }

        private CommunityService communityService_;
        private DiscoveryService discoveryService_;
        private FulfillmentService fulfillmentService_;

        /// <summary>
        /// Singleton. Use this method to retrieve the WebServiceManager reference.
        /// </summary>
        public static WebServiceManager Instance
        {
            get
            {
                return SingletonFactory.singleton_;
            }
        }

        /// <summary>
        /// Initializes the Web Service Manager with the given retailer ID.
        /// This method is optional and can be called to override what is
        /// defined in the configuration file.
        /// </summary>
        /// <param name="retailerId"></param>
        public void Init (string retailerId)
        {
            lock(this)
            {
                // Replacing the Configurator does not reset proxies that were already created;
                // they keep the URL they were built with, so Init must run before the first
                // service is requested.
                configurator_ = new Configurator(retailerId);
            }
        }

        /// <summary>
        /// Initializes the Web Service Manager with the given retailer id and configuration
        /// service url.
        /// This method is optional and can be called to override what is defined in
        /// the configuration file.
        /// </summary>
        /// <param name="retailerId"></param>
        /// <param name="configurationServiceUrl"></param>
        public void Init (string retailerId, string configurationServiceUrl)
        {
            lock(this)
            {
                configurator_ = new Configurator(retailerId, configurationServiceUrl);
            }
        }

        /// <summary>
        /// Gets the retailer ID either given to the Init() method or
        /// defined in the configuration file
        /// </summary>
        public string RetailerId
        {
            get
            {
                return Configurator.RetailerId;
            }
        }

        /// <summary>
        /// Gets the Community service Web Services proxy
        /// </summary>
        public CommunityService CommunityService
        {
            get
            {
                lock(this)
                {
                    // Each proxy is built once and then shared by all callers; its URL comes from
                    // the settings or the configuration service on first use.
                    if (communityService_ == null)
                    {
                        communityService_ = new CommunityService ();
                        communityService_.Url = Configurator.CommunityServiceUrl;
                        log_.InfoFormat("Community Service initialized. Url=" + communityService_.Url);
                    }
                    return communityService_;
                }
            }
        }
        
        /// <summary>
        /// Gets the Discovery service Web Services proxy
        /// </summary>
        public DiscoveryService DiscoveryService
        {
            get
            {
                lock(this)
                {
                    if (discoveryService_ == null)
                    {
                        discoveryService_ = new DiscoveryService ();
                        discoveryService_.Url = Configurator.DiscoveryServiceUrl;
                        log_.InfoFormat("Discovery Service initialized. Url=" + discoveryService_.Url);
                    }
                    return discoveryService_;
                }
            }
        }
        
        /// <summary>
        /// Gets the Fulfillment service Web Services proxy
        /// </summary>
        public FulfillmentService FulfillmentService
        {
            get
            {
                lock(this)
                {
                    if (fulfillmentService_ == null)
                    {
                        // The fulfillment proxy is the logging subclass, so all fulfillment
                        // traffic goes to the debug trace.
                        fulfillmentService_ = new FulfillmentServiceEx ();
                        fulfillmentService_.Url = Configurator.FulfillmentServiceUrl;
                        log_.Info("Fulfillment Service initialized. Url=" + fulfillmentService_.Url);
                    }
                    return fulfillmentService_;
                }
            }
        }

        class SingletonFactory
        {
            internal static readonly WebServiceManager singleton_;

            /// <summary>
            /// The static constructor runs once, on first access to Instance, and the runtime makes
            /// that initialization thread-safe without an explicit lock.
            /// </summary>
            static SingletonFactory()
            {
                singleton_ = new WebServiceManager();
            }
        }
    }
}
