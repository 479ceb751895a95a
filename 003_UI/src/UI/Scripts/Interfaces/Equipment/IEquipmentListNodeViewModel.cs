/*
 * Pairs an equipment parameters view model with a user equipment thumbnail view model.
 */
namespace UI.Scripts.Interfaces.Equipment
{
    public interface IEquipmentListNodeViewModel
    {
        // このクラスが初期化したもの
        IEquipmentParametersViewModel EquipmentParametersViewModel { get; }
        //　このクラスが初期化したものを使うめる
        IUserEquipmentThumbnailViewModel UserEquipmentThubmnailViewModel { get; }
    }
}
