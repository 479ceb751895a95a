/*
 * Popup for choosing a limited quest. Start wires the close button. Bind subscribes to the view
 * model and builds the AP header once. Each emission binds the easy, normal and hard cards from
 * the front of LimitedQuests and the extreme card from its last entry. It then rebinds the
 * currency item, the key item, the unlock button and the timer until the quest locks again.
 */
using System.Collections;
using DG.Tweening;
using System.Linq;
using UI.Scripts.Parts;
using UI.Scripts.Parts.LimitedQuest;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.PageViewModels.Common;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Subpage.LimitedQuest
{
    public class LimitedQuestSubpageView : Parts.Popup
    {
        [SerializeField, Header("リミテッドクエストの交換アイテムのビューのコンポーネント")]
        ItemView _currencyItem;

        [SerializeField, Header("リミテッドクエストの開放アイテムのビューコンポーネント")]
        ItemView _keyItem;

        [SerializeField, Header("リミテッドクエスト：クエストカード：EASYのNode")]
        NodeFactory _limitedQuestEasyCard;

        [SerializeField, Header("リミテッドクエスト：クエストカード：NORMALのNode")]
        NodeFactory _limitedQuestNormalCard;

        [SerializeField, Header("リミテッドクエスト：クエストカード：HARDのNode")]
        NodeFactory _limitedQuestHardCard;

        [SerializeField, Header("リミテッドクエスト：クエストカード：EXTREMEのNode")]
        NodeFactory _limitedQuestExtremeCard;

        [SerializeField, Header("開放ボタンのビューコンポーネント")]
        LockButtonView _unlockButton;

        [SerializeField, Header("閉じるボタンのUnityのコンポーネント")]
        Button _closeButton;

        [SerializeField, Header("Unityのアニメーターコンポーネント")]
        Animator _animator;

        [SerializeField, Header("開放状態の残り時間のタイマー")]
        TimerView _timeUntilLock;

        [SerializeField, Header("AP表示")]
        HavePointHeaderAPView _havePointHeaderAPView;

        /// <summary>
        /// The same animation state names as the shop and mission popup, held here in instance
        /// fields rather than constants.
        /// </summary>
        string SUBPAGE_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        string SUBPAGE_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        public override IEnumerator Open()
        {
            yield return _animator.PlayAsync(SUBPAGE_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _animator.PlayAsync(SUBPAGE_ANIMATION_CLOSE);
        }

        void Start()
        {
            // Wired in Start rather than in Bind, so the close button works even before a view
            // model is bound; a click closes every popup.
            _closeButton.OnClickAsObservable(30)
                .Subscribe(_ => PopupController.Instance.CloseAllStartAsCoroutine(), Debug.LogException)
                .AddTo(this);
        }

        public void Bind(ILimitedQuestSelectSubpageViewModel viewModel)
        {
            viewModel.Watch().Subscribe(UpdateView, Debug.LogException).AddTo(this);

            //AP部分の作成
            HavePointHeaderAPViewModel cardViewModel = new HavePointHeaderAPViewModel(_havePointHeaderAPView.gameObject);
            // The AP header gets its own view model built from the header's GameObject and is
            // bound once, apart from the quest emissions.
            _havePointHeaderAPView.Bind(cardViewModel);
        }

        private void UpdateView(ILimitedQuestSelectSubpageViewModel viewModel)
        {
            // Take stops the lazy Select early, so only as many cards are fetched and bound as
            // there are quests, and i is each card's position. With 2 quests, only easy and normal
            // are bound. With 4, the first three are bound and the fourth goes to the extreme
            // card.
            new NodeFactory[] { _limitedQuestEasyCard, _limitedQuestNormalCard, _limitedQuestHardCard }
                .Select(node => node.Instance.GetComponent<LimitedQuestCardView>())
                .Take(viewModel.LimitedQuests.Count)
                .Foreach((view, i) => view.Bind(viewModel.LimitedQuests[i]));

            // Last needs at least one entry. With exactly three quests, the hard card and the
            // extreme card both get entry 2.
            _limitedQuestExtremeCard.Instance.GetComponent<LimitedQuestCardWithChallengeCountView>()
                .Bind(viewModel.LimitedQuests.Last());
            _currencyItem.Bind(viewModel.CurrencyItem);
            _keyItem.Bind(viewModel.KeyItem);
            _unlockButton.Bind(viewModel.UnlockButton);
            _timeUntilLock.Bind(viewModel.TimerToLock);
        }
    }
}
