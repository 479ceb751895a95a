/*
 * Drives the event quest list page. Bind first runs Initialize, which sets the fixed category
 * plate title, binds the AP, BP and gold headers and the user rank, and caches the item views and
 * the chapter title view from their nodes. Bind then subscribes to the view model's Watch stream,
 * and each emission goes to UpdateView, which rebinds the background, BGM, quest cards, item
 * counters, chapter title and page enter event. The cached views are the state shared by the two
 * steps, so Initialize has to finish before UpdateView first runs.
 */
using System;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.PageViewModels.Arena;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.LimitedQuest;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page.EventLimitedQuest
{
    /// <summary>
    /// イベントクエスト一覧のページを制御するクラス
    /// </summary>
    public class QuestPageView : MonoBehaviour
    {
        private const string CATEGORY_PLATE_TITLE_TEXT = "イベントマップ";

        [SerializeField, Header("BGMのビューコンポーネント")]
        private BgmView _bgm;

        [SerializeField, Header("BGのビューコンポーネント")]
        private ImageViewAbstract _background;

        [SerializeField, Header("クエストリストのビューコンポーネント")]
        private CardListView _questListView;

        [SerializeField, Header("章情報ヘッダーNode")]
        private NodeFactory _chapterInformationHeaderPartsNode;
        /// <summary>
        /// Cached by Initialize from the chapter header node. It stays null until then, and
        /// UpdateView binds it on every emission.
        /// </summary>
        private EventLimitedQuestChapterTitleView _chapterTitleView;

        [SerializeField, Header("チャットボタンNode")]
        private NodeFactory _chatButtonPartsNode;

        [SerializeField, Header("所持ポイントヘッダー：ゴールド")]
        private NodeFactory _havePointHeaderGoldPartsNode;

        [SerializeField, Header("所持ポイントヘッダー：開放アイテム")]
        private NodeFactory _havePointHeaderKeyItemPartsNode;
        /// <summary>
        /// Like the currency item view below, this is cached from its header node by Initialize so
        /// that UpdateView can bind it without a GetComponent lookup each time.
        /// </summary>
        private ItemView _keyItemView;

        [SerializeField, Header("所持ヘッダーポイント：交換用アイテム")]
        private NodeFactory _havePointHeaderCurrencyItemPartsNode;
        private ItemView _currencyItemView;

        [SerializeField, Header("所持ポイントヘッダー：AP")]
        private NodeFactory _havePointHeaderApPartsNode;

        [SerializeField, Header("所持ポイントヘッダー：BP")]
        private NodeFactory _havePointHeaderBpPartsNode;

        [SerializeField, Header("ユーザーランクView")]
        private UserRankGroupView _userRankGroupView;

        [SerializeField, Header("カテゴリープレートNode")]
        private NodeFactory _categoryPlateNode;

        [SerializeField, Header("ページ遷移時のイベント")]
        private PageEnterView _pageEnterEvent;

        private void Initialize()
        {
            ICategoryPlateViewModel categoryPlateViewModel = new CategoryPlateViewModel(CATEGORY_PLATE_TITLE_TEXT);
            _categoryPlateNode.Instance.GetComponent<CategoryPlateView>().Bind(categoryPlateViewModel);
            // The AP, BP and gold headers each get a view model built from the header's own
            // GameObject, not from the page view model, so UpdateView never refreshes them.
            HavePointHeaderAPView havePointHeaderAP
                = _havePointHeaderApPartsNode.Instance.GetComponent<HavePointHeaderAPView>();
            HavePointHeaderAPViewModel havePointHeaderAPViewmodel
                = new HavePointHeaderAPViewModel(havePointHeaderAP.gameObject);
            havePointHeaderAP.Bind(havePointHeaderAPViewmodel);

            HavePointHeaderBPView havePointHeaderBP
                = _havePointHeaderBpPartsNode.Instance.GetComponent<HavePointHeaderBPView>();
            HavePointHeaderBPViewModel havePointHeaderBPViewModel
                = new HavePointHeaderBPViewModel(havePointHeaderBP.gameObject);
            havePointHeaderBP.Bind(havePointHeaderBPViewModel);
            // The user rank is bound with no arguments, so it takes nothing from the page view
            // model.
            _userRankGroupView.Bind();
            _currencyItemView = _havePointHeaderCurrencyItemPartsNode.Instance.GetComponent<ItemView>();
            _keyItemView = _havePointHeaderKeyItemPartsNode.Instance.GetComponent<ItemView>();

            HavePointHeaderGoldView havePointHeaderGold
                = _havePointHeaderGoldPartsNode.Instance.GetComponent<HavePointHeaderGoldView>();
            HavePointHeaderGoldViewModel havePointHeaderGoldViewModel
                = new HavePointHeaderGoldViewModel(havePointHeaderGold.gameObject);
            havePointHeaderGold.Bind(havePointHeaderGoldViewModel);

            _chapterTitleView 
                = _chapterInformationHeaderPartsNode.Instance.GetComponent<EventLimitedQuestChapterTitleView>();
        }

        public void Bind(ILimitedQuestQuestPageViewModel viewModel)
        {
            Initialize();
            // The order matters: UpdateView dereferences the three views cached by Initialize, so
            // an emission reaching UpdateView before Initialize would find them null. Errors are
            // logged, and the subscription lasts as long as this GameObject.
            viewModel.Watch().Subscribe(UpdateView, Debug.LogError).AddTo(this);
        }

        private void UpdateView(ILimitedQuestQuestPageViewModel viewModel)
        {
            _background.Bind(viewModel.Background);
            _bgm.Bind(viewModel.BgmResourceID);
            // Quest cards are rebound as a whole from the emitted view model each time, with no
            // diffing against the previous list.
            _questListView.Bind(viewModel.Cards);
            _currencyItemView.Bind(viewModel.CurrencyItem);
            _keyItemView.Bind(viewModel.KeyItem);
            _chapterTitleView.Bind(viewModel.ChapterTitle);
            _pageEnterEvent.Bind(viewModel.OnPageEnter, "QuestLimitedQuest_Waiting");
        }
    }
}
