/*
 * Tests of the export command's arguments dialog run it through DialogDriver.
 * CreateBatchArguments(false) opens the dialog on the test thread, while a driver task reads and
 * sets its fields by state ID through ITestableUI. Two tests check the dialog's field checks and
 * its place in the test automation registry. The other two check the equality rules of the icon
 * cache key comparer and of a value container.
 */
using ELREVIA.OpcUaNodeSetExportWin.Commands;
using ELREVIA.OpcUaNodeSetExportWin.TestAutomation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ELREVIA.OpcUaNodeSetExportWin.Tests
{
    public class ArgumentsDialogTests
    {
        /// <summary>
        /// The delegate runs on another thread. A failing assertion in it cancels the dialog and is
        /// raised again by Drive. The result is what CreateBatchArguments returns: non-null after
        /// OK, null after Cancel.
        /// </summary>
        private static string[] ShowDialog(Action<ITestableUI> drive)
        {
            return DialogDriver.Drive(() => new OpcUaNodeSetExportCommand().CreateBatchArguments(false), drive);
        }

        [Fact]
        public void EachFieldIsCheckedAsTypedAndOkWaitsForAllThree()
        {
            // Every state reads as a string, so flags come back as "False" or "True" and an empty
            // error string means the field passes. At first all fields are empty, OK is off and
            // the destination already shows an error. An http URL gives an error that quotes it,
            // and opc.tcp clears it.
            string[] arguments = ShowDialog(ui =>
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
                // With two valid fields OK stays off; only the third field turns it on.
                Assert.Equal("False", ui.GetValue("IsOkButtonEnabled"));
                ui.SetValue("DestinationFilePathString", "/tmp/out.xml");
                Assert.Equal("", ui.GetValue("DestinationFilePathlErrorProviderError"));
                Assert.Equal("True", ui.GetValue("IsOkButtonEnabled"));
                // Each field reads back exactly as typed.
                Assert.Equal(new[] { "opc.tcp://localhost:4840", "urn:sample", "/tmp/out.xml" }, new[] { "UrlString", "NameSpaceString", "DestinationFilePathString" }.Select(ui.GetValue));
                ui.InvokeAction("ClickOk");
            });

            Assert.NotNull(arguments);
        }

        [Fact]
        public void TestAutomationHoldsTheDialogOnlyWhileItIsOpen()
        {
            // This instance is separate from the dialog's, so the null lookup below expects
            // registrations to be seen across instances, as DialogDriver's fresh instance per poll
            // also needs.
            TestableUIRegistry registry = new TestableUIRegistry();

            string[] arguments = ShowDialog(ui =>
            {
                Assert.Equal(DialogDriver.ID, ui.TestAutomationID);
                // Cancel makes the dialog return null and, once closed, drop out of the registry.
                ui.BeginInvokeAction("ClickCancel");
            });

            Assert.Null(arguments);
            Assert.Null(registry.GetTestableUI(DialogDriver.ID));
            // Registering any UI other than the dialog is expected to throw NotSupportedException.
            Assert.Throws<NotSupportedException>(() => registry.Register(new OtherUI()));
        }

        [Fact]
        public void IconCacheKeysThatMatchHashAlike()
        {
            // A key for Control and one for Button with equal, empty type lists are expected to
            // match. Matching keys must then hash alike, or a dictionary lookup would miss the
            // stored entry.
            IconCacheKeyComparer comparer = new IconCacheKeyComparer();
            var requested = Tuple.Create(typeof(Control), new List<Type>());
            var stored = Tuple.Create(typeof(Button), new List<Type>());

            Assert.True(comparer.Equals(requested, stored));
            Assert.Equal(comparer.GetHashCode(requested), comparer.GetHashCode(stored));
        }

        [Fact]
        public void ContainersOfTheSameValueAreEqual()
        {
            // Contains uses Equals, so a fresh container of 4840 and "Port" must equal the stored
            // one. Equals against the bare int 4840 is expected to hold too.
            var items = new List<UiRepresentation.ValueTypeContainer<int>> { new UiRepresentation.ValueTypeContainer<int>(4840, "Port") };

            Assert.Contains(new UiRepresentation.ValueTypeContainer<int>(4840, "Port"), items);
            Assert.True(items[0].Equals(4840));
        }

        /// <summary>
        /// A minimal UI whose ID, "Other", differs from the dialog's, with no states or actions.
        /// </summary>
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
