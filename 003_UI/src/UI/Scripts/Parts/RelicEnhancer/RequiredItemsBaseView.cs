/*
 * Keeps the three texts of one required-item row in step with the view model: each observable
 * overwrites its text with every string it emits after Bind, so each text shows the latest value
 * pushed.
 */
using UI.Scripts.Interfaces.RelicEnhancers;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.RelicEnhancer
{
    public class RequiredItemsBaseView : MonoBehaviour
    {
        /// <summary>
        /// 必要アイテム名テキスト
        /// </summary>
        [SerializeField, Header("必要アイテム名テキスト")] Text _requiredItemsNameText;

        /// <summary>
        /// 必要アイテム数テキスト
        /// </summary>
        [SerializeField, Header("必要アイテム数テキスト")] Text _requiredItemsValueText;

        /// <summary>
        /// 所持アイテム数テキスト
        /// </summary>
        [SerializeField, Header("所持アイテム数テキスト")] Text _haveItemsValueText;
        
        public void Bind(IRequiredItemsBaseViewModel viewModel)
        {
            viewModel.RequiredItemsNameObservable.Subscribe(viewString =>
                _requiredItemsNameText.text = viewString);
            viewModel.RequiredItemsValueObservable.Subscribe(viewString =>
                _requiredItemsValueText.text = viewString);
            viewModel.HaveItemsValueObservable.Subscribe(viewString =>
                _haveItemsValueText.text = viewString);
        }
    }
}
