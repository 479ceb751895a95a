/*
 * Declares an item thumbnail: a resource ID string, a touchable flag, and click and long-press
 * handlers.
 */
namespace UI.Scripts.Interfaces.Common
{
    public interface ICommonItemThumbnailViewModel
    {
        // リソースID
        string ResourceID { get; }

        bool IsTouchable { get; }

        // クリック処理
        void OnClick();

        // 長押し処理
        void OnLongPress();
    }
}
