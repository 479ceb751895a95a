namespace TORVATRA.Unity.Json
{
	/// <summary>
	/// A node of a parsed JSON tree (object, array or value); LitJson's node does the work.
	/// </summary>
	public class JsonData : LitJson.JsonData
	{
	}
}
