// Stand-in for the ElreVia environment's main window and navigator (the host program is not
// rebuilt): a menu per command category, a File menu that opens and closes the sample project, and
// the navigator with its context menu.
using _3S.ElreVia.Core.Commands;
using _3S.ElreVia.Core.Components;
using _3S.ElreVia.NavigatorControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ElreViaHost
{
    public class MainForm : Form
    {
        private readonly HostEngine m_engine;
        private readonly Navigator m_navigator = new Navigator { Dock = DockStyle.Fill };

        public MainForm(HostEngine engine, IList<IStandardCommand2> commands)
        {
            m_engine = engine;
            engine.ActiveView = m_navigator;
            Text = "ElreVia (host stand-in)";
            ClientSize = new Size(640, 420);

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("File");
            file.DropDownItems.Add("Open Sample Project", null, (s, e) => OpenProject(new SampleProject()));
            file.DropDownItems.Add("Close Project", null, (s, e) => OpenProject(null));
            file.DropDownItems.Add("Exit", null, (s, e) => Close());
            menu.Items.Add(file);
            foreach (ICommandCategory category in ComponentManager.CreateComponents<ICommandCategory>())
            {
                Guid categoryGuid = category.GetType().GetCustomAttribute<TypeGuidAttribute>().Guid;
                ToolStripMenuItem categoryItem = new ToolStripMenuItem(category.Text);
                categoryItem.DropDownItems.AddRange(commands.Where(c => c.Category == categoryGuid).Select(c => CreateItem(c, false)).ToArray());
                categoryItem.DropDownOpening += (s, e) =>
                {
                    foreach (ToolStripItem item in categoryItem.DropDownItems)
                    {
                        item.Enabled = ((IStandardCommand2)item.Tag).Enabled;
                        item.Visible = ((IStandardCommand2)item.Tag).IsVisible(false);
                    }
                };
                menu.Items.Add(categoryItem);
            }

            m_navigator.ContextMenuStrip = new ContextMenuStrip();
            m_navigator.ContextMenuStrip.Opening += (s, e) =>
            {
                m_navigator.ContextMenuStrip.Items.Clear();
                m_navigator.ContextMenuStrip.Items.AddRange(commands.Where(c => c.IsVisible(true)).Select(c => CreateItem(c, true)).ToArray());
                e.Cancel = 0 == m_navigator.ContextMenuStrip.Items.Count;
            };

            Controls.Add(m_navigator);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        private void OpenProject(SampleProject project)
        {
            m_engine.PrimaryProject = project;
            m_navigator.Show(project);
        }

        private ToolStripMenuItem CreateItem(IStandardCommand2 command, bool bContextMenu)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(command.Name, command.SmallIcon?.ToBitmap(), (s, e) => Run(command, bContextMenu));
            item.Tag = command;
            item.ToolTipText = command.ToolTipText;
            return item;
        }

        /// <summary>
        /// Asks the command for its arguments and runs it with them, unless the user cancelled.
        /// </summary>
        private void Run(IStandardCommand2 command, bool bContextMenu)
        {
            try
            {
                string[] arguments = command.CreateBatchArguments(bContextMenu);
                if (null != arguments)
                {
                    command.ExecuteBatch(arguments);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.GetBaseException().Message, command.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// The navigator: a tree of the open project's objects; its selection is one node or none.
    /// </summary>
    public class Navigator : TreeView, INavigatorControl3
    {
        public IEnumerable<ISVNode> SelectedSVNodes
        {
            get { return null == SelectedNode ? new ISVNode[0] : new[] { (ISVNode)SelectedNode.Tag }; }
        }

        public void Show(SampleProject project)
        {
            Nodes.Clear();
            if (null != project)
            {
                Nodes.Add(CreateNode(project.Root));
                ExpandAll();
            }
        }

        private static TreeNode CreateNode(ProjectObject projectObject)
        {
            TreeNode node = new TreeNode(projectObject.Name, projectObject.Children.Select(CreateNode).ToArray());
            node.Name = projectObject.Name;
            node.Tag = new SVNode(projectObject);
            return node;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A right click selects the node under it before the context menu opens.
            if (MouseButtons.Right == e.Button)
            {
                SelectedNode = GetNodeAt(e.Location);
            }

            base.OnMouseDown(e);
        }
    }
}
