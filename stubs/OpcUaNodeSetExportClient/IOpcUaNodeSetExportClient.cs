// Stand-in for the export client library that the ElreVia environment hands to the plug-in (not to be
// had): its interface and exception, as the plug-in calls them.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ELREVIA.OpcUaNodeSetExportClient
{
    /// <summary>
    /// Reads the nodes of one namespace from an OPC UA server and writes them as a NodeSet2 file.
    /// </summary>
    public interface IOpcUaNodeSetExportClient
    {
        /// <summary>
        /// Sets the application description that the client presents to the server.
        /// </summary>
        void ConfigureClient(string applicationName, string applicationUri, string productUri);

        /// <summary>
        /// Connects and opens a session, then closes it; false with the reason when that fails.
        /// </summary>
        bool TestConnection(string url, out string errorText);

        /// <summary>
        /// Writes the nodes of nameSpace to destinationFilePath; progress goes to stateCallback when it
        /// is not null. Failures raise OpcUaNodeSetExportException.
        /// </summary>
        Task CreateNodesetFileAsync(string url, string nameSpace, string destinationFilePath, CancellationToken token, Action<string> stateCallback);
    }

    /// <summary>
    /// Raised when an export fails.
    /// </summary>
    public class OpcUaNodeSetExportException : Exception
    {
        public OpcUaNodeSetExportException(string message) : base(message)
        {
        }
    }
}
