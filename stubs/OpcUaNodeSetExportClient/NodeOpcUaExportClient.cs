// Stand-in for the export client library that the ElreVia environment hands to the plug-in (not to be
// had): a small working replacement that hands the OPC UA work to the npm package node-opcua-client
// through ../OpcUaNode/export.js, run with Node.js.
using _3S.ElreVia.Core.Components;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace ELREVIA.OpcUaNodeSetExportClient
{
    [TypeGuid("{E6169417-AEEA-4EF4-B0C4-58F731437CA9}")]
    public class NodeOpcUaExportClient : IOpcUaNodeSetExportClient
    {
        #region Consts
        /// <summary>
        /// Starts the line with which the script reports why it failed.
        /// </summary>
        private const string ERROR_PREFIX = "error: ";

        private static readonly string SCRIPT_PATH = Path.Combine(
            typeof(NodeOpcUaExportClient).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "OpcUaNodeDirectory").Value,
            "export.js");
        #endregion

        private string m_applicationName = "OpcUaNodeSetExportClient";
        private string m_applicationUri = "urn:localhost:OpcUaNodeSetExportClient";

        #region IOpcUaNodeSetExportClient members

        /// <summary>
        /// node-opcua presents a product URI of its own, so only the name and the application URI
        /// reach the server.
        /// </summary>
        public void ConfigureClient(string applicationName, string applicationUri, string productUri)
        {
            m_applicationName = applicationName;
            m_applicationUri = applicationUri;
        }

        public bool TestConnection(string url, out string errorText)
        {
            errorText = RunScript(CancellationToken.None, null, "test", url, m_applicationName, m_applicationUri);
            return null == errorText;
        }

        public Task CreateNodesetFileAsync(string url, string nameSpace, string destinationFilePath, CancellationToken token, Action<string> stateCallback)
        {
            return Task.Run(() =>
            {
                string errorText = RunScript(token, stateCallback, "export", url, m_applicationName, m_applicationUri, nameSpace, destinationFilePath);
                token.ThrowIfCancellationRequested();
                if (null != errorText)
                {
                    throw new OpcUaNodeSetExportException(errorText);
                }
            });
        }
        #endregion

        /// <summary>
        /// Runs the script until it ends or the token is cancelled; hands its progress lines to
        /// stateCallback and returns null on success, else the reason it failed.
        /// </summary>
        private static string RunScript(CancellationToken token, Action<string> stateCallback, params string[] arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("node", string.Join(" ", new[] { SCRIPT_PATH }.Concat(arguments).Select(Quote)))
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };
            string errorText = null;

            try
            {
                using (Process process = Process.Start(startInfo))
                using (token.Register(() => { if (!process.HasExited) process.Kill(); }))
                {
                    string line;
                    while (null != (line = process.StandardOutput.ReadLine()))
                    {
                        if (line.StartsWith(ERROR_PREFIX))
                        {
                            errorText = line.Substring(ERROR_PREFIX.Length);
                        }
                        else
                        {
                            stateCallback?.Invoke(line);
                        }
                    }

                    process.WaitForExit();
                    if (0 != process.ExitCode && null == errorText)
                    {
                        errorText = string.Format("The export script ended with exit code {0}.", process.ExitCode);
                    }
                }
            }
            catch (Win32Exception e)
            {
                errorText = "Node.js could not be started: " + e.Message;
            }

            return errorText;
        }

        private static string Quote(string argument)
        {
            return "\"" + argument.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
