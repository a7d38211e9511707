/*
 * Defines the command category under which the OPC UA commands are grouped, with localized text
 * and description.
 */
using _3S.ElreVia.Core.Commands;
using _3S.ElreVia.Core.Components;
using System;

namespace ELREVIA.OpcUaNodeSetExportWin.Commands
{
    /// <summary>
    /// Generates the Category under wich the commands are to be filed
    /// </summary>
    [TypeGuid("{AACC17AC-302C-4FD8-BA39-1A81CADBB15E}")]
    public class OpcUaCommandCategory : ICommandCategory
    {
        /// <summary>
        /// Read by reflection from this class's own TypeGuid attribute on every access, so the
        /// attribute is the only place the guid is set; OpcUaAbstractCommand reports it as each
        /// command's Category.
        /// </summary>
        public static Guid TypeGuid
        {
            get
            {
                return ((TypeGuidAttribute)typeof(OpcUaCommandCategory).GetCustomAttributes(typeof(TypeGuidAttribute), false)[0]).Guid;
            }
        }
        public OpcUaCommandCategory()
        {
        }

        #region ICommandCategory Members

        public string Text { get { return Strings.OpcUa_Commands_Category_Name; } }

        public string Description { get { return Strings.OpcUa_Commands_Category_Description; } }

        #endregion
    }
}
