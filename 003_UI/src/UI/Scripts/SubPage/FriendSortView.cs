/*
 * Shows a popup for choosing how the friend list is sorted, with three toggles for default, last
 * login and player rank order. Bind builds a ToggleMap keyed by FriendSortCategory, attaches the
 * three toggles and then wires the change and close buttons. The change button reads whichever
 * category is on and hands it to the view model. Both buttons end by closing the popup through
 * PopupController. Open and Close play the sub-page animator, and Close also deactivates the
 * GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage {
    public class FriendSortView : Parts.Popup {
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField, Header ("デフォルトトグル")]
        private Toggle _defaultToggle;

        [SerializeField, Header ("最終ログイントグル")]
        private Toggle _lastLoginToggle;

        [SerializeField, Header ("プレイヤーランクトグル")]
        private Toggle _playerRankToggle;

        [SerializeField, Header ("サブページのアニメーション")]
        private Animator _subPageAnimation;

        [SerializeField, Header ("閉じる(☓)ボタン")]
        private Button _closeButton;

        [SerializeField, Header ("変更ボタン")]
        private Button _changeButton;

        /// <summary>
        /// Built fresh by CreateToggleMap on each Bind and null until then, so
        /// GetSelectedSortCategory must not run before Bind.
        /// </summary>
        private ToggleMap<FriendSortCategory> _friendSorToggleMap;

        public void Bind(IFriendSortViewModel friendSortViewModel){
            CreateToggleMap ();
            _friendSorToggleMap.SetObservation (this);
            _changeButton.OnClickAsObservable ()
                .Subscribe (_ => {
                    // The view model is told the choice before the close coroutine starts, so it
                    // has the selection while the closing animation is still playing.
                    friendSortViewModel.OnClickChangeButton (GetSelectedSortCategory ());
                    UniRx.Observable.FromCoroutine (PopupController.Instance.Close).Subscribe ().AddTo (this);
                })
                .AddTo (this);
            _closeButton.OnClickAsObservable ()
                .Subscribe (_ => {
                    friendSortViewModel.OnClickCloseButton ();
                    UniRx.Observable.FromCoroutine (PopupController.Instance.Close).Subscribe ().AddTo (this);
                })
                .AddTo (this);
        }

        private FriendSortCategory GetSelectedSortCategory(){
            var toggles = _friendSorToggleMap.Selection;
            // Takes the first entry whose value is true; Default is returned only when that result
            // equals null.
            var selectionToggle = toggles.FirstOrDefault (toggle => toggle.Value);
            return selectionToggle.Equals (null) ? FriendSortCategory.Default : selectionToggle.Key;
        }

        private void CreateToggleMap(){
            // All three categories start as false before the toggles are attached to the map.
            var toggle = new Dictionary<FriendSortCategory, bool>{
                { FriendSortCategory.Default, false },
                { FriendSortCategory.LastLogin, false },
                { FriendSortCategory.PlayerRank, false }
            };

            _friendSorToggleMap = new ToggleMap<FriendSortCategory> (toggle);
            _friendSorToggleMap.Add (FriendSortCategory.Default, _defaultToggle);
            _friendSorToggleMap.Add (FriendSortCategory.LastLogin, _lastLoginToggle);
            _friendSorToggleMap.Add (FriendSortCategory.PlayerRank, _playerRankToggle);
            // InitializeToggleState runs as a coroutine on this component, so it can finish after
            // Bind has already returned.
            StartCoroutine (_friendSorToggleMap.InitializeToggleState ());
        }

        public override IEnumerator Open (){
            yield return _subPageAnimation.PlayAsync (SUBPAGE_POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close (){
            yield return _subPageAnimation.PlayAsync (SUBPAGE_POPUP_ANIMATION_CLOSE);
            gameObject.SetActive (false);
        }
    }
}
