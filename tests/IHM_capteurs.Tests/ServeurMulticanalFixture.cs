/*
 * Starts the multichannel server executable as a child process on a free loopback port, waits
 * until it accepts TCP connections, and kills it on Dispose. xUnit creates one instance for the
 * whole ServeurMulticanal collection, so every test class there shares the same process and Port,
 * and their tests run one at a time. A derived fixture can pass one environment variable to the
 * server. If the server never answers, the constructor kills it and throws with the server's
 * captured output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace IHM_capteurs.Tests
{
    /// <summary>
    /// Lance le remplaçant du serveur multicanal (stubs/MulticanalServer, avec mono) sur un port
    /// libre de 127.0.0.1 pour les tests de sa collection, et l'arrête à la fin.
    /// </summary>
    public class ServeurMulticanalFixture : IDisposable
    {
        private readonly Process _serveur;
        /// <summary>
        /// Collects stdout and stderr lines; it is locked because the data events are raised on
        /// other threads.
        /// </summary>
        private readonly StringBuilder _sortie = new StringBuilder();

        public ushort Port { get; private set; }

        public ServeurMulticanalFixture() : this(null, null)
        {
        }

        // Serveur lancé avec une variable d'environnement (ex. LH_VERSION=2 : enregistreur LH V2).
        protected ServeurMulticanalFixture(string sVariable, string sValeur)
        {
            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // server can bind that port.
            TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            Port = (ushort)((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();

            // Le dossier de sortie des tests (pas la copie "shadow" du test runner).
            string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ServeurMulticanalFixture).Assembly.CodeBase).LocalPath), "MulticanalServer.exe");
            // Under Mono the .exe is launched through the mono command with its quoted path as
            // first argument; otherwise it runs directly. The port is the server's only other
            // argument.
            bool mono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + Port);
            // UseShellExecute must be false for both stream redirection and environment variables.
            psi.UseShellExecute = false;
            if (sVariable != null)
                psi.EnvironmentVariables[sVariable] = sValeur;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            _serveur = Process.Start(psi);
            _serveur.OutputDataReceived += (s, e) => { lock (_sortie) _sortie.AppendLine(e.Data); };
            _serveur.ErrorDataReceived += (s, e) => { lock (_sortie) _sortie.AppendLine(e.Data); };
            // Reading asynchronously keeps both pipes drained, so the server cannot block on a
            // full output buffer.
            _serveur.BeginOutputReadLine();
            _serveur.BeginErrorReadLine();

            Stopwatch sw = Stopwatch.StartNew();
            // Polls for up to 20 s: a successful connect means the server is listening. A refusal
            // retries after 100 ms, unless the process has already exited.
            while (sw.ElapsedMilliseconds < 20000)
            {
                try
                {
                    using (TcpClient essai = new TcpClient())
                    {
                        essai.Connect(IPAddress.Loopback, Port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    if (_serveur.HasExited)
                        break;
                    Thread.Sleep(100);
                }
            }
            // Kills the process before throwing, so it does not outlive the failed fixture; the
            // message carries the command line, the exit state and all output.
            Dispose();
            throw new InvalidOperationException("Le serveur multicanal ne répond pas sur le port " + Port + " (" + psi.FileName + " " + psi.Arguments + ", fin " + (_serveur.HasExited ? _serveur.ExitCode.ToString() : "non") + ") : " + _sortie);
        }

        public void Dispose()
        {
            try
            {
                // Kills only a running process, then waits up to 5 s; any
                // InvalidOperationException from these calls is swallowed so Dispose never throws.
                if (!_serveur.HasExited)
                    _serveur.Kill();
                _serveur.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
        }
    }

    /// <summary>
    /// Binds the collection name used by the test classes to this fixture.
    /// </summary>
    [CollectionDefinition("ServeurMulticanal")]
    public class ServeurMulticanalCollection : ICollectionFixture<ServeurMulticanalFixture>
    {
    }
}
