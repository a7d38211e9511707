/*
 * Exports an OPC UA node set: it takes a server URL, a namespace and a destination file path,
 * checks them, and asks the environment's export client to write the node set file. Interactive
 * use goes through CreateBatchArgumentDictionary, which may take the namespace from the single
 * selected navigator node and collects the rest in a dialog, producing arguments with withui set
 * to "true". ExecuteBatch then validates the dictionary, throwing on bad input, and calls
 * OpcUaNodeSetExport, which either blocks on the asynchronous export or hands it to a UI runner.
 * Visibility and enablement depend on a primary project and on the current navigator selection.
 */
using _3S.ElreVia.Core.Components;
using _3S.ElreVia.NavigatorControl;
using _3S.ElreVia.Utilities;
using ELREVIA.CommunicationManager;
using ELREVIA.OpcUaNodeSetExportClient;
using ELREVIA.OpcUaNodeSetExportWin.UI.Commands;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ELREVIA.OpcUaNodeSetExportWin.Commands
{
    [TypeGuid("{151C6053-AB75-47DC-B8F8-CB54B759C8B8}")]
    public class OpcUaNodeSetExportCommand : OpcUaAbstractCommand
    {
        #region Constructors

        public static Guid TypeGuid
        {
            get
            {
                return ((TypeGuidAttribute)typeof(OpcUaNodeSetExportCommand).GetCustomAttributes(typeof(TypeGuidAttribute), false)[0]).Guid;
            }
        }

        #endregion
        #region IStandardCommand2 implementation.

        public override string Name { get { return Strings.OpcUa_Node_Set_Export_Command_Name; } }

        public override string[] BatchCommand { get { return OpcUaNodeSetExportCommand.BATCH_COMMAND; } }

        public override System.Drawing.Icon SmallIcon { get { return Icons.Export; } }

        public override void ExecuteBatch(ArgumentsDictionary argumentsDictionary)
        {
            if (null == argumentsDictionary)
            {
                return;
            }

            string errorMessage;
            // All four values are checked before any export starts; the exception text combines
            // the command name with the messages of every failing check.
            if (false == ValidateArguments(argumentsDictionary, out errorMessage))
            {
                throw new ArgumentException(string.Format(Strings.OpcUa_Command_Invalid_Arguments, this.Name, errorMessage));
            }

            Uri uri;
            // Parsed again only to obtain the Uri; validation above has already accepted this
            // string, so the out Uri is set.
            ValidateUrlString(argumentsDictionary[OpcUaNodeSetExportCommand.URL_KEY], out uri, out _);
            // A missing withui means no UI; only the exact text "true" enables it, and validation
            // has already limited the value to "true" or "false".
            var withUi = argumentsDictionary.GetValueOrDefault(OpcUaNodeSetExportCommand.WITH_USER_ITF, "false") == "true";
            this.OpcUaNodeSetExport(uri, argumentsDictionary[OpcUaNodeSetExportCommand.NAMESPACE_KEY], argumentsDictionary[OpcUaNodeSetExportCommand.DESTINATION_FILE_PATH_KEY], withUi);

        }

        /// <summary>
        /// This method can be overwritten to create the parameters used in the batch command parameters
        /// </summary>
        public override ArgumentsDictionary CreateBatchArgumentDictionary(bool bInvokedByContextMenu)
        {
            string urlString = null;
            string nameSpaceString = null;
            string destinationFilePathString = null;

            // From a context menu the namespace comes from the selection when there is a primary
            // project and exactly one selected node whose object implements
            // IProvidesOpcUaNamespaceURI; otherwise it stays null and the dialog asks for it.
            if (bInvokedByContextMenu)
            {
                int primaryProjectHandle = OpcUaAbstractCommand.GetPrimaryProjectHandle();

                List<ISVNode> selectedNodes = GetSelectedNodes();

                if (-1 < primaryProjectHandle && 1 == selectedNodes.Count && selectedNodes[0].GetObjectToRead().Object is IProvidesOpcUaNamespaceURI namespaceProvider)
                {
                    nameSpaceString = namespaceProvider.OpcUaNamespaceURI;
                }
            }

            // A cancelled dialog returns null, which CreateBatchArguments passes on as null;
            // arguments built here always request the UI path.
            if (this.GetArgumentsFromDialog(ref urlString, ref nameSpaceString, ref destinationFilePathString))
            {
                return new ArgumentsDictionary
                {
                {URL_KEY, urlString},
                {NAMESPACE_KEY, nameSpaceString},
                {DESTINATION_FILE_PATH_KEY, destinationFilePathString},
                {WITH_USER_ITF, "true"}
                };
            }

            return null;
        }

        public override bool IsVisible(bool bContextMenu)
        {
            // Always shown outside context menus; in a context menu only when IsMatch accepts the
            // selection.
            return !bContextMenu || IsMatch(GetSelectedNodes());
        }

        public override bool Enabled
        {
            get
            {
                // Depends only on a primary project existing, not on the selection.
                return OpcUaAbstractCommand.GetPrimaryProjectHandle() >= 0;

            }
        }
        #endregion

        #region OpcUaNodeSetExport
        #region member variables

        /// <summary>
        /// Keys are matched case-sensitively because ArgumentsDictionary uses the default string
        /// comparer, so "URL=..." is not found under this key.
        /// </summary>
        public const string URL_KEY = "url";

        public const string NAMESPACE_KEY = "namespace";

        public const string DESTINATION_FILE_PATH_KEY = "destinationfilepath";

        public const string WITH_USER_ITF = "withui";

        /// <summary>
        /// Returned by BatchCommand as the command's two-part batch name.
        /// </summary>
        private static readonly string[] BATCH_COMMAND = { "OPC UA", "Node Set Export" };

        internal static bool ValidateArguments(ArgumentsDictionary argumentsDictionary, out string errorMessage)
        {
            string urlString = null;
            string nameSpaceString = null;
            string destinationFilePathString = null;
            string withUi = null;

            // A null dictionary leaves url, namespace and path null so they fail; a missing withui
            // defaults to "false" and passes.
            if (null != argumentsDictionary)
            {
                urlString = argumentsDictionary.GetValueOrDefault(URL_KEY, null);
                nameSpaceString = argumentsDictionary.GetValueOrDefault(NAMESPACE_KEY, null);
                destinationFilePathString = argumentsDictionary.GetValueOrDefault(DESTINATION_FILE_PATH_KEY, null);
                withUi = argumentsDictionary.GetValueOrDefault(WITH_USER_ITF, "false");
            }

            return ValidateArguments(urlString, nameSpaceString, destinationFilePathString, withUi, out errorMessage);
        }

        internal static bool ValidateArguments(string urlString, string nameSpaceString, string destinationFilePathString, string withUi, out string errorMessage)
        {
            Uri uri;
            string validateUrlErrorMessage, validateNamespaceErrorMessage, validateDestinationFilePathErrorMessage, validateWithUiErrorMessage;

            // Uses &= rather than && so every validator runs and fills its message even after an
            // earlier failure.
            bool valid = ValidateUrlString(urlString, out uri, out validateUrlErrorMessage);
            valid &= ValidateNameSpaceString(nameSpaceString, out validateNamespaceErrorMessage);
            valid &= ValidateDestinationFilePathString(destinationFilePathString, out validateDestinationFilePathErrorMessage);
            valid &= ValidateWithUi(withUi, out validateWithUiErrorMessage);

            // The four messages are joined with spaces and passing checks contribute empty
            // strings, so when only the URL is bad the result is the URL message followed by three
            // spaces.
            errorMessage = valid ? string.Empty : string.Format("{0} {1} {2} {3}", validateUrlErrorMessage, validateNamespaceErrorMessage, validateDestinationFilePathErrorMessage, validateWithUiErrorMessage);
            return valid;
        }

        internal static bool ValidateUrlString(string urlString, out Uri uri, out string errorMessage)
        {
            uri = null;
            bool valid = false;

            try
            {
                uri = new Uri(urlString, UriKind.Absolute);
                valid = !uri.IsFile && string.Equals(uri.Scheme, "opc.tcp", StringComparison.OrdinalIgnoreCase);
            }
            catch { }

            errorMessage = valid ? string.Empty : string.Format(Strings.OpcUa_Node_Set_Export_Command_Invalid_Url, urlString);
            return valid;
        }

        internal static bool ValidateNameSpaceString(string nameSpaceString, out string errorMessage)
        {
            // Any non-blank text is accepted; no URI form is required.
            bool valid = !string.IsNullOrWhiteSpace(nameSpaceString);

            errorMessage = valid ? string.Empty : string.Format(Strings.OpcUa_Node_Set_Export_Command_Invalid_NameSpace, nameSpaceString);
            return valid;
        }

        internal static bool ValidateDestinationFilePathString(string destinationFilePathString, out string errorMessage)
        {
            bool valid = false;

            try
            {
                // Valid when neither the character check nor the FileInfo constructor throws;
                // null, empty or malformed paths fail, while the file and its folder need not
                // exist.
                LongPath.CheckForInvalidPathChars(destinationFilePathString);
                FileInfo fileInfo = new FileInfo(destinationFilePathString);
                valid = (null != fileInfo);
            }
            catch { }

            errorMessage = valid ? string.Empty : string.Format(Strings.OpcUa_Node_Set_Export_Command_Invalid_Destination_File_path, destinationFilePathString);
            return valid;
        }

        internal static bool ValidateWithUi(string withUiString, out string errorMessage)
        {
            // Case-sensitive, so "True" or null fail.
            bool valid = withUiString == "true" || withUiString == "false";
            errorMessage = valid ? string.Empty : string.Format(Strings.OpcUa_Node_Set_Export_Command_Invalid_With_Ui, withUiString);
            return valid;
        }

        protected bool GetArgumentsFromDialog(ref string urlString, ref string nameSpaceString, ref string destinationFilePathString)
        {
            bool acceptArguments = false;

            using (OpcUaNodeSetExportCommandArguments opcUaNodeSetExportCommandArguments = new OpcUaNodeSetExportCommandArguments())
            {
                string errorMessage;
                // A namespace already known from the selection is shown and locked, so the export
                // uses the namespace of the selected node.
                if (ValidateNameSpaceString(nameSpaceString, out errorMessage))
                {
                    opcUaNodeSetExportCommandArguments.NameSpaceString = nameSpaceString;
                    opcUaNodeSetExportCommandArguments.NameSpacetextBoxEnabled = false;
                }
                // Modal over the main frame; the ref values change only when the user confirms
                // with OK, and the using block disposes the dialog either way.
                if (DialogResult.OK == opcUaNodeSetExportCommandArguments.ShowDialog(APEnvironment.FrameForm))
                {
                    urlString = opcUaNodeSetExportCommandArguments.UrlString;
                    nameSpaceString = opcUaNodeSetExportCommandArguments.NameSpaceString;
                    destinationFilePathString = opcUaNodeSetExportCommandArguments.DestinationFilePathString;
                    acceptArguments = true;
                }
            }

            return acceptArguments;
        }

        /// <summary>
        /// Tests the type reported by the node's meta object stub, while
        /// CreateBatchArgumentDictionary tests the object returned by GetObjectToRead, so the two
        /// checks use different sources.
        /// </summary>
        private bool IsMatch(List<ISVNode> selectedNodes) => OpcUaAbstractCommand.GetPrimaryProjectHandle() > -1
        && 1 == selectedNodes.Count
            && typeof(IProvidesOpcUaNamespaceURI).IsAssignableFrom(selectedNodes[0].GetMetaObjectStub().ObjectType);

        private List<ISVNode> GetSelectedNodes()
        {
            // Returns an empty list, never null, when the active view is not a navigator or
            // nothing is selected, so callers can test Count directly.
            INavigatorControl3 navCtrl = APEnvironment.Engine.Frame?.ActiveView as INavigatorControl3;

            if (null != navCtrl && navCtrl.SelectedSVNodes.Any())
            {
                return navCtrl.SelectedSVNodes.ToList();
            }

            return new List<ISVNode>();
        }

        public void OpcUaNodeSetExport(Uri uri, string nameSpace, string destinationFilePath, bool withUi)
        {
            IOpcUaNodeSetExportClient client = APEnvironment.OpcUaNodeSetExportClient;
            // The client is configured again on every export; its application URI includes the
            // machine name.
            client.ConfigureClient("ELREVIA OpcUa Nodeset Export Client", "urn:" + Environment.MachineName + ":opcua.nodesetexport.ELREVIA", "https://nodeset-export.example");
            if (!withUi)
            {
                // The async export runs on a thread-pool thread, and Wait blocks the caller until
                // the file is written; a failure surfaces as an AggregateException from Wait, and
                // no cancellation is possible.
                Task.Run(async () => await client.CreateNodesetFileAsync(uri.ToString(), nameSpace, destinationFilePath, default(CancellationToken), null)).Wait();
            }
            else
            {
                // With UI the export is delegated to OpcUaNodeSetExportWithUI, owned by the main
                // frame window.
                new OpcUaNodeSetExportWithUI(client).DoExport(uri, nameSpace, destinationFilePath, APEnvironment.FrameForm);
            }
        }

        #endregion
        #endregion
    }
}
