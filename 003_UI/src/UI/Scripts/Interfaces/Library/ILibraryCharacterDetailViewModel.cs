/*
 * Character detail in the library: image, world, crown and name, the material-unit and acquired
 * flags, three slide lists for status, profile and voice, and buttons for the full version and the
 * battle version.
 */
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Library
{
    public interface ILibraryCharacterDetailViewModel
    {
        string CharacterResourceID { get; }
        WorldType WorldType { get; }
        string CrownName { get; }
        string CharacterName { get; }
        
        /// <summary> NPCやモンスター等の素材用ユニットかどうか </summary>
        bool IsMaterialUnit { get; }
        bool IsAcquired { get; }

        /// <summary>
        /// Three separate slide list kinds, one each for status, profile and voice.
        /// </summary>
        IStatusDetailSlideListAViewModel StatusSlideListViewModel { get; }
        IStatusDetailSlideListBViewModel ProfileSlideListViewModel { get; }
        IStatusDetailSlideListCViewModel VoiceSlideListViewModel { get; }
        void OnClickFullVersionButton();
        void OnClickBattleVersionButton();
    }
}
