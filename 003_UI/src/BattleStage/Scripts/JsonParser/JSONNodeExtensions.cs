/*
 * Null-tolerant readers for SimpleJSON nodes that return a caller-supplied default instead of the
 * node's own value when the node is null or JSON null.
 */
using SimpleJSON;
using Program.Scripts.Extensions;

namespace BattleStage.Scripts.JsonParser
{
	public static class JSONNodeExtensions
	{
		/// <summary>
		/// Empty means null, JSON null, a zero-length string or a zero-length array; an empty
		/// object is not treated as empty.
		/// </summary>
		public static bool IsNullOrEmpty(this JSONNode node)
		{
			if (node == null || node.IsNull)
			{
				return true;
			}
			if (node.IsString && node.Value.Length == 0)
			{
				return true;
			}
			if (node.IsArray && node.AsArray.Count == 0)
			{
				return true;
			}
			return false;
		}

		public static int AsInt(this JSONNode node, int _default)
		{
			if (node == null || node.IsNull)
			{
				return _default;
			}

			return node.AsInt;
		}

		public static float AsFloat(this JSONNode node, float _default)
		{
			if (node == null || node.IsNull)
			{
				return _default;
			}

			return node.AsFloat;
		}

		public static double AsDouble(this JSONNode node, double _default)
		{
			if (node == null || node.IsNull)
			{
				return _default;
			}

			return node.AsDouble;
		}

		public static bool AsBool(this JSONNode node, bool _default)
		{
			if (node == null || node.IsNull)
			{
				return _default;
			}

			return node.AsBool;
		}

		/// <summary>
		/// Unlike the numeric readers, this also returns the default for an empty string, so ""
		/// counts as absent.
		/// </summary>
		public static string Value(this JSONNode node, string _default)
		{
			if (node == null || node.IsNull)
			{
				return _default;
			}

			if (node.IsString && node.Value.Length == 0)
			{
				return _default;
			}

			return node.Value;
		}

		/// <summary>
		/// Any text that TryParse rejects also yields the default, so an unknown name never throws.
		/// </summary>
		public static T ValueAsEnum<T>(this JSONNode node, T _default)
			where T : struct
		{
			if (node == null || node.IsNull)
			{
				return _default;
			}

			if (EnumExtensions.TryParse(node.Value, true, out T result))
				return result;

			return _default;
		}
	}
}
