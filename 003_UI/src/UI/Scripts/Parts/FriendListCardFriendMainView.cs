/*
 * Binds one friend card in the friend list to its view model. It fills the shared friend
 * information block and mirrors the view model's two greeting flags onto whether the send and
 * receive buttons can be pressed. It also forwards each of the three button clicks to the matching
 * view model handler. The view keeps no state of its own: after Bind, the view model's reactive
 * properties and the button click streams drive everything.
 */
using System;
using Program.Scripts.Components.Friend.Greeting;
using Program.Scripts.Domains.Friend.Greeting;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Popup;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Friend = Program.Scripts.Domains.Friend.Friend;

namespace UI.Scripts.Parts
{
    public class FriendListCardFriendMainView : MonoBehaviour
    {
				[SerializeField]
				NodeFactory _friendInformationNode; 

        [SerializeField]
        Button _friendReleaseButton; //フレンド解除ボタン

        [SerializeField]
        Button _sendGreetingButton; //挨拶ボタン //アクションポイント送信

        [SerializeField]
        Button _receiveGreetingButton; //アクションポイント受取ボタン

        [SerializeField]
        Text _lastLoginView;
        
        public void Bind(IFriendListCardFriendMainViewModel viewModel)
        {
            // Puts the view model in the second of the four slots and leaves null the slots that
            // the request and search cards fill.
            var personalFriendsSubPage = new PageViewModels.Friend.FriendListCardFriendViewModel(null, viewModel, null, null);
            var friendInformation = _friendInformationNode.Instance.GetComponent<FriendInformationViewModel>();
            friendInformation.Bind(viewModel.FriendInformationViewModel, personalFriendsSubPage);
            // The last login text is read once here and is not refreshed later.
            _lastLoginView.text = friendInformation.GetLastLoginTimeText();

            // With FriendListCardFriendMainViewModel these are reactive properties, which emit
            // their current value on subscribe, so both buttons start from the constructor's
            // flags.
            viewModel.IsReceiveGreetedButton.Subscribe(isReceiveGreeted =>
            {
                _receiveGreetingButton.interactable = isReceiveGreeted;
            });

            viewModel.IsSendGreetedButton.Subscribe(isSendGreeted =>
            {
                _sendGreetingButton.interactable = isSendGreeted;
            });

            OnClickFriendReleaseButton().Subscribe(_ => 
            {
                viewModel.OnClickFriendDeleteButton(); 
            });
            
            OnClickSendGreetingButton().Subscribe(_ => 
            {
                viewModel.OnClickSendGreetedButton(); 
            });
            
            OnClickReceiveGreetingButton().Subscribe(_ => 
            {
                viewModel.OnClickReceiveGreetedButton(); 
            });

        }
        
        /// <summary>
        /// フレンド削除ボタンを押した際の処理を行う
        /// </summary>
        public IObservable<Unit> OnClickFriendReleaseButton()
        {
            // Returns only the click stream; Bind is what connects it to the view model's delete
            // handler.
            return _friendReleaseButton.OnClickAsObservable();
        }

        /// <summary>
        /// 挨拶ボタンを押した際の処理を行う
        /// </summary>
        public IObservable<Unit> OnClickSendGreetingButton()
        {
            return _sendGreetingButton.OnClickAsObservable();
        }
        
        /// <summary>
        /// アクションポイント受取ボタンを押した際の処理を行う
        /// </summary>
        public IObservable<Unit> OnClickReceiveGreetingButton()
        {
            return _receiveGreetingButton.OnClickAsObservable();
        }
    }
}
