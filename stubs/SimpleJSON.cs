// Stand-in for the SimpleJSON library, which no registry here serves: only the members that the
// game calls, with the parsing handed on to System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string text) => new JSONNode(JsonDocument.Parse(text).RootElement);
    }

    public class JSONNode
    {
        readonly JsonElement _element;

        internal JSONNode(JsonElement element)
        {
            _element = element;
        }

        // A missing key, or a JSON null, gives null.
        public JSONNode this[string key] => _element.ValueKind == JsonValueKind.Object
            && _element.TryGetProperty(key, out JsonElement value) && value.ValueKind != JsonValueKind.Null ? new JSONNode(value) : null;

        public int AsInt => double.TryParse((string)this, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? (int)number : 0;

        // Null when the node is not an array.
        public IEnumerable<JSONNode> AsArray => _element.ValueKind == JsonValueKind.Array
            ? _element.EnumerateArray().Select(item => new JSONNode(item)) : null;

        // A string gives its value; a number, an array or an object its JSON text.
        public static implicit operator string(JSONNode node)
        {
            if (node == null)
            {
                return null;
            }
            return node._element.ValueKind == JsonValueKind.String ? node._element.GetString() : node._element.GetRawText();
        }
    }
}
