// Stand-in for the SimpleJSON library: a node tree of objects and arrays. Writing through
// node[key][i][key2] creates the missing levels; reading a missing key adds nothing.
using System.Collections.Generic;

namespace SimpleJSON
{
    public class JSONNode
    {
        internal Dictionary<string, JSONNode> keys;
        internal List<JSONNode> items;
        string value;
        JSONNode pendingParent;
        string pendingKey;
        int pendingIndex;

        public JSONNode this[string key]
        {
            get
            {
                if (keys != null && keys.TryGetValue(key, out JSONNode node))
                {
                    return node;
                }
                return new JSONNode { pendingParent = this, pendingKey = key };
            }
        }

        public JSONNode this[int index]
        {
            get
            {
                if (items != null && index < items.Count)
                {
                    return items[index];
                }
                return new JSONNode { pendingParent = this, pendingIndex = index };
            }
        }

        public int Count => keys?.Count ?? items?.Count ?? 0;

        public int AsInt
        {
            get => int.TryParse(value, out int number) ? number : 0;
            set
            {
                this.value = value.ToString();
                Attach();
            }
        }

        public static explicit operator string(JSONNode node) => node?.value ?? "";

        // A node read from a missing place joins its parent (and the parent its own) once written.
        void Attach()
        {
            JSONNode parent = pendingParent;
            if (parent == null)
            {
                return;
            }
            pendingParent = null;
            if (pendingKey != null)
            {
                parent.keys ??= new Dictionary<string, JSONNode>();
                parent.Attach();
                parent.keys[pendingKey] = this;
            }
            else
            {
                parent.items ??= new List<JSONNode>();
                parent.Attach();
                if (pendingIndex < parent.items.Count)
                {
                    parent.items[pendingIndex] = this;
                }
                else
                {
                    parent.items.Add(this);
                }
            }
        }
    }

    public class JSONClass : JSONNode
    {
        public JSONClass()
        {
            keys = new Dictionary<string, JSONNode>();
        }
    }
}
