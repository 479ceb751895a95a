/*
 * Gives skill prototype parts a JSON export and a reflection-based copy. ToJson writes {type,
 * arguments}, where type is the RuntimeType's class name and arguments is built from the key/value
 * pairs a subclass returns from GetSerializeParameters, recursing into nested JsonableBase values.
 * JsonUtility can only write a placeholder as a quoted string, so the static ReplaceJson helpers
 * swap that quoted token for raw JSON text, and other exporters use them the same way. Clone and
 * CloneWithCustomize make shallow copies, the latter overwriting fields marked with
 * CustomizableAttribute from another instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Debug.Skill
{
    public abstract class JsonableBase
    {
        private const System.Reflection.BindingFlags GetFieldFlags =
            System.Reflection.BindingFlags.GetField |
            System.Reflection.BindingFlags.Instance |
            System.Reflection.BindingFlags.Public |
            System.Reflection.BindingFlags.NonPublic;

        public abstract Type RuntimeType { get; }

        protected JsonableBase()
        {
        }

        public string ToJson(bool prettyPrint)
        {
            string argPlaceholder = "%%%arguments%%%";
            string json = JsonUtility.ToJson(new JsonData
            {
                type = RuntimeType.Name,
                arguments = argPlaceholder
            }, prettyPrint);

            json = ReplaceJson(json, argPlaceholder, MakeArgumentsAsJson(prettyPrint));

            return json;
        }

        private string MakeArgumentsAsJson(bool prettyPrint)
        {
            // A subclass that does not override GetSerializeParameters returns null, and arguments
            // is then written as the JSON literal null.
            Dictionary<string, object> arguments = GetSerializeParameters();
            if (arguments == null)
            {
                return "null";
            }

            var jsonParts = new string[arguments.Keys.Count];
            int i = 0;
            // Pairs are written in the dictionary's enumeration order; a T_OnDeployUnit with its
            // flag off yields {"includeJoinSubUnit":false}.
            arguments.Foreach(x =>
            {
                jsonParts[i++] = string.Format("\"{0}\":{1}", x.Key, MakeJsonValue(x.Value, prettyPrint));
            });

            string delimiter = prettyPrint ? ",\n"  : ",";
            string format = prettyPrint ? "{{\n{0}\n}}" : "{{{0}}}";
            return string.Format(format, string.Join(delimiter, jsonParts));
        }

        string MakeJsonValue(object v, bool prettyPrint)
        {
            var jsonable = v as JsonableBase;
            if (jsonable != null)
            {
                return jsonable.ToJson(prettyPrint);
            }

            if (v is string)
            {
                return "\"" + v + "\"";
            }

            // Checked before IsPrimitive because bool is a primitive whose ToString gives True or
            // False, not JSON's lowercase literals.
            if (v is bool)
            {
                return (bool) v ? "true" : "false";
            }

            if (v.GetType().IsPrimitive)
            {
                return v.ToString();
            }

            return JsonUtility.ToJson(v, prettyPrint);
        }

        protected virtual Dictionary<string, object> GetSerializeParameters()
        {
            return null;
        }

        public IEnumerable<System.Reflection.FieldInfo> EnumCustomizableFields()
        {
            var fields = GetType().GetFields(GetFieldFlags);
            var customizables = fields.Where(x => Attribute.IsDefined(x, typeof(BattleStage.Scripts.Debug.Skill.Edit.CustomizableAttribute)));
            return customizables;
        }

        public bool HasCustomizableFields
        {
            get
            {
                var fields = GetType().GetFields(GetFieldFlags);
                return fields.Any(x => System.Attribute.IsDefined(x, typeof(BattleStage.Scripts.Debug.Skill.Edit.CustomizableAttribute)));
            }
        }

        public T CloneWithCustomize<T>(T customized) where T : JsonableBase
        {
            T cloned = Clone<T>();

            if (customized == null)
            {
                return cloned;
            }

            var customizables = EnumCustomizableFields();

            customizables.Foreach(field =>
            {
                var cust = (BattleStage.Scripts.Debug.Skill.Edit.CustomizableAttribute)System.Attribute.GetCustomAttribute(field, typeof(BattleStage.Scripts.Debug.Skill.Edit.CustomizableAttribute), true);
                if (cust == null)
                {
                    return;
                }

                // Copies the customized instance's value onto the clone; every other field keeps
                // this instance's value, and reference-typed fields stay shared with this
                // instance.
                field.SetValue(cloned, field.GetValue(customized));
            });

            return cloned;
        }

        public T Clone<T>() where T: JsonableBase
        {
            // A shallow copy; the as cast gives null when this instance is not a T.
            return this.MemberwiseClone() as T;
        }

        // すでに文字列化された JSON文書に対して子要素を組み込んだり置換したりする用の文字列置換メソッド
        public static string ReplaceJson(string fullJson, string placeHolder, string insertJson)
        {
            // The quotes are included because JsonUtility wrote the placeholder as a string value,
            // so removing them leaves raw JSON; "x":"%%%A%%%" becomes "x":{...}.
            var placeholder = "\"" + placeHolder + "\"";
            return fullJson.Replace(placeholder, insertJson);
        }

        public static string ReplaceJson(string fullJson, string placeHolder, IEnumerable<string> jsonList, bool prettyPrint = false)
        {
            // The elements are joined into one array, so an empty sequence gives [], and every
            // occurrence of the placeholder is replaced.
            var placeholder = "\"" + placeHolder + "\"";

            string delimiter = prettyPrint ? ",\n"  : ",";
            string array = "[" + jsonList.JoinString(delimiter) + "]";

            return fullJson.Replace(placeholder, array);
        }

        [Serializable]
        public class JsonData
        {
            public string type;
            /// <summary>
            /// Typed as string so that a placeholder can pass through JsonUtility before the real
            /// arguments object replaces it.
            /// </summary>
            public string arguments;
        }
    }
}
