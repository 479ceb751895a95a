/*
 * Party selection screen: a change-over parts view model and the auto composition view model.
 * PartyOrganizationCharacterListViewModels is a reactive collection, so the view can observe adds
 * and removals. UpdateParty takes a new party list to apply.
 */
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Party;
using UI.Scripts.Interfaces.Quest;
using UniRx;

namespace UI.Scripts.Interfaces.Party
{
    public interface ISelectPartyViewModel
    {
        IPartyChangeOverPartsAViewModel PartyChangeOverPartsAViewModel { get; }
        void UpdateParty(IPartyOrganizationCharacterListViewModel newParty);
        IReactiveCollection<IPartyOrganizationCharacterListViewModel> PartyOrganizationCharacterListViewModels { get; }
        IAutoCompositionViewModel AutoCompositionViewModel { get; }
    }
}
