/*
 * Writes a party member's HP, attack, defence and agility into four labels as plain integers, for
 * example 1200 shows as "1200". It is refreshed only when Bind is called, and the view model must
 * be non-null.
 */
using UI.Scripts.Interfaces.Character;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class PartyOrganizationMemberView : MonoBehaviour
    {
        [SerializeField] private Text _hp;
        [SerializeField] private Text _attack;
        [SerializeField] private Text _defence;
        [SerializeField] private Text _agility;

        public void Bind(IPartyOrganizationMemberViewModel partyOrganizationMemberViewModel)
        {
            _hp.text = partyOrganizationMemberViewModel.Hp.ToString();
            _attack.text = partyOrganizationMemberViewModel.Attack.ToString();
            _defence.text = partyOrganizationMemberViewModel.Defence.ToString();
            _agility.text = partyOrganizationMemberViewModel.Agility.ToString();
        }
    }
}
