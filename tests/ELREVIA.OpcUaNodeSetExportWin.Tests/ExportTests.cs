/*
 * Runs the export command end to end against one server process that xUnit shares across every
 * test of this class, then checks the NodeSet XML file it writes. Export builds the key=value
 * batch arguments and calls ExecuteBatch. AssertSampleNodes loads the result and checks the
 * namespace list, the sorted node ids, and one variable's data type and back reference. The dialog
 * test produces its arguments through the dialog instead. The failure test expects the client's
 * exception to arrive wrapped in an AggregateException.
 */
using ELREVIA.OpcUaNodeSetExportClient;
using ELREVIA.OpcUaNodeSetExportWin.Commands;
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace ELREVIA.OpcUaNodeSetExportWin.Tests
{
    public class ExportTests : IClassFixture<StandInServer>
    {
        /// <summary>
        /// Every NodeSet element lives in this XML namespace, so each name lookup must be qualified
        /// with it or it matches nothing.
        /// </summary>
        private static readonly XNamespace UA = "http://opcfoundation.org/UA/2011/03/UANodeSet.xsd";

        private readonly StandInServer m_server;

        public ExportTests(StandInServer server)
        {
            m_server = server;
        }

        private string Export(string nameSpace)
        {
            // A fresh folder per export keeps an earlier test's file from satisfying these
            // assertions.
            string destination = StandInServer.TempFile("export.xml");
            new OpcUaNodeSetExportCommand().ExecuteBatch(new[] { "url=" + m_server.Url, "namespace=" + nameSpace, "destinationfilepath=" + destination });
            return destination;
        }

        private static void AssertSampleNodes(string file)
        {
            XDocument document = XDocument.Load(file);
            // Only the sample namespace may be listed, so the "ns=1" in every expected id refers
            // to it.
            Assert.Equal(new[] { StandInServer.SAMPLE_NAMESPACE }, document.Root.Element(UA + "NamespaceUris").Elements().Select(e => e.Value));
            // Every root element except NamespaceUris is a node. An ordinal sort makes the check
            // independent of export order; for example, "ns=1;i=1101" comes before
            // "ns=1;s=Machine.Name" because 'i' sorts before 's'.
            Assert.Equal(
                new[] { "ns=1;i=1000", "ns=1;i=1001", "ns=1;i=1002", "ns=1;i=1100", "ns=1;i=1101", "ns=1;s=Machine.Name" },
                document.Root.Elements().Where(e => e.Name != UA + "NamespaceUris").Select(e => (string)e.Attribute("NodeId")).OrderBy(id => id, StringComparer.Ordinal));
            // Single throws unless exactly one variable carries this browse name.
            XElement speed = document.Root.Elements(UA + "UAVariable").Single(e => (string)e.Attribute("BrowseName") == "1:Speed");
            Assert.Equal("i=11", (string)speed.Attribute("DataType"));
            // Speed must hold an inverse reference, with IsForward false, that points to
            // ns=1;i=1000.
            Assert.Contains(speed.Descendants(UA + "Reference"), r => r.Value == "ns=1;i=1000" && (string)r.Attribute("IsForward") == "false");
        }

        [Fact]
        public void BatchExportWritesTheNamespaceNodes()
        {
            AssertSampleNodes(Export(StandInServer.SAMPLE_NAMESPACE));
        }

        [Fact]
        public void TheDialogsArgumentsExportWithTheProgressWindowToAPathWithASeparator()
        {
            // The "=" in the file name puts the character that separates keys from values into the
            // destination value; the test passes only if the file is written at this exact path.
            string destination = StandInServer.TempFile("out=1.xml");
            OpcUaNodeSetExportCommand command = new OpcUaNodeSetExportCommand();
            // The callback fills the three fields by name and queues the OK click; the returned
            // arguments then go through ExecuteBatch just as in the batch test.
            string[] arguments = DialogDriver.Drive(() => command.CreateBatchArguments(false), ui =>
            {
                ui.SetValue("UrlString", m_server.Url);
                ui.SetValue("NameSpaceString", StandInServer.SAMPLE_NAMESPACE);
                ui.SetValue("DestinationFilePathString", destination);
                ui.BeginInvokeAction("ClickOk");
            });

            command.ExecuteBatch(arguments);

            AssertSampleNodes(destination);
        }

        [Fact]
        public void ANamespaceTheServerLacksFailsWithTheClientsException()
        {
            // The missing namespace must surface as an OpcUaNodeSetExportException inside the
            // AggregateException, and its message must name that namespace.
            AggregateException e = Assert.Throws<AggregateException>(() => Export("urn:elrevia:missing"));

            Assert.Contains("urn:elrevia:missing", Assert.IsType<OpcUaNodeSetExportException>(e.InnerException).Message);
        }
    }
}
