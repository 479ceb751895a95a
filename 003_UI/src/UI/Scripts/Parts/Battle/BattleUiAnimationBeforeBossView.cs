/*
 * Plays the pre-boss presentation: a movie on the CRI player and an Animator state started
 * together, while the coroutine is held until a fight-start flag is set. Awake wraps the Animator
 * in an AnimatorController and leaves the Animator disabled. PlayFightAnimation sets the flag that
 * releases the coroutine. StartBattleStartBeforeBoss pushes a signal to the AnimationRouter
 * observer, and PlayJingle plays the boss-before jingle.
 */
namespace UI.Scripts.Parts.Battle
{
    using BattleStage.Scripts.Controller;
    using System;
    using System.Collections;
    using UI.Scripts.Sound;
    using UI.Scripts.Utils;
    using UniRx;
    using UnityEngine;

    public class BattleUiAnimationBeforeBossView : MonoBehaviour
    {
        private const int BEFORE_BOSS_JINGLE_ID = 100;
        private const string BEFORE_BOSS_ANIMATION_STATE = "BattleUiAnimation_BeforeBoss";
        [SerializeField]
        private Animator _animator;
        private bool _fightStart;
        private AnimatorController _animatorController;
        [SerializeField]
        private CRIPlayer _displayAnimationBossPlayer;

        public BattleUiAnimationBeforeBossView()
        {
        }

        public IEnumerator PlayBossBeforeAnimation()
        {
            this._displayAnimationBossPlayer.SetFileName("FX_BOSS_01");
            this._displayAnimationBossPlayer.Play();
            // The flag is reset before playing so that a true value left from an earlier run does
            // not end the wait at once.
            this._fightStart = false;
            this._animatorController.Play("BattleUiAnimation_BeforeBoss");
            // The coroutine stays suspended until PlayFightAnimation runs; if it is never called,
            // the caller never resumes.
            yield return new WaitUntil(() => this._fightStart);
        }

        public void StartBattleStartBeforeBoss()
        {
            AnimationRouter.GetInstance().BeforeBossWaveObserver.OnNext(Unit.Default);
        }

        public void PlayFightAnimation()
        {
            this._fightStart = true;
        }

        public void PlayJingle()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.BossBefore);
        }

        private void Awake()
        {
            this._animatorController = new AnimatorController(this._animator).AddTo(this);
            this._animatorController.Target.enabled = false;
        }

        /// <summary>
        /// Lets callers react when the pre-boss movie finishes playing.
        /// </summary>
        public IObservable<Unit> OnPlayerEndObservable
        {
            get
            {
                return this._displayAnimationBossPlayer.OnPlayEnd;
            }
        }
    }
}
