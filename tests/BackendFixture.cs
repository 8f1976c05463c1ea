using System;
using System.Configuration;
using System.IO;
using Xunit;
using Zenvirel.Platform.EcommStub;
using Zenvirel.Stubs.Backend;

namespace Zenvirel.Tests
{
    /// <summary>
    /// The stand-in back end, started in-process once for the tests that use it, on the prefix
    /// of the configuration service's setting.
    /// </summary>
    public class BackendFixture : IDisposable
    {
        public BackendFixture()
        {
            Uri configuration = new Uri(ConfigurationManager.AppSettings["Zenvirel.WebServices.Configuration.ConfigurationService"]);
            MediaFolder = Path.Combine(Path.GetTempPath(), "zenvirel-media-" + Guid.NewGuid());
            Directory.CreateDirectory(MediaFolder);
            Server = new BackendServer(configuration.GetLeftPart(UriPartial.Authority) + "/", MediaFolder);
            Server.Start();
        }

        public BackendServer Server { get; private set; }

        public string MediaFolder { get; private set; }

        /// <summary>
        /// A new account made through EcommStub, as a client makes it, and its token for RT.
        /// </summary>
        public string NewAccount(out string userName)
        {
            userName = "user-" + Guid.NewGuid().ToString("N");
            EcommStub ecomm = new EcommStub();
            ecomm.CreateUser("RT", userName, "secret", true);
            return ecomm.GetAuthenticationToken("RT", userName, "secret");
        }

        public void Dispose()
        {
            Server.Dispose();
            Directory.Delete(MediaFolder, true);
        }
    }

    [CollectionDefinition("Backend")]
    public class BackendCollection : ICollectionFixture<BackendFixture>
    {
    }
}
