/*
 * Internal untyped counterpart converting one object into another.
 */
namespace TORVATRA.Unity.Json
{
	internal delegate object ImporterFunc( object input );
}
