/*
 * Support character slot. The grey-out flag and the Supporter are read-only reactive values beside
 * the thumbnail. It also holds user and character names, HP, attack, defense and agility as ints,
 * and separate tap and long-press handlers.
 */
using Program.Scripts.Domains.SupportUser;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Quest
{
    public interface ISupportCharacterPartsViewModel
    {
        ICommonCharacterThumbnailViewModel CharacterThumbnailViewModel { get; }
        IReadOnlyReactiveProperty<bool> IsGrayOuted{ get; }
        IReadOnlyReactiveProperty<Supporter> Supporter { get; }
        string UserName { get; }
        string CharacterName { get; }
        int Hp { get; }
        int Attack { get; }
        int Defense { get; }
        int Agility { get; }
        void OnClickEvent();
        void OnLongPressEvent();
    }
}
