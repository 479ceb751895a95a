namespace TORVATRA.Unity.Json
{
	/// <summary>
	/// Writes JSON text for the exporters; LitJson's writer does the work.
	/// </summary>
	public class JsonWriter : LitJson.JsonWriter
	{
	}
}
