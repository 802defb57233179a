// Stand-in for the DCGJSON parser, handing on to System.Text.Json: objects become
// Dictionary<string, object>, arrays List<object>, numbers long or double.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace DCGJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            using JsonDocument doc = JsonDocument.Parse(json);
            return Convert(doc.RootElement);
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long l) ? l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
