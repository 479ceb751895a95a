/*
 * Typed delegate that writes an obj of type T through a JsonWriter.
 */
namespace TORVATRA.Unity.Json
{
	public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
}
