/*
 * Represents one owned character instance. It combines its unique and master IDs, its spec, growth
 * strength and user settings, and derives from grade, burst count and material type whether it can
 * be evolved or limit-broken.
 */
using System;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Status;
using Program.Scripts.Domains.GachaCategory;

namespace Program.Scripts.Domains.Character
{
    public class Character : IGachaContent
    {
        private const int MAX_GRADE = 7;
        /// <summary>
        /// The limit-break grade equals MAX_GRADE, so only characters at grade 7 qualify, which is
        /// exactly the grade at which IsCanEvolve turns false.
        /// </summary>
        public static int NUM_OF_RARITY_LIMIT_FOR_BREAK_LIMIT = MAX_GRADE;
        public static int NUM_OF_MAX_BREAK_LIMIT_FOR_BREAK_LIMIT = 5;
        public Character(UniqueID uniqueID,
            ID characterID,
            ResourceID resourceID,
            bool isNew,
            Spec spec,
            Strength strength,
            UserSetting userSettings,
            DateTime acquisitionTime)
        {
            UniqueID = uniqueID;
            CharacterID = characterID;
            ResourceID = resourceID;
            IsNew = isNew;
            Spec = spec;
            Strength = strength;
            UserSettings = userSettings;
            // Group is copied from the spec once at construction and is not read from Spec again
            // afterwards.
            Group = spec.Group;
            AcquisitionTime = acquisitionTime;
        }

        public UniqueID UniqueID { get; }

        public ID CharacterID { get; }

        public ResourceID ResourceID { get; }

        public String Name
        {
            get { return Group.Name.Value; }
        }

        public bool IsNew { get; }
        [Obsolete("use Group instead.")]
        public Spec Spec { get; }

        public Group Group { get; }

        public Strength Strength { get; }

        public UserSetting UserSettings { get; }

        public DateTime AcquisitionTime { get; }

        public bool IsMaterialType => Group.MaterialType == MaterialType.Material;

        /// <summary>
        /// Evolving also needs the character to be at its maximum level, while IsCanEvolve checks
        /// only grade and type.
        /// </summary>
        public bool IsEvolvable => IsCanEvolve && Strength.IsMaxLevel;

        public bool IsCanEvolve => !IsMaterialType && Spec.Grade.Value < MAX_GRADE;

        /// <summary>
        /// For example, a non-material character at grade 7 with burst 4 qualifies, but at burst 5,
        /// or at grade 6, it does not.
        /// </summary>
        public bool IsLimitBreakable => !IsMaterialType && Spec.Grade.Value == NUM_OF_RARITY_LIMIT_FOR_BREAK_LIMIT && Strength.Burst < NUM_OF_MAX_BREAK_LIMIT_FOR_BREAK_LIMIT;
    }
}
