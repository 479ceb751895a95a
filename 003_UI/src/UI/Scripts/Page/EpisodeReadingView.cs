/*
 * Drives a per-character episode reading screen with four tab toggles, one each for character,
 * main, side and event episodes. Bind stores a view model in a reactive property, and Start
 * subscribes to that property, so Initialize runs for each non-null view model that arrives.
 * Initialize binds the header parts, wires the tabs, the sort controls and the scene-card streams
 * to their lists and texts, and sets up the popup streams. Only after all of that does it switch
 * on the starting tab. Popups are common popups picked by integer ID, and each popup's selection
 * observable closes it. Accepting the finished-reading popup asks the current view model to open
 * the release popup.
 */
using System;
using System.Linq;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page
{
    /// <summary>
    /// キャラクター別エピソードリーディング画面
    /// </summary>
    public class EpisodeReadingView :MonoBehaviour
    {

        /// <summary>
        /// Holds the bound view model. Start subscribes to it, so every distinct non-null value
        /// assigned here runs Initialize and adds a new set of subscriptions. Null values are
        /// filtered out and do nothing.
        /// </summary>
        private readonly ReactiveProperty<IEpisodeReadingViewModel> _viewModel =
            new ReactiveProperty<IEpisodeReadingViewModel>();

        /// <summary>
        /// メイン章タイトル表示フォーマット <size=22>の部分がメイン章番号を表示する部分、章以降の部分がメイン章のタイトルを表示している部分
        /// </summary>
        private const string MAIN_SCENE_CHAPTER_TITLE_FORMAT = "<size=22>{0}章</size> {1}";

        /// <summary>
        /// 通常エピソードポップアップ
        /// </summary>
        private const int POPUP_NORMAL_EPISODE = 302;

        /// <summary>
        /// R18プレミアムエピソードポップアップ
        /// </summary>
        private const int POPUP_R18_EPISODE = 306;

        /// <summary>
        /// ストーリー完読ポップアップ
        /// </summary>
        private const int POPUP_FINISHED_EPISODE = 303;

        /// <summary>
        /// ストーリー完読ポップアップ アイテム取得テキスト
        /// </summary>
        private const string POPUP_FINISHED_EPISODE_FORMAT = "ストーリー報酬として{0}を獲得しました。";


        /// <summary>
        /// クロスエピソード1のインデックス
        /// </summary>
        private const int CROSS_EPIAODE_1_INDEX = 0;

        /// <summary>
        /// クロスエピソード2のインデックス
        /// </summary>
        private const int CROSS_EPIAODE_2_INDEX = 1;

        /// <summary>
        /// R18エピソードのインデックス
        /// </summary>
        private const int R18_EPIAODE_INDEX = 0;

        /// <summary>
        /// 見極めエピソード解放ポップアップ
        /// </summary>
        private const int POPUP_RELEASE_CHARECTER_EPISODE = 308;

        /// <summary>
        /// 再生することができるBGMのID
        /// </summary>
        private const int BGM_ID = 4;

        #region Serialized Field

#pragma warning disable 649

        /// <summary>
        /// カテゴリープレートノード
        /// </summary>
        [SerializeField]
        [Header("カテゴリープレートノード")]
        private NodeFactory _categoryPlateNodeFactory;

        /// <summary>
        /// ポイントヘッダー課金通貨ノード
        /// </summary>
        [SerializeField]
        [Header("ポイントヘッダー課金通貨ノード")]
        private NodeFactory _havePointHeaderMainCurrencyNodeFactory;

        /// <summary>
        /// チャットボタンノード
        /// </summary>
        [SerializeField]
        [Header("チャットボタンノード")]
        private NodeFactory _chatButtonNodeFactory;

        /// <summary>
        /// キャラクターエピソードトグル
        /// </summary>
        [SerializeField]
        [Header("キャラクターエピソードトグル")]
        private Toggle _characterEpisodeToggle;

        ///  <summary>
        /// メインエピソードトグル
        /// </summary>
        [SerializeField]
        [Header("メインエピソードトグル")]
        private Toggle _mainEpisodeToggle;

        /// <summary>
        /// サイドエピソードトグル
        /// </summary>
        [SerializeField]
        [Header("サイドエピソードトグル")]
        private Toggle _sideEpisodeToggle;

        /// <summary>
        /// イベントエピソードトグル
        /// </summary>
        [SerializeField]
        [Header("イベントエピソードトグル")]
        private Toggle _eventEpisodeToggle;

        /// <summary>
        /// キャラクターエピソードリスト
        /// </summary>
        [SerializeField]
        [Header("キャラクターエピソードリスト")]
        private NodeFactory _slideCharacterEpisodeNodeFactory;

        /// <summary>
        /// ソートボタン
        /// </summary>
        [SerializeField]
        [Header("ソートボタン")]
        private Button _sortButton;

        /// <summary>
        /// ソートボタン名
        /// </summary>
        [SerializeField]
        [Header("ソートボタン名")]
        private Text _sortButtonText;

        /// <summary>
        /// OrderToggle
        /// </summary>
        [SerializeField]
        [Header("OrderToggle")]
        private Toggle _orderToggle;

        /// <summary>
        /// メインエピソードリスト
        /// </summary>
        [SerializeField]
        [Header("メインエピソードリスト")]
        private NodeFactory _slideMainEpisodeNodeFactory;

        /// <summary>
        /// サイドエピソードリスト
        /// </summary>
        [SerializeField]
        [Header("サイドエピソードリスト")]
        private NodeFactory _slideSideEpisodeNodeFactory;

        /// <summary>
        /// イベントエピソードリスト
        /// </summary>
        [SerializeField]
        [Header("イベントエピソードリスト")]
        private NodeFactory _slideEventEpisodeNodeFactory;

        /// <summary>
        /// イベントエピソードリストNothingテキスト
        /// </summary>
        [SerializeField]
        [Header("イベントエピソードリストNothingテキスト")]
        private Text _eventEpisodeNothingText;

        /// <summary>
        /// ？ボタン
        /// </summary>
        [SerializeField]
        [Header("？ボタン")]
        private Button _questionButton;

        /// <summary>
        /// キャラクター名テキスト
        /// </summary>
        [SerializeField]
        [Header("キャラクター名")]
        private Text _characterNameText;

        /// <summary>
        /// キャラクター情報ノード１
        /// </summary>
        [SerializeField]
        [Header("キャラクター情報ノード１")]
        private NodeFactory _characterInfomationNodeFactory1;

        /// <summary>
        /// キャラクター情報ノード２
        /// </summary>
        [SerializeField]
        [Header("キャラクター情報ノード２")]
        private NodeFactory _characterInfomationNodeFactory2;

        /// <summary>
        /// キャラクター情報ノード３
        /// </summary>
        [SerializeField]
        [Header("キャラクター情報ノード３")]
        private NodeFactory _characterInfomationNodeFactory3;

        /// <summary>
        /// キャラクターNothingテキスト
        /// </summary>
        [SerializeField]
        [Header("キャラクターNothingテキスト")]
        private Text _characterNothingText;

        /// <summary>
        /// メイン章タイトルテキスト
        /// </summary>
        [SerializeField]
        [Header("メイン章タイトルテキスト")]
        private Text _mainChapterTitleText;

        /// <summary>
        /// メインシーンリスト
        /// </summary>
        [SerializeField]
        [Header("メインシーンリスト")]
        private NodeFactory _mainSceneNodeFactory;

        /// <summary>
        /// メインNothingテキスト
        /// </summary>
        [SerializeField]
        [Header("メインNothingテキスト")]
        private Text _mainNothingText;


        /// <summary>
        /// サイドエピソードテキスト
        /// </summary>
        [SerializeField]
        [Header("サイドエピソードテキスト")]
        private Text _sideEpisodeText;

        /// <summary>
        /// サイドシーンリスト
        /// </summary>
        [SerializeField]
        [Header("サイドシーンリスト")]
        private NodeFactory _sideSceneNodeFactory;

        /// <summary>
        /// サイドNothingテキスト
        /// </summary>
        [SerializeField]
        [Header("サイドNothingテキスト")]
        private Text _sideNothingText;

        /// <summary>
        /// イベントエピソードテキスト
        /// </summary>
        [SerializeField]
        [Header("イベントエピソードテキスト")]
        private Text _eventEpisodeText;

        /// <summary>
        /// イベントシーンリスト
        /// </summary>
        [SerializeField]
        [Header("イベントシーンリスト")]
        private NodeFactory _eventSceneNodeFactory;

        /// <summary>
        /// イベントNothingテキスト
        /// </summary>
        [SerializeField]
        [Header("イベントNothingテキスト")]
        private Text _eventNothingText;

        /// <summary>
        /// フッターA
        /// </summary>
        [SerializeField]
        [Header("フッターA")]
        private NodeFactory _footerA;

        /// <summary>
        /// 報酬獲得View
        /// </summary>
        [SerializeField]
        [Header("報酬獲得View")]
        private RewardObtainView _popupRewardView;

        /// <summary>
        /// ScrollRect
        /// </summary>
        [SerializeField]
        [Header("ScrollRect")]
        private ScrollRect _scrollRect;

#pragma warning restore 649

        #endregion

        /// <summary>
        /// Cached in Initialize before SubscribeEpisodeView runs. That method binds it and the
        /// order toggle handler scrolls it, so it must not be null by then.
        /// </summary>
        private SlideListCharaEpisodeView _slideListCharaEpisodeView;
        /// <summary>
        /// Created in Initialize and handed to the sort popup transition on every sort button
        /// click. The click handler reads the field at click time, so it only needs to be assigned
        /// before the first click, not before the subscription.
        /// </summary>
        private SortEpisodeReadingViewModel _sortEpisodeReadingViewModel;

        /// <summary>
        /// ViewModelをバインド
        /// </summary>
        public void Bind(IEpisodeReadingViewModel viewModel)
        {
            // Assigning here fires the Start subscription, which calls Initialize. Assigning the
            // same instance again does not re-emit, because ReactiveProperty skips equal values by
            // default.
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize(IEpisodeReadingViewModel viewModel)
        {
            // Must be resolved first, because SubscribeEpisodeView binds it and the order toggle
            // handler calls ChangeScrollMoveTop on it.
            _slideListCharaEpisodeView = _slideCharacterEpisodeNodeFactory.Instance
                .GetComponent<SlideListCharaEpisodeView>();

            _categoryPlateNodeFactory.Instance
                .GetComponent<CategoryPlateView>()
                .Bind(viewModel);

            // A hard cast, so the view model must also implement
            // IHavePointHeaderMainCurrencyViewModel, otherwise Initialize throws at this point and
            // the later wiring never happens.
            _havePointHeaderMainCurrencyNodeFactory.Instance
                .GetComponent<HavePointHeaderMainCurrencyView>()
                .Bind((IHavePointHeaderMainCurrencyViewModel) viewModel);


            // Makes the chat button node visible. No handler is attached to it here.
            _chatButtonNodeFactory.Instance
                .SetActive(true);

            //エピソードの種類を分ける
            _characterEpisodeToggle.OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .Merge(_mainEpisodeToggle.OnValueChangedAsObservable().Where(isOn => isOn))
                .Merge(_sideEpisodeToggle.OnValueChangedAsObservable().Where(isOn => isOn))
                .Merge(_eventEpisodeToggle.OnValueChangedAsObservable().Where(isOn => isOn))
                .Subscribe(isOn => { viewModel.OnClickToggle(); })
                .AddTo(this);

            //キャラクターエピソード
            SubscribeEpisodeView(viewModel);

            //完読か見極め解放をしたときにポップアップを開くかどうか
            SubscribeOpenPopupIfNeeded(viewModel);

            // Makes the footer node visible once the tab and popup subscriptions are in place.
            _footerA.Instance
                .SetActive(true);

            // The sort view model starts at the Default sort type and is given the same
            // CharaEpisodeToggleList the character tab uses, so choices made in the sort popup act
            // on that list.
            _sortEpisodeReadingViewModel = new SortEpisodeReadingViewModel(EpisodeSortType.Default, viewModel.CharaEpisodeToggleList);

            // The starting tab is chosen last so the toggle subscriptions already exist. Turning a
            // tab on fires the merged OnClickToggle handler and that tab's own list refresh. A
            // Unity toggle raises its change event only when isOn actually changes.
            switch (viewModel.StartEpisodeType)
            {
                case EpisodeType.Main:
                    _mainEpisodeToggle.isOn = true;
                    break;
                case EpisodeType.Side:
                    _sideEpisodeToggle.isOn = true;
                    break;
                case EpisodeType.Event:
                    _eventEpisodeToggle.isOn = true;
                    break;
                // Character and any other type fall here. Only this branch calls Initialized on
                // the character toggle list; the main, side and event starts skip it.
                default:
                    _characterEpisodeToggle.isOn = true;
                    viewModel.CharaEpisodeToggleList.Initialized();
                    break;
            }

        }

        /// <summary>
        /// Viewを購読する
        /// </summary>
        private void SubscribeEpisodeView(IEpisodeReadingViewModel viewModel)
        {
            // The character slide list is bound to CharaEpisodeList before the character, main and
            // event subscriptions are set up. Each of those subscriptions is then tied to this
            // component through AddTo.
            _slideListCharaEpisodeView.Bind(viewModel.CharaEpisodeToggleList.CharaEpisodeList);
            SubscribeCharacterEpisodeView(viewModel.CharaEpisodeToggleList);
            SubscribeMainEpisodeView(viewModel);
            SubscribeEventEpisodeView(viewModel);
        }

        /// <summary>
        /// キャラクターエピソードViewを購読する
        /// </summary>
        private void SubscribeCharacterEpisodeView(ICharacterEpisodeToggleViewModel viewModel)
        {
            // The game type is checked at click time. Normal opens the normal episode popup; every
            // other type opens the R18 popup. Each click adds one more selection subscription for
            // that popup ID.
            _questionButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    if (viewModel.GameType == GameType.Normal)
                    {
                        SetShowNormalPopupButton();
                    }
                    else
                    {
                        SetShowR18PopupButton();
                    }
                })
                .AddTo(this);


            // The order toggle is on exactly when the sort type is CharacterName, and the button
            // label shows the type's display name. Once the order toggle handler below exists, a
            // sort change that flips isOn also runs that handler.
            viewModel.SortType
                .Subscribe(type =>
                {
                    _orderToggle.isOn = type == EpisodeSortType.CharacterName;
                    _sortButtonText.text = type.ToDisplayName();
                })
                .AddTo(this);

            _sortButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // A fresh transition is fetched on each click and given the shared sort view
                    // model before the transition starts.
                    SortEpisodeReadingTransition transition = PopupController.Instance.GetTransition<SortEpisodeReadingTransition>();
                    transition.SetSortEpisodeReadingViewModel(_sortEpisodeReadingViewModel);
                    TransitionController.Instance.Transition(transition);
                })
                .AddTo(this);


            // On maps to Ascending and off to Descending, so a CharacterName sort (toggle on)
            // reports Ascending. After the view model applies the order, the character list is
            // scrolled back to the top.
            _orderToggle.OnValueChangedAsObservable()
                .Select(isOn => isOn ? SortOrder.Ascending : SortOrder.Descending)
                .Subscribe(sortOrder =>
                {
                    viewModel.OnClickSortOrderToggle(sortOrder);
                    _slideListCharaEpisodeView.ChangeScrollMoveTop();
                }).AddTo(this);

            // A non-null scene card shows its character name, hides the nothing text and fills
            // info slots 1 and 2 from normal episode entries 0 and 1. The normal episode list must
            // therefore hold at least two entries.
            viewModel.CharacterSceneCardList
                .Where(x => x != null)
                .Subscribe(sceneCard =>
                {
                    _characterNameText.text = sceneCard.CharacterName;

                    _characterNothingText.gameObject.SetActive(false);

                    _characterInfomationNodeFactory1.Instance
                        .GetComponent<CharacterEpisodeInfomationView>()
                        .Bind(sceneCard.CharacterNormalEpisodeViewModel[CROSS_EPIAODE_1_INDEX]);

                    _characterInfomationNodeFactory2.Instance
                        .GetComponent<CharacterEpisodeInfomationView>()
                        .Bind(sceneCard.CharacterNormalEpisodeViewModel[CROSS_EPIAODE_2_INDEX]);


                    // The Normal game type stops after two slots, so the third slot and the secret
                    // episode list are not touched for it.
                    if (viewModel.GameType == GameType.Normal)
                    {
                        return;
                    }

                    // Every other game type also binds slot 3 to secret episode entry 0, so that
                    // list needs at least one entry.
                    _characterInfomationNodeFactory3.Instance
                        .GetComponent<CharacterEpisodeInfomationView>()
                        .Bind(sceneCard.CharacterSecretEpisodeViewModel[R18_EPIAODE_INDEX]);

                })
                .AddTo(this);

            // A null scene card means no character is shown. The name is cleared, the nothing text
            // is shown and all three info nodes are destroyed, whatever the game type.
            viewModel.CharacterSceneCardList
                .Where(x => x == null)
                .Subscribe(sceneCard =>
                {
                    _characterNameText.text = string.Empty;
                    _characterNothingText.gameObject.SetActive(true);

                    _characterInfomationNodeFactory1.Destroy();
                    _characterInfomationNodeFactory2.Destroy();
                    _characterInfomationNodeFactory3.Destroy();

                })
                .AddTo(this);


        }



        /// <summary>
        /// メインエピソードViewを購読する
        /// </summary>
        private void SubscribeMainEpisodeView(IEpisodeReadingViewModel viewModel)
        {
            //メインエピソードタブ
            _mainEpisodeToggle.OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .Subscribe(isOn =>
                {
                    // The main list is rebuilt from MainEpisodeCardList each time the main tab
                    // turns on, reading its value at that moment. Turning the tab off does
                    // nothing.
                    _slideMainEpisodeNodeFactory.Instance
                        .GetComponent<SlideListEpisodeCardView>().UpdateList(viewModel.MainEpisodeCardList);
                })
                .AddTo(this);
            //第〇章＋メイン章名を表示  Nothingテキスト表示
            viewModel.MainSceneCardList
                .Where(x => x != null)
                .Subscribe(sceneCard =>
                {

                    // The chapter number goes into the sized rich-text part and the title follows
                    // it. Chapter 3 with title A gives "<size=22>3章</size> A".
                    _mainChapterTitleText.text =
                        string.Format(MAIN_SCENE_CHAPTER_TITLE_FORMAT, sceneCard.ChapterNumber, sceneCard.ChapterTitle);

                    _mainNothingText.gameObject.SetActive(false);

                    // The scene list shows the card's ShowMainSceneCard collection.
                    _mainSceneNodeFactory.Instance
                        .GetComponent<SlideListSceneCardView>().UpdateList(sceneCard.ShowMainSceneCard);
                })
                .AddTo(this);

            //データなし時
            viewModel.MainSceneCardList
                .Where(x => x == null)
                .Subscribe(sceneCard =>
                {
                    _mainChapterTitleText.text = string.Empty;
                    _mainNothingText.gameObject.SetActive(true);

                    // The scene node is destroyed rather than emptied, alongside clearing the
                    // title and showing the nothing text.
                    _mainSceneNodeFactory.Destroy();
                })
                .AddTo(this);
        }

        /// <summary>
        /// イベントエピソードViewを購読する
        /// </summary>
        private void SubscribeEventEpisodeView(IEpisodeReadingViewModel viewModel)
        {
            //イベントページがない(キャラクター未所持)場合
            if (!viewModel.HasEventEpisordCard)
            {
                //左5Nothing
                _eventEpisodeNothingText.gameObject.SetActive(true);
                //リーディング画面にイベントエピソード名を表示しない
                _eventEpisodeText.text = string.Empty;
                //右リーディング画面にNothingテキスト表示
                _eventNothingText.gameObject.SetActive(true);
                // An early return skips all event subscriptions. The event tab never fills its
                // list, and EventSceneCardList changes are ignored for this view model.
                return;
            }

            // Event cards exist, so the left-side nothing text is hidden before the event
            // subscriptions are set up.
            _eventEpisodeNothingText.gameObject.SetActive(false);

            _eventEpisodeToggle.OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .Subscribe(isOn =>
                {
                    // The event list is rebuilt from EventEpisodeCardList each time the event tab
                    // turns on.
                    _slideEventEpisodeNodeFactory.Instance
                        .GetComponent<SlideListEpisodeCardView>().UpdateList(viewModel.EventEpisodeCardList);
                })
                .AddTo(this);
            //リーディングビューにイベントエピソード名を表示する。Nothingテキスト非表示
            viewModel.EventSceneCardList
                .Where(x => x != null)
                .Subscribe(sceneCard =>
                {

                    // The episode title shown above the reading list comes from the scene card.
                    _eventEpisodeText.text = sceneCard.EpisodeTitle;

                    _eventNothingText.gameObject.SetActive(false);

                    // The scene list shows the card's ShowEventSceneCard collection.
                    _eventSceneNodeFactory.Instance
                        .GetComponent<SlideListSceneCardView>().UpdateList(sceneCard.ShowEventSceneCard);
                })
                .AddTo(this);
            //イベントエピソード名を表示なし  Nothingテキスト表示
            viewModel.EventSceneCardList
                .Where(x => x == null)
                .Subscribe(sceneCard =>
                {
                    // A null event scene card clears the title and shows the nothing text.
                    _eventEpisodeText.text = string.Empty;

                    _eventNothingText.gameObject.SetActive(true);

                    // As in the main tab, the scene node is destroyed instead of being updated
                    // with an empty list.
                    _eventSceneNodeFactory.Destroy();
                })
                .AddTo(this);


        }

        /// <summary>
        /// ポップアップを開くか
        /// </summary>
        private void SubscribeOpenPopupIfNeeded(IEpisodeReadingViewModel viewModel)
        {

            //完読
            viewModel.FinishedCharacterEpisodePopup
                .Subscribe(vm =>
                {
                    // Each emission opens the finished-reading popup with the reward data carried
                    // by the emitted value.
                    SetShowFinishedCharacterEpisodeButton(vm.RewardObtainViewModel);
                })
                .AddTo(this);

            //見極め解放
            viewModel.ReleaseCharacterEpisodePopup
                .Subscribe(_ =>
                {
                    // Each emission opens the release popup. The emitted value is ignored and the
                    // outer view model is passed along.
                    SetShowReleaseCharacterEpisodeButton(viewModel);
                }).AddTo(this);
        }

        /// <summary>
        /// 通常エピソードビュー
        /// </summary>
        private void SetShowNormalPopupButton()
        {
            // Any selection in the normal episode popup just closes it.
            SubscribePopUpSelectButton(POPUP_NORMAL_EPISODE)
                .Subscribe(selectType =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                }).AddTo(this);

        }

        /// <summary>
        /// R18エピソードビュー
        /// </summary>
        private void SetShowR18PopupButton()
        {
            // Any selection in the R18 popup just closes it.
            SubscribePopUpSelectButton(POPUP_R18_EPISODE)
                .Subscribe(selectType =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                }).AddTo(this);
        }

        /// <summary>
        /// 完読ビュー
        /// </summary>
        private void SetShowFinishedCharacterEpisodeButton(IRewardObtainViewModel viewModel)
        {
            // The common popup config for the finished-reading ID is filled before the selection
            // subscription. It gets the body text and a hook that binds RewardObtainView on the
            // popup's extra prefab to the reward view model.
            CommonPopupTransition transition = PopupController.Instance.GetCommonPopupTransition(POPUP_FINISHED_EPISODE);

            // The reward name is inserted into the message. A reward named A gives
            // "ストーリー報酬としてAを獲得しました。".
            transition.Config.BodyText = string.Format(POPUP_FINISHED_EPISODE_FORMAT,viewModel.Name);
            transition.Config.BindForOtherPrefab = o => o.GetComponent<RewardObtainView>().Bind(viewModel);

            SubscribePopUpSelectButton(POPUP_FINISHED_EPISODE)
                .Subscribe(selectType =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();

                    // After closing, this reads the view model bound at selection time, not the
                    // parameter. It asks that view model to open the release popup, which chains
                    // the finished popup into the release flow.
                    _viewModel.Value.OpenReleaseEpisodePopup();
                }).AddTo(this);
        }
        
        /// <summary>
        /// 見極めビューを開く
        /// </summary>
        private void SetShowReleaseCharacterEpisodeButton(IEpisodeReadingViewModel viewModel)
        {
            SubscribePopUpSelectButton(POPUP_RELEASE_CHARECTER_EPISODE)
                .Subscribe(selectType =>
                {
                    // Only Button2 triggers the release call. Any button, including Button2, then
                    // closes the popup.
                    if(selectType == SelectType.Button2)
                    {
                        viewModel.OnClickReleaseCharacterEpisodeButton();
                    }
                    PopupController.Instance.CloseStartAsCoroutine();
                }).AddTo(this);
        }

        /// <summary>
        /// Returns the popup controller's selection stream for the given ID. Callers subscribe to
        /// it and tie the subscription to this component with AddTo, so it is disposed when the
        /// GameObject is destroyed.
        /// </summary>
        private IObservable<SelectType> SubscribePopUpSelectButton(int popupID)
        {
            return PopupController.Instance.ObservableCommonPopupSelectButton(popupID);
        }        
        

        /// <summary>
        /// ReactiveProperty emits its current value on subscribe. A Bind that happens before Start
        /// therefore initializes here, and a Bind after Start initializes at once.
        /// </summary>
        private void Start()
        {

            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);

            // Plays the fixed BGM ID with this component passed as the owner. This runs once per
            // Start, independent of any binding.
            SoundPlayer.Instance.PlayBgm(BGM_ID, this);
        }

    }
}
