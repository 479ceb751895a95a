/*
 * Exposes a character master's grade, max level and the min/max ranges of HP, attack, defence and
 * agility as plain ints for the library parameter display. Each value is read from the master on
 * every access, and each maximum is the larger of two tier caps.
 */
using Program.Scripts.Domains.Character.Master;
using UI.Scripts.Interfaces.Library;

namespace UI.Scripts.PageViewModels.Library
{
    public class CharacterParameterViewModel : ICharacterParameterViewModel
    {
        readonly CharacterMaster _characterMaster;

        public CharacterParameterViewModel(CharacterMaster characterMaster)
        {
            _characterMaster = characterMaster;
        }
    
        /// <summary>
        /// Grade is a wrapped value and is unwrapped here.
        /// </summary>
        public int Grade { get { return _characterMaster.Grade.Value; } }

        public int MaxLevel { get { return _characterMaster.MaxLevel; } }

        public int MinHp { get { return _characterMaster.StatusMaster.Hp.Min; } }

        public int MaxHp
        {
            get
            {
                int maxHpTier1 = _characterMaster.StatusMaster.Hp.MaxTier1;
                int maxHpTier2 = _characterMaster.StatusMaster.Hp.MaxTier2;
                // Returns the larger tier cap, or tier 2 on a tie since both are equal. For
                // example, tier1 1200 and tier2 1500 give 1500, and tier1 1800 and tier2 1500 give
                // 1800.
                return maxHpTier2 < maxHpTier1 ? maxHpTier1 : maxHpTier2;
            }
        }

        public int MinAttack { get { return _characterMaster.StatusMaster.Attack.Min; } }

        public int MaxAttack
        {
            get
            {
                int maxAttackTier1 = _characterMaster.StatusMaster.Attack.MaxTier1;
                int maxAttackTier2 = _characterMaster.StatusMaster.Attack.MaxTier2;
                // Same larger-of-two-tiers rule as MaxHp.
                return maxAttackTier2 < maxAttackTier1 ? maxAttackTier1 : maxAttackTier2;
            }
        }

        public int MinDefense { get { return _characterMaster.StatusMaster.Defence.Min; } }

        public int MaxDefense
        {
            get
            {
                // The status master spells the stat Defence, while this view model exposes
                // Defense.
                int maxDefenseTier1 = _characterMaster.StatusMaster.Defence.MaxTier1;
                int maxDefenseTier2 = _characterMaster.StatusMaster.Defence.MaxTier2;
                return maxDefenseTier2 < maxDefenseTier1 ? maxDefenseTier1 : maxDefenseTier2;
            }
        }

        public int MinAgility { get { return _characterMaster.StatusMaster.Agility.Min; } }

        public int MaxAgility
        {
            get
            {
                int maxAgilityTier1 = _characterMaster.StatusMaster.Agility.MaxTier1;
                int maxAgilityTier2 = _characterMaster.StatusMaster.Agility.MaxTier2;
                return maxAgilityTier2 < maxAgilityTier1 ? maxAgilityTier1 : maxAgilityTier2;
            }
        }
    }
}
