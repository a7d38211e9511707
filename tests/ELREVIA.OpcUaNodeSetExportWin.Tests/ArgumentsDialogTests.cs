using ELREVIA.OpcUaNodeSetExportWin.TestAutomation;
using ELREVIA.OpcUaNodeSetExportWin.UI.Commands;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace ELREVIA.OpcUaNodeSetExportWin.Tests
{
    public class ArgumentsDialogTests
    {
        private static DialogResult ShowDialog(Action<ITestableUI> drive)
        {
            using (OpcUaNodeSetExportCommandArguments dialog = new OpcUaNodeSetExportCommandArguments())
            {
                return DialogDriver.Drive(() => dialog.ShowDialog(), drive);
            }
        }

        [Fact]
        public void EachFieldIsCheckedAsTypedAndOkWaitsForAllThree()
        {
            DialogResult result = ShowDialog(ui =>
            {
                Assert.Equal("False", ui.GetValue("IsOkButtonEnabled"));
                Assert.NotEqual("", ui.GetValue("DestinationFilePathlErrorProviderError"));
                ui.SetValue("UrlString", "http://localhost:4840");
                Assert.Contains("http://localhost:4840", ui.GetValue("UrlErrorProviderError"));
                ui.SetValue("UrlString", "opc.tcp://localhost:4840");
                Assert.Equal("", ui.GetValue("UrlErrorProviderError"));
                Assert.NotEqual("", ui.GetValue("NameSpacelErrorProviderError"));
                ui.SetValue("NameSpaceString", "urn:sample");
                Assert.Equal("", ui.GetValue("NameSpacelErrorProviderError"));
                Assert.Equal("False", ui.GetValue("IsOkButtonEnabled"));
                ui.SetValue("DestinationFilePathString", "/tmp/out.xml");
                Assert.Equal("", ui.GetValue("DestinationFilePathlErrorProviderError"));
                Assert.Equal("True", ui.GetValue("IsOkButtonEnabled"));
                ui.InvokeAction("ClickOk");
            });

            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void TestAutomationHoldsTheDialogOnlyWhileItIsOpen()
        {
            TestableUIRegistry registry = new TestableUIRegistry();

            DialogResult result = ShowDialog(ui =>
            {
                Assert.Equal(DialogDriver.ID, ui.TestAutomationID);
                ui.BeginInvokeAction("ClickCancel");
            });

            Assert.Equal(DialogResult.Cancel, result);
            Assert.Null(registry.GetTestableUI(DialogDriver.ID));
            Assert.Throws<NotSupportedException>(() => registry.Register(new OtherUI()));
        }

        private class OtherUI : ITestableUI
        {
            public string TestAutomationID { get { return "Other"; } }
            public IList<string> StateIDs { get { return new string[0]; } }
            public IList<string> ActionIDs { get { return new string[0]; } }
            public string GetValue(string stateID) { return null; }
            public void SetValue(string stateID, string value) { }
            public void InvokeAction(string actionID) { }
            public IAsyncResult BeginInvokeAction(string actionID) { return null; }
        }
    }
}
