/*
 * One recommended game entry; appId matches the parameter OpenRecommendedGame takes.
 */
namespace TORVATRA.Unity
{
	public struct RecommendedGame
	{
		public string appId;
		public string title;
		public string imageUrl;
		public bool isNew;
		public bool isAndroidApp;
		public bool isBrowserGame;
	}
}
