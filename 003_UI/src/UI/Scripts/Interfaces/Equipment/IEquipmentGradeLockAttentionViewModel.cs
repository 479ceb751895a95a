/*
 * Declares an attention popup over a set of equipment thumbnails, with two flags for which warning
 * applies (lock, grade) and accept, cancel and close handlers.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Equipment
{
    public interface IEquipmentGradeLockAttentionViewModel
    {
        IEnumerable<ICommonEquipmentThumbnailViewModel> CommonEquipThumbnailViewModels { get; }
        /// ロック装備が選択されているかどうか
        bool IsLockAttention { get; }
        /// 指定したグレード以上の装備が選択されているかどうか
        bool IsGradeAttention { get; }
        /// 決定ボタンを押した
        void OnClickAcceptButton();
        /// キャンセルボタンを押した
        void OnClickCancelButton();
        /// 閉じるボタンを押した
        void OnClickCloseButton();
    }
}
