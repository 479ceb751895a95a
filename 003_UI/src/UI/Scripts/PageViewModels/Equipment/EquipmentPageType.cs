/*
 * Names the equipment screens: list, enhance base selection, enhance material selection, sale, and
 * change selection.
 */
namespace UI.Scripts.PageViewModels.Equipment
{
    public enum EquipmentPageType
    {
        //装備一覧画面
        EquipmentList,
        //装備強化ベース選択画面
        EquipmentEnchanceBaseSelect,
        //装備強化材料選択画面
        EquipmentEnhanceMaterialSelect,
        //装備売却選択画面
        EquipmentSale,
        //装備交換画面
        EquipmentChangeSelect
    }
}
