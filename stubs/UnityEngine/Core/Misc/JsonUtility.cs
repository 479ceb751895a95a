// Stand-in for the Unity engine (UnityEngine): JsonUtility, with Unity's serializer rules: the fields that are
// public or [SerializeField] (not [NonSerialized]) of plain [Serializable] classes and structs, arrays and
// List<T>, enums as numbers; no dictionaries and no properties. Reading fills fields by name and leaves the
// others as the constructor made them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            var type = obj.GetType();
            // Unity's ToJson throws only for engine objects other than MonoBehaviour and
            // ScriptableObject. This stub instead throws for primitives, enums, strings, arrays
            // and lists, and passes any engine object on to the field writer.
            if (type.IsPrimitive || type.IsEnum || obj is string || type.IsArray || obj is IList)
            {
                throw new ArgumentException("JsonUtility.ToJson does not support engine types or primitives; it needs an object.");
            }
            var sb = new StringBuilder();
            WriteObject(sb, obj, prettyPrint, 0);
            return sb.ToString();
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
            {
                // For null or empty JSON, Unity returns null whatever the type, so FromJson<T>
                // with a value type then fails on the cast. This stub returns a default instance
                // of a value type instead.
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            var value = new Parser(json).ParseRoot();
            // Unity throws an ArgumentException for an abstract type or a subclass of
            // UnityEngine.Object before it parses anything. This stub has no such check and leaves
            // any type to Activator.CreateInstance.
            var target = Activator.CreateInstance(type, true);
            return Fill(target, value as Dictionary<string, object>);
        }

        // ---- fields -------------------------------------------------------------------------

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            var chain = new List<Type>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType) && t != typeof(Object) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            foreach (var t in chain)
            {
                foreach (var f in t.GetFields(FieldFlags))
                {
                    if (f.IsLiteral || f.IsNotSerialized || f.IsInitOnly && !t.IsValueType)
                    {
                        continue;
                    }
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Supported(f.FieldType))
                    {
                        yield return f;
                    }
                }
            }
        }

        private static bool Supported(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string))
            {
                return true;
            }
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && Supported(type.GetElementType()) && !type.GetElementType().IsArray;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Supported(type.GetGenericArguments()[0]);
            }
            return !type.IsAbstract && !type.IsInterface && !type.IsGenericType && type != typeof(object) && type != typeof(decimal)
                && !typeof(Delegate).IsAssignableFrom(type) && !typeof(Object).IsAssignableFrom(type)
                && type.IsDefined(typeof(SerializableAttribute), false);
        }

        // ---- writing ------------------------------------------------------------------------

        private static void NewLine(StringBuilder sb, bool pretty, int depth)
        {
            if (pretty)
            {
                sb.Append('\n').Append(' ', depth * 4);
            }
        }

        private static void WriteObject(StringBuilder sb, object obj, bool pretty, int depth)
        {
            sb.Append('{');
            var first = true;
            foreach (var f in Fields(obj.GetType()))
            {
                if (!first)
                {
                    sb.Append(',');
                }
                first = false;
                NewLine(sb, pretty, depth + 1);
                WriteString(sb, f.Name);
                sb.Append(pretty ? ": " : ":");
                WriteValue(sb, f.GetValue(obj), f.FieldType, pretty, depth + 1);
            }
            if (!first)
            {
                NewLine(sb, pretty, depth);
            }
            sb.Append('}');
        }

        private static void WriteValue(StringBuilder sb, object value, Type type, bool pretty, int depth)
        {
            if (type == typeof(string))
            {
                WriteString(sb, (string)value ?? string.Empty);
            }
            else if (type == typeof(bool))
            {
                sb.Append((bool)value ? "true" : "false");
            }
            else if (type.IsEnum)
            {
                sb.Append(System.Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
            }
            else if (type == typeof(float))
            {
                sb.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (type == typeof(double))
            {
                sb.Append(((double)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (type == typeof(char))
            {
                sb.Append((int)(char)value);
            }
            else if (type.IsPrimitive)
            {
                sb.Append(System.Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                sb.Append('[');
                var list = value as IList;
                if (list != null && list.Count > 0)
                {
                    for (var i = 0; i < list.Count; i++)
                    {
                        if (i > 0)
                        {
                            sb.Append(',');
                        }
                        NewLine(sb, pretty, depth + 1);
                        WriteValue(sb, list[i], elementType, pretty, depth + 1);
                    }
                    NewLine(sb, pretty, depth);
                }
                sb.Append(']');
            }
            else
            {
                // A null nested object is written as a default one, as Unity does.
                WriteObject(sb, value ?? Activator.CreateInstance(type, true), pretty, depth);
            }
        }

        private static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (var c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < 0x20)
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('"');
        }

        // ---- reading ------------------------------------------------------------------------

        private static object Fill(object target, Dictionary<string, object> values)
        {
            if (values == null)
            {
                return target;
            }
            foreach (var f in Fields(target.GetType()))
            {
                object raw;
                if (values.TryGetValue(f.Name, out raw))
                {
                    f.SetValue(target, Convert(raw, f.FieldType, f.GetValue(target)));
                }
            }
            return target;
        }

        private static object Convert(object raw, Type type, object existing)
        {
            if (type == typeof(string))
            {
                return raw == null ? null : raw as string ?? System.Convert.ToString(raw, CultureInfo.InvariantCulture);
            }
            if (type == typeof(bool))
            {
                return raw is bool ? raw : raw is double ? (double)raw != 0 : false;
            }
            if (type.IsEnum)
            {
                if (raw is string)
                {
                    return Enum.Parse(type, (string)raw, true);
                }
                return Enum.ToObject(type, System.Convert.ToInt64(raw ?? 0.0, CultureInfo.InvariantCulture));
            }
            if (type.IsPrimitive)
            {
                if (raw is string)
                {
                    raw = double.Parse((string)raw, CultureInfo.InvariantCulture);
                }
                if (raw is bool)
                {
                    raw = (bool)raw ? 1.0 : 0.0;
                }
                if (type == typeof(char))
                {
                    return (char)System.Convert.ToInt32(raw ?? 0.0, CultureInfo.InvariantCulture);
                }
                return System.Convert.ChangeType(raw ?? 0.0, type, CultureInfo.InvariantCulture);
            }
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = raw as List<object> ?? new List<object>();
                if (type.IsArray)
                {
                    var array = Array.CreateInstance(elementType, items.Count);
                    for (var i = 0; i < items.Count; i++)
                    {
                        array.SetValue(Convert(items[i], elementType, null), i);
                    }
                    return array;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in items)
                {
                    list.Add(Convert(item, elementType, null));
                }
                return list;
            }
            var target = existing ?? Activator.CreateInstance(type, true);
            return Fill(target, raw as Dictionary<string, object>);
        }

        private sealed class Parser
        {
            private readonly string _s;
            private int _i;

            public Parser(string s)
            {
                _s = s;
            }

            public object ParseRoot()
            {
                var v = Value();
                Skip();
                if (_i < _s.Length)
                {
                    throw new ArgumentException("JSON parse error: unexpected text at " + _i);
                }
                return v;
            }

            private void Skip()
            {
                while (_i < _s.Length && char.IsWhiteSpace(_s[_i]))
                {
                    _i++;
                }
            }

            private Exception Error(string what)
            {
                return new ArgumentException("JSON parse error: " + what + " at " + _i);
            }

            private object Value()
            {
                Skip();
                if (_i >= _s.Length)
                {
                    throw Error("unexpected end");
                }
                var c = _s[_i];
                if (c == '{')
                {
                    return Obj();
                }
                if (c == '[')
                {
                    return Arr();
                }
                if (c == '"')
                {
                    return Str();
                }
                if (Word("true"))
                {
                    return true;
                }
                if (Word("false"))
                {
                    return false;
                }
                if (Word("null"))
                {
                    return null;
                }
                return Num();
            }

            private bool Word(string w)
            {
                if (string.CompareOrdinal(_s, _i, w, 0, w.Length) == 0)
                {
                    _i += w.Length;
                    return true;
                }
                return false;
            }

            private Dictionary<string, object> Obj()
            {
                var d = new Dictionary<string, object>();
                _i++;
                Skip();
                if (_i < _s.Length && _s[_i] == '}')
                {
                    _i++;
                    return d;
                }
                while (true)
                {
                    Skip();
                    var key = Str();
                    Skip();
                    if (_i >= _s.Length || _s[_i] != ':')
                    {
                        throw Error("':' expected");
                    }
                    _i++;
                    d[key] = Value();
                    Skip();
                    if (_i < _s.Length && _s[_i] == ',')
                    {
                        _i++;
                        continue;
                    }
                    if (_i < _s.Length && _s[_i] == '}')
                    {
                        _i++;
                        return d;
                    }
                    throw Error("',' or '}' expected");
                }
            }

            private List<object> Arr()
            {
                var l = new List<object>();
                _i++;
                Skip();
                if (_i < _s.Length && _s[_i] == ']')
                {
                    _i++;
                    return l;
                }
                while (true)
                {
                    l.Add(Value());
                    Skip();
                    if (_i < _s.Length && _s[_i] == ',')
                    {
                        _i++;
                        continue;
                    }
                    if (_i < _s.Length && _s[_i] == ']')
                    {
                        _i++;
                        return l;
                    }
                    throw Error("',' or ']' expected");
                }
            }

            private string Str()
            {
                if (_i >= _s.Length || _s[_i] != '"')
                {
                    throw Error("string expected");
                }
                _i++;
                var sb = new StringBuilder();
                while (_i < _s.Length)
                {
                    var c = _s[_i++];
                    if (c == '"')
                    {
                        return sb.ToString();
                    }
                    if (c != '\\')
                    {
                        sb.Append(c);
                        continue;
                    }
                    var e = _s[_i++];
                    switch (e)
                    {
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        case 't': sb.Append('\t'); break;
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'u':
                            sb.Append((char)int.Parse(_s.Substring(_i, 4), NumberStyles.HexNumber));
                            _i += 4;
                            break;
                        default: sb.Append(e); break;
                    }
                }
                throw Error("unterminated string");
            }

            private double Num()
            {
                var start = _i;
                while (_i < _s.Length && "+-0123456789.eE".IndexOf(_s[_i]) >= 0)
                {
                    _i++;
                }
                if (start == _i)
                {
                    throw Error("value expected");
                }
                return double.Parse(_s.Substring(start, _i - start), NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }
    }
}
