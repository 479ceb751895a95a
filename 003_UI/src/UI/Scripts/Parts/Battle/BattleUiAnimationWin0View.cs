/*
 * Two hooks for the victory animation: one pushes Unit into AnimationRouter's BattleUiOutObserver,
 * the other plays the battle-victory jingle.
 */
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts.Battle {
    public class BattleUiAnimationWin0View : MonoBehaviour {
        [SerializeField] private Animator _animator;
        private const int WIN_0_JINGLE_ID = 105;
        private const string WIN_0_ANIMATION_STATE = "BattleUiAnimation_Win0";

        public void StartBattleUiOut() {
            AnimationRouter.GetInstance().BattleUiOutObserver.OnNext(Unit.Default);
        }

        public void PlayJingle() {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.BattleVictory);
        }
    }
}
