/*
 * Display data for one pickup character: IDs, type, grade, level, element, crown and character
 * names, new and pickup flags, and an info tap. IsSlideNext is the only settable member and
 * matches the isSlideNext argument of the list's SelectAtIndex.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using UnityEngine;
using UI.Scripts.Parts.Character;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IPickUpCharacterInformationViewModel
    {
        int CharacterID { get; }
        string CharacterResourceID { get; }
        CharacterType Type { get; }
        int Grade { get; }
        bool IsNew { get; }
        int Level { get; }
        Element Element { get; }
        string CrownName { get; }
        string CharacterName { get; }
        bool IsPickUp { get; }
        bool IsSlideNext { get; set; }
        void OnClickInfometionButton();
    }
}
