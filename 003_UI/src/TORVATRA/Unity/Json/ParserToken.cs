/*
 * Internal parser tokens; values count up from None at 0x10000, above every 16-bit char code.
 */
namespace TORVATRA.Unity.Json
{
	internal enum ParserToken
	{
		// Non-Terminal Token
		None           = 0x10000,
		Number,
		True,
		False,
		Null,
		CharSeq,
		Char,
		Text,
		Object,
		ObjectPrime,
		Pair,
		PairRest,
		Array,
		ArrayPrime,
		Value,
		ValueRest,
		String,

		// Terminal Token
		End,
		Epsilon
	}
}
