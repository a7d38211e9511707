/*
 * Reports a ComboBox as item-editable only when its style is DropDown, which accepts typed text.
 */
using System.Windows.Forms;

namespace ELREVIA.OpcUaNodeSetExportWin.TestAutomation
{
    internal static class TestAutomationUtils
    {
        internal static bool AreItemsEditable(this ComboBox comboBox)
        {
            return comboBox.DropDownStyle == ComboBoxStyle.DropDown;
        }
    }
}
