namespace TORVATRA.Unity.Json
{
	/// <summary>
	/// Maps objects to JSON text and back. The work is handed on to the LitJson package, whose
	/// mapper this folder's delegates and enums mirror.
	/// </summary>
	public static class JsonMapper
	{
		public static string ToJson(object obj)
		{
			return LitJson.JsonMapper.ToJson(obj);
		}

		/// <summary>
		/// Every node of the tree is a JsonData of this namespace.
		/// </summary>
		public static JsonData ToObject(string json)
		{
			return (JsonData) LitJson.JsonMapper.ToWrapper(() => new JsonData(), json);
		}

		public static T ToObject<T>(string json)
		{
			return LitJson.JsonMapper.ToObject<T>(json);
		}

		public static void RegisterImporter<TJson, TValue>(ImporterFunc<TJson, TValue> importer)
		{
			LitJson.JsonMapper.RegisterImporter<TJson, TValue>(input => importer(input));
		}
	}
}
