/*
 * Plays a finishing effect in which a white flash runs alongside a black backdrop that slides in
 * and then out. Each slide uses a 0.5 time ratio and a side chosen by whether the operating unit
 * is an enemy.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Controller;
using UniRx;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks {
	public class FinishBraw : ITemporalTask {
		const float Finish_Braw_Effect_Time = 1f;

		public IObservable<Unit> Create(AnimationRequestData requestData) {
			var animationList = new List<IObservable<Unit>>();
			animationList.Add(Controller.ScreenEffectController.Instance.WhiteFlash());
			float slideTimeRatio = 0.5f;
			bool isPlayerParty = !requestData.EffectTarget.OperatorUnit.IsEnemy;
			animationList.Add(Observable.Concat(
				ScreenEffectController.Instance.SlideInBlackBack(slideTimeRatio, isPlayerParty),
				ScreenEffectController.Instance.SlideOutBlackBack(slideTimeRatio, isPlayerParty)
			));

			return animationList.WhenAll();
		}
	}
}
