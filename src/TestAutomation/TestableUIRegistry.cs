/*
 * Keeps a process-wide map from automation ID to testable UI part. It accepts only parts whose
 * type is OpcUaNodeSetExportCommandArguments or derives from it, and callers look a part up again
 * by the same ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ELREVIA.OpcUaNodeSetExportWin.UI.Commands;
using _3S.ElreVia.Core.Components;

namespace ELREVIA.OpcUaNodeSetExportWin.TestAutomation
{
    [TypeGuid("{0032F55B-8300-47B8-A7A0-92DA9BF4191B}")]
    public class TestableUIRegistry : ITestableUIRegistry
    {
        /// <summary>
        /// Static, so every registry instance reads and writes one shared map.
        /// </summary>
        private static readonly Dictionary<string, ITestableUI> _testableUIs = new Dictionary<string, ITestableUI>();
        
        private static readonly IReadOnlyList<Type> _allowedTypes = new List<Type> {
            typeof(OpcUaNodeSetExportCommandArguments)
        };

        public ITestableUI GetTestableUI(string automationID)
        {
            ITestableUI testableUI;
            // An unknown ID yields null instead of an exception.
            if (!_testableUIs.TryGetValue(automationID, out testableUI))
            {
                return null;
            }

            return testableUI;
        }

        public void Register(ITestableUI testableUI)
        {
            // Accepts a part whose type is an allowed type or derives from one.
            if (_allowedTypes.Any(t => t.IsAssignableFrom(testableUI.GetType())))
            {
                // A second part with the same ID silently replaces the first.
                _testableUIs[testableUI.TestAutomationID] = testableUI;
            }
            else
            {
                throw new NotSupportedException($"{testableUI.TestAutomationID} is not supported.");
            }
        }

        public void Unregister(ITestableUI testableUI)
        {
            // Removes whatever part currently holds this ID, which may be a later replacement
            // rather than the part passed in; an ID that is not present is ignored.
            _testableUIs.Remove(testableUI.TestAutomationID);
        }
    }
}
