/*
 * Sends party requests through an IApiClient and turns the protobuf replies into domain Party
 * objects with PartyFactory. The list, initialize and per-user reads share MakeListByProtobufs.
 * Update builds a PartyUpdateParameter from the slot objects and uses MakePartyByProtobufs to read
 * a single party back. Every public method ends with First, so each returned observable completes
 * after the first response it receives.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using ID = Program.Scripts.Domains.GameUser.ID;
using Program.Scripts.Domains.Party;
using Program.Scripts.Infrastructures.Factories.Party;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Party
{
    public class PartyHttp : IPartyHttp
    {
        const string API_PARTY_INFORMATION = "/parties";
        const string API_INIT_PARTY_INFORMATION = "/parties/initialize";
        /// <summary>
        /// {0} is filled with a game user ID value, so 42 gives "/parties/42/having"; the update
        /// path below takes the party slot value the same way.
        /// </summary>
        const string API_HAVING_PARTY_INFORMATION = "/parties/{0}/having";
        const string API_UPDATE_PARTY_INFORMATION = "/parties/{0}";

        readonly IApiClient _client;

        public PartyHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<List<Domains.Party.Party>> GetList()
        {
            return _client.Get(API_PARTY_INFORMATION)
                .Select(MakeListByProtobufs)
                .First();
        }

        public IObservable<List<Domains.Party.Party>> InitParty()
        {
            return _client.Post(API_INIT_PARTY_INFORMATION)
                .Select(MakeListByProtobufs)
                .First();
        }

        public IObservable<List<Domains.Party.Party>> GetListByGameUserID(ID gameUserID)
        {
            return _client.Get(string.Format(API_HAVING_PARTY_INFORMATION, gameUserID.Value))
                .Select(MakeListByProtobufs)
                .First();
        }

        /// <summary>
        /// Returns an empty list without calling Cast when nothing came back. Otherwise every
        /// element must be an App.Models.Party, because Cast throws InvalidCastException on any
        /// other type.
        /// </summary>
        List<Domains.Party.Party> MakeListByProtobufs(List<IExtensible> protobufs)
        {
            if (protobufs.Count < 1)
            {
                return new List<Domains.Party.Party>();
            }

            return protobufs.Cast<App.Models.Party>().Select(PartyFactory.Make).ToList();
        }

        /// <summary>
        /// Each member ID starts at 0 and stays 0 when its slot or that slot's character is null,
        /// so an empty slot is sent as 0. Leader and subMember may be null, but normalMembers is
        /// dereferenced directly and must not be.
        /// </summary>
        public IObservable<Domains.Party.Party> Update(float comprehensivePower, PartySlot partySlot, Slot leader, NormalSlots normalMembers, Slot subMember)
        {
            var leaderCharacterId = 0;
            if (leader != null && leader.Character != null)
            {
                leaderCharacterId = leader.Character.UniqueID.Value;
            }

            var normalSlot1CharacterId = 0;
            if (normalMembers.Member1 != null && normalMembers.Member1.Character != null)
            {
                normalSlot1CharacterId = normalMembers.Member1.Character.UniqueID.Value;
            }

            var normalSlot2CharacterId = 0;
            if (normalMembers.Member2 != null && normalMembers.Member2.Character != null)
            {
                normalSlot2CharacterId = normalMembers.Member2.Character.UniqueID.Value;
            }

            var normalSlot3CharacterId = 0;
            if (normalMembers.Member3 != null && normalMembers.Member3.Character != null)
            {
                normalSlot3CharacterId = normalMembers.Member3.Character.UniqueID.Value;
            }

            var normalSlot4CharacterId = 0;
            if (normalMembers.Member4 != null && normalMembers.Member4.Character != null)
            {
                normalSlot4CharacterId = normalMembers.Member4.Character.UniqueID.Value;
            }

            var subMemberCharacterId = 0;
            if (subMember != null && subMember.Character != null)
            {
                subMemberCharacterId = subMember.Character.UniqueID.Value;
            }

            // The leader's ID goes into readerUnitUserUnitId, and Member1 to Member4 go into
            // mainUnit1 to mainUnit4 in order. For example, if only Member2 holds character 7, the
            // body has mainUnit2UserUnitId 7 and every other ID 0.
            var body = new PartyUpdateParameter
            {
                totalPower = comprehensivePower,
                mainUnit1UserUnitId = normalSlot1CharacterId,
                mainUnit2UserUnitId = normalSlot2CharacterId,
                mainUnit3UserUnitId = normalSlot3CharacterId,
                mainUnit4UserUnitId = normalSlot4CharacterId,
                readerUnitUserUnitId = leaderCharacterId,
                subUnitUserUnitId = subMemberCharacterId,
            };

            var protobufs = new List<IExtensible> { body };

            // The slot value chooses the path, so slot 3 posts to "/parties/3".
            return _client.Post(string.Format(API_UPDATE_PARTY_INFORMATION, partySlot.Value), protobufs)
                .Select(MakePartyByProtobufs)
                .First();
        }

        /// <summary>
        /// Yields null for an empty reply; otherwise only the first element is converted and any
        /// further ones are ignored.
        /// </summary>
        Domains.Party.Party MakePartyByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count < 1)
            {
                return null;
            }

            return protobufs.Cast<App.Models.Party>().Select(PartyFactory.Make).First();
        }
    }
}
