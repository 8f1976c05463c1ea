/*
 * Resolves the retailer ID and the endpoint URLs of the community, discovery and fulfillment
 * services. Every constructor funnels into Init. Init takes explicit arguments or falls back to
 * the application settings, rejects a missing retailer ID or configuration service URL, and
 * preloads any service URLs already present in the settings. A service URL absent from the
 * settings is fetched on first access from the configuration service, whose proxy is itself
 * created on first need, and the answer is cached in its field. The lazy getters all lock on the
 * instance, so concurrent first accesses resolve each value once.
 */
namespace Zenvirel.Platform
{
    using log4net;
    using log4net.Config;
    using System;
    using System.Web.Services.Protocols;
    using System.Configuration;
    using Zenvirel.WebServices.Configuration;
    using Zenvirel.Utilities;

    /// <summary>
    /// Configurator fetches various URLs from Configuration Service
    /// </summary>
    class Configurator
    {
        private static ILog log_ = LogManager.GetLogger ("Configurator");
        
        /// <summary>
        /// Set once by Init and never changed afterwards; it is passed to every remote lookup.
        /// </summary>
        private string retailerId_;
        private string configurationServiceUrl_;
        private ConfigurationService configurationService_;
        /// <summary>
        /// These three URL fields stay null until they are filled, either from the settings in Init
        /// or by the first remote lookup in their getters; null is what marks a value as still
        /// unknown.
        /// </summary>
        private string communityServiceUrl_;
        private string discoveryServiceUrl_;
        private string fulfillmentServiceUrl_;

        /// <summary>
        /// Only null arguments fall back to the settings, and an empty string is kept as given and
        /// then rejected. For example, Init("", null) throws for retailerId without consulting the
        /// configuration file.
        /// </summary>
        private void Init (string retailerId, string configurationServiceUrl)
        {
            log_.Debug (">> Init(retailerId=" + retailerId + ", configurationServiceUrl=" + configurationServiceUrl + ")");

            retailerId_ = retailerId;
            if (retailerId_ == null)
            {
                retailerId_ = ConfigurationSettings.AppSettings["retailerId"];
                log_.Debug ("RetailerId loaded from configuration file: " + retailerId_);
            }

            // Runs after the fallback, so a setting that is absent or blank fails here too.
            if (StringUtils.IsNullOrEmpty (retailerId_))
            {
                string e = "The retailer ID is null or empty. Make sure you pass a valid retailerId to this method or it is defined in the configuration file.";
                
                throw new ArgumentException (e, "retailerId");
            }

            configurationServiceUrl_ = configurationServiceUrl;

            if (configurationServiceUrl_ == null)
            {
                configurationServiceUrl_ = ConfigurationSettings.AppSettings["Zenvirel.WebServices.Configuration.ConfigurationService"];
                log_.Debug("ConfigurationServiceUrl loaded from configuration file: " + configurationServiceUrl_);
            }

            if (StringUtils.IsNullOrEmpty (configurationServiceUrl_))
            {
                string e = "The configuration service URL is null or empty. Make sure you pass a valid URL to this method or it is defined in the configuration file.";

                throw new ArgumentException (e, "configurationServiceUrl");
            }

            // Settings take precedence over the configuration service: a URL found here is never
            // asked of the server, and a missing key leaves the field null for lazy lookup.
            communityServiceUrl_  = ConfigurationSettings.AppSettings["Zenvirel.WebServices.Community.CommunityService"];
            discoveryServiceUrl_  = ConfigurationSettings.AppSettings["Zenvirel.WebServices.Discovery.DiscoveryService"];
            fulfillmentServiceUrl_ = ConfigurationSettings.AppSettings["Zenvirel.WebServices.Fulfillment.FulfillmentService"];

            if (communityServiceUrl_ != null)
            {
                log_.Debug("CommunityServiceUrl loaded from configuration file: " + communityServiceUrl_);
            }
            if (discoveryServiceUrl_ != null)
            {
                log_.Debug("DiscoveryServiceUrl loaded from configuration file: " + discoveryServiceUrl_);
            }
            if (fulfillmentServiceUrl_ != null)
            {
                log_.Debug("FulfillmentServiceUrl loaded from configuration file: " + fulfillmentServiceUrl_);
            }

            log_.Debug ("<< Init(retailerId=" + retailerId_ + ", configurationServiceUrl=" + configurationServiceUrl_ + ")");
        }

        /// <summary>
        /// Creates the web service proxy only when a URL getter first needs the server, so a
        /// configurator whose URLs all come from the settings never builds one.
        /// </summary>
        private ConfigurationService ConfigurationService
        {
            get
            {
                // The URL getters call this while already holding the same lock; Monitor locks are
                // re-entrant, so the nested lock on the same thread does not block.
                lock (this)
                {
                    if (configurationService_ == null)
                    {
                        if (configurationServiceUrl_ == null)
                        {
                            throw new ApplicationException("Unable to use the Configuration Service because the configuration URL was not found in the configuration file.");
                        }

                        configurationService_ = new ConfigurationService();
                        configurationService_.Url = configurationServiceUrl_;
                        
                        log_.Info("ConfigurationService created. URL = " + configurationService_.Url);
                    }

                    return configurationService_;
                }
            }
        }

        /// <summary>
        /// Constructor, retrieves the retailer ID from the configuration file.
        /// </summary>
        public Configurator ()
        {
            Init (null, null);
        }

        /// <summary>
        /// Constructor, retrieves the configuration URL from the configuration file.
        /// </summary>
        /// <param name="retailerId"></param>
        public Configurator (string retailerId)
        {
            Init (retailerId, null);
        }

        /// <summary>
        /// Either argument may be null, and each null one falls back to the settings on its own.
        /// </summary>
        public Configurator (string retailerId, string configurationServiceUrl)
        {
            Init (retailerId, configurationServiceUrl);
        }

        /// <summary>
        /// Gets the retailer ID sent to the constructor or loaded from the configuration file
        /// </summary>
        public string RetailerId
        {
            get
            {
                return retailerId_;
            }
        }

        /// <summary>
        /// Gets the Community Service URL from the Configuration Service
        /// </summary>
        public string CommunityServiceUrl
        {
            get
            {
                lock(this)
                {
                    // If the server reports a null location the field stays null, and the next
                    // access asks the server again.
                    if (communityServiceUrl_ == null)
                    {
                        // The retailer ID and the enum value together select the configuration to
                        // fetch. The call goes over the network, and any SOAP or transport
                        // exception reaches the caller with nothing cached.
                        communityServiceUrl_ = ConfigurationService.GetServiceConfiguration(RetailerId, Service.Community).location;
                        log_.Debug("CommunityServiceUrl retrieved from server: " + communityServiceUrl_);
                    }
                    return communityServiceUrl_;
                }
            }
        }

        /// <summary>
        /// Gets the Discovery Service URL from the Configuration Service
        /// </summary>
        public string DiscoveryServiceUrl
        {
            get
            {
                lock(this)
                {
                    if (discoveryServiceUrl_ == null)
                    {
                        discoveryServiceUrl_ = ConfigurationService.GetServiceConfiguration(RetailerId, Service.Discovery).location;
                        log_.Debug("DiscoveryServiceUrl retrieved from server: " + discoveryServiceUrl_);
                    }
                    return discoveryServiceUrl_;
                }
            }
        }

        /// <summary>
        /// Gets the Fulfillment Service URL from the Configuration Service
        /// </summary>
        public string FulfillmentServiceUrl
        {
            get
            {
                lock(this)
                {
                    if (fulfillmentServiceUrl_ == null)
                    {
                        // Same lazy pattern as the community URL, keyed by Service.Fulfillment.
                        fulfillmentServiceUrl_ = ConfigurationService.GetServiceConfiguration(RetailerId, Service.Fulfillment).location;
                        log_.Debug("FulfillmentServiceUrl retrieved from server: " + fulfillmentServiceUrl_);
                    }
                    return fulfillmentServiceUrl_;
                }
            }
        }
        
        /// <summary>
        /// Gets the current Configuration Service URL
        /// </summary>
        public string ConfigurationServiceUrl
        {
            get
            {
                return configurationServiceUrl_;
            }
        }
    }
}
