/*
 * Internal untyped counterpart that writes any object through a JsonWriter.
 */
namespace TORVATRA.Unity.Json
{
	internal delegate void ExporterFunc(object obj, JsonWriter writer);
}
