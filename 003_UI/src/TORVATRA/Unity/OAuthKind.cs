namespace TORVATRA.Unity
{
	/// <summary>
	/// None is 0, so an unset OAuthKind reads as None.
	/// </summary>
	public enum OAuthKind
	{
		None,
		TwoLegged,
		ThreeLegged,
		/// <summary>
		/// Signed by the app's consumer and the user's token, for the user the xoauth_requestor_id header names.
		/// </summary>
		Trusted,
	}
}
