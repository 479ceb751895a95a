namespace TORVATRA.Unity.Api {
	/// <summary>
	/// Dmm活動レスポンス
	/// </summary>
	[System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
	public class TorvatraActivityResponse : TorvatraResponse
	{
		public TorvatraActivityResponse(TorvatraActivityRequest request, RawResult response) : base(request, response) {
		}

		/// <summary>
		/// Nothing from the body is read, so callers get only what the base response holds.
		/// </summary>
		protected override void LoadJson(RawResult response) {
			// loads nothing (should be success if response received).
		}
	}
}
