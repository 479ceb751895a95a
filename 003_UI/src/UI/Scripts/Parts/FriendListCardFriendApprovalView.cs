/*
 * Builds one row of the friend approval list. It creates a FriendInformationViewModel card under
 * the given node, binds it to the row's friend data and sets the last-login text. Approve and
 * cancel clicks are forwarded to the row's view model. The approve button's interactable state
 * follows the view model's IsApproveButton property.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.Interfaces.Friend.SubPage;
using UI.Scripts.PageViewModels.Friend;

namespace UI.Scripts.Parts
{
    public class FriendListCardFriendApprovalView : MonoBehaviour
    {
        [SerializeField]
        private GameObject _friendInformationViewNode;
        [SerializeField]
        private FriendInformationViewModel _friendInformationView;
        [SerializeField]
        private Button _appriveButton;
        [SerializeField]
        private Button _cancelButton;
        [SerializeField]
        private Text _lastLoginView;

        /// <param name="friendApprivalViewModel">フレンド承認部品を管理する要素</param>
        public void Bind(IFriendListCardFriendApprivalViewModel friendApprivalViewModel)
        {
            // The approval view model is wrapped in FriendListCardFriendViewModel, with the other
            // three arguments null, so the information card receives the view model its tap
            // handler forwards.
            IFriendListCardFriendViewModel friendListCardFriendViewModel = new FriendListCardFriendViewModel(friendApprivalViewModel, null, null, null);
            // Passing false keeps the prefab's local layout under the new parent.
            var fiendInformationViewModel = Instantiate(_friendInformationView,
                _friendInformationViewNode.transform,
                false);
            fiendInformationViewModel.Bind(friendApprivalViewModel.FriendInformation, friendListCardFriendViewModel);
            // Must come after Bind, which stores the last-login time this text is computed from.
            _lastLoginView.text = fiendInformationViewModel.GetLastLoginTimeText();

            _appriveButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    friendApprivalViewModel.OnClickApproveButton();
                });
            _cancelButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    friendApprivalViewModel.OnClickCancelButton();
                });

            // A ReactiveProperty publishes its current value on subscribe, so the button's state
            // is set at once and then follows each change.
            friendApprivalViewModel.IsApproveButton
                .AsObservable()
                .Subscribe(_ =>
                {
                    _appriveButton.interactable = friendApprivalViewModel.IsApproveButton.Value;
                });
        }
    }
}
