// Stand-in for the ElreVia environment's command interfaces (the host program is not rebuilt): only
// the members that the plug-in implements and the host stand-in calls.
using System;
using System.Drawing;

namespace _3S.ElreVia.Core.Commands
{
    /// <summary>
    /// A category under which commands are filed; the host shows it as a menu.
    /// </summary>
    public interface ICommandCategory
    {
        string Text { get; }

        string Description { get; }
    }

    /// <summary>
    /// A command that the host shows in its menus and runs in batch mode.
    /// </summary>
    public interface IStandardCommand2
    {
        Guid Category { get; }

        string Name { get; }

        string Description { get; }

        string ToolTipText { get; }

        Icon SmallIcon { get; }

        Icon LargeIcon { get; }

        bool Enabled { get; }

        string[] BatchCommand { get; }

        void AddedToUI();

        void ExecuteBatch(string[] arguments);

        bool IsVisible(bool bContextMenu);

        void RemovedFromUI();

        /// <summary>
        /// Asks the user for the arguments; null when the user cancels.
        /// </summary>
        string[] CreateBatchArguments(bool bInvokedByContextMenu);
    }
}
