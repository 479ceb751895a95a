/*
 * Wraps a JSON value that can act as a list or an ordered dictionary; type predicates pair with
 * Get and Set accessors, and ToJson returns text or writes to a JsonWriter.
 */
using System.Collections;
using System.Collections.Specialized;

namespace TORVATRA.Unity.Json
{
	public interface IJsonWrapper : IList, IOrderedDictionary
	{
		bool IsArray { get;}
		bool IsBoolean { get;}
		bool IsDouble { get;}
		bool IsInt { get;}
		bool IsLong {get;}
		bool IsObject { get;}
		bool IsString { get;}

		bool        GetBoolean ();
		double      GetDouble ();
		int         GetInt ();
		JsonType    GetJsonType ();
		long        GetLong ();
		string      GetString ();

		void SetBoolean (bool val);
		void SetDouble (double val);
		void SetInt (int val);
		void SetJsonType (JsonType type);
		void SetLong (long val);
		void SetString (string val);

		string ToJson ();
		void ToJson (JsonWriter writer);
	}
}
