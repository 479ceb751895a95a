/*
 * Reads attribute metadata from enum members and parses enum names from strings. The attribute
 * readers share QueryAttribute, which looks up the field named by the value's ToString and returns
 * its attributes of the requested type; each reader falls back to the name or 0 when none is
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Program.Scripts.Utils;
using UnityEngine;

namespace Program.Scripts.Extensions
{
    static class EnumExtensions
    {
        /// <summary>
        /// 列挙型の各プロパティに定義されたDisplayAttributeに設定されている表示名を取得し返却します。
        /// </summary>
        /// <returns>DisplayAttributeの表示名．</returns>
        public static string ToDisplayName(this Enum enumInstance)
        {
            var objArray = QueryAttribute<DisplayAttribute>(enumInstance);
            return (objArray != null && objArray.Length > 0)
                ? objArray[0].Name
                : enumInstance.ToString();
        }

        /// <summary>
        /// 列挙型のフィールドに割り当てたソートに使う決められたint の番号を返却する
        /// </summary>
        /// <returns>intの番号</returns>
        public static int ToSortOrder(this Enum enumInstance)
        {
            var objArray = QueryAttribute<SortOrderAttribute>(enumInstance);
            // Members without SortOrderAttribute all sort as 0, so they tie with each other.
            return (objArray != null && objArray.Length > 0)
                ? objArray[0].Order
                : 0;
        }

        public static int ToInt(this Enum enumInstance)
        {
            return Convert.ToInt32(enumInstance);
        }

        public static string ToStringValue(this Enum enumInstance)
        {
            var objArray = QueryAttribute<StringValueAttribute>(enumInstance);
            return (objArray != null && objArray.Length > 0)
                ? objArray[0].Value
                : enumInstance.ToString();
        }

        /// <summary>
        /// 型検索ヘルパー
        /// </summary>
        static T[] QueryAttribute<T>(Enum enumInstance)
        {
            var type = enumInstance.GetType();
            var field = type.GetField(enumInstance.ToString());

            // The as-cast yields null rather than throwing when the array is not a T[], which the
            // callers treat like no attribute.
            return field.GetCustomAttributes(typeof(T), false) as T[];
        }

        public static bool TryParse<T>(
            string value,
            bool ignoreCase,
            out T result
            )
        {
            // Any exception, not only an unknown name, yields false and default(T).
            try
            {
                result = (T)Enum.Parse(typeof(T), value, ignoreCase);
                return true;
            }
            catch
            {
                result = default(T);
                return false;
            }
        }

        public static IEnumerable<T> SplitAndParse<T>(
            string joinedNames,
            char separator,
            bool ignoreCase = true
            ) where T : struct
        {
            // E.g. "Red, blue,,Red" with ',' gives Red and Blue with case ignored: pieces are
            // trimmed, empty ones dropped, duplicates removed; an unknown name throws from
            // Enum.Parse only when the result is enumerated, since the query is lazy.
            return joinedNames
                .Split(separator)
                .Select(_ => _.Trim())
                .Where(_ => _.Length > 0)
                .Select(_ => Enum.Parse(typeof(T), _, ignoreCase))
                .Distinct().Cast<T>();
        }

        /// <summary>
        /// 列挙型をEnumerableにして返却します。
        /// </summary>
        public static IEnumerable<T> Enumurate<T>() where T : struct
        {
            // Values come back ordered by their underlying value, not by declaration.
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
    }
}
