/*
 * Plays pending my-page scenarios. It destroys the my-page instance, plays each scenario reported
 * in the adventure player, marks it played, and rebuilds the page once a null scenario arrives.
 */
using UI.Scripts.Route;
using Adventure.Scripts;
using Program.Scripts.Domains.MyPage;
using Program.Scripts.Components.MyPage;
using UI.Scripts.PageTransitions.Mypage;
using System;
using UniRx;

namespace UI.Scripts.PageViewModels.Mypage
{
	public class MyPageScenarioPlayer
	{
		public IObservable<Unit> Play()
		{
			var transition = PageRouter.Instance.GetTransition<MypageTransition>();
			transition.DestroyPageInstanceImmediate();

			// PlayNext emits Unit only for a null scenario and completes empty after a played one.
			// First therefore passes only on null, so scenarios keep playing until then.
			return MyPageComponent.GetInstance().WatchForScenarios()
					.SelectMany(PlayNext)
					.First()
					.Do(_ =>
					{
						transition.InstantiatePage(PageRouter.Instance.transform);
					});
		}

		private IObservable<Unit> PlayNext(MyPageScenario scenario)
		{
			if (scenario == null)
			{
				return Observable.ReturnUnit();
			}

			AdvController.Instance.StartPlayEventScenario(scenario.ResourceID, scenario.ChapterNumber, true);

			//Adventureの完了を待って、完了後処理（シナリオ演出プレイ済みデータの保存）
			return AdvController.Instance
				.EndEpisodeObservable
				.First()
				.Do(_ => { MyPageComponent.GetInstance().NotifyScenarioPlayed(); })
				.SelectMany(_ => Observable.Empty<Unit>());
		}
	}
}
