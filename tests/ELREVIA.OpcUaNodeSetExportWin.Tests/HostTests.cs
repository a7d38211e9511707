/*
 * Checks how the export command reads the host's state: whether a project is open, what is
 * selected in the navigator, and what the dialog returns. xUnit builds a new instance for every
 * test. Each constructor makes the navigator the engine's active view and installs that engine as
 * the static ComponentManager.Engine, so the command sees only this test's engine.
 * OpenSampleProject sets the primary project before the navigator shows it. Select then picks a
 * node from the tree that is shown.
 */
using _3S.ElreVia.Core.Components;
using ElreViaHost;
using ELREVIA.OpcUaNodeSetExportWin.Commands;
using ELREVIA.OpcUaNodeSetExportWin.UI.Commands;
using System;
using System.Linq;
using Xunit;

namespace ELREVIA.OpcUaNodeSetExportWin.Tests
{
    /// <summary>
    /// The command as the host stand-in joins it: its engine, sample project and navigator.
    /// </summary>
    public class HostTests
    {
        private readonly HostEngine m_engine = new HostEngine();
        private readonly Navigator m_navigator = new Navigator();
        private readonly OpcUaNodeSetExportCommand m_command = new OpcUaNodeSetExportCommand();

        public HostTests()
        {
            m_engine.ActiveView = m_navigator;
            // ComponentManager.Engine is static, so this assignment replaces the engine left by
            // any earlier test.
            ComponentManager.Engine = m_engine;
        }

        private void OpenSampleProject()
        {
            SampleProject project = new SampleProject();
            m_engine.PrimaryProject = project;
            m_navigator.Show(project);
        }

        private void Select(string name)
        {
            // Find with true also searches child nodes; Single throws unless exactly one node has
            // the name.
            m_navigator.SelectedNode = m_navigator.Nodes.Find(name, true).Single();
        }

        [Fact]
        public void TheCommandIsEnabledOnlyWhileAProjectIsOpen()
        {
            // With no primary project set, the command starts disabled.
            Assert.False(m_command.Enabled);
            OpenSampleProject();
            Assert.True(m_command.Enabled);
        }

        [Fact]
        public void TheContextMenuShowsTheCommandOnlyOnAnObjectThatProvidesANamespace()
        {
            OpenSampleProject();
            // With nothing selected, the context-menu form (true) is hidden.
            Assert.False(m_command.IsVisible(true));
            Select("Application");
            // Application provides no namespace, so the command is hidden in the context menu but
            // still shown outside it (false).
            Assert.False(m_command.IsVisible(true));
            Assert.True(m_command.IsVisible(false));
            Select("OPC UA Server");
            Assert.True(m_command.IsVisible(true));
            // Clearing the primary project hides the command even while the server node stays
            // selected.
            m_engine.PrimaryProject = null;
            Assert.False(m_command.IsVisible(true));
        }

        [Fact]
        public void FromTheContextMenuTheDialogLocksTheNamespaceAndOkReturnsTheArguments()
        {
            OpenSampleProject();
            Select("OPC UA Server");

            string[] arguments = DialogDriver.Drive(() => m_command.CreateBatchArguments(true), ui =>
            {
                OpcUaNodeSetExportCommandArguments dialog = (OpcUaNodeSetExportCommandArguments)ui;
                // The property is read through the dialog's Invoke so it runs on the dialog's own
                // thread; from the context menu the namespace box is disabled.
                Assert.False((bool)dialog.Invoke(new Func<bool>(() => dialog.NameSpacetextBoxEnabled)));
                // The namespace comes prefilled from the selected server node.
                Assert.Equal("urn:elrevia:sample-controller", ui.GetValue("NameSpaceString"));
                ui.SetValue("UrlString", "opc.tcp://127.0.0.1:4840");
                ui.SetValue("DestinationFilePathString", "/tmp/out.xml");
                ui.InvokeAction("ClickOk");
            });

            // The order is fixed, and withui=true is the last entry in this context-menu case.
            Assert.Equal(new[] { "url=opc.tcp://127.0.0.1:4840", "namespace=urn:elrevia:sample-controller", "destinationfilepath=/tmp/out.xml", "withui=true" }, arguments);
        }
    }
}
