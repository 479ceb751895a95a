
/*
 * Extends the common equipment thumbnail with a lock setter and a lock comparison.
 */
namespace UI.Scripts.Interfaces.Equipment
{
    public interface IDetailEquipmentThumbnailViewModel : ICommonEquipmentThumbnailViewModel
    {
        // 解放されているか取得
        void SetLock(bool isLocked);
        // 引数の値と同じか
        bool CompareLock(bool isLock);
    }
}
