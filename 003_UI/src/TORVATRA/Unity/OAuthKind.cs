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
	}
}
