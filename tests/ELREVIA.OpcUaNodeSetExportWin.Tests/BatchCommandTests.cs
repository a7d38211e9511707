/*
 * These tests call ExecuteBatch directly with key=value arguments. Bad input is expected to raise
 * one ArgumentException whose message names the command and every faulty argument, not only the
 * first.
 */
using ELREVIA.OpcUaNodeSetExportWin.Commands;
using System;
using Xunit;

namespace ELREVIA.OpcUaNodeSetExportWin.Tests
{
    public class BatchCommandTests
    {
        [Fact]
        public void BadArgumentsRaiseArgumentExceptionNamingEveryFault()
        {
            // Four faults at once: an http URL, a blank namespace, a path holding a NUL character
            // and a withui value of True.
            ArgumentException e = Assert.Throws<ArgumentException>(() => new OpcUaNodeSetExportCommand().ExecuteBatch(
                new[] { "url=http://localhost:4840", "namespace= ", "destinationfilepath=out\0.xml", "withui=True" }));

            Assert.Contains("Node Set Export", e.Message);
            Assert.Contains("'http://localhost:4840' is no valid opc.tcp URL", e.Message);
            Assert.Contains("' ' is no valid namespace", e.Message);
            Assert.Contains("no valid destination file path", e.Message);
            Assert.Contains("'True' is no valid value for withui", e.Message);
        }

        [Fact]
        public void AMissingWithUiIsNoFault()
        {
            // withui is left out and only the host-less URL is bad, so the message must name the
            // URL and never mention withui.
            ArgumentException e = Assert.Throws<ArgumentException>(() => new OpcUaNodeSetExportCommand().ExecuteBatch(
                new[] { "url=opc.tcp", "namespace=urn:sample", "destinationfilepath=/tmp/out.xml" }));

            Assert.Contains("'opc.tcp' is no valid opc.tcp URL", e.Message);
            Assert.DoesNotContain("withui", e.Message);
        }
    }
}
