/*
 * Party list for character detail B. Quest and arena parties are plain lists, and the list on show
 * is a reactive collection. Buttons switch party kind or run auto composition, and UpdateParty
 * takes the domain Party type fixed by the alias below.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Party;
using UI.Scripts.Interfaces.Quest;
using UniRx;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Character
{
    using Party = Program.Scripts.Domains.Party.Party;
    /// <summary>
    /// キャラ詳細画面・Bで使用・パーティリスト
    /// </summary>
    public interface ICharacterPartyViewModel
    {
        ICategoryPlateViewModel CategoryPlateViewModel { get; }

        IPartyChangeOverPartsAViewModel PartyChangeOverPartsAViewModel { get; }

        IAutoCompositionViewModel AutoCompositionViewModel { get; }

        List<IPartyOrganizationCharacterListViewModel> QuestParties { get; }
        
        List<IPartyOrganizationCharacterListViewModel> ArenaParties { get; }

        /// <summary>
        /// A reactive collection, so the view is notified of adds and removes. QuestParties and
        /// ArenaParties are plain lists and give no such notice.
        /// </summary>
        IReactiveCollection<IPartyOrganizationCharacterListViewModel> PartyOrganizationCharacterListViewModels { get; }

        void OnClickQuestPartyButton();

        void OnClickArenaPartyButton();

        void OnClickGuildPartyButton();

        void OnClickAutoCompositionButton();

        void UpdateParty(Party newParty);
    }
}
