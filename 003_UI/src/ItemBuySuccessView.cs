/*
 * Shows the thumbnail of a bought good by turning on one of three base objects (character,
 * equipment or item), hiding the other two, and binding the thumbnail component on the visible
 * one. The two public SetPurchaseNode overloads take either a purchase-confirmation view model or
 * a shop-list entry, switch on its goods type, and pass the matching thumbnail view model to a
 * private overload. PlayJingle does not depend on binding and plays the rank-up jingle through the
 * SoundPlayer singleton.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UnityEngine;


public class ItemBuySuccessView : MonoBehaviour
{
    [SerializeField]
    [Header("キャラクターBase")]
    private GameObject _characterGameObject;
    [SerializeField]
    [Header("装備品Base")]
    private GameObject _equipmentGameObject;
    [SerializeField]
    [Header("アイテムBase")]
    private GameObject _itemGameObject;

    /// <summary>
    /// 購入確認Viewデータセット
    /// </summary>
    /// <param name="viewModel"></param>
    public void SetPurchaseNode(IPurchaseConfirmationViewModel viewModel)
    {
        // Item and Currency share the item thumbnail; a goods type with no case here falls out of
        // the switch and leaves all three bases as they were.
        switch (viewModel.PurchaseType)
        {
            case GoodsType.Character:
                SetPurchaseNode(viewModel.CharacterViewModel.CommonCharacterThumbnailViewModel);
                break;
            case GoodsType.Equipment:
                SetPurchaseNode(viewModel.EquipmentViewModel.CommonThumbnailEquipmentViewModel);
                break;
            case GoodsType.Item:
            case GoodsType.Currency:
                SetPurchaseNode(viewModel.ItemViewModel.ItemViewModel.CommonItemThumbnailViewModel);
                break;
        }
    }

    /// <summary>
    /// 購入確認Viewデータセット
    /// </summary>
    /// <param name="viewModel"></param>
    public void SetPurchaseNode(IShopListViewModel viewModel)
    {
        switch (viewModel.ShopThumbnailType)
        {
            case GoodsType.Character:
                SetPurchaseNode(viewModel.CharacterThumbnail);
                break;
            case GoodsType.Equipment:
                SetPurchaseNode(viewModel.EquipmentThumbnail);
                break;
            case GoodsType.Item:
            case GoodsType.Currency:
                SetPurchaseNode(viewModel.ItemThumbnail);
                break;
        }
    }

    /// <summary>
    /// 設定（キャラクター）
    /// </summary>
    /// <param name="viewModel"></param>
    private void SetPurchaseNode(ICommonCharacterThumbnailViewModel viewModel)
    {
        // Each private overload sets all three bases, so after a routed call exactly one base is
        // visible, whichever was shown before.
        _characterGameObject.SetActive(true);
        _equipmentGameObject.SetActive(false);
        _itemGameObject.SetActive(false);
        // The component is looked up on every call, so the base object must carry a
        // CommonUnitThumbnail or the Bind call fails on a missing component.
        _characterGameObject
            .GetComponent<UI.Scripts.Parts.CommonUnitThumbnail>()
            .Bind(viewModel, false, true, false);
    }

    /// <summary>
    /// 設定（装備）
    /// </summary>
    /// <param name="viewModel"></param>
    private void SetPurchaseNode(ICommonEquipmentThumbnailViewModel viewModel)
    {
        _characterGameObject.SetActive(false);
        _equipmentGameObject.SetActive(true);
        _itemGameObject.SetActive(false);
        _equipmentGameObject
            .GetComponent<UI.Scripts.Parts.CommonEquipmentThumbnail>()
            .Bind(viewModel, false, false);
    }

    /// <summary>
    /// 設定（アイテム）
    /// </summary>
    /// <param name="viewModel"></param>
    private void SetPurchaseNode(ICommonItemThumbnailViewModel viewModel)
    {
        _characterGameObject.SetActive(false);
        _equipmentGameObject.SetActive(false);
        _itemGameObject.SetActive(true);
        _itemGameObject
            .GetComponent<UI.Scripts.Parts.CommonItemThumbnail>()
            .Bind(viewModel);
    }

    public void PlayJingle()
    {
        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.RankUp);
    }
}
