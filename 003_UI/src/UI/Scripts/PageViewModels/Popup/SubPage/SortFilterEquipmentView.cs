/*
 * A popup where the player picks an equipment sort order and filters across five selection groups.
 * Bind passes the view model's stored sort-filter state into each group. It then wires the change
 * button to send every group's current selection back to the view model and request the popup
 * close, and wires the reset button to notify the view model and reset each group. Open and Close
 * play animator states, and Close deactivates the object only after its animation has finished.
 * The close button is wired separately in Start, so it does not depend on Bind.
 */
using System.Collections;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.SubPage.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    using Popup = UI.Scripts.Parts.Popup;
    public class SortFilterEquipmentView : Popup
    {
        [SerializeField] private Button _resetButton = null;
        [SerializeField] private Button _changeButton = null;
        [SerializeField] private Button _closeButton = null;
        [SerializeField] private Animator _sortFilterOpenCloseAnimattion = null;
        [SerializeField, Header("ソート項目グループ")] private EquipmentSortTypeMap _sortTypeMap = null;
        [SerializeField, Header("フィルタ：メイン効果グループ")] private MainEffectTypeMap _mainEffectTypeMap = null;
        [SerializeField, Header("フィルタ：グレードグループ")] private EquipGradeTypeMap _gradeTypeMap = null;
        [SerializeField, Header("フィルタ:サブ効果グループ")] private SubEffectTypeMap _subEffectTypeMap = null;
        [SerializeField, Header("フィルタ:ランダム効果グループ")] private RandomEffectTypeMap _randomEffectTypeMap =  null;
        /// <summary>
        /// Each call adds new subscriptions to both buttons, all tied to this object's lifetime by
        /// AddTo. Binding twice therefore makes one click run its handler twice.
        /// </summary>
        public void Bind(IEquipmentSortFilterDataViewModel viewModel)
        {
            _sortTypeMap.Set(viewModel.EquipmentSortFilter.SortType);
            _mainEffectTypeMap.Set(viewModel.EquipmentSortFilter.MainEffectTypeSelection);
            _gradeTypeMap.Set(viewModel.EquipmentSortFilter.GradeTypeSelection);
            _subEffectTypeMap.Set(viewModel.EquipmentSortFilter.SubEffectTypeSelection);
            _randomEffectTypeMap.Set(viewModel.EquipmentSortFilter.RandomEffectTypeSelection);
            _changeButton.OnClickAsObservable()
                        .Subscribe(_ =>
                        {
                            // The page type is not held by any group, so it is taken from the view
                            // model's own state and passed back unchanged.
                            viewModel.OnClickChangeButton(_sortTypeMap.CurrentSelectedType(), viewModel.EquipmentSortFilter.PageType, _mainEffectTypeMap.CurrentSelectedType(), _gradeTypeMap.CurrentSelectedType(), _subEffectTypeMap.CurrentSelectedType(), _randomEffectTypeMap.CurrentSelectedType()); // 決定ボタンを押す
                            PopupController.Instance.CloseStartAsCoroutine(); // ポップアップを閉じる
                        })
                        .AddTo(this);

            _resetButton.OnClickAsObservable()
                        .Subscribe(_ => 
                        {
                            // The view model is notified before the groups reset, so both sides
                            // are reset by the same click.
                            viewModel.OnCLickResetButton();
                            _sortTypeMap.Reset();
                            _mainEffectTypeMap.Reset();
                            _gradeTypeMap.Reset();
                            _subEffectTypeMap.Reset();
                            _randomEffectTypeMap.Reset();
                        })
                        .AddTo(this);
        }

        public override IEnumerator Open()
        {
            yield return _sortFilterOpenCloseAnimattion.PlayAsync("SubPageIndexAnimation_Open");
        }

        public override IEnumerator Close()
        {
            yield return _sortFilterOpenCloseAnimattion.PlayAsync("SubPageIndexAnimation_Close");

            // Deactivation comes after the yield, so the close animation plays to its end while
            // the object is still visible.
            gameObject.SetActive(false);
        }

        void Start() 
        {
            // Wired in Start rather than in Bind, so closing works even without a bound view
            // model, once the object has first become active.
            _closeButton.OnClickAsObservable()
                        .Subscribe(_ =>
                        {
                            PopupController.Instance.CloseStartAsCoroutine();// ポップアップを閉じる
                        })
                        .AddTo(this);
        }
    }
}
