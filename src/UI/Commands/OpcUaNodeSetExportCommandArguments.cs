using ELREVIA.OpcUaNodeSetExportWin.Commands;
using ELREVIA.OpcUaNodeSetExportWin.TestAutomation;
using System;
using System.Windows.Forms;

namespace ELREVIA.OpcUaNodeSetExportWin.UI.Commands
{
    public partial class OpcUaNodeSetExportCommandArguments : Form, ITestableUI
    {
        #region Consts
        /// <summary>
        /// Comes from the string resources. It uses the "description|pattern" format that
        /// SaveFileDialog.Filter expects.
        /// </summary>
        private static readonly string SAVE_FILE_DIALOG_FILTER = Strings.OpcUaNodeSetExportCommandArguments_SaveFileDialog_Filter;
        private const int ERROR_PROVIDER_PADDING = 5;
        private const int ERROR_BLINK_RATE = 250;
        #endregion


        #region C'tor/D'tor
        /// <summary>
        /// Constructor
        /// </summary>
        public OpcUaNodeSetExportCommandArguments()
        {
            InitializeComponent();

            // Set-up the error-providers to be on the center-right of the controls
            m_urlErrorProvider.SetIconAlignment(m_urlTextBox, ErrorIconAlignment.MiddleRight);
            m_urlErrorProvider.SetIconPadding(m_urlTextBox, ERROR_PROVIDER_PADDING);
            // BlinkRate only matters if BlinkStyle is later changed away from NeverBlink. Until
            // then the icon stays steady.
            m_urlErrorProvider.BlinkRate = ERROR_BLINK_RATE;
            m_urlErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            m_destinationFilePathErrorProvider.SetIconAlignment(m_tbDestinationFilePath, ErrorIconAlignment.MiddleRight);
            m_destinationFilePathErrorProvider.SetIconPadding(m_tbDestinationFilePath, ERROR_PROVIDER_PADDING);
            m_destinationFilePathErrorProvider.BlinkRate = ERROR_BLINK_RATE;
            m_destinationFilePathErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            m_nameSpaceErrorProvider.SetIconAlignment(m_tbNameSpace, ErrorIconAlignment.MiddleRight);
            m_nameSpaceErrorProvider.SetIconPadding(m_tbNameSpace, ERROR_PROVIDER_PADDING);
            m_nameSpaceErrorProvider.BlinkRate = ERROR_BLINK_RATE;
            m_nameSpaceErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            // Set the enable state of the OK-button
            m_okButton.Enabled = ValidateArguments();
            // Registered only after the controls are set up. It is unregistered again in
            // OnFormClosed.
            RegisterTestAutomation();
        }
        #endregion


        #region Properties
        /// <summary>
        /// Gets the URL as string
        /// </summary>
        public string UrlString
        {
            // This is the raw text and can be invalid. Only an enabled OK button shows that every
            // field passed validation.
            get { return m_urlTextBox.Text; }
        }

        /// <summary>
        /// Gets the Destination-File-Path as string
        /// </summary>
        public string DestinationFilePathString
        {
            get { return m_tbDestinationFilePath.Text; }
        }

        /// <summary>
        /// Gets the Namespace as string
        /// </summary>
        public string NameSpaceString
        {
            get { return m_tbNameSpace.Text; }
            // Setting the text raises TextChanged, so all fields are revalidated and the OK state
            // is updated.
            set { m_tbNameSpace.Text = value; }
        }

        /// <summary>
        /// Gets or sets if the NameSpaceTextbox is Enabled
        /// </summary>
        public bool NameSpacetextBoxEnabled
        {
            get { return m_tbNameSpace.Enabled; }
            set { m_tbNameSpace.Enabled = value; }
        }
        #endregion


        #region Implementation
        private bool ValidateUrl()
        {
            bool r;
            string text;
            Uri dontCare;

            // Only the verdict and the message are used here. The parsed Uri is discarded.
            r = OpcUaNodeSetExportCommand.ValidateUrlString(m_urlTextBox.Text, out dontCare, out text);

            // An empty string clears the error icon, so a field that becomes valid drops its old
            // message.
            m_urlErrorProvider.SetError(m_urlTextBox, r ? String.Empty : text);

            return r;
        }

        private bool ValidateDestinationFilePathString()
        {
            bool r;
            string errorText;

            r = OpcUaNodeSetExportCommand.ValidateDestinationFilePathString(m_tbDestinationFilePath.Text, out errorText);

            m_destinationFilePathErrorProvider.SetError(m_tbDestinationFilePath, r ? String.Empty : errorText);

            return r;
        }

        private bool ValidateNameSpace()
        {
            bool r;
            string errorText;

            r = OpcUaNodeSetExportCommand.ValidateNameSpaceString(m_tbNameSpace.Text, out errorText);

            m_nameSpaceErrorProvider.SetError(m_tbNameSpace, r ? String.Empty : errorText);

            return r;
        }

        /// <summary>
        /// Every validator must run on each change so that each error provider shows its current
        /// state.
        /// </summary>
        private bool ValidateArguments()
        {
            bool r = ValidateUrl();
            // &= does not short-circuit, so each validator runs even when r is already false. Writing
            // "r && Validate...()" would short-circuit and leave stale error icons.
            r &= ValidateDestinationFilePathString();
            r &= ValidateNameSpace();
            return r;
        }

        #region ITestable methods
        /// <summary>
        /// For TestAutomation! Gets the ID of this user interface.
        /// </summary>
        public string TestAutomationID
        {
            get { return nameof(OpcUaNodeSetExportCommandArguments); }
        }

        /// <summary>
        /// For TestAutomation! Gets the state names of this user interface.
        /// </summary>
        public System.Collections.Generic.IList<string> StateIDs
        {
            // The enum member names are the public IDs. Renaming a member changes the strings that
            // test scripts must pass.
            get { return Enum.GetNames(typeof(TestStateID)); }
        }

        /// <summary>
        /// For TestAutomation! Gets the action names of this user interface.
        /// </summary>
        public System.Collections.Generic.IList<string> ActionIDs
        {
            get { return Enum.GetNames(typeof(TestActionID)); }
        }

        /// <summary>
        /// Invokes an action asynchronously. No parameters support.
        /// </summary>
        /// <param name="actionID">The action name (case ignored). See ActionIDs.</param>
        /// <returns>The result of the asynchronous invocation</returns>
        public IAsyncResult BeginInvokeAction(string actionID)
        {
            // Posts the action to the UI thread and returns at once. Exceptions thrown by
            // InvokeAction surface only through EndInvoke.
            return BeginInvoke(new Action(() => InvokeAction(actionID)));
        }

        /// <summary>
        /// Gets the value of a control state
        /// </summary>
        /// <param name="stateID">The name of the field which should be read. See StateIDs.</param>
        /// <returns>Value of the control state</returns>
        public string GetValue(string stateID)
        {
            TestStateID myStateID;

            // Set inside the delegate. Invoke blocks until the delegate has run on the UI thread,
            // so r is filled in before it is returned.
            string r = null;
            // parse the state name
            if (!Enum.TryParse(stateID, out myStateID))
                throw new NotSupportedException("The control state ID '" + stateID + "' is not defined");

            // Read state
            Action del = () =>
            {
                switch (myStateID)
                {
                    case TestStateID.UrlString:
                        r = m_urlTextBox.Text;
                        break;

                    case TestStateID.NameSpaceString:
                        r = m_tbNameSpace.Text;
                        break;

                    case TestStateID.DestinationFilePathString:
                        r = m_tbDestinationFilePath.Text;
                        break;

                    case TestStateID.UrlErrorProviderError:
                        r = m_urlErrorProvider.GetError(m_urlTextBox);
                        break;

                    case TestStateID.NameSpacelErrorProviderError:
                        r = m_nameSpaceErrorProvider.GetError(m_tbNameSpace);
                        break;

                    case TestStateID.DestinationFilePathlErrorProviderError:
                        r = m_destinationFilePathErrorProvider.GetError(m_tbDestinationFilePath);
                        break;

                    case TestStateID.IsOkButtonEnabled:
                        r = m_okButton.Enabled.ToString();
                        break;

                    default:
                        // Reached only for numeric IDs outside the enum.
                        throw new NotImplementedException("The control state ID '" + stateID + "' is not implemented");
                }
            };
            // move to main(=UI)-thread
            this.Invoke(del);

            return r;
        }

        /// <summary>
        /// Invokes an action.
        /// </summary>
        /// <param name="actionID">The action name (case ignored). See ActionIDs.</param>
        public void InvokeAction(string actionID)
        {
            TestActionID myActionID;

            if (!Enum.TryParse(actionID, out myActionID))
                throw new NotSupportedException(String.Format("No action with ID '{0}' is defined.", actionID));

            Action del = () =>
            {
                switch (myActionID)
                {
                    case TestActionID.ClickOk:
                        // Goes through the button's click handling, so the form's DialogResult is
                        // set from the button's DialogResult.
                        InvokeOnClick(m_okButton, EventArgs.Empty);
                        break;

                    case TestActionID.ClickCancel:
                        InvokeOnClick(m_cancelButton, EventArgs.Empty);
                        break;

                    default:
                        throw new NotImplementedException(String.Format("The actionID '{0}' is not implemented.", myActionID));
                }
            };
            // Move to main (=UI-)thread
            this.Invoke(del);
        }

        /// <summary>
        /// Sets the value of a control state
        /// </summary>
        /// <param name="stateID">The name of the field which should be set. See StateIDs.</param>
        /// <param name="value">The new value to set</param>
        public void SetValue(string stateID, string value)
        {
            TestStateID myStateID;

            if (!Enum.TryParse(stateID, out myStateID))
                throw new NotSupportedException("The control state ID '" + stateID + "' is not defined");

            Action del = () =>
            {
                switch (myStateID)
                {
                    case TestStateID.UrlString:
                        // Raises TextChanged just as typing does, which revalidates the fields and
                        // updates the OK button.
                        m_urlTextBox.Text = value;
                        break;

                    case TestStateID.NameSpaceString:
                        m_tbNameSpace.Text = value;
                        break;

                    case TestStateID.DestinationFilePathString:
                        m_tbDestinationFilePath.Text = value;
                        break;

                    // Read-only state: the OK button's state is only ever derived from validation.
                    case TestStateID.IsOkButtonEnabled:
                        throw new NotSupportedException(string.Format("Set is not supported for control state ID '{0}'.", myStateID));

                    default:
                        // Also reached for the error-provider states, which can be read but not
                        // set.
                        throw new NotImplementedException(String.Format("Set for control state ID '{0}' is not implemented.", myStateID));
                }
            };
            // Move to main (=UI-)thread
            this.Invoke(del);
        }
        #endregion
        #endregion


        #region TestAutomation
        /// <summary>
        /// The member names are the IDs exposed through ActionIDs. Keep them stable for test
        /// scripts.
        /// </summary>
        private enum TestActionID
        {
            ClickOk = 0,    // see ActionIDs property
            ClickCancel = 1
        }

        private enum TestStateID
        {
            UrlString = 0,                              // see StateIDs property
            UrlErrorProviderError,
            NameSpaceString,
            NameSpacelErrorProviderError,
            DestinationFilePathString,
            DestinationFilePathlErrorProviderError,
            IsOkButtonEnabled
        }

        private void RegisterTestAutomation()
        {
            // The registry is optional. Without one the form is never registered, and
            // unregistering does nothing.
            if (APEnvironment.TestableUIRegistryOrNull != null)
                APEnvironment.TestableUIRegistryOrNull.Register(this);
        }


        private void UnregisterTestAutomation()
        {
            if (APEnvironment.TestableUIRegistryOrNull != null)
                APEnvironment.TestableUIRegistryOrNull.Unregister(this);
        }
        #endregion


        #region Event-Receiver
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            UnregisterTestAutomation();
        }

        private void OnOpenSaveDialogBtnClick(object sender, EventArgs e)
        {
            // Set filter for file extension and default file extension 
            m_saveFileDialog.Filter = SAVE_FILE_DIALOG_FILTER;
            // FilterIndex is 1-based, so this selects the first filter entry.
            m_saveFileDialog.FilterIndex = 1;
            m_saveFileDialog.RestoreDirectory = true;

            // Handle the result of the save dialog
            var r = m_saveFileDialog.ShowDialog();
            // The path box is changed only on OK. The assignment raises TextChanged and
            // revalidates.
            if (DialogResult.OK == r)
                m_tbDestinationFilePath.Text = m_saveFileDialog.FileName;
        }

        private void OnUrlTextBoxTextChanged(object sender, EventArgs e)
        {
            m_okButton.Enabled = ValidateArguments();
        }

        private void OnDestinationFilePathTextBoxTextChanged(object sender, EventArgs e)
        {
            m_okButton.Enabled = ValidateArguments();
        }

        private void OnNameSpaceTextBoxTextChanged(object sender, EventArgs e)
        {
            m_okButton.Enabled = ValidateArguments();
        }
        #endregion
    }
}
