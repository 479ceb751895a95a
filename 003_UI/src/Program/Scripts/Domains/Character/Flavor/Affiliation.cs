/*
 * A character's affiliation name, tied to the world it belongs to. The world also picks the world
 * category used in sort and filter choices.
 */
using Program.Scripts.Domains.Base;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;

namespace Program.Scripts.Domains.Character.Flavor
{
    public class Affiliation : StringValueObject
    {
        public Affiliation(string value, WorldID worldID) : base(value)
        {
            Value = value;
            // The WorldID's integer is cast straight to the WorldType enum, so the enum values
            // have to match the IDs.
            WorldType = (WorldType) worldID.Value;
        }

        public WorldType WorldType { get; }

        public string Value { get; }

        public CharacterAffiliationWorldCategory CharacterAffiliationWorldCategory
        {
            get
            {
                // Neoland and Mystrea map to their own categories, and any other world falls back
                // to Neoland.
                switch (WorldType)
                {
                    case WorldType.Neoland:
                        return CharacterAffiliationWorldCategory.Neoland;
                    case WorldType.Mystrea:
                        return CharacterAffiliationWorldCategory.Mystrea;
                    default:
                        return CharacterAffiliationWorldCategory.Neoland;
                }
            }
        }
    }
}
