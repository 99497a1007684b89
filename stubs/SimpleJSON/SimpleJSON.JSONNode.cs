// Stand-in for SimpleJSON: JSONNode, a read-only view of parsed JSON handed on to System.Text.Json.
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    // A missing key or node is a node of kind Undefined: Count 0, any key missing, string null.
    public class JSONNode
    {
        readonly JsonElement e;

        JSONNode(JsonElement e) { this.e = e; }

        public int Count
        {
            get
            {
                return e.ValueKind == JsonValueKind.Array ? e.GetArrayLength()
                    : e.ValueKind == JsonValueKind.Object ? e.EnumerateObject().Count() : 0;
            }
        }

        public JSONNode this[int aIndex] { get { return new JSONNode(e[aIndex]); } }

        public JSONNode this[string aKey]
        {
            get
            {
                JsonElement v;
                return new JSONNode(e.ValueKind == JsonValueKind.Object && e.TryGetProperty(aKey, out v) ? v : default);
            }
        }

        public static JSONNode Parse(string aJSON) { return new JSONNode(JsonDocument.Parse(aJSON).RootElement); }

        // Scalars as their text (a string's value, a number or true/false as written); null for a missing node or null.
        public static implicit operator string(JSONNode d)
        {
            switch (d.e.ValueKind)
            {
                case JsonValueKind.String: return d.e.GetString();
                case JsonValueKind.Undefined: case JsonValueKind.Null: return null;
                default: return d.e.GetRawText();
            }
        }
    }
}
