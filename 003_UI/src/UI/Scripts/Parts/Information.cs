/*
 * Runs a notice popup that has a banner carousel with pager dots, a large visual for the current
 * banner, a short list of notice titles, a button for past notices, and per-platform buttons that
 * open legal pages in the external browser. Bind wires everything together. The carousel's
 * CurrentIndex drives UpdateVisual, which maps the index onto the visual list, highlights the
 * matching dot, rebinds the single visual view and replaces its click subscription. Clicking the
 * visual or a title moves to the detail page and clears that notice's NEW flag. Awake hides the
 * popup. Open and Close toggle its active state around the open and close animations, and Start
 * tints the popup filter and hooks up the close button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UI.Scripts.Interfaces.Infomation;
using UI.Scripts.Parts.Gacha;
using UI.Scripts.Parts.Infomation;
using UI.Scripts.Parts.MyPage;
using UI.Scripts.Parts.RelicEnhancer;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.SubPage;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Utage;
using Vexe.Runtime.Extensions;
using UnityEngine.Assertions;
using UnityEngine.Purchasing;
using UtageExtensions;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Gacha;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// お知らせ管理
    /// 現在開催中のガチャがView側で状態が変わってしまう
    /// 過去のガチャが増えてくることによって、生成を行うことができないので、今後一回のインスタンスでしか行わない
    /// </summary>
    public class Information : Popup
    {
        /// <summary>
        /// ガチャ初期アニメーション
        /// </summary>
        private const string GACHA_MAIN_OUT = "GachaMain_GachaOut";

        /// <summary>
        /// 利用規約URL(外部ブラウザ)
        /// </summary>
        private const string TERMS_OF_SERVICE_URL = "http://terms.example/terms/terms_of_service.html";
        
        /// <summary>
        /// 特定商取引(外部ブラウザ)
        /// </summary>
        private const string ACT_ON_SPECIFIED_COMMERCIAL_TRANSACTIONS_URL =
            "http://terms.example/terms/specified_commercial_transactions_google.html";
        
        /// <summary>
        /// 資金決済法(外部ブラウザ)
        /// </summary>
        private const string ACT_ON_SETTLEMENT_URL = "http://terms.example/terms/pament_services.html";

        #region シリアライズ
        /// <summary>
        /// This animator is not used by the methods shown here. Open and Close use
        /// OpenCloseAnimator instead.
        /// </summary>
        [HeaderAttribute("アニメーション")]
        [SerializeField]
        //アニメーション
        private Animator _animator = null;
        
        /// <summary>
        /// Open and Close play this animator's open and close states and wait for them to finish.
        /// </summary>
        [SerializeField]
        // 矢印のAnimation
        private Animator OpenCloseAnimator = null;

        /// <summary>
        /// Start subscribes this button, and a click asks PopupController to close the popup.
        /// </summary>
        [SerializeField]
        //お知らせ管理の終了ボタン
        private Button CloseButton = null;

        /// <summary>
        /// UpdateVisual reuses the one InformationVisualView on this node's Instance for every
        /// page.
        /// </summary>
        [HeaderAttribute("ガチャビジュアル")]
        [SerializeField]
        //ガチャビジュアルViewクラス
        private NodeFactory _gachaVisualNode = null;

        /// <summary>
        /// Pager dots are instantiated under this node, one for each distinct banner.
        /// </summary>
        [HeaderAttribute("ページマーク")]
        [SerializeField]
        //ガチャビジュアルの現在のページマーク
        private NodeFactory _pagerMarkNode = null;

        /// <summary>
        /// The GachaBannerScrollView on this node's Instance receives the banner list, and its
        /// CurrentIndex drives UpdateVisual.
        /// </summary>
        [HeaderAttribute("スクロールビュー")]
        [SerializeField]
        //ガチャビジュアル
        private NodeFactory _scrollViewNode = null;

        /// <summary>
        /// Each title row copy is added as a child of this node.
        /// </summary>
        [HeaderAttribute("お知らせタイトル")]
        [SerializeField]
        //お知らせのタイトル達
        private NodeFactory _noticeViewNode = null;

        /// <summary>
        /// The prefab must contain a child named InformationList that carries an
        /// InformationTitleView, because InitTitleList looks it up by that name.
        /// </summary>
        [HeaderAttribute("お知らせ一覧のパーツ")]
        [SerializeField]
        //お知らせ一覧
        private GameObject _titleListGameObject = null;

        /// <summary>
        /// InitButton sets whether this button is visible, based on the platform.
        /// </summary>
        [HeaderAttribute("利用規約のボタン")]
        [SerializeField]
        //利用規約のボタン
        private ButtonController _termsOfServiceButton = null;

        [HeaderAttribute("特定商取引のボタン")]
        [SerializeField]
        //特定商取引のボタン
        private ButtonController _actOnSpecifiedButton = null;

        [HeaderAttribute("資金決済法のボタン")]
        [SerializeField]
        //資金決済法のボタン
        private ButtonController _actOnSettlementButton = null;
        
        /// <summary>
        /// Bind activates this button and hooks its ButtonController to open the past-notices sub
        /// page.
        /// </summary>
        [HeaderAttribute("過去一覧のボタン")]
        [SerializeField]
        //過去一覧のボタン
        private GameObject _previousGameObject = null;
        
        
        /// <summary>
        /// Serves as the prefab that is cloned once for each pager dot.
        /// </summary>
        [SerializeField]
        //白丸アイコンView
        private MyPageCurrentPageBlankIconView _pagerIcon = null;
        #endregion

        #region メンバ
        
        /// <summary>
        /// Stays null until Bind runs, so UpdateVisual and ChangeNew both depend on Bind having
        /// been called first.
        /// </summary>
        public IInformationMainPageViewModel _viewModel { get; private set; }

        //選択しているお知らせ一覧の名称
        private const string INFORMATION_TITLENAME = "InformationList";
        
        //現在のリストのカウント数
        private const int NOW_LIST_COUNT = 5;
        
        //リストの初期値(列挙用ではなく0クリアするために必要)
        private const int INITIAL_ITEM = 0;
        
        //ガチャのカウント数
        private const int GACHA_BANNER_COUNT = 5;

        /// <summary>
        /// お知らせ一覧のビジュアルのページが遷移してしまうためのDispose
        /// </summary>
        private IDisposable _clickVisualViewDisposable;
        
        /// <summary>
        /// Dots are stored in creation order, so a list index equals a banner position.
        /// </summary>
        private readonly List<MyPageCurrentPageBlankIconView> _pagerList = new List<MyPageCurrentPageBlankIconView>();
        /// <summary>
        /// 黒いフィルターの色
        /// </summary>
        private readonly Color _popupColor = new Color(255f / 255, 255 / 255f, 255 / 255f, 0.4f);
        
        #endregion

        #region プロパティ

        /// <summary>
        /// お知らせ編集画面の終了ボタン
        /// </summary>
        private IObservable<Unit> OnClickCloseAsObservable
        {
            get { return CloseButton.OnClickAsObservable(30);}
        }
        
        #endregion

        #region Unity
        /// <summary>
        /// 開始される前
        /// </summary>
        void Awake()
        {
            // Keeps the popup inactive until Open activates it. Start therefore first runs on that
            // first activation.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// お知らせのビュー
        /// </summary>
        public void Bind(IInformationMainPageViewModel viewModel)
        {
            _viewModel = viewModel;
            // The scroll view must be present on the node's Instance before binding.
            var bannerView = _scrollViewNode.Instance.GetComponent<GachaBannerScrollView>();

            //3個以上5個以下お知らせのバナーがあったら
            if (viewModel.BannerScrollViewModel.GachaBannerList.Count<=5 &&3<=viewModel.BannerScrollViewModel.GachaBannerList.Count)
            {
                // With 3 to 5 banners, the view model's own list is doubled in place, so 3 becomes
                // 6. A list of 6 or more is outside the range, so a second Bind on that list
                // leaves it as it is.
                viewModel.BannerScrollViewModel.GachaBannerList.AddRange(viewModel.BannerScrollViewModel.GachaBannerList);
            }
            
            bannerView.Bind(viewModel.BannerScrollViewModel,1);
            // The dots are built from the list after doubling, and Distinct folds back any entries
            // that compare equal.
            InitPagerImage(viewModel.BannerScrollViewModel);
           
            
            // Every index change from the carousel is routed through UpdateVisual.
            bannerView.CurrentIndex
                .Subscribe(num =>
                {
                    UpdateVisual(num);
                })
                .AddTo(this);

            _previousGameObject.SetActive(true);
            _previousGameObject.GetComponent<ButtonController>().OnClickAsObservable()
                .Subscribe(_ =>
                    {
                        // Passes this popup to the past-notices transition before starting it.
                        var transition = PopupController.Instance.GetTransition<PastInformationSubPageTransition>();
                        transition.Bind(this);
                        TransitionController.Instance.Transition(transition);
                    }
                ).AddTo(this);
            
            // Each legal button opens its page in the external browser through OpenURL.
            _termsOfServiceButton.OnClickAsObservable()
                .Subscribe(_=>
                {
                    OpenURL(TERMS_OF_SERVICE_URL);

                }).AddTo(this);
            
            _actOnSpecifiedButton.OnClickAsObservable()
                .Subscribe(_=> 
                {
                    OpenURL(ACT_ON_SPECIFIED_COMMERCIAL_TRANSACTIONS_URL);
                    
                }).AddTo(this);
            
            _actOnSettlementButton.OnClickAsObservable()
                .Subscribe(_=>  
                {
                    OpenURL(ACT_ON_SETTLEMENT_URL);
                    
                }).AddTo(this);
            
            // Both calls read _viewModel, so they must come after it is assigned.
            InitButton();
            InitTitleList();
        }
        
        /// <summary>
        /// ページャーの生成
        /// </summary>
        /// <param name="GachaBannerScrollViewModel">ガチャバナーのビューモデル</param>
        private void InitPagerImage(IGachaBannerScrollViewModel GachaBannerScrollViewModel)
        {
            // The loop bound reruns Distinct on each iteration. With 3 banners doubled to 6 equal
            // pairs, it creates 3 dots.
            for (int i = 0; i < GachaBannerScrollViewModel.GachaBannerList.Distinct().ToArray().Length; i++)
            {
                // 白丸アイコンの初期化
                MyPageCurrentPageBlankIconView icon = Instantiate(_pagerIcon,
                    ( _pagerMarkNode).transform, false);
                // 一個目だけ色が黒色のカーソルをおく
                icon.Bind(i == INITIAL_ITEM);
                // The first dot (i == 0) was bound as selected. UpdateVisual later changes the
                // selection.
                _pagerList.Add(icon);
            }
        }

        /// <summary>
        /// お知らせ一覧の初期化
        /// </summary>
        private void InitTitleList()
        {
            //最大数は現在のリストカウント数までで処理を行う
            for (int i = 0; i < NOW_LIST_COUNT
                              //加えてリストの要素数未満でなければならない
                              && i < _viewModel.TitleViewModelList.Count; i++)
            {
                //お知らせ一覧を格納
                var titleViewModel = _viewModel.TitleViewModelList[i];
                //お知らせ一覧を生成
                var instance = Instantiate(_titleListGameObject);
                
                //お知らせ生成先に格納
                _noticeViewNode.transform.AddChild(instance);
                //生成してきたオブジェクトの一覧Nodeを見つける
                var child = instance.transform.Find(INFORMATION_TITLENAME);
                //リストのビューに加える
                var titleView = child.GetComponent<InformationTitleView>();
                // Rows are built for the first min(5, TitleViewModelList.Count) titles, so 8
                // titles give 5 rows and 2 give 2. Passing true shows each row's arrow icon.
                titleView.Bind(titleViewModel,true);
                
                // クリックされたら
                titleView.OnInputActionAsObservable().Subscribe(type =>
                {
                    // Only a Click opens the detail page. Other input action types are ignored.
                    if (type == InputActionType.Click)
                    {
                        // Starts the move to the detail page first and then clears the NEW mark on
                        // the title's model.
                        titleView.OpenDetilePageView();
                        titleViewModel.ChangeNew();
                    }
                });
                
            }
        }
        
        /// <summary>
        /// Sets which legal-page buttons are visible on each platform. Editor and any unlisted
        /// platform keep the visibility set in the prefab.
        /// </summary>
        private void InitButton()
        {
            var platformType = ConfigProvider.Platform.GetPlatformType();
            switch (platformType)
            {
                case (PlatformType.Editor):
                    break;
                case (PlatformType.TORVATRANative):
                // Both TORVATRA variants hide all three legal buttons.
                case (PlatformType.TORVATRAWeb):
                    _termsOfServiceButton.gameObject.SetActive(false);
                    _actOnSpecifiedButton.gameObject.SetActive(false);
                    _actOnSettlementButton.gameObject.SetActive(false);
                    break;
                // Google Play shows the terms and commercial-transactions buttons but hides the
                // settlement button.
                case (PlatformType.GooglePlay):
                    _termsOfServiceButton.gameObject.SetActive(true);
                    _actOnSpecifiedButton.gameObject.SetActive(true);
                    _actOnSettlementButton.gameObject.SetActive(false);
                    
                    break;
                // App Store shows all three buttons.
                case (PlatformType.AppStore):
                    _termsOfServiceButton.gameObject.SetActive(true);
                    _actOnSpecifiedButton.gameObject.SetActive(true);
                    _actOnSettlementButton.gameObject.SetActive(true);
                    
                    break;
            }
        }
        
        /// <summary>
        /// 数値を更新して、同時に一番上に上がってきたガチャバナーのタイトルsetを行う
        /// </summary>
        /// <param name="num">選択している数値</param>
        private void UpdateVisual(int num)
        {
            // Maps the carousel index onto the visuals with a modulo. With 3 visuals, index 4
            // gives 1. An empty list throws here before the guard runs, and a negative index gives
            // a negative remainder, which the guard rejects.
            int newnum = num % _viewModel.VisualViewModelList.Count;
            
            //万が一にもViewListからいなくなったら
            if (newnum <0 || _viewModel.VisualViewModelList.Count<=newnum ){ return; }
            
                // Highlights the dot whose position equals the mapped index and deselects all the
                // others.
                _pagerList.Foreach((value, index) =>
            {
                // 選択しているページと一致した時
                if(index  == newnum)
                {
                    value.Select();
                }
                // 一致しないものは選択しているものが黒くなる
                else
                {
                    value.NotSelect();
                }
            });

            var visualViewModel = _viewModel.VisualViewModelList[newnum];
            var visual = _gachaVisualNode.Instance.GetComponent<InformationVisualView>();
            // Rebinding the shared view also replaces its image load, so only the newest page's
            // sprite remains.
            visual.Bind(visualViewModel);

            if (_clickVisualViewDisposable != null)
            {
                // Drops the previous page's click subscription, so a click only starts the
                // transition for the page on screen now.
                _clickVisualViewDisposable.Dispose();
            }
            _clickVisualViewDisposable = visual.OnClickAsObservable()
                .Where(announceID => { return announceID == visualViewModel.AnnounceID;})
                .Subscribe(announceID =>
                {
                    // Looks up the title whose ID matches the banner's AnnounceID. This can be
                    // null when the title list has no such entry.
                    var selectedInfo = _viewModel.TitleViewModelList
                        .Find((IInformationTitleViewModel viewModel) =>
                        {
                            return viewModel.ID ==visualViewModel.AnnounceID;
                        });

                    if (selectedInfo != null)
                    {
                        selectedInfo.ChangeNew();
                    }
                    
                    // selectedInfo is passed even when it is null.
                    var transition = PopupController.Instance.GetTransition<InformationDetailTransition>();
                    transition.Bind(visualViewModel.AnnounceID,selectedInfo);
                    TransitionController.Instance.Transition(transition);
                    
                });
            
        }
       

        public override IEnumerator Open()
        {
            // Activates the popup first so the animator can run, then plays the opening jingle.
            gameObject.SetActive(true);
            SoundPlayer.Instance.PlayJingle(JingleType.OpenInfo);
            
            yield return OpenCloseAnimator.PlayAsync("SubPageIndexAnimation_Open");
        }

        public override IEnumerator Close()
        {
            // Waits for the close animation to finish before deactivating, so the animation is
            // visible.
            yield return OpenCloseAnimator.PlayAsync("SubPageIndexAnimation_Close");
            
            gameObject.SetActive(false);
        }
        
        /// <summary>
        /// 開始した時
        /// </summary>
        private void Start()
        {
            //フィルター黒色の調整を行う
            PopupController.Instance.ChangeFilterColor(_popupColor);
            
            // The close button routes through PopupController instead of calling Close directly.
            OnClickCloseAsObservable.Subscribe(_ =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(this);
        }
        #endregion
        
        /// <summary>
        /// 外部ブラウザを開くメソッド
        /// </summary>
        /// <param name="url">URL</param>
        private void OpenURL(string url)
        {
            // Application.OpenURL hands the URL to the platform, which opens it outside the app.
            Application.OpenURL(url);
        }

        /// <summary>
        /// Clears the NEW state for the title with this ID. It does nothing when no title matches,
        /// and it requires Bind to have run.
        /// </summary>
        public void ChangeNew(int announceID)
        {
            var selectedInfo = _viewModel.TitleViewModelList
                .Find((IInformationTitleViewModel viewModel) =>
                {
                    return viewModel.ID ==announceID;
                });

            if (selectedInfo != null)
            {
                selectedInfo.ChangeNew();
            }
        }
    }
}
