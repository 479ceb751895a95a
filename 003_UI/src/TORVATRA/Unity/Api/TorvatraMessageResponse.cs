using System;

namespace TORVATRA.Unity.Api
{
	/// <summary>
	/// Dmmメッセージレスポンス
	/// </summary>
	[Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
	public class TorvatraMessageResponse : TorvatraResponse
	{
		public TorvatraMessageResponse(TorvatraMessageRequest torvatraMessageRequest, RawResult response) : base(torvatraMessageRequest, response) {
		}

		/// <summary>
		/// The body is not read, so callers get only what the base response holds.
		/// </summary>
		protected override void LoadJson(RawResult response) {
			// loads nothing (should be success if response received).
		}
	}
}
