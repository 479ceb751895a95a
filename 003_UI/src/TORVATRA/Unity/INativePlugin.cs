/*
 * Internal contract for a native plugin exposing login, settings, social API and community info,
 * plus web views, recommended games and toasts. Only the Observable-returning methods report an
 * outcome; the void Open methods give callers no completion signal.
 */
using System.Collections.Generic;
using UniRx;

namespace TORVATRA.Unity
{
	internal interface INativePlugin
	{
		LoginInfo loginInfo { get; }
		SdkSettings settings { get; }
		SocialApiInfo socialApiInfo { get; }
		CommunityInfo communityInfo { get; }

		IObservable<WebViewEvent> OpenWebViewAsObservable(WebViewPageKind kind, string url);

		void OpenGameStore();
		void OpenMyGames();
		void OpenInformation();
		void OpenTermsOfServiceView();
		void OpenCommunity();

		IObservable<List<RecommendedGame>> GetRecommendedGamesAsObservable();
		void OpenRecommendedGame(string appId);

		void OpenUpgradeDialogForGuest();

		IObservable<Unit> ShowToastAsObservable(string message);
	}
}
