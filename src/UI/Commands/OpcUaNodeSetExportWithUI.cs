/*
 * Runs an OPC UA nodeset export on a thread-pool task while this form is shown as a modal progress
 * dialog. The task writes status text into _currentState and sets _exportFinished when the export
 * completes. A WinForms timer on the UI thread copies that text into the read-only box and closes
 * the form once the flag is set. Cancel fires the token handed to the client and sets the same
 * flag.
 */
using ELREVIA.OpcUaNodeSetExportClient;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ELREVIA.OpcUaNodeSetExportWin.UI.Commands
{
    /// <summary>
    /// UserInterface for the OpcUANodeSetExportCommand
    /// </summary>
    public partial class OpcUaNodeSetExportWithUI : Form
    {
        bool _exportFinished = false;
        IOpcUaNodeSetExportClient client;

        /// <summary>
        /// Passed to the client as its progress callback. It only stores the text, which the timer
        /// tick then displays.
        /// </summary>
        void statecallback(string state)
        {
            _currentState = state;
        }

        string _currentState = "";

        CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="client">Exportclient to be used</param>
        public OpcUaNodeSetExportWithUI(IOpcUaNodeSetExportClient client)
        {
            InitializeComponent();
            this.client = client;
        }

        /// <summary>
        /// If the connection test fails or an OpcUaNodeSetExportException is thrown, only the
        /// message is stored and _exportFinished stays false. The dialog then stays open showing
        /// the error until the user clicks Cancel.
        /// </summary>
        private async Task RunExport(Uri uri, string nameSpace, string destinationFilePath)
        {
            _currentState = "Testing Connection";

            string errorText;

            if (client.TestConnection(uri.ToString(), out errorText))
            {
                try
                {
                    await client.CreateNodesetFileAsync(uri.ToString(), nameSpace, destinationFilePath, cancellationTokenSource.Token, this.statecallback);
                    _exportFinished = true;
                }
                catch (OpcUaNodeSetExportException ex)
                {
                    _currentState = ex.Message;
                }
            }
            else
            {
                _currentState = errorText;
            }
        }


        /// <summary>
        /// Call to start the export
        /// </summary>
        /// <param name="uri">Uri for the Export Server</param>
        /// <param name="nameSpace">Namespace to be used in the exported document</param>
        /// <param name="destinationFilePath">Path to export to.</param>
        /// <param name="owner">window handle to bind to (use the main window here)</param>
        public void DoExport(Uri uri, string nameSpace, string destinationFilePath, IWin32Window owner)
        {
            // The timer starts before the task so status shows at once. ShowDialog blocks until a
            // tick calls Close, and only then is the timer stopped.
            m_updateTimer.Start();
            Task.Run(async () =>
            {
                await RunExport(uri, nameSpace, destinationFilePath);
            });

            ShowDialog(owner);
            m_updateTimer.Stop();
        }

        private void CancelExport()
        {
            cancellationTokenSource.Cancel();
            // The dialog closes on the next tick, even before the client reacts to the cancelled
            // token.
            _exportFinished = true;
        }

        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            CancelExport();
        }

        private void m_updateTimer_Tick(object sender, EventArgs e)
        {
            m_currentActionTextBox.Text = _currentState;
            if (_exportFinished)
            {
                Close();
            }

        }
    }
}
