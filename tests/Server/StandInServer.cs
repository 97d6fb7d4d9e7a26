using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using RENTELIO.Selderex.Proxy;
using Unity;

namespace Selderex.Tests.Server
{
    /// <summary>
    /// Runs the game-server stand-in (stubs/SelderexServer, built with the tests) with mono on a
    /// free loopback port, and hands out 002's proxies set up as the clients' containers do.
    /// </summary>
    public sealed class StandInServer : IDisposable, IProxyConfiguration
    {
        /// <summary>
        /// The server tests run one after another: each starts a Mono process, and several at once
        /// can keep a connection from opening within the proxies' timeout on a small machine.
        /// </summary>
        public const string Collection = "Server stand-in";

        readonly Process _Process;
        readonly IUnityContainer _Container = new UnityContainer();

        public int Port { get; }

        public string ServiceAddress => $"net.tcp://127.0.0.1:{Port}";

        public StandInServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            _Process = Process.Start(new ProcessStartInfo("mono", $"\"{ServerPath()}\" {Port}")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });

            var ready = Task.Run(() =>
            {
                string line;
                while ((line = _Process.StandardOutput.ReadLine()) != null)
                {
                    if (line == $"listening on {Port}")
                        return true;
                }
                return false;
            });
            if (!ready.Wait(TimeSpan.FromSeconds(60)) || !ready.Result)
            {
                Dispose();
                throw new InvalidOperationException("The server stand-in did not start: " + _Process.StandardError.ReadToEnd());
            }

            _Container.RegisterInstance<IProxyConfiguration>(this);
            new ContainerConfigurator().ConfigureTypes(_Container);
        }

        public T Proxy<T>()
        {
            return _Container.Resolve<T>();
        }

        /// <summary>
        /// stubs/SelderexServer/bin/&lt;configuration&gt;/net48/SelderexServer.exe, the
        /// configuration being the tests' own (bin/&lt;configuration&gt;/net10.0).
        /// </summary>
        static string ServerPath()
        {
            var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var configuration = output.Parent.Name;
            for (var dir = output; dir != null; dir = dir.Parent)
            {
                var exe = Path.Combine(dir.FullName, "stubs", "SelderexServer", "bin", configuration, "net48", "SelderexServer.exe");
                if (File.Exists(exe))
                    return exe;
            }
            throw new FileNotFoundException("SelderexServer.exe is not built");
        }

        public void Dispose()
        {
            try
            {
                _Process.StandardInput.Close();
                if (!_Process.WaitForExit(5000))
                    _Process.Kill();
            }
            catch (InvalidOperationException)
            {
            }
            _Process.Dispose();
            _Container.Dispose();
        }
    }
}
