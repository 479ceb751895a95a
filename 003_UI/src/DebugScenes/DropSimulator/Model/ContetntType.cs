/*
 * Lists drop content kinds with Display labels; since no member is 0, default(ContetntType)
 * matches none of them, not even None.
 */
using Program.Scripts.Utils;

namespace DebugScenes.DropSimulator.Model
{
    /// <summary>
    /// ドロップコンテンツタイプを表す列挙体
    /// </summary>
    public enum ContetntType
    {
        [Display(Name = "ドロップ無し")]
        None = int.MaxValue, // -1だと0スタートのenumと被っちゃうので
        [Display(Name = "キャラクター")]
        Character = 1,
        [Display(Name = "装備")]
        Equipment = 2,
        [Display(Name = "アイテム")]
        Item = 3,
    }
}
