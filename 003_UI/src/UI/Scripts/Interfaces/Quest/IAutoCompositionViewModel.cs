/*
 * Auto party composition dialog, where ID is the party ID type. Bind takes the same slot, party
 * ID, party type and quest that the properties expose, and quest defaults to null when omitted.
 * The determination click takes a character type, an attribute and a status parameter, and
 * OnChangePartyOrganization emits Party values.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Party;
using Program.Scripts.Domains.Quest;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.Interfaces.Quest
{
    using ID = Program.Scripts.Domains.Party.ID;
    public interface IAutoCompositionViewModel
    {
        IObservable<Program.Scripts.Domains.Party.Party> OnChangePartyOrganization { get; }
        Program.Scripts.Domains.Quest.Quest Quest { get; }
        ID PartyID { get; }
        PartyType PartyType { get; }
        PartySlot PartySlot { get; }
        void OnClickCloseButton();
        void OnClickDeterminationButton(CharacterType selectCharacterType, CharacterAttributeType selectAttributeType, CharacterStatusParameterType selectStatusParameterType);
        void Bind(PartySlot partySlot, ID partyID, PartyType partyType, Program.Scripts.Domains.Quest.Quest quest = null);
    }
}
