/*
 * Creates the battle UI animation views as children of this object and plays them on request. Most
 * play methods return an IObservable<Unit> that wraps a coroutine, so callers can chain them and
 * nothing plays until subscription. Start builds the oracle assist, interrupt attack, skill name
 * and optional cut-in and before-boss views, and it routes BattleController interrupt attack
 * events to named animator states. Win, lose and tap-wait prefabs are created fresh on each call
 * instead. The wave node view is fetched on each call, and PvE or PvP is chosen by battle type.
 */
using System.Collections;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Common;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Battle;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Character;

namespace BattleStage.Scripts.Controller
{
	public class BattleUiAnimationController : MonoBehaviour
	{
		/// <summary>
		/// Animator state names passed to PlayAsync on the win, lose and tap-wait instances; each
		/// is looked up by name in that prefab's animator.
		/// </summary>
		private const string BATTLE_WIN_ANIMATION_STATE = "BattleUiAnimation_Win0";
		private const string BATTLE_LOSE_ANIMATION_STATE = "BattleUiAnimation_Lose0";
		private const string TAP_WAIT_ANIMATION_STATE = "BattleUiAnimation_TapWait_Start";

		[SerializeField]
		private GameObject _oracleAssistAnimationPrefab;
		/// <summary>
		/// Assigned in Start, so InitOracleAssist and PlayOracleAssistInvokeAnimation need Start to
		/// have run first, or this is still null.
		/// </summary>
		private BattleUiAnimationOracleAssistView _oracleAssistAnimationView;
		
		[SerializeField]
		private GameObject _interruputAttackAnimationPrefab;
		/// <summary>
		/// Wraps the interrupt attack prefab's Animator, which is disabled at Start; it is driven
		/// only through Play with a state name per interrupt type.
		/// </summary>
		private AnimatorController _interruputAttackAnimatorController;

		[SerializeField]
		private GameObject _skillCutInPrefab;
		private BattleUiAnimationSkillCutInView _skillCutInView;

		[SerializeField]
		private GameObject _skillNameFramePrefab;
		private BattleUiAnimationSkillNameFrameView _skillNameFrameView;

		[SerializeField]
		private GameObject BattleWinAnimationPrefab;

		[SerializeField]
		private GameObject BattleLoseAnimationPrefab;

		[SerializeField]
		private GameObject TapWaitAnimationPrefab;

		[SerializeField]
		private NodeFactory _battleAnimationWaveNode;

		[SerializeField]
		private GameObject _beforeBossAnimationPrefab;
		private BattleUiAnimationBeforeBossView _beforeBossView;

		/// <summary>
		/// Only the most recent tap-wait instance is held, and StopTapWaitAnimation destroys just
		/// that one.
		/// </summary>
		private GameObject _tapWaitAnimationObj;
		
		private void Start()
		{
			// Instantiating with worldPositionStays false keeps each prefab's local layout under
			// this transform.
			var animationView = Instantiate(_oracleAssistAnimationPrefab, transform, false);
			_oracleAssistAnimationView = animationView.GetComponent<BattleUiAnimationOracleAssistView>();

			var animation = Instantiate(_interruputAttackAnimationPrefab, transform, false);
			// AddTo ties disposal of the wrapper to this component's lifetime.
			_interruputAttackAnimatorController = new AnimatorController(animation.GetComponent<Animator>()).AddTo(this);
			_interruputAttackAnimatorController.Target.enabled = false;

			// Each interrupt attack reported by the BattleController singleton plays its text
			// animation until this component is destroyed.
			SingletonMonoBehaviour<BattleController>.Instance.OnOccurrenceInterruputAttack().Subscribe(PlayInterruptAttackTextAnimation).AddTo(this);
			
			var skillNameFrame = Instantiate(_skillNameFramePrefab, transform, false);
			_skillNameFrameView = skillNameFrame.GetComponent<BattleUiAnimationSkillNameFrameView>();

			InitSkillCutInAnim();

			InitBeforeBossAnim();
		}
		
		public void InitOracleAssist(CharacterType leaderType)
		{
			_oracleAssistAnimationView.InitWithCharacterType(leaderType);
		}

		private void InitSkillCutInAnim()
		{
			// The cut-in prefab is optional; when it is unset, _skillCutInView stays null.
			if (_skillCutInPrefab == null)
			{
				return;
			}
			
			var prefab = Instantiate(_skillCutInPrefab, transform, false);
			_skillCutInView = prefab.GetComponent<BattleUiAnimationSkillCutInView>();
			_skillCutInView.gameObject.SetActive(false);
		}

		private void InitBeforeBossAnim()
		{
			// Optional; when it is unset, _beforeBossView stays null and the boss intro is skipped
			// by PlayPveBattleStartAnimation and PlayMoveAnimation.
			if (_beforeBossAnimationPrefab == null)
			{
				return;
			}
			
			var prefab = Instantiate(_beforeBossAnimationPrefab, transform, false);
			_beforeBossView = prefab.GetComponent<BattleUiAnimationBeforeBossView>();
			_beforeBossView.gameObject.SetActive(false);
			// Hides the view again when its playback ends, undoing the SetActive(true) done by the
			// play methods.
			_beforeBossView.OnPlayerEndObservable.Subscribe(_ =>
				{
					_beforeBossView.gameObject.SetActive(false);
				})
				.AddTo(this);
		}

		public IObservable<Unit> PlaySkillCutInAnimationAsObservable(IBattleUiAnimationSkillCutInViewModel viewModel)
		{
			// The cancellation token is ignored, and the cut-in starts anew for each subscription.
			return Observable.FromCoroutine(cancellationToken => PlaySkillCutInAnimation(viewModel));
		}

		private IEnumerator PlaySkillCutInAnimation(IBattleUiAnimationSkillCutInViewModel viewModel)
		{
			yield return _skillCutInView.PlaySkillCutInAnimation(viewModel);
		}

		public void PlaySkillNameFrame(string skillName)
		{
			_skillNameFrameView.PlayAnimation(skillName);
		}

		/// <summary>
		///  パッシブスキルの発動時アニメーション再生
		/// </summary>
		public IObservable<Unit> PlayOracleAssistInvokeAnimation(bool isEnemy, CharacterType type)
		{
			return _oracleAssistAnimationView.PlayOracleAssist(isEnemy, type);
		}

		/// <summary>
		/// 割り込みアタックのアニメーション再生
		/// </summary>
		private void PlayInterruptAttackTextAnimation(PhaseTask.PhaseTaskType type)
		{
			// Any other phase type plays nothing.
			switch (type)
			{
				case PhaseTask.PhaseTaskType.COUNTERATTACK:
					PlayCounterAttackTextAnimation();
					break;
				case PhaseTask.PhaseTaskType.SUDDEN_ATTACK:
					PlaySuddenAttackTextAnimation();
					break;
				case PhaseTask.PhaseTaskType.ADDITIONALATTACK:
					PlayAdditionalAttackTextAnimation();
					break;
			}
		}

		private void PlayCounterAttackTextAnimation()
		{
			_interruputAttackAnimatorController.Play("BattleUiAnimation_InterruptAttack_Counter");
		}
		
		private void PlaySuddenAttackTextAnimation()
		{
			_interruputAttackAnimatorController.Play("BattleUiAnimation_InterruptAttack_Sudden");
		}
		
		private void PlayAdditionalAttackTextAnimation()
		{
			_interruputAttackAnimatorController.Play("BattleUiAnimation_InterruptAttack_Additional");
		}

		public IObservable<Unit> PlayWinAnimation()
		{
			// A new win instance is created at call time and is not destroyed here; playback
			// starts only on subscription.
			var instancePrefab = Instantiate(BattleWinAnimationPrefab, transform, false);
			var animator = instancePrefab.GetComponent<Animator>();
			
			return Observable.FromCoroutine(() => animator.PlayAsync(BATTLE_WIN_ANIMATION_STATE));
		}

		public IObservable<Unit> PlayLoseAnimation()
		{
			var instancePrefab = Instantiate(BattleLoseAnimationPrefab, transform, false);
			var animator = instancePrefab.GetComponent<Animator>();

			return Observable.FromCoroutine(() => animator.PlayAsync(BATTLE_LOSE_ANIMATION_STATE));
		}

		public IObservable<Unit> PlayTapWaitAnimation()
		{
			// Kept in the field so StopTapWaitAnimation can remove it later; the animation itself
			// runs on subscription.
			_tapWaitAnimationObj = Instantiate(TapWaitAnimationPrefab, transform, false);
			var animator = _tapWaitAnimationObj.GetComponent<Animator>();

			return Observable.FromCoroutine(() => animator.PlayAsync(TAP_WAIT_ANIMATION_STATE));
		}

		public void StopTapWaitAnimation()
		{
			// When nothing is held this does nothing, and clearing the field makes a second call a
			// no-op.
			if (_tapWaitAnimationObj != null)
			{
				Destroy(_tapWaitAnimationObj);
				_tapWaitAnimationObj = null;
			}
		}

		public IObservable<Unit> PlayPveBattleStartAnimation(int maxWaveCount, bool isBoss)
		{
			var animationView = _battleAnimationWaveNode.Instance.GetComponent<BattleUiAnimationWavePveView>();

			var observable = new List<IObservable<Unit>>
			{
				Observable.FromCoroutine(() => animationView.PlayBattleStartAnimation(maxWaveCount)),
			};

			// The view is activated at call time, not at subscription. Concat plays the wave start
			// first and the boss intro only after it completes. With isBoss true and the view set,
			// the sequence is wave start then boss intro; otherwise it is the wave start alone.
			if (isBoss && _beforeBossView != null)
			{
				_beforeBossView.gameObject.SetActive(true);
				observable.Add(Observable.FromCoroutine(_beforeBossView.PlayBossBeforeAnimation));
			}

			return Observable.Concat(observable);
		}

		public IObservable<Unit> PlayFightAnimation()
		{
			// PvE and Tutorial battles use the PvE wave view, and every other battle type uses
			// the PvP view on the same node.
			if (SingletonMonoBehaviour<BattleController>.Instance.Type == BattleType.PvE ||
			    SingletonMonoBehaviour<BattleController>.Instance.Type == BattleType.Tutorial)
			{
				var animationView = _battleAnimationWaveNode.Instance.GetComponent<BattleUiAnimationWavePveView>();
				return Observable.FromCoroutine(() => animationView.PlayFightAnimation());
			}
			else
			{
				var pvpAnimationView = _battleAnimationWaveNode.Instance.GetComponent<BattleUiAnimationWavePvpView>();
				return Observable.FromCoroutine(() => pvpAnimationView.PlayFightAnimation());
			}
		}

		public IObservable<Unit> PlayMoveAnimation(bool isBoss)
		{
			var animationView = _battleAnimationWaveNode.Instance.GetComponent<BattleUiAnimationWavePveView>();

			var observable = new List<IObservable<Unit>>
			{
				Observable.FromCoroutine(() => animationView.PlayMoveWaveAnimation()),
			};

			if (isBoss && _beforeBossView != null)
			{
				_beforeBossView.gameObject.SetActive(true);
				observable.Add(Observable.FromCoroutine(_beforeBossView.PlayBossBeforeAnimation));
			}
			// The final order is wave move, then the optional boss intro, then fight, each
			// starting after the previous one completes.
			observable.Add(Observable.FromCoroutine(() => animationView.PlayFightAnimation()));

			return Observable.Concat(observable);
		}

		public IObservable<Unit> PlayPvpBattleStartAnimation(IBattleUiAnimationWavePvpViewModel viewModel)
		{
			var animationView = _battleAnimationWaveNode.Instance.GetComponent<BattleUiAnimationWavePvpView>();
			// Bound before the coroutine is built, so the start animation shows this view model.
			animationView.Bind(viewModel);
			return Observable.FromCoroutine(() => animationView.PlayBattleStartAnimation());
		}
	}
}
