using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace ZenbeRia.Tests
{
    // The WordPress sign-in stand-in, on a free loopback port, with the user alice:secret; the app
    // is pointed at it through WP_API_URL, as the README says.
    public sealed class Site : IDisposable
    {
        readonly Process server;

        public Site()
        {
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var prefix = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            server = Process.Start(new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "WordPressServer.dll"), prefix, "alice:secret" })
            {
                RedirectStandardOutput = true
            });
            server.StandardOutput.ReadLine();
            ApiUrl = prefix + "wp-json/";
            Environment.SetEnvironmentVariable("WP_API_URL", ApiUrl);
        }

        public string ApiUrl { get; }

        public void Dispose()
        {
            server.Kill();
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }
}
