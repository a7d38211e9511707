/*
 * Base for the OPC UA commands. It files each command under the shared OPC UA category, gives
 * defaults for the command's UI properties, and turns batch calls into an ArgumentsDictionary. A
 * raw string array passed to ExecuteBatch is parsed into key/value pairs and handed to the
 * subclass overload. CreateBatchArguments asks the subclass for a dictionary and flattens it back
 * into key=value strings.
 */
using _3S.ElreVia.Core;
using _3S.ElreVia.Core.Commands;
using _3S.ElreVia.Core.Objects;
using System;
using System.Drawing;

namespace ELREVIA.OpcUaNodeSetExportWin.Commands
{
    public abstract class OpcUaAbstractCommand : IStandardCommand2
    {
        #region Constructors

        protected OpcUaAbstractCommand() : base() { }
        #endregion

        #region Cloning

        private OpcUaAbstractCommand(OpcUaAbstractCommand opcUaAbstractCommand)
            : this()
        {
        }
        #endregion

        #region IStandardCommand2 members

        public Guid Category { get { return OpcUaCommandCategory.TypeGuid; } }

        public virtual string Name { get { return "OPC UA"; } }

        public virtual string Description { get { return string.Empty; } }

        public virtual string ToolTipText { get { return string.Empty; } }

        public virtual Icon SmallIcon { get { return null; } }

        public virtual Icon LargeIcon { get { return SmallIcon; } }

        public virtual bool Enabled { get { return true; } }

        public virtual string[] BatchCommand { get { return new string[] { }; } }

        public virtual void AddedToUI() { }

        /// <summary>
        /// Maps the arguments given in the batch command to the
        /// parameters the specific command needs
        /// </summary>
        public void ExecuteBatch(string[] arguments)
        {
            // A null argument list does nothing and never reaches the subclass; entries with no
            // separator after their first character are dropped during parsing.
            if (null == arguments)
            {
                return;
            }

            ArgumentsDictionary argDictionary = ArgumentsDictionary.CreateFromBatchArguments(arguments);
            this.ExecuteBatch(argDictionary);
        }
        public abstract void ExecuteBatch(ArgumentsDictionary argumentsDictionary);

        /// <summary>
        /// Shown in main menus only; subclasses override this to appear in context menus.
        /// </summary>
        public virtual bool IsVisible(bool bContextMenu)
        {
            return !bContextMenu;
        }

        public virtual void RemovedFromUI() { }

        #endregion

        #region public methods

        public string[] CreateBatchArguments()
        {
            return this.CreateBatchArguments(false);
        }

        public string[] CreateBatchArguments(bool bInvokedByContextMenu)
        {
            // A null dictionary from the subclass, such as after a cancelled dialog, yields null
            // rather than an empty array.
            return this.CreateBatchArgumentDictionary(bInvokedByContextMenu)?.ToBatchArguments();
        }

        /// <summary>
        /// This method is overridden to create the parameters used in the batch command parameters
        /// </summary>
        public abstract ArgumentsDictionary CreateBatchArgumentDictionary(bool bInvokedByContextMenu);

        #endregion

        /// <summary>
        /// Returns -1 when there is no project collection or no primary project, so callers test
        /// for a non-negative handle.
        /// </summary>
        static public int GetPrimaryProjectHandle()
        {
            IProject primaryProject = APEnvironment.Engine.Projects?.PrimaryProject;

            if (null != primaryProject)
            {
                return primaryProject.Handle;
            }

            return -1;
        }
    }
}
