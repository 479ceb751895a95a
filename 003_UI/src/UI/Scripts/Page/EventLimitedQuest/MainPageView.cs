/*
 * Drives the main page of the event limited quest. Bind first sets up the fixed header parts, the
 * category plate title and the chat button. It then subscribes to the view model's Watch stream
 * and passes each emitted view model to UpdateView, which rebinds the story list, BGM, item
 * counters, images, character picture and navigation buttons. The only state kept between updates
 * is the disposable for the key item info button's click handler, which is replaced on each update
 * and released in OnDestroy.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.LimitedQuest;
using UI.Scripts.Parts.MyPage;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page.EventLimitedQuest
{
    /// <summary>
    /// イベント限定クエストのメインページのViewを制御するクラス
    /// </summary>
    public class MainPageView : MonoBehaviour
    {
        [SerializeField, Header("チャットボタンのプレハブのノードファクトリー")]
        private NodeFactory _chatButtonPartsNode;

        [SerializeField, Header("ヘッダーの情報のプレハブのノードファクトリー")]
        private NodeFactory _categoryPlateNode;

        [SerializeField, Header("キャラクター画像のプレハブのノードファクトリー")]
        private NodeFactory _characterStandingPictureImagePartsNode;

        [SerializeField, Header("ミッションサブページへの遷移用のボタン")]
        private NodeFactory _missionButtonNode;

        [SerializeField, Header("ショップページへの遷移用のボタン")]
        private NodeFactory _shopButtonNode;

        [SerializeField, Header("リミテッドクエストのサブページへの遷移用のボタン")]
        private ButtonWithExclamationView _limitedQuestButton;

        [SerializeField, Header("イベントクエストへの遷移用のボタン")]
        private ButtonView _eventQuestButton;

        [SerializeField, Header("遊び方のボタン")]
        private ButtonView _howToPlayButton;

        [SerializeField, Header("イベントクエスト開放アイテムの説明ポップアップをだすボタン")]
        private Button _keyItemInfoButton;

        [SerializeField,Header("交換中の画像のビュー")]
        private ImageView _lootPeriodDateImage;

        [SerializeField, Header("期間中の画像のビュー")]
        private ImageView _playPeriodDateImage;

        [SerializeField, Header("タイトル画像のビュー")]
        private ImageView _titleImage;

        [SerializeField, Header("バックグラウンド画像のビュー")]
        private ImageViewAbstract _backgroundImage;

        [SerializeField, Header("イベントの交換用のアイテムのビュー")]
        private ItemView _currencyItem;

        [SerializeField, Header("イベントクエスト開放アイテムのビュー")]
        private ItemView _keyItem;

        [SerializeField, Header("BGMのビュー")]
        private BgmView _bgm;

        [SerializeField, Header("ストーリー一覧のビュー")]
        private SingleTypeCardListView _storyList;
        
        [SerializeField, Header("ページ遷移時のイベント")]
        private PageEnterView _pageEnterEvent;

        private const string CATEGORY_PLATE_TITLE_TEXT = "イベント";

        private const int RELEASE_ITEM_INFORMATION_POPUP_ID = 2003;

        /// <summary>
        /// Holds only the key item info button's click subscription. UpdateView disposes and
        /// recreates it, and OnDestroy disposes the last one.
        /// </summary>
        private CompositeDisposable _subscriptions = new CompositeDisposable();

        private void Initialize()
        {
            // The header title is a fixed text set once here rather than taken from the view
            // model, so later updates never change it.
            ICategoryPlateViewModel categoryPlateViewModel = new CategoryPlateViewModel(CATEGORY_PLATE_TITLE_TEXT);
            _categoryPlateNode.Instance.GetComponent<CategoryPlateView>().Bind(categoryPlateViewModel);
            _chatButtonPartsNode.Instance.SetActive(true);
        }

        public void Bind(ILimitedQuestMainViewModel viewModel)
        {
            Initialize();
            // AddTo(this) ties the Watch subscription to this GameObject's lifetime. Stream errors
            // go to Debug.LogError instead of being thrown into the page.
            viewModel.Watch().Subscribe(UpdateView, Debug.LogError).AddTo(this);
        }

        private void UpdateView(ILimitedQuestMainViewModel viewModel)
        {
            _storyList.Bind<ILockableStoryCardViewModel, LimitedQuestLockableStoryCardView>(viewModel.Stories);
            _bgm.Bind(viewModel.BgmResourceID);
            _keyItem.Bind(viewModel.KeyItem);
            _currencyItem.Bind(viewModel.CurrencyItem);
            _backgroundImage.Bind(viewModel.Background);
            // The second argument is the loader that the image view uses for its resource, so the
            // title, play period and exchange period images each load from a different source.
            _titleImage.Bind(viewModel.Title, LimitedQuestTitleLogoLoader.Load);
            _playPeriodDateImage.Bind(viewModel.PlayPeriodDate, LimitedQuestResourceLoader.LoadEventDate);
            _lootPeriodDateImage.Bind(viewModel.LootPeriodDate, LimitedQuestResourceLoader.LoadExchangePeriod);
            // The character node's component is looked up again on every update and receives only
            // the resource ID of the view model's character.
            _characterStandingPictureImagePartsNode.Instance.GetComponent<MyPageCharacterNodeView>()
                .InitLimitedQuestCharacterImage(viewModel.Character.ResourceID);
            _howToPlayButton.Bind(viewModel.HowToPlayButton);
            _eventQuestButton.Bind(viewModel.EventQuestButton);
            _missionButtonNode.Instance.GetComponent<ButtonWithExclamationView>().Bind(viewModel.MissionButton);
            _shopButtonNode.Instance.GetComponent<ButtonWithExclamationView>().Bind(viewModel.ShopButton);
            _limitedQuestButton.Bind(viewModel.LimitedQuestButton);
            // Disposing before recreating keeps exactly one click handler on the button; without
            // it, each update would add another handler to the same button.
            _subscriptions.Dispose();
            _subscriptions = new CompositeDisposable();
            // Clicks open and close the common popup with this fixed ID. The empty OnNext means
            // the subscription exists only to keep that chain running, with its errors logged.
            _keyItemInfoButton.OnClickAsObservable()
                .OpenAndCloseCommonPopup(RELEASE_ITEM_INFORMATION_POPUP_ID)
                .Subscribe(_ => { }, Debug.LogError)
                .AddTo(_subscriptions);
            _pageEnterEvent.Bind(viewModel.OnPageEnter, "LimitedQuestMain_Waiting");
        }

        private void OnDestroy()
        {
            // Releases the click handler from the most recent update. The Watch subscription ends
            // separately through AddTo(this).
            _subscriptions.Dispose();
        }
    }
}
