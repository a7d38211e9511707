namespace ELREVIA.OpcUaNodeSetExportWin.TestAutomation{
    /// <summary>
    /// Registry maintaining the ITestableUI instances. Once a UI element was made known to the repositoyry teh UI element is registered, ane once the form or frame is destroyed the UI element needs to be unregistered. This should be done
    /// automatically inside of the registry in the Dispose() method.
    /// </summary>
    public interface ITestableUIRegistry
    {

        /// <summary>
        /// registers a new UI element (typically Form or User Controller)
        /// </summary>
        /// <param name="testableUI">the UI element to register</param>
        void Register(ITestableUI testableUI);

        /// <summary>
        /// removes the TestableUI instance from the internal list of known ITestableUI instances
        /// </summary>
        /// <param name="testableUI">the UI element to unregister</param>
        void Unregister(ITestableUI testableUI);

        /// <summary>
        /// returns the ITestableUI element associated with the provided AutomationID
        /// </summary>
        /// <param name="automationID">the automation id for which to look for the assocciated UI element</param>
        ITestableUI GetTestableUI(string automationID);
    }
}
