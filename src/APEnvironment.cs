using _3S.ElreVia.Core;
using _3S.ElreVia.Core.Components;
using ELREVIA.OpcUaNodeSetExportClient;
using ELREVIA.OpcUaNodeSetExportWin.TestAutomation;
using System.Linq;
using System.Windows.Forms;

namespace ELREVIA.OpcUaNodeSetExportWin
{
    /// <summary>
    /// The services that the ElreVia environment hands to the plug-in.
    /// </summary>
    internal static class APEnvironment
    {
        /// <summary>
        /// The host's engine.
        /// </summary>
        public static IEngine Engine { get { return ComponentManager.Engine; } }

        /// <summary>
        /// The host's main window, owner of the dialogs; null when the host has no window.
        /// </summary>
        public static Form FrameForm { get { return ComponentManager.FrameForm; } }

        /// <summary>
        /// The export client that the host loaded.
        /// </summary>
        public static IOpcUaNodeSetExportClient OpcUaNodeSetExportClient
        {
            get { return ComponentManager.CreateComponents<IOpcUaNodeSetExportClient>().FirstOrDefault(); }
        }

        /// <summary>
        /// The test automation registry; null when none is loaded.
        /// </summary>
        public static ITestableUIRegistry TestableUIRegistryOrNull
        {
            get { return ComponentManager.CreateComponents<ITestableUIRegistry>().FirstOrDefault(); }
        }
    }
}
