/*
 * Master data shared by all characters of one group: identity, element, type, affiliation, release
 * time, rarity, valuation, flavor and resource. Name, graduate and relic are copied out of the
 * person group and the flavor when the group is built.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character.EvolutionGroup;
using Program.Scripts.Domains.Character.Flavor;
using Program.Scripts.Domains.Character.Status;

namespace Program.Scripts.Domains.Character.Master
{
    public class Group
    {
        /// <summary>
        /// The element type is spelled out with its full battle-unit namespace in the signature and
        /// on the property.
        /// </summary>
        public Group(
            GroupID groupID,
            PersonGroup personGroup,
            BattleStage.Scripts.Domain.BattleUnit.Element element,
            CharacterType characterType,
            MaterialType materialType,
            Affiliation affiliation,
            PublishedAt publishedAt,
            Rarity rarity,
            Valuation valuation,
            Flavor.Flavor flavor,
            ResourceID resourceID)
        {
            GroupID = groupID;
            PersonGroup = personGroup;
            Element = element;
            CharacterType = characterType;
            MaterialType = materialType;
            Affiliation = affiliation;
            PublishedAt = publishedAt;
            Rarity = rarity;
            Valuation = valuation;
            Flavor = flavor;
            ResourceID = resourceID;

            // personGroup and flavor are read here, so neither may be null; these derived values
            // stay as they were at construction.
            Name = personGroup.Name;
            Graduate = flavor.Graduate;
            Relic = flavor.Relic;
        }

        public GroupID GroupID { get; }

        public PersonGroup PersonGroup { get; }

        public EvolutionGroup.Name Name { get; }

        public BattleStage.Scripts.Domain.BattleUnit.Element Element { get; }

        public CharacterType CharacterType { get; }

        public MaterialType MaterialType { get; }

        public Graduate Graduate { get; }

        public Affiliation Affiliation { get; }

        public Flavor.Relic.Relic Relic { get; }

        public PublishedAt PublishedAt { get; }

        public Rarity Rarity { get; }

        public Valuation Valuation { get; }

        public Flavor.Flavor Flavor { get; }

        public ResourceID ResourceID { get; }

        /// <summary>
        /// True only when the material type is exactly MaterialType.Material.
        /// </summary>
        public bool IsMaterialUnit => MaterialType == MaterialType.Material;
    }
}
