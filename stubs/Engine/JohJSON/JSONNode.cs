// Stands in for the JSON library (JohJSON.JSONNode) that the profile and the tournament save their progress with.
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace JohJSON
{
    /// <summary>
    /// A JSON value in a tree of objects. Reading a missing key gives a node that reads as null, 0 or
    /// false and joins the tree once something is written to it, so node["a"].asInt = 1 adds "a".
    /// </summary>
    public class JSONNode
    {
        private JsonNode json;
        private readonly JSONNode parent;
        private readonly string key;

        /// <summary>
        /// An empty object.
        /// </summary>
        public JSONNode()
        {
            json = new JsonObject();
        }

        private JSONNode(JsonNode json, JSONNode parent, string key)
        {
            this.json = json;
            this.parent = parent;
            this.key = key;
        }

        /// <summary>
        /// An empty object for "", null for text that is not JSON.
        /// </summary>
        public static JSONNode CreateFromString(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new JSONNode();
            }
            try
            {
                return new JSONNode(JsonNode.Parse(text), null, null);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public JSONNode this[string name]
        {
            get
            {
                JsonObject obj = json as JsonObject;
                JsonNode child = null;
                if (obj != null)
                {
                    obj.TryGetPropertyValue(name, out child);
                }
                return new JSONNode(child, this, name);
            }
            set
            {
                JsonNode child = value.json;
                SetChild(name, child != null && child.Parent != null ? child.DeepClone() : child);
            }
        }

        public string asText
        {
            get
            {
                JsonValue text = json as JsonValue;
                return text == null ? null : (text.GetValueKind() == JsonValueKind.String ? text.GetValue<string>() : text.ToJsonString());
            }
            set { Set(value == null ? null : JsonValue.Create(value)); }
        }

        public int asInt
        {
            get
            {
                int number;
                return json is JsonValue && ((JsonValue)json).TryGetValue(out number) ? number : 0;
            }
            set { Set(JsonValue.Create(value)); }
        }

        public bool asBool
        {
            get
            {
                bool value;
                return json is JsonValue && ((JsonValue)json).TryGetValue(out value) && value;
            }
            set { Set(JsonValue.Create(value)); }
        }

        public bool PropertyExists(string name)
        {
            JsonObject obj = json as JsonObject;
            return obj != null && obj.ContainsKey(name);
        }

        /// <summary>
        /// The object's members; none for anything else.
        /// </summary>
        public IEnumerable<KeyValuePair<string, JSONNode>> dictionaryValues
        {
            get
            {
                JsonObject obj = json as JsonObject;
                if (obj == null)
                {
                    yield break;
                }
                foreach (KeyValuePair<string, JsonNode> pair in obj)
                {
                    yield return new KeyValuePair<string, JSONNode>(pair.Key, new JSONNode(pair.Value, this, pair.Key));
                }
            }
        }

        public override string ToString()
        {
            return json == null ? "null" : json.ToJsonString();
        }

        private void Set(JsonNode newValue)
        {
            json = newValue;
            if (parent != null)
            {
                parent.SetChild(key, newValue);
            }
        }

        private void SetChild(string name, JsonNode child)
        {
            if (!(json is JsonObject))
            {
                Set(new JsonObject());
            }
            ((JsonObject)json)[name] = child;
        }
    }
}
