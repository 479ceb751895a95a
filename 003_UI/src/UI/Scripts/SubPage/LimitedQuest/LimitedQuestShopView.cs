/*
 * Draws the shop tab. Every emission from the view model refreshes the exclamation mark, the
 * empty-list text, the currency item and the item list inside the node factory's instance.
 */
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Shop;
using UI.Scripts.SubPage.Shop;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Subpage.LimitedQuest
{
    public class LimitedQuestShopView : MonoBehaviour
    {
        [SerializeField, Header("交換アイテムのビューコンポーネント")]
        ItemView _currency;

        [SerializeField, Header("アイテム一覧のパーツのNodeFactory")]
        NodeFactory _slideListShopPartsNode;

        [SerializeField, Header("ビックリマーク")]
        ExclamationView _exclamationMark;

        [SerializeField, Header("アイテムがない時に表示される固定テキストのノード")]
        GameObject _nothingText;

        public void Bind(IShopShowcaseViewModel viewModel)
        {
            viewModel.Watch().Subscribe(UpdateView, Debug.LogException).AddTo(this);
        }


        private void UpdateView(IShopShowcaseViewModel viewModel)
        {
            _exclamationMark.Bind(viewModel.ExclamationIconVisible);
            // The fixed text shows only when ShopList has zero entries; the empty list is still
            // passed on to the list view below.
            _nothingText.SetActive(viewModel.Items.ShopList.Count == 0);
            _currency.Bind(viewModel.CurrencyItem);
            // The SlideListShopView component is looked up again on each update, so the factory's
            // instance must carry one.
            _slideListShopPartsNode.Instance.GetComponent<SlideListShopView>().UpdateList(viewModel.Items);
        }
    }
}
