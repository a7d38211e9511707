/*
 * Converts objects to and from JSON with Json.NET, using StringEnumConverter so enums are written
 * and read as names rather than numbers. The ComboBox overload skips items that are not
 * ValueTypeContainer<T> wrappers and serializes the wrapped values as a JSON array.
 */
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ELREVIA.OpcUaNodeSetExportWin.TestAutomation
{
    internal static class TestAutomationSerializationService
    {
        internal static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, new StringEnumConverter());
        }

        internal static T Deserialize<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value, new StringEnumConverter());
        }

        internal static string Serialize<T>(ComboBox.ObjectCollection objectCollection)
        {
            var values = objectCollection.OfType<UiRepresentation.ValueTypeContainer<T>>().ToList();
            return TestAutomationSerializationService.Serialize(values.Select(x => x.Value));
        }
    }
}
