/*
 * Builds a Supporter from a support-user candidate message. Its game user and unit are converted
 * by their own factories, and the friend flag is kept as received.
 */
using App.Models;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.SupportUser;
using Program.Scripts.Infrastructures.Factories.Character;
using Program.Scripts.Infrastructures.Factories.GameUser;

namespace Program.Scripts.Infrastructures.Factories.SupporterUser
{
    public class SupporterFactory
    {
        public SupporterFactory()
        {
        }
        public static Domains.SupportUser.Supporter Make(ListableSupportUserCandidate protobuf)
        {
            var gameUser = GameUserFactory.Make(protobuf.gameUser);
            var unit = CharacterDetailFactory.Make(protobuf.unit);
            // The arguments are passed in the order friend flag, game user, unit.
            return new Supporter(protobuf.isFriend, gameUser, unit);
        }
    }
}
