/*
 * Immutable holder of four integer stats for PartyOrganizationMemberView; the deffence argument
 * fills Defence, and no value is checked or clamped.
 */
using UI.Scripts.Interfaces.Character;

namespace UI.Scripts.Parts
{
    public class PartyOrganizationMemberViewModel : IPartyOrganizationMemberViewModel
    {
        public PartyOrganizationMemberViewModel(int hp, int attack, int deffence, int agility)
        {
            Hp = hp;
            Attack = attack;
            Defence = deffence;
            Agility = agility;
        }

        public int Hp { get; }

        public int Attack { get; }

        public int Defence { get; }

        public int Agility { get; }
    }
}
