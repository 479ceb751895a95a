/*
 * JSON value kinds matching IJsonWrapper's predicates, with None as 0.
 */
using System;

namespace TORVATRA.Unity.Json
{
	public enum JsonType
	{
		None,

		Object,
		Array,
		
		String,

		Int,
		Long,
		Double,

		Boolean
	}
}
