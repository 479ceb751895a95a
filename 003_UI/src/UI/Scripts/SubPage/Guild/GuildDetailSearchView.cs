/*
 * Shows the guild detail search popup: a name field with character checking, four toggle maps for
 * search conditions, and a search button that passes the name and the selected conditions to the
 * view model. Bind stores the view model in a reactive property and Start subscribes to it.
 * Initialize then runs for each non-null value to wire the close button, the name field and the
 * search button. Open and Close play the popup animations, and Close deactivates the object
 * afterwards.
 */
using System;
using System.Collections;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Guild
{
    public class GuildDetailSearchView : UI.Scripts.Parts.Popup
    {
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField, Tooltip("ポップアップアニメーション用")]
        private Animator _popupAnimation;

        [SerializeField, Tooltip("閉じるボタン")]
        private Button _closeButton;

        [SerializeField, Tooltip("検索ボタン")]
        private Button _searchButton;

        [SerializeField, Tooltip("ギルド名検索入力")]
        private WebGLNativeInputField _searchNameInputField;

        [SerializeField, Tooltip("使用できない文字：検索名")]
        private GameObject _warningSearchNameNode;

        [SerializeField, Tooltip("自動承認のToggleMap")]
        private AutoApprovalMap _autoApprovalMap;

        [SerializeField, Tooltip("定員数のToggleMap")]
        private MemberCapacityMap _memberCapacityMap;

        [SerializeField, Tooltip("プレイスタイルのToggleMap")]
        private GuildPlayStyleMap _guildPlayStyleMap;

        [SerializeField, Tooltip("活動時間のToggleMap")]
        private ActivityTimeMap _activityTimeMap;

        /// <summary>
        /// This lets Bind come before or after Start, since the subscription in Start gets the
        /// current value when it subscribes.
        /// </summary>
        private readonly ReactiveProperty<IGuildDetailSearchViewModel> _viewModel = new ReactiveProperty<IGuildDetailSearchViewModel>();

        public void Bind(IGuildDetailSearchViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// ViewModelの初期化
        /// バインド処理
        /// </summary>
        private void Initialize(IGuildDetailSearchViewModel viewModel)
        {
            // 閉じるボタン
            _closeButton.OnClickAsObservable()
                .Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine())
                .AddTo(this);

            // 検索名入力
            _searchNameInputField.OnValueChangedAsObservable()
                .Subscribe(searchName =>
                {
                    // The check result gates both the warning node and the search button, so a
                    // name that fails the check cannot be searched until it is edited to pass.
                    bool isValid = CheckUserInput.Instance.DetectIsAdobeJapanString(searchName);
                    _warningSearchNameNode.SetActive(!isValid);
                    _searchButton.interactable = isValid;
                    // The field is written back with LimitLineCount(searchName, 1), which keeps
                    // the name to a single line.
                    _searchNameInputField.text =
                            CheckUserInput.Instance.LimitLineCount(
                                searchName, 1);
                })
                .AddTo(this);

            // 検索ボタン
            _searchButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // All conditions are read at click time. The view model therefore gets the
                    // field text and each map's current selection as they stand when the button is
                    // pressed, not as they were when Initialize ran.
                    string guildName = _searchNameInputField.text;
                    var autoApprovalType = _autoApprovalMap.CurrentSelectedType();
                    var memberCapacityType = _memberCapacityMap.CurrentSelectedType();
                    var guildPlayStyleType = _guildPlayStyleMap.CurrentSelectedType();
                    var activityTimeType = _activityTimeMap.CurrentSelectedType();
                    viewModel.OnClickSearchButton(guildName, autoApprovalType, memberCapacityType, guildPlayStyleType, activityTimeType);
                })
                .AddTo(this);
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        private void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
