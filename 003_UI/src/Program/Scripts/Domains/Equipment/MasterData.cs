/*
 * Combines an equipment group master with an id and a random effect, exposing group fields such as
 * sale gold, name, grade and valuation as flat properties.
 */
using Program.Scripts.Domains.Equipment.Group;

namespace Program.Scripts.Domains.Equipment
{
    public class MasterData
    {
        public MasterData(int id, EquipmentGroupMaster group, Effect randomEffect)
        {
            Id = id;
            Group = group;
            RandomEffect = randomEffect;
            // Attribute and ResourceID are built once here from the group, so group and its
            // MainEffectMaster must be set before construction.
            Attribute = new AttributeInformation(group.MainEffectMaster.Type, group.IsMaterial);
            ResourceID = new ResourceID(Group.ResourceID);
        }

        public int Id { get; }
        public EquipmentGroupMaster Group { get; }
        public Effect RandomEffect { get; }

        public int SalesGold => Group.SaleInfo.Gold;
        public string Name => Group.Name;
        public string FlavorText => Group.FlavorText;
        public int Grade => Group.Rarity.Value;
        public int Valuation => Group.Valuation.Value;
        public AttributeInformation Attribute { get; }
        public ResourceID ResourceID { get; }
    }
}
