/*
 * Typed delegate converting a TJson input into a TValue.
 */
namespace TORVATRA.Unity.Json
{
	public delegate TValue ImporterFunc<TJson,TValue>( TJson input );
}
