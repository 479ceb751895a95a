/*
 * The four stats of a party member, as plain ints.
 */
namespace UI.Scripts.Interfaces.Character
{
    public interface IPartyOrganizationMemberViewModel
    {
        int Hp { get; }

        int Attack { get; }

        int Defence { get; }

        int Agility { get; }
    }
}
