/*
 * JSON token kinds; None is 0 and so the default.
 */
using System;

namespace TORVATRA.Unity.Json
{
	public enum JsonToken
	{
		None,

		ObjectStart,
		PropertyName,
		ObjectEnd,

		ArrayStart,
		ArrayEnd,

		Int,
		Long,
		Double,

		String,

		Boolean,
		Null
	}
}
