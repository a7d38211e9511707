/*
 * Starts the Node.js OPC UA server script as a child process, points it at the sample NodeSet
 * file, and serves a URL that tests connect to. The script directory is read from assembly
 * metadata on the client assembly. The constructor blocks until the server reports it is
 * listening, and Dispose kills the process.
 */
using ELREVIA.OpcUaNodeSetExportClient;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace ELREVIA.OpcUaNodeSetExportWin.Tests
{
    /// <summary>
    /// The OPC UA server stand-in (stubs/OpcUaNode/server.js) with the sample NodeSet2 file, on a
    /// free loopback port, for the tests of one class.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        public const string SAMPLE_NAMESPACE = "urn:elrevia:sample-controller";

        private readonly Process m_process;

        public StandInServer()
        {
            string directory = typeof(NodeOpcUaExportClient).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "OpcUaNodeDirectory").Value;
            // Binding to port 0 makes the OS pick a free port. The listener is stopped right away
            // so the server can bind that same port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            m_process = Process.Start(new ProcessStartInfo("node", $"server.js {port} Sample.NodeSet2.xml")
            {
                WorkingDirectory = directory,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line;
            // Reading stdout up to the "listening on" line makes the constructor return only once
            // the server is ready. A null line ends the loop if the process exits.
            while (null != (line = m_process.StandardOutput.ReadLine()) && !line.StartsWith("listening on"))
            {
            }

            Url = $"opc.tcp://127.0.0.1:{port}";
        }

        public string Url { get; }

        /// <summary>
        /// A path in a new, empty folder.
        /// </summary>
        public static string TempFile(string name)
        {
            // The "N" format gives a 32-hex-digit folder name with no hyphens, so every call gets
            // a new, empty folder.
            return Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName, name);
        }

        public void Dispose()
        {
            // The process has no shutdown request, so it is killed and then its handle is
            // released.
            m_process.Kill();
            m_process.Dispose();
        }
    }
}
