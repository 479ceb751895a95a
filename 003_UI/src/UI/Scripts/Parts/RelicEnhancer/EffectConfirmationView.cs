/*
 * Shows a confirmation panel for one enhancer cell. Bind copies the view model's title texts and
 * its three required-item groups into the panel, sets which parts are visible from the cell's
 * condition, then plays the open animation. Item texts are written by finding fixed child names
 * under each group object, so those names must stay in the prefab. A background click calls the
 * view model's OnClickEvent, re-applies the layout for the condition it reports afterwards, and
 * plays the close animation on the same Animator that Bind stored.
 */
using DG.Tweening;
using UI.Scripts.Common;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Parts.RelicEnhancer
{
    public class EffectConfirmationView : MonoBehaviour
    {
        /// <summary>
        /// 必要アイテムグループ0
        /// </summary>
        [SerializeField, Header("必要アイテムグループ0")] GameObject _requiredItemsBase_0;

        /// <summary>
        /// 必要アイテムグループ1
        /// </summary>
        [SerializeField, Header("必要アイテムグループ1")] GameObject _requiredItemsBase_1;

        /// <summary>
        /// 必要アイテムグループ2
        /// </summary>
        [SerializeField, Header("必要アイテムグループ2")] GameObject _requiredItemsBase_2;

        /// <summary>
        /// セル効果名
        /// </summary>
        [SerializeField, Header("セル効果名")] Text _effectNameText;

        /// <summary>
        /// セル効果値
        /// </summary>
        [SerializeField, Header("セル効果値")] Text _effectValueText;

        /// <summary>
        /// 解放済み
        /// </summary>
        [SerializeField, Header("解放済み")] GameObject _opendFixedGameObject;

        /// <summary>
        /// 隣接するセル
        /// </summary>
        [SerializeField, Header("隣接するセル")] GameObject _releasingConditionGameObject;

        /// <summary>
        /// 必要アイテム不足
        /// </summary>
        [SerializeField, Header("不足アイテム")] GameObject _requiredItemMissingTextBase;

        /// <summary>
        /// セル開放ボタン
        /// </summary>
        [SerializeField, Header("セル開放ボタン")] GameObject _cellOpenButton;

        /// <summary>
        /// 開いているとき背景を押したら閉じる
        /// </summary>
        [SerializeField, Header("TouchOnTrigger")] InputActionEventTrigger _inputActionEventTrigger;

        private float _myWidth;
        private Animator _animator;
        /// <summary>
        /// Both animation names are looked up as state names in the supplied Animator, so they must
        /// match its controller states exactly.
        /// </summary>
        private const string ANIMATION_CLOSE = "OpenEffectConfirmation_Close";
        private const string ANIMATION_OPEN = "OpenEffectConfirmation_Open";
        /// <summary>
        /// Missing appends this text directly after the missing item's name, with no separator.
        /// </summary>
        private const string MISSING_TEXT = "が不足しています";
        UI.Scripts.Interfaces.RelicEnhancers.IEffectConfirmationViewModel _openEffectConfirmationViewModel;

        /// <summary>
        /// Each call adds another click subscription, and AddTo(this) keeps every subscription
        /// alive until this component's GameObject is destroyed.
        /// </summary>
        public void Bind(Animator animator, Interfaces.RelicEnhancers.IEffectConfirmationViewModel viewModel)
        {
            _animator = animator;
            _effectNameText.text = viewModel.TitleText;
            _effectValueText.text = viewModel.SubTitleText;
            _myWidth = GetComponent<RectTransform>().sizeDelta.x;
            ChangeItemsBase(_requiredItemsBase_0, viewModel.RequiredItemsGroup0);
            ChangeItemsBase(_requiredItemsBase_1, viewModel.RequiredItemsGroup1);
            ChangeItemsBase(_requiredItemsBase_2, viewModel.RequiredItemsGroup2);
            // The layout is applied before OpenMove, so the open animation plays on the layout for
            // the current condition.
            CellCondition(viewModel);
            _inputActionEventTrigger.OnInputActionAsObservable(InputActionType.Click).Subscribe(_ =>
            {
                // OnClickEvent runs first so that CellCondition reads the condition after the
                // click was handled; if the view model now reports Opend, the opened layout is
                // shown while the panel closes.
                viewModel.OnClickEvent();
                CellCondition(viewModel);
                ViewClose();
            }).AddTo(this);
            OpenMove();
        }

        private void CellCondition(Interfaces.RelicEnhancers.IEffectConfirmationViewModel viewModel)
        {
            // Each handled case sets all seven controlled objects, so the result does not depend
            // on the previous layout; a condition outside these four leaves the current visibility
            // untouched.
            switch (viewModel.CellConditionType)
            {
                case EnhancerConditionCellType.Disabled:
                    NotOpen();
                    break;
                case EnhancerConditionCellType.Missing:
                    Missing(viewModel.RequiredItemMissingText);
                    break;
                case EnhancerConditionCellType.Opend:
                    Opend();
                    break;
                case EnhancerConditionCellType.Ready:
                    Ready();
                    break;
            }
        }

        
        
        /// <summary>
        /// Of the four layouts, only this one shows the releasing-condition object.
        /// </summary>
        private void NotOpen()
        {
            _releasingConditionGameObject.SetActive(true);
            _requiredItemMissingTextBase.gameObject.SetActive(false);
            _opendFixedGameObject.SetActive(false);
            _cellOpenButton.SetActive(false);
            _requiredItemsBase_0.SetActive(true);
            _requiredItemsBase_1.SetActive(true);                          
            _requiredItemsBase_2.SetActive(true);
        }

        /// <summary>
        /// Only the Ready layout shows the cell open button; the item groups stay visible.
        /// </summary>
        private void Ready()
        {
            _releasingConditionGameObject.SetActive(false);
            _requiredItemMissingTextBase.gameObject.SetActive(false);
            _opendFixedGameObject.SetActive(false);
            _cellOpenButton.SetActive(true);
            _requiredItemsBase_0.SetActive(true);
            _requiredItemsBase_1.SetActive(true);                          
            _requiredItemsBase_2.SetActive(true);
        }

        private void Missing(string missingItemName)
        {
            // The text is written through a child looked up by name, not through
            // _requiredItemMissingTextBase. That child must sit directly under this object,
            // because Transform.Find without a slash searches direct children only.
            Transform requiredItemMissingTextBase = transform.Find("RequiredItemMissingTextBase");
            requiredItemMissingTextBase.GetComponent<Text>().text = $"{missingItemName}{MISSING_TEXT}";
            _releasingConditionGameObject.SetActive(false);
            _requiredItemMissingTextBase.gameObject.SetActive(true);
            _opendFixedGameObject.SetActive(false);
            _cellOpenButton.SetActive(false);
            _requiredItemsBase_0.SetActive(true);
            _requiredItemsBase_1.SetActive(true);                          
            _requiredItemsBase_2.SetActive(true);
        }

        /// <summary>
        /// Only the opened layout hides all three required-item groups and shows the opened mark.
        /// </summary>
        private void Opend()
        {
            _releasingConditionGameObject.SetActive(false);
            _requiredItemMissingTextBase.gameObject.SetActive(false);
            _opendFixedGameObject.SetActive(true);
            _cellOpenButton.SetActive(false);
            _requiredItemsBase_0.SetActive(false);
            _requiredItemsBase_1.SetActive(false);                          
            _requiredItemsBase_2.SetActive(false);
        }
        
        private void OpenMove()
        {
            // Play is issued only when the animator is not already in the open state.
            if (_animator.IsInState(ANIMATION_OPEN)) return;
            _animator.Play(ANIMATION_OPEN);
        }

        private void ViewClose()
        {
            if (_animator.IsInState(ANIMATION_CLOSE)) return;
            _animator.Play(ANIMATION_CLOSE);
        }
        
        private void ChangeItemsBase(GameObject targetItemBase, IRequiredItemsBaseViewModel requiredItemsGroup)
        {
            // Each lookup expects a direct child with exactly this name under the group object; if
            // the child is absent, Find returns null and the GetComponent call throws.
            Transform requiredItemsNameText = targetItemBase.transform.Find("RequiredItemsNameText");
            requiredItemsNameText.GetComponent<Text>().text = requiredItemsGroup.RequiredItemsNameText;
            Transform requiredItemsValueText = targetItemBase.transform.Find("RequiredItemsValueText");
            requiredItemsValueText.GetComponent<Text>().text = requiredItemsGroup.RequiredItemsValueText;
            Transform haveItemsValueText = targetItemBase.transform.Find("HaveItemsValueText");
            haveItemsValueText.GetComponent<Text>().text = requiredItemsGroup.HaveItemsValueText;
        }
    }
}
