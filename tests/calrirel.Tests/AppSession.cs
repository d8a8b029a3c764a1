using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using calrirel.ApiServer;
using calrirel.Device;
using Newtonsoft.Json;

namespace calrirel.Tests
{
    /// <summary>
    /// The stand-in server on a free loopback port, and the app booted on the device stand-in with
    /// its own data folder, as a user runs them.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        public static readonly Guid DemoBuyerId = new Guid("25320c5e-f58a-4b1f-b63a-8ee07a840bff");

        private readonly IDisposable _server;
        public string ServerUri { get; }
        public string DataFolder { get; }
        public Phone Phone { get; private set; }

        private AppSession()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ServerUri = "http://127.0.0.1:" + port + "/";
            _server = ApiServerHost.Start(ServerUri.TrimEnd('/'));
            Environment.SetEnvironmentVariable("CALRIREL_API_URI", ServerUri);
            DataFolder = Path.Combine(Path.GetTempPath(), "calrirel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            TestSetup.ResetSession();
        }

        /// <summary>The server alone (no phone).</summary>
        public static AppSession ServerOnly() => new AppSession();

        /// <summary>A first start: no data on the device.</summary>
        public static AppSession FirstStart()
        {
            var session = new AppSession();
            session.Boot();
            return session;
        }

        /// <summary>A start as the verified demo buyer, past the intro.</summary>
        public static AppSession AsDemoBuyer()
        {
            var session = new AppSession();
            session.WritePreferences(new Dictionary<string, object>
            {
                ["firstStart"] = false,
                ["isMobileNumberEntered"] = true,
                ["isMobileNumberVerified"] = true,
                ["mobileNumber"] = "09120000000",
                ["buyerid"] = DemoBuyerId.ToString()
            });
            session.Boot();
            return session;
        }

        public void WritePreferences(Dictionary<string, object> preferences)
        {
            File.WriteAllText(Path.Combine(DataFolder, "shared_prefs.json"), JsonConvert.SerializeObject(preferences));
        }

        public Dictionary<string, object> ReadPreferences()
        {
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(Path.Combine(DataFolder, "shared_prefs.json")));
        }

        /// <summary>Switches the phone off and on again, keeping its data.</summary>
        public string Boot()
        {
            Phone?.Dispose();
            TestSetup.ResetSession();
            Phone = Phone.Boot(DataFolder);
            return Phone.Screen();
        }

        public string Run(string command) => Phone.Run(command);

        /// <summary>The server goes down; the phone keeps running.</summary>
        public void StopServer() => _server.Dispose();

        public void Dispose()
        {
            Phone?.Dispose();
            _server.Dispose();
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }
}
