/*
 * Internal record of a member's MemberInfo, its Type, and whether it is a field.
 */
using System;
using System.Reflection;

namespace TORVATRA.Unity.Json
{
	internal struct PropertyMetadata
	{
		public MemberInfo Info;
		public bool IsField;
		public Type Type;
	}
}
