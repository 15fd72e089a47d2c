using System.Collections.Generic;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;

namespace EvvaRex.Recursos.Controles.Controls.JSonViewer
{
    /// <summary>
    /// One node of a parsed JSON text: Text is the line the viewer shows ("name" for objects and arrays,
    /// "name : value" for values) and Fields its children in document order.
    /// </summary>
    public class JsonObject
    {
        public string Text { get; set; }
        public List<JsonObject> Fields { get; } = new List<JsonObject>();
    }

    /// <summary>
    /// A JSON text as a tree of JsonObject nodes under Root.
    /// </summary>
    public class JsonObjectTree
    {
        public JsonObject Root { get; private set; }

        public static JsonObjectTree Parse(string json)
        {
            return new JsonObjectTree { Root = Build("JSON", JToken.Parse(json)) };
        }

        private static JsonObject Build(string name, JToken token)
        {
            var node = new JsonObject { Text = name };
            if (token is JObject obj)
                foreach (var property in obj.Properties())
                    node.Fields.Add(Build(property.Name, property.Value));
            else if (token is JArray array)
                for (int i = 0; i < array.Count; i++)
                    node.Fields.Add(Build("[" + i + "]", array[i]));
            else
                node.Text = name + " : " + token;
            return node;
        }
    }

    /// <summary>
    /// The tree view item that shows one JsonObject.
    /// </summary>
    public class JsonViewerTreeNode : TreeViewItem
    {
        public JsonViewerTreeNode(JsonObject jsonObject)
        {
            JsonObject = jsonObject;
        }

        public JsonObject JsonObject { get; }
    }
}
