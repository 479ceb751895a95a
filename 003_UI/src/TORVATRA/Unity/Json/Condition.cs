/*
 * Internal enum of five conditions, implicit values 0 to 4.
 */
namespace TORVATRA.Unity.Json
{
	internal enum Condition
	{
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}
}
