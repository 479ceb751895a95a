/*
 * Pairs a supporting game user with the character detail they offer and a friend flag.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.GameUser;

namespace Program.Scripts.Domains.SupportUser
{
    public class Supporter
    {
        public Supporter(bool isFriend, GameUser.GameUser gameUser, CharacterDetail unit)
        {
            IsFriend = isFriend;
            GameUser = gameUser;
            CharacterDetail = unit;
        }

        public GameUser.GameUser GameUser { get; }

        /// <summary>
        /// Reads through CharacterDetail, so it throws if the detail passed in was null.
        /// </summary>
        public Character.Character Character => CharacterDetail.Character;
        public CharacterDetail CharacterDetail { get; }
        
        public bool IsFriend { get; }

        /// <summary>
        /// A game user ID value of 0 is treated as an NPC.
        /// </summary>
        public bool IsNPC()
        {
            return GameUser.ID.Value == 0;
        }
    }
}
