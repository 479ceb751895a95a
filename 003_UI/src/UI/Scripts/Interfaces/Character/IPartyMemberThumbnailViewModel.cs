/*
 * One party slot: identity, level and grade values, the domain character and party, slot position,
 * lock and ownership, oracle assist and a stat view model, with click and long-press handlers.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Party;
using UniRx;
using BattleStage.Scripts.Domain;

namespace UI.Scripts.Interfaces.Character
{
    using Party = Program.Scripts.Domains.Party.Party;
    public interface IPartyMemberThumbnailViewModel
    {
        /// <summary>
        /// Exposed as a Subject, so any holder can both subscribe and push a Party.
        /// IPartyOrganizationCharacterListViewModel exposes only an IObservable for the same
        /// purpose.
        /// </summary>
        Subject<Party> OnPartyChange { get; }

        int CharacterID { get; }

        int WorldID { get; }

        string ResourceID { get; }

        string CharacterName { get; }

        int CharacterLevel { get; }

        int CharacterGrade { get; }

        CharacterType CharacterType { get; }

        Program.Scripts.Domains.Character.Character CharacterModel { get; }

        Party Party { get; }

        bool IsOwn { get; }
        
        int Position { get; }

        bool IsLocked { get; }

        OracleAssist OracleAssist { get; }

        IPartyOrganizationMemberViewModel StatusViewModel { get; }

        void OnClick();

        void OnLongPress();
    }
}
