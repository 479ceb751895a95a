/*
 * Binds a card shown in friend search results. Bind creates and binds the friend information block
 * with the search view model in the fourth slot. It then subscribes to the view model's State to
 * switch which buttons are visible, and wires four button clicks to view model handlers. The state
 * and click subscriptions are added to this component, so they end when its GameObject is
 * destroyed.
 */
using DG.Tweening;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class FriendListCardFriendSearchView : MonoBehaviour
    {
        [SerializeField]
        GameObject _friendInformationViewNode; 
        
        [SerializeField] 
        FriendInformationViewModel _friendInformationView; 
        
        [SerializeField]
        Button _friendApproveButon; //申請承認ボタン
        
        [SerializeField]
        Button _friendBlockingButon; //ブロックボタン
        
        [SerializeField]
        Button _friendRequestButon; //申請ボタン
        
        [SerializeField]
        Button _friendRequestCancelButton; //申請取り消しボタン

        [SerializeField]
        GameObject _friendRequestView; // _friendRequestCancelButtonが入っているやつ
        
        [SerializeField]
        Text _lastLoginView;

        public void Bind(IFriendListCardFriendSearchViewModel friendListCardFriendSearchViewModel)
        {
            var SearchSubPage = new PageViewModels.Friend.FriendListCardFriendViewModel(null,null,null,friendListCardFriendSearchViewModel);
            // A new copy of the prefab goes under the node with its local layout kept. Bind should
            // run once per card, since a second call would add another copy and a second set of
            // click handlers.
            var friendInformationView = Instantiate(_friendInformationView, _friendInformationViewNode.transform, false);
            friendInformationView.Bind(friendListCardFriendSearchViewModel.FriendInformationViewModel, SearchSubPage);
            _lastLoginView.text = friendInformationView.GetLastLoginTimeText();

            // Buttons keep their prefab visibility until State first emits.
            BindNode(friendListCardFriendSearchViewModel);

            BindClickButtonFunction(friendListCardFriendSearchViewModel);
        }

        private void BindClickButtonFunction(IFriendListCardFriendSearchViewModel fiendListCardFriendSearchViewModel)
        {
            // Each handler only forwards the click; which clicks are reachable depends on the
            // visibility that SetNodeState sets.
            _friendRequestButon.OnClickAsObservable()
                .Subscribe(_ =>
                    {
                        fiendListCardFriendSearchViewModel.OnClickFriendRequestButton();
                    })
                .AddTo(this);

            _friendRequestCancelButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    fiendListCardFriendSearchViewModel.OnClickCancelFriendRequestButton();
                })
                .AddTo(this);

            _friendApproveButon.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    fiendListCardFriendSearchViewModel.OnClickFriendApproveButton();
                })
                .AddTo(this);

            _friendBlockingButon.OnClickAsObservable() //ブロックボタンを押した時の動き
                .Subscribe(_ =>
                {
                    // The block button is routed to the view model's cancel-approve handler, and
                    // that handler decides what blocking does.
                    fiendListCardFriendSearchViewModel.OnClickCancelFriendApproveButton();
                })
                .AddTo(this);
        }


        private void BindNode(IFriendListCardFriendSearchViewModel fiendListCardFriendSearchViewModel)
        {
            // SetNodeState runs on every emission, not just the first, so the card updates in
            // place if State later changes.
            fiendListCardFriendSearchViewModel.State.Subscribe(state =>
            {
                SetNodeState(state);
            }).AddTo(this);
        }
        
        /// <summary>
        /// Each state shows one set of buttons. SendRequest shows Request; SentRequest shows the
        /// cancel view; ReceiveRequest shows Approve and Block.
        /// </summary>
        private void SetNodeState(FriendListCardFriendSearchState state)
        {
            // Every handled case sets all four objects, so switching states never leaves the
            // previous state's button visible.
            switch (state)
            {
                case FriendListCardFriendSearchState.SendRequest:
                    _friendRequestButon.gameObject.SetActive(true);
                    _friendRequestView.gameObject.SetActive(false);
                    _friendApproveButon.gameObject.SetActive(false);
                    _friendBlockingButon.gameObject.SetActive(false);
                    break;
                case FriendListCardFriendSearchState.SentRequest:
                    _friendRequestButon.gameObject.SetActive(false);
                    _friendRequestView.gameObject.SetActive(true);
                    _friendApproveButon.gameObject.SetActive(false);
                    _friendBlockingButon.gameObject.SetActive(false);
                    break;
                case FriendListCardFriendSearchState.ReceiveRequest:
                    _friendRequestButon.gameObject.SetActive(false);
                    _friendRequestView.gameObject.SetActive(false);
                    _friendApproveButon.gameObject.SetActive(true);
                    _friendBlockingButon.gameObject.SetActive(true);
                    break;
                // Any other state leaves visibility unchanged, which is the prefab state if no
                // handled state has arrived yet.
                default:
                    break;
            }
        }
    }
}
