/*
 * Resource ID, grade, character type, crown name and name of the partner character.
 */
using Program.Scripts.Domains.Character;

namespace UI.Scripts.Interfaces.UserProfile
{
    public interface ISelectPartnerDataViewModel
    {
        public string ResourceID { get; }
        public int Grade { get; }
        public CharacterType CharacterType { get; }
        public string CrownName { get; }
        public string Name { get; }
    }
}
