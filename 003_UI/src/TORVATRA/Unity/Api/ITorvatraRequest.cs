using System;

namespace TORVATRA.Unity.Api
{
	/// <summary>
	/// Obsolete contract: each request exposes the TorvatraApi it targets.
	/// </summary>
	[Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
	public interface ITorvatraRequest
	{
		TorvatraApi Api { get; }
	}
}
