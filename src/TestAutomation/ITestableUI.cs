using System;
using System.Collections.Generic;

namespace ELREVIA.OpcUaNodeSetExportWin.TestAutomation{
    /// <summary>
    /// the TestableUI interface is implemented by class wor exposing the label and input fields by the automation IDs
    /// </summary>
    public interface ITestableUI
    {
        /// <summary>
        /// the AutomationID of the concrete UI implementation
        /// </summary>
        String TestAutomationID { get; }

        /// <summary>
        /// the list of AutomationIDs of the various input fields and othe controls providing input values to the dialog
        /// </summary>
        IList<string> StateIDs { get; }

        /// <summary>
        /// The list ov AutomationIDs that the control or dialog is providing to offer actions to the TestDriver
        /// </summary>
        IList<string> ActionIDs { get; }

        /// <summary>
        /// Returns the value of the control. The mechanism is currently applying the control type to determine the conversion. i.e. the Text property is used for a TEXTBOX and the ToString(), Check() is used for other types. 
        /// </summary>
        /// <param name="stateID">the automationid of the control or input field</param>
        /// <returns>the value of the control as a string</returns>
        String GetValue(string stateID);

        /// <summary>
        /// sets the value of the control. The mechanism is currently applying the control type to determine the conversion. i.e. the Text property is used for a TEXTBOX and Check() is used for other types. 
        /// </summary>
        /// <param name="stateID">the automationid of the control or input field</param>
        /// <param name="value">value to assign to the control</param>
        void SetValue(string stateID, string value);

        /// <summary>
        /// implementation of the action that was offered via the ActionIDs property.
        /// </summary>
        /// <param name="actionID">identifies the action to invoke</param>
        void InvokeAction(string actionID);

        /// <summary>
        /// used in conjunction with the ActionIDs property to implement an asynchronus startup of the dialog
        /// </summary>
        /// <param name="actionID">identifies the action to invoke</param>
        /// <returns>the result of the asynchronous invocation</returns>
        IAsyncResult BeginInvokeAction(string actionID);
    }

}
