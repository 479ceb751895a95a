/*
 * Shows the battle turn number with Animator states. Turns up to 11 use one single-digit animator,
 * and higher turns use a tens-place and ones-place pair. Bind only stores the view model in a
 * reactive property. Start waits for a non-null model and hands it to Initialize, which subscribes
 * to the turn stream and chooses the animators for each value. Turn 11 is the handover point: the
 * single animator plays its 11 state, and then the pair takes over.
 */
namespace UI.Scripts.Parts.Battle
{
    using System;
    using UI.Scripts.Interfaces.Battle;
    using UI.Scripts.Utils;
    using UniRx;
    using UnityEngine;

    public class BattleTurnTextView : MonoBehaviour
    {
        private const string SINGLE_STATE_FORMAT = "BattleTurnText_Single_{0}";
        private const string START_TWO_PLACE_ANIMATION_STATE = "BattleTurnText_Double_OnePlace_Start";
        private const string TEN_PLACE_STATE_FORMAT = "BattleTurnText_Double_TensPlace_{0}";
        private const string ONE_PLACE_STATE_FORMAT = "BattleTurnText_Double_OnePlace_{0}";
        private const int CHANGE_ANIMATION_TURN = 11;
        private const int DISPLAY_MAX_TURN_COUNT = 99;
        [SerializeField, Header("一桁の時のAnimator")]
        private Animator _singleAnimator;
        [Header("10の位Animator"), SerializeField]
        private Animator _tenPlaceAnimator;
        [Header("1の位Animator"), SerializeField]
        private Animator _onePlaceAnimator;
        private readonly ReactiveProperty<IBattleTurnTextViewModel> _viewModel = new ReactiveProperty<IBattleTurnTextViewModel>();

        public BattleTurnTextView()
        {
        }

        public void Bind(IBattleTurnTextViewModel battleTurnTextViewModel)
        {
            this._viewModel.Value = battleTurnTextViewModel;
        }

        private void Initialize(IBattleTurnTextViewModel battleTurnTextViewModel)
        {
            battleTurnTextViewModel.BattleTurnAsObservable.Subscribe<int>(delegate (int value) {
                // Caps the value at 99 so the two-digit path always gets a two-character string;
                // for example, turn 120 becomes 99 and shows 9 and 9.
                int turnCount = Mathf.Min(value, 0x63);
                // At exactly 11 the single animator stays enabled and the pair stays disabled, so
                // PlayChangePlaceAnimation can finish the 11 state before it switches them over
                // itself.
                this._singleAnimator.enabled = turnCount <= 11;
                this._onePlaceAnimator.enabled = turnCount > 11;
                this._tenPlaceAnimator.enabled = turnCount > 11;
                // Values under 11 choose a single-digit state by number; for example, 7 plays
                // BattleTurnText_Single_7.
                if (turnCount < 11)
                {
                    this._singleAnimator.Play(string.Format("BattleTurnText_Single_{0}", turnCount));
                }
                else if (turnCount == 11)
                {
                    this.PlayChangePlaceAnimation();
                }
                else
                {
                    this.PlayDoubleCountTurn(turnCount);
                }
            }).AddTo(this);
        }

        /// <summary>
        /// PlayAsync runs as a coroutine, and the subscription waits for it to end before enabling
        /// the pair. The tens place then shows 1, and the ones place plays its start state, so the
        /// display moves from one digit to two without a gap.
        /// </summary>
        private void PlayChangePlaceAnimation()
        {
            Observable.FromCoroutine((CancellationToken _) => this._singleAnimator.PlayAsync(string.Format("BattleTurnText_Single_{0}", 11)), false).Subscribe<Unit>(delegate (Unit _) {
                this._singleAnimator.enabled = false;
                this._onePlaceAnimator.enabled = true;
                this._tenPlaceAnimator.enabled = true;
                this._onePlaceAnimator.Play("BattleTurnText_Double_OnePlace_Start");
                this._tenPlaceAnimator.Play(string.Format("BattleTurnText_Double_TensPlace_{0}", 1));
            });
        }

        /// <summary>
        /// Only turns from 12 to 99 reach this method, so the string always has two characters; for
        /// example, 47 gives '4' for BattleTurnText_Double_TensPlace_4 and '7' for
        /// BattleTurnText_Double_OnePlace_7.
        /// </summary>
        private void PlayDoubleCountTurn(int turnCount)
        {
            string str = turnCount.ToString();
            this._tenPlaceAnimator.Play(string.Format("BattleTurnText_Double_TensPlace_{0}", str[0]));
            this._onePlaceAnimator.Play(string.Format("BattleTurnText_Double_OnePlace_{0}", str[1]));
        }

        private void Start()
        {
            // ReactiveProperty sends its current value to a new subscriber, so a model bound
            // before Start is still initialised; the null filter skips the empty starting value.
            this._viewModel.Where<IBattleTurnTextViewModel>(x => x != null).Subscribe<IBattleTurnTextViewModel>(new Action<IBattleTurnTextViewModel>(this.Initialize)).AddTo(this);
        }
    }
}
