/*
 * Shows a popup for choosing how the guild list is sorted and reports the choice to the view
 * model. Bind only stores the view model in a reactive property, and Start runs Initialize for
 * each non-null value. Initialize maps toggles to sort types, switches on the toggle for the
 * current sort, records the latest toggle turned on, and sends that choice when the change button
 * is pressed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Guild;
using UI.Scripts.Route;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.SubPage.Guild {
    public class SortGuildView : Parts.Popup {
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>
        /// ReactiveProperty emits its current value when subscribed, so a view model bound before
        /// Start still reaches Initialize.
        /// </summary>
        readonly ReactiveProperty<ISortGuildViewModel> _viewModel = new ReactiveProperty<ISortGuildViewModel>();

        /// <summary>
        /// Only toggles in this map are preselected or listened to.
        /// </summary>
        Dictionary<Toggle, SortGuildType> _sortButtonDictionary;

        /// <summary>
        /// Set only when a mapped toggle turns on; it holds the enum's default value until then.
        /// </summary>
        SortGuildType _selectedSortType;

        [SerializeField,Header("アニメーション")]
        Animator _popupAnimation;

        [SerializeField, Header("閉じるボタン")]
        Button _closeButton;

        [SerializeField, Header("デフォルトトグル")]
        Toggle _defaultToggle;

        [SerializeField, Header("最終ログイントグル")]
        Toggle _lastLoginToggle;

        [SerializeField, Header("プレイヤーランクトグル")]
        Toggle _userRankToggle;

        [SerializeField, Header("週間功績ポイントトグル")]
        Toggle _weklyAchievementPointToggle;

        [SerializeField, Header("変更ボタン")]
        Button _changeButton;

        public void Bind(ISortGuildViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        void Initialize(ISortGuildViewModel viewModel)
        {
            _sortButtonDictionary = new Dictionary<Toggle, SortGuildType>
            {
                {_defaultToggle, SortGuildType.Default},
                {_lastLoginToggle, SortGuildType.LastLogin},
                {_userRankToggle, SortGuildType.UserRank},
            };

            _changeButton.OnClickAsObservable().Subscribe(_ =>
            {
                // The popup close starts before the view model receives the selected sort type.
                PopupController.Instance.CloseStartAsCoroutine();
                viewModel.OnClickChangeButton(_selectedSortType);
            }).AddTo(this);

            _closeButton.OnClickAsObservable().Subscribe(_ =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(this);

            // The preselect must come before the subscription: OnValueChangedAsObservable emits
            // the current isOn on subscribe, so the current sort is recorded immediately.
            InitializeToggleButtonType(viewModel.SortGuildTypeObservable.Value);
            InitializeSortToggle();
        }

        void InitializeToggleButtonType(SortGuildType sortType)
        {
            // sortType must be a mapped value; otherwise FirstOrDefault returns a default pair
            // whose Key is null, and the next line throws.
            var selectedToggle = _sortButtonDictionary.FirstOrDefault(item => item.Value == sortType).Key;
            selectedToggle.isOn = true;
        }

        void InitializeSortToggle()
        {
            // Each toggle's on-events are merged and mapped to its sort type; off-events are
            // filtered out, so turning a toggle off never clears the selection.
            _sortButtonDictionary.ToObservable()
                .SelectMany(item => item.Key.OnValueChangedAsObservable().Where(isOn => isOn).Select(_ => item.Value))
                .Subscribe(sortType => _selectedSortType = sortType)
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

        void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
