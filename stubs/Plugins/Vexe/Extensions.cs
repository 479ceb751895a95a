// Stand-in for the Vexe framework (namespace Vexe.Runtime.Extensions): the extension methods the
// game's scripts call, with their plain logic.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Vexe.Runtime.Extensions
{
    public static class LinqExtensions
    {
        private static readonly System.Random _random = new System.Random();

        // Runs the action on each element at once and hands the sequence back for chaining.
        public static IEnumerable<T> Foreach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
            return source;
        }

        // The same, with each element's index.
        public static IEnumerable<T> Foreach<T>(this IEnumerable<T> source, Action<T, int> action)
        {
            int index = 0;
            foreach (var item in source)
            {
                action(item, index++);
            }
            return source;
        }

        public static bool IsNullOrEmpty<T>(this IList<T> list)
        {
            return list == null || list.Count == 0;
        }

        public static bool IsEmpty<T>(this ICollection<T> collection)
        {
            return collection.Count == 0;
        }

        // Index of the first element that matches, or -1.
        public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            int index = 0;
            foreach (var item in source)
            {
                if (predicate(item))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        public static int IndexOf<T>(this IEnumerable<T> source, T value)
        {
            var comparer = EqualityComparer<T>.Default;
            int index = 0;
            foreach (var item in source)
            {
                if (comparer.Equals(item, value))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        public static int FindIndex<T>(this T[] array, T value)
        {
            return Array.IndexOf(array, value);
        }

        public static T RandomElement<T>(this IEnumerable<T> source)
        {
            var list = source as IList<T> ?? new List<T>(source);
            if (list.Count == 0)
            {
                throw new InvalidOperationException("The sequence is empty");
            }
            return list[_random.Next(list.Count)];
        }

        public static string JoinString(this IEnumerable<string> source, string separator)
        {
            var sb = new StringBuilder();
            foreach (var item in source)
            {
                if (sb.Length > 0)
                {
                    sb.Append(separator);
                }
                sb.Append(item);
            }
            return sb.ToString();
        }
    }

    public static class ObjectExtensions
    {
        // Also true for a destroyed Unity object, whose Equals(null) is true.
        public static bool IsObjectNull(this object obj)
        {
            return ReferenceEquals(obj, null) || obj.Equals(null);
        }
    }

    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }

    public static class FlagsExtensions
    {
        // The single flags set in a flags value, lowest first (zero-valued members left out).
        public static IEnumerable<T> SplitFlags<T>(this T value) where T : struct
        {
            long bits = Convert.ToInt64(value);
            var result = new List<T>();
            foreach (T flag in Enum.GetValues(typeof(T)))
            {
                long f = Convert.ToInt64(flag);
                if (f != 0 && (f & (f - 1)) == 0 && (bits & f) == f)
                {
                    result.Add(flag);
                }
            }
            return result;
        }
    }

    public static class GameObjectExtensions
    {
        public static List<GameObject> GetChildren(this GameObject gameObject)
        {
            var children = new List<GameObject>();
            var transform = gameObject.transform;
            for (int i = 0; i < transform.childCount; i++)
            {
                children.Add(transform.GetChild(i).gameObject);
            }
            return children;
        }

        // The direct child of that name, or null.
        public static GameObject GetChild(this GameObject gameObject, string name)
        {
            var child = gameObject.transform.Find(name);
            return child != null ? child.gameObject : null;
        }

        public static void DestroyChildren(this GameObject gameObject)
        {
            gameObject.transform.DestroyChildren();
        }

        public static void Destroy(this GameObject gameObject)
        {
            Object.Destroy(gameObject);
        }
    }

    public static class TransformExtensions
    {
        public static void DestroyChildren(this Transform transform)
        {
            var children = new GameObject[transform.childCount];
            for (int i = 0; i < children.Length; i++)
            {
                children[i] = transform.GetChild(i).gameObject;
            }
            foreach (var child in children)
            {
                Object.Destroy(child);
            }
        }
    }
}
