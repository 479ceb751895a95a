/*
 * Fills a reward or purchase display with the thumbnail of one good: a character, equipment or
 * item base is turned on, the other two are hidden, and the thumbnail component on the visible
 * base is bound. Three public SetItemData overloads take a purchase confirmation, a shop-list
 * entry or a battle-result reward popup, switch on the goods type and route to the per-kind
 * overloads. The item overload is also public, so a caller can bind an item thumbnail directly.
 * PlayJingle is called separately and plays the buy-success jingle through the SoundPlayer
 * singleton.
 */
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UnityEngine;


public class ItemGetView : MonoBehaviour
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
    /// アイテム表示データセット購入確認用
    /// </summary>
    /// <param name="viewModel"></param>
    public void SetItemData(IPurchaseConfirmationViewModel viewModel)
    {
        // Item and Currency both go to the item thumbnail; a goods type with no case here changes
        // nothing on screen.
        switch (viewModel.PurchaseType)
        {
            case GoodsType.Character:
                SetItemData(viewModel.CharacterViewModel.CommonCharacterThumbnailViewModel);
                break;
            case GoodsType.Equipment:
                SetItemData(viewModel.EquipmentViewModel.CommonThumbnailEquipmentViewModel);
                break;
            case GoodsType.Item:
            case GoodsType.Currency:
                SetItemData(viewModel.ItemViewModel.ItemViewModel.CommonItemThumbnailViewModel);
                break;
        }
    }

    /// <summary>
    /// アイテム表示データセットランダムガチャ用
    /// </summary>
    /// <param name="viewModel"></param>
    public void SetItemData(IShopListViewModel viewModel)
    {
        switch (viewModel.ShopThumbnailType)
        {
            case GoodsType.Character:
                SetItemData(viewModel.CharacterThumbnail);
                break;
            case GoodsType.Equipment:
                SetItemData(viewModel.EquipmentThumbnail);
                break;
            case GoodsType.Item:
            case GoodsType.Currency:
                SetItemData(viewModel.ItemThumbnail);
                break;
        }
    }

    /// <summary>
    /// アイテム表示データセットバトルリザルト用
    /// </summary>
    /// <param name="viewModel"></param>
    public void SetItemData(ICompleteRewardPopupViewModel viewModel)
    {
        // This uses the same routing as the other entry points, but the reward popup carries its
        // three thumbnail view models directly, and only the one matching GoodsType is read.
        switch (viewModel.GoodsType)
        {
            case GoodsType.Character:
                SetItemData(viewModel.CharaThumbanilViewModel);
                break;
            case GoodsType.Equipment:
                SetItemData(viewModel.EquipThumbnailViewModel);
                break;
            case GoodsType.Item:
            case GoodsType.Currency:
                SetItemData(viewModel.ItemThumbnailViewModel);
                break;
        }
    }

    /// <summary>
    /// 設定（キャラクター）
    /// </summary>
    /// <param name="viewModel"></param>
    private void SetItemData(ICommonCharacterThumbnailViewModel viewModel)
    {
        // All three bases are set every time, so a view reused for another good shows only the
        // latest kind.
        _characterGameObject.SetActive(true);
        _equipmentGameObject.SetActive(false);
        _itemGameObject.SetActive(false);
        // GetComponent runs on every call, so the character base must carry a CommonUnitThumbnail.
        _characterGameObject
            .GetComponent<UI.Scripts.Parts.CommonUnitThumbnail>()
            .Bind(viewModel, false, true, false);
    }

    /// <summary>
    /// 設定（装備
    /// </summary>
    /// <param name="viewModel"></param>
    private void SetItemData(ICommonEquipmentThumbnailViewModel viewModel)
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
    public void SetItemData(ICommonItemThumbnailViewModel viewModel)
    {
        // Callable from outside without a type switch; it hides the character and equipment bases
        // just as the routed calls do.
        _characterGameObject.SetActive(false);
        _equipmentGameObject.SetActive(false);
        _itemGameObject.SetActive(true);
        _itemGameObject
            .GetComponent<UI.Scripts.Parts.CommonItemThumbnail>()
            .Bind(viewModel);
    }

    public void PlayJingle()
    {
        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.BuySuccess);
    }
}
