/*
 * Screen overlays for battle: a black background that slides across the screen, and a one-frame
 * white flash. Each is returned as a UniRx observable wrapping a coroutine, so the effect runs
 * when subscribed. The static Instance is assigned in Awake, so it can be used only after that
 * point.
 */
using System.Collections;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Controller
{
	/// <summary>
	/// 画面表示上の付加効果を担当するコントローラ
	/// </summary>
	public class ScreenEffectController : MonoBehaviour
	{

		[SerializeField] private GameObject BlackBack;
		[SerializeField] private GameObject WhiteBack;

		private static ScreenEffectController _instance;
		public static ScreenEffectController Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// スライドインを行う黒背景を指定した秒数で実行します
		/// </summary>
		/// <param name="seconds"></param>
		/// <param name="isAllyAttack">攻撃が味方モデルからか否か</param>
		/// <returns></returns>
		public IObservable<Unit> SlideInBlackBack(float seconds,bool isAllyAttack)
		{
			// With a localScale.x of 10, an ally attack starts at -10 and an enemy attack starts
			// at 10; both slide to 0.
			var start = BlackBack.transform.localScale.x * (isAllyAttack ? -1 : 1);
			return Observable.FromCoroutine(_ => SlideBlackBackCore(seconds, start, 0, false));
		}

		/// <summary>
		/// スライドアウトを行う黒背景を指定した秒数で実行します
		/// </summary>
		public IObservable<Unit> SlideOutBlackBack(float seconds, bool isAllyAttack)
		{
			// Slide-out keeps moving in the entry direction: an ally attack exits toward 10 and an
			// enemy attack toward -10.
			var end = BlackBack.transform.localScale.x * (isAllyAttack ? 1 : -1);
			return Observable.FromCoroutine(_ => SlideBlackBackCore(seconds, 0, end, true));
		}

		/// <summary>
		/// フレーム単位での白フラッシュ
		/// </summary>
		/// <returns></returns>
		public IObservable<Unit> WhiteFlash()
		{
			return Observable.FromCoroutine(_ => WhiteFlashCore());
		}

		public void Awake()
		{
			_instance = this;
		}

		private IEnumerator SlideBlackBackCore(float seconds,float startX,float endX,bool isAfterDisable)
		{
			BlackBack.SetActive(true);
			var time = 0f;
			// Time is added after the yield, so the first frame draws at startX; if seconds is 0
			// or less, the loop is skipped and the panel jumps straight to endX.
			while (time < seconds)
			{
				var x = Mathf.Lerp(startX, endX, time / seconds);
				var pos = BlackBack.transform.localPosition;
				pos.x = x;
				BlackBack.transform.localPosition = pos;

				yield return null;
				time += Time.deltaTime;
			}

			// The last lerp fraction is below 1, so the position is snapped to endX; only
			// slide-out hides the panel afterwards.
			var lastPos = BlackBack.transform.localPosition;
			lastPos.x = endX;
			BlackBack.transform.localPosition = lastPos;
			BlackBack.SetActive(!isAfterDisable);
		}

		private IEnumerator WhiteFlashCore()
		{
			// The white panel stays visible for exactly one frame.
			WhiteBack.SetActive(true);
			yield return null;
			WhiteBack.SetActive(false);
		}
	}
}
