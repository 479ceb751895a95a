// Stand-in for the SimpleJSON plug-in (namespace SimpleJSON): the container and value nodes
// (JSONArray, JSONObject/JSONClass, JSONString, JSONNumber, JSONBool, JSONNull) and the lazy node
// that a missing key hands back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    public class JSONArray : JSONNode
    {
        private readonly List<JSONNode> _list = new List<JSONNode>();

        public override JSONNodeType Tag { get { return JSONNodeType.Array; } }
        public override bool IsArray { get { return true; } }
        public override int Count { get { return _list.Count; } }

        public override JSONNode this[int aIndex]
        {
            get
            {
                if (aIndex < 0 || aIndex >= _list.Count)
                {
                    return new JSONLazyCreator(this);
                }
                return _list[aIndex];
            }
            set
            {
                if (value == null)
                {
                    value = JSONNull.Create();
                }
                if (aIndex < 0 || aIndex >= _list.Count)
                {
                    _list.Add(value);
                }
                else
                {
                    _list[aIndex] = value;
                }
            }
        }

        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this); }
            set { Add(value); }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            _list.Add(aItem ?? JSONNull.Create());
        }

        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= _list.Count)
            {
                return null;
            }
            var node = _list[aIndex];
            _list.RemoveAt(aIndex);
            return node;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            _list.Remove(aNode);
            return aNode;
        }

        public override IEnumerable<JSONNode> Children
        {
            get { return _list; }
        }

        public IEnumerator<JSONNode> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        internal override void WriteToStringBuilder(StringBuilder aSB)
        {
            aSB.Append('[');
            for (int i = 0; i < _list.Count; i++)
            {
                if (i > 0)
                {
                    aSB.Append(',');
                }
                _list[i].WriteToStringBuilder(aSB);
            }
            aSB.Append(']');
        }
    }

    public class JSONObject : JSONNode
    {
        // Keys keep their insertion order, as the written JSON should.
        private readonly Dictionary<string, JSONNode> _dict = new Dictionary<string, JSONNode>();
        private readonly List<string> _order = new List<string>();

        public override JSONNodeType Tag { get { return JSONNodeType.Object; } }
        public override bool IsObject { get { return true; } }
        public override int Count { get { return _dict.Count; } }

        public override JSONNode this[string aKey]
        {
            get
            {
                JSONNode node;
                if (aKey != null && _dict.TryGetValue(aKey, out node))
                {
                    return node;
                }
                return new JSONLazyCreator(this, aKey);
            }
            set { Add(aKey, value); }
        }

        public override JSONNode this[int aIndex]
        {
            get
            {
                if (aIndex < 0 || aIndex >= _order.Count)
                {
                    return null;
                }
                return _dict[_order[aIndex]];
            }
            set
            {
                if (aIndex < 0 || aIndex >= _order.Count)
                {
                    return;
                }
                _dict[_order[aIndex]] = value ?? JSONNull.Create();
            }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            if (aItem == null)
            {
                aItem = JSONNull.Create();
            }
            if (aKey == null)
            {
                // A keyless add gets a fresh unique key, so nothing is overwritten.
                aKey = Guid.NewGuid().ToString();
            }
            if (!_dict.ContainsKey(aKey))
            {
                _order.Add(aKey);
            }
            _dict[aKey] = aItem;
        }

        public override bool HasKey(string aKey)
        {
            return aKey != null && _dict.ContainsKey(aKey);
        }

        public override JSONNode Remove(string aKey)
        {
            JSONNode node;
            if (aKey == null || !_dict.TryGetValue(aKey, out node))
            {
                return null;
            }
            _dict.Remove(aKey);
            _order.Remove(aKey);
            return node;
        }

        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= _order.Count)
            {
                return null;
            }
            return Remove(_order[aIndex]);
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            foreach (var key in _order)
            {
                if (ReferenceEquals(_dict[key], aNode))
                {
                    return Remove(key);
                }
            }
            return null;
        }

        public override IEnumerable<JSONNode> Children
        {
            get
            {
                foreach (var key in _order.ToArray())
                {
                    yield return _dict[key];
                }
            }
        }

        public override IEnumerable<string> Keys
        {
            get { return _order.ToArray(); }
        }

        public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator()
        {
            foreach (var key in _order.ToArray())
            {
                yield return new KeyValuePair<string, JSONNode>(key, _dict[key]);
            }
        }

        internal override void WriteToStringBuilder(StringBuilder aSB)
        {
            aSB.Append('{');
            for (int i = 0; i < _order.Count; i++)
            {
                if (i > 0)
                {
                    aSB.Append(',');
                }
                aSB.Append('\"').Append(Escape(_order[i])).Append("\":");
                _dict[_order[i]].WriteToStringBuilder(aSB);
            }
            aSB.Append('}');
        }
    }

    // The older SimpleJSON name of the object node.
    public class JSONClass : JSONObject
    {
    }

    /// <summary>
    /// This stub does not override Equals, so operator == finds two distinct JSONString nodes with
    /// the same text unequal. SimpleJSON's JSONString overrides Equals to compare its text with
    /// another JSONString or with a plain string.
    /// </summary>
    public class JSONString : JSONNode
    {
        private string _data;

        public JSONString(string aData)
        {
            _data = aData;
        }

        public override JSONNodeType Tag { get { return JSONNodeType.String; } }
        public override bool IsString { get { return true; } }

        public override string Value
        {
            get { return _data; }
            set { _data = value; }
        }

        internal override void WriteToStringBuilder(StringBuilder aSB)
        {
            aSB.Append('\"').Append(Escape(_data)).Append('\"');
        }
    }

    /// <summary>
    /// This stub does not override Equals, so operator == compares JSONNumber nodes by reference
    /// only. SimpleJSON's JSONNumber overrides Equals to compare its value with another JSONNumber
    /// or with a plain numeric value.
    /// </summary>
    public class JSONNumber : JSONNode
    {
        private double _data;

        public JSONNumber(double aData)
        {
            _data = aData;
        }

        public override JSONNodeType Tag { get { return JSONNodeType.Number; } }
        public override bool IsNumber { get { return true; } }

        public override string Value
        {
            get { return _data.ToString("R", CultureInfo.InvariantCulture); }
            set
            {
                double v;
                if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                {
                    _data = v;
                }
            }
        }

        public override double AsDouble
        {
            get { return _data; }
            set { _data = value; }
        }

        internal override void WriteToStringBuilder(StringBuilder aSB)
        {
            aSB.Append(Value);
        }
    }

    /// <summary>
    /// This stub does not override Equals, so operator == compares JSONBool nodes by reference
    /// only. SimpleJSON's JSONBool overrides Equals to compare its value with another JSONBool or
    /// with a plain bool.
    /// </summary>
    public class JSONBool : JSONNode
    {
        private bool _data;

        public JSONBool(bool aData)
        {
            _data = aData;
        }

        public override JSONNodeType Tag { get { return JSONNodeType.Boolean; } }
        public override bool IsBoolean { get { return true; } }

        public override string Value
        {
            get { return _data ? "true" : "false"; }
            set
            {
                bool v;
                if (bool.TryParse(value, out v))
                {
                    _data = v;
                }
            }
        }

        public override bool AsBool
        {
            get { return _data; }
            set { _data = value; }
        }

        internal override void WriteToStringBuilder(StringBuilder aSB)
        {
            aSB.Append(Value);
        }
    }

    public class JSONNull : JSONNode
    {
        public static JSONNull Create()
        {
            return new JSONNull();
        }

        public override JSONNodeType Tag { get { return JSONNodeType.NullValue; } }
        public override bool IsNull { get { return true; } }

        public override string Value
        {
            get { return "null"; }
            set { }
        }

        public override bool AsBool
        {
            get { return false; }
            set { }
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || obj is JSONNull;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        internal override void WriteToStringBuilder(StringBuilder aSB)
        {
            aSB.Append("null");
        }
    }

    // What a missing key or index hands back: reads as empty, and a write through it creates the
    // member in its parent.
    internal class JSONLazyCreator : JSONNode
    {
        private JSONNode _node;
        private readonly string _key;

        public JSONLazyCreator(JSONNode aNode)
        {
            _node = aNode;
        }

        public JSONLazyCreator(JSONNode aNode, string aKey)
        {
            _node = aNode;
            _key = aKey;
        }

        public override JSONNodeType Tag { get { return JSONNodeType.None; } }
        public override bool IsNull { get { return true; } }

        private T Set<T>(T aVal) where T : JSONNode
        {
            if (_key == null)
            {
                _node.Add(aVal);
            }
            else
            {
                _node.Add(_key, aVal);
            }
            _node = null;
            return aVal;
        }

        public override JSONNode this[int aIndex]
        {
            get { return new JSONLazyCreator(this); }
            set { Set(new JSONArray()).Add(value); }
        }

        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this, aKey); }
            set { Set(new JSONObject()).Add(aKey, value); }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            if (aKey == null)
            {
                Set(new JSONArray()).Add(aItem);
            }
            else
            {
                Set(new JSONObject()).Add(aKey, aItem);
            }
        }

        public override bool Equals(object obj)
        {
            return obj == null || ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override int AsInt
        {
            // Reading here returns 0 and adds nothing to the parent, and the AsFloat, AsDouble and
            // AsBool getters below do the same. In SimpleJSON these getters also call Set with the
            // default value, so a read inserts a 0 or false member into the parent.
            get { return 0; }
            set { Set(new JSONNumber(value)); }
        }

        public override float AsFloat
        {
            get { return 0f; }
            set { Set(new JSONNumber(value)); }
        }

        public override double AsDouble
        {
            get { return 0.0; }
            set { Set(new JSONNumber(value)); }
        }

        public override bool AsBool
        {
            get { return false; }
            set { Set(new JSONBool(value)); }
        }

        public override JSONArray AsArray
        {
            get { return Set(new JSONArray()); }
        }

        public override JSONObject AsObject
        {
            get { return Set(new JSONObject()); }
        }

        internal override void WriteToStringBuilder(StringBuilder aSB)
        {
            aSB.Append("null");
        }
    }
}
