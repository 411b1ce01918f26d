// Stand-in for the SimpleJSON plug-in over System.Text.Json: a missing key or index reads as "".
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JsonElement element;

        internal JSONNode(JsonElement element) { this.element = element; }

        public int Count => element.ValueKind == JsonValueKind.Array ? element.GetArrayLength()
            : element.ValueKind == JsonValueKind.Object ? element.EnumerateObject().Count() : 0;

        public JSONNode this[int index] => new JSONNode(element.ValueKind == JsonValueKind.Array && index < Count ? element[index] : default);

        public JSONNode this[string key] => new JSONNode(element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement value) ? value : default);

        public string Value => element.ValueKind switch
        {
            JsonValueKind.String => element.GetString(),
            JsonValueKind.Number or JsonValueKind.True or JsonValueKind.False => element.GetRawText(),
            _ => "",
        };
    }

    public static class JSON
    {
        public static JSONNode Parse(string json) => new JSONNode(JsonDocument.Parse(json).RootElement);
    }
}
