/*
 * One organized party: its domain party type and ID, member thumbnails, leader data, and supporter
 * state. SetTheSupporterStatus writes the supporter state, and SubCharacter, IsFriend and
 * HasSupporter expose it.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Party;
using UniRx;
using BattleStage.Scripts.Domain;

namespace UI.Scripts.Interfaces.Character
{
    using Party = Program.Scripts.Domains.Party.Party;
    public interface IPartyOrganizationCharacterListViewModel
    {
        Program.Scripts.Domains.Party.PartyType Type { get; }

        int PartyID { get; }

        List<IPartyMemberThumbnailViewModel> PartyMemberThumbnailViewModels { get; }

        Program.Scripts.Domains.Character.Character SubCharacter { get; }

        bool HasSupporter { get; }

        bool IsFriend { get; }

        OracleAssist OracleAssistType { get; }

        /// <summary>
        /// isNPC defaults to false, so callers can leave it out.
        /// </summary>
        void SetTheSupporterStatus(Program.Scripts.Domains.Character.Character character, bool isFriend, bool hasSupporter, bool isNPC = false);

        bool IsSetLeader();

        string LeaderID { get; }

        bool IsSettedPartyMember { get; }

        /// <summary>
        /// Party changes arrive here as a read-only stream.
        /// </summary>
        IObservable<Party> OnPartyChangedAsObservable { get; }
    }
}
