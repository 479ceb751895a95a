/*
 * Feeds the enhance result screen with the character's resource ID, UnitEnchancesResourceIDList,
 * the result state and the parameter changes, plus skip and OK handlers.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UI.Scripts.SubPage.Enhance;
using UniRx;

namespace UI.Scripts.Interfaces.Character.Enhance
{
    public interface ICharacterEnhanceResultViewModel
    {
        string CharacterResourceID { get; }

        List<string> UnitEnchancesResourceIDList { get; }

        EnhanceResultState Result { get; }
        void OnSkipButton();

        void OnOkButton();

        ICharacterEnhanceResultParametersViewModel ResultParametersViewModel { get; }
        /// <summary>
        /// This is a concrete conductor class rather than an interface.
        /// </summary>
        CharacterEnhanceResultConductor EnhanceResultConductor { get; }
    }
}
