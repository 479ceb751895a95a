/*
 * Runs the friend search page. Bind stores the view model, sets the category plate title, shows
 * the chat button and fills the friend counts, then subscribes to the search-result list and the
 * input field and wires both search buttons. After that it passes the optional user ID to
 * OtherUserTransitionViewModel. Each emitted result list clears SlideListJView and adds one card
 * per entry, and the empty notice is shown when there are no entries. Input is cut to one line and
 * checked; the warning group and the search button follow the result of that check. Start loads
 * and plays the BGM without waiting for Bind.
 */
using System;
using ID = Program.Scripts.Domains.GameUser.ID;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Friend.Page;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.Friend;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page.View
{
    public class FriendSearchView : MonoBehaviour
    {
        private const string CATEGORY_PLATE_NAME = "フレンド検索";

        [SerializeField]
        private NodeFactory _categoryPlateNode;
        [SerializeField]
        private Button _friendMainButton;
        [SerializeField]
        private Button _friendRequestButton;
        [SerializeField]
        private Button _friendApprovalButton;
        [SerializeField]
        private Button _blackListButton;
        [SerializeField]
        private Button _friendSearchButton;
        [SerializeField]
        private Button _recommendFriendSearchButton;
        [SerializeField]
        private NodeFactory _chatButtonViewNode;
        [SerializeField]
        private NodeFactory _slideListJViewNode;

        // フレンドが居ない場合表示
        [SerializeField]
        private GameObject _friendSearchNothingGameObject;

        [SerializeField]
        private Text _friendRequestCountTextView;
        [SerializeField]
        private Text _friendCountTextView;
        [SerializeField]
        private WebGLNativeInputField _friendSearchInputFiledView;

        [Header("使用できないグループ")] [SerializeField]
        private GameObject _warningUserNameGroupNode;

        private IFriendSearchViewModel _friendSearchViewModel;

        /// <summary>
        /// otherGameUserID defaults to null and is passed on unchanged after all the bindings are
        /// in place.
        /// </summary>
        public void Bind(IFriendSearchViewModel friendSearchViewModel,ID otherGameUserID = null)
        {
            _friendSearchViewModel = friendSearchViewModel;
            BindHeaderViews();
            SetListTitleGroup();
            BindFunction();
            SetButtons();
            OtherUserTransitionViewModel.ShowOtherUserInfoPage(otherGameUserID, UIEnum.BattlePvpAfterTransitionType.FriendSearch);
        }

        #region private method UI初期化

        private void BindHeaderViews()
        {
            // The plate title is the fixed CATEGORY_PLATE_NAME.
            ICategoryPlateViewModel viewModel = new CategoryPlateViewModel(CATEGORY_PLATE_NAME);
            _categoryPlateNode.Instance.GetComponent<CategoryPlateView>().Bind(viewModel);
            _chatButtonViewNode.Instance.SetActive(true);
        }

        /// <summary>
        /// リスト更新
        /// </summary>
        /// <param name="friendListCardPackModelData"></param>
        private void UpdateList(FriendListCardPackModelData friendListCardPackModelData)
        {
            var view = _slideListJViewNode.Instance.GetComponent<SlideListJView>();
            // Clears the existing cards first, so the list shows only the latest emission.
            view.DeleteListFriendCardView();

            // ビューモデル
            for (int i = 0; i < friendListCardPackModelData.GetCount(); i++)
            {
                // item1にデータが入っていればユーザカードを生成、入っていなければフレンド検索カードを生成
                if (friendListCardPackModelData.At(i).Item1 != null)
                {
                    view.Bind(friendListCardPackModelData.At(i).Item1);
                }
                else
                {
                    // An entry without Item1 is bound from its Item2 instead.
                    view.Bind(friendListCardPackModelData.At(i).Item2);
                }
            }

            // Refreshes the friend count text after each list rebuild.
            SetListTitleGroup();
        }

        #endregion

        #region private method 機能紐づけ

        /// <summary>
        /// アプリ実行中に値を監視して画面に反映する必要がある死活監視系
        /// </summary>
        private void BindFunction()
        {
            // Hidden until the first list emission decides whether there are no results.
            _friendSearchNothingGameObject.SetActive(false);

            _friendSearchViewModel.FriendListCardFriendSearchViewModelData.Subscribe(list =>
            {
                UpdateList(list);

                // Shown when the current list has zero entries or fewer.
                _friendSearchNothingGameObject.SetActive(
                    _friendSearchViewModel.FriendListCardFriendSearchViewModelData.Value.GetCount() <= 0);
            }).AddTo(this);
        }

        private void SetListTitleGroup()
        {
            // フレンドリストタイトル部
            _friendCountTextView.text = _friendSearchViewModel.FriendCount.ToString();

            _friendSearchViewModel.SendindFriendRequestCount.Subscribe(requestingList =>
            {
                _friendRequestCountTextView.text = requestingList.ToString();
            }).AddTo(this);
        }

        private void SetButtons()
        {
            _friendSearchInputFiledView.OnValueChangedAsObservable().Subscribe(text =>
            {
                var tmpText = text;
                // A newline ends editing: the text is cut to its first line and the field is
                // deactivated, and the cut text is written back below.
                if (CheckUserInput.Instance.CountNewLineIn(tmpText) > 0)
                {
                    tmpText = CheckUserInput.Instance.LimitLineCount(tmpText, 1);
                    _friendSearchInputFiledView.DeactivateInputField();
                }

                var isAdobeJapan = CheckUserInput.Instance.DetectIsAdobeJapanString(tmpText);
                // The warning group is shown whenever the check fails.
                _warningUserNameGroupNode.SetActive(!isAdobeJapan);
                _friendSearchInputFiledView.text = tmpText;
                // Search is enabled only when the check passes and the trimmed text is non-empty,
                // so input made only of spaces keeps the button disabled.
                _friendSearchButton.interactable =
                    isAdobeJapan && _friendSearchInputFiledView.text.Trim().Length > 0;
            }).AddTo(this);

            _friendSearchButton.OnClickAsObservable().Subscribe(_ =>
            {
                // Sends the field text as entered, without trimming it.
                _friendSearchViewModel.OnClickFriendSearchButton(_friendSearchInputFiledView.text);
            }).AddTo(this);

            _recommendFriendSearchButton.OnClickAsObservable().Subscribe(_ =>
            {
                _friendSearchViewModel.OnClickRecommendFriendSearchButton();
            }).AddTo(this);
        }

        private void SetPageTransitionButtons()
        {
            _friendMainButton.OnClickAsObservable().Subscribe(_ =>
            {
                _friendSearchViewModel.OnClickFriendMainButton();
            }).AddTo(this);

            _friendRequestButton.OnClickAsObservable().Subscribe(_ =>
            {
                _friendSearchViewModel.OnClickFriendRequestButton();
            }).AddTo(this);

            _friendApprovalButton.OnClickAsObservable().Subscribe(_ =>
            {
                _friendSearchViewModel.OnClickFriendApprovalButton();
            }).AddTo(this);
        }

        #endregion
        
        private void Start()
        {
            BgmSoundLoader
                .LoadMyPage()
                .Subscribe(audioClip =>
                {
                    // When the loader gives a null clip, no BGM is played.
                    if (audioClip == null)
                    {
                        return;
                    }
        
                    Debug.Log(audioClip);
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(audioClip);
                })
                .AddTo(this);
        }
    }
}
