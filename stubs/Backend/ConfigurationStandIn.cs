// Stand-in for ZenviRel's configuration service: it names this back end's own services.
using Zenvirel.Platform;
using Zenvirel.WebServices.Configuration;

namespace Zenvirel.Stubs.Backend
{
	public class ConfigurationStandIn
	{
		private readonly string prefix_;

		public ConfigurationStandIn(string prefix)
		{
			prefix_ = prefix;
		}

		public bool IsAlive()
		{
			return true;
		}

		public ServiceConfiguration GetServiceConfiguration(string retailerId, Service service)
		{
			if(string.IsNullOrEmpty(retailerId))
			{
				throw new FaultException(PlatformError.E_INVALID_REQUEST);
			}
			if(service != Service.Fulfillment && service != Service.Discovery && service != Service.Community)
			{
				return null;
			}
			ServiceConfiguration configuration = new ServiceConfiguration();
			configuration.location = prefix_ + service + "Service";
			return configuration;
		}
	}
}
