/*
 * A character sort-and-filter popup with two alternative bindings. The first Bind hands each
 * sub-view its part of an ICharacterSortFilterViewModel; Apply calls the model's change handler
 * and closes the popup, while Reset calls the model's reset and then refreshes every sub-view from
 * the model. The second Bind loads the current sort type and four selections into the type maps.
 * On Apply it passes the maps' current choices back to the view model before closing, and on Reset
 * it calls the model and then resets each map. The close button closes through PopupController
 * without calling either change handler.
 */
using System;
using System.Collections;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.SubPage.Common;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.SubPage.View
{
    public class SortFilterUnitView : Parts.Popup
    {
        [SerializeField] private Button _resetButton;

        [SerializeField] private Button _changeButton;

        [SerializeField] private Button _closeButton;

        [SerializeField] private Animator _subPageOpenCloseAnimation;

        /// <summary>
        /// The sub-views are used by the first Bind overload and by UpdateViews.
        /// </summary>
        [SerializeField] private CharacterSortView _characterSortView;

        [SerializeField] private CharacterAffiliationWorldFilterView _characterAffiliationWorldFilterView;

        [SerializeField] private CharacterGradeFilterView _characterGradeFilterView;

        [SerializeField] private CharacterAttributeFilterView _characterAttributeFilterView;

        [SerializeField] private CharacterAbilityFilterView _characterAbilityFilterView;

        /// <summary>
        /// The type maps are used by the second Bind overload, and on Apply they hand back the
        /// values the user picked.
        /// </summary>
        [SerializeField, Header("ソート項目グループ")]
        private CharacterSortTypeMap _characterSortTypeMap;

        [SerializeField, Header("フィルタ：所属世界グループ")]
        private WorldTypeMap _worldTypeMap;

        [SerializeField, Header("フィルタ：グレードグループ")]
        private GradeTypeMap _gradeTypeMap;

        [SerializeField, Header("フィルタ:属性グループ")]
        private ManaTypeMap _manaTypeMap;

        [SerializeField, Header("フィルタ:ユニットグループ")]
        private UnitTypeMap _unitTypeMap;

        /// <summary>
        /// Binds each sub-view to its own slice of the model, and both buttons then act on this
        /// same model.
        /// </summary>
        public void Bind(ICharacterSortFilterViewModel characterSortFilterViewModel)
        {
            _characterSortView.Bind(characterSortFilterViewModel.CharacterSortViewModel);
            _characterAffiliationWorldFilterView.Bind(characterSortFilterViewModel
                .CharacterAffiliationWorldFilterViewModel);
            _characterGradeFilterView.Bind(characterSortFilterViewModel.CharacterGradeFilterViewModel);
            _characterAttributeFilterView.Bind(characterSortFilterViewModel.CharacterAttributeFilterViewModel);
            _characterAbilityFilterView.Bind(characterSortFilterViewModel.CharacterAbilityTypeViewModel);

            _changeButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                characterSortFilterViewModel.OnClickChangeButton();
                // The view model handles the change before the popup close is started.
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(this);
            _resetButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                characterSortFilterViewModel.OnClickResetButton();
                // Reset changes the model, so each sub-view is re-read from it to show the reset
                // values.
                UpdateViews(characterSortFilterViewModel);
            }).AddTo(this);
        }

        public void Bind(ICharacterSortFilterDataViewModel viewModel)
        {
            // Seeds each map with the stored sort type and selections so the popup opens showing
            // them.
            _characterSortTypeMap.Set(viewModel.CharacterSortFilter.SortType);
            _worldTypeMap.Set(viewModel.CharacterSortFilter.WorldTypeSelection);
            _gradeTypeMap.Set(viewModel.CharacterSortFilter.GradeSelection);
            _manaTypeMap.Set(viewModel.CharacterSortFilter.ManaTypeSelection);
            _unitTypeMap.Set(viewModel.CharacterSortFilter.UnitTypeSelection);

            _changeButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                // Sends the maps' current choices rather than the model's stored ones, so edits
                // made in the popup only reach the model here.
                viewModel.OnClickChangeButton(
                    _characterSortTypeMap.CurrentSelectedType(),
                    _worldTypeMap.CurrentSelectedType(),
                    _gradeTypeMap.CurrentSelectedType(),
                    _manaTypeMap.CurrentSelectedType(),
                    _unitTypeMap.CurrentSelectedType()
                );
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(this);
            _resetButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                viewModel.OnClickResetButton();
                // After the model reset, each map is reset on the view side; the model is not read
                // back here.
                _characterSortTypeMap.Reset();
                _worldTypeMap.Reset();
                _gradeTypeMap.Reset();
                _manaTypeMap.Reset();
                _unitTypeMap.Reset();
            }).AddTo(this);
        }

        /// <summary>
        /// Pushes each sub-view model back into its view; it is only called from the first Bind's
        /// reset handler.
        /// </summary>
        private void UpdateViews(ICharacterSortFilterViewModel characterSortFilterViewModel)
        {
            _characterSortView.UpdateView(characterSortFilterViewModel.CharacterSortViewModel);
            _characterAffiliationWorldFilterView.UpdateView(characterSortFilterViewModel
                .CharacterAffiliationWorldFilterViewModel);
            _characterGradeFilterView.UpdateView(characterSortFilterViewModel.CharacterGradeFilterViewModel);
            _characterAttributeFilterView.UpdateView(characterSortFilterViewModel.CharacterAttributeFilterViewModel);
            _characterAbilityFilterView.UpdateView(characterSortFilterViewModel.CharacterAbilityTypeViewModel);
        }

        public override IEnumerator Open()
        {
            yield return _subPageOpenCloseAnimation.PlayAsync("SubPageIndexAnimation_Open");
        }

        public override IEnumerator Close()
        {
            yield return _subPageOpenCloseAnimation.PlayAsync("SubPageIndexAnimation_Close");
            // Runs only after the close animation has been yielded on, so the popup stays visible
            // until it ends.
            gameObject.SetActive(false);
        }

        private void Start()
        {
            // Closes without calling the change handler of either view model.
            _closeButton.OnClickAsObservable(30).Subscribe(_ => { PopupController.Instance.CloseStartAsCoroutine(); })
                .AddTo(this);
        }
    }
}
