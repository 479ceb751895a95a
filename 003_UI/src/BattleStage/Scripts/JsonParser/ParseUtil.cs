/*
 * Creates polymorphic objects from JSON by class name, and parses JSON arrays element by element.
 */
using System;
using BattleStage.Scripts.Domain.Models.Skill;

using SimpleJSON;

namespace BattleStage.Scripts.JsonParser
{
	public static class ParseUtil
	{
		private static bool _strictCheck = false;

		public static bool StrictCheck
		{
			get { return _strictCheck; }
			set { _strictCheck = value; }
		}

		public static T ParseWithType<T>(JSONNode node)
			where T : class,IJsonInitializable
		{
			if (node == null || node.IsNull)
			{
				return null as T;
			}

			var typeNode = node["type"];
			if (typeNode.IsNullOrEmpty())
			{
				throw new ArgumentException("'type'属性が必要です");
			}

			// The type name is resolved in T's namespace. For T in N and "type":"Foo",
			// Type.GetType("N.Foo", true) throws if no such type is found. The instance needs a
			// parameterless constructor and then initializes itself from the whole node.
			var nameSpace = typeof(T).Namespace;
			var type = Type.GetType($"{nameSpace}.{typeNode.Value}", true);
			var skillEffect = Activator.CreateInstance(type) as IJsonInitializable;
			skillEffect.Initialize(node);
			return skillEffect as T;
		}

		public static T[] ParseWithTypeArray<T>(JSONNode node)
			where T : class, IJsonInitializable
		{
			// A null node gives null here, whereas the overload that takes a parser returns an
			// empty array.
			if (node == null || node.IsNull)
			{
				return null;
			}

			var array = node.AsArray;
			// The array is sized from node.Count and filled in enumeration order.
			var list = new T[node.Count];
			int count = 0;
			foreach (var n in array)
			{
				list[count++] = ParseWithType<T>(n);
			}

			return list;
		}


		public static T[] ParseWithTypeArray<S, T>(S parent, JSONNode node, Func<S, JSONNode, T> parser)
			where T : class
		{
			if (node == null || node.IsNull)
			{
				return new T[0];
			}

			var array = node.AsArray;
			var list = new T[node.Count];
			int count = 0;
			foreach (var n in array)
			{
				list[count++] = parser(parent, n);
			}

			return list;
		}
	}
}
