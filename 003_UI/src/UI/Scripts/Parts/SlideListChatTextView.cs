/*
 * Builds a chat log of player and opponent message prefabs under a content node and relays each
 * message view model's personal-chat-start and chat-name events through its own observables. Bind
 * stores the parts type, renders the list, merges the view models' events and subscribes a handler
 * that scrolls to the bottom. UpdateList redraws and swaps in merges for the new models. Start
 * records the content height and Update compares it every frame, firing the height subject on each
 * change. Opponent entries are linked so that when one emits its display signal, the others'
 * button groups are hidden.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Common.InfiniteScroll;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UnityEngine.UI;
using UI.Scripts.Parts.Common;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using ScrollRect = UnityEngine.UI.ScrollRect;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// チャットの一覧
    /// </summary>
    public class SlideListChatTextView : MonoBehaviour
    {
        /// <summary>
        /// 対戦相手のチャットのPrefab
        /// </summary>
        [SerializeField] private ChatInformationOpponentView _chatInformationOpponentView;

        /// <summary>
        /// プレイヤーのチャットのPrefab
        /// </summary>
        [SerializeField] private ChatInformationPlayerView _chatInformationPlayerView;

        /// <summary>
        /// Scroll Viewのチャットの情報
        /// </summary>
        [SerializeField] private GameObject _chatInformationPartsNode;

        /// <summary>
        /// Used both to scroll to the bottom and, in Start, to find the content whose height is
        /// watched.
        /// </summary>
        [SerializeField] private ScrollRect _scrollRect;

        /// <summary>
        /// CHAT画面用のパーツの種類
        /// </summary>
        private ChatListPartsType _chatPartsType;
        
        /// <summary>
        /// Scrollの高さ
        /// </summary>
        private float _heightOfScroll;
        
        /// <summary>
        /// RectTransform of the first ContentSizeFitter found under the scroll rect. Its
        /// sizeDelta.y is the watched height.
        /// </summary>
        private RectTransform _scrollRectTransform;
        
        /// <summary>
        /// 対戦相手の会話情報のModelのリスト
        /// </summary>
        private List<ISlideListChatTextViewModel> _opponentViewModelList;

        /// <summary>
        /// 対戦相手の個人チャットに遷移することをPresenterに通知するSubject
        /// </summary>
        private readonly Subject<int> _onClickPersonalChatStartSubject = new Subject<int>();
        /// <summary>
        /// Emits the int sent by whichever bound view model's click fired.
        /// </summary>
        public IObservable<int> OnClickPersonalChatStartObservable => _onClickPersonalChatStartSubject;

        /// <summary>
        /// 選択した話し相手のチャット名変更を通知するSubject
        /// </summary>
        private readonly Subject<string> _chatPersonalNameChangeObservable = new Subject<string>();

        /// <summary>
        /// Emits the name from whichever bound view model reported a change.
        /// </summary>
        public IObservable<string> ChatPersonalNameChangeObservable => _chatPersonalNameChangeObservable;

        /// <summary>
        /// AWAYのScroll Viewの高さが変更した時に使用するSubject
        /// </summary>
        private Subject<Unit> _isHeightOfScrollUpdated = new Subject<Unit>();

        /// <summary>
        /// 会話情報のModelからの通知の購読
        /// </summary>
        private readonly CompositeDisposable _viewModelEventDisposables = new CompositeDisposable();

        /// <summary>
        /// 画面遷移時の初期化
        /// </summary>
        /// <param name="chatPartsType"></param>
        /// <param name="viewModelList"></param>
        public void Bind(ChatListPartsType chatPartsType, List<ISlideListChatTextViewModel> viewModelList)
        {
            // Stored before rendering because each opponent view created during rendering receives
            // it.
            _chatPartsType = chatPartsType;

            RenderSlideListChatText(viewModelList);

            //Prefab内の会話からのPush通知
            var pushNotificationSignObservableList = viewModelList
                .Select(x => x.OnClickPersonalChatStartObservable);
            // The merges are held in _viewModelEventDisposables so UpdateList can replace them
            // with ones for its new view models.
            _viewModelEventDisposables.AddTo(this);
            // One merged stream covers every view model, so subscribers here need no per-message
            // wiring.
            Observable.Merge(pushNotificationSignObservableList)
                .Subscribe(_onClickPersonalChatStartSubject.OnNext)
                .AddTo(_viewModelEventDisposables);
            
            var pushChatPersonalName = viewModelList
                .Select(x => x.ChatPersonalNameChangeObservable);
            Observable.Merge(pushChatPersonalName)
                .Subscribe(_chatPersonalNameChangeObservable.OnNext)
                .AddTo(_viewModelEventDisposables);
            
            //Scroll Viewのの高さが更新したら、最下部に移動する
            _isHeightOfScrollUpdated
                .Subscribe(_=>
                {
                    // Zero is the bottom of the content, so whenever the content grows the view is
                    // pinned to its lowest end.
                    _scrollRect.verticalNormalizedPosition = 0f;
                })
                .AddTo(this);
        }

        /// <summary>
        /// Bind must run before this is used.
        /// </summary>
        public void UpdateList(List<ISlideListChatTextViewModel> viewModelList)
        {
            // The old message objects are destroyed before the new ones are created, so the list
            // is replaced rather than extended.
            DeleteThumbnail();
            RenderSlideListChatText(viewModelList);

            // Clear disposes the merges for the previous view models so their events stop being
            // relayed. Unlike Dispose, it leaves the container usable for the new ones below.
            _viewModelEventDisposables.Clear();
            Observable.Merge(viewModelList.Select(x => x.OnClickPersonalChatStartObservable))
                .Subscribe(_onClickPersonalChatStartSubject.OnNext)
                .AddTo(_viewModelEventDisposables);
            Observable.Merge(viewModelList.Select(x => x.ChatPersonalNameChangeObservable))
                .Subscribe(_chatPersonalNameChangeObservable.OnNext)
                .AddTo(_viewModelEventDisposables);
        }
        
        /// <summary>
        /// チャットを表示するPrefabの作成
        /// </summary>
        private void RenderSlideListChatText(List<ISlideListChatTextViewModel> viewModelList)
        {
            //対戦相手のチャット情報のリスト
            _opponentViewModelList = viewModelList
                .Where(viewModel => viewModel.ChatUserType == ChatUserType.OPPONENT)
                .ToList();

            //チャットを下から表示いていく為に、配列を反転する
            viewModelList
                .AsEnumerable()
                .Reverse()
                .ToList()
                .ForEach(viewModel =>
                {
                    // Only PLAYER and OPPONENT entries produce an object. Any other type is
                    // skipped.
                    switch (viewModel.ChatUserType)
                    {
                        case ChatUserType.PLAYER:
                            var playerView = Instantiate(
                                _chatInformationPlayerView,
                                _chatInformationPartsNode.transform,
                                false);
                            // Player messages need only their own view model.
                            playerView.Bind(viewModel.ChatInformationPlayerViewModel);
                            break;
                        case ChatUserType.OPPONENT:
                            var opponentView = Instantiate(
                                _chatInformationOpponentView,
                                _chatInformationPartsNode.transform,
                                false);
                            // Opponent views also get the parts type stored by Bind.
                            opponentView.Bind(
                                _chatPartsType,
                                viewModel.ChatInformationOpponentViewModel);
                            break;
                    }
                });

            // 一つでも送信ボタンが表示するとき、AWAYのScroll Viewの高さが更新する
            Observable.Merge(_opponentViewModelList
                    .Select(x => x.ChatInformationOpponentViewModel.IsDisplayOtherUserGroupObservable
                        .Select(_ => x)))
                .Select(SelectOpponentListExcept)
                .Subscribe(HideOtherUserButtonGroupList)
                .AddTo(this);
        }

        /// <summary>
        /// 撮影画像とオブジェクト等を削除する
        /// </summary>
        private void DeleteThumbnail()
        {
            // Removes every child under the content node, whichever prefab created it.
            _chatInformationPartsNode.transform.DestroyChildren();
        }

        /// <summary>
        /// Opponentリストをすべて非表示にする
        /// </summary>
        /// <param name="opponentViewModelList"></param>
        private void HideOtherUserButtonGroupList(List<ISlideListChatTextViewModel> opponentViewModelList)
        {
            // Runs once per emission. An empty list hides nothing.
            opponentViewModelList.ForEach(viewModel =>
            {
                viewModel.ChatInformationOpponentViewModel.HideOtherUserButtonGroup();
            });
        }

        /// <summary>
        /// viewModelを除くOpponentリストを取得する
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        private List<ISlideListChatTextViewModel> SelectOpponentListExcept(ISlideListChatTextViewModel viewModel)
        {
            // Interface comparison here is by reference. With opponents A, B and C, an emission
            // from A yields [B, C], so only B and C get hidden.
            return _opponentViewModelList.Where(x => x != viewModel).ToList();
        }
        
        /// <summary>
        /// Start runs before the first Update, so the cached transform exists when Update reads it.
        /// </summary>
        private void Start()
        {
            // First throws if no ContentSizeFitter exists on the scroll rect's object or its
            // children.
            _scrollRectTransform = _scrollRect.GetComponentsInChildren<ContentSizeFitter>().First().GetComponent<RectTransform>();
            // Recording the starting height keeps the first frame from counting as a change.
            _heightOfScroll = _scrollRectTransform.sizeDelta.y;
        }

        private void Update()
        {
            // Scroll Viewの高さの変更監視
            if (_heightOfScroll != _scrollRectTransform.sizeDelta.y)
            {
                // The cache is updated before notifying so each change fires once. Before Bind has
                // run, the notification reaches no subscriber.
                _heightOfScroll = _scrollRectTransform.sizeDelta.y;
                _isHeightOfScrollUpdated.OnNext(Unit.Default);
            }
        }
    }
}
