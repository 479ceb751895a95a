using Program.Scripts.Domains.Guild.GuildIcon;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    /// <summary>
    /// One selectable icon in the guild icon picker.
    /// </summary>
    public interface ISelectedGuildIconViewModel
    {
        /// <summary> 適用済みかどうか(ギルドマスター以外の役職では表示用) </summary>
        IReadOnlyReactiveProperty<bool> IsSettled { get; }
        /// <summary> 表示が選択状態かチェックボックスのオン、
        /// オフで変わるChengeSprite用。以外では常にfalseを返す </summary>
        IReadOnlyReactiveProperty<bool> IsSelected { get; }
        /// <summary> ギルドアイコン付与方状態確認 </summary>
        bool IsNew { get; }
        /// <summary> アイコンの外部参照用ID(テーブルで使われているID) </summary>
        string GuildIconID { get; }
        GuildIcon GuildIcon { get; }
        /// <summary>
        /// Emits this icon when it is picked, so the list can deselect the others.
        /// </summary>
        IObservable<ISelectedGuildIconViewModel> SelectObservable { get; }
        /// <summary> 旗OnClick用 </summary>
        void OnClick();
        void Deselect();
        void Select();
        /// <summary> アイコンをリセットする </summary>
        void IconReset();
        /// <summary> 新規アイコンを設定する </summary>     
        void IconSet();
    }
}
